using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Thiessen.Core.Linear.AddAlgorithm
{

    /// <history> Nov 4, 2003 </history>

    /// <summary>Class representing a whole parabola.</summary>
    /// <remarks>This class contains mathematical methods for dealing with parabolas.
    ///          A parabola is defined by following parameters:<br />
    ///          - straight line segement defined by A(x, y) and B(x, y)
    ///          - the focus's coordinates
    /// </remarks>
    [DebuggerDisplay("parabola {Start} - {End}")]
    internal class Parabola2D
    {
        /// <summary>
        /// Close to zero, but not exactly at it.
        /// </summary>
        public const double EPSILON = 1e-8;

        #region Constructors

        /// <summary>Creates an empty parabola with all parameters set to zero.</summary>
        public Parabola2D()
        {
            // Start, End and ControlPoint stay null here until SetCurve is called, so the getters
            // and Copy cannot be used before that.
            this.LineStartX = 0;
            this.LineStartY = 0;
            this.LineEndX = 0;
            this.LineEndY = 0;
            this.FocusX = 0;
            this.FocusY = 0;
            this.Radius = 0;
            this.RadiusX = 0;
            this.RadiusY = 0;
        }

        /// <summary>Contructor of the parabola from given points.</summary>
        /// <param name="startPoint">Semiparabola's line starting point.</param>
        /// <param name="endPoint">Semiparabola's line ending point.</param>
        /// <param name="focusPoint">Semiparabola's focus.</param>
        public Parabola2D(Point2D startPoint, Point2D endPoint, Point2D focusPoint)
            : this(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, focusPoint.X, focusPoint.Y)
        {
        }

        /// <summary>Contructor of the parabola from given data.</summary>
        /// <remarks>This ctor creates a semiparabola which equations are defined by 
        ///          given params.
        ///          The lineStartX, lineStartY, lineEndX, lineEndY define (beside 
        ///          others) a starting/ending point of the parabola and the focusX,
        ///          focusX defines its focus.
        ///          Other parameters like ctrlX, ctrlY, endX, endY are 
        ///          calculated automatically.
        /// </remarks>
        /// <param name="lineStartX">lineStartX</param>
        /// <param name="lineStartY">lineStartY</param>
        /// <param name="lineEndX">lineEndX</param>
        /// <param name="lineEndY">lineEndY</param>
        /// <param name="focusX">focusX</param>
        /// <param name="focusY">focusY</param>
        public Parabola2D(double lineStartX, double lineStartY, double lineEndX, double lineEndY, double focusX, double focusY)
        {
            this.LineStartX = lineStartX;
            this.LineStartY = lineStartY;
            this.LineEndX = lineEndX;
            this.LineEndY = lineEndY;
            this.FocusX = focusX;
            this.FocusY = focusY;

            // The parameters are the unit direction from the line toward the focus and half the
            // focus-to-line distance. For example, the line (0,0)-(10,0) with focus (5,4) gives
            // direction (0,1) and radius 2.
            double[] retArr = Parabola2D.CalculateParameters(lineStartX, lineStartY, lineEndX, lineEndY, focusX, focusY);
            this.RadiusX = retArr[0];
            this.RadiusY = retArr[1];
            this.Radius = retArr[2];

            // GetParabolEndPoint divides by 4 * radius, so the curve is only set for a real
            // parabola. When the focus lies on the line, or the line is too short, Start, End and
            // ControlPoint remain null.
            if (this.Radius > Parabola2D.EPSILON)
            {
                this.SetCurve();
            }
        }

        /// <summary>Contructor of the parabola from given data.</summary>
        /// <remarks>This ctor creates a semiparabola which equations are defined by 
        ///          given params.
        ///          The Line2D is a special case with starting point A and ending 
        ///          point B. <c>focusPoint</c> defines the focus.
        ///          Only valid semiparabola can be created. Self intersecting 
        ///          parabolas cannot be created.
        /// </remarks>
        /// <param name="line">Semiparabola's line.</param>
        /// <param name="focusPoint">Semiparabola's focus.</param>
        public Parabola2D(Line2D line,
                        Point2D focusPoint)
        {
            this.LineStartX = line.Start.X;
            this.LineStartY = line.Start.Y;
            this.LineEndX = line.End.X;
            this.LineEndY = line.End.Y;
            this.FocusX = focusPoint.X;
            this.FocusY = focusPoint.Y;

            // Same setup as the coordinate constructor. With a radius at or below EPSILON the
            // curve points are left null.
            double[] retArr = Parabola2D.CalculateParameters(this.LineStartX, this.LineStartY, this.LineEndX, this.LineEndY, this.FocusX, this.FocusY);
            this.RadiusX = retArr[0];
            this.RadiusY = retArr[1];
            this.Radius = retArr[2];

            if (this.Radius > Parabola2D.EPSILON)
            {
                this.SetCurve();
            }
        }
        #endregion

        #region Properties.

        /// <summary>
        /// Semiparabola's line x coord of the starting point.
        /// </summary>
        private double LineStartX { get; set; }

        /// <summary>
        /// Semiparabola's line y coord of the starting point.
        /// </summary>
        private double LineStartY { get; set; }

        /// <summary>
        /// Semiparabola's line x coord of the ending point.
        /// </summary>
        private double LineEndX { get; set; }

        /// <summary>
        /// Semiparabola's line y coord of the ending point.
        /// </summary>
        private double LineEndY { get; set; }

        /// <summary>
        /// Semiparabola's focus x coord.
        /// </summary>
        private double FocusX { get; set; }

        /// <summary>
        /// Semiparabola's focus y coord.
        /// </summary>
        private double FocusY { get; set; }

        /// <summary>
        /// Semiparabola's radius. If focus fits on the line defined parabola
        /// is not defined and the radius is set to 0, because a vertex fits
        /// the focus.
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// x coordinate of the vertex of the parabola.
        /// </summary>
        private double RadiusX { get; set; }

        /// <summary>
        /// y coordinate of the vertex of the parabola.
        /// </summary>
        private double RadiusY { get; set; }

        /// <summary>
        /// Semiparabola's starting point.
        /// </summary>
        public Point2D Start { get; set; }

        /// <summary>
        /// Semiparabola's ending point.
        /// </summary>
        public Point2D End { get; set; }

        /// <summary>
        /// Semiparabola's control point.
        /// </summary>
        public Point2D ControlPoint { get; set; }
        
        #endregion

        #region Parabola set/get methods.

        /// <summary>
        /// Returns the starting point x coordinate of the semiparabola.
        /// </summary>
        /// <returns>Starting point x coord.</returns>
        public double GetX1()
        {
            return this.Start.X;
        }

        /// <summary>
        /// Returns the starting point y coordinate of the semiparabola.
        /// </summary>
        /// <returns>Starting point y coord.</returns>
        public double GetY1()
        {
            return this.Start.Y;
        }

        /// <summary>
        /// Returns the ending point x coordinate of the semiparabola.
        /// </summary>
        /// <returns>Ending point x coord.</returns>
        public double GetX2()
        {
            return this.End.X;
        }

        /// <summary>
        /// Returns the ending point y coordinate of the semiparabola.
        /// </summary>
        /// <returns>Ending point y coord.</returns>
        public double GetY2()
        {
            return this.End.Y;
        }

        /// <summary>
        /// Returns the control point x coordinate of the semiparabola.
        /// The control point is neccessary only to draw the parabola
        /// on componentes which cannot generate parabolas (eg. Swing)
        /// </summary>
        /// <returns>Ending point x coord.</returns>
        public double GetCtrlX()
        {
            return this.ControlPoint.X;
        }

        /// <summary>
        /// Returns the control point y coordinate of the semiparabola.
        /// The control point is neccessary only to draw the parabola
        /// on componentes which cannot generate parabolas (eg. Swing)
        /// </summary>
        /// <returns>Ending point y coord.</returns>
        public double GetCtrlY()
        {
            return this.ControlPoint.Y;
        }

        /// <summary>
        /// Defines the parabola by its control, starting and ending point.
        /// </summary>
        /// <param name="x1">Starting point x coord.</param>
        /// <param name="y1">Starting point y coord.</param>
        /// <param name="ctrlx">Control point x coord.</param>
        /// <param name="ctrly">Control point y coord.</param>
        /// <param name="x2">Ending point x coord.</param>
        /// <param name="y2">Ending point y coord.</param>
        public void SetCurve(double x1, double y1, double ctrlx, double ctrly, double x2, double y2)
        {
            this.Start = new Point2D(x1, y1);
            this.End = new Point2D(x2, y2);
            this.ControlPoint = new Point2D(ctrlx, ctrly);
        }

        #endregion

        /// <summary>
        /// Replaces the end point that is closer to point1 with point2.
        /// </summary>
        /// <param name="point1">The point1.</param>
        /// <param name="point2">The point2.</param>
        /// <returns></returns>
        public bool ReplaceEndPoint(Point2D point1, Point2D point2)
        {
            // A null argument returns false and leaves the parabola unchanged.
            if (point1 == null)
            {
                return false;
            }
            if (point2 == null)
            {
                return false;
            }

            double parabolaPointX = point2.GetX();
            double parabolaPointY = point2.GetY();

            double distance = Parabola2D.Distance(parabolaPointX, parabolaPointY, this.FocusX, this.FocusY);

            // For a point on the parabola, its distance to the focus equals its distance to the
            // line. Stepping back that far against the direction lands on the line point directly
            // below it.
            double pointOnLineX = parabolaPointX - this.RadiusX * distance;
            double pointOnLineY = parabolaPointY - this.RadiusY * distance;

            double startX = this.Start.X;
            double startY = this.Start.Y;
            double endX = this.End.X;
            double endY = this.End.Y;

            double pointX = point1.GetX();
            double pointY = point1.GetY();


            // Whichever current end is nearer to point1 is replaced. On a tie, End is replaced.
            // The line end below it moves too, and the control point is recomputed for the new
            // span.
            if (Parabola2D.GetDistanceSquare(startX, startY, pointX, pointY) < Parabola2D.GetDistanceSquare(endX, endY, pointX, pointY))
            {
                this.LineStartX = pointOnLineX;
                this.LineStartY = pointOnLineY;
                double[] ctrlPoints = Parabola2D.GetControlPoint(this.LineStartX,
                                                                this.LineStartY,
                                                                this.LineEndX,
                                                                this.LineEndY,
                                                                this.FocusX,
                                                                this.FocusY);
                this.SetCurve(parabolaPointX, parabolaPointY, ctrlPoints[0], ctrlPoints[1], endX, endY);
            }
            else
            {
                this.LineEndX = pointOnLineX;
                this.LineEndY = pointOnLineY;
                double[] ctrlPoints = Parabola2D.GetControlPoint(this.LineStartX,
                                                                this.LineStartY,
                                                                this.LineEndX,
                                                                this.LineEndY,
                                                                this.FocusX,
                                                                this.FocusY);
                this.SetCurve(startX, startY, ctrlPoints[0], ctrlPoints[1], parabolaPointX, parabolaPointY);
            }
            return true;
        }

        #region Parabola geometry related methods.

        /// <summary>
        /// Returns full copy of the parabola.
        /// </summary>
        /// <returns>Copy of the parabola.</returns>
        public Parabola2D Copy()
        {
            // The private setters can be used here because this is the same class. SetCurve builds
            // new Point2D objects, so the copy shares no points with this parabola.
            Parabola2D retPar = new Parabola2D()
            {
                LineStartX = this.LineStartX,
                LineStartY = this.LineStartY,
                LineEndX = this.LineEndX,
                LineEndY = this.LineEndY,
                FocusX = this.FocusX,
                FocusY = this.FocusY,
                RadiusX = this.RadiusX,
                RadiusY = this.RadiusY,
                Radius = this.Radius,
            };
            // This needs Start, End and ControlPoint to be set. It throws on a parabola whose
            // curve was never set.
            retPar.SetCurve(this.GetX1(), this.GetY1(),
                            this.GetCtrlX(), this.GetCtrlY(),
                            this.GetX2(), this.GetY2());
            return retPar;
        }
        
        /// <summary>
        /// Creates the semiparabolas.
        /// </summary>
        /// <param name="point2D">The line's first point.</param>
        /// <param name="point2D1">The line's second point.</param>
        /// <param name="point2D2">The focus.</param>
        /// <param name="point2D3">The optional first end point.</param>
        /// <param name="point2D4">The optional second end point.</param>
        /// <returns></returns>
        public static Parabola2D[] CreateSemiParabolas(Point2D point2D, Point2D point2D1, Point2D point2D2, Point2D point2D3, Point2D point2D4)
        {
            // The line points and the focus are required. The two end points may be null.
            if (point2D == null || point2D1 == null || point2D2 == null)
            {
                return null;
            }

            double x1 = point2D.X;
            double y1 = point2D.Y;
            double x2 = point2D1.X;
            double y2 = point2D1.Y;
            double focx = point2D2.X;
            double focy = point2D2.Y;

            double[] retPoint1 = new double[2];
            double[] retPoint2 = new double[2];

            double[] retArr = Parabola2D.CalculateParameters(x1, y1, x2, y2, focx, focy);
            double radius = retArr[2];
            double dx = retArr[0];
            double dy = retArr[1];

            double distanceSquare = Parabola2D.GetDistanceSquare(x1, y1, x2, y2);

            double line1StartX = x1;
            double line1StartY = y1;
            double line2StartX = x2;
            double line2StartY = y2;

            if (distanceSquare > Parabola2D.EPSILON)
            {
                if (point2D3 != null)
                {
                    retPoint1[0] = point2D3.GetX();
                    retPoint1[1] = point2D3.GetY();
                    // This projects the given end point onto the line, measured from the first
                    // line point. The projected point becomes the line end, and the given point
                    // itself is used as the curve end.
                    double par = ((retPoint1[0] - x1) * (x2 - x1) + (retPoint1[1] - y1) * (y2 - y1)) / distanceSquare;
                    line1StartX = x1 + (x2 - x1) * par;
                    line1StartY = y1 + (y2 - y1) * par;
                }
                else
                {
                    retPoint1 = GetParabolEndPoint(x1, y1, focx, focy, dx, dy, radius);
                }
                if (point2D4 != null)
                {
                    retPoint2[0] = point2D4.GetX();
                    retPoint2[1] = point2D4.GetY();
                    // Same projection for the second end, measured from the second line point
                    // toward the first.
                    double par = ((retPoint2[0] - x2) * (x1 - x2) + (retPoint2[1] - y2) * (y1 - y2)) / distanceSquare;
                    line2StartX = x2 + (x1 - x2) * par;
                    line2StartY = y2 + (y1 - y2) * par;
                }
                else
                {
                    retPoint2 = GetParabolEndPoint(x2, y2, focx, focy, dx, dy, radius);
                }

                x1 = line1StartX;
                y1 = line1StartY;
                x2 = line2StartX;
                y2 = line2StartY;
            }

            // This is the foot of the perpendicular from the focus to the line, for example (5,4)
            // - 2 * 2 * (0,1) = (5,0).
            double shx = focx - 2 * radius * dx;
            double shy = focy - 2 * radius * dy;

            // When the foot lies between the two line ends, the vertex is inside the arc. The arc
            // is then split into two pieces, both starting at the vertex and running outward.
            if (IsInLineStripe(x1, y1, x2, y2, shx, shy))
            {
                Parabola2D[] pArr = new Parabola2D[2];
                pArr[0] = new Parabola2D()
                {
                    LineStartX = shx,
                    LineStartY = shy,
                    LineEndX = x1,
                    LineEndY = y1,
                    FocusX = focx,
                    FocusY = focy,
                    Radius = radius,
                    RadiusX = dx,
                    RadiusY = dy,
                };
                pArr[1] = new Parabola2D()
                {
                    LineStartX = shx,
                    LineStartY = shy,
                    LineEndX = x2,
                    LineEndY = y2,
                    FocusX = focx,
                    FocusY = focy,
                    Radius = radius,
                    RadiusX = dx,
                    RadiusY = dy,
                };
                // The vertex, halfway between the focus and the foot.
                double px = focx - radius * dx;
                double py = focy - radius * dy;

                // The tangent at the vertex is parallel to the line. The tangent at an end meets
                // it above the midpoint of the foot and that end's line point. For example, line
                // point (0,0) and foot (5,0) with radius 2 give control (2.5,2).
                double ctrlx1 = 0.5 * (x1 + shx) + dx * radius;
                double ctrly1 = 0.5 * (y1 + shy) + dy * radius;
                double ctrlx2 = 0.5 * (x2 + shx) + dx * radius;
                double ctrly2 = 0.5 * (y2 + shy) + dy * radius;

                pArr[0].SetCurve(px, py, ctrlx1, ctrly1, retPoint1[0], retPoint1[1]);
                pArr[1].SetCurve(px, py, ctrlx2, ctrly2, retPoint2[0], retPoint2[1]);
                return pArr;
            }
            else
            {
                Parabola2D[] pArr = new Parabola2D[1];
                pArr[0] = new Parabola2D()
                {
                    LineStartX = x1,
                    LineStartY = y1,
                    LineEndX = x2,
                    LineEndY = y2,
                    FocusX = focx,
                    FocusY = focy,
                    Radius = radius,
                    RadiusX = dx,
                    RadiusY = dy,
                };
                // Without a split, one piece spans both ends, and its control point is where the
                // two end tangents meet.
                double[] ctrlPoints = Parabola2D.GetControlPoint(x1, y1, x2, y2, focx, focy);
                pArr[0].SetCurve(retPoint1[0], retPoint1[1], ctrlPoints[0], ctrlPoints[1], retPoint2[0], retPoint2[1]);

                return pArr;
            }
        }

        /// <summary>
        /// Gets the parabola's top point.
        /// </summary>
        /// <returns>The top point.</returns>
        public Point2D GetParabolaTopPoint()
        {
            // The vertex lies one radius from the focus toward the line. For focus (5,4), radius 2
            // and direction (0,1), this is (5,2).
            double qx = this.FocusX - this.Radius * this.RadiusX;
            double qy = this.FocusY - this.Radius * this.RadiusY;

            return new Point2D(qx, qy);
        }

        /// <summary>
        /// Gets the parabola point according to given angle.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns>Parabola's point.</returns>
        public Point2D GetParabolaPoint(double angle)
        {
            // At an angle of plus or minus pi the point lies infinitely far away, because 1 + cos
            // reaches 0. No point is returned there.
            if (System.Math.PI - Math.Abs(angle) <= Parabola2D.EPSILON)
            {
                return null;
            }

            double sinAngle = System.Math.Sin(angle);
            double cosAngle = System.Math.Cos(angle);
            // The angle is measured at the focus from the direction toward the vertex, and 2 *
            // Radius / (1 + cos) is the distance from the focus. Angle 0 gives the vertex. For
            // focus (5,4), radius 2 and direction (0,1), angle pi/2 gives (1,4).
            double common = 2 * this.Radius / (1 + cosAngle);
            double x = this.FocusX - common * (cosAngle * this.RadiusX + sinAngle * this.RadiusY);
            double y = this.FocusY - common * (-sinAngle * this.RadiusX + cosAngle * this.RadiusY); 

            return new Point2D(x, y);
        }

        /// <summary>
        /// Gets the point on parabola for given point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>Parabola's point that fits in the semiparabola's segment.</returns>
        public Point2D GetParabolaPoint(Point2D point)
        {
            if (point == null)
            {
                return null;
            }
            Point2D retPoint = null;
            double pointX = point.X;
            double pointY = point.Y;

            double d = Parabola2D.Distance(pointX, pointY, this.FocusX, this.FocusY);
            // c works out to 2 * Radius * (d - (point - focus)·direction). The scale e below moves
            // the point along the ray from the focus until its focus distance equals its line
            // distance.
            double c = Parabola2D.GetDistanceSquare(pointX, pointY, this.FocusX + this.Radius * this.RadiusX,
                                                this.FocusY + this.Radius * this.RadiusY) - (d - this.Radius) * (d - this.Radius);
            // A ray pointing straight away from the line never meets the parabola, so c near zero
            // yields null. For example, the point (1,4) with focus (5,4) gives c = 16 and e = 1,
            // so the point is already on the parabola.
            if (c > Parabola2D.EPSILON)
            {
                double e = 4 * this.Radius * this.Radius / c;
                retPoint = new Point2D(this.FocusX + (pointX - this.FocusX) * e,
                                       this.FocusY + (pointY - this.FocusY) * e);
            }
            return retPoint;
        }

        /// <summary>
        /// Gets the parabola segment point.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns>parabola's segment point.</returns>
        public Point2D GetParabolaSegmentPoint(double angle)
        {
            if (System.Math.PI - Math.Abs(angle) <= Parabola2D.EPSILON)
            {
                return null;
            }

            Point2D retPoint = this.GetParabolaPoint(angle);
            if (retPoint == null)
            {
                return null;
            }
            // The point is kept only if it lies between the perpendiculars through the two line
            // ends.
            if (this.IsInParabolaLineStripe(retPoint))
            {
                return retPoint;
            }
            return null;
        }

        /// <summary>
        /// Gets the parabola segment point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>Parabola's segment point.</returns>
        public Point2D GetParabolaSegmentPoint(Point2D point)
        {
            if (point == null)
            {
                return null;
            }
            // The point is projected along the ray from the focus, then filtered by the line
            // stripe.
            Point2D retPoint = this.GetParabolaPoint(point);

            if (retPoint == null)
            {
                return null;
            }
            if (this.IsInParabolaLineStripe(retPoint))
            {
                return retPoint;
            }
            return null;
        }

        /// <summary>
        /// Gets the parabola segment point.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <returns>Parabola's segment point. (more far from this.focus is taken).</returns>
        public Point2D GetParabolaSegmentPoint(Line2D line)
        {
            double x1 = line.GetX1();
            double y1 = line.GetY1();
            double f1 = Distance(x1, y1, this.FocusX, this.FocusY);
            double x2 = line.GetX2();
            double y2 = line.GetY2();
            double f2 = Distance(x2, y2, this.FocusX, this.FocusY);
            // The line end farther from the focus is used. On equal distances, End is used.
            if (f1 > f2)
            {
                return this.GetParabolaSegmentPoint(line.Start);
            }
            return this.GetParabolaSegmentPoint(line.End);
        }

        /// <summary>Gets line's starting point.</summary>
        /// <returns>Line's starting point.</returns>
        public Point2D GetA()
        {
            return new Point2D(this.LineStartX, this.LineStartY);
        }

        /// <summary>Gets line's ending point.</summary>
        /// <returns>Line's ending point.</returns>
        public Point2D GetB()
        {
            return new Point2D(this.LineEndX, this.LineEndY);
        }

        /// <summary>Gets parabola's focus.</summary>
        /// <returns>Geometry focus.</returns>
        public Point2D GetFocus()
        {
            return new Point2D(this.FocusX, this.FocusY);
        }

        #endregion

        #region Parabola with Line2D geometry related methods. General purpose.

        /// <summary>
        /// Gets the intersections of the parabola with the line.
        /// </summary>
        /// <param name="parabola">The parabola.</param>
        /// <param name="line">The line.</param>
        /// <returns>Intersection points.</returns>
        public static Point2D[] GetIntersections(Parabola2D parabola, Line2D line)
        {
            // The query line is treated as unbounded, and the parabola as whole. The result is
            // null, one point or two points.
            if (line == null)
            {
                return null;
            }
            if (parabola == null)
            {
                return null;
            }

            Point2D[] retArr;
            double radius = parabola.Radius;
            double rx = parabola.RadiusX;
            double ry = parabola.RadiusY;

            //shifted focus of the Parabola2D parabola
            double shx = parabola.FocusX - 2 * radius * rx;
            double shy = parabola.FocusY - 2 * radius * ry;

            double xa = line.Start.X;
            double ya = line.Start.Y;
            double xb = line.End.X;
            double yb = line.End.Y;

            // point1 is where the query line crosses the parabola's own line. point2 is where it
            // crosses the axis through the focus and the foot. Both come from unbounded lines.
            double[] point1 = GetSegmentIntersection(parabola.LineStartX, parabola.LineStartY, parabola.LineEndX, parabola.LineEndY, xa, ya, xb, yb);
            double[] point2 = GetSegmentIntersection(parabola.FocusX, parabola.FocusY, shx, shy, xa, ya, xb, yb);

            if (point2 == null)
            {
                if (point1 == null)
                {
                    return null;
                }

                // point1 lies on the parabola's line. The parabola height above it follows from
                // its offset from the foot, and it is accepted if it lies on the query line within
                // sqrt(EPSILON), that is 1e-4.
                double d3 = Parabola2D.Distance(shx, shy, point1[0], point1[1]);
                double y1 = parabola.GetFunctionValue(d3);
                d3 = point1[0] + rx * y1;
                y1 = point1[1] + ry * y1;

                if (Parabola2D.GetPointToLineDistance(d3, y1, xa, ya, xb, yb) <= System.Math.Sqrt(Parabola2D.EPSILON))
                {
                    retArr = new Point2D[1];
                    retArr[0] = new Point2D(d3, y1);
                    return retArr;
                }
                // Otherwise the axis crossing is retried with the query line stretched by 100
                // times its length at each end. If there is still none, the point found above is
                // returned anyway.
                double dx = xb - xa;
                double dy = yb - ya;
                xa -= 100 * dx;
                ya -= 100 * dy;
                xb += 100 * dx;
                yb += 100 * dy;

                point2 = GetSegmentIntersection(parabola.FocusX, parabola.FocusY, shx, shy, xa, ya, xb, yb);
                if (point2 == null)
                {
                    retArr = new Point2D[1];
                    retArr[0] = new Point2D(d3, y1);
                    return retArr;
                }
            }
            if (point1 == null)
            {
                // The query line is parallel to the parabola's line. d1 is its height above the
                // foot. d2 is below EPSILON when the line runs at or below the vertex or lies
                // behind the line, and then there is no intersection.
                double d1 = Parabola2D.Distance(shx, shy, point2[0], point2[1]);
                double d2 = d1 - Parabola2D.Distance(parabola.FocusX, parabola.FocusY, point2[0], point2[1]);

                if (d2 < Parabola2D.EPSILON)
                {
                    return null;
                }
                if (d2 == Parabola2D.EPSILON)
                {
                    retArr = new Point2D[1];
                    retArr[0] = new Point2D(point2[0], point2[1]);
                    return retArr;
                }

                // This is the half-width of the parabola at height d1, namely 2R * sqrt(d1 / R -
                // 1). For example, R = 2 and d1 = 6 give about 5.657 on each side of the axis.
                double c1 = 2 * radius * System.Math.Sqrt(d1 / radius - 1);

                retArr = new Point2D[2];
                retArr[0] = new Point2D(point2[0] + ry * c1, point2[1] - rx * c1);
                retArr[1] = new Point2D(point2[0] - ry * c1, point2[1] + rx * c1);

                return retArr;
            }
            double d1_ = Parabola2D.Distance(shx, shy, point2[0], point2[1]);
            double d2_ = Parabola2D.Distance(shx, shy, point1[0], point1[1]);
            // The query line passes through the foot, so it is parametrised as the height being
            // the slope sn times the offset along the parabola's line. The offsets are the roots
            // of s = 2R * (sn ± sqrt(sn² - 1)).
            if (d2_ < Parabola2D.EPSILON || d1_ < Parabola2D.EPSILON)
            {
                double dx = line.GetX1() - line.GetX2();
                double dy = line.GetY1() - line.GetY2();
                double vl = System.Math.Sqrt(dx * dx + dy * dy);
                double xn = dx / vl;
                dy /= vl;

                // tn is the query direction's component along (ry, -rx). sn is its axis component
                // divided by the magnitude of tn. For example, R = 2 and sn = 1.25 give offsets 2
                // and 8 at heights 2.5 and 10.
                double tn = xn * ry - rx * dy;
                double sn = (xn * rx + dy * ry) / System.Math.Abs(tn);
                vl = sn * sn - 1;
                // A discriminant near zero means the line touches the parabola, giving one point.
                // A negative discriminant means no crossing.
                if (System.Math.Abs(vl) <= Parabola2D.EPSILON)
                {
                    double k = 2 * radius * sn;
                    double u = k * sn;
                    if (tn < 0)
                    {
                        k = -k;
                    }
                    retArr = new Point2D[1];
                    retArr[0] = new Point2D(shx + (u * rx + k * ry), shy + (u * ry - k * rx));
                    return retArr;
                }
                if (vl < 0)
                {
                    return null;
                }

                double vls = System.Math.Sqrt(vl);
                double X = 2 * radius * (sn + vls);
                double x_ = 2 * radius * (sn - vls);

                retArr = new Point2D[2];
                double uu;
                if (tn > 0)
                {
                    uu = X * sn;
                    retArr[0] = new Point2D(shx + (uu * rx + X * ry), shy + (uu * ry - X * rx));
                    uu = x_ * sn;
                    retArr[1] = new Point2D(shx + (uu * rx + x_ * ry), shy + (uu * ry - x_ * rx));
                }
                else
                {
                    uu = X * sn;
                    retArr[0] = new Point2D(shx + (uu * rx - X * ry), shy + (uu * ry + X * rx));
                    uu = x_ * sn;
                    retArr[1] = new Point2D(shx + (uu * rx - x_ * ry), shy + (uu * ry + x_ * rx));
                }
                return retArr;
            }

            // d2_ is signed by which side of the axis point1 lies on. d1_ is negative when point2
            // is behind the parabola's line.
            if ((point1[0] - shx) * ry < (point1[1] - shy) * rx)
            {
                d2_ = -d2_;
            }
            if ((point2[0] - shx) * rx + (point2[1] - shy) * ry < 0)
            {
                d1_ = -d1_;
            }
            // This is the discriminant of t² + 2(d1_/d2_) * t + 1 - d1_/R = 0, where t is the
            // offset along the line divided by 2R.
            double tn1 = d1_ * d1_ / (d2_ * d2_) - (radius - d1_) / radius;

            // A discriminant near zero means the line is tangent and gives a single point.
            if (System.Math.Abs(tn1) <= Parabola2D.EPSILON)
            {
                double sn = 2 * radius * -(d1_ / d2_);
                double un = radius * (1 + d1_ * d1_ / (d2_ * d2_));
                retArr = new Point2D[1];
                retArr[0] = new Point2D(shx + (un * rx + sn * ry), shy + (un * ry - sn * rx));
                return retArr;
            }
            if (tn1 < 0)
            {
                return null;
            }
            retArr = new Point2D[2];
            double sn1 = 2 * radius * (-d1_ / d2_ - System.Math.Sqrt(tn1));
            double tn2 = -d1_ / d2_ - System.Math.Sqrt(tn1);
            sn1 = 2 * radius * (tn2);
            double u1 = parabola.GetFunctionValue(sn1);
            retArr[0] = new Point2D(shx + (u1 * rx + sn1 * ry), shy + (u1 * ry - sn1 * rx));
            // The second root, with the opposite sign of the square root.
            sn1 = 2 * radius * (-d1_ / d2_ + System.Math.Sqrt(tn1));
            u1 = parabola.GetFunctionValue(sn1);
            retArr[1] = new Point2D(shx + (u1 * rx + sn1 * ry), shy + (u1 * ry - sn1 * rx));

            return retArr;
        }
        #endregion

        #region Parabola with Line2D geometry related methods. Special cases.

        /// <summary>
        /// Gets the intersections of the parabola's segment with the line. (For special index algorithm purpouse)
        /// </summary>
        /// <param name="parabol">The parabol.</param>
        /// <param name="line">The line.</param>
        /// <returns>Intersection points.</returns>
        public static Point2D[] GetIntersectionsWithSegment(Parabola2D parabol, Line2D line)
        {
            Point2D[] point = Parabola2D.GetIntersections(parabol, line);
            if (point == null)
            {
                return null;
            }
            // Only intersections between the perpendiculars through the parabola's line ends are
            // kept. Their order is preserved.
            if (point.Length == 1)
            {
                if (IsInLineStripe(parabol.LineStartX, parabol.LineStartY, parabol.LineEndX, parabol.LineEndY,
                    point[0].X, point[0].Y))
                {
                    return point;
                }
                return null;
            }
            else if (point.Length == 2)
            {
                if (IsInLineStripe(parabol.LineStartX, parabol.LineStartY, parabol.LineEndX, parabol.LineEndY,
                    point[0].X, point[0].Y))
                {
                    if (IsInLineStripe(parabol.LineStartX, parabol.LineStartY, parabol.LineEndX, parabol.LineEndY,
                        point[1].X, point[1].Y))
                    {
                        return point;
                    }
                    Point2D[] retArr = new Point2D[1];
                    retArr[0] = point[0];
                    return retArr;
                }
                else
                {
                    if (IsInLineStripe(parabol.LineStartX, parabol.LineStartY, parabol.LineEndX, parabol.LineEndY,
                        point[1].X, point[1].Y))
                    {
                        Point2D[] retArr = new Point2D[1];
                        retArr[0] = point[1];
                        return retArr;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the intersections of this semiparabola with semirabola non parallel to the Y axis.
        /// </summary>
        /// <param name="line">The line semiparabola.</param>
        /// <returns>Intersection points if exist.</returns>
        public Point2D[] GetIntersectionsOfSegmentWithSegment(Line2D line)
        {
            Point2D[] point = Parabola2D.GetIntersections(this, line);
            if (point == null)
            {
                return null;
            }
            if (point.Length == 1)
            {
                // A point must pass both the parabola's stripe test and the query line's own
                // IsInLineStripe.
                if (this.IsInParabolaLineStripe(point[0]) &&
                    line.IsInLineStripe(point[0]))
                {
                    return point;
                }
                return null;
            }
            else if (point.Length == 2)
            {
                if (this.IsInParabolaLineStripe(point[0]) &&
                    line.IsInLineStripe(point[0]))
                {
                    if (this.IsInParabolaLineStripe(point[1]) &&
                    line.IsInLineStripe(point[1]))
                    {
                        return point;
                    }
                    Point2D[] retArr = new Point2D[1];
                    retArr[0] = point[0];
                    return retArr;
                }
                else
                {
                    if (this.IsInParabolaLineStripe(point[1]) &&
                        line.IsInLineStripe(point[1]))
                    {
                        Point2D[] retArr = new Point2D[1];
                        retArr[0] = point[1];
                        return retArr;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the intersection point of two parabolas defined by line and focusPoint.
        /// Returns the intersection point of the parabola and the parallel to the
        /// Y axis segment which starting and ending point are defined by given line.
        /// </summary>
        /// <param name="line2D">The start and end points of the parallel to the Y axis line.</param>
        /// <returns>Intersection point.</returns>
        public Point2D GetIntersectionParallelToAxis(Line2D line2D)
        {
            // Only the line's start point is used.
            return this.GetIntersectionParallelToAxis(line2D.Start);
        }

        /// <summary>
        /// Gets the intersection point with segment using given point.
        /// </summary>
        /// <param name="point2D">The point.</param>
        /// <returns>Intersection point of this parabola with the parallel to the
        /// Y axis segment defined by the given point.</returns>
        public Point2D GetIntersectionParallelToAxis(Point2D point2D)
        {
            double d = Parabola2D.GetDistanceSquare(this.LineStartX, this.LineStartY, 
                                                    this.LineEndX, this.LineEndY);
            if (d <= Parabola2D.EPSILON)
            {
                return new Point2D(this.LineStartX, this.LineStartY);
            }

            // This projects the given point onto the parabola's line. A line shorter than
            // sqrt(EPSILON) just returns its start point.
            double t = ((point2D.GetX() - this.LineStartX) * (this.LineEndX - this.LineStartX) +
                        (point2D.GetY() - this.LineStartY) * (this.LineEndY - this.LineStartY)) / d;
            double x = this.LineStartX + (this.LineEndX - this.LineStartX) * t;
            double y = this.LineStartY + (this.LineEndY - this.LineStartY) * t;

            double fx = this.FocusX - 2 * this.Radius * this.RadiusX;
            double fy = this.FocusY - 2 * this.Radius * this.RadiusY;

            double distance = Parabola2D.Distance(fx, fy, x, y);

            double retd = 0.25 * distance * distance / this.Radius + this.Radius;
            return new Point2D(x + retd * this.RadiusX, y + retd * this.RadiusY);
        }

        /// <summary>
        /// Gets the parabola function value.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <returns>Function value at given point.</returns>
        public double GetFunctionValue(double d)
        {
            // A degenerate parabola has no height function, so 0 is returned.
            if (this.Radius <= Parabola2D.EPSILON)
            {
                return 0;
            }
            // d is the offset along the line from the foot, and the result is the height above the
            // line. For example, R = 2 and d = 4 give 0.25 * 16 / 2 + 2 = 4.
            return 0.25 * d * d / this.Radius + this.Radius;
        }

        /// <summary>Gets the closest point from the array to the given parabola's point.</summary>
        /// <param name="parabola">The parabola.</param>
        /// <param name="parabolaPoint">The parabola point.</param>
        /// <param name="parabolaPointsToApproximate">The parabola points to approximate.</param>
        /// <returns></returns>
        /// <remarks>
        /// The parabola points to approximate can be evenly distributed at the
        /// parabola segment according to given angular step.
        /// </remarks>
        public static Point2D GetClosestPointFromArray(Parabola2D parabola, Point2D parabolaPoint,
            Point2D[] parabolaPointsToApproximate)
        {
            // Points are compared through their line points. Each point is stepped back against
            // the direction by its distance to the focus, which is only meaningful for points on
            // the parabola.
            if (parabola == null || parabolaPoint == null || parabolaPointsToApproximate == null)
            {
                return null;
            }

            double distance = Distance(parabolaPoint.X, parabolaPoint.Y, parabola.FocusX, parabola.FocusY);
            double x1 = parabolaPoint.X - parabola.RadiusX * distance;
            double y1 = parabolaPoint.Y - parabola.RadiusY * distance;

            distance = Distance(parabolaPointsToApproximate[0].X, parabolaPointsToApproximate[0].Y,
                                parabola.FocusX, parabola.FocusY);
            double x2 = parabolaPointsToApproximate[0].X - parabola.RadiusX * distance;
            double y2 = parabolaPointsToApproximate[0].Y - parabola.RadiusY * distance;

            double minDist = Distance(x2, y2, x1, y1);
            int index = 0;
            // An empty array throws at index 0. On equal distances the earlier element wins.
            for (int i = 1; i < parabolaPointsToApproximate.Length; i++)
            {
                distance = Distance(parabolaPointsToApproximate[i].X, parabolaPointsToApproximate[i].Y,
                                parabola.FocusX, parabola.FocusY);
                double xx2 = parabolaPointsToApproximate[i].X - parabola.RadiusX * distance;
                double yy2 = parabolaPointsToApproximate[i].Y - parabola.RadiusY * distance;

                double aaa = Distance(xx2, yy2, x1, y1);
                if (aaa < minDist)
                {
                    minDist = aaa;
                    index = i;
                }
            }
            // The array element itself is returned, not a copy. GetPointAngle relies on this to
            // compare references.
            return parabolaPointsToApproximate[index];
        }
        #endregion


        #region General purpose helper

        /// <summary>Calculates the parabola's parameters.</summary>
        /// <param name="lineStartX">Line's starting x coord.</param>
        /// <param name="lineStartY">Line's starting y coord.</param>
        /// <param name="lineEndX">Line's ending x coord.</param>
        /// <param name="lineEndY">Line's ending y coord.</param>
        /// <param name="focusX">Parabola's focus x coord.</param>
        /// <param name="focusY">Parabola's focus y coord</param>
        /// <returns>Direction x, direction y and radius of the parabola. The radius is
        ///          a distance from the line to the parabola's vertex. If the focus
        ///          fits on the line all values are equal to 0.</returns>
        private static double[] CalculateParameters(double lineStartX,
                                                    double lineStartY,
                                                    double lineEndX,
                                                    double lineEndY,
                                                    double focusX, double focusY)
        {
            // 0 -> dx, 1 -> dy, 2 -> radius
            double[] retArr = new double[3];

            // A line shorter than sqrt(EPSILON), or a focus lying on the line, returns all zeros.
            double c = Parabola2D.GetDistanceSquare(lineStartX, lineStartY, lineEndX, lineEndY);

            if (c <= Parabola2D.EPSILON)
            {
                return retArr;
            }

            double lineDx = lineStartX - lineEndX;
            double lineDy = lineStartY - lineEndY;

            // par is the projection of the focus onto the line, measured from the end point. For
            // line (0,0)-(10,0) and focus (5,4), par is 0.5, so the foot is (5,0).
            double par = ((focusX - lineEndX) * (lineDx) + (focusY - lineEndY) * (lineDy)) / c;
            double x = lineEndX + lineDx * par;    // point on the line
            double y = lineEndY + lineDy * par;    // from which perpendicular goes to the focus

            double dx = (focusX - x) * 0.5;
            double dy = (focusY - y) * 0.5;

            double radius = System.Math.Sqrt(dx * dx + dy * dy);

            if (radius > Parabola2D.EPSILON)
            {
                retArr[0] = dx / radius;
                retArr[1] = dy / radius;
                retArr[2] = radius;
            }

            return retArr;
        }

        /// <summary>Sets the semiparabola according to its lineX, lineY, focusX, focusY, dx, dy and radius.</summary>
        private void SetCurve()
        {
            // This requires Radius > 0, because the end points divide by it.
            double[] retArr = Parabola2D.GetParabolEndPoint(this.LineStartX, this.LineStartY,
                                                            this.FocusX, this.FocusY,
                                                            this.RadiusX, this.RadiusY, this.Radius);
            double sx = retArr[0];
            double sy = retArr[1];

            retArr = Parabola2D.GetParabolEndPoint(this.LineEndX, this.LineEndY, this.FocusX, this.FocusY,
                                                    this.RadiusX, this.RadiusY, this.Radius);
            double ex = retArr[0];
            double ey = retArr[1];

            retArr = Parabola2D.GetControlPoint(this.LineStartX, this.LineStartY, this.LineEndX, this.LineEndY,
                                                this.FocusX, this.FocusY);
            double ctrlx = retArr[0];
            double ctrly = retArr[1];
            this.SetCurve(sx, sy, ctrlx, ctrly, ex, ey);
        }

        /// <summary>
        /// Gets the end point of a parabola
        /// </summary>
        /// <param name="lineX">The line X.</param>
        /// <param name="lineY">The line Y.</param>
        /// <param name="focusX">The focus X.</param>
        /// <param name="focusY">The focus Y.</param>
        /// <param name="radiusX">The radiusX.</param>
        /// <param name="radiusY">The radiusY.</param>
        /// <param name="radius">The radius.</param>
        /// <returns>Array with end coordinates.</returns>
        private static double[] GetParabolEndPoint(double lineX, double lineY, double focusX, double focusY,
                                            double radiusX, double radiusY, double radius)
        {
            // This gives the parabola point straight above a line point, at height |line point -
            // focus|² / (4 * radius). For focus (5,4), radius 2 and line point (0,0), the height
            // is 41 / 8 = 5.125.
            double distance = Parabola2D.GetDistanceSquare(lineX, lineY, focusX, focusY) / (4 * radius);

            return new double[] { lineX + distance * radiusX, lineY + distance * radiusY }; ;
        }

        /// <summary>
        /// Gets the control point for given params (neccessary only to draw the parabola in swing component).
        /// </summary>
        /// <param name="lineStartX">Line's start x coordinate.</param>
        /// <param name="lineStartY">Line's start y coordinate.</param>
        /// <param name="lineEndX">Line's end x coordinate.</param>
        /// <param name="lineEndY">Line's end y coordinate.</param>
        /// <param name="focusX">The focus x.</param>
        /// <param name="focusY">The focus y.</param>
        /// <returns>Control point.</returns>
        private static double[] GetControlPoint(double lineStartX, double lineStartY, double lineEndX, double lineEndY,
                                               double focusX, double focusY)
        {
            double[] retArr = new double[2];

            // The tangent at each end is the perpendicular bisector of the focus and that line
            // point. The control point is where the two tangents meet. For line (0,0)-(10,0) and
            // focus (5,4), the result is (5,-1.125).
            double x1 = 0.5 * (focusX + lineStartX);
            double y1 = 0.5 * (focusY + lineStartY);
            double x2 = 0.5 * (focusX + lineEndX);
            double y2 = 0.5 * (focusY + lineEndY);

            double dx1 = focusY - lineStartY;
            double dy1 = lineStartX - focusX;
            double dx2 = focusY - lineEndY;
            double dy2 = lineEndX - focusX;

            double tmp1 = dx1 * dy2 - dy1 * dx2;
            double tmp2 = y1 * dx1 - x1 * dy1;
            double tmp3 = y2 * dx2 - x2 * dy2;

            double tmp4 = System.Math.Abs(dx1 * dy1 + dx2 * dy2);
            // When the tangents are nearly parallel, the midpoint of the line points is used
            // instead.
            if (System.Math.Abs(tmp1) <= Parabola2D.EPSILON && System.Math.Abs(tmp1) <= tmp4 * Parabola2D.EPSILON)
            {
                retArr[0] = 0.5 * (lineStartX + lineEndX);
                retArr[1] = 0.5 * (lineStartY + lineEndY);
            }
            else
            {
                retArr[0] = (dx2 * tmp2 - dx1 * tmp3) / tmp1;
                retArr[1] = (dy2 * tmp2 - dy1 * tmp3) / tmp1;
            }
            return retArr;
        }

        /// <summary>
        /// Wrapper for distance calculation
        /// </summary>
        /// <param name="d">d</param>
        /// <param name="d1">d1</param>
        /// <param name="d2">d2</param>
        /// <param name="d3">d3</param>
        /// <returns>The distance.</returns>
        private static double Distance(double d, double d1, double d2, double d3)
        {
            return System.Math.Sqrt(Parabola2D.GetDistanceSquare(d, d1, d2, d3));
        }

        /// <summary>
        /// Gets the distance square.
        /// </summary>
        /// <param name="x1">The x1.</param>
        /// <param name="y1">The y1.</param>
        /// <param name="x2">The x2.</param>
        /// <param name="y2">The y2</param>
        /// <returns></returns>
        private static double GetDistanceSquare(double x1, double y1, double x2, double y2)
        {
            double dx = System.Math.Abs(x2 - x1);
            double dy = System.Math.Abs(y2 - y1);
            return dx * dx + dy * dy;
        }

        /// <summary>Checks if the point fits in the line stripe.</summary>
        /// <param name="lineStartX">Line's start x coord.</param>
        /// <param name="lineStartY">Line's start y coord.</param>
        /// <param name="lineEndX">Line's end x coord.</param>
        /// <param name="lineEndY">Line's end y coord.</param>
        /// <param name="pointX">Point's x coord.</param>
        /// <param name="pointY">Point's y coord.</param>
        /// <returns></returns>
        private static bool IsInLineStripe(double lineStartX, double lineStartY, double lineEndX, double lineEndY,
                                double pointX, double pointY)
        {
            // The difference of squared distances stays within the squared line length exactly
            // when the projection falls between the ends. EPSILON is in squared units here. A
            // zero-length line accepts every point.
            double lineDist = Parabola2D.GetDistanceSquare(lineStartX, lineStartY, lineEndX, lineEndY);
            double dist1 = Parabola2D.GetDistanceSquare(lineStartX, lineStartY, pointX, pointY);
            double dist2 = Parabola2D.GetDistanceSquare(pointX, pointY, lineEndX, lineEndY);

            double distDiff = System.Math.Abs(dist2 - dist1);
            return ((distDiff - lineDist) < Parabola2D.EPSILON);
        }

        /// <summary>
        /// Is any part of the parabola located between it's limiting lines?
        /// </summary>
        /// <returns>true if any part of the Parabola2D segment fits in stripe.</returns>
        private bool IsInParabolaLineStripe(Point2D point)
        {
            return IsInLineStripe(this.LineStartX, this.LineStartY, this.LineEndX, this.LineEndY, point.X, point.Y);
        }

        /// <summary>
        /// Gets the segment intersection.
        /// </summary>
        /// <param name="line1StartX">The line1 startX.</param>
        /// <param name="line1StartY">The line1 startY.</param>
        /// <param name="line1EndX">The line1 end x.</param>
        /// <param name="line1EndY">The line1 end y.</param>
        /// <param name="line2StartX">The line2 X.</param>
        /// <param name="line2StartY">The line2 Y.</param>
        /// <param name="line2EndX">The line2 end x.</param>
        /// <param name="line2EndY">The line2 end y.</param>
        /// <returns>Intersection point.</returns>
        private static double[] GetSegmentIntersection(double line1StartX, double line1StartY, double line1EndX, double line1EndY,
                                    double line2StartX, double line2StartY, double line2EndX, double line2EndY)
        {
            double[] retArr = new double[2];

            double dx1 = line1EndX - line1StartX;
            double dy1 = line1EndY - line1StartY;
            double dx2 = line2EndX - line2StartX;
            double dy2 = line2EndY - line2StartY;
            double idx = line2StartX - line1StartX;
            double idy = line2StartY - line1StartY;

            double m = dx1 * dy2 - dy1 * dx2;
            // The parallel test is relative to the coordinate magnitudes, so the threshold grows
            // with the coordinates.
            double m1 = (System.Math.Abs(line1StartX) + System.Math.Abs(line1EndX)) * (System.Math.Abs(line2StartY) + System.Math.Abs(line2EndY))
                + (System.Math.Abs(line1StartY) + System.Math.Abs(line1EndY)) * (System.Math.Abs(line2StartX) + System.Math.Abs(line2EndX));
            if (System.Math.Abs(m) <= m1 * Parabola2D.EPSILON)
            {
                return null;
            }
            double t = (idx * dy2 - idy * dx2) / m;
            retArr[0] = line1StartX + t * dx1;
            retArr[1] = line1StartY + t * dy1;
            return retArr;
        }

        /// <summary>Calculates the deviation from line of given point.</summary>
        /// <param name="d">Faded point's x cord.</param>
        /// <param name="d1">Faded point's y cord.</param>
        /// <param name="lineStartX">Line's beginning.</param>
        /// <param name="lineStartY">Line's beginning.</param>
        /// <param name="lineEndX">Line's end.</param>
        /// <param name="lineEndY">Line's end.</param>
        /// <returns></returns>
        private static double GetPointToLineDistance(double d, double d1, double lineStartX, double lineStartY,
                                                double lineEndX, double lineEndY)
        {
            // line's vector
            double vx1 = lineStartX - lineEndX;
            double vy1 = lineStartY - lineEndY;

            double vx2 = d - lineStartX;
            double vy2 = d1 - lineStartY;

            double vx3 = d - lineEndX;
            double vy3 = d1 - lineEndY;

            // The area comes from Heron's formula, and the height is twice the area over the base
            // a. A base shorter than EPSILON returns the distance to the start point.
            double a = System.Math.Sqrt(vx1 * vx1 + vy1 * vy1);
            double b = System.Math.Sqrt(vx2 * vx2 + vy2 * vy2);
            double c = System.Math.Sqrt(vx3 * vx3 + vy3 * vy3);

            if (a < Parabola2D.EPSILON)
            {
                if (double.IsNaN(b))
                {
                    return 0;
                }
                return b;
            }

            double hs = 0.5 * (c + b + a);
            double t = System.Math.Sqrt(hs * (hs - c) * (hs - b) * (hs - a));

            double h = 2 * t / a;
            // Rounding can make the product under the root slightly negative. The resulting NaN is
            // reported as 0.
            if (double.IsNaN(h))
            {
                return 0;
            }
            return h;
        }

        #endregion

        /// <summary>
        /// Approximates the parabola with lines.
        /// </summary>
        /// <returns>Line approximation.</returns>
        public Point2D[] ApproximateWithLines()
        {
            // The angles are NaN when Start or End coincides with the focus. This needs Start and
            // End to be set.
            double startAngle = this.GetPointAngle(Start);
            double endAngle = this.GetPointAngle(End);

            if (double.IsNaN(startAngle) || double.IsNaN(endAngle))
            {
                throw new Exception("Can't locate angle");
            }
            var arr = new List<Point2D>();

            if (startAngle <= endAngle)
            {
                double angle = startAngle;
                while (angle <= endAngle)
                {
                    Point2D point = this.GetParabolaPoint(angle);
                    arr.Add(point);
                    if (angle == endAngle)
                    {
                        break;
                    }
                    // The step is one degree, and the last step is clamped to the end angle so the
                    // exact comparison above ends the loop. For example, -30° to 30° gives about
                    // 61 points.
                    angle += 1 * Math.PI / 180;
                    if (angle > endAngle || Math.Abs(angle - endAngle) < Parabola2D.EPSILON)
                    {
                        angle = endAngle;
                    }
                }
            }
            else
            {
                double angle = startAngle;
                while (angle >= endAngle)
                {
                    Point2D point = GetParabolaPoint(angle);
                    arr.Add(point);
                    if (angle == endAngle)
                    {
                        break;
                    }
                    angle -= 1 * Math.PI / 180;
                    if (angle < endAngle || Math.Abs(angle - endAngle) < Parabola2D.EPSILON)
                    {
                        angle = endAngle;
                    }
                }
            }
            // The first and last samples are replaced by exact copies of Start and End, so the
            // polyline ends exactly on them. When both angles are equal, the single point becomes
            // End.
            arr[0] = new Point2D(Start.X, Start.Y);
            arr[arr.Count - 1] = new Point2D(End.X, End.Y);
            return arr.ToArray();
        }

        private double GetPointAngle(Point2D point)
        {
            double distance = point.GetDistance(FocusX, FocusY);

            if (Math.Abs(distance) < Parabola2D.EPSILON)
            {
                return double.NaN;
            }
            // The cosine of the angle at the focus between the direction toward the vertex and the
            // direction toward the point.
            double cosAngle = ((FocusX - point.X)*RadiusX + (FocusY - point.Y)*RadiusY)/distance;

            // Rounding can push the cosine past ±1, which would make Acos return NaN.
            if (cosAngle > 1)
            {
                cosAngle = 1;
            }
            else if (cosAngle < -1)
            {
                cosAngle = -1;
            }

            // Acos only yields 0 to pi. The sign comes from which of +angle and -angle lands
            // nearer the point.
            double retAngle = System.Math.Acos(cosAngle);
            Point2D positivePoint = this.GetParabolaPoint(retAngle);
            Point2D negativePoint = this.GetParabolaPoint(-retAngle);
            // This compares references, which works because GetClosestPointFromArray returns the
            // array element.
            if (Parabola2D.GetClosestPointFromArray(this, point, new[]
            {
                positivePoint,
                negativePoint
            }) == positivePoint)
            {
                return retAngle;
            }
            return -retAngle;
        }

        public bool IsLineToLeft(Line2D line)
        {
            // This is the cross product of the start tangent with the vector to the line's start.
            // A zero result, meaning collinear, also returns true.
            double dx1 = this.ControlPoint.X - this.Start.X;
            double dy1 = this.ControlPoint.Y - this.Start.Y;
            double dx2 = line.Start.X - this.Start.X;
            double dy2 = line.Start.Y - this.Start.Y;

            return dx1*dy2 - dx2*dy1 <= 0;
        }
    }
}
