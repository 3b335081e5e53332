/*
 * Tracks how far the registered segments or polylines lie from a boundary edge, so later
 * candidates can be tested cheaply against the best distance so far. PrepareDistances must run
 * first: it splits the edge into pieces of DistanceStep length and seeds one entry per piece with
 * double.MaxValue. Each CalculateDistances call lowers every entry to the smallest worst-case
 * distance between that piece and any geometry seen so far. It also keeps MaxDistancePossible as
 * the largest entry, and IsCloserThanPrevious and NoChanceReachingEdge read these values back. Two
 * reused scratch lines carry geometry between the helpers, so the next call to GetSegmentLine or
 * GetSubEdgeAtDistance overwrites the line the previous call returned.
 */
using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Utilities;

namespace Thiessen.Construction.Components
{
    public class DistancedPolygonEdge : ThiessenPolygonEdge
    {
        public DistancedPolygonEdge()
        {
            // MinMaxDistances is empty until PrepareDistances fills it, so distance updates made
            // before that call change no entries.
            MinMaxDistances = new List<double>();
            DistanceStep = 0.0;
        }


        /// <summary>
        /// Scratch line rewritten by each GetSegmentLine call; a caller must finish with one result
        /// before asking for the next.
        /// </summary>
        protected readonly GeometryLine m_segmentTemporaryLine = new GeometryLine();

        private readonly GeometryLine m_subedgeTemporaryLine = new GeometryLine();


        /// <summary>
        /// When true, segment distances are not tracked: IsCloserThanPrevious returns false, the
        /// segment overload of CalculateDistances returns at once, and PrepareDistances pins
        /// MaxDistancePossible to 0.
        /// </summary>
        public bool IsAbsoluteBoundary
        {
            get;
            set;
        }


        /// <summary>
        /// Length of the pieces the edge is split into; a value that is zero, negative or not
        /// shorter than the edge means one piece covering the whole edge.
        /// </summary>
        public double DistanceStep
        {
            get;
            set;
        }


        /// <summary>
        /// One entry per piece, in order from Start. Each holds the smallest, over all geometry
        /// passed to CalculateDistances, of the largest point-to-line distance between that
        /// geometry and the piece.
        /// </summary>
        protected IList<double> MinMaxDistances
        {
            get;
            private set;
        }


        /// <summary>
        /// double.MinValue marks that no distances have been computed yet; otherwise this is the
        /// largest value in MinMaxDistances.
        /// </summary>
        protected double MaxDistancePossible
        {
            get;
            set;
        }


        /// <summary>
        /// True only once distances exist and even the worst piece is already nearer than
        /// minimumDistance. For an absolute boundary MaxDistancePossible is 0, so any positive
        /// minimumDistance gives true.
        /// </summary>
        public bool NoChanceReachingEdge(double minimumDistance)
        {
            return (MaxDistancePossible != double.MinValue && MaxDistancePossible < minimumDistance);
        }


        /// <summary>
        /// Reports whether the segment could beat the stored value for at least one piece, with 1%
        /// slack: with 100 stored and a nearest distance of 100.5, 101 &gt; 100.5 holds and the
        /// answer is true.
        /// </summary>
        public bool IsCloserThanPrevious(IThiessenSegment segment)
        {
            if (IsAbsoluteBoundary)
                return false;

            var segmentLine = GetSegmentLine(segment);
            // segmentLine stays valid inside the lambda because CalculateMinDistance only rewrites
            // the sub-edge scratch line.
            return MinMaxDistances.Where((t, distanceIndex) => t * 1.01 > CalculateMinDistance(distanceIndex, segmentLine)).Any();
        }


