/*
 * Builds a topology with shared vertices and shared edges from result polygons. BuildTopology runs
 * three steps in order. First it makes one ring per exterior and interior ring with deduplicated
 * vertices. Next it splits rings at vertices of other rings that lie on their boundary. Last it
 * cuts each ring's geometry into edges between consecutive vertices, reusing an equal edge where
 * one exists. Ring ids are each ring's position in TopologyRings when it is created, and
 * m_polygonIndex lives with the instance and is only ever added to.
 */
using System;
using Thiessen.CoreGeometry;
using System.Collections.Generic;

namespace Thiessen.Topology.Construction
{
	public class SimplePolygonTopologyConstructor : ISimplePolygonTopologyConstructor
	{
		/// <summary>
		/// Vertex-on-ring tests use twice this value, 0.002.
		/// </summary>
		private const double PRECISION = 0.001;

		#region ISimplePolygonTopologyConstructor Members

		public ISimplePolygonTopologyContent BuildTopology(IThiessenResultPolygonsCollection members)
		{
			ConstructedContent = InstantiateTopologyContent();

			ConstructTopologyPolygons(members);

			IncludeAllVerticesIntoPolygons();

			CollectEdgeCandidates();

			return ConstructedContent;
		}

		#endregion

		#region Action members

		#region AddRing()

		private void AddRing(ISimpleTopologyRing topologyPolygon)
		{
			m_polygonIndex.AddGeometry(topologyPolygon);
			ConstructedContent.TopologyRings.Add(topologyPolygon);
		}
		#endregion

		#region AttachEdgeToItsVerticesAndPolygon()

		private static void AttachEdgeToItsVerticesAndPolygon(ISimpleTopologyEdge edge, ISimpleTopologyRing polygon)
		{
			edge.FromVertex.Edges.Add(edge);
			edge.ToVertex.Edges.Add(edge);

			polygon.AddEdgeWithBindingToPolygon(edge);
		}
		#endregion

		#region IncludeAllVerticesIntoPolygons()

		private void IncludeAllVerticesIntoPolygons()
		{
			foreach (ISimpleTopologyVertex vertex in ConstructedContent.Vertices)
			{
				foreach (ISimpleTopologyRing polygon in m_polygonIndex.GetPotentiallyIntersectingGeometries(vertex))
				{
					// Rings that already hold the vertex are skipped, and only a vertex inside the
					// ring's extent, within tolerance, triggers a split attempt.
					if (!polygon.Vertices.Contains(vertex))
					{
						if (polygon.ThiessenExtent.ContainsPointWithPrecision(vertex.X, vertex.Y, 2 * PRECISION))
						{
							polygon.TrySplitWithVertext(vertex, 2 * PRECISION);
						}
					}
				}
			}
		}

		#endregion

		#region CreateOrGetEdge()

		/// <summary>
		/// Returns the stored equal edge when there is one, so two rings that share a boundary hold
		/// the same edge object.
		/// </summary>
		private ISimpleTopologyEdge CreateOrGetEdge(ISimpleTopologyEdge edge)
		{
			if (!ConstructedContent.ContainsEdge(edge))
			{
				ConstructedContent.AddEdge(edge);
			}
			else
			{
				edge = ConstructedContent.GetEtalonEdgeEqualToCurrent(edge);
			}

			return edge;
		}
		#endregion

		#region AddPolygonVertext()

		/// <summary>
		/// Vertices are deduplicated the same way, so neighbouring rings share vertex objects.
		/// </summary>
		private void AddPolygonVertext(ISimpleTopologyRing topologyPolygon, ISimpleTopologyVertex vertex)
		{
			if (!ConstructedContent.ContainsVertex(vertex))
			{
				ConstructedContent.AddVertex(vertex);
			}
			else
			{
				vertex = ConstructedContent.GetEtalonVertexEqualToCurrent(vertex);
			}

			topologyPolygon.Vertices.Add(vertex);
		}
		#endregion

		#region  InstantiateTopologyContent()

		private ISimplePolygonTopologyContent InstantiateTopologyContent()
		{
			return new SimplePolygonTopologyContent();
		}
		#endregion

		#region ConstructTopologyPolygons()

