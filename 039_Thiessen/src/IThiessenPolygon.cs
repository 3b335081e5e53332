/*
 * Polygon of Thiessen rings that is enumerable and indexable, grown ring by ring, with direct
 * access to its last ring.
 */
using System.Collections.Generic;

namespace Thiessen
{
	public interface IThiessenPolygon: IEnumerable<IThiessenRing>
	{
		void AddRing( IThiessenRing ring );

		IThiessenRing LastRing { get; }

		int RingCount { get; }
		IThiessenRing this[ int i ] { get; }
	}
}
