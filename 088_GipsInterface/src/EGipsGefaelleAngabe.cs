/*
 * Unit in which a slope is stated: per mille, percent or as a 1:n ratio, valued 0, 1 and 2.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsGefaelleAngabe
    {
        [Description("Promille")]
        Promille,

        [Description("Prozent")]
        Prozent,

        [Description("1:n")]
        EinsZuN
    }
}
