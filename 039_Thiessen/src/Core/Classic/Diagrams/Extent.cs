using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Thiessen.Core.Classic.Fortune;
using M = System.Math;

namespace Thiessen.Core.Classic.Diagrams {
    /// <summary>
    /// Area where Voronoi diagram is computed
    /// </summary>
    [DataContract(Name = "Extent", Namespace = "http://www.engine-contracts.example")]
    public sealed class Extent {
        /// <summary>
        /// Tolerance used both to accept intersections just outside the extent and to match points
        /// against a fixed point.
        /// </summary>
        private const double PROXIMITY_PRECISION = 0.0001;

        /// <summary>
        /// Create infinity extent
        /// </summary>
        public Extent() {
            // The default extent is unbounded in both axes. Width and Height of that extent are
            // infinite.
            XMin = double.NegativeInfinity;
            YMin = double.NegativeInfinity;
            XMax = double.PositiveInfinity;
            YMax = double.PositiveInfinity;
        }

        /// <summary>
        /// Create custom extent
        /// </summary>
        /// <param name="xMin">Minimum of X-coordinate</param>
        /// <param name="yMin">Minimum of Y-coordinate</param>
        /// <param name="xMax">Maximum of X-coordinate</param>
        /// <param name="yMax">Maximum of Y-coordinate</param>
        public Extent(double xMin, double yMin, double xMax, double yMax) {
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
            // Swaps reversed bounds, so Extent(5, 0, 1, 3) becomes X 1..5, Y 0..3.
            Normalize();
        }

        /// <summary>
        /// Minimum of X-coordinate
        /// </summary> 
        [DataMember]
        public double XMin { get; set; }

        /// <summary>
        /// Minimum of Y-coordinate
        /// </summary>
        [DataMember]
        public double YMin { get; set; }

        /// <summary>
        /// Maximum of X-coordinate
        /// </summary>
        [DataMember]
        public double XMax { get; set; }

        /// <summary>
        /// Maximum of Y-coordinate
        /// </summary>
        [DataMember]
        public double YMax { get; set; }

        /// <summary>
        /// Expand the extent
        /// </summary>
        /// <param name="xRatio">Width expantion ratio</param>
        /// <param name="yRatio">Height expansion ratio</param>
        public void Expand(double xRatio, double yRatio) {
            // Scales about the centre. For X 0..10 with xRatio 1.5: width 10, cx 5, new X range
            // -2.5..12.5. A ratio below 1 shrinks the extent.
            double width = XMax - XMin;
            double height = YMax - YMin;
            double cX = (XMax + XMin) / 2;
            double cY = (YMax + YMin) / 2;
            XMin = cX - width * xRatio / 2;
            XMax = cX + width * xRatio / 2;
            YMin = cY - height * yRatio / 2;
            YMax = cY + height * yRatio / 2;
        }

        /// <summary>
        /// Create new point as minimum of coordinates
        /// </summary>
        public FortuneVector FromPoint => new FortuneVector(XMin, YMin);

        /// <summary>
        /// Create new point as maximum of coordinates
        /// </summary>
        public FortuneVector ToPoint => new FortuneVector(XMax, YMax);

        /// <summary>
        /// Create new point in center of extent
        /// </summary>
        public FortuneVector Centroid => IsDegenerated ? new FortuneVector(FromPoint) : new FortuneVector((XMin + XMax) / 2, (YMin + YMax) / 2);

        /// <summary>
        /// Check if extents are equal
        /// </summary>
        /// <param name="obj">An extent</param>
        /// <returns>True if objects are bot extents with equal coordinates</returns>
        public override bool Equals(object obj) {
            Extent extent = obj as Extent;
            return extent != null && XMax == extent.XMax && XMin == extent.XMin && YMax == extent.YMax && YMin == extent.YMin;
        }

        /// <summary>
        /// Get string representation
        /// </summary>
        /// <returns>String narepresentation</returns>
        public override string ToString() {
            return string.Format("({0};{1})-({2};{3})", XMin, YMin, XMax, YMax);
        }

