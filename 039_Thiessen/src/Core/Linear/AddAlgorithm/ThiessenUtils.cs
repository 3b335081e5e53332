using System;

namespace Thiessen.Core.Linear.AddAlgorithm
{
    /// <summary>
    /// Some geometric functions for basic geometry and some specialized functions
    /// for Thiessenpolygons computation.
    /// </summary>
    internal class ThiessenUtils
    {

        /// <summary>
        /// This is the epsilon environment within it is not possible to differentiate 
        /// between two values that are to be handled as equal. The value is used to 
        /// determine pretty much everything in this algorithm; however, the determination 
        /// of a good value depends on other values.
        /// </summary>
        /// <remarks>
        /// See Fortune's Thesis (http://netlib.bell-labs.com/netlib/voronoi/thesis/),
        /// Page 30 for a more thorough discussion.</remarks>
        public static double Epsilon = 1e-08;

        /// <summary>
        /// attempts to calculate the distance. Since an interface
        /// reference is used for an argument it is possible to
        /// pass any serializable object, regardless wether
        /// it is a type of point or a segment. This function
        /// just passes the task to another function depending
        /// on what the arguments are.
        /// </summary>
        /// <param name="geometry">the first geometric object</param>
        /// <param name="otherGeometry">the second geometric object</param>
        /// <returns>distance or -100 if it simply does not work</returns>
        public static double Distance(object geometry, object otherGeometry)
        {
            // Any null or unsupported pairing yields -100, so a negative result signals failure
            // rather than a distance; callers must test for it before comparing distances.
            if (geometry == null || otherGeometry == null) return -100;
            if (geometry is Point2D)
            {
                if (otherGeometry is Point2D)
                {
                    return Distance((Point2D)geometry, (Point2D)otherGeometry);
                } else if (otherGeometry is Line2D)
                {
                    return Distance((Point2D)geometry, (Line2D)otherGeometry);
                }
            } else if (geometry is Line2D)
            {
                if (otherGeometry is Point2D)
                {
                    // Segment-then-point is accepted by swapping the arguments, since distance is
                    // symmetric; segment-segment pairs fall through to -100.
                    return Distance((Point2D)otherGeometry, (Line2D)geometry);
                }
            }
            return -100;
        }


        /// <summary>
        /// attempts to calculate the distance. Since an interface
        /// reference is used for an argument it is possible to
        /// pass any serializable object, regardless wether
        /// it is a type of point or a segment. This function
        /// just passes the task to another function depending
        /// on what the arguments are.
        /// </summary>
        /// <param name="point2d">Point2D</param>
        /// <param name="geometry">object</param>
        public static double Distance(Point2D point2d, object geometry)
        {
            // Same -100 failure convention as the object/object overload, so a point against
            // anything other than a point or segment reports failure instead of throwing.
            if (point2d == null || geometry == null) return -100;
            if (geometry is Point2D)
            {
                return Distance(point2d, (Point2D)geometry);
            } else if (geometry is Line2D)
            {
                return Distance(point2d, (Line2D)geometry);
            }
            return -100;
        }


        /// <summary>
        /// attempts to calculate the distance.
        /// </summary>
        /// <param name="point2d">Point2D</param>
        /// <param name="point2d1">Point2D</param>
        /// <returns>distance between the points</returns>
        public static double Distance(Point2D point2d, Point2D point2d1)
        {
            // A null point returns -10, not the -100 used by the object overloads, so a negative
            // result can come from either value.
            if (point2d == null) return -10;
            if (point2d1 == null) return -10;
            return point2d.GetDistance(point2d1);
        }

        /// <summary>
        /// attempts to calculate the distance.
        /// </summary>
        /// <param name="point2d">Point2D</param>
        /// <param name="line2d">Line2D</param>
        /// <returns>the distance between both</returns>
        public static double Distance(Point2D point2d, Line2D line2d)
        {
            return Distance(point2d, line2d.Start, line2d.End);
        }

        /// <summary>
        /// attempts to calculate the distance.
        /// </summary>
        /// <param name="line2d">Line2D</param>
        /// <param name="point2d">Point2D</param>
        public static double Distance(Line2D line2d, Point2D point2d)
        {
            return Distance(point2d, line2d.Start, line2d.End);
        }

        /// <summary>
        /// Points are Point2D, segment is given by segment1 and segment2.
        /// </summary>
        public static double Distance(Point2D point2d, Point2D point2d1, Point2D point2d2)
        {
            return Distance(point2d.GetX(), point2d.GetY(), point2d1.GetX(), point2d1.GetY(), point2d2.GetX(), point2d2.GetY());
        }

        /// <summary>
        /// attempts to calculate the "real" distance.
        /// This is done in two parts: 
        /// <ul>
        /// <li>if the starting point is below the segment, the segment will be 
        /// rotated about the starting point until the segment
        /// is parallel to the x-axis</li>
        /// <li>if the starting point is not below, the smaller distance to one
        /// of the end points is returned.</li>
        /// </ul>
        /// </summary>
        /// <param name="d">X-coordinate of the reference point (0)</param>
        /// <param name="d1">Y-coordinate of the reference point (0)</param>
        /// <param name="d2">X-coordinate of reference line (3) and (4) - separating
        /// (1) and (2)</param>
        /// <param name="d3">Y-coordinate of reference line (3) and (4) - separating
        /// (1) and (2)</param>
        /// <param name="d4">X-coordinate of (1)</param>
        /// <param name="d5">Y-coordinate of (1)</param>
        /// <returns>distance of (0) to (3) and (4).</returns>
        public static double Distance(double d, double d1, double d2, double d3, double d4, double d5)
        {
            // Edge vectors of the triangle formed by the reference point (d,d1) and the segment
            // ends (d2,d3) and (d4,d5).
            double adouble = d2 - d4;
            double adouble1 = d3 - d5;
            double adouble2 = d - d2;
            double adouble3 = d1 - d3;
            double adouble4 = d - d4;
            double adouble5 = d1 - d5;
            // d6 is the segment length, adouble7 the distance to (d2,d3), adouble8 the distance to
            // (d4,d5).
            double d6 = Math.Sqrt(adouble * adouble + adouble1 * adouble1);
            double adouble7 = Math.Sqrt(adouble2 * adouble2 + adouble3 * adouble3);
            double adouble8 = Math.Sqrt(adouble4 * adouble4 + adouble5 * adouble5);
            // A point sitting on either endpoint returns that near-zero distance directly, so the
            // triangle area below never runs on a degenerate triangle.
            if (adouble8 <= Epsilon) return adouble8;
            if (adouble7 <= Epsilon) return adouble7;
            // A segment shorter than Epsilon is treated as a point, and the mean of the two
            // endpoint distances is returned, avoiding division by a near-zero length in the
            // height formula.
            if (d6 <= Epsilon) return 0.5 * (adouble8 + adouble7);
            double adouble9;
            // The perpendicular foot lies within the segment exactly when |a² - b²| <= c², with a
            // and b the endpoint distances and c the length; e.g. endpoints (0,0),(4,0) and point
            // (1,3): |10 - 18| = 8 <= 16, so the foot is inside.
            if (Math.Abs(adouble8 * adouble8 - adouble7 * adouble7) - d6 * d6 < Epsilon)
            {
                double adouble10 = 0.5 * (adouble8 + adouble7 + d6);
                // Heron's formula gives the triangle area; Math.Abs guards against a tiny negative
                // product from rounding when the point is nearly collinear, which would otherwise
                // make Sqrt return NaN.
                double adouble11 = Math.Sqrt(Math.Abs(adouble10 * (adouble10 - adouble8) * (adouble10 - adouble7) * (adouble10 - d6)));
                // Height = 2 * area / base; for (0,0),(4,0),(1,3): s = (√10 + √18 + 4)/2, area =
                // 6, height = 12/4 = 3.
                adouble9 = 2 * adouble11 / d6;
            } else
            {
                // Outside the segment's stripe the nearest endpoint is the true distance to the
                // segment.
                adouble9 = Math.Min(adouble8, adouble7);
            }
            return adouble9;
        }

