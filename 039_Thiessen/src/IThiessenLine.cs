/*
 * Input line tagged with a parent ID and backed by a polyline. It converts to a simplified
 * polyline, analyses its simple properties and can be tested against a boundary or another line's
 * shape. It can also be split in place at a point within a tolerance.
 */
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;

namespace Thiessen
{
	public interface IThiessenLine: IThiessenExtentProvider
	{
		string ParentID { get; set; }
		IEnginePolyline Polyline { get; }
		bool IsEmpty { get; }
		bool IsSingleSegmentLine { get; set; }
		bool ContainLinesOnly { get; set; }

		SimplifiedPolyline ToSimplifiedPolyline();
		ILineProperties AnalyzeSimpleProperties();

		bool IsIntersectingBoundary(IThiessenBoundary boundary);

		bool IsShapeEqualsTo(IThiessenLine otherLine);

		void SplitAtPointIfRequired( IEnginePoint point, double tolerance );
	}
}
