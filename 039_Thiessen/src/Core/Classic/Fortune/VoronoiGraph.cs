/*
 * Keeps the vertices and edges found by the Fortune sweep in two hash sets. Only edges are
 * exposed, through Edges, and edges can be removed after being added.
 */
namespace Thiessen.Core.Classic.Fortune
{
	using System.Collections.Generic;

	/// <summary>
	/// Diese Klasse stellt einen ungerichteten Graphen dar.
	/// </summary>
	public sealed class VoronoiGraph
	{
	    public VoronoiGraph()
	    {
            VerticesHash = new FortuneHashSet<FortuneVector>();
	        EdgesHash = new FortuneHashSet<FortuneVoronoiEdge>();
	    }

        private FortuneHashSet<FortuneVector> VerticesHash { get; set; }
        private FortuneHashSet<FortuneVoronoiEdge> EdgesHash { get; set; }

        /// <summary>
        /// The set itself is returned, so later AddEdge or RemoveEdge calls show through it.
        /// </summary>
        public IEnumerable<FortuneVoronoiEdge> Edges { get { return EdgesHash; } }

		public void AddVertex(FortuneVector vertex)
		{
			VerticesHash.Add(vertex);
		}

		public void AddEdge(FortuneVoronoiEdge edge)
		{
			EdgesHash.Add(edge);
		}

		public void RemoveEdge(FortuneVoronoiEdge edge)
		{
			EdgesHash.Remove(edge);
		}
	}
}