        /// <summary>
        /// //Abstand eines Punktes von einer Geraden
        /// </summary>
        public static double abstandPunktGerade(Point2D point2d, Line2D line2d)
        {
            return abstandPunktGerade(point2d, line2d.Start, line2d.End);
        }

        /// <summary>
        /// //Abstand eines Punktes von einer Geraden
        /// </summary>
        public static double abstandPunktGerade(Point2D point2d, Point2D point2d1, Point2D point2d2)
        {
            // Unlike Distance, this measures to the infinite line through both points: there is no
            // stripe test, so a point beyond the ends still gets its perpendicular distance.
            double adouble = point2d1.GetX() - point2d2.GetX();
            double adouble1 = point2d1.GetY() - point2d2.GetY();
            double adouble2 = point2d.GetX() - point2d1.GetX();
            double adouble3 = point2d.GetY() - point2d1.GetY();
            double adouble4 = point2d.GetX() - point2d2.GetX();
            double adouble5 = point2d.GetY() - point2d2.GetY();
            double d = Math.Sqrt(adouble * adouble + adouble1 * adouble1);
            double adouble7 = Math.Sqrt(adouble2 * adouble2 + adouble3 * adouble3);
            double adouble8 = Math.Sqrt(adouble4 * adouble4 + adouble5 * adouble5);
            // Coincident defining points give no direction, so the distance to that single point
            // is returned instead of dividing by zero.
            if (d < Epsilon) return adouble7;
            double adouble9 = 0.5 * (adouble8 + adouble7 + d);
            // Math.Abs keeps rounding on an almost collinear point from making the product
            // slightly negative and the result NaN.
            double adouble10 = Math.Sqrt(Math.Abs(adouble9 * (adouble9 - adouble8) * (adouble9 - adouble7) * (adouble9 - d)));
            return 2 * adouble10 / d;
        }

        /// <summary>
        /// attempts to calculate the distance to an undefined number of points.
        /// If the distance to more than one point shall be calculated it is the
        /// responsibility of the caller of this method to call Math.sqrt(distance)
        /// to retain the actual distance.
        /// </summary>
        public static double GetDistance(Point2D point2d, Point2D[] apoint2d)
        {
            // Only zero, one or two reference points are handled; one means a point, two means a
            // segment, and any other count returns 0.
            switch (apoint2d.Length)
            {
                case 0:
                    return 0;

                case 1:
                    return Distance(point2d, apoint2d[0]);

                case 2:
                    return Distance(point2d, apoint2d[0], apoint2d[1]);

                default:
                    return 0;
            }
        }

        /// <summary>
        /// will call Math.sqrt for the square distance calculated by
        /// Distance(Point2D, Object);
        /// updated 21.08.2007: 
        /// Problem: As the Distance function returns the squared distance, this
        /// will lead to a misbehaviour in the first method: While tests for being 
        /// part of intervall stripes will still work (as they are not dependent
        /// on distances but rather on orientation), all distances that are calculated
        /// from two geometric objects of which at least one is a point will be
        /// sqared distances. Therefore I invent this method that retains the
        /// distance, not the square distance.
        /// </summary>
        public static double SqrtOfDistance(Point2D point2d, object geometry)
        {
            if (point2d == null) return 0;
            // A -100 or -10 failure from Distance turns into NaN here.
            return Math.Sqrt(Distance(point2d, geometry));
        }

        /// <summary>
        /// will call Math.sqrt for the square distance calculated by
        /// Distance(Point2D, Object);
        /// </summary>
        public static double SqrtOfDistance(Point2D point2d, Point2D point2d1)
        {
            return Math.Sqrt(point2d.GetDistance(point2d1));
        }

        /// <summary>
        /// will call Math.sqrt for the square distance calculated by
        /// Distance(Point2D, Object);
        /// </summary>
        public static double SqrtOfDistance(Point2D point2d, Line2D line2d)
        {
            double z = Distance(point2d, line2d);
            // The root is taken only above Epsilon, so results at or below it are returned
            // unchanged.
            if (z > Epsilon)
            {
                z = Math.Sqrt(z);
            }
            return z;
        }

        /// <summary>
        /// calculates the orientation of three points. -1 means that point3 is on the
        /// left hand side, 1 means that point3 is on the right hand side and 0 means
        /// that it is collinear. The real orientation would be (-1){X}(-1) or (-1){x}1
        /// or 1{x}(-1), where
        /// {x} is X if it is a part of the segment, otherwise it is 0 (collinear)
        /// </summary>
        public static int GetPointToSegmentOrientation(Point2D point2d, Point2D point2d1, Point2D point2d2)
        {
            // Arguments are reordered for RelativeCCW, which takes the segment first and the
            // tested point last.
            return Line2D.RelativeCCW(point2d1.GetX(), point2d1.GetY(), point2d2.GetX(), point2d2.GetY(), point2d.GetX(), point2d.GetY());
        }

        /// <summary>
        /// return the orientation of point3 relative to segment[point1, point2]
        /// -1 is left handside, 0 is part of and 1 is right hand side
        /// </summary>
        public static int GetPointToSegmentOrientation(Point2D point2d, Line2D line2d)
        {
            return line2d.RelativeCCW(point2d.GetX(), point2d.GetY());
        }

