/*
 * Adapts the C1Graphics drawing surface to a System.Drawing Graphics, which is set to pixel units
 * so that document units equal device pixels at the Graphics' DPI. Solid fills, strokes, images
 * and clip changes go straight to GDI+. Linear and radial brushes are rebuilt as GDI+ gradient
 * brushes, with their stops remapped onto the GDI+ gradient line or ellipse. Geometry is written
 * through GdiPathSink into the GraphicsPath held by GdiPath, with elliptical arcs and quadratic
 * curves turned into cubic Béziers. Text is laid out by GdiTextLayout, which measures in 96-DPI
 * units and converts back afterwards, and is then drawn by DrawGlyphRun with DrawString. Each clip
 * region saves the clip that exists when it is set and restores it when it is removed.
 */
namespace C1.Win.Document.Util
{
    using C1.Document;
    using C1.Document.Util;

	using SD = System.Drawing;
    using SDI = System.Drawing.Imaging;
    using SDT = System.Drawing.Text;
    using SDD = System.Drawing.Drawing2D;

    using C1.Interop;
	using GrapeCity.Documents.Imaging;
	using System.ComponentModel;

	/// <summary>
	/// Implements the drawing surface on a caller-supplied Graphics and is also the owner its text
	/// layouts query for a DirectWrite factory, a default font and fallback fonts.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
    public class C1GdiGraphics : C1Graphics, IC1DXTextLayoutOwner
	{
        /// <summary>
        /// True only when the constructor created m_factory itself; Dispose uses it so that a
        /// factory passed in by the caller is never disposed here.
        /// </summary>
        bool m_disposeSourceFactory;
		SD.Graphics m_gr;
		C1.Util.DX.DirectWrite.Factory m_factory;
		/// <summary>
		/// Double-precision copy of the last value given to Transform; the Graphics only receives
		/// float components, so the getter returns this field rather than reading the Graphics
		/// back.
		/// </summary>
		Matrix m_transform;

		/// <summary>
		/// Sets the unit and text-hinting state on the passed Graphics itself, so the caller's
		/// object keeps these settings after this instance is gone.
		/// </summary>
		public C1GdiGraphics(SD.Graphics graphics, C1.Util.DX.DirectWrite.Factory dwFactory)
        {
            m_gr = graphics;
			// Pixel units make DpiX and DpiY (read from this Graphics) the factor between document
			// units and the 96-DPI units used by the text code.
			m_gr.PageUnit = SD.GraphicsUnit.Pixel;
			m_gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// With no factory given, a shared factory is created and owned by this instance;
			// otherwise the caller's factory is borrowed.
			if (dwFactory == null)
            {
				m_factory = C1.Util.DX.DirectWrite.Factory.Create(C1.Util.DX.DirectWrite.FactoryType.Shared);
				m_disposeSourceFactory = true;
            }
            else
            {
				m_factory = dwFactory;
				m_disposeSourceFactory = false;
			}

			m_transform = Matrix.Identity;
			// The layout is made last, so the factory it can reach through
			// IC1DXTextLayoutOwner.Factory is already set.
			m_TextLayout = CreateTextLayout();
        }

        public C1GdiGraphics(SD.Graphics graphics)
            : this(graphics, null)
        {
        }