        /// <summary>
        /// Calculate hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Shift extent origin
        /// </summary>
        /// <param name="xOffset">X-offset</param>
        /// <param name="yOffset">Y-offset</param>
        public void ShiftExtent(double xOffset, double yOffset) {
            // Non-finite offsets leave the extent unchanged rather than turning the bounds into
            // NaN or infinity.
            if (double.IsInfinity(xOffset) || double.IsNaN(xOffset) || double.IsInfinity(yOffset) || double.IsNaN(yOffset))
                return;
            // Subtracting moves the extent by minus the offset, so offset 3 turns X 5..8 into
            // 2..5.
            XMin -= xOffset;
            XMax -= xOffset;
            YMin -= yOffset;
            YMax -= yOffset;
        }

        /// <summary>
        /// Swap coordinates to get their correct relations (XMin &lt;= XMax, YMin &lt;= Ymax)
        /// </summary>
        public void Normalize() {
            double xMin = Math.Min(XMax, XMin);
            double xMax = Math.Max(XMax, XMin);
            double yMin = Math.Min(YMax, YMin);
            double yMax = Math.Max(YMax, YMin);
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }

        /// <summary>
        /// Check if relations between coordinates are correct (XMin &lt;= XMax, YMin &lt;= YMax)
        /// </summary>
        public bool IsNormalized => XMin <= XMax && YMin <= YMax;

        /// <summary>
        /// Check if extent has only one point (XMin == XMax &amp;&amp; YMin = YMax)
        /// </summary>
        public bool IsDegenerated => XMin == XMax && YMin == YMax;

        /// <summary>
        /// Check if specified point blongs to this extent
        /// </summary>
        /// <param name="x">X-coordinate of point</param>
        /// <param name="y">Y-coordinate of point</param>
        /// <returns>True if belong, False otherwise</returns>
        public bool ContainsPoint(double x, double y) {
            return (x >= XMin) && (x <= XMax) && (y >= YMin) && (y <= YMax);
        }

        public bool ContainsPointWithPrecision(double x, double y, double proximityPrecision) {
            // True only when x is within precision of either vertical side and y is within
            // precision of either horizontal side. That means near one of the four corners, not
            // anywhere inside.
            return (M.Abs(XMax - x) <= proximityPrecision || M.Abs(XMin - x) <= proximityPrecision) && (M.Abs(YMax - y) <= proximityPrecision || M.Abs(YMin - y) <= proximityPrecision);
        }

        /// <summary>
        /// Check if point belongs to this extend
        /// </summary>
        /// <param name="point">A point</param>
        /// <returns>True if belongs, False otherwise</returns>
        public bool ContainsPoint(FortuneVector point) {
            if (point == null)
                throw new ArgumentNullException("point");
            return ContainsPoint(point.X, point.Y);
        }

        /// <summary>
        /// Check if specified point crosses the extent
        /// </summary>
        /// <param name="x">X-coordinate of point</param>
        /// <param name="y">Y-coordinate of point</param>
        /// <returns>True if cross, False otherwise</returns>
        public bool CrossesPoint(double x, double y) {
            // Exact equality with a side, with no tolerance, so points computed only near the
            // border may fail this test.
            return (((x == XMin || x == XMax) && (y >= YMin && y <= YMax)) || ((y == YMin || y == YMax) && (x >= XMin && x <= XMax)));
        }

        /// <summary>
        /// Check if point crosses the perimeter of extent
        /// </summary>
        /// <param name="point">A point</param>
        /// <returns>True if cross, False otherwise</returns>
        public bool CrossesPoint(FortuneVector point) {
            return CrossesPoint(point.X, point.Y);
        }

        /// <summary>
        /// Get points that are intersection points for specified line and extent
        /// </summary>
        /// <param name="gradient">Gradient vector</param>
        /// <param name="fixedPoint">A point unhde the line</param>
        /// <param name="extent">An extent</param>
        /// <returns>Intersection points</returns>
        public static List<FortuneVector> GetInfinityAndExtentIntersection(FortuneVector gradient, FortuneVector fixedPoint, Extent extent) {
            // This mutates the extent passed in, not a copy.
            if (!extent.IsNormalized)
                extent.Normalize();
            return GetIntersectionPointsForLineAndExtent(gradient.X, gradient.Y, fixedPoint.X, fixedPoint.Y, extent, PROXIMITY_PRECISION);
        }