        public static bool IsPointInLineStripe(Point2D point2d, Line2D line2d)
        {
            // Null input counts as not inside the stripe.
            if (point2d == null || line2d == null) return false;
            return IsPointInLineStripe(point2d, line2d.Start, line2d.End);
        }

        /// <summary>
        /// Proof if the Point2D point3 is in the stripe described by the segment [point1, point2]
        /// </summary>
        public static bool IsPointInLineStripe(Point2D point2d, Point2D point2d1, Point2D point2d2)
        {
            double d = Distance(point2d1, point2d2);
            double adouble = Distance(point2d1, point2d);
            double adouble1 = Distance(point2d2, point2d);
            // Same stripe criterion as in Distance: |b² - a²| - c² < Epsilon means the
            // perpendicular foot of the point lies between the two segment ends.
            return Math.Abs(adouble1 * adouble1 - adouble * adouble) - d * d < Epsilon;
        }

        public static bool AreParallel(Line2D line2d, Line2D line2d1)
        {
            return AreParallel(line2d.Start, line2d.End, line2d1.Start, line2d1.End);
        }

        public static bool AreParallel(Point2D point2d, Point2D point2d1, Line2D line2d)
        {
            return AreParallel(point2d, point2d1, line2d.Start, line2d.End);
        }

        public static bool AreParallel(Point2D point2d, Point2D point2d1, Point2D point2d2, Point2D point2d3)
        {
            double d = point2d.GetX();
            double adouble = point2d.GetY();
            double adouble1 = point2d1.GetX();
            double adouble2 = point2d1.GetY();
            double adouble3 = point2d2.GetX();
            double adouble4 = point2d2.GetY();
            double adouble5 = point2d3.GetX();
            double adouble6 = point2d3.GetY();
            return AreParallel(d, adouble, adouble1, adouble2, adouble3, adouble4, adouble5, adouble6);
        }

        public static bool AreParallel(double d, double d1, double d2, double d3, double d4, double d5, double d6, double d7)
        {
            double adouble = d2 - d;
            double adouble1 = d3 - d1;
            double adouble2 = d6 - d4;
            double adouble3 = d7 - d5;
            // Cross product of the two direction vectors; it is zero when they are parallel.
            double adouble4 = adouble * adouble3 - adouble1 * adouble2;
            // Tolerance scales with coordinate magnitude, so far-off or long segments are not
            // judged non-parallel by rounding alone; near the origin this shrinks toward an
            // absolute test.
            double adouble5 = (Math.Abs(d2) + Math.Abs(d)) * (Math.Abs(d7) + Math.Abs(d5)) + (Math.Abs(d3) + Math.Abs(d1)) * (Math.Abs(d6) + Math.Abs(d4));
            // Collinear segments also count as parallel, since only directions are compared.
            return Math.Abs(adouble4) <= adouble5 * Epsilon;
        }

        /// <summary>
        /// Returns the largest pairwise difference among the distances to the three objects; 0
        /// means the point is equidistant from all three, e.g. distances 2, 2.5, 3 give 1.
        /// </summary>
        public static double GetDeviation(Point2D point2d, object position, object position1, object position2)
        {
            double z = 0;
            double adouble = Distance(point2d, position);
            double adouble1 = Distance(point2d, position1);
            double adouble2 = Distance(point2d, position2);
            double adouble3 = Math.Abs(adouble - adouble1);
            double adouble4 = Math.Abs(adouble - adouble2);
            double adouble5 = Math.Abs(adouble1 - adouble2);
            if (adouble3 > adouble4)
            {
                z = adouble3;
            } else
            {
                z = adouble4;
            }
            if (adouble5 > z)
            {
                z = adouble5;
            }
            return z;
        }

        /// <summary>
        /// attempts to calculate the intersection point between two lines
        /// </summary>
        public static Point2D GetIntersectionPoint(Line2D line2d, Line2D line2d1)
        {
            if (line2d == null || line2d1 == null) return null;
            return GetIntersectionPoint(line2d.Start, line2d.End, line2d1.Start, line2d1.End);
        }

        public static Point2D GetIntersectionPoint(Point2D point2d, Point2D point2d1, Line2D line2d)
        {
            if (line2d == null) return null;
            return GetIntersectionPoint(point2d, point2d1, line2d.Start, line2d.End);
        }

        //returns the point where intersects, null if they are collinear or parallel
        public static Point2D GetIntersectionPoint(Point2D start1, Point2D end1, Point2D start2, Point2D end2)
        {
            if (start1 == null) return null;
            if (end1 == null) return null;
            if (start2 == null) return null;
            if (end2 == null) return null;

            // since a repeating multiplication would take equally many operations but make code harder to read,
            // this statement will not be cleaned up.
            double d = start1.X;
            double adouble = start1.Y;
            double adouble1 = end1.X;
            double adouble2 = end1.Y;
            double adouble3 = start2.X;
            double adouble4 = start2.Y;
            double adouble5 = end2.X;
            double adouble6 = end2.Y;
            double adouble7 = adouble1 - d;
            double adouble8 = adouble2 - adouble;
            double adouble9 = adouble5 - adouble3;
            double adouble10 = adouble6 - adouble4;
            double adouble11 = adouble7 * adouble10 - adouble8 * adouble9;
            double adouble12 = (Math.Abs(d) + Math.Abs(adouble1)) * (Math.Abs(adouble4) + Math.Abs(adouble6)) + (Math.Abs(adouble) + Math.Abs(adouble2)) * (Math.Abs(adouble3) + Math.Abs(adouble5));
            // Same magnitude-scaled parallel test as AreParallel; parallel or collinear input
            // returns null, so the division below never runs on a near-zero determinant.
            if (Math.Abs(adouble11) <= adouble12 * Epsilon)
            {
                return null;
            }
            double adouble13 = adouble3 - d;
            double adouble14 = adouble4 - adouble;
            // Parameter along the first line, so 0 lands on start1 and 1 on end1; values outside
            // 0..1 are accepted, making this an intersection of infinite lines rather than
            // segments.
            double adouble15 = (adouble13 * adouble10 - adouble14 * adouble9) / adouble11;
            return new Point2D(d + adouble15 * adouble7, adouble + adouble15 * adouble8);
        }