        private static SD.RectangleF ToRectangleF(Rect rect)
        {
            return new SD.RectangleF((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
        }
            
        private static SD.PointF ToPointF(Point point)
        {
            return new SD.PointF((float)point.X, (float)point.Y);
        }

        /// <summary>
        /// Scales surface units down to 96-DPI units; at 192 DPI a value of 100 becomes 50. The
        /// Vert variant uses DpiY for vertical values.
        /// </summary>
        private double DocUnitsToTwips(double value)
        {
            return value / DpiX * 96;
        }

        private double DocUnitsToTwipsVert(double value)
        {
            return value / DpiY * 96;
        }
		
		/// <summary>
		/// Inverse of DocUnitsToTwips; at 192 DPI, 50 becomes 100 again.
		/// </summary>
		private double TwipsToDocUnits(double value)
		{
			return value / 96 * DpiX;
		}

		private double TwipsToDocUnitsVert(double value)
		{
			return value / 96 * DpiY;
		}

        /// <summary>
        /// Maps each named dash style to its GDI+ counterpart; any other value becomes Custom.
        /// </summary>
        private static SD.Drawing2D.DashStyle ToDashStyle(DashStyle dashStyle)
        {
            switch (dashStyle)
            {
                case DashStyle.Solid:
                    return SD.Drawing2D.DashStyle.Solid;
                case DashStyle.Dash:
                    return SD.Drawing2D.DashStyle.Dash;
                case DashStyle.Dot:
                    return SD.Drawing2D.DashStyle.Dot;
                case DashStyle.DashDot:
                    return SD.Drawing2D.DashStyle.DashDot;
                case DashStyle.DashDotDot:
                    return SD.Drawing2D.DashStyle.DashDotDot;
                default:
                    return SD.Drawing2D.DashStyle.Custom;
            }
        }

        /// <summary>
        /// Builds the transform that carries the bounds' top edge onto the GDI+ gradient line for a
        /// gradient at the given angle. The edge is rotated, moved so that it starts at the corner
        /// facing the gradient, then scaled so its length equals the extent of the bounds along the
        /// gradient direction. At 90 degrees the top edge becomes the left edge from (X,Y) to
        /// (X,Y+H).
        /// </summary>
        private static SDD.Matrix GetMatrix(Rect rect, int angle)
        {
            // Brings the angle into 0..359; for example -90 becomes 270. A multiple of -360 gives
            // 360, which the last range below still accepts.
            if (angle < 0)
                angle = (angle % 360) + 360;
            else
                angle = angle % 360;

            SDD.Matrix matrix = new SDD.Matrix();

            double cos = System.Math.Cos(angle * System.Math.PI / 180);
            double sin = System.Math.Sin(angle * System.Math.PI / 180);

            // Where the rotation alone would carry the bounds' top-left corner; the translation
            // below uses this to move that point onto startPoint.
            double x = rect.X * cos - rect.Y * sin;
            double y = rect.X * sin + rect.Y * cos;

            matrix.Rotate(angle, SDD.MatrixOrder.Append);

            double beta = 0;
            Point startPoint = C1.Document.Utils.ZeroPoint;

            // diag is the length of the diagonal, sqrt(W*W + H*H), found from the height and the
            // diagonal's angle.
            double diagAngle = System.Math.Atan2(rect.Height, rect.Width);
            double diag = rect.Height / System.Math.Sin(diagAngle);
            double alpha = angle * System.Math.PI / 180;

            // Each quadrant picks the corner where the gradient starts and the angle beta between
            // the diagonal from that corner and the gradient direction.
            if (angle >= 0 && angle <= 90)
            {
                beta = diagAngle - alpha;
                startPoint = rect.Location;
            }
            else if (angle > 90 && angle <= 180)
            {
                beta = System.Math.PI - diagAngle - alpha;
                startPoint = new Point(rect.Right, rect.Y);
            }
            else if (angle > 180 && angle <= 270)
            {
                beta = alpha - System.Math.PI - diagAngle;
                startPoint = new Point(rect.Right, rect.Bottom);
            }
            else if (angle > 270 && angle <= 360)
            {
                beta = 2 * System.Math.PI - diagAngle - alpha;
                startPoint = new Point(rect.X, rect.Bottom);
            }

            // Moves the rotated top-left corner onto the chosen start corner.
            float tx = (float)(startPoint.X - x);
            float ty = (float)(startPoint.Y - y);

            matrix.Translate(tx, ty, SDD.MatrixOrder.Append);

            // diag*cos(beta) is the diagonal's projection on the gradient direction; divided by W
            // it scales the rotated edge to that length. At angle 0, beta equals the diagonal's
            // angle, the projection is W and the scale is 1.
            float scaling = (float)(diag * System.Math.Cos(beta) / rect.Width);
            matrix.Scale(scaling, scaling, SDD.MatrixOrder.Append);
            // Scaling happens about the origin, so this translation shifts startPoint back to
            // where it was, which makes the scale act about the start corner.
            matrix.Translate((1 - scaling) * (float)startPoint.X, (1 - scaling) * (float)startPoint.Y,
            SDD.MatrixOrder.Append);

            return matrix;
        }

        /// <summary>
        /// Returns the direction from start to end in degrees 0..360, measured from the +X axis
        /// with Y pointing down. (0,10) gives 90 and (0,-10) gives 270.
        /// </summary>
        private static double CalcAngle(SD.PointF start, SD.PointF end)
        {
            SD.PointF vect1 = new SD.PointF(end.X - start.X, end.Y - start.Y);
            SD.PointF v = new SD.PointF(1, 0);

            double angle = System.Math.Acos((v.X * vect1.X + v.Y * vect1.Y) /
                    (System.Math.Pow(v.X * v.X + v.Y * v.Y, 0.5) *
                    System.Math.Pow(vect1.X * vect1.X + vect1.Y * vect1.Y, 0.5)));

            angle = angle * 180 / System.Math.PI;

            // Acos only yields 0..180, so a vector pointing up (negative Y) is mirrored into
            // 180..360.
            if (vect1.Y < v.Y)
                angle = 360 - angle;

            return angle;
        }

        /// <summary>
        /// Converts a linear brush whose start and end points are fractions of the bounds into a
        /// GDI+ brush along the line from GetMatrix. Stop positions are rescaled to where start and
        /// end fall on that line, and the ends are padded with the start and end colors.
        /// </summary>
        private static SDD.LinearGradientBrush ToBrush(C1LinearBrush brush, Rect bounds)
        {
            var start = new SD.PointF(
                (float)(bounds.X + brush.StartPoint.X * bounds.Width),
                (float)(bounds.Y + brush.StartPoint.Y * bounds.Height));

            var end = new SD.PointF(
                (float)(bounds.X + brush.EndPoint.X * bounds.Width),
                (float)(bounds.Y + brush.EndPoint.Y * bounds.Height));

            // The angle is cut to whole degrees before GetMatrix uses it, while the axis choice
            // below uses the exact angle.
            var angle = CalcAngle(start, end);
            var matrix = GetMatrix(bounds, (int)angle);

            // The bounds' top edge, moved by the matrix, becomes the GDI+ gradient line.
            SD.PointF[] outPts = {
                new SD.PointF((float)bounds.X, (float)bounds.Y),
                new SD.PointF((float)bounds.Right, (float)bounds.Y)
            };

            matrix.TransformPoints(outPts);

            float y1, y2, startPos, endPos;

            // For directions nearer vertical the Y coordinates are compared, otherwise X, so that
            // the divisor yLen does not shrink toward zero.
            if ((angle >= 45 && angle < 135) || (angle >= 225 && angle < 315))
            {
                y1 = outPts[0].Y;
                y2 = outPts[1].Y;
                startPos = start.Y;
                endPos = end.Y;
            }
            else
            {
                y1 = outPts[0].X;
                y2 = outPts[1].X;
                startPos = start.X;
                endPos = end.X;
            }

            var yLen = y2 - y1;

            // Example: bounds X=0, W=200 at angle 0, brush points 0.25 and 0.75 give start 50 and
            // end 150, so ratioStart is 0.25, ratioEnd 0.75 and ratio 0.5.
            var ratioStart = (float)System.Math.Abs(startPos - y1) / (float)System.Math.Abs(yLen);
            var ratioEnd = (float)System.Math.Abs(endPos - y1) / (float)System.Math.Abs(yLen);

            var ratio = ratioEnd - ratioStart;

            var count = brush.GradientStops.Count;

            var stops = new GradientStop[count];

            brush.GradientStops.CopyTo(stops, 0);

            // The ColorBlend needs rising positions, so the stops are sorted by Position on a
            // copy, leaving the brush's own collection in its order.
            System.Array.Sort<GradientStop>(stops, new GradientStopComparer());

            var colorList = new System.Collections.Generic.List<SD.Color>();
            var positionList = new System.Collections.Generic.List<float>();

            // A stop is placed within the start-to-end span; in the example a stop at 0.5 lands at
            // 0.25 + 0.5 * 0.5 = 0.5.
            for (var i = 0; i < count; ++i)
            {
                var stop = stops[i];
                colorList.Add(stop.Color);
                positionList.Add(ratioStart + (float)stop.Position * ratio);
            }

            // With no stops, the plain two-color blend between StartColor and EndColor along the
            // line is used.
            var sdBrush = new SDD.LinearGradientBrush(outPts[0], outPts[1],
                brush.StartColor, brush.EndColor);

            if (count > 0)
            {
                // Beyond the end point the end color is held: in the example 0.75 and 1 both get
                // EndColor. The test looks only at the last stop's position.
                if (positionList[count - 1] != 1)
                {
                    positionList.Add(ratioEnd);
                    colorList.Add(brush.EndColor);
                    positionList.Add(1);
                    colorList.Add(brush.EndColor);
                }

                // Likewise the start color is held from 0 up to ratioStart; inserting at the front
                // twice leaves 0 before ratioStart.
                if (positionList[0] != 0)
                {
                    positionList.Insert(0, ratioStart);
                    colorList.Insert(0, brush.StartColor);
                    positionList.Insert(0, 0);
                    colorList.Insert(0, brush.StartColor);
                }

                sdBrush.InterpolationColors = new SDD.ColorBlend
                {
                    Colors = colorList.ToArray(),
                    Positions = positionList.ToArray()
                };
            }

            return sdBrush;
        }

        /// <summary>
        /// Converts a radial brush into a GDI+ path gradient over an ellipse around the bounds,
        /// with the stop order reversed because GDI+ blend positions run from the outline (0) to
        /// the center (1).
        /// </summary>
        private static SDD.PathGradientBrush ToBrush(C1RadialBrush brush, Rect bounds)
        {
            SDD.GraphicsPath path = new SDD.GraphicsPath();

            // Each side grows by 0.207 of the size, so a width of 100 becomes 141.4, and the
            // ellipse then passes through the corners of the original bounds.
            bounds.Inflate(bounds.Width * 0.207, bounds.Height * 0.207);

            path.AddEllipse(ToRectangleF(bounds));

            var count = brush.GradientStops.Count;

            GradientStop[] stops = new GradientStop[count];

            brush.GradientStops.CopyTo(stops, 0);

            System.Array.Sort<GradientStop>(stops, new GradientStopComparer());

            var colorList = new System.Collections.Generic.List<SD.Color>();
            var positionList = new System.Collections.Generic.List<float>();

            // Inserting at the front while turning p into 1 - p reverses the list; stops 0.2 red
            // and 0.8 blue become 0.2 blue and 0.8 red.
            for (var i = 0; i < count; ++i)
            {
                var stop = stops[i];
                colorList.Insert(0, stop.Color);
                positionList.Insert(0, (1 - (float)stop.Position));
            }

            var sdBrush = new SDD.PathGradientBrush(path);

            if (count > 0)
            {
                // Pads the center with the color of the innermost stop and the outline with that
                // of the outermost; the example becomes 0 blue, 0.2 blue, 0.8 red, 1 red.
                if (positionList[count - 1] != 1)
                {
                    positionList.Add(1);
                    colorList.Add(colorList[count - 1]);
                }

                if (positionList[0] != 0)
                {
                    positionList.Insert(0, 0);
                    colorList.Insert(0, colorList[0]);
                }

                var colorBlend = new SDD.ColorBlend();
                colorBlend.Colors = colorList.ToArray();
                colorBlend.Positions = positionList.ToArray();
                sdBrush.InterpolationColors = colorBlend;
            }

            // Center is a fraction of the grown bounds, which keeps (0.5, 0.5) at the middle of
            // the original bounds as well.
            var scaleX = (float)(bounds.X + bounds.Width * brush.Center.X);
            var scaleY = (float)(bounds.Y + bounds.Height * brush.Center.Y);

            sdBrush.CenterPoint = new SD.PointF(scaleX, scaleY);
            return sdBrush;
        }

        /// <summary>
        /// Uses the path's bounds as the gradient area, so the gradient spans the whole shape; only
        /// linear and radial brushes are accepted, and any other brush raises ArgumentException.
        /// </summary>
        protected override void InternalFillPath(C1Brush brush, IPath path)
		{
			var gpath = (GdiPath)path;
			var bounds = gpath.Path.GetBounds();
			var rect = new Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height);

			if (brush is C1LinearBrush linearBrush)
            {
				using (var sdBrush = ToBrush(linearBrush, rect))
                {
					m_gr.FillPath(sdBrush, gpath.Path);
				}
			}
			else if (brush is C1RadialBrush radialBrush)
            {
				using (var sdBrush = ToBrush(radialBrush, rect))
                {
					m_gr.FillPath(sdBrush, gpath.Path);
				}
			}
			else
			{
				throw new System.ArgumentException("brush");
			}
		}

		/// <summary>
		/// Fills a rectangle with a gradient brush. Radial brushes get a solid SurroundColor fill
		/// first, which lies under any part of the rectangle the path gradient leaves unpainted.
		/// </summary>
		protected override void InternalFillRectangle(C1Brush brush, Rect bounds)
		{
			if (brush is C1LinearBrush linearBrush)
            {
                using (SDD.LinearGradientBrush brush1 = ToBrush(linearBrush, bounds))
                {
                    m_gr.FillRectangle(brush1, ToRectangleF(bounds));
                }
            }
            else if (brush is C1RadialBrush radialBrush)
            {
                var sdBounds = ToRectangleF(bounds);

                using (var brushBackr = new SD.SolidBrush(radialBrush.SurroundColor))
                {
					m_gr.FillRectangle(brushBackr, sdBounds);
				}

                using (SDD.PathGradientBrush brush2 = ToBrush(radialBrush, bounds))
                {
					m_gr.FillRectangle(brush2, sdBounds);
				}
			}
			else
			{
				throw new System.ArgumentException("brush");
			}
		}

        /// <summary>
        /// Unknown cap styles fall back to Flat.
        /// </summary>
        private SDD.LineCap ToLineCap(CapStyle capStyle)
        {
            switch (capStyle)
            {
                case CapStyle.Flat:
                    return SDD.LineCap.Flat;
                case CapStyle.Round:
                    return SDD.LineCap.Round;
                case CapStyle.Square:
                    return SDD.LineCap.Square;
                case CapStyle.Triangle:
                    return SDD.LineCap.Triangle;
                default:
                    return SDD.LineCap.Flat;
            }
        }

        /// <summary>
        /// GDI+ DashCap has no square member, so Square and unknown values give Flat dash ends.
        /// </summary>
        private SDD.DashCap ToDashCap(CapStyle capStyle)
        {
            switch (capStyle)
            {
                case CapStyle.Flat:
                    return SDD.DashCap.Flat;
                case CapStyle.Round:
                    return SDD.DashCap.Round;
                case CapStyle.Square:
                    return SDD.DashCap.Flat;
                case CapStyle.Triangle:
                    return SDD.DashCap.Triangle;
                default:
                    return SDD.DashCap.Flat;
            }
        }

        /// <summary>
        /// Unknown join values fall back to MiterClipped.
        /// </summary>
        private SDD.LineJoin ToLineJoin(LineJoin lineJoin)
        {
            switch (lineJoin)
            {
                case LineJoin.Bevel:
                    return SDD.LineJoin.Bevel;
                case LineJoin.Round:
                    return SDD.LineJoin.Round;
                case LineJoin.Miter:
                    return SDD.LineJoin.Miter;
                case LineJoin.MiterClipped:
                    return SDD.LineJoin.MiterClipped;
                default:
                    return SDD.LineJoin.MiterClipped;
            }
        }

        /// <summary>
        /// Builds a GDI+ pen from the color, width and every PenStyle setting; callers dispose it
        /// after one draw.
        /// </summary>
        private SD.Pen ToPen(SD.Color color, double lineWidth, PenStyle penStyle)
        {
            SD.Pen pen = new SD.Pen(color, (float)lineWidth);
            pen.StartCap = ToLineCap(penStyle.StartCap);
            pen.EndCap = ToLineCap(penStyle.EndCap);
            pen.DashCap = ToDashCap(penStyle.DashCap);
            pen.LineJoin = ToLineJoin(penStyle.LineJoin);
            pen.MiterLimit = penStyle.MiterLimit;

            // An explicit dash pattern overrides DashStyle, and GDI+ needs the Custom style to use
            // it.
            if (penStyle.DashPattern != null)
            {
                pen.DashStyle = SD.Drawing2D.DashStyle.Custom;
                pen.DashPattern = penStyle.DashPattern;
            }
            else
            {
                pen.DashStyle = ToDashStyle(penStyle.DashStyle);
            }

            // The offset is applied for both the pattern and the named styles.
            pen.DashOffset = penStyle.DashOffset;
            return pen;
        }

        protected override void InternalDrawEllipse(Rect bounds, SD.Color color, double lineWidth, PenStyle penStyle)
		{
			using (var pen = ToPen(color, lineWidth, penStyle))
            {
				m_gr.DrawEllipse(pen, ToRectangleF(bounds));
			}
		}

		[System.CLSCompliant(false)]
		protected override INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image)
        {
            return new GdiNativeImage(this, image);
        }

