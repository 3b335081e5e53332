/*
 * Manages the runtime behaviour of a docking tab control: switching between a pinned layout and an
 * auto-hide slide panel, dragging tabs out into floating forms, selecting and scrolling tabs,
 * renaming a tab in place, and measuring tab sizes. Selection changes go through
 * SetSelectedIndexCore. When the control is locked it shows one page in place and relays out the
 * tabs. Otherwise it moves the page into the shared slide panel with ShowTabInSlide, or returns it
 * with ShowSlidePanel. The _sliding flag guards those moves against re-entry, and the
 * _updatingLayout counter stops UpdateLayout from running while a layout change is in progress.
 * ToggleAutoHide sets the order of calls: ActivateSlide before the slide opens, and ApplyLayout
 * with selection cleared before pinning.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using C1.Win.Command.Docking.Drawing;
using Microsoft.Win32;
using C1.Win.Command.Localization;
using C1.Win.Command;
namespace C1.Win.Command
{
    public partial class C1DockingTab : Control, System.ComponentModel.ISupportInitialize, IC1StyledControl, DockingTabHost, ISelectedTabListener, C1.Win.Command.Docking.Drawing.IDockingTab, C1.Win.Command.Docking.Drawing.ITabScrollButtons, C1.Win.Command.Docking.Drawing.IFontOwner, DockingHostPanel, C1.Win.SuperTooltip.ISupportSuperTooltip, C1.Win.Themes.Shared.IC1ThemeControl, IDockingTabSettings
    {
        /// <summary>
        /// Depth-first search that returns true as soon as the control or any nested child has
        /// focus, so the cost grows with the size of the whole subtree.
        /// </summary>
        private bool HasFocusWithin(Control a)
        {
            if (a.Focused)
                return true;
            foreach (Control control in a.Controls)
            {
                if (HasFocusWithin(control))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Hiding is allowed unless the selected page holds focus and CheckFocusable on that page
        /// returns false. With no selection (index -1) it is always allowed.
        /// </summary>
        internal bool CanHideActivePage()
        {
            bool flag = true;
            if (SelectedIndex >= 0)
            {
                C1DockingTabPage page = this._pages[SelectedIndex];
                if (HasFocusWithin(page))
                    flag = page.CheckFocusable();
            }
            return flag;
        }

        /// <summary>
        /// Puts the control back into the pinned, locked layout. ReturnToPreviousHost runs first,
        /// so the dock that owned the control before auto-hide lays it out again.
        /// </summary>
        internal void ApplyLayout()
        {
            ReturnToPreviousHost();
            // The counter makes UpdateLayout return at once while RelayoutDock runs. It is lowered
            // again before ResumeLayout so later layout passes run normally.
            _updatingLayout++;
            _masterDock.SuspendLayout();
            _locked = true;

            _pages.SetCloseButtonOnCaption(_canCloseTabs && (this.CloseBox == CloseBoxPositionEnum.Default || _locked == false));

            LayoutInProgress = true;

            // Restores the bounds remembered in SavedBounds. OnSlideSizeChanged may have updated
            // those bounds to the last slide size.
            base.Bounds = this.SavedBounds;
            _masterDock.RelayoutDock();

            _updatingLayout--;
            _masterDock.ResumeLayout();

            LayoutInProgress = false;
            // Runs after LayoutInProgress is cleared, so that only the selected page stays visible
            // in the rebuilt layout.
            ShowOnlyPage(SelectedTab);
        }

        /// <summary>
        /// Looks for another C1CommandDock among the grandparent's children that could host this
        /// control in auto-hide mode. It returns null when there is no grandparent.
        /// </summary>
        internal Control FindAdjacentDock()
        {
            if (Parent == null || Parent.Parent == null)
            {
                return null;
            }
            Control parent = Parent.Parent;
            // The scan runs from the last child down and stops at the control's own parent. Only
            // docks placed after the parent in the Controls collection are considered.
            for (int i = parent.Controls.Count - 1; i >= 0; i -= 1)
            {
                Control control = parent.Controls[i];
                if (control == Parent)
                    return null;

                if (control.Controls.Count > 0 && control is C1CommandDock)
                {
                    if (((C1CommandDock)control).CanHoldDockingTabs)
                    {
                        // A dock matches when its Dock style is the same as the parent's. A Top
                        // dock also matches when the parent is Fill or None.
                        if ((control.Dock == Parent.Dock) || (control.Dock == DockStyle.Top && (Parent.Dock == DockStyle.Fill || Parent.Dock == DockStyle.None)))
                            return control;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Undoes AttachToDockHost by adding the control back to the dock saved in OwnerDock and
        /// clearing that reference. It does nothing when OwnerDock is null.
        /// </summary>
        private void ReturnToPreviousHost()
        {
            if (OwnerDock != null)
            {
                ((Control)OwnerDock).Controls.Add(this);
                OwnerDock = null;
            }
        }

        /// <summary>
        /// Moves the control into the adjacent dock while it auto-hides, and records the original
        /// parent in OwnerDock so ReturnToPreviousHost can restore it.
        /// </summary>
        private void AttachToDockHost()
        {
            Control a = FindAdjacentDock();
            if (a != null && a != Parent && Parent is C1CommandDock)
            {
                DockHostBase dockHost = (DockHostBase)Parent;
                // The move into the adjacent dock happens between the two assignments to
                // dockHost.p_k.
                dockHost.p_k = true;

                OwnerDock = (C1CommandDock)Parent;
                a.Controls.Add(this);

                dockHost.p_k = false;
            }
            else
            {
                // No move took place, so OwnerDock is cleared and ReturnToPreviousHost will leave
                // the parent unchanged.
                OwnerDock = null;
            }
        }

        /// <summary>
        /// Switches the control into auto-hide mode: it re-parents into an adjacent dock, unlocks,
        /// caches the slide size and switches every page's pin button to AutoHide.
        /// </summary>
        internal void ActivateSlide()
        {
            AttachToDockHost();
            if (_masterDock != null)
                _masterDock.SuspendLayout();

            UpdateParentAutoHideBounds();

            _locked = false;

            _pages.SetCloseButtonOnCaption(_canCloseTabs && (this.CloseBox == CloseBoxPositionEnum.Default || _locked == false));

            // for correct size caching
            C1CommandDock commandDock = Parent as C1CommandDock;

            // The slide size is taken along the axis the slide will extend on: the width for a
            // vertical dock, and the height for a horizontal dock or when there is no
            // C1CommandDock parent.
            if (commandDock != null && !commandDock.Horizontal)
                _slideSize = base.Width;
            else
                _slideSize = base.Height;

            _pages.SetPinButtonMode(C1DockingTabPage.PinButtonMode.AutoHide);

            UpdateLayout();

            if (_masterDock != null)
            {
                // After UpdateLayout the location is taken from the master dock before layout
                // resumes, so the control sits where the dock expects its child to be.
                Location = _masterDock.GetChildLocation(this);
                _masterDock.ResumeLayout();
            }
        }

        /// <summary>
        /// Switches between pinned and auto-hide, and raises AutoHidingChanging first so handlers
        /// can cancel the change.
        /// </summary>
        internal void ToggleAutoHide()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnAutoHidingChanging(e);
            // When cancelled, the pin buttons are reset to match the current state. A showing
            // slide or an unlocked control keeps the AutoHide glyph; otherwise the Pinned glyph is
            // kept.
            if (e.Cancel)
            {
                if (_slide.IsShowing || !_locked)
                    _pages.SetPinButtonMode(C1DockingTabPage.PinButtonMode.AutoHide);
                else
                    _pages.SetPinButtonMode(C1DockingTabPage.PinButtonMode.Pinned);
            }
            else
            {
                int index = SelectedIndex;

                // This branch pins. Selection is cleared first so the page leaves the slide, then
                // the layout is applied, and then the old index is selected again (index 0 if
                // there was none).
                if (_slide.IsShowing || !_locked)
                {
                    // The slide is suspended around the whole switch and resumed before focus is
                    // restored to the selected tab.
                    _slide.BeginSuspend();

                    SetSelectedIndexCore(-1, true, false, false);

                    ApplyLayout();

                    _pages.SetPinButtonMode(C1DockingTabPage.PinButtonMode.Pinned);

                    if (index < 0)
                        index = 0;

                    SetSelectedIndexCore(index, true, false, false);

                    _slide.EndSuspend();

                    FocusSelectedTab(false);
                }
                else
                {
                    // This branch goes to auto-hide. The page is first selected with force, then
                    // selection is cleared with animation and change events, so the slide ends up
                    // closed with only the tab strip showing.
                    ActivateSlide();
                    SetSelectedIndexCore(index, true, false, false);
                    SetSelectedIndexCore(-1, false, true, true);
                }
                OnAutoHidingChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Asks the parent C1CommandDock to recompute its auto-hide bounds. It does nothing when
        /// the parent is not a C1CommandDock.
        /// </summary>
        private void UpdateParentAutoHideBounds()
        {
            C1CommandDock cd = Parent as C1CommandDock;
            if (cd != null)
                cd.UpdateAutoHideBounds();
        }

        /// <summary>
        /// The pinned bounds that ApplyLayout restores. OnSlideSizeChanged also writes the size
        /// part of these bounds.
        /// </summary>
        internal Rectangle SavedBounds
        {
            get
            {
                return this._oldBounds;
            }
            set
            {
                this._oldBounds = value;
            }
        }

        /// <summary>
        /// Starts a drag. It either tears the selected page off into a new floating form, or drags
        /// the whole control when page dragging is off.
        /// </summary>
        internal void BeginDrag(MouseEventArgs a)
        {
            bool flag = this._dragPage;
            // A floating control or a _dummy control with only one page is dragged as a whole, not
            // by tearing off its last page.
            if (flag && this._floating && this._pages.Count == 1)
                flag = false;
            if (this._dummy && this._pages.Count == 1)
                flag = false;

            // Both drag flags were read into flag before ResetDragState clears them.
            ResetDragState();

            ClearHotPage();

            if (flag)
            {
                C1DockingTabPage selectedTab = this.SelectedTab;
                if (selectedTab != null && selectedTab.Enabled)
                {
                    // Label positions are saved before the page leaves the collection and restored
                    // after the floating form has started its drag, so the page's labels end at
                    // their original offsets.
                    Dictionary<Control, Point> controlDictionary = new Dictionary<Control, Point>();
                    selectedTab.SaveLabelLocations(controlDictionary);
                    this._pages.Remove(selectedTab);
                    // When the last visible tab leaves a docked (not floating) control, the
                    // control hides itself and its parent is repainted right away.
                    if (!this.HasVisibleTabPages && !this._floating)
                    {
                        Control dc = this.Parent;
                        base.Visible = false;
                        dc.Refresh();
                    }
                    FloatingDockForm floatingForm = new FloatingDockForm(this.FloatPage(selectedTab), this._masterDock, this, this.Location);
                    floatingForm.BeginDrag(a);
                    selectedTab.RestoreLabelLocations(controlDictionary);
                    return;
                }
            }
            else
            {
                // Dragging the whole control: the floating form wraps this control itself, not a
                // single page.
                FloatingDockForm floatingForm = new FloatingDockForm(this, this._masterDock, this, this.Location);
                floatingForm.BeginDrag(a);
            }
        }

        /// <summary>
        /// Clears both drag flags after a drag.
        /// </summary>
        internal void ResetDragState()
        {
            _dragAll = false;
            _dragPage = false;

            if (this.Parent != null)
            {
                // A control that ended up entirely outside its parent's client area is moved back
                // to the origin.
                if (!Parent.ClientRectangle.IntersectsWith(this.Bounds))
                    this.Location = new Point(0, 0);
            }

            if (this.SelectedTab == null)
            {
                // Forces selection of the first page (with change events) when nothing is
                // selected. NormalizeIndex moves it on to the first visible page.
                SetSelectedIndexCore(0, true, false, true);
            }
        }

        /// <summary>
        /// Walks the CreatorDockingTab chain up to the root, so every auto-created tab points to
        /// the original control and the root raises AutoCreatedDockingTab.
        /// </summary>
        internal void SetCreator(C1DockingTab a)
        {
            for (; a.CreatorDockingTab != null; a = a.CreatorDockingTab)
            { }

            this._creator = a;
            a.OnAutoCreatedDockingTab(new AutoCreatedDockingTabEventArgs(this));
        }

        /// <summary>
        /// True if at least one page in TabPages has TabVisible set, whatever the control's own
        /// visibility. It is false for an empty collection.
        /// </summary>
        internal bool HasVisibleTabPages
        {
            get
            {
                foreach (C1DockingTabPage page in this.TabPages)
                {
                    if (page.TabVisible)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Makes page a the only visible child. Passing null hides every page.
        /// </summary>
        internal void ShowOnlyPage(C1DockingTabPage a)
        {
            this.SuspendLayout();

            // The child index is read before making the page visible and applied again afterwards,
            // so the page keeps its z-order position.
            if (a != null && a.Visible == false && Controls.Contains(a))
            {
                int childIndex = this.Controls.GetChildIndex(a);
                a.Visible = true;
                this.Controls.SetChildIndex(a, childIndex);
            }

            // Every child control is treated as a C1DockingTabPage; the foreach cast requires
            // that.
            foreach (C1DockingTabPage page in this.Controls)
            {
                if (page != a)
                {
                    if (page.Visible)
                    {
                        // When a page that is being hidden holds focus, focus goes to the page
                        // being shown first, so it is not lost with the hidden page.
                        if (page.ContainsFocus && a != null) a.Focus();
                        page.Visible = false;
                    }
                }
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Clears the selection with change events. Argument a becomes the animation flag and b the
        /// force flag of SetSelectedIndexCore.
        /// </summary>
        internal void ClearSelection(bool a, bool b)
        {
            SetSelectedIndexCore(-1, b, a, true);
        }

        internal bool CanScrollLeft()
        {
            return this._firstVisible > 0;
        }

        internal bool CanScrollRight()
        {
            // Scrolling right is possible while tabs lie past the last visible one, or when
            // _lastNotFit is set for the last tab. It is never possible when _lastVisible is
            // negative.
            return this._lastVisible >= 0 && (this._lastVisible < this._pages.Count - 1 || this._lastNotFit);
        }

        internal StringFormat GetTabStringFormat()
        {
            StringFormat stringFormat = null;
            // Vertical text uses NoClipStringFormat and horizontal text uses NoWrapStringFormat.
            // Enum values outside the cases shown return null.
            switch (this.TextDirection)
            {
                case TabTextDirectionEnum.Default:
                    // In Default mode, a locked control follows _vert and an auto-hide control
                    // follows _dockVert.
                    if (this.Locked)
                        stringFormat = this._vert ? CommonResources.NoClipStringFormat : CommonResources.NoWrapStringFormat;
                    else
                        stringFormat = this._dockVert ? CommonResources.NoClipStringFormat : CommonResources.NoWrapStringFormat;
                    break;
                case TabTextDirectionEnum.Horizontal:
                    stringFormat = CommonResources.NoWrapStringFormat;
                    break;
                case TabTextDirectionEnum.VerticalLeft:
                case TabTextDirectionEnum.VerticalRight:
                    stringFormat = CommonResources.NoClipStringFormat;
                    break;
            }
            return stringFormat;
        }

        /// <summary>
        /// Moves the selection to the next (a true) or previous visible and enabled tab, wrapping
        /// around. It tries at most TabCount steps.
        /// </summary>
        internal void SelectNextTab(bool a)
        {
            int num = this.SelectedIndex;
            bool flag = false;
            for (int index = 0; index < this.TabCount && !flag; ++index)
            {
                num = GetNextIndex(num, a);
                if (num >= 0 && this._pages[num].TabVisible && this._pages[num].Enabled)
                    flag = true;
            }
            // Nothing changes when no candidate was found or when the search came back to the
            // current tab.
            if (!flag || num == this.SelectedIndex || num == -1)
                return;

            // Focus state is read before the selection changes. If focus was inside the old page
            // but not on the page itself, FocusSelectedTab moves focus into the new page's child
            // controls.
            bool containsFocus1 = this.SelectedTab != null && this.SelectedTab.ContainsFocus;
            bool flag1 = containsFocus1 && SelectedTab.Focused;
            this.SelectedIndex = num;
            this.ScrollToSelectedTab();

            if (this.SelectedTab != null)
                FocusSelectedTab(containsFocus1 && !flag1);
        }

        /// <summary>
        /// Resolves a UI string in three steps: the UIStrings entry, then C1CommandHolder when the
        /// entry equals the built-in localized default, then that default when the result is empty.
        /// </summary>
        internal string GetUIString(UIStringsEnum a)
        {
            string str1 = this.UIStrings[(object)a];

            string str2 = string.Empty;
            switch (a)
            {
                case UIStringsEnum.DockingTabCloseTooltip:
                    str2 = Strings.DockingTabCloseTooltip;
                    break;
                case UIStringsEnum.DockingTabPinTooltip:
                    str2 = Strings.DockingTabPinTooltip;
                    break;
                case UIStringsEnum.DockingTabScrollNextTooltip:
                    str2 = Strings.DockingTabScrollNextTooltip;
                    break;
                case UIStringsEnum.DockingTabScrollPrevTooltip:
                    str2 = Strings.DockingTabScrollPrevTooltip;
                    break;
                case UIStringsEnum.DockingTabListTooltip:
                    str2 = Strings.DockingTabListTooltip;
                    break;
            }

            // For example, when the close tooltip entry still holds
            // Strings.DockingTabCloseTooltip, the holder's string for this control is used
            // instead.
            if (str1 == str2)
                str1 = C1CommandHolder.GetUiString(a, this);

            if (str1 == string.Empty)
                str1 = str2;

            return str1;
        }

        /// <summary>
        /// Returns the first remembered closed page whose Name matches. With duplicate names, later
        /// pages are never found. It returns null when the list was never created.
        /// </summary>
        internal C1DockingTabPage FindClosedPage(string a)
        {
            if (this._closedPages != null)
            {
                foreach (C1DockingTabPage page in this._closedPages)
                {
                    if (page.Name == a)
                        return page;
                }
            }

            return null;
        }

        internal void RemoveClosedPage(C1DockingTabPage a)
        {
            if (this._closedPages != null && this._closedPages.Contains(a))
                this._closedPages.Remove(a);
        }

        /// <summary>
        /// Closed pages are kept only when KeepClosedPages is set. The list is created on the first
        /// add, and adding the same page twice stores it twice.
        /// </summary>
        internal void AddClosedPage(C1DockingTabPage a)
        {
            if (!KeepClosedPages)
                return;

            if (this._closedPages == null)
                this._closedPages = new ArrayList();

            this._closedPages.Add(a);
        }

        /// <summary>
        /// Each tick scrolls one tab in the held direction. Once scrolling fails at an end of the
        /// strip, the timer is disposed.
        /// </summary>
        private void OnScrollTimerTick(object a, EventArgs b)
        {
            if (_isScrollLeft ? ScrollLeft() : ScrollRight())
                return;

            DisposeScrollTimer();
        }

        /// <summary>
        /// Under right-to-left layout the visual directions are swapped, so scrolling left shifts
        /// the tabs right.
        /// </summary>
        internal bool ScrollLeft()
        {
            if (this.IsRightToLeftLayout)
                return this.ShiftTabsRight();

            return this.ShiftTabsLeft();
        }

        internal bool ScrollRight()
        {
            if (this.IsRightToLeftLayout)
                return this.ShiftTabsLeft();

            return this.ShiftTabsRight();
        }

        /// <summary>
        /// Both shift methods clamp _firstVisible to a visible index before stepping by one, then
        /// clear hot tracking and repaint at once. They return false when no shift was possible.
        /// </summary>
        internal bool ShiftTabsLeft()
        {
            if (this.CanScrollLeft())
            {
                this.ClampFirstVisible();
                --this._firstVisible;
                this.ResetHotState();
                this.Refresh();
                return true;
            }
            return false;
        }

        internal bool ShiftTabsRight()
        {
            if (this.CanScrollRight())
            {
                this.ClampFirstVisible();
                ++this._firstVisible;
                this.ResetHotState();
                this.Refresh();
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the selected index lies strictly outside the _firstVisible to _lastVisible
        /// range. It is false while either bound is negative.
        /// </summary>
        private bool IsSelectedTabScrolledOut()
        {
            if ((this._lastVisible >= 0) && (this._firstVisible >= 0))
            {
                return ((this._selectedIndex > this._lastVisible || this._selectedIndex < this._firstVisible) && ((this._selectedIndex != this._lastVisible) && (this._selectedIndex != this._firstVisible)));
            }
            return false;
        }

        /// <summary>
        /// Detaches a removed page and, unless the control is being disposed, fixes the selection
        /// and relays out the tabs.
        /// </summary>
        private void OnTabPageRemoved(object a, TabPageRemovedEventArgs b)
        {
            C1DockingTabPage c1DockingTabPage = b.TabPage;
            c1DockingTabPage.ReleaseActiveControl();
            c1DockingTabPage.PageCollection = null;

            if (IsDisposing == false)
            {
                ResetFirstVisible();
                if (TabPages.Count == 0)
                {
                    SelectedIndex = -1;
                }
                else if (this._selectedIndex > 0 && this._selectedIndex >= b.a)
                {
                    SelectedIndex = Math.Min(SelectedIndex - 1, TabPages.Count - 1);
                }

                RelayoutTabs(!AutoHiding, false);
            }
        }

        /// <summary>
        /// A new page takes the control's current caption, close-button, pin-button and list-button
        /// settings.
        /// </summary>
        private void OnTabPageAdded(object a, TabPageEventArgs b)
        {
            C1DockingTabPage page = b.TabPage;
            page.PageCollection = (C1DockingTabPages)a;
            if (ShowCaption == false)
                page.CaptionVisible = false;
            else
                page.CaptionVisible = true;

            if (CanCloseTabs && CloseBox == CloseBoxPositionEnum.Default)
                page.CloseButtonOnCaption = true;
            else
                page.CloseButtonOnCaption = false;

            // A pin button appears only when auto-hide is allowed and the control is docking.
            if (CanAutoHide && IsDocking)
                page.PinButton = C1DockingTabPage.PinButtonMode.Pinned;
            else
                page.PinButton = C1DockingTabPage.PinButtonMode.None;

            page.ShowListButton = ShowTabList;

            // During initialization only the page settings are applied. Visibility, selection and
            // layout wait until initialization ends.
            if (IsInitializing == false)
            {
                ResetFirstVisible();

                if (HasVisibleTabPages == false)
                {
                    // A control left without visible tabs hides itself and sets _isAutoHidden, so
                    // a later add with a visible tab shows it again.
                    if (Visible)
                    {
                        _isAutoHidden = true;
                        Visible = false;
                    }
                }
                else
                {
                    if (_isAutoHidden)
                        Visible = true;

                    // A locked control with no selection selects the newly added page.
                    if (IsLocked && SelectedTab == null)
                        SelectedTab = page;

                    RelayoutTabs(false, false);
                }

                if (HasVisibleTabPages && Floating == false && Visible == false)
                    RestoreAfterTabPageClose();
            }
        }

        /// <summary>
        /// Moves _firstVisible forward past hidden tabs, then clamps it into 0 to Count-1. For an
        /// empty collection it ends at -1.
        /// </summary>
        private void ClampFirstVisible()
        {
            while (this._firstVisible >= 0 && this._firstVisible < this._pages.Count && !this._pages[this._firstVisible].TabVisible)
                ++this._firstVisible;
            if (this._firstVisible < 0)
                this._firstVisible = 0;
            if (this._firstVisible < this._pages.Count)
                return;
            this._firstVisible = this._pages.Count - 1;
        }

        /// <summary>
        /// Builds the in-place rename editor: a borderless text box inside a context menu strip
        /// with no margins, padding, shadow or tooltips.
        /// </summary>
        private void InitTabEditor()
        {
            this._tabEditTextBox = new ToolStripTextBox();
            this._tabEditTextBox.BorderStyle = BorderStyle.None;
            this._tabEditCtxMenu = new ContextMenuStrip();

            this._tabEditCtxMenu.Items.Add(this._tabEditTextBox);
            this._tabEditCtxMenu.ShowCheckMargin = false;
            this._tabEditCtxMenu.ShowImageMargin = false;
            this._tabEditCtxMenu.AutoSize = false;
            this._tabEditCtxMenu.Padding = new Padding(0);
            this._tabEditCtxMenu.Margin = new Padding(0);
            this._tabEditCtxMenu.DropShadowEnabled = false;
            this._tabEditCtxMenu.ShowItemToolTips = false;
            this._tabEditCtxMenu.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            this._tabEditTextBox.TextChanged += new EventHandler(OnTabEditTextChanged);
            this._tabEditCtxMenu.Closing += new ToolStripDropDownClosingEventHandler(OnTabEditClosing);
            this._tabEditTextBox.KeyDown += new KeyEventHandler(OnTabEditKeyDown);
        }

        /// <summary>
        /// Opens the rename editor over the selected tab's bounds with the current text selected.
        /// The editor is created on first use.
        /// </summary>
        internal void BeginRenameTab()
        {
            if (this.SelectedTab != null)
            {
                this._renamingTab = this.SelectedTab;

                if (_tabEditCtxMenu == null)
                    InitTabEditor();

                string textValue = this.SelectedTab.Text;
                this._tabEditTextBox.Text = textValue;
                this._tabEditTextBox.Font = this.Font;
                SizeTabEditor();
                _tabEditCtxMenu?.Show(this.PointToScreen(this._renamingTab.TabBounds.Location));
                this._tabEditTextBox.SelectAll();
                this._tabEditTextBox.Focus();
            }
        }

        /// <summary>
        /// Enter and Tab close the editor through Close(), whose close reason is not Keyboard, so
        /// OnTabEditClosing commits the text.
        /// </summary>
        private void OnTabEditKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13 || // enter
                e.KeyValue == 9     // tab
                )
            {
                e.SuppressKeyPress = true;
                this._tabEditCtxMenu.Close();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The new text is applied unless the drop-down closed for a keyboard reason, such as
        /// Escape. _renamingTab is cleared in every case.
        /// </summary>
        private void OnTabEditClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason != ToolStripDropDownCloseReason.Keyboard)
            {
                if (_renamingTab != null)
                    this._renamingTab.Text = this._tabEditTextBox.Text;
            }
            _renamingTab = null;
        }

        /// <summary>
        /// Sizes the editor to its text: the measured text plus 6 pixels, and the menu at least 10
        /// pixels larger but never smaller than the tab.
        /// </summary>
        private void SizeTabEditor()
        {
            Size sz = TextRenderer.MeasureText(this._tabEditTextBox.Text, this.Font);
            // Empty text measures zero height, so the font height is used to keep one line
            // visible.
            if (sz.Height == 0)
                sz.Height = Font.Height;
            sz.Width += 6;
            this._tabEditTextBox.Padding = new Padding(0);
            this._tabEditTextBox.AutoSize = false;
            if (this._tabEditTextBox.TextBox != null)
                this._tabEditTextBox.TextBox.ClientSize = sz;

            // For example, text measuring 40x15 gives a 46x15 box. With a 70x20 tab the menu
            // becomes Max(56, 70) by Max(25, 20), which is 70x25.
            this._tabEditCtxMenu.Size = new Size(Math.Max(sz.Width + 10, this._renamingTab.TabBounds.Width),
                Math.Max(sz.Height + 10, this._renamingTab.TabBounds.Height));
            // The menu is moved only when its screen position differs from the tab's, so it
            // follows the tab while resizing.
            if (this._tabEditCtxMenu.Location != this.PointToScreen(this._renamingTab.TabBounds.Location))
                _tabEditCtxMenu.Location = this.PointToScreen(this._renamingTab.TabBounds.Location);
        }

        /// <summary>
        /// The editor resizes on every keystroke, so it grows with the typed text.
        /// </summary>
        private void OnTabEditTextChanged(object sender, EventArgs e)
        {
            SizeTabEditor();
        }

        /// <summary>
        /// _invisibleOnTabPageCloseUpdating is true only while HideForTabPageClose hides the
        /// control.
        /// </summary>
        private void BeginTabPageCloseUpdate()
        {
            _invisibleOnTabPageCloseUpdating = true;
        }

        private void EndTabPageCloseUpdate()
        {
            _invisibleOnTabPageCloseUpdating = false;
        }

        /// <summary>
        /// Hides a visible control and records that it was hidden because of a page close, so
        /// RestoreAfterTabPageClose can show it again. A hidden control is left unmarked.
        /// </summary>
        internal void HideForTabPageClose()
        {
            if (Visible)
            {
                _invisibleOnTabPageClose = true;

                BeginTabPageCloseUpdate();
                Visible = false;
                EndTabPageCloseUpdate();
            }
        }

        /// <summary>
        /// Shows the control again only when HideForTabPageClose hid it. The flag is cleared first,
        /// so a second call does nothing.
        /// </summary>
        internal void RestoreAfterTabPageClose()
        {
            if (_invisibleOnTabPageClose)
            {
                _invisibleOnTabPageClose = false;
                Visible = true;
            }
        }

        /// <summary>
        /// The scroll timer is created on first use and wired to OnScrollTimerTick once.
        /// DisposeScrollTimer unhooks it and clears the field, so the next request creates a new
        /// timer.
        /// </summary>
        private AdaptiveTimer GetOrCreateScrollTimer()
        {
            if (_scrollTimer == null)
            {
                _scrollTimer = new AdaptiveTimer();
                _scrollTimer.Tick += new EventHandler(OnScrollTimerTick);
            }

            return _scrollTimer;
        }

        private void DisposeScrollTimer()
        {
            if (_scrollTimer != null)
            {
                _scrollTimer.Tick -= new EventHandler(OnScrollTimerTick);
                _scrollTimer.Dispose();
                _scrollTimer = null;
            }
        }

        /// <summary>
        /// Central selection setter. a is the new index, b forces a reselect and makes the changing
        /// event non-cancelable, c animates the slide, d raises change events, and e refuses
        /// disabled pages.
        /// </summary>
        private void SetSelectedIndexCore(int a, bool b, bool c, bool d, bool e=true)
        {
            // During initialization only the requested index is stored, to be applied later.
            if (this._initializing)
            {
                this._initActive = a;
            }
            else
            {
                // An unforced request for the current index, or any request while a slide move is
                // running, is ignored.
                if (!b && a == this._selectedIndex || this._sliding)
                    return;

                a = this.NormalizeIndex(a);

                // When e is true a disabled target is refused and the selection stays as it was.
                // Index -1 always passes.
                if (e && a >= 0 && !this._pages[a].Enabled)
                    return;

                // Events are raised only when d is set and the normalized index really differs. A
                // false return from OnSelectedIndexChanging does not stop the change.
                bool flag = d && !(a == this._selectedIndex);
                // The change is dropped only when OnSelectedIndexChanging returns true for an
                // unforced request. A forced request goes ahead whatever the handler returns.
                if (flag && !this._suspendSelectedIndexChanged && (this.OnSelectedIndexChanging(new SelectedIndexChangingEventArgs(a, !b)) && !b))
                    return;

                this._selectedIndex = a;

                C1DockingTabPage a1 = this._selectedIndex != -1 ? this._pages[this._selectedIndex] : null;

                (this.AccessibilityObject as Control.ControlAccessibleObject)?.NotifyClients(AccessibleEvents.Focus, this._selectedIndex);

                // Locked control: the page is shown in place with UpdateLayout held off, then the
                // tab strip is laid out once.
                if (this._locked)
                {
                    this._updatingLayout++;
                    this.ShowOnlyPage(a1);
                    this._updatingLayout--;
                    this.RelayoutTabs(false, false);
                }
                else
                {
                    // Auto-hide: the slide opens only with animation when it is already visible.
                    // Index -1 closes the slide, and any other index moves that page into it.
                    s_timer.Stop();
                    this.Invalidate();
                    if (!this.IsSlideVisible)
                        c = false;
                    if (this._selectedIndex != -1)
                    {
                        this.ShowTabInSlide(c);
                    }
                    else
                    {
                        this.ShowSlidePanel(c, false);
                    }
                }
                // When no event is raised, _lastSelectedTab is still updated to SelectedTab, so it
                // stays current for later changes.
                if (flag && !this._suspendSelectedIndexChanged)
                    this.OnSelectedIndexChanged(EventArgs.Empty);
                else
                    _lastSelectedTab = SelectedTab;
                this.UpdateCaptionText();
            }
        }

        internal void SuspendSelectedIndexChanged()
        {
            this._suspendSelectedIndexChanged = true;
        }

        internal void ResumeSelectedIndexChanged()
        {
            this._suspendSelectedIndexChanged = false;
        }

        /// <summary>
        /// Closes the slide and moves its page back under this control. a chooses an animated hide,
        /// and b also clears the form's active control when the page holds focus.
        /// </summary>
        private void ShowSlidePanel(bool a, bool b)
        {
            Form form = null;
            // It does nothing while another slide move runs or when the slide is not showing. The
            // finally block always clears _sliding, even after an exception.
            if (this._sliding || !this._slide.IsShowing)
                return;
            this._sliding = true;
            try
            {
                if (!object.Equals(this._slide.Font, this.Font))
                    this._slide.Font = this.Font;
                this._activeSlideButton = Rectangle.Empty;
                this._activeSlideButtonIdx = -1;
                // The slide's current size along the dock axis is saved, so a user-resized slide
                // reopens at the same size.
                this._slideSize = !this._masterDock.Horizontal ? this._slide.Width : this._slide.Height;

                if (a)
                    this._slide.HideAnimated();
                else
                    this._slide.HideImmediately();

                this._masterDock.SuspendLayout();

                C1DockingTabPage p = this._slide.GetPage();

                if (p != null)
                {
                    if (b && p.ContainsFocus && (form = this.FindForm()) != null)
                        form.ActiveControl = null;

                    p.Visible = false;
                    // _slideParenting is true only while the page is being moved between parents.
                    this._slideParenting = true;
                    bool flag = false;
                    // When the page itself is the form's active control, activation moves to this
                    // control during the move and back to the page afterwards, so re-parenting
                    // does not drop focus.
                    if (p.ContainsFocus && (form = this.FindForm()) != null)
                    {
                        var activeControl = form.ActiveControl;
                        if (activeControl == p)
                        {
                            form.ActiveControl = this;
                            flag = true;
                        }
                    }
                    p.Parent = this;
                    if (flag)
                        form.ActiveControl = p;
                    this._slideParenting = false;
                }
                this._slide.ResetSizeIfIdle();
                this._masterDock.ResumeLayout();
            }
            finally
            {
                this._sliding = false;
            }
        }

        /// <summary>
        /// Opens the slide for the selected page and places it next to the tab strip on the side
        /// facing the dock's interior.
        /// </summary>
        private void ShowTabInSlide(bool a)
        {
            if (this._sliding)
                return;
            C1CommandDock commandDock = this.Parent as C1CommandDock;
            Form form = commandDock?.FindForm();
            // Nothing happens without a hosting form or while that form is minimized.
            if (form == null || form.WindowState == FormWindowState.Minimized)
                return;

            C1DockingTabPage page = this.TabPages[this._selectedIndex];

            // A slide that reports showing but holds no page is hidden at once, so it is treated
            // as closed.
            if (this._slide.IsShowing && this._slide.Controls.Count == 0)
            {
                this._slide.HideImmediately();
            }

            if (this._slide.IsShowing)
            {
                // Reselecting the page that is already in the slide does nothing. A different page
                // closes the slide first, clearing focus.
                if (this._slide.Controls[0] == page)
                    return;
                else
                    ShowSlidePanel(a, true);
            }

            // Any other auto-hide panel showing on the same form is hidden, so only one slide is
            // open at a time.
            AutoHidePanel slidePanel = FindSlidePanel(form);
            slidePanel?.HideTab(false);
            this._sliding = true;
            try
            {
                if (!object.Equals(this._slide.Font, page.Font))
                    this._slide.Font = page.Font;
                this._activeSlideButton = page.TabRectangle;
                this._activeSlideButtonIdx = this._selectedIndex;
                Size size = Size.Empty;
                Point p = Point.Empty;

                Rectangle rectangle1 = commandDock.RectangleToScreen(this.Bounds);
                Rectangle rectangle2 = commandDock.Parent.RectangleToScreen(commandDock.Bounds);

                // Position is computed in screen coordinates, then converted. For example, for a
                // Left dock with the tab strip's right edge at x=200, the dock top at y=50, a
                // slide size of 150 and a dock height of 400, the slide is 150x400 at (200,50).
                switch (commandDock.Dock)
                {
                    case DockStyle.Left:
                        size = new Size(this._slideSize, commandDock.Height);
                        p = new Point(rectangle1.Right, rectangle2.Top);
                        break;
                    case DockStyle.Top:
                    case DockStyle.Fill:
                        size = new Size(commandDock.Width, this._slideSize);
                        p = new Point(rectangle2.Left, rectangle1.Bottom);
                        break;
                    case DockStyle.Right:
                        size = new Size(this._slideSize, commandDock.Height);
                        // For Right and Bottom the slide extends back from the strip, so the slide
                        // size is subtracted from the strip's left or top edge.
                        p = new Point(rectangle1.Left - this._slideSize, rectangle2.Top);
                        break;
                    case DockStyle.Bottom:
                        size = new Size(commandDock.Width, this._slideSize);
                        p = new Point(rectangle2.Left, rectangle1.Top - this._slideSize);
                        break;
                }

                p = commandDock.Parent.PointToClient(p);

                // The slide is re-parented only when needed, so it shares a parent with the
                // command dock.
                if (this._slide.Parent != commandDock.Parent)
                    this._slide.Parent = commandDock.Parent;
                this._slide.PlaceAt(p, size);
                this._slide.Size = size;
                this._slide.BackColor = this.BackColor;
                this._slideParenting = true;
                this._slide.Controls.Add(page);
                this._slideParenting = false;
                page.Visible = true;
                page.PinButton = C1DockingTabPage.PinButtonMode.AutoHide;
                if (a)
                    this._slide.ShowAnimated();
                else
                    this._slide.ShowImmediately();
            }
            finally
            {
                this._sliding = false;
            }
        }

        /// <summary>
        /// Depth-first search for the first showing AutoHidePanel under a control. MdiClient
        /// subtrees are skipped, and it returns null when none is found.
        /// </summary>
        private AutoHidePanel FindSlidePanel(Control a)
        {
            AutoHidePanel found = null;
            foreach (Control control in a.Controls)
            {
                if (control is AutoHidePanel panel && panel.IsShowing)
                    return panel;
                if (!(control is MdiClient) && control.Controls.Count > 0)
                    found = this.FindSlidePanel(control);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Clearing the cached image list makes MeasureTabs fall back to s_maxImage as the image
        /// size.
        /// </summary>
        private void OnImageListChanged(object a, EventArgs b)
        {
            _imageList = null;
        }

        internal bool LayoutInProgress
        {
            get
            {
                return this.lu;
            }

            set
            {
                this.lu = value;
            }
        }

        /// <summary>
        /// Copies the slide's size into the saved bounds, but only for a non-empty size while the
        /// master dock holds exactly one control, so ApplyLayout restores that size on pinning.
        /// </summary>
        private void OnSlideSizeChanged(object a, EventArgs b)
        {
            if (this._slide.Size.IsEmpty || this._masterDock.Controls.Count != 1)
                return;
            this._oldBounds.Size = this._slide.Size;
        }

        /// <summary>
        /// Maps an index to a visible tab. Out-of-range values are clamped, and a hidden tab moves
        /// to the next one (or the previous one at the end). It makes at most Count steps and
        /// returns -1 for an empty collection.
        /// </summary>
        private int NormalizeIndex(int a)
        {
            for (int index = 0; index < this._pages.Count; ++index)
            {
                if (a < -1)
                    a = -1;
                else if (a >= this._pages.Count)
                    a = this._pages.Count - 1;
                if (a == -1)
                    return a;
                // For example, with four pages and page 3 hidden, index 3 becomes 2 when page 2 is
                // visible. With page 1 hidden, index 1 becomes 2.
                if (this._pages[a].TabVisible)
                    return a;
                if (a + 1 < this._pages.Count)
                    ++a;
                else
                    --a;
            }
            return -1;
        }

        /// <summary>
        /// With a false and focusable tabs, the page itself takes focus. Otherwise
        /// SelectNextControl moves focus to the next tab-stop control after the page, and the page
        /// is focused when none is found.
        /// </summary>
        internal void FocusSelectedTab(bool a)
        {
            C1DockingTabPage selectedTab = this.SelectedTab;
            if (selectedTab == null)
                return;
            if (!a && this._tabsCanFocus && selectedTab.TabStop || !this.SelectNextControl(selectedTab, true, true, true, true))
                selectedTab.Focus();
        }

        /// <summary>
        /// Steps the index with wrap-around. For example, with TabCount 4, index 3 forward gives 0,
        /// and index 0 or -1 backward gives 3.
        /// </summary>
        private int GetNextIndex(int a, bool b)
        {
            if (b)
            {
                if ((a = a + 1) >= this.TabCount)
                    a = 0;
            }
            else if ((a = a - 1) < 0)
                a = this.TabCount - 1;
            return a;
        }

        private void UpdateLayout()
        {
            // Skipped during initialization, nested layout or disposal. The counter also blocks
            // re-entry from the layout calls below.
            if (_initializing || _updatingLayout > 0 || this._disposing)
                return;

            _updatingLayout++;

            using (Graphics a = this.CreateGraphics())
            {
                // The order matters: tab sizes first, then the tab area, then tab positions
                // (mirrored for right-to-left when locked), then buttons, and the display bounds
                // last.
                this.MeasureTabs(a);
                this.LayoutTabArea();
                if (this.Locked)
                {
                    if (this.IsRightToLeftLayout)
                        this.LayoutTabsReverse();
                    else
                        this.LayoutTabsForward();
                }
                else
                    this.LayoutDockedTabs();
                this.LayoutTabButtons();
                this.ApplyDisplayBounds();
            }

            _updatingLayout--;
        }

        /// <summary>
        /// Measures every tab and gives them all one common thickness. For example, horizontal tabs
        /// of 60x20 and 80x22 get a thickness of 22, and a sloping offset of (4,6) adds 10 to each
        /// length.
        /// </summary>
        private void MeasureTabs(Graphics a)
        {
            _tabHeight = 0;
            if (_imageList != null)
                _maxImage = this._imageList.ImageSize.Width;
            else
                _maxImage = C1DockingTab.s_maxImage;
            // The flag is true for vertical tabs. Their thickness is the width, not the height.
            bool flag = this.Locked && this._vert || !this.Locked && this._dockVert;
            foreach (C1DockingTabPage page in this._pages)
            {
                Size empty = new Size(_maxImage, _maxImage);
                if (page.Image != null)
                    empty = page.Image.Size;
                // The image size grows to the largest page image along the thickness axis. Pages
                // without an image count as the default size.
                if (flag && empty.Width > _maxImage)
                    _maxImage = empty.Width;
                else if (!flag && empty.Height > _maxImage)
                    _maxImage = empty.Height;
            }
            foreach (C1DockingTabPage page in this._pages)
            {
                Size size = this.MeasureTabSize(a, page);
                page.TabRectangle = new Rectangle(0, 0, size.Width, size.Height);
                int num = flag ? size.Width : size.Height;
                if (num > _tabHeight)
                    _tabHeight = num;
            }

            // A positive ItemSize height overrides the measured thickness.
            if (_itemSize.Height > 0)
                _tabHeight = _itemSize.Height;

            Point point = Renderer.GetSlopingTabOffset(_tabHeight);
            foreach (C1DockingTabPage page in this._pages)
            {
                if (flag)
                    page.TabRectangle = new Rectangle(0, 0, _tabHeight, page.TabRectangle.Height + point.X + point.Y);
                else
                    page.TabRectangle = new Rectangle(0, 0, page.TabRectangle.Width + point.X + point.Y, _tabHeight);
            }
        }
    }
}