        public static Point2D GetIntersectionPoint(object curve, Line2D line, Point2D closestToIntersectionPoint)
        {
            if (curve is Line2D)
            {
                return GetIntersectionPoint((Line2D)curve, line);
            }
            if (curve is Parabola2D)
            {
                Point2D[] points = Parabola2D.GetIntersectionsWithSegment((Parabola2D)curve, line);
                if (points == null) return null;
                if (points.Length == 1) return points[0];
                if (points.Length == 2)
                {
                    // Of two parabola crossings, the one nearer the anchor point is chosen.
                    if (Distance(points[0], closestToIntersectionPoint) < Distance(points[1], closestToIntersectionPoint))
                    {
                        return points[0];
                    }
                    return points[1];
                }
            }
            // Any other curve type, or a parabola crossing count other than one or two, returns
            // null.
            return null;
        }

        public static Point2D GetIntersectionPoint(object curve, Line2D line, bool chooseParabolaSegmentPoint)
        {
            Point2D point = null;
            if (curve is Line2D)
            {
                point = GetIntersectionPoint((Line2D)curve, line);
            } else if (curve is Parabola2D)
            {
                if (chooseParabolaSegmentPoint)
                {
                    point = ((Parabola2D)curve).GetParabolaSegmentPoint(line);
                } else
                {
                    point = ((Parabola2D)curve).GetIntersectionParallelToAxis(line);
                }
            }
            return point;
        }

        public static Point2D GetCentroid(Point2D point2d, object position, object position1, Point2D point2d1, object position2)
        {
            Point2D point2d2 = null;
            Point2D point2d3 = null;
            // When the point lies on a segment, the center has to lie on that segment's normal
            // there, so the specialised segment overload handles it.
            if (position is Line2D && Distance(point2d, position) <= Epsilon)
            {
                point2d2 = GetSegmentCenter((Line2D)position, point2d, point2d1, position2);
                return point2d2;
            }
            if (position1 is Line2D && Distance(point2d, position1) <= Epsilon)
            {
                point2d2 = GetSegmentCenter((Line2D)position1, point2d, point2d1, position2);
                return point2d2;
            }
            if (position2 is Line2D)
            {
                if (position is Point2D)
                {
                    point2d2 = GetCenter((Line2D)position2, (Point2D)position, point2d);
                } else if (position1 is Point2D)
                {
                    point2d2 = GetCenter((Line2D)position2, (Point2D)position1, point2d);
                } else if (position is Line2D && position1 is Line2D)
                {
                    // With two segments and a point, the center is first taken on the parabola of
                    // the point and the first segment, then checked for equal distance to the
                    // second segment.
                    point2d2 = GetCenter((Line2D)position2, point2d, (Line2D)position, point2d1);
                    if (Math.Abs(Distance(point2d2, point2d) - Distance(point2d2, position1)) > Epsilon)
                    {
                        point2d3 = GetCenter((Line2D)position2, point2d, (Line2D)position1, point2d1);
                        // Otherwise the parabola built from the second segment is tried, and if
                        // neither candidate is equidistant no center is returned.
                        if (Math.Abs(Distance(point2d3, point2d) - Distance(point2d3, position)) <= Epsilon)
                        {
                            point2d2 = point2d3;
                        } else
                        {
                            return null;
                        }
                    }
                }
            } else if (position2 is Parabola2D)
            {
                if (position is Point2D)
                {
                    point2d2 = GetCenter((Parabola2D)position2, (Point2D)position, point2d, point2d1);
                } else if (position1 is Point2D)
                {
                    point2d2 = GetCenter((Parabola2D)position2, (Point2D)position1, point2d, point2d1);
                }
            }
            return point2d2;
        }

        public static Point2D GetSegmentCenter(Line2D line, object position, object position1, Point2D parabolaIntersectionAnchor, object position2)
        {
            Point2D point = null;
            Point2D point2d = null;
            if (position is Point2D && Distance((Point2D)position, line) <= Epsilon)
            {
                return GetSegmentCenter(line, (Point2D)position, parabolaIntersectionAnchor, position2);
            }
            if (position1 is Point2D && Distance((Point2D)position1, line) <= Epsilon)
            {
                return GetSegmentCenter(line, (Point2D)position1, parabolaIntersectionAnchor, position2);
            }

            if (position2 is Line2D)
            {
                if (position is Line2D)
                {
                    if (AreParallel(line, (Line2D)position))
                    {
                        point = GetIntersectionWithCentralParallel((Line2D)position2, line, (Line2D)position);
                    } else
                    {
                        point = GetCenter((Line2D)position2, (Line2D)position, line);
                    }
                }
                if (position1 is Line2D)
                {
                    if (AreParallel(line, (Line2D)position1))
                    {
                        point2d = GetIntersectionWithCentralParallel((Line2D)position2, line, (Line2D)position1);
                    } else
                    {
                        point2d = GetCenter((Line2D)position2, (Line2D)position1, line);
                    }
                }
                if (position is Point2D && position1 is Point2D)
                {
                    point = GetCenter((Line2D)position2, (Point2D)position, line, parabolaIntersectionAnchor);
                    point2d = GetCenter((Line2D)position2, (Point2D)position1, line, parabolaIntersectionAnchor);
                }
                if (point == null) return point2d;
                if (point2d == null) return point;
                // When both candidates exist, the one whose distances to position and position1
                // differ less is taken, i.e. the one closest to equidistant.
                double adouble = Math.Abs(Distance(point, position) - Distance(point, position1));
                double adouble1 = Math.Abs(Distance(point2d, position) - Distance(point2d, position1));
                if (adouble < adouble1)
                {
                    return point;
                }
                return point2d;
            }
            if (position2 is Parabola2D)
            {
                if (position is Line2D)
                {
                    return GetCenter((Parabola2D)position2, (Line2D)position, line, parabolaIntersectionAnchor);
                }
                if (position1 is Line2D)
                {
                    return GetCenter((Parabola2D)position2, (Line2D)position1, line, parabolaIntersectionAnchor);
                }
            }
            if (point != null) return point;
            return point2d;
        }

        public static Point2D GetCenter(Line2D line2d, Point2D point2d, Point2D point2d1)
        {
            // Points equidistant from two points lie on their perpendicular bisector, so the
            // center is where that bisector meets line2d.
            return GetIntersectionPoint(line2d, mittelsenkrechte(point2d, point2d1));
        }

        public static Point2D GetCenter(Line2D line2d, Line2D line2d1, Line2D line2d2)
        {
            Line2D line2d3 = GetAngleBisector(line2d1, line2d2);
            Point2D point2d = GetIntersectionPoint(line2d, line2d3);
            if (point2d != null)
            {
                double adouble = Distance(point2d, line2d);
                // Accepted only if the squared distance to line2d is under Epsilon, i.e. the
                // crossing lies on the segment itself and not merely on its extension.
                if (adouble * adouble < Epsilon)
                {
                    return point2d;
                }
            }
            // Otherwise the other bisector of the same angle is used: the normal through the
            // vertex, perpendicular to the first bisector.
            line2d3 = GetNormalInPoint(line2d3, line2d3.Start);
            point2d = GetIntersectionPoint(line2d, line2d3);
            return point2d;
        }

