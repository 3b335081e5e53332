using System.Collections.Generic;
using Evdania.Basestructures.Algorithm;
using Xunit;

namespace Evdania.Tests.P067
{
    public class BellmanFordTests
    {
        [Fact]
        public void ShortestFlowTimesToTheOutlet()
        {
            // Edges point in flow direction; the outlet C is the start, as in the flow-time
            // assistant of 056.
            var a = new BellmanFordNode("A");
            var b = new BellmanFordNode("B");
            var c = new BellmanFordNode("C");
            var d = new BellmanFordNode("D");
            var e = new BellmanFordNode("E");
            var x = new BellmanFordNode("X");
            var ab = new BellmanFordEdge("A-B", a, b);
            var bc = new BellmanFordEdge("B-C", b, c);
            var ac = new BellmanFordEdge("A-C", a, c);
            var cd = new BellmanFordEdge("C-D", c, d);
            var ex = new BellmanFordEdge("E-X", e, x);
            // Drawn against the flow and turned round, as 056 does for pipes with negative slope.
            cd.InvertInPlace();
            var edges = new List<BellmanFordEdge> { ac, ex, bc, ab, cd };
            var weights = new Dictionary<BellmanFordEdge, double> { { ab, 1 }, { bc, 2 }, { ac, 5 }, { cd, 1 }, { ex, 1 } };

            BellmanFordResult result = BellmanFord.Process(c, edges, weights);

            Assert.Equal(4, result.Distances.Count);
            Assert.Equal(0, result.Distances[c]);
            Assert.Equal(2, result.Distances[b]);
            Assert.Equal(3, result.Distances[a]);
            Assert.Equal(1, result.Distances[d]);
            Assert.False(result.Distances.ContainsKey(e));
            Assert.Same(a, result.FarthestNode);
            Assert.Equal(3, result.MaxDistance);
            Assert.Equal(new[] { c, b, a }, result.GetPath(a));
            Assert.Empty(result.GetPath(e));
            Assert.Same(d, result.WhichNodeIsNearestReachable(new List<BellmanFordNode> { a, e, d }));
            Assert.Null(result.WhichNodeIsNearestReachable(new List<BellmanFordNode> { e, x }));
        }
    }
}
