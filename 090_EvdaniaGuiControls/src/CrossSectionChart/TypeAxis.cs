namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Fog has 2 axes only. There were some ideas on introducing z axis.
    /// They unsuccessful. But one can mention TypeAxis enumeration in numerous
    /// comparisons concerning which axis visual element is positioned at.
    /// There Z could be taken into account.
    /// </summary>
    internal enum TypeAxis
    {
        /// <summary>
        /// Horizontal and Vertical are the only axes. Comparisons on axis placement that treat a
        /// value as "not Horizontal" therefore mean Vertical.
        /// </summary>
        Horizontal,
        Vertical
    }
}
