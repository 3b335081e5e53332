using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ControlCollection = System.Windows.Forms.Control.ControlCollection;
using C1.Win.Command.Localization;
using C1.Win.Command.Docking.Drawing;
using C1.Win.Command.Docking.Style;
using System.Windows.Forms.Layout;
using System.Collections.Generic;

namespace C1.Win.Command
{
	/// <summary>
	/// <para>
	/// Represents a page in a <see cref="C1DockingTab"/>.
	/// </para>
	/// </summary>
	[
	Serializable()
	, Designer("C1.Win.Command.Design.C1DockingTabPageDesigner")
	, DesignerCategory("Form")
	, ToolboxItem(false)
	]
	public class C1DockingTabPage : System.Windows.Forms.Control, IDockingTabPage
	{
		[NonSerialized]
		private C1DockingTabPages _pages;

		private const int _maxImage = 16;
		
		private int _imageIndex = -1;
		private System.Drawing.Image _image;
		
		[C1Description("C1DockingTabPage.TabClick", "Occurs when the page header is clicked.")]
		public event System.EventHandler TabClick;

		private Rectangle _tabRect = Rectangle.Empty;
		private Rectangle _imgRect = Rectangle.Empty;
		private Rectangle _txtRect = Rectangle.Empty;
		private Rectangle _closeRectTab = Rectangle.Empty;
		private Rectangle _closeRectCaption = Rectangle.Empty;
		private Rectangle _listRect = Rectangle.Empty;
		private Rectangle _pinRect = Rectangle.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="C1DockingTabPage"/> class.
		/// </summary>
		public C1DockingTabPage()
		{
			SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);		
			base.Dock = System.Windows.Forms.DockStyle.Fill;
		}

		/// <summary>
		/// Scales the control and all child controls by using the specified scaling factor.
		/// </summary>
		/// <param name="factor">The factor by which the height and width of the control will be scaled. </param>
		/// <param name="specified">A <see cref="System.Windows.Forms.BoundsSpecified"/> value that specifies the bounds of the control to use when defining its size and position.</param>
		protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
		{
		}

		#region Add or remove

		/// <summary>
		/// Occurs when the caption text changes.
		/// </summary>
		[C1Category("Property Changed"), C1Description("C1DockingTabPage.CaptionTextChanged", "Occurs when the caption text changes.")]
		public event System.EventHandler CaptionTextChanged
		{
			add { _captionTextChangedEvent += value; }
			remove { _captionTextChangedEvent -= value; }
		}
		private System.EventHandler _captionTextChangedEvent;

		/// <summary>
		/// Occurs when the tooltip text changes.
		/// </summary>
		[C1Category("Property Changed"), C1Description("C1DockingTabPage.ToolTipTextChanged", "Occurs when the tooltip text changes.")]
		public event System.EventHandler ToolTipTextChanged
		{
			add { _toolTipTextChangedEvent += value; }
			remove { _toolTipTextChangedEvent -= value; }
		}
		private System.EventHandler _toolTipTextChangedEvent;


		/// <summary>
		/// Occurs when the visibility of the tab changes.
		/// </summary>
		[C1Category("Property Changed"), C1Description("C1DockingTabPage.TabVisibleChanged", "Occurs when the visibility of the tab changes.")]
		public event System.EventHandler TabVisibleChanged
		{
			add { _tabVisibleChangedEvent += value; }
			remove { _tabVisibleChangedEvent -= value; }
		}
		private System.EventHandler _tabVisibleChangedEvent;
		#endregion add or remove



		#region Events
		/// <summary>
		/// Event fired when the page is about to be closed by
		/// the user. Allows to cancel closing the page.
		/// </summary>
		[C1Description("C1DockingTabPage.Closing", "Event fired when the page is about to be closed by the user. Allows to cancel closing the page.")]
		public event CancelEventHandler Closing;

		/// <summary>
		/// Event fired after the page has been closed.
		/// </summary>
		[C1Description("C1DockingTabPage.Closed", "Event fired after the page has been closed.")]
		public event EventHandler Closed;
		#endregion


		#region Layout and Appearance properties

		/// <summary>
		/// Gets or sets the index of the tab image in the tab control's ImageList.
		/// </summary>
		/// <value>
		/// The index of the tab image in the tab control's image list.
		/// Valid index should be between 0 and <see cref="ImageList.Images"/> count.
		/// </value>
		[
		C1Category("Appearance")
		, C1Description("C1DockingTabPage.ImageIndex", "Gets or sets the index of the tab image in the tab control's ImageList.")
		, RefreshProperties(RefreshProperties.All)
		, EditorBrowsable(EditorBrowsableState.Always)
		, DefaultValue(-1)
		, Editor("C1.Win.Command.Design.PageImageIndexEditor", typeof(System.Drawing.Design.UITypeEditor))
		]
		public int ImageIndex
		{
			get
			{
				return _imageIndex;
			}
			
			set
			{
				if (value != _imageIndex)
				{
					_imageIndex = value;
					RelayoutOwner();
				}
			}
		}


