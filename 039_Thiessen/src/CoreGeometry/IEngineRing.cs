/*
 * Closed ring of segments with indexed segment access, a point listing, orientation reversal and
 * an exterior flag. GetDistanceFromPoint returns a distance and also reports a distance along the
 * ring through its out parameter.
 */
using System.Collections.Generic;

namespace Thiessen.CoreGeometry
{
	public interface IEngineRing: IEngineGeometry
	{
		IEnumerable<IEngineSegment> ToSegments();
		void ReplaceSegment(int segmentIndex, params IEngineSegment[] newSegments);
		double GetDistanceFromPoint(IEnginePoint point, out double distanceAlongRing);

		#region Properties
		int SegmentCount { get; }
		IEngineSegment GetSegment(int index);
		#endregion

		#region Methods
		IEngineRing CloneEmpty();

		void ReverseOrientation();

		bool IsExterior { get; }

		void AddEdge(IEnginePath path);

		IEnumerable<IEnginePoint> ToPoints();

		#endregion
	}
}
