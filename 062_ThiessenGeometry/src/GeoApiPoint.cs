/*
 * Wraps an NTS Point as the engine's point type. X and Y are read straight from the wrapped point,
 * while extent, emptiness and cloning go through GeometryUtils.
 */
using NetTopologySuite.Geometries;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    public class GeoApiPoint : EnginePoint, IGeoApiGeometry
    {
        /// <summary>
        /// Set by the factory or by a path's FromPoint and ToPoint; the factory's parameterless
        /// CreatePoint sets it to Point.Empty.
        /// </summary>
        public Point InternalShape { get; set; }

        public override Extent ShapeExtent
        {
            get { return GeometryUtils.GetGeometryExtent(InternalShape); }
        }

        public override bool IsEmpty => GeometryUtils.IsNullOrEmpty(InternalShape);

        public override IEngineGeometry CreateClone()
        {
            return new GeoApiPoint {InternalShape = GeometryUtils.CreateClone(InternalShape)};
        }

        public override double X => InternalShape.X;

        public override double Y => InternalShape.Y;

        public Geometry Geometry => InternalShape;

        /// <summary>
        /// Does nothing; the NTS shape is not projected.
        /// </summary>
        public override void Project(IEngineSpatialReference spatialReference)
        {
        }
    }
}
