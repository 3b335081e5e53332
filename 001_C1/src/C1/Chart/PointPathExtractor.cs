/*
 * Joins a flat list of line segments into connected polylines. An undirected adjacency map is
 * built first. Each segment that no earlier path has consumed then starts a new path, which is
 * grown forward from its end and backward from its start through edges not yet used. A shared edge
 * set makes sure every segment lands in exactly one path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// Joins a flat list of line segments into connected paths.
    /// </summary>
    public static class PointPathExtractor
    {
        /// <summary>
        /// Extracts connected paths from a list where every two consecutive points form a segment.
        /// </summary>
        /// <param name="flatPoints">The segment end points.</param>
        /// <returns>The list of paths.</returns>
        public static List<List<_Point>> ExtractPaths(List<_Point> flatPoints)
        {
            // Edges are stored in one direction only, and _IsUsed checks both orders. As a result
            // each undirected segment is consumed once, and a segment listed twice counts as one.
            var usedEdges = new HashSet<(_Point, _Point)>();
            var adjacency = _BuildAdjacency(flatPoints);
            var paths = new List<List<_Point>>();

            // Requires an even count, because each pair i, i+1 is one segment.
            for (int i = 0; i < flatPoints.Count; i += 2)
            {
                var start = flatPoints[i];
                var end = flatPoints[i + 1];
                if (_IsUsed(start, end, usedEdges))
                {
                    continue;
                }

                var path = new List<_Point> { start, end };
                _MarkUsed(start, end, usedEdges);
                // Growing forward first and then backward collects both sides of a segment found
                // in the middle of a chain. Segments B-C, A-B, C-D, starting from B-C, give A, B,
                // C, D.
                _Extend(path, end, adjacency, usedEdges, true);
                _Extend(path, start, adjacency, usedEdges, false);
                paths.Add(path);
            }

            return paths;
        }

        private static Dictionary<_Point, List<_Point>> _BuildAdjacency(List<_Point> points)
        {
            var adjacency = new Dictionary<_Point, List<_Point>>();
            for (int i = 0; i < points.Count; i += 2)
            {
                var p1 = points[i];
                var p2 = points[i + 1];
                if (!adjacency.ContainsKey(p1))
                {
                    adjacency[p1] = new List<_Point>();
                }

                if (!adjacency.ContainsKey(p2))
                {
                    adjacency[p2] = new List<_Point>();
                }

                adjacency[p1].Add(p2);
                // Each point maps to every point it shares a segment with. Points meet only when
                // they are equal as dictionary keys.
                adjacency[p2].Add(p1);
            }

            return adjacency;
        }

        private static void _Extend(List<_Point> path, _Point from, Dictionary<_Point, List<_Point>> adjacency, HashSet<(_Point, _Point)> usedEdges, bool append)
        {
            var current = from;
            // The walk stops when no unused edge is left. A closed ring therefore ends back at its
            // first point, which then appears at both ends of the path.
            while (adjacency.TryGetValue(current, out var neighbors))
            {
                // Takes the first unused neighbor in list order. At a branch point the walk
                // follows the earliest-listed segment, and the remaining branches start their own
                // paths later.
                var nextIndex = neighbors.FindIndex(n => !_IsUsed(current, n, usedEdges));
                // A negative index means no unused edge is left at this point.
                if (nextIndex < 0)
                {
                    break;
                }

                var next = neighbors[nextIndex];

                _MarkUsed(current, next, usedEdges);
                if (append)
                {
                    path.Add(next);
                }
                else
                {
                    // Backward growth inserts at the front so that the path stays in walking
                    // order.
                    path.Insert(0, next);
                }

                current = next;
            }
        }

        private static bool _IsUsed(_Point p1, _Point p2, HashSet<(_Point, _Point)> usedEdges)
        {
            return usedEdges.Contains((p1, p2)) || usedEdges.Contains((p2, p1));
        }

        private static void _MarkUsed(_Point p1, _Point p2, HashSet<(_Point, _Point)> usedEdges)
        {
            usedEdges.Add((p1, p2));
        }
    }
}
