/*
 * Declares a topology polygon made of rings. It carries an engine polygon geometry, a type flag
 * and two integer-keyed ring ID maps, and converts into boundary or resultant polygon forms.
 */
using System.Collections.Generic;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Topology
{
    public interface ISimpleTopologyPolygon
    {
		int ID { get; }
		int ParentId { get; }

        IEnginePolygon Geometry { get; set; }

        TopologyPolygonType PolygonType { get; set; }

        /// <summary>
        /// There is no setter, so the dictionary reference is fixed, but its entries can still
        /// change through IDictionary.
        /// </summary>
        IDictionary<int, int> ContainedRingIDs { get; }
        IDictionary<int, int> NeighborRingIDs { get; }

        bool IsIntersectingBinding(IThiessenLineBinding binding);

        double GetArea();

        bool IsEmpty { get; }

        ISimpleTopologyPolygon Clone();

        void AddRing(ISimpleTopologyRing ring);
        void AddRings(ISimpleTopologyPolygon polygon);

        bool HasCommonVertex(ISimpleTopologyPolygon polygon);
        int GetFirstRingId();

        IThiessenBoundary ToThiessenBoundary();
        IThiessenResultantPolygon ToResultantPolygon();
    }
}
