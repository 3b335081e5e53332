/*
 * Writes a paginated document to a Word file through the GcWord object model, or passes the whole
 * job to an RtfFilter in OpenXml mode when Word 2007-compatible shapes are requested. OnWordExport
 * walks the selected pages in one of two modes. In paged mode it places each page's render
 * fragments as positioned shapes and pictures inside one group shape per page. In unpaged mode it
 * builds a flow layout whose boxes arrive through the Export* overrides. Most writers append at
 * the shared _range cursor, and those that redirect it into a shape, hyperlink, cell, header or
 * footer restore it afterwards; _leftTwip and _topTwip accumulate nested fragment offsets the same
 * way.
 */
using GrapeCity.Documents.Word;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

using C1.Document;
using C1.Util;
using C1.Interop;

using GcWordDocument = GrapeCity.Documents.Word.GcWordDocument;

namespace C1.Document.Export {
    /// <summary>
    /// GrapeCity.Word export filter. Converts document to a Word document file.
    /// </summary>
    public class GsWordFilter : RtfStructureFilter
    {
        /// <summary>
        /// The GcWord document being built. OnWordExport creates a new one on each call, and
        /// InternalExport saves it, so it stays null until OnWordExport has run.
        /// </summary>
        private GcWordDocument _doc = null;
        /// <summary>
        /// Page currently being written. AddTextParts, WriteMarkerPageNrRefTarget,
        /// RegisterRenderObject and WriteRenderObject read its number, index or count, so it must
        /// be set before any fragment of that page is exported.
        /// </summary>
        private C1Page _page;
        /// <summary>
        /// Horizontal offset added to every floating shape and picture position. OnWordExport
        /// starts it at minus the page's left margin; EvaluateLines and WriteRenderSection add a
        /// fragment's left edge before writing its children and put the old value back afterwards,
        /// so children are positioned relative to all their enclosing fragments.
        /// </summary>
        private float _leftTwip = 0f;
        private float _topTwip = 0f;

        private float _leftLineWidthTwip = 0f;
        private float _topLineWidthTwip = 0f;

        /// <summary>
        /// Paragraph that floating pictures are anchored to in paged mode and in ExportOtherObject.
        /// WriteParagraph reuses it instead of adding a new paragraph unless _newTableCell is set,
        /// and ExportSectionBox replaces it with the paragraph that holds its group shape.
        /// </summary>
        private Paragraph _paragraph = null;
        /// <summary>
        /// Insertion cursor shared by all writers: paragraphs, shapes, fields, bookmarks, tables
        /// and pictures are added here. Code that points it into a shape, text frame, cell,
        /// hyperlink or header or footer body keeps the previous value and restores it when done.
        /// </summary>
        private RangeBase _range;
        /// <summary>
        /// Maps each render object to the index of the page where it was first written. In unpaged
        /// mode WriteRenderObject checks it so that an object met again on a later page is not
        /// written twice.
        /// </summary>
        private Dictionary<RenderObject, int> _pages;
        private List<RenderFragment> _areaFragments;
        private Dictionary<int, int> _headingNumbers;
        private List<object> _contextStore;

        /// <summary>
        /// True only while ExportSectionBox exports its children into a group shape. While it is
        /// set, ExportText and ExportParagraph wrap text in separate text-frame shapes, ExportImage
        /// skips inline pictures without fragments, and WritePageParagraph skips indents, borders
        /// and shading. WriteTableCells clears it after every cell.
        /// </summary>
        private bool _inGroupShape;
        /// <summary>
        /// WriteParagraph reuses _paragraph only while this is false; when it is true a fresh
        /// paragraph is added to _range and the flag is cleared.
        /// </summary>
        private bool _newTableCell;
        /// <summary>
        /// Reset to false at the start of every paged page and set to true by WriteRenderObject
        /// once an object is rasterized through its last branch. While true, centered text and
        /// images are no longer treated as custom-drawn, so they use their normal writers for the
        /// rest of that page.
        /// </summary>
        private bool _readAsLocalImage;
        /// <summary>
        /// Header or footer body chosen by ExportLayoutBox for area and section boxes, or null for
        /// the main flow. ExportText, ExportParagraph and ExportSectionBox write into the body's
        /// last child, or into a new paragraph when the body is empty.
        /// </summary>
        private Body _body;

#region Export routine

        /// <summary>
        /// Implements IExportFilter InternalExport method. Performs the actual export routine.
        /// </summary>
        protected override void InternalExport(IExecutionContext context)
        {
            // Without the Word 2007 shape option the document is built in memory by OnWordExport
            // and saved as a regular Word document to the filter's main stream; with it, the
            // export is delegated to an RtfFilter.
            if (!ShapesWord2007Compatible)
            {
                this.OnWordExport();
                _doc.Save(GetMainStream(), GrapeCity.Documents.Word.DocumentType.Document);
            }
            else
            {
                // The RtfFilter receives a copy of every export setting below plus OpenXml set to
                // true, so it produces the Word output by itself and this filter only adopts the
                // list of files it wrote.
                using (RtfFilter filter = new RtfFilter())
                {
                    filter.DocumentInfo = this.DocumentInfo;
                    filter.Document = this.Document;
                    filter.FileName = this.FileName;
                    filter.Preview = this.Preview;
                    filter.Range = this.Range;
                    filter.Pages = this.Pages;
                    filter.PageSettings = this.PageSettings;
                    filter.ShapesWord2007Compatible = this.ShapesWord2007Compatible;
                    filter.OpenXml = true;
                    filter.Paged = this.Paged;

                    try
                    {
                        filter.Export(context);
                    }
                    finally
                    {
                        // Runs in the finally block, so the inner filter's output files are added
                        // to this filter's list and its Cleanup is called even when Export throws.
                        this.OutputFiles.AddRange(filter.OutputFiles);
                        ((ExportFilter)filter).Cleanup();
                    }
                }
            }
        }

#endregion

#region Word API

        /// <summary>
        /// Builds the whole GcWord document. It copies the document info into the built-in
        /// properties and applies the page settings to the first section. It then writes every page
        /// allowed by Range, in reverse order when the range is inverted. Paged output places each
        /// page's fragments inside a group shape sized to that page. Unpaged output builds a
        /// PageLayout2 flow layout and passes its root to ExportLayoutBox, which calls the Export*
        /// overrides. Every page writes into the single first section of the new document.
        /// </summary>
        internal void OnWordExport()
        {
            _doc = new GcWordDocument(Utils.License);

            var section = _doc.Body.Sections.First();

            // The cursor starts at the first section's range; the dictionaries and lists below are
            // rebuilt on each call, so a second export starts with no remembered render objects.
            _range = section.GetRange();

            _pages = new Dictionary<RenderObject, int>();
            _headingNumbers = new Dictionary<int, int>();
            _areaFragments = new List<RenderFragment>();
            _contextStore = new List<object>();

            var props = _doc.Settings.BuiltinProperties;
            // The filter's own DocumentInfo takes precedence over the document's; when both are
            // null the built-in properties keep the defaults of a new document.
            var info = (DocumentInfo != null) ? DocumentInfo : Document.DocumentInfo;
            if (info != null)
            {
                props.Title = info.Title;
                props.Author = info.Author;
                props.Subject = info.Subject;
                props.Manager = info.Manager;
                props.Company = info.Company;
                props.Comments = info.Comment;
                // DateTime.MinValue marks an unset revision time, so the created time is written
                // only when a real value exists.
                if (info.RevisionTime != DateTime.MinValue)
                {
                    props.CreatedTime = info.RevisionTime;
                }
            }

            var sections = _doc.Body.Sections;

            var dsPS = sections.First();

            // page settings
            this.OnPageSettings(dsPS, PageSettings);

            // print
            var range = Range;
            for (int j = 0; j < Pages.Count; j++)
            {
                // With an inverted range the pages are visited from last to first: for 5 pages, j
                // = 0 gives i = 4 and j = 4 gives i = 0. Pages the range does not contain are
                // skipped by the check below.
                var i = range != null && range.Inverted ? Pages.Count - j - 1 : j;
                _page = Pages[i];

                if (range == null || range.Contains(_page.PageNo))
                {
                    // page width/height
                    var dsPageSize = new SizeF(
                        MeasureInUnits(_page.FullWidth, 0),
                        MeasureInUnits(_page.FullHeight, 0)
                    );

                    var dsSPS = sections.First();
                    // All pages share the first section, so its size follows the most recent page
                    // that differs from it by more than 25 units in width or in height; smaller
                    // differences leave the current size in place.
                    if (Math.Abs(dsPageSize.Width - dsSPS.PageSetup.Size.Width) > 25 || Math.Abs(dsPageSize.Height - dsSPS.PageSetup.Size.Height) > 25)
                    {
                        // set page size
                        dsSPS.PageSetup.Size.Width = dsPageSize.Width;
                        dsSPS.PageSetup.Size.Height = dsPageSize.Height;
                    }

                    // page margins
                    var pageMargins = _page.Margins;
                    var dsMargins = new
                    {
                        Left = MeasureInUnits(pageMargins.Left, 0),
                        Top = MeasureInUnits(pageMargins.Top, 0),
                        Right = MeasureInUnits(pageMargins.Right, 0),
                        Bottom = MeasureInUnits(pageMargins.Bottom, 0)
                    };

                    // Margins are copied only when the section exposes a margin object, and they
                    // are overwritten by each page in turn like the size.
                    if (dsSPS.PageSetup.Margin != null)
                    {
                        // set page margins
                        dsSPS.PageSetup.Margin.Left = dsMargins.Left;
                        dsSPS.PageSetup.Margin.Top = dsMargins.Top;
                        dsSPS.PageSetup.Margin.Right = dsMargins.Right;
                        dsSPS.PageSetup.Margin.Bottom = dsMargins.Bottom;
                    }

                    // write page
                    _leftTwip = -dsMargins.Left;
                    // Both offsets start at minus the page margins, and fragment bounds are added
                    // to them later: with a left margin of 72, a fragment whose left edge is 100
                    // is placed at 28.
                    _topTwip = -dsMargins.Top;

                    // Paged mode: each page becomes a new body paragraph whose single run holds a
                    // group shape the size of the page. _range then points into that group shape,
                    // so CreateDsShape nests every fragment's shape inside it.
                    if (Paged)
                    {
                        _paragraph = _doc.Body.Paragraphs.Add();
                        var run = _paragraph.GetRange().Runs.Add();

                        _range = run.GetRange().GroupShapes.Add(dsPageSize.Width, dsPageSize.Height).GetRange();

                        _readAsLocalImage = false;

                        foreach (var fragment in _page.Fragments)
                        {
                            this.WriteRenderFragment(fragment);
                        }

                    }
                    else
                    {
                        // Unpaged mode: the page is laid out as flow boxes, normalized, and
                        // exported from the root box. ExportLayoutBox picks header or footer
                        // bodies for area and section boxes.
                        var layout = PageLayout2.Build(this, _page);
                        NormalizeLayout(layout.Root);
                        ExportLayoutBox(layout.Root);
                    }
                }
            }
            // The compatibility mode is set once after all pages have been written.
            if (ShapesWord2007Compatible)
            {
                _doc.Settings.CompatibilityOptions.CompatibiltyMode = WordVersion.Word2007;
            }
        }
       
        /// <summary>
        /// Converts a value to twips at 96 dpi with Utils.ToTwips and then passes that twip value
        /// through Unit.Convert at 96 dpi.
        /// </summary>
        private static float OnLength(double value)
        {
            var twip = Utils.ToTwips(value, 96d);
            return (float)Unit.Convert(twip, UnitTypeEnum.Twip, 96d);
        }

        private static float OnLength(UnitTypeEnum unitType, double value)
        {
            return (float)Unit.Convert(value, unitType, 96d);
        }

        /// <summary>
        /// Converts a Unit to points; a null unit yields defaultValue, which is how missing
        /// page-setting or position values become 0 (or 1 where callers pass 1).
        /// </summary>
        private static float OnLength(Unit unit, double defaultValue)
        {
            if (unit != null)
            {
                return (float)unit.Convert(UnitTypeEnum.Point);
            }
            return (float)defaultValue;
        }

        /// <summary>
        /// Measures a fragment's bounds with MeasureInUnits. A null fragment gives
        /// RectangleF.Empty, which InitTableCellWithBackground treats as a request to keep the
        /// picture's natural size.
        /// </summary>
        private RectangleF OnLength(RenderFragment valueFragment)
        {
            if (valueFragment == null)
            {
                return RectangleF.Empty;
            }
            var r = valueFragment.Bounds;
            var left = MeasureInUnits(r.Left, 0);
            var top = MeasureInUnits(r.Top, 0);
            var width = MeasureInUnits(r.Width, 0);
            var height = MeasureInUnits(r.Height, 0);
            return new RectangleF(left, top, width, height);
        }

