/*
 * Clips a Voronoi graph to a rectangular extent and closes the cells along the rectangle's border.
 * Each non-ignored edge is clipped in place, and edges whose ends both lie in the extent get their
 * endpoints tagged with the sites on either side and handed to BoundaryPoints. Those points are
 * merged with the four corners into one ordered loop around the rectangle. Each pair of
 * consecutive loop points then becomes a new edge, owned through RightData by the site recorded on
 * its start point.
 */
using System.Collections.Generic;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Core.Classic.Diagrams
{
    internal class VoronoiDiagramClipper
    {
        public void ClipEdgesByExtent(VoronoiGraph graph, Extent extent)
        {
            BoundaryPoints boundaryPoints = ClipEdgesAndRegisterBoundaryPoints(extent, graph.Edges);

            SortedPointsList fullBoundaryPoints = CollectOrderedBoundaryPoints(extent, boundaryPoints);

            AddBoundaryEdgesToVoronoiGraph(graph, fullBoundaryPoints);
        }

        /// <summary>
        /// Index 0 always exists because CollectOrderedBoundaryPoints adds the four corners. Each
        /// new edge runs from one loop point to the next and takes RightData from the start point's
        /// Right. Zero-length edges, such as those between coincident points, are not added.
        /// </summary>
        void AddBoundaryEdgesToVoronoiGraph(VoronoiGraph graph, SortedPointsList fullBoundaryPoints)
        {
            FortuneVector firstPoint = fullBoundaryPoints[0];

            for (int i = 1; i < fullBoundaryPoints.Count; i++)
            {
                FortuneVoronoiEdge newEdge = new FortuneVoronoiEdge
                {
                    RightData = firstPoint.Right,
                    FromVertex = firstPoint,
                    ToVertex = fullBoundaryPoints[i]
                };

                if (newEdge.Length != 0.0)
                {
                    graph.AddEdge(newEdge);
                }

                firstPoint = fullBoundaryPoints[i];
            }

            // The last point is joined back to the first so the border forms a closed loop.
            FortuneVoronoiEdge edgeClosingTheLoop = new FortuneVoronoiEdge
            {
                RightData = firstPoint.Right,
                FromVertex = firstPoint,
                ToVertex = fullBoundaryPoints[0]
            };
            if (edgeClosingTheLoop.Length != 0.0)
            {
                graph.AddEdge(edgeClosingTheLoop);
            }
        }


        BoundaryPoints ClipEdgesAndRegisterBoundaryPoints(Extent extent, IEnumerable<FortuneVoronoiEdge> edges)
        {
            BoundaryPoints boundaryPoints = new BoundaryPoints(extent);
            foreach (FortuneVoronoiEdge edge in edges)
            {
                if (edge.NeedIgnore == true)
                {
                    continue;
                }

                // ClipLineByExtent changes the edge's vertices in place. An edge left with an end
                // outside the extent is skipped and none of its points are registered.
                extent.ClipLineByExtent(edge);
                if (extent.ContainsPoint(edge.FromVertex) && extent.ContainsPoint(edge.ToVertex))
                {
                    // After the orientation is fixed, ToVertex gets the edge's LeftData/RightData
                    // as its Left/Right, and FromVertex gets them swapped.
                    // CollectOrderedBoundaryPoints reads these Left/Right values from the points
                    // that AddSorted returns.
                    edge.SetCorrectOrientationToRightLeftData();

                    edge.ToVertex.Left = edge.LeftData;
                    edge.ToVertex.Right = edge.RightData;
                    edge.FromVertex.Left = edge.RightData;
                    edge.FromVertex.Right = edge.LeftData;

                    boundaryPoints.Add(edge.FromVertex);
                    boundaryPoints.Add(edge.ToVertex);
                }
            }

            return boundaryPoints;
        }



        SortedPointsList CollectOrderedBoundaryPoints(Extent extent, BoundaryPoints boundaryPoints)
        {
            SortedPointsList fullBoundaryPoints = new SortedPointsList();

            // The corner names treat YMin as the top. The loop therefore runs along YMin from XMin
            // to XMax, then along the XMax side, then back along YMax, then along the XMin side.
            FortuneVector topLeftVertex = new FortuneVector(extent.XMin, extent.YMin);
            FortuneVector topRightVertex = new FortuneVector(extent.XMax, extent.YMin);
            FortuneVector bottomRightVertex = new FortuneVector(extent.XMax, extent.YMax);
            FortuneVector bottomLeftVertex = new FortuneVector(extent.XMin, extent.YMax);

            FortuneVector[] vertices = { topLeftVertex, topRightVertex, bottomRightVertex, bottomLeftVertex };

            fullBoundaryPoints.Add(topLeftVertex);
            // On each side, the first added point's Left becomes the preceding corner's Right, but
            // only if that is still unset. Every added point overwrites the next corner's Left
            // with its Right, so the last point on the side decides it.
            foreach (FortuneVector point in boundaryPoints.TopBoundaryPoints)
            {
                FortuneVector newPoint = fullBoundaryPoints.AddSorted(point);
                if (newPoint != null)
                {
                    if (topLeftVertex.Right == null)
                    {
                        topLeftVertex.Right = newPoint.Left;
                    }

                    topRightVertex.Left = newPoint.Right;
                }
            }


            fullBoundaryPoints.Add(topRightVertex);
            foreach (FortuneVector point in boundaryPoints.RightBoundaryPoints)
            {
                FortuneVector newPoint = fullBoundaryPoints.AddSorted(point);
                if (newPoint != null)
                {
                    if (topRightVertex.Right == null)
                    {
                        topRightVertex.Right = newPoint.Left;
                    }

                    bottomRightVertex.Left = newPoint.Right;
                }
            }

            fullBoundaryPoints.Add(bottomRightVertex);
            // The bottom and left lists are read from the last index to the first, the opposite of
            // the top and right sides, as the loop heads back toward XMin and then YMin.
            for (int i = boundaryPoints.BottomBoundaryPoints.Count - 1; i >= 0; i--)
            {
                FortuneVector newPoint = fullBoundaryPoints.AddSorted(boundaryPoints.BottomBoundaryPoints[i]);
                if (newPoint != null)
                {
                    if (bottomRightVertex.Right == null)
                    {
                        bottomRightVertex.Right = newPoint.Left;
                    }

                    bottomLeftVertex.Left = newPoint.Right;
                }
            }

            fullBoundaryPoints.Add(bottomLeftVertex);
            for (int i = boundaryPoints.LeftBoundaryPoints.Count - 1; i >= 0; i--)
            {
                FortuneVector newPoint = fullBoundaryPoints.AddSorted(boundaryPoints.LeftBoundaryPoints[i]);
                if (newPoint != null)
                {
                    if (bottomLeftVertex.Right == null)
                    {
                        bottomLeftVertex.Right = newPoint.Left;
                    }

                    topLeftVertex.Left = newPoint.Right;
                }
            }

            // A corner that has only one side set copies that value to the other side, for example
            // when its incoming side had boundary points and its outgoing side had none.
            foreach (FortuneVector vertex in vertices)
            {
                if (vertex.Right == null && vertex.Left != null)
                {
                    vertex.Right = vertex.Left;
                }

                if (vertex.Left == null && vertex.Right != null)
                {
                    vertex.Left = vertex.Right;
                }
            }

            // A corner with neither side set takes the next corner's Right, and the lookup wraps
            // from bottom-left (index 3) to top-left (index 0). This is a single pass in index
            // order.
            for (int i = 0; i < vertices.Length; i++)
            {
                if (vertices[i].Left == null)
                {
                    int j = i + 1;
                    if (j >= vertices.Length)
                    {
                        j = 0;
                    }
                    vertices[i].Left = vertices[j].Right;
                    vertices[i].Right = vertices[j].Right;
                }
            }

            return fullBoundaryPoints;
        }
    }
}
