namespace Evdania.Basestructures.Algorithm
{
    /// <summary>
    /// Directed edge from NodeFrom to NodeTo. Its weight is kept by the caller, in the dictionary
    /// handed to BellmanFord.Process.
    /// </summary>
    public class BellmanFordEdge : BellmanFordObject
    {
        public BellmanFordEdge(string name, BellmanFordNode nodeFrom, BellmanFordNode nodeTo) : base(name)
        {
            NodeFrom = nodeFrom;
            NodeTo = nodeTo;
        }

        public BellmanFordNode NodeFrom { get; private set; }

        public BellmanFordNode NodeTo { get; private set; }

        /// <summary>
        /// Swaps NodeFrom and NodeTo.
        /// </summary>
        public void InvertInPlace()
        {
            BellmanFordNode node = NodeFrom;
            NodeFrom = NodeTo;
            NodeTo = node;
        }

        /// <summary>
        /// A new edge with the same name and nodes; being another instance, it is another key.
        /// </summary>
        public BellmanFordEdge Clone()
        {
            return new BellmanFordEdge(Name, NodeFrom, NodeTo);
        }
    }
}
