namespace Thiessen.Utilities {
    using System;
    using Thiessen.CoreGeometry;

    /// <summary>
    /// This is a segment between two points. Coefficient holds dx/dy rather than dy/dx, so it is 0
    /// for a vertical segment and infinite for a horizontal one.
    /// </summary>
    public sealed class GeometryLine {
        /// <summary>
        /// Fiels of geometry line.
        /// </summary>
        private double m_x1, m_y1, m_x2, m_y2, m_length, m_coefficient;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryLine"/> class.
        /// </summary>
        public GeometryLine() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryLine"/> class.
        /// </summary>
        /// <param name="x1">Line start X.</param>
        /// <param name="y1">Line start Y.</param>
        /// <param name="x2">Line end X.</param>
        /// <param name="y2">Line end Y.</param>
        public GeometryLine(double x1, double y1, double x2, double y2) {
            this.Initialize(x1, y1, x2, y2);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryLine"/> class.
        /// </summary>
        /// <param name="point1">Line start point.</param>
        /// <param name="point2">Line end point.</param>
        public GeometryLine(IEnginePoint point1, IEnginePoint point2) {
            this.Initialize(point1, point2);
        }

        /// <summary>
        /// Initialize geometry by points.
        /// </summary>
        /// <param name="point1">Line start point.</param>
        /// <param name="point2">Line end point.</param>
        public void Initialize(IEnginePoint point1, IEnginePoint point2) {
            this.Initialize(point1.X, point1.Y, point2.X, point2.Y);
        }

        /// <summary>
        /// Initilize geometry line.
        /// </summary>
        /// <param name="x1">Line start X.</param>
        /// <param name="y1">Line start Y.</param>
        /// <param name="x2">Line end X.</param>
        /// <param name="y2">Line end Y.</param>
        public void Initialize(double x1, double y1, double x2, double y2) {
            this.m_x1 = x1;
            this.m_y1 = y1;
            this.m_x2 = x2;
            this.m_y2 = y2;

            // A zero-length segment gives a length of 0. CalculateParametrizedEquationRatio then
            // divides by zero and returns NaN or infinity.
            this.m_length = Distance(this.m_x1, this.m_y1, this.m_x2, this.m_y2);
            this.m_coefficient = this.CalculateLineCoefficient(x1, y1, x2, y2);
        }

        /// <summary>
        /// Gets first point X.
        /// </summary>
        public double StartX {
            get { return this.m_x1; }
        }

        /// <summary>
        /// Gets end point X.
        /// </summary>
        public double EndX {
            get { return this.m_x2; }
        }

        /// <summary>
        /// Gets first point Y.
        /// </summary>
        public double StartY {
            get { return this.m_y1; }
        }

        /// <summary>
        /// Gets end point Y.
        /// </summary>
        public double EndY {
            get {
                return this.m_y2;
            }
        }

        /// <summary>
        /// Calculate line coefficient.
        /// </summary>
        /// <param name="x1">Line start X.</param>
        /// <param name="y1">Line start Y.</param>
        /// <param name="x2">Line end X.</param>
        /// <param name="y2">Line end Y.</param>
        /// <returns>Line coefficient.</returns>
        private double CalculateLineCoefficient(double x1, double y1, double x2, double y2) {
            // A horizontal segment has no finite dx/dy. Infinity is the marker that GetX, GetY and
            // GetIntersection test for.
            if (y1 == y2) {
                return double.PositiveInfinity;
            }

            return (x2 - x1) / (y2 - y1);
        }

        /// <summary>
        /// Determine whether there is intersection between line and point bounds.
        /// </summary>
        /// <param name="point1">First point for intersection.</param>
        /// <param name="point2">Second point for intersection.</param>
        /// <returns>Result of intersection.</returns>
        public bool SeparatesTwoPoints(IEnginePoint point1, IEnginePoint point2) {
            return this.SeparatesTwoPoints(point1.X, point1.Y, point2.X, point2.Y);
        }

        /// <summary>
        /// Determine whether there is intersection between line and point bounds.
        /// </summary>
        /// <param name="px1">First point X for intersection.</param>
        /// <param name="py1">First point Y for intersection.</param>
        /// <param name="px2">Second point X for intersection.</param>
        /// <param name="py2">Second point Y for intersection.</param>
        /// <returns>Result of intersection.</returns>
        public bool SeparatesTwoPoints(double px1, double py1, double px2, double py2) {
            // The point is tested against the infinite line through the segment, not the segment
            // itself. A point lying on the line counts as separated. For example, with the line
            // from (0,0) to (2,2) and points (0,1) and (1,0), the sides are -1 and 1, so the
            // result is true.
            if (this.m_x1 != this.m_x2) {
                double lineCoef = (this.m_y2 - this.m_y1) / (this.m_x2 - this.m_x1);

                double leftSide = (lineCoef * (px1 - this.m_x1)) + this.m_y1 - py1;
                double rightSide = (lineCoef * (px2 - this.m_x1)) + this.m_y1 - py2;

                return (leftSide >= 0 && rightSide <= 0) || (leftSide <= 0 && rightSide >= 0);
            }

            if (this.m_y1 != this.m_y2) {
                double lineCoef = (this.m_x2 - this.m_x1) / (this.m_y2 - this.m_y1);

                double leftSide = (lineCoef * (py1 - this.m_y1)) + this.m_x1 - px1;
                double rightSide = (lineCoef * (py2 - this.m_y1)) + this.m_x1 - px2;

                return (leftSide >= 0 && rightSide <= 0) || (leftSide <= 0 && rightSide >= 0);
            }

            // When both endpoints are the same point there is no line, and nothing is reported as
            // separated.
            return false;
        }

        /// <summary>
        /// Calculate(or get) line X by Y parameter.
        /// </summary>
        /// <param name="yValue">Y value.</param>
        /// <returns>Corresponded X value.</returns>
        public double GetX(double yValue) {
            // For a horizontal segment any Y gives the start X.
            if (double.IsInfinity(this.m_coefficient)) {
                return this.m_x1;
            }

            return this.m_x1 + (this.m_coefficient * (yValue - this.m_y1));
        }

        /// <summary>
        /// Calculate(or get) line Y by X parameter.
        /// </summary>
        /// <param name="xValue">X value.</param>
        /// <returns>Corresponded Y value.</returns>
        public double GetY(double xValue) {
            // A vertical segment has a coefficient of 0, so dividing by it is skipped and the
            // start Y is returned. A horizontal segment also returns its start Y.
            if (double.IsInfinity(this.m_coefficient) || this.m_coefficient == 0) {
                return this.m_y1;
            }

            return this.m_y1 + ((xValue - this.m_x1) / this.m_coefficient);
        }

        /// <summary>
        /// Gets the line coefficient (tangent).
        /// </summary>
        public double Coefficient {
            get { return this.m_coefficient; }
        }

        /// <summary>
        /// Gets intersection between two lines.
        /// </summary>
        /// <param name="line">Second line.</param>
        /// <param name="x0">X coordinate of intersection.</param>
        /// <param name="y0">Y coordinate of intersection.</param>
        public void GetIntersection(GeometryLine line, out double x0, out double y0) {
            // double.MaxValue in both outputs means there is no intersection: the lines are
            // parallel or the crossing lies outside one of the segments.
            x0 = double.MaxValue;
            y0 = double.MaxValue;

            // The line are parallel.
            if (this.m_coefficient == line.Coefficient) {
                return;
            }

            if (this.m_coefficient == 0) {
                // First is vertical.
                double testY = line.GetY(this.StartX);

                // Point is intersection if it lies inside the bounds of both lines.
                if (this.IsBetween(this.StartX, line.StartX, line.EndX) && this.IsBetween(testY, this.StartY, this.EndY)) {
                    x0 = this.StartX;
                    y0 = testY;

                    return;
                }
            }
            else if (double.IsInfinity(this.m_coefficient)) {
                // First is horizontal. 
                double testX = line.GetX(this.StartY);

                // Point is intersection if it lies inside the bounds of both lines.
                if (this.IsBetween(this.StartY, line.StartY, line.EndY) && this.IsBetween(testX, this.StartX, this.EndX)) {
                    x0 = testX;
                    y0 = this.StartY;

                    return;
                }
            }
            else if (double.IsInfinity(line.Coefficient)) {
                // Second is horizontal. 
                double testX = this.GetX(line.StartY);

                // Point is intersection if it lies inside the bounds of both lines.
                if (this.IsBetween(line.StartY, this.StartY, this.EndY) && this.IsBetween(testX, line.StartX, line.EndX)) {
                    x0 = testX;
                    y0 = line.StartY;

                    return;
                }
            }
            else {
                // This solves x1 + k1*(y - y1) = x2 + k2*(y - y2) for y, where k is dx/dy. For
                // example, a line from (0,0) to (2,2) has k1 = 1 and a line from (0,2) to (2,0)
                // has k2 = -1, so y = (1 / -2) * (0 - 0 + 2*(-1) - 0) = 1 and x = 1.
                double testY = (1 / (line.Coefficient - this.Coefficient)) * (this.StartX - line.StartX + (line.StartY * line.Coefficient) - (this.StartY * this.Coefficient));
                double testX = this.GetX(testY);

                // Both line are inclined, we need check intersection as segment and as simple lines.
                if (this.IsBetween(testX, line.StartX, line.EndX) && this.IsBetween(testY, line.StartY, line.EndY) && this.IsBetween(testX, this.StartX, this.EndX) && this.IsBetween(testY, this.StartY, this.EndY)) {
                    x0 = testX;
                    y0 = testY;
                }
            }
        }

        /// <summary>
        /// Determine whether given test value placed between start and end.
        /// </summary>
        /// <param name="value">Test value.</param>
        /// <param name="start">First value.</param>
        /// <param name="end">End value.</param>
        /// <returns>True when value is placed between or is equal to the start and end.</returns>
        private bool IsBetween(double value, double start, double end) {
            return (value >= start && value <= end) || (value <= start && value >= end);
        }

        /// <summary>
        /// Gets length of the line.
        /// </summary>
        public double Length {
            get { return this.m_length; }
        }

        /// <summary>
        /// Gets distance from perpendicular of point.
        /// </summary>
        /// <param name="px">Test point X.</param>
        /// <param name="py">Test point Y.</param>
        /// <param name="normalX">Normal X.</param>
        /// <param name="normalY">Normal Y.</param>
        /// <returns>Result ot calculation.</returns>
        public double GetNormalParametersIfAny(double px, double py, out double normalX, out double normalY) {
            // The ratio t places the foot of the perpendicular on the segment: 0 is the start and
            // 1 is the end.
            double norXy = this.CalculateParametrizedEquationRatio(px, py);

            // -1 in the outputs and in the return value means the foot falls outside the segment.
            normalX = normalY = -1;
            if (norXy >= 0.0d && norXy <= 1.0d) {
                normalX = this.m_x1 + (norXy * (this.m_x2 - this.m_x1));
                normalY = this.m_y1 + (norXy * (this.m_y2 - this.m_y1));

                return Distance(px, py, normalX, normalY);
            }

            return -1;
        }

        /// <summary>
        /// Determine whether the given value is inside the line bounds.
        /// </summary>
        /// <param name="y">Test point Y.</param>
        /// <returns>Result ot calculation.</returns>
        public bool IsIntersectingYLine(double y) {
            // This is an inclusive Y-range test only; X is not checked.
            return (y >= m_y1 && y <= m_y2) || (y <= m_y1 && y >= m_y2);
        }

        /// <summary>
        /// Gets distance from perpendicular of point.
        /// </summary>
        /// <param name="px">Test point X.</param>
        /// <param name="py">Test point Y.</param>
        /// <returns>Result ot calculation.</returns>
        public double GetDistanceFromPoint(double px, double py) {
            // Beyond either end, the distance is measured to the nearest endpoint.
            double t = this.CalculateParametrizedEquationRatio(px, py);
            if (t >= 0.0d && t <= 1.0d) {
                double projectedX = this.m_x1 + (t * (this.m_x2 - this.m_x1));
                double projectedY = this.m_y1 + (t * (this.m_y2 - this.m_y1));

                return Distance(px, py, projectedX, projectedY);
            }

            if (t < 0.0d) {
                return Distance(px, py, this.m_x1, this.m_y1);
            }

            if (t > 1.0d) {
                return Distance(px, py, this.m_x2, this.m_y2);
            }

            // This is reached only when t is NaN, which happens for a zero-length segment.
            return double.MaxValue;
        }

        /// <summary>
        /// Calculate parameter ratio for normal point for given point by parametrized equationsistem.
        /// </summary>
        /// <param name="px">Test point X.</param>
        /// <param name="py">Test point Y.</param>
        /// <returns>Calculated ratio.</returns>
        public double CalculateParametrizedEquationRatio(double px, double py) {
            // This is the dot product of (point - start) and (end - start) divided by the squared
            // length. For example, with a segment from (0,0) to (4,0) and the point (1,3), t = 4 /
            // 16 = 0.25.
            return (((px - this.m_x1) * (this.m_x2 - this.m_x1)) + ((py - this.m_y1) * (this.m_y2 - this.m_y1))) / (this.m_length * this.m_length);
        }

        /// <summary>
        /// Gets distance between points.
        /// </summary>
        /// <param name="x1">First point x.</param>
        /// <param name="y1">First point y.</param>
        /// <param name="x2">Second point x.</param>
        /// <param name="y2">Second point y.</param>
        /// <returns>Calculated distance.</returns>
        public static double Distance(double x1, double y1, double x2, double y2) {
            return ThiessenConstructionUtilties.Distance(x1, y1, x2, y2);
        }
    }