        public static Point2D GetCenter(Line2D line2d, Point2D point2d, Line2D line2d1, Point2D point2d1)
        {
            // Points equidistant from a point and a segment lie on the parabola with that point as
            // focus, so the center is where line2d cuts it.
            Point2D[] point2darray = Parabola2D.GetIntersectionsWithSegment(new Parabola2D(line2d1, point2d), line2d);
            if (point2darray == null) return null;
            if (point2darray.Length == 1) return point2darray[0];
            double adouble = Distance(point2darray[0], line2d);
            double adouble1 = Distance(point2darray[1], line2d);
            // If only one crossing lies on line2d, that one is taken; otherwise the crossing
            // nearer point2d1 decides.
            if (adouble * adouble <= Epsilon && adouble1 * adouble1 > Epsilon)
            {
                return point2darray[0];
            }
            if (adouble1 * adouble1 <= Epsilon && adouble * adouble > Epsilon)
            {
                return point2darray[1];
            }
            adouble = Distance(point2d1, point2darray[0]);
            adouble1 = Distance(point2d1, point2darray[1]);
            if (adouble1 < adouble)
            {
                return point2darray[1];
            }
            return point2darray[0];
        }

        public static Point2D GetCenter(Parabola2D parabel2d, Point2D point2d, Point2D point2d1, Point2D point2d2)
        {
            Line2D line2d = mittelsenkrechte(point2d, point2d1);
            Point2D[] point2darray = Parabola2D.GetIntersectionsWithSegment(parabel2d, line2d);
            // With no crossing, fall back to where the bisector meets the chord between the
            // parabola's ends.
            if (point2darray == null)
            {
                //parabel dreht sich vom endpunkt weg
                Point2D point2d3 = parabel2d.Start;
                Point2D point2d4 = parabel2d.End;
                Line2D line2d1 = new Line2D(point2d3, point2d4);
                Point2D point2d5 = GetIntersectionPoint(line2d, line2d1);
                if (point2d5 != null)
                {
                    return point2d5;
                }
                // If even the chord is parallel to the bisector, the end whose ratio of distances
                // to the two points is nearest 1, i.e. the one closest to equidistant, is
                // returned.
                double adouble = Math.Abs(1 - Distance(point2d3, point2d) / Distance(point2d3, point2d1));
                double adouble1 = Math.Abs(1 - Distance(point2d4, point2d) / Distance(point2d4, point2d1));
                if (adouble < adouble1)
                {
                    return point2d3;
                }
                return point2d4;
            }
            if (point2darray.Length == 1) return point2darray[0];
            return Parabola2D.GetClosestPointFromArray(parabel2d, point2d2, point2darray);
        }

        public static Point2D GetCenter(Parabola2D parabel2d, Line2D line2d, Line2D line2d1, Point2D point2d)
        {
            Line2D bisectorLine; // want to store lines for later checks;
            Line2D perpendicularToBisector = null;
            bisectorLine = GetAngleBisector(line2d, line2d1);
            Point2D[] points = Parabola2D.GetIntersectionsWithSegment(parabel2d, bisectorLine);
            if (points == null)
            {
                // If the first angle bisector misses the parabola, the second bisector,
                // perpendicular at the vertex, is tried.
                perpendicularToBisector = GetNormalInPoint(bisectorLine, bisectorLine.Start);
                points = Parabola2D.GetIntersectionsWithSegment(parabel2d, perpendicularToBisector);
            }
            if (points == null)
            {
                Point2D point2d3 = parabel2d.Start;
                Point2D point2d4 = parabel2d.End;
                Line2D line2d2 = new Line2D(point2d3, point2d4);
                Point2D point3 = GetIntersectionPoint(line2d2, bisectorLine);
                if (point3 != null && IsPointInLineStripe(point3, point2d3, point2d4))
                {
                    return point3;
                }
                // perpendicularToBisector is null when the first bisector already crossed the
                // parabola; GetIntersectionPoint returns null for a null line, so this step then
                // yields no point.
                Point2D point4 = GetIntersectionPoint(line2d2, perpendicularToBisector);
                if (point4 != null && IsPointInLineStripe(point4, point2d3, point2d4))
                {
                    return point4;
                }
                double adouble = Math.Abs(1 - Distance(point2d3, line2d) / Distance(point2d3, line2d1));
                double adouble1 = Math.Abs(1 - Distance(point2d4, line2d) / Distance(point2d4, line2d1));
                if (adouble < adouble1)
                {
                    return point2d3;
                }
                return point2d4;
            }
            if (points == null) return null;
            if (points.Length == 1) return points[0];

            // A crossing that lies in both segments' stripes is preferred; otherwise the choice
            // falls to the point closest to the anchor.
            if (IsPointInLineStripe(points[0], line2d) && IsPointInLineStripe(points[0], line2d1))
            {
                if (!IsPointInLineStripe(points[1], line2d) || !IsPointInLineStripe(points[1], line2d1))
                {
                    return points[0];
                }
            } else if (IsPointInLineStripe(points[1], line2d) && IsPointInLineStripe(points[1], line2d1))
            {
                return points[1];
            }
            return Parabola2D.GetClosestPointFromArray(parabel2d, point2d, points);
        }

        public static Point2D GetSegmentCenter(Line2D line, Point2D normalPoint, Point2D parabolaIntersectionAnchor, object curve)
        {
            Line2D normalL = GetNormalInPoint(line, normalPoint);
            if (curve is Line2D)
            {
                return GetIntersectionPoint(normalL, (Line2D)curve);
            }
            if (curve is Parabola2D)
            {
                Point2D[] points = Parabola2D.GetIntersectionsWithSegment((Parabola2D)curve, normalL);
                if (points == null) return null;
                if (points.Length == 1) return points[0];
                // This result is discarded and points[0] is always returned.
                Parabola2D.GetClosestPointFromArray((Parabola2D)curve, parabolaIntersectionAnchor, points);
                return points[0];
            }
            return null;
        }

