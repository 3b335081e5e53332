/*
 * Draws every annotation of a layer onto a render engine, clipped to the chart's plot rectangle,
 * and keeps a hit-test record for each one that is drawn. Render picks a drawing method by the
 * annotation's interface. Each drawing method gets pixel coordinates from CalculatePosition, which
 * turns the annotation's attachment mode and point into a position, and often shifts that position
 * with GetOffsetPosition. Each drawing method then stores bounds in _sizeBuffer through
 * SaveBufferSize. HitTest reads that buffer, so it only reflects the most recent Render call, and
 * before any Render it finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart.Annotation
{
    /// <summary>
    /// Provides arguments for the AnnotationRendering and AnnotationRendered event.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class AnnotationRenderEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the annotation being rendered.
        /// </summary>
        public IAnnotationBase Annotation { get; }

        /// <summary>
        /// Gets the rendering engine.
        /// </summary>
        public IRenderEngine RenderEngine { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationRenderEventArgs"/> class.
        /// </summary>
        /// <param name="annotation">The annotation being rendered.</param>
        /// <param name="engine">The rendering engine.</param>
        public AnnotationRenderEventArgs(IAnnotationBase annotation, IRenderEngine engine)
        {
            Annotation = annotation;
            RenderEngine = engine;
        }
    }

    /// <summary>
    /// Stateful between calls: Render caches the plot rectangle and rebuilds the hit-test buffer,
    /// so CalculatePosition's Relative mode and HitTest both depend on a prior Render.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class AnnotationRenderer
    {
        IChart _chart;
        /// <summary>
        /// Plot rectangle captured at the start of each Render; Relative attachment reads it, so
        /// until the first Render it holds the struct's default value.
        /// </summary>
        _Rect _plotRect;

        public AnnotationRenderer(IChart chart)
        {
            _chart = chart;
        }

        /// <summary>
        /// Occurs when an annotation rendering method is invoked.
        /// </summary>
        public event EventHandler<AnnotationRenderEventArgs> AnnotationRendering;
        /// <summary>
        /// Raised with the annotation layer as sender, before the annotation's drawing method runs.
        /// </summary>
        void OnAnnotationRendering(object sender, AnnotationRenderEventArgs e)
        {
            if (AnnotationRendering != null)
            {
                AnnotationRendering(sender, e);
            }
        }

        /// <summary>
        /// Occurs after an annotation rendering method is invoked.
        /// </summary>
        public event EventHandler<AnnotationRenderEventArgs> AnnotationRendered;
        /// <summary>
        /// Raised after the drawing method, even when that method returned early because the
        /// position could not be resolved.
        /// </summary>
        void OnAnnotationRendered(object sender, AnnotationRenderEventArgs e)
        {
            if (AnnotationRendered != null)
            {
                AnnotationRendered(sender, e);
            }
        }

        // Rendering
        public void Render(IAnnotationLayer annotationLayer, IRenderEngine engine)
        {
            // Returns before the buffer is cleared, so hit testing keeps answering from the
            // previous successful pass.
            if (annotationLayer == null || engine == null)
            {
                return;
            }

            // Refreshed before any position is computed, because Relative attachment maps
            // fractions onto this rectangle.
            this._plotRect = _chart.GetPlotRect();

            // Emptied so the buffer holds only entries from this pass; entries are then appended
            // in draw order.
            _sizeBuffer.Clear();

            engine.SetClipRect(new _Rect(_plotRect.Left, _plotRect.Top, _plotRect.Width, _plotRect.Height));

            foreach (var anno in annotationLayer.Annotations)
            {
                OnAnnotationRendering(annotationLayer, new AnnotationRenderEventArgs(anno, engine));

                // The first matching interface wins, with text checked first. An annotation
                // matching none still raises both events but is not drawn and gets no hit-test
                // entry.
                if(anno is IText)
                {
                    RenderText((IText)anno, engine);
                }                
                else if (anno is ILine)
                {
                    RenderLine((ILine)anno, engine);
                }
                else if (anno is IPolygon)
                {
                    RenderPolygon((IPolygon)anno, engine);
                }
                else if (anno is IImage)
                {
                    RenderImage((IImage)anno, engine);
                }
                else if (anno is IShape)
                {
                    RenderShape((IShape)anno, engine);
                }

                OnAnnotationRendered(annotationLayer, new AnnotationRenderEventArgs(anno, engine));
            }

            // Clears the clip so later drawing on the same engine is not limited to the plot area.
            engine.SetClipRect(null);
        }

        /// <summary>
        /// Hit test for the annotation at the specified point.
        /// </summary>
        /// <param name="pt">Mouse point.</param>
        /// <param name="minDist">Min. distance between an annotation bounding rect and point.</param>
        /// <returns>IAnnotationBase.</returns>
        public IAnnotationBase HitTest(_Point pt, int minDist)
        {
            // Walks the buffer backwards, so the annotation drawn last, which sits on top, is
            // found first. The cheap bounds check short-circuits the finer per-annotation test.
            // The method returns null when nothing matches or the buffer is empty.
            for (var i = _sizeBuffer.Count - 1; i >= 0; i--)
            {
                if (_sizeBuffer[i].IsInsideBounds(pt, minDist) && _sizeBuffer[i].HitTest(pt, minDist))
                {
                    return _sizeBuffer[i].Annotation;
                }
            }            
            return null;
        }

        void RenderText(IText anno, IRenderEngine engine)
        {
            var style = anno.GetStyle(null);

            engine.SetFont(style.Font);
            engine.SetFill(style.Stroke);
            // A NaN coordinate means the attachment could not be resolved, for example a missing
            // series or an out-of-range point index. The annotation is then skipped with no buffer
            // entry.
            var point = CalculatePosition(anno);

            if (double.IsNaN(point.X) || double.IsNaN(point.Y)) return;

            var size = engine.MeasureString(anno.Content);

            // The offset point is the centre of the text box, so subtracting half the size gives
            // its top-left. Example: point (100,50), size 40x20, Top gives centre (100,40) and
            // top-left (80,30).
            var op = GetOffsetPosition(anno.Position, size, point);
            var location = new _Point(op.X - size.Width / 2, op.Y - size.Height / 2);
            var angle = anno.Angle;
            // Only an exact zero angle takes the plain path. Any other angle is drawn and bounded
            // as rotated text.
            if (angle == 0)
            {
                engine.DrawString(anno.Content, location);
                SaveBufferSize(anno, new _Rect(location.X, location.Y, size.Width, size.Height));
            }
            else
            {
                RenderRotatedText(engine, anno, angle, location, size);
            }
        }

        /// <summary>
        /// Starts from the unrotated top-left computed in RenderText, moves it to an anchor point
        /// that depends on Position, and passes matching alignment codes to both the renderer and
        /// UpdateRectSize. The drawing and the stored bounds therefore share the same anchor.
        /// </summary>
        void RenderRotatedText(IRenderEngine engine, IText anno, double angle, _Point location, _Size size)
        {           
            var content = anno.Content;
            var pos = anno.Position;
            var newSize = engine.MeasureString(content);
            // C# remainder keeps the sign, so -90 stays -90 and does not match the 90 or 270
            // checks below.
            angle = angle % 360;
            if (pos == AnnotationPosition.Top)
            {
                // Anchor becomes the horizontal centre of the bottom edge. It is then raised by
                // half the height scaled by |sin angle|. Example: height 20 at 30 degrees lifts it
                // by 5.
                location.X += 0.5 * size.Width;
                location.Y += size.Height;
                if (!(angle == 90 || angle == 270))
                {
                    location.Y -= 0.5 * size.Height * Math.Abs(Math.Sin(angle * Math.PI / 180.0));
                }
                RenderUtils.RenderRotatedText(engine, content, location, 0, 1, location, angle);
                UpdateRectSize(0, 1, location, newSize, anno);
            }
            else if (pos == AnnotationPosition.Bottom)
            {
                // Bottom placement mirrors Top: horizontal centre, pushed down by the same
                // sine-scaled half height unless the text is vertical.
                location.X = location.X + 0.5 * size.Width;
                if (!(angle == 90 || angle == 270))
                {
                    location.Y += 0.5 * size.Height * Math.Abs(Math.Sin(angle * Math.PI / 180.0));
                }
                RenderUtils.RenderRotatedText(engine, content, location, 2, 1, location, angle);
                UpdateRectSize(2, 1, location, newSize, anno);
            }
            else if (pos == AnnotationPosition.Left)
            {
                // Anchor is the right-middle of the box. A 90-degree angle uses codes (1,2)
                // instead of (2,1).
                location.X += size.Width;
                location.Y += 0.5 * size.Height;
                if (angle == 90)
                {
                    RenderUtils.RenderRotatedText(engine, content, location,  1, 2, location, angle);
                    UpdateRectSize(1, 2, location, newSize, anno);
                }
                else
                {
                    RenderUtils.RenderRotatedText(engine, content, location, 2, 1, location, angle);
                    UpdateRectSize(2, 1, location, newSize, anno);
                }
            }
            else if (pos == AnnotationPosition.Right)
            {
                // Anchor is the left-middle of the box. A 90-degree angle switches to codes (1,0).
                location.Y += 0.5 * size.Height;
                if (angle == 90)
                {
                    RenderUtils.RenderRotatedText(engine, content, location, 1, 0, location, angle);
                    UpdateRectSize(1, 0, location, newSize, anno);
                }
                else
                {
                    RenderUtils.RenderRotatedText(engine, content, location, 0, 1, location, angle);
                    UpdateRectSize(0, 1, location, newSize, anno);
                }
            }
            else //center
            {
                // Anchor is the box centre, with codes (1,1) on both axes.
                location.X = location.X + 0.5 * size.Width;
                location.Y += 0.5 * size.Height;
                RenderUtils.RenderRotatedText(engine, content, location, 1, 1, location, angle);
                UpdateRectSize(1, 1, location, newSize, anno);
            }
        }

        /// <summary>
        /// Reads the codes as UpdateRectSize applies them: x 0, 1 or 2 puts the anchor at the left,
        /// centre or right of the text; y 0, 1 or 2 puts it at the top, middle or bottom. Example:
        /// p (100,50), size 40x20, codes (1,1) give the unrotated rect (80,40,40,20).
        /// </summary>
        void UpdateRectSize(int x, int y, _Point p, _Size _size, IText anno)
        {            
            var left = p.X;
            var top = p.Y;

            if (x == 1)
            {
                left = left - 0.5 * _size.Width;
            }
            else if (x == 2)
            {
                left = left - _size.Width;
            }

            if (y == 0)
            {
                // top is the rect's bottom edge here, since the rect below is built from top -
                // height.
                top = top + _size.Height;
            }
            else if (y == 1)
            {
                top = top + 0.5 * _size.Height;
            }
            var rect = new _Rect(left, top - _size.Height, _size.Width, _size.Height);

            var points = new _Point[]
            {
                new _Point(rect.Left,rect.Top),
                new _Point(rect.Left,rect.Bottom),
                new _Point(rect.Right,rect.Bottom),
                new _Point(rect.Right,rect.Top)
            };
            // Corners are turned about the anchor p by the negated annotation angle, in radians.
            // This uses anno.Angle rather than the reduced value, which gives the same rotation.
            RenderUtils.Rotate(points, p, -anno.Angle * MathEx.DEGREES2RADIANS);

            var x1 = points.Select((_Point i) => { return i.X; }).ToArray();
            var y1 = points.Select((_Point j) => { return j.Y; }).ToArray();
            // Axis-aligned box around the rotated corners, for the quick bounds check. The corner
            // array is stored too for the finer test.
            var r = new _Rect(x1.Min(), y1.Min(), x1.Max() - x1.Min(), y1.Max() - y1.Min());
            SaveBufferSize(anno, r, points);
        }

        void RenderShape(IShape anno, IRenderEngine engine)
        {
            var style = anno.GetStyle(null);

            engine.SetFont(style.Font);
            engine.SetFill(style.Fill);
            engine.SetStroke(style.Stroke);
            engine.SetStrokePattern(style.StrokePattern);
            engine.SetStrokeThickness(style.StrokeThickness);

            // Shapes skip on NaN like text, leaving no hit-test entry.
            var point = CalculatePosition(anno);
            if (double.IsNaN(point.X) || double.IsNaN(point.Y)) return;

            var size = anno.GetSize();
            
            // offsetPoint is the shape's centre. Ellipse and circle pass it as centre with radii,
            // while rectangle and square convert it to a top-left corner first.
            var offsetPoint = GetOffsetPosition(anno.Position, size, point);
            var isSymmetric = true;

            if (anno is IEllipse ellipse)
            {
                engine.DrawEllipse(offsetPoint.X, offsetPoint.Y, ellipse.Width / 2, ellipse.Height / 2);
            }
            else if (anno is ICircle circle)
            {
                var r = circle.Radius;
                engine.DrawEllipse(offsetPoint.X, offsetPoint.Y, r, r);
            }
            else if (anno is IRectangle rectangle)
            {
                // The top-left comes from GetSize, but the drawn extent comes from Width and
                // Height.
                engine.DrawRect(offsetPoint.X - size.Width / 2, offsetPoint.Y - size.Height / 2, rectangle.Width, rectangle.Height);
                isSymmetric = false;
            }
            else if (anno is ISquare square)
            {
                var len = square.Length;
                engine.DrawRect(offsetPoint.X - size.Width / 2, offsetPoint.Y - size.Height / 2, len, len);
            }
            
            // Inner text uses the "Content" style, and its stroke colour becomes the text fill.
            var cs = anno.GetStyle("Content");
            engine.SetFill(cs.Stroke);
            engine.SetFont(cs.Font);
            var s = engine.MeasureString(anno.Content);
            var loc = new _Point((offsetPoint.X - s.Width / 2), (offsetPoint.Y - s.Height / 2));
            // Text is drawn only if it fits inside the shape's size. The shape is recorded for hit
            // testing whether or not the text fits.
            if (s.Width <= size.Width && s.Height <= size.Height)
            {
                engine.DrawString(anno.Content, loc);
            }
            SaveBufferSize(anno, new _Rect(offsetPoint.X - size.Width / 2, offsetPoint.Y - size.Height / 2, size.Width, size.Height));
        }

        void RenderPolygon(IPolygon anno, IRenderEngine engine)
        {
            var style = anno.GetStyle(null);

            engine.SetFont(style.Font);
            engine.SetFill(style.Fill);
            engine.SetStroke(style.Stroke);
            engine.SetStrokePattern(style.StrokePattern);
            engine.SetStrokeThickness(style.StrokeThickness);

            var size = anno.GetSize();
          
            // Styles are already applied when this returns for null or empty points. Nothing is
            // drawn or recorded in that case.
            if(!(anno is IPolygon polygon) || polygon.Points == null || polygon.Points.Count == 0) return;

            // Each vertex is resolved with calcPoint set. Under DataIndex, vertices are pixel
            // offsets from the indexed data point; under the other modes they are used like a
            // location. The query is lazy, so every later enumeration recomputes the positions.
            var new_points = polygon.Points.Select(x => CalculatePosition(anno, x));
            // One unresolved vertex skips the whole polygon.
            if (new_points.Where(x => double.IsNaN(x.X) || double.IsNaN(x.Y)).Any()) return;

            var x_points = new_points.Select(x => x.X).ToArray();
            var y_points = new_points.Select(x => x.Y).ToArray();            

            engine.DrawPolygon(x_points, y_points);
            if (!string.IsNullOrEmpty(polygon.Content))
            {
                var cs = anno.GetStyle("Content");
                engine.SetFill(cs.Stroke);
                engine.SetFont(cs.Font);
                var s = engine.MeasureString(polygon.Content);

                // The fit test compares the text against GetSize, not against the drawn vertex
                // extent.
                if (s.Width <= size.Width && s.Height <= size.Height)
                {
                    _Point loc;
                    if (!anno.ContentCenter.HasValue)
                    {
                        // With no ContentCenter, text is centred on the vertices' bounding box and
                        // then moved 10 pixels down.
                        loc = new _Point((x_points.Min() + x_points.Max())/2 - s.Width / 2, (y_points.Min() + y_points.Max())/2 - s.Height/2 + 10); ;
                    }
                    else
                    {
                        // ContentCenter goes through the same attachment conversion as the
                        // vertices, so under DataIndex it is also an offset.
                        var c = CalculatePosition(anno, anno.ContentCenter.Value);
                        loc = new _Point((c.X - s.Width / 2), (c.Y - s.Height / 2));
                    }
                    
                    engine.DrawString(polygon.Content, loc);
                }
            }
            // Bounds are the vertex bounding box, and the resolved vertices go along for the finer
            // test.
            SaveBufferSize(anno, new _Rect(x_points.Min(), y_points.Min(), x_points.Max()- x_points.Min(), y_points.Max()- y_points.Min()), new_points.ToArray());
        }

        void RenderLine(ILine anno, IRenderEngine engine)
        {
            var style = anno.GetStyle(null);

            engine.SetStrokeThickness(style.StrokeThickness);
            engine.SetStrokePattern(style.StrokePattern);
            engine.SetStroke(style.Stroke);

            var startPoint = CalculatePosition(anno, anno.Start);
            var endPoint = CalculatePosition(anno, anno.End);

            // Both ends must resolve, otherwise nothing is drawn.
            if (double.IsNaN(startPoint.X) || double.IsNaN(startPoint.Y) || double.IsNaN(endPoint.X) || double.IsNaN(endPoint.Y)) return;

            engine.DrawLine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);

            // A line without content returns here, before SaveBufferSize, so it gets no hit-test
            // entry.
            if (string.IsNullOrEmpty(anno.Content)) return;

            var midPoint = new _Point((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2);
            var tAnno = anno.GetStyle("Content");
            engine.SetFont(tAnno.Font);
            engine.SetFill(tAnno.Stroke);

            var size = engine.MeasureString(anno.Content);

            // Line direction in degrees, folded into [-90,90] so the label never reads upside
            // down. Example: a line pointing left gives 180, which folds to 0.
            var angle = Math.Atan2(endPoint.Y - startPoint.Y, endPoint.X - startPoint.X) * 180 / Math.PI;
            angle = angle < -90 ? angle + 180 : angle > 90 ? angle - 180 : angle;
            // Moves the text origin back from the midpoint by half the text width along the line,
            // tilted by a small extra angle from half the stroke thickness. Example: width 60,
            // stroke 2 on a horizontal line gives hypotenuse ≈30.02 and tempAngle ≈1.91°, so the
            // origin moves about 30 left and 1 up.
            var halfHeight = style.StrokeThickness / 2;
            var hypotenuse = Math.Sqrt(Math.Pow(size.Width / 2, 2) + Math.Pow(halfHeight, 2));
            var tempAngle = MathEx.RADIANS2DEGREES * Math.Asin(halfHeight / hypotenuse);
            var fa = angle + tempAngle;
            var dy1 = Math.Sin(MathEx.DEGREES2RADIANS * (fa)) * hypotenuse;
            var dx1 = Math.Cos(MathEx.DEGREES2RADIANS * (fa)) * hypotenuse;

            midPoint.Y -= dy1;
            midPoint.X -= dx1;
            // Rotation pivots on the shifted origin. The angle is negated to match the engine's
            // rotation direction as used here.
            engine.DrawStringRotated(anno.Content, midPoint, midPoint, -angle);

            // Pads the line's box by the text height plus half the stroke, split by direction.
            // Example: a horizontal line gets ww = 0 and w1 = hh, so only vertical padding.
            var hh = size.Height + style.StrokeThickness / 2;
            var ww = Math.Abs(Math.Cos(MathEx.DEGREES2RADIANS * (90 - angle))) * hh;
            var w1 = Math.Abs(Math.Cos(MathEx.DEGREES2RADIANS * angle)) * hh;
            var rect = new _Rect(Math.Min(startPoint.X, endPoint.X) - ww, Math.Min(startPoint.Y, endPoint.Y) - w1, Math.Abs(endPoint.X - startPoint.X) + ww * 2, Math.Abs(endPoint.Y - startPoint.Y) + w1 * 2);
            // The third entry carries stroke thickness and text height rather than a position, for
            // the finer line test.
            SaveBufferSize(anno, rect, new _Point[] { startPoint, endPoint, new _Point(style.StrokeThickness, size.Height) });
        }

        void RenderImage(IImage anno, IRenderEngine engine)
        {
            var point = CalculatePosition(anno);

            if (double.IsNaN(point.X) || double.IsNaN(point.Y)) return;

            var size = anno.GetSize();            
            // The image is centred on the offset point and drawn at GetSize, and the same rect is
            // recorded.
            var offsetPoint = GetOffsetPosition(anno.Position, size, point);
            var left = offsetPoint.X - size.Width / 2;
            var top = offsetPoint.Y - size.Height / 2;
            engine.DrawImage(anno.SourceImage, left, top, size.Width, size.Height);
            SaveBufferSize(anno, new _Rect(left, top, size.Width, size.Height));
        }

        /// <summary>
        /// Calculate the point in chart container related to anno.Attachment.
        /// </summary>
        /// <returns>Returns calculated point in pixels.</returns>
        public _Point CalculatePosition(IAnnotationBase anno, _Point? calcPoint = null)
        {
            // NaN is the "unresolved" result that every drawing method checks before drawing.
            var position = new _Point(double.NaN, double.NaN);
            var point = calcPoint == null ? anno.Location : calcPoint.Value;

            var seriesIndex = anno.SeriesIndex;
            // A series index past the end, or a null series list, gives no series. Both data modes
            // then stay NaN.
            var series = this._chart.Series == null || seriesIndex > this._chart.Series.Count - 1 ? null : this._chart.Series[seriesIndex];
            // Series axes fall back to the chart's axes.
            var axisX = series == null ? null : (series.AxisX ?? this._chart.AxisX);
            var axisY = series == null ? null : (series.AxisY ?? this._chart.AxisY);
            switch (anno.Attachment)
            {
                case AnnotationAttachment.Absolute:
                    position = point;
                    break;
                // Uses the data point at PointIndex. GetValues(1) holds x and GetValues(0) holds
                // y; without x values the index itself is the x value. A rotated chart swaps which
                // axis converts which value.
                case AnnotationAttachment.DataIndex:
                    if (series != null && axisX != null && axisY != null)
                    {
                        var pointIndex = anno.PointIndex;
                        var xValues = series.GetValues(1);
                        var yValues = series.GetValues(0);

                        // An index past either value array leaves the result NaN.
                        if (xValues != null && pointIndex > xValues.Length - 1) break;
                        if (yValues != null && pointIndex > yValues.Length - 1) break;
                        var point1 = this._chart.IsRotated() ? new _Point(axisX.Convert(yValues[pointIndex]), (xValues == null ? axisY.Convert(pointIndex) : axisY.Convert(xValues[pointIndex])))
                                         : new _Point((xValues == null ? axisX.Convert(pointIndex) : axisX.Convert(xValues[pointIndex])), axisY.Convert(yValues[pointIndex]));
                        // For vertices and content centres, calcPoint is added in pixels to the
                        // data point.
                        if (calcPoint != null)
                        {
                            position.X = point1.X + (calcPoint.Value.X);
                            position.Y = point1.Y + (calcPoint.Value.Y);
                        }
                        else
                        {
                            position.X = point1.X;
                            position.Y = point1.Y;
                        }
                    }
                    break;
                case AnnotationAttachment.DataCoordinate:
                    if (series != null && axisX != null && axisY != null)
                    {
                        // Data values go through the axes directly, with no point index involved.
                        position.X = axisX.Convert(point.X);
                        position.Y = axisY.Convert(point.Y);
                    }
                    break;
                case AnnotationAttachment.Relative:
                    // Fractions of the cached plot rectangle. Example: plot (50,20,400,300) and
                    // point (0.5,0.5) give (250,170).
                    position.X = _plotRect.Left + _plotRect.Width * (point.X);
                    position.Y = _plotRect.Top + _plotRect.Height * (point.Y);
                    break;
                default:
                    break;
            }
            return position;
        }

        /// <summary>
        /// Returns the offset point for an annotation.
        /// </summary>
        /// <param name="position"><see cref="AnnotationPosition"/> for which calculate the offset.</param>
        /// <param name="size">Size of bounding rectangle.</param>
        /// <param name="point">Point to offset.</param>
        public _Point GetOffsetPosition(AnnotationPosition position, _Size size, _Point point)
        {
            // Moves a centre point by half the size so the box lands on the named side of the
            // point. Example: Right with width 40 adds 20 to X. Center and unknown values return
            // the point unchanged.
            var retVal = point;
            switch (position)
            {
                case AnnotationPosition.Top:
                    retVal.Y -= (size.Height / 2);
                    break;
                case AnnotationPosition.Bottom:
                    retVal.Y += (size.Height / 2);
                    break;
                case AnnotationPosition.Left:
                    retVal.X -= (size.Width / 2);
                    break;
                case AnnotationPosition.Right:
                    retVal.X += (size.Width / 2);
                    break;
                case AnnotationPosition.Center:
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// One entry per drawn annotation, in draw order. HitTest depends on this order to find the
        /// topmost match.
        /// </summary>
        readonly List<AnnotationHitTester> _sizeBuffer = new List<AnnotationHitTester>();

        /// <summary>
        /// Entries added from outside Render also last only until the next Render clears the
        /// buffer.
        /// </summary>
        public void SaveBufferSize(IAnnotationBase anno, _Rect rect, _Point[] pArray = null)
        {
            this._sizeBuffer.Add(new AnnotationHitTester() { Annotation = anno, Bounds = rect, Points = pArray });
        }
    }
}
