/*
 * Models one closed ring of the topology as an ordered vertex list, an ordered edge list and the
 * ring geometry. A non-negative external id marks the ring as internal, belonging to that external
 * ring. Edges are bound to the ring through their Left and Right ids. A run of edges can be merged
 * into one replacement edge kept in a shared registry. The ring geometry can be split at new
 * vertices and later rebuilt from the edges by UpdateGeometry, which sets the orientation by ring
 * kind.
 */
using Thiessen.Construction.Components;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Thiessen.Topology
{
    [DebuggerDisplay("Is Geometry Closed = {Geometry.IsClosed}")]
    public class SimpleTopologyRing : ISimpleTopologyRing, IThiessenExtentProvider
    {
        #region Ctor

        public SimpleTopologyRing(int id, int externalId)
        {
            ID = id;
            ExternalID = externalId;
            // Any negative external id, such as -1, means an external ring.
            IsInternal = externalId >= 0;
            // Both lists are UniqueValueList, and SplitAtDistance relies on a duplicate vertex not
            // growing the list.
            Edges = new UniqueValueList<ISimpleTopologyEdge>();
            Vertices = new UniqueValueList<ISimpleTopologyVertex>();
        } 

        #endregion

        #region Properties

        public int ID { get; private set; }

        public UniqueValueList<ISimpleTopologyEdge> Edges { get; private set; }

        public UniqueValueList<ISimpleTopologyVertex> Vertices { get; private set; }

        public bool IsInternal { get; private set; }

        public int ExternalID { get; set; }

        public bool IsAutonomousRing { get; private set; }

        public IEngineRing Geometry { get; set; }
        #endregion

        public Extent ThiessenExtent { get { return Geometry.ShapeExtent; } }

        #region public domain

        public void AnalyseIfRingIsAutonomous()
        {
            // A ring is autonomous when every vertex is quasi or there are no vertices, since the
            // search then returns -1.
            IsAutonomousRing = GetFirstRealVertexIndex() < 0;
        }

        public int GetFirstRealVertexIndex()
        {
            for (var i = 0; i < Vertices.Count; i++)
            {
                if (!Vertices[i].IsQuasy)
                    return i;
            }

            return -1;
        }

        public bool IsNoIntermediateVertexBetween(int firstVertexIndex, int secondVertexIndex)
        {
            return Vertices.GetDifferenceAlongCyclic(firstVertexIndex, secondVertexIndex) == 1;
        }

        public int GetNextVertexIndex(int currentVertexIndex)
        {
            // Wraps to 0 after the last index; with four vertices, index 3 gives 0.
            if (currentVertexIndex >= Vertices.Count - 1)
                return 0;

            return currentVertexIndex + 1;
        }

        public void AddEdgeWithBindingToPolygon(ISimpleTopologyEdge edge)
        {
            // With both sides unset, an internal ring takes Left and an external ring takes Right.
            // Otherwise this ring fills Left if it is unset, else Right. For example, an edge with
            // Left=-1 and Right=-1 on external ring 5 gets Right=5.
            if (edge.Left < 0 && edge.Right < 0)
            {
                if (IsInternal)
                    edge.Left = ID;
                else
                    edge.Right = ID;
            }
            else if (edge.Left < 0)
                edge.Left = ID;
            else
                edge.Right = ID;

            Edges.Add(edge);
        }

        public ISimpleTopologyEdge MakeReplacementEdge(int fromIndex, int toIndex, IDictionary<ISimpleTopologyEdge, ISimpleTopologyEdge> edgesRegistry)
        {
            ISimpleTopologyEdge replacement = null;
            // The loop runs GetDifferenceAlongCyclic(fromIndex, toIndex) + 1 times and wraps the
            // index, so a run may cross the end of the list.
            var edgeCount = Edges.GetDifferenceAlongCyclic(fromIndex, toIndex) + 1;
            var edgeIndex = fromIndex;
            for (;edgeCount > 0; edgeCount--)
            {
                edgeIndex = Edges.WrapIndexCyclicIfNeed(edgeIndex);
                var currentEdge = Edges[edgeIndex];

                // Each consumed edge leaves the registry and is pointed at the growing
                // replacement.
                edgesRegistry.Remove(currentEdge);
                replacement = ReplaceCurrentEdge(currentEdge, replacement);
                currentEdge.Replacement = replacement;

                edgeIndex++;
            }

            // Thrown when the loop did not run at all.
            if(replacement == null)
                throw new NullReferenceException("Replacement edge is null");


            /*          micro-optimization
             *  check the case when geometry of resultant edge is the same as one of existing (currently or previously removed)
             *  1) new edge only, else 
             *  2) update item as visible replacement item
             */

            if (!edgesRegistry.ContainsKey(replacement))
            {
                edgesRegistry.Add(replacement, replacement);
                return replacement;
            }

            var existingEdge = edgesRegistry[replacement];
            // Reuse is allowed only when both the stored edge and the new one have an unset side.
            // The stored edge's free side gets the new edge's bound ring id; for example, a
            // replacement with Left=-1 and Right=7 gives Max 7.
            if((existingEdge.Left < 0 || existingEdge.Right < 0) && (replacement.Left < 0 || replacement.Right < 0))
            {
                // only one thiessen polygon side is found - it's ok to sew together this paths
                if(existingEdge.Left < 0)
                    existingEdge.Left = Math.Max(replacement.Left, replacement.Right);
                else
                    existingEdge.Right = Math.Max(replacement.Left, replacement.Right);
                 
                // The same run is walked again, so every consumed edge points at the stored edge
                // instead of the discarded replacement.
                edgeCount = Edges.GetDifferenceAlongCyclic(fromIndex, toIndex) + 1;
                edgeIndex = fromIndex;
                for (; edgeCount > 0; edgeCount--)
                {
                    edgeIndex = Edges.WrapIndexCyclicIfNeed(edgeIndex);
                    Edges[edgeIndex].Replacement = existingEdge;
                    edgeIndex++;
                }
            } else
                throw new Exception("Similar replacement does exist already");

            return existingEdge;
        }

        private ISimpleTopologyEdge ReplaceCurrentEdge(ISimpleTopologyEdge edge, ISimpleTopologyEdge replacement)
        {
            // The first edge is cloned. Each later edge is attached at whichever end shares a
            // vertex instance with the replacement, and is reversed when its direction is
            // opposite. An edge that shares no vertex instance leaves the replacement unchanged.
            if (replacement == null)
                replacement = edge.CloneAsReplacementEdge();
            else if (ReferenceEquals(replacement.ToVertex, edge.FromVertex))
                replacement.AppendEdgeGeometry(edge);
            else if (ReferenceEquals(replacement.ToVertex, edge.ToVertex))
                replacement.AppendRevertedEdgeGeometry(edge);
            else if (ReferenceEquals(replacement.FromVertex, edge.ToVertex))
                replacement.InsertEdgeGeometryToBeginning(edge);
            else if (ReferenceEquals(replacement.FromVertex, edge.FromVertex))
                replacement.InsertRevertedEdgeGeometryToBeginning(edge);

            return replacement;
        }

        /// <summary>
        /// determine if the other ring shares any vertex with this one
        /// </summary>
        /// <param name="ring">other ring</param>
        public bool HasCommonVertex(ISimpleTopologyRing ring)
        {
            return ring.Vertices.Any(Vertices.Contains);
        }

        public ISimpleTopologyVertex GetNextVertext(int currentVertexIndex)
        {
            var index = GetNextVertexIndex(currentVertexIndex);
            return Vertices[index];
        }

        public virtual void SplitAtDistance(double distance, ISimpleTopologyVertex splitingVertex)
        {
            var previousDistance = 0.0;
            var vertexIndex = 0;
            var segmentIndex = 0;

            foreach (var segment in Geometry.ToSegments())
            {
                var segmentLength = segment.Length;
                // Only a distance strictly inside a segment splits it; a distance equal to a
                // segment end does nothing. For example, segments of lengths 3 and 4 with distance
                // 5 split the second segment 2 units from its start.
                if (previousDistance < distance && previousDistance + segmentLength > distance)
                {
                    var savedVerticesSize = Vertices.Count;
                    Vertices.Insert(vertexIndex + 1, splitingVertex);
                    // The list did not grow, so the vertex was already present and the ring is
                    // left unchanged.
                    if (Vertices.Count <= savedVerticesSize)
                        break;
                    IEngineSegment segment1, segment2;
                    segment.SplitAtAbsoluteDistance(distance - previousDistance, out segment1, out segment2);
                    // Both halves are snapped to copies of the vertex point, so the split point
                    // matches the vertex exactly.
                    segment1.ToPoint = splitingVertex.Geometry.CreateClone<IEnginePoint>();
                    segment2.FromPoint = splitingVertex.Geometry.CreateClone<IEnginePoint>();
                    Geometry.ReplaceSegment(segmentIndex, new [] {segment1, segment2});
                    break;
                }

                // vertexIndex follows the vertex at the start of the current segment. It advances
                // when a segment ends on the next vertex, so the new vertex is inserted after it
                // in order.
                if (vertexIndex < Vertices.Count - 1 && Vertices[vertexIndex + 1].Equals(segment.ToPoint))
                    vertexIndex++;
                previousDistance += segmentLength;
                segmentIndex++;
            }
        }

        public virtual void TrySplitWithVertext(ISimpleTopologyVertex vertex, double proximityPrecision)
        {
            double distanceFromPoint;
            // The returned value is compared with proximityPrecision. The out value is passed to
            // SplitAtDistance as the distance along the ring.
            var distance = Geometry.GetDistanceFromPoint(vertex.Geometry, out distanceFromPoint);
            if (distance <= proximityPrecision)
                SplitAtDistance(distanceFromPoint, vertex);
        }

        public virtual bool SegmentBelongsToTheSameEdge(int segmentIndex, int nextVertexIndex)
        {
            if (segmentIndex >= Geometry.SegmentCount || Vertices.Count == 0)
                return false;
            var segment = Geometry.GetSegment(segmentIndex);
            var vertex2 = Vertices[nextVertexIndex];
            var vertex3 = GetNextVertext(nextVertexIndex);
            
            // True when the segment ends on the vertex at nextVertexIndex and the vertex after it
            // is at a different place.
            return vertex2.Equals(segment.ToPoint) && !vertex3.Equals(segment.ToPoint);
        }

        public virtual ISimpleTopologyPolygon ToTopologyPolygon()
        {
            // ParentId stays -1 until the caller sets it.
            return new SimpleTopologyPolygon(ID, -1, this);
        }

        public virtual void UpdateGeometry()
        {
            var newGeometry = Geometry.CloneEmpty();
            for (var i = 0; i < Edges.Count; i++)
            {
                var edge = Edges[i];
                // Edge i is paired with vertex i, so indexing needs at least as many vertices as
                // edges.
                var vertex = Vertices[i];
                var edgeGeometry = edge.Geometry.CreateClone<IEnginePath>();
                // The comparison is by reference. An edge stored in the other direction is
                // reversed so that the path runs on from vertex i.
                if(edge.FromVertex != vertex)
                    edgeGeometry.ReverseOrientation();

                newGeometry.AddEdge(edgeGeometry);
            }

            // The geometry is reversed when IsExterior equals IsInternal, so external rings end up
            // exterior and internal rings do not.
            var shouldRevert = !(newGeometry.IsExterior ^ IsInternal);
            if(shouldRevert)
                newGeometry.ReverseOrientation();

            Geometry = newGeometry;
        }

        #endregion

    }
}