        [System.CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GcBitmap image)
        {
            return new GdiNativeImage(this, image);
        }

        /// <summary>
        /// Images come from InternalCreateImage, so the cast to GdiNativeImage holds for them.
        /// </summary>
        protected override void InternalDrawImage(INativeImage image, Rect dstRect)
		{
			((GdiNativeImage)image).DrawTo(m_gr, dstRect);
		}

		/// <summary>
		/// Intersects the current clip with the region and keeps the previous clip inside the
		/// region object; InternalRemoveClip must later get the same object to restore it.
		/// </summary>
		protected override void InternalSetClip(IClipRegion clipRegion)
		{
			((GdiClipRegion)clipRegion).SaveClip(m_gr);
		}

		protected override void InternalRemoveClip(IClipRegion clipRegion)
		{
			((GdiClipRegion)clipRegion).RestoreClip(m_gr);
		}
		
		/// <summary>
		/// A path whose last figure was begun as filled is filled in solid color; otherwise it is
		/// stroked with a pen built from the pen style.
		/// </summary>
		protected override void InternalDrawPath(IPath path, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
			var gpath = (GdiPath)path;

			if (gpath.IsFilled)
            {
                using (var brush = new SD.SolidBrush(color))
                {
					m_gr.FillPath(brush, gpath.Path);
				}
            }
            else
            {
                using (var pen = ToPen(color, lineWidth, penStyle))
                {
					m_gr.DrawPath(pen, gpath.Path);
				}
			}
		}

