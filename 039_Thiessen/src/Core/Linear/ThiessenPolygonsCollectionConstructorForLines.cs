/*
 * Turns line segments grouped by ParentID into one clipped polygon per parent. The caller's
 * boundary is cloned, simplified and projected to CalculationSpatialReference, and its extent is
 * merged with the segment extents to frame the diagram. VoronoiDiagramBuilderForLines then
 * produces one vertex ring per segment. Each ring becomes a polygon that is clipped to the
 * boundary, projected to OutputSpatialReference and grouped by ParentID. The pieces in each group
 * are appended into a single shape. Both spatial references must be set before
 * MakeThiessenPolygons is called.
 */
using System.Collections.Generic;
using System.Linq;
using Thiessen.Construction.Components;
using Thiessen.CommonCore.Components;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;
using Thiessen.CoreGeometry.Implementation;
using Thiessen.Utilities;

namespace Thiessen.Core.Linear
{
    public class ThiessenPolygonsCollectionConstructorForLines
    {
        public IEngineSpatialReference CalculationSpatialReference { get; set; }

        public IEngineSpatialReference OutputSpatialReference { get; set; }

        public IThiessenResultPolygonsCollection MakeThiessenPolygons(ThiessenLineCollection thiessenLineCollection, IEnginePolygon boundaryPolygon)
        {
            // With zero or one distinct parent there is nothing to partition, so the boundary
            // itself becomes the only result.
            if (thiessenLineCollection.Segments.Select(segment => segment.ParentID).Distinct().Count() <= 1)
            {
                return RegisterBoundaryAsResultForSingleInputLine(thiessenLineCollection, boundaryPolygon);
            }

            return DoThiessenPolygons(thiessenLineCollection, boundaryPolygon);
        }

        private IThiessenResultPolygonsCollection RegisterBoundaryAsResultForSingleInputLine(ThiessenLineCollection thiessenLineCollection, IEnginePolygon boundaryPolygon)
        {
            var result = new ThiessenResultPolygonsCollection();
            // An empty segment collection yields an empty result collection.
            var segment = thiessenLineCollection.Segments.FirstOrDefault();
            if (segment != null)
            {
                // int.Parse throws FormatException when ParentID is not integer text.
                result.Add(new ThiessenResultantPolygon(int.Parse(segment.ParentID)) { Shape = boundaryPolygon });
            }

            return result;
        }

        /// <summary>
        /// Computes the union of every segment extent and the boundary envelope, then expands it by
        /// the factor 1.1. With no segments, the min/max seeds lose to the envelope, so only the
        /// envelope is expanded.
        /// </summary>
        private static Extent CalculateModelExtent(IThiessenLineCollection thiessenLineCollection, Extent catchmentEnvelope)
        {
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            var maxX = double.MinValue;
            var maxY = double.MinValue;
            foreach (var segment in thiessenLineCollection.Segments)
            {
                var extent = segment.GetExtent();
                maxX = System.Math.Max(maxX, extent.XMax);
                minX = System.Math.Min(minX, extent.XMin);
                maxY = System.Math.Max(maxY, extent.YMax);
                minY = System.Math.Min(minY, extent.YMin);
            }

            minX = System.Math.Min(catchmentEnvelope.XMin, minX);
            maxX = System.Math.Max(maxX, catchmentEnvelope.XMax);
            minY = System.Math.Min(catchmentEnvelope.YMin, minY);
            maxY = System.Math.Max(catchmentEnvelope.YMax, maxY);
            var extent2 = new Extent(minX, minY, maxX, maxY);
            extent2.Expand(1.1, 1.1);
            return extent2;
        }

