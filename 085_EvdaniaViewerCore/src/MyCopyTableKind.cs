namespace Evdania.Viewer.Core
{
    /// <summary>
    /// enum to specify the kind of table copy to clipboard
    /// </summary>
    public enum MyCopyTableKind
    {
        /// <summary>
        /// all rows and columns
        /// </summary>
        All,
        /// <summary>
        /// all rows and columns as displayed
        /// </summary>
        AsSeen,
        /// <summary>
        /// only selected cells
        /// </summary>
        SelectedCells
    }
}
