/*
 * Geometry kind of a configured object: point, line or area, valued 0, 1 and 2.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsConfigObjekttyp
    {
        [Description("Knoten")]
        Point,

        [Description("Kante")]
        Line,

        [Description("Fläche")]
        Area
    }
}
