// The toolbar control, which the tree holds no file of, written from its callers: the program's
// forms (CommandHolder, CommandLinks, Movable), its add-in ToolBarAddIn (which lays it out, paints
// it and handles the mouse), the holder, the dock layout and the layout store. It hosts its links
// the way C1MainMenu does, through the bar interfaces.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.Command.Localization;
using C1.Win.SuperTooltip;

namespace C1.Win.Command
{
    [ToolboxItem(true)]
    [DefaultProperty("CommandLinks")]
    [C1Description("C1ToolBar", "Represents a toolbar of command links.")]
    public class C1ToolBar : Control, IBarInternal, IC1CommandBar, IC1StyledControl, ISupportSuperTooltip, C1.Win.Themes.Shared.IC1ThemeControl
    {
        private C1CommandHolder _commandHolder;
        private readonly C1VisibleLinks _visibleLinks;
        private readonly C1CommandLinks _commandLinks;
        private VisualStyleDescriptor _styleDescriptor;
        private readonly ToolBarAddIn _barAddIn;
        private readonly C1Border _border;
        private Control _form;
        private C1SuperTooltipBase _superTooltip;
        private Color _backHiColor = Color.Empty;
        private Color _foreHiColor = Color.Empty;
        private bool _movable = true;
        private bool _customizeButton;
        private CustomizeOptionsFlags _customizeOptions = CustomizeOptionsFlags.AllowAll;
        private bool _showDragger = true;
        private ToolBarStyleEnum _toolBarStyle = ToolBarStyleEnum.StandardButton;
        private bool _wrap;
        private bool _wrapText;
        private bool _horizontal = true;
        private bool _showToolTips = true;
        private bool _closeMoreOnItemClick = true;
        private bool _backImageInImageBar;
        private StringAlignment _buttonAlign = StringAlignment.Center;
        private ButtonLookFlags _buttonLookHorz = ButtonLookFlags.Default;
        private ButtonLookFlags _buttonLookVert = ButtonLookFlags.Default;
        private ButtonLayoutEnum _buttonLayoutHorz = ButtonLayoutEnum.TextOnRight;
        private ButtonLayoutEnum _buttonLayoutVert = ButtonLayoutEnum.TextBelow;

        public event MeasureLinkEventHandler MeasureLink;
        public event DrawLinkEventHandler DrawLink;
        public event DrawBarEventHandler DrawBar;
        public event LayoutLinkEventHandler LayoutLink;
        public event CommandLinkEventHandler CurrentLinkChanged;
        public event EventHandler Reset;
        public event EventHandler<DrawFloatingCaptionEventArgs> DrawFloatingCaptionEvent;
        public event EventHandler<MeasureFloatingCaptionEventArgs> MeasureFloatingCaptionEvent;

        public C1ToolBar()
        {
            TypeGuard.Initialize(typeof(C1ToolBar));
            DoubleBuffered = true;
            _barAddIn = new ToolBarAddIn(this);
            _visibleLinks = new C1VisibleLinks(this);
            _commandLinks = new C1CommandLinks(this);
            _border = new C1Border(this);
            ((IC1StyledControl)this).RecreateStyleDescriptor();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            TabStop = false;
            base.AutoSize = true;
        }

