/*
 * Renders one Excel cell onto the sheet's drawing surface. It first fills the background from the
 * style's color and pattern, then turns the cell value into display text or a shape, and draws it
 * with alignment, indent, rotation and optional clipping. Render is the entry point and reads the
 * surface, fonts, pattern colors and pens from the owning sheet rendering, and the default font
 * and twips-per-character from the book. Text takes one of three paths: a direct DrawString for
 * default alignment, an XLTextLayout for aligned or wrapped text, or per-font runs for RTF
 * strings. Shape and image values get a pixel rectangle and are passed to ShapeRendering.
 */
using System;
using System.Drawing;
using System.Text;
using SystemImage = System.Drawing.Image;
using GcImage = GrapeCity.Documents.Drawing.Image;
using C1.Excel;
using GrapeCity.Documents.Drawing;
using System.Numerics;

namespace C1.Util
{
    /// <summary>
    /// Class to render Excel cell.
    /// </summary>
    public class XLCellRendering : IUsingRendering
    {
        /// <summary>
        /// Used as the background when the style's back color is fully transparent but the cell
        /// holds a value.
        /// </summary>
        private Color _gridLineColor;
        private XLSheetRendering _sheetRendering;
        private XLCell _cell;
        /// <summary>
        /// Extra width to the right that text may spill into; a negative value means no clip is
        /// pushed.
        /// </summary>
        private float _extnededWidth;

        /// <summary>
        /// The default of -1 leaves ClipExtent negative, so Render draws unrotated text without
        /// pushing a clip rectangle.
        /// </summary>
        internal XLCellRendering(XLCell cell, XLSheetRendering sheetRendering, Color gridLineColor, float extnededWidth = -1)
        {
            Sheet = sheetRendering;
            _gridLineColor = gridLineColor;
            ClipExtent = extnededWidth;
            Cell = cell;
        }

        /// <summary>
        /// Rendering to render current cell.
        /// </summary>
        public IRendering Rendering { get { return Sheet.Rendering; } }
        internal XLSheetRendering Sheet { get { return _sheetRendering; } private set { _sheetRendering = value; } }
        internal SizeF PageSize { get { return Sheet.PageSize; } }
        internal XLSheet ExcelSheet { get { return Sheet._ExSheet; } }
        internal C1XLBook Book { get { return ExcelSheet.Book; } }
        internal XLCell Cell { get { return _cell; } private set { _cell = value; } }
        internal float ClipExtent { get { return _extnededWidth; } private set { _extnededWidth = value; } }

