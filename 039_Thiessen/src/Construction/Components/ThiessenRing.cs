/*
 * Keeps a ring as an ordered list of edges plus a registry from each edge to its position, and
 * tracks a bounding box that widens as edges are added. Intersection compares rings that share
 * edges and returns runs of common edges with their positions in both rings. UnionByIntersection
 * swaps such a run for the other ring's remaining edges. IntersectsLine tests a segment against
 * the ring using the box, an even-odd point test and edge-crossing checks, and cyclic indexing
 * lets walks pass from the last edge back to the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Classic.Fortune;
using Thiessen.Utilities;

namespace Thiessen.Construction.Components
{
    public class ThiessenRing : IThiessenRing
    {
        /// <summary>
        /// Bounds start inverted, with max below min, so an empty ring has no extent: Width and
        /// Height return 0, the centroid is (0,0), and IntersectsLine skips its box test.
        /// </summary>
        double m_xMax = double.MinValue;
        double m_xMin = double.MaxValue;
        double m_yMax = double.MinValue;
        double m_yMin = double.MaxValue;


        readonly List<IThiessenPolygonEdge> m_edges = new List<IThiessenPolygonEdge>();

        /// <summary>
        /// Lookup uses the edges' Equals and GetHashCode. For ThiessenPolygonEdge, an edge and its
        /// reversal are the same key, so AddEdge and InsertEdge keep at most one of them.
        /// </summary>
        readonly Dictionary<IThiessenPolygonEdge, int> m_edgesRegistry = new Dictionary<IThiessenPolygonEdge, int>();


        #region IThiessenRing implementation


        public IEnumerable<IThiessenPolygonEdge> Lines
        {
            get
            {
                return m_edges;
            }
        }


        public int LinesCount
        {
            get
            {
                return m_edges.Count;
            }
        }


        public IThiessenPolygonEdge this[int index]
        {
            get { return m_edges[index]; }
        }


        public void AddEdge(IThiessenPolygonEdge line)
        {
            // A duplicate is ignored without notice.
            if (m_edgesRegistry.ContainsKey(line))
                return;

            m_edgesRegistry.Add(line, m_edges.Count);
            m_edges.Add(line);

            AddEdgeToExtent(line);
        }


        public void InsertEdge(int position, IThiessenPolygonEdge line)
        {
            if (m_edgesRegistry.ContainsKey(line))
                return;

            // Edges after the insert point shift in the list but keep their old registry positions
            // until RecalculatePositions runs, as UnionByIntersection does at its end.
            m_edges.Insert(position, line);
            m_edgesRegistry.Add(line, position);

            AddEdgeToExtent(line);
        }


        /// <summary>
        /// Leaves the registry positions of later edges stale.
        /// </summary>
        private void DeleteEdgeAt(int position)
        {
            IThiessenPolygonEdge edge = m_edges[position];
            m_edges.RemoveAt(position);
            m_edgesRegistry.Remove(edge);
        }


        private void DeleteEdgeAtCyclic(int position)
        {
            DeleteEdgeAt(UnwrapCyclicIndex(position));
        }


        private void RecalculatePositions(int startPosition)
        {
            for (int i = startPosition; i < m_edges.Count; i++)
                m_edgesRegistry[m_edges[i]] = i;
        }


        /// <summary>
        /// Bounds only widen here; clearing the cached centre makes Centroid recompute from them.
        /// </summary>
        private void AddEdgeToExtent(IThiessenPolygonEdge line)
        {
            m_xMax = System.Math.Max(m_xMax, System.Math.Max(line.Start.X, line.End.X));
            m_yMax = System.Math.Max(m_yMax, System.Math.Max(line.Start.Y, line.End.Y));

            m_xMin = System.Math.Min(m_xMin, System.Math.Min(line.Start.X, line.End.X));
            m_yMin = System.Math.Min(m_yMin, System.Math.Min(line.Start.Y, line.End.Y));

            m_centralPoint = null;
        }


        public double Width
        {
            get
            {
                return (m_xMax >= m_xMin) ? (m_xMax - m_xMin) : 0.0;
            }
        }


        public double Height
        {
            get
            {
                return (m_yMax >= m_yMin) ? (m_yMax - m_yMin) : 0.0;
            }
        }


        /// <summary>
        /// Returns the middle of the bounding box; an empty ring gives (0,0).
        /// </summary>
        public void GetCentroidCoordinates(out double x, out double y)
        {
            x = (m_xMax >= m_xMin) ? ((m_xMax + m_xMin) / 2.0) : 0.0;
            y = (m_yMax >= m_yMin) ? ((m_yMax + m_yMin) / 2.0) : 0.0;
        }


        private FortuneVector m_centralPoint;
        public FortuneVector Centroid
        {
            get
            {
                if (m_centralPoint == null)
                {
                    double xc;
                    double yc;
                    GetCentroidCoordinates(out xc, out yc);
                    m_centralPoint = new FortuneVector(xc, yc);
                }

                return m_centralPoint;
            }
        }




        /// <summary>
        /// Throws KeyNotFoundException for an edge not in the ring.
        /// </summary>
        public int GetEdgeIndex(IThiessenPolygonEdge edge)
        {
            return m_edgesRegistry[edge];
        }


        public IThiessenPolygonEdge GetEdgeCyclic(int index)
        {
            return m_edges[UnwrapCyclicIndex(index)];
        }


        /// <summary>
        /// Wraps only once: with 5 edges, -1 maps to 4 and 5 to 0, but -7 gives -2 and 12 gives 7,
        /// both still out of range. Valid input therefore lies in [-Count, 2·Count).
        /// </summary>
        public int UnwrapCyclicIndex(int index)
        {
            if (index < m_edges.Count && index >= 0)
            {
                return index;
            }
            else if (index < 0)
            {
                return index + m_edges.Count;
            }
            else
            {
                return index - m_edges.Count;
            }
        }


        /// <summary>
        /// Walks the other ring in its own order and cuts the shared edges into runs of consecutive
        /// positions; a non-shared edge closes the open run. Each run entry records the edge's
        /// index in this ring and in the other.
        /// </summary>
        public IList<IList<IIntersectionPolygonEdge>> Intersection(IThiessenRing polygon)
        {
            IList<IList<IIntersectionPolygonEdge>> result = new List<IList<IIntersectionPolygonEdge>>();

            IList<IIntersectionPolygonEdge> currentIntersection = null;
            for (int i = 0; i < polygon.LinesCount; i++)
            {
                var secondPolygonEdge = polygon[i];

                if (m_edgesRegistry.ContainsKey(secondPolygonEdge))
                {
                    if (currentIntersection == null)
                        currentIntersection = new List<IIntersectionPolygonEdge>();

                    var intersectionEdge = new IntersectionPolygonEdge(secondPolygonEdge)
                    {
                        FirstPolygonIndex = GetEdgeIndex(secondPolygonEdge),
                        SecondPolygonIndex = i
                    };

                    currentIntersection.Add(intersectionEdge);
                }
                else
                {
                    if (currentIntersection != null)
                    {
                        result.Add(currentIntersection);
                        currentIntersection = null;
                    }
                }
            }

            // A run still open at the end may continue the first run across the other ring's
            // wrap-around point, so it is checked against the first run before being stored.
            if (currentIntersection != null)
            {
                if (result.Count == 0)
                {
                    result.Add(currentIntersection);
                }
                else
                {
                    IIntersectionPolygonEdge firstIntersectionEdge = result[0][0];
                    IIntersectionPolygonEdge lastIntersectionEdge = currentIntersection[currentIntersection.Count - 1];

                    // Both flags test cyclic adjacency between the two runs' boundary edges in
                    // either direction, first by indices in this ring and then by indices in the
                    // other ring.
                    bool isFirstIntersectionPart = (UnwrapCyclicIndex(lastIntersectionEdge.FirstPolygonIndex + 1) == firstIntersectionEdge.FirstPolygonIndex || UnwrapCyclicIndex(firstIntersectionEdge.FirstPolygonIndex + 1) == lastIntersectionEdge.FirstPolygonIndex);
                    bool isLastIntersectionPart = (polygon.UnwrapCyclicIndex(lastIntersectionEdge.SecondPolygonIndex + 1) == firstIntersectionEdge.SecondPolygonIndex || polygon.UnwrapCyclicIndex(firstIntersectionEdge.SecondPolygonIndex + 1) == lastIntersectionEdge.SecondPolygonIndex);
                    if (isFirstIntersectionPart && isLastIntersectionPart)
                    {
                        // Example: the other ring has 6 edges and shares indices 0, 1, 4 and 5,
                        // forming runs [0,1] and [4,5]. If the runs are also adjacent in this
                        // ring, 5+1 wraps to 0, so 5 and then 4 are inserted at the front, giving
                        // [4,5,0,1].
                        if (polygon.UnwrapCyclicIndex(lastIntersectionEdge.SecondPolygonIndex + 1) == firstIntersectionEdge.SecondPolygonIndex)
                        {
                            for (int i = 0; i < currentIntersection.Count; i++)
                            {
                                result[0].Insert(0, currentIntersection[currentIntersection.Count - 1 - i]);
                            }
                        }
                    }
                    else
                    {
                        result.Add(currentIntersection);
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Replaces a shared run in this ring with the other ring's remaining edges, so the two
        /// outlines become one. The run must come from Intersection against the same ring.
        /// </summary>
        public void UnionByIntersection(IThiessenRing polygon, IList<IIntersectionPolygonEdge> intersectionEdges)
        {
            if (intersectionEdges.Count == 0)
                return;

            // The direction of the first shared edge in both rings decides whether the other
            // ring's edges are copied as they are or walked backwards and reversed.
            bool isCoOriented = (this[intersectionEdges[0].FirstPolygonIndex].IsCoOriented(polygon[intersectionEdges[0].SecondPolygonIndex]));

            // The run's start in this ring is the index whose cyclic predecessor is not in the
            // run. If no such index exists, as when the whole ring is shared, FirstOrDefault
            // yields 0.
            int intersectionPosition = intersectionEdges.Select(e => e.FirstPolygonIndex).FirstOrDefault(p => intersectionEdges.All(e => e.FirstPolygonIndex != UnwrapCyclicIndex(p - 1)));

            // Deleting at a fixed position removes the run one edge at a time, and once that
            // position reaches the list end it wraps to 0. Example: with 6 edges and a run at 4, 5
            // and 0, deletes happen at 4, at 4, then at min(4,4)=4, which wraps to 0, leaving 3
            // edges.
            for (int i = 0; i < intersectionEdges.Count; i++)
                DeleteEdgeAtCyclic(System.Math.Min(intersectionPosition, m_edges.Count));

            // In that example the insert point clamps to 3, so the new edges are appended after
            // the surviving ones.
            int insertPosition = System.Math.Min(intersectionPosition, m_edges.Count);
            int edgesCount = polygon.LinesCount - intersectionEdges.Count;
            for (int i = 0; i < edgesCount; i++)
            {
                IThiessenPolygonEdge copyEdge;
                // When the shared edges run opposite ways, the other ring is walked forward from
                // just past the run's last edge and keeps its edge directions.
                if (!isCoOriented)
                {
                    int copyEdgeIndex = intersectionEdges[intersectionEdges.Count - 1].SecondPolygonIndex + 1 + i;
                    copyEdgeIndex = polygon.UnwrapCyclicIndex(copyEdgeIndex);
                    copyEdge = polygon[copyEdgeIndex];
                }
                else
                {
                    // When they run the same way, the other ring is walked backwards from just
                    // before the run's first edge and each edge is reversed. Reverse changes the
                    // edge object itself, which the other ring still holds.
                    int copyEdgeIndex = intersectionEdges[0].SecondPolygonIndex - 1 - i;
                    copyEdgeIndex = polygon.UnwrapCyclicIndex(copyEdgeIndex);
                    copyEdge = polygon[copyEdgeIndex];
                    copyEdge.Reverse();
                }

                InsertEdge(insertPosition + i, copyEdge);
            }

            // Renumbers all registry entries, after the deletes and inserts left them stale.
            RecalculatePositions(0);
        }


        public bool IntersectsLine(double x1, double y1, double x2, double y2)
        {
            // Early reject, done only when the ring has an extent and both endpoints lie beyond
            // the same side of it.
            if (m_xMax >= m_xMin && (x1 > m_xMax && x2 > m_xMax || x1 < m_xMin && x2 < m_xMin || y1 > m_yMax && y2 > m_yMax || y1 < m_yMin && y2 < m_yMin))
            {
                return false;
            }

            // An endpoint inside the ring counts as intersecting even if the segment crosses no
            // edge.
            if (ContainsPoint(x1, y1) || ContainsPoint(x2, y2))
                return true;

            GeometryLine testLine = new GeometryLine(x1, y1, x2, y2);

            GeometryLine tempLine = new GeometryLine();
            for (int i = 0; i < m_edges.Count; i++)
            {
                var edge = m_edges[i];

                // An edge crosses the segment when the segment's line separates the edge's
                // endpoints and the edge's line separates the segment's endpoints.
                if (testLine.SeparatesTwoPoints(edge.Start.X, edge.Start.Y, edge.End.X, edge.End.Y))
                {
                    tempLine.Initialize(edge.Start.X, edge.Start.Y, edge.End.X, edge.End.Y);
                    if (tempLine.SeparatesTwoPoints(x1, y1, x2, y2))
                        return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Even-odd test: counts edges that straddle the point's y and cross the horizontal ray to
        /// its right; an odd count means inside.
        /// </summary>
        private bool ContainsPoint(double x, double y)
        {
            bool isContained = false;
            for (int i = 0; i < m_edges.Count; i++)
            {
                var edge = m_edges[i];

                // A y equal to an edge end is nudged by PRECISION toward that edge's other end, so
                // the ray does not pass exactly through a vertex. The nudged y carries over to
                // later edges, and horizontal edges have sign 0, so they leave y unchanged.
                if (y == edge.End.Y)
                {
                    y += System.Math.Sign(edge.Start.Y - edge.End.Y) * FortuneComputation.PRECISION;
                }
                else if (y == edge.Start.Y)
                {
                    y += System.Math.Sign(edge.End.Y - edge.Start.Y) * FortuneComputation.PRECISION;
                }

                // The division runs only when the straddle test passes, which needs different end
                // Y values, so it never divides by zero.
                if ((edge.Start.Y > y) != (edge.End.Y > y) &&
                (x < (edge.End.X - edge.Start.X) * (y - edge.Start.Y) / (edge.End.Y - edge.Start.Y) + edge.Start.X))
                {
                    isContained = !isContained;
                }
            }

            return isContained;
        }


        #endregion
    }
}
