using System.ComponentModel;

namespace Gips.Interface
{
    /// <summary>
    /// How a point object is drawn: as a point, a circle or a block.
    /// </summary>
    public enum EGipsPointConfigurationType
    {
        [Description("Knoten")]
        Point,

        [Description("Kreis")]
        Circle,

        [Description("Block")]
        Block,
        Gips7Punkt = Point, Gips7Block = Block,
        // Names 118/119's code uses from older schemes
        Blockausgabe = 3, BlockInsert, Kreisausgabe, KreisShape, Marker, PointFeature, Punktausgabe
    }
}
