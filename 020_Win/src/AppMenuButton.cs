/*
 * Builds the ribbon's application-menu button: Initialize puts a hidden icon, text and arrow
 * inside MainButton, and later calls switch each one on or off. ApplyStyle2 sets the height from
 * style constants, assigns styles, sizes the text through FitSize and ends with OnSizingChanged,
 * which sets the icon to the small size. CreateDropDownPane creates the drop-down pane and stores
 * it in _pane, and PrepareItems and DropDownPane read it from there, so they rely on that call
 * having run. UpdateStyle picks brushes and text colors by state, checking disabled first, then
 * dropped down, then hot. Layout changes are passed on to an owning RibbonApplicationMenu.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Collections;

#region AppMenuButton
internal class AppMenuButton : XRibbonDropDownBase
{
    #region Members
    /// <summary>
    /// Set only by CreateDropDownPane and null until then.
    /// </summary>
    private AppMenuPane2 _pane;
    /// <summary>
    /// Drawn only when a non-default image is set; see UpdateIconVisibility.
    /// </summary>
    private IconElementWithStates _img;
    private RibbonTextElement _text;
    private ImageElement _arrow;
    /// <summary>
    /// Setting a different value closes the drop-down before storing it.
    /// </summary>
    private AppMenuAppearance _appearance;
    #endregion

    #region Constructor/Initialize
    internal AppMenuButton(IRibbonItem ribbonItem)
        : base(ribbonItem)
    {
    }

    /// <summary>
    /// Icon, text and arrow are added to MainButton in that order, all hidden, and MainButton is
    /// then added to this element.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();
        _img = new IconElementWithStates(RibbonItem);
        _img.Visible = false;
        MainButton.Children.Add(_img);

        _text = new RibbonTextElement(null);
        MainButton.Children.Add(_text);
        _text.Visible = false;
        _arrow = new ImageElement();
        MainButton.Children.Add(_arrow);
        _arrow.Visible = false;
        Children.Add(MainButton);
    }

    internal override void Dispose()
    {
        base.Dispose();
    }
    #endregion

    #region Properties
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
    #endregion

    #region Methods
    /// <summary>
    /// x centers innerSize horizontally in bounds; y sits at three quarters of the height plus one,
    /// or at two thirds minus one scaled unit inside a top or bottom toolbar. Example: bounds (10,
    /// 0, 40, 24) with inner width 20 gives x = (40 - 20) / 2 + 10 = 20 and y = 24 * 3 / 4 + 0 + 1
    /// = 19.
    /// </summary>
    internal override Point GetAnchorPoint(Size innerSize, Rectangle bounds)
    {
        int x = (bounds.Width - innerSize.Width) / 2 + bounds.X;
        int y;
        RibbonHost host = OwnerRibbon;
        if (host == null || !host.IsInTopOrBottomToolBar)
        {
            y = bounds.Height * 3 / 4 + bounds.Y + 1;
        }
        else
        {
            y = bounds.Height * 2 / 3 + bounds.Y - ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
        }
        return new Point(x, y);
    }

    /// <summary>
    /// Appends the pane's main items, then each visible and hit-testable right-pane container
    /// followed by its buttons, then the extra items; _pane must already exist.
    /// </summary>
    internal override void PrepareItems(List<RibbonItemInfo> items)
    {
        RibbonUtil.ListAddThese(items, _pane.GetItemList(ItemListType.Items));
        foreach (Element item in _pane.GetItemList(ItemListType.RightPaneItems))
        {
            ListItemContainer xitem = item as ListItemContainer;
            if (xitem != null && xitem.Visible && xitem.HitTestable)
            {
                items.Add((RibbonItemInfo)xitem);
                xitem.CollectButtons(items);
            }
        }
        RibbonUtil.ListAddThese(items, _pane.GetItemList(ItemListType.ExtraItems));
    }

    internal AppMenuPane2 DropDownPane
    {
        get
        {
            return _pane;
        }
    }
    
    /// <summary>
    /// Text is shown only if it is non-empty, while the arrow is always made visible; the icon is
    /// then resized.
    /// </summary>
    internal void UpdateElementVisibility()
    {
        _text.Visible = _text.Text.Length > 0;
        _arrow.Visible = true;
        OnSizingChanged();
    }

    internal bool HasCustomImage
    {
        get { return !_img.IsDefaultImage; }
    }

    #region Image drawing
    protected void UpdateIconVisibility()
    {
        _img.Visible = HasCustomImage;
    }
#endregion

    internal string Text
    {
        get
        {
            return _text.Text;
        }
        set
        {
            // Null becomes an empty string, so the comparison and the Length check always have a
            // string.
            if (value == null) value = string.Empty;
            if (Text != value)
            {
                _text.Text = value;
                _text.Visible = (value.Length > 0);
                // The width is measured again only when the text actually changes.
                FitSize();
            }
        }
    }

    internal void CheckDoubleClick()
    {
        // Ticks are 100 ns units, 10000 per millisecond, so a 500 ms double-click time gives a
        // window of 5,000,000 ticks after DropDownTick.
        if ((DateTime.UtcNow.Ticks - DropDownTick) < 10000L * SystemInformation.DoubleClickTime) // Double click
        {
            OnLayoutChanged();
        }
    }

    internal AppMenuAppearance Appearance
    {
        get
        {
            return _appearance;
        }
        set
        {
            if (_appearance != value)
            {
                this.IsDroppedDown = false;
                _appearance = value;
            }
        }
    }

    internal override Image GetImage2()
    {
        return _img.RenderContentToImage();
    }

    internal override string GetCaptionText()
    {
        return Text;
    }

    internal override XRibbonDropDownPane CreateDropDownPane()
    {
        _pane = new AppMenuPane2(this);
        return _pane;
    }

    internal override DropDownPopupBase CreateAccessibility()
    {
        return new DropDownNavigator(this);
    }

    internal override void OnLayoutChanged()
    {
        base.OnLayoutChanged();
        NotifyApplicationMenu();
    }

    /// <summary>
    /// Resizes the icon to 16 logical units scaled to the device and then shows it only if it has a
    /// custom image.
    /// </summary>
    internal override void OnSizingChanged()
    {
        int size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);
        _img.ResizeIcon(new Size(size, size));
        UpdateIconVisibility();
    }

    internal virtual void OnSmallSizeApplied()
    {
    }

    /// <summary>
    /// Same steps as OnSizingChanged, but with the 32-unit large icon size.
    /// </summary>
    internal virtual void ApplyLargeIconSize()
    {
        int size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(32);
        _img.ResizeIcon(new Size(size, size));
        UpdateIconVisibility();
    }

    /// <summary>
    /// Returns true for the three style names it handles and false for any other name. Each case
    /// uses the same order: disabled first, then dropped down, then hot, then normal.
    /// </summary>
    protected override bool UpdateStyle(DynamicStyle ds, Element element)
    {
        XStyleSet xds = (XStyleSet)ds.Owner;
        RibbonStyle style = xds.RibbonStyle;
        StyleColorSet colors = style.ColorSet;
        switch (ds.Name)
        {
            case "AppButton":
                if (!IsEnabled)
                {
                    ds.BackBrushProvider = style.BrushSet.GetBrushProvider(StyleBrush.AppButtonDisabled);
                    // don't update other state
                }
                else if (IsDroppedDown)
                {
                    ds.BackBrushProvider = style.BrushSet.GetBrushProvider(StyleBrush.AppButtonPressed);
                }
                else if (IsHot)
                {
                    ds.BackBrushProvider = style.BrushSet.GetBrushProvider(StyleBrush.AppButtonHot);
                    // Only the bottom edge gets a border, as thick as the scaled tab line height.
                    ds.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(0, 0, 0, style.ConstSet[StyleConst.TabLineHeight]);
                    ds.BorderBrush = colors.GetBrush(StyleColor.TabCaptionHotBorder);
                }
                else
                {
                    ds.BackBrushProvider = style.BrushSet.GetBrushProvider(StyleBrush.AppButton);
                }
                break;
            case "AppButtonText":
                if (!IsEnabled)
                {
                    ds.ForeColor = colors[StyleColor.AppButtonDisabledText];
                    // don't update other state
                }
                else if (IsDroppedDown)
                {
                    ds.ForeColor = colors[StyleColor.AppButtonPressedText];
                }
                else if (IsHot)
                {
                    ds.ForeColor = colors[StyleColor.AppButtonHotText];
                }
                else
                {
                    ds.ForeColor = colors[StyleColor.AppButtonText];
                }
                // The font depends only on the hot state, even when disabled or dropped down;
                // FitSize measures both fonts to cover this.
                element.Style.Font = xds[IsHot ? XAppMenuStyles.AppButtonHotText : XAppMenuStyles.AppButtonText].Font;
                break;
            case "AppButtonImage":
                ds.ForeColor = colors[StyleColor.AppButtonText];
                break;
            default:
                return false;
        }
        return true;
    }

    #region Update AppearacneStyle
    /// <summary>
    /// ForeColor is reset to transparent first, and the palette color is applied only when its
    /// alpha is non-zero. The icon set is applied only when GetIconSet returns one.
    /// </summary>
    protected void ApplyIconStyle(RibbonStyle style, StyleImagePalette paletteType = StyleImagePalette.RibbonItem)
    {
        Color color = Color.Transparent;
        _img.Style.ForeColor = color;
        if (style != null)
        {
            color = style.GetImagePalette(paletteType);
        }
        if (color.A != 0) // if no default color then keep the existing color
        {
            _img.Style.ForeColor = color;
        }
        
        _img.ShowAsMonochrome = ShowAsMonochrome.ShowIfNoIcons;
        var icons = GetIconSet();
        if (icons != null)
        {
            _img.SetIconSet(IconVisualState.Normal, icons);
            UpdateIconVisibility();
        }
        _img.AllowImageScaling = AllowImageScaling;
    }

    /// <summary>
    /// Measures the text in both the normal and the hot font and keeps the wider result with its
    /// style. Example: normal 50 px and hot 54 px uses the hot style's 54 px. That size is inflated
    /// by the chosen style and set as the text width, so the width does not change between the two
    /// fonts.
    /// </summary>
    private void FitSize()
    {
        C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
        if (ribbon == null && IsInDesignMode())
            return;
        XStyleSet xds = ribbon.RibbonRoot.CurrentAppearance;
        Style sty = xds[XAppMenuStyles.AppButtonText];
        Size textSize = TextRenderer.MeasureText(Text, sty.Font);
        Style stye = xds[XAppMenuStyles.AppButtonHotText];
        Size hotSize = TextRenderer.MeasureText(Text, stye.Font);

        if (hotSize.Width > textSize.Width)
        {
            sty = stye;
            textSize = hotSize;
        }
        textSize = sty.Inflate(textSize);

        _text.Width = textSize.Width;
    }

    /// <summary>
    /// Order matters: the icon style comes first, then the height from the tab header constant (its
    /// invisible variant when the header row is hidden), then the styles and text width.
    /// OnSizingChanged runs last and leaves the icon at the small size.
    /// </summary>
    internal override void ApplyStyle2(XStyleSet ss)
    {
        RibbonStyle rbs = ss.RibbonStyle;
        ApplyIconStyle(rbs, StyleImagePalette.RibbonItem);

        //Update Height/Width
        C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
        this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rbs.ConstSet[
            ribbon.HideTabHeaderRow ? StyleConst.TabHeaderHeightInvisible : StyleConst.TabHeaderHeight]);

        // set style
        this.Style = ss[XCommonStyles.SpreadContents];
        _img.Style = ss[XAppMenuStyles.AppButtonImage];

        _text.Height = -1;
        // Cloned so that the font changes UpdateStyle makes on this element's style do not change
        // the shared style set.
        _text.Style = ss[XAppMenuStyles.AppButtonText].Clone();
        FitSize();

        _arrow.Visible = false;
        
        // button image style
        MainButton.Style = ss[XAppMenuStyles.AppButton];
        MainButton.Height = -1;
        MainButton.Width = -1;
        if (IsDroppedDown)
        {
            ((Control)ButtonOffsetX).BackColor = RibbonTextHelper.ToColor(rbs.ColorSet[StyleColor.DropDownBackground]);
        }

        OnSizingChanged();
    }
    #endregion

    /// <summary>
    /// A full relayout is requested only when the Visible flag actually changed.
    /// </summary>
    protected override void OnStateChanged(Element.ElementFlags oldFlags)
    {
        base.OnStateChanged(oldFlags);
        if (RibbonItem != null && (GetFlags(Element.ElementFlags.Visible) != ((oldFlags & Element.ElementFlags.Visible) != 0)))
        {
            IRibbonControl control = RibbonItem.RibbonControl;
            if (control != null)
            {
                control.Update(true, true); // relayout
            }
        }
    }

    /// <summary>
    /// Does nothing unless the ribbon item is a RibbonApplicationMenu.
    /// </summary>
    internal virtual void NotifyApplicationMenu()
    {
        RibbonApplicationMenu xram = RibbonItem as RibbonApplicationMenu;
        if (xram != null)
        {
            xram.CheckCloseBlock();
        }
    }
    #endregion
}
#endregion
