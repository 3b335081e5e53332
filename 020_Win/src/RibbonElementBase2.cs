/*
 * Gives ribbon elements a hidden icon child that is sized by DPI, shown or hidden by where the
 * item sits, and fed palette color, monochrome mode and icon set from the item. Initialize creates
 * this icon element, and every other member reads it, so Initialize must run before them.
 */
using System.Drawing;
using C1.Framework;
using C1.Win.Ribbon;

internal abstract class RibbonElementBase2 : XRibbonElement
{
    internal RibbonElementBase2(IRibbonItem item)
      : base(item)
    {
      this.SetCollapsed(true, false);
    }

    protected override void Initialize()
    {
      base.Initialize();
      this.TextImageRelation2 = new IconElementWithStates(this.RibbonItem);
      // The icon starts hidden until UpdateIconElement decides, from the image and placement,
      // whether to show it.
      this.TextImageRelation2.Visible = false;
    }

    internal override void Dispose()
    {
      base.Dispose();
    }

    public override bool SupportsImageProperty()
    {
      return true;
    }

    internal override bool IsPartOfHitChain()
    {
      return true;
    }

    protected bool ContentElement
    {
      get
      {
        return !this.TextImageRelation2.IsDefaultImage;
      }
    }

    protected IconElementWithStates TextImageRelation2 { get; private set; }

    internal override Image GetImage2()
    {
      return this.TextImageRelation2.RenderContentToImage();
    }

    protected virtual void UpdateIconElement()
    {
      // Shown for a non-default image, or in a combo box or application menu; inside a menu or
      // split, only a non-default image keeps it visible.
      this.TextImageRelation2.Visible = this.ContentElement || this.IsInComboBox || this.IsInApplicationMenu;
      if (!this.IsInMenuOrSplit || this.ContentElement)
        return;
      this.TextImageRelation2.Visible = false;
    }

    internal override void OnSizingChanged()
    {
      // 16 logical units converted to device pixels by the item's DPI scaling.
      int units = ((ISupportDpi) this.RibbonItem).LogicalToDeviceUnits(16);
      this.TextImageRelation2.ResizeIcon(new Size(units, units));
      this.UpdateIconElement();
    }

    internal virtual void ApplyLargeIconSize()
    {
      int units = ((ISupportDpi) this.RibbonItem).LogicalToDeviceUnits(20);
      this.TextImageRelation2.ResizeIcon(new Size(units, units));
      this.UpdateIconElement();
    }

    protected virtual void UpdateImages(RibbonStyle style, StyleImagePalette palette = StyleImagePalette.RibbonItem)
    {
      if (this.IsHostedInQAT)
      {
        // Icons in the quick access toolbar get monochrome rendering disabled.
        this.TextImageRelation2.ShowAsMonochrome = ShowAsMonochrome.Disable;
      }
      else
      {
        Color color = Color.Transparent;
        // Reset to transparent first, so a null style or a palette color with zero alpha leaves no
        // earlier tint behind.
        this.TextImageRelation2.Style.ForeColor = color;
        if (style != null)
          color = style.GetPaletteColor(palette);
        if (color.A != (byte) 0)
          this.TextImageRelation2.Style.ForeColor = color;
        this.TextImageRelation2.ShowAsMonochrome = ShowAsMonochrome.ImageBoundsOnly;
      }
      C1.Framework.IconSet iconSet = this.GetIconSet();
      // A null icon set leaves the current icon and its visibility unchanged.
      if (iconSet != null)
      {
        this.TextImageRelation2.SetIconSet(IconVisualState.Normal, iconSet);
        this.UpdateIconElement();
      }
      this.TextImageRelation2.AllowImageScaling = this.ImageScalingEnabled;
    }
}
