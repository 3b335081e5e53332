namespace Evdania.Basestructures.Algorithm
{
    /// <summary>
    /// Named element of a Bellman-Ford graph, node or edge. Two objects are equal only when they
    /// are the same instance, so equal names never merge nodes or edges.
    /// </summary>
    public abstract class BellmanFordObject
    {
        protected BellmanFordObject(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
