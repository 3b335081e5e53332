/*
 * Adds FlaecheAgg, BefGrad and Flurstueck to the three catchment kinds, and the helper class
 * narrows a value back to EGipsEinzugsflaechenTyp.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsEinzugsflaechenTypExtended
    {
        [Description("Hoffläche (HF)")]
        HF,

        [Description("Ergänzungsfläche (EF)")]
        EF,

        [Description("Teilweise Ergänzungsfläche (TwEF)")]
        TwEF,

        [Description("Einfache Flächenaggregation")]
        FlaecheAgg,

        [Description("Befestigungsgrad")]
        BefGrad,

        [Description("Flurstück")]
        Flurstueck
    }

    public static class GipsEinzugsflaechenTypExtended
    {
        /// <summary>
        /// HF, EF and TwEF share values 0 to 2 with the target. Under a cast the added members
        /// would land on other targets: FlaecheAgg (3) would become All and BefGrad (4)
        /// CatchmentArea. The switch returns null for them instead.
        /// </summary>
        public static EGipsEinzugsflaechenTyp? ToGipsEinzugsflaechentyp(EGipsEinzugsflaechenTypExtended typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTypExtended.HF:
                    return EGipsEinzugsflaechenTyp.HF;

                case EGipsEinzugsflaechenTypExtended.EF:
                    return EGipsEinzugsflaechenTyp.EF;

                case EGipsEinzugsflaechenTypExtended.TwEF:
                    return EGipsEinzugsflaechenTyp.TwEF;

                default:
                    return null;
            }
        }
    }
}
