using Evdania.Extran.Data.DataObjects;

namespace Evdania.Laengsschnitt
{
    /// <summary>
    /// What colors should be used for what?
    /// </summary>
    internal enum EColorPurpose
    {
        /// <summary>
        /// Use elements default color.
        /// </summary>
        ElemColor,
        /// <summary>
        /// Use color for non-trockenwetter profiles.
        /// </summary>
        Rechenlauf,
        /// <summary>
        /// Use color for trockenwetter profiles.
        /// </summary>
        RechenlaufTrocken,
        /// <summary>
        /// Use color for ground profiles.
        /// </summary>
        GelaendeVerbindung,
        /// <summary>
        /// Use color for manhole top profiles.
        /// </summary>
        DeckelhoehenVerbindung,
        /// <summary>
        /// Use this for the hatchings on non-trockenwetter profiles.
        /// </summary>
        SchraffurWasserstand,
        /// <summary>
        /// Use this for the hatchings, if no non-trockenwetter profile is available.
        /// </summary>
        SchraffurProfil,
        /// <summary>
        /// Use color for lines of reference height.
        /// </summary>
        BezugshoehenVerbindung
    }
}
