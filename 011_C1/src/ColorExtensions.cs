/*
 * Identity extensions that return the given Color unchanged.
 */
using System.Drawing;
using System.Drawing.Printing;

internal static class ColorExtensions
{
#region Color

    internal static Color AsColor(this Color a) { return a; }
    internal static Color ToDrawingColor(this Color a) { return a; }
#endregion
}
