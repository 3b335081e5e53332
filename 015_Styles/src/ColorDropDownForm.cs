/*
 * Wraps a ColorDropDownPanel in a popup form: the hosted Control is cast to that panel once and
 * cached, picked colors pass straight through to it, and styling and sizing are pushed onto it.
 * GetContentSize depends on PlainBorders, which only ApplyStyle sets, so styling should be applied
 * before the form is measured.
 */
using System.Drawing;
using C1.Win.Input.Base;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.SuperTooltip;
using C1.Win.Themes;

internal class ColorDropDownForm : C1.Win.Input.DropDownForm, IColorHolder, IFontPickerHost
{
  private ColorDropDownPanel _widget;

  #region ctor
  public ColorDropDownForm(C1DropDownControlBase colorPicker): base(colorPicker)
  {
  }
  #endregion
  #region Properties
  public Color PickedColor
  {
    get { return Widget.Color; }
    set { Widget.Color = value; }
  }

  Color IColorHolder.Color
  {
    get { return PickedColor; }
    set { PickedColor = value; }
  }
  #endregion
  #region Private properties
  private ColorDropDownPanel Widget
  {
    get
    {
      if (_widget == null)
      {
        // The explicit cast throws InvalidCastException if the hosted Control is some other type.
        _widget = (ColorDropDownPanel)Control;
      }
      return _widget;
    }
  }
  #endregion
  #region Methods
  public override void ApplyStyle(BaseStyle style, int dpi)
  {
    Widget.ApplyStyle(style, dpi);
    base.ApplyStyle(style, dpi);
    // Any non-empty corner setting switches to plain borders: the panel then draws no border of
    // its own, and GetContentSize adds the wider 4-unit allowance.
    PlainBorders = !Corners.IsEmpty;
    ColorPickerStyles styles = (ColorPickerStyles)style;
    BorderColor = styles.DropDown.BorderColor;
    BackColor = styles.DropDown.BackColor;
    Widget.BorderColor = styles.DropDown.BorderColor;
    Widget.BorderStyle = PlainBorders ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;

    Widget.EffectiveTooltip.ForeColor = styles.DropDown.Item.Default.ForeColor;
    Widget.EffectiveTooltip.BackColor = styles.DropDown.Item.Default.BackColor;
    Widget.EffectiveTooltip.BorderColor = styles.DropDown.BorderColor;
    Widget.EffectiveTooltip.BackgroundGradient = BackgroundGradient.None;
  }
  protected override Size GetContentSize()
  {
    Size contentSize = Widget.GetPreferredSize();
    // Example: at 144 dpi LogicalToDeviceUnits(4) gives 6, so a 200x150 preferred size becomes
    // 206x156.
    int borderSize = PlainBorders ? LogicalToDeviceUnits(4) : LogicalToDeviceUnits(2);
    contentSize.Width += borderSize;
    contentSize.Height += borderSize;
    return contentSize;
  }
  #endregion
}