        /// <summary>
        /// Returns at most two points. The line is given by a direction (lineGradX, lineGradY)
        /// through a fixed point. Points may lie up to proximityPrecision outside the sides.
        /// </summary>
        public static List<FortuneVector> GetIntersectionPointsForLineAndExtent(double lineGradX, double lineGradY, double lineFixedX, double lineFixedY, Extent extent, double proximityPrecision) {
            var result = new List<FortuneVector>(2);
            // Vertical line: it can only meet the bottom and top sides, at x = lineFixedX.
            if (lineGradX == 0) {
                var intersectionPoint = new FortuneVector(lineFixedX, extent.YMin);
                if (CoordinateFitsRange(extent.XMin, extent.XMax, intersectionPoint.X, proximityPrecision))
                    result.Add(intersectionPoint);
                intersectionPoint = new FortuneVector(lineFixedX, extent.YMax);
                if (CoordinateFitsRange(extent.XMin, extent.XMax, intersectionPoint.X, proximityPrecision))
                    result.Add(intersectionPoint);
            }
            else if (lineGradY == 0) {
                var intersectionPoint = new FortuneVector(extent.XMin, lineFixedY);
                if (CoordinateFitsRange(extent.YMin, extent.YMax, intersectionPoint.Y, proximityPrecision))
                    result.Add(intersectionPoint);
                intersectionPoint = new FortuneVector(extent.XMax, lineFixedY);
                if (CoordinateFitsRange(extent.YMin, extent.YMax, intersectionPoint.Y, proximityPrecision))
                    result.Add(intersectionPoint);
            }
            else {
                // Slope-intercept form y = a*x + c. Direction (2, 1) through (0, 3) gives a = 0.5,
                // c = 3.
                var a = lineGradY / lineGradX;
                var c = lineFixedY - lineFixedX * a;
                var intersectionPoint = new FortuneVector(extent.XMin, F(extent.XMin, a, c));
                if (CoordinateFitsRange(extent.YMin, extent.YMax, intersectionPoint.Y, proximityPrecision))
                    result.Add(intersectionPoint);
                intersectionPoint = new FortuneVector(extent.XMax, F(extent.XMax, a, c));
                if (CoordinateFitsRange(extent.YMin, extent.YMax, intersectionPoint.Y, proximityPrecision))
                    result.Add(intersectionPoint);
                // The side hits found so far are fewer than two, so the bottom and top sides are
                // tried with the inverse mapping.
                if (result.Count < 2) {
                    // This skips a bottom or top hit equal to one already found, such as at a
                    // corner, so the corner is not counted twice.
                    var passedPoints = new Dictionary<FortuneVector, FortuneVector>();
                    foreach (var intersectionVector in result)
                        passedPoints.Add(intersectionVector, intersectionVector);
                    intersectionPoint = new FortuneVector(InverseF(extent.YMin, a, c), extent.YMin);
                    if (!passedPoints.ContainsKey(intersectionPoint) && CoordinateFitsRange(extent.XMin, extent.XMax, intersectionPoint.X, proximityPrecision))
                        result.Add(intersectionPoint);
                    intersectionPoint = new FortuneVector(InverseF(extent.YMax, a, c), extent.YMax);
                    // The count check stops a third point from being added when the bottom-side
                    // hit already made two.
                    if (!passedPoints.ContainsKey(intersectionPoint) && result.Count < 2 && CoordinateFitsRange(extent.XMin, extent.XMax, intersectionPoint.X, proximityPrecision))
                        result.Add(intersectionPoint);
                }
            }
            return result;
        }

        internal void ClipLineByExtent(FortuneVoronoiEdge edge) {
            ClipLineByExtent(edge, this);
        }