    /// <summary>
    /// Construction utilities for thiessen polygons.
    /// </summary>
    public static class ThiessenConstructionUtilties {
        /// <summary>
        /// Compare two values as double with precision comparision.
        /// </summary>
        /// <param name="value1">First value.</param>
        /// <param name="value2">Second value.</param>
        /// <param name="precision">Values precision.</param>
        /// <returns>Comparision result.</returns>
        public static bool AreValuesStrictEqualWithPrecision(double value1, double value2, int precision) {
            // Values are rounded half to even to the given number of decimals, so two values close
            // to a rounding boundary can compare unequal.
            return Math.Round(value1, precision) == Math.Round(value2, precision);
        }

        /// <summary>
        /// Compare two values as double with precision comparision.
        /// </summary>
        /// <param name="value1">First value.</param>
        /// <param name="value2">Second value.</param>
        /// <param name="precision">Values precision.</param>
        /// <returns>Comparision result.</returns>
        public static bool AreValuesWeakEqualWithPrecision(double value1, double value2, int precision) {
            // The tolerance is one unit of the last decimal place kept, 10^-precision, so
            // precision 3 treats values less than 0.001 apart as equal.
            return Math.Abs(value1 - value2) < Math.Pow(10, -precision);
        }

        /// <summary>
        /// Gets distance between points.
        /// </summary>
        /// <param name="x1">First point x.</param>
        /// <param name="y1">First point y.</param>
        /// <param name="x2">Second point x.</param>
        /// <param name="y2">Second point y.</param>
        /// <returns>Calculated distance.</returns>
        public static double Distance(double x1, double y1, double x2, double y2) {
            return Math.Sqrt(((x2 - x1) * (x2 - x1)) + ((y2 - y1) * (y2 - y1)));
        }

        /// <summary>
        /// Gets distance between points.
        /// </summary>
        /// <param name="point1">First point.</param>
        /// <param name="point2">Second point.</param>
        /// <returns>Calculated distance.</returns>
        public static double Distance(IEnginePoint point1, IEnginePoint point2) {
            return Math.Sqrt(((point2.X - point1.X) * (point2.X - point1.X)) + ((point2.Y - point1.Y) * (point2.Y - point1.Y)));
        }

        /// <summary>
        /// Compare two points on equality.
        /// </summary>
        /// <param name="left">First point for comparision.</param>
        /// <param name="right">Second point for comparision.</param>
        /// <returns>Compare result.</returns>
        public static bool ArePointsEqual(IEnginePoint left, IEnginePoint right) {
            // Both points must be present.
            if (left != null && right != null) {
                // Empty points are equal only to each other.
                if (left.IsEmpty && right.IsEmpty) {
                    return true;
                }

                // An empty point never equals a non-empty one, and a null point never equals
                // anything, not even another null.
                if (left.IsEmpty || right.IsEmpty) {
                    return false;
                }

                // If both field of are simple filled, just return the result.
                if (left.X == right.X && left.Y == right.Y) {
                    return true;
                }
            }

            return false;
        }
    }
}
