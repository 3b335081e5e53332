using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using C1.Chart;
using System.Collections.Generic;
using System.Linq;

namespace C1.Win.Chart
{
    /// <summary>
    /// Provides access to the Graphics object and extra fill/stroke options for use within Chart rendering callbacks.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class GraphicsRenderEngine : IRenderEngine2, IDrawTiledImage, IDrawVerticalString
    {
        private StringFormat _verticalStringFormat = new StringFormat { FormatFlags = StringFormatFlags.DirectionVertical };

        /// <summary>
        /// Gets the System.Drawing.Graphics object for direct access.
        /// </summary>
        public Graphics Graphics
        {
            get
            {
                return _g;
            }
        }

        /// <summary>
        /// Indicates is rendering is happening while exporting to image.
        /// </summary>
        public bool IsExport { get; protected set; }

        /// <summary>
        /// Sets the stroke color.
        /// </summary>
        /// <remarks>
        /// <para>
        /// a 32 bit RGBA (Red-Green-Blue-Alpha) integer value.
        /// </para>
        /// </remarks>
        /// <param name="color">The color.</param>
        public void SetStroke(int color)
        {
            // The pen is recreated for each color, so its width has to be carried over; the first
            // pen here defaults to width 1. The dash pattern is reapplied from _strokePattern for
            // the same reason.
            float t = 1f;
            if (_pen != null)
            {
                t = _pen.Width;
                _pen.Dispose();
            }
            _pen = new Pen(Color.FromArgb(color));
            _pen.LineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
            // An empty pattern means no stroke (see HasStroke) and is not given to GDI+, which
            // does not accept an empty DashPattern.
            if (_strokePattern != null && _strokePattern.Length > 0)
            {
                _pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                _pen.DashPattern = _strokePattern;
            }
            _pen.Width = t;
        }

        /// <summary>
        /// Sets the stroke thickness.
        /// </summary>
        /// <param name="thickness">The thickness.</param>
        public void SetStrokeThickness(double thickness)
        {
            _pen.Width = (float)thickness;
        }

        /// <summary>
        /// Sets the stroke pattern.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        public void SetStrokePattern(double[] pattern)
        {
            if (pattern != null)
            {
                var len = pattern.Length;
                _strokePattern = new float[len];
                for (int i = 0; i < len; i++)
                {
                    _strokePattern[i] = (float)pattern[i];
                }
            }
            else
                _strokePattern = null;

            // SetStrokePattern may run before SetGraphics has made a pen; the pattern is then kept
            // and applied by SetStroke.
            if (_pen != null)
            {
                if (_strokePattern != null && _strokePattern.Length > 0)
                {
                    _pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                    _pen.DashPattern = _strokePattern;
                }
                else
                    _pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }
        }

        /// <summary>
        /// Sets the fill color.
        /// </summary>
        /// <remarks>
        /// <para>
        /// a 32 bit RGBA (Red-Green-Blue-Alpha) integer value.
        /// </para>
        /// </remarks>
        /// <param name="color">The color.</param>
        public void SetFill(int color)
        {
            // Writes into the shared SolidBrush and makes it current. This replaces any brush set
            // earlier through SetFill(object), so both paths end up filling with _fillBrush.
            _brush.Color = Color.FromArgb(color);
            _fillBrush = _brush;
        }

        /// <summary>
        /// Sets the opacity of the specified brush.
        /// </summary>
        /// <param name="brush">The brush.</param>
        /// <param name="opacity">The opacity.</param>
        /// <returns></returns>
        public object SetOpacity(object brush, double opacity)
        {
            return RenderUtils.SetOpacity(brush, opacity);
        }

        /// <summary>
        /// Sets the font.
        /// </summary>
        /// <param name="font">The font.</param>
        public void SetFont(object font)
        {
            var f = font as Font;
            if (f != null)
            {
                // Only the font made in SetGraphics is owned by this engine; fonts passed in here
                // belong to the caller and are never disposed.
                if (_font != null)
                {
                    if (_isDefaultFont)
                        _font.Dispose();
                }
                _font = f;
                _isDefaultFont = false;
            }
        }

        /// <summary>
        /// Sets the stroke.
        /// </summary>
        /// <param name="brush">The brush type specific to the current rendering.</param>
        public void SetStroke(object brush)
        {
            if (brush is int)
            {
                SetStroke((int)brush);
                return;
            }
            // Only a SolidBrush can be used as a stroke. Any other object, including null, leaves
            // the pen transparent and _strokeBrush null, so text then falls back only to
            // _fillBrush.
            _strokeBrush = brush as SolidBrush;
            if (_strokeBrush != null)
                SetStroke(((SolidBrush)_strokeBrush).Color.ToArgb());
            else
                _pen.Color = Color.Transparent;
        }

        /// <summary>
        /// Sets the fill brush.
        /// </summary>
        /// <param name="brush">The brush type specific to the current rendering.</param>
        public void SetFill(object brush)
        {
            if (brush is int)
            {
                SetFill((int)brush);
                return;
            }
            _fillBrush = brush as Brush;
        }

        /// <summary>
        /// Sets Graphics object.
        /// </summary>
        /// <param name="g">Graphics.</param>
        public virtual void SetGraphics(Graphics g, bool isExport = false)
        {
            _g = g;
            IsExport = isExport;

            if (_pen == null)
            {
                _pen = new Pen(Color.Black);
            }

            if (_brush == null)
            {
                _brush = new SolidBrush(Color.Gray);
            }

            if (_font == null)
            {
                _font = new Font(FontFamily.GenericSansSerif, 10.0f);
                _isDefaultFont = true;
            }
        }

        /// <summary>
        /// Draws a line.
        /// </summary>
        /// <param name="x1">The top-left corner first coordinate.</param>
        /// <param name="y1">The top-left corner second coordinate.</param>
        /// <param name="x2">The bottom-right corner first coordinate.</param>
        /// <param name="y2">The bottom-right corner second coordinate.</param>
        public virtual void DrawLine(double x1, double y1, double x2, double y2)
        {
            if (!HasStroke)
                return;

            // With a clip rectangle set, the segment is clipped by hand before drawing, and a
            // segment fully outside is skipped. SetClipRect also sets the GDI+ clip.
            if (_clipRect.HasValue)
            {
                var segment = ClippingUtil.CalPolySegment(_clipRect.Value, new[] { new _Point(x1, y1), new _Point(x2, y2) });
                if (segment != null)
                {
                    _g.DrawLine(_pen, (float)segment[0].X, (float)segment[0].Y, (float)segment[1].X, (float)segment[1].Y);
                }
            }
            else
            {
                _g.DrawLine(_pen, (float)x1, (float)y1, (float)x2, (float)y2);
            }
        }

        /// <summary>
        /// Draws a set of lines.
        /// </summary>
        /// <param name="xs">The first coordinate.</param>
        /// <param name="ys">The second coordinate.</param>
        public virtual void DrawLines(double[] xs, double[] ys)
        {
            var len = xs.Length;
            if (len < 2)
                return;
            if (!HasStroke)
                return;

            if (_clipRect.HasValue)
            {
                var lines = ClippingUtil.CalPolylineSegments(xs, ys, _clipRect.Value);
                foreach (var line in lines)
                {
                    _g.DrawLines(_pen, line);
                }
            }
            else
            {
                PointF[] pts = new PointF[len];
                for (int i = 0; i < len; i++)
                {
                    var x = (float)xs[i];
                    var y = (float)ys[i];
                    pts[i] = new PointF(x, y);
                }
                _g.DrawLines(_pen, pts);
            }
        }

        /// <summary>
        /// Draws a set of lines.
        /// </summary>
        /// <param name="xs">The first coordinate.</param>
        /// <param name="ys">The second coordinate.</param>
        public void DrawLines(IList<double> xs, IList<double> ys)
        {
            int count = xs.Count;
            if (count < 2)
            {
                return;
            }

            // Long polylines are sent to GDI+ in chunks of 2001 points. Neighbouring chunks share
            // an end point (j becomes the next i), so the line stays continuous. Example: 4500
            // points gives chunks 0–2000, 2000–4000 and 4000–4499. This overload ignores HasStroke
            // and the clip rectangle.
            if (count > 2000)
            {
                PointF[] pts = new PointF[2001];
                int j;
                for (int i = 0; i < count - 1; i = j)
                {
                    j = i + 2000;
                    if (j >= count)
                    {
                        j = count - 1;
                        // The last chunk is shorter, so the buffer is reallocated to its exact
                        // size. DrawLines would otherwise draw stale points left over from the
                        // previous chunk.
                        pts = new PointF[j - i + 1];
                    }
                    for (int k = 0; k < pts.Length; k++)
                    {
                        pts[k] = new PointF((float)xs[i + k], (float)ys[i + k]);
                    }
                    _g.DrawLines(_pen, pts);
                }
            }
            else
            {
                PointF[] points = new PointF[count];
                for (int m = 0; m < count; m++)
                {
                    points[m] = new PointF((float)xs[m], (float)ys[m]);
                }
                _g.DrawLines(_pen, points);
            }
        }

        /// <summary>
        /// Draws a polygon.
        /// </summary>
        /// <param name="xs">X coordinate.</param>
        /// <param name="ys">Y coordinate.</param>
        public virtual void DrawPolygon(double[] xs, double[] ys)
        {
            // Every GDI+ exception is swallowed here, so a bad polygon leaves nothing drawn
            // instead of stopping the whole render. ys must be at least as long as xs.
            try
            {
                var len = xs.Length;

                if (len < 2)
                    return;

                PointF[] pts = new PointF[len];
                for (int i = 0; i < len; i++)
                {
                    pts[i] = new PointF((float)xs[i], (float)ys[i]);
                }
                if (_fillBrush != null)
                    _g.FillPolygon(_fillBrush, pts);

                if (_pen.Color != Color.Transparent && HasStroke)
                    _g.DrawPolygon(_pen, pts);
            }
            catch { }
        }

        /// <summary>
        /// Draws an image.
        /// </summary>
        /// <param name="source">Type of image depends on platformTypically:iOS => UIImage,Windows =>System.Drawing.Image.</param>
        /// <param name="x">The X coordinate.</param>
        /// <param name="y">The Y coordinate.</param>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        public void DrawImage(object source, double x, double y, double w, double h)
        {
            var image = source as Image;
            if (image != null)
            {
                _g.DrawImage(image, (int)x, (int)y, (int)w, (int)h);
            }
        }

        /// <summary>
        /// Draws a rectangle.
        /// </summary>
        /// <param name="x">The top-left corner first coordinate.</param>
        /// <param name="y">The top-left corner second coordinate.</param>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        public virtual void DrawRect(double x, double y, double w, double h)
        {
            // The visibility tests read _brush and _pen, not _fillBrush. A zero ARGB (fully
            // transparent black) counts as "no fill" or "no stroke" even when _fillBrush is some
            // other brush.
            var fillColor = _brush.Color.ToArgb();
            var strokeColor = _pen.Color.ToArgb();
            bool drawDirect = true;

            if (_clipRect.HasValue)
            {
                var clipRect = _clipRect.Value;
                // The second corner is tested with x + w and y + w (width used for both), so the
                // fast path depends on w as well as h for its vertical extent.
                if (!(clipRect.Contains(x, y) && clipRect.Contains(x + w, y + w)))
                {
                    drawDirect = false;
                    // When partly outside, only the fill is cut to the clip area. The outline is
                    // drawn at its full size as a polygon and then limited by the GDI+ clip that
                    // SetClipRect set.
                    _Rect oriRect = new _Rect(x, y, w, h);
                    _Rect clippedRect = _Rect.Intersect(_clipRect.Value, oriRect);
                    if (clippedRect != _Rect.Empty)
                    {
                        if (fillColor != 0 && _fillBrush != null)
                        {
                            _g.FillRectangle(_fillBrush, (float)clippedRect.Left, (float)clippedRect.Top, (float)clippedRect.Width, (float)clippedRect.Height);
                        }
                        if (strokeColor != 0 && HasStroke)
                        {
                            try
                            {
                                _g.DrawPolygon(_pen, new[] { new PointF((float)x, (float)y), new PointF((float)(x + w), (float)y), new PointF((float)(x + w), (float)(y + h)), new PointF((float)x, (float)(y + h)) });
                            }
                            catch { }
                        }
                    }
                }
            }

            if (drawDirect)
            {
                if (fillColor != 0 && _fillBrush != null)
                {
                    _g.FillRectangle(_fillBrush, (float)x, (float)y, (float)w, (float)h);
                }
                if (strokeColor != 0 && HasStroke)
                {
                    _g.DrawRectangle(_pen, (float)x, (float)y, (float)w, (float)h);
                }
            }
        }

        /// <summary>
        /// Draws an ellipse.
        /// </summary>
        /// <param name="cx">The center first coordinate.</param>
        /// <param name="cy">The center second coordinate.</param>
        /// <param name="rx">The radius on the X axis</param>
        /// <param name="ry">The radius on the Y axis.</param>
        public virtual void DrawEllipse(double cx, double cy, double rx, double ry)
        {
            var left = (float)(cx - rx);
            var top = (float)(cy - ry);
            var w = (float)(2 * rx);
            var h = (float)(2 * ry);
            if (_brush.Color.ToArgb() != 0 && _fillBrush != null)
                _g.FillEllipse(_fillBrush, left, top, w, h);
            if (_pen.Color.ToArgb() != 0 && HasStroke)
                _g.DrawEllipse(_pen, left, top, w, h);
        }

        /// <summary>
        /// Draws a set of rectangles.
        /// </summary>
        /// <param name="rects"></param>
        public void DrawRects(_Rect[] rects)
        {
            int len = rects.Length;
            RectangleF[] rects2 = new RectangleF[len];
            for (int i = 0; i < len; i++)
            {
                _Rect r = rects[i];
                rects2[i] = new RectangleF((float)r.Left, (float)r.Top, (float)r.Width, (float)r.Height);
            }
            _g.DrawRectangles(_pen, rects2);
        }

        /// <summary>
        /// Measures the size of the specified string when drawn with the current font.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <returns>The size of the string.</returns>
        public _Size MeasureString(string s)
        {
            var sz = _g.MeasureString(s, _font);
            return new _Size(sz.Width, sz.Height);
        }

        /// <summary>
        /// Measures the size of the specified string when drawn with the current font.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <returns>The size of the string.</returns>
        public _Size MeasureString(string s, _Size layoutSize)
        {
            var sz = _g.MeasureString(s, _font, new SizeF((float)layoutSize.Width, (float)layoutSize.Height));
            return new _Size(sz.Width, sz.Height);
        }

        /// <summary>
        /// Draws the specified string at the specified position with the current fill and font.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <param name="pos">The position.</param>
        public void DrawString(string s, _Point pos)
        {
            var brush = _fillBrush ?? _strokeBrush;
            if (brush != null)
                _g.DrawString(s, _font, brush, new PointF((float)pos.X, (float)pos.Y));
        }

        /// <summary>
        /// Draws the specified string at the specified position with the current fill and font.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <param name="area">The position and layout area.</param>
        public void DrawString(string s, _Rect area, TextWrapping textWrapping = TextWrapping.NoWrap)
        {
            var brush = _fillBrush ?? _strokeBrush;
            if (brush != null)
                _g.DrawString(s, _font, brush, new RectangleF((float)area.Left, (float)area.Top, (float)area.Width, (float)area.Height));
        }

        /// <summary>
        /// Draws the specified string at the specified position with the current fill and font.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <param name="pos">The position.</param>
        /// <param name="center">The center.</param>
        /// <param name="angle">The rotation angle.</param>
        public void DrawStringRotated(string s, _Point pos, _Point center, double angle)
        {
            var brush = _fillBrush ?? _strokeBrush;
            if (brush != null)
            {
                var mx = _g.Transform;
                // The rotation is applied to a copy of the current transform, and the original is
                // put back afterwards, so later drawing is not rotated. The angle is negated for
                // GDI+ and taken in degrees. The text is drawn one line-height above pos, so pos
                // marks its baseline-bottom corner.
                using (var m = mx.Clone())
                {
                    var sz = _g.MeasureString(s, _font);
                    m.RotateAt((float)-angle, new PointF((float)center.X, (float)center.Y));
                    _g.Transform = m;
                    _g.DrawString(s, _font, brush, new PointF((float)pos.X, (float)pos.Y - sz.Height));
                    _g.Transform = mx;
                }
            }
        }

        /// <summary>
        /// Sets the clipping rectangle.
        /// </summary>
        /// <param name="clipRect">The rectangle.</param>
        public void SetClipRect(_Rect? clipRect)
        {
            // The rectangle is stored for manual line clipping and also set as the GDI+ clip.
            // Passing null clears both.
            _clipRect = clipRect;
            if (clipRect.HasValue)
            {
                var r = clipRect.Value;
                _g.SetClip(new RectangleF((float)r.Left, (float)r.Top, (float)r.Width, (float)r.Height));
            }
            else
            {
                _g.ResetClip();
            }
        }

        /// <summary>
        /// Draws a pie segment.
        /// </summary>
        /// <param name="cx">The x coordinate of the pie center.</param>
        /// <param name="cy">The y coordinate of the pie center.</param>
        /// <param name="radius">The radius of the pie.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="sweep">The sweep.</param>
        public void DrawPieSegment(double cx, double cy, double radius, double angle, double sweep)
        {
            // Radii under one pixel are skipped. Angles arrive in radians and GDI+ wants degrees,
            // so for example π/2 becomes 90.
            if (radius < 1)
                return;
            var start = (float)(angle * 180 / Math.PI);
            var sweep2 = (float)(sweep * 180 / Math.PI);
            float diameter = (float)(2 * radius);

            if (_brush.Color.ToArgb() != 0 && _fillBrush != null)
                _g.FillPie(_fillBrush, (float)(cx - radius), (float)(cy - radius), diameter, diameter, start, sweep2);

            if (_pen.Color.ToArgb() != 0 && HasStroke)
            {
                // An exact full turn is outlined as an ellipse, so DrawPie adds no radius line
                // from the centre. A sweep only close to 2π still gets one.
                bool drawFullCircle = sweep == 2 * Math.PI;
                var oldLineJoin = _pen.LineJoin;
                // Round joins for the pie outline only; the earlier join is restored afterwards.
                _pen.LineJoin = LineJoin.Round;
                if (drawFullCircle)
                {
                    _g.DrawEllipse(_pen, (float)(cx - radius), (float)(cy - radius), diameter, diameter);
                }
                else
                {
                    _g.DrawPie(_pen, (float)(cx - radius), (float)(cy - radius), diameter, diameter, start, sweep2);
                }
                _pen.LineJoin = oldLineJoin;
            }
        }

        /// <summary>
        /// Draws a donut segment. A donut segment is like a pie segment, but with a hollow center.
        /// </summary>
        /// <param name="cx">The x coordinate of the pie center.</param>
        /// <param name="cy">The y coordinate of the pie center.</param>
        /// <param name="radius">The radius of the pie, which is also the outer radius of the donut segment.</param>
        /// <param name="innerRadius">The radius of the hollow center of the pie, which is the inner radius of the donut segment.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="sweep">The sweep.</param>
        public void DrawDonutSegment(double cx, double cy, double radius, double innerRadius, double angle, double sweep)
        {
            if (radius < 1)
                return;

            var sa = (float)(angle * 180 / Math.PI);
            var ss = (float)(sweep * 180 / Math.PI);
            float diameterOuter = (float)(radius * 2);
            float diameterInner = (float)(innerRadius * 2);

            // corner positions of the segment
            var p1 = new PointF((float)cx, (float)cy);
            p1.X += (float)(radius * Math.Cos(angle));
            p1.Y += (float)(radius * Math.Sin(angle));
            var ea = angle + sweep;
            var p2 = new PointF((float)cx, (float)cy);
            p2.X += (float)(radius * Math.Cos(ea));
            p2.Y += (float)(radius * Math.Sin(ea));
            var p3 = new PointF((float)cx, (float)cy);
            p3.X += (float)(innerRadius * Math.Cos(ea));
            p3.Y += (float)(innerRadius * Math.Sin(ea));
            var p4 = new PointF((float)cx, (float)cy);
            p4.X += (float)(innerRadius * Math.Cos(angle));
            p4.Y += (float)(innerRadius * Math.Sin(angle));

            // the idea here is to draw a figure along the segment border,
            // that is, whose points are the ends of the segment radii and the points along the 
            // corresponding arcs
            var path = new GraphicsPath();
            path.StartFigure();
            path.AddLine(p4, p1);
            path.AddArc((float)(cx - radius), (float)(cy - radius), diameterOuter, diameterOuter, sa, ss);
            path.AddLine(p2, p3);
            path.AddArc((float)(cx - innerRadius), (float)(cy - innerRadius), diameterInner, diameterInner, sa + ss, -ss);
            path.CloseFigure();

            if (_brush.Color.ToArgb() != 0 && _fillBrush != null)
                _g.FillPath(_fillBrush, path);

            if (_pen.Color.ToArgb() != 0 && HasStroke)
                _g.DrawPath(_pen, path);
        }

        /// <summary>
        /// Disposes rendering engine.
        /// </summary>
        public void Dispose()
        {
            if (_pen != null)
            {
                _pen.Dispose();
                _pen = null;
            }
            if (_brush != null)
            {
                _brush.Dispose();
                _brush = null;
            }
            if (_font != null)
            {
                if (_isDefaultFont)
                    _font.Dispose();
                _font = null;
            }
        }

        /// <summary>
        /// Draws the specified image at the specified position, when imageWrapping is turned on the image will be repeated.
        /// </summary>
        /// <param name="source">The image.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        public void DrawTiledImage(object source, double x, double y, double w, double h)
        {
            var image = source as Bitmap;
            if (image != null)
            {
                // The tile starts at the surface origin, not at (x, y), because the brush has no
                // transform applied.
                using (var br = new TextureBrush(image, WrapMode.Tile))
                {
                    _g.FillRectangle(br, new RectangleF((float)x, (float)y, (float)w, (float)h));
                }
            }
        }

        /// <summary>
        /// Measures the size of the specified string when drawn vertically with the current font.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <returns>The size of the string.</returns>
        public _Size MeasureVerticalString(string s)
        {
            // Int32.MaxValue as the width means the text is not wrapped while it is measured.
            SizeF sz = _g.MeasureString(s, _font, Int32.MaxValue, _verticalStringFormat);
            return new _Size(sz.Width, sz.Height);
        }

        /// <summary>
        /// Draws the specified string vertically at the specified position with the current fill and font.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <param name="pos">The position.</param>
        public void DrawVerticalString(string s, _Point pos)
        {
            var brush = _fillBrush ?? _strokeBrush;
            if (brush != null)
                _g.DrawString(s, _font, brush, new PointF((float)pos.X, (float)pos.Y), _verticalStringFormat);
        }

        /// <summary>
        /// Indicates if stroke is visible.
        /// </summary>
        protected bool HasStroke => _strokePattern == null || _strokePattern.Length > 0;

        /// <summary>
        /// Graphics object.
        /// </summary>
        protected Graphics _g;
        /// <summary>
        /// Stroke pen.
        /// </summary>
        protected Pen _pen;
        /// <summary>
        /// Current brush.
        /// </summary>
        protected SolidBrush _brush;
        /// <summary>
        /// Current font.
        /// </summary>
        protected Font _font;
        /// <summary>
        /// Indicates is the font is default.
        /// </summary>
        private bool _isDefaultFont;

        /// <summary>
        /// Stroke brush.
        /// </summary>
        protected Brush _strokeBrush;
        /// <summary>
        /// Fill brush.
        /// </summary>
        protected Brush _fillBrush;
        /// <summary>
        /// Stroke pattern (dash lengths).
        /// </summary>
        protected float[] _strokePattern;
        /// <summary>
        /// Clipping rectangle.
        /// </summary>
        private _Rect? _clipRect;
    }