		protected override void InternalDrawLine(double x1, double y1, double x2, double y2, SD.Color lineColor, double lineWidth, PenStyle penStyle)
		{
			using (var pen = ToPen(lineColor, lineWidth, penStyle))
            {
				m_gr.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
			}
		}

		protected override void InternalDrawRectangle(Rect bounds, SD.Color color, double lineWidth, PenStyle penStyle)
		{
			using (var pen = ToPen(color, lineWidth, penStyle))
            {
				m_gr.DrawRectangle(pen, (float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
			}
		}

		/// <summary>
		/// Same brush dispatch as InternalFillRectangle, but without the surround fill for radial
		/// brushes.
		/// </summary>
		protected override void InternalFillEllipse(C1Brush brush, Rect bounds)
		{
			if (brush is C1LinearBrush linearBrush)
			{
				using (var sdBrush = ToBrush(linearBrush, bounds))
                {
					m_gr.FillEllipse(sdBrush, ToRectangleF(bounds));
				}

				return;
			}

			if (brush is C1RadialBrush radialBrush)
            {
                using (var sdBrush = ToBrush(radialBrush, bounds))
                {
					m_gr.FillEllipse(sdBrush, ToRectangleF(bounds));
				}

				return;
            }

			throw new System.ArgumentException("brush");
        }

        /// <summary>
        /// Disposes the factory only when this instance created it; a borrowed factory stays with
        /// its owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing && m_disposeSourceFactory && m_factory != null)
            {
				m_factory.Dispose();
				m_factory = null;
            }
        }

        /// <summary>
        /// Each layout is a GdiTextLayout, which converts sizes to 96-DPI units around every
        /// measure and draw.
        /// </summary>
        public override C1TextLayout CreateTextLayout()
		{
			return new GdiTextLayout(this);
		}

		public override void FillPath(System.Drawing.Color color, IPath path)
        {
			using (var brush = new SD.SolidBrush(color))
            {
				m_gr.FillPath(brush, ((GdiPath)path).Path);
			}
        }

		public override void FillRectangle(System.Drawing.Color color, Rect bounds)
		{
            using (var brush = new SD.SolidBrush(color))
            {
				m_gr.FillRectangle(brush, ToRectangleF(bounds));
			}
		}

		public override void FillEllipse(System.Drawing.Color color, Rect bounds)
		{
			using (var brush = new SD.SolidBrush(color))
            {
				m_gr.FillEllipse(brush, ToRectangleF(bounds));
			}
		}

		public override IPath CreatePath()
		{
			return new GdiPath();
		}

		public override IClipRegion CreateClipRegion(IPath graphicsPath)
		{
			return new GdiPathClipRegion(graphicsPath);
		}

		public override IClipRegion CreateClipRegion(Rect bounds)
		{
			return new GdiRectClipRegion(bounds);
		}

		/// <summary>
		/// Turns bounds into a whole-pixel rectangle (+0.5 rounds to nearest for non-negative
		/// values) one pixel taller, then converts it back into rounded document units for drawing
		/// the RTF on this Graphics.
		/// </summary>
		public override void DrawRtf(object measureGraphics, string rtf, int firstCharIndex, int length, 
            Rect bounds, bool detectUrls, SD.Color backColor)
        {
			var dpiX = m_gr.DpiX;
			var dpiY = m_gr.DpiY;

			var mg = (SD.Graphics)measureGraphics;

	        var rc = new SD.Rectangle();
	        rc.X = (int)(Unit.Convert(bounds.X, UnitTypeEnum.Pixel, dpiX) + 0.5);
	        rc.Y = (int)(Unit.Convert(bounds.Y, UnitTypeEnum.Pixel, dpiY) + 0.5);
	        rc.Width = (int)(Unit.Convert(bounds.Width, UnitTypeEnum.Pixel, dpiX) + 0.5);
	        rc.Height = (int)(Unit.Convert(bounds.Height, UnitTypeEnum.Pixel, dpiY) + 0.5);
	        rc.Height++;

	        using (var rtf1 = new C1RichText())
	        {
		        rtf1.DetectUrls = detectUrls;
		        C1RichText.CheckRtf(ref rtf);
		        rtf1.SetRtf(rtf);
		        rtf1.Transparent = true;

		        var r = new Rect();
		        // The rounded pixel rectangle goes back into document units, so the drawing area
		        // keeps the whole-pixel edges and the extra row.
		        r.X = (int)(Unit.Convert(rc.X, dpiX, UnitTypeEnum.Document) + 0.5);
		        r.Y = (int)(Unit.Convert(rc.Y, dpiY, UnitTypeEnum.Document) + 0.5);
		        r.Width = (int)(Unit.Convert(rc.Width, dpiX, UnitTypeEnum.Document) + 0.5);
		        r.Height = (int)(Unit.Convert(rc.Height, dpiY, UnitTypeEnum.Document) + 0.5);
		        // The same Graphics is passed both to measure and to draw.
		        rtf1.DrawOrMeasure(m_gr, m_gr, r, firstCharIndex, length, false);
	        }
        }

        public override void SetSmoothingMode(SmoothingMode mode)
        {
            m_gr.SmoothingMode = mode;
        }

        public override SmoothingMode GetSmoothingMode()
        {
            return m_gr.SmoothingMode;
        }

		/// <summary>
		/// Advances glyph to the next index whose cluster value differs from the current one and
		/// adds the difference to cls. With clusterMap {0,0,1,3} and glyph 0, cls 0: glyph becomes
		/// 2 and cls 1; from 2, glyph becomes 3 and cls 3; from 3, the end is reached and cls
		/// becomes charCnt.
		/// </summary>
		private unsafe void IncrementGlyph(int glyphCnt, int charCnt, short* clusterMap, ref int glyph, ref int cls)
		{
			var prevCluster = clusterMap[glyph];

			glyph++;

			while (glyph < glyphCnt)
			{
				if (clusterMap[glyph] != prevCluster)
                {
					cls += (clusterMap[glyph] - prevCluster);
					return;
				}
				
				glyph++;
			}

			cls = charCnt;
		}

		/// <summary>
		/// Draws a run laid out in 96-DPI units with GDI+ DrawString. Sideways text is drawn whole.
		/// Otherwise the text is walked one cluster step at a time, and text is only split when
		/// GDI+'s own width for a step differs from the layout's advances, so each piece starts
		/// where the layout put it.
		/// </summary>
		public override unsafe void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount, 
			System.IntPtr glyphIndices, System.IntPtr glyphAdvances, System.IntPtr glyphOffsets, 
			System.IntPtr clusterMap, SD.Color foreColor, IC1TextRangeBase format, 
			C1TextLayout textLayout, string text)
		{
            var pClusterMap = (short*)clusterMap;
			var pAdvances = (float*)glyphAdvances;

			// The layout passes 96-DPI units, so the origin is brought back to surface units
			// first.
			baselineOriginX = TwipsToDocUnits(baselineOriginX);
            baselineOriginY = TwipsToDocUnitsVert(baselineOriginY);

            // Em size in 96-DPI units to points: 16 becomes 12.
            var fontSizePoint = format.FontEmSize / 96f * 72f;

			using (var font = new SD.Font(format.GdiFontName, fontSizePoint, (format as TextRangeFormat).FontStyle, SD.GraphicsUnit.Point))
			{
				using (var sf = new SD.StringFormat(SD.StringFormat.GenericTypographic))
				{
					using (var sdBrush = new SD.SolidBrush(foreColor))
					{
						if (format.IsSideways)
						{
							sf.FormatFlags |= SD.StringFormatFlags.DirectionVertical;
							m_gr.DrawString(text, font, sdBrush, (float)baselineOriginX, (float)baselineOriginY, sf);
							return;
						}

						var x = (float)baselineOriginX;
						// DrawString places text by its top edge, so the baseline offset is
						// subtracted from the baseline y.
						var y = (float)(baselineOriginY - TwipsToDocUnitsVert(format.GetBaseLineOffset()));

						// An odd bidi level means right-to-left; such text is drawn with the RTL
						// flag and x then moves left.
						var rtl = format.BidiLevel % 2 != 0;
						
						if (rtl)
						{
							sf.FormatFlags |= SD.StringFormatFlags.DirectionRightToLeft;
						}

						var cls = 0;
						int lastPos = 0, lastClass = 0;
						var pos = 0;

						// pos and nextPos index into text, while cls and nextCls index the advance
						// array.
						while (pos < text.Length)
						{
							var nextCls = cls;
							var nextPos = pos;
							IncrementGlyph(text.Length, glyphCount, pClusterMap, ref nextPos, ref nextCls);

							// GDI+ width of just this step's characters, at the surface DPI.
							var sizeNew = m_gr.MeasureString(text.Substring(pos, nextPos - pos), font, int.MaxValue, sf);
							
							float widthNew = 0;

							// The layout's width for the same step is the sum of its advances.
							for (var i = cls; i < nextCls; i++)
							{
								widthNew += pAdvances[i];
							}

							// This converts the advance sum from 96 DPI to the surface DPI, so that it
							// can be compared with the width GDI+ measured at the surface DPI.
							widthNew = (float)TwipsToDocUnits(widthNew);

							// Up to one unit of difference is tolerated; beyond that, the text
							// pending since lastPos is drawn now so that drift does not build up.
							if (System.Math.Abs(sizeNew.Width - widthNew) > 1)
							{
								// Draws everything from the last split up to the end of this step
								// as one string at the current x.
								m_gr.DrawString(text.Substring(lastPos, nextPos - lastPos), font, sdBrush, x, y, sf);

								widthNew = 0;

								for (var i = lastClass; i < nextCls; i++)
								{
									widthNew += pAdvances[i];
								}

								widthNew = (float)TwipsToDocUnits(widthNew);
							
								// x moves by the layout's advances for the drawn piece, not by
								// GDI+'s width, so the next piece starts where the layout placed
								// it.
								if (rtl)
								{
									x = x - widthNew;
								}
								else
								{
									x = x + widthNew;
								}

								lastPos = nextPos;
								lastClass = nextCls;
							}

							pos = nextPos;
							cls = nextCls;
						}

						// Any text after the last split is drawn in one call at the final x.
						if (lastPos < text.Length)
						{
							m_gr.DrawString(text.Substring(lastPos), font, sdBrush, x, y, sf);
						}
					}
				}
			}
		}

