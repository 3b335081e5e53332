/*
 * Segment of an input line, identified by a parent ID and a local ID and backed by an engine
 * segment with FortuneVector end points. It is represented by one or several points.
 * MakeSimpleRepresentingPoints builds a simple set, and AddRepresentationPointWithToleranceControl
 * adds points under a tolerance. It also gives its extent, length, distance to a point and offset
 * end points.
 */
using System.Collections.Generic;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;

namespace Thiessen
{
	public interface IThiessenSegment
	{
		Extent GetExtent();

		double GetLength();

		string ParentID { get; }
		int LocalID { get; }
		FortuneVector From { get; }
		FortuneVector To { get; }

		int RepresentationPointsCount { get; }
		bool RepresentedBySeveralPoints { get; }

		IEnumerable<FortuneVector> RepresentingPointsAsVectors { get; }

		IEngineSegment Segment { get; }

		void MakeSimpleRepresentingPoints();

		void AddRepresentationPointWithToleranceControl( double x, double y );

		double GetDistanceToPoint( FortuneVector point );

		IEnginePoint GetStartPointWithOffset();
		
		IEnginePoint GetEndPointWithOffset();

		IEnginePoint QueryFirstRepresentingPoint();

		IEnginePoint QueryLastRepresentingPoint();
	}
}