        /// <summary>
        /// Clip edge or infinite edge by this extent
        /// </summary>
        /// <param name="edge">Edge</param>
        internal static void ClipLineByExtent(FortuneVoronoiEdge edge, Extent extent) {
            if (edge == null)
                throw new ArgumentNullException("edge");
            // A single-point extent is skipped, so the edge is left unclipped and not flagged.
            if (extent.IsDegenerated) {
                return;
            }

            var localFromPoint = edge.FixedPoint;
            var g = edge.DirectionVector;
            double precision = PROXIMITY_PRECISION;

            // The edge is a line unbounded both ways. Both vertices are replaced by its two hits
            // on the extent, or it is ignored if the line misses.
            if (edge.IsInfinite) {
                #region Case: Both points are infinite
                var intersectionPoints = GetInfinityAndExtentIntersection(g, localFromPoint, extent);

                if (intersectionPoints.Count == 2) {
                    if (g.X != 0) {
                        // The vertices are ordered so that From to To follows the direction
                        // vector: for g.X > 0, From gets the smaller X.
                        if (g.X > 0 && intersectionPoints[0].X > intersectionPoints[1].X || g.X < 0 && intersectionPoints[0].X < intersectionPoints[1].X) {
                            edge.FromVertex = intersectionPoints[1];
                            edge.ToVertex = intersectionPoints[0];
                        }
                        else {
                            edge.FromVertex = intersectionPoints[0];
                            edge.ToVertex = intersectionPoints[1];
                        }
                    }
                    else {
                        // For a vertical direction, the order follows Y instead.
                        if (g.Y > 0 && intersectionPoints[0].Y > intersectionPoints[1].Y || g.Y < 0 && intersectionPoints[0].Y < intersectionPoints[1].Y) {
                            edge.FromVertex = intersectionPoints[1];
                            edge.ToVertex = intersectionPoints[0];
                        }
                        else {
                            edge.FromVertex = intersectionPoints[0];
                            edge.ToVertex = intersectionPoints[1];
                        }
                    }
                }
                else {
                    edge.NeedIgnore = true;
                }
                #endregion
            }
            else if (edge.IsPartlyInfinite) {
                #region Case: One point is infinite
                var filteredPoints = new List<FortuneVector>();
                var potentialPoints = GetInfinityAndExtentIntersection(g, localFromPoint, extent);
                foreach (FortuneVector intersectionPoint in potentialPoints) {
                    // Keeps only hits on the ray's side of FixedPoint in each axis, with slack of
                    // precision, so the opposite half-line is dropped.
                    if (edge.DirectionVector.X > 0 && intersectionPoint.X > edge.FixedPoint.X - precision ||
                        edge.DirectionVector.X < 0 && intersectionPoint.X < edge.FixedPoint.X + precision ||
                        edge.DirectionVector.X == 0 && Math.Abs(intersectionPoint.X - edge.FixedPoint.X) < precision) {
                        if (edge.DirectionVector.Y > 0 && intersectionPoint.Y > edge.FixedPoint.Y - precision ||
                            edge.DirectionVector.Y < 0 && intersectionPoint.Y < edge.FixedPoint.Y + precision ||
                            edge.DirectionVector.Y == 0 && Math.Abs(intersectionPoint.Y - edge.FixedPoint.Y) < precision) {
                            // Marks the point as a point created by clipping against the extent.
                            intersectionPoint.WasOutExtent = true;
                            filteredPoints.Add(intersectionPoint);
                        }
                    }
                }

                // One hit replaces only the vertex that is the shared InfiniteVector sentinel. It
                // is matched by reference, not by coordinates.
                if (filteredPoints.Count == 1) {
                    if (ReferenceEquals(edge.ToVertex, FortuneComputation.InfiniteVector))
                        edge.ToVertex = filteredPoints[0];
                    else if (ReferenceEquals(edge.FromVertex, FortuneComputation.InfiniteVector))
                        edge.FromVertex = filteredPoints[0];
                }
                else if (filteredPoints.Count == 2) {
                    // Two hits: the hit nearer the finite From becomes From, or the hit nearer the
                    // finite To becomes To. Otherwise the order is swapped.
                    if ((!ReferenceEquals(edge.FromVertex, FortuneComputation.InfiniteVector) && FortuneComputation.Dist(edge.FromVertex, filteredPoints[0]) < FortuneComputation.Dist(edge.FromVertex, filteredPoints[1]))
                        || (!ReferenceEquals(edge.ToVertex, FortuneComputation.InfiniteVector) && FortuneComputation.Dist(edge.ToVertex, filteredPoints[0]) > FortuneComputation.Dist(edge.ToVertex, filteredPoints[1]))) {
                        edge.FromVertex = filteredPoints[0];
                        edge.ToVertex = filteredPoints[1];

                    }
                    else {
                        edge.ToVertex = filteredPoints[0];
                        edge.FromVertex = filteredPoints[1];
                    }
                }
                else
                    edge.NeedIgnore = true;
                #endregion
            }
            else {
                #region Case: Both points are normal and probably need to be clipped
                double minX = Math.Min(edge.FromVertex.X, edge.ToVertex.X);
                double minY = Math.Min(edge.FromVertex.Y, edge.ToVertex.Y);
                double maxX = Math.Max(edge.FromVertex.X, edge.ToVertex.X);
                double maxY = Math.Max(edge.FromVertex.Y, edge.ToVertex.Y);
                // A segment whose bounding box lies wholly inside the extent is left as it is.
                if ((extent.XMin <= minX && minX <= extent.XMax && extent.XMin <= maxX && maxX <= extent.XMax) &&
                    (extent.YMin <= minY && minY <= extent.YMax && extent.YMin <= maxY && maxY <= extent.YMax)) {
                    // nothing
                }
                else {
                    var filteredPoints = new List<FortuneVector>();
                    var potentialPoints = GetIntersectionPointsForLineAndExtent(g.X, g.Y, edge.FixedPoint.X, edge.FixedPoint.Y, extent, precision);
                    foreach (FortuneVector potentialPoint in potentialPoints) {
                        // Keeps only the line hits that fall within the segment's own bounding
                        // box, within the tolerance.
                        if (PointFitsExtent(minX, minY, maxX, maxY, potentialPoint.X, potentialPoint.Y, precision)) {
                            potentialPoint.WasOutExtent = true;
                            filteredPoints.Add(potentialPoint);
                        }
                    }

                    // No hits inside the segment means that it lies wholly outside the extent.
                    if (filteredPoints.Count == 0) {
                        edge.NeedIgnore = true;
                    }
                    else if (filteredPoints.Count == 1) {
                        // One hit replaces the vertex lying outside. If both or neither vertex is
                        // inside, the edge is unchanged.
                        if (extent.ContainsPoint(edge.ToVertex) && !extent.ContainsPoint(edge.FromVertex))
                            edge.FromVertex = filteredPoints[0];
                        else if (!extent.ContainsPoint(edge.ToVertex) && extent.ContainsPoint(edge.FromVertex))
                            edge.ToVertex = filteredPoints[0];
                    }
                    else if (filteredPoints.Count == 2) {
                        // The hit nearer the old From becomes the new From, so the edge keeps its
                        // direction.
                        if (FortuneComputation.Dist(edge.FromVertex.X, edge.FromVertex.Y, filteredPoints[0].X, filteredPoints[0].Y) < FortuneComputation.Dist(edge.FromVertex.X, edge.FromVertex.Y, filteredPoints[1].X, filteredPoints[1].Y)) {
                            edge.FromVertex = filteredPoints[0];
                            edge.ToVertex = filteredPoints[1];
                        }
                        else {
                            edge.ToVertex = filteredPoints[0];
                            edge.FromVertex = filteredPoints[1];
                        }
                    }
                }
                #endregion
            }
        }