		public SD.Graphics Graphics
		{
			get { return m_gr; }
		}

		public override double DpiX
		{
			get { return m_gr.DpiX; }
		}

		public override double DpiY
		{
			get { return m_gr.DpiY; }
		}

		/// <summary>
		/// The setter keeps the double values for the getter and gives the Graphics a float matrix
		/// built from the same six components.
		/// </summary>
		public override Matrix Transform
		{
			get { return m_transform; }
			set
			{
				m_transform = value;

				using (var matrix = new SDD.Matrix((float)value.M11, (float)value.M12, (float)value.M21, (float)value.M22, (float)value.OffsetX, (float)value.OffsetY))
				{
					m_gr.Transform = matrix;
				}
			}
		}

		C1.Util.DX.DirectWrite.Factory IC1DXTextLayoutOwner.Factory
		{
			get { return m_factory; }
		}

		string IC1DXTextLayoutOwner.DefaultFont
		{
			// Text layouts fall back to Arial when no font is given.
			get { return "Arial"; }
		}

		string[] IC1DXTextLayoutOwner.FallbackFonts
		{
			get { return C1DXTextMeasurementContext.FallbackFonts; }
		}

		/// <summary>
		/// Orders stops by Position for the gradient builders, with null stops first.
		/// </summary>
		class GradientStopComparer : System.Collections.Generic.IComparer<GradientStop>
        {
            public int Compare(GradientStop x, GradientStop y)
            {
                if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
                {
                    return 0;
                }

                if (ReferenceEquals(x, null))
                {
                    return -1;
                }

                if (ReferenceEquals(y, null))
                {
                    return 1;
                }

                return x.Position.CompareTo(y.Position);
            }
        }

