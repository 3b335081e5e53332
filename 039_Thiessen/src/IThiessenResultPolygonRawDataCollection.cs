/*
 * Enumerable set of raw polygon data, grown by Add and looked up or tested by polygon ID.
 */
using System.Collections.Generic;

namespace Thiessen
{
	public interface IThiessenResultPolygonRawDataCollection: IEnumerable<IThiessenResultPolygonRawData>
	{
		void Add(IThiessenResultPolygonRawData rawData);

		IThiessenResultPolygonRawData this[int polygonId] { get; }

		bool ContainsOidKey(int polygonId);
	}
}
