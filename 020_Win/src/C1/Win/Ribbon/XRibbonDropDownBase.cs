using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.SuperTooltip;

namespace C1.Win.Ribbon
{
    /// <summary>
    /// The common base class for various XRibbon drop-down objects.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class XRibbonDropDownBase : XRibbonElement, IMnemonicElement, RibbonItemInfo, DropDownResult
    {
        #region Constructors

        internal XRibbonDropDownBase(IRibbonItem ribbonItem) : base(ribbonItem)
        {
            // By default, all drop-down buttons are focusable elements and
            // show the focus rectangle when in focus.
            Focusable = true;
            ShowFocusRectangle = true;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Creates the pane that holds the elements displayed in the drop down.
        /// </summary>
        internal abstract XRibbonDropDownPane CreateDropDownPane();

        /// <summary>
        /// Creates the window that displays the drop down pane.
        /// </summary>
        internal abstract DropDownPopupBase CreatePopup();

        /// <summary>
        /// This method is called by the framework to perform initialization
        /// when the <see cref="C1.Win.Ribbon.XRibbonDropDownBase"/> is constructed.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            _toggleButton = new DropDownButton(this);
            // CreateDropDownPane must return a pane, because DropDownIsEmpty, HookupDropDown and
            // UnhookDropDown use ImageCell without a null check.
            ImageCell = CreateDropDownPane();
        }

        /// <summary>
        /// Disposes the element and any resources it uses.
        /// </summary>
        internal override void Dispose()
        {
            // The popup window is closed and disposed before the element itself is torn down.
            ClosePopup();
            base.Dispose();
        }

        internal virtual bool IsSplitStyle { get { return false; } }

        internal virtual bool HasTooltipSupport { get { return true; } }

        // Toggles the drop down on any mnemonic that is pressed
        // while this element has focus.
        bool IMnemonicElement.HandleMnemonic()
        {
            // Every mnemonic counts as handled, whether the toggle opened, closed or (within 100
            // ms of a close) did nothing.
            ToggleDropDown();
            return true;
        }

        string RibbonItemInfo.GetText()
        {
            return GetToolTipText();
        }

        Point RibbonItemInfo.GetLocation(Size paneSize, Rectangle screenBounds)
        {
            return GetAnchorPoint(paneSize, screenBounds);
        }

        DropDownResult RibbonItemInfo.GetHost()
        {
            return FocusDropDown();
        }

        void DropDownResult.RegisterItems(List<RibbonItemInfo> list)
        {
            AddHostedItems(list);
        }

        void DropDownResult.RefreshItems()
        {
            // Refreshing the items closes the drop down.
            IsDroppedDown = false;
        }
        #endregion

        #region Protected

        private string _toolTipText = string.Empty;

        internal string ContentElement
        {
            get
            {
                return _toolTipText;
            }
            set
            {
                _toolTipText = value;
            }
        }

        internal override string GetNameText()
        {
            // The name text is ContentElement, which starts as an empty string.
            return ContentElement;
        }

        internal virtual DropDownResult FocusDropDown()
        {
            Control host = GetDropDownControl();
            if (host != null)
            {
                host.Focus();
            }
            else
            {
                // Without a hosting control, the drop down itself is opened or closed instead.
                ToggleDropDown();
            }

            // Pumps pending messages so the focus change or the opened popup takes effect before
            // the host is returned.
            Application.DoEvents();

            return this;
        }

        internal virtual void AddHostedItems(List<RibbonItemInfo> list)
        {
        }

        internal bool TextImageRelation2
        {
            get { return _hasRealHot; }
            private protected set { _hasRealHot = value; }
        }

        internal bool ItemKey
        {
            get { return _wasFocusedBeforeMenuStolenFocus; }
            set { _wasFocusedBeforeMenuStolenFocus = value; }
        }

        /// <summary>
        /// When true, the toggle button draws chamfered corners instead of rounded ones.
        /// </summary>
        internal bool CloseButton
        {
            get { return _isRestoreFocusPending; }
            set { _isRestoreFocusPending = value; }
        }

        /// <summary>
        /// Gets the check button that displays the drop down.
        /// </summary>
        internal CheckButtonElement MainButton { get { return _toggleButton; } }

        /// <summary>
        /// Gets the last time the drop down was opened.
        /// </summary>
        protected long DropDownTick { get; private set; }

        /// <summary>
        /// Gets the item that contains the objects that are to be displayed in
        /// the drop down.
        /// </summary>
        internal XRibbonDropDownPane ImageCell { get { return _item; } private set { _item = value; } }

        /// <summary>
        /// Gets or sets the drop down window that we are displaying.
        /// </summary>
        internal DropDownPopupBase ButtonOffsetX { get { return _xDropDown; } set { _xDropDown = value; } }

        /// <summary>
        /// Gets or sets a value indicating if we are processing a drop down event.
        /// </summary>
        internal bool ButtonOffsetY { get { return _isProcessingDropDown; } private set { _isProcessingDropDown = value; } }

        internal bool ShortcutText { get; set; }

        /// <summary>When overridden in a derived class, returns the element on which to center
        /// the drop down pane.
        /// </summary>
        /// <returns>Obtains the Element on which to center the drop down pane or <b>null</b>.</returns>
        public virtual Element GetDropDownSpot()
        {
            return null;
        }

        /// <summary>
        /// Gets or sets the alignment of the drop down window with
        /// this object.
        /// </summary>
        internal DropDownAlignment ShortcutKeys { get { return _dropDownAlignment; } set { _dropDownAlignment = value; } }

        /// <summary>
        /// A user function called by drop down to determine whether to hide the drop down.
        /// </summary>
        public virtual bool DropDownIsEmpty
        {
            get
            {
                // Check for the visibility of any items.
                ElementList list = ImageCell.GetItemList(ItemListType.Items);
                // Items, ExtraItems and RightPaneItems are checked in turn, and a missing list
                // counts as empty. The pane is empty only when none of the three has a visible
                // element, and an empty pane cancels an open.
                if (list == null || !HasVisibleItems(list))
                {
                    list = ImageCell.GetItemList(ItemListType.ExtraItems);
                    if (list == null || !HasVisibleItems(list))
                    {
                        list = ImageCell.GetItemList(ItemListType.RightPaneItems);
                        if (list == null || !HasVisibleItems(list))
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Opens or closes the drop down window.
        /// </summary>
        public bool IsDroppedDown
        {
            // A popup that exists but is hidden counts as closed.
            get { return (ButtonOffsetX != null && ButtonOffsetX.Visible); }
            set
            {
                if (value != IsDroppedDown)
                {
                    XView xView = HostControl as XView;
                    if (value)
                    {
                        // Opening requires a visible XView host. Otherwise the request is dropped
                        // and IsDroppedDown stays false.
                        if (xView == null || !xView.Visible)
                            return;
                        // Make sure we don't show tooltips when we have a drop down
                        if (xView.ShowToolTips)
                            xView.HideToolTip();
                        // The popup is created on first open and reused afterwards. A disposed
                        // popup is not recreated here, so opens do nothing until ClosePopup clears
                        // the field.
                        if (ButtonOffsetX == null)
                        {
                            ButtonOffsetX = CreatePopup();
                            if (ButtonOffsetX == null)
                                return;
                        }
                        else
                        {
                            // Test if the drop down has been disposed
                            if (ButtonOffsetX.IsDisposed)
                                return;
                        }
                        // ButtonOffsetY stays true for the whole open sequence, including
                        // ShowPopup, and is cleared before OnDropDownClosed may run below.
                        ButtonOffsetY = true;

                        // Captured before OpenDropDown so a change in PopupScopeNode during the
                        // open can be detected. If OpenDropDown moved this element into or out of
                        // a popup scope, or the pane shows nothing, the open is cancelled below.
                        // OpenDropDown has already raised the opened notification, so a cancelled
                        // open still pairs it with a closed one.
                        var hadPopupScope = PopupScopeNode != null;
                        OpenDropDown();

                        // A cancelled open never shows the popup or calls HookupDropDown, so the
                        // button is unchecked directly here instead of through OnDropDownClosed.
                        if (DropDownIsEmpty || hadPopupScope != (PopupScopeNode != null))
                        {
                            // Check to see if we need to cancel out the drop down
                            MainButton.Checked = false;
                            if (this is XRibbonSplitButton)
                                ((XRibbonSplitButton)this).ApplyControlStyleSet();
                            NotifyRibbonClosed();
                        }
                        else
                        {
                            // Display the drop down
                            CopyToolTipSettings();
                            HookupDropDown();
                            ButtonOffsetX.ApplyRibbonStyle();
                            ButtonOffsetX.ShowPopup();
                        }
                        ButtonOffsetY = false;
                        // ClosePopup clears ButtonOffsetX before closing, so a null here means the
                        // popup was released during the open. The close bookkeeping (unhook,
                        // tooltip restore, close tick) is then done here.
                        if (ButtonOffsetX == null)
                        {
                            OnDropDownClosed();
                            return;
                        }
                    }
                    else
                    {
                        if (ButtonOffsetX != null)
                        {
                            // A popup that is already closing is left alone so it is not closed
                            // twice. An embedded one is the exception: its IsClosing is reset so
                            // the close below goes through.
                            if (!ButtonOffsetX.IsClosing ||
                                ButtonOffsetX.IsEmbedded)
                            {
                                if (ButtonOffsetX.IsEmbedded)
                                    ButtonOffsetX.IsClosing = false;
                                // When the host view manages element focus, focus is released
                                // before closing.
                                if (xView != null && xView.HandleElementFocus)
                                    ButtonOffsetX.ReleaseFocusAndClose();
                                else
                                    ButtonOffsetX.TryClose();
                            }
                        }
                    }
                }
            }
        }

        internal void ClosePopup()
        {
            // The field is cleared before Close and Dispose, so code running during Close sees
            // IsDroppedDown as false and a nested ClosePopup has nothing to close again. The next
            // open creates a fresh popup.
            DropDownPopupBase dropDown = ButtonOffsetX;
            if (dropDown != null)
            {
                ButtonOffsetX = null;
                dropDown.Close();
                dropDown.Dispose();
            }
        }

        internal virtual void ToggleDropDown()
        {
            if (IsDroppedDown)
            {
                // An open menu, gallery or split button nested in another menu or split button, or
                // in the application menu, is not closed by its own toggle.
                if (this is XRibbonMenu || this is XRibbonGallery || this is XRibbonSplitButton)
                {
                    if (IsInMenuOrSplit || IsInApplicationMenu)
                        return;
                }
                IsDroppedDown = false;
                return;
            }
            long num = DateTime.UtcNow.Ticks;
            // Reopening is ignored within 100 ms of the last close, measured against
            // _lastCloseTick from OnDropDownClosed. 100 ms is 1,000,000 ticks at 10,000 ticks per
            // millisecond. Math.Abs stops a backward clock step from blocking opens.
            // _lastCloseTick starts at 0, so the first open always passes.
            long num2 = Math.Abs(num - _lastCloseTick);
            // If the ellapsed time is greater than 100 milliseconds, then show the
            // drop down.
            if (num2 > TimeSpan.TicksPerMillisecond * 100)
            {
                RestoreFocusAfterTextBox();

                IsDroppedDown = true;
            }
        }

        internal virtual void OpenDropDown()
        {
            // The button is checked and DropDownTick recorded before the opened notification goes
            // out.
            MainButton.Checked = true;
            DropDownTick = DateTime.UtcNow.Ticks;
            NotifyRibbonOpened();
        }

        internal virtual void ApplyTooltipSuppression()
        {
            // When HasTooltipSupport is false, both this suppression and the restore in
            // OnDropDownClosed are skipped.
            if (HasTooltipSupport)
            {
                XView xView = HostControl as XView;
                if (xView != null && xView.ShowToolTips)
                {
                    C1SuperTooltipBase tip = xView.EffectiveTooltip;
                    // OR-ing keeps the original active state when suppression is applied more than
                    // once. After the first call the tooltip is inactive, and a second call must
                    // not record that false. OnDropDownClosed restores this value and then resets
                    // it.
                    _tooltipState = tip.Active || _tooltipState;
                    tip.Active = false;
                }
            }
        }

        internal virtual void OnElementAttached(Element pane)
        {
        }

        internal virtual void OnDropDownReset()
        {
        }

        internal virtual void OnDropDownClosed()
        {
            UnhookDropDown();

            if (HasTooltipSupport)
            {
                XView xView = HostControl as XView;
                if (xView != null && xView.ShowToolTips)
                    xView.EffectiveTooltip.Active = _tooltipState;
            }

            // Reset after restoring, so the next suppression starts from the tooltip's real state.
            _tooltipState = false;
            MainButton.Checked = false;

            // At this point, we must reset this timer. Otherwise, clicking
            // on the button when a palette is down (not focusing) will
            // initially cause the palette to go away, and then reshow when
            // the UI element regains focus.
            _lastCloseTick = DateTime.UtcNow.Ticks;
            NotifyRibbonClosed();
        }

        internal virtual Control GetDropDownControl()
        {
            return null;
        }

        /// <summary>
        /// Hooks up the child elements of our drop down pane to send their messages
        /// directly to us.
        /// </summary>
        protected virtual void HookupDropDown()
        {
            // Each hookup adds another Clicked subscription per item. Every HookupDropDown must be
            // matched by UnhookDropDown (done in OnDropDownClosed) before the next one, or
            // OnHostedItemClicked runs once per extra subscription.
            ElementList items = ImageCell.GetItemList(ItemListType.Items);
            if (items != null)
                RouteDropDownHandlers(items);
            items = ImageCell.GetItemList(ItemListType.RightPaneItems);
            if (items != null)
                RouteDropDownHandlers(items);
            items = ImageCell.GetItemList(ItemListType.ExtraItems);
            if (items != null)
                RouteDropDownHandlers(items);
        }

        /// <summary>
        /// Unhooks our child elements of the drop down pane, so that they are no longer
        /// communicating to us.
        /// </summary>
        protected virtual void UnhookDropDown()
        {
            ElementList items = ImageCell.GetItemList(ItemListType.Items);
            if (items != null)
                UnrouteDropDownHandlers(items);
            items = ImageCell.GetItemList(ItemListType.RightPaneItems);
            if (items != null)
                UnrouteDropDownHandlers(items);
            items = ImageCell.GetItemList(ItemListType.ExtraItems);
            if (items != null)
                UnrouteDropDownHandlers(items);
        }

        /// <summary>
        /// Informs us that the pressed state of the check button has changed.
        /// </summary>
        internal void NotifyPressedChanged()
        {
            ProcessPressedChanged();
        }

        /// <summary>
        /// When an item is hot/not hot, we need to repaint ourselves in case
        /// there is a change.
        /// </summary>
        internal override void UpdateHotState()
        {
            ProcessHotChanged();
            base.UpdateHotState();
        }

        /// <summary>
        /// Called by drop-down base classes to inform us that the hot state may
        /// have shifted.
        /// </summary>
        protected virtual void ProcessHotChanged()
        {
        }

        /// <summary>
        /// Called by drop-down base classes to inform us that the pressed state may
        /// have shifted.
        /// </summary>
        protected virtual void ProcessPressedChanged()
        {
        }

        internal void NotifyRibbonOpened()
        {
            RibbonDropDownBase ddb = RibbonItem as RibbonDropDownBase;
            if (ddb != null)
                ddb.MarshalDropDownOpened();
        }

        internal void NotifyRibbonClosed()
        {
            RibbonDropDownBase ddb = RibbonItem as RibbonDropDownBase;
            if (ddb != null)
                ddb.MarshalDropDownClosed();
        }
        #endregion

        #region Fields

        private DropDownButton _toggleButton;
        private long _lastCloseTick;
        private bool _tooltipState;
        private bool _hasRealHot;
        private bool _wasFocusedBeforeMenuStolenFocus;
        private bool _isRestoreFocusPending;
        private XRibbonDropDownPane _item;
        private DropDownPopupBase _xDropDown;
        private bool _isProcessingDropDown;
        private DropDownAlignment _dropDownAlignment;

        #endregion

        #region Private

        // Closes the drop down when one of its hosted items is clicked.
        private void OnHostedItemClicked(object sender, EventArgs e)
        {
            // Only a visible popup is closed. The sender is cast to Element, so only elements may
            // raise this handler.
            if (ButtonOffsetX != null && ButtonOffsetX.Visible)
                ButtonOffsetX.CloseWithElement((Element)sender);
        }

        private static bool HasVisibleItems(ElementList list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Visible)
                    return true;
            }
            return false;
        }

        // Copies the tooltip settings of the host view to the view of the drop down.
        private void CopyToolTipSettings()
        {
            XView xView = HostControl as XView;
            XView dropDownView = ButtonOffsetX.ContentView;
            if (xView != null && xView.ShowToolTips)
            {
                dropDownView.ShowToolTips = true;
                C1SuperTooltipBase source = xView.EffectiveTooltip;
                C1SuperTooltipBase target = dropDownView.EffectiveTooltip;
                // ShowAlways is forced on the popup's tooltip whatever the host uses. Every other
                // listed setting is copied from the host tooltip.
                target.ShowAlways = true;
                target.Active = source.Active;
                target.AutomaticDelay = source.AutomaticDelay;
                target.AutoPopDelay = source.AutoPopDelay;
                target.InitialDelay = source.InitialDelay;
                target.ReshowDelay = source.ReshowDelay;
                target.BackColor = source.BackColor;
                target.BackgroundGradient = source.BackgroundGradient;
                target.BackgroundImage = source.BackgroundImage;
                target.BackgroundImageLayout = source.BackgroundImageLayout;
                target.Border = source.Border;
                target.BorderColor = source.BorderColor;
                target.Font = source.Font;
                target.ForeColor = source.ForeColor;
                target.IsBalloon = source.IsBalloon;
                target.MaximumWidth = source.MaximumWidth;
                target.RoundedCorners = source.RoundedCorners;
                target.Shadow = source.Shadow;
                target.StripAmpersands = source.StripAmpersands;
                target.UseFading = source.UseFading;
                target.Opacity = source.Opacity;
                target.HitTestVisible = source.HitTestVisible;
                // Cleared first so repeated opens do not pile up duplicate images.
                target.Images.Clear();
                for (int i = 0; i < source.Images.Count; i++)
                    target.Images.Add(source.Images[i]);
                return;
            }
            // When the host shows no tooltips, tooltips are turned off in the popup view too.
            dropDownView.ShowToolTips = false;
        }

        private void RouteDropDownHandlers(ElementList list)
        {
            foreach (Element element in list)
            {
                XRibbonElement ribbonElement = element as XRibbonElement;
                if (ribbonElement != null)
                {
                    ribbonElement.PopupScopeNode = ButtonOffsetX;
                    // Disabled elements still get the popup scope but no click handler, and their
                    // children are not walked.
                    if (!element.GetFlags(ElementFlags.Disabled))
                    {
                        ribbonElement.Clicked += OnHostedItemClicked;
                        if (ribbonElement.Children != null)
                            RouteDropDownHandlers(ribbonElement.Children);
                    }
                }
                else
                {
                    XRibbonGroup group = element as XRibbonGroup;
                    if (group != null && group.ContentPanel.Children != null)
                    {
                        // A group contributes the elements of its content panel, and its Launcher
                        // also closes the popup when clicked.
                        RouteDropDownHandlers(group.ContentPanel.Children);
                        group.Launcher.Clicked += OnHostedItemClicked;
                    }
                }
            }
        }

        private void UnrouteDropDownHandlers(ElementList list)
        {
            foreach (Element element in list)
            {
                XRibbonElement ribbonElement = element as XRibbonElement;
                if (ribbonElement != null)
                {
                    ribbonElement.PopupScopeNode = null;
                    if (!element.GetFlags(ElementFlags.Disabled))
                    {
                        ribbonElement.Clicked -= OnHostedItemClicked;
                        if (ribbonElement.Children != null)
                            UnrouteDropDownHandlers(ribbonElement.Children);
                    }
                }
                else
                {
                    ListItemContainer container = element as ListItemContainer;
                    if (container != null && container.Children != null)
                    {
                        UnrouteDropDownHandlers(container.Children);
                    }
                    else
                    {
                        XRibbonGroup group = element as XRibbonGroup;
                        if (group != null && group.ContentPanel.Children != null)
                        {
                            UnrouteDropDownHandlers(group.ContentPanel.Children);
                            group.Launcher.Clicked -= OnHostedItemClicked;
                        }
                    }
                }
            }
        }

        private class DropDownButton : CheckButtonElement, IToolTipEventSource, IToolTipElement
        {
            internal DropDownButton(XRibbonDropDownBase parent)
            {
                _parent = parent;
            }

            protected override GraphicsPath GetBorderPath(Style style, Rectangle layoutRect, Thickness border)
            {
                GraphicsPath path = new GraphicsPath();
                // Without rounded corners the path is the outer rectangle plus the rectangle
                // deflated by the border. Under GDI+'s default alternate fill mode the two form a
                // ring covering only the border. If the border consumes the whole rectangle, only
                // the outer rectangle is added and the shape fills solid.
                if (style.Corners.IsEmpty)
                {
                    path.AddRectangle(layoutRect);
                    layoutRect = border.Deflate(layoutRect);
                    if (layoutRect.Width > 0 && layoutRect.Height > 0)
                        path.AddRectangle(layoutRect);
                }
                else
                {
                    BuildPath(style, path, layoutRect, Thickness.Empty);
                    layoutRect = border.Deflate(layoutRect);
                    if (layoutRect.Width > 0 && layoutRect.Height > 0)
                    {
                        // CloseFigure ends the outer outline so the inner one starts a separate
                        // figure instead of being joined to it by a line.
                        path.CloseFigure();
                        BuildPath(style, path, layoutRect, border);
                    }
                }
                return path;
            }

            // This creates a combination of round-ish edge item with a triangular edge item.
            private void BuildPath(Style style, GraphicsPath path, Rectangle layoutRect, Thickness border)
            {
                // CloseButton selects the chamfered shape below. Otherwise an ordinary rounded
                // rectangle is built.
                if (!_parent.CloseButton)
                {
                    BuildRoundRectPath(style, path, layoutRect, border);
                    return;
                }

                Corners corners = style.Corners;
                // In right-to-left layout the left and right corner sizes are swapped, mirroring
                // the shape.
                if (style.RightToLeft)
                    corners = corners.SwapLeftRight();
                Rectangle crLeftBottom, crRightBottom, crLeftTop, crRightTop;
                // For the inner outline, corner sizes shrink by the border thickness: a 4-pixel
                // corner with a 1-pixel left border gives a 3-pixel-wide box. The outer outline
                // passes Thickness.Empty and keeps the full corner size.
                crLeftTop = BuildCornerRectangle(layoutRect, corners.LeftTop - border.Left, corners.LeftTop - border.Top);
                crRightTop = BuildCornerRectangle(layoutRect, corners.RightTop - border.Right, corners.RightTop - border.Top);
                crLeftBottom = BuildCornerRectangle(layoutRect, corners.LeftBottom - border.Left, corners.LeftBottom - border.Bottom);
                crRightBottom = BuildCornerRectangle(layoutRect, corners.RightBottom - border.Right, corners.RightBottom - border.Bottom);

                // The right and bottom corner boxes are moved flush to the right and bottom edges.
                crRightTop.X = layoutRect.Right - crRightTop.Width;
                crRightBottom.X = layoutRect.Right - crRightBottom.Width;
                crLeftBottom.Y = layoutRect.Bottom - crLeftBottom.Height;
                crRightBottom.Y = layoutRect.Bottom - crRightBottom.Height;

                // Each edge runs between the midpoints of two corner boxes. Consecutive lines in
                // one figure are joined, so each corner becomes a diagonal cut. Take a 20-wide
                // rectangle with 4-wide boxes, the top-left at x = 0 and the top-right moved to x
                // = 16: the top edge then runs from x = 2 to x = 18.
                path.AddLine(crLeftTop.X + (crLeftTop.Width / 2), crLeftTop.Y, crRightTop.X + (crRightTop.Width / 2), crRightTop.Y);
                path.AddLine(crRightTop.Right, crRightTop.Y + (crRightTop.Height / 2), crRightBottom.Right, crRightBottom.Bottom - (crRightBottom.Height / 2));
                path.AddLine(crRightBottom.Right - (crRightBottom.Width / 2), crRightBottom.Bottom, crLeftBottom.X + (crLeftBottom.Width / 2), crLeftBottom.Bottom);
                path.AddLine(crLeftBottom.X, crLeftBottom.Bottom - (crLeftBottom.Height / 2), crLeftTop.X, crLeftTop.Y + (crLeftTop.Height / 2));
            }

            public override string ToolTipText
            {
                get
                {
                    // The text is requested again on every read, so ToolTipRequested listeners can
                    // replace it. With no listener the stored text is returned unchanged.
                    ElementToolTipEventArgs args = new ElementToolTipEventArgs(base.ToolTipText);
                    if (ToolTipRequested != null)
                        ToolTipRequested(this, args);
                    return args.Text;
                }
                set
                {
                    base.ToolTipText = value;
                }
            }

            #region Implementation
            protected override void OnClick()
            {
                _parent.ToggleDropDown();
            }

            public override void OnDoubleClick(EventArgs args)
            {
                // Only handle double clicks that followed an actual click.
                if (_isActualClick)
                    _parent.OnLayoutChanged();
            }

            public override void OnMouseDown(MouseEventArgs args)
            {
                // The right button starts a press on the parent, which OnMouseUp completes. It
                // never toggles the drop down.
                if (args.Button == MouseButtons.Right)
                    _parent.BeginMousePress(args);
                // Cleared on every press, so a double click only counts when this press produced
                // the click.
                _isActualClick = false;
                if (IsEnabled)
                {
                    // The drop down toggles on mouse down, not up. An AppMenuButton parent toggles
                    // even when this button is not hot.
                    if (IsHot || _parent is AppMenuButton)
                    {
                        // Only accept left mouse only (not system clicks)
                        if (args.Button == MouseButtons.Left)
                        {
                            _isActualClick = true;

                            // Perform the click operation
                            OnClick();
                        }
                    }
                }
            }

            public override void OnMouseUp(MouseEventArgs e)
            {
                if (IsEnabled == false)
                {
                    // Pass the hot state up to the visible parent.
                    Element el = RibbonUtil.GetVisibleParent(this);
                    if (el != null)
                        el.IsHot = true;
                }
                else if (IsHot == false) // set HOT after a drop.
                    IsHot = true;

                if (e.Button == MouseButtons.Right)
                    _parent.CompleteMouseClick(e);
            }

            protected override void LayoutChildren(Graphics gr)
            {
                XRibbonSplitButton xrsb = this._parent as XRibbonSplitButton;
                if (xrsb == null || xrsb.HasStatusBarChild == false)
                {
                    base.LayoutChildren(gr);
                    return;
                }

                // For a split button with a status bar child, NotWeightedForFit is cleared only
                // during layout. It is always left set afterwards, whatever its earlier value.
                SetFlags(ElementFlags.NotWeightedForFit, false);
                base.LayoutChildren(gr);
                SetFlags(ElementFlags.NotWeightedForFit, true);
            }

            protected override void OnStateChanged(ElementFlags previous)
            {
                base.OnStateChanged(previous);

                // Propagate this element's state up to
                // the parent.
                if (IsPressed != ((previous & ElementFlags.Pressed) == ElementFlags.Pressed))
                {
                    _parent.IsPressed = IsPressed;
                    _parent.NotifyPressedChanged();
                }
                if (IsHot != ((previous & ElementFlags.Hot) == ElementFlags.Hot))
                {
                    // If we're setting hot to true, then we should also propogate
                    // this up to the parent. Otherwise, only clear the parent's hot
                    // state if the split part of a split button is not hot.
                    if (IsHot == true)
                        _parent.IsHot = true;
                    else if (_parent.IsHot == true)
                    {
                        // While the split part of a split button is hot, the parent stays hot.
                        XRibbonSplitButton xrsb = this._parent as XRibbonSplitButton;
                        if (xrsb == null || RibbonUtil.IsHotElement(xrsb.SplitButtonElement) == false)
                            _parent.IsHot = false;
                    }

                    // Redraw the object
                    _parent.UpdateHotState();

                    if (IsHot == true)
                    {
                        // The parent must have a Parent here. Going hot clears the hot state of
                        // every sibling's button, leaving this one the only hot button in the
                        // container.
                        ElementList children = _parent.Parent.Children;

                        // Clear all other hot items.
                        foreach (Element el in children)
                        {
                            if (el is XRibbonButton)
                                ((XRibbonButton)el).MainButton.IsHot = false;
                            else if (el is XRibbonDropDownBase)
                            {
                                if (el != _parent)
                                {
                                    ((XRibbonDropDownBase)el).MainButton.IsHot = false;
                                    if (el is XRibbonSplitButton)
                                        ((XRibbonSplitButton)el).SplitButtonElement.IsHot = false;
                                }
                            }
                            else if (el is ButtonGroupElement)
                            {
                                // Clear the state of any toggle buttons in the group.
                                foreach (XRibbonToggleButton l in ((ButtonGroupElement)el).Children)
                                    l.MainButton.IsHot = false;
                            }
                        }
                    }
                }
            }

            [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public override string UiaName
            {
                // A fixed UI Automation name, independent of the element's text.
                get { return "Open"; }
            }

            #endregion

            #region Fields and events

            public event EventHandler<ElementToolTipEventArgs> ToolTipRequested;

            private XRibbonDropDownBase _parent;

            // Used when we are generating a click from onmousedown. This
            // allows us to ignore double clicks that we did
            // not originate.
            private bool _isActualClick;
            #endregion
        }
        #endregion
    }
}
