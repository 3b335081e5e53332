/*
 * Path made of ordered segments, with start and end points, length and indexed segment access. A
 * path can be reversed, extended by single segments or by joining another path at either end, and
 * generalized to a tolerance. A run of its segments can also be replaced in place.
 */
using System.Collections.Generic;

namespace Thiessen.CoreGeometry
{
	public interface IEnginePath: IEngineGeometry
	{
		#region Properties

		IEnginePoint FromPoint { get; }

		IEnginePoint ToPoint { get; }

		double Length { get; }

		int SegmentCount { get; }

		IEngineSegment GetSegment(int index);
		
		#endregion

		#region Methods

		void ReverseOrientation();

		void AddSegment(IEngineSegment segment);

		void InsertSegment(int beforeIndex, IEngineSegment segment);

		void AppendPathToBeginning( IEnginePath otherPath );

		void AppendPathToEnd( IEnginePath otherPath );

		IEnumerable<IEnginePoint> ToPoints();

		void Generalize(double tolerance);

		void ReplaceSegments(int segmentIndex, int segmentsToRemoveCount, params IEngineSegment[] newSegments);

		#endregion
	}
}
