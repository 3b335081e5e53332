using System.Drawing;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.Input.Pickers.Styles;

/// <summary>
/// <see cref="LabeledSwatch{T0}"/> element for Tab label.
/// </summary>
internal class SwatchButton : LabeledSwatch<PickerButtonStyle>
{
    /// <summary>Initializes an instance of the <see cref="SwatchButton"/> class.</summary>
    /// <param name="color"><see cref="Color"/> instance contains label color.</param>
    public SwatchButton(Color color)
        : base(color)
    {
    }

    /// <summary>Applies <see cref="PickerButtonStyle"/> style data to the <see cref="SwatchButton"/> instance.</summary>
    /// <param name="style"><see cref="PickerButtonStyle"/> instance with style data to apply.</param>
    /// <param name="dpi">DPI.</param>
    protected override void ApplyStyle(PickerButtonStyle style, int dpi)
    {
        // The base style is applied first; the inner swatch then takes the same button style so
        // its border matches the tab button.
        base.ApplyStyle(style, dpi);
        this.Swatch.ApplyStyle(style, dpi);
    }

    /// <summary>Gets style for the container.</summary>
    /// <param name="style"><see cref="C1.Win.Themes.BaseStyle"/> instance containing style data.</param>
    /// <returns><see cref="PickerButtonStyle"/> instance containing style data for the label.</returns>
    protected override PickerButtonStyle GetButtonStyle(C1.Win.Themes.BaseStyle style)
    {
        // Uses the drop-down button style when the theme is a color picker style, otherwise the
        // base's choice.
        return (style as ColorPickerStyles)?.DropDown.Button ?? base.GetButtonStyle(style);
    }
}
