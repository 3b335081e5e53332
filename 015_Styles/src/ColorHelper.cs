/*
 * Color extension tests where transparent means zero alpha on a non-empty color, and the second
 * test also accepts empty.
 */
using System.Drawing;

internal static class ColorHelper
{
    public static bool IsTransparent(this Color color)
    {
        return (color.A == 0) && (!color.IsEmpty);
    }

    public static bool IsEmptyOrTransparent(this Color color)
    {
        return color.IsEmpty || IsTransparent(color);
    }
}
