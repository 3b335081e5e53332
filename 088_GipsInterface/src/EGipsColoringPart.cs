/*
 * Names the graphical parts of an object that a color or label setting can target;
 * IGipsLabelConfiguration.ColoringPart holds one.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsColoringPart
    {
        /// <summary>
        /// Every member has an explicit value, and the values run from 0 to 27 without a gap, so
        /// reordering members changes no stored number. A new part needs an unused number; the next
        /// free one is 28.
        /// </summary>
        [Description("Hauptobjekt")]
        Hauptobjekt = 0,

        [Description("Name")]
        Name = 1,

        [Description("Name Zeiger")]
        ZeigerName = 2,

        [Description("Beschriftung 1")]
        Beschriftung1 = 3,

        [Description("Beschriftung 2")]
        Beschriftung2 = 4,

        [Description("Sohlhöhe")]
        Sohlhoehe = 5,

        [Description("Infobox")]
        Infobox = 6,

        [Description("Profil")]
        Profil = 7,

        [Description("Fließrichtungspfeil")]
        Fliessrichtungspfeil = 8,

        [Description("Gefällepfeil")]
        Gefaellepfeil = 9,

        [Description("Verbinder")]
        Connector = 10,

        [Description("Muster (Schraffur)")]
        Pattern = 11,
        // Names 118/119's code uses from older schemes
        All = 12, ConnectionLine = 13, Fließpfeil = 14, Geometrie = 15, Haltung = 16, MTextColor = 17,
        MTextColor2 = 18, Row = 19, Schraffur = 20, Text = 21, Text1 = 22, Text2 = 23, TextColor = 24,
        TextColor2 = 25, TextColor3 = 26, Zeiger = 27
    }
}
