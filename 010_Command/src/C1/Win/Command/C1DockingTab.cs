/*
 * Holds the internal state accessors, layout refresh, disposal and public appearance and behavior
 * properties of a tab control whose pages are either pinned (`_locked`) or auto-hiding. Most
 * property setters follow one pattern: compare with the stored value, store it, and call
 * `RelayoutTabs(false)`. `RelayoutTabs` may re-pick the selected index, then updates layout,
 * invalidates and raises `Refreshed`. Many members branch on `_locked`, and `AutoHiding` is simply
 * its negation. `Dispose` sets `_disposing` first so that `RelayoutTabs` stops working during
 * teardown, then unhooks page-collection events and releases the slide host, tab-list menu, style
 * descriptor and scroll timer.
 */
#region Using directives
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using C1.Win.Themes.Shared;
using C1.Win.Command.Localization;
using C1.Win.Command.Docking.Drawing;
using C1.Win.Command.Docking.Events;
using C1.Win.Command.Docking;
using C1.Win.Command.Docking.Style;
using System.ComponentModel.Design.Serialization;
using C1.Win.SuperTooltip;
#endregion
namespace C1.Win.Command
{
    /// <summary>
    /// Represents a tab control that provides overlaying pages accessible via tabs.
    /// </summary>
    public partial class C1DockingTab : Control, ISupportInitialize, IC1StyledControl, DockingTabHost, ISelectedTabListener, IDockingTab, ITabScrollButtons, IFontOwner, DockingHostPanel, ISupportSuperTooltip, IC1ThemeControl, IDockingTabSettings
    {
        /// <summary>
        /// Static, so reading or writing it affects every C1DockingTab in the process through the
        /// shared `suppressTimerFlag`, not just this instance.
        /// </summary>
        internal static bool TimerFlag
        {
            get { return suppressTimerFlag; }
            set { suppressTimerFlag = value; }
        }
        #region Vars
        internal bool IsSlideParenting
        {
            get { return _slideParenting; }
        }

        internal bool IsDesignMode
        {
            get { return base.DesignMode; }
        }

        internal bool IsInitializing
        {
            get { return _initializing; }
        }

        internal bool IsDisposing
        {
            get { return _disposing; }
        }

        internal AutoHidePanel SlideHost
        {
            get { return _slide; }
        }

        internal Font BoldFont
        {
            get { return _boldfont; }
        }

        internal bool DragAllPages
        {
            get { return _dragAll; }
            set { _dragAll = value; }
        }
        internal C1CommandDock MasterDock
        {
            get { return _masterDock; }
            set { _masterDock = value; }
        }
        internal Rectangle ActiveSlideButtonBounds
        {
            get { return _activeSlideButton; }
        }

        internal Rectangle TabsAreaBounds
        {
            get { return _tabsArea; }
        }

        internal bool IsDocking
        {
            get { return _docking; }
        }

        /// <summary>
        /// Derived by negating `_vert`, so there is no separate horizontal flag to keep in sync.
        /// </summary>
        internal bool IsHorizontal
        {
            get { return !_vert; }
        }

        internal int SlideSize
        {
            get { return _slideSize; }
            set { _slideSize = value; }
        }

        internal bool IsLocked
        {
            get { return _locked; }
        }

        #region Dummy
        internal bool DisposeOnClose
        {
            get { return _dummy; }
            set { _dummy = value; }
        }

        #endregion Dummy

        #region RestoredXml
        /// <summary>
        /// Clearing this flag has a side effect: every page loses `AllowTabInteraction`. Setting it
        /// to true leaves the pages unchanged.
        /// </summary>
        internal bool IsRestoredFromXml
        {
            get { return _restoredXml; }
            set
            {
                _restoredXml = value;
                if (!value)
                {
                    ResetPageLocks();
                }
            }
        }
        /// <summary>
        /// Walks the whole page collection and sets `AllowTabInteraction` to false on each page; an
        /// empty collection makes this a no-op.
        /// </summary>
        private void ResetPageLocks()
        {
            foreach (C1DockingTabPage p in _pages)
            {
                p.AllowTabInteraction = false;
            }
        }
        #endregion RestoredXml

        #region OwnerTabControl
        /// <summary>
        /// Follows the `CreatorDockingTab` chain up to the control that has no creator. For
        /// example, if A created B and B created C, then `C.RootTabControl` returns A, and a
        /// control that was never created by another returns itself.
        /// </summary>
        internal C1DockingTab RootTabControl
        {
            get
            {
                C1DockingTab c1DockingTab = this;

                while (c1DockingTab.CreatorDockingTab != null)
                {
                    c1DockingTab = c1DockingTab.CreatorDockingTab;
                }
                return c1DockingTab;
            }
        }
        #endregion OwnerTabControl

        #region Scrolling
        internal ContextMenuHolder TabPageListHolder
        {
            get { return _tabPageList; }
        }

        #endregion Scrolling

        #region RightToLeft
        /// <summary>
        /// Both conditions must hold: `RightToLeft` must be exactly Yes (Inherit does not count),
        /// and the control's own `RightToLeftLayout` must be set.
        /// </summary>
        internal bool IsRightToLeftLayout
        {
            get { return RightToLeft == RightToLeft.Yes && RightToLeftLayout; }
        }
        #endregion RightToLeft

