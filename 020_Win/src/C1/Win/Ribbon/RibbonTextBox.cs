using System;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

using C1.Framework;
using C1.Win.Ribbon.Localization;
using C1.Win.Accessibility;
using System.Collections.Generic;
using C1.Win.Accessibility.Items;

namespace C1.Win.Ribbon
{
	/// <summary>
	/// This class implements text box item when used in <see cref="RibbonQuickAccessToolBar"/>,
	/// <see cref="RibbonPanel"/>, <see cref="RibbonGroup"/> or <see cref="RibbonToolBar"/>.
	/// </summary>
	[DefaultEvent("ChangeCommitted")]
	public class RibbonTextBox : RibbonIconItem, ISupportUiaContainer
	{
		#region ctor
		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonTextBox"/> class.
		/// </summary>
		public RibbonTextBox()
			: base(null, null)
		{
		}
		#endregion
		
		#region private methods

		internal override void InitializeItem()
		{
			// The visual element is created here. TextBoxElement casts XRibbonElement to
			// RibbonTextBox2, so this must run before any member that reaches the element.
			this.XRibbonElement = new RibbonTextBox2(this);
		}

		internal override void InitializeDefaults()
		{
			// The shared data wraps the element created in InitializeItem, so this depends on
			// InitializeItem having run first. Every property and event below goes through
			// SharedData.
			this.SharedItem = new TextBoxItem(TextBoxElement);
		}
		#endregion

		#region public methods

		/// <summary>
		/// Initializes RibbonItem with default values.
		/// </summary>
		/// <param name="collection">The collection RibbonItem will be added into.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void InitializeNew(RibbonItemCollection collection)
		{
			// New items made in the designer start with the localized "TextBox" label and not an
			// empty one.
			Label = Strings.MiscStrings.TextBox;
		}
		internal override RibbonItemTypeCode GetTypeCode()
		{
			return RibbonItemTypeCode.TextBox;
		}
		internal override string GetTextLabel()
		{
			return Label;
		}

