/*
 * Names the Laengsschnitt tables, with captions for the first five, Schacht to Haltung at 0 to 4.
 * The uncaptioned names follow from 5 with implicit values, so inserting a member renumbers all
 * later ones.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsLaengsschnittTables
    {
        [Description("Schachttabelle")]
        Schacht,

        [Description("Rohrtabelle")]
        Rohr,

        [Description("Wasserstandstabelle")]
        Wasserstand,

        [Description("Ergebnistabelle Rohre")]
        RohrResult,

        [Description("Haltungstabelle")]
        Haltung,
        // Names 118/119's code uses from older schemes
        LSRohre, LSRohrResults, LSSchaechte, LSWasserstaende, TABLE_ANSCHLUESSE, TABLE_BERECHNUNG, TABLE_HALTUNGEN,
        TABLE_SCHAECHTE, tblAnschluesse, tblHaltungen, tblKanaele, tblTrockenResults, tblWasserstaende
    }
}
