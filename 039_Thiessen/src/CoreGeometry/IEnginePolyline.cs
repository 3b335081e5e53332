/*
 * Polyline geometry with end points, length and a segment listing. It supports comparison and
 * crossing tests against other polylines, closest-point queries, buffering, and in-place splitting
 * at a point within a tolerance. Both closest-point methods also report the distance through an
 * out parameter.
 */
using System.Collections.Generic;
using Thiessen.Construction.Components;

namespace Thiessen.CoreGeometry
{
	public interface IEnginePolyline: IEngineGeometry
	{
		double Length { get; }

		IEnginePoint FromPoint { get; }
		IEnginePoint ToPoint { get; }

		IEnumerable<IEngineSegment> ToSegments();

		bool IsEqualToPolyline(IEnginePolyline otherPolyline);

		SimplifiedPolyline ConvertToSimplifiedPolyline();

		IEnumerable<IEnginePoint> GetCrossingPoints(IEnginePolyline other);

		IEnginePoint GetClosestCurvePoint(IEnginePoint point, out double distance);
		IEnginePoint GetSelfDisposableClosestCurvePoint(IEnginePoint point, out double distance);

		void SplitAtPointIfRequired(IEnginePoint point, double tolerance);

		bool IsConsistingOfSingleSegment { get; }

		IEnginePolygon Buffer(double distance);

		bool IsCrossingPolyline(IEnginePolyline otherPolyline);
	}
}
