/*
 * Straightens an edge by finding runs of at least three straight segments that zigzag across the
 * chord joining the run's first and last points, and replacing each such run with one line
 * segment. EliminateOscilation first generalizes the geometry when GeneralizationTolerance is
 * positive and rebuilds SegmentCoordinates. It then scans segment positions in m_position, while
 * m_oscillationStart marks the open run, or holds -1 when there is none. Segment i always runs
 * from coordinate i to coordinate i+1, and a replacement throws if the geometry and the coordinate
 * list fall out of step. Edge must be set before EliminateOscilation is called.
 */
using System;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Topology.Construction
{
	public class OscilationCursor : IOscilationCursor
	{
		/// <summary>
		/// Counted in segments, so a run spans at least four coordinates.
		/// </summary>
		private const Int32 MIN_OSCILATION_SEGMENT_COUNT = 3;

		public ISimpleTopologyEdge Edge { get; set; }

		public Double GeneralizationTolerance { get; set; }

		public Double OscilationTolerance { get; set; }

		#region Private members

		private IEngineSegment CurrentSegment
		{
			get { return Edge.Geometry.GetSegment(m_position); }
		}

		#endregion

		#region IOscilationCursor Members

		public void EliminateOscilation()
		{
			PrepareEdgeShape();
			Reset();

			while (MoveNext())
			{
				bool currentSegmentMayBePartOfOscilation = CanCurrentSegmentBeOscilationSegment();

				// A run can only open on a straight segment. Curved segments never start one.
				if (IsOscilationStartUndefined())
				{
					if (currentSegmentMayBePartOfOscilation)
					{
						m_oscillationStart = m_position;
					}
				}
				else
				{
					bool maybeRealOscilation = IsEnoughForOscilationAnalysis(m_oscillationStart, m_position);

					// The run breaks at a curved segment, or once it has at least three segments
					// and the test fails. The run without the current segment is then collapsed if
					// it passes the test, and otherwise the start slides forward.
					if ((!currentSegmentMayBePartOfOscilation) ||
						(maybeRealOscilation && !IsOscilation(m_oscillationStart, m_position)))
					{
						if (!IsEnoughForOscilationAnalysis(m_oscillationStart, m_position - 1) ||
							!IsOscilation(m_oscillationStart, m_position - 1))
						{
							MoveOscilationStartByOne();
						}
						else
						{
							ReplaceOscilationWithoutCurrent();
							ResetOscilationStart();
						}
					}
				}
			}

			// After the loop m_position equals Count-1, so a run still open through the last
			// segment, at index Count-2, is tested and collapsed here.
			if (!IsOscilationStartUndefined() && IsOscilationLeftUntilEnd())
			{
				ReplaceOscilationWithoutCurrent();
			}
		}

		#endregion

		#region Implementation

		private Int32 m_position = -1;
		private Int32 m_oscillationStart = -1;

		private void Reset()
		{
			m_position = -1;
			m_oscillationStart = -1;
		}

		private Boolean MoveNext()
		{
			if (Edge == null)
			{
				return false;
			}

			m_position++;

			// There is one segment fewer than there are coordinates, so this returns false once
			// the last segment has been passed.
			return m_position < Edge.SegmentCoordinates.Count - 1;
		}

		private Boolean IsEnoughForOscilationAnalysis(int startPosition, int endPosition)
		{
			return (endPosition - startPosition + 1) >= MIN_OSCILATION_SEGMENT_COUNT;
		}

		private Boolean IsNotRealOscilation(int endPosition)
		{
			return IsOscilationStartUndefined() || !IsEnoughForOscilationAnalysis(m_oscillationStart, endPosition);
		}

		private bool IsOscilationLeftUntilEnd()
		{
			return IsOscilation(m_oscillationStart, Edge.SegmentCoordinates.Count - 2);
		}

		private void MoveOscilationStartByOne()
		{
			// A curved current segment inside the next minimal run ends the run instead.
			if (!CanCurrentSegmentBeOscilationSegment() &&
				m_oscillationStart + MIN_OSCILATION_SEGMENT_COUNT >= m_position)
			{
				ResetOscilationStart();
				return;
			}

			m_oscillationStart++;
			// The next MoveNext lands on the last segment of a minimal run from the new start. For
			// example, start 4 becomes 5, position becomes 6, and MoveNext gives 7, so segments 5
			// to 7 are tested.
			m_position = m_oscillationStart + MIN_OSCILATION_SEGMENT_COUNT - 2;
		}

		private void ResetOscilationStart()
		{
			m_oscillationStart = -1;
		}

		private Boolean IsOscilationStartUndefined()
		{
			return m_oscillationStart < 0;
		}

		/// <summary>
		/// The chord runs from coordinate startIndex to coordinate endIndex+1. Each inner segment
		/// must cross the chord. Where each segment crosses, the distance along the chord must grow
		/// since the last crossing by no more than OscilationTolerance, and by less than four times
		/// the larger offset of that segment's endpoints from the chord. The final step to the
		/// chord's end is checked the same way.
		/// </summary>
		private Boolean IsOscilation(int startIndex, int endIndex)
		{
			// startIndex == endIndex
			if (startIndex == endIndex)
			{
				return false;
			}

			// startIndex > endIndex 
			if (startIndex > endIndex)
			{
				return false;
			}

			ITopologyCoordinate startPoint = Edge.SegmentCoordinates[startIndex];

			ITopologyCoordinate endPoint = Edge.SegmentCoordinates[endIndex + 1];

			// центральный отрезок
			GeometryLine centerLine = new GeometryLine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);

			// Безаговороная дистанция
			double startDistance = FortuneComputation.Dist(startPoint.X, startPoint.Y, centerLine.StartX, centerLine.StartY);

			// Другие точки
			for (int i = startIndex + 1; i < endIndex; i++)
			{
				ITopologyCoordinate firstPoint = Edge.SegmentCoordinates[i];
				ITopologyCoordinate secondPoint = Edge.SegmentCoordinates[i + 1];
				
				if (!centerLine.SeparatesTwoPoints(firstPoint.X, firstPoint.Y, secondPoint.X, secondPoint.Y))
				{
					return false;
				}

				GeometryLine secondLine = new GeometryLine(firstPoint.X, firstPoint.Y, secondPoint.X, secondPoint.Y);

				double x, y;

				centerLine.GetIntersection(secondLine, out x, out y);

				// A coordinate of Double.MaxValue is taken to mean that no intersection was found.
				if (x == Double.MaxValue || y == Double.MaxValue)
				{
					return false;
				}

				double p = Math.Max(centerLine.GetDistanceFromPoint(firstPoint.X, firstPoint.Y),
									centerLine.GetDistanceFromPoint(secondPoint.X, secondPoint.Y));
				double d = FortuneComputation.Dist(x, y, centerLine.StartX, centerLine.StartY);

				if (d - startDistance > OscilationTolerance)
				{
					return false;
				}

				// Example: if the segment's endpoints lie at most 1 from the chord, a step of 4 or
				// more along the chord rejects the run.
				if ((d - startDistance) >= 4.0 * p)
				{
					return false;
				}

				startDistance = d;
			}

			double endDistance = FortuneComputation.Dist(endPoint.X, endPoint.Y, centerLine.StartX, centerLine.StartY);

			ITopologyCoordinate startPoint2 = Edge.SegmentCoordinates[endIndex];

			ITopologyCoordinate endPoint2 = Edge.SegmentCoordinates[endIndex + 1];

			double p2 = Math.Max(centerLine.GetDistanceFromPoint(startPoint2.X, startPoint2.Y),
								centerLine.GetDistanceFromPoint(endPoint2.X, endPoint2.Y));

			if (endDistance - startDistance > OscilationTolerance)
			{
				return false;
			}

			if ((endDistance - startDistance) >= 4.0 * p2)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Each RemoveAt shifts the next coordinate into startIndex, so the same index is removed
		/// count times.
		/// </summary>
		private void RemoveIntermediatePoints(int startIndex, int count)
		{
			for (int i = 0; i < count; i++)
			{
				Edge.SegmentCoordinates.RemoveAt(startIndex);
			}
		}

		private bool CanCurrentSegmentBeOscilationSegment()
		{
			return CurrentSegment.IsLineSegment;
		}

		private void PrepareEdgeShape()
		{
			IEnginePath geometry = Edge.Geometry;

			if (GeneralizationTolerance > 0.0)
			{
				geometry.Generalize(GeneralizationTolerance);
			}

			// This rebuilds the coordinates from the possibly generalized geometry, so the segment
			// indices and coordinate indices line up.
			Edge.UpdateSegmentCoordinatesByGeometry();
		}

		/// <summary>
		/// Merges segments m_oscillationStart to m_position-1. For example, with start 2 and
		/// position 6, segments 2 to 5 become one, and coordinates 3, 4 and 5 are removed. Setting
		/// m_position to the start makes the next MoveNext look again at the segment that broke the
		/// run.
		/// </summary>
		private void ReplaceOscilationWithoutCurrent()
		{
			int currentPosition = m_position - 1;

			// Nothing is merged when no run is open or the run is shorter than three segments.
			if (IsNotRealOscilation(currentPosition))
			{
				return;
			}

			IEnginePath geometry = Edge.Geometry;

			IEngineSegment mergedSegment = EngineGeometryFactory.Default.CreateLineSegment(geometry.GetSegment(m_oscillationStart).FromPoint, geometry.GetSegment(currentPosition).ToPoint);

			Int32 pointsCount = currentPosition - m_oscillationStart + 1;

			geometry.ReplaceSegments(m_oscillationStart, pointsCount, new[] { mergedSegment });

			RemoveIntermediatePoints(m_oscillationStart + 1, pointsCount - 1);

			m_position = m_oscillationStart;

			if (geometry.SegmentCount != Edge.SegmentCoordinates.Count - 1)
			{
				throw new Exception("Edge integrity is violated");
			}
		}

		#endregion
	}
}
