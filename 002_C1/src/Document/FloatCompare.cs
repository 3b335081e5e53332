/*
 * Floating-point comparisons that treat values within EPSILON of each other as equal, plus range,
 * rectangle, segment and quadrilateral tests built on them. Boundaries that fall within the
 * tolerance therefore count as touching. TestPoint is the ray-crossing step that the
 * point-in-quadrilateral Contains overloads call once per edge.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.Document
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class FloatCompare
    {
        /// <summary>
        /// Shared tolerance for every comparison below, so changing it moves every boundary
        /// decision in this class.
        /// </summary>
        private const double EPSILON = 6.66e-06;

        #region math
        /// <summary>
        /// One edge of a ray-casting test. If edge a-b straddles the point's Y (exactly one
        /// endpoint at or above it), the edge's X at that Y is interpolated, and a point at or left
        /// of it flips the flag. Straddling means a.Y differs from b.Y, so the division is never by
        /// zero. An odd number of flips over the closed outline means inside.
        /// </summary>
        private static void TestPoint(C1.Interop.Point aPoint, C1.Interop.Point a, C1.Interop.Point b, ref bool aInside)
        {
            if ((a.Y >= aPoint.Y) != b.Y >= aPoint.Y)
            {
                if (aPoint.X <= (b.X - a.X) * (aPoint.Y - a.Y) / (b.Y - a.Y) + a.X)
                {
                    aInside = !aInside;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int Sign(double v)
        {
            // Values within EPSILON of zero give 0. For example, Sign(1e-7) is 0, where Math.Sign
            // would give 1.
            return AreEqual(v, 0) ? 0 : Math.Sign(v);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static double GetIntersection(double min1, double max1, double min2, double max2)
        {
            if (min1 > max1)
            {
                Utils.Swap(ref min1, ref max1);
            }
            if (min2 > max2)
            {
                Utils.Swap(ref min2, ref max2);
            }

            if (IsLessOrEqual(min1, min2))
            {
                if (IsGreaterOrEqual(max1, max2))
                {
                    return Math.Abs((max2 - min2) / (max1 - min1));
                }
                else if (IsLess(min2, max1))
                {
                    return Math.Abs((min2 - max1) / Math.Max(max1 - min1, max2 - min2));
                }
            }
            else
            {
                if (IsGreaterOrEqual(max2, max1))
                {
                    return Math.Abs((max1 - min1) / (max2 - min2));
                }
                else if (IsLess(min1, max2))
                {
                    return Math.Abs((min1 - max2) / Math.Max(max1 - min1, max2 - min2));
                }
            }
            return 0;
        }
        #endregion

        #region Contains
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool Contains(C1TextBlockCoords c, C1.Interop.Point p)
        {
            // Visits the sides BL-TL, TL-TR, TR-BR and BR-BL once each. The result is crossing
            // parity, so the corners need not form an axis-aligned box.
            bool inside = false;
            TestPoint(p, c.TL, c.BL, ref inside);
            TestPoint(p, c.TR, c.TL, ref inside);
            TestPoint(p, c.BR, c.TR, ref inside);
            TestPoint(p, c.BL, c.BR, ref inside);

            return inside;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool Contains(C1.Interop.Point TL, C1.Interop.Point TR, C1.Interop.Point BR, C1.Interop.Point BL, C1.Interop.Point p)
        {
            bool inside = false;
            TestPoint(p, TL, BL, ref inside);
            TestPoint(p, TR, TL, ref inside);
            TestPoint(p, BR, TR, ref inside);
            TestPoint(p, BL, BR, ref inside);

            return inside;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsEmpty(C1.Interop.Thickness v)
        {
            return AreEqual(v.Left, 0) && AreEqual(v.Top, 0) && AreEqual(v.Right, 0) && AreEqual(v.Bottom, 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool Contains(C1.Interop.Rect r, C1.Interop.Point p)
        {
            // Half-open test: a point on the left or top edge (within EPSILON) is inside, while
            // one within EPSILON of the right or bottom edge is not.
            return IsGreaterOrEqual(p.X, r.X) && IsLess(p.X, r.Right) && IsGreaterOrEqual(p.Y, r.Y) && IsLess(p.Y, r.Bottom);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool Contains(double min, double max, double v)
        {
            return IsGreaterOrEqual(v, min) && IsLessOrEqual(v, max);
        }
        #endregion
        #region IntersectsWith
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IntersectsWith(C1.Interop.Rect r, C1.Interop.Point p1, C1.Interop.Point p2)
        {
            double right = r.Right;
            double bottom = r.Bottom;
            if ((IsLess(p1.X, r.X) && IsLess(p2.X, r.X)) || (IsLess(p1.Y, r.Y) && IsLess(p2.Y, r.Y)) || (IsGreater(p1.X, right) && IsGreater(p2.X, right)) || (IsGreater(p1.Y, bottom) && IsGreater(p2.Y, bottom)))
            {
                return false;
            }
            double k = (p2.Y - p1.Y) / (p2.X - p1.X);
            double s = k * (r.X - p1.X) + p1.Y;
            if (IsGreaterOrEqual(s, r.Y) && IsLessOrEqual(s, bottom))
            {
                return true;
            }

            s = k * (right - p1.X) + p1.Y;
            if (IsGreaterOrEqual(s, r.Y) && IsLessOrEqual(s, bottom))
            {
                return true;
            }

            s = ((r.Y - p1.Y) / k) + p1.X;
            if (IsGreaterOrEqual(s, r.X) && IsLessOrEqual(s, right))
            {
                return true;
            }

            s = ((bottom - p1.Y) / k) + p1.X;
            if (IsGreaterOrEqual(s, r.X) && IsLessOrEqual(s, right))
            {
                return true;
            }

            return false;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IntersectsWith(C1.Interop.Rect r, ref C1TextBlockCoords tbc)
        {
            // Tests the sides TL-TR, TR-BR, BR-BL and BL-TL in that order and stops at the first
            // one that reports true.
            return IntersectsWith(r, tbc.TL, tbc.TR) || IntersectsWith(r, tbc.TR, tbc.BR)
                || IntersectsWith(r, tbc.BR, tbc.BL) || IntersectsWith(r, tbc.BL, tbc.TL);
        }
        #endregion

        #region Contains/Intersect
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool Contains(C1.Interop.Rect r1, C1.Interop.Rect r2)
        {
            return Contains(r1.Left, r1.Right, r2.Left, r2.Right) && Contains(r1.Top, r1.Bottom, r2.Top, r2.Bottom);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool Contains(double p11, double p12, double p21, double p22)
        {
            return IsLessOrEqual(p11, p21) && IsGreaterOrEqual(p12, p22);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool AreIntersecting(C1.Interop.Rect r1, C1.Interop.Rect r2)
        {
            return AreIntersecting(r1.Left, r1.Right, r2.Left, r2.Right) && AreIntersecting(r1.Top, r1.Bottom, r2.Top, r2.Bottom);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool AreIntersecting(double p11, double p12, double p21, double p22)
        {
            // Strict overlap: ranges that only touch, such as 0..10 and 10..20, give false because
            // IsLess(10, 10) fails.
            return IsLess(p11, p22) && IsLess(p21, p12);
        }
        #endregion

        #region Equality/Comparison
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool AreEqual(C1.Interop.Rect r1, C1.Interop.Rect r2)
        {
            return AreEqual(r1.X, r2.X) && AreEqual(r1.Y, r2.Y) && AreEqual(r1.Width, r2.Width) && AreEqual(r1.Height, r2.Height);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool AreEqual(float v1, float v2)
        {
            return Math.Abs(v1 - v2) <= EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool AreEqual(double v1, double v2)
        {
            return Math.Abs(v1 - v2) <= EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsLessOrEqual(float v1, float v2)
        {
            // True when v1 is below v2 or within EPSILON of it. For example,
            // IsLessOrEqual(1.000005, 1) is true.
            return v1 < v2 || Math.Abs(v1 - v2) <= EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsLessOrEqual(double v1, double v2)
        {
            return v1 < v2 || Math.Abs(v1 - v2) <= EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsGreaterOrEqual(float v1, float v2)
        {
            return v1 > v2 || Math.Abs(v1 - v2) <= EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsGreaterOrEqual(double v1, double v2)
        {
            return v1 > v2 || Math.Abs(v1 - v2) <= EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsLess(float v1, float v2)
        {
            // Requires v1 to be below v2 by more than EPSILON, so IsLess(1, 1.000005) is false.
            return v1 < v2 && Math.Abs(v1 - v2) > EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsLess(double v1, double v2)
        {
            return v1 < v2 && Math.Abs(v1 - v2) > EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsGreater(float v1, float v2)
        {
            return v1 > v2 && Math.Abs(v1 - v2) > EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsGreater(double v1, double v2)
        {
            return v1 > v2 && Math.Abs(v1 - v2) > EPSILON;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int Compare(double v1, double v2)
        {
            var df = v1 - v2;
            // Gives 0 only for a difference strictly under EPSILON, while AreEqual also accepts a
            // difference exactly equal to it.
            return Math.Abs(df) < EPSILON ? 0 : Math.Sign(df);
        }
        #endregion
    }
}
