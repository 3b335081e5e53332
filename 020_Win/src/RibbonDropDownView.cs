/*
 * Implements the popup view of a ribbon drop-down pane. It measures the pane's content and caps
 * the height at a per-column item count. It then places the popup next to the owner's bounds,
 * inside the screen working area. It also tracks one keyboard-highlighted child element, which the
 * arrow, Home, End, Return and Escape keys move, activate or leave. OnAttached builds
 * HookedElements from the visible, enabled children and subscribes to their hot-state events;
 * OnDetached unsubscribes and empties it, so keyboard navigation has elements only between those
 * calls. The ActiveElement setter, UnselectItems and OnHotStateChange share _current and the
 * _processingCurrent flag. A nested provider exposes the pane's children to UI Automation.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;

internal class RibbonDropDownView : DropDownPopupBase
{

    /// <summary>
    /// Owner's pane element cast to ResizableDropDownPane; the members below dereference it without
    /// a null check, so the owner's PaneElement must be of that type.
    /// </summary>
    protected ResizableDropDownPane Host;
    /// <summary>
    /// Currently highlighted element; written by ActiveElement, SelectElement and OnHotStateChange,
    /// and reset to null by UnselectItems.
    /// </summary>
    private XRibbonElement _current;

    /// <summary>
    /// Navigable elements in pane order, with the toggle buttons of a button group flattened in
    /// place of the group; Up, Down, Home and End walk this list by index.
    /// </summary>
    internal List<XRibbonElement> HookedElements = new List<XRibbonElement>();

    /// <summary>
    /// Looks up the cached UI Automation item first under the owning drop-down, then under the
    /// owner item itself; the result can be null, so callers use the null-conditional operator.
    /// </summary>
    private UiaItem UiaItem
    {
        get
        {
            return RibbonRootItem.FindCachedItem(((XRibbonDropDownPane)Host).OwnerItem, Host.OwnerDropDown)
                ?? RibbonRootItem.FindCachedItem(((XRibbonDropDownPane)Host).OwnerItem, ((XRibbonDropDownPane)Host).OwnerItem);
        }
    }

    /// <summary>
    /// Turns on every input flag of the base popup so the view receives keys, focus, mnemonics and
    /// navigation.
    /// </summary>
    public RibbonDropDownView(XRibbonDropDownBase owner) : base(owner)
    {
        Host = owner.PaneElement as ResizableDropDownPane;
        _acceptsInput = true;
        _acceptsKeys = true;
        _acceptsFocus = true;
        _acceptsMnemonic = true;
        _acceptsNavigation = true;
    }


    /// <summary>
    /// Assigning the value that is already current does nothing at all, which is why SelectElement
    /// nulls _current first when a refresh is needed.
    /// </summary>
    internal XRibbonElement ActiveElement
    {
        get
        {
            return _current;
        }
        set
        {
            if (value != _current)
            {
                // The flag is raised around UnselectItems so that any HotStateChanged raised while
                // the old highlight is cleared is ignored by OnHotStateChange.
                _processingCurrent = true;
                UnselectItems();
                _processingCurrent = false;
                _current = value;
                if (_current != null)
                {
                    _processingCurrent = true;

                    // Only the inner part is made hot, without raising events. That part is the
                    // main button, the split-button part, or the internal element of a drop-down,
                    // and combo boxes also light their image row. Other element types get no
                    // highlight here but are still scrolled into view.
                    if (_current is XRibbonButton)
                    {
                        XRibbonElement.SetHotWithoutEvents(((XRibbonButton)_current).MainButton, true);
                    }
                    else if (_current is XRibbonSplitButton)
                    {
                        XRibbonElement.SetHotWithoutEvents(((XRibbonSplitButton)_current).SplitButtonElement, true);
                    }
                    else if (_current is XRibbonDropDownBase)
                    {
                        XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase)_current).InternalElement, true);

                        if (_current is ComboBoxElement)
                        {
                            ((ComboBoxElement)_current).MenuImageRow.IsHot = true;
                        }
                    }

                    // Finds the nearest visible element before the current one; if it is a
                    // MenuLabelItem, that label is scrolled into view too, so the heading above
                    // stays visible.
                    Element parent = _current.Parent;
                    ElementList siblings = Host.OwnerItem;
                    int index;

                    // Inside a button group only the first visible child looks past the group. For
                    // example, with a group at pane index 3 holding [hidden, A, B], selecting A
                    // gives index 0, which is hidden, so the search moves on to pane index 2.
                    // Selecting B finds A visible and sets -1, which skips the label check.
                    if (parent is ButtonGroupElement)
                    {
                        index = parent.Children.IndexOf(_current) - 1;
                        while (index >= 0 && !parent.Children[index].Visible)
                        {
                            --index;
                        }
                        if (index < 0)
                        {
                            // This is the first visible element in the panel, we need to scroll towards the start of the containing ElementList
                            index = siblings.IndexOf(parent) - 1;
                        }
                        else
                        {   
                            index = -1;
                        }
                    }
                    else
                    {
                        index = siblings.IndexOf(_current) - 1;
                    }

                    // Walks back over hidden pane entries; stopping below zero means there is no
                    // label to reveal.
                    while (index >= 0 && !siblings[index].Visible)
                    {
                        --index;
                    }

                    if (index >= 0 && siblings[index] is MenuLabelItem)
                    {
                        Host.ScrollSurface.ScrollIntoView(siblings[index]);
                    }

                    // The current element is scrolled after the label so that it ends up visible
                    // even if revealing the label moved it.
                    Host.ScrollSurface.ScrollIntoView(_current);
                    Host.ScrollPanel.UpdateLayout(_current);
                
                    _processingCurrent = false;
                }
            }
        }
    }

    /// <summary>
    /// Nulling _current without unhighlighting it lets the setter's equality check pass, so
    /// highlighting and scrolling are reapplied even when value is already current; Escape uses
    /// this to re-highlight the owner in the parent popup.
    /// </summary>
    internal void SelectElement(XRibbonElement value)
    {
        _current = null;
        ActiveElement = value;
    }

    protected override Image DisplayImage
    {
        get
        {
            _ = DropDownElement.RibbonItem.RibbonControl;
            return base.DisplayImage;
        }
    }

    /// <summary>
    /// Fills x, y, width and height from measured content, then adds the grip label and border and
    /// clamps the result to the working area of the screen containing popupBounds. The method
    /// always returns true.
    /// </summary>
    protected override bool ComputeDropDownBounds(ref int x, ref int y, ref int width, ref int height, Rectangle popupBounds)
    {
        int paneWidth = 0;
        int itemsPerColumnCount = 0;

        // Size hints are read only outside the application menu: a menu uses LayoutMode as its
        // width and LayoutFlags as its items per column, and a split button uses WidthHint and
        // HeightHint. Only the widths are converted to device units.
        if (!DropDownElement.IsInApplicationMenu)
        {
            if (DropDownElement is XRibbonMenu)
            {
                XRibbonMenu menu = (XRibbonMenu)DropDownElement;
                paneWidth = LogicalToDeviceUnits(menu.LayoutMode);
                itemsPerColumnCount = menu.LayoutFlags;
            }
            else if (DropDownElement is XRibbonSplitButton)
            {
                XRibbonSplitButton splitButton = (XRibbonSplitButton)DropDownElement;
                paneWidth = LogicalToDeviceUnits(splitButton.WidthHint);
                itemsPerColumnCount = splitButton.HeightHint;
            }
        }


        // The scroll position returns to the origin and both dimensions are reset each time bounds
        // are computed, before Layout measures the panel.
        ScrollablePanel labelPanel = Host.ScrollSurface;
        labelPanel.ScrollPosition = System.Drawing.Point.Empty;
        labelPanel.Width = -1;
        labelPanel.Height = -1;

        // Specified width (ContentWidth)
        if (paneWidth >= LogicalToDeviceUnits(100))
        {
            InternalElement.AutoSizeElement = AutoSizeElement.Both;
            width = paneWidth;

            this.Host.ScrollPanel.Width = width;
            this.Host.ContentColumn.Width = width;
            labelPanel.Width = width;

            // Layout labelPanel with fixed width
            using (Graphics gpImg = InternalElement.CreateGraphics())
            {
                labelPanel.Layout(gpImg);
            }

            ForceContentLayout();
        }

        // Layout labelPanel
        using (Graphics gpImg = InternalElement.CreateGraphics())
        {
            labelPanel.Layout(gpImg);
        }

        // Width ans Height of labelPanel
        width = labelPanel.Width;
        height = labelPanel.Height;

        // Caps the visible height at itemsPerColumnCount rows. For example, five visible 22-pixel
        // rows with a limit of 3 subtract heights[4] and heights[3], leaving 66. Because rows were
        // dropped, ScrollPanel.ButtonSize is then added for a scroll button. With three or fewer
        // rows the height is unchanged.
        if (itemsPerColumnCount > 0 && Host.OwnerItem.Count > 0)
        {
            List<int> heights = new List<int>(Host.OwnerItem.Count);
            FindChildItemHeight(heights, Host.OwnerItem);

            int index = heights.Count;
            while (index > itemsPerColumnCount)
            {
                --index;
                height -= heights[index];
            }
            if (index < heights.Count)
            {
                height += Host.ScrollPanel.ButtonSize;
            }
        }

        this.Host.ScrollPanel.Size = new Size(width, height);

        // The grip panel's height counts only when ItemKey is true and MainButton is false; its
        // width is then matched to the label panel.
        int labelHeight = 0;
        if (DropDownElement.ItemKey && !((XRibbonElement)DropDownElement).MainButton)
        {
            labelHeight = this.Host.GripPanel.Height;
            this.Host.GripPanel.Width = labelPanel.Width;
        }

        // CurrentStyle receives the label height plus the height capped at 72 logical units, while
        // ContentHeight receives the label height plus the full, uncapped label panel height.
        Host.CurrentStyle = labelHeight + Math.Min(height, LogicalToDeviceUnits(72));
        Host.ContentHeight = labelHeight + labelPanel.Height;

        height = height + labelHeight;

        // Four logical units of border are added to both dimensions; clipping below subtracts them
        // again from the scroll panel height.
        int borderWidth = LogicalToDeviceUnits(4);
        width += borderWidth;
        height += borderWidth;

        Rectangle ownerBounds = popupBounds;
        Rectangle workingArea = Screen.FromRectangle(ownerBounds).WorkingArea;
        // fHalfVisible is set when the popup is moved above or up from its first position, and it
        // ends up in GripOnTop; dropDownMenu holds the right-to-left flag.
        bool fHalfVisible = false;
        bool dropDownMenu = DropDownElement.IsRightToLeft;
        int popupInitPosShift = LogicalToDeviceUnits(1);

        // A flat pop-down opens beside the owner, to its right in left-to-right layout and flipped
        // to the left if it overflows, mirrored for right-to-left. It is top-aligned with the
        // owner and shifted up to fit the bottom. If even that passes the top, it is pinned to the
        // top and its height cut to the working area.
        if (DropDownElement.IsFlatPopDown)
        {
            if (!dropDownMenu)
            {
                x = ownerBounds.Right + popupInitPosShift;
                if (x + width > workingArea.Right)
                {
                    x = ownerBounds.Left - width - popupInitPosShift;
                }
            }
            else
            {
                x = ownerBounds.Left - width - popupInitPosShift;
                if (x < workingArea.Left)
                {
                    x = ownerBounds.Right + popupInitPosShift;
                }
            }

            y = ownerBounds.Top;
            if (y + height > workingArea.Bottom)
            {
                y = workingArea.Bottom - height;
                if (y >= workingArea.Top)
                {
                    fHalfVisible = true;
                }
                else
                {
                    y = workingArea.Top;
                    height = (workingArea.Bottom) - y;
                    // The scroll panel gets the clipped height minus the grip label and border, so
                    // its content scrolls instead of overflowing the screen.
                    this.Host.ScrollPanel.Height = height - labelHeight - borderWidth;
                }
            }
        }
        else
        {
            // Horizontal Position
            switch (DropDownElement.DropDownAlignment)
            {
                // Default alignment puts a popup narrower than the owner against the owner's far
                // edge and a wider one against the near edge. For example, with an owner at X 100
                // and width 200 in left-to-right layout, width 150 gives x 150 and width 250 gives
                // x 100.
                case DropDownAlignment.Default:
                    if (width < ownerBounds.Width)
                    {
                        x = dropDownMenu ? ownerBounds.X : (ownerBounds.Right - width);
                    }
                    else
                    {
                        x = dropDownMenu ? (ownerBounds.Right - width) : ownerBounds.X;
                    }
                    break;
                case DropDownAlignment.Left:
                    x = dropDownMenu ? (ownerBounds.Right - width) : ownerBounds.X;
                    break;
                case DropDownAlignment.Center:
                    x = ownerBounds.X + (ownerBounds.Width - width) / 2;
                    break;
                case DropDownAlignment.Right:
                    x = dropDownMenu ? ownerBounds.X : (ownerBounds.Right - width);
                    break;
            }

            // The right edge is clamped here and the left edge further down for both branches, so
            // the left edge wins when the popup is wider than the working area.
            if (x + width > workingArea.Right)
            {
                x = workingArea.Right - width;
            }

            // Vertical Position
            if (_shouldDropUp)
            {
                y = ownerBounds.Top - height;
                fHalfVisible = true;
                if (y < workingArea.Top)
                {
                    y = workingArea.Top;
                }

            }
            else
            {
                y = ownerBounds.Bottom;
                if (y + height > workingArea.Bottom)
                {
                    y = ownerBounds.Top - height;
                    if (y >= workingArea.Top)
                    {
                        fHalfVisible = true;
                    }
                    else
                    {
                        y = ownerBounds.Bottom;
                        height = workingArea.Bottom - y;
                        this.Host.ScrollPanel.Height = height - labelHeight - borderWidth;
                    }
                }
            }
        }

        if (x < workingArea.Left)
        {
            x = workingArea.Left;
        }

        this.Host.GripOnTop = fHalfVisible;
        return true;
    }

    /// <summary>
    /// Supplies the nested UI Automation provider as this popup's view.
    /// </summary>
    internal override XView CreateView()
    {
        return new DropDownUiaProvider();
    }

    /// <summary>
    /// Rebuilds the list on every attach from visible, enabled top-level children. Buttons and
    /// drop-downs are subscribed for hot-state changes, and color pickers are added without a
    /// subscription. Every child of a button group is added and subscribed whatever its own
    /// visibility, and each must be an XRibbonToggleButton because of the foreach cast.
    /// </summary>
    protected override void OnAttached()
    {
        HookedElements.Clear();
        foreach (Element element in Host.OwnerItem)
        {
            if (element.Visible && element.Enabled)
            {
                if (element is XRibbonButton || element is XRibbonDropDownBase)
                {
                    XRibbonElement rce = (XRibbonElement)element;
                    HookedElements.Add(rce);
                    rce.HotStateChanged += OnHotStateChange;
                }
                else
                {
                    ColorPickerElement colorPicker = element as ColorPickerElement;
                    if (colorPicker != null)
                    {
                        HookedElements.Add(colorPicker);
                    }
                    ButtonGroupElement group = element as ButtonGroupElement;
                    if (group != null)
                    {
                        foreach (XRibbonToggleButton item in group.Children)
                        {
                            HookedElements.Add(item);
                            item.HotStateChanged += OnHotStateChange;
                        }
                    }
                }
            }
        }

        // Clearing the highlight before the base attach makes the popup open with nothing
        // selected; the automation tree is refreshed afterwards to match the new children.
        UnselectItems();

        base.OnAttached();

        UiaItem?.RefreshInnerItems();
    }

    /// <summary>
    /// Unsubscribing color pickers that were never subscribed is harmless, since removing an absent
    /// handler from a C# event does nothing.
    /// </summary>
    protected override void OnDetached()
    {
        base.OnDetached();

        UnselectItems();

        for (int i = 0; i < HookedElements.Count; i++)
        {
            HookedElements[i].HotStateChanged -= OnHotStateChange;
        }
        HookedElements.Clear();

        UiaItem?.RefreshInnerItems();
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // The direction is read before the base handler runs and decides which of Left and Right
        // opens a child popup and which closes.
        bool isRtl = DropDownElement.IsRightToLeft;
        base.OnKeyDown(e);

        // Keys already handled by the base class, or arriving while a key-up is being processed,
        // are left alone.
        if (e.Handled || _processingKeyUp)
        {
            // Don't do anything if already handled.
            return;
        }

        switch (e.KeyCode)
        {
            // Return is left to a combo box whose list is open or whose edit box has focus. It
            // activates buttons, split buttons and combo boxes, and any other element type is
            // treated as Right.
            case Keys.Return:
                if (PopupIsOpenOfButtonChangeHotState() || DropDownButtonFocusedChangeHotState())
                {
                    return;
                }
                if (!(_current is XRibbonButton || _current is XRibbonSplitButton || _current is ComboBoxElement))
                {
                    goto case Keys.Right;
                }
                _current.OnActivate();
                e.Handled = true;
                break;

            // Escape closes an open combo list first. Otherwise, unless an editable combo has
            // focus during a mnemonic operation, it closes this popup and re-highlights the owner
            // in whichever parent popup type holds it, returning keyboard control one level up.
            case Keys.Escape:
                if (PopupIsOpenOfButtonChangeHotState())
                {
                    ((XRibbonDropDownBase)ActiveElement).Panel.SetPopupOpen(false);
                }
                else
                {
                    if (DropDownButtonFocusedChangeHotState() && ActiveElement.IsMnemonicOperation)
                    {
                        return;
                    }

                    SetPopupOpen(false);

                    XRibbonDropDownBase ownerItem = DropDownElement;
                    if (ownerItem.PopupScopeNode is RibbonDropDownView)
                    {
                        ((RibbonDropDownView)ownerItem.PopupScopeNode).SelectElement(ownerItem);
                    }
                    else if (ownerItem.PopupScopeNode is DropDownNavigator)
                    {
                        ((DropDownNavigator)ownerItem.PopupScopeNode).SelectElement(ownerItem);
                    }
                    else if (ownerItem.PopupScopeNode is GalleryDropDownPopup)
                    {
                        ((GalleryDropDownPopup)ownerItem.PopupScopeNode).SelectElement(ownerItem);
                    }

                }
                e.Handled = true;
                break;

            // Left closes in left-to-right layout: it hides an open combo list, or acts as Escape
            // when the focused panel is a popup. In right-to-left layout it opens the active
            // drop-down and highlights the child view's first hooked element.
            case Keys.Left:
                if (DropDownButtonFocusedChangeHotState())
                {
                    return;
                }
                if (!isRtl)
                {
                    if (PopupIsOpenOfButtonChangeHotState())
                    {
                        ((XRibbonDropDownBase)ActiveElement).Panel.HidePopup();
                        e.Handled = true;
                    }
                    else if (FocusedDropDownPanel() is DropDownPopupBase)
                    {
                        goto case Keys.Escape;
                    }

                }
                else
                {
                    if (ActiveElement is XRibbonDropDownBase)
                    {
                        XRibbonDropDownBase currentDropDownBase = (XRibbonDropDownBase)ActiveElement;
                        currentDropDownBase.ExpandPopup();

                        RibbonDropDownView view = currentDropDownBase.Panel as RibbonDropDownView;
                        if (view != null && view.Visible && view.HookedElements.Count > 0)
                        {
                            view.ActiveElement = view.HookedElements[0];
                        }
                        e.Handled = true;
                    }
                }
                break;

            // Right mirrors Left: in left-to-right layout it expands the active drop-down and
            // highlights the child's first hooked element, but only when that view is visible and
            // has elements.
            case Keys.Right:
                if (DropDownButtonFocusedChangeHotState())
                {
                    return;
                }
                if (!isRtl)
                {
                    if (ActiveElement is XRibbonDropDownBase)
                    {
                        XRibbonDropDownBase ddb = (XRibbonDropDownBase)ActiveElement;
                        ddb.ExpandPopup();
                        RibbonDropDownView view = ddb.Panel as RibbonDropDownView;
                        if (view != null && view.Visible && view.HookedElements.Count > 0)
                        {
                            view.ActiveElement = view.HookedElements[0];
                        }

                        e.Handled = true;

                    }
                }
                else
                {
                    if (PopupIsOpenOfButtonChangeHotState())
                    {
                        ((XRibbonDropDownBase)ActiveElement).Panel.HidePopup();
                        e.Handled = true;
                    }
                    else if (FocusedDropDownPanel() is DropDownPopupBase)
                    {
                        goto case Keys.Escape;
                    }
                }
                break;

            // Alt+Up closes the popup; plain Up moves back with wrap-around. The key is marked
            // handled even when there is nothing to navigate.
            case Keys.Up:
                if (PopupIsOpenOfButtonChangeHotState())
                {
                    return;
                }
                if ((e.Modifiers & Keys.Alt) == Keys.Alt)
                {
                    SetPopupOpen(false);
                }
                else if (HookedElements.Count > 0)
                {
                    PreviousElement();
                }
                
                e.Handled = true;
                break;

            // Down moves forward with wrap-around and is marked handled even with an empty list.
            case Keys.Down:
                if (PopupIsOpenOfButtonChangeHotState())
                {
                    return;
                }
                if (HookedElements.Count > 0)
                {
                    NextElement();
                }
                e.Handled = true;
                break;

            // Home and End jump to the ends of the list, again deferring to an open or focused
            // combo box.
            case Keys.Home:
                if (PopupIsOpenOfButtonChangeHotState() || DropDownButtonFocusedChangeHotState())
                {
                    return;
                }
                if (HookedElements.Count > 0)
                {
                    FirstElement();
                }
                e.Handled = true;
                break;

            case Keys.End:
                if (PopupIsOpenOfButtonChangeHotState() || DropDownButtonFocusedChangeHotState())
                {
                    return;
                }
                if (HookedElements.Count > 0)
                {
                    LastElement();
                }
                e.Handled = true;
                break;
        }
    }

    /// <summary>
    /// Printable characters above space are matched as mnemonics inside the pane; a match clears
    /// the highlight first, and HandleMnemonic's result decides whether the key counts as handled.
    /// </summary>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);

        if (!e.Handled && !_processingKeyUp && e.KeyChar > ' ') // processing mnemonics
        {
            IMnemonicElement mnemElement = Element.FindMnemonic(Host, e.KeyChar);
            if (mnemElement != null)
            {
                UnselectItems();
                e.Handled = mnemElement.HandleMnemonic();
            }
        }
    }
   
    /// <summary>
    /// Ignored while the view itself changes hot state. When the current element stops being hot,
    /// the highlight is cleared. When another element becomes hot, for example under the mouse, it
    /// becomes current directly, bypassing the setter's highlighting, and is scrolled into view.
    /// </summary>
    private void OnHotStateChange(object sender, EventArgs e)
    {
        if (!_processingCurrent)
        {
            XRibbonElement rce = (XRibbonElement)sender;
            if (rce == _current && !rce.IsHot)
            {
                // In case, the current is unset, previously-current element should be no longer hot.
                _processingCurrent = true;
                UnselectItems();
                _processingCurrent = false;
            }
            else if (rce.IsHot && rce != _current)
            {
                _current = rce;
                Host.ScrollSurface.ScrollIntoView(rce);
                Host.ScrollPanel.UpdateLayout(rce);
            }
        }
    }

    /// <summary>
    /// Appends the heights of visible items depth-first in display order; a button group adds its
    /// children's heights instead of its own, matching the rows the column limit counts.
    /// </summary>
    private void FindChildItemHeight(List<int> heights, ElementList items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            Element rce = items[i];
            if (rce.Visible)
            {
                if (rce is ButtonGroupElement)
                {
                    FindChildItemHeight(heights, ((ButtonGroupElement)rce).Children);
                }
                else
                {
                    heights.Add(rce.Height);
                }
            }
        }
    }

    /// <summary>
    /// Clears the hot parts that match the current element's type; image cells and combo panels are
    /// cleared only when ButtonOffsetX is true. _current is reset to null whatever the type,
    /// including types with no branch here.
    /// </summary>
    void UnselectItems()
    {
        if (_current != null)
        {
            if (_current is XRibbonButton)
            {
                XRibbonButton ribbonButton = (XRibbonButton)_current;
                XRibbonElement.SetHotWithoutEvents(ribbonButton.MainButton, false);
                if (((XRibbonElement)ribbonButton).ButtonOffsetX)
                {
                    ribbonButton.ImageCell.IsHot = false;
                }
            }
            else if (_current is XRibbonSplitButton)
            {
                XRibbonSplitButton ribbonSplitButton = (XRibbonSplitButton)_current;
                XRibbonElement.SetHotWithoutEvents(ribbonSplitButton.SplitButtonElement, false);
                XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase)ribbonSplitButton).InternalElement, false);
                if (((XRibbonElement)ribbonSplitButton).ButtonOffsetX)
                {
                    ribbonSplitButton.ImageCell.IsHot = false;
                }
            }
            else if (_current is ComboBoxElement)
            {
                ComboBoxElement comboBox = (ComboBoxElement)_current;
                XRibbonElement.SetHotWithoutEvents(comboBox, false);
                XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase)comboBox).InternalElement, false);
                if (((XRibbonElement)comboBox).ButtonOffsetX)
                {
                    comboBox.MenuImageRow.IsHot = false;
                    comboBox.GetComboPanel().IsHot = false;
                }
            }
            else if (_current is XRibbonMenu)
            {
                XRibbonMenu ribbonMenu = (XRibbonMenu)_current;
                XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase)ribbonMenu).InternalElement, false);
                if (((XRibbonElement)ribbonMenu).ButtonOffsetX)
                {
                    ribbonMenu.ImageCell.IsHot = false;
                }
            }
            else if (_current is XRibbonGallery)
            {
                XRibbonGallery gallery = (XRibbonGallery)_current;
                XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase)gallery).InternalElement, false);
                if (((XRibbonElement)gallery).ButtonOffsetX)
                {
                    gallery.ImageCell.IsHot = false;
                }
            }
        }
        _current = null;
    }

    /// <summary>
    /// HookedElements must be non-empty, as the key handlers check before calling. Each move stores
    /// the current UTC ticks in Host.StateBits.
    /// </summary>
    void FirstElement()
    {
        ActiveElement = HookedElements[0];
        Host.StateBits = DateTime.UtcNow.Ticks;
    }

    void LastElement()
    {
        ActiveElement = HookedElements[HookedElements.Count - 1];
        Host.StateBits = DateTime.UtcNow.Ticks;
    }

    /// <summary>
    /// Moves forward and wraps to index 0. For example, with four elements and the current one at
    /// index 3, the next index 4 is out of range, so 0 is chosen. With no current element, or one
    /// not in the list (IndexOf gives -1, plus 1 is 0), it starts at the first element.
    /// </summary>
    void NextElement()
    {
        int next = 0;
        if (_current != null)
        {
            int index = HookedElements.IndexOf(_current) + 1;
            if (index < HookedElements.Count)
            {
                next = index;
            }
        }
        ActiveElement = HookedElements[next];
        Host.StateBits = DateTime.UtcNow.Ticks;
    }

    /// <summary>
    /// Moves backward and wraps to the last element: from index 0, with no current element, or with
    /// one not in the list (IndexOf gives -1, minus 1 is -2), it selects Count - 1.
    /// </summary>
    void PreviousElement()
    {
        int prev = HookedElements.Count - 1;
        if (_current != null)
        {
            int index = HookedElements.IndexOf(_current) - 1;
            if (index >= 0)
            {
                prev = index;
            }
        }
        ActiveElement = HookedElements[prev];
        Host.StateBits = DateTime.UtcNow.Ticks;
    }

    /// <summary>
    /// True only while the current element is a combo box with its list open; the key handlers then
    /// leave navigation keys to the list.
    /// </summary>
    private bool PopupIsOpenOfButtonChangeHotState()
    {
        ComboBoxElement comboBox = _current as ComboBoxElement;
        return comboBox != null && comboBox.IsDroppedDown;
    }

    /// <summary>
    /// True while the current element is an editable combo box whose text box has focus, so keys
    /// stay with text editing.
    /// </summary>
    private bool DropDownButtonFocusedChangeHotState()
    {
        ComboBoxElement comboBox = _current as ComboBoxElement;
        return comboBox != null && comboBox.IsEditable && comboBox.EditTextBox.Focused;
    }

    /// <summary>
    /// Automation view of the pane; selection queries are forwarded to the owning drop-down, which
    /// must implement IUiaSelectionProvider because of the cast.
    /// </summary>
    private class DropDownUiaProvider : DropDownPopupBase.CalendarView, ISupportUiaContainer, IUiaSelectionProvider
    {
        private ResizableDropDownPane Pane => (ResizableDropDownPane)Element;

        private IRibbonItem GalleryRibbonItem => ((XRibbonDropDownPane)Pane)?.OwnerItem;

        /// <summary>
        /// Ignores forceCreate and parent, and returns the cached item found under the owner item
        /// and this view.
        /// </summary>
        public override UiaItem GetUiaItem(bool forceCreate = false, UiaItem parent = null) => RibbonRootItem.FindCachedItem(GalleryRibbonItem, this);

        private IUiaSelectionProvider SelectionProvider => (IUiaSelectionProvider)Pane.OwnerDropDown;

        /// <summary>
        /// Builds one automation item per child, and each child must be an XRibbonElement because
        /// of the foreach cast. Buttons of an adapter owner become list items, and buttons of a
        /// menu owner become menu items with toggle or invoke. Submenus expose their ribbon item as
        /// container, color-picker groups become groups, separators become separators, and other
        /// visible ribbon items are delegated to CreateUiaItems.
        /// </summary>
        IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
        {
            var items = new List<UiaItem>();
            foreach (XRibbonElement childElement in Pane.OwnerItem)
            {
                bool isColorPicker = Pane.OwnerDropDown is ColorPickerSplitButton;
                var button = childElement as XRibbonButton;
                bool isMenu = button != null && (Pane.OwnerDropDown is XRibbonMenu || Pane.OwnerDropDown is DropDownMenuBase);

                if (button != null && Pane.OwnerDropDown is RibbonItemAdapter)
                {
                    items.Add(new UiaListItem(childElement, (IUiaSelectionItemProvider)button, parent, null, null,
                        (IUiaScrollItemProvider)button,
                        (IUiaInvokeProvider)button,
                        null, null, childElement));
                    continue;
                }

                if (isMenu)
                {
                    var toggleButton = button as XRibbonToggleButton;
                    if (toggleButton != null)
                    {
                        items.Add(new UiaMenuItem(childElement, parent, null, null, null, null,
                            (IUiaScrollItemProvider)button, (IUiaToggleProvider)toggleButton, null, null, null, childElement));
                        continue;
                    }
                }


                // Non-toggle buttons in a menu owner get an invoke provider; toggle buttons were
                // already added above with a toggle provider instead.
                if (isMenu && !(button is XRibbonToggleButton))
                {
                    items.Add(new UiaMenuItem(childElement, parent, null, null, null,
                        (IUiaInvokeProvider)button, (IUiaScrollItemProvider)button, null, null, null, null, childElement));
                }

                else if (childElement is XRibbonMenu)
                {
                    var ribbonMenu = childElement as XRibbonMenu;

                    items.Add(new UiaMenuItem(childElement, parent, null, (ISupportUiaContainer)ribbonMenu.RibbonItem,
                        null, (IUiaInvokeProvider)ribbonMenu,
                        (IUiaScrollItemProvider)ribbonMenu, null, null, null, null, ribbonMenu.RibbonItem));
                }
                else
                {
                    if (isColorPicker)
                    {
                        var group = childElement as ColorPickerElement;
                        if (group != null)
                        {
                            items.Add(new UiaGroup(group, group, parent, null, null, null, group));
                            continue;
                        }
                    }

                    // Separators are added whether or not they are visible, while the fallback
                    // branch below skips invisible children.
                    if (childElement is ItemSeparator2)
                    {
                        items.Add(new UiaSeparator(childElement, parent, null, null, null, null, childElement));
                    }
                    else if (childElement.Visible && childElement.RibbonItem is C1.Win.Ribbon.RibbonItem)
                    {
                        RibbonRootItem.CreateUiaItems(parent, new C1.Win.Ribbon.RibbonItem[]
                                { (C1.Win.Ribbon.RibbonItem)childElement.RibbonItem }, items);
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Selection capabilities and the current selection come straight from the owning
        /// drop-down, so this view holds no selection state of its own.
        /// </summary>
        bool IUiaSelectionProvider.CanSelectMultiple => this.SelectionProvider.CanSelectMultiple;

        bool IUiaSelectionProvider.IsSelectionRequired => this.SelectionProvider.IsSelectionRequired;

        System.Windows.Automation.Provider.IRawElementProviderSimple[] IUiaSelectionProvider.GetSelection()
        {
            return this.SelectionProvider.GetSelection();
        }
    }
}
