using System.Collections.Generic;
using System.Drawing;
using C1.Framework;
using C1.Win.Input.Pickers.Styles;
using C1.Win.Util;

/// <summary>
/// Element showing a text label together with a color swatch.
/// </summary>
internal class LabeledSwatchRow : PickerElementBase<PickerButtonStyle>, IColorHolder, C1.Win.Accessibility.ISupportUiaContainer
{
    private static Size SwatchSpacing = new Size(2, 2);
    private ColorSwatch swatch;
    private int insertIndex;

    /// <summary>Initializes an instance of the <see cref="LabeledSwatchRow"/> class.</summary>
    /// <param name="text">Color name.</param>
    /// <param name="index">Element position in the child elements.</param>
    public LabeledSwatchRow(string text, int index)
        : base(false, new TextLabel(text, Alignment.Center)) // text
    {
        // The label and swatch stack vertically, forming a tab header.
        this.Orientation = System.Windows.Forms.Orientation.Vertical;
        this.InsertIndex = index;
        // The swatch starts transparent until a color is set.
        this.Children.Insert(index, this.swatch = new ColorSwatch(Color.Transparent)); // color element
    }

    /// <summary>Gets position of the swatch among the child elements.</summary>
    protected int InsertIndex
    {
        get => this.insertIndex;
        private set => this.insertIndex = value;
    }

    /// <summary>Gets/sets color.</summary>
    public Color SwatchColor
    {
        get => this.swatch.SwatchColor;
        set => this.swatch.SwatchColor = value;
    }

    /// <summary>Sets color tab bounds.</summary>
    /// <param name="g"><see cref="Graphics"/> object to use for calculations.</param>
    /// <param name="e"><see cref="ColorSwatch"/> instance to lay out.</param>
    protected virtual void LayoutSwatch(Graphics g, ColorSwatch e)
    {
        // The swatch takes the full width and whatever height the label leaves.
        e.Height = this.Height - base.GetTextElement().Height;
        e.Width = this.Width;
        if (e.IsDirty)
        {
            e.Layout(g);
        }
    }

    /// <summary>Sets tab color element width equal to the width of the tab and sets its height to the space left by the text.</summary>
    /// <param name="g"><see cref="Graphics"/> instance with information for calculations.</param>
    protected override void LayoutChildren(Graphics g)
    {
        base.LayoutChildren(g);

        this.LayoutSwatch(g, this.swatch);
    }

    /// <summary>
    /// Applies color data.
    /// </summary>
    /// <param name="style">The style.</param>
    /// <param name="dpi">The dpi.</param>
    public override void ApplyStyle(C1.Win.Themes.BaseStyle style, int dpi)
    {
        this.Style.ChildSpacing = LabeledSwatchRow.SwatchSpacing;
        // The element and its swatch share the same DPI-scaled tab width.
        this.Width = this.swatch.Width = DpiHelper.ScaleToDPI(Defaults.TabWidth, dpi);
        this.swatch.ApplyStyle(style, dpi);

        var borderStyle = this.swatch.Style.Border;
        // The border on the side facing the label is removed: top when the swatch is first, bottom
        // otherwise.
        if (this.InsertIndex == 0)
        {
            borderStyle.Top = 0;
        }
        else
        {
            borderStyle.Bottom = 0;
        }

        // The border is assigned back so the changed copy takes effect on the style.
        this.swatch.Style.Border = borderStyle;
    }

    /// <summary>Creates a new <see cref="Style"/> instance.</summary>
    /// <returns>A new <see cref="Style"/> instance.</returns>
    protected override Style CloneTextStyle()
    {
        return this.GetTextElement().Style.Clone();
    }

    IEnumerable<C1.Win.Accessibility.UiaItem> C1.Win.Accessibility.ISupportUiaContainer.GetInnerItems(C1.Win.Accessibility.UiaItem parent)
    {
        List<C1.Win.Accessibility.UiaItem> res = new List<C1.Win.Accessibility.UiaItem>();

        foreach (Element child in this.Children)
        {
            // Labels are exposed to UI Automation as text and all other children, the swatch, as
            // images.
            if (child is TextLabel)
            {
                res.Add(new C1.Win.Accessibility.Items.UiaText((C1.Win.Accessibility.ISupportUia)child, parent, null, null, null, null, null));
            }
            else
            {
                res.Add(new C1.Win.Accessibility.Items.UiaImage((C1.Win.Accessibility.ISupportUia)child, null, null, parent, null, null, null, null, null));
            }
        }

        return res;
    }
}