        public void CalculateDistances(IThiessenSegment segment)
        {
            if (IsAbsoluteBoundary)
                return;

            // With three or fewer pieces, every segment gets the full per-piece pass and no
            // bounding-box shortcut.
            if (MinMaxDistances.Count > 3)
            {
                // Check if see the segment has a chance to at least touch the edge
                double segmentMaxX = System.Math.Max(Start.X, End.X);
                double segmentMinX = System.Math.Min(Start.X, End.X);

                double segmentMaxY = System.Math.Max(Start.Y, End.Y);
                double segmentMinY = System.Math.Min(Start.Y, End.Y);

                double pointsDistance = 0.0;

                Extent segmentExtent = segment.GetExtent();
                // minX and minY are the smaller of the two box maxima, and maxX and maxY the
                // larger of the two minima. So minX < maxX exactly when the boxes are apart along
                // X, and likewise for Y; pointsDistance stays 0 when they overlap on both axes.
                double minX = System.Math.Min(segmentExtent.XMax, segmentMaxX);
                double maxX = System.Math.Max(segmentExtent.XMin, segmentMinX);
                double minY = System.Math.Min(segmentExtent.YMax, segmentMaxY);
                double maxY = System.Math.Max(segmentExtent.YMin, segmentMinY);

                if (!(minX >= maxX) || !(minY >= maxY))
                {
                    // Here the boxes are apart only along Y, so the gap is the nearer of the two Y
                    // differences between the segment box and the edge box.
                    if (minX >= maxX) // segment vertical
                        pointsDistance = System.Math.Min(System.Math.Abs(segmentExtent.YMax - segmentMinY), System.Math.Abs(segmentExtent.YMin - segmentMaxY));
                    else if (minY >= maxY) // segment horizontal
                        pointsDistance = System.Math.Min(System.Math.Abs(segmentExtent.XMax - segmentMinX), System.Math.Abs(segmentExtent.XMin - segmentMaxX));
                    else
                    {
                        // Apart on both axes, the gap is the diagonal between the facing corners.
                        // Example: edge box x 0..10, y 0..0 and segment box x 20..30, y 5..5 give
                        // minX 10, maxX 20, minY 0, maxY 5, so sqrt(100+25) ≈ 11.18.
                        double vertDist = System.Math.Abs(minX - maxX);
                        double hozDist = System.Math.Abs(minY - maxY);
                        pointsDistance = System.Math.Sqrt(vertDist * vertDist + hozDist * hozDist);
                    }
                }

                // If the gap between boxes already exceeds the worst stored distance, the segment
                // is skipped without resetting MaxDistancePossible or touching any entry.
                if (MaxDistancePossible != double.MinValue && pointsDistance > MaxDistancePossible)
                {
                    return;
                }
            }

            // Reset to the sentinel so the loop can rebuild the maximum from the updated entries.
            MaxDistancePossible = double.MinValue;

            var segmentLine = GetSegmentLine(segment);
            for (int i = 0; i < MinMaxDistances.Count; i++)
            {
                // Entries only ever decrease; a segment farther away than the stored value leaves
                // that entry as it was.
                MinMaxDistances[i] = System.Math.Min(MinMaxDistances[i], CalculateMaxDistance(i, segmentLine));
                MaxDistancePossible = System.Math.Max(MaxDistancePossible, MinMaxDistances[i]);
            }
        }


        public void PrepareDistances()
        {
            if (IsAbsoluteBoundary)
            {
                MaxDistancePossible = 0.0;
                return;
            }

            double length = Length;
            // Clearing discards distances from geometry seen before, so tracking starts over.
            MinMaxDistances.Clear();
            MaxDistancePossible = double.MinValue;
            // The piece count is the number of steps from 0 that stay below the length. Length 10
            // with step 3 starts pieces at 0, 3, 6 and 9, giving four entries, the last piece 1
            // long.
            if ((DistanceStep > 0.0) && (DistanceStep < length))
            {
                for (double distance = 0.0; distance < length; distance += DistanceStep)
                    MinMaxDistances.Add(double.MaxValue);
            }
            else
                MinMaxDistances.Add(double.MaxValue);
        }


        private void GetPointAtDistance(double distance, out double x, out double y)
        {
            // Distances beyond the edge are clamped to End, which trims the last piece. With a
            // zero Length the ratio is NaN, and so are both coordinates.
            double ratio = distance / Length;
            if (ratio > 1.0) ratio = 1.0;

            x = Start.X + (End.X - Start.X) * ratio;
            y = Start.Y + (End.Y - Start.Y) * ratio;
        }


        protected double CalculateMinDistance(int distanceIndex, GeometryLine segmentLine)
        {
            var subEdgeLine = GetSubEdgeAtDistance(distanceIndex);
            return CalculateMinDistance(segmentLine, subEdgeLine);
        }


        protected double CalculateMaxDistance(int distanceIndex, GeometryLine segmentLine)
        {
            var subEdgeLine = GetSubEdgeAtDistance(distanceIndex);
            return CalculateMaxDistance(segmentLine, subEdgeLine);
        }