        public static Point2D zentrumSegmentSegment(Line2D line2d, Line2D line2d1, Point2D point2d, Point2D point2d1)
        {
            Line2D line2d2 = GetAngleBisector(line2d, line2d1);
            // The bisector is met with the segment's carrier line; a crossing that is missing or
            // falls outside the segment's stripe switches to the perpendicular bisector.
            Point2D intersect = GetIntersectionPoint(point2d, point2d1, line2d2);
            if (intersect == null)
            {
                line2d2 = GetNormalInPoint(line2d2, line2d2.Start);
                intersect = GetIntersectionPoint(point2d, point2d1, line2d2);
            } else if (!IsPointInLineStripe(intersect, point2d, point2d1))
            {
                line2d2 = GetNormalInPoint(line2d2, line2d2.Start);
                intersect = GetIntersectionPoint(point2d, point2d1, line2d2);
            }
            return intersect;
        }

        public static Point2D[] zentren(Point2D point2d, object position, object position1, object position2)
        {
            Point2D[] ret = null;
            Point2D[] ret1 = null;
            if (position2 is Line2D)
            {
                ret = Parabola2D.GetIntersections(new Parabola2D((Line2D)position, point2d), (Line2D)position2);
                // A parabola-line pair giving two crossings is returned at once; a pair only comes
                // out of two single crossings from both tries.
                if (ret != null && ret.Length == 2)
                {
                    return ret;
                }
                ret1 = Parabola2D.GetIntersections(new Parabola2D((Line2D)position1, point2d), (Line2D)position2);
                if (ret1 != null && ret1.Length == 2)
                {
                    return ret1;
                }
            } else if (position2 is Parabola2D)
            {
                if (position is Point2D)
                { //point2d geht nie gegen unendlich
                    Line2D line2d = mittelsenkrechte((Point2D)position, point2d); //Mittelsenkrechte
                    ret = Parabola2D.GetIntersectionsWithSegment((Parabola2D)position2, line2d);
                    if (ret != null && ret.Length == 2)
                    {
                        return ret;
                    }
                    ret1 = Parabola2D.GetIntersectionsWithSegment(new Parabola2D((Line2D)position1, point2d), line2d);
                    if (ret1 != null && ret1.Length == 2)
                    {
                        return ret1;
                    }
                } else if (position1 is Point2D)
                {
                    Line2D line2d1 = mittelsenkrechte((Point2D)position1, point2d);
                    ret = Parabola2D.GetIntersectionsWithSegment((Parabola2D)position2, line2d1);
                    if (ret != null && ret.Length == 2)
                    {
                        return ret;
                    }
                    ret1 = Parabola2D.GetIntersectionsWithSegment(new Parabola2D((Line2D)position, point2d), line2d1);
                    if (ret1 != null && ret1.Length == 2)
                    {
                        return ret1;
                    }
                }
            }
            Point2D[] erg = new Point2D[2];
            if (ret != null && ret1 != null && ret.Length == 1 && ret1.Length == 1)
            {
                erg[0] = ret[0];
                erg[1] = ret1[0];
                return erg;
            }
            return null;
        }

        public static Point2D GetIntersectionWithCentralParallel(Line2D line, Line2D parallelLine1, Line2D parallelLine2)
        {
            Point2D point2d = parallelLine1.Start;
            Point2D point2d1 = parallelLine1.End;
            Point2D point2d2 = parallelLine2.Start;
            Point2D point2d3 = parallelLine2.End;
            // Endpoints of the second line are paired to those of the first so the summed
            // distances are smallest, so the midpoints trace the central parallel and not a
            // crossing diagonal.
            if (Distance(point2d2, point2d) + Distance(point2d3, point2d1) > Distance(point2d3, point2d) + Distance(point2d2, point2d1))
            {
                Point2D point2d4 = point2d2;
                point2d2 = point2d3;
                point2d3 = point2d4;
            }
            Point2D point2d5 = GetCenter(point2d2, point2d);
            Point2D point2d6 = GetCenter(point2d3, point2d1);
            Line2D line2d = new Line2D(point2d5, point2d6);
            return GetIntersectionPoint(line, line2d);
        }

        public static Point2D zentrumSegmentEnde(Point2D point2d, Point2D point2d1, Point2D point2d2, object curve)
        {
            Point2D intersection = null;
            
            double adouble = point2d1.GetX() - point2d.GetX();
            double adouble1 = point2d1.GetY() - point2d.GetY();
            // The endpoint offset by the direction rotated by -90°, making a normal to the segment
            // through point2d.
            Point2D normal = new Point2D(point2d.GetX() + adouble1, point2d.GetY() - adouble);

            if (curve is Line2D)
            {
                intersection = GetIntersectionPoint(point2d, normal, (Line2D)curve);
            } else if (curve is Parabola2D)
            {
                Parabola2D parabela = (Parabola2D)curve;
                intersection = parabela.GetParabolaSegmentPoint(normal);
                if (intersection == null)
                {
                    // If that side misses the parabola, the normal is taken the other way, rotated
                    // by +90°.
                    normal = new Point2D(point2d.GetX() - adouble1, point2d.GetY() + adouble);
                    intersection = parabela.GetParabolaSegmentPoint(normal);
                }
            }
            return intersection;
        }

        public static Point2D GetIntersectionOfBisectorAndCurve(Point2D anglePoint1, Point2D anglePoint2, Point2D anglePoint3, Point2D intersectionAnchorPoint, object curve)
        {
            Line2D bisector = GetAngleBisector(anglePoint1, anglePoint2, anglePoint3);
            return GetIntersectionPoint(curve, bisector, intersectionAnchorPoint);
        }

        public static Point2D GetCenter(Point2D point1, Point2D point2)
        {
            return new Point2D(0.5 * (point1.X + point2.X), 0.5 * (point1.Y + point2.Y));
        }

        /// <summary>
        /// Attempts to find the closest point on a line to a certain point. Used in
        /// calculation of the deviation of the parabolic edge.
        /// </summary>
        /// <param name="line">some line</param>
        /// <param name="point">some point</param>
        /// <returns>the closest point to the other point on the line</returns>
        public static Point2D GetClosestPointOnLine(Line2D line, Point2D point)
        {
            double px1 = line.GetX1();
            double py1 = line.GetY1();
            double px2 = line.GetX2();
            double py2 = line.GetY2();

            double squareDistance = GetSquareDistance(px1, py1, px2, py2);
            // A near-zero segment has no direction, so its start stands in for the projection and
            // the division below is avoided.
            if (squareDistance <= Epsilon)
            {
                return line.Start;
            }
            // r is the projection parameter on the infinite line and is not clamped, so the result
            // may lie beyond either end.
            double r = ((point.X - px1) * (px2 - px1) + (point.Y - py1) * (py2 - py1)) / squareDistance;
            double resultX = px1 + (px2 - px1) * r;
            double resultY = py1 + (py2 - py1) * r;

            return new Point2D(resultX, resultY);
        }

