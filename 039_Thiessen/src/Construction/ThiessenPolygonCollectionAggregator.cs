/*
 * Merges polygon collections from successive sub-boundaries into one collection keyed by polygon
 * id. The first collection after Reset is stored as it is. Each later one is generalized at half
 * the tolerance, and each of its polygons is either appended to the stored polygon with the same
 * id or added as new.
 */
using Thiessen.Topology;

namespace Thiessen.Construction
{
    public class ThiessenPolygonCollectionAggregator : IThiessenPolygonCollectionAggregator
    {
        public double Tolerance { get; set; }

        public IThiessenResultPolygonsCollection PolygonCollection { get; private set; }

        public void Reset()
        {
            PolygonCollection = null;
        }

        public void AppendCollection(IThiessenResultPolygonsCollection collection)
        {
            if (PolygonCollection == null)
            {
                // The first collection is kept without generalization and by reference, so later
                // appends change that object.
                PolygonCollection = collection;
            }
            else
            {
                JoinCurrentPolygonsWithAgregatedCollection(collection);
            }
        }

        private void JoinCurrentPolygonsWithAgregatedCollection(IThiessenResultPolygonsCollection currentPolygons)
        {
            currentPolygons = GeneralizePolygons(currentPolygons);

            foreach (int fid in currentPolygons.Oids)
            {
                IThiessenResultantPolygon currentPolygon = currentPolygons[fid];
                // A null from the indexer is treated as an id not seen yet.
                IThiessenResultantPolygon totalPolygon = PolygonCollection[fid];
                if (totalPolygon != null)
                {
                    UnionResultantPolygons(currentPolygon, totalPolygon);
                }
                else
                {
                    PolygonCollection.Add(currentPolygon);
                }
            }
        }

        private void UnionResultantPolygons(IThiessenResultantPolygon currentPolygon, IThiessenResultantPolygon totalPolygon)
        {
            // The stored shape is changed in place; the current shape is appended to it.
            totalPolygon.Shape.AppendPolygon(currentPolygon.Shape);
        }

		private IThiessenResultPolygonsCollection GeneralizePolygons(IThiessenResultPolygonsCollection currentPolygons)
		{
			const double half = 0.5;
			var topology = new SimplePolygonTopology();
			topology.BuildTopology(currentPolygons);
			// A Tolerance of 0.2 generalizes at 0.1.
			topology.Generalize(half * Tolerance);
			
			return topology.ConstructUpdatedPolygons();
		}
    }
}
