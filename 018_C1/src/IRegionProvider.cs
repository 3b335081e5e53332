/*
 * Supplies an area both as a Region object and as an array of rectangles.
 */
using System.Drawing;

internal interface IRegionProvider
{
    Region GetDisposableRegion();

    Rectangle[] GetRectangles();
}
