/*
 * Builds three pieces of ribbon UI: context menus, a filter drop-down for galleries, and gallery
 * group headers. GalleryBase is a context menu. ShowContextMenu fills its pane either with
 * built-in items (add to or remove from the Qat, Qat placement, minimize) or, when the
 * ContextMenuPopup handler asks for a custom menu, with the ribbon's ContextMenuItems.
 * ShowControlContextMenu always takes the custom path. Both paths set
 * DropDownPopupBase.SuppressAutoClose and setContextStarted before opening, and ClearDapItems
 * undoes that on the next show or on RefreshItemState. RibbonItemAdapter rebuilds one check item
 * per visible gallery group name on each toggle and writes the chosen name to XFilter.
 * GalleryGroupHeader draws a header with an optional separator border.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Localization;

internal class GalleryBase : XRibbonMenu
{
    /// <summary>
    /// The built-in menu items are created once in the constructor and re-added to the pane on
    /// every built-in show, so their Clicked handlers are attached only once.
    /// </summary>
    private XRibbonButton mergeItem;
    private XRibbonButton belowRibbonItem;
    private XRibbonToggleButton minimizeItem;
    private ItemSeparator2 separatorItem;
    /// <summary>
    /// pt, ctrl and isCustomContextMenu are written just before the menu opens and read back
    /// through HasCustomImage, ImageCell and ArrowVisible; isCustomContextMenu actually holds a
    /// right-to-left flag.
    /// </summary>
    private Point pt;
    private Control ctrl;
    private bool isCustomContextMenu;
    /// <summary>
    /// setContextStarted marks a shown menu whose state ClearDapItems must still reset;
    /// setContextMenuItems marks that the pane holds ribbon.ContextMenuItems, so clearing it must
    /// also raise ContextMenuCollapse.
    /// </summary>
    private bool setContextStarted;
    private bool setContextMenuItems;
    /// <summary>
    /// item is the ribbon element the menu was opened for, and foundItem is its matching entry in
    /// the Qat item list, or null when there is none.
    /// </summary>
    private IRibbonItem item;
    private RibbonItem foundItem;
    private Control hostControl;

    internal GalleryBase(IRibbonItem item)
        : base(item)
    {
        this.mergeItem = new XRibbonButton(item);
        this.mergeItem.Clicked += new EventHandler(OnClickMergeItem);
        this.belowRibbonItem = new XRibbonButton(item);
        this.belowRibbonItem.Clicked += new EventHandler(OnClickBelowRibbonItem);
        this.separatorItem = new ItemSeparator2(item);
        this.minimizeItem = new XRibbonToggleButton(item);
        this.minimizeItem.Clicked += new EventHandler(OnClickMinimizeItem);
        minimizeItem.Text = Strings.RibbonCustomization.MinimizeRibbon;
    }

    public override bool CanBeAddedToQat
    {
        get { return false; }
    }

    public override bool IsDraggable
    {
        get { return false; }
    }

    public override bool SupportsImageProperty()
    {
        return false;
    }

    internal override bool CanHostDropDown()
    {
        return false;
    }

    internal override bool IsDropDownEnabled()
    {
        return false;
    }

    internal Point HasCustomImage
    {
        get { return this.pt; }
    }

    internal Control ImageCell
    {
        get { return this.ctrl; }
    }

    internal bool ArrowVisible
    {
        get { return this.isCustomContextMenu; }
    }

    internal Control UpdateIconVisibility()
    {
        // When only item is set (ShowControlContextMenu with a non-null item), the item's own host
        // control is returned; otherwise the stored hostControl is used, which may be the ribbon.
        if (this.hostControl == null && this.item != null)
            return this.item.ThisElement.HostControl;
        else
            return this.hostControl;
    }

    internal void ShowContextMenu(IRibbonItem item, bool isInQat, bool notMergeRibbon, Point pt, Control hostControl)
    {
        // Closes and resets any menu still open from a previous call; if SuppressAutoClose is
        // still set after that, another popup holds it and no menu is shown.
        ClearDapItems(true);
        if (DropDownPopupBase.SuppressAutoClose)
            return;
        this.item = item;
        this.hostControl = hostControl;
        this.foundItem = null;

        C1Ribbon ribbon = (C1Ribbon)RibbonItem;

        // Let the user know that he may need to change the menu 
        bool showMenu = true;
        // Handlers of ContextMenuPopup may cancel the menu or set UseCustomMenu; this call passes
        // false as the third argument, where ShowControlContextMenu passes true.
        var e = new ContextMenuPopupEventArgs(item as System.ComponentModel.Component, pt, false);
        ribbon.RaiseContextMenuPopup(e);

        // Cancel
        if (e.Cancel)
        {
            ribbon.RaiseContextMenuCollapse();
            return;
        }

        // Custom menu
        if (e.UseCustomMenu)
        {
            this.pt = pt;
            this.ctrl = null;
            this.isCustomContextMenu = ribbon.IsRightToLeft;
            ShowCustomContextMenu(ribbon);
            return;
        }


        // Otherwise, built-in menu
        _pane.OwnerItem.Clear();

        // Qat item related
        if (!ribbon.Qat.Visible)
        {
            // With the Qat hidden no Qat command is added; the menu then opens only if the
            // minimize item is added below.
            showMenu = false;
        }
        else if (!notMergeRibbon)
        {
            int index = -1;
            var list = ribbon.Qat.Items;
            bool canAdd = true;
            if (item is RibbonItem)
            {
                // A Qat group button takes its permission from its inner group; for a RibbonGroup,
                // IndexOf on the same list finds an existing Qat copy.
                if (item is RibbonQatGroupButton)
                    canAdd = ((RibbonQatGroupButton)item).InnerGroup.CanBeAddedToQat;
                else
                    canAdd = ((RibbonItem)item).CanBeAddedToQat;
                index = list.IndexOf((RibbonItem)item);
            }
            else if (item is RibbonGroup)
            {
                canAdd = ((RibbonGroup)item).CanBeAddedToQat;
                index = list.IndexOf((RibbonGroup)item);
            }
            if (index >= 0)
                this.foundItem = list[index];

            // Example: an item that is not on the Qat, with canAdd true, leaves foundItem null, so
            // "Add to Qat" is enabled. A ribbon item whose copy is already on the Qat has
            // foundItem set while isInQat is false, so the entry is disabled.
            mergeItem.Text = isInQat ? Strings.RibbonCustomization.RemoveFromQat : Strings.RibbonCustomization.AddToQat;

            // Can only remove ribbon item or add qat item
            ((Element)mergeItem).Enabled = canAdd && (this.foundItem == null || isInQat);
            _pane.OwnerItem.Add(mergeItem);
        }
        else
        {
            // With notMergeRibbon set, the only Qat command offered moves the toolbar to the side
            // opposite its current BelowRibbon value.
            belowRibbonItem.Text = ribbon.Qat.BelowRibbon ? Strings.RibbonCustomization.ShowQatAboveRibbon : Strings.RibbonCustomization.ShowQatBelowRibbon;
            _pane.OwnerItem.Add(belowRibbonItem);
        }

        // Minimize
        if (ribbon.AllowMinimize)
        {
            // The separator is added only when a Qat command precedes it.
            if (showMenu)
                _pane.OwnerItem.Add(separatorItem);
            minimizeItem.ContentElement = RibbonVisibilityState.IsHidden;
            _pane.OwnerItem.Add(minimizeItem);
        }
        else
        {
            // With no Qat command and no minimize item, the method returns before setting any
            // flag, so nothing opens and ClearDapItems has nothing to undo.
            if (!showMenu)
                return;
        }

        this.pt = pt;
        this.ctrl = null;
        isCustomContextMenu = ribbon.IsRightToLeft;

        // The flags are set before IsDroppedDown so the next ShowContextMenu or RefreshItemState
        // reaches ClearDapItems; setContextMenuItems stays false because built-in items need no
        // collapse notification.
        DropDownPopupBase.SuppressAutoClose = true;
        setContextMenuItems = false;
        setContextStarted = true;

        // Popup
        IsDroppedDown = true;
    }
    internal void ShowControlContextMenu(Control ctrl, IRibbonItem item, Point pt, bool rightToLeft)
    {
        ClearDapItems(true);
        if (DropDownPopupBase.SuppressAutoClose)
            return;

        C1Ribbon ribbon = (C1Ribbon)RibbonItem;
        // hostControl defaults to the ribbon and is cleared when an item is given, so
        // UpdateIconVisibility then falls back to that item's host control.
        this.hostControl = ribbon;
        if (item != null)
        {
            this.item = item;
            this.hostControl = null;
        }

        this.pt = pt;
        this.ctrl = ctrl;
        this.isCustomContextMenu = rightToLeft;

        // Let the user know that he may need to change the menu 
        var e = new ContextMenuPopupEventArgs(item as System.ComponentModel.Component, pt, true);
        ribbon.RaiseContextMenuPopup(e);

        // Cancel
        if (e.Cancel)
        {
            ribbon.RaiseContextMenuCollapse();
            return;
        }

        // Unlike ShowContextMenu, this path ignores UseCustomMenu and always shows the ribbon's
        // ContextMenuItems.
        ShowCustomContextMenu(ribbon);
    }

    private void ShowCustomContextMenu(C1Ribbon ribbon)
    {
        _pane.OwnerItem.Clear();

        // Only visible items are shown; each contributes its XRibbonElement to the pane.
        foreach (RibbonItem item in ribbon.ContextMenuItems)
        {
            if (item.Visible)
                _pane.OwnerItem.Add(item.XRibbonElement);
        }

        // If no item is visible the menu never opens, so ContextMenuCollapse is raised here to
        // pair with the popup event already raised.
        if (_pane.OwnerItem.Count == 0)
        {
            ribbon.RaiseContextMenuCollapse();
            return;
        }

        // Always clear ContextMenu at last
        setContextMenuItems = true;
        DropDownPopupBase.SuppressAutoClose = true;
        setContextStarted = true;
        IsDroppedDown = true;
    }
    
    internal override DropDownPopupBase CreateDropDownContent()
    {
        return new ModalForm(this);
	}

	internal override void RefreshItemState()
	{
		base.RefreshItemState();
		// Passing false resets the menu state and clears the pane without closing any open popup.
		ClearDapItems(false);
	}

	[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public override string UiaName => "Context menu";

	private void ClearDapItems(bool closePopups)
    {
        // Does nothing unless a menu was started, and clears the flag first so a repeated call
        // returns at once.
        if (setContextStarted)
        {
            setContextStarted = false;

            if (closePopups && DropDownPopupBase.ActiveInstance != null)
                DropDownPopupBase.ActiveInstance.CloseSelfAndParents();

            DropDownPopupBase.SuppressAutoClose = false;
            _pane.OwnerItem.Clear();

            if (setContextMenuItems)
            {
                setContextMenuItems = false;
                ((C1Ribbon)this.RibbonItem).RaiseContextMenuCollapse();
            }                
        }
    }

    private void OnClickMergeItem(object sender, EventArgs e)
    {
        C1Ribbon ribbon = (C1Ribbon)RibbonItem;

        // foundItem comes from the last ShowContextMenu: an existing Qat copy is removed and
        // disposed, otherwise the original item is added.
        if (this.foundItem != null)
        {
            // Remove the item.
            ribbon.Qat.Items.RemoveRef(this.foundItem);
            this.foundItem.Dispose();
        }
        else
        {
            // Add an item.
            if (item is RibbonItem)
                ribbon.Qat.Items.Add((RibbonItem)item);
            else if (item is RibbonGroup)
                ribbon.Qat.Items.Add((RibbonGroup)item);
        }

        // Update each ribbon items after qat items merging.
        ribbon.RibbonRoot.OnCollectionChanged();
    }

    private void OnClickBelowRibbonItem(object sender, EventArgs e)
    {
        // The ribbon is reached through RibbonControl here, and a null result means nothing
        // happens.
        C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
        if (ribbon != null)
        {
            ribbon.Qat.BelowRibbon = !ribbon.Qat.BelowRibbon;
        }
    }

    private void OnClickMinimizeItem(object sender, EventArgs e)
    {
        C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
        if (ribbon != null && ribbon.AllowMinimize)
        {
            // Open popups are closed before the ribbon is minimized or restored.
            if (DropDownPopupBase.ActiveInstance != null)
                DropDownPopupBase.ActiveInstance.CloseSelfAndParents();

            ribbon.RibbonRoot.ToggleMinimized();
        }
    }
}

/// <summary>
/// A drop-down button whose caption shows the gallery's current filter and whose pane lists one
/// check item per group name; it also exposes expand/collapse and single selection to UI
/// Automation.
/// </summary>
internal class RibbonItemAdapter : XRibbonDropDownBase, ISupportUiaContainer,
    IUiaExpandCollapseProvider,
    IUiaSelectionProvider
{

    private RibbonTextElement textElement;
    private ResizableDropDownPane dropDownPane;
    protected ImageElement arrowImage;
    protected RowPanel itemRow;

    internal RibbonItemAdapter(IRibbonItem item)
        : base(item)
    {
    }

    /// <summary>
    /// MainButton holds the caption and a row containing the arrow image, and MainButton is the
    /// element shown as VisualElement.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();

        textElement = new RibbonTextElement(null);
        arrowImage = new ImageElement();
        itemRow = new RowPanel();

        MainButton.Children.Add(textElement);
        MainButton.Children.Add(itemRow);
        this.Children.Add(MainButton);

        itemRow.Children.Add(arrowImage);
    }

    internal string Text
    {
        get { return textElement.Text; }
        set { textElement.Text = value; }
    }

    public override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        // Alt+Down opens the drop-down only while it is closed; other keys are left to the base
        // class.
        if (!IsDroppedDown && e.KeyCode == Keys.Down && e.Modifiers.HasFlag(Keys.Alt))
        {
            ToggleDropDown();
        }
    }

    internal override void UpdateHotState()
    {
        ProcessHotChanged();
    }

    internal override Element VisualElement
    {
        get { return MainButton; }
    }

    internal override XRibbonDropDownPane CreateDropDownPane()
    {
        dropDownPane = new ResizableDropDownPane(this);
        return dropDownPane;
    }

    internal override DropDownPopupBase CreatePopup()
    {
        return new RibbonDropDownView(this);
    }

    protected override bool UpdateStyle(DynamicStyle style, Element element)
    {
        RibbonStyle ribbonStyle = ((XStyleSet)style.Owner).OwnerRibbonStyle;
        StyleColorSet colorSet = (StyleColorSet)ribbonStyle.ColorSet;
        string name = style.Name;

        switch (name)
        {
            // The small button is painted pressed while dropped down and hot while hovered;
            // otherwise the style is left unchanged but still reported as handled.
            case "SmallButton":
                if (this.IsDroppedDown)
                {
                    style.BackBrushProvider = ribbonStyle.BrushSet.GetSolidBrush(StyleBrush.Pressed);
                    return true;
                }
                else if (MainButton.IsHot)
                {
                    style.BackBrushProvider = ribbonStyle.BrushSet.GetSolidBrush(StyleBrush.Hot);
                    return true;
                }
                return true;

            case "CenteredText":
                // Caption color priority: disabled first, then dropped down, then hot, then
                // normal.
                if (!IsEnabled)
                    style.ForeColor = colorSet[StyleColor.DisabledText];
                else if (IsDroppedDown)
                    style.ForeColor = colorSet[StyleColor.PressedText];
                else if (MainButton.IsHot)
                    style.ForeColor = colorSet[StyleColor.HotText];
                else
                    style.ForeColor = colorSet[StyleColor.Text];

                return true;

            case "DropDownArrow":
                StyleColor styleColor;
                if (IsDroppedDown)
                    styleColor = StyleColor.DropDownArrowPressed;
                else if (MainButton.IsHot)
                    styleColor = StyleColor.DropDownArrowHot;
                else
                    styleColor = IsEnabled ? StyleColor.DropDownArrow : StyleColor.DropDownArrowDisabled;

                // The arrow glyph is recolored per state rather than stored, which is why
                // ApplyStyle2 clears arrowImage.Image.
                style.BackImage = ribbonStyle.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, colorSet[styleColor], false);
                return true;
        }

        return false;
    }

    internal override void ApplyStyle2(XStyleSet styles)
    {
        RibbonStyle ribbonStyle = styles.OwnerRibbonStyle;
        arrowImage.Image = null;

        Style = styles[XCommonStyles.FarHContents];
        MainButton.Style = styles[XElementStyles.SmallButton];
        textElement.Style = styles[XCommonStyles.CenteredText];
        arrowImage.Style = styles[XCommonStyles.DropDownArrow];
        itemRow.Style = styles[XElementStyles.Text2ArrowCell];

        // The arrow is as tall as the caption line, and its width is the glyph width grown by the
        // arrow style's insets.
        textElement.Height = textElement.Style.InflateHeight(styles.TextMargin);
        arrowImage.Width = arrowImage.Style.InflateWidth(ribbonStyle.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
        arrowImage.Height = textElement.Height;
    }

    internal override void ToggleDropDown()
    {
        // The pane is rebuilt on every toggle: handlers are detached from the old items before
        // they are cleared, so no item stays subscribed.
        foreach (GalleryFilterItem b in dropDownPane.OwnerItem)
        {
            b.Clicked -= new EventHandler(OnClickFilterItems);
        }
        dropDownPane.OwnerItem.Clear();

        // Add "All item" button
        var ficAll = new GalleryFilterItem(RibbonItem)
        {
            Visible = false,
            Text = Strings.MiscStrings.GalleryFilterAll,
            UserData = string.Empty
        };
        ((Element)ficAll).Visible = true;
        ficAll.Clicked += new EventHandler(OnClickFilterItems);
        dropDownPane.OwnerItem.Add(ficAll);

        // Example: visible items grouped A, B, A and one with an empty name give the entries All,
        // A, B; GroupBy keeps first-appearance order, and the unnamed item gets no entry.
        foreach (var g in ((RibbonGallery)RibbonItem).Items.Cast<RibbonGalleryItem>().Where(x => x.Visible && !string.IsNullOrEmpty(x.GroupName)).GroupBy(x => x.GroupName))
        {
            var fic = new GalleryFilterItem(RibbonItem)
            {
                Visible = false,
                Text = g.Key,
                UserData = g.Key
            };
            ((Element)fic).Visible = true;
            fic.Clicked += new EventHandler(OnClickFilterItems);
            dropDownPane.OwnerItem.Add(fic);
        }

        // The caption and checked entry are set from the current filter before the base toggle
        // opens the pane.
        NotifyRibbonOpened();
        base.ToggleDropDown();
    }

    private void OnClickFilterItems(object sender, EventArgs e)
    {
        var rg = (RibbonGallery)RibbonItem;
        // The All entry carries an empty UserData, so choosing it sets XFilter to an empty string.
        var filter = (sender as XRibbonToggleButton).UserData?.ToString();
        if (!string.IsNullOrEmpty(filter))
        {
            rg.XRibbonGallery.XFilter = filter;
        }
        else
        {
            rg.XRibbonGallery.XFilter = string.Empty;
        }
        NotifyRibbonOpened();
        UpdateGallery();
    }

    private void UpdateGallery()
    {
        // SuppressAutoClose keeps the gallery popup open while it is repositioned for the new
        // filter.
        var popup = ((RibbonDropDownBase)(RibbonGallery)RibbonItem).DropDownElement.ButtonOffsetX as GalleryDropDownPopup;
        popup.SuppressAutoClose = true;
        ((DropDownPopupBase)popup).UpdatePosition();
    }

    internal void NotifyRibbonOpened()
    {
        // An empty filter shows the All caption and matches the All entry, whose UserData is
        // string.Empty; this method only sets ContentElement to true and never sets it to false.
        string filter = ((RibbonGallery)RibbonItem).XRibbonGallery.XFilter;
        if (!string.IsNullOrEmpty(filter))
            this.Text = filter;
        else
            this.Text = Strings.MiscStrings.GalleryFilterAll;

        foreach (GalleryFilterItem fic in dropDownPane.OwnerItem)
        {
            if (fic.UserData?.ToString() == filter)
            {
                fic.ContentElement = true;
            }
        }
    }

    private GalleryFilterItem CheckedFilterItem
    {
        get
        {
            // First throws when no entry has ContentElement set, so this relies on
            // NotifyRibbonOpened having checked one.
            return dropDownPane.OwnerItem.Cast<GalleryFilterItem>().First(x => x.ContentElement);
        }
    }

    IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem ownerItem)
    {
        // Automation always sees the main button, and sees the list of filter entries only while
        // the drop-down is open.
        var items = new List<UiaItem>
        {
            new C1.Win.Accessibility.Items.UiaButton((ISupportUia)MainButton, (C1.Win.Accessibility.Items.IUiaButton)MainButton, ownerItem, null, null, null, null, null)
        };
        if (IsDroppedDown)
        {
            var view = (DropDownPopupBase.CalendarView)ImageCell.HostView;
            items.Add(new C1.Win.Accessibility.Items.UiaList((ISupportUia)view.ListControl, (ISupportUiaContainer)view, (IUiaSelectionProvider)view, ownerItem, (Control)view.ListControl, "Filter items", view, view));
        }
        return items;
    }

    System.Windows.Automation.ExpandCollapseState IUiaExpandCollapseProvider.ExpandCollapseState => !IsDroppedDown ?
        System.Windows.Automation.ExpandCollapseState.Collapsed : System.Windows.Automation.ExpandCollapseState.Expanded;

    /// <summary>
    /// Expand and Collapse both call ToggleDropDown, so each flips whatever the current state is.
    /// </summary>
    void IUiaExpandCollapseProvider.Expand()
    {
        ToggleDropDown();
    }

    void IUiaExpandCollapseProvider.Collapse()
    {
        ToggleDropDown();
    }

    bool IUiaSelectionProvider.CanSelectMultiple
    {
        get
        {
            return false;
        }
    }

    bool IUiaSelectionProvider.IsSelectionRequired
    {
        get
        {
            return true;
        }
    }

    System.Windows.Automation.Provider.IRawElementProviderSimple[] IUiaSelectionProvider.GetSelection()
    {
        // The selection is the cached automation item for the checked filter entry.
        return new UiaItem[] { RibbonRootItem.FindCachedItem(RibbonItem, CheckedFilterItem) };
    }

    // ----- internal class -----
    private class GalleryFilterItem : XRibbonCheckBox
    {
        private RibbonGallery gallery;

        internal GalleryFilterItem(IRibbonItem item)
            : base(item)
        {
            this.gallery = item as RibbonGallery;
            SetCollapsed(false, false);
        }

        internal override void OnClickStarted()
        {
            ((XRibbonDropDownBase)gallery.XRibbonGallery).ButtonOffsetX.IsModal = true;
            base.OnClickStarted();
            ((XRibbonDropDownBase)gallery.XRibbonGallery).ButtonOffsetX.IsModal = false;
        }

        protected override bool UpdateStyle(DynamicStyle style, Element element)
        {
            var ribbonStyle = ((XStyleSet)style.Owner).OwnerRibbonStyle;
            StyleColorSet colorSet = (StyleColorSet)ribbonStyle.ColorSet;
            switch (style.Name)
            {
                case "SmallButton":
                    // Only the hot state gets a background; the pressed look is cleared in
                    // ApplyStyle2.
                    if (IsHot)
                    {
                        style.BackBrushProvider = ribbonStyle.BrushSet.GetSolidBrush(StyleBrush.Hot);
                    }
                    return true;

                case "CheckBoxImage":
                    // The box gets a border one logical pixel wide scaled for DPI, and only a
                    // checked item gets fill and a check mark.
                    style.Border = (Thickness)((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
                    if (ContentElement)
                    {
                        style.BorderBrush = colorSet.GetBrush(StyleColor.CheckBoxBorder);
                        style.BackBrushProvider = ribbonStyle.BrushSet.GetSolidBrush(StyleBrush.CheckBox);
                        style.BackImage = ribbonStyle.GlyphSet.GetColored(StyleGlyph.CheckMark, colorSet[StyleColor.CheckMark], false);
                    }
                    return true;
            }

            return base.UpdateStyle(style, element);
        }

        internal override void ApplyStyle2(XStyleSet styles)
        {
            RibbonStyle ribbonStyle = styles.OwnerRibbonStyle;
            Style = styles[XCommonStyles.SpreadContents];
            _button.IsPressed = false;

            Element e = CheckButton.CheckboxImageElement;
            e.Style = styles[XElementStyles.CheckBoxImage];
            // The box size comes from the DPI-scaled CheckBoxSize constant plus the style's
            // margins in each direction.
            e.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.CheckBoxSize]) + e.Style.Margins.Width;
            e.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.CheckBoxSize]) + e.Style.Margins.Height;

            _textElement.Style = styles[XCommonStyles.NormalText];
            // The icon is hidden and the row height is the DPI-scaled SmallItemHeight.
            _iconElement.Visible = false;
            Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SmallItemHeight]);
            _textElement.Height = _textElement.Style.InflateHeight(styles.TextMargin);
            MainButton.Style = styles[XElementStyles.SmallButton];
        }
    }
}

/// <summary>
/// A menu header element holding one text line, used for gallery groups.
/// </summary>
internal class GalleryGroupHeader : XRibbonElement
{
    private TextElement textElement;

    internal GalleryGroupHeader(IRibbonItem item)
        : base(item)
    {
    }

    protected override void Initialize()
    {
        base.Initialize();
        textElement = new TextElement();
        this.Children.Add(textElement);
    }

    internal string Text
    {
        get
        {
            return textElement.Text;
        }
        set
        {
            textElement.Text = value;
            // An empty string hides the text element, and a null value throws on Length.
            textElement.Visible = value.Length > 0;
        }
    }

    public override Rectangle GetTextRect(XView view)
    {
        return view.GetBounds(textElement);
    }

    protected override bool UpdateStyle(DynamicStyle style, Element element)
    {
        RibbonStyle ribbonStyle = ((XStyleSet)style.Owner).OwnerRibbonStyle;
        StyleColorSet colorSet = (StyleColorSet)ribbonStyle.ColorSet;
        string name = style.Name;

        switch (name)
        {
            case "HeaderPanel":
                style.BackBrushProvider = ribbonStyle.BrushSet.GetSolidBrush(StyleBrush.MenuHeader);
                // draw separator if not first item in menu
                if (Parent != null && !Parent.Children.IndexOf(this).Equals(0))
                {
                    var backColor = colorSet[StyleColor.DropDownBackground];
                    if (backColor == style.BackBrushProvider.GetBrushColor())
                    {
                        // The border is one logical unit thick on a single side and is scaled for
                        // DPI.
                        style.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(0, 1, 0, 0);
                        style.BorderBrush = colorSet.GetBrush(StyleColor.DropDownItemSeparator);
                    }
                }
                return true;
            case "HeaderText":
                style.ForeColor = colorSet[StyleColor.MenuHeaderText];
                return true;
        }

        return false;
    }

    internal override void ApplyStyle2(XStyleSet styles)
    {
        Style = styles[XMenuStyles.HeaderPanel];
        textElement.Style = styles[XMenuStyles.HeaderText];
        // Header height uses MenuTextMargin rather than the TextMargin used by the filter button.
        textElement.Height = textElement.Style.InflateHeight(styles.MenuTextMargin);
    }
}