		/// <summary>
		/// Gets or sets the tab image.
		/// </summary>
		/// The tab image. 
		[
		C1Category("Appearance")
		, C1Description("C1DockingTabPage.Image", "Gets or sets the tab image.")
		, EditorBrowsable(EditorBrowsableState.Always)
		]
		public Image Image
		{
			get 
			{
				// An explicit Image wins over ImageIndex; the index is used only when it is within
				// the owner's ImageList bounds, otherwise null comes back.
				if (_image != null)
				{
					return _image;
				}
				else if (_pages != null && _pages.p_a.ImageList != null && _imageIndex >= 0 && _imageIndex < _pages.p_a.ImageList.Images.Count)
				{
					return _pages.p_a.ImageList.Images[_imageIndex];
				}
				else
				{
					return null;
				}
			}
			
			set
			{
				if (_image != value)
				{
					_image = value;
					if (_image != null)
					{
						// Setting an image clears the index so the two never both apply; setting
						// null keeps the index.
						_imageIndex = -1;
					}
					RelayoutOwner();
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Image"/> should be persisted in code gen.
		/// </summary>
		/// <returns>True if the Image needs to be persisted.</returns>
		protected bool ShouldSerializeImage()
		{
			return _image != null;
		}

		/// <summary>
		/// Resets the Image property to its default value, which is None.
		/// </summary>
		protected void ResetImage()
		{
			Image = null;
		}

		/// <summary>
		/// Gets or sets the text shown on the tab.
		/// </summary>
		/// The name of this instance of <see cref="C1DockingTabPage"/>.
		[
		C1Category("Appearance")
		, C1Description("C1DockingTabPage.Text", "Gets or sets the text shown on the tab.")
		, Localizable(true)
		, Browsable(true)
		, EditorBrowsable(EditorBrowsableState.Always)
		]
		public override string Text
		{
			get 
			{ 
				return base.Text;
			}
			
			set 
			{ 
				base.Text = value;
				if (Visible && CaptionVisible)
				{
					Invalidate(_captionTextRect);
				}
				RelayoutOwner();
			}
		}

		/// <summary>
		/// Sets the default <see cref="C1DockingTabPage"/> text.
		/// </summary>
		public override void ResetText()
		{
			SetDefaultText();
		}
		/// <summary>
		/// Gets or sets the text in the caption area of the page.
		/// If not specified, defaults to the value of the <c>Text</c> property.
		/// </summary>
		[
		C1Category("Appearance")
		, C1Description("C1DockingTabPage.CaptionText", "Gets or sets the text in the caption area of the page. If not specified, defaults to the value of the Text property.")
		, Localizable(true)
		, Browsable(true)
		, EditorBrowsable(EditorBrowsableState.Always)
		]
		public string CaptionText
		{
			get 
			{
				// An empty stored caption means the caption follows Text.
				return (_caption == string.Empty) ? Text : _caption;
			}
			set
			{
				if (_caption != value)
				{
					_caption = (value == null) ? string.Empty : value;
					// A caption equal to Text is stored as empty, so it keeps following Text later
					// and is not serialized.
					if (_caption == Text)
					{
						_caption = string.Empty;
					}
					
					Invalidate(_captionRect);
					OnCaptionTextChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="CaptionText"/> should be persisted in code gen.
		/// </summary>
		/// <returns>True if the CaptionText needs to be persisted.</returns>
		protected bool ShouldSerializeCaptionText()
		{
			return _caption != string.Empty;
		}

		/// <summary>
		/// Resets the CaptionText property to its default value.
		/// </summary>
		protected void ResetCaptionText()
		{
			_caption = string.Empty;
			Invalidate(_captionRect);
			OnCaptionTextChanged(EventArgs.Empty);
		}
		/// <summary>
		/// <para>Gets or sets the value specifying control docking.</para>
		/// </summary>
		/// The <see cref="DockStyle"/> value providing information on docking;
		/// <para>
		/// After the <see cref="DockStyle"/> is specified, the control is 
		/// positioned inside its container and resized accordingly,
		/// to the value you specify.
		/// </para>
		/// <para>
		/// Controls inside of the <see cref="C1DockingTabPage"/> can be docked.
		/// Docking the <see cref="C1DockingTabPage"/> is not supported since 
		/// it is declared to occupy all free space.
		/// </para>
		[
		Browsable(false)
		, EditorBrowsable(EditorBrowsableState.Never)
		, DefaultValue(DockStyle.Fill)
		]
		public new DockStyle Dock
		{
			get 
			{ 
				return DockStyle.Fill;
			}
			
			set
			{
				 
			}
		}

		/// <summary>
		/// Gets or sets the ToolTip text for the tab.
		/// </summary>
		/// <value>The ToolTip text for the tab.</value>
		[
		C1Category("Appearance")
		, C1Description("C1DockingTabPage.ToolTipText", "Gets or sets the ToolTip text for the tab.")
		, Localizable(true)
		, Browsable(true)
		, EditorBrowsable(EditorBrowsableState.Always)
		, DefaultValue("")
		]
		public string ToolTipText
		{
			get 
			{
				return _toolTipText;
			}
			set
			{
				if (_toolTipText != value)
				{
					_toolTipText = (value == null) ? string.Empty : value;
					OnToolTipTextChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether tab is selected.
		/// </summary>
		[
		Browsable(false)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool IsSelected
		{
			get
			{ 
				if (Parent is C1DockingTab)
				{
					return  ((C1DockingTab)Parent).SelectedTab == this;
				}
				else if (Parent is AutoHidePanel)
				{
					AutoHidePanel autoHidePanel = (AutoHidePanel)Parent;
					return autoHidePanel.IsShowing && autoHidePanel.Visible && autoHidePanel.GetPage() == this;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the page is visible.
		/// </summary>
		/// <value>
		/// <c>true</c> if the tab should be made visible; otherwise, <c>false</c>.
		/// </value>
		[
		C1Category("Behavior")
		, DefaultValue(true)
		, C1Description("C1DockingTabPage.TabVisible", "Gets or sets the value indicating whether the tab is visible.")
		]
		public bool TabVisible
		{
			get
			{
				return _tabVisible;
			}
			set
			{
				if(_tabVisible == value)
				{
					return;
				}

				// An AutoHidePanel parent is told to hide the tab before the flag changes.
				if (!value && Parent is AutoHidePanel)
				{
					((AutoHidePanel)Parent).HideTab(true);
				}

				_tabVisible = value;
				OnTabVisibleChanged(EventArgs.Empty);
				if (Parent is C1DockingTab)
				{
					C1DockingTab tab = Parent as C1DockingTab;
					if (tab != null)
					{
						tab.ResetFirstVisible();
						// An owner with no visible tabs left is hidden; it is shown again once a
						// tab becomes visible.
						if (!tab.HasVisibleTabPages)
						{
							tab.Visible = false;
						}
						else
						{
							if (!tab.IsVisibleState)
							{
								tab.Visible = true;
							}
							
							tab.RelayoutTabs(!tab.AutoHiding, false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Defines behavior on <see cref="C1DockingTabPage"/>'s CloseBox click
		/// </summary>
		/// <value>The CloseTabBehavior value provides 
		/// the behavior of C1DockingTabPage's CloseBox click.</value>
		[
		C1Category("Behavior")
		, DefaultValue(CloseTabBehavior.Close)
		, C1Description("C1DockingTabPage.CloseTabBehavior", "Defines behavior on C1DockingTabPage's CloseBox click.")
		]
		public CloseTabBehavior CloseTabBehavior { get; set; } = CloseTabBehavior.Close;

		/// <summary>
		/// The bounds of the tab header.
		/// </summary>
		/// <value>The bounds of the tab header.</value>
		[Browsable(false)]
		public Rectangle TabBounds 
		{ 
			get 
			{ 
				return _tabRect; 
			}
		}

		/// <summary>
		/// Same as <see cref="TabBackColor"/> but because TabPages imitate control's behavior
		/// it is stored in the control's BackColor property.
		/// </summary>
		public Color BackColor
		{
			get
			{
				// The page colour falls back to the owner's colour and then to
				// SystemColors.Control, so an unset page follows its container.
				if (!_backColor.IsEmpty)
				{
					return _backColor;
				}
				
				if (Owner != null)
				{
					return Owner.BackColor;
				}
				
				return SystemColors.Control;
			}
			
			set
			{
				// The base property is set as well so child controls inherit the colour, while
				// _backColor records that a value was set explicitly.
				base.BackColor = value;
				_backColor = value;
			}
		}
		private Color _backColor = Color.Empty;
		
		/// <summary>
		/// Resets the tab's back color to the default value.
		/// </summary>
		public void ResetBackColor()
		{
			_backColor = Color.Empty;
			
			base.ResetBackColor();
		}

		/// <summary>
		/// Indicates whether the Tab's BackColor should be persisted.
		/// </summary>
		/// <returns>True if it needs to be persisted.</returns>
		protected bool ShouldSerializeBackColor()
		{
			return !_backColor.IsEmpty;
		}

		/// <summary>
		/// Gets or sets the background color for the tab.
		/// </summary>
		/// The background color for the tab.
		[
		C1Category("Appearance")
		,	C1Description("C1DockingTabPage.TabBackColor", "Gets or sets the background color for the tab.")
		]
		public Color TabBackColor
		{
			get
			{
				if (!_tabBackColor.IsEmpty)
				{
					return _tabBackColor;
				}
				
				return this.BackColor;
			}
			
			set
			{
				_tabBackColor = value;
				
				OnBackColorChanged(EventArgs.Empty);
			}
		}
		private Color _tabBackColor = Color.Empty;
		
		/// <summary>
		/// Resets the tab's back color to the default value.
		/// </summary>
		public void ResetTabBackColor()
		{
			_tabBackColor = Color.Empty;
			
			OnBackColorChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Indicates whether the Tab's BackColor should be persisted.
		/// </summary>
		/// <returns>True if it needs to be persisted.</returns>
		protected internal bool ShouldSerializeTabBackColor()
		{
			return !_tabBackColor.IsEmpty;
		}

		/// <summary>
		/// Gets or sets the background color for the selected tab.
		/// </summary>
		/// The background color for the selected tab.
		[
		C1Category("Appearance")
		,	C1Description("C1DockingTabPage.TabBackColorSelected", "Gets or sets the background color for the selected tab.")
		]
		public Color TabBackColorSelected
		{
			get
			{
				if (!_tabBackColorSelected.IsEmpty)
				{
					return _tabBackColorSelected;
				}
				
				return this.BackColor;
			}
			
			set
			{
				_tabBackColorSelected = value;
				
				OnBackColorChanged(EventArgs.Empty);
			}
		}
		private Color _tabBackColorSelected = Color.Empty;
		
		/// <summary>
		/// Resets the tab's back color to the default value.
		/// </summary>
		public void ResetTabBackColorSelected()
		{
			_tabBackColorSelected = Color.Empty;
			
			OnBackColorChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Indicates whether the Tab's BackColorSelected should be persisted.
		/// </summary>
		/// <returns>True if it needs to be persisted.</returns>
		protected internal bool ShouldSerializeTabBackColorSelected()
		{
			return !_tabBackColorSelected.IsEmpty;
		}
		/// <summary>
		/// Gets or sets the text color for the nonselected tab.
		/// </summary>
		[
		C1Category("Appearance")
		,	C1Description("C1DockingTabPage.TabForeColor", "Gets or sets the text color for the nonselected tab.")
		]
		public Color TabForeColor
		{
			get
			{
				if (!_tabForeColor.IsEmpty)
				{
					return _tabForeColor;
				}
				
				return this.ForeColor;
			}
			
			set
			{
				_tabForeColor = value;
				
				OnForeColorChanged(EventArgs.Empty);
				
				RelayoutOwner();
			}
		}
		private Color _tabForeColor = Color.Empty;

		/// <summary>
		/// Resets the tab's fore color to the default value.
		/// </summary>
		public void ResetTabForeColor()
		{
			_tabForeColor = Color.Empty;
			
			OnForeColorChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Indicates whether the Tab's ForeColor should be persisted.
		/// </summary>
		/// <returns>True if it needs to be persisted.</returns>
		protected internal bool ShouldSerializeTabForeColor()
		{
			return !_tabForeColor.IsEmpty;
		}

		/// <summary>
		/// Gets or sets the value indicating whether caption is displayed.
		/// </summary>
		[
		Browsable(false)
		,	EditorBrowsable(EditorBrowsableState.Never)
		,	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		,	DefaultValue(false)
		]
		public bool CaptionVisible
		{
			get
			{ 
				// While there is an owner its ShowCaption decides; the stored value is used only
				// when the page has no owner.
				if (Owner != null)
					return Owner.ShowCaption;
				return _captionVisible;
			}
			
			set
			{
				_captionVisible = value;
				
				// Layout is updated only in design mode or once the owner has finished
				// initializing; before that the owner's own layout is expected to cover it.
				if (this.DesignMode || 
					(Owner != null && !Owner.IsInitializing))
				{
					UpdateCaption();
					UpdateCaptionLayout();
					this.PerformLayout();
					this.Invalidate();
				}
			}
		}
		private bool _captionVisible = false;
		/// <summary>
		/// Gets or sets the text color for the selected tab.
		/// </summary>
		[
		C1Category("Appearance")
		,	C1Description("C1DockingTabPage.TabForeColorSelected", "Gets or sets the text color for the selected tab.")
		]
		public Color TabForeColorSelected
		{
			get
			{
				if (!_tabForeColorSelected.IsEmpty)
				{
					return _tabForeColorSelected;
				}
				
				return this.ForeColor;
			}
			
			set
			{
				_tabForeColorSelected = value;

				OnForeColorChanged(EventArgs.Empty);

				RelayoutOwner();
			}
		}
		private Color _tabForeColorSelected = Color.Empty;

		/// <summary>
		/// Resets the tab's fore color to the default value.
		/// </summary>
		public void ResetTabForeColorSelected()
		{
			_tabForeColorSelected = Color.Empty;
			
			OnForeColorChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Indicates whether the Tab's ForeColorSelected should be persisted.
		/// </summary>
		/// <returns>True if it needs to be persisted.</returns>
		protected internal bool ShouldSerializeTabForeColorSelected()
		{
			return !_tabForeColorSelected.IsEmpty;
		}
		/// <summary>
		/// Gets a value indicating whether tab is hot.
		/// </summary>
		[
		Browsable(false)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool IsHot
		{
			get
			{
				return Owner != null && Owner.IsPageHot(this);
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether tab is pressed.
		/// </summary>
		[
		Browsable(false)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool IsPressed
		{
			get
			{
				return Owner != null && Owner.IsPagePressed(this);
			}
		}
		#endregion

		#region Docking

		/// <summary>
		/// Docks this <see cref="C1DockingTabPage"/> out in a new floating form.
		/// </summary>
		public void Float()
		{
			if (Parent is C1DockingTab)
			{
				((C1DockingTab)Parent).Float(this);
			}
		}
		/// <summary>
		/// Docks this <see cref="C1DockingTabPage"/> out in a new floating form
		/// at the specified screen position.
		/// </summary>
		/// <param name="position"></param>
		public void Float(Point position)
		{
			if (Parent is C1DockingTab)
			{
				((C1DockingTab)Parent).Float(this, position);
			}
		}
		/// <summary>
		/// Docks this <see cref="C1DockingTabPage"/> out in a new floating form
		/// at the specified screen position.
		/// </summary>
		/// <param name="x">X-coordinate of the screen position.</param>
		/// <param name="y">Y-coordinate of the screen position.</param>
		public void Float(int x, int y)
		{
			this.Float(new Point(x, y));
		}
		/// <summary>
		/// Docks this <see cref="C1DockingTabPage"/> instance(s)
		/// on the target <see cref="C1DockingTabPage"/>'s tab control to its right.
		/// </summary>
		public void DockTo(C1DockingTabPage targetPage)
		{
			if ((targetPage == null) || !(targetPage.Parent is C1DockingTab) || !(Parent is C1DockingTab))
				return;
			C1DockingTab target = targetPage.Parent as C1DockingTab;
			C1DockingTab tab = this.Parent as C1DockingTab;

			int newIndex = target.TabPages.IndexOf(targetPage);

			// The page is inserted right after the target page, or appended when the target is
			// last.
			if (newIndex == (target.TabCount - 1))
				target.TabPages.Add(this);
			else
				target.TabPages.Insert(newIndex + 1, this);

			// A floating form left with no pages is closed.
			if ((tab.TabCount == 0) && (tab.Parent is FloatingDockForm))
				((FloatingDockForm)tab.Parent).Close();
		}
		/// <summary>
		/// Docks target <see cref="C1DockingTab"/>'s <see cref="C1DockingTabPage"/> instance(s) 
		/// in this <see cref="C1DockingTabPage"/> instance as the first page.
		/// </summary>
		public void DockTo(C1DockingTab targetDockingTab)
		{
			if ((targetDockingTab == null) || !(Parent is C1DockingTab))
				return;
			C1DockingTab prevTab = this.Parent as C1DockingTab;

			SuspendLayout();

			// Selection events and painting are held back during the move so that one change is
			// seen at the end.
			targetDockingTab.SuspendSelectedIndexChanged();
			targetDockingTab.BeginUpdate();
			targetDockingTab.TabPages.Insert(0, this);
			if (prevTab.Parent is FloatingDockForm)
			{
				if (prevTab != targetDockingTab)
					targetDockingTab.Visible = true;
				if (prevTab.TabCount == 0)
				{
					((FloatingDockForm)prevTab.Parent).Close();
					// The emptied tab is detached from the closed floating form.
					prevTab.Parent = null;
				}
			}
			targetDockingTab.EndUpdate();
			targetDockingTab.ResumeSelectedIndexChanged();
			ResumeLayout();
		}
		#endregion

		#region Internals
		internal bool ForeColorIsDefault
		{
			get
			{
				return !ColorDefaults.ShouldSerializeForeColor(this) && !ColorDefaults.ShouldSerializeForeColor(Owner);
			}
		}
		internal bool TabForeColorIsDefault
		{
			get
			{
				return !ShouldSerializeTabForeColor() && ForeColorIsDefault;
			}
		}
		internal bool TabForeColorSelectedIsDefault
		{
			get
			{
				if (ShouldSerializeTabForeColorSelected())
				{
					return false;
				}
				
				// A selected colour that differs from ForeColor, for example one taken from a
				// style, does not count as the default.
				if (!TabForeColorSelected.Equals(ForeColor))
				{
					return false;
				}
				
				return ForeColorIsDefault;
			}
		}
		internal Rectangle TabRectangle
		{
			get { return _tabRect; }
			set { _tabRect = value; }
		} 
		internal Rectangle ImageRect
		{
			get { return _imgRect; }
			set { _imgRect = value; }
		}
		internal Rectangle TextRect
		{
			get { return _txtRect; }
			set { _txtRect = value; }
		}
		internal Rectangle CaptionTrailRect
		{
			get { return _captionTrailRect; }
		}
		internal bool ShowCloseButtonOnTab
		{
			get
			{
				return Owner != null && Owner.CanCloseTabs
					&& (Owner.CloseBox == CloseBoxPositionEnum.AllPages || Owner.CloseBox == CloseBoxPositionEnum.ActivePage && IsSelected);
			}
		}
		internal bool ShowCloseButtonOnCaption
		{
			get
			{
				// In a locked owner the caption close button shows only for
				// CloseBoxPositionEnum.Default.
				return Owner != null && Owner.CanCloseTabs
					&& (!Owner.IsLocked || Owner.CloseBox == CloseBoxPositionEnum.Default)
					&& !CaptionCloseArea.IsEmpty;
			}
		}

		internal Rectangle CaptionArea
		{
			get
			{
				return _captionRect;
			}
		}

		internal Rectangle CaptionTextArea
		{
			get
			{
				return _captionTextRect;
			}
		}

		internal Rectangle PinArea
		{
			get { return _pinRect; }
		}
		internal Rectangle CaptionCloseArea
		{
			get { return _closeRectCaption; }
		}
		internal Rectangle TabCloseArea
		{
			get { return _closeRectTab; }
			set { _closeRectTab = value; }
		}
		internal Rectangle ListArea
		{
			get { return _listRect; }
		}
		internal C1DockingTabPages PageCollection
		{
			get { return _pages; }
			set { _pages = value; }
		}
		internal int Row
		{
			get { return _row; }
			set { _row = value; }
		}
		internal bool CloseButtonOnCaption
		{
			get
			{ 
				return _closeButtonCaption;
			}
			set
			{
				_closeButtonCaption = value;
				UpdateCaptionLayout();
				PerformLayout();
				Invalidate();
			}
		}
		internal bool ShowListButton
		{
			get
			{ 
				return _listButton;
			}
			set
			{
				_listButton = value;
				UpdateCaptionLayout();
				PerformLayout();
				Invalidate();
			}
		}
		internal PinButtonMode PinButton
		{
			get
			{ 
				return _pinButton;
			}
			set
			{
				_pinButton = value;
				UpdateCaptionLayout();
				PerformLayout();
				Invalidate();
			}
		}
		internal bool IsDragging
		{
			get
			{ 
				if (_pages == null)
				{
					return false;
				}

				return _pages.p_a.DragAllPages;
			}
			set
			{ 
				if (_pages != null)
				{
					_pages.p_a.DragAllPages = value;
				}
			}
		}
		#endregion

		#region Helpers
		private bool? _canDrag;

		internal bool CanDrag()
		{
			// Worked out once per mouse press and cached until the next OnMouseDown clears it.
			if (!_canDrag.HasValue)
			{
				_canDrag = DockTabInfo.ForControl(this).CanDragPage(Owner, this);
			}
			return _canDrag.Value;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1DockingTab Owner
		{
			get
			{ 
				if (_pages != null)
				{
					return _pages.p_a;
				}
				else if (Parent is C1DockingTab)
				{
					return (C1DockingTab)Parent;
				}
				else
				{
					return null;
				}
			}
		}
		internal IDockingTabPageRenderer Renderer
		{
			get { return Owner.Renderer.PageRenderer; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CaptionHeight
		{
			get 
			{ 
				return _captionHeight;
			}
		}
		internal bool RefreshPending
		{
			get { return _missIt; }
			set { _missIt = value; }
		}
		private bool _missIt;
		internal bool AllowTabInteraction
		{
			get { return _allowTabInteraction; }
			set { _allowTabInteraction = value; }
		}
		private bool _mouseDownUnhandled;
		private int _captionHeight;
		private bool _pinOver;
		private bool _pinPressed;

		private bool _closeButtonCaption;
		private bool _listButton;
		private bool _closeOver;
		private bool _listOver;
		private bool _closePressed;
		private bool _listPressed;


	#endregion

		#region Component Designer overrides 

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><b>True</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Set before the cleanup calls, so UpdateCaptionLayout does not use CreateGraphics
				// on a control that is going away.
				_disposing = true;

				ReleaseActiveControl();
				
				// Unhooks the form activation handlers so the form does not keep this page alive.
				DetachForm(_form);

				// The page takes itself out of its collection when disposed, so the collection
				// never holds a disposed page.
				if (_pages != null && _pages.Contains(this))
				{
					_pages.Remove(this);
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Gets a <see cref="ControlCollection"/> representing the controls 
		/// contained directly by <see cref="C1DockingTabPage"/>.
		/// </summary>
		/// <returns>
		/// A<see cref="ControlCollection"/> representing the controls
		/// contained directly by <see cref="C1DockingTabPage"/>
		/// </returns>
		protected override ControlCollection CreateControlsInstance()
		{
			return new PageControlCollection(this);
		}

		private class PageControlCollection : Control.ControlCollection
		{
            /// <summary>
            /// Wrapper constructor
            /// </summary>
            /// <param name="owner"></param>
            public PageControlCollection(C1DockingTabPage owner) 
                : base(owner)
            {}

            /// <summary>
			/// Adds a control to the collection.
			/// </summary>
			/// <param name="value">A <see cref="Control"/> to add to the collection.</param>
			public override void Add(Control value)
			{
				// Pages cannot be nested inside another page.
				if (value is C1DockingTabPage)
					throw new ArgumentException(Strings.DockingTabTabPageOnTabPage);
				base.Add (value);
			}
		}
		#endregion

		#region Events overrides
		protected override void OnParentChanged(EventArgs e)
		{
			if (Parent != null)
			{
				// Pages may only be parented to a C1DockingTab or an AutoHidePanel; any other
				// parent throws.
				if (!(Parent is C1DockingTab) && !(Parent is AutoHidePanel))
				{
					throw new ArgumentException(Strings.TabPageNotOnDockingTab);
				}
				
				UseWaitCursor = Parent.UseWaitCursor;
				
				UpdateCaptionLayout();
				Invalidate();
			}
			
			base.OnParentChanged (e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);

			RelayoutOwner();
		}

		/// <summary>
		/// Fires when the <paramref name="Font"/> property value changes.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFontChanged(EventArgs e)
		{
			// Font changes are ignored, and not even raised to the base class, while there is no
			// owner or the owner is slide-parenting.
			if (Owner != null && !Owner.IsSlideParenting)
			{
				Invalidate();
				base.OnFontChanged(e);
				PerformLayout();
			}
		}

		/// <summary>
		/// Get rectangle which represents client rectangle of <see cref="C1DockingTabPage"/>.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle rect = base.DisplayRectangle;
				// The caption height and its bottom margin are taken off the top, and then each
				// positive Padding side is taken off, so child controls docked in the page sit
				// below the caption.
				if (CaptionVisible && _captionHeight > 0)
				{
					Padding margin = GetCaptionMargin();
					// Only the bottom margin is subtracted here because _captionHeight already
					// includes the top margin.
					rect.Height = rect.Height - _captionHeight - margin.Bottom;
					rect.Y = rect.Y + _captionHeight + margin.Bottom;
				}
				if (base.Padding.Left > 0)
				{
					rect.X += base.Padding.Left;
					rect.Width -= base.Padding.Left;
				}
				if (base.Padding.Top > 0)
				{
					rect.Y += base.Padding.Top;
					rect.Height -= base.Padding.Top;
				}
				if (base.Padding.Bottom > 0)
				{
					rect.Height -= base.Padding.Bottom;
				}
				if (base.Padding.Right > 0)
				{
					rect.Width -= base.Padding.Right;
				}

				return rect;
			}
		}
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			UpdateCaptionLayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// A page taken out of its tab has no owner and so no renderer (Mono still paints it once): as for its
			// background, its caption is drawn only while it belongs to a tab.
			if (CaptionVisible && _captionHeight > 0 && !_captionRect.IsEmpty && Owner != null)
			{
				if (e.ClipRectangle.IntersectsWith(_captionRect))
				{
					Renderer.DrawTabCaption(this.Owner, e.Graphics, this, this.ContainsFocus);
				}
				if (_closeButtonCaption && !_closeRectCaption.IsEmpty)
				{
					if (e.ClipRectangle.IntersectsWith(_closeRectCaption) && ShowCloseButtonOnCaption)
						Renderer.DrawCloseButtonOnCaption(this.Owner, e.Graphics, this, _closePressed, _closeOver, this.ContainsFocus);
				}

				if (_pinButton != PinButtonMode.None && !_pinRect.IsEmpty)
				{
					if (e.ClipRectangle.IntersectsWith(_pinRect))
						Renderer.DrawPinButton(this.Owner, e.Graphics, this, _pinPressed, _pinOver, _pinButton == PinButtonMode.Pinned, this.ContainsFocus);
				}
				if (_listButton && !_listRect.IsEmpty)
				{
					if (e.ClipRectangle.IntersectsWith(_listRect))
						Renderer.DrawListButtonOnCaption(this.Owner, e.Graphics, this, _listPressed, _listOver, this.ContainsFocus);
				}
			}
		}
		private Rectangle _clientRectangle = Rectangle.Empty;

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			_clientRectangle = ClientRectangle;

			if (e.ClipRectangle.IntersectsWith(_clientRectangle))
			{
				try
				{
					// A true result means the renderer painted the background itself, so the base
					// painting is skipped.
					if (Renderer.DrawPageBackground(this, e.Graphics, _clientRectangle))
					{
						return;
					}
				}
				catch (NullReferenceException)	{}
			}

			base.OnPaintBackground(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			if (Owner == null || !Owner.IsLocked)
			{
				return base.IsInputKey (keyData);
			}
			
			// Alt combinations are never input keys, so menu mnemonics still work while the page
			// has focus.
			if ((keyData & Keys.Alt) == Keys.Alt)
			{
				return false;
			}
			
			Keys keyCode = keyData & Keys.KeyCode;
			
			// In a locked owner the arrow keys are claimed as input keys so OnKeyDown can use them
			// to switch tabs instead of moving focus.
			switch (keyCode)
			{
				case Keys.Right:
				case Keys.Left:
				case Keys.Up:
				case Keys.Down:
					return true;
			}

			return base.IsInputKey (keyData);
		}

		/// <summary>
		/// Raises the BackColorChanged event and lets the parent rebuild its style.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			IC1StyledControl styledParent = Parent as IC1StyledControl;
			if (styledParent != null)
			{
				styledParent.RecreateStyleDescriptor();
			}
		}

		/// <summary>
		/// Raises the ForeColorChanged event and lets the parent rebuild its style.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			IC1StyledControl styledParent = Parent as IC1StyledControl;
			if (styledParent != null)
			{
				styledParent.RecreateStyleDescriptor();
			}
		}

		private int GetNextVisibleIndex(int index)
		{
			// An index past the end, or one with no visible page after it, comes back unchanged,
			// so navigation stays on the current page.
			if (index >= Owner.TabPages.Count)
			{
				return index;
			}
			
			for (int i = index + 1; i < Owner.TabPages.Count; i++)
			{
				if (Owner.TabPages[i].TabVisible)
				{
					return i;
				}
			}
			
			return index;
		}
		private int GetPreviousVisibleIndex(int index)
		{
			// Index 0, or one with no visible page before it, comes back unchanged.
			if (index == 0)
			{
				return index;
			}
			
			for (int i = index - 1; i >= 0; i--)
			{
				if (Owner.TabPages[i].TabVisible)
				{
					return i;
				}
			}
			
			return index;
		}

		protected override void OnKeyDown(KeyEventArgs keyEventArgs)
		{
			// Keys are handled only while the page itself has focus, not while a child control
			// does.
			if (Owner == null || !Focused)
			{
				return;
			}
			int selectedIndex = Owner.SelectedIndex;
			switch (keyEventArgs.KeyCode)
			{
				case Keys.Left:
					if (Owner.IsHorizontal)
					{
						// In right-to-left layout Left moves to the next tab and Right to the
						// previous one, so the direction matches what is on screen.
						selectedIndex = ((Owner.IsRightToLeftLayout)) ? GetNextVisibleIndex(Owner.SelectedIndex) : GetPreviousVisibleIndex(Owner.SelectedIndex);
					}
					break;
				
				case Keys.Up:
					if (Owner.SelectedIndex > 0 && !Owner.IsHorizontal)
					{
						selectedIndex = GetPreviousVisibleIndex(Owner.SelectedIndex);
					}
					break;
				
				case Keys.Right:
					if (Owner.IsHorizontal)
					{
						selectedIndex = ((Owner.IsRightToLeftLayout)) ? GetPreviousVisibleIndex(Owner.SelectedIndex) : GetNextVisibleIndex(Owner.SelectedIndex);
					}
					break;
				
				case Keys.Down:
					if (Owner.SelectedIndex < (Owner.TabCount -1) && !Owner.IsHorizontal)
					{
						selectedIndex = GetNextVisibleIndex(Owner.SelectedIndex);
					}
					break;
				case Keys.F2:
					// F2 starts a rename only when no arrow key changed the selection and the
					// owner allows renaming.
					if (!keyEventArgs.Handled && Owner.SelectedIndex == selectedIndex && Owner.CanRenameSelectedTab)
					{
						Owner.BeginRenameTab();
					}
					break;
				default:
					base.OnKeyDown(keyEventArgs);
					return;
			}

			// The new tab is scrolled into view and focused, so further arrow keys keep going
			// through it.
			if (Owner.SelectedIndex != selectedIndex)
			{
				Owner.SelectedIndex = selectedIndex;
				Owner.ScrollToSelectedTab();
				if (Owner.SelectedTab != null)
				{
					Owner.SelectedTab.Focus();
				}
			}
			
			keyEventArgs.Handled = true;
			base.OnKeyDown(keyEventArgs);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The cached drag permission is reset on each press, so CanDrag works it out again for
			// this gesture.
			_canDrag = null;
			_mouseDownUnhandled = true;

			try
			{
				_start = Point.Empty;
				if (_captionRect.Contains(e.X, e.Y) && IsDragging == false && !this.DesignMode)
				{
					if (PageCollection != null)
					{
						PageCollection.p_a.ShowOnlyPage(this);
					}
					if (_closeOver)
					{
						_closePressed = true;
					}
					else if (_pinOver)
					{
						_pinPressed = true;
					}
					else if (_listOver)
					{
						_listPressed = true;
					}
					else
					{
						var tab = Parent as C1DockingTab;
						if (tab != null && tab.IsLocked && tab.IsDocking && tab.CanShowTabs)
						{
							// A drag start point is recorded only for a locked, docking owner that
							// shows tabs; an empty _start means no drag is pending.
							_start = new Point(e.X, e.Y);
							IsDragging = true;
						}
					}
					
					if (_pinPressed || _closePressed || _listPressed)
					{
						if (!CheckFocusable())
						{
							_pinPressed = _closePressed = _listPressed = false;
							return;
						}
					}
					
					if (_pinPressed)
					{
						Invalidate(_pinRect);
					}
					if (_listPressed)
					{
						Invalidate(_listRect);
					}
					if (_closePressed)
					{
						Invalidate(_closeRectCaption);
					}
					
					FocusPage();
				}
				else
				{
					FocusPage();
				}
			}
			finally
			{
				base.OnMouseDown(e);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool dragging = !this._start.IsEmpty;
			
			if (dragging)
			{
				// Dragging starts only after the pointer has moved more than 5 pixels on either
				// axis from the press point; with a press at (10,10), a move to (16,10) starts the
				// drag and a move to (15,10) does not.
				dragging = (Math.Abs(e.X - this._start.X) > 5 || Math.Abs(e.Y - this._start.Y) > 5);
			}

			if (dragging && IsDragging && CanDrag())
			{
				// The start point is cleared before handing over to the owner, so the following
				// moves are not treated as a new drag start.
				this._start = Point.Empty;
				((C1DockingTab)Parent).BeginDrag(e);
				return;
			}
			else
			{
				UpdateCloseHover(e);
				UpdatePinHover(e);
				UpdateListHover(e);
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			_mouseDownUnhandled = false;

			if (IsDragging)
			{
				((C1DockingTab)Parent).ResetDragState();
			}

			// Only the left button completes a caption button click; any button resets the pressed
			// and hover state.
			if (e.Button == MouseButtons.Left)
			{
				this.HandleCaptionButtonClick();
			}
			
			ResetCaptionButtons();
			
			base.OnMouseUp(e);
		}

		private void HandleCaptionButtonClick()
		{
			_mouseDownUnhandled = false;
			if (_pinPressed && _pinOver)
			{
				TogglePin();
			}
			if (_closePressed && _closeOver)
			{
				CloseTab();
			}
			if (_listPressed && _listOver)
			{
				ShowPageList();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			ClearCaptionButtons();

			base.OnMouseLeave(e);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			UpdateCaptionLayout();
			
			base.OnLayout(levent);
		}
		protected override void OnLeave(EventArgs e)
		{
			Invalidate(_captionRect);
			RedrawPage();

			base.OnLeave(e);
		}

		protected override void OnEnter(EventArgs e)
		{
			Invalidate(_captionRect);

			RedrawPage();

			base.OnEnter (e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			if (Owner != null)
			{
				Owner.Invalidate(_tabRect);
			}

			base.OnGotFocus (e);
			// A press that arrived before the page had focus is completed here, once focus
			// arrives.
			if (_mouseDownUnhandled)
			{
				HandleCaptionButtonClick();
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (Owner != null)
			{
				Owner.Invalidate(_tabRect);
			}

			base.OnLostFocus (e);
		}

		protected override void SetVisibleCore(bool value)
		{
			if (Owner != null && Owner.IsLocked)
			{
				// With a locked owner, showing a page also selects it, so visibility and selection
				// stay in step.
				if (value)
				{
					if (Owner.SelectedTab != this)
						Owner.SelectedTab = this;
				}
				else if (Owner.SelectedTab == this)
				{
					// When the selected page is hidden, selection moves to the next page, or to
					// the previous one when this is the last page; from index 3 of 4 it goes to 2,
					// and from 1 it goes to 2.
					int index = (Owner.SelectedIndex == Owner.TabCount - 1) ? -1 : 1;
					Owner.SelectedIndex += index;
				}
			}
			base.SetVisibleCore (value);
		}
		protected override void OnParentRightToLeftChanged(EventArgs e)
		{
			UpdateCaptionLayout();
			
			PerformLayout();

			Invalidate();

			base.OnParentRightToLeftChanged (e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			UpdateCaption();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			
			// A caption that follows Text also raises CaptionTextChanged when Text changes.
			if (_caption == string.Empty)
			{
				OnCaptionTextChanged(e);
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				Form frm = FindForm();
				// Reattaches only when the hosting form differs from the one already hooked, so
				// activation handlers are never registered twice on the same form.
				if (_form != frm && _form != frm)
				{
					// Label positions are captured before the caption refresh and put back
					// afterwards, so relayout caused by the caption change does not leave labels
					// moved.
					Dictionary<Control, Point> dic = new Dictionary<Control, Point>();
					SaveLabelLocations(dic);
					DetachForm(_form);
					_form = frm;
					AttachForm(_form);
					RefreshCaption();
					RestoreLabelLocations(dic);  // restore the location back
				}
			}
		}
		/// <summary>
		/// Raises the <see cref="TabClick"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnTabClick(EventArgs e)
		{
			if (TabClick != null)
			{
				TabClick(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="Closing"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnClosing(CancelEventArgs e)
		{
			if (Closing != null)
			{
				Closing(this, e);
			}
		}
		/// <summary>
		/// Raises the <see cref="Closed"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnClosed(EventArgs e)
		{
			if (Closed != null)
			{
				Closed(this, e);
			}
		}


		/// <summary>
		/// Raises the <see cref="ToolTipTextChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that 
		/// contains the event data.</param>
		protected virtual void OnToolTipTextChanged(EventArgs e)
		{
			if (_toolTipTextChangedEvent != null)
			{
				_toolTipTextChangedEvent(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="CaptionTextChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that 
		/// contains the event data.</param>
		protected virtual void OnCaptionTextChanged(EventArgs e)
		{
			if (_captionTextChangedEvent != null)
			{
				_captionTextChangedEvent(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="TabVisibleChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that 
		/// contains the event data.</param>
		protected virtual void OnTabVisibleChanged(EventArgs e)
		{
			if (_tabVisibleChangedEvent != null)
			{
				_tabVisibleChangedEvent(this, e);
			}
		}
		#endregion Events overrides

		#region Backup and restore control locations

		internal void SaveLabelLocations(Dictionary<Control, Point> dic)
		{
			foreach (Control c in Controls)
			{
				if (c is Label)
					dic.Add(c, c.Location);
			}
		}
		internal void RestoreLabelLocations(Dictionary<Control, Point> dic)
		{
			foreach (KeyValuePair<Control, Point> item in dic)
			{
				item.Key.Location = item.Value;
			}
		}
		#endregion

		#region Activated/Deactivated
		private void DetachForm(Form form)
		{
			if (form != null)
			{
				form.Activated -= new EventHandler(OnFormActivationChanged);
				form.Deactivate -= new EventHandler(OnFormActivationChanged);
			}
		}
		private void AttachForm(Form form)
		{
			if (form != null)
			{
				form.Activated += new EventHandler(OnFormActivationChanged);
				form.Deactivate += new EventHandler(OnFormActivationChanged);
			}
		}

		private void OnFormActivationChanged(object sender, EventArgs e)
		{
			RefreshCaption();
		}
		#endregion

		internal CaptionState GetCaptionState()
		{
			if (!Enabled)
			{
				return CaptionState.Disabled;
			}
			
			if (!ContainsFocus)
			{
				return CaptionState.Inactive;
			}
			
			return CaptionState.Active;
		}
		internal void RedrawPage()
		{
			PerformLayout();
			Invalidate();
		}
		private void RefreshCaption()
		{
			RedrawPage();
		}

		internal void RaiseTabClick()
		{
			OnTabClick(EventArgs.Empty);
		}

		internal void FocusPage()
		{
			if (Parent is C1DockingTab && ((C1DockingTab)Parent).TabsCanFocus)
			{
				this.Focus();
			}
			else
			{
				this.SelectNextControl(this, true, true, true, true);
			}
		}

		internal void ReleaseActiveControl()
		{
			// In design mode the designer controls focus, so nothing is released.
			if (this.DesignMode)
			{
				return;
			}
			try
			{
				if (Owner != null)
				{
					Owner.RootTabControl.RemoveClosedPage(this);
				}
				Form form = this.FindForm();
				if (form != null && form.ActiveControl != null)
				{
					if (form.ActiveControl == this || this.Contains(form.ActiveControl))
					{
						form.ActiveControl = null;
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Changes the tab width to the specified value.
		/// </summary>
		/// <param name="width">The new width of the tab.</param>
		internal void SetTabWidth(int width) 
		{
			_tabRect.Width = width;
		}

		/// <summary>
		/// Changes the tab height to the specified value.
		/// </summary>
		/// <param name="height">The new height of the tab.</param>
		internal void SetTabHeight(int height) 
		{
			_tabRect.Height = height;
		}

		/// <summary>
		/// Changes the position of the tab.
		/// </summary>
		/// <param name="point">The new position of the tab's header.</param>
		internal void SetTabLocation(Point point) 
		{
			_tabRect.Location = point;
		}
		private System.Drawing.Size MeasureCaptionText(string text, System.Drawing.Graphics g)
		{
			CaptionState state = GetCaptionState();
			Font font;
			if (Owner == null || !Owner.UseThemes)
			{
				font = Font;
			}
			else if (Owner.CurrentStyleDescriptor.Caption[CaptionState.Inactive].Font.Height > Owner.CurrentStyleDescriptor.Caption[CaptionState.Active].Font.Height)
			{
				font = Owner.CurrentStyleDescriptor.Caption[CaptionState.Inactive].Font;
			}
			else
			{
				font = Owner.CurrentStyleDescriptor.Caption[CaptionState.Active].Font;
			}
			
			System.Drawing.SizeF szf = g.MeasureString(text, font, 1024, CommonResources.LeftStringFormat);
			System.Drawing.Size sz = new System.Drawing.Size((int)Math.Round(szf.Width), (int)Math.Round(szf.Height));
			return sz;
		}

		private Padding GetCaptionPadding()
		{
			Padding padding = new Padding(2);
			
			if (Owner != null && Owner.UseThemes)
			{
				padding = Owner.CurrentStyleDescriptor.Caption.Padding;
			}
			
			return padding;
		}
		private Padding GetCaptionMargin()
		{
			Padding margin = new Padding(2);
			
			if (Owner != null && Owner.UseThemes)
			{
				margin = Owner.CurrentStyleDescriptor.Caption.Margin;
			}
			
			return margin;
		}
		private void UpdateCaptionLayout()
		{
			bool floating = false, right2left = false;
			Graphics g = null;
			if (Owner != null && !Owner.IsInitializing && !Owner.IsDisposing && !_disposing && IsHandleCreated)
			{
				g = CreateGraphics();
				floating = Parent is C1DockingTab && ((C1DockingTab)Parent).Floating;
				right2left = Owner.IsRightToLeftLayout;
			}
			else
			{
				// Before the handle exists, or while the owner initializes or is being disposed,
				// text is measured on a screen graphics context and the right-to-left and floating
				// flags stay false.
				g = Graphics.FromHwnd(System.IntPtr.Zero);
			}
			// The height comes from a fixed sample string, so the caption height does not depend
			// on the page text; the width comes from Text and sizes the trailing area.
			var textHeight = MeasureCaptionText(Strings.TextForVertMenuPadding, g).Height;
			var textWidth = MeasureCaptionText(Text, g).Width;
			g.Dispose();
			var captionPadding = GetCaptionPadding();
			var captionMargin = GetCaptionMargin();
			// Four extra pixels go around the measured text; with text height 13 and padding 2 on
			// each side the caption is 13 + 4 + 4 = 21 pixels high.
			var captionHeightPrim = textHeight + 4;
			var captionHeight = captionHeightPrim + captionPadding.Vertical;
			_captionHeight = 0;
			_captionRect = Rectangle.Empty;
			_closeRectCaption = Rectangle.Empty;
			_pinRect = Rectangle.Empty;
			_listRect = Rectangle.Empty;
			// A floating page gets no caption, and all caption rectangles stay empty, which
			// disables hit testing and drawing of the buttons.
			if (CaptionVisible && !floating)
			{
				_captionRect = new Rectangle(
					captionMargin.Left,
					0,
					Width - captionMargin.Horizontal,
					captionHeight);
				// _captionHeight is taken from the rectangle bottom before the margin offset and
				// the 2-pixel trim, so it is the full height reserved above the client area.
				_captionHeight = _captionRect.Bottom;
				_captionRect.Height -= 2;
				_captionRect.Y += captionMargin.Top;

				_captionTextRect = _captionRect;
				_captionTextRect = new Rectangle(_captionTextRect.Left + captionPadding.Left, _captionTextRect.Top + captionPadding.Top,
							_captionTextRect.Width - captionPadding.Horizontal, _captionTextRect.Height - captionPadding.Vertical);

				// Buttons are laid out from the trailing edge inward in the order close, pin,
				// list; shift adds up the space they use so the text area can be cut by that
				// amount.
				var shift = right2left ? captionPadding.Left : captionPadding.Right;
				// Buttons are square and as tall as the caption less the horizontal padding; with
				// a caption height of 19 and padding 2 on each side the button is 15 pixels, and
				// after the Inflate(-1, -1) it is 13.
				var buttonSize = _captionRect.Height - captionPadding.Horizontal;
				var buttonWidth = buttonSize + (right2left ? captionPadding.Left : captionPadding.Right);
				if (_closeButtonCaption)
				{
					if (right2left)
					{
						_closeRectCaption = new Rectangle(
							_captionRect.Left + captionPadding.Left,
							_captionTextRect.Top,
							buttonSize, buttonSize);
					}
					else
					{
						_closeRectCaption = new Rectangle(
							_captionRect.Right - buttonSize - captionPadding.Right,
							_captionTextRect.Top,
							buttonSize, buttonSize);
					}
					_closeRectCaption.Inflate(-1, -1);
					shift += buttonWidth;
				}
				
				if (_pinButton != PinButtonMode.None)
				{
					if (right2left)
					{
						_pinRect = new Rectangle(
							_captionRect.Left + shift,
							_captionTextRect.Top,
							buttonSize, buttonSize);
					}
					else
					{
						_pinRect = new Rectangle(
							_captionRect.Right - buttonSize - shift,
							_captionTextRect.Top,
							buttonSize, buttonSize);
					}
					
					_pinRect.Inflate(-1, -1);
					shift += buttonWidth;
				}
				
				// The list button is left out while the pin is in AutoHide mode.
				if (_listButton && (_pinButton != PinButtonMode.AutoHide))
				{
					if (right2left)
					{
						_listRect = new Rectangle(
							_captionRect.Left + shift,
							_captionTextRect.Top,
							buttonSize, buttonSize);
					}
					else
					{
						_listRect = new Rectangle(
							_captionRect.Right - buttonSize - shift,
							_captionTextRect.Top,
							buttonSize, buttonSize);
					}
					
					_listRect.Inflate(-1, -1);
					shift += buttonWidth;
				}

				// The text area shrinks by the space the buttons take; in right-to-left layout the
				// buttons sit on the left, so the text also moves right by the same amount.
				_captionTextRect.Width -= shift;
				if (right2left)
				{
					_captionTextRect.X += shift;
				}
				if (!right2left)
				{
					// The trailing area is the caption space past the text, given by textWidth;
					// its width can be negative when the text is wider than the space left for it.
					_captionTrailRect = new Rectangle(_captionTextRect.Left + captionPadding.Horizontal + textWidth,
						_captionTextRect.Top,
						_captionTextRect.Width - captionPadding.Horizontal - textWidth,
						_captionTextRect.Height);
				}
				else
				{
					_captionTrailRect = new Rectangle(_captionTextRect.Left + captionPadding.Left,
						_captionTextRect.Top,
						_captionTextRect.Width - captionPadding.Horizontal - textWidth,
						_captionTextRect.Height);
				}
			}
		}

		private void UpdateCaption()
		{
			bool floating = (Parent is C1DockingTab && ((C1DockingTab)Parent).Floating);
			
			if ((DesignMode) || 
				(Owner != null && !Owner.IsInitializing && 
				CaptionVisible && !floating))
			{
				UpdateCaptionLayout();
				Invalidate(_captionRect);
			}
		}

		private void RelayoutOwner()
		{
			if (Owner != null)
			{
				Owner.RelayoutTabs(false, false);
			}
		}
		internal bool CloseTabHot
		{
			get
			{
				return _closeTabOver;
			}
			set
			{
				if (value != _closeTabOver)
				{
					_closeTabOver = value;
					Owner.Invalidate(_closeRectTab);
				}
			}
		}
		private bool _closeTabOver = false;
		bool IDockingTabPage.Enabled
		{
			get
			{
				return Enabled;
			}
		}
		bool IDockingTabPage.Selected
		{
			get
			{
				return IsSelected;
			}
		}
		bool IDockingTabPage.HotTab
		{
			get
			{
				return IsHot;
			}
		}
		bool IDockingTabPage.PressedTab
		{
			get
			{
				return IsPressed;
			}
		}
		Rectangle IDockingTabPage.PinRect
		{
			get { return PinArea; }
		}
		Rectangle IDockingTabPage.CaptionRect
		{
			get { return CaptionArea; }
		}

		Rectangle IDockingTabPage.CaptionTextRect
		{
			get { return CaptionTextArea; }
		}

		Rectangle IDockingTabPage.TabRect
		{
			get { return TabRectangle; }
		}
		
		string IDockingTabPage.CaptionText
		{
			get { return CaptionText; }
		}
		#region Captions

		internal enum PinButtonMode
		{
			Pinned,
			AutoHide,
			None
		}

		private void UpdateCloseHover(MouseEventArgs mEvent)
		{
			bool check = _closeOver;
			// Leaving or entering a button's area cancels a press on it, so releasing elsewhere
			// does not trigger it.
			_closeOver = _closeRectCaption.Contains(mEvent.X, mEvent.Y);
			if (check != _closeOver)
			{
				_closePressed = false;
				Invalidate(_closeRectCaption);

				if (_closeOver)
				{
					string cap = Strings.DockingTabCloseTooltip;

					if (Owner != null)
					{
						cap = Owner.GetUIString(UIStringsEnum.DockingTabCloseTooltip);
					}

					TooltipPopup.ShowFor(Owner, _closeRectCaption, cap);
				}
				else
				{
					TooltipPopup.HideFor(Owner);
				}
			}
		}

		private void UpdateListHover(MouseEventArgs mEvent)
		{
			bool check = _listOver;
			_listOver = _listRect.Contains(mEvent.X, mEvent.Y);
			if (check != _listOver)
			{
				_listPressed = false;
				Invalidate(_listRect);

				if (_listOver)
				{
					string cap = Strings.DockingTabListTooltip;

					if (Owner != null)
					{
						cap = Owner.GetUIString(UIStringsEnum.DockingTabListTooltip);
					}

					TooltipPopup.ShowFor(Owner, _listRect, cap);
				}
				else
				{
					TooltipPopup.HideFor(Owner);
				}
			}
		}

		private void UpdatePinHover(MouseEventArgs mEvent)
		{
			bool check = _pinOver;
			_pinOver = _pinRect.Contains(mEvent.X, mEvent.Y);
			if (check != _pinOver)
			{
				_pinPressed = false;
				Invalidate(_pinRect);

				if (_pinOver)
				{
					string cap = Strings.DockingTabPinTooltip;

					if (Owner != null)
					{
						cap = Owner.GetUIString(UIStringsEnum.DockingTabPinTooltip);
					}

					TooltipPopup.ShowFor(Owner, _pinRect, cap);
				}
				else
				{
					TooltipPopup.HideFor(Owner);
				}
			}
		}

		private void ResetCaptionButtons()
		{
			_pinPressed = false;
			_closePressed = false;
			_listPressed = false;
			if (_closeOver)
			{
				_closeOver = false;
				Invalidate(_closeRectCaption);
			}
			if (_pinOver)
			{
				_pinOver = false;
				Invalidate(_pinRect);
			}
			if (_listOver)
			{
				_listOver = false;
				Invalidate(_listRect);
			}

			TooltipPopup.HideFor(Owner);

			_start = Point.Empty;
		}

		private void ClearCaptionButtons()
		{
			if (_closeOver)
			{
				Invalidate(_closeRectCaption);
			}
			if (_pinOver)
			{
				Invalidate(_pinRect);
			}
			if (_listOver)
			{
				Invalidate(_listRect);
			}
			_pinPressed = _pinOver = false;
			_closePressed = _closeOver = false;
			_listPressed = _listOver = false;
			
			TooltipPopup.HideFor(Owner);
			
			_start = Point.Empty;
		}

		internal void CloseTab()
		{
			// In any mode other than Close the tab is only hidden, and it can be shown again
			// through TabVisible.
			if (this.CloseTabBehavior == CloseTabBehavior.Close)
			{
				if (Parent is C1DockingTab)
				{
					((C1DockingTab)Parent).Close(this);
				}
				else if (PageCollection.p_a != null)
				{
					PageCollection.p_a.Close(this);
				}
			}
			else
			{
				TabVisible = false;
			}
		}

		private void ShowPageList()
		{
			C1DockingTab tab = null;
			if (Parent is C1DockingTab)
			{
				tab = (C1DockingTab)Parent;
			}
			else if (PageCollection.p_a != null)
			{
				tab = PageCollection.p_a;
			}
			// The list rectangle is moved from page coordinates to the parent's coordinates before
			// the list is shown.
			Rectangle rect = _listRect;
			rect.X += Left;
			rect.Y += Top;
			if (tab != null)
			{
				tab.TabPageListHolder.ShowMenu(rect);
			}
		}

		private void TogglePin()
		{
			if (Parent is C1DockingTab)
			{
				((C1DockingTab)Parent).ToggleAutoHide();
			}
			else if (PageCollection.p_a != null)
			{
				PageCollection.p_a.ToggleAutoHide();
			}
		}
		#endregion
		#region Default Name stuff
		/// <summary>
		/// Sets the default text of the tab page.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public void SetDefaultText()
		{
			// set default page name...
			PropertyDescriptor nameProperty = System.ComponentModel.TypeDescriptor.GetProperties(this)["Name"];
			if (nameProperty != null && nameProperty.PropertyType == typeof(string))
			{
				string s = (string)nameProperty.GetValue(this);
				// A leading "c1" is removed from the name, and the first run of digits through the
				// end of the name becomes the page number; a name without digits ends with the
				// placeholder text.
				if (s.ToLower().StartsWith("c1"))
					s = s.Substring(2);

				int digit = s.IndexOfAny(s_digits);
				if (digit >= 0)
					Text = string.Format(Strings.DsgnPageNameFmt, s.Substring(digit));
			}

			if (Text == null || Text.Length == 0)
				Text = string.Format(Strings.DsgnPageNameFmt, 'X');
		}
		private static readonly char[] s_digits = new char[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
		#endregion 
		internal bool CheckFocusable()
		{
			if (!Enabled)
			{
				return true;
			}
			// Clears the pending flag first, because focusing the probe raises OnGotFocus, which
			// would otherwise run the caption button click during the press.
			_mouseDownUnhandled = false;
			// A zero-sized temporary label is added and focused to test whether focus can move
			// into this page; if it cannot, the caption button press is cancelled by the caller.
			Control controlFocus = new Label();
			controlFocus.Size = new System.Drawing.Size();
			Controls.Add(controlFocus);
			controlFocus.Focus();
			// Counts as focusable when the probe took focus or could never take it, so only a
			// focus change that was actually blocked returns false.
			bool focuseChanged = controlFocus.Focused || !controlFocus.CanFocus;
			Controls.Remove(controlFocus);
			return focuseChanged;
		}
		private int _row = 1;

		private Point _start = Point.Empty;

		private bool _allowTabInteraction;
		// metrics
		private string _caption = string.Empty;
		private Rectangle _captionRect = Rectangle.Empty;
		private Rectangle _captionTextRect = Rectangle.Empty;
		private Rectangle _captionTrailRect = Rectangle.Empty;

		private string _toolTipText = string.Empty;

		private PinButtonMode _pinButton = PinButtonMode.None;
		private bool _tabVisible = true;
		private Form _form;
		private bool _disposing;

	}
}
