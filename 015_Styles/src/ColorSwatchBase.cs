/*
 * Serves as the base for swatch panels whose items are color buttons. The current color is read
 * from the current item, and setting it selects the first item with the same ARGB value. Each
 * added swatch is made focusable, and it is wired to a shared click handler for as long as it is
 * attached.
 */
using System.Drawing;
using System.Linq;
using C1.Framework;
using C1.Win.Themes;

internal abstract class ColorSwatchBase<TItem, TStyle> : PickerPanelBase<TItem, TStyle>, IColorHolder, IColorPicker
  where TItem : ButtonElement, IColorButton, IColorHolder
  where TStyle : BaseC1FrameworkStyle
{
  protected abstract TItem CreateSwatch(Color color);
  public Color Color
  {
    get
    {
      return ((IColorHolder)CurrentItem)?.Color ?? Color.Empty;
    }
    set
    {
      // Colors are compared by ARGB value, so a named color and an unnamed color with the same
      // components count as equal and the setter returns early.
      if ((Color.ToArgb()) == value.ToArgb())
      {
        return;
      }
      TItem tValue = m_items.FirstOrDefault(color => ((IColorHolder)color).Color.ToArgb() == value.ToArgb());
      SelectColor(tValue, false, false);
    }
  }

  public void AddColor(Color color)
  {
    TItem element = CreateSwatch(color);
    element.Focusable = true;
    AddItem(element);
  }

  protected override void AttachItem(TItem color)
  {
    color.Click += Color_Click;
  }

  protected override void DetachItem(TItem color)
  {
    color.Click -= Color_Click;
  }
  protected ColorSwatchBase()
  {
  }
}
