namespace Thiessen.Topology {
    using Thiessen.Utilities;

    /// <summary>
    /// Specialized spatial index for SimpleTopologyRing class.
    /// </summary>
    public class SimplePolygonSpatialIndex: ThiessenSimpleSpatialIndex<ISimpleTopologyRing> {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimplePolygonSpatialIndex"/> class.
        /// </summary>
        public SimplePolygonSpatialIndex() {
        }
    }
}
