/*
 * Combines surface kinds and catchment kinds into one list with German captions, and
 * AlleFlaechenTyp narrows a value back to the specialised enums. Each narrowing matches members by
 * name in a switch. It returns null when the target has no counterpart, so callers must handle a
 * null result.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EAlleFlaechen
    {
        [Description("Gebäudefläche")]
        Gebaeudeflaeche,

        [Description("Straßenfläche")]
        Strassenflaeche,

        [Description("Grünfläche (unbefestigt)")]
        Gruenflaeche,

        [Description("Gewässerfläche")]
        Gewaesserflaeche,

        [Description("Hoffläche (HF)")]
        HF,

        [Description("Ergänzungsfläche (EF)")]
        EF,

        [Description("Teilweise ergänzungsfläche (TwEF)")]
        TwEF,

        [Description("Aggregierte Einzugsfläche")]
        FlaecheAgg,

        [Description("Befestigungsgrad")]
        FlaecheBefGrad,

        [Description("Flurstueck")]
        FlaecheFlurstueck,

        [Description("Pauschalfläche")]
        Pauschalflaeche,
        // Names 118/119's code uses from older schemes
        Graes_Wasserflaeche,
        Trockenwetteraufkommen_EF, Trockenwetteraufkommen_HF, Trockenwetteraufkommen_TwEF, Unbekannt, FLURSTUECK,
        NEUE_FLURSTUECKE, PAUSCHALFLAECHEN
    }

    public static class AlleFlaechenTyp
    {
        /// <summary>
        /// Only the four land-use members map, and they also share values 0 to 3 with EFlaechentyp.
        /// Every other member, for example EF or Pauschalflaeche, yields null.
        /// </summary>
        public static EFlaechentyp? ToFlaechentyp(EAlleFlaechen typ)
        {
            switch (typ)
            {
                case EAlleFlaechen.Gebaeudeflaeche:
                    return EFlaechentyp.Gebaeudeflaeche;

                case EAlleFlaechen.Gewaesserflaeche:
                    return EFlaechentyp.Gewaesserflaeche;

                case EAlleFlaechen.Gruenflaeche:
                    return EFlaechentyp.Gruenflaeche;

                case EAlleFlaechen.Strassenflaeche:
                    return EFlaechentyp.Strassenflaeche;

                default:
                    return null;
            }
        }

        /// <summary>
        /// A cast would not work here: HF is 4 in this enum but 0 in EGipsEinzugsflaechenTyp, and
        /// casting 4 there gives CatchmentArea. The switch maps HF, EF and TwEF by name and returns
        /// null for every other member, including Trockenwetteraufkommen_HF.
        /// </summary>
        public static EGipsEinzugsflaechenTyp? ToGipsEinzugsflaechenTyp(EAlleFlaechen typ)
        {
            switch (typ)
            {
                case EAlleFlaechen.HF:
                    return EGipsEinzugsflaechenTyp.HF;

                case EAlleFlaechen.EF:
                    return EGipsEinzugsflaechenTyp.EF;

                case EAlleFlaechen.TwEF:
                    return EGipsEinzugsflaechenTyp.TwEF;

                default:
                    return null;
            }
        }
    }
}
