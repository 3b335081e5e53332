/*
 * Debug helpers for the front tree and the Voronoi graph. LogFortuneFront renders the beach line
 * as text, while the other methods pick edges whose sites or vertices lie near a given point, or
 * the edges of a point and its neighbours in a cyclic list, and pass each to DumpEdge.
 */
namespace Thiessen.Core.Classic.Fortune
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Custom logger
    /// </summary>
    internal static class FortuneLogger
    {
        /// <summary>
        /// In-order walk: data nodes are leaves and every other node is split into its left and
        /// right subtrees, so sites appear from left to right. Example: an edge node over (1, 2)
        /// and (3, 4) gives (1.00, 2.00) | (3.00, 4.00).
        /// </summary>
        public static string LogFortuneFront(FortuneFrontNode frontRootNode)
        {
            if (frontRootNode is FortuneFrontDataNode)
            {
                return LogDataNode((FortuneFrontDataNode) frontRootNode);
            }
            else
            {
                string leftData = LogFortuneFront(frontRootNode.Left);
                string rightData = LogFortuneFront(frontRootNode.Right);

                return leftData + " | " + rightData;
            }
        }

        public static void LogCircleEventIfAtPoint(FortuneCircleEvent circleEvent, double x, double y)
        {
            if (Math.Abs(circleEvent.Center.X - x) < 0.1)
            {
                double dist = Math.Abs(circleEvent.Center.Y - y);
            }
        }


        /// <summary>
        /// Rounds to two decimals and formats with F2, so the decimal separator follows the current
        /// culture.
        /// </summary>
        private static string LogDataNode(FortuneFrontDataNode dataNode)
        {
            return string.Format("({0:F2}, {1:F2})", Math.Round(dataNode.DataPoint.X, 2),
                Math.Round(dataNode.DataPoint.Y, 2));
        }

        /// <summary>
        /// Helper function for problematic point detection at the stage of Front tree retrieval
        /// </summary>
        public static void LogEdges(VoronoiGraph voronoiGraph, double x, double y)
        {
            FortuneVector problemVector = new FortuneVector(x, y);
            bool anyEdges = false;

            foreach (FortuneVoronoiEdge edge in voronoiGraph.Edges)
            {
                if (!edge.IsInfinite)
                {
                    if (Math.Abs(edge.FromVertex.X - 1081.94) < 0.1)
                    {
                        double dist = Math.Abs(edge.FromVertex.Y - 768.84);
                    }
                }

                // && binds tighter than ||, so an edge matches when its left or its right site
                // lies within 0.01 of the point in both coordinates; each null check
                // short-circuits only its own site.
                if ((edge.LeftData != null && Math.Abs(edge.LeftData.X - problemVector.X) < 0.01) &&
                    Math.Abs(edge.LeftData.Y - problemVector.Y) < 0.01 ||
                    (edge.RightData != null && Math.Abs(edge.RightData.X - problemVector.X) < 0.01 &&
                     Math.Abs(edge.RightData.Y - problemVector.Y) < 0.01))
                {
                    anyEdges = true;
                    DumpEdge(edge);
                }
            }
        }

        /// <summary>
        /// Helper function for Voronoi tree retrieval
        /// </summary>
        /// <param name="voronoiGraph"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public static void LogEdgesAdjacentToNode(VoronoiGraph voronoiGraph, double x, double y)
        {
            FortuneVector vector = new FortuneVector(x, y);

            foreach (FortuneVoronoiEdge edge in voronoiGraph.Edges)
            {
                // Fully infinite edges are skipped; an edge matches when its From or its To vertex
                // lies within 0.01 of the point in both coordinates, and an edge matching at both
                // ends is dumped twice.
                if (!edge.IsInfinite)
                {
                    if (edge.FromVertex != null && Math.Abs(edge.FromVertex.X - vector.X) < 0.01 &&
                        Math.Abs(edge.FromVertex.Y - vector.Y) < 0.01)
                    {
                        DumpEdge(edge);
                    }

                    // To is tested only on edges with no infinite end.
                    if (!edge.IsPartlyInfinite && edge.ToVertex != null && Math.Abs(edge.ToVertex.X - vector.X) < 0.01 &&
                        Math.Abs(edge.ToVertex.Y - vector.Y) < 0.01)
                    {
                        DumpEdge(edge);
                    }
                }
            }
        }

        /// <summary>
        /// Helper function for problematic point detection at the final stage of Voronoi tree retrieval
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="roundedEdges"></param>
        /// <param name="points"></param>
        public static void DumpEdgesForNode(double x, double y,
            IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges, IList<FortuneVector> points)
        {
            FortuneVector problemVector = new FortuneVector(x, y);
            // Takes the first point within 0.1 of (x, y) in both coordinates; with no such point
            // nothing is dumped.
            FortuneVector problemPoint =
                points.FirstOrDefault(k => Math.Abs(k.X - problemVector.X) < 0.1 &&
                                           Math.Abs(k.Y - problemVector.Y) < 0.1);

            if (problemPoint != null)
            {
                int indexOfProblemPoint = points.IndexOf(problemPoint);
                DumpEdges(roundedEdges, problemPoint);

                // The first point's predecessor wraps around to the last index.
                FortuneVector prevPoint = points[indexOfProblemPoint > 0 ? indexOfProblemPoint - 1 : points.Count - 1];
                DumpEdges(roundedEdges, prevPoint);

                int indexOfCurrentPoint = indexOfProblemPoint;
                int indexOfPrevPoint = indexOfCurrentPoint - 1;
                // The successor wraps the other way: with 4 points, index 3 is followed by index
                // 0.
                int indexOfNextPoint = indexOfProblemPoint < points.Count - 1 ? indexOfProblemPoint + 1 : 0;
                FortuneVector nextPoint = points[indexOfNextPoint];
                DumpEdges(roundedEdges, nextPoint);
            }
        }

        private static void DumpEdges(IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges,
            FortuneVector preceedingPointVector)
        {
            // The indexer throws KeyNotFoundException when the point is not a key of roundedEdges.
            IList<FortuneVoronoiEdge> prevPointEdges = roundedEdges[preceedingPointVector];
            foreach (FortuneVoronoiEdge prevPointEdge in prevPointEdges)
            {
                DumpEdge(prevPointEdge);
            }
        }

        /// <summary>
        /// Mock for edge dumping :)
        /// Just a simple mock
        /// </summary>
        /// <param name="edge"></param>
        private static void DumpEdge(FortuneVoronoiEdge edge)
        {
        }
    }
}
