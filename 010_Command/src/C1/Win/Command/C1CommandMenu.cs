// The command with a submenu, which the tree holds no file of (C1ContextMenu derives from it),
// written from its callers: the menu add-in MenuCommandAddIn (layout, paint, mouse), the bar
// add-ins that open it as a submenu, the renderer, the holder that merges menus and the context
// menu. It is a command and a bar at once: its links pop up in a MenuPopup window.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Command.Localization;
using C1.Win.SuperTooltip;

namespace C1.Win.Command
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    [C1Description("C1CommandMenu", "Represents a command with a submenu (collection of command links).")]
    public class C1CommandMenu : C1Command, IBarInternal, IC1CommandBar, IC1StyledControl, C1.Win.Themes.Shared.IC1ThemeControl, IDockingTabSettings
    {
        /// <summary>The texts the designer shows for a ShowToolTips value taken from the parent menu.</summary>
        internal static readonly string[] p = { "(Parent)" };

        private readonly C1CommandLinks _commandLinks;
        private readonly C1VisibleLinks _visibleLinks;
        private readonly MenuCommandAddIn _addIn;
        private readonly C1SideCaption _sideCaption;
        private VisualStyleDescriptor _styleDescriptor;
        private C1CommandLink _parentLink;
        private Color _backColor = Color.Empty;
        private Color _foreColor = Color.Empty;
        private Color _backHiColor = Color.Empty;
        private Color _foreHiColor = Color.Empty;
        private Font _font;
        private RightToLeft _rightToLeft = RightToLeft.Inherit;
        private bool? _showToolTips;
        private bool _useThemes;
        private MappedSettings _themeProxy;
        private C1SuperTooltipBase _superTooltip;

        /// <summary>The form the menu was opened for (set by a context menu before it pops up).</summary>
        protected internal Control m_masterForm;

        public event EventHandler Popup;
        public event EventHandler Popdown;
        public event MeasureLinkEventHandler MeasureLink;
        public event DrawLinkEventHandler DrawLink;
        public event DrawBarEventHandler DrawBar;
        public event LayoutLinkEventHandler LayoutLink;
        public event CommandLinkEventHandler CurrentLinkChanged;

        public C1CommandMenu()
        {
            _addIn = new MenuCommandAddIn(this);
            _visibleLinks = new C1VisibleLinks(this);
            _commandLinks = new C1CommandLinks(this);
            _sideCaption = new C1SideCaption(this);
            ((IC1StyledControl)this).RecreateStyleDescriptor();
        }

        /// <summary>A copy the holder merges into; events are forwarded to the original menu.</summary>
        internal C1CommandMenu(C1CommandMenu original) : this()
        {
            _backColor = original._backColor;
            _foreColor = original._foreColor;
            _backHiColor = original._backHiColor;
            _foreHiColor = original._foreHiColor;
            _font = original._font;
            CloseOnItemClick = original.CloseOnItemClick;
            LargeMenuDisplay = original.LargeMenuDisplay;
            ShowVerticalSeparator = original.ShowVerticalSeparator;
            Text = original.Text;
            Popup += (s, e) => original.OnPopup(e);
        }

        #region Public properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public C1CommandLinks CommandLinks => _commandLinks;

        [Browsable(false)]
        public C1VisibleLinks VisibleLinks => _visibleLinks;

        /// <summary>The links the menu shows now (its "More" part while it is hidden).</summary>
        internal C1VisibleLinks MenuVisibleLinks => _visibleLinks;

        [C1Category("Appearance")]
        public Color BackColor
        {
            get { return !_backColor.IsEmpty ? _backColor : _styleDescriptor?.DefaultBackColor ?? SystemColors.Menu; }
            set { _backColor = value; OnBackColorChanged(EventArgs.Empty); }
        }

        [C1Category("Appearance")]
        public Color ForeColor
        {
            get { return !_foreColor.IsEmpty ? _foreColor : _styleDescriptor?.DefaultForeColor ?? SystemColors.MenuText; }
            set { _foreColor = value; OnForeColorChanged(EventArgs.Empty); }
        }

        [C1Category("Appearance")]
        public Color BackHiColor
        {
            get { return !_backHiColor.IsEmpty ? _backHiColor : _styleDescriptor?.DefaultBackHiColor ?? SystemColors.Highlight; }
            set { _backHiColor = value; OnBackHiColorChanged(EventArgs.Empty); }
        }

        [C1Category("Appearance")]
        public Color ForeHiColor
        {
            get { return !_foreHiColor.IsEmpty ? _foreHiColor : _styleDescriptor?.DefaultForeHiColor ?? SystemColors.HighlightText; }
            set { _foreHiColor = value; OnForeHiColorChanged(EventArgs.Empty); }
        }

        [C1Category("Appearance")]
        public Font Font
        {
            get { return _font ?? (_parentLink?.Bar as IC1StyledControl)?.Font ?? Control.DefaultFont; }
            set { _font = value; m_g(); }
        }

        [C1Category("Appearance"), DefaultValue(RightToLeft.Inherit)]
        public virtual RightToLeft RightToLeft
        {
            get
            {
                if (_rightToLeft != RightToLeft.Inherit)
                    return _rightToLeft;
                return _parentLink?.Bar?.RightToLeft ?? RightToLeft.No;
            }
            set { _rightToLeft = value; }
        }

        [C1Category("Behavior"), DefaultValue(true)]
        public bool CloseOnItemClick { get; set; } = true;

        [C1Category("Appearance"), DefaultValue(0)]
        public int CornerRadius { get; set; }

        /// <summary>Width of the menu's border side that touches its opener (0: a full border).</summary>
        [Browsable(false)]
        public int NoBorder { get; set; }

        [C1Category("Appearance"), DefaultValue(0)]
        public int ImageBarWidth { get; set; }

        /// <summary>Minimum width of the menu (0: as wide as its links).</summary>
        [C1Category("Layout"), DefaultValue(0)]
        public int Width { get; set; }

        [C1Category("Behavior"), DefaultValue(LargeMenuDisplayEnum.Scroll)]
        public LargeMenuDisplayEnum LargeMenuDisplay { get; set; } = LargeMenuDisplayEnum.Scroll;

        [C1Category("Appearance"), DefaultValue(false)]
        public bool SeparateCheckBar { get; set; }

        [C1Category("Appearance"), DefaultValue(false)]
        public bool ShowVerticalSeparator { get; set; }

        [C1Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public C1SideCaption SideCaption => _sideCaption;

        /// <summary>Shows tooltips; unless set, as the bar that opened the menu does.</summary>
        [C1Category("Behavior"), TypeConverter(typeof(CustomBoolConverter))]
        public bool ShowToolTips
        {
            get { return _showToolTips ?? _parentLink?.Bar?.ShowToolTips ?? true; }
            set { _showToolTips = value; }
        }

        internal bool IsParentShowToolTipsUsed() => !_showToolTips.HasValue;

        internal void ResetShowToolTips() => _showToolTips = null;

        [C1Category("Behavior"), DefaultValue(false)]
        public bool HideNonRecentLinks { get; set; }

        [Browsable(false)]
        public C1SuperTooltipBase SuperTooltip
        {
            get { return _superTooltip; }
            set { _superTooltip = value; }
        }

        #endregion

        #region Style, theme and merge support

        /// <summary>Takes the colours of the bar that opens the menu for those it didn't set.</summary>
        internal void ApplyStyleDescriptor(VisualStyleDescriptor descriptor)
        {
            if (descriptor == null)
                return;
            _styleDescriptor?.Dispose();
            _styleDescriptor = descriptor;
        }

        /// <summary>Follows the opener's descriptor again after the opener's style changed.</summary>
        internal void UpdateStyleDescriptor(VisualStyleDescriptor descriptor) => ApplyStyleDescriptor(descriptor);

        internal void p_ApplyNewTheme(VisualStyleDescriptor descriptor) => ApplyStyleDescriptor(descriptor);

        public void ThemeChanged(object theme)
        {
            _useThemes = theme != null;
            _themeProxy = theme != null ? new MappedSettings(theme) : null;
            ((IC1StyledControl)this).RecreateStyleDescriptor();
        }

        /// <summary>Before the submenu opens: its links are laid out anew when they changed since it was last shown.</summary>
        internal void EnsureMergeStrategy()
        {
            _commandLinks.SetAllSuppressed(false);
        }

        /// <summary>A property of a link changed: an open menu lays its links out again.</summary>
        internal void OnMenuPropertyChanged()
        {
            if (_addIn.MenuPopup != null)
                _addIn.RecalcRefresh();
        }

        /// <summary>The link the menu was opened from (null when it closed).</summary>
        internal void m_d(C1CommandLink openedFrom)
        {
            _parentLink = openedFrom;
            if (openedFrom != null)
                OnPopup(EventArgs.Empty);
            else
                Popdown?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Before the menu pops up: the states of its commands are queried.</summary>
        internal void m_e() => ((IBarInternal)this).QueryCommandsStatus();

        /// <summary>Before the menu is closed from outside: its submenus close first.</summary>
        internal void m_f() => _addIn.PopDownAllChildren();

        /// <summary>A colour or font changed: the descriptor and an open menu follow.</summary>
        internal void m_g()
        {
            ((IC1StyledControl)this).RecreateStyleDescriptor();
            if (_addIn.MenuPopup != null)
                _addIn.RecalcRefresh();
        }

        protected virtual void OnPopup(EventArgs e) => Popup?.Invoke(this, e);

        protected virtual void OnBackColorChanged(EventArgs e) => m_g();
        protected virtual void OnForeColorChanged(EventArgs e) => m_g();
        protected virtual void OnBackHiColorChanged(EventArgs e) => m_g();
        protected virtual void OnForeHiColorChanged(EventArgs e) => m_g();
        protected virtual void OnBackgroundImageChanged(EventArgs e) => m_g();

        bool IDockingTabSettings.UseThemes => _useThemes;
        MappedSettings IDockingTabSettings.ThemeProxy => _themeProxy;
        IThemeFormHost IDockingTabSettings.p_MainForm => null;

        #endregion

        #region IBarInternal, IC1CommandBar, IC1StyledControl

        C1CommandHolder IBarInternal.CommandHolder => Owner;
        C1CommandLink IBarInternal.ParentLink => _parentLink;
        C1VisibleLinks IBarInternal.MoreLinks => null;
        C1VisibleLinks IBarInternal.VisibleLinks => _visibleLinks;
        Control IBarInternal.MasterParent => m_masterForm ?? _parentLink?.Bar?.MasterParent;
        Form IBarInternal.MenuForm => _addIn.MenuPopup;
        IBarInternal IBarInternal.ParentBar => _parentLink?.Bar;
        IBarInternal IBarInternal.TopBar => _parentLink?.Bar?.TopBar ?? this;
        ISite IBarInternal.Site => Site;
        BarAddIn IBarInternal.BarAddIn => _addIn;
        bool IBarInternal.AllowDragDrop => _addIn.CustMode;
        bool IBarInternal.DesignMode => DesignMode;
        bool IBarInternal.FilterAccessKeys => true;
        bool IBarInternal.HideFirstDelimiter => true;
        AccessibleObject IBarInternal.AccessibleObject => _addIn.MenuPopup?.AccessibilityObject;

        Form IBarInternal.MasterForm
        {
            get { return m_masterForm as Form ?? _parentLink?.Bar?.MasterForm; }
            set { m_masterForm = value; }
        }

        IContainerControl IBarInternal.ActivationMaster => _parentLink?.Bar?.ActivationMaster ?? m_masterForm as IContainerControl;

        bool IBarInternal.CustomizeMode
        {
            get { return _addIn.CustMode; }
            set { _addIn.CustMode = value; }
        }

        bool IBarInternal.HideNonRecentLinks
        {
            get { return HideNonRecentLinks; }
            set { HideNonRecentLinks = value; }
        }

        bool IBarInternal.ContainsScreenPoint(Point pt)
        {
            Form popup = _addIn.MenuPopup;
            return popup != null && popup.Visible && popup.Bounds.Contains(pt);
        }

        bool IBarInternal.ContainsScreenPoint(Point screenPoint, out Control control)
        {
            control = null;
            Form popup = _addIn.MenuPopup;
            if (popup == null || !popup.Visible || !popup.Bounds.Contains(screenPoint))
                return false;
            foreach (Control inner in popup.Controls)
            {
                if (inner.ClientRectangle.Contains(inner.PointToClient(screenPoint)))
                {
                    control = inner;
                    break;
                }
            }
            return true;
        }

        void IBarInternal.ClearExtension() { }
        void IBarInternal.Invalidate() => _addIn.Invalidate();
        void IBarInternal.Invalidate(Rectangle rect) => _addIn.Invalidate(rect);

        void IBarInternal.Refresh()
        {
            if (_addIn.MenuPopup != null)
                _addIn.RecalcRefresh();
        }

        void IBarInternal.PopUp(IBarInternal barLink, C1CommandLink commandLink) => _addIn.OnPopUp(barLink, commandLink);
        void IBarInternal.PopDown(bool disposeForm) => _addIn.OnPopDown(disposeForm);

        void IBarInternal.QueryCommandsStatus()
        {
            foreach (C1CommandLink l in _commandLinks)
                l?.Command?.StateQuery();
        }

        void IBarInternal.SetHolderAndMasterForm(C1CommandHolder holder, Form form)
        {
            if (holder != null && Owner == null)
                holder.Commands.Add(this);
            m_masterForm = form;
        }

        void IBarInternal.OnMeasureLink(object sender, MeasureLinkEventArgs e) => MeasureLink?.Invoke(sender, e);
        void IBarInternal.OnDrawLink(object sender, DrawLinkEventArgs e) => DrawLink?.Invoke(sender, e);
        void IBarInternal.OnDrawBar(object sender, DrawBarEventArgs e) => DrawBar?.Invoke(sender, e);
        void IBarInternal.OnLayoutLink(object sender, LayoutLinkEventArgs e) => LayoutLink?.Invoke(sender, e);
        void IBarInternal.OnCurrentLinkChanged(CommandLinkEventArgs e) => CurrentLinkChanged?.Invoke(this, e);

        bool IC1CommandBar.BarLikeMenu => false;
        bool IC1CommandBar.Horizontal => false;
        bool IC1CommandBar.BarIsParked => _addIn.BarIsParked;
        int IC1CommandBar.DefaultItemSize => _addIn.ItemSize;
        CommandBarRenderer IC1CommandBar.Renderer => new CommandBarRenderer();
        StringFormat IC1CommandBar.TextFormat => _addIn.TextFormat;
        StringFormat IC1CommandBar.ShortcutFormat => RightToLeft == RightToLeft.No ? BarAddIn.s_menuShortcutFormat : BarAddIn.s_menuShortcutFormatR;
        int IC1CommandBar.PaddingH => _addIn.PaddingH;
        int IC1CommandBar.PaddingV => _addIn.PaddingV;

        Control IC1StyledControl.Control => _addIn?.MenuPopup;
        Font IC1StyledControl.Font => Font;
        Color IC1StyledControl.ForeColor => ForeColor;
        Color IC1StyledControl.BackColor => BackColor;
        Color IC1StyledControl.BackHiColor => BackHiColor;
        Color IC1StyledControl.ForeHiColor => ForeHiColor;
        VisualStyleDescriptor IC1StyledControl.StyleDescriptor => _styleDescriptor;
        void IC1StyledControl.StyleDescriptorChanged() => _addIn.Invalidate();

        void IC1StyledControl.RecreateStyleDescriptor()
        {
            _commandLinks.SetAllSuppressed(false);
            _styleDescriptor?.Dispose();
            _styleDescriptor = VisualStyleDescriptor.CreateStyleDescriptor(this);
            _styleDescriptor.Reset();
        }

        #endregion
    }

    /// <summary>
    /// The window a menu's links pop up in. It takes the size the menu add-in computes, opens below
    /// (or beside) the link it was opened from, and hands painting and the mouse to the add-in.
    /// </summary>
    [ToolboxItem(false)]
    public class MenuPopup : Form
    {
        private readonly MenuCommandAddIn _addIn;
        private readonly C1CommandLink _openedFrom;

        internal MenuPopup(MenuCommandAddIn addIn, C1CommandLink openedFrom, Point offset)
        {
            _addIn = addIn;
            _openedFrom = openedFrom;
            ItemsOffset = offset;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            ControlBox = false;
            TopMost = true;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_a();
        }

        /// <summary>Where the links start inside the window (room for the border).</summary>
        internal Point ItemsOffset { get; }

        protected override bool ShowWithoutActivation => true;

        /// <summary>Sizes the window for the links and places it at the link it was opened from.</summary>
        internal void m_a()
        {
            IBarInternal parent = _openedFrom?.Bar;
            Control parentControl = (parent as IC1StyledControl)?.Control;
            Rectangle opener = _openedFrom == null ? Rectangle.Empty
                : parentControl != null ? parentControl.RectangleToScreen(_openedFrom.Bounds) : _openedFrom.Bounds;
            bool beside = parent != null && !(parent is IC1CommandBar bar && bar.Horizontal);
            Size size;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                size = _addIn.CalcRequiredSize(g, beside, opener);
            size = new Size(size.Width + ItemsOffset.X * 2, size.Height + ItemsOffset.Y * 2);
            Point location = beside ? new Point(opener.Right, opener.Top) : new Point(opener.Left, opener.Bottom);
            Rectangle screen = Screen.GetWorkingArea(opener.Location);
            if (location.X + size.Width > screen.Right)
                location.X = Math.Max(screen.Left, beside ? opener.Left - size.Width : screen.Right - size.Width);
            if (location.Y + size.Height > screen.Bottom)
                location.Y = Math.Max(screen.Top, beside ? screen.Bottom - size.Height : opener.Top - size.Height);
            Bounds = new Rectangle(location, size);
        }

        /// <summary>Lays the links out again (a link was added or removed while the menu is open).</summary>
        internal void p_RelayoutMenu() => _addIn.RecalcRefresh();

        protected override void OnPaint(PaintEventArgs e)
        {
            _addIn.OnPaint(e);
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            _addIn.OnMouseMove(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _addIn.OnMouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _addIn.OnMouseUp(e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _addIn.OnMouseLeave(e);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            _addIn.OnMouseWheel(e);
            base.OnMouseWheel(e);
        }
    }
}