        #region TabLayout, TabLook
        /// <summary>
        /// Mirrors the text placement under right-to-left layout, so `TextOnLeft` becomes
        /// `TextOnRight` and the reverse. Every other layout value is returned unchanged.
        /// </summary>
        internal ButtonLayoutEnum EffectiveTabLayout
        {
            get
            {
                if (TabLayout == ButtonLayoutEnum.TextOnLeft && IsRightToLeftLayout)
                {
                    return ButtonLayoutEnum.TextOnRight;
                }
                if (TabLayout == ButtonLayoutEnum.TextOnRight && IsRightToLeftLayout)
                {
                    return ButtonLayoutEnum.TextOnLeft;
                }
                return TabLayout;
            }
        }

        #endregion TabLayout, TabLook

        #region Drawing
        internal TabPageRenderer Renderer
        {
            get
            {
                return _themeRenderer;
            }
        }
        #endregion Drawing

        #region MouseTracking
        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, this is two alternatives. In pinned mode the
        /// tracked `_hotPageIdx` is compared; in auto-hide mode the active slide button index is
        /// compared. A negative index in either mode means no page is hot.
        /// </summary>
        internal bool IsPageHot(C1DockingTabPage a)
        {
            return _locked && _hotPageIdx >= 0 && a == this.TabPages[_hotPageIdx] || !_locked && _activeSlideButtonIdx >= 0 && TabPages[_activeSlideButtonIdx] == a;
        }

        /// <summary>
        /// A page counts as pressed only while it is also hot, so moving the mouse off a pressed
        /// tab drops the pressed look even if the button is still held.
        /// </summary>
        internal bool IsPagePressed(C1DockingTabPage a)
        {
            return IsPageHot(a) && _elementPressed;
        }

        internal bool IsMouseDown
        {
            get { return _mouseIsDown; }
        }

        /// <summary>
        /// Passing `Point.Empty` clears every close-button hot flag. Note that a real position of
        /// (0,0) is also empty and clears them too. Pages without a close button on their tab are
        /// always forced to not-hot.
        /// </summary>
        internal void UpdatePageHover(System.Drawing.Point a)
        {
            for (int i = 0; i < _pages.Count; i++)
            {
                if (_pages[i].ShowCloseButtonOnTab)
                {
                    _pages[i].CloseTabHot = !a.IsEmpty && _pages[i].TabCloseArea.Contains(a);
                }
                else
                {
                    _pages[i].CloseTabHot = false;
                }
            }
        }
        /// <summary>
        /// Closes only the first page whose close button is hot. It resets `_mouseWasDown` so the
        /// mouse-up that follows is not treated as a further click.
        /// </summary>
        private void ActivateHoveredPage()
        {
            for (int i = 0; i < _pages.Count; i++)
            {
                if (_pages[i].CloseTabHot)
                {
                    _pages[i].CloseTab();
                    _mouseWasDown = false;
                    return;
                }
            }
        }
        #endregion MouseTracking

        /// <summary>
        /// Uses a manual index because `Close` may remove the page from `_pages`. If the page is
        /// still at index i after `Close`, the index advances; if it was removed, the next page has
        /// shifted into slot i and is checked next. Example: [A allowed, B not, C] with the layout
        /// included keeps A, closes B, then examines C at index 1.
        /// </summary>
        internal void CloseUnlockedPages()
        {
            int i = 0;
            while (i < _pages.Count)
            {
                // `IsLayoutIncluded(this)` does not depend on the page, so when it is false every
                // page is passed to `Close` regardless of `AllowTabInteraction`.
                if (_pages[i].AllowTabInteraction && IsLayoutIncluded(this))
                {
                    i++;
                }
                else
                {
                    C1DockingTabPage page = _pages[i];
                    Close(page);
                    if (_pages.IndexOf(page) == i)
                    {
                        i++;
                    }
                }
            }
        }
        #endregion Vars

        #region Base class ovverides
        /// <summary>
        /// Size to use when creating a new instance of C1DockingTab. Used by visual designers (e.g. Visual Studio .NET Windows Forms  designer).
        /// </summary>
        protected override Size DefaultSize
        {
            // The initial size a designer gives a newly dropped control: 300 by 200 pixels.
            get { return new Size(300, 200); }
        }

