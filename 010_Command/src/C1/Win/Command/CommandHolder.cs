/*
 * Shows a modal dialog that lists MDI child forms so the user can pick one. It also models the
 * side caption of a bar: a gradient strip with an optional image or icon and text. Before the
 * dialog loads, the caller sets ChildForms. OnLoad fills the list and preselects the active child,
 * and list selection then drives SelectedForm. C1SideCaption setters store explicit overrides,
 * leaving Empty or null to mean "use the owner-derived default", and each real change refreshes
 * the owner. The owner must call LayoutCaption with the caption bounds before PaintCaption,
 * because painting only uses the rectangles that layout computed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.Command.Localization;

namespace C1.Win.Command
{
	#region MDI Child Window List Dialog
	/// <summary>
	/// Dialog for choosing one form from ChildForms; after it closes with OK, the choice is read
	/// from SelectedForm.
	/// </summary>
	public class C1SelectMdiChildForm : Form
	{
		protected ListBox m_windowsList;
		protected Button m_btnOK;
		protected Button m_btnCancel;

		#region ** Fields
		/// <summary>
		/// Forms to list. They are read only once, in OnLoad, so changes made after the dialog
		/// loads do not reach the list.
		/// </summary>
		private Form[] mForms;
		/// <summary>
		/// Starts as the active MDI child found during load and then follows the list selection. It
		/// is null when nothing is selected.
		/// </summary>
		private Form mActiveForm;
		#endregion

		/// <summary>
		/// Constructors
		/// </summary>
        public C1SelectMdiChildForm()
        {
            // Must run first because the next lines set text on the controls it creates. The
            // localized strings replace the literal captions set inside it.
            InitializeComponent();

            this.Text = Strings.MdiWindowListTitle;
			m_btnOK.Text = Strings.DialogOK;
			m_btnCancel.Text = Strings.DialogCancel;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// The list sits at the client origin and stretches on all four anchors, while the buttons
		/// stay bottom-right. AcceptButton and CancelButton map Enter and Esc to the buttons, and
		/// their DialogResult values close the modal dialog.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(C1SelectMdiChildForm));
			this.m_windowsList = new ListBox();
			this.m_btnOK = new Button();
			this.m_btnCancel = new Button();
			this.SuspendLayout();
			//
			// m_windowsList
			//
			this.m_windowsList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_windowsList.BorderStyle = BorderStyle.FixedSingle;
			this.m_windowsList.Name = "m_windowsList";
			this.m_windowsList.Size = new Size(220, 197);
			this.m_windowsList.TabIndex = 0;
			this.m_windowsList.DoubleClick += new EventHandler(this.ListBox_DoubleClick);
			this.m_windowsList.SelectedIndexChanged += new EventHandler(this.ListBox_SelectedIndexChanged);
			//
			// m_btnOK
			//
			this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_btnOK.DialogResult = DialogResult.OK;
			this.m_btnOK.FlatStyle = FlatStyle.System;
			this.m_btnOK.Location = new Point(52, 208);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.TabIndex = 1;
			this.m_btnOK.Text = "OK";
			//
			// m_btnCancel
			//
			this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.FlatStyle = FlatStyle.System;
			this.m_btnCancel.Location = new Point(132, 208);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.TabIndex = 2;
			this.m_btnCancel.Text = "Cancel";
			//
			// C1SelectMdiChildForm
			//
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new Size(220, 237);
			this.Controls.AddRange(new Control[] { this.m_btnCancel, this.m_btnOK, this.m_windowsList });
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(190, 200);
			this.Name = "C1SelectMdiChildForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select Window";
			this.ResumeLayout(false);
		}

		#region Properties

		/// <summary>
		/// Gets or sets an array of child forms.
		/// </summary>
		public Form[] ChildForms
		{
			get { return mForms; }
			// The array reference is stored as given, and the list is built from its contents when
			// the form loads.
			set { mForms = value; }
		}

		/// <summary>
		/// Gets the currently selected <see cref="Form"/> in the form.
		/// </summary>
		public Form SelectedForm
		{
			// Null when the list has no selection or the selected item wraps no form.
			get { return mActiveForm; }
		}

		/// <summary>
		/// Gets the <see cref="ListBox"/> containing the list of windows.
		/// </summary>
		public ListBox WindowsList
		{
			// The list and the two buttons are exposed so callers can adjust them; their text is
			// already localized by the constructor.
			get { return m_windowsList; }
		}

		/// <summary>
		/// Gets the OK <see cref="Button"/> in the form.
		/// </summary>
		public Button ButtonOk
		{
			get { return m_btnOK; } 
		}

		/// <summary>
		/// Gets the Cancel <see cref="Button"/> in the form.
		/// </summary>
		public Button ButtonCancel
		{
			get { return m_btnCancel; }
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Adds one WindowItem per form, in array order. When a form is its parent's
		/// ActiveMdiChild, the form is recorded and the item just added (index Count-1) is
		/// selected, which also fires ListBox_SelectedIndexChanged. Each form needs an MdiParent
		/// because its ActiveMdiChild is read. A null array leaves the list empty and SelectedForm
		/// null.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (mForms != null)
			{
				foreach (Form f in mForms)
				{
					m_windowsList.Items.Add(new WindowItem(f));

					if (f.MdiParent.ActiveMdiChild == f)
					{
						mActiveForm = f;
						m_windowsList.SelectedIndex = m_windowsList.Items.Count-1;
					}
				}
			}

			// Called after filling so that Load handlers already see the populated, preselected
			// list.
			base.OnLoad(e);
		}

		#endregion

		#region ** event handlers
		private void ListBox_DoubleClick(object sender, EventArgs e)
		{
			// Double-click goes through the OK button, so the dialog closes with DialogResult.OK
			// exactly as a press of OK would.
			m_btnOK.PerformClick();
		}

		private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The selected item is null when SelectedIndex is -1, and the form can also be null,
			// so both cases clear mActiveForm.
			WindowItem w = m_windowsList.SelectedItem as WindowItem;
			if (w != null && w.Form != null)
			{
				mActiveForm = w.Form;
			}
			else
			{
				mActiveForm = null;
			}
		}

		#endregion

		#region ** child window item
		/// <summary>
		/// Represents a window item in the <see cref="C1SelectMdiChildForm.WindowsList"/>.
		/// </summary>
		public class WindowItem
		{
			/// <summary>
			/// May be null; the item then shows Strings.NoneInParen.
			/// </summary>
			public Form Form;

			/// <summary>
			/// Initializes a new instance of the <see cref="WindowItem"/> class.
			/// </summary>
			/// <param name="f"></param>
			public WindowItem(Form f)
			{
				Form = f;				
			}

			/// <summary>
			/// Returns a <see cref="String"/> that represents the window item.
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				// The ListBox shows items through ToString, so each row shows the form's caption
				// text.
				if (Form != null)
					return Form.Text;
				return Strings.NoneInParen;
			}
		}
		#endregion
	}
	#endregion
	#region Caption
	/// <summary>
	/// Appearance settings for a caption strip drawn along a bar. The converter makes it expandable
	/// in a property grid under a fixed display name.
	/// </summary>
	[TypeConverterAttribute(typeof(C1SideCaption.SideCaptionTypeConverter))]
	public class C1SideCaption
	{
		#region ** static fields

		/// <summary>
		/// Shared by every instance and built once in the static constructor. PaintCaption
		/// overwrites its Alignment on each paint.
		/// </summary>
		private static StringFormat m_sfm;
		/// <summary>
		/// Vertical variant of m_sfm, used for every text direction except Horizontal.
		/// </summary>
		private static StringFormat m_sfmVert;

		#endregion
		#region ** fields

		/// <summary>
		/// Never null, because the setter maps null to empty, so later Length checks need no null
		/// test.
		/// </summary>
		private string m_text = String.Empty;
		/// <summary>
		/// Color.Empty here and in the two gradient fields means "use the owner-derived default".
		/// </summary>
		private Color m_foreColor = Color.Empty;
		private Color m_barGradientBegin = Color.Empty;
		private Color m_barGradientEnd = Color.Empty;
		/// <summary>
		/// m_image, m_icon and m_imageIndex are three alternative image sources. Setting one of
		/// them clears the other two, and -1 means no index.
		/// </summary>
		private Image m_image;
		private Icon m_icon;
		private int m_imageIndex = -1;
		private IBarInternal m_owner;
		private Font m_font;
		/// <summary>
		/// Only stored, reported and checked by IsEmpty. LayoutCaption takes its size from the
		/// bounds passed to it.
		/// </summary>
		private int m_width;
		/// <summary>
		/// Set by LayoutCaption and consumed by PaintCaption. While it is empty, PaintCaption draws
		/// nothing.
		/// </summary>
		private Rectangle m_captionRectangle = Rectangle.Empty;
		private Rectangle m_imageRectangle = Rectangle.Empty;
		private Rectangle m_sidetextRectangle = Rectangle.Empty;
		private ButtonLayoutEnum m_layout = ButtonLayoutEnum.TextAbove;
		private LinearGradientMode m_direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		private TabTextDirectionEnum m_textDirection = TabTextDirectionEnum.Default;
		private StringAlignment m_align = StringAlignment.Near;

		/// <summary>
		/// Optional; when it yields a brush, that brush replaces the built-in gradient background.
		/// </summary>
		private BrushProvider	m_painter;
		#endregion

		#region ** cto

		static C1SideCaption()
		{
			// GenericDefault is cloned so that the shared framework instance is not modified.
			// Assigning FormatFlags replaces its flags with NoClip alone, and text is centered
			// both ways with ellipsis trimming.
			m_sfm = StringFormat.GenericDefault.Clone() as StringFormat;
			m_sfm.Trimming = StringTrimming.EllipsisCharacter;
			m_sfm.FormatFlags = StringFormatFlags.NoClip;
			m_sfm.Alignment = StringAlignment.Center;
			m_sfm.LineAlignment = StringAlignment.Center;
			// Cloned after the horizontal setup, so it keeps those settings and adds vertical
			// direction and no wrapping.
			m_sfmVert = m_sfm.Clone() as StringFormat;
			m_sfmVert.FormatFlags |= StringFormatFlags.DirectionVertical;
			m_sfmVert.FormatFlags |= StringFormatFlags.NoWrap;
			m_sfmVert.Alignment = StringAlignment.Near;
		}

		/// <summary>
		/// Without an owner, the defaults come from system fonts and colors, and property changes
		/// refresh nothing until Owner is set.
		/// </summary>
		public C1SideCaption()
		{
			m_owner = null;
		}

		internal C1SideCaption(IBarInternal owner)
		{
			m_owner = owner;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the text shown in the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.Text", "Gets or sets the text shown in the SideCaption."), Localizable(true), DefaultValue("")]
		public string Text
		{
			get { return m_text; }
			set
			{
				// Only a real change notifies the owner. Assigning null stores an empty string,
				// and it still notifies if the old text was non-empty.
				if (m_text != value)
				{
					m_text = (value == null)
						? string.Empty
						: value;
					OnCaptionPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.Width", "Gets or sets the width of the SideCaption."), DefaultValue(0)]
		public int Width
		{
			get { return m_width; }
			set
			{
				if (m_width != value)
				{
					m_width = value;
					OnCaptionPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the gradient direction (horizontal, vertical, forward diagonal, or backward diagonal) in the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.GradientDirection", "Gets or sets the gradient direction (horizontal, vertical, forward diagonal, or backward diagonal) in the SideCaption."), DefaultValue(LinearGradientMode.Horizontal)]
		public LinearGradientMode GradientDirection
		{
			get { return m_direction; }
			set
			{
				if (m_direction != value)
				{
					m_direction = value;
					OnCaptionPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the direction of the text in the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.TextDirection", "Gets or sets the direction of the text in the SideCaption."), DefaultValue(TabTextDirectionEnum.Default)]
		public TabTextDirectionEnum TextDirection
		{
			get { return m_textDirection; }
			set
			{
				if (m_textDirection != value)
				{
					m_textDirection = value;
					OnCaptionPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the text alignment (near, far, or center) in the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.TextAlignment", "Gets or sets the text alignment (near, far, or center) in the SideCaption."), DefaultValue(StringAlignment.Near)]
		public StringAlignment TextAlignment
		{
			get { return m_align; }
			set
			{
				if (m_align != value)
				{
					m_align = value;
					OnCaptionPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the text layout for the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.CaptionLayout", "Gets or sets the text layout for the SideCaption."), DefaultValue(ButtonLayoutEnum.TextAbove)]
		public ButtonLayoutEnum CaptionLayout
		{
			get { return m_layout; }
			set
			{
				if (m_layout != value)
				{
					m_layout = value;
					OnCaptionPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the font of the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.Font", "Gets or sets the font of the SideCaption.")]
		public Font Font
		{
			get
			{
				if (m_font != null)
				{
					return m_font;
				}
				return DefaultFont;
			}
			set
			{
                // Compares against the effective font, so assigning the current default does
                // nothing. A value equal to DefaultFont is stored as null, so the caption keeps
                // following the owner's font if that changes later.
                if (!Equals(Font, value))
				{
					if (value == null || value.Equals(DefaultFont))
					{
						m_font = null;
					}
					else
					{
						m_font = value;
					}
					OnCaptionPropertyChanged();
				}
			}
		}

		protected void ResetFont()
		{
			m_font = null;
			OnCaptionPropertyChanged();
		}

		/// <summary>
		/// ResetFont and ShouldSerializeFont follow the designer's reset and serialize naming
		/// pattern. Only an explicit font is serialized.
		/// </summary>
		protected bool ShouldSerializeFont()
		{
			return m_font != null && !m_font.Equals(DefaultFont);
		}

		/// <summary>
		/// Gets or sets the text color of the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.ForeColor", "Gets or sets the text color of the SideCaption.")]
		public Color ForeColor
		{
			get
			{
				if (m_foreColor != Color.Empty)
				{
					return m_foreColor;
				}
                return DefaultForeColor;
			}
			set
			{
                if (!this.ForeColor.Equals(value))
                {
                    // Same scheme as Font: an empty color or the default color is stored as Empty,
                    // so the effective color tracks the owner.
                    if (value.IsEmpty || value.Equals(DefaultForeColor))
                    {
                        m_foreColor = Color.Empty;
                    }
                    else
                    {
                        m_foreColor = value;
                    }
                    OnCaptionPropertyChanged();
                }
			}
		}

		protected void ResetForeColor()
		{
			m_foreColor = Color.Empty;
			OnCaptionPropertyChanged();
		}

		protected bool ShouldSerializeForeColor()
		{
			// Non-empty means the color was set explicitly, since the setter never stores Empty's
			// replacement default.
			return !m_foreColor.IsEmpty;
		}

		/// <summary>
		/// Gets or sets the beginning color of the gradient for the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.BarGradientBegin", "Gets or sets the beginning color of the gradient for the SideCaption.")]
		public Color BarGradientBegin
		{
			get
			{
				if (m_barGradientBegin != Color.Empty)
				{
					return m_barGradientBegin;
				}
                return DefaultBarGradientBegin;
			}
			set
			{
                if (!this.BarGradientBegin.Equals(value))
                {
                    if (value.IsEmpty || value.Equals(DefaultBarGradientBegin))
                    {
                        m_barGradientBegin = Color.Empty;
                    }
                    else
                    {
                        m_barGradientBegin = value;
                    }
                    OnCaptionPropertyChanged();
                }
			}
		}

		protected void ResetBarGradientBegin()
		{
			m_barGradientBegin = Color.Empty;
			OnCaptionPropertyChanged();
		}

		protected bool ShouldSerializeBarGradientBegin()
		{
			return !m_barGradientBegin.IsEmpty;
		}

		/// <summary>
		/// Gets or sets the ending color of the gradient for the SideCaption.
		/// </summary>
		[C1Description("C1SideCaption.BarGradientEnd", "Gets or sets the ending color of the gradient for the SideCaption.")]
		public Color BarGradientEnd
		{
			get
			{
				if (m_barGradientEnd != Color.Empty)
				{
					return m_barGradientEnd;
				}
                return DefaultBarGradientEnd;
			}
			set
			{
                if (!this.BarGradientEnd.Equals(value))
                {
                    if (value.IsEmpty || value.Equals(DefaultBarGradientEnd))
                    {
                        m_barGradientEnd = Color.Empty;
                    }
                    else
                    {
                        m_barGradientEnd = value;
                    }
                    OnCaptionPropertyChanged();
                }
			}
		}

		protected void ResetBarGradientEnd()
		{
			m_barGradientEnd = Color.Empty;
			OnCaptionPropertyChanged();
		}

		protected bool ShouldSerializeBarGradientEnd()
		{
			return !m_barGradientEnd.IsEmpty;
		}

		/// <summary>
		/// Gets or sets the SideCaption image.
		/// </summary>
		[C1Description("C1SideCaption.Image", "Gets or sets the SideCaption image.")]
		public Image Image
		{
			// Order of precedence: the explicit image, then the entry at m_imageIndex in the
			// owner's CommandHolder ImageList, then null. For example, index 3 with a three-image
			// list yields null. Icons are never returned here.
			get
			{
				if (m_image != null)
				{
					return m_image;
				}

				if (Owner != null 
					&& Owner.CommandHolder != null 
					&& Owner.CommandHolder.ImageList != null
					&& m_imageIndex >= 0 && m_imageIndex < Owner.CommandHolder.ImageList.Images.Count)
				{
					return Owner.CommandHolder.ImageList.Images[m_imageIndex];
				}

				return null;
			}
			set
			{
				if (m_image != value)
				{
					// A non-null image clears the icon and the index. Assigning null clears only
					// the image.
					m_image = value;
					if (m_image != null)
					{
						m_icon = null;
						m_imageIndex = -1;
					}
					OnCaptionPropertyChanged();
				}
			}
		}

		protected bool ShouldSerializeImage()
		{
			return m_image != null;
		}

		protected void ResetImage()
		{
			// Goes through the setter so that the owner is notified.
			Image = null;
		}

		/// <summary>
		/// Gets or sets the index of the image for the SideCaption in <see cref="C1CommandHolder.ImageList"/>.
		/// </summary>
		[C1Description("C1SideCaption.ImageIndex", "Gets or sets the index of the image for the SideCaption in C1CommandHolder.ImageList."), DefaultValue(-1), Editor("C1.Win.Command.Design.SideImageIndexEditor", typeof(System.Drawing.Design.UITypeEditor))]
		public int ImageIndex
		{
			get { return m_imageIndex; }
			set
			{
				if (m_imageIndex != value)
				{
					// Any value other than -1 clears the image and the icon. Other negative values
					// then produce no image, because the getter requires the index to be at least
					// 0.
					m_imageIndex = value;
					if (m_imageIndex != -1)
					{
						m_icon = null;
						m_image = null;
					}
					OnCaptionPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the SideCaption icon.
		/// </summary>
		[C1Description("C1SideCaption.Icon", "Gets or sets the SideCaption icon.")]
		public Icon Icon
		{
			get { return m_icon; }
			set
			{
				if (m_icon != value)
				{
					// A non-null icon clears the image and the index. PaintCaption converts it to
					// a bitmap on each paint.
					m_icon = value;
					if (m_icon != null)
					{
						m_image = null;
						m_imageIndex = -1;
					}
					OnCaptionPropertyChanged();
				}
			}
		}

		protected bool ShouldSerializeIcon()
		{
			return m_icon != null;
		}

		protected void ResetIcon()
		{
			Icon = null;
		}
		
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IBarInternal Owner
		{
			get { return m_owner; }
			// Assigning a new owner neither refreshes the owner nor redoes the layout.
			set { m_owner = value; }
		}

		internal bool HasBounds
		{
			// True only after LayoutCaption has run with an owner and non-empty bounds.
			get { return m_captionRectangle.Width > 0; }
		}
		#endregion

		#region ** private methods

		/// <summary>
		/// Does nothing without an owner. Otherwise it repaints the owner, and a menu owner is also
		/// told that its properties changed.
		/// </summary>
		private void OnCaptionPropertyChanged()
		{
			if (m_owner == null)
				return;

			m_owner.Refresh();
			if (m_owner is C1CommandMenu)
				((C1CommandMenu)m_owner).OnMenuPropertyChanged();
		}

		/// <summary>
		/// All three rectangles are cleared first, so a stale layout does not survive a call with
		/// no owner or empty bounds. The image is shrunk to fit the bounds minus 2 px, keeping its
		/// aspect ratio. For example, bounds 24x100 and an image 32x32 give a scale of 22/32 and a
		/// 22x22 image. With TextAbove, it sits at X+1, Y+77, and the text keeps a height of 76.
		/// </summary>
		internal void LayoutCaption(Rectangle bounds)
		{
			m_captionRectangle	= Rectangle.Empty;
			m_imageRectangle	= Rectangle.Empty;
			m_sidetextRectangle = Rectangle.Empty;

			if (m_owner == null || bounds.IsEmpty)
				return;

			m_captionRectangle = bounds;
			// Uses the Image getter, so an ImageList entry counts, while the icon is checked
			// through its field.
			if (Image != null || m_icon != null)
			{
				Rectangle rect;
				if (Image != null)
				{
					rect = new Rectangle(0, 0, Image.Width, Image.Height);
				}
				else
				{
					rect = new Rectangle(0, 0, m_icon.Width, m_icon.Height);
				}

				double scale = 1;

				// Width is fitted first and then height. Each step scales both sides, so the
				// proportions hold up to integer truncation.
				if (rect.Width > bounds.Width - 2)
				{
					scale = (bounds.Width - 2) / (double)rect.Width;
					rect.Width = (int)(rect.Width * scale);
					rect.Height = (int)(rect.Height * scale);
				}

				if (rect.Height > bounds.Height - 2)
				{
					scale = (bounds.Height - 2) / (double)rect.Height;
					rect.Width = (int)(rect.Width * scale);
					rect.Height = (int)(rect.Height * scale);
				}

				// A layout value that is not handled here leaves m_imageRectangle empty, so no
				// image is drawn.
				switch(m_layout)
				{
					case ButtonLayoutEnum.TextAbove:
						m_imageRectangle = new Rectangle(
							bounds.X + (bounds.Width - rect.Width)/2, 
							bounds.Y + (bounds.Height-rect.Height-1), 
							rect.Width, 
							rect.Height);
						break;
					case ButtonLayoutEnum.TextBelow:
						m_imageRectangle = new Rectangle(
							bounds.X + (bounds.Width - rect.Width)/2, 
							bounds.Y + 1 , 
							rect.Width, 
							rect.Height);
						break;
					// Image sits at the right edge with a 1 px margin and is centered vertically.
					// When text exists, the image is capped at half the width; for example, width
					// 40 and an image 30 wide gives a scale of 20/30, making the image 20 px wide.
					case ButtonLayoutEnum.TextOnLeft:
						if (m_text.Length > 0)
						{
							if (rect.Width > bounds.Width/2)
							{
								scale = bounds.Width/2.0/rect.Width;
								rect.Width = (int)(rect.Width * scale);
								rect.Height = (int)(rect.Height * scale);
							}
						}
						m_imageRectangle = new Rectangle(
							bounds.X + (bounds.Width - rect.Width - 1), 
							bounds.Y + (bounds.Height - rect.Height)/2, 
							rect.Width, 
							rect.Height);
						break;
					// Mirror of TextOnLeft: the image sits 1 px from the left edge.
					case ButtonLayoutEnum.TextOnRight:
						if (m_text.Length > 0)
						{
							if (rect.Width > bounds.Width/2)
							{
								scale = bounds.Width/2.0/rect.Width;
								rect.Width = (int)(rect.Width * scale);
								rect.Height = (int)(rect.Height * scale);
							}
						}
						m_imageRectangle = new Rectangle(
							bounds.X + 1, 
							bounds.Y + (bounds.Height - rect.Height)/2, 
							rect.Width, 
							rect.Height);
						break;
				}

			}

			// The text gets the bounds minus the image and a 1–2 px gap. With no image, the image
			// rectangle has zero size, so TextAbove still loses 2 px: a height of 100 becomes 98.
			if (m_text.Length > 0)
			{
				m_sidetextRectangle = bounds;
				switch(m_layout)
				{
					case ButtonLayoutEnum.TextAbove:
						m_sidetextRectangle.Height -= m_imageRectangle.Height+2;
						break;
					case ButtonLayoutEnum.TextBelow:
						m_sidetextRectangle.Height -= m_imageRectangle.Height+2;
						m_sidetextRectangle.Y += m_imageRectangle.Height + 1;
						break;
					case ButtonLayoutEnum.TextOnLeft:
						m_sidetextRectangle.Width -= m_imageRectangle.Width + 1;
						break;
					case ButtonLayoutEnum.TextOnRight:
						m_sidetextRectangle.Width -= m_imageRectangle.Width + 1;
						m_sidetextRectangle.X += m_imageRectangle.Width + 1;
						break;
				}

			}

		}

		internal BrushProvider BrushSource
		{
			get { return m_painter; }
			set { m_painter = value; }
		}


		/// <summary>
		/// Needs a prior LayoutCaption call. It paints the background, then the image, then the
		/// text, so later steps draw over earlier ones.
		/// </summary>
		internal void PaintCaption(Graphics g)
		{
			if (m_captionRectangle.Width == 0 || m_captionRectangle.Height == 0)
				return;

            //make gradient background
            Brush fillBrush = null;
            // A brush from the provider is preferred. When none is returned, a gradient is built
            // from the effective begin and end colors and the gradient direction.
            if (BrushSource != null)
            {
                fillBrush = BrushSource.GetBackBrush(m_captionRectangle);
            }
            if (fillBrush == null)
            {
                fillBrush = new LinearGradientBrush(
                    m_captionRectangle,
                    this.BarGradientBegin,
                    this.BarGradientEnd,
                    this.GradientDirection
                    );
            }

			C1CommandMenu menu = Owner as C1CommandMenu;
			// For a menu owner with NoBorder above zero, the fill follows a rounded path. NoBorder
			// goes to two of the four corner values, and RightToLeft swaps which two.
			if (menu != null && menu.NoBorder > 0)
			{
				C1.Framework.Corners corners = new C1.Framework.Corners();
				if (menu.RightToLeft == RightToLeft.Yes)
				{
					corners = new C1.Framework.Corners(0, menu.NoBorder, 0, menu.NoBorder);
				}
				else
				{
					corners = new C1.Framework.Corners(menu.NoBorder, 0, menu.NoBorder, 0);
				}
				System.Drawing.Drawing2D.GraphicsPath path = C1.Framework.DrawUtil.CreateRoundedRect(m_captionRectangle, corners);
				g.FillPath(fillBrush, path);
			}
			else
				g.FillRectangle(fillBrush, m_captionRectangle);

			//draw image
			if (Image != null || m_icon != null)
			{
				if (!m_imageRectangle.IsEmpty)
				{
					Image img;
					if (m_icon != null)
						img = m_icon.ToBitmap();
					else
						img = Image;

					// For bitmaps that are not in icon format, the bottom-left pixel is used as a
					// color key and made transparent. This is skipped when that pixel is Empty or
					// has an ARGB value of zero.
					if (img is Bitmap && !img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Icon))
					{
						Color c = ((Bitmap)img).GetPixel(0, img.Height - 1);
						if (c != Color.Empty && c != Color.FromArgb(0))
						{
							((Bitmap)img).MakeTransparent(c);
						}
					}
					// Draws the whole source image, scaled into the laid-out rectangle.
					g.DrawImage(img, m_imageRectangle,
						0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
				}
			}

			// draw side caption text
			if (m_text.Length > 0 && !m_sidetextRectangle.IsEmpty)
			{
				// Text is the last step, so returning here skips only the text drawing.
				if (m_sidetextRectangle.Height <= 6)
					// Text looks bad
					return;

                using (Brush brush = new SolidBrush(this.ForeColor))
				{
					// Only Horizontal uses the horizontal format. Default, VerticalLeft and
					// VerticalRight all use the vertical one. The alignment is written into the
					// shared static format on each paint.
					StringFormat sfm = (m_textDirection == TabTextDirectionEnum.Horizontal) ? m_sfm : m_sfmVert;
					sfm.Alignment = m_align;
					// Both vertical directions rotate the drawing by 180 degrees about the
					// rectangle center, with the rectangle re-expressed around the origin.
					// BeginContainer and EndContainer restore the previous transform afterwards.
					if (m_textDirection == TabTextDirectionEnum.VerticalRight ||
						m_textDirection == TabTextDirectionEnum.VerticalLeft)
					{
						// Draw vertical text
						int cx = m_sidetextRectangle.X + m_sidetextRectangle.Width/2;
						int cy = m_sidetextRectangle.Y + m_sidetextRectangle.Height/2;
						GraphicsContainer state = g.BeginContainer();
						g.TranslateTransform(cx, cy);
						g.RotateTransform(180);
						Rectangle r = new Rectangle(
							-m_sidetextRectangle.Width/2, 
							-m_sidetextRectangle.Height/2, 
							m_sidetextRectangle.Width, 
							m_sidetextRectangle.Height);

						g.DrawString(m_text, this.Font, brush, r, sfm);
						g.EndContainer(state);

					}
					else
					{
						g.DrawString(m_text, this.Font, brush, m_sidetextRectangle, sfm);
					}
					
				}
			}
		}

		/// <summary>
		/// Resets colors, image, font, width and gradient direction without notifying the owner.
		/// Text, icon, image index, layouts, alignment and owner are kept.
		/// </summary>
		internal void ClearState()
		{
			m_foreColor = Color.Empty;
			m_barGradientBegin = Color.Empty;
			m_barGradientEnd = Color.Empty;
			m_image = null;
			m_font = null;
			m_width = 0;
			m_direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
		}

		internal bool IsEmpty()
		{
			// Icon and ImageIndex are not considered, so a caption with only an icon still counts
			// as empty.
			return ((m_text != null && m_text.Length == 0)
				&& (m_image == null)
				&& (m_width == 0));
		}

		#endregion

		#region private properties

		/// <summary>
		/// The owner's font, or else the system menu font when there is no owner.
		/// </summary>
		private Font DefaultFont
		{
			get
			{
				if (m_owner != null)
				{
					return m_owner.Font;
				}
				return SystemInformation.MenuFont;
			}
		}

		private Color DefaultForeColor
		{
            get
            {
                if (m_owner != null)
                {
                    return m_owner.ForeColor;
                }
                return SystemColors.ControlText;
            }
		}

		/// <summary>
		/// A lightened version of the owner's back color, so the default gradient runs from light
		/// to the owner's back color.
		/// </summary>
		private Color DefaultBarGradientBegin
		{
			get 
			{
				if (m_owner != null)
				{
					return ControlPaint.LightLight(m_owner.BackColor);
				}
				return SystemColors.ControlLightLight;
			}
		}

		private Color DefaultBarGradientEnd
		{
			get 
			{
				if (m_owner != null)
				{
					return m_owner.BackColor;
				}
				return SystemColors.Control;
			}
		}

		#endregion

		/// <summary>
		/// Provides a type converter to convert C1SideCaption objects to and from strings.
		/// </summary>
		public class SideCaptionTypeConverter : ExpandableObjectConverter
		{
			protected string Text
			{
				get { return Strings.C1SideCaptionDisplayName; }
			}

			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			} 

			/// <summary>
			/// Every C1SideCaption converts to the same localized display name; other target types
			/// fall back to the base converter.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type type)
			{
				if (type == typeof(string))
				{
					return this.Text;
				}
				return base.ConvertTo(context, culture, value, type);
			}
		}
	}
	#endregion
}