		private void ConstructTopologyPolygons(IThiessenResultPolygonsCollection members)
		{
			foreach (Int32 externalElementId in members.Oids)
			{
				IEnginePolygon resultMember = members[externalElementId].Shape;

				foreach (IEngineRing externalRingGeometry in resultMember.GetExteriorRings())
				{
					// This is read before the exterior ring is added, so it equals that ring's id.
					// Interior rings store it as their externalId, while exterior rings get -1.
					int externalRingId = ConstructedContent.TopologyRings.Count;

					AddTopologyPolygonCreatedByPoints(externalElementId, externalRingGeometry, -1);

					foreach (IEngineRing internalRingGeometry in resultMember.GetInteriorRings(externalRingGeometry))
					{
						AddTopologyPolygonCreatedByPoints(externalElementId, internalRingGeometry, externalRingId);
					}
				}
			}
		}

		private void AddTopologyPolygonCreatedByPoints(int parentId, IEngineRing geometry, int externalId)
		{
			int polygonId = ConstructedContent.TopologyRings.Count;
			ConstructedContent.AssociateInternalRingIdWithInputElementId(polygonId, parentId);
			ISimpleTopologyRing topologyRing = new SimpleTopologyRing(polygonId, externalId) { Geometry = geometry.CreateClone<IEngineRing>() };

			foreach (IEnginePoint pointGeometry in topologyRing.Geometry.ToPoints())
			{
				ISimpleTopologyVertex vertex = new SimpleTopologyVertex(pointGeometry);
				AddPolygonVertext(topologyRing, vertex);
			}
			AddRing(topologyRing);
		}

		#endregion

		/// <summary>
		/// Segments pile up until one ends at the next vertex. Following segments are then added
		/// while SegmentBelongsToTheSameEdge holds, and the pile becomes one edge. For example, the
		/// segments A to X and then X to B form the edge A to B. Segments left over after the last
		/// vertex are added to edge 0, and a closed ring must end with one edge per vertex.
		/// </summary>
		private void CollectEdgeCandidates()
		{
			foreach (ISimpleTopologyRing ring in ConstructedContent.TopologyRings)
			{
				int vertexId = 0;
				int segmentId = 0;
				IList<IEngineSegment> edgeSegments = new List<IEngineSegment>();

				while (segmentId < ring.Geometry.SegmentCount)
				{
					IEngineSegment segment = ring.Geometry.GetSegment(segmentId);

					if (vertexId < ring.Vertices.Count)
					{
						ISimpleTopologyVertex startVertex = ring.Vertices[vertexId];
						int nextVertexId = ring.GetNextVertexIndex(vertexId);
						ISimpleTopologyVertex endVertex = ring.Vertices[nextVertexId];

						edgeSegments.Add(segment);

						if (endVertex.Equals(segment.ToPoint))
						{
							//Gather edge segments, which aren't vertices
							while (ring.SegmentBelongsToTheSameEdge(segmentId + 1, nextVertexId))
							{
								edgeSegments.Add(ring.Geometry.GetSegment(segmentId + 1));
								segmentId++;
							}

							ISimpleTopologyEdge simpleTopologyEdge = CreateOrGetEdge(endVertex, startVertex, edgeSegments);
							AttachEdgeToItsVerticesAndPolygon(simpleTopologyEdge, ring);
							vertexId++;
							edgeSegments.Clear();
						}
					}
					else
					{
						edgeSegments.Add(segment);
					}

					segmentId++;
				}

				if (ring.Edges.Count != ring.Vertices.Count)
				{
					throw new Exception("Edges amount is not equal to vertex amount");
				}

				if (edgeSegments.Count > 0 && ring.Edges.Count > 0)
				{
					ring.Edges[0].AddSegmentsToEdge(edgeSegments, true);
				}
			}
		}

		/// <summary>
		/// The vertices come in as (to, from) and go to the edge as (from, to). The call site
		/// passes (endVertex, startVertex), so each edge runs from the start vertex to the end
		/// vertex.
		/// </summary>
		private ISimpleTopologyEdge CreateOrGetEdge(ISimpleTopologyVertex toVertex, ISimpleTopologyVertex fromVertex, IList<IEngineSegment> edgeSegments)
		{
			ISimpleTopologyEdge edge = new SimpleTopologyEdge(fromVertex, toVertex, edgeSegments);
			return CreateOrGetEdge(edge);
		}

		private ISimplePolygonTopologyContent ConstructedContent { get; set; }

		SimplePolygonSpatialIndex m_polygonIndex = new SimplePolygonSpatialIndex();

		#endregion
	}
}