		/// <summary>
		/// Holds an image loaded into a GDI+ Image, either from a C1Image's data or from a
		/// rendering of another image into a stream; it is disposed with its GDI+ image.
		/// </summary>
		class GdiNativeImage : INativeImage, System.IDisposable
		{
			C1GdiGraphics m_caller;
			SD.Image m_image;

            public GdiNativeImage(C1GdiGraphics caller, GrapeCity.Documents.Drawing.IImage image)
			{
				m_caller = caller;

                var c1bitmap = image as C1Image;

                m_image = SD.Image.FromStream(c1bitmap != null
                    ? c1bitmap.GetData()
                    : (System.IO.Stream)C1.Util.SvgRendering.ToImage(image).ToStream());
			}

			/// <summary>
			/// Metafiles whose horizontal and vertical resolutions are both under this value are
			/// sized with the screen's logical DPI.
			/// </summary>
			const float s_screenDpi = 200F;

			/// <summary>
			/// Converts pixel size to the caller's DPI: 300 pixels at 150 DPI on a 96-DPI surface
			/// give 300 / 150 * 96 = 192.
			/// </summary>
			public C1.Interop.Size GetSize()
            {
                var size = m_image.Size;

                if (m_image is SDI.Metafile mf)
                {
                    var isScreenLogicalResolution = mf.HorizontalResolution < s_screenDpi && mf.VerticalResolution < s_screenDpi;
                    if (isScreenLogicalResolution)
                    {
                        // GDI+ issue: metafir header for metafile does not contain reference hdc, and so metafile is created with low (screen logical) resolution
                        Utils.GetScreenLogicalDpi(out var sysDpiX, out var sysDpiY);

						return new C1.Interop.Size(size.Width / sysDpiX * m_caller.DpiX, size.Height / sysDpiY * m_caller.DpiY);
					}
                    return new C1.Interop.Size(size.Width / mf.HorizontalResolution * m_caller.DpiX, size.Height / mf.VerticalResolution * m_caller.DpiY);
                }
                else
                {
                    return new C1.Interop.Size(size.Width / m_image.HorizontalResolution * m_caller.DpiX, size.Height / m_image.VerticalResolution * m_caller.DpiY);
                }
			}

			public void DrawTo(SD.Graphics gr, Rect dstRect)
			{
				var rect = ToRectangleF(dstRect);
				gr.DrawImage(m_image, rect);
			}

			public void Dispose()
			{
				if (m_image != null)
				{
					m_image.Dispose();
					m_image = null;
				}
			}
		}

		/// <summary>
		/// Owns the GraphicsPath that GdiPathSink writes into; IsFilled follows the last
		/// BeginFigure call, so one fill or stroke choice applies to the whole path.
		/// </summary>
		class GdiPath : IPath, System.IDisposable
		{
            internal SD.Drawing2D.GraphicsPath m_graphicsPath;

            public SD.Drawing2D.GraphicsPath Path
            {
                get { return m_graphicsPath; }
            }

            internal bool m_fill;

            public bool IsFilled
            {
                get { return m_fill; }
                internal set { m_fill = value; }
            }

            public GdiPath()
			{
				m_graphicsPath = new SD.Drawing2D.GraphicsPath();
			}

			IPathSink IPath.Open()
			{
				return new GdiPathSink(this);
			}

			/// <summary>
			/// Bounds are taken after the given transform is applied to the path's points; the path
			/// itself stays unchanged.
			/// </summary>
			Rect IPath.GetBounds(Matrix transform)
			{
				var bounds = m_graphicsPath.GetBounds(
					new SD.Drawing2D.Matrix((float)transform.M11, (float)transform.M12, (float)transform.M21, (float)transform.M22, (float)transform.OffsetX, (float)transform.OffsetY));
				return new Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
			}

			//IDispose

			void System.IDisposable.Dispose()
			{
				m_graphicsPath.Dispose();
			}
		}

		/// <summary>
		/// Writes figures into a GdiPath's GraphicsPath. m_figureStartPoint is the current pen
		/// position: each segment starts there and moves it to its end, so calls must follow the
		/// figure's drawing order.
		/// </summary>
		class GdiPathSink : IPathSink, System.IDisposable
		{
			const double oneDegreeInRadians = System.Math.PI / 180;
			const double twoPI = System.Math.PI * 2;

			GdiPath m_path;
            SD.PointF m_figureStartPoint;

			public GdiPathSink(GdiPath path)
			{
				m_path = path;
			}

            /// <summary>
            /// Values other than Alternate and Winding leave the fill mode as it was.
            /// </summary>
            public void SetFillMode(FillMode value)
            {
                switch (value)
                {
                    case FillMode.Alternate:
                        m_path.Path.FillMode = SD.Drawing2D.FillMode.Alternate;
                        break;
                    case FillMode.Winding:
                        m_path.Path.FillMode = SD.Drawing2D.FillMode.Winding;
                        break;
                }

            }

            /// <summary>
            /// Starts a new GDI+ figure at the point; the filled flag set here replaces any earlier
            /// figure's flag for the whole path.
            /// </summary>
            public void BeginFigure(C1.Interop.Point startPoint, FigureBegin figureBegin)
            {
                m_figureStartPoint = ToPointF(startPoint);
                m_path.Path.StartFigure();
                m_path.IsFilled = figureBegin == FigureBegin.Filled;
            }

            /// <summary>
            /// Only Closed joins the figure back to its start; other values leave it open.
            /// </summary>
            public void EndFigure(FigureEnd figureEnd)
            {
                switch (figureEnd)
                {
                    case FigureEnd.Closed:
                        m_path.Path.CloseFigure();
                        break;
                }
            }

            /// <summary>
            /// Returns the angle, in the range [0, 2π), from the vector (x, y) to the vector (cx, cy).
            /// </summary>
            static double GetAngle(double x, double y, double cx, double cy)
            {
                var angle1 = System.Math.Atan2(y, x);
                var angle2 = System.Math.Atan2(cy, cx);


                if (angle2 >= angle1)
                    return angle2 - angle1;
                return twoPI - (angle1 - angle2);
            }

