/*
 * Converts metafile records into SVG drawing calls. It overrides a base converter's handlers so
 * that, while a path is open and the current pen and brush pass the IsPath test, shape records are
 * gathered into an XLPath instead of being drawn at once. A state machine in PathState, moved by
 * BeginPath, StartPath, RestartPath, EndPath and FillStroke, tracks whether a path is new, has a
 * started figure, is closed or has been emptied. Fill, stroke and clip records then draw or clip
 * the gathered path. Text records work out position, rotation and per-character advances, and
 * embedded metafiles are rendered by a nested converter with shifted offsets.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.Versioning;
using C1.Util;
using C1.Pdf;

namespace C1.Win.Pdf
{
    internal class SvgMetafileConverter : MetafileConverter
    {
        /// <summary>
        /// Path being gathered. It is null until BeginPath and after StopClipPath; once it is
        /// closed, IsPath turns false and shapes go to the base drawing code.
        /// </summary>
        C1.Util.XLPath _path;
        /// <summary>
        /// Fill and stroke requests that FillStroke records while the path is still New or Start;
        /// CloseFigure replays them later.
        /// </summary>
        bool _fill;
        bool _stroke;
        /// <summary>
        /// Set by EmfSetFillMode, which converts the GDI+ fill mode into this enum by its numeric
        /// value.
        /// </summary>
        GrapeCity.Documents.Drawing.FillMode _mode;
        /// <summary>
        /// True while a clip pushed by FillStroke for the current path is still on the rendering
        /// clip stack; StopClipPath pops it once and resets the flag.
        /// </summary>
        bool _stopPathClip;
        PdfPathState _pathState;
        Stack<C1.Util.XLPath> _paths;

        /// <summary>
        /// EmfDrawImage casts the rendering target to SvgRendering when it draws metafiles, so
        /// nested metafiles need that concrete type.
        /// </summary>
        public SvgMetafileConverter(C1.Util.ISvgRendering rendering)
            : base(rendering, 1f, 1f)
        {
            _paths = new Stack<C1.Util.XLPath>();
        }

        /// <summary>
        /// Reports false for every custom record and handles none of them here.
        /// </summary>
        protected override bool CustomCallback(BinaryReader br, EmfPlusRecordType recordType, int flags)
        {
            return false;
        }

        protected override void EmfMoveTo(PointF pt)
        {
            // A pending close-figure is applied only after the previous path has been filled or
            // stroked, which leaves the state Empty; CloseFigure replays the recorded fill and
            // stroke.
            if (_closeFigure && PathState == PdfPathState.Empty)
            {
                CloseFigure();
                _closeFigure = false;
            }

            // Drops the state from Start back to New, so the next shape begins a fresh figure at
            // its own first point.
            RestartPath();
        }

        protected override void EmfDrawLine(PointF pt1, PointF pt2)
        {
            if (IsPath)
            {
                // If a figure is already started, pt1 is joined with a line so the segment stays
                // connected to it. Otherwise pt1 opens the figure, and pt2 then ends the segment
                // in both cases.
                if (PathState == PdfPathState.Start)
                {
                    _path.AddLine(pt1);
                }
                else
                {
                    _path.BeginFigure(pt1);
                    StartPath();
                }
                _path.AddLine(pt2);
            }
            else
            {
                 base.EmfDrawLine(pt1, pt2);
            }
        }

        protected override void EmfDrawRectangle(RectangleF rc)
        {
            if (IsPath)
            {
                // A figure is begun at the rectangle's corner only when none is started yet;
                // AddRect then appends the outline.
                if (PathState != PdfPathState.Start)
                {
                    _path.BeginFigure(rc.Location);
                    StartPath();
                }

                _path.AddRect(rc);
            }
            else
            {
                base.EmfDrawRectangle(rc);
            }
        }

        protected override void EmfDrawEllipse(RectangleF rc)
        {
            if (IsPath)
            {
                // The figure starts at the midpoint of the left edge. For example, rc (10, 20, 40,
                // 60) starts at (10, 50).
                if (PathState != PdfPathState.Start)
                {
                    _path.BeginFigure(new PointF(rc.X, rc.Y + rc.Height / 2));
                    StartPath();
                }

                _path.AddEllipse(rc);
            }
            else
            {
                base.EmfDrawEllipse(rc);
            }
        }

        protected override void EmfDrawRoundRectangle(RectangleF rc, SizeF corner)
        {
            if (IsPath)
            {
                // Uses the same left-edge midpoint as the ellipse when no figure is started yet.
                if (PathState != PdfPathState.Start)
                {
                    _path.BeginFigure(new PointF(rc.X, rc.Y + rc.Height / 2));
                    StartPath();
                }

                _path.AddRoundRect(rc, corner);
            }
            else
            {
                base.EmfDrawRoundRectangle(rc, corner);
            }
        }

        protected override void EmfPieArc(RectangleF rc, float startAngle, float sweepAngle, bool pie, bool fill)
        {
            // Empty bounds or a zero sweep fall through to the base drawing code even in path
            // mode.
            if (IsPath && rc.Width > 0 && rc.Height > 0 && sweepAngle != 0)
            {
                // cx and cy are the radii and (x, y) is the centre. For example, rc (0, 0, 100,
                // 50) gives radii 50 and 25 and centre (50, 25).
                float cx = rc.Width / 2;
                float cy = rc.Height / 2;

                float x = rc.X + cx;
                float y = rc.Y + cy;

                double a = Math.PI * startAngle / 180;
                // Start point on the ellipse. With the rc above and startAngle 90, a is π/2 and pt
                // is (50, 50).
                var pt = new PointF((float)(x + cx * Math.Cos(a)), (float)(y + cy * Math.Sin(a)));

                var pts = SvgRendering.ArcToBezier(x, y, cx, cy, startAngle, sweepAngle);

                if (PathState != PdfPathState.Start)
                {
                    _path.BeginFigure(pt);
                    StartPath();
                }

                // ArcToBezier returns points in groups of three: two control points and an end
                // point for each cubic segment.
                for (int i = 0; i < pts.Length / 3; i++)
                {
                    _path.AddBezier(pts[i * 3], pts[i * 3 + 1], pts[i * 3 + 2]);
                }

                // A pie adds lines to the centre and back to the start point, which closes the
                // wedge.
                if (pie)
                {
                    _path.AddLine(new PointF(x, y));
                    _path.AddLine(pt);
                }
            }
            else
            {
                base.EmfPieArc(rc, startAngle, sweepAngle, pie, fill);
            }
        }

        protected override void EmfPolygon(PointF[] points, bool close)
        {
            // An empty point array goes to the base handler instead of the path.
            if (IsPath && points.Length > 0)
            {
                if (PathState != PdfPathState.Start)
                {
                    _path.BeginFigure(points[0]);
                    StartPath();
                }
                _path.AddPolygon(points);
                // The closing line is added only when the last point differs from the first, so an
                // already closed ring gets no zero-length segment.
                if (close && points[0] != points[points.Length - 1])
                {
                    _path.AddLine(points[0]);
                }
            }
            else
            {
                base.EmfPolygon(points, close);
            }
        }

        protected override void EmfPolyPolygon(PointF[][] points, bool close)
        {
            // Each non-empty polygon becomes its own figure; an empty one adds nothing.
            if (IsPath && points.Length > 0)
            {
                int n = points.GetLength(0);
                bool moved = false;
                for (int i = 0; i < n; i++)
                {
                    var polygon = points[i];
                    // Each non-empty polygon begins its own figure.
                    if (polygon.Length > 0)
                    {
                        _path.BeginFigure(polygon[0]);
                        StartPath();
                        moved = true;
                    }

                    // With close, whole polygons are appended; without it, each vertex is appended
                    // as a line point.
                    if (close)
                    {
                        _path.AddPolygon(polygon);
                    }
                    else
                    {
                        for (int j = 0; j < polygon.Length; j++)
                        {
                            _path.AddLine(polygon[j]);
                        }
                    }
                }
            }
            else
            {
                base.EmfPolyPolygon(points, close);
            }
        }

        protected override void EmfPolyBezier(PointF[] points)
        {
            // The count is checked before the path test, so both modes reject bad input. Valid
            // counts are 4, 7, 10 and so on: one start point plus three points per segment.
            if (points.Length < 4 || (points.Length % 3 != 1))
            {
                throw new InvalidOperationException("DrawBeziers requires a vector with 3n+1 points (n>=1).");
            }

            if (IsPath)
            {
                PointF p1 = points[0];
                if (PathState != PdfPathState.Start)
                {
                    _path.BeginFigure(p1);
                    StartPath();
                }
                else
                {
                    // When a figure is already started, a line joins it to the first Bezier point.
                    _path.AddLine(p1);
                }

                for (int i = 1; i < points.Length; i += 3)
                {
                    // A segment is skipped when its first control point and its end point both
                    // equal the current point. p1 moves only when a segment is added.
                    if (p1 != points[i] || p1 != points[i + 2])
                    {
                        p1 = points[i + 2];
                        _path.AddBezier(points[i], points[i + 1], p1);
                    }
                }
            }
            else
            {
                base.EmfPolyBezier(points);
            }
        }

        protected override void EmfPath(System.Drawing.Drawing2D.GraphicsPath path, bool close)
        {
            if (IsPath)
            {
                // Walks the GraphicsPath point and type arrays in step. When a new figure is begun
                // from points[0], the loop starts at index 1.
                int i = 0;
                var points = path.PathPoints;
                var types = path.PathTypes;

                // move to starting point
                if (PathState != PdfPathState.Start)
                {
                    _path.BeginFigure(points[0]);
                    StartPath();
                    i++;
                }

                for (int j = i; j < points.Length; j++)
                {
                    switch (types[j])
                    {
                        // Start and line types, with or without the close flag, become line
                        // segments.
                        case (int)PathPointType.Start:
                        case (int)PathPointType.Line:
                        case (int)PathPointType.CloseSubpath:
                        case (int)PathPointType.Line | (int)PathPointType.CloseSubpath:
                            _path.AddLine(points[j]);
                            break;

                        // A type value of 2, with or without the close flag, is read as a
                        // quadratic segment that uses two points and advances j by one extra.
                        case 2:
                        case 2 | (int)PathPointType.CloseSubpath:
                            _path.AddQuadraticBezier(points[j], points[j + 1]);
                            j += 1;
                            break;

                        // Bezier points are used three at a time, so j skips the two points after
                        // the current one.
                        case (int)PathPointType.Bezier:
                        case (int)PathPointType.Bezier | (int)PathPointType.CloseSubpath:
                            _path.AddBezier(points[j], points[j + 1], points[j + 2]);
                            j += 2;
                            break;
                    }

                    // Checked on the last point the segment used. Any type above CloseSubpath,
                    // such as a line with the close flag (129), adds a line back to points[0], the
                    // first point of the whole path.
                    if (types[j] > (int)PathPointType.CloseSubpath)
                    {
                        _path.AddLine(points[0]);
                    }
                }
            }
            else
            {
                base.EmfPath(path, close);
            }
        }

        protected override void EmfSetFillMode(System.Drawing.Drawing2D.FillMode mode)
        {
            // Only stored here; the converted value keeps the GDI+ enum's numeric value.
            _mode = (GrapeCity.Documents.Drawing.FillMode)mode;
        }

        protected override void EmfPathCommand(EmfPlusRecordType recordType)
        {
            var rendering = (ISvgRendering)Rendering;

            switch (recordType)
            {
                // path commands
                case EmfPlusRecordType.EmfBeginPath:
                    // A new path begins with no pending close-figure.
                    _closeFigure = false;
                    BeginPath();
                    break;
                case EmfPlusRecordType.EmfEndPath:
                    EndPath();
                    break;
                case EmfPlusRecordType.EmfAbortPath:
                    // Fill, stroke and clip are all false, so the path is ended and emptied but
                    // not drawn.
                    FillStroke(_closeFigure, false, false, false);
                    break;
                case EmfPlusRecordType.EmfCloseFigure:
                    // Only sets a flag. EndPath, EmfMoveTo or the next FillStroke call acts on it.
                    _closeFigure = true;
                    break;
                case EmfPlusRecordType.EmfStrokePath:
                    SetPen(_pen);
                    FillStroke(_closeFigure, false, true, false);
                    break;
                case EmfPlusRecordType.EmfFillPath:
                    SetFill(_brush);
                    FillStroke(_closeFigure, true, false, false);
                    break;
                case EmfPlusRecordType.EmfStrokeAndFillPath:
                    SetPen(_pen);
                    SetFill(_brush);
                    FillStroke(_closeFigure, true, true, false);
                    break;
                case EmfPlusRecordType.EmfSelectClipPath:
                    // Pushes the gathered path as a clip; StopClipPath pops it later.
                    FillStroke(_closeFigure, false, false, true);
                    break;
                // Widen and flatten records are accepted and ignored.
                case EmfPlusRecordType.EmfWidenPath:
                    break;
                case EmfPlusRecordType.EmfFlattenPath:
                    break;
            }
        }

        protected override void EmfGdiComment(RectangleF rc, string comment)
        {
            // GDI comment records are ignored.
            return; // do nothing
        }

        protected override void EmfPlusSaveRestoreDC(EmfPlusRecordType recordType, BinaryReader br)
        {
            // The base restores its own state first.
            base.EmfPlusSaveRestoreDC(recordType, br);

            switch (recordType)
            {
                case EmfPlusRecordType.EmfSaveDC:
                    break;

                case EmfPlusRecordType.EmfRestoreDC:
                    // On restore, any path clip pushed by FillStroke is popped and the current
                    // path is dropped.
                    StopClipPath();
                    break;
            }
        }

        protected override void EmfExtTextOut(PointF pt, RectangleF rc, RectangleF rcl, string text, int fOptions, int[] lpdx, PointF[] pscl)
        {
            // Rotation and font come from the current metafile font.
            float angle = _metaFont.FontAngle;
            var font = _metaFont.Font;

            // With the Clipped option and a clip polygon, clipping stays on only when the polygon
            // has more than two points; without pscl the flag stands and rcl is used later.
            var eto_clipped = (fOptions & (int)ExtTextOutOptions.Clipped) != 0;
            if (eto_clipped && pscl != null)
            {
                if (pscl != null)
                    eto_clipped = pscl.Length > 2;
                else
                    eto_clipped = !rcl.IsEmpty;
            }
            // Identity transform for the whole text draw, matched by the final PopTransform.
            Rendering.PushTransform(Matrix3x2.Identity);
            // text must be non-empty because text[0] is read. If the first character lies within
            // 255 above PS_JOIN_MASK, every character in that range is reduced to its low byte and
            // the others are kept.
            if ((text[0] >= PS_JOIN_MASK) && (text[0] <= PS_JOIN_MASK + 255))
            {
                var sb = new System.Text.StringBuilder();
                foreach (char ch in text)
                {
                    if ((ch >= PS_JOIN_MASK) && (ch <= PS_JOIN_MASK + 255))
                    {
                        sb.Append((char)(ch & 0xFF));
                    }
                    else
                    {
                        sb.Append(ch);
                    }
                }
                text = sb.ToString();
            }

            // set clip
            if (eto_clipped && (angle % 90 == 0))
            {
                if (pscl != null && pscl.Length > 0)
                {
                    PushClipPath(pscl);
                }
                else
                {
                    Rendering.PushClipRect(rcl.X, rcl.Y, rcl.Width, rcl.Height);
                }
            }

            // set font
            SetFont(font, _textBrush.Color);

            // calculate string width and height
            var (measure_w, measure_h) = Rendering.MeasureString(text, 0);
            // Measured after SetFont, so the size reflects the metafile font.
            float width = (float)measure_w;
            float height = (float)measure_h;

            bool baselineAlign = (_textAlign & (int)TextAlignFlags.BaseLineBottom) != 0;
            float linePos = 0;
            // linePos is the baseline offset from the top. For example, height 20 and Baseline 0.8
            // give 16. For other renderers it stays 0, so later baseline shifts do nothing.
            if (Rendering is SvgRendering svg)
            {
                linePos = (float)height * (float)svg.Baseline;
            }
            // Vertical layout needs a GDI vertical font and an angle within 45 degrees of 90 or
            // 270. For example, 100 qualifies and 150 does not.
            var vertical = font.GdiVerticalFont && (Math.Abs(angle - 90) < 45 || Math.Abs(angle - 270) < 45);
            var radians = (float)(angle * Math.PI / 180);

            float x = pt.X;
            float y = pt.Y;

            if (angle != 0)
            {
                if (vertical)
                {
                    // For angle 90, sin is 1: x moves right by height and y moves up by twice
                    // linePos, then the angle becomes 180 for the rotation.
                    x += (float)(height * Math.Sin(radians));
                    if (Math.Sin(radians) > 0)
                    {
                        y -= (float)(linePos * 2 * Math.Sin(radians));
                    }
                    else
                    {
                        y += (float)(height * Math.Cos(radians));
                    }

                    if (Math.Abs(angle - 270) < 45)
                    {
                        angle = angle - 270;
                    }
                    else
                    {
                        angle = angle + 90;
                    }
                }
                else if (!baselineAlign)
                {
                    // The reference box is rc intersected with rcl, or rc alone when rcl or the
                    // intersection is empty, shrunk by 1 on each side. An anchor point outside it
                    // shifts x by linePos·sin.
                    var r = rcl.IsEmpty ? rc : RectangleF.Intersect(rc, rcl);
                    if (r.IsEmpty)
                    {
                        r = rc;
                    }

                    r.Inflate(-1, -1);
                    if (!r.Contains(pt))
                    {
                        x += (float)(linePos * Math.Sin(radians));
                    }
                }
            }

            // calculate the length of sub string
            float len = 0;
            float[] lens = null;
            if (lpdx != null)
            {
                // lastVal tracks the smallest width seen so far, at least 1. A width of 0 or less
                // is accepted only when it equals lastVal − 1 or its character is U+200E; any
                // other one discards all widths.
                int lastVal = 0;
                lens = new float[lpdx.Length];
                for (int i = 0; i < lpdx.Length; i++)
                {
                    if (lastVal == 0)
                    {
                        lastVal = lpdx[i];
                    }

                    if (lpdx[i] <= 0 && lpdx[i] != (lastVal - 1) && text[i] != 0x200E)
                    {
                        lens = null;
                        len = 0;
                        break;
                    }
                    lastVal = Math.Max(1, Math.Min(lastVal, lpdx[i]));
                    // For example, lpdx {10, 12, 8} keeps lastVal at 10, 10, then 8, and len
                    // becomes the sum of the three converted widths.
                    len += lens[i] = ConvertSize(new SizeF(lpdx[i], 0)).Width;
                }
            }

            // calculate the text align
            int align = (int)TextAlignType.Left;
            // Centre is tested before right, so a value carrying both flags aligns to the centre.
            if ((_textAlign & (int)TextAlignFlags.Center) == (int)TextAlignFlags.Center)
            {
                align = (int)TextAlignType.Center;
            }
            else if ((_textAlign & (int)TextAlignFlags.Right) == (int)TextAlignFlags.Right)
            {
                align = (int)TextAlignType.Right;
            }
            // Shifts only when the explicit widths exceed the measured width. For example, len
            // 120, width 100 and centre alignment move x left by 10.
            if (len > width && align != (int)TextAlignType.Left)
            {
                switch ((TextAlignType)align)
                {
                    case TextAlignType.Center:
                        x -= (len - width) / 2;
                        break;

                    case TextAlignType.Right:
                        x -= len - width;
                        break;
                }
            }

            if (vertical)
            {
                if (angle != 0)
                {
                    PushRotationTransform(angle, new PointF(x, y));
                }
                // Draws one character at a time and steps back along the original angle's
                // direction by each character's width, or by height when no width is given.
                for (int i = 0; i < text.Length; i++)
                {
                    var ch = text.Substring(i, 1);
                    Rendering.DrawString(ch, x, y);

                    float w = lens != null && i < lens.Length ? lens[i] : (float)height;
                    x -= (float)(w * Math.Cos(radians));
                    y -= (float)(w * Math.Sin(radians));
                }
                if (angle != 0)
                {
                    Rendering.PopTransform();
                }
            }
            else if (angle == 0 && lens != null && text.Length == lens.Length)
            {
                // Unrotated text with one width per character is laid out cell by cell, starting
                // at rc's corner when rc is not empty.
                if (!rc.IsEmpty)
                {
                    x = rc.X;
                    y = rc.Y;
                }
                for (int i = 0; i < text.Length; i++)
                {
                    var ch = text.Substring(i, 1);
                    Rendering.DrawString(ch, x, y, lens[i], height);
                    x += lens[i];
                }
            }
            else
            {
                if (angle != 0)
                {
                    PushRotationTransform(angle, new PointF(x, y));
                }
                // Drawn with y raised by linePos, so the SVG text position lands on the baseline.
                Rendering.DrawString(text, x, y - linePos);
                if (angle != 0)
                {
                    Rendering.PopTransform();
                }
            }

            // restore clip region
            if (eto_clipped && (angle % 90 == 0))
            {
                Rendering.PopClip();
            }
            Rendering.PopTransform();
        }

        protected override void EmfDrawImage(RectangleF rc, Image img, GraphicsUnit unit)
        {
            // Both branches run inside the Clipper scope.
            using (_ = new Clipper(this))
            {
                if (img is Metafile mf)
                {
                    var size = GetImageSizeInPoints(img);
                    // A zero-sized metafile returns before the clip is pushed, so no pop is
                    // needed.
                    if (size.Width == 0 || size.Height == 0)
                    {
                        return;
                    }

                    Rendering.PushClipRect(rc.X, rc.Y, rc.Width, rc.Height);

                    SvgRendering svg = (SvgRendering)Rendering;
                    // The nested converter draws into the same SvgRendering with offsets advanced
                    // by rc's corner; finally restores them even if rendering throws.
                    var offsetX = svg.OffsetX;
                    var offsetY = svg.OffsetY;
                    svg.OffsetX += rc.X;
                    svg.OffsetY += rc.Y;

                    try
                    {
                        using (var converter = new SvgMetafileConverter(svg))
                        {
                            converter.SetPageUnit(unit);
                            converter.Render(mf, mf.GetMetafileHeader().Type != MetafileType.Emf);
                        }
                    }
                    finally
                    {
                        svg.OffsetX = offsetX;
                        svg.OffsetY = offsetY;
                    }
                    Rendering.PopClip();
                }
                else
                {
                    try
                    {
                        // Raster images are converted for the renderer; any exception is swallowed
                        // and the image is skipped.
                        var image = C1PdfDocument.ToImage(img);
                        Rendering.DrawImage(image, rc.X, rc.Y, rc.Width, rc.Height);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Path mode requires an open path, a pen of width 1 with one fixed ARGB value, and a
        /// SolidBrush with another fixed ARGB value. Any other pen or brush sends shape records to
        /// the base drawing code.
        /// </summary>
        private bool IsPath
        {
            get
            {
                if (_path == null || _path.IsClosed)
                {
                    return false;
                }

                // check pen
                if (_pen == null || _pen.Width != 1 || _pen.Color.ToArgb() != unchecked((int)0xFF000000))
                {
                    return false;
                }

                // check brush
                if (_brush == null)
                {
                    return false;
                }
                SolidBrush b = _brush as SolidBrush;
                if (b == null || b.Color.ToArgb() != unchecked((int)0xFFFFFFFF))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Rotates about pt converted to pixels. The local named cos holds the sine and the one
        /// named sin holds the cosine. Tracing the pivot (x, y) through the matrix gives back (x,
        /// y), so only points around it move.
        /// </summary>
        internal void PushRotationTransform(float angle, PointF pt)
        {
            var radians = (float)(angle * Math.PI / 180);
            var cos = (float)Math.Sin(radians);
            var sin = (float)Math.Cos(radians);
            var x = (float)SvgRendering.ToPixels(pt.X);
            var y = (float)SvgRendering.ToPixels(pt.Y);

            //svg transofrm
            Matrix3x2 translateMatrix = new Matrix3x2(
                sin,
                -cos,
                cos,
                sin,
                (x * (1 - sin)) - (y * cos),
                (x * cos) + (y * (1 - sin)));

            Rendering.PushTransform(translateMatrix);
        }

        public bool StopPathClip
        {
            get => _stopPathClip;
            set => _stopPathClip = value;
        }

        /// <summary>
        /// Refuses the Empty-to-Start change; every other change is applied.
        /// </summary>
        public PdfPathState PathState
        {
            get => _pathState;
            set
            {
                if (_pathState == PdfPathState.Empty && value == PdfPathState.Start)
                {
                    return;
                }

                if (_pathState != value)
                {
                    _pathState = value;
                }
            }
        }
        /// <summary>
        /// Pops a clip only when FillStroke pushed one for this same path, then always drops the
        /// path.
        /// </summary>
        internal void StopClipPath()
        {
            if (_stopPathClip)
            {
                _path.PopClip(Rendering);
                _stopPathClip = false;
            }

            _path = null;
        }
        /// <summary>
        /// BeginPath resets a Close state to Empty. Any other state except Empty means a path is
        /// still open, and EndPath closes that previous path before the new XLPath is created.
        /// </summary>
        internal void BeginPath()
        {
            // A closed path resets to Empty, so it is not ended a second time.
            if (PathState == PdfPathState.Close)
            {
                PathState = PdfPathState.Empty;
            }

            // A path still New or Start is ended and closed before it is replaced.
            if (PathState != PdfPathState.Empty && _path != null)
            {
                EndPath();
            }

            StopClipPath();
            _path = new C1.Util.XLPath();

            PathState = PdfPathState.New;
        }
        /// <summary>
        /// Requires a current path. Closing it makes IsPath false, so later shapes draw directly
        /// until the next BeginPath.
        /// </summary>
        internal void EndPath()
        {
            if (_closeFigure)
            {
                _path.EndFigure(true);
                _closeFigure = false;
            }

            _path.Close();
            PathState = PdfPathState.Close;
        }

        /// <summary>
        /// Only New moves to Start, so shapes after the first one in a figure leave the state
        /// alone.
        /// </summary>
        internal void StartPath()
        {
            if (PathState == PdfPathState.New)
            {
                PathState = PdfPathState.Start;
            }
        }

        /// <summary>
        /// Moves Start back to New; other states are unchanged.
        /// </summary>
        internal void RestartPath()
        {
            if (PathState == PdfPathState.Start)
            {
                PathState = PdfPathState.New;
            }
        }

        /// <summary>
        /// Replays the fill and stroke recorded by an early FillStroke call; does nothing when
        /// neither was requested.
        /// </summary>
        internal void CloseFigure()
        {
            if (_fill || _stroke)
            {
                FillStroke(true, _fill, _stroke, false);
            }
        }
        /// <summary>
        /// Sequence: BeginPath gives New, a line gives Start, EndPath gives Close, then FillPath
        /// draws and leaves Empty. If fill or stroke arrives while the path is still New or Start,
        /// the request is only recorded and nothing is drawn.
        /// </summary>
        internal void FillStroke(bool close, bool fill, bool stroke, bool clip)
        {
            if (PathState == PdfPathState.New || PathState == PdfPathState.Start)
            {
                _fill = fill;
                _stroke = stroke;
                return;
            }

            PathState = PdfPathState.Empty;
            if (stroke)
            {
                SetPen(_pen);
            }
            if (fill)
            {
                SetFill(_brush);
            }

            if (_path != null)
            {
                // A path already closed by EndPath is not ended again.
                if (!_path.IsClosed)
                {
                    _path.EndFigure(close);
                }
                // Drawing takes precedence; the clip is pushed only when neither fill nor stroke
                // was requested.
                if (stroke || fill)
                {
                    _path.Draw(Rendering);
                }
                else if (clip)
                {
                    _path.PushClip(Rendering);
                    _stopPathClip = true;
                }
            }
        }
    }
}
