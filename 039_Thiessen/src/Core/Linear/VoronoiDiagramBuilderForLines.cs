/*
 * Builds a Voronoi cell for each line segment. Coordinates are moved so the extent's centroid is
 * the origin, then scaled by 100 and rounded before DiagramBuilder runs. The builder's edges are
 * mapped back to segments by list position and ordered into vertex rings by
 * OrderedPolygonEdgesConstructor. The rings are then scaled and shifted back to the original
 * coordinates. When nothing results for a single segment, the whole extent is used as its cell.
 */
using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.Core.Linear.AddAlgorithm;
using Thiessen.Core.Linear.Diagrams;

namespace Thiessen.Core.Linear
{
    public class VoronoiDiagramBuilderForLines
    {
        /// <summary>
        /// This must stay equal to the factor of 100 by which coordinates are scaled before
        /// building, since vertices are divided by it when unshifting.
        /// </summary>
        private const double MULTIPLIER = 100.0;

        public static IDictionary<IThiessenSegment, IList<FortuneVector>> BuildDiagrams(IEnumerable<IThiessenSegment> segmentsEnumerable, Extent extent)
        {
            IDictionary<IThiessenSegment, IList<FortuneVector>> results = new Dictionary<IThiessenSegment, IList<FortuneVector>>();
            // Null input or a degenerate extent gives an empty dictionary rather than an
            // exception.
            if (segmentsEnumerable == null || extent == null || extent.IsDegenerated)
            {
                return results;
            }

            var segments = segmentsEnumerable.ToList();

            if (segments.Count == 0)
            {
                return results;
            }

            // The centroid is read before the extent is shifted, so the same offset is used to
            // shift and to unshift.
            var centroid = extent.Centroid;
            var lines = ShiftVerticesAndExtentToCenter(segments, extent, centroid);
            // The rectangle is built from the extent as ShiftVerticesAndExtentToCenter left it,
            // then scaled and rounded like the lines.
            var rectangle = new Rectangle2D(extent.XMin, extent.YMin, extent.XMax - extent.XMin, extent.YMax - extent.YMin);
            rectangle.Scale(100.0);
            rectangle.Round();
            var builder = new DiagramBuilder();
            var edges = builder.Build(lines, rectangle);
            var roundedEdges = new Dictionary<IThiessenSegment, IList<SimpleLineEdge>>();
            // lines[i] was built from segments[i], so position links each builder result back to
            // its segment.
            for (var i = 0; i < segments.Count; i++)
            {
                roundedEdges[segments[i]] = edges[lines[i]];
            }

            var verticesConstructor = new OrderedPolygonEdgesConstructor();
            var sortedOrderedVertices = verticesConstructor.OrderVertices(roundedEdges);
            // Undoes the ShiftExtent(centroid) done inside ShiftVerticesAndExtentToCenter, so the
            // single-cell fallback and the caller see the extent's original position.
            extent.ShiftExtent(-centroid.X, -centroid.Y);
            results = UnshiftVertices(sortedOrderedVertices, centroid);
            if (results.Count == 0 && segments.Count == 1)
            {
                CreateSinglePointDiagram(segments, extent, results);
            }

            return results;
        }

        /// <summary>
        /// Uses the extent's four corners, lower-left first and in order around the rectangle, as
        /// the cell of the only segment.
        /// </summary>
        private static void CreateSinglePointDiagram(IList<IThiessenSegment> segments, Extent extent,
            IDictionary<IThiessenSegment, IList<FortuneVector>> newDiagrams)
        {
            var segment = segments[0];
            IList<FortuneVector> items = new List<FortuneVector>
            {
                new FortuneVector(extent.XMin, extent.YMin),
                new FortuneVector(extent.XMax, extent.YMin),
                new FortuneVector(extent.XMax, extent.YMax),
                new FortuneVector(extent.XMin, extent.YMax)
            };
            newDiagrams.Add(segment, items);
        }

        /// <summary>
        /// Each endpoint is offset by the centroid, scaled and rounded. For example, a start at
        /// (12,7) with centroid (5,3) becomes (7,4) and then (700,400). As a side effect, the
        /// extent is shifted by the centroid.
        /// </summary>
        private static IList<Line2D> ShiftVerticesAndExtentToCenter(IList<IThiessenSegment> originalLines, Extent extent, FortuneVector centroid)
        {
            var result = new List<Line2D>();
            for (var i = 0; i < originalLines.Count; i++)
            {
                var segment = originalLines[i];
                var segmentCurrentStart = segment.GetStartPointWithOffset();
                var segmentCurrentEnd = segment.GetEndPointWithOffset();
                var line = new Line2D(segmentCurrentStart.X - centroid.X, segmentCurrentStart.Y - centroid.Y, segmentCurrentEnd.X - centroid.X, segmentCurrentEnd.Y - centroid.Y);
                line.Scale(100.0);
                line.Round();
                result.Add(line);
            }

            extent.ShiftExtent(centroid.X, centroid.Y);
            return result;
        }

        private static IDictionary<IThiessenSegment, IList<FortuneVector>> UnshiftVertices(IDictionary<IThiessenSegment, IList<SimpleVector>> diagrams, FortuneVector centroid)
        {
            IDictionary<IThiessenSegment, IList<FortuneVector>> result = new Dictionary<IThiessenSegment, IList<FortuneVector>>();
            foreach (var pair in diagrams)
            {
                var key = pair.Key;
                var value = pair.Value;
                IList<FortuneVector> newValue = new List<FortuneVector>();
                for (var i = 0; i < value.Count; i++)
                {
                    var simpleVector = value[i];
                    // Example: a vertex at X = 1230 with centroid X = 5 comes back as 1230 / 100 +
                    // 5 = 17.3.
                    newValue.Add(new FortuneVector(simpleVector.X / MULTIPLIER + centroid.X, simpleVector.Y / MULTIPLIER + centroid.Y));
                }

                result.Add(key, newValue);
            }

            return result;
        }
    }
}
