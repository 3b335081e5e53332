/*
 * Provides the custom-drawn application button at the top left of the ribbon. Initialize creates
 * an icon, a text and an image element, all hidden, inside p_e; later calls to Text,
 * UpdateContentVisibility and UpdateIconVisibility decide which of them show. For the dropdown it
 * creates an AppMenuPane that holds the items and a BackstageDropDownPane as the popup model, and
 * CollectItems reads both item lists from that pane. ApplyStyle2 assigns the app-button styles,
 * sizes the text and ends with OnSizingChanged; UpdateStyle then picks brushes and colors from the
 * enabled, dropped-down and hot states. Every layout change also refreshes the backstage view when
 * the ribbon item is a C1BackstageView.
 */
using C1.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Ribbon
{
    // image and text combined button(for objects at left top)
    internal class AppButtonDropDown : XRibbonDropDownBase
    {
        /// <summary>
        /// Shown only when it holds a non-default image; OnSizingChanged sets it to 16 logical
        /// pixels and UpdateLargeImageSize to 32, both converted to device units.
        /// </summary>
        private IconElementWithStates iconElement;
        private RibbonTextElement textElement;
        private ImageElement imageElement;
        /// <summary>
        /// Stays null until CreateDropDownPane runs; DropDownPane, PaneWidth and CollectItems all
        /// read it without a null check.
        /// </summary>
        private AppMenuPane dropDownPane;

        internal AppButtonDropDown(global::C1.Win.Ribbon.IRibbonItem ribbonItem)
            : base(ribbonItem)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            // The three content elements start hidden inside p_e, and p_e is then added as this
            // element's own child, so their Visible flags alone decide what is drawn later.
            this.iconElement = new IconElementWithStates(base.RibbonItem);
            this.p_e.Children.Add(this.iconElement);
            this.iconElement.Visible = false;
            this.textElement = new RibbonTextElement(null);
            this.p_e.Children.Add(this.textElement);
            this.textElement.Visible = false;
            this.imageElement = new ImageElement();
            this.p_e.Children.Add(this.imageElement);
            this.imageElement.Visible = false;
            base.Children.Add(base.p_e);
        }

        internal override void Dispose()
        {
            base.Dispose();
        }
        public override bool IsDraggable
        {
            get
            {
                return false;
            }
        }
        public override bool SupportsImageProperty()
        {
            return true;
        }
        internal override bool IsCustomDrawn()
        {
            return true;
        }
        /// <summary>
        /// Centers the anchor horizontally and places it low in the bounds. For example, bounds
        /// (0,0,60,30) with a 20x10 size give x = (60-20)/2 = 20. Without p_au, y = 30*3/4 + 1 = 23
        /// using integer division. With p_au, y = 30*2/3 = 20, minus one logical pixel converted to
        /// device units.
        /// </summary>
        internal override Point GetAnchorPoint(System.Drawing.Size size, Rectangle bounds)
        {
            int x = (bounds.Width - size.Width) / 2 + bounds.X;
            int y;
            if (base.OwnerRibbon != null && base.OwnerRibbon.p_au)
            {
                y = bounds.Height * 2 / 3 + bounds.Y - base.RibbonItem.LogicalToDeviceUnits(1);
            }
            else
            {
                y = bounds.Height * 3 / 4 + bounds.Y + 1;
            }
            return new Point(x, y);
        }
        /// <summary>
        /// Passes the pane's Items list and then its ExtraItems list to RibbonUtil.m_k, so
        /// CreateDropDownPane must already have set DropDownPane.
        /// </summary>
        internal override void CollectItems(List<RibbonItemInfo> items)
        {
            RibbonUtil.m_k(items, this.DropDownPane.GetItemList(ItemListType.Items));
            RibbonUtil.m_k(items, this.DropDownPane.GetItemList(ItemListType.ExtraItems));
        }
        internal AppMenuPane DropDownPane
        {
            get
            {
                return this.dropDownPane;
            }
            private set
            {
                this.dropDownPane = value;
            }
        }
        /// <summary>
        /// The text shows only when it is non-empty, and the image element is switched on.
        /// ApplyStyle2 hides the image element again, so its final state depends on which of the
        /// two ran last.
        /// </summary>
        internal void UpdateContentVisibility()
        {
            this.textElement.Visible = (this.textElement.Text.Length > 0);
            this.imageElement.Visible = true;
            this.OnSizingChanged();
        }
        /// <summary>
        /// True when the icon element holds something other than its default image; this is the
        /// only test UpdateIconVisibility uses.
        /// </summary>
        internal bool HasCustomImage
        {
            get
            {
                return !this.iconElement.IsDefaultImage;
            }
        }
        protected void UpdateIconVisibility()
        {
            this.iconElement.Visible = this.HasCustomImage;
        }
        internal string Text
        {
            // Null is stored as an empty string, so the Length checks here and in
            // UpdateContentVisibility never see null. An unchanged value skips the width
            // measurement.
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (Text != value)
                {
                    this.textElement.Text = value;
                    this.textElement.Visible = (value.Length > 0);
                    this.UpdateTextWidth();
                }
            }
            get
            {
                return this.textElement.Text;
            }
        }
        internal int PaneWidth
        {
            get
            {
                return this.DropDownPane.CurrentStyle;
            }
            set
            {
                this.DropDownPane.CurrentStyle = value;
            }
        }
        /// <summary>
        /// Compares the ticks elapsed since base.DropDownTick with the system double-click time in
        /// ticks. With a 500 ms setting the limit is 500 * 10,000 = 5,000,000 ticks. Only a call
        /// inside that window triggers OnLayoutChanged and with it RefreshBackstage.
        /// </summary>
        internal void HandleDoubleClick()
        {
            if (DateTime.UtcNow.Ticks - base.DropDownTick < TimeSpan.TicksPerMillisecond * SystemInformation.DoubleClickTime)
            {
                this.OnLayoutChanged();
            }
        }
        internal override Image GetImage2()
        {
            return this.iconElement.RenderContentToImage();
        }
        internal override string GetCaptionText()
        {
            return this.Text;
        }
        internal override XRibbonDropDownPane CreateDropDownPane()
        {
            this.DropDownPane = new AppMenuPane(this);
            return this.DropDownPane;
        }
        internal override global::C1.Win.Ribbon.DropDownPopupBase CreateDropDownModel()
        {
            return new global::C1.Win.Ribbon.BackstageDropDownPane(this);
        }
        /// <summary>
        /// Each base layout change is followed by RefreshBackstage, which does work only when the
        /// ribbon item is a C1BackstageView.
        /// </summary>
        internal override void OnLayoutChanged()
        {
            base.OnLayoutChanged();
            this.RefreshBackstage();
        }
        /// <summary>
        /// Fills dynamic styles by name and returns true for the three app-button styles, false for
        /// any other name. The states are tested in order: disabled, then dropped down, then hot,
        /// then normal. A disabled button that is dropped down therefore still gets the disabled
        /// brush and text color.
        /// </summary>
        protected override bool UpdateStyle(global::C1.Framework.DynamicStyle style, global::C1.Framework.Element element)
        {
            RibbonStyle ribbonStyle = ((XStyleSet)style.Owner).p_b;
            StyleColorSet colorSet = ribbonStyle.ColorSet;
            string name = style.Name;
            switch (name)
            {
                case "AppButton":
                    {
                        if (!base.IsEnabled)
                        {
                            style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.AppButtonDisabled);
                        }
                        else
                        {
                            if (base.IsDroppedDown)
                            {
                                style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.AppButtonPressed);
                            }
                            else
                            {
                                if (base.IsHot)
                                {
                                    style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.AppButtonHot);
                                    // Only the hot state adds a border. Its only nonzero value is
                                    // the TabLineHeight constant converted to device units, and it
                                    // is colored like a hot tab caption border.
                                    style.Border = base.RibbonItem.LogicalToDeviceUnits(0, 0, 0, ribbonStyle.ConstSet[StyleConst.TabLineHeight]);
                                    style.BorderBrush = colorSet.GetBrush(StyleColor.TabCaptionHotBorder);
                                }
                                else
                                {
                                    style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.AppButton);
                                }
                            }
                        }
                        return true;
                    }
                case "AppButtonText":
                    {
                        if (!base.IsEnabled)
                        {
                            style.ForeColor = colorSet[StyleColor.AppButtonDisabledText];
                        }
                        else
                        {
                            if (base.IsDroppedDown)
                            {
                                style.ForeColor = colorSet[StyleColor.AppButtonPressedText];
                            }
                            else
                            {
                                if (base.IsHot)
                                {
                                    style.ForeColor = colorSet[StyleColor.AppButtonHotText];
                                }
                                else
                                {
                                    style.ForeColor = colorSet[StyleColor.AppButtonText];
                                }
                            }
                        }
                        return true;
                    }
                // The image style always takes the normal app-button text color, whatever the
                // button's state.
                case "AppButtonImage":
                    {
                        style.ForeColor = colorSet[StyleColor.AppButtonText];
                        return true;
                    }
            }
            return false;
        }
        /// <summary>
        /// Resets the icon to 16 logical pixels converted to device units, then re-evaluates
        /// whether the icon is shown.
        /// </summary>
        internal override void OnSizingChanged()
        {
            int size = base.RibbonItem.LogicalToDeviceUnits(16);
            this.iconElement.ResizeIcon(new System.Drawing.Size(size, size));
            this.UpdateIconVisibility();
        }
        internal virtual void OnStyleApplied()
        {
        }
        /// <summary>
        /// Same steps as OnSizingChanged, but with a 32 logical pixel icon.
        /// </summary>
        internal virtual void UpdateLargeImageSize()
        {
            int size = base.RibbonItem.LogicalToDeviceUnits(32);
            this.iconElement.ResizeIcon(new System.Drawing.Size(size, size));
            this.UpdateIconVisibility();
        }
        /// <summary>
        /// Starts the icon with a transparent fore color and takes the palette color only when
        /// ribbonStyle is given and that color's alpha is non-zero. An icon set is installed for
        /// the Normal state, and visibility is re-checked, only when GetIconSet returns one. Image
        /// scaling follows p_p.
        /// </summary>
        protected void ApplyImageStyle(RibbonStyle ribbonStyle, StyleImagePalette palette = StyleImagePalette.RibbonItem)
        {
            System.Drawing.Color color = System.Drawing.Color.Transparent;
            this.iconElement.Style.ForeColor = color;
            if (ribbonStyle != null)
            {
                color = ribbonStyle.m_b(palette);
            }
            if (color.A != 0)
            {
                this.iconElement.Style.ForeColor = color;
            }
            this.iconElement.ShowAsMonochrome = ShowAsMonochrome.Auto;
            C1.Framework.IconSet iconSet = this.GetIconSet();
            if (iconSet != null)
            {
                this.iconElement.SetIconSet(IconVisualState.Normal, iconSet);
                this.UpdateIconVisibility();
            }
            this.iconElement.AllowImageScaling = this.p_p;
        }
        /// <summary>
        /// Measures the text in both the normal and the hot text font and keeps the wider result,
        /// so the element fits either state. For example, widths of 40 and 44 keep 44 and the hot
        /// style, whose Inflate then grows the size before it becomes the element width. Nothing
        /// happens while the item has no ribbon control, and that control is cast to C1Ribbon to
        /// reach the style set.
        /// </summary>
        private void UpdateTextWidth()
        {
            if (base.RibbonItem.RibbonControl != null)
            {
                XStyleSet styleSet = ((C1.Win.Ribbon.C1Ribbon)base.RibbonItem.RibbonControl).RibbonRoot.p_e;
                C1.Framework.Style style = styleSet[XAppMenuStyles.AppButtonText];
                System.Drawing.Size size = TextRenderer.MeasureText(this.Text, style.Font);
                C1.Framework.Style style2 = styleSet[XAppMenuStyles.AppButtonHotText];
                System.Drawing.Size size2 = TextRenderer.MeasureText(this.Text, style2.Font);
                if (size2.Width > size.Width)
                {
                    style = style2;
                    size = size2;
                }
                size = style.Inflate(size);
                this.textElement.Width = size.Width;
            }
        }
        /// <summary>
        /// Applies the image style first. The height comes from DropDownImageHeight when the tab
        /// header row is hidden, otherwise from TabPanelHeight, scaled to device units. The text,
        /// image and container styles follow, the image element is hidden, and the text width is
        /// re-measured.
        /// </summary>
        internal override void ApplyStyle2(XStyleSet styleSet)
        {
            RibbonStyle style = styleSet.p_b;
            C1.Win.Ribbon.C1Ribbon c1Ribbon = (C1.Win.Ribbon.C1Ribbon)base.RibbonItem.RibbonControl;
            this.ApplyImageStyle(style, StyleImagePalette.RibbonItem);
            this.Height = base.RibbonItem.LogicalToDeviceUnits(style.ConstSet[c1Ribbon.HideTabHeaderRow ? StyleConst.DropDownImageHeight : StyleConst.TabPanelHeight]);
            base.Style = styleSet[XCommonStyles.SpreadContents];
            this.iconElement.Style = styleSet[C1.Win.Ribbon.XAppMenuStyles.AppButtonImage];
            this.textElement.Height = -1;
            this.textElement.Style = styleSet[C1.Win.Ribbon.XAppMenuStyles.AppButtonText];
            this.UpdateTextWidth();
            this.imageElement.Visible = false;
            base.p_e.Style = styleSet[C1.Win.Ribbon.XAppMenuStyles.AppButton];
            base.p_e.Height = -1;
            base.p_e.Width = -1;
            // Only while the dropdown is open are p_g's back color and the pane's styles
            // refreshed.
            if (base.IsDroppedDown)
            {
                base.p_g.BackColor = RibbonTextHelper.m_h(style.ColorSet[StyleColor.DropDownBackground]);
                this.dropDownPane?.p_e?.m_ay(styleSet);
            }
            // Ends by resetting the icon to 16 logical pixels and updating its visibility.
            this.OnSizingChanged();
        }
        /// <summary>
        /// The == binds tighter than ^, so this is a bool XOR. The ribbon control is updated when
        /// the element's current Hot flag differs from whether the bit with value 2 is set in
        /// flags.
        /// </summary>
        protected override void OnStateChanged(ElementFlags flags)
        {
            base.OnStateChanged(flags);
            if (base.RibbonItem != null && base.GetFlags(ElementFlags.Hot) ^ ((int)flags & 2) == 2)
            {
                C1.Win.Ribbon.IRibbonControl ribbonControl = base.RibbonItem.RibbonControl;
                if (ribbonControl != null)
                {
                    ribbonControl.Update(true, true);
                }
            }
        }
        internal virtual void RefreshBackstage()
        {
            C1.Win.Ribbon.C1BackstageView c1BackstageView = base.RibbonItem as C1.Win.Ribbon.C1BackstageView;
            if (c1BackstageView != null)
            {
                c1BackstageView.m_d();
            }
        }
        /// <summary>
        /// Acts only while dropped down, and skips the call when p_g is null.
        /// </summary>
        internal void RefreshPressedState()
        {
            if (base.IsDroppedDown)
            {
                base.p_g?.m_g();
            }
        }
    }
}
