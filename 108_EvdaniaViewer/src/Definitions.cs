/*
 * Declares a tool event delegate and the three table-copy modes.
 */
using System;
using System.Resources;

namespace Evdania.Viewer
{
    public delegate void ViewToolEvent(Northwoods.Go.IGoTool sender, EventArgs e);

    public enum MyCopyTableKind { All, AsSeen, SelectedCells };
}
