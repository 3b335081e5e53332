/*
 * Removes runs of vertices flagged IsQuasy from every ring of TopologyContent and replaces the
 * edges spanning each run with one connecting edge. RemoveFakeVertices walks each ring with a
 * private cursor that tracks the last real vertex and the current vertex, and both indices wrap
 * around the ring. TopologyContent must be set before the call, because the rings and the shared
 * edge dictionary are both read through it.
 */
using System;
using System.Collections.Generic;

namespace Thiessen.Topology.Construction
{
	public class FakeVerticesHandler : IFakeVerticesHandler
	{
		private IDictionary<ISimpleTopologyEdge, ISimpleTopologyEdge> TopologyEdges
		{
			get
			{
				return TopologyContent.TopologyEdges;
			}
		}

		public ISimplePolygonTopologyContent TopologyContent { get; set; }

		private IEnumerable<ISimpleTopologyRing> TopologyRings
		{
			get
			{
				return TopologyContent.TopologyRings;
			}
		}

		#region IFakeVerticesHandler Members

		public void RemoveFakeVertices()
		{
			foreach (ISimpleTopologyRing ring in TopologyRings)
			{
				RemoveFakeVertices(ring);
			}
		}

		#endregion

		#region Implementation

		private void RemoveFakeVertices(ISimpleTopologyRing ring)
		{
			// The count is captured before any removal, so the loop takes exactly as many steps as
			// the ring had vertices at the start, even though removals shrink the ring.
			int sequenceLength = ring.Vertices.Count;
			// This must run before IsAutonomousRing is read here and in IsNotFakeVertex. In an
			// autonomous ring, vertex 0 is treated as real and the scan starts from it.
			ring.AnalyseIfRingIsAutonomous();
			FakeVerticesCursor cursor = new FakeVerticesCursor(ring);
			cursor.LastRealIndex = ring.IsAutonomousRing ?
									0 : ring.GetFirstRealVertexIndex();

			cursor.GetNextVertex();

			while (sequenceLength > 0)
			{
				if (IsNotFakeVertex(ring, cursor.CurrentVertexIndex))
				{
					// Two real vertices that are neighbours just move the cursor on. Otherwise
					// everything between them is collapsed, and the cursor is repositioned by
					// OnLastFakesRemoved instead of GetNextVertex.
					if (ring.IsNoIntermediateVertexBetween(cursor.LastRealIndex, cursor.CurrentVertexIndex))
					{
						cursor.AssignLastRealToCurrent();
						cursor.GetNextVertex();
					}
					else
					{
						// все вершины между 
						// LastRealVertex и CurrentVertex
						// фейковые.разумеется!
						RemoveFakeElementsBetweenTwoRealVertices(ring, cursor);
					}
				}
				else
				{
					cursor.GetNextVertex();
				}

				sequenceLength--;
			}
		}

		private void RemoveFakeElementsBetweenTwoRealVertices(ISimpleTopologyRing ring, FakeVerticesCursor verticesCursor)
		{
			int lastNotFakeIndex = verticesCursor.LastRealIndex;
			int firstFakeIndex = verticesCursor.FirstFakeVertexIndex();
			int lastlFakeIndex = verticesCursor.PreviousVertexIndex();

			// If the edge leaving the last real vertex was already removed, its Replacement is
			// reused. Otherwise a new edge is built over the edges from the last real vertex to
			// the last fake vertex.
			ISimpleTopologyEdge connectingEdge = ring.Edges[lastNotFakeIndex].IsRemoved ?
				ring.Edges[lastNotFakeIndex].Replacement :
				ring.MakeReplacementEdge(lastNotFakeIndex, lastlFakeIndex, TopologyEdges);

			// Example: the real vertices are at 1 and 4 and the fakes are at 2 and 3. Edges 1 to 3
			// are removed, vertices 2 and 3 are removed, and the connecting edge goes in at index
			// 1. The old vertex 4 is now at index 2.
			ring.Edges.RemoveItemsCyclic(lastNotFakeIndex, lastlFakeIndex);
			ring.Vertices.RemoveItemsCyclic(firstFakeIndex, lastlFakeIndex);

			// When the removed range wrapped past the end of the ring, the old index can now be
			// past the end of Edges, so the edge is appended.
			if (lastNotFakeIndex >= ring.Edges.Count)
			{
				ring.Edges.Add(connectingEdge);
			}
			else
			{
				ring.Edges.Insert(lastNotFakeIndex, connectingEdge);
			}

			verticesCursor.OnLastFakesRemoved();
		}

		private static bool IsNotFakeVertex(ISimpleTopologyRing ring, int vertexIndex)
		{
			// && binds tighter than ||, so vertex 0 of an autonomous ring counts as real whatever
			// its IsQuasy flag says.
			return ring.IsAutonomousRing && vertexIndex == 0 || !ring.Vertices[vertexIndex].IsQuasy;
		}

		#endregion

		#region FakeVerticesCursor private class

		private class FakeVerticesCursor
		{
			private readonly ISimpleTopologyRing m_ring;

			public FakeVerticesCursor(ISimpleTopologyRing ring)
			{
				m_ring = ring;
				CurrentVertexIndex = -1;
				LastRealIndex = -1;
			}

			public int LastRealIndex { get; set; }
			public int CurrentVertexIndex { get; set; }

			public void AssignLastRealToCurrent()
			{
				LastRealIndex = CurrentVertexIndex;
			}

			public void GetNextVertex()
			{
				// On the first call CurrentVertexIndex is -1, so the walk starts just after
				// LastRealIndex.
				Int32 nextVertextIndex = CurrentVertexIndex < 0 ? LastRealIndex + 1 : CurrentVertexIndex + 1;
				CurrentVertexIndex = m_ring.Vertices.WrapIndexCyclicIfNeed(nextVertextIndex);
			}

			public Int32 PreviousVertexIndex()
			{
				return m_ring.Vertices.WrapIndexCyclicIfNeed(CurrentVertexIndex - 1);
			}

			public Int32 FirstFakeVertexIndex()
			{
				return m_ring.Vertices.WrapIndexCyclicIfNeed(LastRealIndex + 1);
			}

			/// <summary>
			/// After a removal, the real vertex that was current sits right after the last real
			/// vertex. It becomes the new last real vertex, and the scan continues with the vertex
			/// after it.
			/// </summary>
			public void OnLastFakesRemoved()
			{
				LastRealIndex = m_ring.Vertices.WrapIndexCyclicIfNeed(LastRealIndex + 1);
				CurrentVertexIndex = m_ring.Vertices.WrapIndexCyclicIfNeed(LastRealIndex + 1);
			}
		}
		#endregion
	}
}
