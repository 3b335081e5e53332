/*
 * Moves points so the extent centre sits at the origin, multiplies them by a fixed 100, and snaps
 * them to a 1-unit grid in that scaled space. The result records the centre and the factor so they
 * can be reversed later.
 */
using Voronoi.Domain;
using Voronoi.Domain.Lines;

namespace Voronoi.Business
{
    /// <summary>
    /// This domain service is used to centered, and scale voronoi points to prepare boost voronoi engine
    /// for construction. It provides results to be used by the engine.
    /// </summary>
    internal class PointPreparer
    {
        private const double DIAGRAM_SCALE = 100;

        public VoronoiPoints PreparePointsForConstruction(VoronoiPoints points, VoronoiExtent extent)
        {
            // The snap works on the scaled values, so a cell of 1 equals 0.01 in original units.
            var centeredPoints = CenterPoints(points, extent);
            var scaledPoints = ScalePoints(centeredPoints);
            scaledPoints.SnapToSpatialReferenceCell(1);

            return scaledPoints;
        }

        private VoronoiPoints CenterPoints(VoronoiPoints points, VoronoiExtent extent)
        {
            var centerPoint = extent.CenterPoint;
            var operationPoints = new VoronoiPoints(centerPoint);
            foreach (var op in points)
            {
                var point = op.Subtract(centerPoint);
                // The identifier is copied onto each moved point so its diagram can be traced back
                // to the input point.
                point.OriginalOid = op.OriginalOid;
                operationPoints.Add(point);
            }
            return operationPoints;
        }

        private VoronoiPoints ScalePoints(VoronoiPoints points)
        {
            var scale = DIAGRAM_SCALE;
            // The centre from the previous step is kept alongside the scale, and both are needed
            // to undo the transform.
            var operationPoints = new VoronoiPoints(points.RelativeCenter, scale);
            foreach (var op in points)
            {
                var point = op.Multiply(scale);
                point.OriginalOid = op.OriginalOid;
                operationPoints.Add(point);
            }
            return operationPoints;
        }
    }
}