		/// <summary>
		/// Reads an item from XML node.
		/// </summary>
		/// <param name="node">XML node to read item from.</param>
		/// <param name="rc">Serialization helper that stores links between serialized items.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Load(XmlNode node, ISupportDeserialization rc)
		{
			((RibbonItem)this).LoadXmlAttributes(node);
			// The defaults passed to Read must match the ones passed to Write in Save and the
			// DefaultValue attributes: -1, 0, 80 and 250. Save omits a value that equals its
			// default, so any mismatch would change the value after a round trip.
			Label = XmlUtil.Read(node, "label", string.Empty);
			LabelWidth = XmlUtil.Read(node, "labelWidth", -1);
			KeyTip = XmlUtil.Read(node, "keyTip", string.Empty);
			GapBeforeTextArea = XmlUtil.Read(node, "gapBeforeTextArea", 0);
			TextAreaWidth = XmlUtil.Read(node, "textAreaWidth", 80);
			MaxLength = XmlUtil.Read(node, "maxLength", 250);
			string s = XmlUtil.Read(node, "passwordChar", string.Empty);
			// Only the first character of the stored string is used, and an empty or missing
			// attribute gives '\0', which means no masking character. Save writes '\0' as an empty
			// string, so the two sides round-trip.
			PasswordChar = ((s.Length > 0) ? s[0] : '\0');
			UseSystemPasswordChar = XmlUtil.Read(node, "useSystemPasswordChar", false);
			CueBanner = XmlUtil.Read(node, "cueBanner", string.Empty);
			Text = XmlUtil.Read(node, "text", string.Empty);
			ReadOnly = XmlUtil.Read(node, "readOnly", false);
			s = XmlUtil.Read(node, "textAlign", string.Empty);
			// A missing or empty textAlign attribute falls back to Left. A non-empty value that is
			// not a HorizontalAlignment name makes Enum.Parse throw, which aborts the load.
			if (s.Length > 0)
			{
				// Enum.Parse here is case-sensitive and accepts only names that ToString would
				// produce, or numeric strings.
				TextAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), s);
			}
			else
			{
				TextAlign = HorizontalAlignment.Left;
			}
			// This runs after the text box fields are read, so anything the overload applies comes
			// after Label, Text and the other settings are in place.
			LoadXmlAttributes(node);
		}
		
		/// <summary>
		/// Saves an item to XmlWriter.
		/// </summary>
		/// <param name="writer">XmlWriter to write object into.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Save(System.Xml.XmlWriter writer)
		{
			// The element name "textBox" identifies the item when the XML is read back. It must
			// stay in step with whatever maps element names to item types on load.
			writer.WriteStartElement("textBox");

			((RibbonItem)this).SaveXmlAttributes(writer);
			XmlUtil.Write(writer, "label", Label, string.Empty);
			XmlUtil.Write(writer, "labelWidth", LabelWidth, -1);
			XmlUtil.Write(writer, "keyTip", KeyTip, string.Empty);
			XmlUtil.Write(writer, "gapBeforeTextArea", GapBeforeTextArea, 0);
			XmlUtil.Write(writer, "textAreaWidth", TextAreaWidth, 80);
			XmlUtil.Write(writer, "maxLength", MaxLength, 250);
			// '\0' is written as an empty string, which matches the default passed to Write. That
			// keeps the value symmetric with Load, where an empty string becomes '\0' again.
			string s = (PasswordChar != '\0') ? new string(PasswordChar, 1) : string.Empty;
			XmlUtil.Write(writer, "passwordChar", s, string.Empty);
			XmlUtil.Write(writer, "useSystemPasswordChar", UseSystemPasswordChar, false);
			XmlUtil.Write(writer, "cueBanner", CueBanner, string.Empty);
			XmlUtil.Write(writer, "text", Text, string.Empty);
			XmlUtil.Write(writer, "readOnly", ReadOnly, false);
			// Left is the default, so it is not written. Load treats a missing attribute as Left,
			// so leaving it out loses nothing.
			if (TextAlign != HorizontalAlignment.Left)
			{
				// The enum name is written, such as "Center" or "Right", because Load reads it
				// back with Enum.Parse on that same name.
				writer.WriteAttributeString("textAlign", TextAlign.ToString());
			}
			// This mirrors the LoadXmlAttributes call at the end of Load, so attributes are
			// written in the same order they are read.
			SaveXmlAttributes(writer);
			writer.WriteEndElement();
		}

		#endregion

		#region object model

		/// <summary>
		/// Gets or sets the label used to identify this <see cref="RibbonTextBox"/>.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("RibbonTextBox.Label", "Gets or sets the label used to identify this RibbonTextBox.")]
		[DefaultValue("")]
		[Localizable(true)]
		public string Label
		{
			get
			{
				return SharedData.Label;
			}
			set
			{
				SharedData.Label = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the KeyTip providing keyboard access to a <see cref="RibbonTextBox"/>.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("RibbonTextBox.KeyTip", "Gets or sets the KeyTip providing keyboard access to a RibbonTextBox.")]
		[DefaultValue("")]
		[Localizable(true)]
		public string KeyTip
		{
			get
			{
				return SharedData.IsDetaching;
			}
			set
			{
				SharedData.IsDetaching = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the text in this <see cref="RibbonTextBox"/>.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("RibbonTextBox.Text", "Gets or sets the text in this RibbonTextBox.")]
		[DefaultValue("")]
		[Localizable(true)]
		public string Text
		{
			get
			{
				return SharedData.Text;
			}
			set
			{
				// A null value is stored as an empty string, so Text never returns null and null
				// compares equal to "".
				if (value == null)
				{
					value = string.Empty;
				}
				// TextChanged fires only when the value actually differs. Setting the same text
				// again raises no event and sends no ribbon notification.
				if (SharedData.Text != value)
				{
					SharedData.Text = value;
					// This runs after the new value is stored, so handlers that read Text see the
					// updated string.
					RaiseTextChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets how text is aligned in the <see cref="RibbonTextBox"/>.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("RibbonTextBox.TextAlign", "Gets or sets how text is aligned in the RibbonTextBox.")]
		[DefaultValue(HorizontalAlignment.Left)]
		[Localizable(true)]
		public HorizontalAlignment TextAlign
		{
			get
			{
				return SharedData.Header;
			}
			set
			{
				SharedData.Header = value;
			}
		}

		/// <summary>
		/// Gets the text box control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public TextBox TextBox
		{
			get
			{
				// This exposes the hosted Windows Forms TextBox held by the element, for advanced
				// callers that need direct control access.
				return TextBoxElement.TextBox;
			}
		}

		/// <summary>
		///  Gets or sets the width of the text label.
		/// </summary>
		/// <remarks>
		/// Set to -1 to let the label calculate width automatically.
		/// </remarks>
		[C1Category("Appearance")]
		[C1Description("RibbonTextBox.LabelWidth", "The width of the text label. Set to -1 to let the label calculate width automatically.")]
		[DefaultValue(-1)]
		[Localizable(true)]
		public int LabelWidth
		{
			get
			{
				return SharedData.KeyTip;
			}
			set
			{
				SharedData.KeyTip = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the gap between the label and text area when this <see cref="RibbonTextBox"/> appears on a <see cref="RibbonGroup"/>.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("RibbonTextBox.GapBeforeTextArea", "Gets or sets the gap between the label and text area when this RibbonTextBox appears on a RibbonGroup.")]
		[DefaultValue(0)]
		[Localizable(true)]
		public int GapBeforeTextArea
		{
			get
			{
				return SharedData.ToolTip;
			}
			set
			{
				SharedData.ToolTip = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the text area.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("RibbonTextBox.TextAreaWidth", "Gets or sets the width of the text area.")]
		[DefaultValue(80)]
		[Localizable(true)]
		public int TextAreaWidth
		{
			get
			{
				return SharedData.IsFloating;
			}
			set
			{
				SharedData.IsFloating = value;
			}
		}

		/// <summary>
		/// Gets or sets a string that represents the text to be displayed as the background of the text
		/// box when it has no contents.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("RibbonTextBox.CueBanner", "Textual cue, or tip, to prompt the user for information.")]
		[DefaultValue("")]
		[Localizable(true)]
		public string CueBanner
		{
			get
			{
				return SharedData.ShowLabel;
			}
			set
			{
				SharedData.ShowLabel = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum length of the string in the <see cref="RibbonTextBox.Text"/> property in this <see cref="RibbonTextBox"/>.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("RibbonTextBox.MaxLength", "Gets or sets the maximum length of the string in the Text property in this RibbonTextBox.")]
		[DefaultValue(250)]
		[Localizable(true)]
		public int MaxLength
		{
			get
			{
				return SharedData.ImageRelation;
			}
			set
			{
				SharedData.ImageRelation = value;
			}
		}

		/// <summary>
		/// Gets or sets the character used to mask characters of a password in the <see cref="RibbonTextBox"/>.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("RibbonTextBox.PasswordChar", "Gets or sets the character used to mask characters of a password in the RibbonTextBox.")]
		[DefaultValue('\0')]
		[Localizable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public char PasswordChar
		{
			get
			{
				return SharedData.GroupSizing;
			}
			set
			{
				SharedData.GroupSizing = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the text in the <see cref="RibbonTextBox"/> should appear as the default password character.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("RibbonTextBox.UseSystemPasswordChar", "Gets or sets a value indicating whether the text in the RibbonTextBox should appear as the default password character.")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool UseSystemPasswordChar
		{
			get
			{
				return SharedData.Tag;
			}
			set
			{
				SharedData.Tag = value;
			}
		}

		/// <summary>
		/// Indicates whether the contents of the component can be changed.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("RibbonTextBox.ReadOnly", "Indicates whether the contents of the component can be changed.")]
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get
			{
				return SharedData.ShowCaption;
			}
			set
			{
				SharedData.ShowCaption = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="ContextMenuStrip"/> associated with this control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return SharedData.Priority;
			}
			set
			{
				SharedData.Priority = value;
			}
		}

		/// <summary>
		/// Not used.
		/// </summary>
		/// <remarks>
		/// The value of this property never changes from its default (null).
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Image LargeImage
		{
			get
			{
				// The setter ignores the value and the getter always returns null, so a text box
				// never shows a large image.
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Not used.
		/// </summary>
		/// <remarks>
		/// The value of this property never changes from its default (Automatic).
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override TextImageRelation TextImageRelation
		{
			get
			{
				// The setter is a no-op and the getter always reports Automatic, whatever is
				// assigned.
				return TextImageRelation.Automatic;
			}
			set
			{
			}
		}

		#endregion

		#region Events
		/// <summary>
		/// Occurs when the text box receives focus.
		/// </summary>
		[C1Category("Focus")]
		[C1Description("RibbonTextBox.GotFocus", "Occurs when the text box receives focus.")]
		public event EventHandler GotFocus
		{
			add
			{
				SharedData.MouseEntered += value;
			}
			remove
			{
				// The remove accessors tolerate a null SharedData, so handlers can be detached
				// during teardown. The add accessors have no such check.
				if (SharedData != null)
				{
					SharedData.MouseEntered -= value;
				}
			}
		}

		/// <summary>
		/// This method raises the GotFocus event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnGotFocus(EventArgs e)
		{
			EventHandler handler = SharedData.GetMouseLeaveHandler();
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void RaiseGotFocus()
		{
			// Once the item is disposed, handlers are not invoked and the ribbon is not notified.
			if (!IsDisposed)
			{
				OnGotFocus(EventArgs.Empty);
				// Handlers of this item run first, and the ribbon-level notification follows.
				NotifyRibbonEvent(RibbonEventType.GotFocus);
			}
		}

		/// <summary>
		/// Occurs when the text box loses focus.
		/// </summary>
		[C1Category("Focus")]
		[C1Description("RibbonTextBox.LostFocus", "Occurs when the text box loses focus.")]
		public event EventHandler LostFocus
		{
			add
			{
				SharedData.MouseLeft += value;
			}
			remove
			{
				if (SharedData != null)
				{
					SharedData.MouseLeft -= value;
				}
			}
		}

		/// <summary>
		/// This method raises the  LostFocus event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnLostFocus(EventArgs e)
		{
			EventHandler handler = SharedData.GetFocusLostHandler();
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void RaiseLostFocus()
		{
			if (!IsDisposed)
			{
				OnLostFocus(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.LostFocus);
			}
		}

		/// <summary>
		/// Occurs when a key is first pressed.
		/// </summary>
		[C1Category("Key")]
		[C1Description("RibbonTextBox.KeyDown", "Occurs when a key is first pressed.")]
		public event KeyEventHandler KeyDown
		{
			add
			{
				SharedData.KeyDownOccurred += value;
			}
			remove
			{
				if (SharedData != null)
				{
					SharedData.KeyDownOccurred -= value;
				}
			}
		}

		/// <summary>
		/// Raises the KeyDown event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnKeyDown(KeyEventArgs e)
		{
			KeyEventHandler handler = SharedData.GetKeyDownHandler();
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void RaiseKeyDown(KeyEventArgs a)
		{
			if (!IsDisposed)
			{
				// Key events reach only this item's handlers. Unlike focus, text and commit
				// events, they send no ribbon notification.
				OnKeyDown(a);
			}
		}

		/// <summary>
		/// Occurs when the user presses and releases a key.
		/// </summary>
		[C1Category("Key")]
		[C1Description("RibbonTextBox.KeyPress", "Occurs when the user presses and releases a key.")]
		public event KeyPressEventHandler KeyPress
		{
			add
			{
				SharedData.KeyPressOccurred += value;
			}
			remove
			{
				if (SharedData != null)
				{
					SharedData.KeyPressOccurred -= value;
				}
			}
		}

		/// <summary>
		/// Raises the KeyPress event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnKeyPress(KeyPressEventArgs e)
		{
			KeyPressEventHandler handler = SharedData.GetKeyPressHandler();
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void RaiseKeyPress(KeyPressEventArgs a)
		{
			if (!IsDisposed)
			{
				OnKeyPress(a);
			}
		}

		/// <summary>
		/// Occurs when a key is released.
		/// </summary>
		[C1Category("Key")]
		[C1Description("RibbonTextBox.KeyUp", "Occurs when a key is released.")]
		public event KeyEventHandler KeyUp
		{
			add
			{
				SharedData.KeyUpOccurred += value;
			}
			remove
			{
				if (SharedData != null)
				{
					SharedData.KeyUpOccurred -= value;
				}
			}
		}

		/// <summary>
		/// Raises the KeyUp event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnKeyUp(KeyEventArgs e)
		{
			KeyEventHandler handler = SharedData.GetKeyUpHandler();
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void RaiseKeyUp(KeyEventArgs a)
		{
			if (!IsDisposed)
			{
				OnKeyUp(a);
			}
		}

		/// <summary>
		/// Event raised when the <see cref="RibbonTextBox.Text"/> property is changed.
		/// </summary>
		/// <remarks>
		/// Use the <see cref="RibbonTextBox.Text"/> property to retrieve the text string.
		/// </remarks>
		[C1Category("PropertyChanged", "Property Changed")]
		[C1Description("RibbonTextBox.TextChanged", "Event raised when the text is changed.")]
		public event EventHandler TextChanged
		{
			add
			{
				SharedData.TextEdited += value;
			}
			remove
			{
				if (SharedData != null)
				{
					SharedData.TextEdited -= value;
				}
			}
		}

		/// <summary>
		/// This method raises the TextChanged event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnTextChanged(EventArgs e)
		{
			EventHandler handler = SharedData.GetTextEditedHandler();
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void RaiseTextChanged()
		{
			if (!IsDisposed)
			{
				// The item's own TextChanged handlers run before the ribbon is notified of the
				// change.
				OnTextChanged(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.TextChanged);
			}
		}

		/// <summary>
		/// Occurs when the user commits changes to the text box.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("RibbonTextBox.ChangeCommitted", "Occurs when the user commits changes to the text box.")]
		public event EventHandler ChangeCommitted
		{
			add
			{
				SharedData.EditCommitted += value;
			}
			remove
			{
				if (SharedData != null)
				{
					SharedData.EditCommitted -= value;
				}
			}
		}

		/// <summary>
		/// This method raises the ChangeCommitted event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnChangeCommitted(EventArgs e)
		{
			EventHandler handler = SharedData.GetEditCommittedHandler();
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void RaiseChangeCommitted()
		{
			if (!IsDisposed)
			{
				// Item handlers run first, then the ribbon receives ChangeCommitted.
				OnChangeCommitted(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.ChangeCommitted);
			}
		}

		/// <summary>
		/// Occurs when the user cancels changes to the text box.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("RibbonTextBox.ChangeCanceled", "Occurs when the user cancels changes to the text box.")]
		public event EventHandler ChangeCanceled
		{
			add
			{
				SharedData.EditCanceled += value;
			}
			remove
			{
				if (SharedData != null)
				{
					SharedData.EditCanceled -= value;
				}
			}
		}

		/// <summary>
		/// This method raises the ChangeCanceled event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnChangeCanceled(EventArgs e)
		{
			EventHandler handler = SharedData.GetEditCanceledHandler();
			if (handler != null)
			{
				handler(this, e);
			}
		}

		internal void RaiseChangeCanceled()
		{
			if (!IsDisposed)
			{
				// Item handlers run first, then the ribbon receives ChangeCanceled.
				OnChangeCanceled(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.ChangeCanceled);
			}
		}
		#endregion 

		#region helpers
		private RibbonTextBox2 TextBoxElement
		{
			get
			{
				// The cast is valid only because InitializeItem always assigns a RibbonTextBox2.
				return (RibbonTextBox2)XRibbonElement;
			}
		}

		internal TextBoxItem SharedData
		{
			get
			{
				// The cast is valid only because InitializeDefaults always assigns a TextBoxItem.
				return (TextBoxItem)SharedItem;
			}
		}
		#endregion

		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
		{
			var itms = new List<UiaItem>();

			// The label is exposed to UI Automation only while it is visible, so a hidden label
			// adds no text node.
			if (TextBoxElement.LabelElement.IsVisible)
				itms.Add(new UiaText(TextBoxElement.LabelElement, parent));

			// The edit item is always added, so the container exposes at least one child even when
			// the label is hidden.
			itms.Add(new UiaEdit(TextBoxElement.TextElement, TextBoxElement.TextBox, parent, "Value", null, TextBoxElement.TextBox, TextBoxElement.TextBox));

			// The list holds one item, or two when the label is visible, and it is built fresh on
			// every call.
			return itms;
		}
	}
}
