/*
 * Draws a ribbon gallery in one of two shapes. In the group-hosted shape, a strip of gallery items
 * sits in a scrollable panel, with up and down line buttons and a drop-down button stacked on the
 * right. Otherwise the gallery collapses to a single button made of an icon, a label and an arrow,
 * styled for whichever container holds it. ComputeSizing chooses the shape through SetGroupHosted,
 * ApplyStyle2 assigns per-host styles and builds the matching element tree, and UpdateStyle
 * supplies state-dependent colors and glyphs by style name. The one GalleryFlowPanel holding the
 * items is moved into the drop-down pane in HookupDropDown and back in UnhookDropDown, and the
 * inline scroll position is saved and restored around the popup. Work that needs a visible host,
 * such as rebuilding the item panel or scrolling to the selection, is deferred through
 * LayoutPending to the next Layout call.
 */
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items.BaseInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Automation.Provider;
using System.Windows.Forms;


namespace C1.Win.Ribbon
{
    /// <summary>
    /// Gallery element behind a RibbonGallery item. XRibbonDropDownBase supplies the drop-down
    /// mechanics, and this class switches between the inline scrolling strip and the collapsed
    /// button, keeping scroll state, selection and tooltips in step with the popup.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class XRibbonGallery : XRibbonDropDownBase
    {
        /// <summary>
        /// Root of the group-hosted tree: columnPanelRight is docked right and columnPanelLeft
        /// fills the rest.
        /// </summary>
        private DockPanel mainPanel;
        private ColumnPanel columnPanelLeft;
        private ColumnPanel columnPanelRight;
        /// <summary>
        /// Only its two line buttons are shown. Its Value is the positive scroll distance, so
        /// scrollPanel.ScrollPosition.Y is always kept at -Value.
        /// </summary>
        private ScrollBarElement scrollBar;
        private ScrollablePanel scrollPanel;
        /// <summary>
        /// A value above zero keeps the gallery out of the hosted shape when the sizing includes
        /// MediumToCG (see ComputeSizing).
        /// </summary>
        private int itemOffset;
        private DockPanel btPanel;
        private RowPanel leftPanel;
        private RowPanel rowPanel;
        /// <summary>
        /// Holds the AccessKey text as a description under the label. It exists only after
        /// MenuModel has built its tree.
        /// </summary>
        private ParagraphElement paraElement;
        private RowPanel rightPanel;
        private IconElementWithStates itemImage;
        private RibbonTextElement itemLabel;
        /// <summary>
        /// Second text line. It receives the tail of a wrapped label, or the whole text in the
        /// custom-image button layout.
        /// </summary>
        private TextElement innerTextElement;
        private ImageElement imageElement;
        private RowPanel bottomPanel;
        private TextImageRelation textImageRelation;
        /// <summary>
        /// Backing flag for IsStackedLayout.
        /// </summary>
        private bool renderLabel;
        private GalleryDropDown dropDownPane;
        /// <summary>
        /// Selected gallery item; its toggled state is kept in the SelectedItem setter.
        /// </summary>
        private XRibbonGalleryItem selectedItem;
        /// <summary>
        /// Last item reported to RibbonGallery.SelectedButton, so HoverItem does not report the
        /// same item twice.
        /// </summary>
        private RibbonGalleryItem currentRow;
        /// <summary>
        /// Selection captured when the drop-down opens, so OnItemSelected can tell whether a
        /// different item was picked.
        /// </summary>
        private XRibbonGalleryItem selectedItemOld;
        private bool highlighted;
        private RibbonControlHost controlHost;
        /// <summary>
        /// Set when the popup closes; the next Render clears it and moves focus back to UserTag.
        /// </summary>
        private bool stashedSelectedItemFlag;
        /// <summary>
        /// Item size in logical units; every use scales it with LogicalToDeviceUnits.
        /// </summary>
        private Size imgSize = RibbonConst.GalleryItemSize;
        /// <summary>
        /// Spacing between items in logical units; it becomes the ItemsPanel ChildSpacing and
        /// enters the scroll-range arithmetic.
        /// </summary>
        private Size imgMargin = RibbonConst.GalleryItemSpacing;
        /// <summary>
        /// Column count last requested through VisibleItemCount, which ReapplyVisibleItems puts
        /// back.
        /// </summary>
        private int itemsPerRow = 3;
        /// <summary>
        /// Column count currently applied; item panel width is derived from it in UpdateItemSizes.
        /// </summary>
        private int itemsInRow = 3;
        /// <summary>
        /// Last AccessKey text written into paraElement, so the paragraph is rebuilt only when it
        /// changes.
        /// </summary>
        private string lastDescription = string.Empty;
        private string text = string.Empty;
        /// <summary>
        /// Inline scroll position saved in HookupDropDown and restored when the popup hides or the
        /// previous item is reselected.
        /// </summary>
        private Point scrollPos = Point.Empty;
        private bool textWrapAllowed = true;
        private string selectedGroupName = string.Empty;
        /// <summary>
        /// Size of the hosted control before the popup resized it; OnClosingPopup puts it back.
        /// </summary>
        private Size stashedSize = Size.Empty;

        #region Constructors/Dispose/Initialize

        /// <summary>
        /// Creates the zoom popup for items and marks the element collapsed. The element tree
        /// itself is built in Initialize, and ComputeSizing later picks the shape that is shown.
        /// </summary>
        internal XRibbonGallery(IRibbonItem item) : base(item)
        {
            ZoomForm = new ZoomGalleryItemPopup(this);
            SupportsMergeButtonText = true;
            SetCollapsed(true, false);
        }

        /// <summary>
        /// Builds both element trees. mainPanel docks the right column, which holds the scroll
        /// buttons and MainButton, beside a padded left column holding the scrolling item panel.
        /// The icon, label, inner text and arrow parts of the button shape are also created here.
        /// The closing SetGroupHosted(false) leaves the element in the button shape, because
        /// IsGroupHosted starts out true.
        /// </summary>
        protected override void Initialize()
        {
            // The items panel is created first; it is the content both of the inline scroll panel
            // and later of the drop-down pane.
            ItemsPanel = new GalleryFlowPanel(this);
            base.Initialize();
            ((IToolTipEventSource)MainButton).ToolTipRequested += OnChildToolTipShowing;

            mainPanel = new DockPanel();
            columnPanelRight = new ColumnPanel();

            scrollBar = new ScrollBarElement();
            scrollBar.Orientation = Orientation.Vertical;
            TopButton = new ToolTipLineButton();
            TopButton.ToolTipRequested += OnChildToolTipShowing;
            // Slots 0 and 4 of the scroll bar's children are replaced with ToolTipLineButton
            // instances, so those two buttons route tooltip requests through
            // OnChildToolTipShowing.
            scrollBar.Children[0] = TopButton;
            BottomButton = new ToolTipLineButton();
            BottomButton.ToolTipRequested += OnChildToolTipShowing;
            scrollBar.Children[4] = BottomButton;
            // Thumb and page buttons are hidden, leaving only line buttons. Each click changes
            // Value by SmallChange, which UpdateScrollRange sets to one row.
            scrollBar.Thumb.Visible = false;
            scrollBar.PageDownButton.Visible = false;
            scrollBar.PageUpButton.Visible = false;
            scrollBar.ButtonSize = 21;
            // Scrolling is driven by the scroll bar's value rather than by the panel;
            // OnScrollBarValueChanged copies the value into the panel.
            scrollBar.ValueChanged += OnScrollBarValueChanged;
            mainPanel.AddChild(columnPanelRight, DockStyle.Right);

            // This panel ignores the mouse wheel (see NoWheelScrollablePanel). SmoothScrolling is
            // switched off around each programmatic jump and switched back on afterwards.
            scrollPanel = new NoWheelScrollablePanel();
            scrollPanel.ContentElement = ItemsPanel;
            scrollPanel.SmoothScrolling = true;
            columnPanelLeft = new ColumnPanel();
            columnPanelLeft.Style = new Style();
            // The same padding is reapplied in device units by RescaleConstantsForDpi.
            columnPanelLeft.Style.Padding = new Thickness(2, 2, 1, 0);
            columnPanelLeft.Children.Add(scrollPanel);
            mainPanel.AddChild(columnPanelLeft, DockStyle.Fill);

            // The icon stays hidden until SetItemIconVisible finds a custom image or a menu or
            // split host.
            itemImage = new IconElementWithStates(RibbonItem);
            itemImage.Visible = false;
            itemLabel = new RibbonTextElement(null);
            imageElement = new ImageElement();
            innerTextElement = new TextElement();
            // bottomPanel puts the second text line beside the drop-down arrow in the button
            // shape.
            bottomPanel = new RowPanel();
            bottomPanel.Children.Add(innerTextElement);
            bottomPanel.Children.Add(imageElement);
            SetGroupHosted(false);
        }

        public ZoomGalleryItemPopup ZoomForm { get; set; }

        internal override void Dispose()
        {
            base.Dispose();
        }

        #endregion

        #region Properties

        internal RibbonGallery GalleryItem
        {
            get { return (RibbonGallery)RibbonItem; }
        }

        internal GalleryFlowPanel ItemsPanel { get; private set; }

        internal ToolTipLineButton TopButton { get; private set; }

        internal ToolTipLineButton BottomButton { get; private set; }

        /// <summary>
        /// The gallery can be added to the quick access toolbar; ApplyStyle2 has a dedicated
        /// IsHostedInQAT branch for that case.
        /// </summary>
        public override bool CanBeAddedToQat { get { return true; } }

        internal override bool SupportsDropTarget { get { return true; } }

        /// <summary>
        /// True when either menu-style tree is built: the one from MenuModel2 (ButtonOffsetX) or
        /// the one from MenuModel (the ImageCell flag).
        /// </summary>
        internal override bool IsMenuLayout { get { return ButtonOffsetX || ((XRibbonElement)this).ImageCell; } }

        public override bool SupportsImageProperty()
        {
            return true;
        }

        internal override bool IsCustomDrawn()
        {
            return true;
        }

        internal override bool IsPartOfHitChain()
        {
            return true;
        }

        /// <summary>
        /// In the hosted shape the popup is placed 8 pixels right of the item and centered
        /// vertically on its bottom edge. For example, with itemRect X 100 and Bottom 200 and a
        /// 300-high drop-down, the anchor is (108, 50). The button shape uses the base placement.
        /// </summary>
        internal override Point GetAnchorPoint(Size dropDownSize, Rectangle itemRect)
        {
            if (!IsGroupHosted)
            {
                return base.GetAnchorPoint(dropDownSize, itemRect);
            }
            int x = itemRect.X + 8;
            int y = itemRect.Bottom - dropDownSize.Height / 2;
            return new Point(x, y);
        }

        internal override void AddExtraItems(List<RibbonItemInfo> items)
        {
            // Merges margins of the drop-down pane's extra items into the list. dropDownPane must
            // already exist, which happens through CreateDropDownPane.
            RibbonUtil.SetLargestMargins(items, dropDownPane.GetItemList(ItemListType.ExtraItems));
        }

        /// <summary>
        /// Default cap of 420 for the drop-down height.
        /// </summary>
        internal int MaxDropDownHeight { get; set; } = 420;

        internal bool HasDescriptionLayout { get; set; }

        internal bool HasCompactLayout { get; set; }

        internal bool IsGroupHosted { get; private set; } = true;

        /// <summary>
        /// Invalidates only when the value actually changes.
        /// </summary>
        internal bool Highlighted
        {
            get { return highlighted; }
            set
            {
                if (highlighted != value)
                {
                    highlighted = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// When false, ComputeSizing never picks the hosted shape.
        /// </summary>
        internal bool TextWrapAllowed
        {
            get { return textWrapAllowed; }
            set
            {
                if (textWrapAllowed != value)
                {
                    textWrapAllowed = value;
                    RefreshIfVisible();
                }
            }
        }

        /// <summary>
        /// The full text goes to itemLabel and the second line is emptied. RewrapText then marks a
        /// stacked label for rewrapping at the next Layout or Render. Only the button shape is
        /// refreshed, because the hosted tree does not contain the label.
        /// </summary>
        internal string Text
        {
            get { return text; }
            set
            {
                if (text != value)
                {
                    text = value;
                    itemLabel.Text = value;
                    innerTextElement.Text = string.Empty;
                    RewrapText();
                    if (!IsGroupHosted)
                    {
                        RefreshIfVisible();
                    }
                }
            }
        }

        internal bool HasCustomImage
        {
            get { return !itemImage.IsDefaultImage; }
        }

        /// <summary>
        /// The setter disposes the previous host and its control, then stores a clone of the given
        /// value and owns that clone. The caller's instance is never stored. A null value simply
        /// clears the host.
        /// </summary>
        internal RibbonControlHost ControlHost
        {
            get { return controlHost; }
            set
            {
                controlHost?.Control?.Dispose();
                controlHost?.Dispose();
                controlHost = (value != null ? value.Clone() : null) as RibbonControlHost;
                controlHost?.SetOwner(RibbonItem, null);
            }
        }

        /// <summary>
        /// Casts the hosted control. With no host this throws, and with another control type the
        /// cast fails, so callers check HostsGalleryPanel first.
        /// </summary>
        internal IGalleryItemsPanel ItemsControl
        {
            get { return (IGalleryItemsPanel)ControlHost.Control; }
        }

        /// <summary>
        /// True only when a control host exists and its control implements IGalleryItemsPanel.
        /// Scroll range, item sizes and the popup all switch to the control's own size in that
        /// case.
        /// </summary>
        internal bool HostsGalleryPanel
        {
            get { return ControlHost != null && ControlHost.Control is IGalleryItemsPanel; }
        }

        internal object UserTag { get; set; }

        /// <summary>
        /// The icon shows when a custom image is set or the gallery sits in a menu or split button.
        /// </summary>
        private void SetItemIconVisible()
        {
            itemImage.Visible = HasCustomImage || IsInMenuOrSplit;
        }

        /// <summary>
        /// Image cell panel of the menu trees, distinct from the base ImageCell flag reached
        /// through the XRibbonElement cast. It stays null until MenuModel or MenuModel2 runs, so
        /// ClearPanels null-checks it.
        /// </summary>
        internal new RowPanel ImageCell { get; private set; }

        /// <summary>
        /// The group is laid out again only in the button shape inside a group, since the hosted
        /// shape has no image and text pair.
        /// </summary>
        internal override TextImageRelation TextImageRelation
        {
            get { return textImageRelation; }
            set
            {
                if (textImageRelation != value)
                {
                    textImageRelation = value;
                    if (!IsGroupHosted && IsInGroup)
                    {
                        CanLayoutGroup(EffectiveSizing);
                        RefreshIfVisible();
                    }
                }
            }
        }

        /// <summary>
        /// Turning it off unwraps the label at once and makes the button horizontal. Turning it on
        /// takes effect only when the item is not initializing and is in a group; it marks the
        /// label truncated so the next Layout or Render wraps it. Otherwise renderLabel stays
        /// false.
        /// </summary>
        internal override bool IsStackedLayout
        {
            get { return renderLabel; }
            set
            {
                if (IsStackedLayout != value)
                {
                    if (!value)
                    {
                        UnwrapText();
                        if (!IsGroupHosted)
                            MainButton.Orientation = Orientation.Horizontal;
                        renderLabel = false;
                        return;
                    }
                    if (!RibbonItem.Initializing && IsInGroup)
                    {
                        IsLabelTruncated = true;
                        if (!IsGroupHosted)
                            MainButton.Orientation = Orientation.Vertical;
                        renderLabel = true;
                    }
                }
            }
        }

        /// <summary>
        /// The setter has no equality check. In the hosted shape each assignment recomputes the
        /// scroll range, scrolls to the selection and refreshes.
        /// </summary>
        internal Size ItemSize
        {
            get
            {
                return imgSize;
            }
            set
            {
                imgSize = value;
                if (IsGroupHosted)
                {
                    UpdateScrollRange();
                    ScrollToSelectedItem();
                    RefreshIfVisible();
                }
            }
        }

        /// <summary>
        /// Only the style is refreshed here; the new spacing reaches the panel as ChildSpacing when
        /// ApplyStyle2 runs.
        /// </summary>
        internal Size ItemSpacing
        {
            get
            {
                return imgMargin;
            }
            set
            {
                if (imgMargin != value)
                {
                    imgMargin = value;
                    if (IsGroupHosted)
                    {
                        RefreshStyle();
                    }
                }
            }
        }

        /// <summary>
        /// Width of one item column: item width plus one spacing, scaled by ScaleToDeviceDPI. A
        /// hosted IGalleryItemsPanel reports its own item width instead.
        /// </summary>
        internal int GetGalleryWidth()
        {
            int size = ScaleToDeviceDPI(ItemSize.Width + ItemSpacing.Width);
            if (HostsGalleryPanel)
            {
                size = ItemsControl.GetItemWidth();
            }
            return size;
        }

        /// <summary>
        /// The getter returns the applied count. The setter records the request in itemsPerRow and
        /// applies it with a refresh.
        /// </summary>
        internal int VisibleItemCount
        {
            get { return itemsInRow; }
            set
            {
                itemsPerRow = value;
                SetVisibleItemCount(value, true);
            }
        }

        internal int ItemOffset
        {
            get { return itemOffset; }
            set
            {
                this.itemOffset = value;
            }
        }

        /// <summary>
        /// Puts back the last requested column count without forcing a refresh, after something
        /// else applied a different count through SetVisibleItemCount.
        /// </summary>
        internal void ReapplyVisibleItems()
        {
            SetVisibleItemCount(itemsPerRow, false);
        }

        /// <summary>
        /// Does nothing when the count is unchanged. In the hosted shape it passes the count to a
        /// hosted panel, then recomputes widths and the scroll range and scrolls the selection into
        /// view. It refreshes only when invalidate is true.
        /// </summary>
        internal void SetVisibleItemCount(int value, bool invalidate = false)
        {
            if (itemsInRow != value)
            {
                itemsInRow = value;
                if (IsGroupHosted)
                {
                    if (HostsGalleryPanel)
                    {
                        ItemsControl.SetVisibleItems(value);
                    }
                    UpdateScrollRange();
                    ScrollToSelectedItem();
                    if (invalidate)
                    {
                        RefreshIfVisible();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the toggled state from the old item to the new one. Only items that are currently
        /// children of ItemsPanel are toggled, so an item moved elsewhere is left as it is.
        /// </summary>
        internal XRibbonGalleryItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (selectedItem != value)
                {
                    if (selectedItem != null && selectedItem.Parent == ItemsPanel)
                    {
                        selectedItem.SetToggled(false);
                    }
                    selectedItem = value;
                    if (selectedItem != null && selectedItem.Parent == ItemsPanel)
                    {
                        selectedItem.SetToggled(true);
                    }
                }
            }
        }

        /// <summary>
        /// An index of -1 clears the selection, and any other index outside the item list throws.
        /// For example, with 5 items, index 4 selects the last item and index 5 throws. An entry
        /// that is not an XRibbonGalleryItem becomes a null selection. In the hosted shape the
        /// strip scrolls now if its host control is visible; otherwise Layout scrolls it later.
        /// </summary>
        internal void SelectItemAt(int galleryItemIndex)
        {
            if (galleryItemIndex == -1)
            {
                SelectedItem = null;
            }
            else
            {
                if (galleryItemIndex < 0 || galleryItemIndex >= GalleryItems.Count)
                {
                    throw new ArgumentOutOfRangeException();
                }
                SelectedItem = GalleryItems[galleryItemIndex] as XRibbonGalleryItem;
            }
            if (IsGroupHosted)
            {
                Control parent = HostControl;
                if (parent != null && parent.Visible)
                {
                    ScrollToSelectedItem();
                    return;
                }
                LayoutPending = true;
            }
        }

        /// <summary>
        /// Logical list of gallery items. ItemsPanel.Children also contains group headers and is
        /// rebuilt from this list.
        /// </summary>
        internal ElementList GalleryItems
        {
            get { return ItemsPanel.ItemList; }
        }

        internal int ItemPanelHeight
        {
            get { return ItemsPanel.Height; }
        }

        internal int ItemPanelWidth
        {
            get { return ItemsPanel.Width; }
        }

        /// <summary>
        /// Forwards to the drop-down pane, which must already have been created.
        /// </summary>
        internal ElementList GetItemList(ItemListType listType)
        {
            return dropDownPane.GetItemList(listType);
        }

        /// <summary>
        /// When dropped down, the pane's scroll is reset to the origin and then brought to the
        /// element. Inline, the bounds are shifted by the current (negative) scroll position and
        /// compared with the visible area. If they already fit, nothing moves. Otherwise the panel
        /// jumps without smooth scrolling, and the scroll bar value is set to the negated Y. For
        /// example, a ScrollPosition.Y of -54 gives Value 54, and the line buttons are updated.
        /// </summary>
        internal void ScrollItemIntoView(Rectangle elementBounds)
        {
            if (IsDroppedDown)
            {
                dropDownPane.ScrollableContent.ScrollPosition = Point.Empty;
                dropDownPane.ScrollableContent.ScrollIntoView(elementBounds);
                return;
            }
            Rectangle position = elementBounds;
            position.Offset(scrollPanel.ScrollPosition);
            if (scrollPanel.ContentBounds.Contains(position))
            {
                return;
            }
            scrollPanel.SmoothScrolling = false;
            scrollPanel.ScrollPosition = Point.Empty;
            scrollPanel.ScrollIntoView(elementBounds);
            scrollBar.Value = -scrollPanel.ScrollPosition.Y;
            scrollPanel.SmoothScrolling = true;
            ButtonsScrollStatus();
        }

        /// <summary>
        /// A dirty selected item has no valid bounds yet, so the scroll is left for the next
        /// Layout. A null selection scrolls back to the top. The scroll bar value is resynced from
        /// the panel afterwards.
        /// </summary>
        internal void ScrollToSelectedItem()
        {
            if (selectedItem != null && selectedItem.IsDirty)
            {
                LayoutPending = true;
                return;
            }
            scrollPanel.SmoothScrolling = false;
            if (selectedItem != null)
                scrollPanel.ScrollIntoView(selectedItem);
            else
                scrollPanel.ScrollPosition = Point.Empty;
            scrollBar.Value = -scrollPanel.ScrollPosition.Y;
            scrollPanel.SmoothScrolling = true;
            ButtonsScrollStatus();
        }

        /// <summary>
        /// Starts true, so the first hosted Layout rebuilds the item panel and scrolls to the
        /// selection.
        /// </summary>
        internal bool LayoutPending { get; set; } = true;

        /// <summary>
        /// Pushed to the RibbonGallery on change. In compact layout, LayoutChildren uses it to show
        /// only one group in the drop-down.
        /// </summary>
        internal string SelectedGroupName
        {
            get { return selectedGroupName; }
            set
            {
                if (selectedGroupName != value)
                {
                    selectedGroupName = value;
                    (RibbonItem as RibbonGallery).SelectedGroupName = value;
                }
            }
        }

        /// <summary>
        /// Only a hosted IGalleryItemsPanel has control bounds to update.
        /// </summary>
        internal void RefreshControlBounds()
        {
            if (HostsGalleryPanel)
            {
                ControlHost.ControlAdapter.Owner.UpdateControlBounds();
            }
        }

        /// <summary>
        /// Tags the event with the style name of the element asking, either MainButton or one of
        /// the scroll buttons, so the RibbonGallery handler can tell them apart. Senders that are
        /// not Elements are ignored.
        /// </summary>
        void OnChildToolTipShowing(object sender, ElementToolTipEventArgs e)
        {
            Element element = sender as Element;
            if (element != null)
            {
                var ri = RibbonItem as RibbonGallery;
                if (ri != null)
                {
                    e.ElementName = element.Style?.Name;
                    ri.RaiseToolTipTextNeeded(e);
                }
            }
        }

        /// <summary>
        /// Reports hover changes to the RibbonGallery. When the given item is not hot, the
        /// selection is cleared only if the pointer is not over another item or item content of
        /// this gallery. When it is hot, SelectedButton is called only for a new item. currentRow
        /// stops repeated reports for the same item.
        /// </summary>
        internal void HoverItem(RibbonGalleryItem item)
        {
            RibbonGallery rg = RibbonItem as RibbonGallery;
            if (rg != null)
            {
                if (!item.NativeItem.IsHot)
                {
                    bool mouseOverGalleryItem = false;
                    XView hostControl = HostControl as XView;
                    if (hostControl != null)
                    {
                        if (hostControl.HoveredElement is XRibbonGalleryItem ||
                            hostControl.HoveredElement is XRibbonGalleryItem.ItemContent)
                        {
                            if (hostControl.HoveredElement.GetParentOfType(typeof(XRibbonGallery)) == this)
                            {
                                mouseOverGalleryItem = true;
                            }
                        }
                    }

                    if (!mouseOverGalleryItem)
                    {
                        currentRow = null;
                        rg.SelectedButton(null);
                        return;
                    }
                }
                else if (currentRow != item)
                {
                    currentRow = item;
                    rg.SelectedButton(item);
                }
            }
        }

        /// <summary>
        /// Ctrl+Down opens the drop-down after base key handling, but only while it is closed.
        /// </summary>
        public override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!IsDroppedDown && e.KeyCode == Keys.Down && e.Modifiers.HasFlag(Keys.Control))
            {
                OpenDropDown();
            }
        }

        /// <summary>
        /// Empty only if the base finds no items and no hosted control exists either.
        /// </summary>
        public override bool DropDownIsEmpty
        {
            get
            {
                if (base.DropDownIsEmpty)
                {
                    return ControlHost?.Control == null;
                }
                return false;
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// The icon rendered to an image, used as the item's image outside the element tree.
        /// </summary>
        internal override Image GetImage2()
        {
            return itemImage.RenderContentToImage();
        }

        internal override string GetCaptionText()
        {
            return Text;
        }

        internal override XRibbonDropDownPane CreateDropDownPane()
        {
            dropDownPane = new GalleryDropDown(this);
            return dropDownPane;
        }

        /// <summary>
        /// Moves ItemsPanel from the inline scroll panel into the drop-down's scroll panel,
        /// clearing the inline panel first so the items are not shown in both places. The inline
        /// scroll position and the current selection are saved for the close path. The popup's
        /// default button is the selected item, or the popup's own default when nothing is
        /// selected.
        /// </summary>
        protected override void HookupDropDown()
        {
            dropDownPane.OwnerItem.PopupScopeNode = DropDown;
            scrollPanel.Children.Clear();
            dropDownPane.ScrollPanel.ContentElement = ItemsPanel;
            scrollPos = scrollPanel.ScrollPosition;
            selectedItemOld = SelectedItem;
            GalleryDropDownPopup gr = (GalleryDropDownPopup)DropDown;
            if (selectedItemOld != null)
            {
                gr.DefaultButton = selectedItemOld;
            }
            else
            {
                gr.SetDefaultButton();
            }
            base.HookupDropDown();
        }

        /// <summary>
        /// Reverse of HookupDropDown: the drop-down's panel is emptied and ItemsPanel returns
        /// inline. In the hosted shape the scroll range is recomputed for the inline width, and the
        /// scroll panel is laid out when a host control exists.
        /// </summary>
        protected override void UnhookDropDown()
        {
            base.UnhookDropDown();
            dropDownPane.OwnerItem.PopupScopeNode = null;
            dropDownPane.ScrollPanel.ScrollablePanel.Children.Clear();
            scrollPanel.ContentElement = ItemsPanel;
            if (IsGroupHosted)
            {
                UpdateScrollRange();
                if (HostControl != null)
                {
                    scrollPanel.Layout();
                }
            }
        }

        internal override DropDownPopupBase CreateDropDownPopup()
        {
            return new GalleryDropDownPopup(this);
        }

        /// <summary>
        /// Small icon size: 16 logical units, converted to device units by the ribbon item.
        /// </summary>
        internal override void OnSizingChanged()
        {
            int imgSmallSize = RibbonItem.LogicalToDeviceUnits(16);
            itemImage.ResizeIcon(new Size(imgSmallSize, imgSmallSize));
            SetItemIconVisible();
        }

        /// <summary>
        /// Medium icon size: 20 logical units.
        /// </summary>
        internal void ApplyMediumIconSize()
        {
            int imgMediumSize = RibbonItem.LogicalToDeviceUnits(20);
            itemImage.ResizeIcon(new Size(imgMediumSize, imgMediumSize));
            SetItemIconVisible();
        }

        /// <summary>
        /// Large icon size: 32 logical units.
        /// </summary>
        internal void ApplyLargeIconSize()
        {
            int imgLargeSize = RibbonItem.LogicalToDeviceUnits(32);
            itemImage.ResizeIcon(new Size(imgLargeSize, imgLargeSize));
            SetItemIconVisible();
        }

        /// <summary>
        /// Rebuilds the children for the chosen shape and sets LayoutPending so the next Layout
        /// refreshes the item panel. The button shape puts the icon, the label and the
        /// inner-text-plus-arrow panel into a horizontal MainButton, which becomes the only child.
        /// The hosted shape stacks the scroll bar above a vertical MainButton in the right column
        /// and makes mainPanel the only child.
        /// </summary>
        internal void SetGroupHosted(bool hosted)
        {
            LayoutPending = true;
            if (!hosted)
            {
                IsGroupHosted = false;
                Children.Clear();
                columnPanelRight.Children.Clear();
                MainButton.Children.Clear();
                MainButton.Children.Add(itemImage);
                MainButton.Children.Add(itemLabel);
                MainButton.Children.Add(bottomPanel);
                MainButton.Orientation = Orientation.Horizontal;
                Children.Add(MainButton);
                SetFlags(ElementFlags.AlignmentMiddleCenter, true);
                return;
            }

            IsGroupHosted = true;
            Children.Clear();
            columnPanelRight.Children.Clear();
            MainButton.Children.Clear();
            columnPanelRight.Children.Add(scrollBar);
            columnPanelRight.Children.Add(MainButton);
            MainButton.Orientation = Orientation.Vertical;
            Children.Add(mainPanel);
        }

        /// <summary>
        /// Chooses the shape and sizes for a group sizing step, and always returns true. The hosted
        /// shape requires TextWrapAllowed, a sizing other than the two collapsed-gallery values, no
        /// menu host, and either no MediumToCG bit or an ItemOffset of zero or less. For example,
        /// MediumToCG with ItemOffset 2 produces the button shape.
        /// </summary>
        internal override bool ComputeSizing(GroupSizing sizing, XStyleSet stylesheet)
        {
            bool medium = (sizing & GroupSizing.MediumToCG) != 0;
            bool hasLargeImage = false;
            // With LargeImageOnly, medium sizing is ignored, and a large image counts only if the
            // largest normal icon reaches the large size in both dimensions. For example, a 32x24
            // icon against a 32x32 large size does not count.
            if (SizingSupport == SupportedGroupSizing.LargeImageOnly)
            {
                medium = false;
                Size imgLarge = itemImage.GetMaxSize(IconVisualState.Normal);
                Size lgSize = RibbonItem.LogicalToDeviceUnits(RibbonConst.Ribbon_LargeImageSize);
                hasLargeImage = imgLarge.Width >= lgSize.Width && !(imgLarge.Height < lgSize.Height);
            }

            // ShortcutKeys marks a tooltip generated from Text. It is cleared here so the
            // small-icon branch below can regenerate it when it needs it.
            if (ShortcutKeys)
            {
                ToolTip = String.Empty;
                ShortcutKeys = false;
            }

            RibbonStyle layout = stylesheet.Ribbon;
            bool hosted = TextWrapAllowed && sizing != GroupSizing.CollapsedGalleries && sizing != GroupSizing.ExtendedCollapsedGallery && !IsInsideMenu
                && ((sizing & GroupSizing.MediumToCG) == 0 || !(ItemOffset > 0));

            // Changing shape rebuilds the tree, so the normal icon set is applied to the icon
            // again.
            if (hosted != IsGroupHosted)
            {
                SetGroupHosted(hosted);

                IconSet iconSet = GetIconSet();
                if (iconSet != null)
                {
                    itemImage.SetIconSet(IconVisualState.Normal, iconSet);
                    SetItemIconVisible();
                }
            }

            // Hidden by default; only the button branches that show a second line turn it back on.
            innerTextElement.Visible = false;
            if (IsGroupHosted)
            {
                // Hosted shape with IsHiddenInBackstageLayout: a 32-unit scroll panel, a height
                // from ExpandedMediumGalleryHeight, and a MainButton as tall as that height minus
                // twice the padding. The scroll bar is hidden. For example, a height of 40 with
                // padding 3 gives a 34-high button.
                if (IsHiddenInBackstageLayout)
                {
                    scrollPanel.Height = RibbonItem.LogicalToDeviceUnits(32);
                    StyleConstSet cs = stylesheet.Ribbon.ConstSet;
                    int gh = RibbonItem.LogicalToDeviceUnits(cs[StyleConst.ExpandedMediumGalleryHeight]);
                    Height = gh;
                    gh -= RibbonItem.LogicalToDeviceUnits(cs[StyleConst.ExpandedGalleryPadding]) * 2;
                    Style = stylesheet[XGalleryStyles.OuterPanel];
                    int buttonWidth = RibbonItem.LogicalToDeviceUnits(layout.ConstSet[StyleConst.GalleryButtonWidth]);
                    MainButton.Style = stylesheet[XGalleryStyles.DropDownButton];
                    MainButton.Width = buttonWidth;
                    MainButton.Height = gh;
                    itemLabel.Style = stylesheet[XCommonStyles.NormalText];
                    itemLabel.Height = itemLabel.Style.InflateHeight(stylesheet.DefFont.Height);
                    scrollBar.Visible = false;
                    columnPanelRight.Height = gh;
                }
                else
                {
                    // Normal hosted shape: the right column splits the expanded height into an up
                    // button and a down button of one third each, and MainButton takes the rest.
                    // For example, a height of 64 gives buttons of 21 each, a 42-high scroll bar
                    // and a 22-high MainButton, so the remainder of the division goes to
                    // MainButton.
                    scrollPanel.Height = RibbonItem.LogicalToDeviceUnits(60);
                    StyleConstSet cs = stylesheet.Ribbon.ConstSet;
                    int gh = RibbonItem.LogicalToDeviceUnits(cs[StyleConst.ExpandedGalleryHeight]);
                    Height = gh + RibbonItem.LogicalToDeviceUnits(cs[StyleConst.ExpandedGalleryPadding]) * 2;

                    Style = stylesheet[XGalleryStyles.OuterPanel];
                    int buttonWidth = RibbonItem.LogicalToDeviceUnits(layout.ConstSet[StyleConst.GalleryButtonWidth]);

                    int height1 = RibbonItem.LogicalToDeviceUnits(layout.ConstSet[StyleConst.ExpandedGalleryHeight]);
                    int height2 = height1 / 3;
                    scrollBar.Visible = true;
                    scrollBar.LineUpButton.Style = stylesheet[XGalleryStyles.UpScrollButton];
                    scrollBar.LineUpButton.Width = buttonWidth;
                    scrollBar.LineUpButton.Height = height2;
                    scrollBar.LineDownButton.Style = stylesheet[XGalleryStyles.DownScrollButton];
                    scrollBar.LineDownButton.Width = buttonWidth;
                    scrollBar.LineDownButton.Height = height2;
                    scrollBar.Height = height2 + height2;
                    scrollBar.Width = buttonWidth;
                    MainButton.Style = stylesheet[XGalleryStyles.DropDownButton];
                    MainButton.Width = buttonWidth;
                    MainButton.Height = height1 - height2 - height2;

                    itemLabel.Style = stylesheet[XCommonStyles.NormalText];
                    itemLabel.Height = itemLabel.Style.InflateHeight(stylesheet.DefFont.Height);
                    columnPanelRight.Height = height1;
                }
                // Recomputed after the sizes above, because the maximum depends on
                // scrollPanel.Height.
                UpdateScrollRange();
                ButtonsScrollStatus();
            }
            else
            {
                // Button shape, with four cases in order: backstage, custom image beside text,
                // large stacked button, and small button.
                Style = stylesheet[XCommonStyles.SpreadContents];
                MainButton.SetFlags(ElementFlags.LineBreak, true);
                MainButton.SetFlags(ElementFlags.AlignmentMiddleCenter, true);

                if (!hasLargeImage)
                    hasLargeImage = itemImage.HasLargeImage(IconVisualState.Normal);
                bool hasSmallImage = itemImage.HasSmallImage(IconVisualState.Normal);
                // Backstage: horizontal medium button with a medium icon, showing both text lines.
                if (IsHiddenInBackstageLayout)
                {
                    IsStackedLayout = false;
                    Height = stylesheet.MenuItemHeight;
                    MainButton.Style = stylesheet[XElementStyles.MediumButton];
                    MainButton.Orientation = Orientation.Horizontal;
                    itemLabel.Style = stylesheet[XCommonStyles.CenteredText];
                    itemLabel.Height = itemLabel.Style.InflateHeight(stylesheet.DefFont.Height);
                    innerTextElement.Style = stylesheet[XCommonStyles.CenteredText];
                    innerTextElement.Height = innerTextElement.Style.InflateHeight(stylesheet.DefFont.Height);
                    itemLabel.Visible = true;
                    innerTextElement.Visible = true;
                    itemImage.Style = stylesheet[IsMirrored ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];
                    ApplyMediumIconSize();
                }
                else if (TextImageRelation != TextImageRelation.Overlay && HasCustomImage
                    && (!hasSmallImage || (sizing & GroupSizing.SmallToCG) == 0 || SizingSupport != SupportedGroupSizing.Default))
                {
                    IsStackedLayout = false;
                    SetFlags(ElementFlags.AlignmentMiddleCenter, true, false);
                    SetDirty(true, true);
                    if (TextImageRelation == TextImageRelation.ImageBeforeText)
                    {
                        MainButton.Orientation = Orientation.Horizontal;
                        MainButton.Style = stylesheet[XElementStyles.SmallButton];
                    }
                    else
                    {
                        MainButton.Orientation = Orientation.Vertical;
                        MainButton.Style = stylesheet[XElementStyles.VerticalButton];
                    }
                    innerTextElement.Text = text;
                    innerTextElement.Style = stylesheet[XCommonStyles.NormalText];
                    innerTextElement.Height = innerTextElement.Style.InflateHeight(stylesheet.DefFont.Height);
                    innerTextElement.Visible = true;
                    itemLabel.Visible = false;
                    itemImage.Style = stylesheet[IsMirrored ? XCommonStyles.InnerButtonImageFlip : XCommonStyles.InnerButtonImage];
                    if (HasCustomImage || !medium)
                        ApplyLargeIconSize();
                    else
                        OnSizingChanged();
                }
                else if (hasLargeImage && (!hasSmallImage || !medium))
                {
                    IsStackedLayout = true;
                    Height = RibbonItem.LogicalToDeviceUnits(layout.ConstSet[StyleConst.LargeItemHeight]);
                    MainButton.Orientation = Orientation.Vertical;
                    MainButton.Style = stylesheet[XElementStyles.LargeButton];
                    itemLabel.Style = stylesheet[XCommonStyles.CenteredText];
                    itemLabel.Height = itemLabel.Style.InflateHeight(stylesheet.DefFont.Height);
                    innerTextElement.Style = stylesheet[XCommonStyles.CenteredText];
                    innerTextElement.Height = innerTextElement.Style.InflateHeight(stylesheet.DefFont.Height);
                    itemLabel.Visible = true;
                    innerTextElement.Visible = true;
                    itemImage.Style = stylesheet[IsMirrored ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];
                    ApplyLargeIconSize();
                }
                else
                {
                    IsStackedLayout = false;
                    Height = RibbonItem.LogicalToDeviceUnits(layout.ConstSet[StyleConst.SmallItemHeight]);
                    MainButton.Style = stylesheet[XElementStyles.SmallButton];
                    itemLabel.Style = stylesheet[XCommonStyles.NormalText];
                    itemLabel.Height = itemLabel.Style.InflateHeight(stylesheet.DefFont.Height);
                    if ((sizing & GroupSizing.SmallToCG) == 0 || !HasCustomImage || SizingSupport != SupportedGroupSizing.Default)
                    {
                        itemLabel.Visible = true;
                    }
                    else
                    {
                        itemLabel.Visible = false;
                        if (ToolTip.Length == 0)
                        {
                            ToolTip = RibbonTextHelper.CreateTooltip(Text);
                            ShortcutKeys = true;
                        }
                    }
                    innerTextElement.Visible = false;
                    itemImage.Style = stylesheet[IsMirrored ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];
                    OnSizingChanged();
                }
            }
            // The font event is raised only for text elements that are shown and styled, so
            // handlers can change their fonts.
            if (itemLabel.Visible && itemLabel.Style != null)
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, itemLabel) { IsHostedInGroup = true });
            if (innerTextElement.Visible && innerTextElement.Style != null)
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, innerTextElement) { IsHostedInGroup = true });
            return true;
        }

        /// <summary>
        /// Applies state-dependent colors, borders and glyphs for a dynamic style chosen by name.
        /// It returns true when the name is handled and false otherwise. Image styles set ForeColor
        /// directly. Text styles first put a color in the event arguments, raise UpdatingItemStyle
        /// so handlers can replace it, and then copy the result into the style.
        /// </summary>
        protected override bool UpdateStyle(DynamicStyle ds, Element te)
        {
            UpdatingItemStyleEventArgs e = new UpdatingItemStyleEventArgs(RibbonItem as RibbonItem) { IsEnabled = IsEnabled, IsHot = IsHot, IsDroppedDown = IsDroppedDown };
            RibbonStyle rs = ((XStyleSet)ds.Owner).Ribbon;
            StyleColorSet cs = rs.ColorSet;
            string style = ds.Name;
            switch (style)
            {
            case "ButtonImage":
            case "ButtonImageFlip":
            case "InnerButtonImage":
            case "InnerButtonImageFlip":
                // Icon color depends on the host: special panel first, then top toolbar or below,
                // then the normal ribbon text color.
                if (IsInSpecialPanel)
                    ds.ForeColor = cs[StyleColor.DropDownText];
                else if (IsInTopToolBarOrBelow)
                    ds.ForeColor = cs[StyleColor.FormActiveTitleText];
                else
                    ds.ForeColor = cs[StyleColor.Text];
                return true;
            case "MenuButtonImage":
            case "MenuButtonImageFlip":
                if (IsInBackstage)
                    ds.ForeColor = cs[StyleColor.AppMenuItemText];
                else
                    ds.ForeColor = cs[StyleColor.DropDownText];
                return true;
            case "AppSubButtonImage":
            case "AppSubButtonImageFlip":
                ds.ForeColor = cs[StyleColor.MenuBoldText];
                return true;
            case "ConfigButtonImage":
            case "ConfigButtonImageFlip":
                if (IsInTopToolBarOrBelow)
                    ds.ForeColor = cs[StyleColor.FormActiveTitleText];
                else
                    ds.ForeColor = cs[StyleColor.ToolBarText];
                return true;
            case "QatButtonImage":
            case "QatButtonImageFlip":
                if (IsInSpecialPanel)
                    ds.ForeColor = cs[StyleColor.DropDownText];
                else if (IsInTopToolBarOrBelow)
                    ds.ForeColor = cs[StyleColor.FormActiveTitleText];
                else
                    ds.ForeColor = cs[StyleColor.FormItemText];
                return true;
            case "OuterButtonImage":
            case "OuterButtonImageFlip":
                ds.ForeColor = cs[StyleColor.StatusBarText];
                return true;
            // The up scroll button follows its own element state, not the gallery's, with the
            // order disabled, pressed, hot, normal. Each state picks a border brush, an optional
            // background and the arrow glyph color.
            case "UpScrollButton":
                ds.Border = RibbonItem.LogicalToDeviceUnits(1, 0, 0, 0);
                StyleColor upColor;
                if (!te.IsEnabled)
                {
                    ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.BoxDisabledBorder);
                    upColor = StyleColor.DropDownArrowDisabled;
                }
                else if (te.IsPressed)
                {
                    ds.BorderBrush = cs.GetBrush(StyleColor.BoxHotBorder);
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.Pressed];
                    upColor = StyleColor.DropDownArrowPressed;
                }
                else if (te.IsHot)
                {
                    ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.BoxHotBorder);
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.Hot];
                    upColor = StyleColor.DropDownArrowHot;
                }
                else
                {
                    ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.BoxBorder);
                    upColor = StyleColor.DropDownArrow;
                }
                ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowUp, cs[upColor], ds.RightToLeft);
                return true;
            // Mirror of the up button, using the down arrow glyph.
            case "DownScrollButton":
                ds.Border = RibbonItem.LogicalToDeviceUnits(1, 1, 0, 0);
                StyleColor downColor;
                if (!te.IsEnabled)
                {
                    ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.BoxDisabledBorder);
                    downColor = StyleColor.DropDownArrowDisabled;
                }
                else if (te.IsPressed)
                {
                    ds.BorderBrush = cs.GetBrush(StyleColor.BoxHotBorder);
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.Pressed];
                    downColor = StyleColor.DropDownArrowPressed;
                }
                else if (te.IsHot)
                {
                    ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.BoxHotBorder);
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.Hot];
                    downColor = StyleColor.DropDownArrowHot;
                }
                else
                {
                    ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.BoxBorder);
                    downColor = StyleColor.DropDownArrow;
                }
                ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, cs[downColor], ds.RightToLeft);
                return true;
            // The drop-down button has no pressed look, only disabled, hot and normal. The focus
            // border is added only while it is enabled.
            case "DropDownButton":
                ds.Border = RibbonItem.LogicalToDeviceUnits(1, 1, 0, 0);
                StyleColor dropColor;
                if (!te.IsEnabled)
                {
                    ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.BoxDisabledBorder);
                    dropColor = StyleColor.DropDownArrowDisabled;
                }
                else
                {
                    if(te.IsHot)
                    {
                        ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.BoxHotBorder);
                        ds.BackBrushProvider = rs.BrushSet[StyleBrush.Hot];
                        dropColor = StyleColor.DropDownArrowHot;
                    }
                    else
                    {
                        ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.BoxBorder);
                        dropColor = StyleColor.DropDownArrow;
                    }
                    UpdateFocusedBorderStyle(ds);
                }
                ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.GalleryDropDownArrow, cs[dropColor], ds.RightToLeft);
                return true;
            // Button shapes in the top toolbar or below, outside special panels, use form brushes,
            // and hot uses the pressed brush when IsAllowedInForm. Elsewhere, dropped down shows a
            // toggled border and pressed background, and hot shows the hot background.
            case "LargeButton":
            case "SmallButton":
            case "VerticalButton":
            case "MediumButton":
                UpdateFocusedBorderStyle(ds);
                if (IsInTopToolBarOrBelow && !IsInSpecialPanel)
                {
                    if (IsDroppedDown)
                    {
                        ds.Border = (Thickness)ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                        ds.BorderBrush = cs.GetBrush(StyleColor.ToolBarToggledBorder);
                        ds.BackBrushProvider = rs.BrushSet[StyleBrush.FormPressedButton];
                    }
                    else if (IsHot)
                    {
                        ds.BackBrushProvider = rs.BrushSet[IsAllowedInForm ? StyleBrush.FormPressedButton : StyleBrush.FormHotButton];
                    }
                }
                else if (IsDroppedDown)
                {
                    ds.Border = (Thickness)ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                    ds.BorderBrush = cs.GetBrush(StyleColor.ToggledBorder);
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.Pressed];
                }
                else if (IsHot)
                {
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.Hot];
                }
                return true;
            // Toolbar button: background and border change only when dropped down or hot.
            case "ToolBarButton":
                if (IsDroppedDown)
                {
                    ds.Border = (Thickness)ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                    ds.BorderBrush = cs.GetBrush(StyleColor.ToolBarToggledBorder);
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.ToolBarPressed];
                }
                else if (IsHot)
                {
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.ToolBarHot];
                }
                return true;
            // The config toolbar button always has a border and tab background, and being dropped
            // down or hot overrides them.
            case "ConfigToolBarButton":
                ds.Border = (Thickness)ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                ds.BorderBrush = cs.GetBrush(StyleColor.ConfigToolBarElementBorder);
                ds.BackBrushProvider = rs.BrushSet[StyleBrush.TabBackground2];
                if (IsDroppedDown)
                {
                    ds.Border = (Thickness)ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                    ds.BorderBrush = cs.GetBrush(StyleColor.ToolBarToggledBorder);
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.ToolBarPressed];
                }
                else if (IsHot)
                {
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.ToolBarHot];
                }
                return true;
            case "MenuItem":
                if (IsDroppedDown)
                {
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.DropDownPressedItem];
                }
                else if (IsHot)
                {
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.DropDownHotItem];
                }
                return true;
            // Submenu arrow color in the order disabled, dropped down, hot, normal.
            case "SubmenuArrowElement":
                StyleColor submenuColor;
                if (!IsEnabled)
                {
                    submenuColor = StyleColor.DisabledSubmenuArrow;
                }
                else if (IsDroppedDown)
                {
                    submenuColor = StyleColor.PressedSubmenuArrow;
                }
                else if (IsHot)
                {
                    submenuColor = StyleColor.HotSubmenuArrow;
                }
                else
                {
                    submenuColor = StyleColor.SubmenuArrow;
                }
                ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SubmenuArrow, cs[submenuColor], ds.RightToLeft);
                return true;
            case "StatusButton":
                if (IsDroppedDown)
                {
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.StatusBarPressedItem];
                }
                else if (IsHot)
                {
                    ds.BackBrushProvider = rs.BrushSet[StyleBrush.StatusBarHotItem];
                }
                return true;
            // Text styles share the order disabled, dropped down, hot, normal. Only the color set
            // entries differ.
            case "BoldText":
                if (!IsEnabled)
                {
                    e.ForeColor = cs[StyleColor.DropDownDisabledText];
                }
                else if (IsDroppedDown)
                {
                    e.ForeColor = cs[StyleColor.DropDownPressedText];
                }
                else if (IsHot)
                {
                    e.ForeColor = cs[StyleColor.DropDownHotText];
                }
                else
                {
                    e.ForeColor = cs[StyleColor.MenuBoldText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
                ds.ForeColor = e.ForeColor;
                return true;
            case "DescriptionElement":
            case "LabelText":
                if (!IsEnabled)
                {
                    e.ForeColor = cs[StyleColor.DropDownDisabledText];
                }
                else if (IsDroppedDown)
                {
                    e.ForeColor = cs[StyleColor.DropDownPressedText];
                }
                else if (IsHot)
                {
                    e.ForeColor = cs[StyleColor.DropDownHotText];
                }
                else
                {
                    e.ForeColor = cs[StyleColor.DropDownText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
                ds.ForeColor = e.ForeColor;
                return true;
            case "CenteredText":
            case "NormalText":
                if (!IsEnabled)
                {
                    e.ForeColor = cs[StyleColor.DisabledText];
                }
                else if (IsDroppedDown)
                {
                    e.ForeColor = cs[StyleColor.PressedText];
                }
                else if (IsHot)
                {
                    e.ForeColor = cs[StyleColor.HotText];
                }
                else
                {
                    e.ForeColor = cs[StyleColor.Text];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
                ds.ForeColor = e.ForeColor;
                return true;
            // In the top toolbar or below, only enabled or disabled matters. Elsewhere the toolbar
            // text colors follow the usual order.
            case "ConfigText":
                if (IsInTopToolBarOrBelow)
                {
                    e.ForeColor = cs[IsEnabled ? StyleColor.FormActiveTitleText : StyleColor.FormGroupItemDisabledText];
                }
                else if (!IsEnabled)
                {
                    e.ForeColor = cs[StyleColor.ToolBarDisabledText];
                }
                else if (IsDroppedDown)
                {
                    e.ForeColor = cs[StyleColor.ToolBarPressedText];
                }
                else if (IsHot)
                {
                    e.ForeColor = cs[StyleColor.ToolBarHotText];
                }
                else
                {
                    e.ForeColor = cs[StyleColor.ToolBarText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
                ds.ForeColor = e.ForeColor;
                return true;
            // Quick access toolbar text has three contexts: a special panel with drop-down colors,
            // the top toolbar or below with title colors, and otherwise form item colors.
            case "QatText":
                if (IsInSpecialPanel)
                {
                    if (!IsEnabled)
                    {
                        e.ForeColor = cs[StyleColor.DropDownDisabledText];
                    }
                    else if (IsDroppedDown)
                    {
                        e.ForeColor = cs[StyleColor.PressedText];
                    }
                    else if (IsHot)
                    {
                        e.ForeColor = cs[StyleColor.HotText];
                    }
                    else
                    {
                        e.ForeColor = cs[StyleColor.DropDownText];
                    }
                }
                else if (IsInTopToolBarOrBelow)
                {
                    e.ForeColor = cs[IsEnabled ? StyleColor.FormActiveTitleText : StyleColor.FormGroupItemDisabledText];
                }
                else if (!IsEnabled)
                {
                    e.ForeColor = cs[StyleColor.FormItemDisabledText];
                }
                else if (IsDroppedDown)
                {
                    e.ForeColor = cs[StyleColor.PressedText];
                }
                else if (IsHot)
                {
                    e.ForeColor = cs[StyleColor.HotText];
                }
                else
                {
                    e.ForeColor = cs[StyleColor.FormItemText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
                ds.ForeColor = e.ForeColor;
                return true;
            case "OuterTextWithHotKey":
            case "OuterText":
                if (!IsEnabled)
                {
                    e.ForeColor = cs[StyleColor.StatusBarDisabledText];
                }
                else if (IsDroppedDown)
                {
                    e.ForeColor = cs[StyleColor.StatusBarPressedText];
                }
                else if (IsHot)
                {
                    e.ForeColor = cs[StyleColor.StatusBarHotText];
                }
                else
                {
                    e.ForeColor = cs[StyleColor.StatusBarText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
                ds.ForeColor = e.ForeColor;
                return true;
            // In a special panel or the top toolbar, only enabled or disabled matters. Otherwise
            // dropped down beats hot, which beats the enabled or disabled arrow color.
            case "DropDownArrow":
                StyleColor arrowColor;
                if (IsInSpecialPanel)
                {
                    arrowColor = IsEnabled ? StyleColor.DropDownChevron : StyleColor.DropDownChevronDisabled;
                }
                else if (IsInTopToolBarOrBelow)
                {
                    arrowColor = IsEnabled ? StyleColor.QATDropDownArrow : StyleColor.QATDropDownArrowDisabled;
                }
                else if (IsDroppedDown)
                {
                    arrowColor = StyleColor.DropDownArrowPressed;
                }
                else if (IsHot)
                {
                    arrowColor = StyleColor.DropDownArrowHot;
                }
                else
                {
                    arrowColor = IsEnabled ? StyleColor.DropDownArrow : StyleColor.DropDownArrowDisabled;
                }
                ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, cs[arrowColor], false);
                return true;
            // Top toolbar arrows use the config arrow color or the disabled text color; other
            // toolbar arrows follow dropped down, hot, enabled.
            case "ToolBarArrow":
                if (IsInTopToolBarOrBelow)
                {
                    ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, cs[IsEnabled ? StyleColor.ConfigToolBarArrow : StyleColor.FormGroupItemDisabledText], false);
                }
                else
                {
                    StyleColor toolBarArrowColor;
                    if (IsDroppedDown)
                    {
                        toolBarArrowColor = StyleColor.ToolBarArrowPressed;
                    }
                    else if (IsHot)
                    {
                        toolBarArrowColor = StyleColor.ToolBarArrowHot;
                    }
                    else
                    {
                        toolBarArrowColor = IsEnabled ? StyleColor.ToolBarArrow : StyleColor.ToolBarArrowDisabled;
                    }
                    ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, cs[toolBarArrowColor], false);
                }
                return true;
            case "OuterDropDownArrow":
                StyleColor outArrowColor;
                if (!IsEnabled)
                {
                    outArrowColor = StyleColor.StatusDropDownArrowDisabled;
                }
                else if (IsDroppedDown)
                {
                    outArrowColor = StyleColor.StatusDropDownArrowPressed;
                }
                else if (IsHot)
                {
                    outArrowColor = StyleColor.StatusDropDownArrowHot;
                }
                else
                {
                    outArrowColor = StyleColor.StatusDropDownArrow;
                }
                ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, cs[outArrowColor], false);
                return true;
            default:
                return false;
            }
        }

        /// <summary>
        /// In the quick access toolbar the icon is drawn with ShowAsMonochrome.Normal. Elsewhere
        /// the fore color is first reset to transparent so a previous palette color does not carry
        /// over. The palette color for p is applied only when its alpha is non-zero, for example a
        /// palette color with A = 0 leaves the icon uncolored. The normal icon set and visibility
        /// are refreshed, and scaling follows ImageMerging.
        /// </summary>
        void ApplyIconVisualStates(RibbonStyle rs, StyleImagePalette p = StyleImagePalette.RibbonItem)
        {
            if (IsHostedInQAT)
            {
                itemImage.ShowAsMonochrome = ShowAsMonochrome.Normal;
            }
            else
            {
                Color imageColor = Color.Transparent;
                itemImage.Style.ForeColor = imageColor;
                if (rs != null)
                {
                    imageColor = rs[p];
                }
                if (imageColor.A != 0)
                {
                    itemImage.Style.ForeColor = imageColor;
                }
                itemImage.ShowAsMonochrome = ShowAsMonochrome.Checked;
            }
            IconSet iconSet = GetIconSet();
            if (iconSet != null)
            {
                itemImage.SetIconSet(IconVisualState.Normal, iconSet);
                SetItemIconVisible();
            }
            itemImage.AllowImageScaling = ImageMerging;
        }

        /// <summary>
        /// Restyles the items, headers and zoom item, then picks one host branch in a fixed order:
        /// hidden in backstage, inside a menu, in a group, top or bottom toolbar, toolbar, large in
        /// a group, menu or split, QAT, status bar. Each branch first builds its element tree if
        /// the flags show a different one is in place, then assigns styles and sizes.
        /// </summary>
        internal override void ApplyStyle2(XStyleSet xn)
        {
            var rs = xn.Ribbon;

            // The gallery style is cloned so setting ChildSpacing from the item spacing changes
            // only this panel's copy.
            ItemsPanel.Style = xn[XGalleryStyles.Gallery].Clone();
            ItemsPanel.Style.ChildSpacing = RibbonItem.LogicalToDeviceUnits(imgMargin);
            ItemsPanel.Orientation = Orientation.Horizontal;

            imageElement.Image = null;

            foreach (Element child in GalleryItems)
            {
                XRibbonElement item = child as XRibbonElement;
                if (item != null)
                {
                    item.ApplyStyle2(xn);
                }
            }

            foreach (GalleryGroupHeader header in ItemsPanel.GalleryGroups)
            {
                header.ApplyStyle2(xn);
            }

            if (ZoomForm.InnerItem != null)
            {
                ZoomForm.InnerItem.ApplyStyle2(xn);
            }
            AutoWidth = true;
            // Hidden in backstage and not collapsed: the element gets zero width and no further
            // styling.
            if (IsHiddenInBackstageLayout && !IsCollapsed)
            {
                if (ButtonOffsetX)
                {
                    DefaultModel();
                }
                Width = 0;
                return;
            }
            // Inside a menu: the MenuModel2 tree is built unless ButtonOffsetX shows it already
            // exists. The height is the more-menu item height plus the style's padding and
            // margins.
            if (IsInsideMenu)
            {
                Style = xn[XCommonStyles.SpreadContents];
                innerTextElement.Visible = false;
                if (!ButtonOffsetX)
                {
                    MenuModel2();
                }
                ApplyIconVisualStates(rs, StyleImagePalette.DropDown);
                OnSizingChanged();
                MainButton.Style = xn[XMenuStyles.MenuItem];
                btPanel.Style = xn[XCommonStyles.SpreadContents];
                Height = RibbonItem.LogicalToDeviceUnits(rs.ConstSet[StyleConst.MoreMenuItemHeight]);
                Height = Height + (Style.Padding.Height + Style.Margins.Height);
                ImageCell.Style = xn[XMenuStyles.MenuImageCell];
                int padding = RibbonItem.LogicalToDeviceUnits(16);
                ImageCell.Size = ImageCell.Style.Inflate(padding, padding);
                itemImage.Style = xn[IsMirrored ? XMenuStyles.MenuButtonImageFlip : XMenuStyles.MenuButtonImage];
                itemImage.Size = itemImage.Style.Inflate(padding, padding);
                leftPanel.Style = xn[XMenuStyles.MenuLabelCell];
                itemLabel.Style = xn[XMenuStyles.LabelText];
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, itemLabel) { IsHostedInGroup = true });
                itemLabel.Height = itemLabel.Style.InflateHeight(xn.DefFont.Height);
                rightPanel.Style = xn[XMenuStyles.SubmenuArrowCell];
                imageElement.Style = xn[XMenuStyles.SubmenuArrowElement];
                imageElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
                return;
            }
            // In a group, ComputeSizing does the layout work. The arrow then takes the height of
            // whichever text line it sits beside.
            if (IsInGroup)
            {
                if (ButtonOffsetX)
                {
                    DefaultModel();
                }
                ApplyIconVisualStates(rs, StyleImagePalette.RibbonItem);
                bottomPanel.Style = xn[XElementStyles.Text2ArrowCell];
                imageElement.Style = xn[XCommonStyles.DropDownArrow];
                imageElement.Width = imageElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                ComputeSizing(EffectiveSizing, xn);
                if (innerTextElement.Visible)
                {
                    imageElement.Height = innerTextElement.Height;
                    return;
                }
                imageElement.Height = itemLabel.Height;
                return;
            }

            Style = xn[XCommonStyles.SpreadContents];
            innerTextElement.Visible = false;
            // Top or bottom toolbar: the quick-access height is used, and toolbar-like hosts get
            // config styles while the rest get QAT styles.
            if (IsInTopOrBottomToolBar)
            {
                if (ButtonOffsetX)
                {
                    DefaultModel();
                }
                ApplyIconVisualStates(rs, StyleImagePalette.FormItem);
                Height = RibbonItem.LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
                if (IsInToolBarLike)
                {
                    itemLabel.Style = xn[XCommonStyles.ConfigText];
                    MainButton.Style = xn[XElementStyles.ToolBarButton];
                    imageElement.Style = xn[XCommonStyles.ToolBarArrow];
                    itemImage.Style = xn[IsMirrored ? XCommonStyles.ConfigButtonImageFlip : XCommonStyles.ConfigButtonImage];
                }
                else
                {
                    itemLabel.Style = xn[XQatStyles.QatText];
                    MainButton.Style = xn[XElementStyles.SmallButton];
                    imageElement.Style = xn[XCommonStyles.DropDownArrow];
                    itemImage.Style = xn[IsMirrored ? XQatStyles.QatButtonImageFlip : XQatStyles.QatButtonImage];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, itemLabel) { IsHostedInToolBar = true });
                bottomPanel.Style = xn[XElementStyles.Text2ArrowCell];
                itemLabel.Height = itemLabel.Style.InflateHeight(xn.DefFont.Height);
                imageElement.Width = imageElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                imageElement.Height = itemLabel.Height;
                OnSizingChanged();
                return;
            }
            if (IsInToolBar)
            {
                if (ButtonOffsetX)
                {
                    DefaultModel();
                }
                if (IsInConfigToolBar)
                {
                    ApplyIconVisualStates(rs, StyleImagePalette.FormItem);
                    itemLabel.Style = xn[XCommonStyles.ConfigText];
                    MainButton.Style = xn[XElementStyles.ConfigToolBarButton];
                    imageElement.Style = xn[XCommonStyles.ToolBarArrow];
                }
                else
                {
                    ApplyIconVisualStates(rs, StyleImagePalette.RibbonItem);
                    itemLabel.Style = xn[XCommonStyles.NormalText];
                    MainButton.Style = xn[XElementStyles.SmallButton];
                    imageElement.Style = xn[XCommonStyles.DropDownArrow];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, itemLabel) { IsHostedInToolBar = true });
                Height = RibbonItem.LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
                itemImage.Style = xn[IsMirrored ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];
                bottomPanel.Style = xn[XElementStyles.Text2ArrowCell];
                itemLabel.Height = itemLabel.Style.InflateHeight(xn.DefFont.Height);
                imageElement.Width = imageElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                imageElement.Height = itemLabel.Height;
                OnSizingChanged();
                return;
            }
            // Large item in a group: the MenuModel tree, which has a description paragraph, is
            // built once. The paragraph is refilled only when AccessKey changes. With no AccessKey
            // text the label fills the panel; otherwise it docks on top and the paragraph fills
            // below.
            if (IsLargeInGroup)
            {
                if (!((XRibbonElement)this).ImageCell)
                {
                    MenuModel();
                }
                ApplyIconVisualStates(rs, StyleImagePalette.DropDown);
                itemImage.SetFlags(ElementFlags.LineBreak, true, false);
                itemImage.SetFlags(ElementFlags.AlignmentMiddleCenter, true, false);
                if (AccessKey != lastDescription)
                {
                    paraElement.Children.Clear();
                    paraElement.AddText(AccessKey);
                    lastDescription = AccessKey;
                }
                btPanel.SetDock(leftPanel, string.IsNullOrEmpty(AccessKey) ? DockStyle.Fill : DockStyle.Top);
                MainButton.Style = xn[XMenuStyles.MenuItem];
                LargeDropDownOwner dropDownOwner = RibbonItem.Owner as LargeDropDownOwner;
                // A drop-down narrower than 100 logical units is not stretched, so MainButton
                // keeps its own width; otherwise it takes the parent column's width.
                bool narrowDropDown = dropDownOwner != null && dropDownOwner.LargeItemDropDownWidth < RibbonItem.LogicalToDeviceUnits(100);
                if (Parent is ColumnPanel && !narrowDropDown)
                {
                    MainButton.Width = Parent.Width;
                }
                btPanel.Style = xn[XCommonStyles.SpreadContents];
                ImageCell.Style = xn[XMenuStyles.MenuImageCell];
                int largePadding = RibbonItem.LogicalToDeviceUnits(32);
                ImageCell.Size = ImageCell.Style.Inflate(largePadding, largePadding);
                itemImage.Style = xn[IsMirrored ? XMenuStyles.AppSubButtonImageFlip : XMenuStyles.AppSubButtonImage];
                itemImage.Size = itemImage.Style.Inflate(largePadding, largePadding);
                leftPanel.Style = xn[XMenuStyles.LargeLabelCell];
                itemLabel.Style = xn[XMenuStyles.BoldText];
                itemLabel.Height = itemLabel.Style.InflateHeight(xn.BoldFont.Height);
                rowPanel.Style = xn[XMenuStyles.DescriptionCell];
                paraElement.Style = xn[XMenuStyles.DescriptionElement];
                rightPanel.Style = xn[XMenuStyles.SubmenuArrowCell];
                imageElement.Style = xn[XMenuStyles.SubmenuArrowElement];
                imageElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
                ApplyLargeIconSize();
                return;
            }
            // Menu or split button: same tree and styles as the inside-menu case, without the
            // extra height calculation.
            if (IsInMenuOrSplit)
            {
                if (!ButtonOffsetX)
                {
                    MenuModel2();
                }
                ApplyIconVisualStates(rs, StyleImagePalette.DropDown);
                OnSizingChanged();
                MainButton.Style = xn[XMenuStyles.MenuItem];
                btPanel.Style = xn[XCommonStyles.SpreadContents];
                ImageCell.Style = xn[XMenuStyles.MenuImageCell];
                int menuPadding = RibbonItem.LogicalToDeviceUnits(16);
                ImageCell.Size = ImageCell.Style.Inflate(menuPadding, menuPadding);
                itemImage.Style = xn[IsMirrored ? XMenuStyles.MenuButtonImageFlip : XMenuStyles.MenuButtonImage];
                itemImage.Size = itemImage.Style.Inflate(menuPadding, menuPadding);
                leftPanel.Style = xn[XMenuStyles.MenuLabelCell];
                itemLabel.Style = xn[XMenuStyles.LabelText];
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, itemLabel) { IsHostedInMenu = true });
                itemLabel.Height = itemLabel.Style.InflateHeight(xn.DefFont.Height);
                rightPanel.Style = xn[XMenuStyles.SubmenuArrowCell];
                imageElement.Style = xn[XMenuStyles.SubmenuArrowElement];
                imageElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
                return;
            }
            // Quick access toolbar: the label shows only without a custom image. The tooltip is
            // regenerated from Text when it is empty or was generated before.
            if (IsHostedInQAT)
            {
                if (ButtonOffsetX)
                {
                    DefaultModel();
                }
                ApplyIconVisualStates(rs, StyleImagePalette.FormItem);
                Height = RibbonItem.LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
                MainButton.Style = xn[XElementStyles.SmallButton];
                itemImage.Style = xn[IsMirrored ? XQatStyles.QatButtonImageFlip : XQatStyles.QatButtonImage];
                bottomPanel.Style = xn[XElementStyles.Text2ArrowCell];
                OnSizingChanged();
                itemLabel.Style = xn[XQatStyles.QatText];
                itemLabel.Height = itemLabel.Style.InflateHeight(xn.DefFont.Height);
                itemLabel.Visible = !HasCustomImage;
                imageElement.Style = xn[XCommonStyles.DropDownArrow];
                imageElement.Width = imageElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                imageElement.Height = itemLabel.Height;
                if (ShortcutKeys || ToolTip.Length == 0)
                {
                    ToolTip = RibbonTextHelper.CreateTooltip(Text);
                    ShortcutKeys = true;
                }
                return;
            }
            // Status bar: the ExpandedWrapModel tree is built once (ButtonOffsetY), and the label
            // uses the hot-key text style while the status bar is active.
            if (HasStatusBarChild)
            {
                if (!ButtonOffsetY)
                {
                    ExpandedWrapModel();
                }
                ApplyIconVisualStates(rs, StyleImagePalette.StatusBar);
                Height = RibbonItem.LogicalToDeviceUnits(rs.ConstSet[StyleConst.StatusBarHeight]);
                MainButton.Style = xn[XStatusBarStyles.StatusButton];
                itemImage.Style = xn[IsMirrored ? XCommonStyles.OuterButtonImageFlip : XCommonStyles.OuterButtonImage];
                leftPanel.Style = xn[XCommonStyles.SpreadContents];
                bottomPanel.Style = xn[XCommonStyles.SpreadContents];
                C1StatusBar statusBar = RibbonItem.RibbonControl as C1StatusBar;
                if (statusBar != null && statusBar.IsActive)
                {
                    itemLabel.Style = xn[XCommonStyles.OuterTextWithHotKey];
                }
                else
                {
                    itemLabel.Style = xn[XCommonStyles.OuterText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, itemLabel));
                itemLabel.Height = itemLabel.Style.InflateHeight(xn.DefFont.Height);
                imageElement.Style = xn[XCommonStyles.OuterDropDownArrow];
                imageElement.Width = imageElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                imageElement.Height = itemLabel.Height;
                OnSizingChanged();
                return;
            }
        }

        /// <summary>
        /// The XOR compares the new IsHot with the Hot bit of the old flags, so UpdateHotState runs
        /// only when hot actually changed in the hosted shape. For example, old flags with Hot and
        /// now not hot gives false ^ true, which is true, so the state is updated.
        /// </summary>
        protected override void OnStateChanged(ElementFlags oldFlags)
        {
            base.OnStateChanged(oldFlags);

            if (IsGroupHosted && (IsHot ^ (((int)oldFlags & (int)ElementFlags.Hot) == (int)ElementFlags.Hot)))
            {
                UpdateHotState();
            }
        }

        /// <summary>
        /// For a hosted control, its size is saved, it is told the gallery is opening, and the
        /// content takes the control's width and its height capped at 420 scaled units. After the
        /// base opens the popup, the children are rebuilt so group headers are included, and the
        /// pane style is refreshed.
        /// </summary>
        internal override void OnOpeningPopup()
        {
            if (HostsGalleryPanel)
            {
                stashedSize = ControlHost.Control.Size;
                ItemsControl.OpeningGallery();

                int height = ScaleToDeviceDPI(420);
                scrollPanel.ContentElement.Width = ControlHost.Control.Width;
                scrollPanel.ContentElement.Height = Math.Min(ControlHost.Control.Height, height);
            }

            base.OnOpeningPopup();

            ItemsPanel.RebuildChildren();

            dropDownPane.RefreshStyle();
        }

        /// <summary>
        /// Arms the refocus done in the next Render and gives a hosted control back its saved size.
        /// The hot state is updated before the base closes the popup. After the mouse release, the
        /// children are rebuilt for the inline strip.
        /// </summary>
        internal override void OnClosingPopup()
        {
            stashedSelectedItemFlag = true;

            if (HostsGalleryPanel && !stashedSize.IsEmpty)
            {
                ItemsControl.ClosingGallery();
                ControlHost.Control.Size = stashedSize;
            }

            if (IsGroupHosted)
            {
                UpdateHotState();
            }

            base.OnClosingPopup();

            HandleMouseRelease();

            ItemsPanel.RebuildChildren();
        }

        /// <summary>
        /// In the hosted shape, picking nothing or the same item that was selected at open restores
        /// the inline scroll position saved in HookupDropDown.
        /// </summary>
        internal override void OnItemSelected(Element item)
        {
            XRibbonGalleryItem ribGal = item as XRibbonGalleryItem;
            if (IsGroupHosted)
            {
                if (ribGal == null || ribGal == selectedItemOld)
                {
                    scrollPanel.SmoothScrolling = false;
                    scrollPanel.ScrollPosition = scrollPos;
                    scrollPanel.SmoothScrolling = true;
                    ButtonsScrollStatus();
                }
            }

            base.OnItemSelected(item);
        }

        /// <summary>
        /// In the hosted shape the inline strip always returns to the scroll position saved when
        /// the drop-down opened.
        /// </summary>
        internal override void OnPopupHidden()
        {
            if (IsGroupHosted)
            {
                scrollPanel.SmoothScrolling = false;
                scrollPanel.ScrollPosition = scrollPos;
                scrollPanel.SmoothScrolling = true;
                ButtonsScrollStatus();
            }

            base.OnPopupHidden();
        }

        /// <summary>
        /// Hosted: after the normal layout, a pending flag makes it rebuild the item panel, lay out
        /// again so the new children are measured, and scroll to the selection. The flag is cleared
        /// first so ScrollToSelectedItem can set it again if the selection is still dirty. Button
        /// shape: a truncated label is wrapped with this Graphics. In the MenuModel tree, a change
        /// in paragraph width after the first layout marks the paragraph dirty so it reflows.
        /// </summary>
        public override void Layout(Graphics g)
        {
            if (IsGroupHosted)
            {
                base.Layout(g);
                if (LayoutPending)
                {
                    LayoutPending = false;
                    RefreshItemsPanel();
                    base.Layout(g);
                    ScrollToSelectedItem();
                }
                return;
            }
            if (IsLabelTruncated)
            {
                IsLabelTruncated = false;
                RibbonTextHelper.WrapText(g, text, itemLabel, innerTextElement);
            }
            if (!((XRibbonElement)this).ImageCell)
            {
                base.Layout(g);
                return;
            }

            int oldWidth = paraElement.Width;
            base.Layout(g);
            if (oldWidth != 0 && oldWidth != paraElement.Width)
                paraElement.SetDirty();
        }

        #region Rendering

        /// <summary>
        /// Wraps a truncated label here as well, in case no Layout ran since it was marked. After
        /// the popup closed, focus goes to UserTag: the hosted panel is asked first, and if it
        /// cannot focus it and UserTag is a Control, that control takes focus.
        /// </summary>
        public override void Render(Graphics g, Rectangle r)
        {
            if (!IsGroupHosted && IsLabelTruncated)
            {
                IsLabelTruncated = false;
                RibbonTextHelper.WrapText(g, text, itemLabel, innerTextElement);
            }

            base.Render(g, r);
            if (stashedSelectedItemFlag)
            {
                stashedSelectedItemFlag = false;
                if (HostsGalleryPanel && UserTag != null && !ItemsControl.FocusItem(UserTag))
                {
                    if (UserTag is Control child)
                    {
                        child.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Text bounds exist only in the button shape with a visible label; otherwise the rectangle
        /// is empty.
        /// </summary>
        public override Rectangle GetTextRect(XView xView)
        {
            Rectangle textRect = Rectangle.Empty;
            if (!IsGroupHosted && itemLabel.Visible)
            {
                textRect = xView.GetBounds(itemLabel);
            }
            return textRect;
        }

        /// <summary>
        /// The arrow image is the drop-down spot in the button shape; the hosted shape has none.
        /// </summary>
        public override Element GetDropDownSpot()
        {
            if (!IsGroupHosted)
            {
                return imageElement;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Hot and pressed states are copied to the image cell only in the MenuModel2 tree
        /// (ButtonOffsetX).
        /// </summary>
        protected override void ProcessHotChanged()
        {
            if (ButtonOffsetX)
                ImageCell.IsHot = IsHot;
        }

        protected override void ProcessPressedChanged()
        {
            if (ButtonOffsetX)
                ImageCell.IsPressed = IsPressed;
        }

        /// <summary>
        /// Restores the scroll button size and left padding from Initialize in device units for the
        /// new DPI.
        /// </summary>
        protected override void RescaleConstantsForDpi(int deviceDpiOld, int deviceDpiNew)
        {
            base.RescaleConstantsForDpi(deviceDpiOld, deviceDpiNew);
            scrollBar.ButtonSize = RibbonItem.LogicalToDeviceUnits(21);
            columnPanelLeft.Style.Padding = RibbonItem.LogicalToDeviceUnits(2, 2, 1, 0);
        }

        /// <summary>
        /// The accessible name is built from Text through the tooltip helper, or taken from the
        /// base when Text is empty.
        /// </summary>
        protected override string AccName
        {
            get
            {
                if (Text.Length <= 0)
                {
                    return base.AccName;
                }

                return RibbonTextHelper.CreateTooltip(Text);
            }
        }

        /// <summary>
        /// The items panel may not exist yet, so the call is skipped in that case.
        /// </summary>
        internal void RefreshItemsPanel()
        {
            ItemsPanel?.RebuildChildren();
        }

        /// <summary>
        /// Needs a host control for a Graphics, and does nothing without one. Item sizes are
        /// recomputed only while not dropped down, then the panel is measured. The maximum rounds
        /// the content down to whole rows and subtracts the visible height. For example, items 50
        /// high with spacing 4 in three rows give a 158-high panel; (158+4)/54*54-4-60 = 98. One
        /// row gives -10, which disables both line buttons. Each line click moves one row, 54.
        /// </summary>
        private void UpdateScrollRange()
        {
            Control host = HostControl;
            if (host != null)
            {
                if (!IsDroppedDown)
                {
                    UpdateItemSizes();
                }
                using (Graphics g = host.CreateGraphics())
                {
                    ItemsPanel.Layout(g);
                }
                scrollBar.Minimum = 0;
                int spacing = RibbonItem.LogicalToDeviceUnits(imgMargin.Height);
                int itemHeight = RibbonItem.LogicalToDeviceUnits(imgSize.Height);
                int maximum;
                if (HostsGalleryPanel)
                {
                    maximum = ControlHost.Control.Height - scrollPanel.Height;
                }
                else
                {
                    maximum = (ItemsPanel.Height + spacing) / (itemHeight + spacing) * (itemHeight + spacing) - spacing - scrollPanel.Height;
                }
                scrollBar.Maximum = maximum;
                scrollBar.SmallChange = itemHeight + spacing;
            }
        }

        /// <summary>
        /// A hosted control dictates the panel size. Otherwise each item gets the scaled item size,
        /// and the width covers the applied column count. For example, 3 items 50 wide with spacing
        /// 4 gives 3*50+2*4 = 158. While dropped down, any group header wider than that widens the
        /// panel.
        /// </summary>
        internal void UpdateItemSizes()
        {
            int width;
            if (HostsGalleryPanel)
            {
                width = ControlHost.Control.Width;
                ItemsPanel.Height = ControlHost.Control.Height;
            }
            else
            {
                foreach (Element child in GalleryItems)
                {
                    XRibbonGalleryItem item = child as XRibbonGalleryItem;
                    if (item != null)
                    {
                        item.Size = RibbonItem.LogicalToDeviceUnits(imgSize);
                    }
                }
                int count = itemsInRow;
                width = RibbonItem.LogicalToDeviceUnits(imgSize.Width) * count + RibbonItem.LogicalToDeviceUnits(imgMargin.Width) * (count - 1);
                IEnumerable<GalleryGroupHeader> headers = ItemsPanel.Children.OfType<GalleryGroupHeader>();
                if (IsDroppedDown && headers.Any())
                {
                    using (Graphics g = HostControl.CreateGraphics())
                    {
                        foreach (GalleryGroupHeader header in headers)
                        {
                            header.Layout(g);
                            width = Math.Max(header.Width, width);
                        }
                    }
                }
            }
            scrollPanel.Width = width;
            ItemsPanel.Width = width;
        }

        /// <summary>
        /// The scroll bar value is a positive distance; the panel takes it as a negative Y offset.
        /// </summary>
        private void OnScrollBarValueChanged(object sender, EventArgs e)
        {
            scrollPanel.ScrollPosition = new Point(0, -scrollBar.Value);
            ButtonsScrollStatus();
        }

        /// <summary>
        /// Up is enabled once scrolled below the top. Down is enabled until Y reaches -Maximum. For
        /// example, with Maximum 98 and Y -98, down is disabled.
        /// </summary>
        private void ButtonsScrollStatus()
        {
            int y = scrollPanel.ScrollPosition.Y;
            scrollBar.LineUpButton.Enabled = y < 0;
            scrollBar.LineDownButton.Enabled = y > -scrollBar.Maximum;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only marks the label; the wrap itself happens in the next Layout or Render.
        /// </summary>
        public void RewrapText()
        {
            if (IsStackedLayout)
            {
                IsLabelTruncated = true;
            }
        }

        /// <summary>
        /// Joins the wrapped label text back into a single label.
        /// </summary>
        public void UnwrapText()
        {
            // A pending wrap is canceled and nothing else changes. Otherwise a stacked label gets
            // the full text back and the second line is emptied.
            if (IsLabelTruncated)
            {
                IsLabelTruncated = false;
                return;
            }

            if (IsStackedLayout)
            {
                itemLabel.Text = text;
                innerTextElement.Text = string.Empty;
            }
        }

        /// <summary>
        /// Empties every part container and clears all three tree flags, so the builder that
        /// follows starts from an empty MainButton. The panels created by the builders may still be
        /// null, hence the checks.
        /// </summary>
        private void ClearPanels()
        {
            MainButton.Children.Clear();
            bottomPanel.Children.Clear();
            if (leftPanel != null)
                leftPanel.Children.Clear();
            if (btPanel != null)
                btPanel.Children.Clear();
            if (ImageCell != null)
                ImageCell.Children.Clear();
            if (leftPanel != null)
                leftPanel.Children.Clear();
            if (rowPanel != null)
                rowPanel.Children.Clear();
            if (rightPanel != null)
                rightPanel.Children.Clear();
            ButtonOffsetY = false;
            ((XRibbonElement)this).ImageCell = false;
            ButtonOffsetX = false;
        }

        /// <summary>
        /// Refills bottomPanel, then SetGroupHosted(false) refills MainButton with the icon, label
        /// and bottomPanel.
        /// </summary>
        private void DefaultModel()
        {
            ClearPanels();
            bottomPanel.Children.Add(innerTextElement);
            bottomPanel.Children.Add(imageElement);
            SetGroupHosted(false);
        }

        /// <summary>
        /// Status bar tree: the label sits in its own row panel between the hidden icon and
        /// bottomPanel. ButtonOffsetY marks this tree.
        /// </summary>
        private void ExpandedWrapModel()
        {
            ClearPanels();
            leftPanel = new RowPanel();
            MainButton.Children.Add(itemImage);
            MainButton.Children.Add(leftPanel);
            MainButton.Children.Add(bottomPanel);
            leftPanel.Children.Add(itemLabel);
            bottomPanel.Children.Add(innerTextElement);
            bottomPanel.Children.Add(imageElement);
            itemImage.Visible = false;
            ButtonOffsetY = true;
        }

        /// <summary>
        /// Large menu tree built from new panels: the image cell is docked left, the arrow right,
        /// the label on top, and the description paragraph fills the rest. The base ImageCell flag
        /// marks it.
        /// </summary>
        private void MenuModel()
        {
            ClearPanels();
            btPanel = new DockPanel();
            ImageCell = new RowPanel();
            leftPanel = new RowPanel();
            rightPanel = new RowPanel();
            rowPanel = new RowPanel();
            paraElement = new ParagraphElement();
            MainButton.Children.Add(btPanel);
            ImageCell.Children.Add(itemImage);
            leftPanel.Children.Add(itemLabel);
            rowPanel.Children.Add(paraElement);
            rightPanel.Children.Add(imageElement);
            btPanel.AddChild(ImageCell, DockStyle.Left);
            btPanel.AddChild(rightPanel, DockStyle.Right);
            btPanel.AddChild(leftPanel, DockStyle.Top);
            btPanel.AddChild(rowPanel, DockStyle.Fill);
            itemImage.Visible = true;
            ((XRibbonElement)this).ImageCell = true;
        }

        /// <summary>
        /// Plain menu tree: like MenuModel but without the description, so the label panel fills
        /// the middle. ButtonOffsetX marks it.
        /// </summary>
        private void MenuModel2()
        {
            ClearPanels();
            btPanel = new DockPanel();
            ImageCell = new RowPanel();
            leftPanel = new RowPanel();
            rightPanel = new RowPanel();
            MainButton.Children.Add(btPanel);
            ImageCell.Children.Add(itemImage);
            leftPanel.Children.Add(itemLabel);
            rightPanel.Children.Add(imageElement);
            btPanel.AddChild(ImageCell, DockStyle.Left);
            btPanel.AddChild(rightPanel, DockStyle.Right);
            btPanel.AddChild(leftPanel, DockStyle.Fill);
            itemImage.Visible = true;
            ButtonOffsetX = true;
        }

        #endregion

        /// <summary>
        /// Scroll panel that reports the mouse wheel as unhandled by returning false.
        /// </summary>
        private class NoWheelScrollablePanel : ScrollablePanel
        {
            internal NoWheelScrollablePanel() : base(new Style())
            {
            }

            public override bool OnMouseWheel(MouseEventArgs e)
            {
                return false;
            }
        }

        /// <summary>
        /// Flow panel of gallery items. The logical item list is kept apart from Children, which
        /// RebuildChildren regenerates so group headers can be inserted. It also exposes the
        /// gallery's items and single selection to UI Automation.
        /// </summary>
        internal class GalleryFlowPanel : FlowPanel, ISupportUiaContainer, IUiaSelectionProvider
        {
            XRibbonGallery owner;
            readonly ElementList _rows;
            RibbonGallery Gallery
            {
                get { return (RibbonGallery)owner.RibbonItem; }
            }
            internal GalleryFlowPanel(XRibbonGallery owner)
            {
                this.owner = owner;
                _rows = new ElementList(this);
                HitTestable = true;
            }

            public ElementList ItemList
            {
                get { return _rows; }
            }

            public IEnumerable<GalleryGroupHeader> GalleryGroups
            {
                get { return Children.OfType<GalleryGroupHeader>(); }
            }

            /// <summary>
            /// A hosted IGalleryItemsPanel becomes the only child. Otherwise items without an
            /// ItemKey come first, with no visibility filter, followed by a header and the visible
            /// items of each key in order of first appearance. For example, A, B(X), C, D(X)
            /// becomes A, C, header X, B, D.
            /// </summary>
            public void RebuildChildren()
            {
                Children.Clear();

                if (owner.HostsGalleryPanel)
                {
                    Children.Add(owner.ControlHost.XRibbonElement);
                    return;
                }

                var genItems = ItemList.Cast<XRibbonGalleryItem>();
                var cats = genItems.Where(x => x.RibbonItem.Visible && !string.IsNullOrEmpty(x.ItemKey)).GroupBy(x => x.ItemKey);
                foreach (var item in genItems.Where(x => string.IsNullOrEmpty(x.ItemKey)))
                {
                    Children.Add(item);
                }
                foreach (var cat in cats)
                {
                    GalleryGroupHeader galRows = new GalleryGroupHeader(owner.RibbonItem);
                    galRows.Text = cat.Key;
                    Children.Add(galRows);

                    if (owner.OwnerRibbon != null)
                    {
                        galRows.ApplyStyle2(owner.OwnerRibbon.StyleSet);
                    }

                    foreach (XRibbonGalleryItem item in cat)
                    {
                        Children.Add(item);
                    }
                }
            }

            /// <summary>
            /// Runs only when the panel is dirty. Items are placed left to right and wrap when the
            /// next one would pass the right edge, except the first in a row. The row height is the
            /// tallest item, plus the vertical spacing. For example, at width 160 with 50-wide
            /// items and spacing 4, items sit at x 0, 54 and 108, and the fourth wraps because
            /// 162+50 &gt; 160. Right-to-left mirrors this from the right edge.
            /// </summary>
            protected override void LayoutChildren(Graphics g)
            {
                if (IsDirty)
                {
                    var bounds = ContentBounds;
                    var point = bounds.Location;
                    var style = RenderStyle;
                    int i1 = style.ChildSpacing.Width;
                    int i2 = style.ChildSpacing.Height;
                    bool isRtl = RightToLeft;
                    int budgeycols = 0;
                    bool blockrow = true;
                    if (isRtl)
                    {
                        point.X += bounds.Width;
                    }
                    foreach (Element item in Children)
                    {
                        // The group filter applies only in compact layout; otherwise the name is
                        // empty and no group is hidden.
                        string selectedGroupName = owner.HasCompactLayout ? owner.SelectedGroupName : string.Empty;
                        GalleryGroupHeader cont = item as GalleryGroupHeader;
                        if (cont != null)
                        {
                            // Headers show only while dropped down, and with a selected group in
                            // compact layout only that group's header.
                            item.Visible = owner.IsDroppedDown;
                            if (item.Visible && owner.HasCompactLayout && !string.IsNullOrEmpty(selectedGroupName) && selectedGroupName != cont.Text)
                            {
                                item.Visible = false;
                            }
                        }
                        XRibbonGalleryItem butt = item as XRibbonGalleryItem;
                        if (butt != null && butt.RibbonItem.Visible)
                        {
                            butt.Visible = true;
                        }
                        // While dropped down with a selected group, items from other groups are
                        // hidden.
                        if (owner.IsDroppedDown && butt != null && !string.IsNullOrEmpty(selectedGroupName) && selectedGroupName != butt.ItemKey)
                        {
                            butt.Visible = false;
                        }
                        if (item.Visible)
                        {
                            if (item.IsDirty)
                            {
                                RibbonControlHostElement rui = item as RibbonControlHostElement;
                                if (rui != null)
                                {
                                    rui.ContentElement.Width = bounds.Width;
                                    rui.ContentElement.Height = bounds.Height;
                                }
                                // A header takes the full width, so it fills a row by itself and
                                // the next item wraps below it.
                                if (item is GalleryGroupHeader)
                                {
                                    item.Width = bounds.Width;
                                    item.Height = -1;
                                }
                                item.Layout(g);
                            }
                            if (!isRtl)
                            {
                                if (!blockrow && point.X + item.Width > bounds.Right)
                                {
                                    blockrow = true;
                                    point.Y += budgeycols + i2;
                                    point.X = bounds.X;
                                    budgeycols = 0;
                                }
                                item.Location = point;
                                // Zero-width items take the current point but do not advance it or
                                // end the first-in-row state.
                                if (item.Width > 0)
                                {
                                    blockrow = false;
                                    budgeycols = Math.Max(budgeycols, item.Height);
                                    point.X += item.Width + i1;
                                }
                            }
                            else
                            {
                                if (!blockrow && point.X - item.Width < bounds.X)
                                {
                                    blockrow = true;
                                    point.Y += budgeycols + i2;
                                    point.X = bounds.Right;
                                    budgeycols = 0;
                                }
                                item.Location = new Point(point.X - item.Width, point.Y);
                                if (item.Width > 0)
                                {
                                    blockrow = false;
                                    budgeycols = Math.Max(budgeycols, item.Height);
                                    point.X -= item.Width + i1;
                                }
                            }
                        }
                    }
                }
            }

            #region ISupportUiaContainer Members

            [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public override string UiaName
            {
                get { return owner.UiaName; }
            }

            [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public override bool IsOffscreen
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Automation children come from the gallery's Items collection rather than from the
            /// panel's children.
            /// </summary>
            IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
            {
                return RibbonRootItem.CreateUiaItemsFromCollection(parent, Gallery.Items, null);
            }

            #endregion

            #region IUiaSelectionProvider Members

            bool IUiaSelectionProvider.CanSelectMultiple
            {
                get { return false; }
            }

            bool IUiaSelectionProvider.IsSelectionRequired
            {
                get { return false; }
            }

            /// <summary>
            /// Returns a one-element array with the cached automation item for the gallery's
            /// selected item.
            /// </summary>
            IRawElementProviderSimple[] IUiaSelectionProvider.GetSelection()
            {
                IRawElementProviderSimple[] selection = new UiaItem[] { RibbonRootItem.FindCachedItem(Gallery, Gallery.SelectedItem) };
                return selection;
            }

            #endregion
        }

        /// <summary>
        /// Scroll line button whose tooltip text is asked for on every read.
        /// </summary>
        internal class ToolTipLineButton : ScrollBarElement.ScrollBarLineButton, IToolTipEventSource, IToolTipElement
        {
            public override string ToolTipText
            {
                // Starts from the stored text, lets ToolTipRequested handlers change it, and
                // returns the result without storing it.
                get
                {
                    var e = new ElementToolTipEventArgs(base.ToolTipText);

                    ToolTipRequested?.Invoke(this, e);

                    return e.Text;
                }
                set
                {
                    base.ToolTipText = value;
                }
            }

            public event EventHandler<ElementToolTipEventArgs> ToolTipRequested;
        }
    }
}