        /// <summary>
        /// Takes the largest of four point-to-line distances, measuring each endpoint of one line
        /// against the other line. A zero-length line is not measured against, so its two
        /// measurements become double.MinValue and drop out of the max. If both lines have zero
        /// length, the result is double.MinValue.
        /// </summary>
        protected static double CalculateMaxDistance(GeometryLine segmentLine, GeometryLine subEdgeLine)
        {
            double distanceSubEdgeStartToSegment = (subEdgeLine.Length > 0.0) ? subEdgeLine.GetDistanceFromPoint(segmentLine.StartX, segmentLine.StartY) : double.MinValue;
            double distanceSubEdgeEndToSegment = (subEdgeLine.Length > 0.0) ? subEdgeLine.GetDistanceFromPoint(segmentLine.EndX, segmentLine.EndY) : double.MinValue;

            double distanceSegmentStartToSubEdge = (segmentLine.Length > 0.0) ? segmentLine.GetDistanceFromPoint(subEdgeLine.StartX, subEdgeLine.StartY) : double.MinValue;
            double distanceSegmentEndToSubEdge = (segmentLine.Length > 0.0) ? segmentLine.GetDistanceFromPoint(subEdgeLine.EndX, subEdgeLine.EndY) : double.MinValue;

            double maxDistance = System.Math.Max(System.Math.Max(distanceSubEdgeStartToSegment, distanceSubEdgeEndToSegment), System.Math.Max(distanceSegmentStartToSubEdge, distanceSegmentEndToSubEdge));

            return maxDistance;
        }


        /// <summary>
        /// Mirror of CalculateMaxDistance that takes the smallest of the four distances.
        /// Zero-length lines contribute double.MaxValue, and two zero-length lines give
        /// double.MaxValue.
        /// </summary>
        protected static double CalculateMinDistance(GeometryLine segmentLine, GeometryLine subEdgeLine)
        {
            double distanceSubEdgeStartToSegment = (subEdgeLine.Length > 0.0) ? subEdgeLine.GetDistanceFromPoint(segmentLine.StartX, segmentLine.StartY) : double.MaxValue;
            double distanceSubEdgeEndToSegment = (subEdgeLine.Length > 0.0) ? subEdgeLine.GetDistanceFromPoint(segmentLine.EndX, segmentLine.EndY) : double.MaxValue;

            double distanceSegmentStartToSubEdge = (segmentLine.Length > 0.0) ? segmentLine.GetDistanceFromPoint(subEdgeLine.StartX, subEdgeLine.StartY) : double.MaxValue;
            double distanceSegmentEndToSubEdge = (segmentLine.Length > 0.0) ? segmentLine.GetDistanceFromPoint(subEdgeLine.EndX, subEdgeLine.EndY) : double.MaxValue;

            double minDistance = System.Math.Min(System.Math.Min(distanceSubEdgeStartToSegment, distanceSubEdgeEndToSegment), System.Math.Min(distanceSegmentStartToSubEdge, distanceSegmentEndToSubEdge));

            return minDistance;
        }


        protected GeometryLine GetSegmentLine(IThiessenSegment segment)
        {
            m_segmentTemporaryLine.Initialize(segment.From.X, segment.From.Y, segment.To.X, segment.To.Y);
            return m_segmentTemporaryLine;
        }


        /// <summary>
        /// Piece i runs from i·step to (i+1)·step along the edge, with its end clamped to End. The
        /// step follows the same rule as in PrepareDistances, so each index lines up with its
        /// MinMaxDistances entry.
        /// </summary>
        protected GeometryLine GetSubEdgeAtDistance(int distanceIndex)
        {
            // Calculate positions
            double step = ((DistanceStep > 0.0) && (DistanceStep < Length)) ? DistanceStep : Length;
            double subEdgeStartDistance = distanceIndex * step;
            GetPointAtDistance(subEdgeStartDistance, out double subEdgeStartX, out double subEdgeStartY);
            GetPointAtDistance(subEdgeStartDistance + step, out double subEdgeEndX, out double subEdgeEndY);

            m_subedgeTemporaryLine.Initialize(subEdgeStartX, subEdgeStartY, subEdgeEndX, subEdgeEndY);
            return m_subedgeTemporaryLine;
        }


