namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Represents possible value of current tool.
    /// </summary>
    public enum FogChartToolCode
    {
        /// <summary>
        /// None is -1 so it stays out of the 0-based tool range.
        /// </summary>
        None = -1, // Noting happened
        EditMode = 0,
        Select = 1,
        Pan = 2,
        ZoomIn = 3,
        ZoomOut = 4,
        Add = 5,
        Modify = 6,
        Delete = 7,
    }
}
