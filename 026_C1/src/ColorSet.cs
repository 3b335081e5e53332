/*
 * ColorSet holds two colors and a BackgroundBrushProvider created in its constructor, and
 * ColorSetPair holds a primary and a secondary ColorSet, both created at construction, so none is
 * null unless a setter replaces it.
 */
using System.Drawing;
using C1.Framework;

internal class ColorSet
{
    private Color _firstColor;
    private Color _secondColor;

    public ColorSet()
    {
        BBProvider = new BackgroundBrushProvider();
    }

    public BackgroundBrushProvider BBProvider { get; set; }

    public Color FirstColor
    {
        get { return _firstColor; }
        set { _firstColor = value; }
    }

    public Color SecondColor
    {
        get { return _secondColor; }
        set { _secondColor = value; }
    }
}

internal class ColorSetPair
{
    private ColorSet _primarySet;
    private ColorSet _secondarySet;

    public ColorSetPair()
    {
        PrimarySet = new ColorSet();
        SecondarySet = new ColorSet();
    }

    public ColorSet PrimarySet
    {
        get { return _primarySet; }
        set { _primarySet = value; }
    }

    public ColorSet SecondarySet
    {
        get { return _secondarySet; }
        set { _secondarySet = value; }
    }
}
