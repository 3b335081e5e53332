/*
 * A drop-down editor view that shows the picker's color in its icon panel. With no icon set it
 * shows a bordered color swatch, and with an icon it tints that icon element. After layout it
 * resizes the swatch to a square.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using C1.Framework;
using C1.Win.Input;
using C1.Win.Input.Base.Views;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.Input.Pickers.Styles;

internal class ColorPickerDropDownView : DropDownEditorViewBase, IFontEditorView
{
    public ColorPickerDropDownView() : base(new ButtonsSettings(false, true, true, false))
    {
    }

    /// <summary>
    /// First child cast to a GridPanel, or null when there are no children or the first child is
    /// some other element.
    /// </summary>
    private GridPanel ColorPanel => HasChildren ? Children[0] as GridPanel : null; 
    private Element Color => IconPanel.HasChildren ? IconPanel.Children[0] : null;

    /// <summary>
    /// With no Icon, a swatch is added only once, but its color, one-pixel border, padding-based
    /// margins and DPI scaling are refreshed on every call, and column 1 of the grid panel is made
    /// visible. With an Icon set, only an IconElement in the icon panel is recolored.
    /// </summary>
    public void SetIconColor(Color actualColor, ColorPickerStyles style)
    {
        
        if (Icon == null)
        {
            if (!IconPanel.HasChildren)
            {
                IconPanel.Children.Add(new ColorSwatch(actualColor, false));
            }

            if (Color is ColorSwatch colorElement)
            {
                var padding = style.Padding;
                colorElement.SwatchColor = actualColor;
                colorElement.Style.Border = 1;
                colorElement.Style.BorderColor = style.Default.ForeColor;
                colorElement.Style.Margins = new Thickness(padding.Top, padding.Top, padding.Bottom, padding.Bottom);
                ScaleToDeviceDPI(colorElement.Style);

                if (ColorPanel != null && ColorPanel.HasChildren)
                {                                            
                    ColorPanel.Columns[1].Visible = true;
                }                    
            }
            
            return;
        }

        if (Color is IconElement iconElement)
        {                
            iconElement.Color = actualColor;
        }
    }

    public override void Layout(Graphics g)
    {
        if (IsDirty)
        {
            base.Layout(g);

            if (Icon == null)
            {
                if (Color is ColorSwatch colorElement)
                {
                    // The swatch becomes a square as tall as the content area, so content 20 px
                    // tall gives a 20x20 swatch. Changing the size can mark the view dirty again,
                    // so layout is repeated.
                    var height = ContentBounds.Height;
                    colorElement.Size = new Size(height, height);
                    if (IsDirty)
                    {
                        base.Layout(g);
                    }
                }                    
            }
        }   
    }

    protected override IInputEditorElement GetEditorElement()
    {
        return new ColorEditorElement(this);
    }
}