        /// <summary>
        /// Converts each part of a C1Position to points, using 0 for any missing part; a null
        /// position gives RectangleF.Empty.
        /// </summary>
        private RectangleF OnLength(C1Position position)
        {
            if (position == null)
            {
                return RectangleF.Empty;
            }
            var left = OnLength(position.X, 0);
            var top = OnLength(position.Y, 0);
            var width = OnLength(position.Width, 0);
            var height = OnLength(position.Height, 0);
            return new RectangleF(left, top, width, height);
        }

        /// <summary>
        /// Prefers the fragment's bounds when a fragment is given and otherwise uses the object's
        /// position. The result is Empty when neither exists or when the position is not a
        /// C1Position.
        /// </summary>
        private RectangleF OnLength(RenderObject ro, RenderFragment rof = null)
        {
            if (rof != null)
            {
                return OnLength(rof);
            }
            if (ro != null)
            {
                var position = ro.Position as C1Position;
                return OnLength(position);
            }
            return RectangleF.Empty;
        }

        /// <summary>
        /// Number of items in the range, or 0 for a null range.
        /// </summary>
        private static int GetRangeLength(RangeBase range)
        {
            int rangeLength = 0;
            if (range != null)
            {
                rangeLength += range.Count;
            }
            return rangeLength;
        }

