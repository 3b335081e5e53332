/*
 * Lays out runs of text, each with its own font, into lines, then measures or draws them through
 * an IRendering target. MeasureContent is the shared first pass: it walks the ranges, starts a new
 * line at each line break, optionally wraps words against Width, and returns TextLine objects
 * whose runs hold absolute positions. A LayoutState struct passed by ref carries the pen position
 * and the current line through the measuring helpers. Measure folds those lines into a size. The
 * Draw overloads shift runs for alignment, push rotation and translation transforms for a nonzero
 * Angle, and paint strings, backgrounds and underlines. Several methods overwrite Width, Height,
 * WordWrap or the alignment properties during a call and restore them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Numerics;
using System.Runtime.InteropServices;
using C1.Excel;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Text;

namespace C1.Util
{
    /// <summary>
    /// Represents a composite content consist of text with different fonts.
    /// </summary>
    public class XLTextRange
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        public XLFont Font { get; set; }
    }

    /// <summary>
    /// Represents a collection of <see cref="XLTextRange"/>.
    /// </summary>
    public class XLTextRangeCollection : Collection<XLTextRange>
    {
        /// <summary>
        /// The constructor is internal, so code outside the assembly cannot create a collection; it
        /// stores the owning layout.
        /// </summary>
        internal XLTextRangeCollection(XLTextLayout layout)
        {
            Layout = layout;
        }

        /// <summary>
        /// Gets a reference to <see cref="XLTextLayout"/>.
        /// </summary>
        public XLTextLayout Layout { get; private set; }

        /// <summary>
        /// Return all ranges joined sequentially.
        /// </summary>
        /// <returns>A string.</returns>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            foreach (var range in this)
            {
                // A space goes in only once the builder holds text, so leading empty ranges add no
                // separator. Later empty ranges still add one: ranges "a", "", "b" give "a  b"
                // with two spaces.
                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }
                sb.Append(range.Text);
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Represents a text layout.
    /// </summary>
    public class XLTextLayout
    {
        /// <summary>
        /// Constractor
        /// </summary>
        public XLTextLayout()
        {
            // Ranges must exist before any measuring pass, because MeasureContent iterates them. A
            // scaling of 1 leaves line heights as measured.
            Ranges = new XLTextRangeCollection(this);
            LineSpacingScaling = 1;
        }

        /// <summary>
        /// Gets or sets a value for layout width.
        /// </summary>
        public float Width { get; set; }

        /// <summary>
        /// Gets or sets a value for layout height.
        /// </summary>
        public float Height { get; set; }

        /// <summary>
        /// Gets or sets a value for <see cref="C1.Excel.XLHAlign"/>.
        /// </summary>
        public TextAlignType HorizAlign { get; set; }

        /// <summary>
        /// Gets or sets a value for <see cref="C1.Excel.XLVAlign"/>.
        /// </summary>
        public TextAlignType VertAlign { get; set; }

        /// <summary>
        /// Gets or sets a value indicates whether the text wraps to stay within a layout width.
        /// </summary>
        public bool WordWrap { get; set; }

        /// <summary>
        /// Gets or sets the angle of the text.
        /// </summary>
        public float Angle { get; set; }

        /// <summary>
        /// Gets or sets a vaule which specifies line spacing scaling for the text, must be greater than 0.
        /// </summary>
        public float LineSpacingScaling { get; set; }

        /// <summary>
        /// Gets a reference to <see cref="XLTextRangeCollection"/>.
        /// </summary>
        public XLTextRangeCollection Ranges { get; private set; }

        /// <summary>
        /// Gets a value for current layout width, when the layout is drawed or measured, the value will be updated.
        /// </summary>
        public float ContentWidth { get; private set; }

        /// <summary>
        /// Gets a value for current layout height, when the layout is drawed or measured, the value will be updated.
        /// </summary>
        public float ContentHeight { get; private set; }

        /// <summary>
        /// Gets or sets the alignment of slanted text.
        /// </summary>
        [CLSCompliant(false)]
        public SlantedTextAlignment SlantedAlignment { get; set; }

        /// <summary>
        /// Calculate the text content size, when the given Width or Height are Float.MinValue values the corresponding MaxValue is applied.
        /// </summary>
        /// <param name="rendering">A <see cref="Rendering"/> object.</param>
        /// <returns>A <see cref="Size"/> struct.</returns>
        public SizeF Measure(IRendering rendering)
        {
            // The caller's Width and Height are saved and restored at the end. A non-positive
            // value becomes float.MaxValue for this pass, so the wrapping boundary in the
            // word-wrap path is never reached.
            float oWidth = Width;
            float oHeight = Height;

            Width = oWidth > 0 ? oWidth : float.MaxValue;
            Height = oHeight > 0 ? oHeight : float.MaxValue;

            List<TextLine> lines = MeasureContent(rendering, PointF.Empty);

            float width = 0;
            float height = 0;
            var vertical = false;
            for (int i = 0; i < lines.Count; i++)
            {
                // Lines whose runs use more than one font instance return a null Font and leave
                // the flag unchanged. So `vertical` ends as the Vertical flag of the last
                // single-font line.
                var f = lines[i].Font;
                if (f != null)
                {
                    vertical = f.Vertical;
                }
                width += lines[i].Height2;
                height = Math.Max(height, lines[i].Width3);
            }
            ContentWidth = height;
            ContentHeight = width;

            // This is the extent of the rotated box, the larger of the two projections on each
            // axis. Example at 30 degrees with w 80 and h 26: height = max(69.3, 13) = 69.3 and
            // width = max(22.5, 40) = 40.
            if (Angle != 0)
            {
                float w = height;
                float h = width;
                float a = (float)(Angle * Math.PI / 180);
                height = (float)Math.Max(w * Math.Cos(a), h * Math.Sin(a));
                width = (float)Math.Max(h * Math.Cos(a), w * Math.Sin(a));
            }

            Width = oWidth;
            Height = oHeight;

            // For vertical text the stacked dimension is reported as the width; otherwise it is
            // the height.
            return vertical ? new SizeF(width, height) : new SizeF(height, width);
        }

        /// <summary>
        /// Draws the text on the specified <see cref="Rendering"/>, the text starting point is the point left and top corner.
        /// </summary>
        /// <param name="rendering">A <see cref="Rendering"/> object.</param>
        /// <param name="point">The coordinate for the text drawing location.</param>
        public void Draw(IRendering rendering, PointF point)
        {
            // With an angle, lines are laid out from minus half the box, so the box centre sits at
            // the origin. Rotation then turns them about that centre, and translation moves the
            // centre to point plus half size. Example: Width 100, Height 40 and point (10,10) lay
            // out from (-50,-20) and map the centre to (60,30).
            float angle = Angle;

            var lines = MeasureContent(rendering, angle != 0 ? new PointF(-Width / 2, -Height / 2) : point);

            if (Angle != 0)
            {
                float theta = (float)(angle * Math.PI / 180);
                var cmp = new Vector2(point.X + Width / 2, point.Y + Height / 2);

                var rot = Matrix3x2.CreateRotation(theta);
                var tran = Matrix3x2.CreateTranslation(cmp);

                // Multiply(rot, tran) rotates first and then translates. The PopTransform below
                // must pair with this push, or later drawing keeps the rotation.
                rendering.PushTransform(Matrix3x2.Multiply(rot, tran));
            }

            DrawContent(rendering, lines);

            if (angle != 0)
            {
                rendering.PopTransform();
            }
        }

        /// <summary>
        /// Draws the text on the specified <see cref="Rendering"/>, align the text in the specified rectanglar. 
        /// While <see cref="Angle"/> != 0, the fucntion <see cref="Draw(IRendering, RectangleF)" /> is called first 
        /// to drawing the text with the specified angle, and then the transform is applied to the result to fit the specified <paramref name="rect"/>.
        /// </summary>
        /// <param name="rendering">A <see cref="Rendering"/> object.</param>
        /// <param name="rect">The coordinate for the text drawing location.</param>
        public void Draw(IRendering rendering, RectangleF rect)
        {
            // Slanted drawing always wraps, whatever the caller set. The flag is restored right
            // after, so later measures see the caller's value.
            if (Angle != 0)
            {
                bool wordWrap = WordWrap;
                WordWrap = true;

                DrawContent(rendering, Angle, rect);

                WordWrap = wordWrap;
                return;
            }

            // Without an angle, only the rectangle's location is used. Alignment inside
            // DrawContent works against the layout's own Width and Height.
            Draw(rendering, rect.Location);
        }

        /// <summary>
        /// Lays out afresh at the given point with the current Width and draws unrotated. DrawPivot
        /// uses it to place upright and downward slanted text.
        /// </summary>
        private void DrawAt(IRendering rendering, PointF point)
        {
            var lines = MeasureContent(rendering, point);
            DrawContent(rendering, lines);
        }

        private void DrawContent(IRendering rendering, List<TextLine> lines)
        {
            // textHeight is summed only inside the width check below. When Width is unbounded it
            // stays 0, and vertical alignment is skipped as well.
            float textHeight = 0;

            // float.MinValue and float.MaxValue both mean an unbounded width, so horizontal
            // alignment has no box to align in.
            if (Width != float.MinValue && Width != float.MaxValue)
            {
                for (int i = 0; i < lines.Count; i++)
                {
                    var line = lines[i];
                    textHeight += line.Height2;
                    // A line's width runs from its first run's X to the end of its last run.
                    var lineLastPosition = line.Width3;
                    switch (HorizAlign)
                    {
                        case TextAlignType.Center:
                            foreach (var range in line.runs)
                            {
                                range.X += (Width - lineLastPosition) / 2;
                            }
                            break;
                        case TextAlignType.Far:
                            foreach (var range in line.runs)
                            {
                                range.X += (Width - lineLastPosition);
                            }
                            break;
                        case TextAlignType.Justify:
                            var extend = Width - lineLastPosition;
                            if (extend > 0 && i < lines.Count - 1)
                            {
                                float start = 0;
                                int rangCount = line.runs.Count - 1;
                                float ext = extend / rangCount;
                                foreach (var range in line.runs)
                                {
                                    range.X += start;
                                    start += ext;
                                }
                            }
                            break;
                    }
                }
            }

            // The same markers as for Width mean an unbounded height. A zero text height means the
            // width pass did not run.
            if (Height != float.MinValue && Height != float.MaxValue && textHeight != 0)
            {
                switch (VertAlign)
                {
                    case TextAlignType.Center:
                        foreach (var line in lines)
                        {
                            line.Y += (Height - textHeight) / 2;
                        }
                        break;
                    case TextAlignType.Far:
                        foreach (var line in lines)
                        {
                            line.Y += (Height - textHeight);
                        }
                        break;
                    case TextAlignType.Justify:
                        // Vertical justify needs at least three lines, since count is one less
                        // than the line count and must exceed 1. Example: Height 100 and
                        // textHeight 70 over 4 lines gives ext 10 and line shifts of 0, 10, 20,
                        // 30.
                        var extend = Height - textHeight;
                        var count = lines.Count - 1;
                        if (extend > 0 && count > 1)
                        {
                            float start = 0;
                            float ext = extend / count;
                            foreach (var line in lines)
                            {
                                line.Y += start;
                                start += ext;
                            }
                        }
                        break;
                }
            }
            for (int l = 0; l < lines.Count; l++)
            {
                XLUnderlineStyle underline = XLUnderlineStyle.None;
                var line = lines[l];
                // A line whose runs share one font sets it once. Its underline is drawn below as
                // one stroke spanning the whole line, so the font is applied with underline
                // removed.
                var lineFont = line.Font;
                if (lineFont != null)
                {
                    underline = lineFont.Underline;

                    if (underline != XLUnderlineStyle.None)
                    {
                        lineFont = lineFont.WithUnderline(XLUnderlineStyle.None);
                    }
                    rendering.SetFont(lineFont);
                }
                foreach (var range in line.runs)
                {
                    // In mixed-font lines each run sets its own font. A non-transparent background
                    // fills a box whose height is (1 + AscenderRatio / 2) times the font size. No
                    // line-wide underline is drawn for these lines.
                    if (lineFont == null)
                    {
                        rendering.SetFont(range.Font);
                        if (range.Font.Background.A > 0)
                            rendering.DrawRect(range.X, lines[l].Y, range.Width2, (1 + range.Font.AscenderRatio / 2f) * range.Font.FontSize);
                    }
                    rendering.DrawString(range.Text, range.X, lines[l].Y);

                }

                if (underline != XLUnderlineStyle.None)
                {
                    // These fallback values apply when the font cannot be resolved: the line sits
                    // one ascender ratio down the line height, with a thickness of size / 20 for
                    // bold or size / 25 otherwise. A 10 point regular font gives 0.4.
                    float y = line.Y + lineFont.AscenderRatio * line.Height2;
                    float thickness = lineFont.SizeInPoints / (lineFont.Bold ? 20f : 25);
                    var font = lineFont.ResolveFont();
                    if (font != null)
                    {
                        // Font-unit metrics are scaled to points. Example with a 10 point font,
                        // HorizontalHeight 1000 and UnderlineThickness 50: thickness is 0.5.
                        // UnderlinePosition is measured up from the bottom of the line box.
                        thickness = lineFont.SizeInPoints / font.HorizontalHeight * font.UnderlineThickness;
                        y = line.Y + line.Height2 - line.Height2 / font.HorizontalHeight * font.UnderlinePosition;
                    }
                    rendering.SetStroke(lineFont.Color);
                    switch (underline)
                    {
                        case XLUnderlineStyle.Single:
                        case XLUnderlineStyle.SingleAccounting:
                            rendering.SetStrokeThickness(thickness);
                            rendering.DrawLine(line.X, y, line.X + line.Width3, y);
                            break;
                        // A double underline uses two strokes of half thickness, one thickness
                        // apart, both spanning the line width.
                        case XLUnderlineStyle.Double:
                        case XLUnderlineStyle.DoubleAccounting:
                            rendering.SetStrokeThickness(thickness / 2);
                            rendering.DrawLine(line.X, y, line.X + line.Width3, y);
                            rendering.DrawLine(line.X, y + thickness, line.X + line.Width3, y + thickness);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws already positioned lines under a rotation by `angle` radians, then a translation
        /// to location plus (x, y). Alignment is forced to Near for the call so DrawContent does
        /// not shift runs a second time; the caller's values are restored before the transform is
        /// popped.
        /// </summary>
        void DrawContent(IRendering rendering, List<TextLine> lines, PointF location, float angle, float x, float y)
        {
            var rot = Matrix3x2.CreateRotation(angle);
            var tran = Matrix3x2.CreateTranslation(location.X + x, location.Y + y);

            rendering.PushTransform(Matrix3x2.Multiply(rot, tran));

            var ht = HorizAlign;
            var vt = VertAlign;

            VertAlign = TextAlignType.Near;
            HorizAlign = TextAlignType.Near;

            DrawContent(rendering, lines);

            HorizAlign = ht;
            VertAlign = vt;

            rendering.PopTransform();
        }

        void DrawContent(IRendering rendering, float angle, RectangleF rect)
        {
            float width = Width;
            float height = Height;
            // Lines are measured from (0,0) against twice the box width, so slanted text can wrap
            // to a longer line than fits the upright box. Width and Height are restored before any
            // drawing.
            Width = 2 * Width;
            Height = 2 * Height;

            var lines = MeasureContent(rendering, new PointF(0, 0));

            Height = height;
            Width = width;

            // Angles at or beyond ±90 are drawn through DrawPivot without rotation. Other angles
            // go to the slanted helpers, which always receive a positive angle in degrees.
            if (angle < 0)
            {
                if (angle <= -90)
                {
                    DrawDown(rendering, lines, rect);
                }
                else
                {
                    DrawMinus90UpTo(rendering, lines, -Angle, rect);
                }
            }
            else
            {
                if (angle >= 90)
                {
                    DrawUp(rendering, lines, rect);
                }
                else
                {
                    DrawPlus90UpTo(rendering, lines, Angle, rect);
                }
            }
        }

        void DrawUp(IRendering rendering, List<TextLine> lines, RectangleF rect)
        {
            int count = lines.Count;
            int start = 0;

            if (start == count)
            {
                return;
            }

            int end = count - 1;
            // l1X is the left edge of the first line and l2Y the right edge of the last. Their
            // difference is the horizontal extent DrawPivot aligns.
            float l1X = lines[start].X;
            float l2Y = lines[end].Right;

            var rectangle = new RectangleF(rect.X, rect.Y, Width, Height);

            // Upward text pivots on the last line's right edge, with the box height taken from the
            // caller's rect.
            DrawPivot(rendering, l2Y, 0, l1X - l2Y, rect.Height, rectangle);
        }

        void DrawDown(IRendering rendering, List<TextLine> lines, RectangleF rect)
        {
            int count = lines.Count;
            int start = 0;

            if (start == count)
            {
                return;
            }

            int end = count - 1;
            float l1X = lines[start].X;
            float l2Y = lines[end].Right;

            var rectangle = new RectangleF(rect.X, rect.Y, Width, Height);

            // Downward text pivots on the first line's left edge, and the extent is measured in
            // the opposite direction.
            DrawPivot(rendering, l1X, 0, l2Y - l1X, rect.Height, rectangle);
        }

        /// <summary>
        /// Offsets the box origin by alignment, then subtracts the pivot so it lands on the aligned
        /// position. Example: rect.X 10, rect.Width 100, w 40, Center gives x = 10 + 30 = 40, drawn
        /// at 40 - lx.
        /// </summary>
        void DrawPivot(IRendering rendering, float lx, float ly, float w, float h, RectangleF rect)
        {
            float x = rect.X;
            float y = rect.Y;

            if (HorizAlign == TextAlignType.Far)
            {
                x += rect.Width - w;
            }
            else if (HorizAlign == TextAlignType.Center)
            {
                x += (rect.Width - w) * 0.5f;
            }

            if (VertAlign == TextAlignType.Far)
            {
                y += rect.Height - h;
            }
            else if (VertAlign == TextAlignType.Center)
            {
                y += (rect.Height - h) * 0.5f;
            }

            DrawAt(rendering, new PointF(x - lx, y - ly));
        }

        void DrawMinus90UpTo(IRendering rendering, List<TextLine> lines, float angle, RectangleF rect)
        {
            // The angle arrives positive, as minus the property value. The text is placed so its
            // slanted band starts from the bottom edge of the box (rect.Y + Height).
            double theta = (angle) * (Math.PI / 180.0);
            float sin = (float)Math.Sin(theta);
            float cos = (float)Math.Cos(theta);

            TextLine last = GetLastAscentLine(lines);

            PointF location;

            float l1H = last.Height2;
            float l2X = last.X + l1H;

            // ctanH is the horizontal distance a line at this slope covers while rising the full
            // Height. At 45 degrees and Height 20 it is 20.
            float ctanX1 = cos / sin;
            var ctanH = Height * ctanX1;

            float px = rect.X;
            float y = rect.Y + Height;
            float yX = rect.X + Width;

            float minX = px - ctanH;
            float minXold = minX;

            // The left limit moves right by the first non-empty line's height divided by sin, the
            // horizontal width that line's band takes at this slope.
            minX = minX + l1H / sin;

            // The layout origin is pulled back along the rotated line direction by l2X, so the
            // first non-empty line starts on the computed limit.
            location = new PointF(minX - l2X * sin, y - l2X * cos);

            float xLastP = minX;
            float xLastPold = xLastP;

            xLastP = xLastP + ctanH;

            float y0 = 0;
            float x0 = 0;

            // x0 chooses which slanted edge lines up with the box. Min always yields 0 here
            // because px equals rect.X. MinX yields ctanH, for example 20 at 45 degrees with
            // Height 20.
            switch (SlantedAlignment)
            {
                case SlantedTextAlignment.MinX:
                    x0 = rect.X - minXold;
                    break;
                case SlantedTextAlignment.Min:
                    x0 = rect.X - px;
                    break;
                case SlantedTextAlignment.MaxX:
                    x0 = yX - xLastP;
                    break;
                case SlantedTextAlignment.Max:
                    x0 = yX - xLastPold;
                    break;
                case SlantedTextAlignment.MinMaxXCenter:
                    x0 = (Width - minXold - xLastPold) * 0.5f + rect.X;
                    break;
                case SlantedTextAlignment.MinMaxCenter:
                    x0 = (Width - px - xLastP) * 0.5f + rect.X;
                    break;
            }

            DrawContent(rendering, lines, location, -(float)theta, x0, y0);
        }

        void DrawPlus90UpTo(IRendering rendering, List<TextLine> lines, float angle, RectangleF rect)
        {
            // This mirrors the negative case from the box's top right corner: px is the right edge
            // and py the top edge. The band extends left by the line height over sin.
            double theta = angle * (Math.PI / 180.0);
            float sin = (float)Math.Sin(theta);
            float cos = (float)Math.Cos(theta);

            PointF location;
            TextLine last = GetLastAscentLine(lines);
            float l2X = last.X;
            float ctanX1 = cos / sin;
            var ctanH = Height * ctanX1;

            float px = rect.X + Width;
            float py = rect.Y;
            float pxH = px + ctanH;
            float yX = rect.X + Width;

            float minX = px;
            float minXold = minX;

            minX = minX - last.Height2 / sin;

            float xLastP = minX;

            xLastP = xLastP + ctanH;

            // The shift uses the first non-empty line's X without adding its height, unlike the
            // negative-angle helper.
            location = new PointF(px + l2X * sin, py - l2X * cos);

            float y0 = 0;
            float x0 = 0;

            // Min always yields 0 here because yX and minXold are both rect.X + Width. The centred
            // options average the two chosen edges within Width.
            switch (SlantedAlignment)
            {
                case SlantedTextAlignment.MinX:
                    x0 = yX - pxH;
                    break;
                case SlantedTextAlignment.Min:
                    x0 = yX - minXold;
                    break;
                case SlantedTextAlignment.MaxX:
                    x0 = rect.X - minX;
                    break;
                case SlantedTextAlignment.Max:
                    x0 = rect.X - xLastP;
                    break;
                case SlantedTextAlignment.MinMaxXCenter:
                    x0 = (Width - pxH - xLastP) * 0.5f + rect.X;
                    break;
                case SlantedTextAlignment.MinMaxCenter:
                    x0 = (Width - minXold - minX) * 0.5f + rect.X;
                    break;
            }

            DrawContent(rendering, lines, location, -(float)theta, x0, y0);
        }

        /// <summary>
        /// This returns the first line that has runs. When every line is empty it returns the last
        /// line.
        /// </summary>
        static TextLine GetLastAscentLine(List<TextLine> lines)
        {
            // lines[0] throws on an empty list. Scanning starts at index 1 because the first line
            // is already held.
            int i = 1;
            var line = lines[0];
            while (line.runs.Count == 0 && i < lines.Count)
            {
                line = lines[i];
                i++;
            }

            return line;
        }

        List<TextLine> MeasureContent(IRendering rendering, PointF location)
        {
            // Fresh state per pass: the pen starts at the origin with one empty line. spaceWidth
            // stays 0 until the word-wrap path measures a space.
            LayoutState b = default(LayoutState);
            b.layout = this;
            b.rendering = rendering;
            b.origin = location;
            b.x = b.origin.X;
            b.y = b.origin.Y;
            b.spaceWidth = 0;
            b.lines = new List<TextLine>();
            b.currentLine = new TextLine();
            b.lines.Add(b.currentLine);

            foreach (var range in Ranges)
            {
                // Each '\n' starts a new line. A trailing '\r' is trimmed below so CRLF text
                // behaves the same.
                string[] ss = range.Text.Split(new char[] { '\n' });

                for (int i = 0; i < ss.Length; i++)
                {
                    if (i > 0)
                    {
                        // \n - go to next line.
                        var ascent = b.currentLine.Height2;
                        // The new line inherits the previous line's height as a minimum, so a
                        // blank line between breaks keeps the preceding line's height.
                        b.y += ascent;
                        b.x = b.origin.X;
                        b.currentLine = new TextLine { Height2 = ascent };
                        b.lines.Add(b.currentLine);
                    }

                    var text = ss[i].Trim(new char[] { '\r' });
                    // The first segment of a range is measured even when empty, so the range still
                    // adds a run to the current line. Empty segments after a break only create the
                    // line.
                    if (text.Length > 0 || i == 0)
                    {
                        // empty lines count only for the first measure
                        MeasureContent(text, range.Font, WordWrap, ref b);
                    }
                    // This removes the space width the word-wrap loop adds after every word,
                    // including the last. Once set, spaceWidth keeps its value for the rest of the
                    // pass, so later non-wrapped segments are trimmed by it too.
                    if (b.x > b.origin.X)
                    {
                        b.x = (float)(b.x - b.spaceWidth);
                    }
                }
            }

            return b.lines;
        }

        /// <summary>
        /// One measured piece of text: Width2 is its measured width and X its absolute left
        /// position.
        /// </summary>
        private class TextRun
        {
            public string Text { get; set; }
            public float Width2 { get; set; }
            public XLFont Font { get; set; }
            public float X { get; set; }
        }

        private class TextLine
        {
            /// <summary>
            /// Height2 is the tallest run height on the line after line spacing scaling. Vertical
            /// alignment and line advance use it.
            /// </summary>
            public float Height2 { get; set; }

            /// <summary>
            /// Returns the shared font only when every run holds the same instance, compared by
            /// reference. An empty line or a line with mixed fonts returns null, which selects
            /// per-run font handling in DrawContent.
            /// </summary>
            public XLFont Font
            {
                get
                {
                    if (runs.Count == 0)
                    {
                        return null;
                    }

                    var f = runs[0].Font;

                    for (int i = 1; i < runs.Count; i++)
                    {
                        if (!ReferenceEquals(f, runs[i].Font))
                        {
                            return null;
                        }
                    }

                    return f;
                }
            }

            public List<TextRun> runs = new List<TextRun>();

            public float X { get { return (runs.Count > 0) ? runs[0].X : 0; } }

            public float Y { get; set; }

            /// <summary>
            /// Width3 spans from the first run's left edge to the last run's right edge, so gaps
            /// between runs count. An empty line is 0 wide.
            /// </summary>
            public float Width3
            {
                get
                {
                    float width = 0;
                    if (runs.Count > 0)
                    {
                        int last = runs.Count - 1;
                        width = runs[last].Width2 + runs[last].X - runs[0].X;
                    }
                    return width;
                }
            }

            public float Right { get { return X + Width3; } }

            public float Bottom { get { return Y + Height2; } }
        }

        /// <summary>
        /// Passed by ref through the measuring helpers so each one moves the same pen and line
        /// list. LayoutKind.Auto lets the runtime order the fields.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        struct LayoutState
        {
            public float x;
            public TextLine currentLine;
            public XLTextLayout layout;
            public float y;
            public IRendering rendering;
            public PointF origin;
            public List<TextLine> lines;
            public double spaceWidth;
        }

        /// <summary>
        /// Returns <c>true</c> if a <paramref name="ch"/> should be vertical.
        /// </summary>
        public static bool IsVertical(char ch)
        {
            if (ch >= 0x2E80 && ch <= 0x9FFF && ch != '\u30FC')
                return true;    // CJK symboles & Punctuation, Hiragana, Katakana, Bopomofo, Hangul Compatibility Jamo, kanbun, CJK, Hangul, CJK External A, Kangxi Radicals, Ideographic Description Characters, CJK Unified Ideographs
            if (ch >= 0xF900 && ch <= 0xFAFF)
                return true;    // CJK Compatibility Ideographs
            if (ch >= 0xFF10 && ch <= 0xFF19)
                return true;    // 全角数字
            if (ch >= 0xFF21 && ch <= 0xFF3A)
                return true;    // 全角アルファベット大文字
            if (ch >= 0xFF41 && ch <= 0xFF5A)
                return true;    // 全角アルファベット小文字
            if (ch >= 0xFF66 && ch <= 0xFF9D)
                return true;    // 半角カタカナ
            return false;
        }

        /// <summary>
        /// Returns <c>true</c> if a <paramref name="text"/> should be vertical.
        /// </summary>
        public static bool IsVertical(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            // A majority means more than half by integer division. Length 5 needs 3 vertical
            // characters, and length 4 also needs 3, since 4 / 2 is 2.
            int vn = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (IsVertical(text[i]))
                {
                    vn++;
                }
            }
            //majority vertical
            bool vert = (vn > text.Length / 2);

            return vert;
        }

        private void MeasureContent(string s, XLFont font, double w, double h, ref LayoutState b)
        {
            // Records a run at the current pen X but does not move the pen; callers advance b.x.
            var r = new TextRun { Width2 = (float)w, Text = s, Font = font, X = b.x };

            // Line spacing scaling applies only to runs after the first on a line. Example with
            // scaling 1.5 and runs 10 high: the first run sets Height2 to 10, and the second
            // raises it to 15.
            float lineSpacingScaling = b.currentLine.runs.Count > 0 ? LineSpacingScaling : 1;
            b.currentLine.Height2 = Math.Max(lineSpacingScaling * (float)h, b.currentLine.Height2);
            b.currentLine.Y = b.y;

            b.currentLine.runs.Add(r);
        }

        private void MeasureContent(string s, XLFont font, bool wordWrap, ref LayoutState b)
        {
            if (font != null)
            {
                // The font is set before measuring so MeasureString uses it. A null font measures
                // with whatever font the target already holds.
                b.rendering.SetFont(font);
            }

            double w;
            double h;

            // vertical
            if (font != null && font.Vertical)
            {
                // A vertical font places each character on its own line. A new line starts
                // whenever the current one already has a run, so the first character can join the
                // existing line.
                for (int i = 0; i < s.Length; i++)
                {
                    if (b.currentLine.runs.Count > 0)
                    {
                        b.y += b.currentLine.Height2;
                        b.x = b.origin.X;
                        b.currentLine = new TextLine();
                        b.lines.Add(b.currentLine);
                    }

                    var ss = new string(s[i], 1);

                    if (IsVertical(s[i]))
                    {
                        (w, h) = b.rendering.MeasureString(ss, 0.0);
                        MeasureContent(ss, font, w, h, ref b);
                    }
                    else
                    {
                        // Characters that are not vertical use their height as both width and
                        // height. The pen is shifted by the font's subscript offset scaled to that
                        // height. b.y is restored after the run is recorded, while the shifted b.x
                        // is reset by the next character's new line.
                        var gFont = font.ResolveFont();
                        h = b.rendering.MeasureString(ss, 0.0).Item2;
                        var yOffest = (float)(gFont.SubscriptYOffset * h / gFont.HorizontalHeight);
                        b.x += yOffest;
                        b.y += yOffest; // fix up 90 degree rotate text point.

                        MeasureContent(ss, font, h, h, ref b);
                        b.y -= yOffest;
                    }
                }

                return;
            }

            if (wordWrap)
            {
                (w, h) = b.rendering.MeasureString(" ", 0.0);
                // The space width is kept in the state so MeasureContent can later remove the
                // trailing space after the last word.
                b.spaceWidth = w;

                // Runs hold absolute positions, so the right boundary is Width plus the origin's
                // X.
                float width = Width + b.origin.X; // absolute coordiate

                // Split with no arguments splits on any whitespace. Consecutive whitespace yields
                // empty words, and each still advances the pen by one space width.
                var ss = s.Split();

                foreach (var word in ss)
                {
                    var toMeasure = word;
                    (w, h) = b.rendering.MeasureString(toMeasure, 0.0);
                    // The word does not fit in what remains of the line.
                    if (width - b.x - w < 0)
                    {
                        // With content already on the line, the word moves whole to a new line and
                        // is not split there even if it is wider than the line.
                        if (b.x > b.origin.X)
                        {
                            b.y += b.currentLine.Height2;
                            b.x = b.origin.X;
                            b.currentLine = new TextLine();
                            b.lines.Add(b.currentLine);
                        }
                        else
                        {
                            // At the start of a line the word is broken. The first guess is the
                            // proportional number of characters plus 10 percent. Example: 20
                            // characters 200 wide with 100 available gives round(1.1 * 20 * 0.5) =
                            // 11.
                            int split = (int)Math.Round(1.1 * toMeasure.Length * (width - b.x) / w);
                            while (split > 0 && width - b.x > 0 && width - b.x < w && toMeasure.Length > 1)
                            {
                                bool wrapped = false;
                                // Prefixes are shortened from the estimate until one fits
                                // strictly. It becomes a run, and the rest continues on a new
                                // line. The same estimate caps every pass.
                                for (int k = Math.Min(split, toMeasure.Length); k > 0; k--)
                                {
                                    var subStr = toMeasure.Substring(0, k);
                                    w = b.rendering.MeasureString(toMeasure.Substring(0, k), 0.0).Item1;
                                    if (w < width - b.x)
                                    {
                                        MeasureContent(subStr, font, w, h, ref b);
                                        toMeasure = toMeasure.Substring(k);
                                        b.y += b.currentLine.Height2;
                                        b.x = b.origin.X;
                                        b.currentLine = new TextLine();
                                        b.lines.Add(b.currentLine);
                                        wrapped = true;
                                        break;
                                    }
                                }

                                (w, h) = b.rendering.MeasureString(toMeasure, 0.0);
                                if (!wrapped)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // The word or remaining piece is placed, and the pen moves past it plus one
                    // space.
                    MeasureContent(toMeasure, font, w, h, ref b);
                    b.x += (float)(w + b.spaceWidth);
                }

                return;
            }

            (w, h) = b.rendering.MeasureString(s, 0.0);
            // Without wrapping, the whole segment is a single run and the pen advances by its
            // measured width.
            MeasureContent(s, font, w, h, ref b);
            b.x = (float)(b.x + w);
        }
    }
}