        /// <summary>
        /// Attempts to find the closest point on a line to a certain point. Used in
        /// calculation of the deviation of the parabolic edge.
        /// </summary>
        /// <param name="linePoint1">start of the line</param>
        /// <param name="linePoint2">end of the line</param>
        /// <param name="point">some point</param>
        /// <returns>the closest point to the other point on the line</returns>
        public static Point2D GetClosestPointOnLine(Point2D linePoint1, Point2D linePoint2, Point2D point)
        {
            double px1 = linePoint1.X;
            double py1 = linePoint1.Y;
            double px2 = linePoint2.X;
            double py2 = linePoint2.Y;

            double squareDistance = GetSquareDistance(px1, py1, px2, py2);
            if (squareDistance <= Epsilon)
            {
                return linePoint1;
            }
            double r = ((point.X - px1) * (px2 - px1) + (point.Y - py1) * (py2 - py1)) / squareDistance;
            double resultX = px1 + (px2 - px1) * r;
            double resultY = py1 + (py2 - py1) * r;

            return new Point2D(resultX, resultY);
        }

        /// <summary>
        /// //Mittelsenkrechte einer Strecke (durch mittelsenkrechte(segment(point2d,Edge));
        /// </summary>
        public static Line2D mittelsenkrechte(Point2D point2d, Point2D point2d1)
        {
            double adouble = point2d.GetX();
            double adouble1 = point2d.GetY();
            double adouble2 = point2d1.GetX();
            double adouble3 = point2d1.GetY();
            // Midpoint coordinates mixed with the rotation so the returned ends are the two points
            // rotated 90° about the midpoint; e.g. (0,0),(2,0) gives the line from (1,-1) to
            // (1,1).
            double adouble4 = 0.5 * (adouble + adouble2 + (adouble1 + adouble3));
            double adouble5 = 0.5 * (adouble1 + adouble3 - (adouble + adouble2));
            return new Line2D(adouble4 - adouble1, adouble5 + adouble, adouble4 - adouble3, adouble5 + adouble2);
        }

        /// <summary>
        /// //Mittelsenkrechte einer Strecke (durch mittelsenkrechte(segment(point2d,Edge));
        /// </summary>
        public static Line2D mittelsenkrechte(Line2D line2d)
        {
            double adouble = line2d.GetX1();
            double adouble1 = line2d.GetY1();
            double adouble2 = line2d.GetX2();
            double adouble3 = line2d.GetY2();
            double adouble4 = 0.5 * (adouble + adouble2 + (adouble1 + adouble3));
            double adouble5 = 0.5 * (adouble1 + adouble3 - (adouble + adouble2));
            return new Line2D(adouble4 - adouble1, adouble5 + adouble, adouble4 - adouble3, adouble5 + adouble2);
        }


        /// <summary>
        /// Attempts to find the normal on a line that has a point on it that is nearest to the input point.
        /// </summary>
        /// <param name="line">a line</param>
        /// <param name="point">a point on or off the line</param>
        /// <returns>a normal vector to the input line next to the point</returns>
        public static Line2D GetNormalInPoint(Line2D line, Point2D point)
        {
            // Direction (dx,dy) of the line rotated by 90°, keeping its length, so the normal has
            // the same length as the line.
            Point2D normalToInput = new Point2D(point.X - (line.Start.Y - line.End.Y), point.Y + (line.Start.X - line.End.X));
            return new Line2D(point, normalToInput);
        }

        /// <summary>
        /// //Mittelsenkrechte einer Strecke liegt besser; mittelsenkrechte(segment(point2d,Edge));
        /// </summary>
        public static Line2D mittelsenkrechte(Point2D point2d, Point2D point2d1, Point2D point2d2)
        {
            double adouble = point2d.GetX();
            double adouble1 = point2d.GetY();
            double adouble2 = point2d1.GetX();
            double adouble3 = point2d1.GetY();
            Point2D linePoint;
            // If point2d2 is off the segment, the line runs to its foot on the line; otherwise it
            // runs along the normal through point2d2.
            if (Distance(point2d2.GetX(), point2d2.GetY(), adouble, adouble1, adouble2, adouble3) > Epsilon)
            {
                //point2d2 liegtnicht mittendrin
                linePoint = GetClosestPointOnLine(point2d, point2d1, point2d2);
            } else
            {
                //point2d2 liegt einigermaßen mittendrin
                linePoint = new Point2D(point2d2.GetX() - (adouble1 - adouble3), point2d2.GetY() + (adouble - adouble2));
            }
            return new Line2D(point2d2, linePoint);
        }