        // For simplified polygon edges
        public bool IsCloserThanPrevious(SimplifiedPolyline simplifiedPolyline)
        {
            if (IsAbsoluteBoundary)
                return false;

            // Unlike the segment overload, no 1% slack is added, and the nearest distance is taken
            // over every line of the polyline. A polyline with no segments yields double.MaxValue
            // and so is never reported closer.
            return MinMaxDistances.Where((t, distanceIndex) => t > CalculateMinDistance(distanceIndex, simplifiedPolyline)).Any();
        }


        private double CalculateMinDistance(int distanceIndex, SimplifiedPolyline simplefiedPolyline)
        {
            var subEdge = GetSubEdgeAtDistance(distanceIndex);
            // CalculateMinDistance(GeometryLine, GeometryLine) is static and rewrites no scratch
            // line, so subEdge stays fixed for the whole fold.
            var minLocalDistance = simplefiedPolyline.Segments.Aggregate(double.MaxValue, (minDistance, segmentLine) =>
            {
                return System.Math.Min(minDistance, CalculateMinDistance(segmentLine, subEdge));
            });

            return minLocalDistance;
        }


        /// <summary>
        /// Same update as the segment overload, but the shortcut uses the polyline's precomputed
        /// extent. Each piece's candidate value comes from every line of the polyline.
        /// </summary>
        public void CalculateDistances(SimplifiedPolyline simplefiedPolyline)
        {
            var polylineExtent = simplefiedPolyline.PolylineExtent;
            var lines = simplefiedPolyline.Segments;

            if (MinMaxDistances.Count > 3)
            {
                // Check if see the segment has a chance to at least touch the edge
                double segmentMaxX = System.Math.Max(Start.X, End.X);
                double segmentMinX = System.Math.Min(Start.X, End.X);

                double segmentMaxY = System.Math.Max(Start.Y, End.Y);
                double segmentMinY = System.Math.Min(Start.Y, End.Y);

                double pointsDistance = 0.0;

                double minX = System.Math.Min(polylineExtent.XMax, segmentMaxX);
                double maxX = System.Math.Max(polylineExtent.XMin, segmentMinX);
                double minY = System.Math.Min(polylineExtent.YMax, segmentMaxY);
                double maxY = System.Math.Max(polylineExtent.YMin, segmentMinY);

                if (!(minX >= maxX) || !(minY >= maxY))
                {
                    if (minX >= maxX) // segment vertical
                        pointsDistance = System.Math.Min(System.Math.Abs(polylineExtent.YMax - segmentMinY), System.Math.Abs(polylineExtent.YMin - segmentMaxY));
                    else if (minY >= maxY) // segment horizontal
                        pointsDistance = System.Math.Min(System.Math.Abs(polylineExtent.XMax - segmentMinX), System.Math.Abs(polylineExtent.XMin - segmentMaxX));
                    else
                    {
                        // In the diagonal case, the gap combines, per axis, the nearer of the two
                        // differences between the polyline extent and the edge box.
                        double vertDist = System.Math.Min(System.Math.Abs(polylineExtent.YMax - segmentMinY), System.Math.Abs(polylineExtent.YMin - segmentMaxY));
                        double hozDist = System.Math.Min(System.Math.Abs(polylineExtent.XMax - segmentMinX), System.Math.Abs(polylineExtent.XMin - segmentMaxX));
                        pointsDistance = System.Math.Sqrt(vertDist * vertDist + hozDist * hozDist);
                    }
                }

                if (MaxDistancePossible != double.MinValue && pointsDistance > MaxDistancePossible)
                {
                    return;
                }
            }

            MaxDistancePossible = double.MinValue;

            for (int distanceIndex = 0; distanceIndex < MinMaxDistances.Count; distanceIndex++)
            {
                MinMaxDistances[distanceIndex] = System.Math.Min(MinMaxDistances[distanceIndex], CalculateMaxDistance(distanceIndex, lines));
                MaxDistancePossible = System.Math.Max(MaxDistancePossible, MinMaxDistances[distanceIndex]);
            }
        }


        private double CalculateMaxDistance(int distanceIndex, IEnumerable<GeometryLine> lines)
        {
            GeometryLine subEdge = GetSubEdgeAtDistance(distanceIndex);

            // Folds with Min, so the piece keeps the tightest worst-case distance that any single
            // line offers. An empty line set gives double.MaxValue and leaves the entry unchanged.
            return lines.Aggregate(double.MaxValue, (maxDistance, line) =>
            {
                return System.Math.Min(maxDistance, CalculateMaxDistance(line, subEdge));
            });
        }
    }
}
