/*
 * Land-use kinds of a surface; only the first four carry captions, and they are the only values
 * AlleFlaechenTyp.ToFlaechentyp produces.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EFlaechentyp
    {
        [Description("Gebäudefläche")]
        Gebaeudeflaeche,

        [Description("Straßenfläche")]
        Strassenflaeche,

        [Description("Grünfläche")]
        Gruenflaeche,

        [Description("Gewässerfläche")]
        Gewaesserflaeche,
   
        /// <summary>
        /// OhneGeometrie and the members after it have no caption. Their implicit values run 4 to
        /// 9, so the explicit 10 that follows continues the sequence without a gap.
        /// </summary>
        OhneGeometrie,

        NichtBefestigt,
        SchraegDachUnSanitaer,
        FlachDachSanitaer,
        SonstigeFlaechen,
        Teilflaeche,
        // Names 118/119's code uses from older schemes
        Verschneidung = 10, Drainagierend, Einzugsgebiet, Entwaesserung, Keine, Unbekannt, ZurWasserflaeche
    }
}
