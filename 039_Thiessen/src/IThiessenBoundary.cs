/*
 * Boundary made of Thiessen rings that can be enumerated and added to. It reports its extent, its
 * emptiness, a polygon form and raw data. Intersect clips a segment to the boundary and returns a
 * polyline.
 */
using System.Collections.Generic;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace Thiessen
{
	public interface IThiessenBoundary: IEnumerable<IThiessenRing>
	{
		void Add( IThiessenRing ring );

		Extent CalculateExtent();

		bool IsEmpty { get; }

		IThiessenResultPolygonRawData ToRawData();

		IEnginePolygon BoundaryAsPolygon { get; }

		IEnginePolyline Intersect( IThiessenSegment newSegment );
	}
}
