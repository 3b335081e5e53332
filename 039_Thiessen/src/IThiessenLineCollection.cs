/*
 * Segments of the input lines, with their total length and tolerance. Subcollections can be cut by
 * a new boundary, given either as a Thiessen boundary or as an engine polygon. They can also be
 * filtered strictly to a set of parent IDs within a boundary. The collection adds representation
 * points and supplies representing geometries.
 */
using System.Collections.Generic;
using Thiessen.CoreGeometry;

namespace Thiessen
{
	public interface IThiessenLineCollection
	{
		IEnumerable<IThiessenSegment> Segments { get; }

		IThiessenLineCollection MakeSubcollectionByBoundary(IThiessenBoundary newBoundary);

		IThiessenLineCollection MakeStrictlyFilteredSubcollection(HashSet<string> parentIds,
			IThiessenBoundary thiessenBoundary);

		void AddComplexRepresentationPoints();

		double TotalLength { get; }

		double Tolerance { get; }

		IThiessenLineBindingCollection GetRepresentingGeometries();

		IThiessenLineCollection MakeSubcollectionByBoundary(IEnginePolygon newBoundary);
		IThiessenLineCollection MakeStrictlyFilteredSubcollection(HashSet<string> parentIds, IEnginePolygon newBoundary);
	}
}