        /// <summary>A toolbar the customize menu or the layout store creates.</summary>
        internal C1ToolBar(bool dummy) : this()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _styleDescriptor?.Dispose();
                _styleDescriptor = null;
                if (C1CommandStack.CurrentStack.Contains(this))
                    BarAddIn.PopDownAll(false);
            }
            base.Dispose(disposing);
        }

        #region Public properties

        [C1Category("Behavior"), DefaultValue(null)]
        public C1CommandHolder CommandHolder
        {
            get { return _commandHolder; }
            set
            {
                if (value == _commandHolder)
                    return;
                if (_commandHolder != null && value != null && _commandHolder.IsAssociatedWith(value))
                    return;
                _commandHolder = value;
                ((IC1StyledControl)this).RecreateStyleDescriptor();
                PerformLayout();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public C1CommandLinks CommandLinks => _commandLinks;

        /// <summary>The user may drag the toolbar to another place (or float it).</summary>
        [C1Category("Behavior"), DefaultValue(true)]
        public bool Movable
        {
            get { return _movable; }
            set { _movable = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public C1Border Border => _border;

        [C1Category("Behavior"), DefaultValue(false)]
        public bool CustomizeButton
        {
            get { return _customizeButton; }
            set { _customizeButton = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Behavior"), DefaultValue(CustomizeOptionsFlags.AllowAll)]
        public CustomizeOptionsFlags CustomizeOptions
        {
            get { return _customizeOptions; }
            set { _customizeOptions = value; }
        }

        [C1Category("Appearance"), DefaultValue(true)]
        public bool ShowDragger
        {
            get { return _showDragger; }
            set { _showDragger = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Appearance"), DefaultValue(ToolBarStyleEnum.StandardButton)]
        public ToolBarStyleEnum ToolBarStyle
        {
            get { return _toolBarStyle; }
            set { _toolBarStyle = value; _barAddIn.RefreshStyle(); _barAddIn.OnLayout(); Invalidate(); }
        }

        /// <summary>Fixed width of the buttons (0: each fits its content).</summary>
        [C1Category("Layout"), DefaultValue(0)]
        public int ButtonWidth
        {
            get { return _barAddIn.MaxButtonWidth; }
            set { _barAddIn.MaxButtonWidth = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        /// <summary>Size of the button images.</summary>
        [C1Category("Layout"), DefaultValue(24)]
        public int MinButtonSize
        {
            get { return _barAddIn.ButtonSize; }
            set { _barAddIn.ButtonSize = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Layout"), DefaultValue(false)]
        public bool Wrap
        {
            get { return _wrap; }
            set { _wrap = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Layout"), DefaultValue(false)]
        public bool WrapText
        {
            get { return _wrapText; }
            set { _wrapText = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        /// <summary>Orientation of a toolbar that doesn't size itself (a docked one follows its dock).</summary>
        [C1Category("Layout"), DefaultValue(true)]
        public bool Horizontal
        {
            get { return _horizontal; }
            set { _horizontal = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Appearance"), DefaultValue(StringAlignment.Center)]
        public StringAlignment ButtonAlign
        {
            get { return _buttonAlign; }
            set { _buttonAlign = value; _barAddIn.RefreshStyle(); _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Appearance"), DefaultValue(ButtonLookFlags.Default)]
        public ButtonLookFlags ButtonLookHorz
        {
            get { return _buttonLookHorz; }
            set { _buttonLookHorz = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Appearance"), DefaultValue(ButtonLookFlags.Default)]
        public ButtonLookFlags ButtonLookVert
        {
            get { return _buttonLookVert; }
            set { _buttonLookVert = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Appearance"), DefaultValue(ButtonLayoutEnum.TextOnRight)]
        public ButtonLayoutEnum ButtonLayoutHorz
        {
            get { return _buttonLayoutHorz; }
            set { _buttonLayoutHorz = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Appearance"), DefaultValue(ButtonLayoutEnum.TextBelow)]
        public ButtonLayoutEnum ButtonLayoutVert
        {
            get { return _buttonLayoutVert; }
            set { _buttonLayoutVert = value; _barAddIn.OnLayout(); Invalidate(); }
        }

        [C1Category("Behavior"), DefaultValue(true)]
        public bool ShowToolTips
        {
            get { return _showToolTips; }
            set { _showToolTips = value; }
        }

        [C1Category("Behavior"), DefaultValue(true)]
        public bool CloseMoreOnItemClick
        {
            get { return _closeMoreOnItemClick; }
            set { _closeMoreOnItemClick = value; }
        }

        [C1Category("Appearance"), DefaultValue(false)]
        public bool BackImageInImageBar
        {
            get { return _backImageInImageBar; }
            set { _backImageInImageBar = value; Invalidate(); }
        }

        [C1Category("Appearance")]
        public Color BackHiColor
        {
            get { return _backHiColor.IsEmpty && _styleDescriptor != null ? _styleDescriptor.DefaultBackHiColor : _backHiColor; }
            set { _backHiColor = value; Invalidate(); }
        }

        [C1Category("Appearance")]
        public Color ForeHiColor
        {
            get { return _foreHiColor.IsEmpty && _styleDescriptor != null ? _styleDescriptor.DefaultForeHiColor : _foreHiColor; }
            set { _foreHiColor = value; Invalidate(); }
        }

        [Browsable(false)]
        public C1SuperTooltipBase SuperTooltip
        {
            get { return _superTooltip; }
            set { _superTooltip = value; }
        }

        /// <summary>The toolbar sits in a floating window.</summary>
        [Browsable(false)]
        public bool Floating => Parent is FloatingBarForm;

        #endregion

        #region State the add-in, the dock layout and the layout store keep

        /// <summary>The look of the buttons for the current orientation.</summary>
        internal ButtonLookFlags ButtonLookCurrent => _barAddIn.Horizontal ? _buttonLookHorz : _buttonLookVert;

        /// <summary>The current look overrides each link's own look (it was set other than Default).</summary>
        internal bool ButtonLookEnforceCurrent => ButtonLookCurrent != ButtonLookFlags.Default;

        internal ButtonLayoutEnum ButtonLayoutCurrent => _barAddIn.Horizontal ? _buttonLayoutHorz : _buttonLayoutVert;

        /// <summary>Where the toolbar was dropped when it floated.</summary>
        internal Point FloatingPoint { get; set; }

        /// <summary>Where the toolbar was docked before it floated.</summary>
        internal Point PositionBeforeFloat { get; set; }

        /// <summary>The location the dock layout gives the toolbar back when it docks again.</summary>
        internal Point DockedLocation => PositionBeforeFloat;

        /// <summary>The toolbar's layout came from a saved layout.</summary>
        internal bool IsLayoutLoaded { get; set; }

        /// <summary>The toolbar's own visible setting (Visible is also false while a parent is hidden).</summary>
        internal bool VisibleState
        {
            get
            {
                MethodInfo getState = typeof(Control).GetMethod("GetState", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(int) }, null);
                return getState == null ? Visible : (bool)getState.Invoke(this, new object[] { 2 });
            }
        }

        /// <summary>The parameters the layout store restores: its visible setting.</summary>
        internal C1ToolBar BarParams => this;

        internal void SetVisible(bool visible) => Visible = visible;

        /// <summary>The size the toolbar takes for its links in its current orientation.</summary>
        internal Size GetDefaultSize() => _barAddIn.MeasureLayout(new Rectangle(Point.Empty, new Size(int.MaxValue / 2, int.MaxValue / 2)));

        internal void OnReset(EventArgs e) => Reset?.Invoke(this, e);

        /// <summary>Recomputes the layout metrics that depend on the border.</summary>
        internal void m_CalcMetrics() => _barAddIn.OnLayout();

        internal Size MeasureLayout(Rectangle bounds) => _barAddIn.MeasureLayout(bounds);

        /// <summary>The theme last applied to the toolbar (null: none).</summary>
        internal object Theme { get; private set; }

        void C1.Win.Themes.Shared.IC1ThemeControl.ThemeChanged(object theme)
        {
            Theme = theme;
            _barAddIn.ApplyTheme(theme);
            Invalidate();
        }

        /// <summary>Whether the user created or changed the toolbar in customize mode.</summary>
        internal CustomizedInfo CustomizedBarInfo { get; } = new CustomizedInfo();

        internal sealed class CustomizedInfo
        {
            public bool IsCustomized { get; private set; }

            public void SetCustomized(bool customized) => IsCustomized = customized;

            public void Release() => IsCustomized = false;
        }

        internal void DrawFloatingCaption(DrawFloatingCaptionEventArgs e) => DrawFloatingCaptionEvent?.Invoke(this, e);

        internal void MeasureFloatingCaption(MeasureFloatingCaptionEventArgs e) => MeasureFloatingCaptionEvent?.Invoke(this, e);

        #endregion

        #region IBarInternal, IC1CommandBar, IC1StyledControl

        C1VisibleLinks IBarInternal.VisibleLinks => _visibleLinks;
        C1VisibleLinks IBarInternal.MoreLinks => _barAddIn.MoreMenuVisibleLinks;
        void IBarInternal.ClearExtension() => _barAddIn.OnLayout();
        C1CommandHolder IBarInternal.CommandHolder => _commandHolder;
        ISite IBarInternal.Site => Site;
        bool IBarInternal.FilterAccessKeys => true;
        bool IBarInternal.HideFirstDelimiter => false;
        AccessibleObject IBarInternal.AccessibleObject => AccessibilityObject;
        BarAddIn IBarInternal.BarAddIn => _barAddIn;
        IBarInternal IBarInternal.ParentBar => null;
        IBarInternal IBarInternal.TopBar => this;
        C1CommandLink IBarInternal.ParentLink => null;
        Form IBarInternal.MenuForm => null;
        bool IBarInternal.DesignMode => DesignMode;
        bool IBarInternal.AllowDragDrop => _barAddIn.CustMode;

        bool IBarInternal.HideNonRecentLinks
        {
            get { return false; }
            set { }
        }

        bool IBarInternal.CustomizeMode
        {
            get { return _barAddIn.CustMode; }
            set { _barAddIn.CustMode = value; Refresh(); }
        }

        void IBarInternal.Refresh()
        {
            if (CommandHolder == null && !DesignMode)
                return;
            _barAddIn.OnLayout();
            Invalidate();
        }

        void IBarInternal.Invalidate() => Invalidate();
        void IBarInternal.Invalidate(Rectangle rect) => Invalidate(rect);
        void IBarInternal.PopUp(IBarInternal barLink, C1CommandLink commandLink) => _barAddIn.OnPopUp(barLink, commandLink);
        void IBarInternal.PopDown(bool disposeForm) => _barAddIn.OnPopDown(disposeForm);

        Form IBarInternal.MasterForm
        {
            get
            {
                if (_form == null || _form.IsDisposed)
                    _form = FindForm() ?? MiscHelper.MasterParent(this);
                return _form as Form;
            }
            set { _form = value; }
        }

        Control IBarInternal.MasterParent => _form;

        void IBarInternal.SetHolderAndMasterForm(C1CommandHolder holder, Form form)
        {
            CommandHolder = holder;
            ((IBarInternal)this).MasterForm = form;
        }

        IContainerControl IBarInternal.ActivationMaster
        {
            get
            {
                for (Control parent = Parent; parent != null; parent = parent.Parent)
                    if (parent is IContainerControl container)
                        return container;
                return null;
            }
        }

        bool IBarInternal.ContainsScreenPoint(Point pt) => ClientRectangle.Contains(PointToClient(pt));

        bool IBarInternal.ContainsScreenPoint(Point screenPoint, out Control control)
        {
            control = null;
            bool contains = ClientRectangle.Contains(PointToClient(screenPoint));
            if (contains)
            {
                foreach (Control inner in Controls)
                {
                    if (inner.ClientRectangle.Contains(inner.PointToClient(screenPoint)))
                    {
                        control = inner;
                        break;
                    }
                }
            }
            return contains;
        }

        void IBarInternal.QueryCommandsStatus()
        {
            foreach (C1CommandLink l in CommandLinks)
                l?.Command?.StateQuery();
        }

        void IBarInternal.OnMeasureLink(object sender, MeasureLinkEventArgs e) => MeasureLink?.Invoke(sender, e);
        void IBarInternal.OnDrawLink(object sender, DrawLinkEventArgs e) => DrawLink?.Invoke(sender, e);
        void IBarInternal.OnDrawBar(object sender, DrawBarEventArgs e) => DrawBar?.Invoke(sender, e);
        void IBarInternal.OnLayoutLink(object sender, LayoutLinkEventArgs e) => LayoutLink?.Invoke(sender, e);
        void IBarInternal.OnCurrentLinkChanged(CommandLinkEventArgs e) => CurrentLinkChanged?.Invoke(this, e);

        bool IC1CommandBar.BarLikeMenu => _toolBarStyle == ToolBarStyleEnum.DropDownMenu;
        bool IC1CommandBar.Horizontal => _barAddIn.Horizontal;
        bool IC1CommandBar.BarIsParked => _barAddIn.BarIsParked;
        int IC1CommandBar.DefaultItemSize => _barAddIn.ItemSize;
        CommandBarRenderer IC1CommandBar.Renderer => new CommandBarRenderer();
        StringFormat IC1CommandBar.TextFormat => _barAddIn.TextFormat;
        StringFormat IC1CommandBar.ShortcutFormat => RightToLeft == RightToLeft.No ? BarAddIn.s_menuShortcutFormat : BarAddIn.s_menuShortcutFormatR;
        int IC1CommandBar.PaddingH => _barAddIn.PaddingH;
        int IC1CommandBar.PaddingV => _barAddIn.PaddingV;

        Control IC1StyledControl.Control => this;
        Font IC1StyledControl.Font => Font;
        Color IC1StyledControl.ForeColor => ForeColor;
        Color IC1StyledControl.BackColor => BackColor;
        Color IC1StyledControl.BackHiColor => BackHiColor;
        Color IC1StyledControl.ForeHiColor => ForeHiColor;
        VisualStyleDescriptor IC1StyledControl.StyleDescriptor => _styleDescriptor;
        void IC1StyledControl.StyleDescriptorChanged() => Invalidate();

        void IC1StyledControl.RecreateStyleDescriptor()
        {
            _commandLinks.SetAllSuppressed(false);
            _styleDescriptor?.Dispose();
            _styleDescriptor = VisualStyleDescriptor.CreateStyleDescriptor(this);
            _styleDescriptor.Reset();
        }

        #endregion

        #region Control overrides (the add-in does the work)

        protected override void OnParentChanged(EventArgs e)
        {
            if (Parent != null && CommandHolder == null)
                CommandHolder = BarAddIn.ProvideHolder(Parent);
            _form = FindForm() ?? MiscHelper.MasterParent(this);
            _styleDescriptor?.Reset();
            base.OnParentChanged(e);
        }

        protected override void InitLayout()
        {
            _barAddIn.OnInitLayout();
            base.InitLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            _barAddIn.OnLayout();
            base.OnLayout(levent);
        }

        protected override void OnResize(EventArgs e)
        {
            _barAddIn.OnLayout();
            Invalidate();
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _barAddIn.OnPaint(e);
            base.OnPaint(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (!DesignMode)
                _barAddIn.OnMouseEnter(e);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!DesignMode)
                _barAddIn.OnMouseMove(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            if (!DesignMode)
                _barAddIn.OnMouseHover(e);
            base.OnMouseHover(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!DesignMode)
                _barAddIn.OnMouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!DesignMode)
                _barAddIn.OnMouseUp(e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!DesignMode)
                _barAddIn.OnMouseWheel(e);
            base.OnMouseWheel(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (!DesignMode)
                _barAddIn.OnMouseLeave(e);
            base.OnMouseLeave(e);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            _styleDescriptor?.Reset();
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            _barAddIn.OnLayout();
            Invalidate();
            base.OnRightToLeftChanged(e);
        }

        #endregion
    }

    /// <summary>Raised when a floating toolbar's caption is drawn; Done skips the default drawing.</summary>
    public class DrawFloatingCaptionEventArgs : EventArgs
    {
        public DrawFloatingCaptionEventArgs(Graphics graphics, Rectangle bounds, bool done)
        {
            Done = done;
        }

        public bool Done { get; set; }
    }
}
