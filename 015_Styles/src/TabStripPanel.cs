using System.Drawing;
using System.Linq;
using C1.Framework;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.Input.Pickers.Styles;
using C1.Win.Util;

/// <summary>
/// Panel element container for drop-down tabs.
/// </summary>
internal class TabStripPanel : PickerPanelBase<ColorTabItem, PickerButtonStyle>
{
    /// <summary>Initializes an instance of the <see cref="TabStripPanel"/> class.</summary>
    public TabStripPanel()
    {
        // A row panel lays the tab headers out side by side.
        base.ContentElement = new RowPanel { Style = new Style() };
    }

    /// <summary>
    /// Applies ColorPicker style to the element.
    /// </summary>
    /// <param name="style">The style.</param>
    /// <param name="dpi">The DPI.</param>
    public override void ApplyStyle(C1.Win.Themes.BaseStyle style, int dpi)
    {
        if (style is ColorPickerStyles)
        {
            // Padding is set only for color picker styles, before DPI scaling, so other themes
            // keep their own padding.
            base.ContentElement.Style.Padding = 2;
            DpiHelper.ScaleToDPI(base.ContentElement.Style, dpi);
        }

        base.ApplyStyle(style, dpi);
    }

    /// <summary>Gets style for the container.</summary>
    /// <param name="style"><see cref="C1.Win.Themes.BaseStyle"/> instance containing style data.</param>
    /// <returns><see cref="PickerButtonStyle"/> instance containing style data for the container.</returns>
    protected override PickerButtonStyle GetTabStyle(C1.Win.Themes.BaseStyle style)
    {
        return (style as ColorPickerStyles)?.DropDown.Tab ?? base.GetTabStyle(style);
    }

    /// <summary>Renders <see cref="TabStripPanel"/> instance using passed graphics.</summary>
    /// <param name="g"><see cref="Graphics"/> for rendering <see cref="TabStripPanel"/> instance.</param>
    /// <param name="rect"><see cref="Rectangle"/> bounds where <see cref="TabStripPanel"/> will be rendered.</param>
    public override void Render(Graphics g, Rectangle rect)
    {
        base.Render(g, rect);

        // Without a selected tab no baseline is drawn.
        if (!(base.SelectedItem is null))
        {
            using (Pen pen = new Pen(base.SelectedItem.RenderStyle.BorderColor))
            {
                // The baseline sits on the last pixel row of the strip.
                int y = this.Bounds.Bottom - 1;
                Point from = new Point(0, y);
                // The line is drawn in two segments leaving a gap under the selected tab, so that
                // tab appears open toward the content below. The first runs from the left edge to
                // the selected tab's left side.
                Point to = new Point(this.Left + base.SelectedItem.Left, y);
                // The second runs from the selected tab's right side to the strip's right edge.
                var from2 = new Point(this.Left + base.SelectedItem.Bounds.Right, y);
                var to2 = new Point(this.Bounds.Right, y);

                g.DrawLine(pen, from, to);
                g.DrawLine(pen, from2, to2);
            }
        }
    }
}
