using System.Collections.Generic;
using System.Linq;
using SharpBoostVoronoi.Output;

namespace Voronoi.Business.Construction
{
    /// <summary>
    /// The edges of one engine cell, in the order they run around it. Cells of one input item
    /// (a segment and its end points) are merged into one ring by dropping the edges they share.
    /// </summary>
    public class MergableCell
    {
        public Edge[] Edges { get; }

        public MergableCell(Edge[] edges)
        {
            Edges = edges;
        }

        /// <summary>
        /// An edge that runs to infinity leaves the cell open.
        /// </summary>
        public bool IsInfinite => Edges.Any(e => e.Start < 0 || e.End < 0);

        /// <summary>
        /// Merges every given cell that touches this one (directly or through another merged
        /// cell); cells that touch none come back as cells of their own.
        /// </summary>
        public IEnumerable<MergableCell> TryMerge(MergableCell[] subCells)
        {
            var rest = subCells.ToList();
            var edges = Edges.ToList();
            bool found;
            do
            {
                found = false;
                foreach (var cell in rest.ToList())
                {
                    var shared = cell.Edges.Where(e => edges.Any(o => IsTwin(o, e))).ToList();
                    if (shared.Count > 0)
                    {
                        edges.RemoveAll(o => shared.Any(e => IsTwin(o, e)));
                        edges.AddRange(cell.Edges.Except(shared));
                        rest.Remove(cell);
                        found = true;
                    }
                }
            }
            while (found);

            foreach (var ring in Chain(edges))
            {
                yield return new MergableCell(ring);
            }
            // Cells not joined to this one are merged among themselves.
            if (rest.Count > 0)
            {
                foreach (var cell in rest[0].TryMerge(rest.Skip(1).ToArray()))
                {
                    yield return cell;
                }
            }
        }

        private static bool IsTwin(Edge a, Edge b)
        {
            return a.Start == b.End && a.End == b.Start && a.Cell != b.Cell;
        }

        /// <summary>
        /// Orders the edges so that each starts where the one before ends; edges that form
        /// separate rings give separate cells.
        /// </summary>
        private static IEnumerable<Edge[]> Chain(List<Edge> edges)
        {
            var left = new List<Edge>(edges);
            while (left.Count > 0)
            {
                var ring = new List<Edge> { left[0] };
                left.RemoveAt(0);
                while (true)
                {
                    var last = ring[ring.Count - 1];
                    var next = left.FindIndex(e => e.Start == last.End);
                    if (next < 0 || last.End == ring[0].Start)
                    {
                        break;
                    }
                    ring.Add(left[next]);
                    left.RemoveAt(next);
                }
                yield return ring.ToArray();
            }
        }
    }
}