        private static double F(double x, double k, double b) {
            return k * x + b;
        }

        private static double InverseF(double y, double k, double b) {
            // Divides by the slope. It is called only on the non-axis-aligned branch, so k is
            // non-zero there.
            return (y - b) / k;
        }

        /// <summary>
        /// Check if line with specified points contains specified point
        /// </summary>
        /// <param name="fromPoint">First point of line</param>
        /// <param name="toPoint">Second point of line</param>
        /// <param name="point">Point to search in line</param>
        /// <param name="precision">Searching precision</param>
        /// <returns>True if line contains point, False otherwise</returns>
        public static bool LineContainsPoint(
          FortuneVector fromPoint, FortuneVector toPoint,
          FortuneVector point, double precision) {
            if (fromPoint == null)
                throw new ArgumentNullException("fromPoint");
            if (toPoint == null)
                throw new ArgumentNullException("toPoint");
            if (point == null)
                throw new ArgumentNullException("point");
            return LineContainsPoint(fromPoint.X, fromPoint.Y,
              toPoint.X, toPoint.Y, point.X, point.Y, precision);
        }

        public static bool PointFitsExtent(double minX, double minY, double maxX, double maxY, double x, double y, double precision) {
            return CoordinateFitsRange(minX, maxX, x, precision) && CoordinateFitsRange(minY, maxY, y, precision);
        }

