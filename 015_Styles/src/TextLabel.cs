using C1.Framework;

/// <summary>
/// <see cref="TextElement"/> element for the items.
/// </summary>
internal class TextLabel : TextElement
{
    /// <summary>Initializes an instance of the <see cref="TextLabel" /> class.</summary>
    /// <param name="value">The item's text</param>
    /// <param name="alignment"><see cref="Alignment">Alignment</see> value for the element.</param>
    public TextLabel(string value, Alignment alignment = Alignment.Left)
        : base(value)
    {
        // Text stays on one line and is vertically centred; alignment only affects the horizontal
        // placement.
        base.Style = new Style
        {
            WordWrap = false,
            FontPadding = true,
            HorizontalAlignment = alignment,
            VerticalAlignment = Alignment.Center,
        };
    }
}