        /// <summary>
        /// Replaces page and date tokens in place with fixed text. [Page] and [PageNo] become the
        /// page number, and [Pages] and [PageCount] become the page count. Both date tokens become
        /// the current short date and short time. For a 10-page document, "[Page] of [Pages]" on
        /// page 3 becomes "3 of 10".
        /// </summary>
        private void WriteMarkerPageNrRefTarget(StringBuilder text, C1Hyperlink hyperlink)
        {
            var curPageNr = _page.PageNo;
            var lastPageNo = _page.PageCount;

            var textLength = text.Length;
            var curPage = "[Page]"; var lastPagen = "[Pages]";
            text.Replace(lastPagen, lastPageNo.ToString());
            text.Replace(curPage, curPageNr.ToString());
            // A length change means [Page] or [Pages] was found, and the remains of an expression
            // around it are then stripped in order: " & ", any other "&", then double quotes. For
            // example, on page 3 the text [Page] & "x" becomes 3 & "x", then 3"x", then 3x.
            if (textLength != text.Length)
            {
                text.Replace(" & ", string.Empty);
                text.Replace("&", string.Empty);
                text.Replace(@"""", string.Empty);
            }

            var pageNo2 = "[PageNo]"; var lastPage = "[PageCount]";
            text.Replace(pageNo2, curPageNr.ToString());
            text.Replace(lastPage, lastPageNo.ToString());

            text.Replace("[GeneratedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            text.Replace("[PrintedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
        }

        /// <summary>
        /// Text can contain end of line \n \r, tabs and many spaces
        /// </summary>
        private ContentObject[] AddTextParts(Paragraph p, string text, Style cs, C1Hyperlink hyperlink, double tw)
        {
            // Turns one text item into runs and Word fields and returns them in order. Page-number
            // and date tokens are first mapped to the control characters \x01 to \x04, leftover
            // tokens are resolved as fixed text, and a scan then emits a run for each stretch of
            // ordinary text and a field for each marker. The PAGE field's cached result is
            // PageIndex + 1, while WriteMarkerPageNrRefTarget uses PageNo for the tokens it
            // resolves.
            var pageIndex = _page.PageIndex;
            var curPage = 1 + pageIndex;
            var lastPageNo = _page.PageCount;

            var newText = new StringBuilder(text);
            // Tabs become eight spaces, and both Environment.NewLine and a lone \n become \r, so
            // \r is the only line-break character left when the scan below splits the text.
            newText.Replace("\t", new string(' ', 8));
            newText.Replace(System.Environment.NewLine, "\r");
            newText.Replace('\n', '\r');

            // The patterns include the closing quote and ampersand of an expression, so the text
            // before a token in quotes loses that quote. Brace tokens are mapped only when tw is
            // 0, meaning the text is not going into a sized text frame; inside such frames {Page}
            // stays literal.
            newText.Replace("\" & [Page]", "\x01");
            newText.Replace("\" & [Pages]", "\x02");
            if (tw == 0)
            {
                newText.Replace("{Page}", "\x01");
                newText.Replace("{Pages}", "\x02");
            }

            var toDatePageNo = "[PageNo]";
            var toDatePageCount = "[PageCount]";
            var toDateGenerated = "[PrintedDateTime]";

            // [PrintedDateTime] becomes a DATE field, a space, and a TIME field.
            // [GeneratedDateTime] is not mapped here and ends up as fixed date and time text.
            newText.Replace(toDateGenerated, "\x03" + " " + "\x04");
            newText.Replace(toDatePageCount, "\x02");
            newText.Replace(toDatePageNo, "\x01");

            WriteMarkerPageNrRefTarget(newText, hyperlink);

            var str = new StringBuilder();
            var parts = new List<ContentObject>();
            // Every character below space flushes the pending text as a run before it is handled.
            // Markers then add fields, while \r is appended to start the next run, so runs break
            // before each line break. "Page [PageNo] of [PageCount]" yields a run "Page ", a PAGE
            // field, a run " of " and a NUMPAGES field.
            for (var i = 0; i < newText.Length; i++)
            {
                if (str.Length > 0 && newText[i] < ' ')
                {
                    parts.Add(WriteText(p, str.ToString(), cs, hyperlink, tw));
                    str.Remove(0, str.Length);
                }
                switch (newText[i])
                {
                    case '\x01':
                        // Fields are added at the shared cursor _range, not through paragraph p;
                        // their result text is the number or date at export time.
                        var n1 = _range.SimpleFields.Add("PAGE", curPage.ToString());
                        parts.Add(n1);
                        break;
                    case '\x02':
                        var n2 = _range.SimpleFields.Add("NUMPAGES", lastPageNo.ToString());
                        parts.Add(n2);
                        break;
                    case '\x03':
                        var n3 = _range.SimpleFields.Add("DATE", DateTime.Now.ToShortDateString());
                        parts.Add(n3);
                        break;
                    case '\x04':
                        var n4 = _range.SimpleFields.Add("TIME", DateTime.Now.ToShortTimeString());
                        parts.Add(n4);
                        break;
                    case ((char)13):
                        str.Append(newText[i]);
                        break;
                    default:
                        str.Append(newText[i]);
                        break;
                }
            }
            // Text after the last control character is flushed as a final run; an empty input
            // produces an empty array.
            if (str.Length > 0)
            {
                parts.Add(WriteText(p, str.ToString(), cs, hyperlink, tw));
            }
            return parts.ToArray();
        }

        /// <summary>
        /// Appends one run holding text to paragraph p and styles it from cs. When tw is 0 (not
        /// inside a sized shape), the background goes onto the whole paragraph's shading, with
        /// BackColor preferred over the brush. Hyperlink attributes for the link's state are
        /// applied last, so they override the style's color and underline.
        /// </summary>
        private GrapeCity.Documents.Word.Run WriteText(Paragraph p, string text, Style cs, C1Hyperlink hyperlink, double tw)
        {
            var result = p.GetRange().Runs.Add(text);
            if (cs != null)
            {
                WriteFont(result.Font, cs);
                if (tw == 0)
                {
                    if (cs.BackColor.A > 0)
                    {
                        p.Format.Shading.BackgroundPatternColor.RGB = cs.BackColor;
                    }
                    else if (tw == 0 && cs.Brush != null)
                    {
                        p.Format.Shading.BackgroundPatternColor.RGB = StructureFilter.ToColor(cs.Brush);
                    }
                }

                if (cs.RightToLeft)
                {
                    result.Font.RightToLeft = true;
                }

                // Normal and any other position leave the run's vertical position unchanged.
                switch (cs.TextPosition)
                {
                    case TextPositionEnum.Subscript:
                        result.Font.VerticalPosition = VerticalTextPosition.Subscript;
                        break;
                    case TextPositionEnum.Superscript:
                        result.Font.VerticalPosition = VerticalTextPosition.Superscript;
                        break;
                    case TextPositionEnum.Normal:
                        break;
                }

                // Only AutoFontSize changes the run: the font is resized until the text measures
                // close to the width tw. AutoCharSpacing and other modes keep the style's size.
                switch (cs.TextFitMode)
                {
                    case TextFitMode.AutoFontSize:
                        WriteTextWidth(result.Font, text, tw);
                        break;
                    case TextFitMode.AutoCharSpacing:
                        break;
                    default:
                        break;
                }
            }
            if (hyperlink != null)
            {
                var attrs = GetHyperlinkAttrs(cs, hyperlink.State);
                if (attrs.ForeColor.A > 0)
                {
                    result.Font.Color.RGB = attrs.ForeColor;
                }

                if (attrs.Underline.Value)
                {
                    result.Font.Underline = GrapeCity.Documents.Word.Underline.Single;
                }
            }
            return result;
        }

        /// <summary>
        /// Adjusts the font size until the measured text width is within 0.1 of width. Each step
        /// adds twice the width gap divided by the letter count. The loop also stops once the text
        /// is wider than width by more than its letter count. For 5 letters at size 10 measuring 80
        /// against width 100, the gap is 20 and the next size is 18.
        /// </summary>
        private static C1.Util.Font FontByFlengthAndLetterCount(string text, C1.Util.Font font, double width)
        {
            var result = font;
            while (true)
            {
                var dim = StructureFilter.GetSize(text, result);
                var diff = width - dim.Width;
                if (Math.Abs(diff) < 0.1 || diff < -text.Length)
                {
                    break;
                }

                var emSizeNew = result.Size + (float)(2d * diff / text.Length);
                result = new C1.Util.Font(result.Name, emSizeNew, result.Style);
            }
            return result;
        }

        /// <summary>
        /// Rebuilds a measuring font from the Word font's name, size, and bold and italic flags
        /// (including the bidi variants), fits it to width, and writes only the resulting size
        /// back.
        /// </summary>
        private static void WriteTextWidth(GrapeCity.Documents.Word.Font font, string text, double width)
        {
            C1.Util.FontStyle fs = C1.Util.FontStyle.Regular;
            if (font.Bold || font.BoldBi) { fs |= C1.Util.FontStyle.Bold; }
            if (font.Italic || font.ItalicBi) { fs |= C1.Util.FontStyle.Italic; }

            var initialFont = new C1.Util.Font(font.Name, (float)font.Size, fs);
            var fontStyle = FontByFlengthAndLetterCount(text, initialFont, width);
            font.Size = fontStyle.Size;
        }

        /// <summary>
        /// Draws a single line around the paragraph only when all four border widths are equal and
        /// positive. All sides then use the left border's color and the left width measured with a
        /// fallback of 1.
        /// </summary>
        private void WriteParagraphBorder(Paragraph p, Style cs)
        {
            if (cs == null || cs.Borders == null)
            {
                return;
            }
            var border = cs.Borders;
            var line = border.Left;
            if (line == null)
            {
                return;
            }
            if (line.Width == border.Top.Width && line.Width == border.Right.Width && line.Width == border.Bottom.Width)
            {
                if (line.Width <= 0)
                {
                    return;
                }
                p.Format.Borders.Left.Color.RGB = line.Color;
                p.Format.Borders.Left.LineStyle = LineStyle.Single;
                p.Format.Borders.Left.LineWidth = MeasureInUnits(line.Width, 1);
                p.Format.Borders.Right.Color.RGB = line.Color;
                p.Format.Borders.Right.LineStyle = LineStyle.Single;
                p.Format.Borders.Right.LineWidth = p.Format.Borders.Left.LineWidth;
                p.Format.Borders.Top.Color.RGB = line.Color;
                p.Format.Borders.Top.LineStyle = LineStyle.Single;
                p.Format.Borders.Top.LineWidth = p.Format.Borders.Left.LineWidth;
                p.Format.Borders.Bottom.Color.RGB = line.Color;
                p.Format.Borders.Bottom.LineStyle = LineStyle.Single;
                p.Format.Borders.Bottom.LineWidth = p.Format.Borders.Left.LineWidth;
            }
        }

        /// <summary>
        /// Applies the page height from the settings and the four margins, converted to points, to
        /// the section; when ps is null nothing changes.
        /// </summary>
        private void OnPageSettings(Section section, C1PageSettings ps)
        {
            if (ps == null)
            {
                return;
            }

            var iw = OnLength(ps.Width, 0);
            var ih = OnLength(ps.Height, 0);
            var sz = new SizeF(iw, ih);

            // item size
            section.PageSetup.Size.Height = sz.Height;

            // item margins
            section.PageSetup.Margin.Left = OnLength(ps.LeftMargin, 0);
            section.PageSetup.Margin.Top = OnLength(ps.TopMargin, 0);
            section.PageSetup.Margin.Right = OnLength(ps.RightMargin, 0);
            section.PageSetup.Margin.Bottom = OnLength(ps.BottomMargin, 0);
        }

        private Paragraph WriteParagraph(RenderObject ro, bool noStyleMerge = false)
        {
            return WriteParagraph(null, ro, noStyleMerge);
        }

        /// <summary>
        /// Chooses the paragraph to style: the given one, else the current _paragraph, else a new
        /// paragraph at _range when there is no current one or a new table cell was flagged.
        /// Hyperlink colors and underline are applied only to runs already in the paragraph; runs
        /// added later are not touched here.
        /// </summary>
        private Paragraph WriteParagraph(Paragraph p, RenderObject ro, bool noStyleMerge = false)
        {
            if (p == null)
            {
                if (this._paragraph != null && !_newTableCell)
                {
                    p = _paragraph;
                }
                else
                {
                    p = _range.Paragraphs.Add();
                    _newTableCell = false;
                }
            }
            SetParagraphStyle(ro.Style, p, noStyleMerge);
            if (ro.Hyperlink != null)
            {
                var attrs = GetHyperlinkAttrs(ro.Style, ro.Hyperlink.State);
                foreach (var contentObject in p.Children)
                {
                    var paragraphRun = contentObject as GrapeCity.Documents.Word.Run;
                    if (paragraphRun != null)
                    {
                        if (attrs.ForeColor.A > 0)
                        {
                            paragraphRun.Font.Color.RGB = attrs.ForeColor;
                        }
                        if (attrs.Underline.Value)
                        {
                            paragraphRun.Font.Underline = GrapeCity.Documents.Word.Underline.Single;
                        }
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Copies the style's font onto a Word font. Bold is set for Bold, ExtraBold and DemiBold
        /// weights. Underline and strike-through come from the one TextDecoration value, so at most
        /// one of them is on. The color is written only when the style's foreground color is not
        /// empty.
        /// </summary>
        internal static void WriteFont(GrapeCity.Documents.Word.Font font, Style style)
        {
            if (style == null)
            {
                return;
            }
            font.Name = style.FontName;
            if (!StructureFilter.IsEmpty(style.ForeColor))
            {
                font.Color.RGB = style.ForeColor;
            }
            font.Size = style.FontSize;
            font.Italic = style.FontStyle.HasFlag(C1FontStyle.Italic);
            font.Bold = style.FontWeight == C1FontWeight.Bold || style.FontWeight == C1FontWeight.ExtraBold || style.FontWeight == C1FontWeight.DemiBold;
            font.Underline = style.TextDecoration == C1TextDecoration.Underline ? GrapeCity.Documents.Word.Underline.Single : GrapeCity.Documents.Word.Underline.None;
            font.StrikeThrough = style.TextDecoration == C1TextDecoration.Strikeout;
        }

        /// <summary>
        /// Adds a paragraph at _range and styles it. With reuseLast, when _range is a plain range
        /// holding exactly one paragraph that is also its last item, that paragraph is reused and
        /// also stored in _paragraph instead. This keeps header, footer and cell text in the
        /// paragraph that already exists there.
        /// </summary>
        private Paragraph WriteSpecialParagraph(Style style, bool noStyleMerge = false, bool reuseLast = false)
        {
            Paragraph p;
            if (reuseLast && _range is GrapeCity.Documents.Word.Range && _range.Paragraphs.Count == 1 && _range.Last is Paragraph)
            {
                _paragraph = p = _range.Last as Paragraph;
            }
            else
            {
                p = _range.Paragraphs.Add();
            }
            SetParagraphStyle(style, p, noStyleMerge);
            return p;
        }

        /// <summary>
        /// Uses the document's measurement units for the static overload.
        /// </summary>
        private void SetParagraphStyle(Style style, Paragraph p, bool noStyleMerge = false)
        {
            SetParagraphStyle(this.Document.MeasurementUnits, style, p, noStyleMerge);
        }

        /// <summary>
        /// Maps a render style onto Word paragraph formatting: text direction, horizontal and
        /// baseline alignment, first-line indent, exact line spacing and spacing before and after.
        /// Unless noStyleMerge is set it also adds padding to spacing and indents and applies
        /// background shading. A 90 or 270 degree rotation, within 0.5 degrees, overrides the
        /// writing mode's text direction. A null style leaves the paragraph untouched.
        /// </summary>
        internal static void SetParagraphStyle(UnitTypeEnum units, Style style, Paragraph p, bool noStyleMerge = false)
        {
            if (style == null)
            {
                return;
            }

            switch (style.WritingMode)
            {
                case WritingMode.VerticalRightToLeft:
                    p.Format.TextFlowDirection = TextFlowDirection.TopToBottomRightToLeft;
                    break;
                case WritingMode.VerticalLeftToRight:
                    p.Format.TextFlowDirection = TextFlowDirection.BottomToTopLeftToRight;
                    break;
            }

            switch (style.TextAlignHorz)
            {
                case AlignHorzEnum.Center:
                    p.Format.Alignment = ParagraphAlignment.Center;
                    break;
                case AlignHorzEnum.Far:
                    p.Format.Alignment = ParagraphAlignment.Right;
                    break;
                case AlignHorzEnum.Justify:
                case AlignHorzEnum.JustifyChars:
                    // Both justify modes map to Word's justified alignment; near and any other
                    // value map to left.
                    p.Format.Alignment = ParagraphAlignment.Both;
                    break;
                default:
                    p.Format.Alignment = ParagraphAlignment.Left;
                    break;
            }

            switch (style.TextAlignVert)
            {
                case AlignVertEnum.Center:
                    p.Format.BaseLineAlignment = BaseLineAlignment.Center;
                    break;
                case AlignVertEnum.Bottom:
                    p.Format.BaseLineAlignment = BaseLineAlignment.Bottom;
                    break;
                case AlignVertEnum.Justify:
                    p.Format.BaseLineAlignment = BaseLineAlignment.Auto;
                    break;
                default:
                    p.Format.BaseLineAlignment = BaseLineAlignment.Baseline;
                    break;
            }

            p.Format.Indentation.FirstLineIndent = ConvertToPoints(units, style.TextIndent, p.Format.Indentation.FirstLineIndent);
            // Line spacing is forced to exact with a value of 0 on every styled paragraph.
            p.Format.Spacing.LineSpacing = 0;
            p.Format.Spacing.LineSpacingRule = LineSpacingRule.Exact;

            var spaceBefore = style.Spacing.Top;
            // Space before is written only when positive, but space after is written for zero as
            // well, so a zero bottom spacing replaces Word's automatic spacing with an explicit 0.
            if (spaceBefore > 0)
            {
                p.Format.Spacing.SpaceBefore = ConvertToPoints(units, spaceBefore, p.Format.Spacing.SpaceBefore);
                p.Format.Spacing.SpaceBeforeAuto = false;
            }
            var spaceAfter = style.Spacing.Bottom;
            if (spaceAfter >= 0)
            {
                p.Format.Spacing.SpaceAfter = ConvertToPoints(units, spaceAfter, p.Format.Spacing.SpaceAfter);
                p.Format.Spacing.SpaceAfterAuto = false;
            }

            // Padding is added on top of the spacing and indents already present, so styling the
            // same paragraph twice adds the padding twice.
            if (!noStyleMerge)
            {
                if (style.Padding.Top > 0)
                {
                    p.Format.Spacing.SpaceBefore += ConvertToPoints(units, style.Padding.Top, 0);
                    p.Format.Spacing.SpaceBeforeAuto = false;
                }
                if (style.Padding.Left > 0)
                {
                    p.Format.Indentation.LeftIndent += ConvertToPoints(units, style.Padding.Left, 0);
                }
                if (style.Padding.Right > 0)
                {
                    p.Format.Indentation.RightIndent += ConvertToPoints(units, style.Padding.Right, 0);
                    p.Format.Indentation.AutoAdjustRightIndent = false;
                }
                if (style.Padding.Bottom > 0)
                {
                    p.Format.Spacing.SpaceAfter += ConvertToPoints(units, style.Padding.Bottom, 0);
                    p.Format.Spacing.SpaceAfterAuto = false;
                }
            }

            // With noStyleMerge the shading is skipped as well, because the flag is passed on as
            // noBackColor.
            SetShadingStyle(p.Format.Shading, style, noStyleMerge);

            if (style.Rotation != 0)
            {
                if (Math.Abs(style.Rotation - 90f) < 0.5f)
                {
                    p.Format.TextFlowDirection = TextFlowDirection.TopToBottomRightToLeft;
                }
                if (Math.Abs(style.Rotation - 270f) < 0.5f)
                {
                    p.Format.TextFlowDirection = TextFlowDirection.BottomToTopLeftToRight;
                }
            }
            p.Format.WordWrap = style.WordWrap;
        }

        /// <summary>
        /// Writes a styled paragraph for an object inside a table cell and makes the cell and
        /// paragraph agree. The cell's shading colors fill in whichever paragraph colors are fully
        /// transparent. The cell's first paragraph copies center or right alignment, and anything
        /// else, justified included, becomes left. The cell's vertical alignment follows the
        /// object's style. Without noStyleMerge, a still transparent paragraph takes the parent's
        /// back color or brush.
        /// </summary>
        private Paragraph WriteCellParagraph(Cell cell, RenderObject ro, bool noStyleMerge = false)
        {
            var p = WriteParagraph(ro, noStyleMerge);
            var alignVert = ro.Style.TextAlignVert;
            if (cell != null)
            {
                if (cell.Format.Shading.BackgroundPatternColor.RGB.A > 0 && p.Format.Shading.BackgroundPatternColor.RGB.A == 0)
                {
                    p.Format.Shading.BackgroundPatternColor.RGB = cell.Format.Shading.BackgroundPatternColor.RGB;
                }
                if (cell.Format.Shading.ForegroundPatternColor.RGB.A > 0 && p.Format.Shading.ForegroundPatternColor.RGB.A == 0)
                {
                    p.Format.Shading.ForegroundPatternColor.RGB = cell.Format.Shading.ForegroundPatternColor.RGB;
                }

                var cellParagraph = cell.GetRange().Paragraphs.First();
                switch (p.Format.Alignment)
                {
                    case ParagraphAlignment.Center:
                        cellParagraph.Format.Alignment = ParagraphAlignment.Center;
                        break;
                    case ParagraphAlignment.Right:
                        cellParagraph.Format.Alignment = ParagraphAlignment.Right;
                        break;
                    default:
                        cellParagraph.Format.Alignment = ParagraphAlignment.Left;
                        break;
                }

                switch (alignVert)
                {
                    case AlignVertEnum.Center:
                        cell.Format.VerticalAlignment = CellVerticalAlignment.Center;
                        break;
                    case AlignVertEnum.Bottom:
                        cell.Format.VerticalAlignment = CellVerticalAlignment.Bottom;
                        break;
                    default:
                        cell.Format.VerticalAlignment = CellVerticalAlignment.Top;
                        break;
                }
            }

            if (!noStyleMerge && ro.Parent != null && ro.Parent.Style != null)
            {
                if (p.Format.Shading.BackgroundPatternColor.RGB.A == 0)
                {
                    var parentColor = ro.Parent.Style.BackColor;
                    if (parentColor.A > 0)
                    {
                        p.Format.Shading.BackgroundPatternColor.RGB = parentColor;
                    }
                    else if (ro.Parent.Style.Brush != null)
                    {
                        p.Format.Shading.BackgroundPatternColor.RGB = StructureFilter.ToColor(ro.Parent.Style.Brush);
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Inserts an image as a picture at _range and aligns the paragraph holding it from the
        /// style's ImageAlign. It returns null instead of failing when the current range cannot
        /// hold a picture, which GcWord signals with InvalidParentContentException.
        /// </summary>
        private Picture AddPicture(GrapeCity.Documents.Drawing.IImage image, Style style)
        {
            try
            {
                var picture = _range.Pictures.Add(ConvertToGrapeCityImageFromImal(image));
                if (style == null || style.ImageAlign == null)
                {
                    return picture;
                }
                var imageAlign = style.ImageAlign;
                var p = picture.GetRange().Paragraphs.First();
                switch (imageAlign.AlignHorz)
                {
                    case ImageAlignHorzEnum.Center:
                        p.Format.Alignment = ParagraphAlignment.Center;
                        break;
                    case ImageAlignHorzEnum.Right:
                        p.Format.Alignment = ParagraphAlignment.Right;
                        break;
                    default:
                        p.Format.Alignment = ParagraphAlignment.Left;
                        break;
                }
                return picture;
            }
            catch (InvalidParentContentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a background image as a picture at _range, sized to bounds unless bounds is empty.
        /// When an alignment is given and either side exceeds the first section's page size, both
        /// sides are set to the page size: 700 by 300 on a 612 by 792 page becomes 612 by 792.
        /// </summary>
        private Picture InitTableCellWithBackground(Cell cell, GrapeCity.Documents.Drawing.IImage image, IImageAlign imageAlign, RectangleF bounds)
        {
            var picture = _range.Pictures.Add(ConvertToGrapeCityImageFromImal(image));
            if (!bounds.IsEmpty)
            {
                picture.Size.Width.Value = bounds.Width;
                picture.Size.Height.Value = bounds.Height;
            }
            if (imageAlign == null)
            {
                return picture;
            }
            var pageSetup = _doc.Body.Sections.First().PageSetup;
            if (picture.Size.Width.Value > pageSetup.Size.Width || picture.Size.Height.Value > pageSetup.Size.Height)
            {
                picture.Size.Height.Value = pageSetup.Size.Height;
                picture.Size.Width.Value = pageSetup.Size.Width;
            }
            return picture;
        }

        /// <summary>
        /// Picks the hyperlink attributes for the link's state; Normal and any other state use the
        /// style's base hyperlink attributes.
        /// </summary>
        private static C1HyperlinkAttrs GetHyperlinkAttrs(Style style, LinkState state)
        {
            switch (state)
            {
                case LinkState.Active:
                    return style.ActiveHyperlinkAttrs;
                case LinkState.Hover:
                    return style.HoverHyperlinkAttrs;
                case LinkState.Visited:
                    return style.VisitedHyperlinkAttrs;
                default:
                    return style.HyperlinkAttrs;
            }
        }

        /// <summary>
        /// Builds the address for a link. A document target becomes "#" plus its bookmark with
        /// spaces turned into underscores, so "Part 2" gives "#Part_2" and a null bookmark gives
        /// "#". For a file target, leading and trailing '#' are trimmed first. Text that is not
        /// already a web address is prefixed with file: and two backslashes if it names an existing
        /// file. Otherwise it gets http: and two backslashes if the untrimmed name looks like a web
        /// domain. Any other file name is returned unchanged, and other target types give null.
        /// </summary>
        private string GetHyperlinkUrl(C1Hyperlink hyperlink)
        {
            if (hyperlink.LinkTarget is C1LinkTarget)
            {
                var target = (C1LinkTarget)hyperlink.LinkTarget;
                var bookmark = target.Bookmark == null ? "" : target.Bookmark.Replace(" ", "_");
                return string.Format("#{0}", bookmark);
            }
            if (hyperlink.LinkTarget is C1LinkTargetFile)
            {
                var fileName = ((C1LinkTargetFile)hyperlink.LinkTarget).FileName;
                var trimmed = fileName.Trim('#');
                if (!IsWebAddress(trimmed))
                {
                    if (IsLocalFile(trimmed))
                    {
                        return "file:\\\\" + trimmed;
                    }
                    if (IsWebDomain(fileName))
                    {
                        return "http:\\\\" + trimmed;
                    }
                }
                return fileName;
            }
            return null;
        }

        /// <summary>
        /// Recognizes addresses by a scheme prefix or by a trailing slash or page extension; the
        /// comparisons are case-sensitive, so an upper-case scheme is not matched.
        /// </summary>
        internal static bool IsWebAddress(string text)
        {
            if (text != null && text.Length > 0)
            {
                if (text.StartsWith("http:") || text.StartsWith("https:") || text.StartsWith("mailto:") || text.StartsWith("ftp:") || text.StartsWith("file:"))
                {
                    return true;
                }
                if (text.EndsWith("/") || text.EndsWith(".htm") || text.EndsWith(".html") || text.EndsWith(".asp") || text.EndsWith(".aspx"))
                {
                    return true;
                }
            }
            return false;
        }

        internal static bool IsWebDomain(string text)
        {
            if (text != null && text.Length > 0)
            {
                if (text.StartsWith("www."))
                {
                    return true;
                }
                if (text.EndsWith(".com") || text.EndsWith(".net") || text.EndsWith(".biz") || text.EndsWith(".info") || text.EndsWith(".gov") || text.EndsWith(".org") || text.EndsWith(".de") || text.EndsWith(".ru") || text.EndsWith(".it") || text.EndsWith(".tw") || text.EndsWith(".fr") || text.EndsWith(".jp"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the file system, so the answer depends on the machine running the export; text
        /// starting with '#' is never a file.
        /// </summary>
        internal static bool IsLocalFile(string text)
        {
            return text != null && text.Length > 0 && !text.StartsWith("#") && File.Exists(text);
        }

        /// <summary>
        /// Adds a hyperlink into range with the computed address as the second argument and the
        /// other arguments null; nothing is added when there is no link or it yields no address.
        /// </summary>
        private GrapeCity.Documents.Word.Hyperlink AddHyperlink(RangeBase range, Style style, C1Hyperlink hyperlink)
        {
            if (hyperlink == null)
            {
                return null;
            }
            var url = GetHyperlinkUrl(hyperlink);
            if (!string.IsNullOrEmpty(url))
            {
                return range.Hyperlinks.Add(null, url, null, null);
            }
            return null;
        }

        /// <summary>
        /// Records the page index only the first time an object is seen, so later pages never
        /// overwrite it.
        /// </summary>
        private void RegisterRenderObject(RenderObject ro)
        {
            if (ro != null && !_pages.ContainsKey(ro))
            {
                _pages.Add(ro, _page.PageIndex);
            }
        }

        /// <summary>
        /// Maps render dash styles to drawing-line dash types; DashDotDot becomes the long variant,
        /// and any unlisted style is drawn solid.
        /// </summary>
        private LineDashType GetDashType(DashStyle value)
        {
            switch (value)
            {
                case DashStyle.Dash:
                    return LineDashType.Dash;
                case DashStyle.DashDot:
                    return LineDashType.DashDot;
                case DashStyle.DashDotDot:
                    return LineDashType.LongDashDotDot;
                case DashStyle.Dot:
                    return LineDashType.Dot;
                default:
                    return LineDashType.Solid;
            }
        }

        /// <summary>
        /// Creates a text-frame shape for a fragment in paged mode. When the cursor sits inside a
        /// shape, such as the page's group shape, the new shape goes into the range of that shape's
        /// last run; otherwise it is added directly at the cursor. The shape is positioned and
        /// styled, and the object is registered. On return _range points into the new shape, so
        /// callers must restore it.
        /// </summary>
        private Shape CreateDsShape(RenderFragment valueFragment)
        {
            Shape dsShape;

            var dsCurrentRange = (_range as GrapeCity.Documents.Word.Range);

            if (dsCurrentRange.ParentObject is GrapeCity.Documents.Word.Shape)
            {
                dsShape = dsCurrentRange.Runs.Last.GetRange().Shapes.Add();
            }
            else
            {
                dsShape = dsCurrentRange.Shapes.Add();
            }

            dsShape.AddTextFrame();
            InitGrapeCityShape(dsShape, valueFragment.RenderObject, valueFragment.Bounds);

            _range = dsShape.GetRange();

            RegisterRenderObject(valueFragment.RenderObject);

            return dsShape;
        }

        /// <summary>
        /// Rasterizes a fragment at 96 dpi and adds it as a floating picture in a new run of
        /// _paragraph, so _paragraph must be set. The size arguments are twenty times the measured
        /// bounds, rounded: a width of 36.4 gives 728. The picture is then positioned from the
        /// accumulated offsets and resized to the measured bounds.
        /// </summary>
        private Picture AddFragmentPicture(RenderFragment valueFragment)
        {
            var img = ConvertToImageFromFragment(valueFragment, new C1.Interop.Point(96, 96));
            var bounds = OnLength(valueFragment);

            var imgWidth = (int)Math.Round(20 * bounds.Width);
            var imgHeight = (int)Math.Round(20 * bounds.Height);
            var imageData = ConvertToStreamAndEncodingFromImage(img);
            var shape = _paragraph.GetRange().Runs.Add().GetRange().Pictures.Add(imageData.Item1, $"image/{imageData.Item2.ToString().ToLower()}",
                 imgWidth, imgHeight);

            shape.WrapFormat.Type = WrapType.None;
            shape.Position.AllowOverlap = true;
            shape.Position.Horizontal.Offset = _leftTwip + bounds.Left;
            shape.Position.Vertical.Offset = _topTwip + bounds.Top;

            // PDF fragments are positioned relative to the page rather than the default anchor.
            if (valueFragment is RenderPdfFragment)
            {
                shape.Position.Horizontal.RelativeTo = ShapeHorizontalRelativePosition.Page;
                shape.Position.Vertical.RelativeTo = ShapeVerticalRelativePosition.Page;
            }

            shape.Size.Width.Value = bounds.Width;
            shape.Size.Height.Value = bounds.Height;

            var s = valueFragment.RenderObject.Style;
            ILine line = null;
            // The outline is the shape line when it is fully defined. Failing that, it is the
            // widest border, used only when all four borders have a style, a color and a positive
            // width.
            if (s.ShapeLine != null && (int)s.ShapeLine.Style != 0 && !StructureFilter.IsEmpty(s.ShapeLine.Color) && s.ShapeLine.Width > 0)
            {
                line = s.ShapeLine;
            }
            else
            {
                var b = s.Borders;
                if ((int)b.Top.Style != 0 && !StructureFilter.IsEmpty(b.Top.Color) && b.Top.Width > 0
                    && (int)b.Left.Style != 0 && !StructureFilter.IsEmpty(b.Left.Color) && b.Left.Width > 0
                    && (int)b.Right.Style != 0 && !StructureFilter.IsEmpty(b.Right.Color) && b.Right.Width > 0
                    && (int)b.Bottom.Style != 0 && !StructureFilter.IsEmpty(b.Bottom.Color) && b.Bottom.Width > 0)
                {
                    line = b.Top;
                    if (line.Width < b.Left.Width) line = b.Left;
                    if (line.Width < b.Right.Width) line = b.Right;
                    if (line.Width < b.Bottom.Width) line = b.Bottom;
                }
            }

            if (line != null && (int)line.Style != 0 && !StructureFilter.IsEmpty(line.Color) && line.Width > 0)
            {
                shape.Line.Fill.SolidFill.RGB = line.Color;
                shape.Line.DashType = GetDashType(line.Style);
                shape.Line.Width = MeasureInUnits(line.Width, 1);

                // Half the line width is remembered for the next EvaluateLines offset, truncated
                // by the int cast: a width of 3 stores 1.
                _leftLineWidthTwip = (int)(shape.Line.Width / 2);
                _topLineWidthTwip = (int)(shape.Line.Width / 2);
            }

            if (s.Rotation != default)
            {
                shape.Rotation.Angle = s.Rotation;
            }

            var sc = s.BackColor;
            // BackColor takes precedence, and the brush is only used when the color is empty.
            if (StructureFilter.IsEmpty(sc) && s.Brush != null)
            {
                sc = StructureFilter.ToColor(s.Brush);
            }
            if (!StructureFilter.IsEmpty(sc))
            {
                shape.Fill.Type = FillType.Solid;
                shape.Fill.SolidFill.RGB = sc;
                if (sc.A < 255)
                {
                    // Transparency is scaled from the alpha value in integer arithmetic before
                    // conversion: alpha 128 gives 65536 * 128 / 255 = 32896.
                    shape.Fill.SolidFill.Transparency = (float)(65536 * sc.A / 255);
                }
            }

            if (s.BackgroundImage != null)
            {
                shape.Title = s.BackgroundImageName;
                shape.Fill.ImageFill.SetImage(ConvertToGrapeCityImageFromImal(s.BackgroundImage));
            }

            RegisterRenderObject(valueFragment.RenderObject);
            return shape;
        }

        /// <summary>
        /// Applies outline, rotation, solid fill and background image from a style to an existing
        /// shape, with the same outline choice and fill rules as AddFragmentPicture. The difference
        /// is that the line width is rounded to a whole number first.
        /// </summary>
        private void InitShape(Shape shape, Style style)
        {
            ILine line1 = null;
            if (style.ShapeLine != null && (int)style.ShapeLine.Style != 0 && !StructureFilter.IsEmpty(style.ShapeLine.Color) && style.ShapeLine.Width > 0)
            {
                line1 = style.ShapeLine;
            }
            else
            {
                var b = style.Borders;
                if ((int)b.Top.Style != 0 && !StructureFilter.IsEmpty(b.Top.Color) && b.Top.Width > 0
                    && (int)b.Left.Style != 0 && !StructureFilter.IsEmpty(b.Left.Color) && b.Left.Width > 0
                    && (int)b.Right.Style != 0 && !StructureFilter.IsEmpty(b.Right.Color) && b.Right.Width > 0
                    && (int)b.Bottom.Style != 0 && !StructureFilter.IsEmpty(b.Bottom.Color) && b.Bottom.Width > 0)
                {
                    line1 = b.Top;
                    if (line1.Width < b.Left.Width) line1 = b.Left;
                    if (line1.Width < b.Right.Width) line1 = b.Right;
                    if (line1.Width < b.Bottom.Width) line1 = b.Bottom;
                }
            }

            if (line1 != null && (int)line1.Style != 0 && !StructureFilter.IsEmpty(line1.Color) && line1.Width > 0)
            {
                shape.Line.Fill.SolidFill.RGB = line1.Color;
                shape.Line.DashType = GetDashType(line1.Style);
                shape.Line.Width = (int)Math.Round(MeasureInUnits(line1.Width, 1));

                _leftLineWidthTwip = (int)(shape.Line.Width / 2);
                _topLineWidthTwip = (int)(shape.Line.Width / 2);
            }

            if (style.Rotation != default)
            {
                shape.Rotation.Angle = style.Rotation;
            }

            var sc = style.BackColor;
            if (StructureFilter.IsEmpty(sc) && style.Brush != null)
            {
                sc = StructureFilter.ToColor(style.Brush);
            }
            if (!StructureFilter.IsEmpty(sc))
            {
                shape.Fill.Type = FillType.Solid;
                shape.Fill.SolidFill.RGB = sc;
                if (sc.A < 255)
                {
                    shape.Fill.SolidFill.Transparency = (float)(65536 * sc.A / 255);
                }
            }

            if (style.BackgroundImage != null)
            {
                shape.Title = style.BackgroundImageName;
                shape.Fill.ImageFill.SetImage(ConvertToGrapeCityImageFromImal(style.BackgroundImage));
            }
        }

        /// <summary>
        /// Positions and sizes a shape from render bounds plus the accumulated offsets, styles it
        /// with InitShape, and turns the style's padding into text-frame margins. Only text values
        /// get a center or bottom anchor; everything else keeps the frame's default anchor.
        /// </summary>
        private void InitGrapeCityShape(Shape shape, RenderObject ro, C1.Interop.Rect bounds)
        {
            var left = _leftTwip + MeasureInUnits(bounds.Left, 0);
            var top = _topTwip + MeasureInUnits(bounds.Top, 0);
            var width = MeasureInUnits(bounds.Width, 0);
            var height = MeasureInUnits(bounds.Height, 0);

            shape.Position.Horizontal.Offset = left;
            shape.Position.Vertical.Offset = top;
            shape.Size.Width.Value = width;
            shape.Size.Height.Value = height;

            InitShape(shape, ro.Style);

            shape.TextFrame.Format.Margin.LeftEdge = MeasureInUnits(ro.Style.Padding.Left, 0);
            shape.TextFrame.Format.Margin.TopEdge = MeasureInUnits(ro.Style.Padding.Top, 0);
            shape.TextFrame.Format.Margin.RightEdge = MeasureInUnits(ro.Style.Padding.Right, 0);
            shape.TextFrame.Format.Margin.BottomEdge = MeasureInUnits(ro.Style.Padding.Bottom, 0);

            if (ro is RenderValue)
            {
                switch (ro.Style.TextAlignVert)
                {
                    case AlignVertEnum.Center:
                        shape.TextFrame.Format.VerticalAnchor = TextVerticalAnchor.Center;
                        break;
                    case AlignVertEnum.Bottom:
                        shape.TextFrame.Format.VerticalAnchor = TextVerticalAnchor.Bottom;
                        break;
                }
            }
        }

        /// <summary>
        /// Reports whether any border side has a positive width; a null style or border set gives
        /// false.
        /// </summary>
        private static bool IsShapeBackgroundNeeded(Style style)
        {
            if (style == null || style.Borders == null)
            {
                return false;
            }

            var borders = style.Borders;

            if (borders.Left != null && borders.Left.Width > 0)
            {
                return true;
            }
            if (borders.Top != null && borders.Top.Width > 0)
            {
                return true;
            }
            if (borders.Right != null && borders.Right.Width > 0)
            {
                return true;
            }
            if (borders.Bottom != null && borders.Bottom.Width > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps dash styles to paragraph and cell border styles; style value 0 means no border and
        /// any other unlisted style draws a single line.
        /// </summary>
        private static LineStyle GetLineStyle(DashStyle value)
        {
            if (value == DashStyle.Dash)
            { return LineStyle.Dashed; }
            if (value == DashStyle.DashDot)
            { return LineStyle.DotDash; }
            if (value == DashStyle.DashDotDot)
            { return LineStyle.DotDotDash; }
            if (value == DashStyle.Dot)
            { return LineStyle.Dotted; }
            return ((int)value == 0) ? LineStyle.None : LineStyle.Single;
        }

        private void SetupLineDimens(GrapeCity.Documents.Word.BorderCollection lineDimens, Style style)
        {
            SetupLineDimens(this.Document.MeasurementUnits, lineDimens, style);
        }

        /// <summary>
        /// Sets each border side only when the style's side has a positive width, a visible color,
        /// and a converted width greater than the side's current width. Repeated calls on the same
        /// border collection therefore keep the thickest line: an existing 1-point side is not
        /// replaced by a 0.5-point one.
        /// </summary>
        internal static void SetupLineDimens(UnitTypeEnum tagUnit, GrapeCity.Documents.Word.BorderCollection lineDimens, Style style)
        {
            if (style == null || style.Borders == null)
            {
                return;
            }

            ILine line;
            line = style.Borders.Left;
            if (line != null && line.Width > 0)
            {
                if (line.Color.A > 0 && ConvertToPoints(tagUnit, line.Width, 0) > lineDimens.Left.LineWidth)
                {
                    lineDimens.Left.Color.RGB = line.Color;
                    lineDimens.Left.LineStyle = GetLineStyle(line.Style);
                    lineDimens.Left.LineWidth = ConvertToPoints(tagUnit, line.Width, 1);
                }
            }
            line = style.Borders.Top;
            if (line != null && line.Width > 0)
            {
                if (line.Color.A > 0 && ConvertToPoints(tagUnit, line.Width, 0) > lineDimens.Top.LineWidth)
                {
                    lineDimens.Top.Color.RGB = line.Color;
                    lineDimens.Top.LineStyle = GetLineStyle(line.Style);
                    lineDimens.Top.LineWidth = ConvertToPoints(tagUnit, line.Width, 1);
                }
            }
            line = style.Borders.Right;
            if (line != null && line.Width > 0)
            {
                if (line.Color.A > 0 && ConvertToPoints(tagUnit, line.Width, 0) > lineDimens.Right.LineWidth)
                {
                    lineDimens.Right.Color.RGB = line.Color;
                    lineDimens.Right.LineStyle = GetLineStyle(line.Style);
                    lineDimens.Right.LineWidth = ConvertToPoints(tagUnit, line.Width, 1);
                }
            }
            line = style.Borders.Bottom;
            if (line != null && line.Width > 0)
            {
                if (line.Color.A > 0 && ConvertToPoints(tagUnit, line.Width, 0) > lineDimens.Bottom.LineWidth)
                {
                    lineDimens.Bottom.Color.RGB = line.Color;
                    lineDimens.Bottom.LineStyle = GetLineStyle(line.Style);
                    lineDimens.Bottom.LineWidth = ConvertToPoints(tagUnit, line.Width, 1);
                }
            }
        }

        /// <summary>
        /// A non-empty back color becomes a solid texture. Otherwise a brush becomes a 75 percent
        /// texture in the brush's color forced fully opaque. With noBackColor, or a null style, the
        /// shading is left as it is.
        /// </summary>
        internal static void SetShadingStyle(GrapeCity.Documents.Word.Shading shad, Style style, bool noBackColor = false)
        {
            if (style == null || noBackColor)
            {
                return;
            }
            var sc = style.BackColor;
            if (!StructureFilter.IsEmpty(sc))
            {
                shad.Texture = TexturePattern.Solid;
                shad.ForegroundPatternColor.RGB = sc;
            }
            else if (style.Brush != null)
            {
                shad.Texture = TexturePattern.Percent75;
                var fsc = StructureFilter.ToColor(style.Brush);
                fsc = System.Drawing.Color.FromArgb(255, fsc.R, fsc.G, fsc.B);
                shad.ForegroundPatternColor.RGB = fsc;
            }
        }

        /// <summary>
        /// Writes a render area. With a fragment, paged mode first shifts the offsets by the
        /// fragment's measured position plus any pending line half-width, then writes its child
        /// fragments. Without a fragment, the area's child objects are written in order. The cursor
        /// and offsets are restored in the finally block whatever path is taken. A fragment that
        /// belongs to another object raises the OutOfSpcSync error.
        /// </summary>
        private void EvaluateLines(RenderArea area, RenderFragment valueFragment = null)
        {
            if (valueFragment != null && area != valueFragment.RenderObject)
            {
                throw new Exception(OutOfSpcSync);
            }

            var currRange = _range;
            var prevLeftTwip = _leftTwip;
            var prevTopTwip = _topTwip;

            _newTableCell = false;

            if (Paged && valueFragment != null)
            {
                _leftTwip += _leftLineWidthTwip + (int)MeasureInUnits(valueFragment.Bounds.Left, 0);
                _topTwip += _topLineWidthTwip + (int)MeasureInUnits(valueFragment.Bounds.Top, 0);
                _leftLineWidthTwip = _topLineWidthTwip = 0;
            }

            try
            {
                if (valueFragment != null)
                {
                    if (valueFragment.ChildFragments != null)
                    {
                        foreach (var tf in valueFragment.ChildFragments)
                        {
                            WriteRenderFragment(tf);
                        }
                        return;
                    }
                }
                else
                {
                    RenderObject prevRenderObject = null;
                    foreach (var childRenderObject in area.ChildObjects)
                    {
                        if (prevRenderObject != null)
                        {
                            _newTableCell = false;
                        }

                        WriteRenderObject(childRenderObject);

                        // A vertical gap between consecutive positioned children, beyond the
                        // previous child's height, becomes space before the current paragraph. A
                        // previous child at Y 10 with height 20 followed by one at Y 50 gives d =
                        // 40 and w = 20, so at least 20.
                        if (prevRenderObject != null && prevRenderObject.Position is C1Position)
                        {
                            var tpos = childRenderObject.Position as C1Position;
                            var ppos = prevRenderObject.Position as C1Position;
                            var w = OnLength(ppos.Height, 1);
                            if (tpos != null)
                            {
                                var d = OnLength(tpos.Y, 0) - OnLength(ppos.Y, 0);
                                if (_paragraph != null && d > w)
                                {
                                    _paragraph.Format.Spacing.SpaceBefore = Math.Max(_paragraph.Format.Spacing.SpaceBefore, d - w);
                                    _paragraph.Format.Spacing.SpaceBeforeAuto = false;
                                }
                            }
                        }

                        prevRenderObject = childRenderObject;
                    }
                    return;
                }
            }
            finally
            {
                _range = currRange;
                _leftTwip = prevLeftTwip;
                _topTwip = prevTopTwip;
            }
        }

        /// <summary>
        /// Handles a render section like EvaluateLines, but adds twenty times the fragment's
        /// measured position, rounded, to the offsets. Without a fragment, consecutive positioned
        /// children are only compared to widen the current paragraph's space before. Cursor and
        /// offsets are restored in the finally block.
        /// </summary>
        private void WriteRenderSection(RenderSection section, RenderFragment valueFragment = null)
        {
            if (valueFragment != null && section != valueFragment.RenderObject)
            {
                throw new Exception(OutOfSpcSync);
            }

            var currRange = _range;
            var prevLeftTwip = _leftTwip;
            var prevTopTwip = _topTwip;

            _newTableCell = false;

            try
            {
                if (valueFragment != null)
                {
                    var bounds = OnLength(valueFragment);
                    this._leftTwip += (int)Math.Round(20 * bounds.Left);
                    this._topTwip += (int)Math.Round(20 * bounds.Top);
                    if (valueFragment.ChildFragments != null)
                    {
                        foreach (var tf in valueFragment.ChildFragments)
                        {
                            this.WriteRenderFragment(tf);
                        }
                        return;
                    }
                }
                else
                {
                    RenderObject prevRenderObject = null;
                    foreach (var childRenderObject in section.ChildObjects)
                    {
                        if (prevRenderObject != null && prevRenderObject.Position is C1Position)
                        {
                            var tpos = childRenderObject.Position as C1Position;
                            var ppos = prevRenderObject.Position as C1Position;
                            var w = OnLength(ppos.Height, 1);
                            if (tpos != null)
                            {
                                var d = OnLength(tpos.Y, 0) - OnLength(ppos.Y, 0);
                                if (_paragraph != null && d > w)
                                {
                                    _paragraph.Format.Spacing.SpaceBefore = Math.Max(_paragraph.Format.Spacing.SpaceBefore, d - w);
                                    _paragraph.Format.Spacing.SpaceBeforeAuto = false;
                                }
                            }
                        }
                        prevRenderObject = childRenderObject;
                    }
                    return;
                }
            }
            finally
            {
                this._range = currRange;
                this._leftTwip = prevLeftTwip;
                this._topTwip = prevTopTwip;
            }
        }

        /// <summary>
        /// Writes a fragment as a rasterized floating picture placed behind the text.
        /// </summary>
        private void WriteRenderFragmentImage(RenderFragment valueFragment)
        {
            AddFragmentPicture(valueFragment).WrapFormat.BehindText = true;
        }

        private void WriteRenderFragmentImage(RenderImage renderImage, RenderFragment valueFragment = null)
        {
            WriteRenderFragmentImage(renderImage.Image, renderImage, valueFragment);
        }

        /// <summary>
        /// Does nothing for a null image. In paged mode with a fragment the image is rasterized
        /// from the fragment and floated; otherwise it is inserted inline at the cursor with the
        /// style's alignment.
        /// </summary>
        private void WriteRenderFragmentImage(GrapeCity.Documents.Drawing.IImage image, RenderObject ro, RenderFragment valueFragment = null)
        {
            if (image == null)
            {
                return;
            }
            if (Paged && valueFragment != null)
            {
                WriteRenderFragmentImage(valueFragment);
                return;
            }
            AddPicture(image, ro.Style);
        }

        /// <summary>
        /// Writes a paragraph fragment into its own text-frame shape. Content items are walked with
        /// a running character count, and items ending before the fragment's first character are
        /// skipped. The item that straddles it is cut: with FirstCharIndex 7 and items "Hello " and
        /// "world", the first is skipped and the second becomes "orld". The shape width is passed
        /// as tw, so brace tokens stay literal and backgrounds stay on the shape.
        /// </summary>
        private void WriteRenderFragmentParagraphContent(RenderParagraph renderParagraph, RenderFragment rof)
        {
            var tw = 0.0d;

            var currRange = _range;
            var fromOfs = rof is RenderParagraphFragment ? (rof as RenderParagraphFragment).FirstCharIndex : 0;

            var dsShape = CreateDsShape(rof);

            _range = dsShape.TextFrame.GetRange();
            tw = dsShape.Size.Width.Value;

            var paragraph = _range.Paragraphs.Add();

            var rvPos = 0;
            foreach (var contentItem in renderParagraph.Content)
            {
                if (contentItem is RenderParagraphValue || contentItem is RenderParagraphText)
                {
                    Style cs;
                    C1Hyperlink hyperlink;
                    var text = string.Empty;
                    if (contentItem is RenderParagraphValue)
                    {
                        hyperlink = (contentItem as RenderParagraphValue).Hyperlink;
                        cs = (contentItem as RenderParagraphValue).Style;
                        text = (contentItem as RenderParagraphValue).Text;
                    }
                    else
                    {
                        hyperlink = (contentItem as RenderParagraphText).Hyperlink;
                        cs = (contentItem as RenderParagraphText).Style;
                        text = (contentItem as RenderParagraphText).Text;
                    }

                    if (!string.IsNullOrEmpty(text))
                    {
                        int nextPos = rvPos;
                        rvPos += text.Length;

                        if (fromOfs <= rvPos)
                        {
                            if (fromOfs > nextPos)
                            {
                                text = text.Substring(fromOfs - nextPos);
                            }

                            var cos = AddTextParts(paragraph, text, cs, hyperlink, tw);

                            // Each returned part clears the new-cell flag, so any written text
                            // makes WriteParagraph reuse _paragraph again.
                            for (int i = 0; i < cos.Length; i++)
                            {
                                _newTableCell = false;
                            }
                        }
                    }
                }
            }

            // The cursor is restored only on normal completion; an exception leaves it inside the
            // shape.
            _range = currRange;
        }

        /// <summary>
        /// Only plain render values are written here; other text objects produce no output.
        /// </summary>
        private void WriteRenderFragmentValue(RenderTextBase textBase, RenderFragment valueFragment = null)
        {
            if (textBase is RenderValue)
            {
                WriteRenderFragmentTextBase((textBase as RenderValue).Text, textBase, valueFragment);
            }
        }

        /// <summary>
        /// Writes one text object as a new paragraph. In paged mode with a fragment the paragraph
        /// goes into a new text-frame shape, and the shape width becomes tw. When tw is 0, borders
        /// and the background image picture are added as well. The parent cell is captured before
        /// the cursor moves into a shape. The cursor is restored in the finally block.
        /// </summary>
        private void WriteRenderFragmentTextBase(string text, RenderObject ro, RenderFragment valueFragment = null)
        {
            var tw = 0.0d;

            var dsCurrentRange = _range;
            var dsParentCell = ((_range as GrapeCity.Documents.Word.Range) != null) ? (_range as GrapeCity.Documents.Word.Range).ParentCell : null;

            if (Paged && valueFragment != null)
            {
                var dsShape = CreateDsShape(valueFragment);
                _range = dsShape.TextFrame.GetRange();

                tw = dsShape.Size.Width.Value;
            }

            try
            {
                var p = _range.Paragraphs.Add();
                // noStyleMerge is true, so padding and shading are not applied to this paragraph.
                SetParagraphStyle(ro.Style, p, true);

                if (tw == 0)
                {
                    SetupLineDimens(p.Format.Borders, ro.Style);
                }

                if (text == null)
                {
                    text = string.Empty;
                }
                // One trailing Environment.NewLine is dropped when the text is longer than two
                // characters; where NewLine is "\r\n", "ab\r\n" becomes "ab".
                if (text.Length > 2 && text.Substring(text.Length - 2, 2) == System.Environment.NewLine)
                {
                    text = text.Substring(0, text.Length - 2);
                }

                if (tw == 0)
                {
                    if (ro.Style.BackgroundImage != null)
                    {
                        var rc = OnLength(valueFragment);

                        InitTableCellWithBackground(dsParentCell, ro.Style.BackgroundImage, ro.Style.BackgroundImageAlign, rc);
                    }
                }

                if (text.Length > 0)
                {
                    AddTextParts(p, text, ro.Style, ro.Hyperlink, tw);
                }
            }
            finally
            {
                _range = dsCurrentRange;
            }

        }

        private void WriteRenderFragmentRtf(RenderRtf renderRtf, RenderFragment valueFragment = null)
        {
            WriteRenderFragmentRtf(renderRtf.Rtf, renderRtf.Style, valueFragment);
        }

        /// <summary>
        /// In paged mode with a fragment the RTF goes into a new shape; _range is left pointing at
        /// that shape, and it is the enclosing EvaluateLines or WriteRenderSection that restores
        /// it.
        /// </summary>
        private void WriteRenderFragmentRtf(string rtf, Style style, RenderFragment valueFragment = null)
        {
            if (Paged && valueFragment != null)
            {
               CreateDsShape(valueFragment);
            }

            RtfFilter.AppendRtfText(rtf, (_range as GrapeCity.Documents.Word.Range), style, this.Document.MeasurementUnits);
        }

        internal override void ExportShape(RenderShape shape, C1.Interop.Rect bounds, RenderFragment valueFragment = null)
        {
            if (valueFragment != null && bounds.IsEmpty)
            {
                bounds = valueFragment.Bounds;
            }
        }

        private void WriteRenderFragment(RenderFragment rof)
        {
            WriteRenderObject(rof.RenderObject, rof);
        }

        /// <summary>
        /// Dispatches a render object, with its fragment in paged mode, to the writer for its type.
        /// Bookmarks and hyperlinks are added only when there is no fragment or the export is
        /// unpaged. In unpaged mode an object already recorded in _pages is skipped, so content
        /// continued on later pages is written once. A fragment belonging to another object raises
        /// the OutOfSpcSync error.
        /// </summary>
        private void WriteRenderObject(RenderObject ro, RenderFragment rof = null)
        {
            if (ro == null)
            {
                return;
            }

            if (rof != null && ro != rof.RenderObject)
            {
                throw new Exception(OutOfSpcSync);
            }

            if (!Paged)
            {
                if (_pages.ContainsKey(ro))
                {
                    return;
                }
                else
                {
                    _pages.Add(ro, _page.PageIndex);
                }
            }

            if (!Paged || rof == null)
            {
                if (!string.IsNullOrEmpty(ro.Bookmark))
                {
                    _range.Bookmarks.Add(ro.Bookmark);
                }
            }

            var wrapWithHyperlink = false;
            RangeBase prevRange = null;
            Paragraph prevParagraph = null;
            // A hyperlink gets its own paragraph, and the cursor is moved inside the new link so
            // the object's content becomes the link text; cursor and _paragraph are put back at
            // the end.
            if (!Paged || rof == null)
            {
                if (ro.Hyperlink != null)
                {
                    Paragraph p = this.WriteSpecialParagraph(ro.Style);
                    var h = AddHyperlink(p.GetRange(), ro.Style, ro.Hyperlink);
                    if (h != null)
                    {
                        prevParagraph = _paragraph;
                        prevRange = _range;
                        _range = h.GetRange();
                        wrapWithHyperlink = true;
                    }
                }
            }

            var style = ro.Style;
            var customDrawn = false;
            // Text or images centered both ways on z-order 0 count as custom-drawn. They skip
            // their normal writers and fall through to the last branch, which rasterizes them from
            // the fragment in paged mode.
            if (!_readAsLocalImage && style != null && ro.ZOrder == 0)
            {
                if (ro is RenderTextBase)
                {
                    customDrawn = style.TextAlignHorz == AlignHorzEnum.Center && style.TextAlignVert == AlignVertEnum.Center;
                }
                if (ro is RenderImage && style.ImageAlign != null)
                {
                    customDrawn = style.ImageAlign.AlignHorz == ImageAlignHorzEnum.Center && style.ImageAlign.AlignVert == ImageAlignVertEnum.Center;
                }
            }

            if (ro is RenderArea)
            {
                this.EvaluateLines((RenderArea)ro, rof);
            }
            else if (ro is RenderSection)
            {
                this.WriteRenderSection((RenderSection)ro, rof);
            }
            else if (ro is RenderParagraph && !customDrawn)
            {
                WriteRenderFragmentParagraphContent((RenderParagraph)ro, rof);
            }
            else if (ro is RenderTextBase && !customDrawn)
            {
                this.WriteRenderFragmentValue((RenderTextBase)ro, rof);
            }
            else if (ro is RenderImage && !customDrawn)
            {
                this.WriteRenderFragmentImage((RenderImage)ro, rof);
            }
            else if (ro is RenderRtf)
            {
                this.WriteRenderFragmentRtf((RenderRtf)ro, rof);
            }
            else if (ro is RenderShape)
            {
                ExportShape((RenderShape)ro, C1.Interop.Rect.Empty, rof);
            }
            else
            {
                // Objects of other types, and custom-drawn ones, are rasterized; the flag also
                // stops later objects on this page from being treated as custom-drawn.
                _readAsLocalImage = true;
                if (Paged && rof != null)
                {
                    WriteRenderFragmentImage(rof);
                }
            }

            if (wrapWithHyperlink)
            {
                _paragraph = prevParagraph;
                _range = prevRange;
            }
        }

        /// <summary>
        /// Inserts a bookmark at the content start of an empty cursor range, at the range start
        /// when the range begins with a run, and otherwise at the content start of the body's last
        /// element.
        /// </summary>
        internal override void BeginBookmark(string name)
        {
            if (this._range.Start.Content == null)
            {
                this._range.Bookmarks.Insert(name, RangeLocation.ContentStart);
            }
            else if (_range.First is GrapeCity.Documents.Word.Run)
            {
                this._range.Bookmarks.Insert(name, RangeLocation.RangeStart);
            }
            else
            {
                _doc.Body.Last.GetRange().Bookmarks.Insert(name, RangeLocation.ContentStart);
            }
        }

        internal override void EndBookmark(string name)
        {
        }

        /// <summary>
        /// Adds a page break at the cursor. When the cursor is not inside a run, a new paragraph
        /// with an empty run is created to hold the break; the cursor is restored afterwards.
        /// </summary>
        internal override void ExportDocumentEnd()
        {
            var currRange = this._range;
            if ((_range as GrapeCity.Documents.Word.Range).ParentRun == null)
            {
                var dsParagraph = this._range.Paragraphs.Add();
                this._range = dsParagraph.GetRange().Runs.Add().GetRange();
            }
            this._range.Texts.AddBreak(BreakType.Page);
            this._range = currRange;
        }

        internal override void ExportArea(PageLayout2.LayoutNode node)
        {
        }

        internal override void ExportSectionObject(PageLayout2.LayoutNode node)
        {
        }

        /// <summary>
        /// Writes a layout text node; only render values are handled. Inside a group shape the text
        /// goes into a new text-frame shape. It is sized from the fragment bounds when present but
        /// positioned from the node bounds. In a header or footer body the paragraph is written
        /// into the body's last child. A PageNumberingInfo format string replaces the text, so its
        /// page tokens become fields in AddTextParts.
        /// </summary>
        internal override void ExportText(PageLayout2.LayoutNode node)
        {
            var pt = node.Render as RenderValue;
            if (pt == null)
            {
                return;
            }

            var currRange = _range as GrapeCity.Documents.Word.Range;
            Shape shape = null;

            if (_inGroupShape)
            {
                var bounds = node.Fragment != null ? node.Fragment.Bounds : node.Bounds;
                var sdWidth = MeasureInUnits(bounds.Width, 0);
                var sdHeight = MeasureInUnits(bounds.Height, 0);

                shape = _range.Shapes.Add(sdWidth, sdHeight);
                shape.AddTextFrame();
                InitGrapeCityShape(shape, node.Render, node.Bounds);
                _range = shape.TextFrame.GetRange();
            }
            else if (_body != null)
            {
                if (_body.Count > 0)
                {
                    _range = _body.Children.Last().GetRange();
                }
                else
                {
                    _range = _body.Paragraphs.Add().GetRange();
                }
            }

            // The existing paragraph is reused when the node sits at the top of a cell or a header
            // or footer body, so no extra empty line appears above it.
            var paragraph = WritePageParagraph(node, (currRange.ParentCell != null || _body != null) && node.Bounds.Top == 0);
            // A frame's first paragraph is given the written paragraph's text direction so
            // vertical text also flows vertically in the shape.
            if (_inGroupShape && paragraph.Format.TextFlowDirection != TextFlowDirection.LeftToRightTopToBottom)
            {
                _range.Paragraphs.First().Format.TextFlowDirection = paragraph.Format.TextFlowDirection;
            }

            _range = paragraph.GetRange();

            // hyperlink
            var hyperlink = AddHyperlink(_range, node.Render.Style, node.Render.Hyperlink);
            if (hyperlink != null)
            {
                _range = hyperlink.GetRange();
            }

            string text = pt.Text;
            // Special info may carry a format string for the page number.
            var pn = node.Render.SpecialInfo as PageNumberingInfo;
            if (pn != null && !string.IsNullOrEmpty(pn.FormatString))
            {
                text = pn.FormatString;
            }

            AddTextParts(paragraph, text, node.Render.Style, node.Render.Hyperlink, 0);

            _range = currRange;
        }

        /// <summary>
        /// Writes a layout paragraph node in the same way as ExportText, but item by item. Each
        /// content item keeps its own style and link, and a PageNumberingInfo format string
        /// replaces that item's text. Inside a header or footer body the existing paragraph is
        /// always reused. The cursor is restored on normal completion.
        /// </summary>
        internal override void ExportParagraph(PageLayout2.LayoutNode node)
        {
            var rp = node.Render as RenderParagraph;

            if (rp == null)
            {
                return;
            }

            RangeBase prevRange = this._range;
            Shape shape = null;

            if (_inGroupShape)
            {
                var bounds = node.Fragment != null ? node.Fragment.Bounds : node.Bounds;
                var sdWidth = MeasureInUnits(bounds.Width, 0);
                var sdHeight = MeasureInUnits(bounds.Height, 0);

                shape = _range.Shapes.Add(sdWidth, sdHeight);
                shape.AddTextFrame();
                InitGrapeCityShape(shape, node.Render, node.Bounds);
                _range = shape.TextFrame.GetRange();
            }
            else if (_body != null)
            {
                if (_body.Count > 0)
                {
                    _range = _body.Children.Last().GetRange();
                }
                else
                {
                    _range = _body.Paragraphs.Add().GetRange();
                }
            }

            var p = WritePageParagraph(node, _body != null);

            if (_inGroupShape && p.Format.TextFlowDirection != TextFlowDirection.LeftToRightTopToBottom)
            {
                _range.Paragraphs.First().Format.TextFlowDirection = p.Format.TextFlowDirection;
            }

            _range = p.GetRange();

            // hyperlink
            var hyperlink = AddHyperlink(_range, node.Render.Style, node.Render.Hyperlink);
            if (hyperlink != null)
            {
                _range = hyperlink.GetRange();
            }

            foreach (RenderParagraphObject contentItem in rp.Content)
            {
                var pi = contentItem.SpecialInfo as PageNumberingInfo;

                if (contentItem is RenderParagraphValue || contentItem is RenderParagraphText)
                {
                    Style cs;
                    C1Hyperlink hyperlink2;
                    var text = string.Empty;
                    if (contentItem is RenderParagraphValue)
                    {
                        hyperlink2 = (contentItem as RenderParagraphValue).Hyperlink;
                        cs = (contentItem as RenderParagraphValue).Style;
                        text = (contentItem as RenderParagraphValue).Text;
                    }
                    else
                    {
                        hyperlink2 = (contentItem as RenderParagraphText).Hyperlink;
                        cs = (contentItem as RenderParagraphText).Style;
                        text = (contentItem as RenderParagraphText).Text;
                    }

                    if (pi != null && !string.IsNullOrEmpty(pi.FormatString))
                    {
                        text = pi.FormatString;
                    }
                    
                    if (!string.IsNullOrEmpty(text))
                    {
                        var cos = AddTextParts(p, text, cs, hyperlink2, 0);
                        for (int i = 0; i < cos.Length; i++)
                        {
                            _newTableCell = false;
                        }
                    }
                }
            }

            _range = prevRange;
        }

        /// <summary>
        /// Adds an empty styled paragraph for a spacer, except when the spacer closes a span cell.
        /// Walking up while each node is the last child of its parent, any span-cell parent on that
        /// chain suppresses the paragraph.
        /// </summary>
        internal override void ExportSpacer(PageLayout2.LayoutNode node)
        {
            for (var n = node; n != null && n.Parent != null && IsLastChild(n); n = n.Parent)
            {
                if (n.Parent.Kind == PageLayout2.CellKind.Span)
                {
                    return;
                }
            }

            if (node != null && node.Style != null)
            {
                WriteEmptyParagraph(_range, node.Style);
            }
        }

        /// <summary>
        /// Writes the node's RTF, in a shape when paged and the node has a fragment.
        /// </summary>
        internal override void ExportRtf(PageLayout2.LayoutNode node)
        {
            RenderRtf r = node.Render as RenderRtf;
            WriteRenderFragmentRtf(r.Rtf, r.Style, node.Fragment);
        }

        /// <summary>
        /// Writes a layout image. A node without a fragment in a header or footer body is inserted
        /// inline unless a group shape is open. Otherwise the fragment is rasterized at 96 dpi and
        /// added at the current range, or at the last paragraph of the current cell. The width
        /// comes from the node bounds. The height is width divided by the width-to-height ratio,
        /// which equals the measured height: bounds 200 by 100 give k = 2 and height 100. A range
        /// that cannot hold pictures is silently skipped.
        /// </summary>
        internal override void ExportImage(PageLayout2.LayoutNode node)
        {
            try
            {
                RenderImage si = node.Render as RenderImage;

                if (node.Fragment == null && _body != null)
                {
                    if (!_inGroupShape)
                    {
                        this.AddPicture(si.Image, node.Render.Style);
                    }
                    return;
                }

                var valueConvertedToGrapeCityImage = ConvertToImageFromFragment(node.Fragment, new C1.Interop.Point(96, 96));
                if (valueConvertedToGrapeCityImage == null)
                {
                    return;
                }

                var bounds = OnLength(node.Fragment);
                var imgWidth = (int)Math.Round(20 * bounds.Width);
                var imgHeight = (int)Math.Round(20 * bounds.Height);

                Picture picture;
                var dsTempRng = CurrentRange as GrapeCity.Documents.Word.Range;
                // A range without a parent object gets a new paragraph and run for the picture;
                // otherwise the encoded bytes are added in a new run with a MIME type built from
                // the encoding name, for example image/png.
                if (dsTempRng.ParentObject == null)
                {
                    picture = dsTempRng.Paragraphs.Add().GetRange().Runs.Add().GetRange().Pictures.Add(ConvertToGrapeCityImageFromImal(valueConvertedToGrapeCityImage));
                }
                else
                {
                    var valueConvertedToStreamAndEncoding = ConvertToStreamAndEncodingFromImage(valueConvertedToGrapeCityImage);
                    picture = dsTempRng.Runs.Add().GetRange().Pictures.Add(valueConvertedToStreamAndEncoding.Item1, $"image/{valueConvertedToStreamAndEncoding.Item2.ToString().ToLower()}", imgWidth, imgHeight);
                }

                var k = bounds.Width / bounds.Height;
                picture.Size.Width.Value = MeasureInUnits(node.Bounds.Width, 0);
                picture.Size.Height.Value = bounds.Width / k;
            }
            catch (InvalidParentContentException)
            {
            }
        }

        /// <summary>
        /// Rasterizes any other layout object at 96 dpi and anchors it as a floating picture on
        /// _paragraph. It is placed at the accumulated offsets plus its measured position,
        /// page-relative for PDF fragments, with no line or fill applied.
        /// </summary>
        internal override void ExportOtherObject(PageLayout2.LayoutNode node)
        {
            var valueConvertedToGrapeCityImage = ConvertToImageFromFragment(node.Fragment, new C1.Interop.Point(96, 96));
            if (valueConvertedToGrapeCityImage == null)
            {
                return;
            }

            var bounds = OnLength(node.Fragment);
            var imgWidth = (int)Math.Round(20 * bounds.Width);
            var imgHeight = (int)Math.Round(20 * bounds.Height);

            var valueConvertedToStreamAndEncoding = ConvertToStreamAndEncodingFromImage(valueConvertedToGrapeCityImage);
            var picture = _paragraph.GetRange().Runs.Add().GetRange().Pictures.Add(valueConvertedToStreamAndEncoding.Item1, $"image/{valueConvertedToStreamAndEncoding.Item2.ToString().ToLower()}",
                 imgWidth, imgHeight);

            picture.WrapFormat.Type = WrapType.None;
            picture.Position.AllowOverlap = true;
            picture.Position.Horizontal.Offset = _leftTwip + bounds.Left;
            picture.Position.Vertical.Offset = _topTwip + bounds.Top;

            if (node.Fragment is RenderPdfFragment)
            {
                picture.Position.Horizontal.RelativeTo = ShapeHorizontalRelativePosition.Page;
                picture.Position.Vertical.RelativeTo = ShapeVerticalRelativePosition.Page;
            }

            picture.Size.Width.Value = bounds.Width;
            picture.Size.Height.Value = bounds.Height;
        }

        /// <summary>
        /// Exports a section box as a group shape sized to its fragment or node bounds, skipping
        /// negative sizes. The shape sits in a run of the range's last paragraph, or a new one,
        /// inside the selected header or footer body when there is one. Children are exported with
        /// _inGroupShape set, so their text and paragraphs become text-frame shapes inside the
        /// group. The cursor is restored on normal completion.
        /// </summary>
        internal override void ExportSectionBox(PageLayout2.LayoutNode node)
        {
            var parentRange = _range;

            var bounds = node.Fragment != null ? node.Fragment.Bounds : node.Bounds;
            var dsShapeWidth = MeasureInUnits(bounds.Width, 0);
            var dsShapeHeight = MeasureInUnits(bounds.Height, 0);

            if (dsShapeWidth < 0 || dsShapeHeight < 0)
            {
                return;
            }

            if (_body != null)
            {
                if (_body.Count > 0)
                {
                    _range = _body.Children.Last().GetRange();
                }
                else
                {
                    _range = _body.Paragraphs.Add().GetRange();
                }
            }

            _paragraph = _range.Last is Paragraph ? _range.Last as Paragraph : _range.Paragraphs.Add();
            var run = _paragraph.GetRange().Runs.Add();
            _range = run.GetRange().GroupShapes.Add(dsShapeWidth, dsShapeHeight).GetRange();

            _inGroupShape = true;
            base.ExportChildBoxes(node);
            _inGroupShape = false;
            _range = parentRange;
        }

        internal override void ExportContentBox(PageLayout2.LayoutNode node)
        {
            WriteRenderFragmentTable((PageLayout2.LayoutGrid)node, _range);
        }

        /// <summary>
        /// Area boxes write into the first section's primary header body and section boxes into its
        /// primary footer body; other kinds keep the current body. Cursor and body are restored in
        /// the finally block, so nested boxes cannot leak their target.
        /// </summary>
        internal override void ExportLayoutBox(PageLayout2.LayoutNode node)
        {
            var prevRange = _range;
            var prevBody = _body;
            if (node.Kind == PageLayout2.CellKind.AreaBox)
            {
                _body = _doc.Body.Sections.First().Headers[HeaderFooterType.Primary].Body;
            }
            else if (node.Kind == PageLayout2.CellKind.SectionBox)
            {
                _body = _doc.Body.Sections.First().Footers[HeaderFooterType.Primary].Body;
            }
            try
            {
                base.ExportLayoutBox(node);
            }
            finally
            {
                _range = prevRange;
                _body = prevBody;
            }
        }

        /// <summary>
        /// Gives the insertion point for pictures: inside a table cell this is the cell's last
        /// paragraph, added when the cell has none; elsewhere it is _range itself.
        /// </summary>
        private RangeBase CurrentRange
        {
            get
            {
                var range = _range as GrapeCity.Documents.Word.Range;
                if (range != null && range.ParentCell != null)
                {
                    Paragraph lastParagraph = null;
                    foreach (var contentObject in range.ParentCell.Children)
                    {
                        if (contentObject is Paragraph)
                        {
                            lastParagraph = contentObject as Paragraph;
                        }
                    }
                    if (lastParagraph == null)
                    {
                        lastParagraph = _range.Paragraphs.Add();
                    }
                    return lastParagraph.GetRange();
                }
                return _range;
            }
        }

        /// <summary>
        /// Adds a styled empty paragraph whose empty run carries the style's font settings.
        /// </summary>
        private void WriteEmptyParagraph(RangeBase range, Style style)
        {
            var p = range.Paragraphs.Add();
            SetParagraphStyle(style, p, false);
            WriteFont(p.GetRange().Runs.Add(string.Empty).Font, style);
        }

        /// <summary>
        /// Builds a Word table from a layout grid. The table is created from grid.Fragment and
        /// grid.Bounds, and the loops take grid.Bounds as the row count and grid.Fragment as the
        /// column count. Row heights come from grid.Style, cell widths from grid.Kind, and shading
        /// and borders per row from grid.IsStacked or the grid's own style. The cells are then
        /// filled, and a zero-spacing paragraph is inserted before a table that has no parent
        /// content.
        /// </summary>
        private void WriteRenderFragmentTable(PageLayout2.LayoutGrid grid, RangeBase range)
        {
            GrapeCity.Documents.Word.Table table = range.Tables.Add(grid.Fragment, grid.Bounds);

            // h is the smallest top of each cell's first child, starting from the first cell's (0
            // when it is empty). With tops 12, 8 and 15, h = 8: the first cell gets 8 of top
            // padding, every child moves up 8, and the first row height shrinks by 8.
            var h = grid.Children[0].Children.Count > 0 ? grid.Children[0].Children[0].Bounds.Top : 0d;
            for (int l = 0; l < grid.Children.Count; l++)
            {
                if (grid.Children[l].Children.Count > 0 && grid.Children[l].Children[0].Bounds.Top < h)
                {
                    h = grid.Children[l].Children[0].Bounds.Top;
                }
            }
            if (h > 0)
            {
                table.Rows[0].Cells[0].Format.Padding.Top = MeasureInUnits(h, 0);
                for (int l = 0; l < grid.Children.Count; l++)
                {
                    for (int cur = 0; cur < grid.Children[l].Children.Count; cur++)
                    {
                        MoveBox(grid.Children[l].Children[cur], 0, -h);
                    }
                }
                grid.Style[0] -= h;
            }

            for (int i = 0; i < grid.Bounds; i++)
            {
                var rowstyle = ((PageLayout2.LayoutNode)grid).Style;
                table.Rows[i].Format.Height = MeasureInUnits(grid.Style[i], 0);
                
                if (grid.IsStacked[i] != null)
                {
                    rowstyle = grid.IsStacked[i];
                }
                
                for (int j = 0; j < grid.Fragment; j++)
                {
                    var cwf = table.Rows[i].Cells[j].Format;

                    cwf.PreferredWidth.Type = PreferredWidthType.Points;
                    cwf.PreferredWidth.Value = MeasureInUnits(grid.Kind[j], 0);

                    SetShadingStyle(cwf.Shading, rowstyle, false);
                    SetupLineDimens(cwf.Borders, rowstyle);
                }
            }

            WriteTableCells(grid, table, -1, -1);

            if (table.ParentContent == null)
            {
                var pp = table.GetRange().Paragraphs.Insert(InsertLocation.Before);
                pp.Format.Spacing.LineSpacing = 0;
                pp.Format.Spacing.SpaceAfter = 0;
            }
        }

        /// <summary>
        /// Fills table cells from a grid's children, taken row by row at index i * columns + j. A
        /// grid without the Render flag is flattened into its host cell by recursion, with row and
        /// cell pointing at that host. Every sub-row then writes into the same host cell. The host
        /// row height becomes the larger of its current height and a quarter of it plus the
        /// sub-rows' heights: a 40-unit row with sub-rows 15 and 20 becomes 45.
        /// </summary>
        private void WriteTableCells(PageLayout2.LayoutGrid grid, GrapeCity.Documents.Word.Table dsTable, int row = -1, int cell = -1)
        {
            bool isSubTable = row != -1 && cell != -1;
            float totalHeight = isSubTable ? dsTable.Rows[row].Format.Height / 4f : 0;
            
            for (int i = 0; i < grid.Bounds; i++)
            {
                if (isSubTable)
                {
                    totalHeight += MeasureInUnits(grid.Style[i], 0);
                }
                
                for (int j = 0; j < grid.Fragment; j++)
                {
                    var r = this._range;
                    var cellObj = (PageLayout2.SpanCell)grid.Children[i * grid.Fragment + j];

                    if (!isSubTable)
                    {
                        // Only top-level cells get a grid span, set from cellObj.Render when
                        // either count of the cell exceeds one.
                        if (cellObj.Fragment > 1 || cellObj.Render > 1)
                        {
                            dsTable[i, j].Format.GridSpan = (uint)cellObj.Render;
                        }
                    }

                    this._range = isSubTable ? dsTable[row, cell].GetRange() : dsTable[i, j].GetRange();

                    for (int k = 0; k < cellObj.Children.Count; k++)
                    {
                        var child = cellObj.Children[k];
                        if (child is PageLayout2.LayoutGrid)
                        {
                            if ((child as PageLayout2.LayoutGrid).Render)
                            {
                                WriteRenderFragmentTable(child as PageLayout2.LayoutGrid, this._range);
                            }
                            else
                            {
                                WriteTableCells(child as PageLayout2.LayoutGrid, dsTable, i, j);
                            }
                        }
                        else
                        {
                            ExportLayoutBox(child);
                        }

                    }

                    // Each cell ends with the group-shape flag cleared and the cursor returned to
                    // where the table was written.
                    this._inGroupShape = false;
                    this._range = r;
                }
            }

            if (isSubTable)
            {
                dsTable.Rows[row].Format.Height = Math.Max(totalHeight, dsTable.Rows[row].Format.Height);
            }
        }

        /// <summary>
        /// Fills a shape from the style in two passes, back color or brush and then shape fill
        /// color or brush, so a non-empty shape fill wins; a background image is added on top.
        /// </summary>
        private static void InitializeBackground(Shape shape, Style style)
        {
            if (shape != null)
            {
                InitializeBackgroundColor(shape, style.BackColor, style.Brush);
                InitializeBackgroundColor(shape, style.ShapeFillColor, style.ShapeFillBrush);
                if (style.BackgroundImage != null)
                {
                    shape.Title = style.BackgroundImageName;
                    shape.Fill.ImageFill.SetImage(ConvertToGrapeCityImageFromImal(style.BackgroundImage));
                }
            }
        }

        /// <summary>
        /// Uses the brush only when the color is empty; alpha below 255 sets a transparency scaled
        /// from the alpha as in AddFragmentPicture.
        /// </summary>
        private static void InitializeBackgroundColor(Shape shape, System.Drawing.Color sc, C1Brush brush)
        {
            if (StructureFilter.IsEmpty(sc) && brush != null)
            {
                sc = StructureFilter.ToColor(brush);
            }

            if (!StructureFilter.IsEmpty(sc))
            {
                shape.Fill.Type = FillType.Solid;
                shape.Fill.SolidFill.RGB = sc;
                if (sc.A < 255)
                {
                    shape.Fill.SolidFill.Transparency = (float)(65536 * sc.A / 255);
                }
            }
        }

        /// <summary>
        /// Returns the image unchanged when it already is a GcWord drawing image; any other image
        /// is rendered to a bitmap, saved as PNG into a rewound memory stream and loaded from
        /// there.
        /// </summary>
        private static GrapeCity.Documents.Drawing.Image ConvertToGrapeCityImageFromImal(GrapeCity.Documents.Drawing.IImage img)
        {
            if (img is GrapeCity.Documents.Drawing.Image)
            {
                return (GrapeCity.Documents.Drawing.Image)img;
            }

            var imBitmap = img.ToGcBitmap(out bool isDisposeNeeded);
            var ms = new MemoryStream();
            imBitmap.SaveAsPng(ms);
            ms.Flush();
            ms.Position = 0;
            return GrapeCity.Documents.Drawing.Image.FromStream(ms);
        }

        /// <summary>
        /// Returns image bytes and their encoding. A drawing image keeps its own encoding; any
        /// other image is encoded as PNG, and the bitmap is disposed when the conversion reports it
        /// owns it.
        /// </summary>
        private static (byte[], GrapeCity.Documents.Drawing.ImageEncoding) ConvertToStreamAndEncodingFromImage(GrapeCity.Documents.Drawing.IImage img)
        {
            if (img is GrapeCity.Documents.Drawing.Image)
            {
                return ((img as GrapeCity.Documents.Drawing.Image).ToStream().ToArray(), (img as GrapeCity.Documents.Drawing.Image).Encoding);
            }

            var imBitmap = img.ToGcBitmap(out bool isDisposeNeeded);
            using (var ms = new MemoryStream())
            {
                imBitmap.SaveAsPng(ms);
                if (isDisposeNeeded)
                {
                    imBitmap.Dispose();
                }
                return (ms.ToArray(), GrapeCity.Documents.Drawing.ImageEncoding.Png);
            }
        }

        /// <summary>
        /// Writes the paragraph for a layout node, reusing the existing one when spReplace is set.
        /// Outside group shapes the paragraph is placed by indents: the node's left edge plus left
        /// padding, and the right space plus right padding. It also gets at least the node's top
        /// spacing before it, and the style's borders. Shading is skipped inside group shapes,
        /// where the text-frame shape already carries the background.
        /// </summary>
        private Paragraph WritePageParagraph(PageLayout2.LayoutNode node, bool spReplace = false)
        {
            var textStyle = node.Render.Style;
            var p = this.WriteSpecialParagraph(textStyle, false, spReplace);

            if (!_inGroupShape)
            {
                p.Format.Indentation.LeftIndent = MeasureInUnits(node.Bounds.Left + textStyle.Padding.Left, 0);
                p.Format.Indentation.RightIndent = MeasureInUnits(GetRightSpace(node) + textStyle.Padding.Right, 0);

                var pageTop = GetTopSpacing(node);
                if (pageTop > 0)
                {
                    p.Format.Spacing.SpaceBefore = Math.Max(p.Format.Spacing.SpaceBefore, MeasureInUnits(pageTop, 0));
                    p.Format.Spacing.SpaceBeforeAuto = false;
                }

                SetupLineDimens(p.Format.Borders, textStyle);
            }

            switch (textStyle.WritingMode)
            {
                case WritingMode.VerticalRightToLeft:
                    p.Format.TextFlowDirection = TextFlowDirection.TopToBottomRightToLeft;
                    break;
                case WritingMode.VerticalLeftToRight:
                    p.Format.TextFlowDirection = TextFlowDirection.BottomToTopLeftToRight;
                    break;
            }

            SetShadingStyle(p.Format.Shading, textStyle, _inGroupShape);
            return p;
        }

#endregion
    }
}
