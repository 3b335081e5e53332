/*
 * Closes the clipped diagram along its extent rectangle. Each edge is clipped to the rectangle and
 * its endpoints collected. Those points are merged with the four corners into one list ordered
 * around the perimeter, and consecutive points are joined by new boundary edges that carry the
 * region on their right. All work mutates the passed edge collection, so the same list comes back
 * with clipped geometry, Ignore flags and extra boundary edges.
 */
using System.Collections.Generic;
using Thiessen.Core.Linear.AddAlgorithm;
using Thiessen.Core.Shared;

namespace Thiessen.Core.Linear.Diagrams
{
    class ExtentEdgesIncluder
    {
        public void IncludeExtentEdges(ICollection<SimpleLineEdge> edges, Rectangle2D extent)
        {
            var boundaryPoints = GetBoundaryPointsFromVoronoiGraph(extent, edges);
            var fullBoundaryPoints = CollectOrderedBoundaryPoints(extent, boundaryPoints);
            AddBoundaryEdgesToVoronoiGraph(edges, fullBoundaryPoints);
        }

        private BoundaryPoints GetBoundaryPointsFromVoronoiGraph(Rectangle2D extent,
            IEnumerable<SimpleLineEdge> edges)
        {
            BoundaryPoints boundaryPoints = new BoundaryPoints(extent);
            foreach (SimpleLineEdge edge in edges)
            {
                Line2D tempLine = new Line2D(edge.VVertexA.X, edge.VVertexA.Y, edge.VVertexB.X, edge.VVertexB.Y);
                var clippedLine = tempLine.ClipByRectangle2(extent);
                // Edges wholly outside the rectangle stay in the list but are flagged, and later
                // grouping skips them.
                if (clippedLine == null || clippedLine.IsEmpty)
                {
                    edge.Ignore = true;
                    continue;
                }

                edge.SetLine(clippedLine);

                //because calculating non precise clipping forcfully set data of boundaries
                edge.VVertexB.Left = edge.LeftData;
                edge.VVertexB.Right = edge.RightData;
                edge.VVertexA.Left = edge.RightData;
                edge.VVertexA.Right = edge.LeftData;

                boundaryPoints.Add(edge.VVertexA);
                boundaryPoints.Add(edge.VVertexB);
            }
            return boundaryPoints;
        }

        /// <summary>
        /// By this calculation we obtain ordered edges of bounding rectangle with information about neighbor regions
        /// as a special edges without any subdivison.
        /// </summary>
        private SortedPointsList<SimpleVector> CollectOrderedBoundaryPoints(Rectangle2D extent, BoundaryPoints boundaryPoints)
        {
            // The walk runs a, the Top points, b, the Right points, c, the Bottom points read in
            // reverse, d, then the Left points read in reverse.
            SortedPointsList<SimpleVector> totalBoundaryPoints = new SortedPointsList<SimpleVector>();
            SimpleVector a = new SimpleVector(extent.XMin, extent.YMin);
            SimpleVector b = new SimpleVector(extent.XMax, extent.YMin);
            SimpleVector c = new SimpleVector(extent.XMax, extent.YMax);
            SimpleVector d = new SimpleVector(extent.XMin, extent.YMax);
            var corners = new[] { a, b, c, d };

            totalBoundaryPoints.Add(a);
            for (int i = 0; i < boundaryPoints.TopBoundaryPoints.Count; i++)
            {
                SimpleVector newPoint = totalBoundaryPoints.AddSorted(boundaryPoints.TopBoundaryPoints[i]);
                // Each corner takes Right from the first point added after it, and the following
                // corner takes Left from the last such point, so corners pick up the regions
                // adjoining them along each side.
                if (newPoint != null && a.Right == null)
                    a.Right = newPoint.Left;
                if (newPoint != null)
                    b.Left = newPoint.Right;
            }
            totalBoundaryPoints.Add(b);
            for (int i = 0; i < boundaryPoints.RightBoundaryPoints.Count; i++)
            {
                SimpleVector newPoint = totalBoundaryPoints.AddSorted(boundaryPoints.RightBoundaryPoints[i]);
                if (newPoint != null && b.Right == null)
                    b.Right = newPoint.Left;
                if (newPoint != null)
                    c.Left = newPoint.Right;
            }
            totalBoundaryPoints.Add(c);

            for (int i = boundaryPoints.BottomBoundaryPoints.Count -1; i >= 0; i--)
            {
                SimpleVector newPoint = totalBoundaryPoints.AddSorted(boundaryPoints.BottomBoundaryPoints[i]);;
                if (newPoint != null && c.Right == null)
                    c.Right = newPoint.Left;
                if (newPoint != null)
                    d.Left = newPoint.Right;
            }
            totalBoundaryPoints.Add(d);

            for (int i = boundaryPoints.LeftBoundaryPoints.Count -1; i >= 0; i--)
            {
                SimpleVector newPoint = totalBoundaryPoints.AddSorted(boundaryPoints.LeftBoundaryPoints[i]);
                if (newPoint != null && d.Right == null)
                    d.Right = newPoint.Left;
                if (newPoint != null)
                    a.Left = newPoint.Right;
            }

            // A corner that got a region from only one side copies it to the other side.
            for (int i = 0; i < corners.Length; i++)
            {
                if (corners[i].Right == null && corners[i].Left != null) corners[i].Right = corners[i].Left;
                if (corners[i].Left == null && corners[i].Right != null) corners[i].Left = corners[i].Right;
            }

            // n runs from 7 down to 0, visiting corners 3, 2, 1, 0 twice, and a corner with no
            // data copies its next corner's Right. This lets a value pass backwards round all four
            // corners; e.g. if only b is set, a is filled on the first round and d and then c on
            // the second.
            for (int n = 2 * corners.Length - 1; n >= 0; n--)
            {
                int i = n % corners.Length;
                if (corners[i].Left == null)
                {
                    int next = i + 1;
                    if (next == corners.Length) next = 0;
                    corners[i].Left = corners[next].Right;
                    corners[i].Right = corners[next].Right;
                }
            }

            return totalBoundaryPoints;
        }

        private void AddBoundaryEdgesToVoronoiGraph(ICollection<SimpleLineEdge> edges, SortedPointsList<SimpleVector> fullBoundaryPoints)
        {
            // Index 0 exists because the four corners are always added. Each edge takes its
            // starting point's Right region, and a zero-length edge, as when a clipped point lies
            // on a corner, is skipped.
            var previous = fullBoundaryPoints[0];
            for (int i = 1; i < fullBoundaryPoints.Count; i++)
            {
                var point = fullBoundaryPoints[i];
                var boundaryEdge = new SimpleLineEdge { RightData = previous.Right, VVertexA = previous, VVertexB = point };
                if (boundaryEdge.Length != 0.0d)
                    edges.Add(boundaryEdge);
                previous = fullBoundaryPoints[i];
            }
            // This closing edge runs from the last point back to the first to complete the loop.
            var bEdge = new SimpleLineEdge { RightData = previous.Right, VVertexA = previous, VVertexB = fullBoundaryPoints[0] };
            if (bEdge.Length != 0.0d)
                edges.Add(bEdge);
        }        

    }
}