        private static void JoinPolygonsByConnectionPoints(IThiessenResultPolygonsCollection polygonCollection, Dictionary<string, List<IEnginePolygon>> polygons)
        {
            foreach (var diagramPartPair in polygons)
            {
                var diagramPart = diagramPartPair.Value;
                if (diagramPart != null)
                {
                    // Aggregate starts from null, returns the first polygon, and appends every
                    // later polygon into that same first instance, which becomes the parent's
                    // shape.
                    var polygonAdjustedToCollectionSpatialReference = diagramPart.Aggregate((IEnginePolygon)null, (IEnginePolygon p1, IEnginePolygon p2) =>
                    {
                        if (p1 == null)
                        {
                            return p2;
                        }

                        p1.AppendPolygon(p2);
                        return p1;
                    });
                    polygonCollection.Add(new ThiessenResultantPolygon(int.Parse(diagramPartPair.Key)) { Shape = polygonAdjustedToCollectionSpatialReference });
                }
            }
        }

        private IThiessenResultPolygonsCollection DoThiessenPolygons(ThiessenLineCollection thiessenLineCollection, IEnginePolygon boundaryPolygon)
        {
            var results = new ThiessenResultPolygonsCollection();
            // The caller's boundary is never modified. Clipping and the extent both use a simplified
            // clone projected to CalculationSpatialReference.
            var boundaryPolygonCopy = boundaryPolygon.CreateClone<IEnginePolygon>();
            boundaryPolygonCopy.Simplify();
            var boundaryTempCopy = boundaryPolygonCopy.CreateClone<IEnginePolygon>();
            boundaryTempCopy.Project(CalculationSpatialReference);
            // The extent is taken from the projected copy, so it shares a coordinate system with
            // the segments the diagram is built from.
            var modelExtent = CalculateModelExtent(thiessenLineCollection, boundaryTempCopy.ShapeExtent);
            var voronoiDiagramsBySegments = VoronoiDiagramBuilderForLines.BuildDiagrams(thiessenLineCollection.Segments, modelExtent);
            var polygons = CollectUnjoinablePolygonCollectionsForEachLine(boundaryTempCopy, voronoiDiagramsBySegments);
            JoinPolygonsByConnectionPoints(results, polygons);
            return results;
        }

        /// <summary>
        /// Returns, for each ParentID, the non-empty clipped cell polygons of its segments. A
        /// parent whose cells all fall outside the boundary gets no entry, and so no result
        /// polygon.
        /// </summary>
        private Dictionary<string, List<IEnginePolygon>> CollectUnjoinablePolygonCollectionsForEachLine(IEnginePolygon boundaryPolygonCopy, IDictionary<IThiessenSegment, IList<FortuneVector>> voronoiDiagramsBySegments)
        {
            var polygons = new Dictionary<string, List<IEnginePolygon>>();
            foreach (var segmentDiagramPair in voronoiDiagramsBySegments)
            {
                var parentID = segmentDiagramPair.Key.ParentID;
                var segmentDiagram = segmentDiagramPair.Value;
                var polygonPoints = new List<IEnginePoint>();
                for (var i = 0; i < segmentDiagram.Count; i++)
                {
                    var fortuneVector = segmentDiagram[i];
                    var point = EngineGeometryFactory.Default.CreatePoint(fortuneVector.X, fortuneVector.Y, CalculationSpatialReference);
                    polygonPoints.Add(point);
                }

                // Closes the ring by repeating the first point when the last point differs from
                // it.
                if (polygonPoints.Count > 0 && !ThiessenConstructionUtilties.ArePointsEqual(polygonPoints[0], polygonPoints[polygonPoints.Count - 1]))
                {
                    polygonPoints.Add(polygonPoints[0]);
                }

                var polygon = EngineGeometryFactory.Default.CreatePolygon(polygonPoints);
                if (!polygon.IsEmpty)
                {
                    polygon.Simplify();
                    // Clipping happens in the calculation reference; projecting to the output
                    // reference only afterwards keeps boundary and cell in one system during the
                    // clip.
                    polygon.ClipBy(boundaryPolygonCopy);
                    if (!polygon.IsEmpty)
                    {
                        polygon.Project(OutputSpatialReference);
                        polygon.Simplify();
                        if (!polygons.ContainsKey(parentID))
                        {
                            polygons.Add(parentID, new List<IEnginePolygon>());
                        }

                        polygons[parentID].Add(polygon);
                    }
                }
            }

            return polygons;
        }
    }
}
