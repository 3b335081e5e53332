/*
 * Runs a ribbon dropdown menu popup: it sizes and places the scrollable pane, tracks one
 * highlighted item, and handles keyboard navigation, mnemonics and UI Automation children. On
 * show, the visible and enabled buttons, dropdowns and button-group toggles are collected into
 * _focusableItems and subscribed to for hot-state changes. On hide, the handlers are removed and
 * the list is emptied. The highlight is held in _highlightedMenuItem and changes through
 * ActiveInstance for keyboard moves and through OnXElementPropertyChanged for hot-state changes.
 * IsLayoutPending is raised while hot state is changed from here, and the handler ignores events
 * while it is set. Arrow keys can open a nested dropdown and highlight the first item of that
 * dropdown's controller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.Ribbon;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using System.Linq;

internal class RibbonDropDownController : DropDownPopupBase
{
    private ScrollableDropDownPane2 _scrollablePanel;
    private XRibbonElement _highlightedMenuItem;
    private RibbonGroupPanel _ownerPanel;
    /// <summary>
    /// Rebuilt on each show in the pane's order; this order is what Up, Down, Home and End walk
    /// through.
    /// </summary>
    private List<XRibbonElement> _focusableItems = new List<XRibbonElement>();

    public RibbonDropDownController(XRibbonDropDownBase ownerDropDown)
        : base(ownerDropDown)
    {
        _scrollablePanel = ownerDropDown.ImageCell as ScrollableDropDownPane2;
        // A direct cast, so construction throws for any owner that is not a RibbonGroupPanel,
        // whereas the pane above just becomes null.
        _ownerPanel = (RibbonGroupPanel)ownerDropDown;
        IsInteractive = true;
        RestoreFocusOnClose = true;
        EnterDisabled = true;
        EscapeDisabled = true;
        HasFrame = true;
    }

    private C1.Win.Accessibility.UiaItem _uiaItem => RibbonRootItem.FindCachedItem(_ownerPanel.RibbonItem, _ownerPanel.RibbonItem);

    internal XRibbonElement ActiveInstance
    {
        get
        {
            return _highlightedMenuItem;
        }
        // Assigning the current item does nothing. Assigning null only drops the reference and
        // leaves the old item's hot state unchanged, because ClearHighlight runs only when both
        // values are non-null.
        set
        {
            if (value != _highlightedMenuItem)
            {
                if (value != null && _highlightedMenuItem != null)
                {
                    IsLayoutPending = true;
                    ClearHighlight();
                    IsLayoutPending = false;
                }
                _highlightedMenuItem = value;
                if (_highlightedMenuItem != null)
                {
                    IsLayoutPending = true;
                    // Marks the part that draws as hot for each kind of item. The combo box branch
                    // must stay ahead of the general XRibbonDropDownBase branch, because a combo
                    // box is also handled as one (see the cast inside it).
                    if (_highlightedMenuItem is XRibbonButton)
                        XRibbonElement.SetHotWithoutEvents(((XRibbonButton)_highlightedMenuItem).MainButton, true);
                    else if (_highlightedMenuItem is XRibbonSplitButton)
                        XRibbonElement.SetHotWithoutEvents(((XRibbonSplitButton)_highlightedMenuItem).SplitButtonElement, true);
                    else if (_highlightedMenuItem is ComboBoxElement)
                    {
                        XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase)_highlightedMenuItem).MainButton, true);
                        ((ComboBoxElement)_highlightedMenuItem).MenuImageRow.IsHot = true;
                    }

                    else if (_highlightedMenuItem is XRibbonDropDownBase)
                        XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase)_highlightedMenuItem).MainButton, true);

                    // ensure previous item visible
                    int indexPrev;
                    // Finds the nearest visible top-level item above the new highlight. Inside a
                    // button group, a visible earlier sibling cancels the search with -1;
                    // otherwise the search starts above the group itself.
                    Element parent = _highlightedMenuItem.Parent;
                    ElementList items = _scrollablePanel.OwnerItem;
                    if (parent is ButtonGroupElement)
                    {
                        indexPrev = parent.Children.IndexOf(_highlightedMenuItem) - 1;
                        while (indexPrev >= 0 && !parent.Children[indexPrev].Visible)
                            indexPrev--;
                        if (indexPrev < 0)
                        {
                            indexPrev = items.IndexOf(parent) - 1;
                        }
                        else
                            indexPrev = -1;
                    }
                    else
                        indexPrev = items.IndexOf(_highlightedMenuItem) - 1;
                    while (indexPrev >= 0 && !items[indexPrev].Visible)
                        indexPrev--;
                    // If that item is a menu label, it is scrolled in first so the heading stays
                    // visible. For [Label, Btn1], highlighting Btn1 gives indexPrev 0, so the
                    // label is shown and then Btn1.
                    if (indexPrev >= 0 && (items[indexPrev] is MenuLabelItem))
                    {
                        _scrollablePanel.ScrollSurface.ScrollIntoView(items[indexPrev]);
                    }
                    _scrollablePanel.ScrollSurface.ScrollIntoView(_highlightedMenuItem);
                    _scrollablePanel.ScrollPanel.Target(_highlightedMenuItem);
                    IsLayoutPending = false;
                }
            }
        }
    }

    /// <summary>
    /// Nulling the field first makes the setter mark hot and scroll again even when element is
    /// already highlighted, and it skips clearing the old highlight.
    /// </summary>
    internal void ReselectElement(XRibbonElement element)
    {
        _highlightedMenuItem = null;
        ActiveInstance = element;
    }

    protected override Image PopupBackgroundImage
    {
        get
        {
            _ = RibbonOwner.RibbonItem.RibbonControl;
            return base.PopupBackgroundImage;
        }
    }

    /// <summary>
    /// Measures the scroll surface at its own size, sizes the scroll panel to it, and gives
    /// CurrentStyle the smaller of that height and 72 logical units. It always returns true.
    /// </summary>
    protected override bool TryCustomPlacement(ref int x, ref int y, ref int width, ref int height, Rectangle refRect)
    {
        ScrollablePanel content = _scrollablePanel.ScrollSurface;

        content.ScrollPosition = Point.Empty;
        content.Width = -1;
        content.Height = -1;

        using (Graphics g = ContentView.CreateGraphics())
            content.Layout(g);
        width = content.Width;
        height = content.Height;

        _scrollablePanel.ScrollPanel.Size = new Size(width, height);
        _scrollablePanel.CurrentStyle = Math.Min(height, LogicalToDeviceUnits(72));
        _scrollablePanel.ContentHeight = content.Height;

        int borderWidth = LogicalToDeviceUnits(4);
        width += borderWidth;
        height += borderWidth;

        Rectangle rectRef = refRect;
        Rectangle screen = Screen.FromRectangle(rectRef).WorkingArea;

        bool reverse = RibbonOwner.IsRightToLeft;

        // Default becomes Left when the popup is at least as wide as the reference, and Right
        // otherwise; right-to-left mirrors both. For example, with refRect X=100, Width=200 and
        // width=150, left-to-right Default gives Right, so x = 300 - 150 = 150.
        switch (RibbonOwner.ShortcutKeys)
        {
            case DropDownAlignment.Default:
                if (width >= rectRef.Width)
                    goto case DropDownAlignment.Left;
                else
                    goto case DropDownAlignment.Right;
            case DropDownAlignment.Right:
                x = reverse ? rectRef.X : rectRef.Right - width;
                break;
            case DropDownAlignment.Left:
                x = reverse ? rectRef.Right - width : rectRef.X;
                break;
            case DropDownAlignment.Center:
                x = rectRef.X + (rectRef.Width - width) / 2;
                break;
        }
        if (x + width > screen.Right)
            x = screen.Right - width;

        y = rectRef.Bottom;
        // Below first, then above. If neither fits, the popup stays below, is cut at the screen
        // bottom and the scroll panel shrinks to match. For example, with bottom 1040, refRect 670
        // to 700 and height 800, above gives -130, so y=700 and height=340.
        if (y + height > screen.Bottom)
        {
            y = rectRef.Top - height;
            if (y < screen.Top)
            {
                y = rectRef.Bottom;
                height = screen.Bottom - y;
                _scrollablePanel.ScrollPanel.Height = height - borderWidth;
            }
        }
        if (x < screen.Left)
            x = screen.Left;

        return true;
    }
    internal override XView CreateView()
    {
        return new DropDownUiaContainer();
    }
    private class DropDownUiaContainer : CalendarView, ISupportUiaContainer
    {
        private RibbonGroupPanel OwnerPanel => (RibbonGroupPanel)((XRibbonDropDownPane)Element)?.OwnerDropDown;

        public override C1.Win.Accessibility.UiaItem GetUiaItem(bool create = false, C1.Win.Accessibility.UiaItem parent = null)
        {
            return RibbonRootItem.FindCachedItem(OwnerPanel.RibbonItem, this);
        }

        /// <summary>
        /// Exposes the non-header elements through their ribbon items, then appends every
        /// RibbonMenuHeader as text, so headers come after all other items whatever their position
        /// in the pane.
        /// </summary>
        IEnumerable<C1.Win.Accessibility.UiaItem> ISupportUiaContainer.GetInnerItems(C1.Win.Accessibility.UiaItem parent)
        {
            ElementList elements = ((ScrollableDropDownPane2)OwnerPanel.ImageCell).OwnerItem;
            List<C1.Win.Accessibility.UiaItem> innerItems = RibbonRootItem.CreateUiaItems(GetUiaItem(false, null),
                elements.Cast<XRibbonElement>().Where(x => !(x is RibbonMenuHeader)).Select(x => (RibbonItem)x.RibbonItem), null);
            foreach (XRibbonElement header in elements.Cast<XRibbonElement>().Where(x => x is RibbonMenuHeader))
            {
                innerItems.Add(new UiaText((ISupportUia)header, parent, null, null, null, null, null));
            }
            return innerItems;
        }
    }
    /// <summary>
    /// Each child of a button group is cast to XRibbonToggleButton by the foreach. The highlight is
    /// cleared before the base refresh, so the popup opens with nothing highlighted.
    /// </summary>
    protected override void OnShownRefresh()
    {
        _focusableItems.Clear();

        foreach (Element child in _scrollablePanel.OwnerItem)
        {
            if (child.Visible && child.Enabled)
            {
                ButtonGroupElement group;

                if (child is XRibbonButton || child is XRibbonDropDownBase)
                {
                    XRibbonElement xElement = (XRibbonElement)child;
                    _focusableItems.Add(xElement);
                    xElement.HotStateChanged += new EventHandler(OnXElementPropertyChanged);
                }
                else if ((group = child as ButtonGroupElement) != null)
                {
                    foreach (XRibbonToggleButton itemButton in group.Children)
                    {
                        _focusableItems.Add(itemButton);
                        itemButton.HotStateChanged += new EventHandler(OnXElementPropertyChanged);
                    }
                }
            }
        }

        ClearHighlight();
        base.OnShownRefresh();
        _uiaItem?.RefreshInnerItems();
    }

    /// <summary>
    /// A new delegate for the same method and target still matches the one added on show, so these
    /// handlers are removed.
    /// </summary>
    protected override void OnHiddenRefresh()
    {
        base.OnHiddenRefresh();
        ClearHighlight();
        for (int i = 0; i < _focusableItems.Count; i++)
        {
            _focusableItems[i].HotStateChanged -= new EventHandler(OnXElementPropertyChanged);
        }
        _focusableItems.Clear();
        _uiaItem?.RefreshInnerItems();
    }

    /// <summary>
    /// Keys are acted on only when the base call leaves them unhandled and the popup is not
    /// detached. Returning early leaves the key unhandled, for example while a combo box list is
    /// open or its text box has focus.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        bool rightToLeft = RibbonOwner.IsRightToLeft;

        base.OnKeyDown(e);
        if (!e.Handled && !base.IsDetached)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    if (IsItemInSubMenu || IsBackButtonActive())
                        return;
                    // Items other than button, split button and combo box are handled like the
                    // opening arrow, so Enter opens a dropdown's popup.
                    if (!(_highlightedMenuItem is XRibbonButton || _highlightedMenuItem is XRibbonSplitButton || _highlightedMenuItem is ComboBoxElement))
                        goto case Keys.Right;
                    _highlightedMenuItem.OnActivate();
                    e.Handled = true;
                    break;
                case Keys.Escape:
                    if (IsItemInSubMenu)
                        ((XRibbonDropDownBase)_highlightedMenuItem).ButtonOffsetX.CloseDropDown(false);
                    else if (IsBackButtonActive() && _highlightedMenuItem.XIsActive)
                        return;
                    else
                    {
                        // Closes this popup and gives the highlight back to the owner element in
                        // whichever kind of parent popup scope holds it.
                        CloseDropDown(false);
                        XRibbonDropDownBase menu = RibbonOwner;
                        if (menu.PopupScopeNode is RibbonDropDownView)
                            ((RibbonDropDownView)menu.PopupScopeNode).SelectElement(menu);
                        else if (menu.PopupScopeNode is DropDownNavigator)
                            ((DropDownNavigator)menu.PopupScopeNode).SelectElement(menu);
                        else if (menu.PopupScopeNode is GalleryDropDownPopup)
                            ((GalleryDropDownPopup)menu.PopupScopeNode).SelectElement(menu);
                    }
                    e.Handled = true;
                    break;
                // In left-to-right mode, Left closes an open combo list or, inside a parent popup,
                // acts as Escape. In right-to-left mode, it opens the highlighted dropdown and
                // highlights the first focusable item of the child controller, if that controller
                // is visible and has items. Right mirrors this.
                case Keys.Left:
                    if (IsBackButtonActive())
                        return;
                    if (!rightToLeft)
                    {
                        if (IsItemInSubMenu)
                        {
                            ((XRibbonDropDownBase)_highlightedMenuItem).ButtonOffsetX.TryClose();
                            e.Handled = true;
                        }
                        else if (GetOwnerForm() is DropDownPopupBase)
                        {
                            goto case Keys.Escape;
                        }
                    }
                    else
                    {
                        if (_highlightedMenuItem is XRibbonDropDownBase)
                        {
                            XRibbonDropDownBase ddb = (XRibbonDropDownBase)_highlightedMenuItem;
                            ddb.ToggleDropDown();
                            RibbonDropDownController xmn = ddb.ButtonOffsetX as RibbonDropDownController;
                            if (xmn != null && xmn.Visible && xmn._focusableItems.Count > 0)
                                xmn.ActiveInstance = xmn._focusableItems[0];
                            e.Handled = true;
                        }
                    }
                    break;
                case Keys.Right:
                    if (IsBackButtonActive())
                        return;
                    if (!rightToLeft)
                    {
                        if (!(_highlightedMenuItem is XRibbonDropDownBase))
                            return;
                        XRibbonDropDownBase ddb = (XRibbonDropDownBase)_highlightedMenuItem;
                        ddb.ToggleDropDown();
                        RibbonDropDownController xmn = ddb.ButtonOffsetX as RibbonDropDownController;
                        if (xmn != null && xmn.Visible && xmn._focusableItems.Count > 0)
                            xmn.ActiveInstance = xmn._focusableItems[0];
                        e.Handled = true;
                    }
                    else
                    {
                        if (IsItemInSubMenu)
                        {
                            ((XRibbonDropDownBase)_highlightedMenuItem).ButtonOffsetX.TryClose();
                            e.Handled = true;
                        }
                        else if (GetOwnerForm() is DropDownPopupBase)
                        {
                            goto case Keys.Escape;
                        }
                    }
                    break;
                // Up and Down wrap around the list and are marked handled even when the list is
                // empty.
                case Keys.Up:
                    if (IsItemInSubMenu)
                        return;
                    if (_focusableItems.Count > 0)
                        FocusPreviousItem();
                    e.Handled = true;
                    break;
                case Keys.Down:
                    if (IsItemInSubMenu)
                        return;
                    if (_focusableItems.Count > 0)
                        FocusNextItem();
                    e.Handled = true;
                    break;
                case Keys.Home:
                    if (IsItemInSubMenu || IsBackButtonActive())
                        return;
                    if (_focusableItems.Count > 0)
                        FocusFirstItem();
                    e.Handled = true;
                    break;
                case Keys.End:
                    if (IsItemInSubMenu || IsBackButtonActive())
                        return;
                    if (_focusableItems.Count > 0)
                        FocusLastItem();
                    e.Handled = true;
                    break;
            }
        }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        // Only characters above 32 are looked up, so space and control characters never trigger a
        // mnemonic. The highlight is cleared before the mnemonic is handled.
        if (!e.Handled && !base.IsDetached && e.KeyChar > 32)
        {
            IMnemonicElement element = Element.FindMnemonic(_scrollablePanel, e.KeyChar);
            if (element != null)
            {
                ClearHighlight();
                e.Handled = element.HandleMnemonic();
            }
        }
    }

    /// <summary>
    /// Reacts to hot-state changes made outside this class, such as hovering. An item that became
    /// hot is taken over directly instead of through ActiveInstance, so its hot state is not set
    /// again and the old item is not cleared here.
    /// </summary>
    private void OnXElementPropertyChanged(object sender, EventArgs e)
    {
        if (!IsLayoutPending)
        {
            XRibbonElement element = (XRibbonElement)sender;
            if (element == _highlightedMenuItem && !element.IsHot)
            {
                IsLayoutPending = true;
                ClearHighlight();
                IsLayoutPending = false;
            }
            else if (element.IsHot && element != _highlightedMenuItem)
            {
                _highlightedMenuItem = element;
                _scrollablePanel.ScrollSurface.ScrollIntoView(element);
                _scrollablePanel.ScrollPanel.Target(element);
            }
        }
    }

    /// <summary>
    /// Appends, without clearing, the heights of visible elements in order, recursing into button
    /// groups so each grouped button adds its own height.
    /// </summary>
    protected void MeasureElementHeights(List<int> heightList, ElementList elements)
    {
        for (int i = 0; i < elements.Count; i++)
        {
            Element element = elements[i];
            if (element.Visible)
            {
                if (element is ButtonGroupElement)
                {
                    MeasureElementHeights(heightList, ((ButtonGroupElement)element).Children);
                }
                else
                {
                    heightList.Add(element.Height);
                }
            }
        }
    }

    /// <summary>
    /// Turns off the hot parts for each kind of item. Items of any other type keep their hot state,
    /// but the reference is still dropped.
    /// </summary>
    private void ClearHighlight()
    {
        if (_highlightedMenuItem != null)
        {
            if (_highlightedMenuItem is XRibbonButton)
            {
                XRibbonButton button = (XRibbonButton)_highlightedMenuItem;
                XRibbonElement.SetHotWithoutEvents(button.MainButton, false);
                if (button.ButtonOffsetX)
                    button.ImageCell.IsHot = false;
            }
            else if (_highlightedMenuItem is XRibbonSplitButton)
            {
                XRibbonSplitButton splitButton = (XRibbonSplitButton)_highlightedMenuItem;
                XRibbonElement.SetHotWithoutEvents(splitButton.SplitButtonElement, false);
                XRibbonElement.SetHotWithoutEvents(splitButton.MainButton, false);
                if (splitButton.ButtonOffsetX)
                    splitButton.ImageCell.IsHot = false;
            }
            else if (_highlightedMenuItem is ComboBoxElement)
            {
                ComboBoxElement comboBox = (ComboBoxElement)_highlightedMenuItem;
                XRibbonElement.SetHotWithoutEvents(comboBox, false);
                XRibbonElement.SetHotWithoutEvents(comboBox.MainButton, false);
                if (comboBox.ButtonOffsetX)
                {
                    comboBox.MenuImageRow.IsHot = false;
                    comboBox.GetComboPanel().IsHot = false;
                }
            }
            else if (_highlightedMenuItem is XRibbonMenu)
            {
                XRibbonMenu menu = (XRibbonMenu)_highlightedMenuItem;
                XRibbonElement.SetHotWithoutEvents(menu.MainButton, false);
                if (menu.ButtonOffsetX)
                    menu.ImageCell.IsHot = false;
            }
            else if (_highlightedMenuItem is XRibbonGallery)
            {
                XRibbonGallery gallery = (XRibbonGallery)_highlightedMenuItem;
                XRibbonElement.SetHotWithoutEvents(gallery.MainButton, false);
                if (gallery.ButtonOffsetX)
                    gallery.ImageCell.IsHot = false;
            }
        }
        _highlightedMenuItem = null;
    }

    /// <summary>
    /// Each keyboard move also stamps StateBits with the current UTC tick count.
    /// </summary>
    private void FocusFirstItem()
    {
        ActiveInstance = _focusableItems[0];
        _scrollablePanel.StateBits = DateTime.UtcNow.Ticks;
    }

    private void FocusLastItem()
    {
        ActiveInstance = _focusableItems[_focusableItems.Count - 1];
        _scrollablePanel.StateBits = DateTime.UtcNow.Ticks;
    }

    /// <summary>
    /// Wraps to the first item. With 3 items and index 2 highlighted, 3 is not below 3, so index 0
    /// is chosen; an item missing from the list gives IndexOf -1 + 1 = 0. Callers ensure the list
    /// is not empty.
    /// </summary>
    private void FocusNextItem()
    {
        int indexNew = 0;
        if (_highlightedMenuItem != null)
        {
            int indexCurrent = _focusableItems.IndexOf(_highlightedMenuItem) + 1;
            if (indexCurrent < _focusableItems.Count)
                indexNew = indexCurrent;
        }
        ActiveInstance = _focusableItems[indexNew];
        _scrollablePanel.StateBits = DateTime.UtcNow.Ticks;
    }

    /// <summary>
    /// Wraps to the last item. From index 0, or with nothing highlighted, it goes to Count - 1; an
    /// item missing from the list gives -2, which also picks the last item.
    /// </summary>
    private void FocusPreviousItem()
    {
        int indexNew = _focusableItems.Count - 1;
        if (_highlightedMenuItem != null)
        {
            int indexCurrent = _focusableItems.IndexOf(_highlightedMenuItem) - 1;
            if (indexCurrent >= 0)
                indexNew = indexCurrent;
        }
        ActiveInstance = _focusableItems[indexNew];
        _scrollablePanel.StateBits = DateTime.UtcNow.Ticks;
    }

    /// <summary>
    /// True only while the highlighted item is a combo box whose list is open.
    /// </summary>
    private bool IsItemInSubMenu
    {
        get
        {
            ComboBoxElement xElement = _highlightedMenuItem as ComboBoxElement;
            return xElement != null && xElement.IsDroppedDown;
        }
    }

    /// <summary>
    /// True when an editable combo box's text box has focus, so most navigation keys are left to
    /// the text box.
    /// </summary>
    private bool IsBackButtonActive()
    {
        ComboBoxElement xElement = _highlightedMenuItem as ComboBoxElement;
        return xElement != null && xElement.IsEditable && ((Control)xElement.EditTextBox).Focused;
    }
}
