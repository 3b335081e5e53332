using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Runtime.InteropServices;
using C1.Win.Xml;
using C1.Framework;
using C1.Win.SuperTooltip;
using C1.Win.Ribbon.Localization;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Themes.Shared;
using C1.Win.Util;
using System.Collections.Generic;
using C1.Util.Win;
using System.ComponentModel.Design;

namespace C1.Win.Ribbon
{
	/// <summary>
	/// Represents a C1StatusBar control.
	/// </summary>
	[LicenseProvider(typeof(ControlLicenseProvider))]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(C1StatusBar), "C1StatusBar.png")]
	[Designer("C1.Win.Ribbon.Design.C1StatusBarDesigner")]
	[C1Description("C1StatusBar", "Used with C1Ribbon control to display various types of status information.")]
	[ComVisible(true)]
	public class C1StatusBar : XView, IRibbonHost2, IRibbonControl, ISupportDpi, ISupportDeserialization, IRibbonItem, ISupportInitialize, ISupportUiaContainer, IC1ThemeControl
	{
		#region fields

		private const int WM_SETREDRAW = 0x000B;
		private const int WM_ERASEBKGND = 0x0014;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_NCHITTEST = 0x0084;
		private const int WM_GETOBJECT = 0x003D;
		private const int HTTRANSPARENT = -1;
		private const int HTBOTTOMLEFT = 16;
		private const int HTBOTTOMRIGHT = 17;
		private const int UIA_ROOT_OBJECT_ID = -25;

		private bool _styleDirty;
		private bool _sizingGrip;
		private bool _layoutDirty;
		private bool _visibleDirty;
		private bool _Initializing;
		private bool _initialized;
		private IRibbonHostForm _ribbonForm;
		private Control _Parent;
		private RibbonStyle _ribbonStyle;
		private ImageList _SmallImageList;
		private ImageList _LargeImageList;
		private int _rightPaneWidth;
		private Control _previousFocus;
		private IEnumerator<IMnemonicElement> _prevEnumerator;
		private char _prevMnemonic;
		private int _updatingCount;
		private bool _refreshNeeded;
		private bool _isActive;
		private UiaPane _accessibilityPane;
		private List<SharedItem> _sharedItems = new List<SharedItem>();
		private List<Keys> _shortcutKeys = new List<Keys>();

		#endregion

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="C1StatusBar"/> class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C1StatusBar()
			: base()
		{
			ControlLicenseProvider.Validate(this.GetType());
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Opaque, true);
			this._Initializing = true;
			this.RefreshNeeded = true;
			this.ShowDropDownsOnTop = true;
			this._sizingGrip = true;
			this.ScrollBars = ScrollBars.None;
			base.BorderStyle = BorderStyle.None;
			base.AutoSizeElement = AutoSizeElement.Both;
			base.AutoSize = true;
			base.Dock = DockStyle.Bottom;
			// The initial height is 22 logical pixels, scaled for the current DPI. The style's
			// constant replaces it once the style applies.
			base.Size = new Size(100, LogicalToDeviceUnits(22));
			base.TabStop = false;
			base.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			this.ShowToolTips = true;
			this.ToolTipSettings = new ToolTipSettings(this.InnerTooltip, this.Font);
			this.InnerTooltip.LinkClicked += new C1SuperLabelLinkClickedEventHandler(_OnenrTooltipLinkClicked);
			this.XStatusBar = new XStatusBar(this);
			this.Element = XStatusBar;
			this.LeftPaneItems = new RibbonItemCollection(this, ItemListType.Items);
			this.RightPaneItems = new RibbonItemCollection(this, ItemListType.RightPaneItems);
			// -1 means the right pane sizes to its contents.
			this._rightPaneWidth = -1;
			_Initializing = false;
		}

		#endregion

		#region + ITooltipOwner

		/// <summary>
		/// Moves the link click handler from the old tooltip to the new one.
		/// </summary>
		/// <param name="oldTooltip"></param>
		/// <param name="newTooltip"></param>
		protected override void ResubscribeTooltip(C1SuperTooltipBase oldTooltip, C1SuperTooltipBase newTooltip)
		{
			// The handler is moved so link clicks keep working after the tooltip instance is
			// replaced.
			oldTooltip.LinkClicked -= new C1SuperLabelLinkClickedEventHandler(_OnenrTooltipLinkClicked);
			newTooltip.LinkClicked += new C1SuperLabelLinkClickedEventHandler(_OnenrTooltipLinkClicked);
		}
		#endregion

		#region -base methods overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// A count this large keeps UpdatingSuppressed true and stops OnPaint, WM_ERASEBKGND
			// and the Invalidate helpers from working while items are being torn down. EndUpdate
			// would need about a million calls to bring it back to zero.
			_updatingCount = 1000000;
			if (!IsDisposed)
			{
				// Marking the control as initializing tells items removed during disposal that the
				// host is not live, so they can skip host updates.
				_Initializing = true;
				if (disposing)
				{
					// The items are cleared and disposed before the ribbon style is detached,
					// because disposing an item may still read the style.
					LeftPaneItems.ClearAndDisposeItemsDirect();
					RightPaneItems.ClearAndDisposeItemsDirect();

					_DetachRibbonStyle();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Signals the control that it is initializing, to suspend layout.
		/// </summary>
		public void BeginInit()
		{
			BeginUpdate();
			this._Initializing = true;
		}

		/// <summary>
		/// Indicates that the control is initialized, to resume layout.
		/// </summary>
		public void EndInit()
		{
			// Designer floatie owners for both panes are registered only when an initialized
			// designer is present. Load does the same after rebuilding the panes.
			IRibbonClientDesigner clientDesigner = (this as IRibbonControl).ClientDesigner;
			if (clientDesigner != null)
			{
				clientDesigner.AddStatusBarPaneFloatieOwner(false);
				clientDesigner.AddStatusBarPaneFloatieOwner(true);
			}
			
			// Initialization is cleared before the panes finish binding elements, and EndUpdate
			// comes last, so the final layout sees complete panes.
			this._Initializing = false;
			LeftPaneItems.EndSetElement();
			RightPaneItems.EndSetElement();
			EndUpdate();

			// This forces a theme apply on the next paint. It is set after EndUpdate, which only
			// marks style dirty when a parent exists.
			this._styleDirty = true;
			this._initialized = true;
		}

		#endregion

		#region +IRibbonControl Members

		void IRibbonHost2.SetRibbonForm(IRibbonHostForm value)
		{
			this._ribbonForm = value;
		}
		void IRibbonHost2.ResetRibbonForm()
		{
			this._ribbonForm = null;
		}
		bool IRibbonHost2.Visible
		{
			get 
			{
				return base.Visible; 
			}
		}
		Rectangle IRibbonHost2.ScreenBounds
		{
			get
			{
				// Only a right-to-left layout with a visible grip reports screen bounds to the
				// host form. Otherwise the result is empty.
				if (this.IsRightToLeftLayout && XStatusBar.SizingGripAreaVisible)
				{
					return this.RectangleToScreen(this.GetBounds(XStatusBar.SizingGripElement));
				}
				return Rectangle.Empty;
			}
		}
		void IRibbonHost2.SetRibbonStyle(RibbonStyle ribbonStyle)
		{
			this.RibbonStyle = ribbonStyle;
		}
		bool IRibbonControl.Initializing
		{
			get
			{
				return _Initializing;
			}
		}
		bool IRibbonControl.UpdatingSuppressed
		{
			get
			{
				return _updatingCount != 0;
			}
		}
		bool IRibbonControl.DesignMode
		{
			get
			{
				return DesignMode;
			}
		}
		bool IRibbonControl.Rtl
		{
			get
			{
				return IsRightToLeftLayout;
			}
		}
		Font IRibbonControl.Font
		{
			get
			{
				return this.Font;
			}
		}
		RibbonStyle IRibbonControl.RibbonStyle
		{
			get
			{
				return this.RibbonStyle;
			}
		}
		XStyleSet IRibbonControl.XStyleSet
		{
			get
			{
				return XStatusBar.Styles;
			}
		}
		ImageList IRibbonControl.SmallImageList
		{
			get
			{
				return _SmallImageList;
			}
		}
		ImageList IRibbonControl.MediumImageList
		{
			get
			{
				return null;
			}
		}
		ImageList IRibbonControl.LargeImageList
		{
			get
			{
				return _LargeImageList;
			}
		}
		IRibbonClientDesigner IRibbonControl.ClientDesigner
		{
			get
			{
				ISite site = Site;
				if (site != null && site.DesignMode)
				{
					IDesignerHost designerHost = site.GetService(typeof(IDesignerHost)) as IDesignerHost;
					if (designerHost != null)
					{
						IRibbonClientDesigner designer = designerHost.GetDesigner(this) as IRibbonClientDesigner;
						if (designer != null && designer.Initialized)
						{
							return designer;
						}
					}
				}
				return null;
			}
		}
		bool IRibbonControl.IsExternalTooltip
		{
			get
			{
				return base.SuperTooltip != null;
			}
		}
		C1SuperTooltipBase IRibbonControl.EffectiveTooltip
		{
			get
			{
				return EffectiveTooltip;
			}
		}
		ToolTipSettings IRibbonControl.ToolTipSettings
		{
			get
			{
				return ToolTipSettings;
			}
		}
		bool IRibbonControl.PermanentIDs
		{
			get
			{
				return this.PermanentIDs;
			}
		}
		Control IRibbonControl.PreviousFocus
		{
			get
			{
				return _previousFocus;
			}
			set
			{
				_previousFocus = value;
			}
		}
		void IRibbonControl.AddShortcut(SharedItem item, Keys shortcut)
		{
			RegisterShortcut(item, shortcut);
		}
		void IRibbonControl.RemoveShortcut(SharedItem item)
		{
			UnregisterShortcut(item);
		}
		void IRibbonControl.Update(bool ribbonUpdate)
		{
			InvalidateIfVisible(ribbonUpdate);
		}
		void IRibbonControl.Update(bool ribbonUpdate, bool viewAreaUpdate)
		{
			InvalidateLayout(ribbonUpdate, viewAreaUpdate);
		}
		void IRibbonControl.UpdateState()
		{
			RefreshStyle();
		}
		void IRibbonControl.RaiseRibbonEvent(IRibbonItem item, RibbonEventType eventType)
		{
			OnRibbonEvent(new RibbonEventArgs((Component)item, eventType));
		}
		void IRibbonControl.RaiseLinkClickedEvent(object sender, C1SuperLabelLinkClickedEventArgs e)
		{
			HandleTooltipLinkClicked(sender, e);
		}

		#endregion

		#region Implementation of ISupportDeserialization Members
		void ISupportDeserialization.RaiseControlHostFromXml(ControlHostFromXmlNodeEventArgs e)
		{
			this.OnControlHostFromXmlNode(e);
		}

		void ISupportDeserialization.RaiseItemDeserialized(ItemDeserializedEventArgs e)
		{
			this.OnItemDeserialized(e);
		}

		void ISupportDeserialization.RaiseGroupDeserialized(GroupDeserializedEventArgs e)
		{
		}

		void ISupportDeserialization.RaiseTabDeserialized(TabDeserializedEventArgs e)
		{
		}

		void ISupportDeserialization.RaiseTabGroupDeserialized(TabGroupDeserializedEventArgs e)
		{
		}
		#endregion

		#region Implementation of IRibbonControl
		void IRibbonControl.RaiseUpdatingItemStyle(UpdatingItemStyleEventArgs e)
		{
			this.OnUpdatingItemStyle(e);
		}
		void IRibbonControl.RaiseUpdatingItemFont(UpdatingItemFontEventArgs e)
		{
			// Handlers receive a clone of the font that is disposed after the call. A handler must
			// supply NewFont rather than keep e.Font. When NewFont is set, the style is cloned
			// before the font is assigned, so shared style instances are not changed.
			using (Font font = e.Font.Clone() as Font)
			{
				e.Font = font;
				this.OnUpdatingItemFont(e);

				e.XStyleSet.Style.FontPadding = e.FontPadding;
				if (e.NewFont != null)
				{
					Style style = e.XStyleSet.Style.Clone();
					style.Font = e.NewFont;
					e.XStyleSet.Style = style;
				}
			}
		}
		#endregion

		#region IRibbonControl Mouse Event Members
		void IRibbonControl.EnsureMouseEntered()
		{
			this.OnMouseEnter(EventArgs.Empty);
		}

		void IRibbonControl.EnsureMouseLeaved()
		{
			this.OnMouseLeave(EventArgs.Empty);
		}
		#endregion

		#region + ISupportDpi Members
		/// <summary>
		/// Called after the control has changed its DPI dependent properties.
		/// </summary>
		/// <param name="deviceDpiOld">The previous device dots per inch.</param>
		/// <param name="deviceDpiNew">The new device dots per inch.</param>
		protected override void RescaleConstantsForDpi(int deviceDpiOld, int deviceDpiNew)
		{
			// The style's DPI constants are rescaled before the base call, so the layout that the
			// base triggers sees the new values.
			this.RibbonStyle._Rescale(deviceDpiOld, deviceDpiNew, this);

			//Call the control's base class implementation of the method after all your code, to ensure all the controls are correctly scaled:
			base.RescaleConstantsForDpi(deviceDpiOld, deviceDpiNew);
		}

		bool IRibbonItem.Initializing
		{
			get
			{
				return _Initializing;
			}
		}
		string IRibbonItem.Name
		{
			get
			{
				return base.Name;
			}
		}
		IRibbonControl IRibbonItem.RibbonControl
		{
			get
			{
				return this;
			}
			set
			{
			}
		}
		bool IRibbonItem.ParentVisible
		{
			get
			{
				return true;
			}
		}
		void IRibbonItem.OnParentVisibleUpdated()
		{
		}
		IRibbonItem IRibbonItem.Owner
		{
			get
			{
				return null;
			}
		}
		void IRibbonItem.SetOwner(IRibbonItem owner, CollectionBase col)
		{
		}
		RibbonItemTypeCode IRibbonItem.TypeCode
		{
			get
			{
				return RibbonItemTypeCode.StatusBar;
			}
		}
		Element IRibbonItem.ThisElement
		{
			get
			{
				return this.XStatusBar;
			}
		}
		string IRibbonItem.TextLabel
		{
			get
			{
				return Text;
			}
		}
		RibbonItemCollectionBase IRibbonItem.GetItems(ItemListType type)
		{
			switch (type)
			{
				case ItemListType.Items:
					return LeftPaneItems;
				case ItemListType.RightPaneItems:
					return RightPaneItems;
				default:
					return null;
			}
		}
		ElementList IRibbonItem.GetElements(ItemListType type)
		{
			switch (type)
			{
				case ItemListType.Items:
					return XStatusBar.LeftPaneArea.Children;
				case ItemListType.RightPaneItems:
					return XStatusBar.RightPaneArea.Children;
				default:
					return null;
			}
		}
		Type[] IRibbonItem.GetEditorNewItemTypes(ItemListType editorType)
		{
			Type[] newTypes = null;
			if (editorType == ItemListType.Items || editorType == ItemListType.RightPaneItems)
			{
				newTypes = new Type[] 
				{
					typeof (RibbonButton),
					typeof (RibbonColorPicker),
					typeof (RibbonComboBox),
					typeof (RibbonDatePicker),
					typeof (RibbonFontComboBox),
					typeof (RibbonGallery),
					typeof (RibbonLabel),
					typeof (RibbonMenu),
					typeof (RibbonNumericBox),
					typeof (RibbonProgressBar),
					typeof (RibbonSeparator),
					typeof (RibbonSplitButton),
					typeof (RibbonTextBox),
					typeof (RibbonTimePicker),
					typeof (RibbonToggleButton),
					typeof (RibbonTrackBar),
					typeof (RibbonControlHost)};
			}
			return newTypes;
		}
		bool IRibbonItem.IsValidItem(IRibbonItem item, ItemListType listType)
		{
			if (listType == ItemListType.Items || listType == ItemListType.RightPaneItems)
			{
				RibbonItemTypeCode tc = item.TypeCode;
				switch (tc)
				{
					case RibbonItemTypeCode.Button:
					case RibbonItemTypeCode.ColorPicker:
					case RibbonItemTypeCode.ComboBox:
					case RibbonItemTypeCode.ControlHost:
					case RibbonItemTypeCode.DatePicker:
					case RibbonItemTypeCode.FontComboBox:
					case RibbonItemTypeCode.Gallery:
					case RibbonItemTypeCode.Label:
					case RibbonItemTypeCode.Menu:
					case RibbonItemTypeCode.NumericBox:
					case RibbonItemTypeCode.ProgressBar:
					case RibbonItemTypeCode.Separator:
					case RibbonItemTypeCode.SplitButton:
					case RibbonItemTypeCode.TextBox:
					case RibbonItemTypeCode.TimePicker:
					case RibbonItemTypeCode.ToggleButton:
					case RibbonItemTypeCode.ToggleGroup:
					case RibbonItemTypeCode.TrackBar:
						return true;
					default:
						break;
				}
			}
			return false;
		}
		string IRibbonItem.GetEditorCaption(ItemListType editorType)
		{
			switch (editorType)
			{
				case ItemListType.Items:
					return Strings.MiscStrings.SbLeftPaneItemsCE;
				case ItemListType.RightPaneItems:
					return Strings.MiscStrings.SbRightPaneItemsCE;
				default:
					return null;
			}
		}
		bool IRibbonItem.SupportTabIndex
		{
			get
			{
				return true;
			}
		}

		#endregion 

		#region -loading/saving

		/// <summary>
		/// Loads the specified XML file.
		/// </summary>
		/// <param name="fileName">The file string to use when searching for the document.</param>
		/// <returns>Returns true if deserialization succeeded, false otherwise.</returns>
		public bool Load(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadFile(fileName, null);
			return this.Load(doc);
		}

		/// <summary>
		/// Loads status bar definition from the specified Stream.
		/// </summary>
		/// <param name="stream">The Stream from which to read.</param>
		/// <returns>Returns true if the deserialization succeeded, false otherwise.</returns>
		public bool Load(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadStream(stream, null);
			return this.Load(doc);
		}

		/// <summary>
		/// Loads status bar definition from the XmlDocument.
		/// </summary>
		/// <param name="doc">The XmlDocument from which to read.</param>
		/// <returns></returns>
		public bool Load(XmlDocument doc)
		{
			// Only a document whose root element is statusBar is accepted. Anything else returns
			// false before any state is touched.
			XmlNode root = doc.SelectSingleNode("statusBar");
			if (root == null) return false;

			IRibbonClientDesigner clientDesigner = (this as IRibbonControl).ClientDesigner;
			// In the designer, the whole load runs in one transaction so it can be undone. The
			// finally block cancels the transaction if anything throws before Commit, and it
			// always balances the BeginUpdate.
			System.ComponentModel.Design.DesignerTransaction transaction = null;
			if (clientDesigner != null)
			{
				transaction = clientDesigner.DesignerHost.
					CreateTransaction(DesignStrings.MiscStrings.LoadSbTemplate);
			}
			this.BeginUpdate();
			try
			{
				// Shortcuts are cleared first, because the old items are disposed below and the
				// new items register their own keys while loading.
				ClearShortcuts();
				if (clientDesigner != null)
				{
					clientDesigner.ClearFloatieOwners();
				}
				this.RightPaneWidth = XmlUtil.Read(root, "rightPaneWidth", -1);
				this.ShowDropDownsOnTop = XmlUtil.Read(root, "showDropDownsOnTop", true);

				this.SizingGrip = XmlUtil.Read(root, "sizingGrip", true);
				// An empty font attribute means the default font, so a previous custom font is
				// reset instead of kept. The invariant culture matches how Save writes the font.
				string s = XmlUtil.Read(root, "font", string.Empty);
				if (s.Length > 0)
				{
					TypeConverter tc = TypeDescriptor.GetConverter(typeof(Font));
					this.Font = (Font)tc.ConvertFromString(null,
						System.Globalization.CultureInfo.InvariantCulture, s);
				}
				else
					this.ResetFont();
				// Older files store only a tooltip width attribute. A missing width reads as 0.
				XmlNode ttsNode = root.SelectSingleNode("toolTipSettings");
				if (ttsNode == null)
				{
					this.InnerTooltip.MaximumWidth = XmlUtil.Read(root, "toolTipMaxWidth", 0);
				}
				else
				{
					this.ToolTipSettings.Load(ttsNode);
				}
				// Each pane is emptied even when its node is absent, so a file without a pane
				// leaves that pane empty.
				this.LeftPaneItems.ClearAndDisposeItems();
				XmlNode leftPaneNode = root.SelectSingleNode("leftPane");
				if (leftPaneNode != null)
					this._DeserializeItems(this.LeftPaneItems, leftPaneNode);
				this.RightPaneItems.ClearAndDisposeItems();
				XmlNode rightPaneNode = root.SelectSingleNode("rightPane");
				if (rightPaneNode != null)
					this._DeserializeItems(this.RightPaneItems, rightPaneNode);
				this.OnStatusBarDeserialized(EventArgs.Empty);
				if (clientDesigner != null)
				{
					clientDesigner.AddStatusBarPaneFloatieOwner(false);
					clientDesigner.AddStatusBarPaneFloatieOwner(true);
				}
				if (transaction != null)
				{
					transaction.Commit();
					transaction = null;
				}
			}
			finally
			{
				if (transaction != null)
					transaction.Cancel();
				this.EndUpdate();
			}
			return true;
		}

		private void _DeserializeItems(RibbonItemCollection items, XmlNode itemNode)
		{
			foreach (XmlNode xe in itemNode.ChildNodes)
			{
				if (xe.NodeType == XmlNodeType.Element)
				{
					// Each item is added to the collection before its Load runs, so loading code
					// can reach the host. Text, comment and other non-element nodes are skipped.
					RibbonItem item = RibbonItem.Create(xe, this);
					items.Add(item);
					item.Load(xe, this);
					this.OnItemDeserialized(new ItemDeserializedEventArgs(item));
				}
			}
		}

		/// <summary>
		/// Saves the status bar definition to the specified XML file.
		/// </summary>
		/// <param name="fileName">The name of the file to which to save.</param>
		public void Save(string fileName)
		{
			using (XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8))
			{
				writer.Formatting = System.Xml.Formatting.Indented;
				Save(writer);
			}
		}

		/// <summary>
		/// Saves the status bar definition to the specified Stream.
		/// </summary>
		/// <param name="stream">The Stream to which to save.</param>
		public void Save(Stream stream)
		{
			using (XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8))
			{
				writer.Formatting = System.Xml.Formatting.Indented;
				Save(writer);
			}
		}

		/// <summary>
		/// Saves the status bar definition to the specified XmlTextWriter.
		/// </summary>
		/// <param name="writer">The XmlTextWriter to which to save.</param>
		public void Save(XmlTextWriter writer)
		{
			writer.WriteStartElement("statusBar");
			// Values equal to the given defaults are omitted, and Load uses the same defaults. For
			// example, rightPaneWidth -1 writes nothing and reads back as -1.
			XmlUtil.Write(writer, "rightPaneWidth", this._rightPaneWidth, -1);
			XmlUtil.Write(writer, "showDropDownsOnTop", this.ShowDropDownsOnTop, true);
			XmlUtil.Write(writer, "sizingGrip", this.SizingGrip, true);
			// ShouldSerializeFont is a non-public member of a base class, so it is found by
			// reflection. If it cannot be found, no font attribute is written and the font loads
			// back as the default.
			MethodInfo mi = GetType().GetMethod("ShouldSerializeFont",
				BindingFlags.NonPublic | BindingFlags.Instance);
			if (mi != null && (bool)mi.Invoke(this, null))
			{
				string str = TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(null,
					System.Globalization.CultureInfo.InvariantCulture, this.Font);
				writer.WriteAttributeString("font", str);
			}

			this.ToolTipSettings.Save(writer);

			writer.WriteStartElement("leftPane");
			foreach (RibbonItem item in LeftPaneItems)
				item.Save(writer);
			writer.WriteEndElement();

			writer.WriteStartElement("rightPane");
			foreach (RibbonItem item in RightPaneItems)
				item.Save(writer);
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		#endregion

		#region + Ribbon Layout for vs2005 style designer

		#region - LeftPaneItems

		/// <summary>
		/// Collection of status bar items on the left pane.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1StatusBar.LeftPaneItems", "Collection of status bar items on the left pane.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonItemCollection LeftPaneItems
		{
			get;
		}

		/// <summary>
		/// Check if the LeftPaneItems should be serialized.
		/// </summary>
		/// <returns>true if the LeftPaneItems should be serialized; false otherwise.</returns>
		protected bool ShouldSerializeLeftPaneItems()
		{
			return LeftPaneItems.Count > 0;
		}

        #endregion

        #region - RightPaneItems

        /// <summary>
        /// Collection of status bar items on the right pane.
        /// </summary>
        [C1Category("Behavior")]
		[C1Description("C1StatusBar.RightPaneItems", "Collection of status bar items on the right pane.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonItemCollection RightPaneItems
		{
			get;
		}

		/// <summary>
		/// Check if the RightPaneItems should be serialized.
		/// </summary>
		/// <returns>true if the RightPaneItems should be serialized; false otherwise.</returns>
		protected bool ShouldSerializeRightPaneItems()
		{
			return RightPaneItems.Count > 0;
		}

        #endregion

        #region - SmallImageList

        /// <summary>
        /// The ImageList to get the small images to display on the status bar.
        /// </summary>
        [C1Category("Appearance")]
		[C1Description("C1StatusBar.SmallImageList", "The ImageList to get the small images to display on the status bar.")]
		[DefaultValue(null)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ImageList SmallImageList
		{
			get
			{
				return _SmallImageList;
			}
			set
			{
				if (_SmallImageList != value)
				{
					// Bound image lists trigger relayout when their handles are recreated. When a
					// list is disposed, this control drops its reference and handlers, so it never
					// draws from a disposed list.
					EventHandler onRecreate = new EventHandler(_ImageListHandleChanged);
					EventHandler unBind = new EventHandler(_DetachSmallImageList);
					if (_SmallImageList != null)
					{
						_SmallImageList.RecreateHandle -= onRecreate;
						_SmallImageList.Disposed -= unBind;
					}
					_SmallImageList = value;
					if (value != null)
					{
						value.RecreateHandle += onRecreate;
						value.Disposed += unBind;
					}
					InvalidateLayout(true, true);
				}
			}
		}

        #endregion

        #region - LargeImageList

        /// <summary>
        /// The ImageList to get the large images to display on the status bar.
        /// </summary>
        [C1Category("Appearance")]
		[C1Description("C1StatusBar.LargeImageList", "The ImageList to get the large images to display on the status bar.")]
		[DefaultValue(null)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ImageList LargeImageList
		{
			get
			{
				return _LargeImageList;
			}
			set
			{
				if (_LargeImageList != value)
				{
					EventHandler onRecreate = new EventHandler(_ImageListHandleChanged);
					EventHandler unBind = new EventHandler(_DetachLargeImageList);
					if (_LargeImageList != null)
					{
						_LargeImageList.RecreateHandle -= onRecreate;
						_LargeImageList.Disposed -= unBind;
					}
					_LargeImageList = value;
					if (value != null)
					{
						value.RecreateHandle += onRecreate;
						value.Disposed += unBind;
					}
					InvalidateLayout(true, true);
				}
			}
		}

		#endregion

		#region -RibbonStyle
		/// <summary>
		/// Default RibbonStyle.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonStyle RibbonStyle
		{
			// The style is created lazily, copied from the current theme and scaled for the
			// current DPI, then subscribed for changes. Dispose detaches and disposes it.
			get
			{
				if (_ribbonStyle == null)
				{
					_ribbonStyle = new RibbonStyle();
					_ribbonStyle.BeginUpdate();
					_ribbonStyle._Copy(this.RibbonStyle.ThemeName, this.RibbonStyle.ThemeVariant);
					_ribbonStyle._Rescale(GetDeviceDpi(), GetDeviceDpi(), this);
					_ribbonStyle.EndUpdate();
					_ribbonStyle.StyleChanged += new EventHandler(_OnRibbonStyleChanged);
				}
				return _ribbonStyle;
			}
			set
			{
				if (_ribbonStyle != value)
				{
					// The previous style is detached and disposed on replacement, so the control
					// owns whatever style is assigned. The change handler then runs once, so
					// height and theme follow the new style immediately.
					_DetachRibbonStyle();
					_ribbonStyle = value;
					if (value != null)
					{
						_ribbonStyle.StyleChanged += new EventHandler(_OnRibbonStyleChanged);
					}
					_OnRibbonStyleChanged(this, EventArgs.Empty);
				}
			}
		}

		private void _OnRibbonStyleChanged(object sender, EventArgs e)
		{
			// The height comes from the style constant in logical units. For example, a constant
			// of 23 at 150% scaling gives a client height of about 35 pixels.
			this.RefreshNeeded = true;
			Size sz = ClientSize;
			sz.Height = LogicalToDeviceUnits(this.RibbonStyle.ConstSet[StyleConst.StatusBarHeight]);
			ClientSize = sz;

			RefreshStyle();
		}
		#endregion

		#region - ToolTipSettings
		/// <summary>
		/// Gets or sets the properties of the built-in tooltip.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1StatusBar.ToolTipSettings", "Gets or sets the properties of the built-in tooltip.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolTipSettings ToolTipSettings
		{
			get;
		}
		/// <summary>
		/// Determines whether to serialize ToolTipSettings.
		/// </summary>
		/// <returns>True or false depending on result.</returns>
		protected bool ShouldSerializeToolTipSettings()
		{
			return RibbonTextHelper._ShouldSerialize(this.ToolTipSettings);
		}
		#endregion

		#region - Selectable
		/// <summary>
		/// Indicates whether the StatusBar can receive the input focus.
		/// </summary>
		[C1Category("Behavior")]
		[DefaultValue(false)]
		[C1Description("C1StatusBar.Selectable", "Indicates whether the StatusBar can receive the input focus.")]
		public bool Selectable
		{
			get
			{
				return GetStyle(ControlStyles.Selectable);
			}
			set
			{
				// The focus behaviour of elements follows the control style, so a selectable
				// status bar also lets its elements take focus.
				SetStyle(ControlStyles.Selectable, value);
				HandleElementFocus = value;
			}
		}
		#endregion

		#region - RightPaneWidth
		/// <summary>
		/// Width of the right pane of the status bar.
		/// </summary>
		[Localizable(true)]
		[C1Category("Appearance")]
		[C1Description("C1StatusBar.RightPaneWidth", "Width of the right pane of the status bar.")]
		public int RightPaneWidth
		{
			get
			{
				// At run time this reports the measured pane width, not the stored setting. So
				// reading it back after setting -1 returns an actual pixel width.
				if (!DesignMode)
					return this.XStatusBar.RightPaneArea.Width;
				else
					return this._rightPaneWidth;
			}
			set
			{
				// Any value below -1 is normalised to -1, which means automatic. Only values of 0
				// or more are serialized.
				if (value < -1)
				{
					value = -1;
				}
				if (this._rightPaneWidth != value)
				{
					this._rightPaneWidth = value;
					UpdateViewAreaWidth();
				}
			}
		}
		/// <summary>
		/// Check if the RightPaneWidth should be serialized.
		/// </summary>
		/// <returns>true if the RightPaneWidth should be serialized; false otherwise.</returns>
		protected bool ShouldSerializeRightPaneWidth()
		{
			return _rightPaneWidth >= 0;
		}

		/// <summary>
		/// Resets the RightPaneWidth.
		/// </summary>
		protected void ResetRightPaneWidth()
		{
			this.RightPaneWidth = -1;
		}
		#endregion

		#region - ShowDropDownsOnTop
		/// <summary>
		/// Indicates whether the drop-down windows should appear on top of the status bar.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1StatusBar.ShowDropDownsOnTop", "Indicates whether the drop-down windows should appear on top of the status bar.")]
		[DefaultValue(true)]
		public bool ShowDropDownsOnTop { get; set; }
		#endregion

		#region - SizingGrip
		/// <summary>
		/// Determines whether the status bar has a sizing grip.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1StatusBar.SizingGrip", "Determines whether the status bar has a sizing grip.")]
		[DefaultValue(true)]
		public bool SizingGrip
		{
			get
			{
				return this._sizingGrip;
			}
			set
			{
				if (this.SizingGrip != value)
				{
					this._sizingGrip = value;
					InvalidateLayout(true, true);
				}
			}
		}
		#endregion

		#region - PermanentIDs
		
		/// <summary>
		/// Determines whether item IDs are maintained when an item is deleted.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public bool PermanentIDs { get; set; }
		
		#endregion

		#endregion

		#region - Unsupported Ribbon Members.
		/// <summary>
		/// Gets or sets the text rendering mode.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public new TextRenderingHint TextRenderingHint
		{
			get
			{
				return base.TextRenderingHint;
			}
			set
			{
				base.TextRenderingHint = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control and all its parent controls are displayed.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1StatusBar.Visible", "Gets or sets a value indicating whether the control and all its parent controls are displayed.")]
		[Localizable(true)]
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				// Toggling visibility while hosted directly on a ribbon form suppresses the form's
				// region update for that change, then restores the previous flag. OnVisibleChanged
				// replaces the region itself.
				C1RibbonForm form = _ribbonForm as C1RibbonForm;
				if (form == null || form != _Parent)
				{
					base.Visible = value;
					return;
				}
				bool updateRegion = form._updateRegionOnLayout;
				form._updateRegionOnLayout = false;
				base.Visible = value;
				form._updateRegionOnLayout = updateRegion;
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new AutoSizeElement AutoSizeElement
		{
			get
			{
				return base.AutoSizeElement;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the location of the status bar.
		/// </summary>
		[Browsable(false)]
		[Localizable(false)]
		public new Point Location
		{
			get
			{
				return base.Location;
			}
			set
			{
				base.Location = value;
			}
		}

		/// <summary>
		/// Gets or sets the size of the status bar.
		/// </summary>
		[Browsable(false)]
		[Localizable(false)]
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public new Padding Padding
		{
			get
			{
				return base.Padding;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override AnchorStyles Anchor
		{
			get
			{
				return base.Anchor;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MaximumSize
		{
			get
			{
				return base.MaximumSize;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get
			{
				return base.MinimumSize;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the cursor of the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		public new bool TabStop
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(0)]
		public new int TabIndex
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ScrollBars ScrollBars
		{
			get
			{
				return base.ScrollBars;
			}
			set
			{
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Point ScrollPosition
		{
			get
			{
				return base.ScrollPosition;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the scroll size once the handle is created.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Size ScrollSize
		{
			get
			{
				return base.ScrollSize;
			}
			set
			{
				// Before the handle exists, assignments are ignored, so a size set early is never
				// applied later.
				if (IsHandleCreated)
				{
					base.ScrollSize = value;
				}
			}
		}

		/// <summary>
		/// This property is not used by the status bar.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ScrollTrack
		{
			get
			{
				return base.ScrollTrack;
			}
			set
			{
			}
		}
		#endregion

		#region - object model -> events

		#region Appearance

		#region UpdatingItemFont
		/// <summary>
		/// Occurs before a font is applied to a ribbon item.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1Ribbon.UpdatingItemFont", "Occurs before a font is applied to a ribbon item.")]
		public event EventHandler<UpdatingItemFontEventArgs> UpdatingItemFont;

		/// <summary>
		/// Raises the <see cref="UpdatingItemFont" /> event.
		/// </summary>
		/// <param name="e">A <see cref="UpdatingItemFontEventArgs" /> instance that contains the event data.</param>
		protected virtual void OnUpdatingItemFont(UpdatingItemFontEventArgs e)
		{
			if (this.UpdatingItemFont != null)
				this.UpdatingItemFont(this, e);
		}

        #endregion

        #region UpdatingItemStyle
        /// <summary>
        /// Occurs before a style is applied to a status bar item.
        /// </summary>
        [C1Category("Appearance")]
		[C1Description("C1StatusBar.UpdatingItemStyle", "Occurs before a style is applied to a status bar item.")]
		public event EventHandler<UpdatingItemStyleEventArgs> UpdatingItemStyle;

		/// <summary>
		/// Raises the <see cref="UpdatingItemStyle" /> event.
		/// </summary>
		/// <param name="e">A <see cref="UpdatingItemStyleEventArgs" /> instance that contains the event data.</param>
		protected virtual void OnUpdatingItemStyle(UpdatingItemStyleEventArgs e)
		{
			if (this.UpdatingItemStyle != null)
				this.UpdatingItemStyle(this, e);
		}
		#endregion

		#endregion

		#region - Behavior

		#region RibbonEvent
		/// <summary>
		/// Occurs when other Ribbon events occur.
		/// </summary>
		[C1Category("Action")]
		[C1Description("C1StatusBar.RibbonEvent", "Occurs when other Ribbon events occur.")]
		public event EventHandler<RibbonEventArgs> RibbonEvent;
		
		/// <summary>
		/// Raises the <see cref="RibbonEvent" /> event.
		/// </summary>
		/// <param name="e">A <see cref="RibbonEventArgs" /> instance that contains the event data.</param>
		protected virtual void OnRibbonEvent(RibbonEventArgs e)
		{
			if (this.RibbonEvent != null)
				this.RibbonEvent(this, e);
		} 
		#endregion

		#region ToolTipLinkClicked

		/// <summary>
		/// Occurs after the user clicks a hyperlink in the tooltip.
		/// </summary>
		[C1Category("Action")]
		[C1Description("C1StatusBar.ToolTipLinkClicked", "Occurs after the user clicks a hyperlink in the tooltip.")]
		public event EventHandler<ToolTipLinkClickedEventArgs> ToolTipLinkClicked;

		/// <summary>
		/// Raises the <see cref="ToolTipLinkClicked" /> event.
		/// </summary>
		/// <param name="e">A <see cref="ToolTipLinkClickedEventArgs" /> instance that contains the event data.</param>
		protected virtual void OnToolTipLinkClicked(ToolTipLinkClickedEventArgs e)
		{
			if (this.ToolTipLinkClicked != null)
				this.ToolTipLinkClicked(this, e);
		}

		internal void HandleTooltipLinkClicked(object sender, C1SuperLabelLinkClickedEventArgs e)
		{
			if (!IsDisposed)
			{
				// The shared invisible tooltip and any external tooltip are hidden before the
				// event is raised, so a handler that opens a window does not leave a tooltip above
				// it.
				if (DropDownPopupBase._InvisibleTooltip != null)
				{
					DropDownPopupBase._InvisibleTooltip._HideDelayed();
				}
				RibbonTextHelper._HideExternalTooltip(this, sender as C1SuperTooltipBase);
				OnToolTipLinkClicked(new ToolTipLinkClickedEventArgs(
					e.Button, e.HRef, e.Target));
			}
 		}

		#endregion

		#endregion

		#region - Serialization

		#region ControlHostFromXmlNode
		/// <summary>
		/// Occurs before a RibbonControlHost starts loading from XML.
		/// </summary>
		[C1Category("Serialization")]
		[C1Description("C1StatusBar.ControlHostFromXmlNode", "Occurs before a RibbonControlHost starts loading from XML.")]
		public event EventHandler<ControlHostFromXmlNodeEventArgs> ControlHostFromXmlNode;

		/// <summary>
		/// Raises the <see cref="ControlHostFromXmlNode" /> event.
		/// </summary>
		/// <param name="e">A <see cref="ControlHostFromXmlNodeEventArgs" /> instance that contains the event data.</param>
		protected virtual void OnControlHostFromXmlNode(ControlHostFromXmlNodeEventArgs e)
		{
			if (this.ControlHostFromXmlNode != null)
				this.ControlHostFromXmlNode(this, e);
		}
		#endregion

		#region StatusBarDeserialized
		/// <summary>
		/// Occurs when the C1StatusBar control is loaded from XML.
		/// </summary>
		[C1Category("Serialization")]
		[C1Description("C1StatusBar.StatusBarDeserialized", "Occurs when the C1StatusBar control is loaded from XML.")]
		public event EventHandler<EventArgs> StatusBarDeserialized;

		/// <summary>
		/// Raises the <see cref="StatusBarDeserialized" /> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs" /> instance that contains the event data.</param>
		protected virtual void OnStatusBarDeserialized(EventArgs e)
		{
			if (this.StatusBarDeserialized != null)
				this.StatusBarDeserialized(this, e);
		} 
		#endregion

		#region ItemDeserialized
		/// <summary>
		/// Occurs when a RibbonItem is loaded from XML.
		/// </summary>
		[C1Category("Serialization")]
		[C1Description("C1StatusBar.ItemDeserialized", "Occurs when a RibbonItem is loaded from XML.")]
		public event EventHandler<ItemDeserializedEventArgs> ItemDeserialized;
		
		/// <summary>
		/// Raises the <see cref="ItemDeserialized" /> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemDeserializedEventArgs" /> instance that contains the event data.</param>
		protected virtual void OnItemDeserialized(ItemDeserializedEventArgs e)
		{
			if (this.ItemDeserialized != null)
				this.ItemDeserialized(this, e);
		}
		#endregion

		#endregion

		#endregion

		#region hidden events
		/// <summary>
		/// This event is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler BackColorChanged
		{
			add { }
			remove { }
		}

		/// <summary>
		/// This event is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler BackgroundImageChanged
		{
			add { }
			remove { }
		}

		/// <summary>
		/// This event is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler BackgroundImageLayoutChanged
		{
			add { }
			remove { }
		}

		/// <summary>
		/// This event is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler DockChanged
		{
			add { }
			remove { }
		}

		/// <summary>
		/// This event is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler ForeColorChanged
		{
			add { }
			remove { }
		}

		/// <summary>
		/// This event is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event ControlEventHandler ControlAdded
		{
			add { }
			remove { }
		}

		/// <summary>
		/// This event is not used by the status bar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event ControlEventHandler ControlRemoved
		{
			add { }
			remove { }
		}
		#endregion

		#region - Update

		/// <summary>
		/// Do not redraw the StatusBar control on UI thread until the EndUpdate method is called
		/// </summary>
		public void BeginUpdate()
		{
			// This is a nesting counter. Only the outermost BeginUpdate sends WM_SETREDRAW false,
			// and only when a handle exists. Calls made before the handle exists only raise the
			// count.
			if (this._updatingCount > 0)
				this._updatingCount++;
			else
			{
				this._updatingCount = 1;
				if (IsHandleCreated)
					Win32.SendMessage(Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Resume drawing of the StatusBar control
		/// </summary>
		public void EndUpdate()
		{
			// Only the call that brings the count back to zero turns redraw back on and repaints
			// the children. It also forces style and layout refresh, because invalidations
			// requested during the update were dropped by the _updatingCount checks. Extra
			// EndUpdate calls at zero do nothing.
			if (this._updatingCount > 1)
				this._updatingCount--;
			else if (this._updatingCount != 0)
			{
				this._updatingCount = 0;
				if (IsHandleCreated)
				{
					Win32.SendMessage(Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
					Invalidate(true);
				}
				this.InvalidateLayout(true, true);
			}
		}

		#endregion


		#region - IRibbonItem Members
		/// <summary>
		/// Gets the item with the specified tag or ID in the status bar.
		/// </summary>
		public Component GetItemByName(string name)
		{
			Component item = null;
			if (!string.IsNullOrEmpty(name))
			{
				// The left pane is searched before the right pane, so a duplicate ID resolves to
				// the left item. A null or empty name returns null.
				if (RibbonUtil._GetItemByID(name, LeftPaneItems, ref item))
					return item;
				if (RibbonUtil._GetItemByID(name, RightPaneItems, ref item))
					return item;
			}
			return null;
		}

		/// <summary>
		/// Gets the item with the specified ID in the status bar.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Component GetItemByID(string ID)
		{
			return GetItemByName(ID);
		}
		/// <summary>
		/// Gets the item at the specified point in the status bar.
		/// </summary>
		/// <param name="point">The <see cref="Point"/> used to retrieve the item.</param>
		/// <returns>A <see cref="Component"/> representing the item at the
		/// specified point (if any).</returns>
		public Component GetItemAt(Point point)
		{
			Element element = HitTest(point);
			// The hit element is walked up to the nearest ribbon element. A point inside the bar
			// but on no item returns the status bar itself, and a point outside returns null.
			while (element != null && !(element is IRibbonElement))
				element = element.Parent;
			Component item = null;
			if (element != null)
			{
				IRibbonItem ribbonItem = (element as IRibbonElement).RibbonItem;
				if (ribbonItem is RibbonItem)
					item = ribbonItem as Component;
			}
			if (item == null)
			{
				if (ClientRectangle.Contains(point))
					item = this;
			}
			return item;
		}
		/// <summary>
		/// Gets the item at the specified coordinates in the status bar.
		/// </summary>
		/// <param name="x">The x-coordinate of the item to find.</param>
		/// <param name="y">The y-coordinate of the item to find.</param>
		/// <returns>A <see cref="Component"/> representing the item at the
		/// specified coordinates (if any).</returns>
		public Component GetItemAt(int x, int y)
		{
			return this.GetItemAt(new Point(x, y));
		}
		/// <summary>
		/// Gets the boundaries of an item in the status bar.
		/// </summary>
		/// <param name="item">The <see cref="Component"/> representing the item
		/// whose bounds are to be returned.</param>
		/// <returns>A <see cref="Rectangle"/> representing the location and size
		/// of the specified item.</returns>
		public Rectangle GetItemBounds(Component item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			Element element = null;
			if (item is RibbonItem)
				element = ((RibbonItem)item).XRibbonElement;
			// Only items currently hosted by this control have bounds here. Other items and
			// non-ribbon components give Rectangle.Empty.
			if (element != null && element.HostControl == this)
			{
				return GetBounds(element);
			}
			return Rectangle.Empty;
		}
		#endregion

		#region - Internal

		/// <summary>
		/// Returns whether the mouse is in the XView client area.
		/// </summary>
		protected override bool IsMouseInsideXView()
		{
			return RibbonTextHelper._MouseInControl(this.Handle);
		}

		/// <summary>
		/// Raises the <see cref="Control.FontChanged" /> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs" /> instance that contains the event data.</param>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			this.RefreshNeeded = true;
			if (XStatusBar != null)
			{
				RibbonUtil._PropagateFontFromRoot(XStatusBar);
			}
			this.RefreshStyle();
		}
		/// <summary>
		/// Creates the handle for the control.
		/// </summary>
		protected override void CreateHandle()
		{
			RibbonUtil._Lock(4);
			lock (RibbonUtil.StaticMutex)
			{
				RibbonUtil._EnterLock(4);
				base.CreateHandle();
			}
			RibbonUtil._Unlock(4);
		}
		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting is skipped entirely while updates are suspended, which means dirty flags
			// are not consumed until the suspension ends.
			if (_updatingCount != 0)
			{
				return;
			}
			// The same numbered lock guards CreateHandle and painting against the shared ribbon
			// static state. _Lock and _Unlock wrap the monitor, with the ids 4 and 5 used as
			// given.
			RibbonUtil._Lock(5);
			lock (RibbonUtil.StaticMutex)
			{
				RibbonUtil._EnterLock(5);
				// The pending work is applied in a fixed order: theme and tooltip settings first,
				// then element styles, then sizing-grip visibility and height. Layout depends on
				// the styles applied just before it.
				if (this._styleDirty)
				{
					this._styleDirty = false;
					_ApplyRibbonStyle();
					this.XStatusBar.RightToLeft = this.IsRightToLeftLayout;
				}
				if (this._visibleDirty)
				{
					this._visibleDirty = false;
					this.XStatusBar.ApplyStyles();
				}
				if (this._layoutDirty)
				{
					this.XStatusBar.UpdateSizingGripVisibility();
					// The flag is cleared before _XStatusBarChanged, because setting ClientSize
					// inside that call can trigger layout that would set the flag again.
					this._layoutDirty = false;
					_XStatusBarChanged();
				}
				base.OnPaint(e);
			}
			RibbonUtil._Unlock(5);
		}
		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="m">The Windows Message to process.</param>
		protected override void WndProc(ref Message m)
		{
			// While updates are suspended, this reports the background as already erased. That
			// stops the window from clearing to a blank rectangle between BeginUpdate and
			// EndUpdate, when OnPaint also returns without drawing.
			if (m.Msg == WM_ERASEBKGND && _updatingCount != 0)
			{
				m.Result = new IntPtr(1);
				return;
			}
			if (m.Msg == WM_LBUTTONDOWN)
			{
				_InvisibleTooltip();
			}
			// This hit test runs in screen coordinates. The grip check comes first, so a press on
			// the grip always resizes the form, even where the grip overlaps the form's bottom
			// sizing strip.
			if (m.Msg == WM_NCHITTEST)
			{
				int mX = Win32.GET_X_LPARAM(m.LParam);
				int mY = Win32.GET_Y_LPARAM(m.LParam);

				// Handle Size Grip.
				if (this.XStatusBar.SizingGripAreaVisible)
				{
					Rectangle r = this.GetBounds(this.XStatusBar.SizingGripElement);
					if (this.RectangleToScreen(r).Contains(mX, mY))
					{
						// In a right-to-left layout the grip sits at the bottom-left corner, so it
						// reports HTBOTTOMLEFT. Otherwise it reports HTBOTTOMRIGHT, which makes
						// Windows treat a drag there as a corner resize of the top-level window.
						m.Result = new IntPtr(this.IsRightToLeftLayout ? HTBOTTOMLEFT : HTBOTTOMRIGHT);
						return;
					}
				}

				// Handle sizing
				if (_ribbonForm != null && _ribbonForm._styleApplied)
				{
					Rectangle bounds = ((Form)_ribbonForm).Bounds;
					int height = _ribbonForm.titleBarHeight;
					// A visible title bar shrinks the transparent strip to 1 logical pixel when
					// the form is maximized, and to nothing otherwise. For example, at 144 DPI a
					// maximized form passes through one 2-pixel row.
					if (_ribbonForm._titleBarVisible)
					{
						height = _ribbonForm.isMaximized ? LogicalToDeviceUnits(1) : 0;
					}
					Rectangle r = new Rectangle(bounds.X, bounds.Bottom - height, bounds.Width, height);
					if (r.Contains(mX, mY))
					{
						m.Result = new IntPtr(HTTRANSPARENT);
						return;
					}
				}
			}
			// Only the UI Automation root request is answered here, and never in design mode. The
			// pane is created on first use, so clients that never ask for automation pay nothing.
			if (m.Msg == WM_GETOBJECT && m.LParam == new IntPtr(UIA_ROOT_OBJECT_ID) && !base.DesignMode)
			{
				EnsureUiaPane();
				m.Result = AutomationInteropProvider.ReturnRawElementProvider(base.Handle, m.WParam, m.LParam, AccessibilityPane);
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Raises the MouseUp event unless the control is disposed.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Mouse-up is dropped after disposal, because a click handler can dispose the control
			// while the message is still being processed.
			if (!this.IsDisposed)
				base.OnMouseUp(e);
		}

		/// <summary>
		/// Raises the EnabledChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			// The element's enabled state is set before the base event, so handlers see items
			// already disabled.
			this.XStatusBar.Enabled = this.Enabled;
			base.OnEnabledChanged(e);
			this.InvalidateIfVisible(false);
		}

		/// <summary>
		/// Raises the VisibleChanged event and updates the region of the owner form.
		/// </summary>
		/// <param name="e">The EventArgs.</param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (_ribbonForm != null && _ribbonForm._styleApplied)
			{
				_ribbonForm._ReplaceRegion();
			}
		}

		/// <summary>
		/// Raises the RightToLeftChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			this.RefreshStyle();
		}
		/// <summary>
		/// Raises the ParentChanged event.
		/// </summary>
		/// <param name="e">A EventArgs that contains the event data.</param>
		protected override void OnParentChanged(EventArgs e)
		{
			// Resize and visibility handlers move from the old parent to the new one, so events
			// from a detached parent never reach this control.
			base.OnParentChanged(e);
			if (this._Parent != null)
			{
				this._Parent.Resize -= new EventHandler(_ParentResize);
				this._Parent.VisibleChanged -= new EventHandler(_ParentVisibleChanged);
			}
			this._Parent = this.Parent;
			if (this._Parent != null)
			{
				this._Parent.Resize += new EventHandler(_ParentResize);
				this._Parent.VisibleChanged += new EventHandler(_ParentVisibleChanged);
				// A control created in code without BeginInit and EndInit gets one init cycle when
				// it is first parented, so panes finish binding their elements.
				if (!this._initialized && !_Initializing)
				{
					(this as ISupportInitialize).BeginInit();
					(this as ISupportInitialize).EndInit();
				}
				else
				{
					this.RefreshStyle();
				}
			}
		}
		private void _ParentResize(object sender, EventArgs e)
		{
			Form p = FindForm();
			// When the owner form is minimized, tooltips are hidden and mouse-leave is raised, so
			// no hover state or tooltip survives the restore.
			if (p != null && p.WindowState == FormWindowState.Minimized)
			{
				if (DropDownPopupBase._InvisibleTooltip != null)
				{
					DropDownPopupBase._InvisibleTooltip._HideDelayed();
				}
				this.OnMouseLeave(EventArgs.Empty);
			}
			this.InvalidateLayout(false, true);
		}

		private void _ParentVisibleChanged(object sender, EventArgs e)
		{
			this.InvalidateLayout(true, true);
		}
		private void _OnenrTooltipLinkClicked(object sender, C1SuperLabelLinkClickedEventArgs e)
		{
			HandleTooltipLinkClicked(sender, e);
		}

		private void _ImageListHandleChanged(object sender, EventArgs e)
		{
			this.InvalidateLayout(true, true);
		}

		private void _DetachSmallImageList(object sender, EventArgs e)
		{
			if (_SmallImageList != null)
			{
				_SmallImageList.RecreateHandle -= new EventHandler(_ImageListHandleChanged);
				_SmallImageList.Disposed -= new EventHandler(_DetachSmallImageList);
				_SmallImageList = null;
			}
		}
		private void _DetachLargeImageList(object sender, EventArgs e)
		{
			if (_LargeImageList != null)
			{
				_LargeImageList.RecreateHandle -= new EventHandler(_ImageListHandleChanged);
				_LargeImageList.Disposed -= new EventHandler(_DetachLargeImageList);
				_LargeImageList = null;
			}
		}

		#endregion

		#region - Private members

		/// <summary>
		/// Gets the XStatusBar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public XStatusBar XStatusBar { get; } 

		/// <summary>
		/// Detach the Ribbon style.
		/// </summary>
		private void _DetachRibbonStyle()
		{
			if (this._ribbonStyle != null)
			{
				this._ribbonStyle.StyleChanged -= new EventHandler(_OnRibbonStyleChanged);
				this._ribbonStyle.Dispose();
				this._ribbonStyle = null;
			}
		}

		internal bool RefreshNeeded
		{
			get
			{
				return this._refreshNeeded;
			}
			set
			{
				_refreshNeeded = value;
			}
		}
		internal bool HasOwnerWindow
		{
			get { return _ribbonForm != null; }
		}
		internal bool IsActive
		{
			get
			{
				return this._isActive;
			}
			set
			{
				_isActive = value;
			}
		}

		internal bool IsTooltipEnabled
		{
			// Tooltips are enabled only under a glass theme, and only if there is no ribbon form
			// or the form has applied its style and is not maximized.
			get { return CornerMasks.IsGlassTheme && (_ribbonForm == null || (_ribbonForm._styleApplied && !_ribbonForm.isMaximized)); }
		}

		/// <summary>
		/// Get whether the right to left property should be used.
		/// </summary>
		internal bool IsRightToLeftLayout
		{
			get
			{
				// Right-to-left applies only when the control asks for it and any owning ribbon
				// form also lays out right to left.
				return this.RightToLeft == RightToLeft.Yes && (_ribbonForm == null || _ribbonForm.Rtl);
			}
		}

		/// <summary>
		/// Only ribbon-level updates mark element styles dirty here. Calls with false do nothing at
		/// all.
		/// </summary>
		internal void InvalidateIfVisible(bool ribbonUpdate)
		{
			if (ribbonUpdate && _updatingCount == 0
				&& this._Parent != null)
			{
				this._visibleDirty = true;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Requests are dropped while updates are suspended or before the control has a parent.
		/// EndUpdate and OnParentChanged re-request the work later.
		/// </summary>
		internal void InvalidateLayout(bool ribbonUpdate, bool viewAreaUpdate)
		{
			if (_updatingCount == 0
				&& this._Parent != null)
			{
				if (ribbonUpdate)
					this._visibleDirty = true;
				if (viewAreaUpdate)
					this._layoutDirty = true;
				this.Invalidate();
			}
		}
		/// <summary>
		/// The style flag is set unconditionally, so a theme change made while unparented or
		/// suspended is still applied at the next paint. The other flags follow the same rule as
		/// InvalidateLayout.
		/// </summary>
		internal void RefreshStyle()
		{
			this._styleDirty = true;
			if (_updatingCount == 0
				&& this._Parent != null)
			{
				this._visibleDirty = true;
				this._layoutDirty = true;
				this.Invalidate();
			}
		}

		private void _ApplyRibbonStyle()
		{
			ToolTipSettings tts = this.ToolTipSettings;
			RibbonStyle rs = this.RibbonStyle;
			tts.ThemeGradient = (ToolTipGradient)rs.ConstSet[StyleConst.TooltipGradient];
			tts.ThemeFont = rs.FontSet[StyleFont.Tooltip].GetFont(this.Font);
			tts.ThemeBackColor = RibbonTextHelper._MakeOpaqueColor(rs.ColorSet[StyleColor.TooltipBackground]);
			tts.ThemeTextColor = rs.ColorSet[StyleColor.TooltipText];
			tts.ThemeBorderColor = rs.ColorSet[StyleColor.TooltipBorder];
			tts.ThemeBorder = rs.FlagSet[StyleFlag.TooltipBorder];
			tts.ThemeShadow = rs.FlagSet[StyleFlag.TooltipShadow];
			tts.ThemeRoundedCorners = rs.FlagSet[StyleFlag.TooltipRoundedCorners];
			tts.ThemeUseFading = rs.FlagSet[StyleFlag.TooltipUseFading];
		}

		private void _XStatusBarChanged()
		{
			Size sz = ClientSize;
			sz.Height = LogicalToDeviceUnits(this.RibbonStyle.ConstSet[StyleConst.StatusBarHeight]);
			ClientSize = sz;

			UpdateViewAreaWidth();
		}

		/// <summary>
		/// Calculate and update the width of the view area.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateViewAreaWidth()
		{
			// A non-negative stored width fixes the right pane but clamps it to the content width.
			// For example, 400 with a content width of 300 gives 300. A value of -1 lets the pane
			// size to its items.
			if (this._rightPaneWidth >= 0)
			{
				this.XStatusBar.RightPaneArea.Width = Math.Min(this._rightPaneWidth, this.XStatusBar.ContentWidth);
			}
			else
			{
				bool hideRightPane = false;
				// In the designer, a right pane with no live visible items gets a fixed width of
				// 50 logical pixels, so it stays visible as a drop target. At run time it uses its
				// default width.
				if (DesignMode)
				{
					hideRightPane = true;
					foreach (RibbonItem item in RightPaneItems)
					{
						if (!item.IsDisposed && item.Visible)
						{
							hideRightPane = false;
							break;
						}
					}
				}
				if (hideRightPane)
				{
					this.XStatusBar.RightPaneArea.Width = LogicalToDeviceUnits(50);
				}
				else
				{
					this.XStatusBar.RightPaneArea.SetFlags(Element.ElementFlags.DefaultWidth, true);
				}
			}
		}

		internal void Activate()
		{
			if (!this.IsActive)
			{
				this.IsActive = true;
				this.InvalidateIfVisible(true);
			}
		}
		internal void Deactivate()
		{
			if (this.IsActive)
			{
				this.IsActive = false;
				this.InvalidateIfVisible(true);
			}
		}

		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character from which to test for a mnemonic.</param>
		/// <returns>true if the character was processed as a mnemonic by the control; otherwise, false.</returns>
		protected override bool ProcessMnemonic(char charCode)
		{
			if (RibbonUtil._IsMnemonicsApplicable(this))
			{
				if ((ModifierKeys & Keys.Alt) != 0)
				{
					IMnemonicElement element = _FindMnemonic(this.XStatusBar, charCode);
					if (element != null)
					{
						return element.HandleMnemonic();
					}
				}
			}
			return false;
		}

		private IMnemonicElement _FindMnemonic(Element root, Char mnemonic)
		{
			// Pressing the same mnemonic again resumes the previous enumeration, so repeated
			// Alt+key presses cycle through every visible element that shares the letter.
			if (_prevMnemonic == mnemonic && _prevEnumerator != null)
			{
				while (_prevEnumerator.MoveNext())
				{
					if (((Element)_prevEnumerator.Current).IsVisible)
					{
						return _prevEnumerator.Current;
					}
				}
			}
			_prevMnemonic = mnemonic;
			_prevEnumerator = _emumerateMnemonics(root, mnemonic);
			while (_prevEnumerator.MoveNext())
			{
				if (((Element)_prevEnumerator.Current).IsVisible)
				{
					return _prevEnumerator.Current;
				}
			}
			// When the cycle reaches the end, enumeration starts over from the first match. A
			// second pass is needed because the first loop may have started from a fresh list that
			// had no visible match. If no visible element has the letter, the result is null.
			_prevEnumerator = _emumerateMnemonics(root, mnemonic);
			while (_prevEnumerator.MoveNext())
			{
				if (((Element)_prevEnumerator.Current).IsVisible)
				{
					return _prevEnumerator.Current;
				}
			}
			return null;
		}

		private IEnumerator<IMnemonicElement> _emumerateMnemonics(Element root, Char mnemonic)
		{
			// The matches are copied into a list, so the saved enumerator iterates a fixed
			// snapshot and is not invalidated when the element tree changes between key presses.
			List<IMnemonicElement> l = new List<IMnemonicElement>(RibbonUtil._GetMnemonics(root, mnemonic));
			return l.GetEnumerator();
		}

		/// <summary>
		/// F10 is checked separately, so callers can tell whether an enabled, attached status bar
		/// item claims F10 before the key is used for menu activation.
		/// </summary>
		internal bool HasEnabledSyncedShortcut()
		{
			for (int i = 0; i < _shortcutKeys.Count; i++)
			{
				if (_shortcutKeys[i] == System.Windows.Forms.Keys.F10)
				{
					foreach (XRibbonElement se in _sharedItems[i].SyncElements)
					{
						if (se.Parent != null && se.IsEnabled)
							return true;
					}
				}
			}
			return false;
		}
		internal bool TryHandleShortcut(ref Message m, Keys shortcutKey)
		{
			// When several items share a key, the first registered entry whose live element is
			// enabled handles it. A disabled or detached match is skipped and the search
			// continues.
			for (int i = 0; i < _shortcutKeys.Count; i++)
			{
				if (_shortcutKeys[i] == shortcutKey)
				{
					SharedItem sharedItem = _sharedItems[i];
					XRibbonElement se = null;
					// Only a sync element that is still parented counts, because a shared item can
					// have copies that have been removed from the tree.
					foreach (XRibbonElement xee in sharedItem.SyncElements)
					{
						if (xee.Parent != null)
						{
							se = xee;
							break;
						}
					}
					// An enabled button or split button is activated after any visible ribbon
					// tooltip is hidden. Any other enabled element still returns true and consumes
					// the key without action.
					if (se != null && se.IsEnabled)
					{
						if (se is XRibbonButton)
						{
							_InvisibleTooltip();
							(se as XRibbonButton).OnActivate();
						}
						else if (se is XRibbonSplitButton)
						{
							_InvisibleTooltip();
							(se as XRibbonSplitButton).OnItemClicked();
						}
						return true;
					}
				}
			}
			return false;
		}
		private void _InvisibleTooltip()
		{
			if (_ribbonForm is C1RibbonForm)
			{
				C1Ribbon ribbon = (_ribbonForm as C1RibbonForm).Ribbon;
				if (ribbon != null && ribbon.Visible)
				{
					IRibbonFormHost host = ribbon;
					if (host != null)
					{
						host.ToolTipProcess.Invisible();
					}
				}
			}
		}

		internal void ClearShortcuts()
		{
			this._sharedItems.Clear();
			this._shortcutKeys.Clear();
		}

		internal void RegisterShortcut(SharedItem item, Keys shortcut)
		{
			// Keys.None means no shortcut, so registering it removes any existing entry for the
			// item instead of storing a key that can never fire.
			if (shortcut == System.Windows.Forms.Keys.None)
			{
				UnregisterShortcut(item);
				return;
			}
			bool found = false;
			// Each shared item holds at most one entry. Re-registering an item replaces its key in
			// place, so the two lists always stay the same length with matching indexes.
			for (int i = 0; i < _sharedItems.Count; i++)
			{
				if (_sharedItems[i] == item)
				{
					_shortcutKeys[i] = shortcut;
					found = true;
					break;
				}
			}
			if (!found)
			{
				_sharedItems.Add(item);
				_shortcutKeys.Add(shortcut);
			}
		}
		internal void UnregisterShortcut(SharedItem item)
		{
			// Removal swaps the found entry with the last entry and then drops the last one. This
			// keeps _sharedItems and _shortcutKeys index-aligned without shifting elements, but it
			// does not preserve registration order. Only the first match is removed.
			for (int i = _sharedItems.Count - 1, j = 0; j <= i; j++)
			{
				if (_sharedItems[j] == item)
				{
					if (j < i)
					{
						_sharedItems[j] = _sharedItems[i];
						_shortcutKeys[j] = _shortcutKeys[i];
					}
					_sharedItems.RemoveAt(i);
					_shortcutKeys.RemoveAt(i);
					break;
				}
			}
		}

		internal UiaPane AccessibilityPane
		{
			get { return _accessibilityPane; }
			private set { _accessibilityPane = value; }
		}
		internal void EnsureUiaPane()
		{
			if (AccessibilityPane == null)
				AccessibilityPane = new UiaPane(this.Element, this as ISupportUiaContainer, null, this);
			// The pane's items are initialized only after EndInit. An earlier request creates the
			// pane but leaves it empty until a later call.
			if (_initialized)
				AccessibilityPane.Initialize();
		}
		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem uiaOwner)
		{
			// Left pane items come first and then right pane items, added into the same list,
			// which fixes the automation child order.
			var innerItemsCollection = new List<UiaItem>();
			RibbonRootItem.CreateUiaItemsFromCollection(uiaOwner, LeftPaneItems, innerItemsCollection);
			return RibbonRootItem.CreateUiaItemsFromCollection(uiaOwner, RightPaneItems, innerItemsCollection);
		}

		/// <summary>
		/// Applies the specified theme to the status bar.
		/// </summary>
		/// <param name="newTheme">The theme to apply, or null to restore the default style.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ThemeChanged(object newTheme)
		{
			// A null theme refreshes the existing style from its own theme name and variant. A
			// non-null theme is loaded and rescaled from system DPI to the control's DPI. A new
			// style is assigned only when none existed, so an existing style is updated in place.
			RibbonThemeData rcstyle = null;
			if (newTheme != null)
				rcstyle = new RibbonThemeData(newTheme);

			RibbonStyle ribbonStyle = this._ribbonStyle;
			bool setRibbonStyle = false;

			if (ribbonStyle == null)
			{
				ribbonStyle = new RibbonStyle();
				setRibbonStyle = true;
			}

			if (rcstyle != null)
			{
				ribbonStyle.BeginUpdate();
				RibbonStyleLoader.Apply(ribbonStyle, rcstyle);
				ribbonStyle._Rescale(
					DpiHelper.SystemDpi,
					GetDeviceDpi(),
					this);
				ribbonStyle.EndUpdate();
			}
			else
			{
				ribbonStyle.Refresh(this.RibbonStyle.ThemeName,
					this.RibbonStyle.ThemeVariant, false);
			}

			if (setRibbonStyle)
				this.RibbonStyle = ribbonStyle;
		}

		#endregion

		IContainer IRibbonItem.Container
		{
			get
			{
				return base.Container;
			}
		}

		int ISupportDpi.LogicalToDeviceUnits(int val)
		{
			return base.LogicalToDeviceUnits(val);
		}

		Size ISupportDpi.LogicalToDeviceUnits(Size s)
		{
			return base.LogicalToDeviceUnits(s);
		}

		Thickness ISupportDpi.LogicalToDeviceUnits(int l, int t, int r, int b)
		{
			return base.LogicalToDeviceUnits(l, t, r, b);
		}

		Thickness ISupportDpi.LogicalToDeviceThickness(Thickness t)
		{
			return base.LogicalToDeviceThickness(t);
		}

		void ISupportDpi.ScaleBitmapLogicalToDevice(ref Bitmap bitmap)
		{
			base.ScaleBitmapLogicalToDevice(ref bitmap);
		}
	}
}
