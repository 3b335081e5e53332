/*
 * Declares a graph node type that adds nothing beyond its named base.
 */
namespace Evdania.Basestructures.Algorithm
{
    public class BellmanFordNode : BellmanFordObject
    {
        public BellmanFordNode(string name) : base(name) { }
    }
}
