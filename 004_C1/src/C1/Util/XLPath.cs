/*
 * Provides two GraphicsRendering subclasses that hand a library graphics target to the base class:
 * one an SVG surface that can be exported as a GcSvgDocument, bytes or text, the other a
 * bitmap-backed surface that also disposes its bitmap. XLPath records geometry as private segment
 * objects, keeping finished figures in m_oPaths and the figure being built in m_oCurrentPath.
 * BeginFigure must come before AddLine, AddBezier, AddQuadraticBezier or the ArcSegment AddArc,
 * and EndFigure moves the current list into the finished ones. Rectangles, rounded rectangles,
 * ellipses, polygons and pies are added directly as complete closed figures. Draw and PushClip
 * flatten the segments into coordinate and type arrays for an IRendering.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Numerics;
using System.Text;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Svg;

namespace C1.Util
{
    /// <summary>
    /// IGraphicsRendering implementation that uses <see cref="GcGraphics"/>.
    /// </summary>
    public class SvgGraphicsRendering : GraphicsRendering, ISvgRendering, IFlowRendering
    {
        /// <summary>
        /// Passes the shared key from GraphicsRendering to the SVG graphics library once, before
        /// the first instance is built.
        /// </summary>
        static SvgGraphicsRendering()
        {
            GcSvgGraphics.SetLicenseKey(GraphicsRendering.LicenseKey);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SvgGraphicsRendering(float width, float height)
            : base(new GcSvgGraphics(width, height))
        {
        }

        /// <summary>
        /// Gets underlying <see cref="GcSvgGraphics"/> object.
        /// </summary>
        [CLSCompliant(false)]
        public GcSvgGraphics SvgGraphics
        {
            get
            {
                // The constructor hands a GcSvgGraphics to the base class, which this cast relies
                // on.
                return (GcSvgGraphics)Graphics;
            }
        }

        /// <summary>
        /// Retrieves <see cref="GcSvgDocument"/> for use with other of <see cref="GrapeCity.Documents.Svg"/> APIs.
        /// </summary>
        [CLSCompliant(false)]
        public GcSvgDocument ToDocument()
        {
            // ToBytes and ToText both start from this document.
            return SvgGraphics.ToSvgDocument();
        }

        /// <summary>
        /// Renders the graphics into an array of bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            // Saves into memory and returns the result as a byte array; the stream is disposed
            // afterwards.
            GcSvgDocument doc = ToDocument();
            using (var ms = new MemoryStream())
            {
                doc.Save(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Renders the graphics into SVG text.
        /// </summary>
        public string ToText()
        {
            StringBuilder sb = new StringBuilder();
            GcSvgDocument doc = ToDocument();
            // Saves as text into a StringBuilder rather than through bytes.
            doc.Save(sb);
            return sb.ToString();
        }
    }

    /// <summary>
    /// IGraphicsRendering implementation that uses <see cref="GcBitmapGraphics"/>.
    /// </summary>
    public class BitmapGraphicsRendering : GraphicsRendering
    {
        static BitmapGraphicsRendering()
        {
            // Same one-time license step, for the bitmap library.
            GrapeCity.Documents.Imaging.GcBitmap.SetLicenseKey(GraphicsRendering.LicenseKey);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public BitmapGraphicsRendering(int width, int height)
            : base(new GrapeCity.Documents.Imaging.GcBitmap(width, height, false).CreateGraphics())
        {
        }

        /// <summary>
        /// Disposes resources used.
        /// </summary>
        public override void Dispose()
        {
            // The bitmap is read before base.Dispose releases the graphics and is disposed
            // afterwards, so the bitmap created by the constructor is released along with its
            // graphics.
            if (BitmapGraphics != null)
            {
                var bmp = Bitmap;
                base.Dispose();
                bmp?.Dispose();
            }
        }

        /// <summary>
        /// Gets underlying <see cref="GrapeCity.Documents.Imaging.GcBitmap"/> object.
        /// </summary>
        [CLSCompliant(false)]
        public GrapeCity.Documents.Imaging.GcBitmap Bitmap
        {
            get
            {
                return BitmapGraphics.Bitmap;
            }
        }

        /// <summary>
        /// Gets underlying <see cref="GcBitmapGraphics"/> object.
        /// </summary>
        [CLSCompliant(false)]
        public GrapeCity.Documents.Imaging.GcBitmapGraphics BitmapGraphics
        {
            get
            {
                return (GrapeCity.Documents.Imaging.GcBitmapGraphics)Graphics;
            }
        }
    }
    
    /// <summary>
    /// Path implementation.
    /// </summary>
    public partial class XLPath : IPath, IDisposable
    {
        /// <summary>
        /// Finished figures, each an array copied from the segment list when it was completed.
        /// Rectangles, ellipses, polygons and pies are added here directly.
        /// </summary>
        private readonly List<PathSegment[]> m_oPaths;
        private FillMode m_enFillMode;

        /// <summary>
        /// The figure being built. Close sets it to null, which IsClosed reports, and Draw,
        /// PushClip, GetBounds and Transform then skip it.
        /// </summary>
        private List<PathSegment> m_oCurrentPath;
        /// <summary>
        /// Set by BeginFigure and cleared by EndFigure, CancelFigure and Close. AddLine, AddBezier,
        /// AddQuadraticBezier and the ArcSegment AddArc throw when it is false.
        /// </summary>
        private bool m_boFigureStarted;

        /// <summary>
        /// Constructor.
        /// </summary>
        public XLPath()
        {
            m_oCurrentPath = new List<PathSegment>();
            m_oPaths = new List<PathSegment[]>();
        }

        /// <summary>
        /// Disposes resources used.
        /// </summary>
        public void Dispose()
        {
            m_oCurrentPath?.Clear();
            m_oPaths.Clear();
        }

        /// <summary>
        /// Start point of the path.
        /// </summary>
        public PointF StartPoint
        {
            get
            {
                // The loop returns on its first pass, so this is the first segment of the first
                // finished figure, which is expected to be a MoveSegment. With no finished figure
                // the current one is used, and with neither the result is PointF.Empty.
                foreach (var path in m_oPaths)
                {
                    return (path[0] as MoveSegment).Point;
                }

                if (m_oCurrentPath != null && m_oCurrentPath.Count > 0)
                {
                    return (m_oCurrentPath[0] as MoveSegment).Point;
                }
                else
                {
                    return PointF.Empty;
                }
            }
        }

        /// <summary>
        /// End point of the path.
        /// </summary>
        public PointF EndPoint
        {
            get
            {
                // Only the current figure is consulted, and it needs at least two segments: its
                // move plus one more. Otherwise, or when the last segment is not a line or curve,
                // ArgumentOutOfRangeException is thrown.
                if (m_oCurrentPath != null && m_oCurrentPath.Count > 1)
                {
                    PathSegment c = m_oCurrentPath[m_oCurrentPath.Count - 1];
                    switch (c)
                    {
                        case LineSegment t:
                            return t.Point;
                        case CubicSegment t:
                            return t.EndPoint2;
                        case QuadraticSegment t:
                            return t.EndPoint3;
                        default: break;
                    }
                }
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// A value indicating whether the path is closed.
        /// </summary>
        public bool IsClosed
        {
            get { return m_oCurrentPath == null; }
        }

        /// <summary>
        /// A value indicating whether the current figure has started.
        /// </summary>
        public bool FigureStarted
        {
            get { return m_boFigureStarted; }
        }

        /// <summary>
        /// A value indicating whether the current path has segments.
        /// </summary>
        public bool FigureHasSegments
        {
            // The figure's MoveSegment counts, so this is true right after BeginFigure.
            get { return m_oCurrentPath.Count > 0; }
        }

        /// <summary>
        /// Sets preferred fill mode.
        /// </summary>
        [CLSCompliant(false)]
        public void SetFillMode(FillMode fillMode)
        {
            // Stored and exposed through FillMode only; drawing here does not read it.
            m_enFillMode = fillMode;
        }

        /// <summary>
        /// Begins a new figure or subpath at the specific point, without closing the previous one.
        /// </summary>
        /// <param name="point">The starting point of the new figure.</param>        
        public void BeginFigure(PointF point)
        {
            // Appends a move without clearing the list, so segments already in the current figure
            // stay in front of it.
            m_oCurrentPath.Add(new MoveSegment{Point = point});
            m_boFigureStarted = true;
        }

        /// <summary>
        /// Ends the figure, optionally closing it.
        /// </summary>
        public void EndFigure(bool closed)
        {
            // Every figure ends with a CloseSegment, an open one with Closed false. The list is
            // copied to an array before clearing, so the stored figure is unaffected by later
            // edits.
            m_oCurrentPath.Add(new CloseSegment{Closed = closed});
            m_oPaths.Add(m_oCurrentPath.ToArray());
            m_oCurrentPath.Clear();
            m_boFigureStarted = false;
        }

        /// <summary>
        /// Ends the figure, optionally closing it.
        /// </summary>
        [CLSCompliant(false)]
        public void EndFigure(FigureEnd figureEnd)
        {
            EndFigure(figureEnd == FigureEnd.Closed);
        }

        /// <summary>
        /// Cancels the current figure and starts a new one.
        /// </summary>
        public void CancelFigure()
        {
            // Discards only the uncommitted segments; finished figures stay.
            m_oCurrentPath.Clear();
            m_boFigureStarted = false;
        }

        /// <summary>
        /// Close the path so that no more segments could be added.
        /// </summary>
        public void Close()
        {
            m_oCurrentPath = null;
            m_boFigureStarted = false;
        }

        /// <summary>
        /// Calculates the approximate bounds of the path.
        /// </summary>
        public RectangleF GetBounds()
        {
            // The bounds are seeded with StartPoint and widened by every point of every figure,
            // control points included. A path with no segments gives an empty rectangle at the
            // origin.
            PointF startPoint = StartPoint;
            float left = startPoint.X, 
                top = startPoint.Y, 
                right = startPoint.X,
                bottom = startPoint.Y;
            foreach (var path in m_oPaths)
            {
                CalculateBounds(path, ref left, ref top, ref right, ref bottom);
            }
            if (m_oCurrentPath != null)
            {
                CalculateBounds(m_oCurrentPath, ref left, ref top, ref right, ref bottom);
            }
            return new RectangleF(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// CloseSegments carry no point and are skipped.
        /// </summary>
        private static void CalculateBounds(IEnumerable<PathSegment> paths, ref float left, ref float top, ref float right, ref float bottom)
        {
            foreach (var p in paths)
            {
                switch (p)
                {
                    case MoveSegment t:
                        AddPoint(ref left, ref top, ref right, ref bottom, t.Point);
                        break;
                    case LineSegment t:
                        AddPoint(ref left, ref top, ref right, ref bottom, t.Point);
                        break;
                    case CubicSegment t:
                        AddPoint(ref left, ref top, ref right, ref bottom, t.ControlPoint1, t.ControlPoint2, t.EndPoint2);
                        break;
                    case QuadraticSegment t:
                        AddPoint(ref left, ref top, ref right, ref bottom, t.ControlPoint, t.EndPoint3);
                        break;
                    default:
                        break;
                }
            }
        }

        private static void AddPoint(ref float left, ref float top, ref float right, ref float bottom, params PointF[] pts)
        {
            foreach (var pt in pts)
            {
                left = Math.Min(left, pt.X);
                top = Math.Min(top, pt.Y);
                right = Math.Max(right, pt.X);
                bottom = Math.Max(bottom, pt.Y);
            }
        }

        /// <summary>
        /// Gets the bounds of the path after applying the specified world transform.
        /// </summary>
        /// <param name="worldTransform"></param>
        public RectangleF GetBounds(Matrix3x2 worldTransform)
        {
            // The matrix is applied to the stored segments in place, so the path stays transformed
            // after this call returns.
            this.Transform(worldTransform);
            return GetBounds();
        }

        // arcSegment
        /// <summary>
        /// Adds an arc to the current figure.
        /// </summary>
        [CLSCompliant(false)]
        public void AddArc(ArcSegment arcSegment)
        {
            // https://www.w3.org/TR/SVG/implnote.html#ArcConversionEndpointToCenter

            if (!m_boFigureStarted)
                throw new ArgumentOutOfRangeException();

            // The radii come from Size, and the rotation is converted to radians.
            float rX = arcSegment.Size.Width;
            float rY = arcSegment.Size.Height;

            double phi = 1 * Math.PI / 180 * arcSegment.RotationAngle;

            // The arc starts at EndPoint, so the current figure needs a segment after its move, or
            // this throws.
            PointF prevPoint = EndPoint;

            // Half the differences between the previous point and the arc's end point, each
            // divided by its radius, feed the start angle. The center is then placed so the
            // previous point lies on the ellipse at that angle.
            float x_ = (prevPoint.X - arcSegment.Point.X) / 2 / rX;
            float y_ = (arcSegment.Point.Y - prevPoint.Y) / 2 / rY;
            double theta1 = Math.Atan(x_ / y_) - phi / 2;                
            float cx = (float)(prevPoint.X - rX * Math.Cos(theta1));
            float cy = (float)(prevPoint.Y - rY * Math.Sin(theta1));

            RectangleF rect = new RectangleF(cx - rX, cy - rY, 2 * rX, 1 * rY);
            float startAngle = (float)(180 / Math.PI * theta1);

            var clockwise = arcSegment.SweepDirection == SweepDirection.Clockwise;

            // The arc is traced into the current figure by TraceArc.
            TraceArc(rect, startAngle, arcSegment.RotationAngle, false, clockwise);
        }

        /// <summary>
        /// Adds the line to the current figure.
        /// </summary>
        public void AddLine(PointF pointTo)
        {
            if (!m_boFigureStarted)
                throw new ArgumentOutOfRangeException();

            m_oCurrentPath.Add(new LineSegment{Point = pointTo});
        }

        /// <summary>
        /// Adds Bezier arc to the current figure.
        /// </summary>
        public void AddBezier(PointF p1, PointF p2, PointF endPoint)
        {
            // Besides requiring a started figure, this rejects a first control point equal to the
            // end point.
            if (!m_boFigureStarted || p1 == endPoint)
                throw new ArgumentOutOfRangeException();

            m_oCurrentPath.Add(new CubicSegment
            {
                ControlPoint1 = p1,
                ControlPoint2 = p2,
                EndPoint2 = endPoint
            });
        }

        /// <summary>
        /// Adds quadratic Bezier arc to the current figure.
        /// </summary>
        public void AddQuadraticBezier(PointF p1, PointF endPoint)
        {
            if (!m_boFigureStarted || p1 == endPoint)
                throw new ArgumentOutOfRangeException();

            m_oCurrentPath.Add(new QuadraticSegment
            {
                ControlPoint = p1,
                EndPoint3 = endPoint,
            });
        }

        /// <summary>
        /// Draws the path with the pen specified.
        /// </summary>
        [CLSCompliant(false)]
        public void Draw(GcGraphics graphics, Pen pen)
        {
            using (var path = graphics.CreatePath())
            {
                graphics.DrawPath(path, pen);
            }
        }

        /// <summary>
        /// Fills the path with the brush specified.
        /// </summary>
        [CLSCompliant(false)]
        public void Fill(GcGraphics graphics, Color color)
        {
            using (var path = graphics.CreatePath())
            {
                graphics.FillPath(path, color);
            }
        }

        /// <summary>
        /// Draws the path with the specified rendering object.
        /// </summary>
        public void Draw(IRendering rendering)
        {
            // Each finished figure is drawn with its own DrawPath call, then the current figure if
            // it is still open. Figures that convert to no points are skipped. The close argument
            // is true when the last type byte is above 80.
            foreach (var path in m_oPaths)
            {
                if (m_mthConvert(path, out var points, out var types, out var data))
                {
                    rendering.DrawPath(points, types, data, data[data.Length - 1] > 80);
                }
            }

            if (m_oCurrentPath != null && m_mthConvert(m_oCurrentPath.ToArray(), out var points1, out var types1, out var data1))
            {
                rendering.DrawPath(points1, types1, data1, data1[data1.Length - 1] > 80);
            }
        }

        /// <summary>
        /// Pushes the path as a clipping region with the specified rendering object.
        /// </summary>
        public void PushClip(IRendering rendering)
        {
            // All figures are merged into one set of arrays, so the clip is a single path pushed
            // in one call; pair it with PopClip.
            var points = new List<double>();
            var types = new List<double>();
            var data = new List<byte>();

            foreach (var path in m_oPaths)
            {
                m_mthConvert(path, points, types, data);
            }

            if (m_oCurrentPath != null)
            {
                m_mthConvert(m_oCurrentPath.ToArray(), points, types, data);
            }

            rendering.PushClipPath(points.ToArray(), types.ToArray(), data.ToArray());
        }

        /// <summary>
        /// Pops the path from the clipping region with the specified rendering object.
        /// </summary>
        public void PopClip(IRendering rendering)
        {
            rendering.PopClip();
        }

        /// <summary>
        /// Flattens segments into three parallel lists. The list named points receives x
        /// coordinates, the one named types receives y coordinates, and data gets one PointType
        /// code per point, so a cubic adds three entries and a quadratic two.
        /// </summary>
        private static void m_mthConvert(PathSegment[] paths, List<double> points, List<double> types, List<byte> data)
        {
            for (int i = 0; i < paths.Length; i++)
            {
                var path = paths[i];
                switch (path)
                {
                    case MoveSegment t:
                        points.Add(t.Point.X);
                        types.Add(t.Point.Y);
                        data.Add((byte)PointType.Start);
                        break;
                    case LineSegment t:
                        points.Add(t.Point.X);
                        types.Add(t.Point.Y);
                        data.Add((byte)PointType.Line);
                        break;
                    case CubicSegment t:
                        points.Add(t.ControlPoint1.X);
                        types.Add(t.ControlPoint1.Y);
                        points.Add(t.ControlPoint2.X);
                        types.Add(t.ControlPoint2.Y);
                        points.Add(t.EndPoint2.X);
                        types.Add(t.EndPoint2.Y);
                        data.Add((byte)PointType.Bezier);
                        data.Add((byte)PointType.Bezier);
                        data.Add((byte)PointType.Bezier);
                        break;
                    case QuadraticSegment t:
                        points.Add(t.ControlPoint.X);
                        types.Add(t.ControlPoint.Y);
                        points.Add(t.EndPoint3.X);
                        types.Add(t.EndPoint3.Y);
                        data.Add((byte)PointType.QuadBezier);
                        data.Add((byte)PointType.QuadBezier);
                        break;
                    case CloseSegment t:
                        // A closed CloseSegment ORs CloseSubpath into the last code once more than
                        // two codes exist. data.Count counts every point collected so far, which
                        // in PushClip includes earlier figures.
                        if (data.Count > 2 && t.Closed)
                        {
                            data[data.Count - 1] |= (byte)PointType.CloseSubpath;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Wraps the list version and returns false for a figure that yields no points, such as one
        /// holding only a CloseSegment.
        /// </summary>
        private static bool m_mthConvert(PathSegment[] paths, out double[] points, out double[] types, out byte[] data)
        {
            var pointsList = new List<double>();
            var typesList = new List<double>();
            var dataList = new List<byte>();

            m_mthConvert(paths, pointsList, typesList, dataList);

            data = dataList.ToArray();
            points = pointsList.ToArray();
            types = typesList.ToArray();

            return points.Length != 0 && points.Length == types.Length && data.Length == types.Length;
        }

        /// <summary>
        /// Moves every point of every figure, control points included, in place.
        /// </summary>
        internal void Transform(Matrix3x2 m)
        {
            foreach (var path in m_oPaths)
            {
                m_mthTransForm(m, path);
            }

            if (m_oCurrentPath != null)
            {
                m_mthTransForm(m, m_oCurrentPath);
            }
        }

        private void m_mthTransForm(Matrix3x2 m, IEnumerable<PathSegment> path)
        {
            foreach (var p in path)
            {
                switch (p)
                {
                    case MoveSegment t:
                        t.Point = m.Transform(t.Point);
                        break;
                    case LineSegment t:
                        t.Point = m.Transform(t.Point);
                        break;
                    case CubicSegment t:
                        t.ControlPoint1 = m.Transform(t.ControlPoint1);
                        t.ControlPoint2 = m.Transform(t.ControlPoint2);
                        t.EndPoint2 = m.Transform(t.EndPoint2);
                        break;
                    case QuadraticSegment t:
                        t.ControlPoint = m.Transform(t.ControlPoint);
                        t.EndPoint3 = m.Transform(t.EndPoint3);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// A preferred fill mode of the path.
        /// </summary>
        [CLSCompliant(false)]
        public FillMode FillMode
        {
            get { return m_enFillMode; }
        }

        #region Rect
        /// <summary>
        /// Adds the specified rectangle to the current figure.
        /// </summary>
        public void AddRect(RectangleF rc)
        {
            // A complete closed figure added straight to the finished list, in the order top-left,
            // top-right, bottom-right, bottom-left. It neither touches nor needs the current
            // figure.
            var paths = new List<PathSegment>
            {
                 // start left top 
                new MoveSegment{Point = rc.Location},
                 // top right
                 new LineSegment{Point = new PointF(rc.Right, rc.Y)},
                 // right bottom
                 new LineSegment{Point = new PointF(rc.Right, rc.Bottom)},
                 // bottom left
                 new LineSegment{Point = new PointF(rc.X, rc.Bottom)},
                 // likely happen left top
                 new CloseSegment{Closed = true}
            };
            m_oPaths.Add(paths.ToArray());
        }

        /// <summary>
        /// Adds the specified rectangle with round corners to the current figure.
        /// </summary>
        public void AddRoundRect(RectangleF rc, SizeF sz)
        {
            // One corner size for all corners: its width for the left and right insets and its
            // height for the top and bottom ones.
            AddRoundRect(rc, sz.Width, sz.Height, sz.Width, sz.Height);
        }

        /// <summary>
        /// Adds the specified rectangle with round corners to the current figure.
        /// </summary>
        public void AddRoundRect(RectangleF rc, float left, float top, float right, float bottom)
        {
            // left and right are horizontal insets at the left and right corners, and top and
            // bottom are vertical insets at the top and bottom corners. All zero falls back to a
            // plain rectangle.
            if(left == 0f && top == 0f && right == 0f && bottom == 0f)
            {
                AddRect(rc);
                return;
            }

            // Each corner is a cubic whose first control point repeats the previous point and
            // whose second is the rectangle corner, the same shape DrawRoundRect builds.
            var paths = new List<PathSegment>
            {
                 // start left top 
                new MoveSegment{Point = new PointF(rc.X, rc.Y + top)},
                new CubicSegment
                {
                    ControlPoint1 = new PointF(rc.X, rc.Y + top),
                    ControlPoint2 = new PointF(rc.X, rc.Y),
                    EndPoint2 = new PointF(rc.X + left, rc.Y)
                },
                // top right
                new LineSegment{Point = new PointF(rc.Right - right, rc.Y)},
                new CubicSegment
                {
                    ControlPoint1 = new PointF(rc.Right - right, rc.Y),
                    ControlPoint2 = new PointF(rc.Right, rc.Y),
                    EndPoint2 = new PointF(rc.Right, rc.Y + top)
                },
                 // right bottom
                 new LineSegment{Point = new PointF(rc.Right, rc.Bottom - bottom)},
                new CubicSegment
                {
                    ControlPoint1 = new PointF(rc.Right, rc.Bottom - bottom),
                    ControlPoint2 = new PointF(rc.Right, rc.Bottom),
                    EndPoint2 = new PointF(rc.Right - right, rc.Bottom)
                },
                 // bottom left
                 new LineSegment{Point = new PointF(rc.X + left, rc.Bottom)},
                new CubicSegment
                {
                    ControlPoint1 = new PointF(rc.X + left, rc.Bottom),
                    ControlPoint2 = new PointF(rc.X, rc.Bottom),
                    EndPoint2 = new PointF(rc.X, rc.Bottom - bottom)
                },
                 // likely happen left top
                 new CloseSegment{Closed = true}
            };
            m_oPaths.Add(paths.ToArray());
        }
        #endregion

        #region AddEllipse
        /// <summary>
        /// Adds an ellipse to the current figure.
        /// </summary>
        public void AddEllipse(RectangleF rc)
        {
            // Center (x,y) and semi-axes a and b. The four cubics go from the rightmost point
            // through the bottom (y grows downward), the left and the top back to the start, with
            // k scaling how far each control point sits from its quadrant end.
            float x = (rc.Left + rc.Right) / 2;
            float y = (rc.Top + rc.Bottom) / 2;
            float a = (rc.Right - rc.Left) / 2;
            float b = (rc.Bottom - rc.Top) / 2;
            const float k = 0.5523f;

            var paths = new List<PathSegment>
            {
                // Keep start and end point !!!
                new MoveSegment{Point = new PointF(x + a, y)},
                new CubicSegment
                {
                    ControlPoint1 = new PointF(x + a, y + b * k),
                    ControlPoint2 = new PointF(x + a * k, y + b),
                    EndPoint2 = new PointF(x, y + b)
                },
                new CubicSegment
                {
                    ControlPoint1 = new PointF(x - a * k, y + b),
                    ControlPoint2 = new PointF(x - a, y + b * k),
                    EndPoint2 = new PointF(x - a, y)
                },
                new CubicSegment
                {
                    ControlPoint1 = new PointF(x  - a, y - b * k),
                    ControlPoint2 = new PointF(x - a * k, y - b),
                    EndPoint2 = new PointF(x, y - b)
                },
                new CubicSegment
                {
                    ControlPoint1 = new PointF(x + a * k, y - b),
                    ControlPoint2 = new PointF(x + a, y - b * k),
                    EndPoint2 = new PointF(x + a, y)
                },
                new CloseSegment{Closed = true}
            };
            m_oPaths.Add(paths.ToArray());
        }
        #endregion

        #region AddArc

        /// <summary>
        /// Adds a polygon to the current figure.
        /// </summary>
        public void AddPolygon(PointF[] points)
        {
            // points[0] becomes the move, so an empty array throws. Each later point adds a line,
            // and the figure is closed.
            var paths = new List<PathSegment>
            {
                new MoveSegment{Point = points[0]}
            };

            for (int i = 1; i < points.Length; i++)
            {
                paths.Add(new LineSegment { Point = points[i] });
            }

            paths.Add(new CloseSegment { Closed = true });
            m_oPaths.Add(paths.ToArray());
        }

        /// <summary>
        /// Adds a pie to the current figure.
        /// </summary>
        public void AddPie(RectangleF rc, float startAngle, float sweepAngle)
        {
            // Pies are always traced clockwise and stored as their own closed figure.
            TraceArc(rc, startAngle, sweepAngle, true, true);
        }

        #region AddArc
        /// <summary>
        /// Adds an arc to the current figure.
        /// </summary>
        public void AddArc(RectangleF rc, float startAngle, float sweepAngle, bool clockwise = true)
        {
            TraceArc(rc, startAngle, sweepAngle, false, clockwise);
        }
        #endregion

        /// <summary>
        /// Approximates an arc with straight lines every 6 degrees. A pie builds its own list
        /// starting at the center and is committed as a closed figure. An arc extends the current
        /// figure, joining with a line if a figure was started and starting with a move otherwise.
        /// </summary>
        private void TraceArc(RectangleF rc, float startAngle, float sweepAngle, bool pie = false, bool clockwise = true)
        {
            var paths = pie ? new List<PathSegment>() : m_oCurrentPath;
            var started = m_boFigureStarted;

            float rx = (rc.Left + rc.Right) / 2;
            float ry = (rc.Top + rc.Bottom) / 2;
            float a = rc.Width / 2;
            float b = rc.Height / 2;
            float endAngle = startAngle + sweepAngle;
            // The step direction follows the sign of the sweep.
            float i = endAngle < startAngle ? -6f : 6f;

            PointF pt;
            if (pie)
            {
                paths.Add(new MoveSegment {Point = new PointF(rx, ry)});
            }
            else
            {
                pt = CalculatePoint(a, b, startAngle, clockwise);
                if (started)
                {
                    paths.Add(new LineSegment {Point = new PointF(rx + pt.X, ry + pt.Y)});
                }
                else
                {
                    paths.Add(new MoveSegment {Point = new PointF(rx + pt.X, ry + pt.Y)});
                }
            }

            bool done = false;

            // An arc skips the first iteration, since its start point is already added. The step
            // that passes the end angle is clamped to it and ends the loop, so start 0 with sweep
            // 20 adds points at 6, 12, 18 and 20 degrees.
            for (var angle = startAngle; done == false; angle += i)
            {
                if (!pie && angle == startAngle) continue;
                if (i > 0 && angle > endAngle ||
                    i < 0 && angle < endAngle)
                {
                    angle = endAngle;
                    done = true;
                }
                pt = CalculatePoint(a, b, angle, clockwise);
                paths.Add(new LineSegment { Point = new PointF(rx + pt.X, ry + pt.Y) });
            }

            // A pie, or an arc that opened its own figure, gets a CloseSegment; Closed is true
            // only for pies.
            if (pie || !started)
            {
                paths.Add(new CloseSegment { Closed = pie });
            }

            if (pie)
            {
                m_oPaths.Add(paths.ToArray());
            }
        }

        /// <summary>
        /// Returns a point on the ellipse with semi-axes a and b, relative to the center. The angle
        /// is first brought into 0..360, so -30 becomes 330, and 0 returns (a, 0). For clockwise
        /// the point lies where the ray in direction (cos, −sin) of the angle meets the ellipse,
        /// e.g. 90 degrees gives (0, −b).
        /// </summary>
        private PointF CalculatePoint(float a, float b, float angle, bool clockwise)
        {
            while (angle < 0)
            {
                angle += 360;
            }
            while (angle > 360)
            {
                angle -= 360;
            }
            int d = clockwise ? -1 : 1;
            if (angle == 0)
            {
                return new PointF(a, 0);
            }
            int q = angle > 180 ? -1 : 1;
            // q is +1 up to 180 degrees and −1 beyond, and dividing (rx, q) by len always lands on
            // (x/a)² + (y/b)² = 1.
            float rx = (float)(-q / Math.Tan(d * angle / 180 * Math.PI));
            float ra = rx / a;
            float rb = q / b;
            float len = (float)Math.Sqrt(ra * ra + rb * rb);
            return new PointF(rx / len, d * (q / len));
        }
        #endregion

        private class MoveSegment : PathSegment
        {
            // BeginFigure, BeginPolygon(=MoveTo)
            private PointF m_point;
            public PointF Point { get => this.m_point; set => this.m_point = value; }
        }

        private class CloseSegment : PathSegment
        {
            // EndFigure, EndPolygon(=ClosePath)
            private bool m_closed;
            public bool Closed { get => this.m_closed; set => this.m_closed = value; }
        }

        /// <summary>
        /// Straight line from the previous segment's end to Point.
        /// </summary>
        private class LineSegment : PathSegment
        {
            private PointF m_point;
            public PointF Point { get => this.m_point; set => this.m_point = value; }
        }

        /// <summary>
        /// Cubic curve from the previous end through ControlPoint1 and ControlPoint2 to EndPoint2.
        /// </summary>
        private class CubicSegment : PathSegment
        {
            private PointF m_controlPoint1;
            public PointF ControlPoint1 { get => this.m_controlPoint1; set => this.m_controlPoint1 = value; }

            private PointF m_controlPoint2;
            public PointF ControlPoint2 { get => this.m_controlPoint2; set => this.m_controlPoint2 = value; }

            private PointF m_endPoint;
            public PointF EndPoint2 { get => this.m_endPoint; set => this.m_endPoint = value; }
        }

        /// <summary>
        /// Quadratic curve through ControlPoint to EndPoint3.
        /// </summary>
        private class QuadraticSegment : PathSegment
        {
            private PointF m_controlPoint;
            public PointF ControlPoint { get => this.m_controlPoint; set => this.m_controlPoint = value; }

            private PointF m_endPoint;
            public PointF EndPoint3 { get => this.m_endPoint; set => this.m_endPoint = value; }
        }
    }
}