    /// <summary>
    /// A GraphicsRenderEngine subclass that renders shapes in a Sketch mode.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SketchGraphicsRenderEngine : GraphicsRenderEngine, IRenderEngine3
    {
        private Rough.Net.SketchHelper _sketch;
        /// <summary>
        /// This stays false until it is set, so the plain drawing from the base class is used by
        /// default.
        /// </summary>
        private bool _sketchMode;

        /// <summary>
        /// Initializes a new instance of <see cref="SketchGraphicsRenderEngine"/>
        /// </summary>
        public SketchGraphicsRenderEngine() : base() {
            _sketch = new Rough.Net.SketchHelper(this);
        }

        /// <summary>
        /// Sets Graphics object.
        /// </summary>
        /// <param name="g">Graphics.</param>
        public override void SetGraphics(Graphics g, bool isExport = false)
        {
            base.SetGraphics(g, isExport);
            // The sketch helper is reset for each new surface so that state from the previous
            // surface is not carried over.
            _sketch.Reset();
        }

        /// <summary>
        /// Gets or sets a value indicating possibility to use sketch mode.
        /// When true, lines, rectangles, polygons and ellipses are drawn in a sketch style.
        /// </summary>
        public bool SketchMode
        {
            get { return _sketchMode; }
            set { _sketchMode = value; }
        }

        /// <summary>
        /// Draws a Bezier curve.
        /// </summary>
        /// <param name="x1">x coordinate of the start point</param>
        /// <param name="y1">y coordinate of the start point</param>
        /// <param name="x2">x coordinate of the first control point</param>
        /// <param name="y2">y coordinate of the first control point</param>
        /// <param name="x3">x coordinate of the second control point</param>
        /// <param name="y3">y coordinate of the second control point</param>
        /// <param name="x4">x coordinate of the end point</param>
        /// <param name="y4">y coordinate of the end point</param>
        public void DrawBezier(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
        {
            if (!HasStroke)
                return;

            // don't draw the curves that resembled straight lines
            double dx = x2 - x1, dy = y2 - y1;
            if (dx * dx + dy * dy <= 1)
            {
                _g.DrawLine(_pen, (float)x1, (float)y1, (float)x4, (float)y4);
            }
            else
            {
                _g.DrawBezier(_pen, (float)x1, (float)y1, (float)x2, (float)y2, (float)x3, (float)y3, (float)x4, (float)y4);
            }
        }

        /// <summary>
        /// Draws a rectangle.
        /// </summary>
        /// <param name="x">The top-left corner first coordinate.</param>
        /// <param name="y">The top-left corner second coordinate.</param>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        public override void DrawRect(double x, double y, double w, double h)
        {
            if (SketchMode)
            {
                // In sketch mode the fill stays a normal, exact rectangle, and only the outline is
                // hand-drawn by the sketch helper. Sketched shapes skip the manual line clipping.
                if (_brush.Color.ToArgb() != 0 && _fillBrush != null)
                    _g.FillRectangle(_fillBrush, (float)x, (float)y, (float)w, (float)h);
                _sketch.DrawRect(x, y, w, h);
            }
            else
            {
                base.DrawRect(x, y, w, h);
            }
        }

        /// <summary>
        /// Draws a set of lines.
        /// </summary>
        /// <param name="xs">The first coordinate.</param>
        /// <param name="ys">The second coordinate.</param>
        public override void DrawLines(double[] xs, double[] ys)
        {
            if (SketchMode)
            {
                _sketch.DrawLines(xs, ys);
            }
            else
            {
                base.DrawLines(xs, ys);
            }
        }

        /// <summary>
        /// Draws a line.
        /// </summary>
        /// <param name="x1">The top-left corner first coordinate.</param>
        /// <param name="y1">The top-left corner second coordinate.</param>
        /// <param name="x2">The bottom-right corner first coordinate.</param>
        /// <param name="y2">The bottom-right corner second coordinate.</param>
        public override void DrawLine(double x1, double y1, double x2, double y2)
        {
            if (SketchMode)
            {
                _sketch.DrawLine(x1, y1, x2, y2);
            }
            else
            {
                base.DrawLine(x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// Draws a polygon.
        /// </summary>
        /// <param name="xs">X coordinate.</param>
        /// <param name="ys">Y coordinate.</param>
        public override void DrawPolygon(double[] xs, double[] ys)
        {
            if (SketchMode)
            {
                var len = xs.Length;

                // Same rule as the base class: fewer than two points draws nothing.
                if (len < 2)
                    return;

                if (_fillBrush != null)
                {
                    PointF[] pts = new PointF[len];
                    for (int i = 0; i < len; i++)
                    {
                        pts[i] = new PointF((float)xs[i], (float)ys[i]);
                    }
                    _g.FillPolygon(_fillBrush, pts);
                }

                _sketch.DrawPolygon(xs, ys);
            }
            else
            {
                base.DrawPolygon(xs, ys);
            }
        }

        /// <summary>
        /// Draws an ellipse.
        /// </summary>
        /// <param name="cx">The center first coordinate.</param>
        /// <param name="cy">The center second coordinate.</param>
        /// <param name="rx">The radius on the X axis</param>
        /// <param name="ry">The radius on the Y axis.</param>
        public override void DrawEllipse(double cx, double cy, double rx, double ry)
        {
            if (SketchMode)
            {
                _sketch.DrawEllipse(cx, cy, rx, ry);
            }
            else
                base.DrawEllipse(cx, cy, rx, ry);
        }
    }

    internal class ClippingUtil
    {
        /// <summary>
        /// Clips a polyline to clipRect one segment at a time and joins the surviving pieces into
        /// runs. A new run starts wherever a clipped segment does not begin at the last point of
        /// the current run, for example where the line leaves and re-enters the rectangle. Fewer
        /// than two points gives an empty list.
        /// </summary>
        public static List<PointF[]> CalPolylineSegments(double[] xs, double[] ys, _Rect clipRect)
        {
            List<PointF[]> result = new List<PointF[]>();
            List<PointF> tmpPoints = null;
            int ptsLen = xs.Length;
            for (int i = 1; i < ptsLen; i++)
            {
                _Point[] pres = CalPolySegment(clipRect, new[] { new _Point(xs[i - 1], ys[i - 1]), new _Point(xs[i], ys[i]) });
                if (pres != null)
                {
                    if (tmpPoints == null)
                    {
                        tmpPoints = new List<PointF>();
                        tmpPoints.Add(new PointF((float)pres[0].X, (float)pres[0].Y));
                        tmpPoints.Add(new PointF((float)pres[1].X, (float)pres[1].Y));
                    }
                    else
                    {
                        PointF p = tmpPoints.Last();
                        // The comparison uses exact float equality. Because CalPolySegment may
                        // swap endpoints, a continuing segment that came back reversed also starts
                        // a new run.
                        if (p.X != (float)pres[0].X || p.Y != (float)pres[0].Y)
                        {
                            result.Add(tmpPoints.ToArray());
                            tmpPoints = new List<PointF>();
                            tmpPoints.Add(new PointF((float)pres[0].X, (float)pres[0].Y));
                            tmpPoints.Add(new PointF((float)pres[1].X, (float)pres[1].Y));
                        }
                        else
                        {
                            tmpPoints.Add(new PointF((float)pres[1].X, (float)pres[1].Y));
                        }
                    }
                }
            }
            if (tmpPoints != null && tmpPoints.Count > 0)
            {
                result.Add(tmpPoints.ToArray());
            }
            return result;
        }

        /// <summary>
        /// Clips the segment pts[0]-pts[1] to clipRect with Cohen–Sutherland. Returns the clipped
        /// pair, or null when nothing of it lies inside. The returned endpoints may come back in
        /// swapped order, because the loop swaps them whenever the first one is already inside.
        /// </summary>
        public static _Point[] CalPolySegment(_Rect clipRect, _Point[] pts)
        {
            int c1, c2, c;
            double m = 0.0;
            double im = 0.0;
            bool isDrawable = false;
            _Point src = new _Point(pts[0].X, pts[0].Y);
            _Point src2 = new _Point(pts[1].X, pts[1].Y);
            c1 = GetOutcode(clipRect, src.X, src.Y);
            c2 = GetOutcode(clipRect, src2.X, src2.Y);
            double dx = src2.X - src.X, dy = src2.Y - src.Y;
            // m is dy/dx and is used only for left/right crossings; im is dx/dy and is used only
            // for top/bottom crossings. A zero dx leaves m at 0, which is never needed: a vertical
            // line can only be outside on the top/bottom side, except when it lies wholly left or
            // right, and the trivial-reject test catches that first.
            if (dx != 0)
            {
                m = dy / dx;
            }
            else // infinity slope if dy not equal to 0
            {
                // A zero-length segment has no slope either way, so it is kept only if the point
                // is inside.
                if (dy == 0)
                {
                    if (c1 == 0 && c2 == 0)
                    {
                        return new _Point[] { new _Point(src.X, src.Y), new _Point(src2.X, src2.Y) };
                    }
                    {
                        return null;
                    }
                }
            }
            if (dy != 0)
            {
                im = dx / dy;
            }
            // Each pass moves one endpoint onto one edge and clears at least one of its outcode
            // bits. Five passes are enough for both endpoints, since each has at most two bits. If
            // the loop ends without acceptance, null is returned.
            for (c = 4; c >= 0; --c)
            {
                // Both ends lie beyond the same edge, so the segment cannot cross the rectangle.
                if ((c1 & c2) > 0)
                    break;
                if (c1 == 0 && c2 == 0)
                {
                    isDrawable = true;
                    break;
                }
                // Always clip the endpoint that is outside; swap so src is that endpoint.
                if (c1 == 0)
                {
                    var tmp = c1;
                    c1 = c2;
                    c2 = tmp;
                    var tmp2 = src.X;
                    src.X = src2.X;
                    src2.X = tmp2;
                    tmp2 = src.Y;
                    src.Y = src2.Y;
                    src2.Y = tmp2;
                }

                // Example: clipRect Left=0, src=(-10,5), src2=(10,15), m=0.5. Then src.Y becomes
                // 5+0.5*10=10 and src.X becomes 0.
                if ((c1 & 1) > 0)
                {
                    src.Y += m * (clipRect.Left - src.X);
                    src.X = clipRect.Left;
                }
                else if ((c1 & 2) > 0)
                {
                    src.Y += m * (clipRect.Right - src.X);
                    src.X = clipRect.Right;
                }
                else if ((c1 & 4) > 0)
                {
                    src.X += im * (clipRect.Bottom - src.Y);
                    src.Y = clipRect.Bottom;
                }
                else if ((c1 & 8) > 0)
                {
                    src.X += im * (clipRect.Top - src.Y);
                    src.Y = clipRect.Top;
                }
                // Recompute after the move. The point can still be outside on the other axis,
                // which the next pass handles.
                c1 = GetOutcode(clipRect, src.X, src.Y);
            }
            if (isDrawable)
            {
                return new _Point[] { new _Point(src.X, src.Y), new _Point(src2.X, src2.Y) };
            }
            return null;
        }

        /// <summary>
        /// Cohen–Sutherland outcode: bit 1 = left of Left, 2 = right of Right, 4 = below Bottom (y
        /// greater), 8 = above Top (y less). Left/right are exclusive, as are bottom/top, so at
        /// most two bits are set and 0 means inside or on the border.
        /// </summary>
        static int GetOutcode(_Rect rect, double x, double y)
        {
            int c = 0;
            if (x < rect.Left) c++;
            else if (x > rect.Right) c += 2;
            if (y > rect.Bottom) c += 4;
            else if (y < rect.Top) c += 8;
            return c;
        }

        /// <summary>
        /// Same Cohen–Sutherland clip as CalPolySegment, but on ref coordinates. It writes them
        /// back only when it returns true; on false the inputs are left unchanged.
        /// </summary>
        public static bool CalLinearClip(_Rect rect, ref double x0, ref double y0, ref double x1, ref double y1)
        {
            int c1, c2, c;
            double m = 0.0;
            double im = 0.0;
            bool isDrawable = false;
            double x0_2 = x0;
            double y0_2 = y0;
            double x1_2 = x1;
            double y1_2 = y1;
            c1 = GetOutcode(rect, x0_2, y0_2);
            c2 = GetOutcode(rect, x1_2, y1_2);
            double dx = x1_2 - x0_2, dy = y1_2 - y0_2;
            if (dx != 0)
            {
                m = dy / dx;
            }
            else // infinity slope if dy not equal to 0
            {
                if (dy == 0)
                {
                    if (c1 == 0 && c2 == 0)
                    {
                        x0 = x0_2;
                        y0 = y0_2;
                        x1 = x1_2;
                        y1 = y1_2;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            if(dy != 0)
            {
                im = dx / dy;
            }
            for (c = 4; c >= 0; --c)
            {
                if ((c1 & c2) > 0)
                    break;
                if (c1 == 0 && c2 == 0)
                {
                    isDrawable = true;
                    break;
                }
                // The outside endpoint is moved into x0_2/y0_2, so on success x0/y0 and x1/y1 may
                // be exchanged compared with the input.
                if (c1 == 0)
                {
                    var tmp = c1;
                    c1 = c2;
                    c2 = tmp;
                    var tmp2 = x0_2;
                    x0_2 = x1_2;
                    x1_2 = tmp2;
                    tmp2 = y0_2;
                    y0_2 = y1_2;
                    y1_2 = tmp2;
                }

                if ((c1 & 1) > 0)
                {
                    y0_2 += m * (rect.Left - x0_2);
                    x0_2 = rect.Left;
                }
                else if ((c1 & 2) > 0)
                {
                    y0_2 += m * (rect.Right - x0_2);
                    x0_2 = rect.Right;
                }
                else if ((c1 & 4) > 0)
                {
                    x0_2 += im * (rect.Bottom - y0_2);
                    y0_2 = rect.Bottom;
                }
                else if ((c1 & 8) > 0)
                {
                    x0_2 += im * (rect.Top - y0_2);
                    y0_2 = rect.Top;
                }
                c1 = GetOutcode(rect, x0_2, y0_2);
            }
            if (isDrawable)
            {
                x0 = x0_2;
                y0 = y0_2;
                x1 = x1_2;
                y1 = y1_2;
                return true;
            }
            return false;
        }
    }
}
