namespace Evdania.Viewer.Core
{
    /// <summary>
    /// enum with the different types of elements for the tooltip
    /// </summary>
    public enum TooltipElementArt
    {
        /// <summary>
        /// node
        /// </summary>
        Knoten,

        /// <summary>
        /// edge
        /// </summary>
        Kante,

        /// <summary>
        /// single inflow
        /// </summary>
        Einzeleinleiter,

        /// <summary>
        /// outer catchment area
        /// </summary>
        Aussengebiet,

        /// <summary>
        /// rain gauge
        /// </summary>
        Regenschreiber,

        /// <summary>
        /// area
        /// </summary>
        Einzelflaeche,

        /// <summary>
        /// catchment area
        /// </summary>
        Einzugsflaeche,

        /// <summary>
        /// rainwater treatment
        /// </summary>
        Regenwasserbehandlung
    }
}