            /// <summary>
            /// Converts an arc given by end point, radii, rotation and flags into a center form,
            /// then approximates it with cubic Béziers of at most 90 degrees each.
            /// </summary>
            public void AddArc(ArcSegment arc)
            {
                var p1 = m_figureStartPoint;
                var p2 = ToPointF(arc.Point);

                var lx = arc.Size.Width;
                var ly = arc.Size.Height;

                var clockwise = arc.SweepDirection == SweepDirection.Clockwise;

                // Same start and end point adds nothing; zero radii give a straight line.
                if (p1 == p2)
                    return;

                if (lx == 0 && ly == 0)
                {
                    m_path.Path.AddLine(p1, p2);
                    return;
                }

                var sinFi = System.Math.Sin(arc.RotationAngle * oneDegreeInRadians);
                var cosFi = System.Math.Cos(arc.RotationAngle * oneDegreeInRadians);

                // (x1, y1) is half the chord from p2 to p1, turned into the ellipse's unrotated
                // frame.
                var x1 = cosFi * (p1.X - p2.X) / 2 + sinFi * (p1.Y - p2.Y) / 2;
                var y1 = -sinFi * (p1.X - p2.X) / 2 + cosFi * (p1.Y - p2.Y) / 2;

                // r is negative when the radii are too small to reach both points.
                var r = lx * lx * ly * ly - lx * lx * y1 * y1 - ly * ly * x1 * x1;


                var lx1 = (float)lx;
                var ly1 = (float)ly;

                double resultR;
                // Too-small radii are scaled by sqrt(x1²/lx² + y1²/ly²), which equals the
                // expression here, so the ellipse just spans the points with its center at the
                // chord's midpoint.
                if (r < 0)
                {
                    //refactor ellipse
                    var lxRatio = (float)System.Math.Sqrt(1 - (r / (lx * lx * ly * ly)));
                    lx1 = lx1 * lxRatio;
                    ly1 = ly1 * lxRatio;
                    resultR = 0;
                }
                else
                {
                    // The sign chooses which of the two possible centers fits the requested arc
                    // size and sweep direction.
                    resultR = ((arc.ArcSize == ArcSize.Large && arc.SweepDirection == SweepDirection.Clockwise)
                               || (arc.ArcSize == ArcSize.Small && arc.SweepDirection == SweepDirection.CounterClockwise)
                                   ? -1
                                   : 1)
                              *
                              System.Math.Sqrt(r / (lx * lx * y1 * y1 + ly * ly * x1 * x1));
                }

                // Center in the unrotated frame, then rotated back and moved to the chord's
                // midpoint.
                var x1Center = resultR * lx1 * y1 / ly1;

                var y1Center = -resultR * ly1 * x1 / lx1;
                var cx1Center = cosFi * x1Center - sinFi * y1Center + (p1.X + p2.X) / 2;
                var cy1Center = sinFi * x1Center + cosFi * y1Center + (p1.Y + p2.Y) / 2;

                // Start angle and sweep are taken on the unit circle after the radii are divided
                // out.
                var startAngle = GetAngle(1, 0, (x1 - x1Center) / lx1, ((y1 - y1Center) / ly1));
                var sweepAngle = GetAngle((x1 - x1Center) / lx1, ((y1 - y1Center) / ly1), (-x1 - x1Center) / lx1,
                                          ((-y1 - y1Center) / ly1));

                // GetAngle returns 0..2π, so a counterclockwise arc gets its sweep turned negative
                // by subtracting 2π.
                if (!clockwise && sweepAngle > 0)
                    sweepAngle -= twoPI;
                else if (clockwise && sweepAngle < 0)
                    sweepAngle += twoPI;

                // One segment per started quarter turn: a sweep of 3π/2 gives 3 segments of π/2.
                var segments = (int)System.Math.Ceiling(System.Math.Abs(sweepAngle / (0.5 * System.Math.PI)));
                var delta = sweepAngle / segments;
                // Handle length factor for a Bézier approximating a circular arc of delta; for
                // delta = π/2 it is about 0.5523.
                var t = 8.0 / 3.0 * System.Math.Sin(delta / 4) * System.Math.Sin(delta / 4) / System.Math.Sin(delta / 2);

                var startX = p1.X;
                var startY = p1.Y;
                
                for (var i = 0; i < segments; ++i)
                {
                    var cosStartAngle = System.Math.Cos(startAngle);
                    var sinStartAngle = System.Math.Sin(startAngle);

                    var endAngle = startAngle + delta;
                    
                    var cosEndAngle = System.Math.Cos(endAngle);
                    var sinEndAngle = System.Math.Sin(endAngle);

                    // End point of the segment on the rotated, scaled ellipse.
                    var endX = cosFi * lx1 * cosEndAngle - sinFi * ly1 * sinEndAngle + cx1Center;
                    var endY = sinFi * lx1 * cosEndAngle + cosFi * ly1 * sinEndAngle + cy1Center;

                    // Control handles run along the ellipse's tangents at the segment's start and
                    // end, scaled by t.
                    var dx1 = t * (-cosFi * lx1 * sinStartAngle - sinFi * ly1 * cosStartAngle);
                    var dy1 = t * (-sinFi * lx1 * sinStartAngle + cosFi * ly1 * cosStartAngle);


                    var dx2 = t * (cosFi * lx1 * sinEndAngle + sinFi * ly1 * cosEndAngle);
                    var dy2 = t * (sinFi * lx1 * sinEndAngle - cosFi * ly1 * cosEndAngle);

                    m_path.Path.AddBezier((float)startX, (float)startY, 
                        (float)(startX + dx1), (float)(startY + dy1),
                        (float)(endX + dx2), (float)(endY + dy2), (float)endX, (float)endY);

                    startAngle = endAngle;

                    startX = (float)endX;
                    startY = (float)endY;
                }

                // Moves the pen position to the last computed point, which closely matches the
                // arc's end point.
                m_figureStartPoint = new SD.PointF((float)startX, (float)startY);
            }

            public void AddLine(C1.Interop.Point point)
            {
                var endPoint = ToPointF(point);
                m_path.Path.AddLine(m_figureStartPoint, endPoint);
                m_figureStartPoint = endPoint;
            }

            public void AddBeizer(C1.Interop.Point point1, C1.Interop.Point point2, C1.Interop.Point point3)
            {
                var endPoint = ToPointF(point3);
                m_path.Path.AddBezier(m_figureStartPoint, ToPointF(point1), ToPointF(point2), endPoint);
                m_figureStartPoint = endPoint;
            }

