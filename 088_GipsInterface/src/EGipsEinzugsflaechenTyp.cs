/*
 * Catchment kinds HF, EF and TwEF take 0 to 2. All is pinned to 3, so the uncaptioned members
 * after it take 4 to 7.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsEinzugsflaechenTyp
    {
        [Description("Hoffläche (HF)")]
        HF,

        [Description("Ergänzungsfläche (EF)")]
        EF,

        [Description("Teilweise Ergänzungsfläche (TwEF)")]
        TwEF,
        // Names 118/119's code uses from older schemes
        All = 3, CatchmentArea, Section, TreatmentFacility, UNDEFINED
    }
}
