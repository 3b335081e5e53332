/*
 * Drawing form of a point object: a plain Knoten (0), a Kreis (1) or a Block (2);
 * IGipsPointConfiguration.Type holds one.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsPointConfigurationType
    {
        [Description("Knoten")]
        Point,

        [Description("Kreis")]
        Circle,

        [Description("Block")]
        Block
    }
}
