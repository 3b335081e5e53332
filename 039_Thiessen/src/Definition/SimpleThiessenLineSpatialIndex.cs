/*
 * Spatial index over Thiessen lines that fixes the base index's constructor argument at 250.
 */
using Thiessen.Utilities;

namespace Thiessen.Definition {
    public class SimpleThiessenLineSpatialIndex : ThiessenSimpleSpatialIndex<IThiessenLine> {
        public SimpleThiessenLineSpatialIndex() : base(250) {
        }
    }
}