        /// <summary>
        /// Call this method to render current cell.
        /// </summary>
        /// <param name="rc">Cell region to render.</param>
        public void Render(RectangleF rc)
        {
            // Set only in the unformatted string branch; when true the raw value string is drawn
            // as RTF and str only decides whether anything is drawn.
            bool isRtf = false;
            var value = Cell.Value;
            var style = Cell.Style;
            // With no style the cell uses the book font and an empty format, so it gets Near/Far
            // alignment, no indent, no rotation and no wrapping.
            var font = style != null ? style.Font : Book.DefaultFont;
            string format = style != null ? style.Format : string.Empty;

            // The format is put into Excel form, typed by the value when there is one;
            // FormatXLToDotNet turns it back into a .NET format before the value is formatted.
            if (!string.IsNullOrEmpty(format))
            {
                if (value != null)
                {
                    format = XLStyle.FormatDotNetToXL(format, value.GetType());
                }
                else
                {
                    format = XLStyle.FormatDotNetToXL(format);
                }
            }

            //draw background
            Rendering.SetStroke(System.Drawing.Color.Transparent);
            var bk = style != null ? style.BackColor : System.Drawing.Color.Transparent;
            // Empty cells with a transparent back color keep alpha 0, so neither fill branch below
            // draws anything for them.
            if (bk.A == 0 && value != null)
            {
                bk = _gridLineColor;
            }

            // Any pattern other than None draws the rectangle whatever bk's alpha is. Gray
            // patterns pass their percentage to _PatternColors, and hatch patterns paint
            // PatternColor over bk. A pattern missing from the switch sets no fill, so the
            // rectangle takes whatever fill the rendering already holds.
            if (style != null && style.BackPattern != XLPattern.None)
            {
                switch (style.BackPattern)
                {
                    case XLPattern.Solid:
                        Rendering.SetFill(bk);
                        break;
                    case XLPattern.Gray06:
                        Rendering.SetFill(XLSheetRendering._PatternColors(bk, 6));
                        break;
                    case XLPattern.Gray12:
                        Rendering.SetFill(XLSheetRendering._PatternColors(bk, 12));
                        break;
                    case XLPattern.Gray25:
                        Rendering.SetFill(XLSheetRendering._PatternColors(bk, 25));
                        break;
                    case XLPattern.Gray50:
                        Rendering.SetFill(XLSheetRendering._PatternColors(bk, 50));
                        break;
                    case XLPattern.Gray75:
                        Rendering.SetFill(XLSheetRendering._PatternColors(bk, 75));
                        break;
                    case XLPattern.DiagonalCrosshatch:
                        Rendering.SetFill(new HatchBrush(HatchStyle.DiagonalCross) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.DiagonalStripe:
                        Rendering.SetFill(new HatchBrush(HatchStyle.BackwardDiagonal) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.HorizontalStripe:
                        Rendering.SetFill(new HatchBrush(HatchStyle.DiagonalBrick) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.ReverseDiagonalStripe:
                        Rendering.SetFill(new HatchBrush(HatchStyle.ForwardDiagonal) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.ThickDiagonalCrosshatch:
                        Rendering.SetFill(new HatchBrush(HatchStyle.ForwardDiagonal) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.ThinDiagonalCrosshatch:
                        Rendering.SetFill(new HatchBrush(HatchStyle.DiagonalCross) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.ThinHorizontalCrosshatch:
                        Rendering.SetFill(new HatchBrush(HatchStyle.Cross) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.ThinHorizontalStripe:
                        Rendering.SetFill(new HatchBrush(HatchStyle.DiagonalBrick) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.ThinReverseDiagonalStripe:
                        Rendering.SetFill(new HatchBrush(HatchStyle.LargeConfetti) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.ThinVerticalStripe:
                        Rendering.SetFill(new HatchBrush(HatchStyle.SmallConfetti) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                    case XLPattern.VerticalStripe:
                        Rendering.SetFill(new HatchBrush(HatchStyle.NarrowHorizontal) { BackColor = bk, ForeColor = style.PatternColor });
                        break;
                }

                // The stroke was set to transparent above, so only the fill shows.
                Rendering.DrawRect(rc.Left, rc.Top, rc.Width, rc.Height);
            }
            else if (bk.A > 0)
            {
                Rendering.SetFill(bk);
                Rendering.DrawRect(rc.Left, rc.Top, rc.Width, rc.Height);
            }

            //write text
            XLShape shape = null;
            // Marks numeric values so that a General horizontal alignment falls through to right
            // alignment below.
            bool isDigital = false;
            string str = string.Empty;
            if (value != null)
            {
                // With a format, signed integers go through Int64, unsigned through UInt64 and
                // floating or decimal values through double, so the .NET format applies to each
                // numeric type. For example a short 5 with format "0.00" becomes "5.00" where the
                // culture uses a dot.
                if (!string.IsNullOrEmpty(format))
                {
                    var fmt = XLStyle.FormatXLToDotNet(format);
                    if (value is int || value is short || value is long)
                    {
                        str = Convert.ToInt64(value).ToString(fmt);
                        isDigital = true;
                    }
                    else if (value is byte || value is uint || value is ushort || value is ulong)
                    {
                        str = Convert.ToUInt64(value).ToString(fmt);
                        isDigital = true;
                    }
                    else if (value is float || value is double || value is decimal)
                    {
                        str = Convert.ToDouble(value).ToString(fmt);
                        isDigital = true;
                    }
                    else if (value is string || value is StringBuilder || value is Enum || value is char)
                    {
                        str = value.ToString();
                    }
                    else if (value is bool)
                    {
                        str = value.ToString();
                    }
                    else if (value is DateTime)
                    {
                        var dt = (DateTime)value;
                        // DateTime.ToString throws on a format it cannot parse; the fallback is
                        // the short date string.
                        try
                        {
                            str = dt.ToString(fmt);
                        }
                        catch
                        {
                            str = dt.ToShortDateString();
                        }
                    }
                    else if (value is Exception ex)
                    {
                        str = ex.Message;
                    }
                    else if (value is XLShape s)
                    {
                        // Shapes and images leave str empty, which sends them to the shape branch
                        // after the text block.
                        shape = s;
                    }
                    else if (value is GcImage image)
                    {
                        shape = new XLPictureShape(image);
                    }
                    else
                    {
                        str = value.ToString();
                    }
                }
                else if (value is int || value is short || value is long)
                {
                    str = value.ToString();
                    isDigital = true;
                }
                else if (value is byte || value is uint || value is ushort || value is ulong)
                {
                    str = value.ToString();
                    isDigital = true;
                }
                else if (value is float)
                {
                    str = value.ToString();
                    isDigital = true;
                }
                else if (value is double)
                {
                    str = value.ToString();
                    isDigital = true;
                }
                else if (value is decimal)
                {
                    str = ((decimal)value).ToString();
                    isDigital = true;
                }
                else if (value is DateTime)
                {
                    str = ((DateTime)value).ToString();
                }
                else if (value is System.Exception)
                {
                    var exp = (System.Exception)value;
                    str = exp.Message;
                }
                else if (value is string)
                {
                    var s = (string)value;
                    // The RTF check is case-insensitive on the leading {\rtf marker.
                    isRtf = s.ToLower().StartsWith(@"{\rtf");
                    if (isRtf)
                    {
                        str = Cell.Text;
                    }
                    else
                    {
                        str = s;
                    }
                }
                else
                {
                    str = value.ToString();
                }
            }

            // Text wins over a shape; the shape branch runs only when no text was produced.
            if (!string.IsNullOrEmpty(str))
            {
                int angle = 0;
                float textW = rc.Width;

                //font
                Rendering.SetFont(Sheet._RFont(font));

                //alignment
                TextAlignType hAlign = TextAlignType.Near;
                TextAlignType vAlign = TextAlignType.Far;
                float indent = 0;
                // Padding on every side is one eighth of the font size, e.g. 1.375 points for an
                // 11-point font.
                var off = font.SizeInPoints / 8;
                if (style != null)
                {
                    // Indent is in characters; multiplying by TwipsPerChar gives twips and
                    // dividing by 20 gives points, e.g. 2 × 120 / 20 = 12.
                    indent = style.Indent * Book.TwipsPerChar / 20f;
                    switch (style.AlignHorz)
                    {
                        case XLAlignHorz.Left:
                            hAlign = TextAlignType.Near;
                            break;
                        case XLAlignHorz.Center:
                            hAlign = TextAlignType.Center;
                            break;
                        case XLAlignHorz.Right:
                            hAlign = TextAlignType.Far;
                            break;
                        case XLAlignHorz.Justify:
                            hAlign = TextAlignType.Justify;
                            break;
                        default:
                            // General alignment right-aligns numbers and left-aligns everything
                            // else.
                            hAlign = isDigital ? TextAlignType.Far : TextAlignType.Near;
                            break;
                    }

                    switch (style.AlignVert)
                    {
                        case XLAlignVert.Top:
                            vAlign = TextAlignType.Near;
                            break;
                        case XLAlignVert.Center:
                            vAlign = TextAlignType.Center;
                            break;
                        case XLAlignVert.Justify:
                            vAlign = TextAlignType.Justify;
                            break;
                        default:
                            vAlign = TextAlignType.Far;
                            break;
                    }

                    angle = style.Rotation;
                }

                // The text box is the cell minus padding, shifted right by the indent. For rc
                // (0,0,100,20), off 1.375 and indent 12 it is (13.375, 1.375, 85.25, 17.25).
                var r = new RectangleF(rc.X + off + indent, rc.Y + off, textW - 2 * off - indent, rc.Height - 2 * off);
                bool wordWrap;
                if (angle != 0)
                {
                    // Angles whose remainder mod 180 is above 90 turn by that remainder mod 90;
                    // others turn by its negative. So 45 gives -45° and 135 gives +45°, converted
                    // to radians.
                    float radian = (float)(((angle % 180 > 90) ? angle % 90 : -(angle % 180)) * Math.PI / 180); // get the rotation angle
                    // The transform rotates about the text box's center, so the box is rebuilt
                    // below centered on the origin.
                    var startPoint = new Vector2(GraphicsRendering._RoundTo1(r.X + r.Width / 2), GraphicsRendering._RoundTo1(r.Y + r.Height / 2));
                    var rotationMatrix = Matrix3x2.CreateRotation(radian);
                    var translationMatrix = Matrix3x2.CreateTranslation(startPoint);
                    // Rotation is applied first and then the translation to the center, following
                    // the row-vector order of System.Numerics matrices.
                    Rendering.PushTransform(Matrix3x2.Multiply(rotationMatrix, translationMatrix));
                    r = new RectangleF(-r.Width / 2, -r.Height / 2, r.Width, r.Height);
                }
                else if (ClipExtent >= 0)
                {
                    // The clip uses the unpadded cell widened by ClipExtent, and it is pushed only
                    // for unrotated text.
                    Rendering.PushClipRect(rc.X, rc.Y, rc.Width + ClipExtent, rc.Height);
                }
                wordWrap = style != null && style.WordWrap;
                if (isRtf)
                {
                    _DrawRtfString(font, (string)value, r, hAlign, vAlign, wordWrap);
                }
                else if (wordWrap || hAlign != TextAlignType.Near || vAlign != TextAlignType.Far)
                {
                    _DrawString(font, str, r, hAlign, vAlign, wordWrap);
                }
                else
                {
                    Rendering.DrawString(str, r.X, r.Y);
                }

                // Pops mirror the pushes above exactly: the rotated path pushed only a transform,
                // and the unrotated path only a clip.
                if (angle != 0)
                {
                    Rendering.PopTransform();
                }
                else if (ClipExtent >= 0)
                {
                    Rendering.PopClip();
                }
            }
            else if (shape != null)
            {
                // rc is in points; multiplying by 20 gives twips, which TwipsToPixels converts to
                // the pixel rectangle the shape expects.
                int left = C1XLBook.TwipsToPixels(rc.Left * 20f);
                int top = C1XLBook.TwipsToPixels(rc.Top * 20f);
                int width = C1XLBook.TwipsToPixels(rc.Width * 20f);
                int height = C1XLBook.TwipsToPixels(rc.Height * 20f);
                shape.Rectangle = new Rectangle(left, top, width, height);
                var render = new ShapeRendering(shape, Sheet);
                render.Render(rc);
                return;
            }
        }

        /// <summary>
        /// Draws one single-font run through XLTextLayout. With wrapping, a clip to the box cuts
        /// off lines that overflow its height. Render never passes angle, so it stays 0.
        /// </summary>
        private void _DrawString(C1.Excel.XLFont f, string value, RectangleF rc, TextAlignType hAlig, TextAlignType vAlig, bool wordWrap, float angle = 0)
        {
            if (wordWrap)
            {
                Rendering.PushClipRect(rc.X, rc.Y, rc.Width, rc.Height);
            }
            var layout = new XLTextLayout() { HorizAlign = hAlig, VertAlign = vAlig, WordWrap = wordWrap, Height = rc.Height, Width = rc.Width, Angle = angle };
            var range = new XLTextRange() { Font = f, Text = value };
            layout.Ranges.Add(range);
            layout.Draw(Rendering, rc.Location);
            if (wordWrap)
            {
                Rendering.PopClip();
            }
        }

        /// <summary>
        /// Splits the RTF's plain text into ranges at each offset in FontIndexByOffset, which maps
        /// a character offset to an index in the book's font table.
        /// </summary>
        private void _DrawRtfString(C1.Excel.XLFont f, string v, RectangleF rc, TextAlignType hAlig, TextAlignType vAlig, bool wordWrap, float angle = 0)
        {
            var rtfp = new RichTextRuns(Book) { Rtf = v };
            var layout = new XLTextLayout() { HorizAlign = hAlig, VertAlign = vAlig, WordWrap = wordWrap, Height = rc.Height, Width = rc.Width, Angle = angle };

            int index = 0;
            string text = rtfp.PlainText;
            var run = rtfp.Book.fontTable;
            // The first segment uses the cell font, or the RTF's own font when the cell font is
            // null.
            var font = f ?? rtfp.Font;
            foreach (var pair in rtfp.FontIndexByOffset)
            {
                // A segment is added only when the offset moves past the current position, so an
                // offset of 0 adds no empty range. For "Hello World" with {6→2}, "Hello " gets the
                // starting font and the rest gets fontTable[2].
                if (pair.Key > index)
                {
                    layout.Ranges.Add(new XLTextRange() { Font = font, Text = text.Substring(index, pair.Key - index) });
                }
                index = pair.Key;
                //font
                font = run[pair.Value];
            }
            // The tail from the last offset to the end is always added, even when it is empty.
            layout.Ranges.Add(new XLTextRange() { Font = font, Text = text.Substring(index, text.Length - index) });
            layout.Draw(Rendering, rc.Location);
        }
    }
}
