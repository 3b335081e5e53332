/*
 * Keeps result polygons in two stores: a dictionary keyed by Oid, where a later polygon with the
 * same Oid replaces the earlier one, and a list of unassigned polygons kept in insertion order
 * with duplicates allowed. Add and AddUnassignedPolygon never store an empty polygon, and in the
 * keyed store an empty one removes whatever is held under its Oid.
 */
using System.Collections.Generic;

namespace Thiessen.CommonCore.Components
{
	public class ThiessenResultPolygonsCollection : IThiessenResultPolygonsCollection
	{
		/// <summary>
		/// The getter returns null for an unknown Oid instead of throwing. The setter stores any
		/// value, null or empty included, because it skips the emptiness check that Add makes.
		/// </summary>
		public IThiessenResultantPolygon this[int oid]
		{
			get
			{
				IThiessenResultantPolygon polygon;

				m_polygonsByOid.TryGetValue(oid, out polygon);

				return polygon;
			}
			set { m_polygonsByOid[oid] = value; }
		}

		#region IThiessenResultPolygons implementation

		void IThiessenResultPolygonsCollection.Add(IThiessenResultantPolygon polygon)
		{
			Add(polygon);
		}

		public void Add(IThiessenResultantPolygon polygon)
		{
			// An empty polygon acts as a deletion. Adding an empty polygon with Oid 5 drops the
			// stored Oid 5 entry, and does nothing if there is none.
			if (polygon.IsEmpty)
			{
				m_polygonsByOid.Remove(polygon.Oid);

				return;
			}

			m_polygonsByOid[polygon.Oid] = polygon;
		}

		public int PolygonCount
		{
			get { return m_polygonsByOid.Count; }
		}

		public bool ContainsPolygonOid(int oid)
		{
			return m_polygonsByOid.ContainsKey(oid);
		}

		public IEnumerable<IThiessenResultantPolygon> Polygons
		{
			get { return m_polygonsByOid.Values; }
		}

		public IEnumerable<int> Oids
		{
			get { return m_polygonsByOid.Keys; }
		}

		public int UnassignedPolygonCount
		{
			get { return m_unassignedPolygons.Count; }
		}

		public IEnumerable<IThiessenResultantPolygon> UnassignedPolygons
		{
			get { return m_unassignedPolygons; }
		}

		public void AddUnassignedPolygon(IThiessenResultantPolygon polygon)
		{
			if (polygon.IsEmpty)
			{
				return;
			}

			m_unassignedPolygons.Add( polygon );
		}

		#endregion
		private readonly Dictionary<int, IThiessenResultantPolygon> m_polygonsByOid = new Dictionary<int, IThiessenResultantPolygon>();
		private readonly List<IThiessenResultantPolygon> m_unassignedPolygons = new List<IThiessenResultantPolygon>();
	}
}
