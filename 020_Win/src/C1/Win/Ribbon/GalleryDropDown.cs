/*
 * Builds and styles the drop-down pane of a ribbon gallery as a vertical stack of six panels: a
 * filter row holding an adapter for the gallery's ribbon item, a separator, the scroll panel, a
 * second separator, a column of extra items, and a row holding the resize grip. GripOnTop rebuilds
 * that stack with the grip row either first or last. ApplyStyle assigns styles from a style set
 * and shows or hides the optional rows according to compact layout, extra items and resize
 * support; UpdateStyle then fills in state-dependent brushes and glyphs for the scroll bar parts
 * and the grip by style name. Layout scrolls the selected item into view when NeedsScrollIntoView
 * is set, and the Render that follows moves keyboard focus to the gallery's UserTag item. The pane
 * also reports its panels, grip, scroll bar and menu items as UI Automation children.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using System.Collections.Generic;

namespace C1.Win.Ribbon
{
    internal class GalleryDropDown : XRibbonDropDownPane, ISupportUiaContainer
    {
        // Fields.
        private ValueElement _scrollArrowUp, _scrollArrowDown;
        private GalleryResizeGrip _gripHandle;
        /// <summary>
        /// Decides the order of the panel stack, the gripper glyph and the resize cursor;
        /// GalleryResizeGrip also reverses the vertical drag direction when this is true.
        /// </summary>
        private bool _gripOnTop;
        /// <summary>
        /// Set by Layout when a scroll-into-view pass runs and cleared by the next Render that
        /// focuses the selected item, so focusing happens once per request.
        /// </summary>
        private bool _bringSelected;
        /// <summary>
        /// Adapter around the gallery's RibbonItem, shown in the filter row and exposed as the
        /// hiding OwnerItem property; DPI conversions in this class use base.OwnerItem instead.
        /// </summary>
        private readonly RibbonItemAdapter __topItems;
        /// <summary>
        /// Exposed as CurrentStyle; GalleryResizeGrip uses it as the lower bound for the host
        /// view's height while resizing.
        /// </summary>
        private int __popupHeight;
        /// <summary>
        /// Exposed as MinWidth; GalleryResizeGrip uses it as the lower bound for the host view's
        /// width while resizing.
        /// </summary>
        private int __popupWidth;
        private readonly ScrollBarPanel __scrollPanel;
        private readonly RowPanel __extraSeparator;
        private readonly RowPanel __filterSeparator;
        private readonly ColumnPanel __extraItemPanel;
        private readonly RowPanel __gripperPanel;
        private readonly XRibbonGallery __gallery;
        private readonly RowPanel __filterPanel;
        private long __savedFlags;
        /// <summary>
        /// One-shot request consumed by the next Layout.
        /// </summary>
        private bool __needsScrollIntoView;

        // Constructors.
        internal GalleryDropDown(XRibbonGallery gallery)
            : base(gallery)
        {
            __gallery = gallery;

            __filterPanel = new RowPanel();

            __topItems = new RibbonItemAdapter(gallery.RibbonItem);
            __filterPanel.Children.Add(__topItems);

            __scrollPanel = new ScrollBarPanel();

            _scrollArrowUp = new ValueElement();
            _scrollArrowDown = new ValueElement();

            __extraSeparator = new RowPanel();
            __filterSeparator = new RowPanel();
            __extraItemPanel = new ColumnPanel();
            __gripperPanel = new RowPanel();

            _gripHandle = new GalleryResizeGrip(this);
            __gripperPanel.Children.Add(_gripHandle);

            // Default stack order with the grip row last; it matches the false branch of
            // GripOnTop, which starts out false.
            Children.Add(__filterPanel);
            Children.Add(__filterSeparator);
            Children.Add(__scrollPanel);
            Children.Add(__extraSeparator);
            Children.Add(__extraItemPanel);
            Children.Add(__gripperPanel);

            // Placing the arrows inside the line buttons lets UpdateStyle read the buttons' hot
            // and pressed state through e.Parent.
            ScrollBarElement se = __scrollPanel.ScrollBarVertical;
            se.LineUpButton.Children.Add(_scrollArrowUp);
            se.LineDownButton.Children.Add(_scrollArrowDown);
        }

        // Properties.
        internal new RibbonItemAdapter OwnerItem
        {
            get { return __topItems; }
        }

        /// <summary>
        /// Despite its name this holds a height, not a style; see the backing field.
        /// </summary>
        internal new int CurrentStyle
        {
            get { return __popupHeight; }
            set { __popupHeight = value; }
        }

        internal int MinWidth
        {
            get { return __popupWidth; }
            set { __popupWidth = value; }
        }

        internal ElementList GalleryItems
        {
            get { return __gallery.GalleryItems; }
        }

        internal ElementList ExtraItems
        {
            get { return __extraItemPanel.Children; }
        }

        internal ScrollBarPanel ScrollPanel
        {
            get { return __scrollPanel; }
        }

        internal ScrollablePanel ScrollableContent
        {
            get { return __scrollPanel.ScrollablePanel; }
        }

        internal RowPanel ExtraSeparator
        {
            get { return __extraSeparator; }
        }

        internal RowPanel FilterSeparator
        {
            get { return __filterSeparator; }
        }

        internal ColumnPanel ExtraItemsPanel
        {
            get { return __extraItemPanel; }
        }

        internal RowPanel GripPanel
        {
            get { return __gripperPanel; }
        }

        internal XRibbonGallery Gallery
        {
            get { return __gallery; }
        }

        internal RowPanel FilterPanel
        {
            get { return __filterPanel; }
        }

        internal long SavedFlags
        {
            get { return __savedFlags; }
            set { __savedFlags = value; }
        }

        /// <summary>
        /// Only an actual change rebuilds: the children are cleared and the same six panels are
        /// re-added with the grip row first or last, and the base RefreshStyle is called, not this
        /// class's hiding RefreshStyle, which only relays out the filter adapter.
        /// </summary>
        internal bool GripOnTop
        {
            get { return _gripOnTop; }
            set
            {
                if (_gripOnTop != value)
                {
                    Children.Clear();

                    _gripOnTop = value;

                    if (value)
                    {
                        Children.Add(__gripperPanel);
                        Children.Add(__filterPanel);
                        Children.Add(__filterSeparator);
                        Children.Add(__scrollPanel);
                        Children.Add(__extraSeparator);
                        Children.Add(__extraItemPanel);
                    }
                    else
                    {
                        Children.Add(__filterPanel);
                        Children.Add(__filterSeparator);
                        Children.Add(__scrollPanel);
                        Children.Add(__extraSeparator);
                        Children.Add(__extraItemPanel);
                        Children.Add(__gripperPanel);
                    }

                    base.RefreshStyle();
                }
            }
        }

        internal bool NeedsScrollIntoView
        {
            get { return __needsScrollIntoView; }
            set { __needsScrollIntoView = value; }
        }

        // Methods.
        internal new void RefreshStyle()
        {
            __topItems.RefreshLayout();
        }

        /// <summary>
        /// Gallery items come first, then extra items; the filter adapter and grip are not
        /// included.
        /// </summary>
        internal override ArrayList CollectItems()
        {
            ArrayList list = new ArrayList();
            list.AddRange(__gallery.GalleryItems);
            RibbonUtil.AddRange(list, GetItemList(ItemListType.ExtraItems));
            return list;
        }

        /// <summary>
        /// Items maps to the gallery's own item list rather than this pane's children, ExtraItems
        /// to the extra items column, and any other type yields null.
        /// </summary>
        internal override ElementList GetItemList(ItemListType listType)
        {
            switch (listType)
            {
            case ItemListType.Items:
                return GalleryItems;
            case ItemListType.ExtraItems:
                return ExtraItems;
            default:
                return null;
            }
        }

        // Overriden methods.
        protected override bool UpdateStyle(DynamicStyle updatingStyle, Element e)
        {
            RibbonStyle rs = ((XStyleSet)updatingStyle.Owner).RibbonStyle;
            string name = updatingStyle.Name;

            switch (name)
            {
            case "ScrollArrow":
                if (e.IsEnabled)
                {
                    // Any arrow element other than _scrollArrowUp gets the down glyph; the color
                    // comes from the parent line button, with pressed taking priority over hot.
                    StyleGlyph arrow = (e == _scrollArrowUp) ? StyleGlyph.ArrowUp : StyleGlyph.ArrowDown;
                    Color scrollArrowColor = rs.ColorSet[StyleColor.ScrollBarArrow];

                    if (e.Parent.IsPressed)
                        scrollArrowColor = rs.ColorSet[StyleColor.ScrollBarArrowPressed];
                    else if (e.Parent.IsHot)
                        scrollArrowColor = rs.ColorSet[StyleColor.ScrollBarArrowHot];

                    updatingStyle.BackImage = rs.GlyphSet.GetColored(arrow, scrollArrowColor, updatingStyle.RightToLeft);
                }
                return true;
            case "ScrollBarButtonUp":
            case "ScrollBarButtonDown":
                if (e.IsEnabled)
                {
                    // A one-logical-unit border, scaled to device units through the DPI support of
                    // the base owner item.
                    updatingStyle.Border = (Thickness)((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(1);
                    StyleColor scrollBorder;

                    // Pressed is tested before hot, so a button that is both gets the pressed
                    // brush and border.
                    if (e.IsPressed)
                    {
                        scrollBorder = StyleColor.ScrollBarButtonPressedBorder;
                        updatingStyle.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.ScrollBarButtonPressed);
                    }
                    else
                    {
                        if (e.IsHot)
                        {
                            scrollBorder = StyleColor.ScrollBarButtonHotBorder;
                            updatingStyle.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.ScrollBarButtonHot);
                        }
                        else
                        {
                            scrollBorder = StyleColor.ScrollBarButtonBorder;
                            updatingStyle.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.ScrollBarButton);
                        }
                    }

                    updatingStyle.BorderBrush = rs.ColorSet.GetBrush(scrollBorder);
                }
                return true;
            case "ScrollBarThumb":
                if (e.IsEnabled)
                {
                    // Same one-unit border and pressed-before-hot order as the line buttons, using
                    // the thumb's brushes and colors.
                    updatingStyle.Border = (Thickness)((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(1);
                    StyleColor scrollBorder;

                    if (e.IsPressed)
                    {
                        scrollBorder = StyleColor.ScrollBarThumbPressedBorder;
                        updatingStyle.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.ScrollBarThumbPressed);
                    }
                    else
                    {
                        if (e.IsHot)
                        {
                            scrollBorder = StyleColor.ScrollBarThumbHotBorder;
                            updatingStyle.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.ScrollBarThumbHot);
                        }
                        else
                        {
                            scrollBorder = StyleColor.ScrollBarThumbBorder;
                            updatingStyle.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.ScrollBarThumb);
                        }
                    }

                    updatingStyle.BorderBrush = rs.ColorSet.GetBrush(scrollBorder);
                }
                return true;
            case "ScrollBarPage":
                // The track brush depends on the thumb's enabled state, not on the page button
                // being styled, so both page buttons change together.
                if (__scrollPanel.ScrollBarVertical.Thumb.IsEnabled)
                {
                    updatingStyle.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.ScrollBarTrack);
                }
                return true;
            case "GripHandle":
                DynamicStyle gh = updatingStyle;
                StyleGlyphSet sgs = rs.GlyphSet;
                // The glyph follows the grip position, top or bottom gripper, and is colored with
                // the gallery resize gripper color.
                gh.BackImage = sgs.GetColored(_gripOnTop ? StyleGlyph.GalleryTopGripper : StyleGlyph.GalleryBottomGripper, rs.ColorSet[StyleColor.GalleryResizeGripper], updatingStyle.RightToLeft);
                return true;
            default:
                return false;
            }
        }

        internal override void ApplyStyle(XStyleSet styleSheet)
        {
            RibbonStyle rs = styleSheet.RibbonStyle;

            Style = styleSheet[XDropDownStyles.Panel];

            __scrollPanel.Style = styleSheet[XDropDownStyles.Panel];
            ScrollBarElement se = __scrollPanel.ScrollBarVertical;
            // The thumb's length is proportional to the visible share of the content, and its
            // image is cleared so only the styled brushes draw it.
            se.ProportionalThumb = true;
            se.Style = styleSheet[XDropDownStyles.ScrollBar];

            _scrollArrowUp.Style = styleSheet[XDropDownStyles.ScrollArrow];
            _scrollArrowDown.Style = styleSheet[XDropDownStyles.ScrollArrow];

            se.LineUpButton.Style = styleSheet[XDropDownStyles.ScrollBarButtonUp];
            se.LineDownButton.Style = styleSheet[XDropDownStyles.ScrollBarButtonDown];
            se.PageUpButton.Style = styleSheet[XDropDownStyles.ScrollBarPage];
            se.PageDownButton.Style = styleSheet[XDropDownStyles.ScrollBarPage];
            se.Thumb.Style = styleSheet[XDropDownStyles.ScrollBarThumb];
            se.Thumb.Image = null;

            // Only elements that are XRibbonElement instances get styled; other entries in the
            // list are skipped.
            foreach (object element in GalleryItems)
            {
                XRibbonElement re = element as XRibbonElement;
                if (re != null)
                    re.ApplyStyle2(styleSheet);
            }

            // The filter row and its separator appear only in compact layout; otherwise they are
            // hidden without restyling.
            if (!__gallery.HasCompactLayout)
            {
                __filterPanel.Visible = false;
                __filterSeparator.Visible = false;
            }
            else
            {
                __filterPanel.Visible = true;
                __filterPanel.Style = styleSheet[XDropDownStyles.Panel];

                __topItems.ApplyStyle2(styleSheet);
                __filterSeparator.Style = styleSheet[XDropDownStyles.PanelSeparator];
                // The separator is three logical units high, converted to device units.
                __filterSeparator.Height = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(3);
                __filterSeparator.Visible = true;
            }
            // The extra items column and its separator are shown only when the column has
            // children, so an empty column takes no space.
            if (!__extraItemPanel.HasChildren)
            {
                __extraItemPanel.Visible = false;
                __extraSeparator.Visible = false;
            }
            else
            {
                __extraItemPanel.Style = styleSheet[XDropDownStyles.Panel];
                __extraItemPanel.Visible = true;

                __extraSeparator.Style = styleSheet[XDropDownStyles.PanelSeparator];
                __extraSeparator.Height = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(3);
                __extraSeparator.Visible = true;

                foreach (object element in ExtraItems)
                {
                    XRibbonElement re = element as XRibbonElement;
                    if (re != null)
                        re.ApplyStyle2(styleSheet);
                }
            }

            // Without resize support only the grip row is hidden; its style and cursor keep
            // whatever they had before.
            if (!__gallery.ResizeEnabled)
            {
                __gripperPanel.Visible = false;
            }
            else
            {
                _gripHandle.Style = styleSheet[XGalleryStyles.GripHandle].Clone();

                Size s;
                if (_gripOnTop)
                {
                    __gripperPanel.Style = styleSheet[XGalleryStyles.TopGripPanel];
                    // The diagonal cursor matches the corner being dragged: a bottom grip uses
                    // SizeNWSE left to right and SizeNESW right to left, and a top grip the
                    // reverse.
                    _gripHandle.Style.Cursor = RightToLeft ? Cursors.SizeNWSE : Cursors.SizeNESW;
                    s = rs.GlyphSet.GetSize(StyleGlyph.GalleryTopGripper);
                }
                else
                {
                    __gripperPanel.Style = styleSheet[XGalleryStyles.GripPanel];
                    _gripHandle.Style.Cursor = RightToLeft ? Cursors.SizeNESW : Cursors.SizeNWSE;
                    s = rs.GlyphSet.GetSize(StyleGlyph.GalleryBottomGripper);
                }

                // The grip's size is the gripper glyph's size inflated by the grip style.
                _gripHandle.Size = _gripHandle.Style.Inflate(s);
                __gripperPanel.Height = -1;
                __gripperPanel.Visible = true;
            }
        }

        /// <summary>
        /// Runs base layout first, so the scroll-into-view and the arrow sizes use this pass's
        /// measurements.
        /// </summary>
        public override void Layout(Graphics g)
        {
            base.Layout(g);

            if (NeedsScrollIntoView)
            {
                // The focus flag is set even when nothing is selected; Render then falls back to
                // UserTag.
                _bringSelected = true;
                NeedsScrollIntoView = false;

                if (__gallery.SelectedItem != null)
                    ScrollableContent.ScrollIntoView((Element)__gallery.SelectedItem);
            }

            ScrollBarElement se = __scrollPanel.ScrollBarVertical;
            // The arrow glyphs take their line buttons' sizes so each glyph fills its button.
            _scrollArrowUp.Size = se.LineUpButton.Size;
            _scrollArrowDown.Size = se.LineDownButton.Size;
        }

        /// <summary>
        /// Focus moves only after painting and only when the gallery hosts a gallery panel;
        /// otherwise _bringSelected stays set for a later Render.
        /// </summary>
        public override void Render(Graphics g, Rectangle clipRectangle)
        {
            base.Render(g, clipRectangle);

            if (_bringSelected && __gallery.HostsGalleryPanel)
            {
                _bringSelected = false;

                object selected = __gallery.UserTag;
                // If the items control cannot focus UserTag and UserTag is a Control, that control
                // is focused directly.
                if (selected != null && !__gallery.ItemsControl.FocusItem(selected))
                {
                    Control control = selected as Control;
                    if (control != null)
                        control.Focus();
                }
            }
        }

        #region ISupportUiaContainer

        /// <summary>
        /// Four fixed entries come first, the items list, the filter adapter as a combo box named
        /// Filter, the grip as a thumb named Resize and the vertical scroll bar named Scroll,
        /// followed by the gallery's menu items; they are listed whether or not those panels are
        /// visible.
        /// </summary>
        IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem owner)
        {
            List<UiaItem> list = new List<UiaItem>()
            {
                new UiaList(__gallery.ItemsPanel, __gallery.ItemsPanel, __gallery.ItemsPanel, owner, null, null, null, __gallery.ItemsPanel),
                new UiaComboBox(__topItems, __topItems, __topItems, owner, null, "Filter", null, null, __topItems),
                new UiaThumb(_gripHandle, _gripHandle, owner, null, "Resize", null, null, null),
                new UiaScrollBar(__scrollPanel.ScrollBarVertical, owner, null, __scrollPanel.ScrollBarVertical, "Scroll", null, __scrollPanel.ScrollBarVertical, __scrollPanel.ScrollBarVertical)
            };
            RibbonRootItem.CreateUiaItemsFromCollection(owner, __gallery.GalleryItem.MenuItems, list);

            return list;
        }

        #endregion

    }
}