        /// <summary>
        /// Returns the line that is the angle bisector of the parameter lines. The path
        /// is defined by the point of intersection of line1 and line2 and another point
        /// that has the same distance to both lines. This algorithm is able to detect 
        /// if a pair of parallel lines is passed. This algorithm also detects if there
        /// is one equal point pair between both lines that acts as the intersection 
        /// point when both lines are seen as infinite lines.
        /// </summary>
        /// <param name="line1">first line</param>
        /// <param name="line2">second line</param>
        /// <returns>angle bisector line</returns>
        public static Line2D GetAngleBisector(Line2D line1, Line2D line2)
        {
            bool searchDone = false;
            Point2D intersect = null; // pointer for the point of intersection

            // search intersection point and a way to the opposite end of the lines
            Point2D l11;
            Point2D l12;
            Point2D l21;
            Point2D l22;
            l11 = line1.Start;
            l12 = line1.End;
            l21 = line2.Start;
            l22 = line2.End;

            //screen for parallels/collinear segments

            if (Distance(l11, l21) < Epsilon)
            {
                intersect = l11;
                searchDone = true;
            } else if (Distance(l12, l21) < Epsilon)
            {
                intersect = l12;
                l12 = l11;
                l11 = intersect;
                searchDone = true;
            } else if (Distance(l11, l22) < Epsilon)
            {
                intersect = l22;
                l22 = l21;
                l21 = intersect;
                searchDone = true;
            } else if (Distance(l12, l22) < Epsilon)
            {
                intersect = l12;
                l22 = l21;
                l12 = l11;
                l11 = intersect;
                l21 = intersect;
                searchDone = true;
            }
            Point2D bisectorPoint;
            if (searchDone)
            { // then the intersection point is already found
              // for a bisector on both lines with their other point we just need to set the 
              // second point to the other bisector point
              // as the new line is a new path, we just need to add our remaining points, weighted by
              // the distance from the intersecion point
                double adouble = Distance(l11, l12);
                double adouble1 = Distance(l21, l22);

                // Each direction is weighted by the other line's length, which scales both to
                // equal length, so their sum points along the bisector; e.g. lengths 1 and 2 give
                // 2·u1 + 1·u2 with equal-length terms.
                double adouble2 = intersect.GetX() + (adouble1 * (l12.GetX() - l11.GetX()) + adouble * (l22.GetX() - l21.GetX()));
                double adouble3 = intersect.GetY() + (adouble1 * (l12.GetY() - l11.GetY()) + adouble * (l22.GetY() - l21.GetY()));
                bisectorPoint = new Point2D(adouble2, adouble3);
            } else
            {
                // calculate the intersection point and the point with the same distance to each
                // of the lines
                intersect = GetIntersectionPoint(line1, line2);
                if (intersect == null)
                { // lines are parallel - so bisector follows the central parallel
                    // Parallel lines: bisector joins the midpoints of starts and ends, after the
                    // second line is turned to run the same way as the first.
                    if ((l12.GetX() - l11.GetX()) * (l22.GetX() - l21.GetX()) + (l12.GetY() - l11.GetY()) * (l22.GetY() - l21.GetY()) < 0)
                    {
                        Point2D swapPoint = l21;
                        l21 = l22;
                        l22 = swapPoint;
                    }
                    intersect = GetCenter(l11, l21);
                    bisectorPoint = GetCenter(l12, l22);
                } else
                {
                    double adouble4 = Distance(l11, intersect);
                    double adouble5 = Distance(l12, intersect);
                    // The farther endpoint from the intersection is used so the direction vector
                    // does not shrink to nothing when an end sits on the vertex.
                    if (adouble4 < adouble5)
                    {
                        adouble4 = adouble5;
                        l11 = l12; // we want to extend the line, not use it the wrong way
                    }
                    double adouble6 = Distance(l21, intersect);
                    adouble5 = Distance(l22, intersect);
                    if (adouble6 < adouble5)
                    { // same thing with the other line
                        adouble6 = adouble5;
                        l21 = l22;
                    }

                    double adouble7 = intersect.GetX() + (l11.GetX() - intersect.GetX()) * adouble6 + (l21.GetX() - intersect.GetX()) * adouble4;

                    double adouble8 = intersect.GetY() + (l11.GetY() - intersect.GetY()) * adouble6 + (l21.GetY() - intersect.GetY()) * adouble4;

                    bisectorPoint = new Point2D(adouble7, adouble8);
                }
            }
            return new Line2D(intersect, bisectorPoint);
        }

        public static Line2D GetAngleBisector(Point2D point, Point2D point1, Point2D point2)
        {
            Line2D bisector = null;

            double X_p0 = point.GetX(), Y_p0 = point.GetY(), X_p2 = point2.GetX(), Y_p2 = point2.GetY(), X_p1 = point1.GetX(), Y_p1 = point1.GetY();

            double p0x = X_p0 - X_p1;
            double p0y = Y_p0 - Y_p1;
            double p2x = X_p2 - X_p1;
            double p2y = Y_p2 - Y_p1;
            double p0len = Math.Sqrt(p0x * p0x + p0y * p0y);
            double p2len = Math.Sqrt(p2x * p2x + p2y * p2y);

            // Both arms are cut to unit length about the vertex point1, so their midpoint lies on
            // the bisector.
            X_p0 = X_p1 + p0x / p0len;
            Y_p0 = Y_p1 + p0y / p0len;
            X_p2 = X_p1 + p2x / p2len;
            Y_p2 = Y_p1 + p2y / p2len;

            double X_mittel = 0.5 * (X_p0 + X_p2);
            double Y_mittel = 0.5 * (Y_p0 + Y_p2);

            // falls der Öffnungswinkel=180 Grad ist musss man das Mittel verlängern
            double maxLen = Math.Max(p0len, p2len);

            // The midpoint is pushed outward by the longer arm length so the line is long enough
            // for later intersections.
            X_mittel = X_mittel + maxLen * (X_mittel - X_p1);
            Y_mittel = Y_mittel + maxLen * (Y_mittel - Y_p1);

            // For a straight angle the unit ends cancel and the midpoint falls on the vertex, so
            // the perpendicular to the first arm is used instead.
            if (GetDistance(X_p1, Y_p1, X_mittel, Y_mittel) <= Epsilon)
            {
                bisector = new Line2D(X_p1, Y_p1, X_p1 - p0y, Y_p1 + p0x);
            } else
            {
                bisector = new Line2D(X_p1, Y_p1, X_mittel, Y_mittel);
            }

            return bisector;
        }

        /// <summary>
        /// Returns the distance between two points (x1,y1) and (x2,y2)
        /// </summary>
        /// <param name="d">x1</param>
        /// <param name="d1">y1</param>
        /// <param name="d2">x2</param>
        /// <param name="d3">y2</param>
        public static double GetDistance(double d, double d1, double d2, double d3)
        {
            double adouble = Math.Abs(d2 - d);
            double adouble1 = Math.Abs(d3 - d1);
            return Math.Sqrt(adouble * adouble + adouble1 * adouble1);
        }

        /// <summary>
        /// FOr avoiding square roots
        /// </summary>
        private static double GetSquareDistance(double d, double d1, double d2, double d3)
        {
            double adouble = Math.Abs(d2 - d);
            double adouble1 = Math.Abs(d3 - d1);
            return adouble * adouble + adouble1 * adouble1;
        }


        /// <summary>
        /// Relative gleich heiß
        /// </summary>
        public static bool relativGleich(double d, double d1)
        {
            double relError = 0;
            // Against zero the error is absolute, since a ratio would divide by zero.
            if (Math.Abs(d1) == 0)
            {
                relError = Math.Abs(d - d1);
            } else
            {
                // Only magnitudes are compared, so d and -d count as equal.
                relError = Math.Abs(1 - Math.Abs(d / d1));
            }
            return relError <= Epsilon;
        }

        public static bool relativKleiner(double d, double d1)
        {
            // Values within tolerance are never smaller than each other.
            if (relativGleich(d, d1)) return false;
            return (d < d1);
        }

        private static double _distanz(double d, double d1, double d2, double d3)
        {
            double dx = Math.Abs(d2 - d);
            double dy = Math.Abs(d3 - d1);
            return Math.Sqrt(dx * dx + dy * dy);
        }

        private static double _distanzSq(double d, double d1, double d2, double d3)
        {
            double dx = Math.Abs(d2 - d);
            double dy = Math.Abs(d3 - d1);
            return dx * dx + dy * dy;
        }
    }
}