        public static bool CoordinateFitsRange(double minCoord, double maxCoord, double coord, double precision) {
            return coord >= minCoord - precision && coord <= maxCoord + precision;
        }
        /// <summary>
        /// Check if line with specified points contains specified point
        /// </summary>
        /// <param name="fromPointX">First point of line</param>
        /// <param name="fromPointY">First point of line</param>
        /// <param name="toPointX">Second point of line</param>
        /// <param name="toPointY">Second point of line</param>
        /// <param name="point">Point to search in line</param>
        /// <param name="precision">Searching precision</param>
        /// <returns>True if line contains point, False otherwise</returns>
        public static bool LineContainsPoint(double fromPointX, double fromPointY, double toPointX, double toPointY, FortuneVector point, double precision) {
            if (point == null)
                throw new ArgumentNullException("point");
            return LineContainsPoint(fromPointX, fromPointY, toPointX, toPointY, point.X, point.Y, precision);
        }

        /// <summary>
        /// Check if line with specified points contains specified point
        /// </summary>
        /// <param name="fromPointX">First point of line</param>
        /// <param name="fromPointY">First point of line</param>
        /// <param name="toPointX">Second point of line</param>
        /// <param name="toPointY">Second point of line</param>
        /// <param name="pointX">Point to search in line</param>
        /// <param name="pointY">Point to search in line</param>
        /// <param name="precision">Searching precision</param>
        /// <returns>True if line contains point, False otherwise</returns>
        public static bool LineContainsPoint(double fromPointX, double fromPointY, double toPointX, double toPointY, double pointX, double pointY, double precision) {
            // a is the parameter of the point along the segment from To (a = 0) to From (a = 1).
            // If the X span is zero, 0/0 gives NaN and Y is used instead.
            double a = (pointX - toPointX) / (fromPointX - toPointX);
            if (double.IsNaN(a))
                a = (pointY - toPointY) / (fromPointY - toPointY);
            // Only the Y residual is compared with precision, and a must also lie within 0..1. For
            // example, From (0, 0), To (10, 10), point (5, 5) gives a = 0.5 and returns true.
            if (M.Abs(a * fromPointY + (1 - a) * toPointY - pointY) <= precision) {
                if (0 <= a && a <= 1)
                    return true;
            }
            return false;
        }

        internal static bool LineContainsPoint(FortuneVoronoiEdge edge, FortuneVector point, double precision) {
            if (edge == null)
                throw new ArgumentNullException("edge");
            if (point == null)
                throw new ArgumentNullException("point");
            // Partly infinite edges always return false without testing geometry.
            return !edge.IsPartlyInfinite && LineContainsPoint(edge.FromVertex, edge.ToVertex, point, precision);
        }

        public static Extent GetExtent(IList<FortuneVector> points) {
            // A null or empty list gives the unbounded default extent.
            var extent = new Extent();
            if (points != null && points.Count > 0) {
                // The first point seeds the bounds, so a single point gives a degenerate extent.
                double xmin = points[0].X;
                double ymin = points[0].Y;
                double xmax = points[0].X;
                double ymax = points[0].Y;
                for (int i = 1; i < points.Count; i++) {
                    var point = points[i];
                    xmin = M.Min(point.X, xmin);
                    xmax = M.Max(point.X, xmax);
                    ymin = M.Min(point.Y, ymin);
                    ymax = M.Max(point.Y, ymax);
                }
                extent.XMin = xmin;
                extent.XMax = xmax;
                extent.YMin = ymin;
                extent.YMax = ymax;
            }
            return extent;
        }

        public double Width => XMax - XMin;

        public double Height => YMax - YMin;
    }
}
