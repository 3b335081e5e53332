using System.Collections.Generic;
using System.Linq;

namespace Evdania.Basestructures.Algorithm
{
    /// <summary>
    /// Shortest paths to one node (the start), found by the Bellman-Ford relaxation. An edge is
    /// walked against its direction, from NodeTo to NodeFrom: a sewer network built with edges in
    /// flow direction and its outlet as start gives each upstream node its flow time to the
    /// outlet.
    /// </summary>
    public static class BellmanFord
    {
        public static BellmanFordResult Process(BellmanFordNode start, List<BellmanFordEdge> edges,
                                                Dictionary<BellmanFordEdge, double> weights)
        {
            var distances = new Dictionary<BellmanFordNode, double> { { start, 0.0 } };
            var next = new Dictionary<BellmanFordNode, BellmanFordNode>();

            // At most one pass per node; a pass without any change ends the search early.
            int nodeCount = edges.SelectMany(e => new[] { e.NodeFrom, e.NodeTo }).Distinct().Count();
            for (int pass = 0; pass < nodeCount; pass++)
            {
                bool changed = false;
                foreach (BellmanFordEdge edge in edges)
                {
                    if (!distances.TryGetValue(edge.NodeTo, out double distanceTo))
                    {
                        continue;
                    }
                    double distance = distanceTo + weights[edge];
                    if (!distances.TryGetValue(edge.NodeFrom, out double old) || distance < old)
                    {
                        distances[edge.NodeFrom] = distance;
                        next[edge.NodeFrom] = edge.NodeTo;
                        changed = true;
                    }
                }
                if (!changed)
                {
                    break;
                }
            }
            return new BellmanFordResult(start, distances, next);
        }
    }

    public class BellmanFordResult
    {
        private readonly BellmanFordNode start;
        private readonly Dictionary<BellmanFordNode, BellmanFordNode> next;

        internal BellmanFordResult(BellmanFordNode start, Dictionary<BellmanFordNode, double> distances,
                                   Dictionary<BellmanFordNode, BellmanFordNode> next)
        {
            this.start = start;
            Distances = distances;
            this.next = next;
        }

        /// <summary>
        /// Every node that reaches the start, with its shortest distance; the start itself has 0.
        /// </summary>
        public Dictionary<BellmanFordNode, double> Distances { get; }

        /// <summary>
        /// The node with the largest distance; the start when no other node reaches it.
        /// </summary>
        public BellmanFordNode FarthestNode
        {
            get { return Distances.Aggregate((a, b) => b.Value > a.Value ? b : a).Key; }
        }

        public double MaxDistance
        {
            get { return Distances[FarthestNode]; }
        }

        /// <summary>
        /// The nodes from the start to the given node along the shortest path; empty when the node
        /// does not reach the start.
        /// </summary>
        public List<BellmanFordNode> GetPath(BellmanFordNode node)
        {
            var path = new List<BellmanFordNode>();
            if (!Distances.ContainsKey(node))
            {
                return path;
            }
            for (BellmanFordNode current = node; current != start; current = next[current])
            {
                path.Add(current);
            }
            path.Add(start);
            path.Reverse();
            return path;
        }

        /// <summary>
        /// Of the given nodes the one with the smallest distance, or null when none is reached.
        /// </summary>
        public BellmanFordNode WhichNodeIsNearestReachable(List<BellmanFordNode> nodes)
        {
            return nodes.Where(Distances.ContainsKey).OrderBy(n => Distances[n]).FirstOrDefault();
        }
    }
}