        /// <summary>
        /// Gets the bounds within which the tab control displays its pages.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                // Starts from the cached frame rectangle and shrinks it on every side by the outer
                // corner width. For example, a 300x200 frame with Outer = 2 becomes 296x196 offset
                // by 2.
                Rectangle rc = _frameRect;
                int frameW = this.CurrentStyleDescriptor.Corners.Outer;
                if (frameW > 0)
                {
                    int size = -frameW;
                    rc.Inflate(size, size);
                }
                // In auto-hide mode no page area is reserved inside the control, so an empty
                // rectangle is returned; in pinned mode the renderer removes the tab area from the
                // inset frame.
                if (!_locked)
                {
                    rc = Rectangle.Empty;
                }
                else
                {
                    rc = this.Renderer.GetTabBounds(this, rc);
                }
                return rc;
            }
        }

		/// <summary>
		/// Gets the minimum size of auto-hiding docking tab.
		/// </summary>
		public override Size MinimumSize
		{
			get 
			{
				// While auto-hiding, the stored minimum is ignored in favor of the default. The
				// setter still stores the value, so it takes effect again once the control is
				// pinned.
				if (!_locked) return DefaultMinimumSize;
				return base.MinimumSize;
			}
			set
			{
				base.MinimumSize = value;
			}
		}
		
		/// <summary>
		/// Gets the maximum size of auto-hiding docking tab.
		/// </summary>
		public override Size MaximumSize
		{
			get 
			{
				// Same rule as `MinimumSize`: the stored maximum applies only while the tabs are
				// pinned.
				if (!_locked) return DefaultMaximumSize;
				return base.MaximumSize;
			}
			set
			{
				base.MaximumSize = value;
			}
		}
		
		/// <summary>
		/// Refreshes the control and invalidates layout.
		/// </summary>
		public override void Refresh()
		{
            // Does not call `base.Refresh`. Instead it rechecks the selection and relays out the
            // tabs; the repaint comes from the `Invalidate` inside `RelayoutTabs`, not from an
            // immediate update.
            RelayoutTabs(true);
		}

        /// <summary>
        /// Finds a visible tab near `index` and writes it back. Traces: if the tab at `index` is
        /// visible, it is kept; visible [T,F,F,T] with index 2 gives 3; visible [T,T,F,F,T] with
        /// index 2 gives 1 (the last visible before it); visible [F,F,F,F,T] with index 1 gives 4.
        /// Returns false when nothing was found, as with an empty collection.
        /// </summary>
        private bool FindLastVisibleTab(ref int index)
        {
            int found = -1;
            for (int i = 0; i < _pages.Count; i++)
            {
                if (_pages[i].TabVisible)
                {
                    found = i;
                }
                // Stops as soon as a visible tab at or beyond `index` is found, or as soon as the
                // scan is past `index` while some earlier visible tab is already known.
                if (found >= index || found > -1 && i > index)
                {
                    break;
                }
            }
            index = found;
            return found != -1;
        }

        /// <summary>
        /// This is the common refresh path for property changes. `checkSelection` first moves the
        /// selection onto a visible tab, and `layoutSelectedTab` also re-lays out the selected
        /// page's children. Nothing happens while a layout update is in progress or during
        /// disposal.
        /// </summary>
        internal void RelayoutTabs(bool checkSelection, bool layoutSelectedTab = false)
        {
            if (_updatingLayout > 0 || _disposing)
            {
                return;
            }
            int index = _selectedIndex;
            if (checkSelection && FindLastVisibleTab(ref index))
            {
                // Raising the counter around the selection change makes any nested `RelayoutTabs`
                // call that the change triggers return immediately, so layout is done once, below.
                _updatingLayout++;
                SetSelectedIndexCore(index, true, false, true, true);
                _updatingLayout--;
            }
            // Tab geometry is recomputed before `PerformLayout`, so child layout and the repaint
            // see the new bounds.
            UpdateLayout();
            this.PerformLayout();
            this.Invalidate();
            if (layoutSelectedTab && SelectedTab != null)
            {
                SelectedTab.PerformLayout();
            }
            // `Refreshed` is raised last, after layout and invalidation, so handlers observe the
            // updated state.
            if (Refreshed != null)
            {
                Refreshed(this, EventArgs.Empty);
            }
        }
        #endregion Base class ovverides

        #region Constructor/destructor
        #region Override
        /// <summary>
        /// Passes the cancellable arguments to `AutoHidingChanging` subscribers. Handlers may set
        /// `Cancel` on the same object the caller passed in.
        /// </summary>
        protected virtual void OnAutoHidingChanging(System.ComponentModel.CancelEventArgs e)
        {
            if (this.AutoHidingChanging != null)
            {
                this.AutoHidingChanging(this, e);
            }
        }
		
		/// <summary>
		/// Creates a new accessibility object for an instance of C1DockingTab.
		/// </summary>
		/// <returns>The new accessibility object for the C1DockingTab.</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new TabAccessibleObject(this);
		}
		
        
		/// <summary>
		/// Returns a control collection tied to this tab control, so adding or removing children
		/// goes through `DockingTabControlCollection` rather than the default collection.
		/// </summary>
		protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance()
		{
			return new C1DockingTab.DockingTabControlCollection(this);
		}
		
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="C1.Win.Command.C1DockingTab"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// `s_timerOwner` is static, so it is cleared only if it points at this instance;
				// this stops the shared field from holding a disposed control.
				if (s_timerOwner == (C1DockingTab)this)
					s_timerOwner = null;
				// Set before any teardown so that `RelayoutTabs` and other guarded paths stop
				// working while parts are being released.
				_disposing = true;
				if (_pages != null)
				{
					// Unsubscribing with new delegate instances works because delegate equality
					// compares the target and the method.
					_pages.TabPageAdded -= new TabPageEventHandler(OnTabPageAdded);
					_pages.TabPageRemoved -= new PageCollectionHandler(OnTabPageRemoved);
				}

				if (_closedPages!=null)
				{
					_closedPages.Clear();
				}

				if (_imageList != null)
					_imageList.Disposed -= new EventHandler(OnImageListChanged);

				if (_tabPageList != null)
				{
					// The tab list menu is closed before it is disposed, and the field is nulled
					// so later code sees no menu.
					_tabPageList.CloseMenu(); ((IDisposable)_tabPageList).Dispose(); _tabPageList = null;
				}

				if (_slide != null)
				{
					// The size handler is removed before disposing the slide host, so its disposal
					// cannot call back into this control.
					_slide.SizeChanged -= new EventHandler(OnSlideSizeChanged);
					_slide.Dispose();
					_slide = null;
				}
				if (_styleDescriptor != null)
					_styleDescriptor.Dispose();
				_styleDescriptor = null;

				this.DisposeScrollTimer();

                this.PaintHelper?.Dispose();
			}
			base.Dispose(disposing);
		}

        internal bool IsVisibleState
        {
            get
            {
                // Reads a state flag through the non-public `Control.GetState`, passing the value
                // 2. If reflection cannot find the method, it falls back to `base.Visible`. The
                // lookup is repeated on every read.
                MethodInfo getState = typeof(Control).GetMethod("GetState", BindingFlags.Instance | BindingFlags.NonPublic);
                if (getState == null)
                    return base.Visible;
                return (bool)getState.Invoke(this, new object[] { 2 });
            }
        }
		
        protected override void OnVisibleChanged(EventArgs e)
        {
            // When the control becomes visible, only the selected page is shown. When it becomes
            // hidden outside a page-close update, the `_invisibleOnTabPageClose` marker is
            // cleared. The base method runs last, so `VisibleChanged` subscribers see the pages
            // already adjusted.
            bool visible = IsVisibleState;
            if (visible)
                this.ShowOnlyPage(SelectedTab);
            if (!visible && !_invisibleOnTabPageCloseUpdating)
                _invisibleOnTabPageClose = false;

            base.OnVisibleChanged(e);
        }
        #endregion Override
        #endregion Constructor/destructor

        #region Public interface
        #region Properties

        /// <summary>
        /// Gets or sets the maximum number of tab rows for multi-line docking tab control.
        /// </summary>
        [C1Description("C1DockingTab.MaxTabRows", "The maximum number of tab rows for multi-line docking tab control.")]
        [C1Category("Appearance")]
        [DefaultValue(0)]
        public int MaxRowCount
        {
            get 
            { 
                return _maxRowCount; 
            }
            set
            {
                // A change also resets `_firstVisible` to 0, so the tab scroll position restarts
                // from the first tab under the new row limit.
                if (_maxRowCount != value)
                {
                    _maxRowCount = value;
                    _firstVisible = 0;
                    RelayoutTabs(false);
                }
            }
        }

        /// <summary>
        /// Gets the text of the currently selected tab (runtime-only).
        /// </summary>
        [C1Description("C1DockingTab.Text", "Gets the text of the currently selected tab (runtime-only).")]
        [C1Category("Appearance")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // (nothing here)
            }
        }

        /// <summary>
        /// Gets the number of pages in the control.
        /// </summary>
        [C1Description("C1DockingTab.TabCount", "Gets the number of pages in the control.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TabCount
        {
            // Counts every page in the collection, including tabs that are not visible.
            get { return _pages.Count; }
        }

        /// <summary>
        /// Gets the number of tab rows (runtime-only).
        /// </summary>
        [C1Description("C1DockingTab.RowCount", "Gets the number of tab rows (runtime-only).")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RowCount
        {
            get
            {
                return _rowCount;
            }
        }

        /// <summary>
        /// Gets or sets the indentation of the first tab from the side of the control.
        /// </summary>
        [C1Description("C1DockingTab.Indent", "Gets or sets the indentation of the first tab from the side of the control.")]
        [C1Category("Appearance")]
        [DefaultValue(5)]
        public int Indent
        {
            get { return _indent; }
            set
            {
                // Throws only when the value actually changes. The allowed range is 0 to Width/4
                // using integer division: a 300-pixel-wide control accepts 0 to 75, and one
                // narrower than 4 pixels accepts only 0.
                if (_indent != value)
                {
                    if (value < 0 || value > Width / 4)
                        throw new ArgumentOutOfRangeException("value");
                    _indent = value;
                    OnIndentChanged(EventArgs.Empty);
                    RelayoutTabs(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the size of the tabs (if empty, the size is calculated automatically based on content).
        /// </summary>
        [C1Description("C1DockingTab.ItemSize", "Gets or sets the size of the tabs (if empty, the size is calculated automatically based on content).")]
        [C1Category("Appearance")]
        public Size ItemSize
        {
            get { return _itemSize; }
            set
            {
                // Range checks are skipped during `ISupportInitialize` initialization, since the
                // control size may not be final yet. Afterwards, each dimension must lie between 0
                // and the control's current size.
                if (!this.IsInitializing)
                {
                    if (value.Height < 0 || value.Width < 0
                        || value.Height > Height || value.Width > Width)
                        throw new ArgumentOutOfRangeException("value");
                }
                if (_itemSize.Height != value.Height || _itemSize.Width != value.Width)
                {
                    _itemSize = value;
                    OnItemSizeChanged(EventArgs.Empty);
                    RelayoutTabs(false);
                }
            }
        }
        /// <exclude/>
        protected bool ShouldSerializeItemSize()
        {
            // An empty size means tabs are sized from their content, so only an explicit size is
            // written by the designer.
            return !_itemSize.IsEmpty;
        }
        /// <exclude/>
        protected void ResetItemSize()
        {
            // Restores automatic tab sizing and relays out, raising the change event even if the
            // size was already empty.
            _itemSize = Size.Empty;
            OnItemSizeChanged(EventArgs.Empty);
            RelayoutTabs(false);
        }

        /// <summary>
        /// Gets the value indicating whether tabs scrolling arrows are currently shown (runtime-only).
        /// </summary>
        [C1Description("C1DockingTab.ScrollActive", "Gets the value indicating whether tabs scrolling arrows are currently shown (runtime-only).")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ScrollActive
        {
            get
            {
                return _scrollActive;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the pages of the tab control are in auto-hiding mode.
        /// </summary>
        [C1Description("C1DockingTab.AutoHiding", "Gets or sets the value indicating whether the pages of the tab control are in auto-hiding mode.")]
        [C1Category("Behavior")]
        [DefaultValue(false)]
        public bool AutoHiding
        {
            // Auto-hiding is stored inverted as `_locked`, so true here means not locked.
            get { return !_locked; }
            set
            {
                // During initialization the request is only remembered in `_initAutoHiding` and
                // nothing is toggled.
                if (_initializing)
                {
                    _initAutoHiding = value;
                    return;
                }
                // Because `AutoHiding` is the negation of `_locked`, `value == _locked` means the
                // request differs from the current mode. The mode toggles only if the control is
                // docking, has at least one page, and `CanAutoHide` is on; otherwise the request
                // is silently ignored.
                if (value == _locked && _docking && TabCount > 0 && _canAutoHide)
                    ToggleAutoHide();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a tab will be shown when there is only one page in the control.
        /// </summary>
        [C1Description("C1DockingTab.ShowSingleTab", "Gets or sets a value indicating whether a tab will be shown when there is only one page in the control.")]
        [C1Category("Behavior")]
        [DefaultValue(true)]
        public bool ShowSingleTab
        {
            get
            {
                return _showSingleTab;
            }
            set
            {
                if (_showSingleTab != value)
                {
                    _showSingleTab = value;
                    // Uses `Refresh`, which calls `RelayoutTabs(true)`, so unlike most setters the
                    // selection is also rechecked.
                    this.Refresh();
                    OnShowSingleTabChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether individual tab pages can be closed by the end user. If CanCloseTabs is true, a close icon appears either in the caption area (if ShowCaption is true), or in the tabs area otherwise.
        /// </summary>
        [C1Description("C1DockingTab.CanCloseTabs", "Gets or sets a value indicating whether individual tab pages can be closed by the end user. If CanCloseTabs is true, a close icon appears either in the caption area (if ShowCaption is true), or in the tabs area otherwise.")]
        [C1Category("Behavior")]
        [DefaultValue(false)]
        public bool CanCloseTabs
        {
            get
            {
                return _canCloseTabs;
            }
            set
            {
                if (_canCloseTabs != value)
                {
                    _canCloseTabs = value;
                    // Close buttons appear on tabs only when `CanCloseTabs` is on and either
                    // `CloseBox` is Tab or the control is auto-hiding. For example, pinned with a
                    // non-Tab `CloseBox` gives no tab close buttons.
                    _pages.SetShowCloseButtonOnTab(_canCloseTabs && (CloseBox == CloseBoxPositionEnum.Tab || !_locked));
                    this.RelayoutTabs(false);
                    OnCanCloseTabsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a tab page closed by the end user should be kept in an internal array (used when a previously saved tabs layout is restored). The default is true.
        /// </summary>
        [C1Description("C1DockingTab.KeepClosedPages", "Gets or sets a value indicating whether a tab page closed by the end user should be kept in an internal array (used when a previously saved tabs layout is restored). The default is true.")]
        [C1Category("Behavior")]
        [DefaultValue(true)]
        public bool KeepClosedPages
        {
            // This is a plain auto-property, so changing it raises no event and causes no
            // relayout.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether caption is shown on the pages.
        /// </summary>
        [C1Description("C1DockingTab.ShowCaption", "Gets or sets a value indicating whether caption is shown on the pages.")]
        [C1Category("Behavior")]
        [DefaultValue(false)]
        public bool ShowCaption
        {
            get
            {
                return _showCaption;
            }
            set
            {
                if (_showCaption != value)
                {
                    _showCaption = value;
                    // The caption setting is pushed to every page before the relayout, so tab
                    // geometry is computed with the new caption state.
                    _pages.SetShowCaption(_showCaption);
                    RelayoutTabs(false);
                    OnShowCaptionChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the pages can auto-hide (if both CanAutoHide and ShowCaption are true, a pin icon appears in the caption area).
        /// </summary>
        [C1Description("C1DockingTab.CanAutoHide", "Gets or sets a value indicating whether the pages can auto-hide (if both CanAutoHide and ShowCaption are true, a pin icon appears in the caption area).")]
        [C1Category("Behavior")]
        [DefaultValue(false)]
        public bool CanAutoHide
        {
            get
            {
                return _canAutoHide;
            }
            set
            {
                if (_canAutoHide != value)
                {
                    // When auto-hide is turned off while the control is auto-hiding, a showing
                    // slide is closed by clearing the selection, and the layout is applied before
                    // the flag changes.
                    if (!_locked && !value)
                    {
                        if (_slide.IsShowing)
                            ClearSelection(false, true);
                        ApplyLayout();
                    }
                    _canAutoHide = value;
                    // Pin buttons appear only when the control is docking and can auto-hide; the
                    // pinned or auto-hide glyph follows `_locked`.
                    if (_canAutoHide && _docking)
                        _pages.SetPinButtonMode((_locked ? C1DockingTabPage.PinButtonMode.Pinned : C1DockingTabPage.PinButtonMode.AutoHide));
                    else
                        _pages.SetPinButtonMode(C1DockingTabPage.PinButtonMode.None);
                    this.RelayoutTabs(false);
                    OnCanAutoHideChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of automatic splitters drawn between pages of the control when page docking is enabled.
        /// </summary>
        [C1Description("C1DockingTab.SplitterWidth", "Gets or sets the width of automatic splitters drawn between pages of the control when page docking is enabled.")]
        [C1Category("Appearance")]
        [DefaultValue(3)]
        public int SplitterWidth
        {
            get
            {
                return _splitterWidth;
            }
            set
            {
                // Invalid values are silently ignored rather than thrown. A value must be at least
                // 1 and strictly less than Width/4, so a 300-pixel-wide control accepts 1 to 74.
                if (_splitterWidth != value && value > 0 && value < Width / 4)
                {
                    _splitterWidth = value;
                    RelayoutTabs(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the direction of the text drawn on the tabs.
        /// </summary>
        [C1Description("C1DockingTab.TextDirection", "Gets or sets the direction of the text drawn on the tabs.")]
        [C1Category("Appearance")]
        [DefaultValue(TabTextDirectionEnum.Default)]
        public TabTextDirectionEnum TextDirection
        {
            get { return _textDirection; }
            set
            {
                if (_textDirection != value)
                {
                    _textDirection = value;
                    RelayoutTabs(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the docking of the control in the parent container. Can be specified only for controls not parented in a C1CommandDock.
        /// </summary>
        [C1Description("C1DockingTab.Dock", "Gets or sets the docking of the control in the parent container. Can be specified only for controls not parented in a C1CommandDock.")]
        [DefaultValue(DockStyle.None)]
        public new DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                // Setting the current value is always a no-op. While the control is docking, any
                // style other than None throws, and None itself is still accepted.
                if (this.Dock != value)
                {
                    if (_docking && value != DockStyle.None)
                        throw new ArgumentException(Strings.DockingTabDock);
                    base.Dock = value;
                }
            }
        }

        /// <summary>
        /// Indicates the border style for the DockingTab.
        /// </summary>
        [C1Description("C1DockingTab.BorderStyle", "Indicates the border style for the DockingTab.")]
        [C1Category("Appearance")]
        [System.ComponentModel.DefaultValue(BorderStyle.FixedSingle)]
        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                if (_borderStyle != value)
                {
                    _borderStyle = value;
                    RelayoutTabs(false);
                }
            }
        }

        /// <summary>
        /// Indicates the tab shape.
        /// </summary>
        [C1Description("C1DockingTab.TabShape", "Indicates the tab shape.")]
        [C1Category("Appearance")]
        [DefaultValue(TabShape.Rectangle)]
        [RefreshProperties(RefreshProperties.All)]
        public TabShape TabShape
        {
            get { return _tabShape; }
            set
            {
                if (_tabShape != value)
                {
                    _tabShape = value;
                    // Choosing Rounded while the tab corner radius is 0 sets the radius to 4 so
                    // the rounding is visible. `RefreshProperties.All` makes the designer
                    // redisplay that dependent change.
                    if (_tabShape == TabShape.Rounded && _style.Corners.Tab == 0)
                        _style.Corners.Tab = 4;
                    RelayoutTabs(false);
                }
            }
        }
        /// <summary>
        /// The default shape depends on the tab corner radius: with a nonzero radius the default is
        /// Rounded, with 0 it is Rectangle. Only a shape different from that default is serialized.
        /// </summary>
        internal bool ShouldSerializeTabShape()
        {
            if (_style.Corners.Tab != 0)
                return _tabShape != TabShape.Rounded;
            else
                return (_tabShape != TabShape.Rectangle);
        }
        /// <summary>
        /// Restores the same corner-dependent default used by `ShouldSerializeTabShape`, and relays
        /// out only if the shape actually changes.
        /// </summary>
        internal void ResetTabShape()
        {
            if (_style.Corners.Tab != 0)
            {
                if (_tabShape != TabShape.Rounded)
                {
                    _tabShape = TabShape.Rounded;
                    RelayoutTabs(false);
                }
            }
            else if (_tabShape != TabShape.Rectangle)
            {
                _tabShape = TabShape.Rectangle;
                RelayoutTabs(false);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tabs can receive focus on mouse click.
        /// </summary>
        [C1Description("C1DockingTab.TabsCanFocus", "Gets or sets a value indicating whether tabs can receive focus on mouse click.")]
        [C1Category("Behavior")]
        [DefaultValue(true)]
        public bool TabsCanFocus
        {
            get
            {
                return _tabsCanFocus;
            }
            set
            {
                if (_tabsCanFocus != value)
                {
                    _tabsCanFocus = value;
                    // If focus is disabled while the control itself holds focus, focus is passed
                    // to the selected tab.
                    if (!_tabsCanFocus && this.Focused)
                        FocusSelectedTab(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control handles Ctrl-Tab and Ctrl-Shift-Tab keys.
        /// </summary>
        [C1Description("C1DockingTab.AcceptsCtrlTab", "Gets or sets a value indicating whether the control handles Ctrl-Tab and Ctrl-Shift-Tab keys.")]
        [C1Category("Behavior")]
        [DefaultValue(true)]
        public bool AcceptsCtrlTab
        {
            get
            {
                return _acceptsCtrlTab;
            }
            set
            {
                _acceptsCtrlTab = value;
            }
        }

        /// <summary>
        /// Gets the C1DockingTab which automatically created this instance in response to user actions.
        /// </summary>
        [C1Description("C1DockingTab.CreatorDockingTab", "Gets the C1DockingTab which automatically created this instance in response to user actions.")]
        [Browsable(false)]
        public C1DockingTab CreatorDockingTab
        {
            get { return _creator; }
        }

        /// <summary>
        /// Returns the background color for this C1DockingTabPage. (Overrides Control.BackColor).
        /// </summary>
        public override Color BackColor
        {
            get
            {
                // Priority order: an explicitly set color first, then the style descriptor's
                // default, then the base control color.
                if (!_backColor.IsEmpty)
                    return _backColor;
                if (_styleDescriptor != null)
                    return _styleDescriptor.DefaultBackColor;
                return base.BackColor;
            }
            set
            {
                // Assigning `Color.Empty` means reset, which makes the color follow the style
                // again.
                if (value.IsEmpty)
                {
                    ResetBackColor();
                    return;
                }
                if (_backColor != value)
                {
                    _backColor = value;
                    base.BackColor = value;
                    OnBackColorChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Ignores any explicitly set `BackColor` and returns only the style default, or the
        /// standard control color when there is no style descriptor.
        /// </summary>
        internal Color GetStyleBackColor()
        {
            if (_styleDescriptor != null)
                return _styleDescriptor.DefaultBackColor;
            return Control.DefaultBackColor;
        }
        /// <exclude/>
        public override void ResetBackColor()
        {
            // Acts only when an explicit color was set; otherwise it changes nothing.
            if (!_backColor.IsEmpty)
            {
                _backColor = Color.Empty;
                base.ResetBackColor();
            }
        }
        /// <exclude/>
        protected bool ShouldSerializeBackColor()
        {
            return !_backColor.IsEmpty;
        }

        /// <summary>
        /// Gets or sets the background color for the tab area.
        /// </summary>
        [C1Description("C1DockingTab.TabAreaBackColor", "Gets or sets the background color for the tab area.")]
        [C1Category("Appearance")]
        public Color TabAreaBackColor
        {
            get
            {
                // An unset tab area color follows the control's effective `BackColor`.
                if (!_tabAreaBackColor.IsEmpty) return _tabAreaBackColor;
                else return this.BackColor;
            }
            set
            {
                // The comparison is against the effective color, so assigning the current
                // `BackColor` while unset is a no-op and the tab area keeps following `BackColor`.
                if (value != TabAreaBackColor)
                {
                    _tabAreaBackColor = value;
                    OnBackColorChanged(EventArgs.Empty);
                }
            }
        }
        /// <exclude/>
        public void ResetTabAreaBackColor()
        {
            _tabAreaBackColor = Color.Empty;
            OnBackColorChanged(EventArgs.Empty);
        }
        /// <exclude/>
        protected internal bool ShouldSerializeTabAreaBackColor()
        {
            return !_tabAreaBackColor.IsEmpty;
        }

        /// <summary>
        /// Gets the value indicating whether the C1DockingTab is currently floating (runtime-only).
        /// </summary>
        [C1Description("C1DockingTab.Floating", "Gets the value indicating whether the C1DockingTab is currently floating (runtime-only).")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Floating
        {
            get { return _floating; }
        }

        /// <summary>
        /// Gets the array of user interface strings.
        /// </summary>
        [C1Description("C1DockingTab.UIStrings", "Gets the array of user interface strings.")]
        [C1Category("Appearance")]
        [System.ComponentModel.Localizable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UIStrings UIStrings
        {
            get { return _uistrings; }
        }
        /// <exclude/>
        protected bool ShouldSerializeUIStrings()
        {
            return _uistrings.ShouldSerialize();
        }
        /// <exclude/>
        protected void ResetUIStrings()
        {
            _uistrings.Reset();
        }

        /// <summary>
        /// Gets or sets the value indicating whether to draw border around the tab area.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1DockingTab.TabAreaBorder", "Gets or sets the value indicating whether to draw border around the tab area.")]
        [DefaultValue(false)]
        public bool TabAreaBorder
        {
            get { return _tabAreaBorder; }
            set
            {
                if (_tabAreaBorder != value)
                {
                    _tabAreaBorder = value;
                    this.RelayoutTabs(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the distance between tabs (may be negative to overlap tabs).
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1DockingTab.TabsSpacing", "Gets or sets the distance between tabs (may be negative to overlap tabs).")]
        public int TabsSpacing
        {
            // `c_emptyTabSpacing` is a marker meaning the renderer's default overlap is used.
            // Storing a value equal to that default stores the marker instead, so the spacing
            // keeps tracking later renderer or tab-height changes.
            get { return (_tabsSpacing == c_emptyTabSpacing) ? DefaultTabsSpacing : _tabsSpacing; }
            set
            {
                if (_tabsSpacing != value)
                {
                    _tabsSpacing = (value == DefaultTabsSpacing) ? c_emptyTabSpacing : value;
                    this.RelayoutTabs(false);
                }
            }
        }

        private int DefaultTabsSpacing
        {
            // The default spacing is the renderer's overlap for the current tab height, so it
            // changes with the theme and with tab size.
            get { return Renderer.GetTabOverlap(_tabHeight); }
        }

        private bool ShouldSerializeTabsSpacing()
        {
            // Only a spacing that differs from the renderer-derived default is serialized.
            return _tabsSpacing != c_emptyTabSpacing;
        }
        private void ResetTabsSpacing()
        {
            _tabsSpacing = c_emptyTabSpacing;
            this.RelayoutTabs(false);
        }

        /// <summary>
        /// Gets or sets the spacing between the edge of the tab area and the tabs.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1DockingTab.TabAreaSpacing", "Gets or sets the spacing between the edge of the tab area and the tabs.")]
        [DefaultValue(2)]
        public int TabAreaSpacing
        {
            get { return _tabAreaSpacing; }
            set
            {
                if (_tabAreaSpacing != value)
                {
                    _tabAreaSpacing = value;
                    this.RelayoutTabs(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether to draw selected tab text with bold font.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1DockingTab.SelectedTabBold", "Gets or sets the value indicating whether to draw selected tab text with bold font.")]
        [DefaultValue(false)]
        public bool SelectedTabBold
        {
            get { return _selectedTabBold; }
            set
            {
                if (_selectedTabBold != value)
                {
                    _selectedTabBold = value;
                    this.RelayoutTabs(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether to show a button with dropdown list of all tabs (ignored in multiline mode).
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1DockingTab.ShowTabList", "Gets or sets the value indicating whether to show a button with dropdown list of all tabs (ignored in multiline mode).")]
        [DefaultValue(false)]
        public bool ShowTabList
        {
            get { return _showTabList; }
            set
            {
                if (_showTabList != value)
                {
                    _showTabList = value;
                    // The tab-list flag is pushed to every page before the relayout.
                    _pages.SetShowTabList(_showTabList);
                    this.RelayoutTabs(false);
                    OnShowTabListChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets  whether tabs area is displayed.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1DockingTab.ShowTabs", " Gets or sets whether tabs area is displayed.")]
        [DefaultValue(true)]
        public bool ShowTabs
        {
            get { return _showTabs; }
            set
            {
                if (_showTabs != value)
                {
                    _showTabs = value;
                    this.RelayoutTabs(false);
                    OnShowTabsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether right-to-left mirror placement is turned on.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1DockingTab.RightToLeftLayout", "Gets or sets a value indicating whether right-to-left mirror placement is turned on.")]
        [DefaultValue(false)]
        public bool RightToLeftLayout
        {
            get { return _rightToLeftLayout; }
            set
            {
                if (_rightToLeftLayout != value)
                {
                    _rightToLeftLayout = value;
                    // Passing true also re-lays out the selected page, so its child controls are
                    // mirrored along with the tabs.
                    RelayoutTabs(false, true);
                    OnRightToLeftLayoutChanged(EventArgs.Empty);
                }
            }
        }
        #endregion Properties
        #endregion Public interface

        internal bool CanShowTabs
        {
            get
            {
                // True only when the direct parent is a `C1CommandDock` that allows floating; with
                // no parent or any other parent it is false.
                return this.Parent != null && this.Parent is C1CommandDock && ((C1CommandDock)this.Parent).AllowFloat;
            }
        }

        #region Private support code
        private void SetLastMousePosition(System.Drawing.Point a)
        {
            // Stores the point that `IsMouseOverSelectedTab` later tests against.
            _lastMousePosition = a;
        }

        #region TabEditingEnabled
        internal bool CanRenameSelectedTab
        {
            // Renaming needs `CanRenameTabs`, a selected and enabled tab, and a tab look other
            // than image-only, since an image-only tab has no text to edit.
            get { return CanRenameTabs && SelectedTab != null && SelectedTab.Enabled && (TabLook != ButtonLookFlags.Image); }
        }
        #endregion TabEditingEnabled

        #region Collection of child tab controls
        internal bool IsInMasterDock
        {
            // Membership means being listed in the master dock's `ChildTabControls`; with no
            // master dock the result is false.
            get { return MasterDock != null && ((DockHostBase)MasterDock).ChildTabControls.Contains(this); }
            set
            {
                // With no master dock the setter does nothing. Otherwise it checks membership
                // first, so the control is never added twice and removal happens only when
                // present.
                if (MasterDock != null)
                {
                    bool contains = ((DockHostBase)MasterDock).ChildTabControls.Contains(this);
                    if (value && !contains)
                        ((DockHostBase)MasterDock).ChildTabControls.Add(this);
                    else if (!value && contains)
                        ((DockHostBase)MasterDock).ChildTabControls.Remove(this);
                }
            }
        }
        #endregion Collection of child tab controls

        #region Dock access
		internal C1CommandDock OwnerDock
		{
			// This is a plain stored reference, separate from `MasterDock`; setting it does not
			// update any dock's collections.
			get { return ownerDock; }
			set { ownerDock = value; }
		}
		#endregion Dock access

        #region TabEditingEnabled
        private bool IsMouseOverSelectedTab
        {
            get
            {
                // Assumes `SelectedTab` is not null. The last stored mouse position is tested
                // against the tab's text rectangle first.
                if (SelectedTab.TextRect.Contains(_lastMousePosition))
                    return true;
                // For a tab with no text, the whole tab bounds count as the hit area; a tab with
                // text outside its text rectangle does not count.
                return string.IsNullOrEmpty(SelectedTab.Text) ? SelectedTab.TabBounds.Contains(_lastMousePosition) : false;
            }
        }
        #endregion TabEditingEnabled
        #endregion Private support code
    }
}
