namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    /// <summary>
    /// Describes available settings for drag interval area that is
    /// used for zooming, dragging and zooming overall operations.
    /// </summary>
    public enum DragAreaType
    {
        /// <summary> No limitation of drag interval area in 2D space </summary>
        All,

        /// <summary> The operation is limited to the x axis </summary>
        OnlyX,

        /// <summary> The operation is limited to the y axis </summary>
        OnlyY,
    }
}