            /// <summary>
            /// Raises a quadratic curve to cubic: each inner control point lies two thirds of the
            /// way from an end point toward the quadratic's control point. P0 (0,0), P1 (3,3), P2
            /// (6,0) give (2,2) and (4,2).
            /// </summary>
            public void AddQuadraticBeizer(C1.Interop.Point point1, C1.Interop.Point point2)
            {
                var beizerStartPointX = m_figureStartPoint.X / 3.0 + point1.X * 2.0 / 3.0;
                var beizerStartPointY = m_figureStartPoint.Y / 3.0 + point1.Y * 2.0 / 3.0;
                var beizerEndPointX = point2.X / 3.0 + point1.X * 2.0 / 3.0;
                var beizerEndPointY = point2.Y / 3.0 + point1.Y * 2.0 / 3.0;

                var endPoint = ToPointF(point2);

                m_path.Path.AddBezier(
                    m_figureStartPoint,
                    ToPointF(new C1.Interop.Point(beizerStartPointX, beizerStartPointY)),
                    ToPointF(new C1.Interop.Point(beizerEndPointX, beizerEndPointY)), endPoint);

                m_figureStartPoint = endPoint;
            }

			public void Close()
			{
			}

			public void Dispose()
			{
			}
		}

        /// <summary>
        /// Base for clip regions: SaveClip records the Graphics' current clip before narrowing it,
        /// and RestoreClip puts that record back. Set and remove must pair on the same object, and
        /// nested clips must be removed in reverse order.
        /// </summary>
        abstract class GdiClipRegion : IClipRegion, System.IDisposable
        {
            private SD.Drawing2D.RegionData m_rgnData;

			~GdiClipRegion()
			{
				Dispose(false);
			}

			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}

			protected virtual void Dispose(bool disposing)
			{
			}

			/// <summary>
			/// The saved region data is the clip present before this region applies; subclasses
			/// call this first and then intersect.
			/// </summary>
			public virtual void SaveClip(SD.Graphics gr)
            {
                m_rgnData = gr.Clip.GetRegionData();
            }

            /// <summary>
            /// Needs a prior SaveClip on the same object, since it rebuilds the region from the
            /// data saved there.
            /// </summary>
            public void RestoreClip(SD.Graphics gr)
            {
                using (var rgn = new SD.Region(m_rgnData))
                {
                    gr.SetClip(rgn, SD.Drawing2D.CombineMode.Replace);
                }
            }
        }

        /// <summary>
        /// Clips to a path made by this class's CreatePath, whose GraphicsPath it reads.
        /// </summary>
        class GdiPathClipRegion : GdiClipRegion
        {
			IPath m_path;

			public GdiPathClipRegion(IPath path)
			{
				m_path = path;
			}

			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);
				m_path = null;
			}

			/// <summary>
			/// Intersects rather than replaces, so an outer clip still applies inside this one.
			/// </summary>
			public override void SaveClip(SD.Graphics gr)
            {
                base.SaveClip(gr);
				gr.SetClip(((GdiPath)m_path).Path, SD.Drawing2D.CombineMode.Intersect);
            }
        }

        class GdiRectClipRegion : GdiClipRegion
        {
            Rect m_rect;

            public GdiRectClipRegion(Rect rect)
            {
                m_rect = rect;
            }

            public override void SaveClip(SD.Graphics gr)
            {
                base.SaveClip(gr);
				gr.SetClip(ToRectangleF(m_rect), SD.Drawing2D.CombineMode.Intersect);
			}
        }

		/// <summary>
		/// Text layout that runs every measure and draw of its base in 96-DPI units: sizes are
		/// scaled from surface units before the base call and back after it, so outside these calls
		/// the layout's values stay in surface units.
		/// </summary>
		class GdiTextLayout : C1DXTextLayout
		{
			public GdiTextLayout(C1GdiGraphics owner)
				: base(owner)
			{
			}

			private double Xpix(double value)
			{
				return GdiOwner.DocUnitsToTwips(value);
			}

			private double Ypix(double value)
			{
				return GdiOwner.DocUnitsToTwipsVert(value);
			}
			
			private double Xint(double value)
			{
				return GdiOwner.TwipsToDocUnits(value);
			}
			
			private double Yint(double value)
			{
				return GdiOwner.TwipsToDocUnitsVert(value);
			}
			
			/// <summary>
			/// Converts indent, limits, overall size and line sizes into 96-DPI units; at 192 DPI a
			/// Width of 400 becomes 200 for the measure.
			/// </summary>
			private void BeforeMeasure()
			{
				TextIndent = Xpix(TextIndent);

				if (MaxWidth != null)
				{
					MaxWidth = Xpix(MaxWidth.Value);
				}

				if (MaxHeight != null)
				{
					MaxHeight = Ypix(MaxHeight.Value);
				}

				Width = Xpix(Width);
				Height = Ypix(Height);

				// For left-to-right line flow, line width is horizontal; for other flows the axes
				// swap, so width uses the vertical DPI and height the horizontal one.
				if (LinesFlowDirection.HasFlag(TextFlowDirections.LeftToRight))
				{
					foreach (var line in Lines)
					{
						line.Width = Xpix(line.Width);
						line.Height = Ypix(line.Height);
					}
				}
				else
				{
					foreach (var line in Lines)
					{
						line.Width = Ypix(line.Width);
						line.Height = Xpix(line.Height);
					}
				}
			}

			/// <summary>
			/// Exact inverse of BeforeMeasure: the 200 from the example becomes 400 again.
			/// </summary>
			private void AfterMeasure()
			{
				TextIndent = Xint(TextIndent);

				if (MaxWidth != null)
				{
					MaxWidth = Xint(MaxWidth.Value);
				}

				if (MaxHeight != null)
				{
					MaxHeight = Yint(MaxHeight.Value);
				}

				Width = Xint(Width);
				Height = Yint(Height);

				if (LinesFlowDirection.HasFlag(TextFlowDirections.LeftToRight))
				{
					foreach (var line in Lines)
					{
						line.Width = Xint(line.Width);
						line.Height = Yint(line.Height);
					}
				}
				else
				{
					foreach (var line in Lines)
					{
						line.Width = Yint(line.Width);
						line.Height = Xint(line.Height);
					}
				}
			}
			
			public override void MeasureAutoSize()
			{
				BeforeMeasure();
				base.MeasureAutoSize();
				AfterMeasure();
			}

			public override void MeasureLayout()
			{
				BeforeMeasure();
				base.MeasureLayout();
				AfterMeasure();
            }

            /// <summary>
            /// The draw position is converted along with the sizes, and DrawGlyphRun converts the
            /// baseline origins it gets back into surface units.
            /// </summary>
            public override void Draw(C1Graphics graphics, double x, double y)
			{
				BeforeMeasure();
				base.Draw(graphics, Xpix(x), Ypix(y));
	            AfterMeasure();
            }

			/// <summary>
			/// These flags tell the base layout to use spaces for justification, to build the
			/// character map that DrawGlyphRun walks, and not to apply a transform for sideways
			/// text, which DrawGlyphRun draws with the vertical string flag instead.
			/// </summary>
			public override bool ForceSpacesForJustify => true;
			public override bool BuildCharMapWhenDrawGlyphRun => true;
			public override bool UseTransformForSidewaysText => false;

			public C1GdiGraphics GdiOwner
			{
				get { return (C1GdiGraphics)Owner; }
			}
		}
    }
}
