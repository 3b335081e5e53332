using System;
using System.Drawing;
using C1.Framework;
using C1.Win.Input.Pickers.Styles;
using C1.Win.Themes;
using C1.Win.Util;

/// <summary>
/// Base element with a text label and a color swatch, used for custom colors and tabs.
/// </summary>
/// <typeparam name="T0">Element's style type.</typeparam>
internal class LabeledSwatch<T0> : PickerElementBase<T0>, IColorHolder where T0 : BaseC1FrameworkStyle
{
    /// <summary>
    /// Gap between the swatch and the label, in unscaled pixels.
    /// </summary>
    private static Size SwatchSpacing = new Size(2, 2);

    /// <summary>Position of the swatch among the child elements.</summary>
    private int insertIndex;

    /// <summary>Child <see cref="ColorSwatch"/> element instance.</summary>
    private readonly ColorSwatch swatch;

    /// <summary>Initializes an instance of the <see cref="LabeledSwatch{T0}"/> class.</summary>
    /// <param name="color"><see cref="Color"/> instance containing color for the tab.</param>
    /// <param name="index">Position of <see cref="ColorSwatch"/> instance inside of <see cref="LabeledSwatch{T0}"/> element.</param>
    public LabeledSwatch(Color color, int index = 0)
        : base(true, new TextLabel(color.IsEmpty ? C1.Win.Input.Pickers.Localization.Strings.ColorPicker.EmptyColor : color.Name, Alignment.Left))
    {
        this.InsertIndex = index;
        // The swatch is inserted at the given child position, so index 0 puts it before the label.
        this.Children.Insert(index, this.swatch = new ColorSwatch(color));
    }

    /// <summary>Gets position of the swatch among the child elements.</summary>
    protected int InsertIndex
    {
        get => this.insertIndex;
        private set => this.insertIndex = value;
    }

    /// <summary>Gets or sets color for the tab.</summary>
    public Color SwatchColor
    {
        get => this.Swatch.SwatchColor;
        set => this.Swatch.SwatchColor = value;
    }

    /// <summary>Gets <see cref="ColorSwatch"/> child instance.</summary>
    public ColorSwatch Swatch
    {
        get => this.swatch;
    }

    /// <summary>
    /// Sets size for the item.
    /// </summary>
    /// <param name="g">The graphics.</param>
    /// <param name="e">The item.</param>
    protected virtual void LayoutSwatch(Graphics g, ColorSwatch e)
    {
        // The swatch is kept square with its side equal to the inner height after this element's
        // border and padding are removed.
        e.Size = SquareSizeHelper.FromSide(base.Style.Deflate(Size).Height);
        if (e.IsDirty)
        {
            e.Layout(g);
        }
    }

    /// <summary>Sets each child element size equal to container height.</summary>
    /// <param name="g"><see cref="Graphics"/> instance for calculations.</param>
    protected override void LayoutChildren(Graphics g)
    {
        // Children are laid out first so the element's size is known before the swatch is sized
        // from it.
        base.LayoutChildren(g);

        this.LayoutSwatch(g, this.Swatch);
    }

    /// <summary>Applies style data to the <see cref="LabeledSwatch{T0}"/> instance.</summary>
    /// <param name="style">T0 instance with style data.</param>
    /// <param name="dpi">DPI.</param>
    protected override void ApplyStyle(T0 style, int dpi)
    {
        base.ApplyStyle(style, dpi);

        // The same spacing is set on every state so hover or press does not move the swatch
        // relative to the label.
        this.Style.ChildSpacing = LabeledSwatch<T0>.SwatchSpacing;
        this.Style.Hot.ChildSpacing = LabeledSwatch<T0>.SwatchSpacing;
        this.Style.Pressed.ChildSpacing = LabeledSwatch<T0>.SwatchSpacing;
        this.Style.HotPressed.ChildSpacing = LabeledSwatch<T0>.SwatchSpacing;
        this.Style.Disabled.ChildSpacing = LabeledSwatch<T0>.SwatchSpacing;
    }

    /// <summary>Creates a new <see cref="Style"/> instance.</summary>
    /// <returns>A new <see cref="Style"/> instance.</returns>
    protected override Style CloneTextStyle()
    {
        return this.GetTextElement().Style.Clone();
    }

    /// <summary>Fires when mouse enter.</summary>
    /// <param name="e"><see cref="EventArgs"/> instance containing event data.</param>
    public override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        // Hot is cleared right after the base handles mouse enter, so these elements do not take
        // the hot look on hover.
        this.IsHot = false;
    }
}
