/*
 * Builds a polygon from topology rings, tracking which ring ids it contains and which ring ids
 * border it through edges, alongside the combined engine geometry. The ring passed to the
 * constructor is stored first, and Clone and GetFirstRingId treat it as the external ring. Adding
 * a ring updates both id maps and the geometry. Merging another polygon adds its rings to the maps
 * and appends its geometry in one step.
 */
using System.Collections.Generic;
using System.Linq;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;

namespace Thiessen.Topology
{
    public class SimpleTopologyPolygon : ISimpleTopologyPolygon, ISimpleTopologyPolygonEdit
    {
        #region ctor

        public SimpleTopologyPolygon(int id, int parentId, ISimpleTopologyRing externalRing)
        {
            ID = id;
            ParentId = parentId;
            Rings = new List<ISimpleTopologyRing>();
            ContainedRingIDs = new Dictionary<int, int>();
            NeighborRingIDs = new Dictionary<int, int>();
            PolygonType = TopologyPolygonType.Unchecked;
            Geometry = EngineGeometryFactory.Default.CreatePolygon();
            // The external ring takes index 0 of Rings.
            AddRing(externalRing);
        }

        #endregion

        #region Properties

        public int ID { get; private set; }

        public int ParentId { get; private set; }

        public void SetParentId(int parentId)
        {
            ParentId = parentId;
        }

        protected IList<ISimpleTopologyRing> Rings { get; private set; }


        public TopologyPolygonType PolygonType { get; set; }

        // Included Ring IDs are both ex and internal ones
        public IDictionary<int, int> ContainedRingIDs { get; private set; }

        public IDictionary<int, int> NeighborRingIDs { get; private set; }

        public IEnginePolygon Geometry { get; set; }

        public virtual bool IsEmpty
        {
            get { return Geometry.IsEmpty; }
        }

        #endregion

        #region public domain

        public ISimpleTopologyPolygon Clone()
        {
            var another = InstatiateClone();

            // Starts at 1 because the clone constructor already added Rings[0]. The same ring
            // objects are added to the clone, not copies.
            for (var i = 1; i < Rings.Count; i++)
            {
                another.AddRing(Rings[i]);
            }

            return another;
        }

        public void AddRing(ISimpleTopologyRing ring)
        {
            AddRingNoGeometry(ring);
            AddRingGeometry(ring);
        }

        private void AddRingNoGeometry(ISimpleTopologyRing ring)
        {
            Rings.Add(ring);
            ContainedRingIDs[ring.ID] = ring.ID;
            // A ring that becomes part of this polygon is no longer a neighbor.
            NeighborRingIDs.Remove(ring.ID);
            foreach (var edge in ring.Edges)
            {
                // The ring id on the edge's other side becomes a neighbor unless it is unset
                // (negative), already known, or already inside this polygon. For example, an edge
                // with Left=4 and Right=9 on ring 4 gives neighbor 9.
                var previousNeighbor = edge.Left == ring.ID ? edge.Right : edge.Left;
                if (previousNeighbor < 0 || NeighborRingIDs.ContainsKey(previousNeighbor) ||
                    ContainedRingIDs.ContainsKey(previousNeighbor))
                    continue;
                NeighborRingIDs[previousNeighbor] = previousNeighbor;
            }
        }

        public void AddRings(ISimpleTopologyPolygon polygon)
        {
            // The cast needs the argument to be a SimpleTopologyPolygon; any other implementation
            // throws InvalidCastException.
            var listToAdd = ((SimpleTopologyPolygon) polygon).Rings;
            foreach (var ring in listToAdd)
            {
                AddRingNoGeometry(ring);
            }

            // Geometry is appended as a whole polygon rather than ring by ring.
            AddRingGeometries(polygon);
        }

        public bool HasCommonVertex(ISimpleTopologyPolygon polygon)
        {
            // True when any ring of this polygon shares a vertex with any ring of the other
            // polygon.
            return Rings.Any(myRing => ((SimpleTopologyPolygon)polygon).Rings.Any(myRing.HasCommonVertex));
        }

        public int GetFirstRingId()
        {
            return Rings[0].ID;
        }

        public virtual bool IsIntersectingBinding(IThiessenLineBinding binding)
        {
            return Geometry.IsAnyhowIntersecting(binding.Shape);
        }

        public virtual double GetArea()
        {
            return Geometry.Area;
        }

        #endregion

        #region protected domain

        protected virtual ISimpleTopologyPolygon InstatiateClone()
        {
            // ID and ParentId carry over to the clone.
            return new SimpleTopologyPolygon(ID, ParentId, Rings[0]);
        }

        protected virtual void AddRingGeometry(ISimpleTopologyRing ring)
        {
            var geometry = ring.Geometry;
            Geometry.AddRing(geometry);
        }

        protected virtual void AddRingGeometries(ISimpleTopologyPolygon polygon)
        {
            Geometry.AppendPolygon(polygon.Geometry);
        }

        public virtual IThiessenBoundary ToThiessenBoundary()
        {
            return ThiessenBoundary.FromPolygon(Geometry);
        }

        public virtual IThiessenResultantPolygon ToResultantPolygon()
        {
            return new CommonCore.Components.ThiessenResultantPolygon(ParentId) {Shape = Geometry};
        }

        #endregion
    }
}
