// The core of C1DockingTab that none of its partial files holds: constructors, initialization,
// the public page and selection properties, the events its files raise, painting of the tab area
// through the TabPageRenderer, and the mouse handling of tabs and tab-area buttons. Written from
// the partial files, the renderer and the program's forms that set these members.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Command.Docking.Style;
using C1.Win.Command.Localization;
using C1.Win.SuperTooltip;

namespace C1.Win.Command
{
    [ToolboxItem(true)]
    [DefaultEvent("SelectedIndexChanged")]
    public partial class C1DockingTab
    {
        private StringAlignment _alignTabs = StringAlignment.Near;
        private StringAlignment _tabTextAlignment = StringAlignment.Center;
        private bool _hasTabTextAlignment;
        private CloseBoxPositionEnum _closeBox = CloseBoxPositionEnum.Default;
        private bool _canMoveTabs;
        private bool _multiLine;
        private bool _animate = true;
        private bool _tabsShowFocusCues;
        private ButtonLayoutEnum _tabLayout = ButtonLayoutEnum.TextOnRight;
        private Keys _dockPreventModifierKey = Keys.Control;
        private int _updateCount;
        private int _parentLayoutSuspended;

        public C1DockingTab() : this(false)
        {
        }

        /// <summary>A docking tab the control creates itself (floating a page, docking beside another).</summary>
        internal C1DockingTab(bool autoCreated)
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.ContainerControl | ControlStyles.SupportsTransparentBackColor, true);
            _pages = new C1DockingTabPages(this);
            _pages.TabPageAdded += new TabPageEventHandler(OnTabPageAdded);
            _pages.TabPageRemoved += new PageCollectionHandler(OnTabPageRemoved);
            _closedPages = new System.Collections.ArrayList();
            _uistrings = new UIStrings();
            _uistrings.AddInOrder(UIStringsEnum.DockingTabCloseTooltip, Strings.DockingTabCloseTooltip, Strings.DockingTabCloseTooltipHlp);
            _uistrings.AddInOrder(UIStringsEnum.DockingTabPinTooltip, Strings.DockingTabPinTooltip, Strings.DockingTabPinTooltipHlp);
            _uistrings.AddInOrder(UIStringsEnum.DockingTabScrollNextTooltip, Strings.DockingTabScrollNextTooltip, Strings.DockingTabScrollNextTooltipHlp);
            _uistrings.AddInOrder(UIStringsEnum.DockingTabScrollPrevTooltip, Strings.DockingTabScrollPrevTooltip, Strings.DockingTabScrollPrevTooltipHlp);
            _uistrings.AddInOrder(UIStringsEnum.DockingTabListTooltip, Strings.DockingTabListTooltip, Strings.DockingTabListTooltipHlp);
            _style = new DockingTabStyle(this);
            _themeRenderer = new TabPageRenderer(this);
            _styleDescriptor = VisualStyleDescriptor.CreateStyleDescriptor(this);
            _dummy = autoCreated;
            _boldfont = new Font(Font, FontStyle.Bold);
        }

        #region ISupportInitialize

        public void BeginInit()
        {
            _initializing = true;
        }

        /// <summary>Applies what the designer set while initializing: the selection it asked for, and the layout.</summary>
        public void EndInit()
        {
            _initializing = false;
            int active = _initActive;
            _initActive = -1;
            if (active < 0 && _pages.Count > 0)
                active = 0;
            SetSelectedIndexCore(active, true, false, false);
            RelayoutTabs(true);
        }

        #endregion

        #region Pages and selection

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public C1DockingTabPages TabPages => _pages;

        [C1Category("Behavior"), DefaultValue(-1)]
        public int SelectedIndex
        {
            get { return _initializing ? _initActive : _selectedIndex; }
            set { SetSelectedIndexCore(value, false, true, true); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public C1DockingTabPage SelectedTab
        {
            get { return _selectedIndex >= 0 && _selectedIndex < _pages.Count ? _pages[_selectedIndex] : null; }
            set
            {
                int index = value == null ? -1 : _pages.IndexOf(value);
                if (value == null || index >= 0)
                    SelectedIndex = index;
            }
        }

        /// <summary>Closes the page: it leaves the tab (kept among the closed pages when KeepClosedPages is set).</summary>
        public void Close(C1DockingTabPage page)
        {
            if (page == null || !_pages.Contains(page))
                return;
            if (KeepClosedPages)
                AddClosedPage(page);
            // A closed page is no longer shown (it leaves the tab with its window hidden).
            page.Visible = false;
            _pages.Remove(page);
            OnTabPageClosed(new TabPageEventArgs(page));
        }

        internal void ResetFirstVisible()
        {
            _firstVisible = 0;
        }

        public void ScrollToSelectedTab()
        {
            if (_selectedIndex < 0)
                return;
            if (_selectedIndex < _firstVisible)
                _firstVisible = _selectedIndex;
            RelayoutTabs(false);
            while (_selectedIndex > _lastVisible && _firstVisible < _selectedIndex)
            {
                _firstVisible++;
                RelayoutTabs(false);
            }
        }

        public void BeginUpdate()
        {
            _updateCount++;
            _updatingLayout++;
        }

        public void EndUpdate()
        {
            if (_updateCount == 0)
                return;
            _updateCount--;
            _updatingLayout--;
            if (_updateCount == 0)
                RelayoutTabs(true);
        }

        internal void SuspendParentLayout()
        {
            if (_parentLayoutSuspended++ == 0)
                Parent?.SuspendLayout();
        }

        internal void ResumeParentLayout()
        {
            if (_parentLayoutSuspended > 0 && --_parentLayoutSuspended == 0)
                Parent?.ResumeLayout(true);
        }

        internal System.Collections.Generic.Dictionary<Control, Point> SaveChildLocations()
        {
            var locations = new System.Collections.Generic.Dictionary<Control, Point>();
            foreach (C1DockingTabPage page in _pages)
                foreach (Control c in page.Controls)
                    locations[c] = c.Location;
            return locations;
        }

        internal void RestoreChildLocations(System.Collections.Generic.Dictionary<Control, Point> locations)
        {
            foreach (var pair in locations)
                if (!pair.Key.IsDisposed)
                    pair.Key.Location = pair.Value;
        }

        /// <summary>Selects the enabled, visible page whose text has the mnemonic; true when one was found.</summary>
        internal bool SelectTabByMnemonic(char mnemonic)
        {
            for (int i = 0; i < _pages.Count; i++)
            {
                C1DockingTabPage page = _pages[i];
                if (page.TabVisible && page.Enabled && Control.IsMnemonic(mnemonic, page.Text))
                {
                    SelectedIndex = i;
                    return SelectedIndex == i;
                }
            }
            return false;
        }

        /// <summary>Selects the page without the selection events (restoring a layout).</summary>
        internal void SelectPageIndex(int index)
        {
            SetSelectedIndexCore(index, true, false, false);
        }

        /// <summary>The auto-hidden page is slid out.</summary>
        internal bool IsSlideVisible => _slide != null && _slide.IsShowing;

        internal void HideSlideIfVisible()
        {
            if (IsSlideVisible)
                ShowSlidePanel(false, false);
        }

        /// <summary>The docking look of the dock that holds the tab.</summary>
        internal DockingStyle DockingStyle => _masterDock != null ? _masterDock.DockingStyle : DockingStyle.Default;

        /// <summary>More than one row of tabs: MultiLine on a docked tab.</summary>
        internal bool EffectiveMultiRow => _multiLine && _locked;

        internal bool IsMultiRowLayout => EffectiveMultiRow && _rowCount > 1;

        #endregion

        #region Appearance and behaviour properties

        [C1Category("Appearance"), DefaultValue(null)]
        public ImageList ImageList
        {
            get { return _imageList; }
            set
            {
                if (_imageList == value)
                    return;
                if (_imageList != null)
                    _imageList.Disposed -= new EventHandler(OnImageListChanged);
                _imageList = value;
                if (_imageList != null)
                    _imageList.Disposed += new EventHandler(OnImageListChanged);
                RelayoutTabs(false);
            }
        }

        [C1Category("Appearance"), DefaultValue(TabAlignment.Top)]
        public TabAlignment Alignment
        {
            get { return _alignment; }
            set
            {
                if (_alignment == value)
                    return;
                _alignment = value;
                _vert = value == TabAlignment.Left || value == TabAlignment.Right;
                RelayoutTabs(false, true);
            }
        }

        [C1Category("Appearance"), DefaultValue(StringAlignment.Near)]
        public StringAlignment AlignTabs
        {
            get { return _alignTabs; }
            set { _alignTabs = value; RelayoutTabs(false); }
        }

        [C1Category("Appearance")]
        public StringAlignment TabTextAlignment
        {
            get { return _hasTabTextAlignment ? _tabTextAlignment : CurrentStyleDescriptor.Tab.TextAlignment; }
            set { _tabTextAlignment = value; _hasTabTextAlignment = true; Invalidate(); }
        }

        internal bool ShouldSerializeTabTextAlignment() => _hasTabTextAlignment;

        [C1Category("Behavior"), DefaultValue(CloseBoxPositionEnum.Default)]
        public CloseBoxPositionEnum CloseBox
        {
            get { return _closeBox; }
            set
            {
                if (_closeBox == value)
                    return;
                _closeBox = value;
                _pages.SetCloseButtonOnCaption(_canCloseTabs && (_closeBox == CloseBoxPositionEnum.Default || !_locked));
                RelayoutTabs(false);
            }
        }

        [C1Category("Behavior"), DefaultValue(false)]
        public bool CanMoveTabs
        {
            get { return _canMoveTabs; }
            set { _canMoveTabs = value; }
        }

        [C1Category("Behavior"), DefaultValue(false)]
        public bool CanRenameTabs { get; set; }

        [C1Category("Behavior"), DefaultValue(false)]
        public bool HotTrack
        {
            get { return _hotTrack; }
            set { _hotTrack = value; Invalidate(); }
        }

        [C1Category("Layout"), DefaultValue(false)]
        public bool MultiLine
        {
            get { return _multiLine; }
            set
            {
                if (_multiLine == value)
                    return;
                _multiLine = value;
                RelayoutTabs(false);
            }
        }

        [C1Category("Layout"), DefaultValue(TabSizeModeEnum.Normal)]
        public TabSizeModeEnum TabSizeMode
        {
            get { return _sizeMode; }
            set
            {
                if (_sizeMode == value)
                    return;
                _sizeMode = value;
                RelayoutTabs(false);
            }
        }

        [C1Category("Appearance"), DefaultValue(ButtonLookFlags.Text)]
        public ButtonLookFlags TabLook
        {
            get { return _tabLook; }
            set
            {
                if (_tabLook == value)
                    return;
                _tabLook = value;
                RelayoutTabs(false);
            }
        }

        [C1Category("Appearance"), DefaultValue(ButtonLayoutEnum.TextOnRight)]
        public ButtonLayoutEnum TabLayout
        {
            get { return _tabLayout; }
            set
            {
                if (_tabLayout == value)
                    return;
                _tabLayout = value;
                RelayoutTabs(false);
            }
        }

        /// <summary>Docked (true) or auto-hidden (false).</summary>
        [Browsable(false)]
        public bool Locked
        {
            get { return _locked; }
            set { AutoHiding = !value; }
        }

        [C1Category("Behavior"), DefaultValue(Keys.Control)]
        public Keys DockPreventModifierKey
        {
            get { return _dockPreventModifierKey; }
            set { _dockPreventModifierKey = value; }
        }

        [C1Category("Behavior"), DefaultValue(true)]
        public bool Animate
        {
            get { return _animate; }
            set { _animate = value; }
        }

        [C1Category("Appearance"), DefaultValue(false)]
        public bool TabsShowFocusCues
        {
            get { return _tabsShowFocusCues; }
            set { _tabsShowFocusCues = value; Invalidate(); }
        }

        /// <summary>No theme controller product is in this build: a docking tab has no theme host.</summary>
        IThemeFormHost IDockingTabSettings.p_MainForm => null;

        bool DockingTabHost.p_ap => false;

        C1CommandDock DockingTabHost.p_aq => _masterDock;

        C1DockingTab DockingTabHost.DockingTab => this;

        float IAutoHideHost.Scale
        {
            get { return _scaleRatio; }
            set { _scaleRatio = value; }
        }

        #endregion

        #region Events

        public event EventHandler SelectedIndexChanged;
        public event SelectedIndexChangingEventHandler SelectedIndexChanging;
        public event EventHandler SelectedTabChanged;
        public event TabPageEventHandler TabPageClosed;
        public event CancelEventHandler AutoHidingChanging;
        public event EventHandler AutoHidingChanged;
        public event EventHandler FloatingChanged;
        public event EventHandler<AutoCreatedDockingTabEventArgs> AutoCreatedDockingTab;
        public event MeasureTabEventHandler MeasureTab;
        public event EventHandler Refreshed;
        public event EventHandler CanAutoHideChanged;
        public event EventHandler CanCloseTabsChanged;
        public event EventHandler IndentChanged;
        public event EventHandler ItemSizeChanged;
        public event EventHandler RightToLeftLayoutChanged;
        public event EventHandler ShowCaptionChanged;
        public event EventHandler ShowSingleTabChanged;
        public event EventHandler ShowTabListChanged;
        public event EventHandler ShowTabsChanged;

        /// <summary>Raises SelectedIndexChanging; true when a handler cancelled the change.</summary>
        protected virtual bool OnSelectedIndexChanging(SelectedIndexChangingEventArgs e)
        {
            SelectedIndexChanging?.Invoke(this, e);
            return e.Cancel;
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
            if (SelectedTab != _lastSelectedTab)
            {
                _lastSelectedTab = SelectedTab;
                OnSelectedTabChanged(e);
            }
        }

        protected virtual void OnSelectedTabChanged(EventArgs e) => SelectedTabChanged?.Invoke(this, e);

        protected internal virtual void OnTabPageClosed(TabPageEventArgs e) => TabPageClosed?.Invoke(this, e);

        protected virtual void OnAutoHidingChanged(EventArgs e) => AutoHidingChanged?.Invoke(this, e);

        protected virtual void OnFloatingChanged(EventArgs e) => FloatingChanged?.Invoke(this, e);

        protected virtual void OnAutoCreatedDockingTab(AutoCreatedDockingTabEventArgs e) => AutoCreatedDockingTab?.Invoke(this, e);

        protected virtual void OnMeasureTab(MeasureTabEventArgs e) => MeasureTab?.Invoke(this, e);

        protected virtual void OnCanAutoHideChanged(EventArgs e) => CanAutoHideChanged?.Invoke(this, e);

        protected virtual void OnCanCloseTabsChanged(EventArgs e) => CanCloseTabsChanged?.Invoke(this, e);

        protected virtual void OnIndentChanged(EventArgs e) => IndentChanged?.Invoke(this, e);

        protected virtual void OnItemSizeChanged(EventArgs e) => ItemSizeChanged?.Invoke(this, e);

        protected virtual void OnRightToLeftLayoutChanged(EventArgs e) => RightToLeftLayoutChanged?.Invoke(this, e);

        protected virtual void OnShowCaptionChanged(EventArgs e) => ShowCaptionChanged?.Invoke(this, e);

        protected virtual void OnShowSingleTabChanged(EventArgs e) => ShowSingleTabChanged?.Invoke(this, e);

        protected virtual void OnShowTabListChanged(EventArgs e) => ShowTabListChanged?.Invoke(this, e);

        protected virtual void OnShowTabsChanged(EventArgs e) => ShowTabsChanged?.Invoke(this, e);

        #endregion

        #region Layout, painting and mouse

        /// <summary>A new parent decides whether the tab docks (in a command dock) or floats.</summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            UpdateParentState();
            // The panel an auto-hidden page slides out in, made when the tab first docks (it lays
            // itself out along its dock; Dispose detaches the handler again).
            if (_docking && _slide == null)
            {
                _slide = new AutoHidePanel(this);
                _slide.SizeChanged += new EventHandler(OnSlideSizeChanged);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!_initializing)
                RelayoutTabs(false);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _boldfont = new Font(Font, FontStyle.Bold);
            RelayoutTabs(false);
        }

        /// <summary>The tab area (background, tabs, scroll, list and close buttons) and the frame, drawn by the renderer.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_pages == null || Renderer == null)
                return;
            Graphics g = e.Graphics;
            if (ShowTabs && !_tabsArea.IsEmpty)
            {
                Renderer.FillTabArea(this, g, ClientRectangle, _tabsArea);
                for (int i = 0; i < _pages.Count; i++)
                {
                    C1DockingTabPage page = _pages[i];
                    if (!page.TabVisible || page.TabRectangle.IsEmpty)
                        continue;
                    if (_locked && (i < _firstVisible || i > _lastVisible))
                        continue;
                    if (_locked)
                        Renderer.DrawTabItem(this, g, page, i, _selectedIndex);
                    else
                        Renderer.DrawTabPage(this, g, page, i, _selectedIndex, true);
                }
                if (_scrollActive && !_leftArrowRect.IsEmpty)
                    Renderer.DrawPageButtons(this, g, _leftArrowRect, _rightArrowRect, _hotLeftArrow, _hotRightArrow, _vert);
                if (!_listRect.IsEmpty)
                    Renderer.DrawListButton(this, g, _listRect, _hotList);
                if (!_closeRect.IsEmpty)
                    Renderer.DrawCloseButton(this, g, _closeRect, _hotClose);
            }
            if (_locked)
                Renderer.DrawTabFrame(this, g, _frameRect, Dock);
        }

        private int HitTab(Point pt)
        {
            for (int i = 0; i < _pages.Count; i++)
            {
                C1DockingTabPage page = _pages[i];
                if (page.TabVisible && page.TabRectangle.Contains(pt) && (!_locked || i >= _firstVisible && i <= _lastVisible))
                    return i;
            }
            return -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            _mouseIsDown = true;
            _mouseWasDown = true;
            SetLastMousePosition(e.Location);
            if (_closeRect.Contains(e.Location) || _listRect.Contains(e.Location))
            {
                _elementPressed = true;
                Invalidate();
                return;
            }
            if (_leftArrowRect.Contains(e.Location))
            {
                ScrollLeft();
                return;
            }
            if (_rightArrowRect.Contains(e.Location))
            {
                ScrollRight();
                return;
            }
            int hit = HitTab(e.Location);
            if (hit >= 0 && !_pages[hit].CloseTabHot)
            {
                SelectedIndex = hit;
                if (_tabsCanFocus && SelectedTab != null)
                    FocusSelectedTab(true);
                _pages[hit].RaiseTabClick();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bool wasDown = _mouseWasDown;
            _mouseIsDown = false;
            _elementPressed = false;
            if (wasDown && _closeRect.Contains(e.Location) && SelectedTab != null)
                SelectedTab.CloseTab();
            else if (wasDown)
                ActivateHoveredPage();
            _mouseWasDown = false;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SetLastMousePosition(e.Location);
            int hot = HitTab(e.Location);
            if (hot != _hotPageIdx)
            {
                _hotPageIdx = hot;
                _hotPage = hot >= 0 ? _pages[hot] : null;
                InvalidateTabsArea();
            }
            UpdateHotTracking(e.X, e.Y);
            UpdatePageHover(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hotPageIdx = -1;
            _hotPage = null;
            _hotClose = _hotList = _hotLeftArrow = _hotRightArrow = false;
            UpdatePageHover(Point.Empty);
            Invalidate();
        }

        #endregion
    }

    public delegate void SelectedIndexChangingEventHandler(object sender, SelectedIndexChangingEventArgs e);

    public delegate void MeasureTabEventHandler(object sender, MeasureTabEventArgs e);

    /// <summary>A docking tab created by another one (its creator) when a page was docked beside it.</summary>
    public class AutoCreatedDockingTabEventArgs : EventArgs
    {
        public AutoCreatedDockingTabEventArgs(C1DockingTab dockingTab)
        {
            DockingTab = dockingTab;
        }

        public C1DockingTab DockingTab { get; }
    }
}
