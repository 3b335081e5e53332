/*
 * Drawing form of a line object: a single Kante (0) or a Polylinie (1).
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsLineConfigurationType
    {
        [Description("Kante")]
        Line,

        [Description("Polylinie")]
        Polyline,
    }
}
