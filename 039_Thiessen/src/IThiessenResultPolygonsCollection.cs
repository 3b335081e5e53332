/*
 * Result polygons keyed by Oid, with a count, enumeration of polygons and Oids, and a lookup test.
 * A separate group of unassigned polygons has its own count, enumeration and adder.
 */
using System.Collections.Generic;

namespace Thiessen
{
	public interface IThiessenResultPolygonsCollection
	{
		IThiessenResultantPolygon this[int oid] { get; set; }
		int PolygonCount { get; }
		IEnumerable<IThiessenResultantPolygon> Polygons { get; }
		IEnumerable<int> Oids { get; }
		void Add(IThiessenResultantPolygon polygon);
		bool ContainsPolygonOid(int oid);

		int UnassignedPolygonCount { get; }
		IEnumerable<IThiessenResultantPolygon> UnassignedPolygons { get; }

		void AddUnassignedPolygon(IThiessenResultantPolygon polygon);
	}
}
