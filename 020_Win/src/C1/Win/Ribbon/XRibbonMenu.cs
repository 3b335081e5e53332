/*
 * Builds, lays out and styles one drop-down menu button element wherever it is hosted: a ribbon
 * group, the top or bottom toolbar, a config or ordinary toolbar, the Quick Access Toolbar, a
 * status bar, the application menu, a large-item drop-down or a plain menu. Initialize creates a
 * flat element tree of icon, caption, and a bottom cell holding a second caption line and the
 * arrow. ApplyStyle2 tests the host flags in a fixed order, rebuilds the tree through one of the
 * Update*Layout methods when the tree-state flags show another arrangement, then assigns styles
 * and sizes. UpdateStyle supplies state-dependent colours each time a named style is evaluated.
 * Caption wrapping is deferred through IsRewrapPending until Layout or Render has a Graphics to
 * measure with.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Framework;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Ribbon;

namespace C1.Win.Ribbon
{
    // elements of RibbonMenu

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class XRibbonMenu : XRibbonDropDownBase, IUiaButton, IUiaScrollItemProvider, IUiaInvokeProvider
    {
        /// <summary>
        /// Outer dock container of the menu-style arrangements; it stays null until
        /// UpdateMediumLayout, UpdateLayoutForMenuWrappedText or UpdateDropDownLayout creates it.
        /// </summary>
        private protected DockPanel _dockPanel;                 // 2a
        private IconElementWithStates _image;
        /// <summary>
        /// Cell that wraps the icon in the dock arrangements. ProcessHotChanged and
        /// ProcessPressedChanged only touch it while ButtonOffsetX is set, and that flag is set
        /// only after UpdateDropDownLayout has created the cell.
        /// </summary>
        private protected RowPanel _imageCell;                  // 2b
        private protected RibbonTextElement _textElement;
        /// <summary>
        /// Holds the caption in the dock and status-bar arrangements. UpdateStatusText and each
        /// dock layout method replace it with a new panel.
        /// </summary>
        private protected RowPanel _textCell;                   // 3b
        /// <summary>
        /// Paragraph that shows the AccessKey text under a large menu item. Only
        /// UpdateLayoutForMenuWrappedText creates it, and Layout reads it only while the ImageCell
        /// flag that method sets is true.
        /// </summary>
        private protected ParagraphElement _descriptionElement; // 3b (2)
        private protected RowPanel _descriptionCell;            // 3b (2)
        private protected ImageElement _arrowElement;
        private protected RowPanel _arrowCell;                  // 2b/3b
        /// <summary>
        /// Second caption line. It holds the wrapped remainder when the layout is stacked, or the
        /// whole caption in ComputeSizing's explicit text/image relation branch.
        /// </summary>
        private protected TextElement _text2Element;
        /// <summary>
        /// Horizontal cell at the end of the flat tree. It pairs the second caption line with the
        /// arrow so that both sit on the same row.
        /// </summary>
        private protected RowPanel _bottomCell;                 // 2a
        /// <summary>
        /// Pane returned by CreateDropDownPane. CollectPaneItems dereferences it, so the pane must
        /// be created first.
        /// </summary>
        private protected ResizableDropDownPane _pane;
        private TextImageRelation _textImageRelation;
        /// <summary>
        /// Backing value for IsStackedLayout. The setter only sets it to true for an item inside a
        /// group when no initialization is in progress.
        /// </summary>
        private bool _wordWrap = false;
        /// <summary>
        /// Full caption, kept apart from the two text elements because they may each hold only part
        /// of it once wrapped. Redistribution and UnwrapText always start again from this value.
        /// </summary>
        private string _text = string.Empty;
        /// <summary>
        /// Last AccessKey string written into the description paragraph. It lets ApplyStyle2
        /// rebuild the paragraph only when the text actually changes.
        /// </summary>
        private string _descriptionText = string.Empty;
        private ItemSize _sizeOverride;
        private int _cgWidth;
        private int _cgMinWidth;

        /// <summary>
        /// Marks the element as the owner of its drop-down and starts it collapsed.
        /// </summary>
        internal XRibbonMenu(IRibbonItem item)
            : base(item)
        {
            IsDropDownOwner = true;
            SetCollapsed(true, false);
        }

        /// <summary>
        /// Runs the base setup first, then builds the default tree in this order: icon, caption,
        /// then the bottom cell with the second caption line and the arrow. UpdateLabelWithText
        /// rebuilds exactly this shape.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            _image = new IconElementWithStates(RibbonItem);
            // The icon starts hidden. UpdateImage later decides whether it shows, based on the
            // custom image and on the host.
            _image.Visible = false;
            // Caption element; the Text setter and RibbonTextHelper.DistributeText fill it, not
            // this constructor argument.
            _textElement = new RibbonTextElement(null);
            _arrowElement = new ImageElement();
            _bottomCell = new RowPanel();
            _text2Element = new TextElement();

            _mainCell.Children.Add(_image);
            _mainCell.Children.Add(_textElement);
            _mainCell.Children.Add(_bottomCell);

            Children.Add(_mainCell);
            _bottomCell.Children.Add(_text2Element);
            _bottomCell.Children.Add(_arrowElement);
        }

        internal override void Dispose()
        {
            base.Dispose();
        }

        public override bool CanBeAddedToQat
        {
            get { return true; }
        }

        internal override bool SupportsDropTarget
        {
            get { return true; }
        }

        /// <summary>
        /// True while one of the dock-based arrangements is in the tree: the drop-down layout
        /// (ButtonOffsetX), the medium application-menu layout (MainButton) or the wrapped
        /// large-item layout (ImageCell). The status-bar flag ButtonOffsetY is not part of this
        /// test.
        /// </summary>
        internal override bool HasCustomLayout
        {
            get { return ButtonOffsetX || MainButton || ((XRibbonElement)this).ImageCell; }
        }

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

        internal override void CollectPaneItems(List<RibbonItemInfo> treeItems)
        {
            // Copies the pane's item list into the tree list supplied by the caller. This needs
            // _pane to exist, which happens in CreateDropDownPane.
            RibbonUtil.CopyIRibbonItems(treeItems, _pane.GetItemList(ItemListType.Items));
        }

        internal string Text
        {
            get { return _text; }
            set
            {
                // Skips all work when the value is unchanged, so assigning the same caption
                // triggers no rewrap or refresh.
                if (_text != value)
                {
                    _text = value;
                    // Puts the whole caption in the first element and clears the second.
                    // RewrapText then only flags a pending split when the layout is stacked, and
                    // Layout or Render perform the split later with real text measurements.
                    _textElement.Text = value;
                    _text2Element.Text = string.Empty;
                    RewrapText();
                    RefreshIfVisible();
                }
            }
        }
        internal bool HasCustomImage
        {
            // True once the icon holds something other than its default image.
            get { return !_image.IsDefaultImage; }
        }
        private void UpdateImage()
        {
            // Shows the icon for a custom image, or always inside a menu, split or application
            // menu. For example, an item in a group that has only the default image hides its
            // icon, while the same item inside a menu keeps it.
            _image.Visible = HasCustomImage || IsInMenuOrSplit || IsInApplicationMenu;
        }
        internal RowPanel ImageCell
        {
            get { return _imageCell; }
        }
        internal override TextImageRelation TextImageRelation
        {
            get
            {
                return _textImageRelation;
            }
            set
            {
                if (_textImageRelation != value)
                {
                    _textImageRelation = value;
                    // The relation only affects layout for an item in a group, so only there are
                    // the group sizing rerun for EffectiveSizing and the element refreshed.
                    if (IsInGroup)
                    {
                        CanLayoutGroup(EffectiveSizing);
                        RefreshIfVisible();
                    }
                }
            }
        }
        internal override bool IsStackedLayout
        {
            get
            {
                return _wordWrap;
            }
            set
            {
                // Turning stacking on is honoured only for an item in a group when no
                // initialization is in progress; otherwise the request is dropped and the value
                // stays false. Turning it on switches the main cell to vertical and flags a
                // rewrap. Turning it off calls UnwrapText while _wordWrap is still true, because
                // UnwrapText only rejoins the caption when IsStackedLayout reads true. Swapping
                // those two steps would leave the caption split across both lines.
                if (IsStackedLayout != value)
                {
                    if (value)
                    {
                        if (!RibbonItem.Initializing && IsInGroup)
                        {
                            IsRewrapPending = true;
                            _mainCell.Orientation = Orientation.Vertical;
                            _wordWrap = value;
                        }
                    }
                    else
                    {
                        UnwrapText();
                        _mainCell.Orientation = Orientation.Horizontal;
                        _wordWrap = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the drop-down arrow glyph directly; no relayout is requested here.
        /// </summary>
        internal bool ArrowVisible
        {
            get
            {
                return _arrowElement.Visible;
            }
            set
            {
                _arrowElement.Visible = value;
            }
        }

        /// <summary>
        /// Only marks the split as pending; the actual distribution happens in Layout or Render,
        /// where a Graphics is available.
        /// </summary>
        public void RewrapText()
        {
            if (IsStackedLayout)
                IsRewrapPending = true;
        }

        /// <summary>
        /// A pending rewrap means the split has not been applied yet, so cancelling the flag is
        /// enough. Otherwise, when the layout is stacked, the full caption is put back into the
        /// first element and the second is cleared.
        /// </summary>
        public void UnwrapText()
        {
            if (IsRewrapPending)
            {
                IsRewrapPending = false;
                return;
            }

            if (IsStackedLayout)
            {
                _textElement.Text = _text;
                _text2Element.Text = string.Empty;
            }
        }
        /// <summary>
        /// Plain storage for a size value; no logic in this class reads or changes it.
        /// </summary>
        internal ItemSize CachedItemSize
        {
            get { return _sizeOverride; }
            set { _sizeOverride = value; }
        }

        /// <summary>
        /// Plain accessor over _cgWidth with no validation.
        /// </summary>
        internal int LayoutMode
        {
            get { return _cgWidth; }
            set { _cgWidth = value; }
        }

        /// <summary>
        /// Plain accessor over _cgMinWidth with no validation.
        /// </summary>
        internal int LayoutFlags
        {
            get { return _cgMinWidth; }
            set { _cgMinWidth = value; }
        }

        /// <summary>
        /// Renders the icon's current content to a bitmap.
        /// </summary>
        internal override Image GetImage2()
        {
            return _image.RenderContentToImage();
        }

        /// <summary>
        /// Returns the stored full caption, not the contents of either text element, so wrapping
        /// does not affect it.
        /// </summary>
        internal override string GetCaptionText()
        {
            return Text;
        }

        /// <summary>
        /// Creates the resizable pane and keeps it in _pane so that CollectPaneItems can list its
        /// items later.
        /// </summary>
        internal override XRibbonDropDownPane CreateDropDownPane()
        {
            _pane = new ResizableDropDownPane(this);
            return _pane;
        }

        /// <summary>
        /// An item in the application menu opens its content through SubmenuPlacer; in every other
        /// host it uses RibbonDropDownView.
        /// </summary>
        internal override DropDownPopupBase CreateDropDownContent()
        {
            DropDownPopupBase h;
            if (IsInApplicationMenu)
            {
                h = new SubmenuPlacer(this);
            }
            else
            {
                h = new RibbonDropDownView(this);
            }
            return h;
        }
        /// <summary>
        /// Sets the icon to the small 16-unit size, converted to device units. For example, if the
        /// conversion scales by 1.5, the icon becomes 24×24. It then re-evaluates icon visibility.
        /// </summary>
        internal override void OnSizingChanged()
        {
            int w = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);
            _image.ResizeIcon(new Size(w, w));
            UpdateImage();
        }
        /// <summary>
        /// Same as OnSizingChanged, but with the 20-unit medium icon size used in the
        /// backstage-hidden branch.
        /// </summary>
        internal void SetMediumImageSize()
        {
            int w = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(20);
            _image.ResizeIcon(new Size(w, w));
            UpdateImage();
        }
        /// <summary>
        /// Same as OnSizingChanged, but with the 32-unit large icon size.
        /// </summary>
        internal void SetLargeImageSize()
        {
            int w = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(32);
            _image.ResizeIcon(new Size(w, w));
            UpdateImage();
        }

        /// <summary>
        /// Chooses one of four arrangements for an item in a group from the requested GroupSizing
        /// flags, the supported sizing and the available images. The branches are a medium
        /// backstage row, an explicit text/image relation, a stacked large button, and a small
        /// button. It assigns the matching styles, heights and icon size, raises the font event for
        /// each visible caption element, and always returns true.
        /// </summary>
        internal override bool ComputeSizing(GroupSizing size, XStyleSet xStyleSet)
        {
            // A large icon is allowed only when the requested sizing includes MediumToCG.
            bool canLargeImage = (size & GroupSizing.MediumToCG) != 0;
            bool largeImageOnly = false;
            // With LargeImageOnly support the large-icon path is ruled out. The item counts as
            // large-image-only when its normal-state image is at least the large size in both
            // dimensions. For example, against a 32×32 large size, a 32×32 image qualifies and a
            // 32×24 image does not.
            if (SizingSupport == SupportedGroupSizing.LargeImageOnly)
            {
                // Skip Large Icons case when SupportedGroupSizing = LargeImageOnly
                canLargeImage = false;
                Size imageSize = _image.GetMaxSize(IconVisualState.Normal);
                Size imageLargeSize = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(RibbonConst.Ribbon_LargeImageSize);
                largeImageOnly = imageSize.Width >= imageLargeSize.Width && imageSize.Height >= imageLargeSize.Height;
            }
            // ShortcutKeys marks a tooltip that an earlier pass generated from the caption in the
            // icon-only small branch. That tooltip is cleared here, so it is regenerated only if
            // the icon-only case still applies, and a stale caption tooltip does not survive a
            // change of size.
            if (ShortcutKeys)
            {
                ToolTip = string.Empty;
                ShortcutKeys = false;
            }
            var rs = xStyleSet.RibbonStyle;
            // If the image size did not already decide the case, having a large normal-state image
            // does.
            if (!largeImageOnly)
                largeImageOnly = _image.HasLargeImage(IconVisualState.Normal);
            var canSmallImage = _image.HasSmallImage(IconVisualState.Normal);

            TextImageRelation2 = false;
            // The medium row for the backstage-hidden case: horizontal, not stacked, medium
            // height, with the caption on one centered line.
            if (IsHiddenInBackstageLayout)
            {
                TextImageRelation2 = true;
                IsStackedLayout = false;
                Height = xStyleSet.MediumButtonHeight;
                _mainCell.Style = xStyleSet[XElementStyles.MediumButton];
                _mainCell.Orientation = Orientation.Horizontal;
                _textElement.Style = xStyleSet[XCommonStyles.CenteredText];
                _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);
                _text2Element.Style = xStyleSet[XCommonStyles.CenteredText];
                _text2Element.Height = _text2Element.Style.InflateHeight(xStyleSet.LineHeight);
                _textElement.Visible = true;
                _text2Element.Visible = false;
                _image.Style = xStyleSet[IsImageFlipped ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];
                SetMediumImageSize();
            }
            else if (TextImageRelation != TextImageRelation.Automatic && HasCustomImage
                && (!canSmallImage || (size & GroupSizing.SmallToCG) == 0 || SizingSupport != SupportedGroupSizing.Default))
            {
                IsStackedLayout = false;
                // The render is marked dirty because the orientation and style change below alter
                // the element's appearance.
                SetFlags(ElementFlags.DirtyRender, true);
                SetDirty(true, true);
                if (TextImageRelation == TextImageRelation.ImageBeforeText)
                {
                    _mainCell.Orientation = Orientation.Horizontal;
                    _mainCell.Style = xStyleSet[XElementStyles.SmallButton];
                }
                else
                {
                    _mainCell.Orientation = Orientation.Vertical;
                    _mainCell.Style = xStyleSet[XElementStyles.VerticalButton];
                }
                // In this arrangement the caption lives only in the second element, and the first
                // one is hidden.
                _text2Element.Text = _text;
                _text2Element.Style = xStyleSet[XCommonStyles.NormalText];
                _text2Element.Height = _text2Element.Style.InflateHeight(xStyleSet.LineHeight);
                _text2Element.Visible = true;
                _textElement.Visible = false;
                _image.Style = xStyleSet[IsImageFlipped ? XCommonStyles.InnerButtonImageFlip : XCommonStyles.InnerButtonImage];
                if (HasCustomImage || !canLargeImage)
                    SetLargeImageSize();
                else
                    OnSizingChanged();
            }
            else if (largeImageOnly && (!canSmallImage || !canLargeImage))
            {
                TextImageRelation2 = true;
                IsStackedLayout = true;
                Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.LargeItemHeight]);
                _mainCell.Style = xStyleSet[XElementStyles.LargeButton];
                _textElement.Style = xStyleSet[XCommonStyles.CenteredText];
                _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);
                _text2Element.Style = xStyleSet[XCommonStyles.CenteredText];
                _text2Element.Height = _text2Element.Style.InflateHeight(xStyleSet.LineHeight);
                _textElement.Visible = true;
                _text2Element.Visible = true;
                _image.Style = xStyleSet[IsImageFlipped ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];
                SetLargeImageSize();
            }
            else
            {
                IsStackedLayout = false;
                Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
                _mainCell.Style = xStyleSet[XElementStyles.SmallButton];
                _mainCell.Orientation = Orientation.Horizontal;
                // The caption stays visible unless small sizing is requested, a custom image
                // exists and the supported sizing is Default. In that icon-only case an empty
                // tooltip is filled from the caption and flagged through ShortcutKeys. For
                // example, with SmallToCG requested, a custom image, Default support and no
                // tooltip, the caption is hidden and the tooltip shows the caption text.
                if ((size & GroupSizing.SmallToCG) == 0 || !HasCustomImage || SizingSupport != SupportedGroupSizing.Default)
                {
                    _textElement.Style = xStyleSet[XCommonStyles.NormalText];
                    _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);
                    _textElement.Visible = true;
                }
                else
                {
                    _textElement.Visible = false;
                    if (ToolTip.Length == 0)
                    {
                        ToolTip = RibbonTextHelper.CreateTooltip(Text);
                        ShortcutKeys = true;
                    }
                }
                _text2Element.Visible = false;
                _image.Style = xStyleSet[IsImageFlipped ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];
                OnSizingChanged();
            }

            // The font event is raised only for visible, styled caption elements, and only after
            // their styles are set, so handlers receive the final style.
            if (_textElement.Visible && _textElement.Style != null)
            {
                UpdatingItemFontEventArgs arg = new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement)
                {
                    IsHostedInGroup = true,
                };

                RibbonItem.RibbonControl.RaiseUpdatingItemFont(arg);
            }
            if (_text2Element.Visible && _text2Element.Style != null)
            {
                UpdatingItemFontEventArgs arg = new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _text2Element)
                {
                    IsHostedInGroup = true,
                };
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(arg);
            }
            return true;
        }

        /// <summary>
        /// Fills in the dynamic style named by ds.Name for the current enabled, hot and
        /// dropped-down state, and returns true for every handled name and false for any other.
        /// Only the caption styles raise RaiseUpdatingItemStyle, so handlers can replace the chosen
        /// ForeColor before it is copied into ds. For those, the state precedence is disabled, then
        /// dropped down, then hot, then normal.
        /// </summary>
        protected override bool UpdateStyle(Framework.DynamicStyle ds, Element te)
        {
            UpdatingItemStyleEventArgs arg = new UpdatingItemStyleEventArgs(RibbonItem as RibbonItem)
            {
                IsEnabled = IsEnabled,
                IsHot = IsHot,
                IsDroppedDown = IsDroppedDown,
            };
            var rs = ((XStyleSet)ds.Owner).RibbonStyle;
            var cs = rs.ColorSet;
            var name = ds.Name;

            switch (name)
            {
                case "ButtonImage":
                case "ButtonImageFlip":
                case "InnerButtonImage":
                case "InnerButtonImageFlip":
                    // Icon tint depends only on the host: drop-down text colour inside a special
                    // panel, title-bar text colour in the top toolbar area, and ordinary text
                    // colour elsewhere.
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
                    else
                    {
                        if (IsInTopToolBarOrBelow)
                            ds.ForeColor = cs[StyleColor.FormActiveTitleText];
                        else
                            ds.ForeColor = cs[StyleColor.FormItemText];
                    }
                    return true;

                case "OuterButtonImage":
                case "OuterButtonImageFlip":
                    ds.ForeColor = cs[StyleColor.StatusBarText];
                    return true;

                // Group button styles get a background only when dropped down or hot; in the
                // normal state ds is left unchanged. Outside a special panel the dropped-down
                // state also gets a scaled border.
                case "LargeButton":
                case "SmallButton":
                case "VerticalButton":
                case "MediumButton":
                    if (IsInSpecialPanel)
                    {
                        if (IsDroppedDown)
                            ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.DropDownPressedItem);
                        else if (IsHot)
                            ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.DropDownHotItem);
                    }
                    else
                    {
                        if (IsInTopToolBarOrBelow)
                        {
                            if (IsDroppedDown)
                            {
                                ds.Border = ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                                ds.BorderBrush = cs.GetBrush(StyleColor.ToolBarToggledBorder);
                                ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.FormPressedButton);
                            }
                            else if (IsHot)
                                ds.BackBrushProvider = rs.BrushSet.GetProvider(IsAllowedInForm ? StyleBrush.FormHotButton : StyleBrush.FormDefaultButton);
                        }
                        else
                        {
                            if (IsDroppedDown)
                            {
                                ds.Border = ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                                ds.BorderBrush = cs.GetBrush(StyleColor.ToggledBorder);
                                ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.Pressed);
                            }
                            else if (IsHot)
                                ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.Hot);
                        }
                    }
                    return true;

                case "ToolBarButton":
                    if (IsDroppedDown)
                    {
                        ds.Border = ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                        ds.BorderBrush = cs.GetBrush(StyleColor.ToolBarToggledBorder);
                        ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.ToolBarPressed);
                    }
                    else if (IsHot)
                        ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.ToolBarHot);
                    return true;

                // The config toolbar button always gets a border and tab background first.
                // Dropped-down or hot state then overrides those values.
                case "ConfigToolBarButton":
                    ds.Border = ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                    ds.BorderBrush = cs.GetBrush(StyleColor.ConfigToolBarElementBorder);
                    ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.TabBackground2);
                    if (IsDroppedDown)
                    {
                        ds.Border = ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
                        ds.BorderBrush = cs.GetBrush(StyleColor.ToolBarToggledBorder);
                        ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.ToolBarPressed);
                    }
                    else if (IsHot)
                        ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.ToolBarHot);
                    return true;

                case "MenuItem":
                    if (IsDroppedDown)
                        ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.DropDownPressedItem);
                    else if (IsHot)
                        ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.DropDownHotItem);
                    return true;

                // The submenu arrow glyph is recoloured per state and mirrored according to the
                // style's RightToLeft setting.
                case "SubmenuArrowElement":
                    StyleColor c;
                    if (!IsEnabled)
                        c = StyleColor.DisabledSubmenuArrow;
                    else if (IsDroppedDown)
                        c = StyleColor.PressedSubmenuArrow;
                    else if (IsHot)
                        c = StyleColor.HotSubmenuArrow;
                    else
                        c = StyleColor.SubmenuArrow;
                    ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SubmenuArrow, cs[c], ds.RightToLeft);
                    return true;

                case "StatusButton":
                    if (IsDroppedDown)
                        ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.StatusBarPressedItem);
                    else if (IsHot)
                        ds.BackBrushProvider = rs.BrushSet.GetProvider(StyleBrush.StatusBarHotItem);
                    return true;

                // Bold captions in large drop-down items; the normal state uses the menu bold
                // colour instead of the plain drop-down text colour.
                case "BoldText":
                    if (!IsEnabled)
                    {
                        arg.ForeColor = cs[StyleColor.DropDownDisabledText];
                    }
                    else if (IsDroppedDown)
                    {
                        arg.ForeColor = cs[StyleColor.DropDownPressedText];
                    }
                    else if (IsHot)
                        arg.ForeColor = cs[StyleColor.DropDownHotText];
                    else
                    {
                        arg.ForeColor = cs[StyleColor.MenuBoldText];
                    }
                    RibbonItem.RibbonControl.RaiseUpdatingItemStyle(arg);
                    ds.ForeColor = arg.ForeColor;
                    return true;
                case "DescriptionElement":
                case "LabelText":
                    if (!IsEnabled)
                    {
                        arg.ForeColor = cs[StyleColor.DropDownDisabledText];
                    }
                    else if (IsDroppedDown)
                    {
                        arg.ForeColor = cs[StyleColor.DropDownPressedText];
                    }
                    else if (IsHot)
                        arg.ForeColor = cs[StyleColor.DropDownHotText];
                    else
                        arg.ForeColor = cs[StyleColor.DropDownText];
                    RibbonItem.RibbonControl.RaiseUpdatingItemStyle(arg);
                    ds.ForeColor = arg.ForeColor;
                    return true;

                case "CenteredText":
                case "NormalText":
                    if (!IsEnabled)
                        arg.ForeColor = cs[StyleColor.DisabledText];
                    else if (IsDroppedDown)
                        arg.ForeColor = cs[StyleColor.PressedText];
                    else if (IsHot)
                        arg.ForeColor = cs[StyleColor.HotText];
                    else
                        arg.ForeColor = cs[StyleColor.Text];
                    RibbonItem.RibbonControl.RaiseUpdatingItemStyle(arg);
                    ds.ForeColor = arg.ForeColor;
                    return true;

                // In the top toolbar area only enabled or disabled matters, and hot and pressed
                // colours are not applied there.
                case "ConfigText":
                    if (IsInTopToolBarOrBelow)
                    {
                        arg.ForeColor = cs[IsEnabled ? StyleColor.FormActiveTitleText : StyleColor.FormItemInactiveText];
                    }
                    else if (!IsEnabled)
                    {
                        arg.ForeColor = cs[StyleColor.ToolBarDisabledText];
                    }
                    else if (IsDroppedDown)
                    {
                        arg.ForeColor = cs[StyleColor.ToolBarPressedText];
                    }
                    else if (IsHot)
                        arg.ForeColor = cs[StyleColor.ToolBarHotText];
                    else
                        arg.ForeColor = cs[StyleColor.ToolBarText];
                    RibbonItem.RibbonControl.RaiseUpdatingItemStyle(arg);
                    ds.ForeColor = arg.ForeColor;
                    return true;

                // QAT caption colours: drop-down colours inside a special panel, title-bar colours
                // in the top toolbar area, and form item colours elsewhere, with pressed and hot
                // using the ordinary text colours.
                case "QatText":
                    if (IsInSpecialPanel)
                    {
                        if (!IsEnabled)
                        {
                            arg.ForeColor = cs[StyleColor.DropDownDisabledText];
                        }
                        else if (IsDroppedDown)
                        {
                            arg.ForeColor = cs[StyleColor.DropDownPressedText];
                        }
                        else if (IsHot)
                            arg.ForeColor = cs[StyleColor.DropDownHotText];
                        else
                            arg.ForeColor = cs[StyleColor.DropDownText];
                    }
                    else if (IsInTopToolBarOrBelow)
                    {
                        arg.ForeColor = cs[IsEnabled ? StyleColor.FormActiveTitleText : StyleColor.FormItemInactiveText];
                    }
                    else if (!IsEnabled)
                    {
                        arg.ForeColor = cs[StyleColor.FormItemDisabledText];
                    }
                    else if (IsDroppedDown)
                    {
                        arg.ForeColor = cs[StyleColor.PressedText];
                    }
                    else if (IsHot)
                        arg.ForeColor = cs[StyleColor.HotText];
                    else
                        arg.ForeColor = cs[StyleColor.FormItemText];
                    RibbonItem.RibbonControl.RaiseUpdatingItemStyle(arg);
                    ds.ForeColor = arg.ForeColor;
                    return true;

                case "OuterTextWithHotKey":
                case "OuterText":
                    if (!IsEnabled)
                    {
                        arg.ForeColor = cs[StyleColor.StatusBarDisabledText];
                    }
                    else if (IsDroppedDown)
                    {
                        arg.ForeColor = cs[StyleColor.StatusBarPressedText];
                    }
                    else if (IsHot)
                        arg.ForeColor = cs[StyleColor.StatusBarHotText];
                    else
                        arg.ForeColor = cs[StyleColor.StatusBarText];
                    RibbonItem.RibbonControl.RaiseUpdatingItemStyle(arg);
                    ds.ForeColor = arg.ForeColor;
                    return true;

                // In the top toolbar area outside a special panel, the arrow colour depends only
                // on the enabled state. Elsewhere, dropped down beats hot, and the normal colour
                // depends on the host and on the enabled state.
                case "DropDownArrow":
                    StyleColor cr;
                    if (IsInTopToolBarOrBelow && !IsInSpecialPanel)
                    {
                        cr = IsEnabled ? StyleColor.ConfigToolBarTextArrow : StyleColor.ConfigToolBarTextArrowDisabled;
                    }
                    else
                    {
                        if (IsDroppedDown)
                            cr = StyleColor.DropDownArrowPressed;
                        else if (IsHot)
                            cr = StyleColor.DropDownArrowHot;
                        else if (IsInSpecialPanel)
                            cr = IsEnabled ? StyleColor.DropDownArrow : StyleColor.DropDownInactiveArrow;
                        else
                            cr = IsEnabled ? StyleColor.FormItemArrow : StyleColor.FormItemArrowDisabled;
                    }
                    ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, cs[cr], false);
                    return true;

                // Toolbar arrow glyph, never mirrored. In the top toolbar area it takes the form
                // item text colour; otherwise it follows the dropped-down, hot and enabled
                // precedence.
                case "ToolBarArrow":
                    if (IsInTopToolBarOrBelow)
                    {
                        ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown,
                            cs[IsEnabled ? StyleColor.FormItemText : StyleColor.FormItemInactiveText], false);
                    }
                    else
                    {
                        StyleColor c2;
                        if (IsDroppedDown)
                            c2 = StyleColor.ToolBarArrowPressed;
                        else if (IsHot)
                            c2 = StyleColor.ToolBarArrowHot;
                        else
                            c2 = IsEnabled ? StyleColor.ToolBarArrow : StyleColor.ToolBarDisabledArrow;
                        ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, cs[c2], false);
                    }
                    return true;

                case "OuterDropDownArrow":
                    StyleColor c3;
                    if (!IsEnabled)
                        c3 = StyleColor.StatusDropDownArrowDisabled;
                    else if (IsDroppedDown)
                        c3 = StyleColor.StatusDropDownArrowPressed;
                    else if (IsHot)
                        c3 = StyleColor.StatusDropDownArrowHot;
                    else
                        c3 = StyleColor.StatusDropDownArrow;
                    ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, cs[c3], false);
                    return true;

                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Sets how the icon is tinted for its host, refreshes its normal-state icons from the
        /// current icon set, and copies the image-scaling setting.
        /// </summary>
        private void UpdateImageColors(RibbonStyle rs, StyleImagePalette imagePalette = StyleImagePalette.RibbonItem)
        {
            // On the QAT the tint is taken from the image alpha, so no foreground colour is set.
            if (IsHostedInQAT)
            {
                // The image color is derived from the background on which the image is drawn
                // foreground color is irrelevant here
                _image.ShowAsMonochrome = ShowAsMonochrome.UseImageAlpha;
            }
            else
            {
                // The foreground colour is reset to Transparent first and replaced only by a
                // palette colour with nonzero alpha. For example, a palette colour with A = 0, or
                // a null style, leaves Transparent in place.
                Color currentColor = Color.Transparent;
                _image.Style.ForeColor = currentColor;
                if (rs != null)
                {
                    currentColor = rs.GetColor(imagePalette);
                }
                if (currentColor.A != 0)
                    _image.Style.ForeColor = currentColor;

                _image.ShowAsMonochrome = ShowAsMonochrome.UseForeColor;
            }

            // When an icon set is available it replaces the normal-state icons, and visibility is
            // re-evaluated because HasCustomImage may have changed.
            IconSet iconSet = GetIconSet();
            if (iconSet != null)
            {
                _image.SetIconSet(IconVisualState.Normal, iconSet);
                UpdateImage();
            }

            _image.AllowImageScaling = AllowImageScaling;
        }

        /// <summary>
        /// Applies the style for whichever host test matches first, in this order:
        /// backstage-hidden, inside a menu, in a group, top or bottom toolbar, toolbar, application
        /// menu, large item in a group, menu or split, QAT, status bar. Each branch returns, so a
        /// later test is never reached once an earlier one matches. When none matches, only the
        /// common reset at the top takes effect.
        /// </summary>
        internal override void ApplyStyle2(XStyleSet xStyleSet)
        {
            RibbonStyle rs = xStyleSet.RibbonStyle;
            // Common reset for every host: no arrow image, the base SpreadContents style, and
            // automatic width.
            _arrowElement.Image = null;
            Style = xStyleSet[XCommonStyles.SpreadContents];
            AutoWidth = true;

            // A backstage-hidden item that is not collapsed takes no width. If a dock layout is in
            // the tree, the flat tree is restored first.
            if (IsHiddenInBackstageLayout && !IsCollapsed)
            {
                if (ButtonOffsetX)
                {
                    UpdateLabelWithText();
                }

                Width = 0;
                return;
            }

            // Menu item arrangement. The dock layout is built only if it is not already present,
            // which ButtonOffsetX records.
            if (IsInsideMenu)
            {
                if (!ButtonOffsetX)
                {
                    UpdateDropDownLayout();
                }

                UpdateImageColors(rs, StyleImagePalette.DropDown);
                OnSizingChanged();

                _mainCell.Style = xStyleSet[XMenuStyles.MenuItem];
                _dockPanel.Style = xStyleSet[XCommonStyles.SpreadContents];
                // Row height is the menu item constant in device units plus the style's vertical
                // padding and margins. For example, a converted height of 22 plus padding height 2
                // and margins 0 gives 24.
                this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.MoreMenuItemHeight]);
                this.Height += Style.Padding.Height + Style.Margins.Height;

                _imageCell.Style = xStyleSet[XMenuStyles.MenuImageCell];
                int imageDim = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);
                // The image cell and the image are the 16-unit square grown by their style's
                // insets.
                _imageCell.Size = _imageCell.Style.Inflate(imageDim, imageDim);
                _image.Style = xStyleSet[IsImageFlipped ? XMenuStyles.MenuButtonImageFlip : XMenuStyles.MenuButtonImage];
                _image.Size = _image.Style.Inflate(imageDim, imageDim); // set image size

                _textCell.Style = xStyleSet[XMenuStyles.MenuLabelCell];
                _textElement.Style = xStyleSet[XMenuStyles.LabelText];
                UpdatingItemFontEventArgs arg = new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement)
                {
                    IsHostedInGroup = true,
                };
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(arg);
                _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);
                _text2Element.Visible = false;

                _arrowCell.Style = xStyleSet[XMenuStyles.SubmenuArrowCell];
                _arrowElement.Style = xStyleSet[XMenuStyles.SubmenuArrowElement];
                _arrowElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);// set the element size
                return;
            }

            // In a group the flat tree is needed, so a dock layout left over from a menu host is
            // replaced with it before ComputeSizing picks the arrangement.
            if (IsInGroup)
            {
                if (ButtonOffsetX)
                {
                    UpdateLabelWithText();
                }

                UpdateImageColors(rs, StyleImagePalette.RibbonItem);

                _bottomCell.Style = xStyleSet[XElementStyles.Text2ArrowCell];
                _arrowElement.Style = xStyleSet[XCommonStyles.DropDownArrow];
                _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);

                // ComputeSizing decides which caption element is visible. The arrow takes that
                // element's height so the glyph lines up with the text row.
                ComputeSizing(EffectiveSizing, xStyleSet);
                // Synchronize glyph size and text height (needed for correct image vertical alignment)
                if (_text2Element.Visible)
                    _arrowElement.Height = _text2Element.Height;
                else
                    _arrowElement.Height = _textElement.Height;
                return;
            }

            // The second caption line is hidden for every host below this point.
            _text2Element.Visible = false;

            if (IsInTopOrBottomToolBar)
            {
                if (ButtonOffsetX)
                {
                    UpdateLabelWithText();
                }

                UpdateImageColors(rs, StyleImagePalette.FormItem);
                this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
                // Toolbar-like hosts use config toolbar styles; otherwise the item looks like a
                // small group button with QAT text and icon colours.
                if (IsInToolBarLike)
                {
                    _mainCell.Style = xStyleSet[XElementStyles.ToolBarButton];
                    _textElement.Style = xStyleSet[XCommonStyles.ConfigText];
                    _arrowElement.Style = xStyleSet[XCommonStyles.ToolBarArrow];
                    _image.Style = xStyleSet[IsImageFlipped ? XCommonStyles.ConfigButtonImageFlip : XCommonStyles.ConfigButtonImage];
                }
                else
                {
                    _mainCell.Style = xStyleSet[XElementStyles.SmallButton];
                    _textElement.Style = xStyleSet[XQatStyles.QatText];
                    _arrowElement.Style = xStyleSet[XCommonStyles.DropDownArrow];
                    _image.Style = xStyleSet[IsImageFlipped ? XQatStyles.QatButtonImageFlip : XQatStyles.QatButtonImage];
                }
                UpdatingItemFontEventArgs arg = new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement)
                {
                    IsHostedInToolBar = true,
                };
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(arg);
                _bottomCell.Style = xStyleSet[XElementStyles.Text2ArrowCell];
                _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);
                _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                _arrowElement.Height = _textElement.Height; // synchronize glyph size with text height
                OnSizingChanged();
                return;
            }

            if (IsInToolBar)
            {
                if (ButtonOffsetX)
                {
                    UpdateLabelWithText();
                }

                if (IsInConfigToolBar)
                {
                    UpdateImageColors(rs, StyleImagePalette.FormItem);
                    _textElement.Style = xStyleSet[XCommonStyles.ConfigText];
                    _mainCell.Style = xStyleSet[XElementStyles.ConfigToolBarButton];
                    _arrowElement.Style = xStyleSet[XCommonStyles.ToolBarArrow];
                }
                else
                {
                    UpdateImageColors(rs, StyleImagePalette.RibbonItem);
                    _textElement.Style = xStyleSet[XCommonStyles.NormalText];
                    _mainCell.Style = xStyleSet[XElementStyles.SmallButton];
                    _arrowElement.Style = xStyleSet[XCommonStyles.DropDownArrow];
                }
                UpdatingItemFontEventArgs arg = new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement)
                {
                    IsHostedInToolBar = true,
                };
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(arg);
                this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
                _image.Style = xStyleSet[IsImageFlipped ? XCommonStyles.ButtonImageFlip : XCommonStyles.ButtonImage];
                _bottomCell.Style = xStyleSet[XElementStyles.Text2ArrowCell];
                _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);
                _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                _arrowElement.Height = _textElement.Height; // synchronize glyph size with text height
                OnSizingChanged();
                return;
            }

            // Application menu item. It uses the medium dock layout unless MainButton shows it is
            // already built, with a 32-unit icon cell.
            if (IsInApplicationMenu)
            {
                if (!MainButton)
                {
                    UpdateMediumLayout();
                }

                UpdateImageColors(rs, StyleImagePalette.DropDown);

                // The icon is flagged dirty for both layout and rendering because its size and
                // style change here.
                _image.SetFlags(ElementFlags.Dirty, true);
                _image.SetFlags(ElementFlags.DirtyRender, true);

                _mainCell.Style = xStyleSet[XMenuStyles.MenuItem];
                _dockPanel.Style = xStyleSet[XCommonStyles.SpreadContents];

                _imageCell.Style = xStyleSet[XMenuStyles.MenuImageCell];
                int imageDim = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(32);
                _imageCell.Size = _imageCell.Style.Inflate(imageDim, imageDim);
                _image.Style = xStyleSet[IsImageFlipped ? XMenuStyles.MenuButtonImageFlip : XMenuStyles.MenuButtonImage];
                _image.Size = _image.Style.Inflate(imageDim, imageDim); // set image size

                _textCell.Style = xStyleSet[XMenuStyles.MenuLabelCell];
                _textElement.Style = xStyleSet[XMenuStyles.LabelText];
                _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);

                _arrowCell.Style = xStyleSet[XMenuStyles.SubmenuArrowCell];
                _arrowElement.Style = xStyleSet[XMenuStyles.SubmenuArrowElement];
                _arrowElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
                return;
            }

            // Large drop-down item. It uses the wrapped layout with a description unless the
            // ImageCell flag shows that layout is already built.
            if (IsLargeInGroup)
            {
                if (!((XRibbonElement)this).ImageCell)
                {
                    UpdateLayoutForMenuWrappedText();
                }

                UpdateImageColors(rs, StyleImagePalette.DropDown);

                _image.SetFlags(ElementFlags.Dirty, true);
                _image.SetFlags(ElementFlags.DirtyRender, true);

                // Set DescriptionElement text
                if (AccessKey != _descriptionText)
                {
                    _descriptionElement.Children.Clear();
                    _descriptionElement.AddText(AccessKey);
                    _descriptionText = AccessKey;
                }
                // With no description the caption cell fills the space; otherwise it docks to the
                // top and the description fills the rest.
                _dockPanel.SetDock(_textCell, string.IsNullOrEmpty(AccessKey) ? System.Windows.Forms.DockStyle.Fill : System.Windows.Forms.DockStyle.Top);

                // Apply styles
                _mainCell.Style = xStyleSet[XMenuStyles.MenuItem];
                var menu = RibbonItem.Owner as LargeDropDownOwner;
                // The owner's drop-down is narrow when its large-item width is below 100 logical
                // units. In a ColumnPanel parent the main cell is stretched to the parent width
                // only when the drop-down is not narrow. For example, a width of 80 keeps the
                // cell's own width.
                bool narrowMenu = menu != null && menu.LargeItemDropDownWidth < ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(100);
                if (this.Parent is ColumnPanel && !narrowMenu)
                {
                    _mainCell.Width = Parent.Width;
                }
                _dockPanel.Style = xStyleSet[XCommonStyles.SpreadContents];
                _imageCell.Style = xStyleSet[XMenuStyles.MenuImageCell];
                int imageDim = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(32);
                _imageCell.Size = _imageCell.Style.Inflate(imageDim, imageDim);
                _image.Style = xStyleSet[IsImageFlipped ? XMenuStyles.AppSubButtonImageFlip : XMenuStyles.AppSubButtonImage];
                _image.Size = _image.Style.Inflate(imageDim, imageDim); // set image size

                _textCell.Style = xStyleSet[XMenuStyles.LargeLabelCell];
                _textElement.Style = xStyleSet[XMenuStyles.BoldText];
                // The bold caption height comes from the label line height converted to device
                // units, unlike the other branches, which pass LineHeight unconverted.
                _textElement.Height = _textElement.Style.InflateHeight(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(xStyleSet.LabelLineHeight));
                _descriptionCell.Style = xStyleSet[XMenuStyles.DescriptionCell];
                _descriptionElement.Style = xStyleSet[XMenuStyles.DescriptionElement];
                _arrowCell.Style = xStyleSet[XMenuStyles.SubmenuArrowCell];
                _arrowElement.Style = xStyleSet[XMenuStyles.SubmenuArrowElement];
                _arrowElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
                SetLargeImageSize();
                return;
            }

            // Ordinary menu or split item. It uses the drop-down dock layout with a 16-unit icon
            // and raises the font event as a menu-hosted item.
            if (IsInMenuOrSplit)
            {
                if (!ButtonOffsetX)
                {
                    UpdateDropDownLayout();
                }

                UpdateImageColors(rs, StyleImagePalette.DropDown);
                OnSizingChanged();

                _mainCell.Style = xStyleSet[XMenuStyles.MenuItem];
                _dockPanel.Style = xStyleSet[XCommonStyles.SpreadContents];

                _imageCell.Style = xStyleSet[XMenuStyles.MenuImageCell];
                int imageDim = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);
                _imageCell.Size = _imageCell.Style.Inflate(imageDim, imageDim);
                _image.Style = xStyleSet[IsImageFlipped ? XMenuStyles.MenuButtonImageFlip : XMenuStyles.MenuButtonImage];
                _image.Size = _image.Style.Inflate(imageDim, imageDim); // set image size

                _textCell.Style = xStyleSet[XMenuStyles.MenuLabelCell];
                _textElement.Style = xStyleSet[XMenuStyles.LabelText];
                UpdatingItemFontEventArgs arg = new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement)
                {
                    IsHostedInMenu = true,
                };
                RibbonItem.RibbonControl.RaiseUpdatingItemFont(arg);
                _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);

                _arrowCell.Style = xStyleSet[XMenuStyles.SubmenuArrowCell];
                _arrowElement.Style = xStyleSet[XMenuStyles.SubmenuArrowElement];
                _arrowElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
                return;
            }

            // Quick Access Toolbar item
            if (IsHostedInQAT)
            {
                if (ButtonOffsetX)
                {
                    UpdateLabelWithText();
                }

                UpdateImageColors(rs, StyleImagePalette.FormItem);
                this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);

                _mainCell.Style = xStyleSet[XElementStyles.SmallButton];
                _image.Style = xStyleSet[IsImageFlipped ? XQatStyles.QatButtonImageFlip : XQatStyles.QatButtonImage];
                _bottomCell.Style = xStyleSet[XElementStyles.Text2ArrowCell];
                OnSizingChanged();

                _textElement.Style = xStyleSet[XQatStyles.QatText];
                _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);
                // On the QAT the caption shows only when there is no custom image, so an icon item
                // appears as its glyph alone.
                _textElement.Visible = !HasCustomImage;
                _arrowElement.Style = xStyleSet[XCommonStyles.DropDownArrow];
                _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                _arrowElement.Height = _textElement.Height; // synchronize glyph size with text height

                // The tooltip is regenerated from the caption when it was generated before or is
                // empty, which keeps it current after the caption changes.
                if (ShortcutKeys || ToolTip.Length == 0)
                {
                    ToolTip = RibbonTextHelper.CreateTooltip(Text);
                    ShortcutKeys = true;
                }
                return;
            }

            // Status bar item. The status layout is built only if ButtonOffsetY shows it is not
            // already present.
            if (HasStatusBarChild)
            {
                if (!ButtonOffsetY)
                {
                    UpdateStatusText();
                }

                UpdateImageColors(rs, StyleImagePalette.StatusBar);
                this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.StatusBarHeight]);

                _mainCell.Style = xStyleSet[XStatusBarStyles.StatusButton];
                _image.Style = xStyleSet[IsImageFlipped ? XCommonStyles.OuterButtonImageFlip : XCommonStyles.OuterButtonImage];
                _textCell.Style = xStyleSet[XCommonStyles.SpreadContents];
                _bottomCell.Style = xStyleSet[XCommonStyles.SpreadContents];
                C1StatusBar sb = RibbonItem.RibbonControl as C1StatusBar;
                // While the status bar control is active, the caption uses the hot-key text style.
                if (sb != null && sb.IsActive)
                    _textElement.Style = xStyleSet[XCommonStyles.OuterTextWithHotKey];
                else
                    _textElement.Style = xStyleSet[XCommonStyles.OuterText];

                RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement));
                _textElement.Height = _textElement.Style.InflateHeight(xStyleSet.LineHeight);

                _arrowElement.Style = xStyleSet[XCommonStyles.OuterDropDownArrow];
                _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);

                // synchronize glyph size and text height (needed for correct image vertical alignment)
                _arrowElement.Height = _textElement.Height;
                OnSizingChanged();
            }
        }

        /// <summary>
        /// Any pending caption split is resolved here, with this Graphics, before the base layout
        /// measures the elements.
        /// </summary>
        public override void Layout(System.Drawing.Graphics g)
        {
            if (IsRewrapPending)
            {
                IsRewrapPending = false;
                RibbonTextHelper.DistributeText(g, _text, _textElement, _text2Element);
            }
            // Without the wrapped large-item layout there is no description paragraph, so the base
            // layout is all that is needed.
            if (!((XRibbonElement)this).ImageCell)
            {
                base.Layout(g);
                return;
            }

            // Description has to be reformatted when the width changes
            int widthOld = _descriptionElement.Width;
            // The description paragraph is flagged dirty when its width changes after a first
            // nonzero width, so its text reflows. For example, going from 180 to 220 triggers a
            // reflow, while the first layout, from 0, does not.
            base.Layout(g);
            if (widthOld != 0 && widthOld != _descriptionElement.Width)
                _descriptionElement.SetDirty();
        }

        public override void Render(Graphics g, Rectangle r)
        {
            // Resolves a pending split here as well, in case rendering happens before a layout
            // pass has consumed the flag.
            if (IsRewrapPending)
            {
                IsRewrapPending = false;
                RibbonTextHelper.DistributeText(g, _text, _textElement, _text2Element);
            }
            
            base.Render(g, r);
        }

        /// <summary>
        /// Returns an empty rectangle when the caption is hidden, for example for an icon-only
        /// small button.
        /// </summary>
        public override Rectangle GetTextRect(XView xView)
        {
            Rectangle r = Rectangle.Empty;
            if (_textElement.Visible)
                r = xView.GetBounds(_textElement);
            return r;
        }

        public override Element GetDropDownSpot()
        {
            return _arrowElement;
        }

        /// <summary>
        /// Only the drop-down dock layout mirrors the hot and pressed state onto the icon cell;
        /// ButtonOffsetX guarantees that the cell exists.
        /// </summary>
        protected override void ProcessHotChanged()
        {
            if (ButtonOffsetX)
                _imageCell.IsHot = IsHot;
        }

        protected override void ProcessPressedChanged()
        {
            if (ButtonOffsetX)
                _imageCell.IsPressed = IsPressed;
        }

        /// <summary>
        /// Runs the base refresh, then handles any mouse release.
        /// </summary>
        internal override void RefreshItemState()
        {
            base.RefreshItemState();
            HandleMouseRelease();
        }

        /// <summary>
        /// Empties every container so the same icon, caption and arrow elements can be attached to
        /// a new arrangement. It also clears all four layout flags, which returns the element to
        /// the flat-tree state. Null checks are needed because the panels exist only after some
        /// layout method has created them.
        /// </summary>
        private void InitElements()
        {
            _mainCell.Children.Clear();
            _bottomCell.Children.Clear();

            if (_textCell != null)
            {
                _textCell.Children.Clear();
            }

            if (_dockPanel != null)
            {
                _dockPanel.Children.Clear();
            }

            if (_imageCell != null)
            {
                _imageCell.Children.Clear();
            }

            if (_textCell != null)
            {
                _textCell.Children.Clear();
            }

            if (_descriptionCell != null)
            {
                _descriptionCell.Children.Clear();
            }

            if (_arrowCell != null)
            {
                _arrowCell.Children.Clear();
            }
            ButtonOffsetY = false;
            MainButton = false;
            ((XRibbonElement)this).ImageCell = false;
            ButtonOffsetX = false;
        }

        /// <summary>
        /// Restores the flat tree built by Initialize. No flag is set, so every branch that checks
        /// for a dock layout sees it as absent afterwards.
        /// </summary>
        private void UpdateLabelWithText()
        {
            InitElements();

            _mainCell.Children.Add(_image);
            _mainCell.Children.Add(_textElement);
            _mainCell.Children.Add(_bottomCell);

            _bottomCell.Children.Add(_text2Element);
            _bottomCell.Children.Add(_arrowElement);
        }

        /// <summary>
        /// Status-bar arrangement. The caption is wrapped in a new cell between the icon and the
        /// bottom cell, the icon is hidden, and ButtonOffsetY records the layout.
        /// </summary>
        private void UpdateStatusText()
        {
            InitElements();

            _textCell = new RowPanel();

            _mainCell.Children.Add(_image);
            _mainCell.Children.Add(_textCell);
            _mainCell.Children.Add(_bottomCell);

            _bottomCell.Children.Add(_text2Element);
            _bottomCell.Children.Add(_arrowElement);

            _textCell.Children.Add(_textElement);

            _image.Visible = false;

            ButtonOffsetY = true;
        }

        /// <summary>
        /// Application-menu arrangement in new panels: the icon cell docks left, the arrow cell
        /// docks right, and the caption fills between them. MainButton records the layout.
        /// </summary>
        private void UpdateMediumLayout()
        {
            InitElements();

            _dockPanel = new DockPanel();
            _imageCell = new RowPanel();
            _textCell = new RowPanel();
            _arrowCell = new RowPanel();

            _mainCell.Children.Add(_dockPanel);
            _imageCell.Children.Add(_image);
            _textCell.Children.Add(_textElement);
            _arrowCell.Children.Add(_arrowElement);

            _dockPanel.AddChild(_imageCell, DockStyle.Left);
            _dockPanel.AddChild(_arrowCell, DockStyle.Right);
            _dockPanel.AddChild(_textCell, DockStyle.Fill);


            _image.Visible = true;

            MainButton = true;
        }

        #region XRibbonMenuItem layout with Text wrapping in one column
        /// <summary>
        /// Large-item arrangement: the icon docks left, the arrow docks right, the caption docks
        /// top, and the description paragraph fills the rest. The ImageCell flag records the layout
        /// and lets Layout track the description width.
        /// </summary>
        private void UpdateLayoutForMenuWrappedText()
        {
            InitElements();
            
            _dockPanel = new DockPanel();
            _imageCell = new RowPanel();
            _textCell = new RowPanel();
            _arrowCell = new RowPanel();
            _descriptionCell = new RowPanel();
            _descriptionElement = new ParagraphElement();

            _mainCell.Children.Add(_dockPanel);
            _imageCell.Children.Add(_image);
            _textCell.Children.Add(_textElement);
            _descriptionCell.Children.Add(_descriptionElement);
            _arrowCell.Children.Add(_arrowElement);

            _dockPanel.AddChild(_imageCell, DockStyle.Left);
            _dockPanel.AddChild(_arrowCell, DockStyle.Right);
            _dockPanel.AddChild(_textCell, DockStyle.Top);
            _dockPanel.AddChild(_descriptionCell, DockStyle.Fill);

            _image.Visible = true;

            ((XRibbonElement)this).ImageCell = true;
        }
        #endregion

        /// <summary>
        /// Same dock shape as the medium layout but recorded with ButtonOffsetX, which also lets
        /// hot and pressed changes reach the icon cell.
        /// </summary>
        private void UpdateDropDownLayout()
        {
            InitElements();

            _dockPanel = new DockPanel();
            _imageCell = new RowPanel();
            _textCell = new RowPanel();
            _arrowCell = new RowPanel();

            _mainCell.Children.Add(_dockPanel);
            _imageCell.Children.Add(_image);
            _textCell.Children.Add(_textElement);
            _arrowCell.Children.Add(_arrowElement);

            _dockPanel.AddChild(_imageCell, DockStyle.Left);
            _dockPanel.AddChild(_arrowCell, DockStyle.Right);
            _dockPanel.AddChild(_textCell, DockStyle.Fill);

            _image.Visible = true;
            ButtonOffsetX = true;
        }

        /// <summary>
        /// The accessible name is built from the caption whenever one is set; otherwise the base
        /// name is used.
        /// </summary>
        protected override string AccName
        {
            get
            {
                if (Text.Length > 0)
                    return RibbonTextHelper.CreateTooltip(Text);

                return base.AccName;
            }
        }

        /// <summary>
        /// Returns the key tip only when the item is a RibbonButton; any other item yields an empty
        /// string.
        /// </summary>
        string IUiaButton.AcceleratorKey
        {
            get
            {
                RibbonButton rb = RibbonItem as RibbonButton;
                if (rb == null)
                    return string.Empty;
                return rb.KeyTip;
            }
        }

        /// <summary>
        /// Invoking toggles the drop-down, so one invoke opens it and the next closes it.
        /// </summary>
        void IUiaInvokeProvider.Invoke()
        {
            IsDroppedDown = !IsDroppedDown;
        }

        #region IUiaScrollItemProvider Implementation
        /// <summary>
        /// Scrolls the enclosing ScrollablePanel, found through GetParent, so that this element is
        /// in view.
        /// </summary>
        void IUiaScrollItemProvider.ScrollIntoView()
        {
            GetParent<ScrollablePanel>().ScrollIntoView(this);
        }
        #endregion // IUiaScrollItemProvider Implementation
    }
}
