using System;
using System.Collections.Generic;
using System.Text;
using C1.Interop;
using C1.Util;
using C1.Word;
using C1.Word.Objects;
using Color = System.Drawing.Color;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;
using SizeF = System.Drawing.SizeF;
using ContentAlignment = C1.Util.ContentAlignment;
using Font = C1.Util.Font;
using FontStyle = C1.Util.FontStyle;
using DrawingShape = C1.Word.Canvas.DrawingShape;
using FilledShape = C1.Word.Canvas.FilledShape;
using FillType = C1.Word.Canvas.FillType;
using PictureShape = C1.Word.Canvas.PictureShape;
using ShapeDashedLineStyle = C1.Word.Canvas.ShapeDashedLineStyle;
using ShapeLineStyle = C1.Word.Canvas.ShapeLineStyle;
using ShapeWrapType = C1.Word.Canvas.ShapeWrapType;
using TextBoxShape = C1.Word.Canvas.TextBoxShape;
using ZIndexType = C1.Word.Canvas.ZIndexType;
using IImage = GrapeCity.Documents.Drawing.IImage;
using GcWord = GrapeCity.Documents.Word;
using LayoutNode = PageLayout2.LayoutNode;
using LayoutGrid = PageLayout2.LayoutGrid;
using SpanCell = PageLayout2.SpanCell;
using CellKind = PageLayout2.CellKind;

namespace C1.Document.Export
{
    /// <summary>
    /// Holds the state of one export run. BuildDocument recreates the document, the page map, the
    /// fragment list and the last-object marker, but mapToContexts, _bestMerging and the merge
    /// flags keep whatever values they had from an earlier call.
    /// </summary>
    public class RtfFilter : RtfStructureFilter
    {
        #region ** fields

        /// <summary>
        /// Target document being built; created anew in each BuildDocument call and also the root
        /// container that _parent starts at.
        /// </summary>
        private C1WordDocument _word;
        /// <summary>
        /// Page currently being exported; page-number fields, the page index recorded in
        /// _mapToPages and the fragment page check in RenderElement all read it.
        /// </summary>
        private C1Page _page;
        /// <summary>
        /// _pageLeft and _pageTop are the origin, in the scaled integer units of shape rectangles,
        /// that SetDrawingShape and SetShaping add to fragment bounds; BuildDocument starts them at
        /// minus the scaled page margins and containers shift them for their children. _screenShift
        /// and _prnShift hold half the last shape border width and are consumed once by
        /// RenderAreaElement.
        /// </summary>
        private int _pageLeft, _pageTop, _screenShift, _prnShift;
        /// <summary>
        /// Paragraph that the next AddParagraph call merges into instead of creating a new one;
        /// null means the next element starts a fresh paragraph. Many methods clear it to stop
        /// merging across container boundaries.
        /// </summary>
        private RtfParagraph _lastPrnPara;
        /// <summary>
        /// Container that new paragraphs, tables, bookmarks and shapes are added to; methods that
        /// redirect it into a hyperlink, text box, section or cell save the old value and restore
        /// it when they finish.
        /// </summary>
        private IRtfContent _parent;
        /// <summary>
        /// Page index where each render object was first written; in non-paged mode RenderElement
        /// uses it to write an object once even if it appears on several pages, and AddMapToPages
        /// uses it to add bookmarks and links once.
        /// </summary>
        private Dictionary<RenderObject, int> _mapToPages;
        /// <summary>
        /// Fragments of objects that cannot be expressed as text, collected for
        /// RenderDelayedShapes, which clears the list once their combined bounds have a positive
        /// size.
        /// </summary>
        private List<RenderFragment> _renderFragments;
        private Dictionary<int, int> _flowBreaks;

        /// <summary>
        /// Last render object visited; BuildDocument checks whether it is a RenderPdf to choose the
        /// kind of page break before the next page.
        /// </summary>
        private RenderObject _lastObject = null;
        /// <summary>
        /// Running sum of fragment heights merged through RenderRtfText in shape mode; its value
        /// before each addition, divided by 20, becomes the left position passed to the merge.
        /// </summary>
        private double _bestMerging;

        /// <summary>
        /// True while a layout section box or a header or footer box is exported into a drawing
        /// canvas, so ExportText, ExportParagraph, ExportImage and CreateShapeContainer wrap their
        /// content in text box shapes positioned by node bounds.
        /// </summary>
        private bool _inCanvas = false;
        /// <summary>
        /// Set when a text object ends in an empty run after a non-empty one; AddParagraph then
        /// starts a new paragraph instead of merging into _lastPrnPara, and clears the flag.
        /// </summary>
        private bool _mergingWithProblems = false;
        /// <summary>
        /// Set once any element has been exported through the picture branch of RenderElement;
        /// while it is false, centered ZOrder 0 text and images are routed to that branch.
        /// BuildDocument clears it at each page break.
        /// </summary>
        private bool _hasPictureObjects = false;
        /// <summary>
        /// Content index where RenderTextElement inserts a single run after a merged tab; -1
        /// disables that insertion. AddParagraph sets it just past the tab it inserts, and the area
        /// and section child loops reset it between children.
        /// </summary>
        private int _tabIndex = 0;

        /// <summary>
        /// Header or footer being filled while a header or footer layout box is exported; when set,
        /// page numbering format strings and {Page} fields are used, and ExportChildBoxes routes
        /// content into a canvas inside it.
        /// </summary>
        private RtfHeaderFooter _headerFooter;

        /// <summary>
        /// Drawing canvas created for each parent fragment, so sibling section boxes of the same
        /// parent share one canvas that BeginCanvas grows to fit them.
        /// </summary>
        private Dictionary<RenderFragment, RtfDrawingCanvas> mapToContexts = new Dictionary<RenderFragment, RtfDrawingCanvas>();

        #endregion

        #region ** overrides
        internal void Export(IExecutionContext context)
        {
            InternalExport(context);
        }

        /// <summary>
        /// Builds the whole Word document first, then saves it to the main output stream in the
        /// format BuildDocument returned.
        /// </summary>
        protected override void InternalExport(IExecutionContext context)
        {
            FileFormat format = BuildDocument();
            _word.Save(GetMainStream(), format);
        }
        #endregion

        #region ** internals
        /// <summary>
        /// Recreates per-run state, copies document info and page settings, then exports each page
        /// in the output range, in reverse order when the range is inverted. Returns Rtf unless
        /// OpenXml is set.
        /// </summary>
        internal FileFormat BuildDocument()
        {
            // The local paged flag is the negation of the Paged property: when Paged is false each
            // page goes through PageLayout2 and the layout-box overrides, and when Paged is true
            // the page's fragments are rendered directly, mostly as positioned shapes.
            bool paged = !this.Paged;

            // _parent starts at the document itself, so top-level content goes into its current
            // section.
            _parent = _word = new C1WordDocument();
            // get Document property to cache the value
            var doc = this.Document;
            this._mapToPages = new Dictionary<RenderObject, int>();
            this._flowBreaks = new Dictionary<int, int>();
            _renderFragments = new List<RenderFragment>();
            _lastObject = null;

            // need to set page size
            bool sizeReady = true;

            // A fixed operator name is set first and stays unless document info is found below.
            IC1WordInfo info = _word.Info;
            info.Operator = "VelteNor FlexReport";

            // get document info
            DocumentInfo docinfo = this.DocumentInfo != null ? this.DocumentInfo : this.Document.DocumentInfo;
            // Info set on this filter takes precedence over the document's own info. Each field is
            // copied as it is, while a revision time of DateTime.MinValue is treated as unset and
            // not copied.
            if (docinfo != null)
            {
                info.Title = docinfo.Title;
                info.Author = docinfo.Author;
                info.Subject = docinfo.Subject;
                info.Keywords = docinfo.Keywords;
                info.Manager = docinfo.Manager;
                info.Operator = docinfo.Operator;
                info.Company = docinfo.Company;
                info.Comment = docinfo.Comment;
                if (docinfo.RevisionTime != DateTime.MinValue)
                    info.RevisionTime = docinfo.RevisionTime;
            }

            // get document page settings
            SetDocumentSettings(_word.MainSection, this.PageSettings);

            // render the document
            OutputRange range = this.Range;
            for (int index = 0; index < this.Pages.Count; index++)
            {
                // Pages are walked by position and the range filter is applied to the page number,
                // not the loop index. Example: with 5 pages and an inverted range, index 0 maps to
                // position 4, then 1 to 3, and so on.
                int indexNum = range != null && range.Inverted ? this.Pages.Count - index - 1 : index;

                _page = this.Pages[indexNum];
                // Skipped pages never reach the end of the loop body, so they do not change
                // sizeReady and add no page break of their own.
                if (range != null && !range.Contains(_page.PageNo))
                    continue;

                // adjust page size
                SizeF pageSize = new SizeF(MeasureInUnits(_page.FullWidth, 0d), MeasureInUnits(_page.FullHeight, 0d));
                // With Paged set, the document page size follows each page but only changes when
                // width or height differs by more than 25; a change also marks sizeReady, which
                // suppresses the page break for this page. Example: going from 612x792 to 595x842
                // differs by 50 in height, so the size changes.
                if (!paged)
                {
                    if (
                        (Math.Abs(pageSize.Width - _word.PageSize.Width) > 25f) ||
                        (Math.Abs(pageSize.Height - _word.PageSize.Height) > 25f)
                    )
                    {
                        _word.PageSize = pageSize;
                        sizeReady = true;
                    }
                }

                // Margins are converted with MeasureInUnits; they are written to the document when
                // Paged is set, or in layout mode only when no page settings were given, since
                // SetDocumentSettings already applied them otherwise.
                Thickness margins = _page.Margins;
                float left = MeasureInUnits(margins.Left, 0d);
                float top = MeasureInUnits(margins.Top, 0d);
                float right = MeasureInUnits(margins.Right, 0d);
                float bottom = MeasureInUnits(margins.Bottom, 0d);
                if (!paged)
                {
                    _word.LeftMargin = left;
                    _word.TopMargin = top;
                    _word.RightMargin = right;
                    _word.BottomMargin = bottom;
                }
                else
                {
                    if (this.PageSettings == null)
                    {
                        _word.LeftMargin = left;
                        _word.TopMargin = top;
                        _word.RightMargin = right;
                        _word.BottomMargin = bottom;
                    }
                }

                // The origin starts at minus the scaled left and top margins, so fragment
                // coordinates measured from the page edge become shape coordinates relative to the
                // margin. Example: a left margin measuring 72 gives -1440.
                _pageLeft = -(int)Math.Round((double)(left * 20f));
                _pageTop = -(int)Math.Round((double)(top * 20f));

                var cd = _word.CurrentCanvas;

                // Add page break in non-first document pages
                if (!sizeReady)
                {
                    // Each exported page after the first whose size did not change starts with a
                    // page break. When the previous page ended with a PDF object that has pages,
                    // and Paged is not combined with Word 2007 shape compatibility, the break flag
                    // is true when that PDF's first page height is within 5 of this page's height.
                    var pg = _lastObject as RenderPdf;
                    if (!(!paged && _word.ShapesWord2007Compatible) && pg != null && pg.PdfDocument != null)
                    {
                        var gc = pg.PdfDocument.Pages;
                        _word.PageBreak(Math.Abs(pageSize.Height - gc[0].Size.Height) < 5f);
                    }
                    else
                    {
                        _word.PageBreak(false);
                    }
                    // A page break clears the picture flag, so the centered-object check in
                    // RenderElement applies again on the new page.
                    _hasPictureObjects = false;
                }

                if (paged)
                {
                    // Layout mode: the page is turned into a layout tree, normalized, and exported
                    // through ExportLayoutBox and the other layout overrides.
                    PageLayout2 layout = PageLayout2.Build(this, _page);

                    // A page whose root has no render object and a single PDF child sets the
                    // document page size to the page size even in layout mode.
                    if (layout.Root.Render == null
                        && layout.Root.Children.Count == 1
                        && layout.Root.Children[0].Render is RenderPdf)
                    {
                        _word.PageSize = pageSize;
                    }

                    NormalizeLayout(layout.Root);
                    ExportLayoutBox(layout.Root);
                }
                else
                {
                    // Fragment mode: each top-level fragment is rendered recursively through
                    // RenderElement.
                    foreach (RenderFragment fragment in _page.Fragments)
                        RenderFragmentItem(fragment);
                }

                // Any later exported page gets a page break unless its size change set sizeReady
                // again.
                sizeReady = false;
            }

            // The compatibility flag is copied to the document only after all pages are built.
            _word.ShapesWord2007Compatible = this.ShapesWord2007Compatible;

            if (!this.OpenXml)
                return FileFormat.Rtf;

            return FileFormat.OpenXml;
        }

        /// <summary>
        /// Converts a 96-dpi value to twips with Utils.ToTwips and back with Unit.Convert at 96
        /// dpi; used for image pixel sizes when no bounds are known.
        /// </summary>
        private static float Paged96(double value)
        {
            return (float)Unit.Convert(Utils.ToTwips(value, 96d), UnitTypeEnum.Twip, 96d);
        }

        /// <summary>
        /// Converts a value in the given document units at 96 dpi.
        /// </summary>
        private static float D2Paged(UnitTypeEnum docUnits, double d)
        {
            return (float)Unit.Convert(d, docUnits, 96d);
        }

        /// <summary>
        /// Converts a unit to points, or returns def when the unit is null; callers pass 0 for
        /// positions and 1 for heights used as gaps or divisors.
        /// </summary>
        private static float Pt(Unit u, double def)
        {
            if (u != null)
                return (float)u.Convert(UnitTypeEnum.Point);
            return (float)def;
        }

        /// <summary>
        /// Fragment bounds converted with MeasureInUnits; a null fragment gives RectangleF.Empty,
        /// which callers test with IsEmpty to fall back to other sizes.
        /// </summary>
        private RectangleF GetBounds(RenderFragment fragment)
        {
            if (fragment == null)
                return RectangleF.Empty;

            Rect bounds = fragment.Bounds;
            float pla = MeasureInUnits(bounds.Left, 0d);
            float plu = MeasureInUnits(bounds.Top, 0d);
            float pw = MeasureInUnits(bounds.Width, 0d);
            float ph = MeasureInUnits(bounds.Height, 0d);

            return new RectangleF(pla, plu, pw, ph);
        }

        /// <summary>
        /// Position bounds in points; any missing X, Y, Width or Height part becomes 0.
        /// </summary>
        private RectangleF GetBounds(C1Position pos)
        {
            if (pos == null)
                return RectangleF.Empty;

            float pla = Pt(pos.X, 0d);
            float plu = Pt(pos.Y, 0d);
            float pw = Pt(pos.Width, 0d);
            float ph = Pt(pos.Height, 0d);

            return new RectangleF(pla, plu, pw, ph);
        }

        /// <summary>
        /// Prefers fragment bounds, then the object's C1Position; anything else yields an empty
        /// rectangle.
        /// </summary>
        private RectangleF GetActualBounds(RenderObject ro, RenderFragment fragment = null)
        {
            if (fragment != null)
                return GetBounds(fragment);
            if (ro != null)
                return GetBounds(ro.Position as C1Position);
            return RectangleF.Empty;
        }

        /// <summary>
        /// Count non special RTF objects in the collection
        /// </summary>
        private static int CountNonSpecialContent(IRtfContent content)
        {
            // Bookmarks are not counted, so a section holding only bookmarks counts as empty and
            // RenderAreaElement reuses it rather than starting a new one. A null container counts
            // 0.
            int count = 0;
            if (content != null)
                foreach (RtfObject obj in (System.Collections.IEnumerable)content)
                {
                    if (!(obj is RtfBookmark))
                        count++;
                }

            return count;
        }

        /// <summary>
        /// Replaces page and date placeholders left after PrepareTextForOutput has taken out its
        /// own field markers. [Page] and [Pages] use the page's PageNo and PageCount as plain text.
        /// </summary>
        private void ReplaceHyperlinkFields(StringBuilder sText, C1Hyperlink hyperlink)
        {
            int pageNumber = _page.PageNo;
            int pagesCount = _page.PageCount;

            int length = sText.Length;
            sText.Replace("[Pages]", pagesCount.ToString());
            sText.Replace("[Page]", pageNumber.ToString());

            // When [Page] or [Pages] was substituted, concatenation glue is removed. Example:
            // [Page] & "x" on page 3 becomes 3 & "x", then 3"x", then 3x.
            if (length != sText.Length)
            {
                sText.Replace(" & ", string.Empty);
                sText.Replace("&", string.Empty);
                sText.Replace("\"", string.Empty);
            }

            sText.Replace("[PageNo]", pageNumber.ToString());
            sText.Replace("[PageCount]", pagesCount.ToString());

            // Date placeholders become the current date and time as text at export time, not as
            // fields.
            sText.Replace("[GeneratedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            sText.Replace("[PrintedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
        }

        /// <summary>
        /// Turns text into a list of RTF objects: plain runs, line breaks, and page, page-count,
        /// date and time fields. Placeholders are first replaced by control characters 1 to 4, then
        /// a single pass splits on them. fontScaleCoef is the text box width when the text sits in
        /// a shape and 0 otherwise; it also feeds AutoFontSize and AutoCharSpacing.
        /// </summary>
        private RtfObject[] PrepareTextForOutput(string text, Style style, C1Hyperlink hyperlink, double fontScaleCoef)
        {
            // PAGE: replace page fields
            int pageIndex = _page.PageIndex;
            // Field values use the zero-based PageIndex plus one, while ReplaceHyperlinkFields
            // uses the page's PageNo.
            int pageNumber = 1 + pageIndex;
            int pagesCount = _page.PageCount;

            StringBuilder sb = new StringBuilder(text);
            // Tabs become eight spaces and every line ending becomes a carriage return, which the
            // loop below turns into a line break. Environment.NewLine is replaced before lone
            // newlines, so on Windows each CRLF yields a single break.
            sb.Replace("\t", new string(' ', 8));
            sb.Replace(Environment.NewLine, "\r");
            sb.Replace('\n', '\r');

            // set their replacement symbols
            sb.Replace("\" & [Page]", "\u0001");
            // The closing quote and ampersand of a concatenation before [Page] or [Pages] are
            // taken out together with the placeholder.
            sb.Replace("\" & [Pages]", "\u0002");

            // {Page} and {Pages} become fields only when the text is not in a sized text box or
            // when a header or footer is being filled; otherwise they stay literal.
            if (fontScaleCoef == 0 || _headerFooter != null)
            {
                sb.Replace("{Page}", "\u0001");
                sb.Replace("{Pages}", "\u0002");
            }
            // replace other pagination fields,
            // because searching field entries might cause exception in Word
            string pageNoCode = "[PageNo]";
            string pageCountCode = "[PageCount]";
            string printedDateTimeCod = "[PrintedDateTime]";
            // [PrintedDateTime] becomes a date field, a space and a time field; [PageCount] and
            // [PageNo] become the same markers as [Pages] and [Page].
            sb.Replace(printedDateTimeCod, "\u0003 \u0004");
            sb.Replace(pageCountCode, "\u0002");
            sb.Replace(pageNoCode, "\u0001");

            ReplaceHyperlinkFields(sb, hyperlink);

            StringBuilder _str = new StringBuilder();
            List<RtfObject> objs = new List<RtfObject>();
            for (int i = 0; i < sb.Length; i++)
            {
                if (_str.Length > 0 && sb[i] < ' ') // handle paginating fields and command characters
                {
                    RtfString chunk = CreateRtfString(_str.ToString(), style, fontScaleCoef);
                    objs.Add(chunk);
                    _str.Remove(0, _str.Length);
                }

                switch (sb[i])
                {
                    case '\u0001':
                        RtfPageField pageField = new RtfPageField();
                        pageField.ValueText = pageNumber.ToString();
                        objs.Add(pageField);
                        break;
                    case '\u0002':
                        RtfNumPagesField numPagesField = new RtfNumPagesField();
                        numPagesField.ValueText = pagesCount.ToString();
                        objs.Add(numPagesField);
                        break;
                    case '\u0003':
                        RtfDateField rtfDateField = new RtfDateField();
                        rtfDateField.ValueText = DateTime.Now.ToShortDateString();
                        objs.Add(rtfDateField);
                        break;
                    case '\u0004':
                        RtfTimeField rtfTimeField = new RtfTimeField();
                        rtfTimeField.ValueText = DateTime.Now.ToShortTimeString();
                        objs.Add(rtfTimeField);
                        break;
                    case '\r':
                        objs.Add(new RtfLineBreak());
                        break;
                    default:
                        _str.Append(sb[i]);
                        break;
                }
            }

            // Text after the last marker becomes the final run; an empty input yields an empty
            // array.
            if (_str.Length > 0)
            {
                RtfString chunk = CreateRtfString(_str.ToString(), style, fontScaleCoef);
                objs.Add(chunk);
            }

            return objs.ToArray();
        }

        /// <summary>
        /// Builds one run. The font comes from the style, or from the document's current font when
        /// there is no style. Colors are copied only when their alpha is above zero, and a brush
        /// stands in for a transparent back color.
        /// </summary>
        private RtfString CreateRtfString(string text, Style style, double fontScaleCoef)
        {
            Font font = style != null ? StructureFilter.ToFont(style) : _word.CurrentFont;
            RtfString runText = new RtfString(text, font);

            if (style != null)
            {
                Color cl = style.ForeColor;
                if (cl.A > 0)
                {
                    runText.ForeColor = style.ForeColor;
                }

                cl = style.BackColor;
                if (cl.A > 0)
                {
                    runText.BackColor = style.BackColor;
                }
                else if (style.Brush != null)
                {
                    runText.BackColor = StructureFilter.ToColor(style.Brush);
                }

                switch (style.TextPosition)
                {
                    case TextPositionEnum.Subscript:
                        runText.Subscript = true;
                        break;
                    case TextPositionEnum.Superscript:
                        runText.Superscript = true;
                        break;
                    case TextPositionEnum.Normal:
                        break;
                }

                // AutoFontSize replaces the font with one sized by MeasureFontSize and
                // AutoCharSpacing sets the character expansion from MeasureExpand, both given the
                // width coefficient; other fit modes leave the run as built.
                switch (style.TextFitMode)
                {
                    case TextFitMode.AutoFontSize:
                        runText.Font = C1WordDocument.MeasureFontSize(text, font, fontScaleCoef);
                        break;
                    case TextFitMode.AutoCharSpacing:
                        runText.Expand = C1WordDocument.MeasureExpand(text, font, fontScaleCoef);
                        break;
                }
            }
            return runText;
        }

        /// <summary>
        /// Gives a run its own box border only when all four sides have the same positive width;
        /// the left side supplies the color, the style is always single, and unequal widths leave
        /// the run unbordered.
        /// </summary>
        private void SetRunTextBorder(RtfString runText, Style style)
        {
            if (style == null
                || style.Borders == null)
                return;

            ILine left = style.Borders.Left;
            if (left == null)
                return;

            if ((left.Width == style.Borders.Top.Width) &&
                (left.Width == style.Borders.Right.Width) &&
                (left.Width == style.Borders.Bottom.Width))
            {
                if (left.Width <= 0d)
                    return;

                runText.BorderColor = left.Color;
                runText.BorderStyle = RtfBorderStyle.Single;
                runText.BorderWidth = MeasureInUnits(left.Width, 1d);
            }
        }

        /// <summary>
        /// Applies explicit page settings in points to the section; null settings leave it
        /// unchanged, and missing values become 0.
        /// </summary>
        private void SetDocumentSettings(RtfSection property, C1PageSettings pageSetup)
        {
            if (pageSetup == null)
            {
                return;
            }

            float pageWidth = Pt(pageSetup.Width, 0);
            float pageHeight = Pt(pageSetup.Height, 0);

            SizeF size = new SizeF(pageWidth, pageHeight);

            property.PageSize = size;
            property.LeftMargin = Pt(pageSetup.LeftMargin, 0);
            property.TopMargin = Pt(pageSetup.TopMargin, 0);
            property.RightMargin = Pt(pageSetup.RightMargin, 0);
            property.BottomMargin = Pt(pageSetup.BottomMargin, 0);
        }

        /// <summary>
        /// Returns the paragraph an object should write into. With an open merge target and no
        /// pending merge problem, the object's style is applied onto that paragraph and its
        /// position becomes a tab stop or indent; otherwise a new paragraph is created and appended
        /// to _parent. Callers store the result in _lastPrnPara to make it the next merge target.
        /// </summary>
        private RtfParagraph AddParagraph(RenderObject ro, bool drawingShape = false)
        {
            RtfParagraph p;
            bool copyContent = false;

            if (_lastPrnPara != null && !_mergingWithProblems)
            {
                p = CreateParagraph(ro.Style, _lastPrnPara, drawingShape);
                copyContent = true;
            }
            else
            {
                p = CreateParagraph(ro.Style, drawingShape);
                _parent.Add(p);
                _mergingWithProblems = false;
            }

            // A hyperlink on the object recolors the runs already in the paragraph with the
            // state-specific link color and adds underline to the paragraph font when the
            // attributes ask for it.
            if (ro.Hyperlink != null)
            {
                C1HyperlinkAttrs attrs = GetHyperLinkAttributes(ro.Style, ro.Hyperlink.State);
                if (attrs != null)
                {
                    foreach (RtfObject rtfObject in p.Content)
                    {
                        if (rtfObject is RtfString)
                        {
                            ((RtfString)rtfObject).ForeColor = attrs.ForeColor;
                        }
                    }

                    if (attrs.Underline.Value && !p.Font.Underline)
                    {
                        p.Font = new Font(p.Font.Name, p.Font.Size, p.Font.Style | FontStyle.Underline);
                    }
                }
            }

            #region calculate tab indent
            // The object's X in points decides its place: when merging with tab placement on, a
            // tab stop at X and a tab run are inserted; otherwise a positive X becomes the left
            // indent when no indent is set yet or X is smaller.
            C1Position position = ro.Position as C1Position;
            if (position != null)
            {
                float lx = Pt(position.X, 0);
                // Tab merge: find the first stop beyond X, then the first tab run from that stop's
                // index onward, and insert the new tab there; with no match it goes at the end.
                // Example: stops 100 and 200 with X 150 match stop 200 at index 1, so the search
                // starts at content index 1. X is appended to the stops, and _tabIndex points just
                // after the new tab so RenderTextElement places its run there.
                if (copyContent && _tabIndex != -1)
                {
                    List<float> tabs = new List<float>(p.TabIndents);
                    int insertAt = p.Content.Count;
                    for (int t = 0; t < tabs.Count; t++)
                    {
                        if (lx < tabs[t])
                        {
                            for (int c = t; c < p.Content.Count; c++)
                            {
                                RtfString tab = p.Content[c] as RtfString;
                                if (tab != null && tab.Text.Equals("\t"))
                                {
                                    insertAt = c;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    tabs.Add(lx);
                    p.Content.Insert(insertAt, new RtfString("\t"));
                    p.TabIndents = tabs.ToArray();
                    _tabIndex = insertAt + 1;
                }
                else if (lx > 0)
                {
                    if (p.LeftIndent == 0f || lx < p.LeftIndent)
                    {
                        p.LeftIndent = lx;
                    }
                }

                // The paragraph height only grows, to the tallest object merged into it.
                float lh = Pt(position.Height, 0);
                if (lh > p.Height)
                {
                    p.Height = lh;
                }
            }
            #endregion

            return p;
        }

        /// <summary>
        /// New paragraph owned by the parent's current object, styled by the overload below.
        /// </summary>
        private RtfParagraph CreateParagraph(Style style, bool drawingShape = false)
        {
            RtfParagraph p = new RtfParagraph(_parent.Current);
            return CreateParagraph(style, p, drawingShape);
        }

        /// <summary>
        /// Applies a style onto a paragraph; a null style returns it unchanged. Since AddParagraph
        /// reapplies styles when merging, spacing keeps the larger value while padding adds up on
        /// each call. Example: two merges with top padding 2 add 4 to the space before.
        /// </summary>
        private RtfParagraph CreateParagraph(Style style, RtfParagraph p, bool drawingShape = false)
        {
            if (style == null)
            {
                return p;
            }

            bool vertical = false;

            // Vertical writing modes set the text flow and mark the font name with a leading @.
            switch (style.WritingMode)
            {
                case WritingMode.VerticalRightToLeft:
                    p.TextFlow = RtfTextFlow.BottomToTop;
                    vertical = true;
                    break;
                case WritingMode.VerticalLeftToRight:
                    p.TextFlow = RtfTextFlow.TopToBottom;
                    vertical = true;
                    break;
            }

            Font font = StructureFilter.ToFont(style);

            // The font is replaced only when it differs; its size is truncated to a whole number
            // with a minimum of 1. Example: 10.7 becomes 10 and 0.4 becomes 1.
            if (font != null && !font.Equals(p.Font))
            {
                int size = (int)font.Size;
                var name = (vertical ? "@" : string.Empty) + font.Name;
                p.Font = new Font(name, Math.Max(size, 1), font.Style);
            }

            // Near leaves the paragraph's alignment as it was, so a merged paragraph keeps an
            // earlier alignment; both justify modes map to Justify.
            switch (style.TextAlignHorz)
            {
                case AlignHorzEnum.Center:
                    p.Alignment = RtfHorizontalAlignment.Center;
                    break;
                case AlignHorzEnum.Far:
                    p.Alignment = RtfHorizontalAlignment.Right;
                    break;
                case AlignHorzEnum.Near:
                    break;
                case AlignHorzEnum.Justify:
                case AlignHorzEnum.JustifyChars:
                    p.Alignment = RtfHorizontalAlignment.Justify;
                    break;
            }

            p.FirstLineIndent = MeasureInUnits(style.TextIndent, p.FirstLineIndent);
            p.SpaceBetweenLines = MeasureInUnits(style.LineSpacing, p.SpaceBetweenLines);

            double space = style.Spacing.Top;
            // only set if greater than zero (so we do not have to meassure)
            if (space > 0)
            {
                p.SpacesBefore = (float)Math.Max(p.SpacesBefore, MeasureInUnits(space, 0d));
            }

            space = style.Spacing.Bottom;
            // only set if greater than zero (so we do not have to meassure)
            if (space > 0)
            {
                p.SpacesAfter = (float)Math.Max(p.SpacesAfter, MeasureInUnits(space, 0d));
            }

            if (style.Padding.Top > 0)
                p.SpacesBefore += MeasureInUnits(style.Padding.Top, 0d);
            if (style.Padding.Left > 0)
                p.LeftIndent += MeasureInUnits(style.Padding.Left, 0d);
            if (style.Padding.Right > 0)
                p.RightIndent += MeasureInUnits(style.Padding.Right, 0d);
            if (style.Padding.Bottom > 0)
                p.SpacesAfter += MeasureInUnits(style.Padding.Bottom, 0d);

            // Only an opaque fore color is copied, so merging an object with a transparent color
            // keeps the earlier color.
            if (!RtfColor.IsTransparent(style.ForeColor))
            {
                p.ForeColor = style.ForeColor;
            }

            SetParaBackFilling(p, style, drawingShape);

            // Only rotations within half a degree of 90 or 270 change the text flow; other angles
            // leave it as it is.
            if (style.Rotation != 0)
            {
                if (Math.Abs(style.Rotation - 90f) < 0.5f)
                {
                    p.TextFlow = RtfTextFlow.BottomToTop;
                }
                if (Math.Abs(style.Rotation - 270f) < 0.5f)
                {
                    p.TextFlow = RtfTextFlow.TopToBottom;
                }
            }

            // WordWrap always follows the last style applied.
            p.WordWrap = style.WordWrap;
            return p;
        }

        /// <summary>
        /// Adds or merges a paragraph for the object and, inside a table cell, settles fill and
        /// cell alignment. The cell's fills reach the paragraph only where the paragraph has none.
        /// The cell alignment combines the style's vertical alignment with the paragraph's
        /// horizontal alignment. Example: Bottom with Center gives BottomCenter; unknown vertical
        /// values count as Top.
        /// </summary>
        private RtfParagraph CreateCellParaph(RtfCell cell, RenderObject ro, bool drawingShape = false)
        {
            RtfParagraph rtfpara = AddParagraph(ro, drawingShape);

            AlignVertEnum alignment = ro.Style.TextAlignVert;
            if (cell != null)
            {
                if (cell.BackFilling.A > 0 && rtfpara.BackFilling.A == 0)
                {
                    rtfpara.BackFilling = cell.BackFilling;
                }
                if (cell.ForeFilling.A > 0 && rtfpara.ForeFilling.A == 0)
                {
                    rtfpara.ForeFilling = cell.ForeFilling;
                }
                switch (alignment)
                {
                    case AlignVertEnum.Center:
                        switch (rtfpara.Alignment)
                        {
                            case RtfHorizontalAlignment.Right:
                                cell.Alignment = ContentAlignment.MiddleRight;
                                break;
                            case RtfHorizontalAlignment.Center:
                                cell.Alignment = ContentAlignment.MiddleCenter;
                                break;
                            default:
                                cell.Alignment = ContentAlignment.MiddleLeft;
                                break;
                        }
                        break;
                    case AlignVertEnum.Bottom:
                        switch (rtfpara.Alignment)
                        {
                            case RtfHorizontalAlignment.Right:
                                cell.Alignment = ContentAlignment.BottomRight;
                                break;
                            case RtfHorizontalAlignment.Center:
                                cell.Alignment = ContentAlignment.BottomCenter;
                                break;
                            default:
                                cell.Alignment = ContentAlignment.BottomLeft;
                                break;
                        }
                        break;
                    default:
                        switch (rtfpara.Alignment)
                        {
                            case RtfHorizontalAlignment.Right:
                                cell.Alignment = ContentAlignment.TopRight;
                                break;
                            case RtfHorizontalAlignment.Center:
                                cell.Alignment = ContentAlignment.TopCenter;
                                break;
                            default:
                                // left alignment is default
                                cell.Alignment = ContentAlignment.TopLeft;
                                break;
                        }
                        break;
                }
            }

            // Outside drawing shapes, a transparent paragraph takes its parent object's back
            // color, or the color derived from the parent's brush.
            if (!drawingShape)
            {
                if (ro.Parent != null && ro.Parent.Style != null)
                {
                    if (rtfpara.BackFilling.A == 0)
                    {
                        Color bc = ro.Parent.Style.BackColor;
                        if (bc.A > 0)
                        {
                            rtfpara.BackFilling = bc;
                        }
                        else if (ro.Parent.Style.Brush != null)
                        {
                            rtfpara.BackFilling = StructureFilter.ToColor(ro.Parent.Style.Brush);
                        }
                    }
                }
            }

            return rtfpara;
        }

        /// <summary>
        /// Picture for flow content, sized by the image and then fitted to the client rectangle.
        /// Without an ImageAlign it is returned at the image's own size with default alignment.
        /// </summary>
        private RtfPicture CreateParaphPicture(IImage image, Style style)
        {
            RtfPicture rtfpic = new RtfPicture(_parent.Current, image != null ? Utils.ToImage(image) : null);
            if (style == null || style.ImageAlign == null)
                return rtfpic;

            IImageAlign ia = style.ImageAlign;
            switch (ia.AlignHorz)
            {
                case ImageAlignHorzEnum.Center:
                    rtfpic.Alignment = RtfHorizontalAlignment.Center;
                    break;
                case ImageAlignHorzEnum.Right:
                    rtfpic.Alignment = RtfHorizontalAlignment.Right;
                    break;
                default:
                    rtfpic.Alignment = RtfHorizontalAlignment.Left;
                    break;
            }

            // Inside a table cell, the cell alignment combines the vertical image alignment with
            // the horizontal alignment chosen above; unknown vertical values count as Top.
            RtfCell cell = _parent.Current.CellOwner;
            if (cell != null)
            {
                switch (ia.AlignVert)
                {
                    case ImageAlignVertEnum.Center:
                        switch (rtfpic.Alignment)
                        {
                            case RtfHorizontalAlignment.Center:
                                cell.Alignment = ContentAlignment.MiddleCenter;
                                break;
                            case RtfHorizontalAlignment.Right:
                                cell.Alignment = ContentAlignment.MiddleRight;
                                break;
                            default:
                                cell.Alignment = ContentAlignment.MiddleLeft;
                                break;
                        }
                        break;
                    case ImageAlignVertEnum.Bottom:
                        switch (rtfpic.Alignment)
                        {
                            case RtfHorizontalAlignment.Center:
                                cell.Alignment = ContentAlignment.BottomCenter;
                                break;
                            case RtfHorizontalAlignment.Right:
                                cell.Alignment = ContentAlignment.BottomRight;
                                break;
                            default:
                                cell.Alignment = ContentAlignment.BottomLeft;
                                break;
                        }
                        break;
                    default:
                        switch (rtfpic.Alignment)
                        {
                            case RtfHorizontalAlignment.Center:
                                cell.Alignment = ContentAlignment.TopCenter;
                                break;
                            case RtfHorizontalAlignment.Right:
                                cell.Alignment = ContentAlignment.TopRight;
                                break;
                            default:
                                cell.Alignment = ContentAlignment.TopLeft;
                                break;
                        }
                        break;
                }
            }

            // Fits the picture into the client area. With KeepAspectRatio the width is clamped
            // first, then the height. Example: 800x400 in 600x800 gives 600x300. Without it both
            // sides take the area size, even if only one side was too large.
            var area = _word.ClientRectangle;
            if (rtfpic.Width > area.Width || rtfpic.Height > area.Height)
            {
                if (ia.KeepAspectRatio)
                {
                    float aspect = rtfpic.Width / rtfpic.Height;
                    if (rtfpic.Width > area.Width)
                    {
                        rtfpic.Width = (float)area.Width;
                        rtfpic.Height = rtfpic.Width / aspect;
                    }
                    if (rtfpic.Height > area.Height)
                    {
                        rtfpic.Height = (float)area.Height;
                        rtfpic.Width = rtfpic.Height * aspect;
                    }
                }
                else
                {
                    rtfpic.Height = (float)area.Height;
                    rtfpic.Width = (float)area.Width;
                }
            }
            return rtfpic;
        }

        /// <summary>
        /// Picture for a background image. A non-empty rc sets its size; an oversized picture is
        /// set to the client size with ProportionalScale on. Cell alignment is set only for
        /// explicit Left, Center or Right values, and stretching to the cell applies only when rc
        /// is empty.
        /// </summary>
        private RtfPicture CreateParaphPicture(RtfCell cell, IImage image, IImageAlign imageAlign, RectangleF rc)
        {
            RtfPicture rtfpic = new RtfPicture(_parent.Current, image != null ? Utils.ToImage(image) : null);

            if (!rc.IsEmpty)
            {
                rtfpic.Width = (float)rc.Width;
                rtfpic.Height = (float)rc.Height;
            }

            if (imageAlign == null)
                return rtfpic;

            switch (imageAlign.AlignHorz)
            {
                case ImageAlignHorzEnum.Center:
                    rtfpic.Alignment = RtfHorizontalAlignment.Center;
                    break;
                case ImageAlignHorzEnum.Right:
                    rtfpic.Alignment = RtfHorizontalAlignment.Right;
                    break;
                case ImageAlignHorzEnum.Left:
                    break;
            }

            if (rtfpic.Width > _word.ClientRectangle.Width || rtfpic.Height > _word.ClientRectangle.Height)
            {
                rtfpic.ProportionalScale = true;
                rtfpic.Height = (float)_word.ClientRectangle.Height;
                rtfpic.Width = (float)_word.ClientRectangle.Width;
            }

            if (cell == null)
                return rtfpic;

            switch (imageAlign.AlignVert)
            {
                case ImageAlignVertEnum.Top:
                    switch (imageAlign.AlignHorz)
                    {
                        case ImageAlignHorzEnum.Center:
                            cell.Alignment = ContentAlignment.TopCenter;
                            break;
                        case ImageAlignHorzEnum.Right:
                            cell.Alignment = ContentAlignment.TopRight;
                            break;
                        case ImageAlignHorzEnum.Left:
                            cell.Alignment = ContentAlignment.TopLeft;
                            break;
                    }
                    break;
                case ImageAlignVertEnum.Center:
                    switch (imageAlign.AlignHorz)
                    {
                        case ImageAlignHorzEnum.Center:
                            cell.Alignment = ContentAlignment.MiddleCenter;
                            break;
                        case ImageAlignHorzEnum.Right:
                            cell.Alignment = ContentAlignment.MiddleRight;
                            break;
                        case ImageAlignHorzEnum.Left:
                            cell.Alignment = ContentAlignment.MiddleLeft;
                            break;
                    }
                    break;
                case ImageAlignVertEnum.Bottom:
                    switch (imageAlign.AlignHorz)
                    {
                        case ImageAlignHorzEnum.Center:
                            cell.Alignment = ContentAlignment.BottomCenter;
                            break;
                        case ImageAlignHorzEnum.Right:
                            cell.Alignment = ContentAlignment.BottomRight;
                            break;
                        case ImageAlignHorzEnum.Left:
                            cell.Alignment = ContentAlignment.BottomLeft;
                            break;
                    }
                    break;
            }

            // Horizontal stretch to the cell width; with the aspect kept, the height scales by the
            // same factor first. Example: cell width 200 and picture 100x50 give height 100 and
            // width 200. Vertical stretch then works the same way against the row height.
            if (rc.IsEmpty && imageAlign.StretchHorz)
            {
                if (imageAlign.KeepAspectRatio)
                {
                    rtfpic.Height = cell.Width / rtfpic.Width * rtfpic.Height;
                }
                rtfpic.Width = cell.Width;
            }

            if (rc.IsEmpty && imageAlign.StretchVert)
            {
                if (imageAlign.KeepAspectRatio)
                {
                    rtfpic.Width = cell.Row.Height / rtfpic.Height * rtfpic.Width;
                }
                rtfpic.Height = cell.Row.Height;
            }

            return rtfpic;
        }

        #region ** RtfHyperlink

        /// <summary>
        /// Picks the attribute set for a link state; Normal2 and any unlisted state use the normal
        /// attributes.
        /// </summary>
        private static C1HyperlinkAttrs GetHyperLinkAttributes(Style attrs, LinkState state)
        {
            switch (state)
            {
                case LinkState.Active:
                    return attrs.ActiveHyperlinkAttrs;
                case LinkState.Hover:
                    return attrs.HoverHyperlinkAttrs;
                case LinkState.Normal2:
                default:
                    return attrs.HyperlinkAttrs;
                case LinkState.Visited:
                    return attrs.VisitedHyperlinkAttrs;
            }
        }

        /// <summary>
        /// Builds the link target: a bookmark target gives # plus the bookmark with spaces turned
        /// into underscores, so Sales Q1 becomes #Sales_Q1, and a null bookmark gives #. Any other
        /// target type returns null, which makes CreateRtfHyperlink skip the link.
        /// </summary>
        private string GetHrefPath(C1Hyperlink hyperlink)
        {
            C1LinkTarget linkTarget = hyperlink.LinkTarget as C1LinkTarget;
            if (linkTarget != null)
            {
                string bookmark = linkTarget.Bookmark == null ? "" : linkTarget.Bookmark.Replace(" ", "_");
                return string.Format("#{0}", bookmark);
            }
            C1LinkTargetFile linkTargetFile = hyperlink.LinkTarget as C1LinkTargetFile;
            if (linkTargetFile != null)
            {
                // File names are trimmed of # at both ends. A web address is returned as given;
                // otherwise an existing local file gets the file prefix and a web-looking name the
                // http prefix, both followed by the trimmed name. The domain test runs on the
                // untrimmed name, and anything else is returned as given.
                string fileName = linkTargetFile.FileName;
                var link = fileName.Trim('#');
                if (!IsWebAddress(link))
                {
                    if (IsLocalFile(link))
                    {
                        return @"file:\\" + link;
                    }
                    if (IsWebDomain(fileName))
                    {
                        return @"http:\\" + link;
                    }
                }
                return fileName;
            }
            return null;
        }

        /// <summary>
        /// True for names starting with a listed scheme or ending with a slash or a listed web page
        /// extension; the comparisons are case-sensitive, so HTTP: does not match. Example: docs/
        /// and index.html both count; null or empty gives false.
        /// </summary>
        internal static bool IsWebAddress(string url)
        {
            if (url != null && url.Length > 0)
            {
                string[] fix = { "http:", "https:", "mailto:", "ftp:", "file:" };
                foreach (var s in fix)
                {
                    if (url.StartsWith(s))
                    {
                        return true;
                    }
                }
                string[] webpage = { "/", ".htm", ".html", ".asp", ".aspx" };
                foreach (var s in webpage)
                {
                    if (url.EndsWith(s))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal static bool IsWebDomain(string link)
        {
            if (link != null && link.Length > 0)
            {
                if (link.StartsWith("www."))
                {
                    return true;
                }
                string[] extensions = { ".com", ".net", ".biz", ".info", ".gov", ".org", ".de", ".ru", ".it", ".tw", ".fr", ".jp" };
                foreach (var ext in extensions)
                {
                    if (link.EndsWith(ext))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the file system at export time, so the same link can give different results on
        /// different machines; names starting with # are never treated as local files.
        /// </summary>
        internal static bool IsLocalFile(string str)
        {
            if (str != null && str.Length > 0 && !str.StartsWith("#") && System.IO.File.Exists(str))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates an RTF hyperlink, or returns null when there is no link or no target path.
        /// Colors and underline come from the style's normal hyperlink attributes whatever the link
        /// state; a transparent fore color turns the underline off.
        /// </summary>
        private RtfHyperlink CreateRtfHyperlink(Style style, C1Hyperlink hyperlink)
        {
            if (hyperlink == null)
                return null;

            var href = GetHrefPath(hyperlink);
            if (string.IsNullOrEmpty(href))
            {
                return null;
            }

            var attrs = style.HyperlinkAttrs;
            RtfHyperlink hl = new RtfHyperlink(href);

            if (attrs != null)
            {
                hl.ForeColor = attrs.ForeColor;
                hl.BackColor = attrs.BackColor;

                if (StructureFilter.IsTransparent(hl.ForeColor))
                {
                    hl.Underline = RtfUnderlineStyle.None;
                }
                else
                {
                    hl.Underline = attrs.Underline.Value ? RtfUnderlineStyle.Single : RtfUnderlineStyle.None;
                }
            }

            return hl;
        }

        #endregion ** RtfHyperlink

        /// <summary>
        /// Registers an object once with the current page index. On first registration it also adds
        /// an empty bookmark (start and end back to back) and, for a hyperlink, a paragraph holding
        /// the link, then leaves _parent pointing into the link content so the following content
        /// lands inside it.
        /// </summary>
        private void AddMapToPages(RenderObject ro)
        {
            if (ro != null && !_mapToPages.ContainsKey(ro))
            {
                _mapToPages.Add(ro, _page.PageIndex);
                if (!string.IsNullOrEmpty(ro.Bookmark))
                {
                    RtfBookmark bookMark = new RtfBookmarkStart(ro.Bookmark);
                    _parent.Add(bookMark);
                    bookMark = new RtfBookmarkEnd(ro.Bookmark);
                    _parent.Add(bookMark);
                }
                RtfHyperlink hyperlink = CreateRtfHyperlink(ro.Style, ro.Hyperlink);
                if (hyperlink != null)
                {
                    RtfParagraph para = CreateParagraph(ro.Style, false);
                    para.Add(hyperlink);
                    _parent.Add(para);
                    _parent = hyperlink.Content;
                }
            }
        }

        /// <summary>
        /// Maps dash styles to shape dashes; any value not listed gives Solid.
        /// </summary>
        private ShapeDashedLineStyle ToDashedLineStyle(DashStyle style)
        {
            switch (style)
            {
                case DashStyle.Dash:
                    return ShapeDashedLineStyle.Dash;
                case DashStyle.DashDot:
                    return ShapeDashedLineStyle.DashDot;
                case DashStyle.DashDotDot:
                    return ShapeDashedLineStyle.DashDotDot;
                case DashStyle.Dot:
                    return ShapeDashedLineStyle.Dot;
                default:
                    return ShapeDashedLineStyle.Solid;
            }
        }

        /// <summary>
        /// creates a text box shape and goes into its content
        /// </summary>
        private TextBoxShape BeginDrawingShape(RenderFragment renderFragment)
        {
            // Positions the box from the fragment bounds, points _parent at its content and only
            // then registers the object, so any bookmark or hyperlink paragraph goes inside the
            // box. The shape is returned, not yet added to a canvas.
            TextBoxShape drawingShape = new TextBoxShape();
            SetDrawingShape(drawingShape, renderFragment.RenderObject, renderFragment.Bounds);
            _parent = drawingShape.Content;
            AddMapToPages(renderFragment.RenderObject);

            return drawingShape;
        }

        /// <summary>
        /// Renders the fragment to an image at 96 dpi and wraps it in a positioned picture shape; a
        /// null image gives a picture shape without an image. The shape is returned, not yet added
        /// to a canvas.
        /// </summary>
        private PictureShape BeginImageShape(RenderFragment renderFragment)
        {
            IImage image = GetPageImage(renderFragment, new C1.Interop.Point(96, 96));

            PictureShape drawingShape = new PictureShape(image == null ? null : Utils.ToImage(image));
            SetDrawingShape(drawingShape, renderFragment.RenderObject, renderFragment.Bounds);

            AddMapToPages(renderFragment.RenderObject);
            return drawingShape;
        }

        /// <summary>
        /// Chooses one outline for the shape: a visible ShapeLine wins; otherwise all four borders
        /// must be visible and the widest is used, ties keeping the earlier of top, left, right and
        /// bottom. Any side lacking style, color or width leaves no outline.
        /// </summary>
        private void SetDrawingBorder(DrawingShape shape, Style style)
        {
            ILine boundLine = null;
            if (style.ShapeLine != null
                && style.ShapeLine.Style != DashStyle.None
                && !StructureFilter.IsTransparent(style.ShapeLine.Color)
                && style.ShapeLine.Width > 0d)
            {
                boundLine = style.ShapeLine;
            }
            else
            {
                IBorder b = style.Borders;
                if (b.Top.Style != DashStyle.None && !StructureFilter.IsTransparent(b.Top.Color) && b.Top.Width > 0d
                    && b.Left.Style != DashStyle.None && !StructureFilter.IsTransparent(b.Left.Color) && b.Left.Width > 0d
                    && b.Right.Style != DashStyle.None && !StructureFilter.IsTransparent(b.Right.Color) && b.Right.Width > 0d
                    && b.Bottom.Style != DashStyle.None && !StructureFilter.IsTransparent(b.Bottom.Color) && b.Bottom.Width > 0d)
                {
                    boundLine = b.Top;
                    if (boundLine.Width < b.Left.Width)
                    {
                        boundLine = b.Left;
                    }
                    if (boundLine.Width < b.Right.Width)
                    {
                        boundLine = b.Right;
                    }
                    if (boundLine.Width < b.Bottom.Width)
                    {
                        boundLine = b.Bottom;
                    }
                }
            }

            if (boundLine != null
                && boundLine.Style != DashStyle.None
                && !StructureFilter.IsTransparent(boundLine.Color)
                && boundLine.Width > 0d)
            {
                shape.LineColor = boundLine.Color;
                shape.LineStyle = ShapeLineStyle.Single;
                shape.DashedLineStyle = ToDashedLineStyle(boundLine.Style);
                // The width is scaled by 20 and rounded, and half of it is kept in _screenShift
                // and _prnShift so RenderAreaElement can move children inside the line. Example: a
                // measured width of 1.5 gives 30 and shifts of 15.
                shape.LineWidth = (int)Math.Round((double)(20f * MeasureInUnits(boundLine.Width, 1d)));
                _screenShift = shape.LineWidth / 2;
                _prnShift = shape.LineWidth / 2;
            }
            else
            {
                // With no usable line, the line color is set fully transparent.
                shape.LineColor = Color.FromArgb(0, 255, 255, 255);
            }

            if (style.Rotation != 0f)
            {
                shape.Rotation = style.Rotation;
            }

            // Filled shapes get a solid fill from the back color, or from the brush when the back
            // color is transparent. Partial alpha becomes an opacity on a 65536 scale: alpha 128
            // gives 65536*128/255 = 32896.
            FilledShape filled = shape as FilledShape;
            if (filled != null)
            {
                Color cl = style.BackColor;
                if (StructureFilter.IsTransparent(cl) && style.Brush != null)
                {
                    cl = StructureFilter.ToColor(style.Brush);
                }

                if (!StructureFilter.IsTransparent(cl))
                {
                    filled.Fill.FillType = FillType.Solid;
                    filled.Fill.Color = cl;
                    if (cl.A < Byte.MaxValue)
                    {
                        filled.Fill.Opacity = 256 * 256 * cl.A / Byte.MaxValue;
                    }
                }

                if (style.BackgroundImage != null)
                {
                    filled.Fill.Title = style.BackgroundImageName;
                    IImage backgroundImage = style.BackgroundImage;
                    filled.Fill.Image = backgroundImage == null ? null : Utils.ToImage(backgroundImage);
                }
            }
        }

        /// <summary>
        /// Sets the shape's integer rectangle, border, fill and rotation from a render object and
        /// bounds; text boxes also get margins and, for RenderValue text, vertical alignment and
        /// right-to-left offsets computed from the measured text.
        /// </summary>
        private void SetDrawingShape(DrawingShape dshape, RenderObject element, Rect rc)
        {
            #region set size, border & fill
            var rcx = rc;
            var el = element;

            // Bounds are measured, scaled by 20, rounded, and offset by the current origin.
            // Example: origin -1440 and a left bound measuring 100 give 2000 - 1440 = 560.
            int pageLeft = _pageLeft + (int)Math.Round((double)(20f * MeasureInUnits(rcx.Left, 0d)));
            int pageTop = _pageTop + (int)Math.Round((double)(20f * MeasureInUnits(rcx.Top, 0d)));
            int pageWidth = (int)Math.Round((double)(20f * MeasureInUnits(rcx.Width, 0d)));
            int pageHeight = (int)Math.Round((double)(20f * MeasureInUnits(rcx.Height, 0d)));

            dshape.Rectangle = new System.Drawing.Rectangle(pageLeft, pageTop, pageWidth, pageHeight);

            SetDrawingBorder(dshape, el.Style);
            #endregion

            // if drawing object is text box, set text properties
            TextBoxShape tb = dshape as TextBoxShape;
            if (tb != null)
            {
                // Text margins take the raw padding values, rounded, without MeasureInUnits.
                tb.TextMarginLeft = (int)Math.Round(el.Style.Padding.Left);
                tb.TextMarginTop = (int)Math.Round(el.Style.Padding.Top);
                tb.TextMarginRight = (int)Math.Round(el.Style.Padding.Right);
                tb.TextMarginBottom = (int)Math.Round(el.Style.Padding.Bottom);

                var v = el as RenderValue;
                if (v != null)
                {
                    string text = v.Text;
                    Font font = StructureFilter.ToFont(el.Style);
                    // The text is measured at the box width divided by 20 with integer division.
                    // dy is the free vertical space: 32.5 times the rectangle height minus 650
                    // times the measured height minus both margins, never below 0. Example: height
                    // 400, text height 10 and no margins give 13000 - 6500 = 6500.
                    SizeF szf = _word.MeasureString(text, font, (float)(pageWidth / 20));
                    const double scale = 32.5;
                    int dy = Math.Max(0, (int)Math.Round(scale * dshape.Rectangle.Height) - (int)Math.Round((double)(650f * szf.Height)) - tb.TextMarginTop - tb.TextMarginBottom);

                    // check right-to-left setting
                    if (el.Style.RightToLeft)
                    {
                        // Right-to-left text is pushed right by the free horizontal space,
                        // computed the same way with the measured width scaled by 96/72.
                        int dx = Math.Max(0, (int)Math.Round(scale * dshape.Rectangle.Width) - (int)Math.Round((double)(650f * szf.Width * 96f / 72f)) - tb.TextMarginLeft - tb.TextMarginRight);
                        tb.TextMarginLeft += dx;
                    }

                    // Center adds half of dy to the top margin and Bottom adds all of it; with the
                    // example above, centering adds 3250.
                    switch (el.Style.TextAlignVert)
                    {
                        case AlignVertEnum.Center:
                            tb.TextMarginTop += dy / 2;
                            break;
                        case AlignVertEnum.Bottom:
                            tb.TextMarginTop += dy;
                            break;
                    }

                    // After the modulo, an angle within 10 degrees of 90 or -270, or of 270 or
                    // -90, sets the box flow to TopToBottom; other angles leave the flow
                    // unchanged.
                    if (el.Style.TextAngle != 0)
                    {
                        float angle = el.Style.TextAngle % 360;
                        if ((Math.Abs(angle - 90) < 10) ||
                            (Math.Abs(angle + 270) < 10))
                        {
                            tb.TextFlow = RtfTextFlow.TopToBottom;
                        }
                        else if ((Math.Abs(angle - 270) < 10) ||
                          (Math.Abs(angle + 90) < 10))
                        {
                            tb.TextFlow = RtfTextFlow.TopToBottom;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Carries triangle flips and angle onto an already added shape; the angle is added to any
        /// rotation set from the style.
        /// </summary>
        private void SetDrawingShape(RtfShape ds, RenderShape rs)
        {
            TriangleShapeBase tsbase = rs.Shape as TriangleShapeBase;
            if (tsbase != null)
            {
                ds.IsFlipHorizontal = tsbase.FlipHorizontal;
                ds.IsFlipVertical = tsbase.FlipVertical;
                if (tsbase.Angle != 0)
                {
                    ds.DrawingShape.Rotation += tsbase.Angle;
                }
            }
        }

        /// <summary>
        /// Draws a filled rectangle behind a shape when the style has any bordered side or an
        /// opaque back color. The fill always uses the back color, so a bordered style with a
        /// transparent back color gets opacity 0.
        /// </summary>
        private void SetBackground(Style style, Rect r)
        {
            if (IsBordered(style) || !StructureFilter.IsTransparent(style.BackColor))
            {
                C1.Word.Canvas.RectangleShape shape = new C1.Word.Canvas.RectangleShape();
                SetShaping(shape, style, r);

                shape.Fill.FillType = FillType.Solid;
                shape.Fill.Color = style.BackColor;
                if (style.BackColor.A < Byte.MaxValue)
                {
                    shape.Fill.Opacity = 256 * 256 * style.BackColor.A / Byte.MaxValue;
                }
                _word.CurrentCanvas.AddShape(shape);
            }
        }

        /// <summary>
        /// Same rectangle rule as SetDrawingShape and same outline rule as SetDrawingBorder, minus
        /// the ShapeLine check: the outline appears only when all four borders are visible, using
        /// the widest.
        /// </summary>
        private void SetShaping(C1.Word.Canvas.RectangleShape rs, Style c, Rect r)
        {
            var rcx = r;
            int pageLeft = this._pageLeft + (int)Math.Round((double)(20f * MeasureInUnits(rcx.Left, 0d)));
            int pageTop = this._pageTop + (int)Math.Round((double)(20f * MeasureInUnits(rcx.Top, 0d)));
            int pageWidth = (int)Math.Round((double)(20f * MeasureInUnits(rcx.Width, 0d)));
            int pageHeight = (int)Math.Round((double)(20f * MeasureInUnits(rcx.Height, 0d)));
            rs.Rectangle = new System.Drawing.Rectangle(pageLeft, pageTop, pageWidth, pageHeight);

            ILine boundLine = null;

            IBorder b = c.Borders;
            if (b.Top.Style != DashStyle.None
                && !StructureFilter.IsTransparent(b.Top.Color) && b.Top.Width > 0
                && (b.Left.Style != DashStyle.None
                    && !StructureFilter.IsTransparent(b.Left.Color) && b.Left.Width > 0
                    && (b.Right.Style != DashStyle.None
                        && !StructureFilter.IsTransparent(b.Right.Color) && b.Right.Width > 0
                        && (b.Bottom.Style != DashStyle.None
                            && !StructureFilter.IsTransparent(b.Bottom.Color) && b.Bottom.Width > 0))))
            {
                boundLine = b.Top;
                if (boundLine.Width < b.Left.Width)
                {
                    boundLine = b.Left;
                }
                if (boundLine.Width < b.Right.Width)
                {
                    boundLine = b.Right;
                }
                if (boundLine.Width < b.Bottom.Width)
                {
                    boundLine = b.Bottom;
                }
            }

            if (boundLine != null
                && boundLine.Style != DashStyle.None
                && !StructureFilter.IsTransparent(boundLine.Color)
                && boundLine.Width > 0)
            {
                rs.LineColor = boundLine.Color;
                rs.LineStyle = ShapeLineStyle.Single;
                rs.DashedLineStyle = ToDashedLineStyle(boundLine.Style);
                rs.LineWidth = (int)Math.Round((double)(20f * MeasureInUnits(boundLine.Width, 1d)));
                return;
            }

            rs.LineColor = Color.FromArgb(0, 255, 255, 255);
        }

        /// <summary>
        /// True when any side has a positive width, whatever its color or style; a null style or
        /// border set gives false.
        /// </summary>
        private static bool IsBordered(Style style)
        {
            if (style == null || style.Borders == null)
                return false;
            if (style.Borders.Left != null && style.Borders.Left.Width > 0d)
                return true;
            if (style.Borders.Top != null && style.Borders.Top.Width > 0d)
                return true;
            if (style.Borders.Right != null && style.Borders.Right.Width > 0d)
                return true;
            if (style.Borders.Bottom != null && style.Borders.Bottom.Width > 0d)
                return true;
            return false;
        }

        /// <summary>
        /// Maps dash styles to RTF border styles; any value not listed gives Single.
        /// </summary>
        private static RtfBorderStyle ToBorderStyle(DashStyle style)
        {
            if (style == DashStyle.Dash)
            {
                return RtfBorderStyle.Dash;
            }
            if (style == DashStyle.DashDot)
            {
                return RtfBorderStyle.DashDot;
            }
            if (style == DashStyle.DashDotDot)
            {
                return RtfBorderStyle.DashDotDot;
            }
            if (style == DashStyle.Dot)
            {
                return RtfBorderStyle.Dot;
            }
            if (style == DashStyle.None)
            {
                return RtfBorderStyle.None;
            }
            return RtfBorderStyle.Single;
        }

        /// <summary>
        /// Merges the style's borders into an RTF object side by side: a side is taken only when it
        /// is opaque and wider than what the object already has, so repeated calls keep the widest
        /// border on each side.
        /// </summary>
        private void SetParaBorder(RtfBorderObject rbo, Style c)
        {
            if (c == null || c.Borders == null)
            {
                return;
            }

            ILine line = c.Borders.Left;
            if (line != null && line.Width > 0)
            {
                if (line.Color.A > 0 && MeasureInUnits(line.Width, 0d) > rbo.LeftBorderWidth)
                {
                    rbo.LeftBorderColor = line.Color;
                    rbo.LeftBorderStyle = ToBorderStyle(line.Style);
                    rbo.LeftBorderWidth = MeasureInUnits(line.Width, 1d);
                }
            }

            line = c.Borders.Top;
            if (line != null && line.Width > 0)
            {
                if (line.Color.A > 0 && MeasureInUnits(line.Width, 0d) > rbo.TopBorderWidth)
                {
                    rbo.TopBorderColor = line.Color;
                    rbo.TopBorderStyle = ToBorderStyle(line.Style);
                    rbo.TopBorderWidth = MeasureInUnits(line.Width, 1d);
                }
            }

            line = c.Borders.Right;
            if (line != null && line.Width > 0)
            {
                if (line.Color.A > 0 && MeasureInUnits(line.Width, 0d) > rbo.RightBorderWidth)
                {
                    rbo.RightBorderColor = line.Color;
                    rbo.RightBorderStyle = ToBorderStyle(line.Style);
                    rbo.RightBorderWidth = MeasureInUnits(line.Width, 1d);
                }
            }

            line = c.Borders.Bottom;
            if (line != null && line.Width > 0)
            {
                if (line.Color.A > 0 && MeasureInUnits(line.Width, 0d) > rbo.BottomBorderWidth)
                {
                    rbo.BottomBorderColor = line.Color;
                    rbo.BottomBorderStyle = ToBorderStyle(line.Style);
                    rbo.BottomBorderWidth = MeasureInUnits(line.Width, 1d);
                }
            }
        }

        /// <summary>
        /// Copies only an opaque back color; unlike SetBackFilling, a brush is not used.
        /// </summary>
        private void SetParaBackFilling(RtfFilledObject rfo, Style c, bool drawingShape)
        {
            if (c == null)
            {
                return;
            }

            Color cl = c.BackColor;
            if (!RtfColor.IsTransparent(cl))
            {
                rfo.BackFilling = cl;
            }
        }

        /// <summary>
        /// Back fill from the color, or from the brush when the color is transparent; a transparent
        /// result leaves the object's fill as it was.
        /// </summary>
        private void SetBackFilling(RtfFilledObject rfo, Style c)
        {
            if (c == null)
            {
                return;
            }

            Color cl = c.BackColor;
            if (RtfColor.IsTransparent(cl) && c.Brush != null)
            {
                cl = StructureFilter.ToColor(c.Brush);
            }

            if (!RtfColor.IsTransparent(cl))
            {
                rfo.BackFilling = cl;
            }
        }

        /// <summary>
        /// Exports an area and its children. With Paged and a fragment the area becomes a text box
        /// and child fragments are positioned inside it; at document level it gets its own section;
        /// otherwise children go into the current container. The parent and origin are restored in
        /// every case.
        /// </summary>
        private void RenderAreaElement(RenderArea area, RenderFragment fragment = null)
        {
            // check input parameters
            if (fragment != null && area != fragment.RenderObject)
            {
                throw new Exception(StructureFilter.NotMatchMessage);
            }
            // save current paragraph
            var oldParent = this._parent;
            var oldPageLeft = this._pageLeft;
            var oldPageTop = this._pageTop;

            C1WordDocument wordDocument = this._parent as C1WordDocument;
            // Children of an area never merge into a paragraph written before it.
            this._mergingWithProblems = false;
            this._lastPrnPara = null;

            if (Paged && fragment != null)
            {
                TextBoxShape drawingShape = BeginDrawingShape(fragment);
                this._word.CurrentCanvas.AddShape(drawingShape);
                // The child origin moves to the box corner plus half its border width, then the
                // shifts are cleared so they apply once.
                this._pageLeft = this._screenShift + drawingShape.Rectangle.Left;
                this._pageTop = this._prnShift + drawingShape.Rectangle.Top;
                this._screenShift = this._prnShift = 0;
            }
            else if (wordDocument != null)
            {
                // A next-page section is started only when the current one already holds content
                // other than bookmarks; it copies the column layout. The area's borders go on the
                // section either way.
                RtfSection section = null;
                if (CountNonSpecialContent(wordDocument.CurrentSection) > 0)
                {
                    section = new RtfSection();
                    section.SectionBreak = RtfSectionBreak.NextPage;
                    wordDocument.CurrentSection.Columns.Clone(section);
                    this._parent.Add(section);
                }

                if (section == null)
                {
                    section = wordDocument.CurrentSection;
                }
                SetParaBorder(section, area.Style);
                this._parent = section.Content;
            }

            try
            {
                if (fragment != null)
                {
                    if (fragment.ChildFragments != null)
                    {
                        foreach (RenderFragment f in fragment.ChildFragments)
                            RenderFragmentItem(f);
                    }
                }
                else
                {
                    // Child walk without fragments: the first child starts a new paragraph when
                    // its Y is not negative, later children may merge into the previous one with
                    // tab placement on, and vertical gaps become space before.
                    RenderObject lastRO = null;
                    foreach (RenderObject ro in area.ChildObjects)
                    {
                        var bound = this.GetActualBounds(ro);
                        if (lastRO != null)
                        {
                            this._mergingWithProblems = false;
                            this._tabIndex = 0;
                        }
                        else if (bound.Y >= 0f)
                        {
                            this._lastPrnPara = null;
                        }

                        RenderElement(ro, null);
                        if ((lastRO != null) && ((lastRO.Position as C1Position) != null))
                        {
                            C1Position lastPos = lastRO.Position as C1Position;
                            float lastHeight = Pt(lastPos.Height, 1);

                            C1Position angPos = ro.Position as C1Position;
                            if (angPos != null)
                            {
                                float diffy = Pt(angPos.Y, 0) - Pt(lastPos.Y, 0);
                                // A gap larger than the previous object's height becomes space
                                // before on the paragraph current after this child, keeping any
                                // larger value. Example: previous Y 100 and height 20, this Y 150:
                                // 30.
                                if (this._lastPrnPara != null && diffy > lastHeight)
                                {
                                    this._lastPrnPara.SpacesBefore = Math.Max(this._lastPrnPara.SpacesBefore, diffy - lastHeight);
                                }
                            }
                        }

                        // Tab placement is off after each child; the next iteration sets it back
                        // to 0.
                        this._tabIndex = -1;
                        lastRO = ro;
                    }
                }
            }
            finally
            {
                // restore parameters
                this._parent = oldParent;
                this._pageLeft = oldPageLeft;
                this._pageTop = oldPageTop;
            }
        }

        /// <summary>
        /// Like RenderAreaElement, but a section never becomes a text box or a new section: with a
        /// fragment the origin is shifted by the fragment position and the child fragments
        /// rendered, otherwise child objects are walked with gap spacing.
        /// </summary>
        private void RenderSectionElement(RenderSection section, RenderFragment fragment = null)
        {
            // check input parameters
            if (fragment != null && section != fragment.RenderObject)
            {
                throw new Exception(StructureFilter.NotMatchMessage);
            }
            // save current paragraph
            var oldParent = this._parent;
            var oldPageLeft = this._pageLeft;
            var oldPageTop = this._pageTop;

            this._mergingWithProblems = false;
            this._lastPrnPara = null;
            try
            {
                if (fragment != null)
                {
                    var bound = this.GetBounds(fragment);
                    // GetBounds already measured the bounds, so only the scale by 20 is applied
                    // here.
                    this._pageLeft += (int)Math.Round((double)(20f * bound.Left));
                    this._pageTop += (int)Math.Round((double)(20f * bound.Top));
                    if (fragment.ChildFragments != null)
                    {
                        foreach (RenderFragment f in fragment.ChildFragments)
                            RenderFragmentItem(f);
                    }
                }
                else
                {
                    RenderObject lastRO = null;
                    foreach (RenderObject ro in section.ChildObjects)
                    {
                        // Here the gap is applied before the child renders, to the paragraph left
                        // open by the previous child.
                        if ((lastRO != null) && ((lastRO.Position as C1Position) != null))
                        {
                            C1Position angPos = ro.Position as C1Position;
                            C1Position lastPos = lastRO.Position as C1Position;
                            float lastHeight = Pt(lastPos.Height, 1);
                            if (angPos != null)
                            {
                                float diffy = Pt(angPos.Y, 0) - Pt(lastPos.Y, 0);
                                if (this._lastPrnPara != null && diffy > lastHeight)
                                {
                                    this._lastPrnPara.SpacesBefore = Math.Max(this._lastPrnPara.SpacesBefore, diffy - lastHeight);
                                }
                            }
                        }

                        RenderElement(ro, null);

                        this._tabIndex = -1;
                        lastRO = ro;
                    }
                }
            }
            finally
            {
                // restore parameters
                this._parent = oldParent;
                this._pageLeft = oldPageLeft;
                this._pageTop = oldPageTop;
            }
        }

        /// <summary>
        /// Exports any fragment as an image inside a picture shape on the current canvas.
        /// </summary>
        private void RenderFragmentAsPicture(RenderFragment fragment)
        {
            var picture = BeginImageShape(fragment);
            this._word.CurrentCanvas.AddShape(picture);
        }

        private void RenderImageElement(RenderImage el, RenderFragment fragment = null)
        {
            RenderImageElement(el.Image, el, fragment);
        }

        /// <summary>
        /// With Paged and a fragment the image becomes a picture shape; otherwise it goes into a
        /// flow paragraph, merged or new, and is resized to its box. A null image produces nothing.
        /// </summary>
        private void RenderImageElement(IImage image, RenderObject element, RenderFragment fragment = null)
        {
            if (image == null)
            {
                return;
            }

            if (Paged && fragment != null)
            {
                RenderFragmentAsPicture(fragment);
                return;
            }

            RtfParagraph para = this.AddParagraph(element, false);
            RtfPicture rtfpic = CreateParaphPicture(image, element.Style);
            var interim = rtfpic.Image;

            // ProportionalScale is switched off while sizing and restored afterwards.
            bool proportionalScale = rtfpic.ProportionalScale;
            rtfpic.ProportionalScale = false;

            RectangleF rcfr = this.GetBounds(fragment);

            double newWidth, newHeight;
            // Without fragment bounds, a RenderImage with a position fits the picture into that
            // box keeping its aspect; other objects use the image pixel size at 96 dpi. Example:
            // picture 200x100 in a 100x100 box gives 100x50.
            if (rcfr.IsEmpty)
            {
                C1Position pos = element.Position as C1Position;
                if (element is RenderImage && pos != null)
                {
                    newWidth = Pt(pos.Width, 1);
                    newHeight = Pt(pos.Height, 1);
                    if (rtfpic.Width / newWidth > rtfpic.Height / newHeight)
                    {
                        newHeight = rtfpic.Height * newWidth / rtfpic.Width;
                    }
                    else
                    {
                        newWidth = rtfpic.Width * newHeight / rtfpic.Height;
                    }
                }
                else
                {
                    newWidth = Paged96(interim.Width);
                    newHeight = Paged96(interim.Height);
                }
            }
            else
            {
                newWidth = rcfr.Width;
                newHeight = rcfr.Height;
            }

            // The new size is applied only if it keeps the picture's ratios within 0.1 of each
            // other, so fragment bounds of a different shape leave the picture as sized before.
            // Example: 200x100 to 100x50 has ratios 2 and 2, so it applies.
            if (Math.Abs((rtfpic.Width / newWidth) - (rtfpic.Height / newHeight)) < 0.1)
            {
                rtfpic.Width = (float)newWidth;
                rtfpic.Height = (float)newHeight;
            }

            rtfpic.ProportionalScale = proportionalScale;
            SetParaBorder(rtfpic, element.Style);

            para.Add(rtfpic);
            // add paragraph only in first time, other paragraph should be added in "parent" inside
            if (_lastPrnPara == null)
            {
                // The first picture becomes the merge target; the Current check keeps a paragraph
                // that is already the parent's current object from being added twice.
                _lastPrnPara = para;
                if (_parent.Current != para)
                {
                    _parent.Add(para);
                }
            }
        }

        /// <summary>
        /// Exports a rich paragraph: each content piece becomes runs, possibly inside its own
        /// hyperlink, in one paragraph. With Paged and a fragment the paragraph lives in a text
        /// box; a paragraph fragment resumes at its first character index, so text shown on earlier
        /// pages is skipped.
        /// </summary>
        private void RenderParagraphElement(RenderParagraph pe, RenderFragment fragment = null)
        {
            double shift = 0;
            IRtfContent oldParent = this._parent;
            TextBoxShape drawingShape = null;
            this._lastPrnPara = null;

            int startPos = 0;
            RenderParagraphFragment pf = fragment as RenderParagraphFragment;

            if (pf != null)
            {
                startPos = pf.FirstCharIndex;
            }

            if (Paged && fragment != null)
            {
                drawingShape = BeginDrawingShape(fragment);
                // shift is the text box width divided by 20, undoing the scale SetDrawingShape
                // applied; a positive shift means the text is inside a shape.
                shift = this._word.CurrentCanvas.AddShape(drawingShape).DrawingShape.Width / 20;
            }

            try
            {
                // add paragraph
                RtfCell cell = (this._parent as RtfObject) != null ? ((RtfObject)this._parent).CellOwner : null;
                // Inside a table cell, the owner cell gets fill and alignment from
                // CreateCellParaph.
                RtfParagraph para = this.CreateCellParaph(cell, pe, shift > 0);
                SetParaBorder(para, pe.Style);

                // Vertical text in a box: bottom-to-top flow pushes the text by the box width
                // minus 4/3 of the font size, top-to-bottom right-aligns. Example: width 2000 and
                // font size 12 give 100 - 16 = 84.
                if (shift > 0 && para.TextFlow != RtfTextFlow.Normal)
                {
                    switch (para.TextFlow)
                    {
                        case RtfTextFlow.BottomToTop:
                            para.SpacesBefore = (float)(drawingShape.Width / 20 - 4f * para.Font.Size / 3f);
                            break;
                        case RtfTextFlow.TopToBottom:
                            para.Alignment = RtfHorizontalAlignment.Right;
                            break;
                    }

                    drawingShape.TextFlow = para.TextFlow;
                }

                Style pestyle = pe.Style;
                // Right-to-left text with no explicit alignment is right-aligned.
                if (pestyle.RightToLeft && para.Alignment == RtfHorizontalAlignment.Unspecified)
                {
                    para.Alignment = RtfHorizontalAlignment.Right;
                }

                int actual = 0;
                foreach (RenderParagraphObject rp in pe.Content)
                {
                    RtfParagraphContent content = para.Content;
                    RtfHyperlink hyperlink = CreateRtfHyperlink(rp.Style, rp.Hyperlink);

                    if (hyperlink != null)
                    {
                        para.Add(hyperlink);
                        content = hyperlink.Content;
                    }

                    RenderParagraphValue pv = rp as RenderParagraphValue;
                    RenderParagraphText pt = rp as RenderParagraphText;
                    if (pv != null || pt != null)
                    {
                        Style st;
                        C1Hyperlink lk;
                        string text = string.Empty;
                        if (pv != null)
                        {
                            lk = pv.Hyperlink;
                            st = pv.Style;
                            text = pv.Text;
                        }
                        else
                        {
                            lk = pt.Hyperlink;
                            st = pt.Style;
                            text = pt.Text;
                        }
                        if (!string.IsNullOrEmpty(text))
                        {
                            // pos and actual track where this piece sits in the paragraph's
                            // character sequence. Example: pieces Hello and World with start 7:
                            // Hello ends at 5 and is skipped; World spans 5 to 10 and is cut to
                            // rld.
                            int pos = actual;
                            actual += text.Length;
                            if (startPos <= actual)
                            {
                                if (startPos > pos)
                                    text = text.Substring(startPos - pos);

                                RtfObject[] runTexts = this.PrepareTextForOutput(text, st, lk, shift);
                                for (int i = 0; i < runTexts.Length; i++)
                                {
                                    // An empty last object ends the piece. If it follows a
                                    // non-empty object, the next AddParagraph starts a new
                                    // paragraph; a lone or doubled empty object leaves the flag as
                                    // it was.
                                    if (i == runTexts.Length - 1 && runTexts[i].IsEmpty)
                                    {
                                        if (i <= 0 || runTexts[i - 1].IsEmpty)
                                        {
                                            break;
                                        }
                                        _mergingWithProblems = true;
                                        break;
                                    }

                                    // Runs whose style differs from the paragraph's get their own
                                    // border; runs sharing the style rely on the paragraph border.
                                    if (st != pestyle)
                                    {
                                        RtfString rs = runTexts[i] as RtfString;
                                        if (rs != null && !runTexts[i].IsEmpty)
                                            SetRunTextBorder(rs, st);
                                    }

                                    content.Add(runTexts[i]);
                                    _mergingWithProblems = false;
                                }
                            }
                        }
                    }
                }

                // Becomes the merge target for following objects; the Current check keeps a
                // paragraph that is already the parent's current object from being added twice.
                if (_lastPrnPara == null)
                {
                    this._lastPrnPara = para;
                    if (this._parent.Current != para)
                    {
                        this._parent.Add(para);
                    }
                }
            }
            finally
            {
                // restore parameters
                this._parent = oldParent;
            }
        }

        // render rvalue or rtext
        private void RenderTextBaseElement(RenderTextBase re, RenderFragment fragment = null)
        {
            // Only RenderValue text is exported; other text kinds produce nothing here.
            if (re is RenderValue)
            {
                RenderTextElement(((RenderValue)re).Text, re, fragment);
            }
        }

        /// <summary>
        /// Exports plain text into a merged or new paragraph, or into a text box with Paged and a
        /// fragment.
        /// </summary>
        private void RenderTextElement(string text, RenderObject element, RenderFragment fragment = null)
        {
            double shift = 0;
            IRtfContent oldParent = this._parent;
            RtfCell cell = (this._parent as RtfObject) != null ? ((RtfObject)this._parent).CellOwner : null;
            if (Paged && fragment != null)
            {
                TextBoxShape drawingShape = BeginDrawingShape(fragment);
                shift = this._word.CurrentCanvas.AddShape(drawingShape).DrawingShape.Width / 20;
            }

            try
            {
                // add paragraph
                RtfParagraph para = this.CreateCellParaph(cell, element, shift > 0);

                // Inside a box the shape outline stands for the border, so only flow paragraphs
                // get paragraph borders.
                if (shift == 0)
                {
                    SetParaBorder(para, element.Style);
                }

                if (text == null)
                {
                    text = string.Empty;
                }
                // One trailing line ending is dropped, so Total followed by a line ending becomes
                // Total; text made only of a line ending is kept.
                if (text.Length > 2 && text.Substring(text.Length - 2, 2) == Environment.NewLine)
                {
                    text = text.Substring(0, text.Length - 2);
                }

                // add picture
                if (shift == 0 && element.Style.BackgroundImage != null)
                {
                    // Outside boxes a background image is placed in the paragraph ahead of the
                    // text, sized from the fragment when there is one.
                    var rcfr = this.GetBounds(fragment);
                    RtfPicture rfPicture = CreateParaphPicture(cell, element.Style.BackgroundImage, element.Style.BackgroundImageAlign, rcfr);
                    para.Add(rfPicture);
                }

                // add text
                if (text.Length > 0)
                {
                    // use PageNumber and NumberOfPages settings of header/footer
                    if (_headerFooter != null && element.SpecialInfo is PageNumberingInfo)
                    {
                        // A non-empty format string replaces the whole text.
                        string formatString = ((PageNumberingInfo)element.SpecialInfo).FormatString;
                        if (!String.IsNullOrEmpty(formatString))
                            text = formatString;
                    }

                    var runTexts = this.PrepareTextForOutput(text, element.Style, element.Hyperlink, shift);
                    // A single run is inserted right after the tab that AddParagraph placed during
                    // a merge, so merged objects line up at their tab stops; several runs are
                    // appended instead.
                    if (runTexts.Length == 1 && _tabIndex != -1 && para.Content.Count > _tabIndex)
                    {
                        para.Content.Insert(_tabIndex, runTexts[0]);
                    }
                    else
                    {
                        foreach (RtfObject rto in runTexts)
                        {
                            para.Add(rto);
                        }
                    }
                }

                if (_lastPrnPara == null)
                {
                    _lastPrnPara = para;
                    if (this._parent.Current != para)
                    { this._parent.Add(para); }
                }
            }
            finally
            {
                // restore parameters
                this._parent = oldParent;
            }
        }

        /// <summary>
        /// Render RTF-code into C1WordDocument
        /// </summary>
        private void RenderRtfElement(RenderRtf re, RenderFragment fragment = null)
        {
            RenderRtfText(re.Rtf, re.Style, fragment);
        }

        private void RenderRtfText(string rtfText, Style style, RenderFragment fragment = null)
        {
            // The left value is the running height total before this fragment, divided by 20; top
            // is the fragment height divided by 20, or float.MaxValue when not in a box. The
            // parsed RTF goes into _parent, and merging state is reset so later objects start a
            // new paragraph.
            float lft = (float)(_bestMerging / 20);
            float top = float.MaxValue;

            if (Paged && fragment != null)
            {
                TextBoxShape drawingShape = BeginDrawingShape(fragment);
                _word.CurrentCanvas.AddShape(drawingShape);
                _bestMerging += fragment.Bounds.Height;
                top = (float)(fragment.Bounds.Height / 20);
            }
            _word.Merging(rtfText, _parent, lft, top);
            _mergingWithProblems = false;
            _lastPrnPara = null;
        }

        /// <summary>
        /// Parses RTF into a scratch document and copies each top-level object of its main section
        /// into a GcWord range.
        /// </summary>
        internal static void AppendRtfText(string runTextEffects, GcWord.Range range, Style style, UnitTypeEnum documentUnitType)
        {
            C1WordDocument tempDoc = new C1WordDocument();
            tempDoc.ParseRtfText(runTextEffects);
            foreach (object content in tempDoc.MainSection.Content)
            {
                AppendRtfObject(content, range, style, documentUnitType);
            }
        }

        /// <summary>
        /// Copies one parsed object into a range and returns the range that following list content
        /// should use. Runs keep font and a visible fore color; pictures keep encoding and size;
        /// paragraphs, tables and other objects are handled below.
        /// </summary>
        private static GcWord.Range AppendRtfObject(object content, GcWord.Range range, Style style, UnitTypeEnum documentUnitType)
        {
            if (content is RtfString)
            {
                RtfString runText = content as RtfString;
                GcWord.Run run = range.Runs.Add(runText.Text);
                run.Font.Name = runText.Font.Name;
                run.Font.Size = runText.Font.Size;
                run.Font.Italic = runText.Font.Italic;
                run.Font.Bold = runText.Font.Bold;
                run.Font.Underline = ToUnderline(runText.Underline);
                run.Font.StrikeThrough = runText.Font.Strikeout;
                if (!StructureFilter.IsTransparent(runText.ForeColor))
                {
                    run.Font.Color.RGB = runText.ForeColor;
                }
            }
            else if (content is RtfPicture)
            {
                RtfPicture picture = content as RtfPicture;
                var image = picture.Image;
                int width = image.Width;
                int height = image.Height;
                // The MIME type is image/ plus the lowercased encoding name, so an encoding named
                // Png gives image/png.
                string imageFormat = image.Encoding.ToString().ToLower();
                byte[] data = image.ToStream().ToArray();
                GcWord.Picture pic = range.Pictures.Add(data, "image/" + imageFormat, width, height);
                pic.WrapFormat.Type = GcWord.WrapType.None;
                // ensure max size of picture
                pic.Size.Width.Value = picture.Width;
                pic.Size.Height.Value = picture.Height;
            }
            else if (content is RtfParagraph)
            {
                RtfParagraph para = content as RtfParagraph;
                GcWord.Paragraph newPara;
                // When the range holds text frames and already has paragraphs, content goes into
                // its last paragraph instead of a new one.
                if (range.TextFrames.Count > 0 && range.Paragraphs.Count > 0)
                {
                    newPara = range.Paragraphs.Last;
                }
                else
                {
                    newPara = range.Paragraphs.Add();
                }
                CreateMergingRange(para, newPara, style, documentUnitType);
                // List text paragraphs are indented by 20 per list level on top of the copied
                // first-line indent.
                RtfListText listText = content as RtfListText;
                if (listText != null)
                {
                    newPara.Format.Indentation.FirstLineIndent += listText.ListLevel * 20;
                }

                GcWord.Range crange = newPara.GetRange();
                // A list text child switches the target: its returned range receives the following
                // children of this paragraph.
                foreach (object rt in para.Content)
                {
                    if (rt is RtfListText)
                    {
                        crange = AppendRtfObject(rt, range, style, documentUnitType);
                    }
                    else
                    {
                        AppendRtfObject(rt, crange, style, documentUnitType);
                    }
                }

                if (listText != null)
                {
                    return crange;
                }
            }
            else if (content is RtfTable)
            {
                // Tables are created with Tables.Add(columns, rows), then each cell gets its width
                // in points, shading, borders and recursively copied content.
                RtfTable table = content as RtfTable;
                int rows = table.Rows.Count;
                int columns = table.ColumnCount;
                GcWord.Table newTable = range.Tables.Add(columns, rows);
                CreateMergingBorders(table, newTable.Format.Borders);
                for (int r = 0; r < rows; r++)
                {
                    var row = table.Rows[r];
                    var nr = newTable.Rows[r];
                    for (int c = 0; c < row.Cells.Count; c++)
                    {
                        var cell = row.Cells[c];
                        var nc = nr.Cells[c];

                        nc.Format.PreferredWidth.Type = GcWord.PreferredWidthType.Points;
                        nc.Format.PreferredWidth.Value = cell.Width;
                        CreateMergingShading(cell, nc.Format.Shading);
                        CreateMergingBorders(cell, nc.Format.Borders);
                        GcWord.Range crange = nc.GetRange();
                        foreach (object ct in cell.Content)
                        {
                            AppendRtfObject(ct, crange, style, documentUnitType);
                        }
                    }
                }
            }
            else
            {
                // Other objects are turned into text: an RTF string is parsed again, anything else
                // becomes a plain paragraph styled from the style.
                string cs = content.ToString();
                if (cs.StartsWith(@"{\rtf"))
                {
                    AppendRtfText(cs, range, style, documentUnitType);
                }
                else
                {
                    var para = range.Paragraphs.Add(cs);
                    GsWordFilter.SetStyleCC(documentUnitType, style, para, false);
                }
            }
            return range;
        }

        // merging of RtfPargraph to Range
        private static void CreateMergingRange(RtfParagraph par, GcWord.Paragraph range, Style style, UnitTypeEnum documentUnitType)
        {
            // Copies paragraph formatting onto a GcWord paragraph; bottom-to-top and top-to-bottom
            // RTF flows map to the directions below, and normal flow keeps the default.
            switch (par.TextFlow)
            {
                case RtfTextFlow.BottomToTop:
                    range.Format.TextFlowDirection = GcWord.TextFlowDirection.LeftToRightTopToBottom;
                    break;
                case RtfTextFlow.TopToBottom:
                    range.Format.TextFlowDirection = GcWord.TextFlowDirection.BottomToTopLeftToRight;
                    break;
            }

            switch (par.Alignment)
            {
                case RtfHorizontalAlignment.Center:
                    range.Format.Alignment = GcWord.ParagraphAlignment.Center;
                    break;
                case RtfHorizontalAlignment.Justify:
                    range.Format.Alignment = GcWord.ParagraphAlignment.Both;
                    break;
                case RtfHorizontalAlignment.Left:
                    range.Format.Alignment = GcWord.ParagraphAlignment.Left;
                    break;
                case RtfHorizontalAlignment.Right:
                    range.Format.Alignment = GcWord.ParagraphAlignment.Right;
                    break;
            }

            range.Format.Indentation.FirstLineIndent = par.FirstLineIndent;
            range.Format.Indentation.LeftIndent = par.LeftIndent;
            range.Format.Indentation.RightIndent = par.RightIndent;
            // Line spacing is set as exact only when it differs from 12, so 12 keeps the
            // paragraph's default spacing.
            if (par.SpaceBetweenLines != 12F)
            {
                range.Format.Spacing.LineSpacing = par.SpaceBetweenLines;
                range.Format.Spacing.LineSpacingRule = GcWord.LineSpacingRule.Exact;
            }
            // Space before and after are set only above 0.1; smaller values keep the automatic
            // spacing.
            if (par.SpacesBefore > 0.1)
            {
                range.Format.Spacing.SpaceBefore = par.SpacesBefore;
                range.Format.Spacing.SpaceBeforeAuto = false;
            }
            if (par.SpacesAfter > 0.1)
            {
                range.Format.Spacing.SpaceAfter = par.SpacesAfter;
                range.Format.Spacing.SpaceAfterAuto = false;
            }

            CreateMergingShading(par, range.Format.Shading);
            range.Format.WordWrap = par.WordWrap;
            CreateMergingBorders(par, range.Format.Borders);
        }

        /// <summary>
        /// Copies only visible fills and a texture other than None.
        /// </summary>
        private static void CreateMergingShading(RtfFilledObject ro, GcWord.Shading shading)
        {
            if (ro.BackFilling.A > 0)
            {
                shading.BackgroundPatternColor.RGB = ro.BackFilling;
            }
            if (ro.ForeFilling.A > 0)
            {
                shading.ForegroundPatternColor.RGB = ro.ForeFilling;
            }
            if (ro.Pattern != RtfPatternType.None)
            {
                shading.Texture = ToTexturePattern(ro.Pattern);
            }
        }

        /// <summary>
        /// Copies each side whose style is not None; table borders also get inside grid lines, and
        /// cell borders get diagonals, the backward one running top-right to bottom-left.
        /// </summary>
        private static void CreateMergingBorders(RtfBorderObject rbo, GcWord.BorderCollection bc)
        {
            if (rbo.LeftBorderStyle != RtfBorderStyle.None)
            {
                bc.Left.Color.RGB = rbo.LeftBorderColor;
                bc.Left.LineStyle = ToLineStyle(rbo.LeftBorderStyle);
                bc.Left.LineWidth = rbo.LeftBorderWidth;
            }
            if (rbo.TopBorderStyle != RtfBorderStyle.None)
            {
                bc.Top.Color.RGB = rbo.TopBorderColor;
                bc.Top.LineStyle = ToLineStyle(rbo.TopBorderStyle);
                bc.Top.LineWidth = rbo.TopBorderWidth;
            }
            if (rbo.RightBorderStyle != RtfBorderStyle.None)
            {
                bc.Right.Color.RGB = rbo.RightBorderColor;
                bc.Right.LineStyle = ToLineStyle(rbo.RightBorderStyle);
                bc.Right.LineWidth = rbo.RightBorderWidth;
            }
            if (rbo.BottomBorderStyle != RtfBorderStyle.None)
            {
                bc.Bottom.Color.RGB = rbo.BottomBorderColor;
                bc.Bottom.LineStyle = ToLineStyle(rbo.BottomBorderStyle);
                bc.Bottom.LineWidth = rbo.BottomBorderWidth;
            }

            GcWord.TableBorderCollection tbc = bc as GcWord.TableBorderCollection;
            if (tbc != null)
            {
                if (rbo.HorizontalGridStyle != RtfBorderStyle.None)
                {
                    tbc.InsideHorizontal.Color.RGB = rbo.HorizontalGridColor;
                    tbc.InsideHorizontal.LineStyle = ToLineStyle(rbo.HorizontalGridStyle);
                    tbc.InsideHorizontal.LineWidth = rbo.HorizontalGridWidth;
                }
                if (rbo.VerticalGridStyle != RtfBorderStyle.None)
                {
                    tbc.InsideVertical.Color.RGB = rbo.VerticalGridColor;
                    tbc.InsideVertical.LineStyle = ToLineStyle(rbo.VerticalGridStyle);
                    tbc.InsideVertical.LineWidth = rbo.VerticalGridWidth;
                }
            }

            RtfDiagonalObject diagonal = rbo as RtfDiagonalObject;
            GcWord.CellBorderCollection cbc = bc as GcWord.CellBorderCollection;
            if (diagonal != null && cbc != null)
            {
                if (diagonal.BackwardDiagonalStyle != RtfBorderStyle.None)
                {
                    cbc.TopRightToBottomLeft.Color.RGB = diagonal.BackwardDiagonalColor;
                    cbc.TopRightToBottomLeft.LineStyle = ToLineStyle(diagonal.BackwardDiagonalStyle);
                    cbc.TopRightToBottomLeft.LineWidth = diagonal.BackwardDiagonalWidth;
                }
                if (diagonal.ForwardDiagonalStyle != RtfBorderStyle.None)
                {
                    cbc.TopLeftToBottomRight.Color.RGB = diagonal.ForwardDiagonalColor;
                    cbc.TopLeftToBottomRight.LineStyle = ToLineStyle(diagonal.ForwardDiagonalStyle);
                    cbc.TopLeftToBottomRight.LineWidth = diagonal.ForwardDiagonalWidth;
                }
            }
        }

        /// <summary>
        /// Maps RTF patterns to GcWord textures; several RTF patterns share one texture, and any
        /// pattern not listed gives Clear.
        /// </summary>
        private static GcWord.TexturePattern ToTexturePattern(RtfPatternType patternType)
        {
            switch (patternType)
            {
                case RtfPatternType.DarkBackwardDiagonal:
                    return GcWord.TexturePattern.DiagonalStripe;
                case RtfPatternType.DarkCross:
                    return GcWord.TexturePattern.DiagonalCross;
                case RtfPatternType.BackwardDiagonal:
                    return GcWord.TexturePattern.DiagonalStripe;
                case RtfPatternType.Cross:
                    return GcWord.TexturePattern.ThinDiagonalCross;
                case RtfPatternType.ForwardDiagonal:
                    return GcWord.TexturePattern.ThinDiagonalStripe;
                case RtfPatternType.Horizontal:
                    return GcWord.TexturePattern.ThinHorizontalStripe;
                case RtfPatternType.Vertical:
                    return GcWord.TexturePattern.ThinVerticalStripe;
                case RtfPatternType.DarkDiagonalCross:
                    return GcWord.TexturePattern.DiagonalCross;
                case RtfPatternType.DarkForwardDiagonal:
                    return GcWord.TexturePattern.DiagonalCross;
                case RtfPatternType.DarkHorizontal:
                    return GcWord.TexturePattern.HorizontalCross;
                case RtfPatternType.Percent5:
                case RtfPatternType.Shade5:
                    return GcWord.TexturePattern.Percent5;
                case RtfPatternType.Percent10:
                case RtfPatternType.Shade10:
                    return GcWord.TexturePattern.Percent10;
                case RtfPatternType.Shade12:
                    return GcWord.TexturePattern.Percent12;
                case RtfPatternType.Shade15:
                    return GcWord.TexturePattern.Percent15;
                case RtfPatternType.Percent20:
                case RtfPatternType.Shade20:
                    return GcWord.TexturePattern.Percent20;
                case RtfPatternType.Percent25:
                case RtfPatternType.Shade25:
                    return GcWord.TexturePattern.Percent25;
                case RtfPatternType.Percent30:
                case RtfPatternType.Shade30:
                    return GcWord.TexturePattern.Percent30;
                case RtfPatternType.Shade32:
                case RtfPatternType.Shade35:
                    return GcWord.TexturePattern.Percent35;
                case RtfPatternType.Shade37:
                    return GcWord.TexturePattern.Percent37;
                case RtfPatternType.Percent40:
                    return GcWord.TexturePattern.Percent40;
                case RtfPatternType.Shade42:
                case RtfPatternType.Shade45:
                    return GcWord.TexturePattern.Percent45;
                case RtfPatternType.Percent50:
                case RtfPatternType.Shade50:
                    return GcWord.TexturePattern.Percent50;
                case RtfPatternType.Shade52:
                case RtfPatternType.Shade55:
                    return GcWord.TexturePattern.Percent55;
                case RtfPatternType.Percent60:
                case RtfPatternType.Shade60:
                    return GcWord.TexturePattern.Percent60;
                case RtfPatternType.Shade62:
                    return GcWord.TexturePattern.Percent62;
                case RtfPatternType.Shade65:
                    return GcWord.TexturePattern.Percent65;
                case RtfPatternType.Percent70:
                case RtfPatternType.Shade70:
                    return GcWord.TexturePattern.Percent70;
                case RtfPatternType.Percent75:
                case RtfPatternType.Shade75:
                    return GcWord.TexturePattern.Percent75;
                case RtfPatternType.Percent80:
                case RtfPatternType.Shade80:
                    return GcWord.TexturePattern.Percent80;
                case RtfPatternType.Shade82:
                case RtfPatternType.Shade85:
                    return GcWord.TexturePattern.Percent85;
                case RtfPatternType.Shade87:
                    return GcWord.TexturePattern.Percent87;
                case RtfPatternType.Percent90:
                    return GcWord.TexturePattern.Percent90;
                case RtfPatternType.Shade92:
                case RtfPatternType.Shade95:
                    return GcWord.TexturePattern.Percent95;
                case RtfPatternType.Solid:
                case RtfPatternType.Shade100:
                    return GcWord.TexturePattern.Solid;
                case RtfPatternType.DarkVertical:
                    return GcWord.TexturePattern.VerticalStripe;
                default:
                    return GcWord.TexturePattern.Clear;
            }
        }

        /// <summary>
        /// Maps RTF border styles to GcWord line styles; unlisted styles, None included, give
        /// LineStyle.None.
        /// </summary>
        private static GcWord.LineStyle ToLineStyle(RtfBorderStyle borderStyle)
        {
            switch (borderStyle)
            {
                case RtfBorderStyle.Striped:
                    return GcWord.LineStyle.DashDotStroked;
                case RtfBorderStyle.Dash:
                    return GcWord.LineStyle.Dashed;
                case RtfBorderStyle.DashSmall:
                    return GcWord.LineStyle.DashSmallGap;
                case RtfBorderStyle.DashDot:
                    return GcWord.LineStyle.DotDash;
                case RtfBorderStyle.DashDotDot:
                    return GcWord.LineStyle.DotDotDash;
                case RtfBorderStyle.Dot:
                    return GcWord.LineStyle.Dotted;
                case RtfBorderStyle.Double:
                    return GcWord.LineStyle.Double;
                case RtfBorderStyle.DoubleThick:
                    return GcWord.LineStyle.DoubleD;
                case RtfBorderStyle.DoubleWavy:
                    return GcWord.LineStyle.DoubleWave;
                case RtfBorderStyle.Emboss:
                    return GcWord.LineStyle.ThreeDEmboss;
                case RtfBorderStyle.Engrave:
                    return GcWord.LineStyle.ThreeDEngrave;
                case RtfBorderStyle.Hairline:
                    return GcWord.LineStyle.BasicThinLines;
                case RtfBorderStyle.Single:
                case RtfBorderStyle.Shadowed:
                    return GcWord.LineStyle.Single;
                case RtfBorderStyle.ThickThinSmall:
                    return GcWord.LineStyle.ThickThinSmallGap;
                case RtfBorderStyle.ThickThinLarge:
                    return GcWord.LineStyle.ThickThinLargeGap;
                case RtfBorderStyle.ThickThinMedium:
                    return GcWord.LineStyle.ThickThinMediumGap;
                case RtfBorderStyle.ThinThickSmall:
                    return GcWord.LineStyle.ThinThickSmallGap;
                case RtfBorderStyle.ThinThickThinLarge:
                    return GcWord.LineStyle.ThinThickThinLargeGap;
                case RtfBorderStyle.ThinThickMedium:
                    return GcWord.LineStyle.DashDotStroked;
                case RtfBorderStyle.ThinThickThinSmall:
                    return GcWord.LineStyle.ThinThickThinSmallGap;
                case RtfBorderStyle.ThinThickLarge:
                    return GcWord.LineStyle.ThinThickThinLargeGap;
                case RtfBorderStyle.ThinThickThinMedium:
                    return GcWord.LineStyle.ThinThickThinMediumGap;
                case RtfBorderStyle.Triple:
                    return GcWord.LineStyle.Triple;
                case RtfBorderStyle.Wavy:
                    return GcWord.LineStyle.Wave;
                default:
                    return GcWord.LineStyle.None;
            }
        }

        /// <summary>
        /// Maps RTF underline styles; unlisted ones, None included, give Underline.None.
        /// </summary>
        private static GcWord.Underline ToUnderline(RtfUnderlineStyle style)
        {
            switch (style)
            {
                case RtfUnderlineStyle.Words:
                    return GcWord.Underline.Words;
                case RtfUnderlineStyle.Dash:
                    return GcWord.Underline.Dash;
                case RtfUnderlineStyle.ThickDash:
                    return GcWord.Underline.DashedHeavy;
                case RtfUnderlineStyle.LongDash:
                    return GcWord.Underline.DashLong;
                case RtfUnderlineStyle.ThickLongDash:
                    return GcWord.Underline.DashLongHeavy;
                case RtfUnderlineStyle.Hair:
                    return GcWord.Underline.Dotted;
                case RtfUnderlineStyle.DashDot:
                    return GcWord.Underline.DotDash;
                case RtfUnderlineStyle.ThickDashDot:
                    return GcWord.Underline.DashDotHeavy;
                case RtfUnderlineStyle.DashDotDot:
                    return GcWord.Underline.DotDotDash;
                case RtfUnderlineStyle.ThickDashDotDot:
                    return GcWord.Underline.DottedHeavy;
                case RtfUnderlineStyle.Dotted:
                    return GcWord.Underline.Dotted;
                case RtfUnderlineStyle.ThickDotted:
                    return GcWord.Underline.DottedHeavy;
                case RtfUnderlineStyle.Double:
                    return GcWord.Underline.Double;
                case RtfUnderlineStyle.Single:
                    return GcWord.Underline.Single;
                case RtfUnderlineStyle.Thick:
                    return GcWord.Underline.Thick;
                case RtfUnderlineStyle.Wave:
                    return GcWord.Underline.Wavy;
                case RtfUnderlineStyle.DoubleWave:
                    return GcWord.Underline.WavyDouble;
                case RtfUnderlineStyle.HeavyWave:
                    return GcWord.Underline.WavyHeavy;
                default:
                    return GcWord.Underline.None;
            }
        }
        #endregion

        #region ** RenderShape

        /// <summary>
        /// Exports a shape object. Ellipse, line and rectangle become native shapes in every mode;
        /// arc, pie, polygon and unrotated triangles only without Paged. Anything else falls back
        /// to a picture of the fragment when one is given.
        /// </summary>
        internal override void ExportShape(RenderShape el, Rect rc, RenderFragment fragment = null)
        {
            if (fragment != null)
            {
                rc = fragment.Bounds;
            }

            DrawingShape ds = null;
            switch (el.ShapeType)
            {
                case ShapeType.Ellipse:
                    ds = new C1.Word.Canvas.EllipseShape();
                    break;
                case ShapeType.Line:
                    ds = new C1.Word.Canvas.LineShape();
                    break;
                case ShapeType.Rectangle:
                    ds = new C1.Word.Canvas.RectangleShape();
                    break;
                case ShapeType.Arc:
                    if (!Paged)
                    {
                        ArcShape arc = (ArcShape)el.Shape;
                        ds = new C1.Word.Canvas.ArcShape { Adjust = arc.StartAngle - arc.SweepAngle };
                    }
                    break;
                case ShapeType.IsoscelesTriangle:
                    if (!Paged && ((IsoscelesTriangleShape)el.Shape).Angle == 0)
                    {
                        ds = new C1.Word.Canvas.IsoscelesTriangleShape();
                    }
                    break;
                case ShapeType.Pie:
                    if (!Paged)
                    {
                        ds = new C1.Word.Canvas.BlockArcShape();
                    }
                    break;
                case ShapeType.RightTriangle:
                    if (!Paged && ((RightTriangleShape)el.Shape).Angle == 0)
                    {
                        ds = new C1.Word.Canvas.RightTriangleShape();
                    }
                    break;
                case ShapeType.Polygon:
                    if (!Paged)
                    {
                        // Polygons draw their background first; when unrotated and in view mode,
                        // their points are scaled from the base size to the measured bounds and
                        // added as a polygon shape.
                        Style st = el.Style;
                        this.SetBackground(st, rc);

                        PolygonShape polygon = (PolygonShape)el.Shape;

                        if (polygon.Angle == 0 && polygon.EditMode == EditMode.View)
                        {
                            float prcWidth = MeasureInUnits(rc.Width, 0d);
                            float prcHeight = MeasureInUnits(rc.Height, 0d);
                            C1.Interop.Size size = polygon.BaseSize;
                            C1.Interop.Point[] apoints = polygon.GetPoints(new Rect(0d, 0d, prcWidth, prcHeight));
                            PointF[] pointfs = new PointF[apoints.Length];
                            for (int i = 0; i < apoints.Length; i++)
                            {
                                float pointx = (float)(apoints[i].X * prcWidth / size.Width);
                                float pointy = (float)(apoints[i].Y * prcHeight / size.Height);

                                pointfs[i] = new PointF(pointx, pointy);
                            }

                            RtfShape rs = _word.CurrentCanvas.GetPolygon(pointfs);
                            SetDrawingShape(rs.DrawingShape, el, rc);
                            if (!StructureFilter.IsTransparent(st.ShapeFillColor))
                            {
                                ((FilledShape)rs.DrawingShape).Fill.Color = st.ShapeFillColor;
                            }

                            // Clearing fragment stops the picture fallback below, since the
                            // polygon is already drawn.
                            fragment = null;
                            SetDrawingShape(rs, el);
                        }
                    }
                    break;

                case ShapeType.None:
                    break;
            }

            // Native shapes draw a background rectangle, then the shape; a visible shape fill
            // color overrides the fill set from the style.
            if (ds != null)
            {
                Style st = el.Style;
                this.SetBackground(st, rc);
                SetDrawingShape(ds, el, rc);
                var rs = _word.CurrentCanvas.AddShape(ds);
                _word.CurrentCanvas.Shapes.Add(rs);
                if (!StructureFilter.IsTransparent(st.ShapeFillColor))
                {
                    var drawingShape = rs.DrawingShape as FilledShape;
                    if (drawingShape != null)
                    {
                        drawingShape.Fill.Color = st.ShapeFillColor;
                    }
                }
                SetDrawingShape(rs, el);
            }
            else if (fragment != null)
            {
                RenderFragmentAsPicture(fragment);
            }

            // Line endpoints follow the slant: NoSlant gives a vertical line at the left edge when
            // the box is taller than wide, else a horizontal line along the top; Up runs
            // bottom-left to top-right; Down runs top-left to bottom-right.
            if (ds is C1.Word.Canvas.LineShape)
            {
                LineShape lineRenderShape = (LineShape)el.Shape;
                C1.Word.Canvas.LineShape lineshape = (C1.Word.Canvas.LineShape)ds;
                switch (lineRenderShape.LineSlant)
                {
                    case LineSlantEnum.NoSlant:
                        if (rc.Height > rc.Width)
                        {
                            lineshape.StartPoint = new System.Drawing.Point(ds.Left, ds.Top);
                            lineshape.EndPoint = new System.Drawing.Point(ds.Left, ds.Bottom);
                        }
                        else
                        {
                            lineshape.StartPoint = new System.Drawing.Point(ds.Left, ds.Top);
                            lineshape.EndPoint = new System.Drawing.Point(ds.Right, ds.Top);
                        }
                        break;
                    case LineSlantEnum.Up:
                        int temp = ds.Top;
                        lineshape.StartPoint = new System.Drawing.Point(ds.Left, ds.Bottom);
                        lineshape.EndPoint = new System.Drawing.Point(ds.Right, temp);
                        break;
                    case LineSlantEnum.Down:
                        lineshape.StartPoint = new System.Drawing.Point(ds.Left, ds.Top);
                        lineshape.EndPoint = new System.Drawing.Point(ds.Right, ds.Bottom);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Computes the combined measured bounds of the collected fragments and a second rectangle
        /// of their bounds in document units relative to the margins; the list is cleared only when
        /// the combined bounds have positive width and height.
        /// </summary>
        private void RenderDelayedShapes(bool isForce)
        {
            UnitTypeEnum un = UnitTypeEnum.Document;

            RectangleF fullrc = RectangleF.Empty;
            RectangleF rctAll = RectangleF.Empty;
            foreach (RenderFragment fragment in _renderFragments)
            {
                RectangleF r = GetBounds(fragment);
                if (fullrc.IsEmpty)
                {
                    rctAll = r;
                }
                else
                {
                    float left = Math.Min(rctAll.Left, r.Left);
                    float top = Math.Min(rctAll.Top, r.Top);
                    float right = Math.Max(rctAll.Right, r.Right);
                    float bottom = Math.Max(rctAll.Bottom, r.Bottom);
                    rctAll = new RectangleF(left, top, right - left, bottom - top);
                }

                float x = D2Paged(un, r.X) - _word.LeftMargin;
                float y = D2Paged(un, r.Y) - _word.TopMargin;
                float width = D2Paged(un, r.Width);
                float height = D2Paged(un, r.Height);

                var rc = new RectangleF(x, y, width, height);
                fullrc = fullrc.IsEmpty ? rc : RectangleF.Union(rc, fullrc);
            }

            if (rctAll.Width <= 0 || rctAll.Height <= 0)
            {
                return;
            }
            _renderFragments.Clear();
        }

        /// <summary>
        /// Renders a fragment through its own render object.
        /// </summary>
        private void RenderFragmentItem(RenderFragment fragment)
        {
            RenderElement(fragment.RenderObject, fragment);
        }

        /// <summary>
        /// recurse render
        /// </summary>
        private void RenderElement(RenderObject element, RenderFragment fragment = null)
        {
            // The last object is recorded even when it is null.
            _lastObject = element;
            if (element == null)
            {
                return;
            }

            if (fragment != null && element != fragment.RenderObject)
            {
                throw new Exception(StructureFilter.NotMatchMessage);
            }

            // Walks the owner chain of the current container to find whether it sits inside a
            // header or footer.
            bool bInHeaderFooter = false;
            var parent = this._parent as RtfObject;
            while (parent != null && parent.Owner != null)
            {
                if (parent.Owner is RtfHeaderFooter)
                {
                    bInHeaderFooter = true;
                    break;
                }
                parent = parent.Owner;
            }

            // register page where element appeared first time
            if (!Paged)
            {
                // Without Paged, an object already seen on an earlier page is skipped entirely,
                // bookmarks and links included.
                if (this._mapToPages.ContainsKey(element))
                {
                    return;
                }
                this._mapToPages.Add(element, this._page.PageIndex);
            }

            // each RTF container should create new paragraph
            if (Paged)
            {
                _lastPrnPara = null;
            }

            // Bookmarks wrap the element's output here unless it is a fragment with Paged, where
            // the shape-creating methods add them through AddMapToPages.
            if (!Paged || fragment == null)
            {
                if (!string.IsNullOrEmpty(element.Bookmark))
                {
                    RtfBookmarkStart bookMark = new RtfBookmarkStart(element.Bookmark);
                    _parent.Add(bookMark);
                }
            }

            var needParent = false;
            IRtfContent oldHyperlinkParent = null;
            RtfParagraph oldHyperlinkPara = null;

            // create hyperlink paragraph (if we have)
            if (!Paged || fragment == null)
            {
                // A hyperlink wraps the element: a paragraph holding the link is added, _parent
                // moves into the link, and the merge target is saved and cleared; both are
                // restored after the element is exported.
                RtfHyperlink rtfHyperlink = CreateRtfHyperlink(element.Style, element.Hyperlink);
                if (rtfHyperlink != null)
                {
                    RtfParagraph para = CreateParagraph(element.Style, false);
                    para.Add(rtfHyperlink);
                    _parent.Add(para);

                    oldHyperlinkPara = _lastPrnPara;
                    oldHyperlinkParent = _parent;
                    _parent = rtfHyperlink.Content;

                    _lastPrnPara = null;
                    needParent = true;
                }
            }

            Style style = element.Style;
            bool bIsTransparentPassive = false;
            // Before any picture has been exported, ZOrder 0 text or images centered both ways
            // skip the text and image branches below and reach the picture branch.
            if (!this._hasPictureObjects && style != null && element.ZOrder == 0)
            {
                if (element is RenderTextBase)
                {
                    bIsTransparentPassive = (style.TextAlignHorz == AlignHorzEnum.Center && style.TextAlignVert == AlignVertEnum.Center);
                }
                if (element is RenderImage && style.ImageAlign != null)
                {
                    bIsTransparentPassive = (style.ImageAlign.AlignHorz == ImageAlignHorzEnum.Center && style.ImageAlign.AlignVert == ImageAlignVertEnum.Center);
                }
            }

            // Areas and sections are tested first, so containers recurse before the leaf types are
            // checked.
            if (element is RenderArea)
            {
                RenderAreaElement(element as RenderArea, fragment);
            }
            else if (element is RenderSection)
            {
                RenderSectionElement(element as RenderSection, fragment);
            }
            else if (element is RenderParagraph && !bIsTransparentPassive)
            {
                RenderParagraphElement(element as RenderParagraph, fragment);
            }
            else if (element is RenderTextBase && !bIsTransparentPassive)
            {
                RenderTextBaseElement(element as RenderTextBase, fragment);
            }
            else if (element is RenderImage && !bIsTransparentPassive)
            {
                RenderImageElement(element as RenderImage, fragment);
            }
            else if (element is RenderRtf)
            {
                RenderRtfElement(element as RenderRtf, fragment);
            }
            else if (element is RenderShape)
            {
                ExportShape(element as RenderShape, Rect.Empty, fragment);
            }
            else
            {
                // Any other object, or a centered one from above, marks that pictures exist. With
                // Paged and a fragment it becomes a picture shape; otherwise its fragment is
                // queued when it is on this page and, outside headers and footers, a paragraph is
                // opened and the queue processed inside it.
                this._hasPictureObjects = true;

                if (Paged && fragment != null)
                {
                    RenderFragmentAsPicture(fragment);
                }
                else
                {
                    if (fragment.Page == this._page)
                    {
                        this._renderFragments.Add(fragment);
                    }
                    if (!bInHeaderFooter && this._renderFragments.Count > 0)
                    {
                        var paragraph = this.CreateParagraph(element.Style, false);
                        this._parent.Add(paragraph);
                        var oldParent = this._parent;
                        bool oldInCanvas = _inCanvas;
                        try
                        {
                            this._parent = paragraph.Content;
                            this._inCanvas = false;
                            this.RenderDelayedShapes(false);
                        }
                        finally
                        {
                            // restore parameters
                            this._parent = oldParent;
                            this._inCanvas = oldInCanvas;
                        }

                        _mergingWithProblems = false;
                        this._lastPrnPara = null;
                    }
                }
            }

            // restore the state saved for the hyperlink paragraph
            if (needParent)
            {
                _lastPrnPara = oldHyperlinkPara;
                _parent = oldHyperlinkParent;
            }

            // The bookmark end pairs with the start added above under the same condition, after
            // _parent has left any hyperlink.
            if (!Paged || fragment == null)
            {
                if (!string.IsNullOrEmpty(element.Bookmark))
                {
                    RtfBookmarkEnd bookMark = new RtfBookmarkEnd(element.Bookmark);
                    _parent.Add(bookMark);
                }
            }
        }

        /// <summary>
        /// Set RTF bookmark start in paged mode.
        /// </summary>
        internal override void BeginBookmark(string bookmark)
        {
            RtfBookmarkStart tmp = new RtfBookmarkStart(bookmark);
            _parent.Add(tmp);
        }

        /// <summary>
        /// Set RTF bookmark end in paged mode.
        /// </summary>
        internal override void EndBookmark(string bookmark)
        {
            RtfBookmarkEnd tmp = new RtfBookmarkEnd(bookmark);
            _parent.Add(tmp);
        }

        /// <summary>
        /// Break page in paged mode.
        /// </summary>
        internal override void ExportDocumentEnd()
        {
            _word.PageBreak(false);
        }

        #region * recurse in depth.

        /// <summary>
        /// Area nodes produce no output of their own here.
        /// </summary>
        internal override void ExportArea(LayoutNode node)
        {
        }

        /// <summary>
        /// Section object nodes produce no output of their own here.
        /// </summary>
        internal override void ExportSectionObject(LayoutNode node)
        {
        }

        /// <summary>
        /// Exports a layout text node; only RenderValue nodes are handled. In a canvas the text
        /// gets a new text box at the node bounds; the paragraph goes into the header or footer
        /// when one is open, otherwise into the box or the current container.
        /// </summary>
        internal override void ExportText(LayoutNode node)
        {
            RenderValue re = node.Render as RenderValue;
            if (re == null)
                return;

            IRtfContent parent = this._parent;
            TextBoxShape tb = null;
            if (this._inCanvas)
            {
                tb = new TextBoxShape();
                this.SetDrawingShape(tb, node.Render, node.Bounds);
                this._word.CurrentCanvas.AddShape(tb);
                parent = tb.Content;
            }

            RtfParagraph para = this.CreateNodeParagraph(node, parent.Current);
            if (this._inCanvas && (para.TextFlow != RtfTextFlow.Normal))
            {
                tb.TextFlow = para.TextFlow;
            }

            // When a header or footer is open the paragraph goes there, even if a text box was
            // created above.
            if (_headerFooter != null)
                _headerFooter.Add(para);
            else
                parent.Add(para);
            parent = para.Content;

            RtfHyperlink rtfHyperlink = CreateRtfHyperlink(node.Render.Style, node.Render.Hyperlink);
            if (rtfHyperlink != null)
            {
                para.Add(rtfHyperlink);
                parent = rtfHyperlink.Content;
            }

            string text = re.Text;

            PageNumberingInfo pageInfo = node.Render.SpecialInfo as PageNumberingInfo;
            // A page numbering format string replaces the value text; the width coefficient 0
            // turns {Page} and {Pages} into fields.
            string formatString = pageInfo != null && !String.IsNullOrEmpty(pageInfo.FormatString) ? pageInfo.FormatString : text;
            RtfObject[] runTexts = this.PrepareTextForOutput(formatString, node.Render.Style, node.Render.Hyperlink, 0d);
            for (int i = 0; i < runTexts.Length; i++)
            {
                parent.Add(runTexts[i]);
            }
        }

        /// <summary>
        /// Exports a layout paragraph node like RenderParagraphElement, without resuming at a
        /// character index; the paragraph is filled first and added to its container at the end.
        /// </summary>
        internal override void ExportParagraph(LayoutNode node)
        {
            var re = node.Render as RenderParagraph;

            IRtfContent parent = this._parent;
            this._lastPrnPara = null;
            TextBoxShape tb = null;
            if (this._inCanvas)
            {
                tb = new TextBoxShape();
                this.SetDrawingShape(tb, node.Render, node.Bounds);
                this._word.CurrentCanvas.AddShape(tb);
                parent = tb.Content;
            }

            // This paragraph is created without an owner, unlike in ExportText.
            var para = this.CreateNodeParagraph(node, null);
            if (this._inCanvas && (para.TextFlow != RtfTextFlow.Normal))
            {
                tb.TextFlow = para.TextFlow;
            }

            if (re.Style.RightToLeft && para.Alignment == RtfHorizontalAlignment.Unspecified)
            {
                para.Alignment = RtfHorizontalAlignment.Right;
            }

            foreach (RenderParagraphObject rp in re.Content)
            {
                RtfParagraphContent content = para.Content;

                RtfHyperlink rtfHyperlink = CreateRtfHyperlink(rp.Style, rp.Hyperlink);
                if (rtfHyperlink != null)
                {
                    para.Add(rtfHyperlink);
                    content = rtfHyperlink.Content;
                }

                PageNumberingInfo pageInfo = rp.SpecialInfo as PageNumberingInfo;
                if (rp is RenderParagraphValue || rp is RenderParagraphText)
                {
                    Style st;
                    C1Hyperlink lk;
                    string text = string.Empty;
                    RenderParagraphValue pv = rp as RenderParagraphValue;
                    if (pv != null)
                    {
                        lk = pv.Hyperlink;
                        st = pv.Style;
                        text = pv.Text;
                    }
                    else
                    {
                        RenderParagraphText pt = (RenderParagraphText)rp;
                        lk = pt.Hyperlink;
                        st = pt.Style;
                        text = pt.Text;
                    }
                    // A piece with a page numbering format string shows that string instead of its
                    // text.
                    if (pageInfo != null && !String.IsNullOrEmpty(pageInfo.FormatString))
                        text = pageInfo.FormatString;
                    if (!string.IsNullOrEmpty(text))
                    {
                        RtfObject[] runTexts = this.PrepareTextForOutput(text, st, lk, 0d);
                        for (int i = 0; i < runTexts.Length; i++)
                        {
                            if (i == runTexts.Length - 1 && runTexts[i].IsEmpty)
                            {
                                if (i <= 0 || runTexts[i - 1].IsEmpty)
                                {
                                    break;
                                }
                                _mergingWithProblems = true;
                                break;
                            }

                            if (st != re.Style)
                            {
                                RtfString rs = runTexts[i] as RtfString;
                                if (rs != null && !runTexts[i].IsEmpty)
                                    SetRunTextBorder(rs, st);
                            }

                            content.Add(runTexts[i]);
                            _mergingWithProblems = false;
                        }
                    }
                }
            }

            parent.Add(para);
        }

        /// <summary>
        /// Writes a 1-point empty paragraph as vertical filler, except when the node is the last
        /// child along a chain of last children that reaches a span cell.
        /// </summary>
        internal override void ExportSpacer(LayoutNode node)
        {
            LayoutNode current;
            for (current = node; current != null && current.Parent != null && IsLastChild(current); current = current.Parent)
            {
                if (current.Parent.Kind == CellKind.Span)
                {
                    return;
                }
            }

            RtfParagraph para = new RtfParagraph();
            para.Font = new Font(para.Font.Name, 1f);
            para.Add(new RtfString(""));
            this._parent.Add(para);
        }

        /// <summary>
        /// Merges the node's RTF, then gives the container's current object the style's border and
        /// fill when it can hold them.
        /// </summary>
        internal override void ExportRtf(LayoutNode node)
        {
            RenderRtf re = node.Render as RenderRtf;
            RenderRtfText(re.Rtf, re.Style, node.Fragment);
            RtfFilledObject filled = this._parent.Current as RtfFilledObject;
            if (filled != null)
            {
                SetParaBorder(filled, re.Style);
                SetBackFilling(filled, re.Style);
            }
        }

        /// <summary>
        /// Exports an image node. Unfragmented images in a header or footer go behind the text, as
        /// a canvas shape when in a canvas or as a picture shape otherwise; other images are
        /// rendered from the fragment at 96 dpi into flow or a text box.
        /// </summary>
        internal override void ExportImage(LayoutNode node)
        {
            RenderImage re = node.Render as RenderImage;

            if (node.Fragment == null && this._headerFooter != null)
            {
                if (this._inCanvas)
                {
                    IImage source = re.Image;
                    PictureShape tb = new PictureShape(source == null ? null : Utils.ToImage(source));
                    tb.ZIndex = ZIndexType.BackBelowText;
                    tb.Wrap = ShapeWrapType.Behind;
                    tb.IsWrapText = true;
                    this._word.CurrentCanvas.AddShape(tb);
                    return;
                }

                RtfPicture ri = this.CreateParaphPicture(re.Image, node.Render.Style);
                RtfPictureShape rpcs = new RtfPictureShape(ri.Image, -1f, -1f);
                rpcs.DrawingShape.Wrap = ShapeWrapType.Behind;
                rpcs.DrawingShape.ZIndex = ZIndexType.BackBelowText;
                if (ri.Alignment == RtfHorizontalAlignment.Center)
                {
                    // Centering uses the full page size, not the margins: (page width - picture
                    // width) / 2, so 612 and 212 give 200.
                    rpcs.DrawingShape.Rectangle = new System.Drawing.Rectangle((int)(this._word.PageSize.Width - ri.Width) / 2, (int)(this._word.PageSize.Height - ri.Height) / 2, (int)ri.Width, (int)ri.Height);
                }
                this._headerFooter.Add(rpcs);
                return;
            }

            IImage image = this.GetPageImage(node.Fragment, new C1.Interop.Point(96, 96));
            if (image == null)
            {
                return;
            }

            IRtfContent parent = this._parent;
            parent = CreateShapeContainer(node, parent);
            Style style = node.Render.Style;
            RtfPicture rp = new RtfPicture(image != null ? Utils.ToImage(image) : null);
            RtfCell cell = parent.Current as RtfCell;
            if (style != null)
            {
                if (cell != null)
                {
                    cell.Alignment = ToCellAlignment(style.ImageAlign);
                }
                rp.Alignment = ToPictureAlignment(style.ImageAlign);
                SetParaBackFilling(rp, style, false);
            }

            // The width follows the node bounds and the height keeps the image ratio. Example:
            // 400x200 with a bounds width measuring 300 gives 300x150.
            float aspectRatio = rp.Width / rp.Height;
            rp.Width = MeasureInUnits(node.Bounds.Width, 0d);
            rp.Height = rp.Width / aspectRatio;
            SetParaBorder(rp, node.Render.Style);
            parent.Add(rp);
        }

        /// <summary>
        /// Other layout objects become picture shapes with the style's fill; a node without a
        /// fragment is ignored.
        /// </summary>
        internal override void ExportOtherObject(LayoutNode node)
        {
            if (node != null && node.Fragment != null)
            {
                PictureShape picture = BeginImageShape(node.Fragment);
                SetDrawingFill(picture, node.Render.Style);
                this._word.CurrentCanvas.AddShape(picture);
            }
        }

        /// <summary>
        /// Section boxes are drawn on a canvas: children are exported as positioned shapes while
        /// _inCanvas is set, and the current canvas is cleared afterwards.
        /// </summary>
        internal override void ExportSectionBox(LayoutNode node)
        {
            BeginCanvas(node);
            this._inCanvas = true;
            base.ExportChildBoxes(node);
            this._inCanvas = false;
            this._word.CurrentCanvas = null;
        }

        /// <summary>
        /// Content boxes become tables. Inside a header or footer, the header or footer becomes the
        /// target container and header mode ends, so the grid is added to it.
        /// </summary>
        internal override void ExportContentBox(LayoutNode node)
        {
            if (this._headerFooter != null)
            {
                this._parent = this._headerFooter;
                this._headerFooter = null;
            }

            LayoutGrid grid = (LayoutGrid)node;
            IRtfContent target;
            if (this._parent == null)
            {
                target = this._word;
            }
            else
            {
                target = this._parent;
            }
            ExportGrid(grid, target);
        }

        /// <summary>
        /// An AreaBox opens the header and sets its Y from the top margin plus the box height; a
        /// SectionBox opens the footer the same way from the bottom margin. _parent and the header
        /// or footer mode are restored after the base export.
        /// </summary>
        internal override void ExportLayoutBox(LayoutNode node)
        {
            this._lastObject = node.Render;
            IRtfContent oldParent = this._parent;
            RtfHeaderFooter oldHeaderFooter = this._headerFooter;
            if (node.Kind == CellKind.AreaBox)
            {
                this._word.MainSection.HeaderY = this._word.MainSection.TopMargin + MeasureInUnits(node.Bounds.Height, 0d);
                this._headerFooter = this._word.MainSection.Header;
            }
            else if (node.Kind == CellKind.SectionBox)
            {
                this._word.MainSection.FooterY = this._word.MainSection.BottomMargin + MeasureInUnits(node.Bounds.Height, 0d);
                this._headerFooter = this._word.MainSection.Footer;
            }

            try
            {
                base.ExportLayoutBox(node);
            }
            finally
            {
                this._parent = oldParent;
                this._headerFooter = oldHeaderFooter;
            }

            // After each layout box, space before above 0.1 on the document's current paragraph is
            // cleared.
            RtfParagraph current = this._word.Current as RtfParagraph;
            if (current != null && current.SpacesBefore > 0.1)
            {
                current.SpacesBefore = 0f;
            }
        }

        /// <summary>
        /// Inside a header or footer, child boxes go to a canvas there instead of the normal walk.
        /// </summary>
        internal override void ExportChildBoxes(LayoutNode node)
        {
            if (this._headerFooter != null)
            {
                ExportHeaderFooterBox(node, this._headerFooter);
                return;
            }
            base.ExportChildBoxes(node);
        }

        /// <summary>
        /// Turns a layout grid into an RTF table; the loops use grid.Bounds and grid.Fragment as
        /// row and column bounds, grid.Kind for column widths and grid.Style for row heights.
        /// </summary>
        private void ExportGrid(LayoutGrid grid, IRtfContent target)
        {
            RtfTable table = new RtfTable(grid.Bounds, grid.Fragment);
            target.Add(table);
            // Content is shifted up by the smallest first-child top across cells. Example: tops 12
            // and 8 give 8: the first cell gets 8 of top padding, every child moves up by 8, and
            // the first row height shrinks by 8.
            double top = grid.Children[0].Children.Count > 0 ? grid.Children[0].Children[0].Bounds.Top : 0d;
            for (int r = 0; r < grid.Bounds; r++)
            {
                for (int c = 0; c < grid.Fragment; c++)
                {
                    table.Rows[r].Cells[c].Width = MeasureInUnits(grid.Kind[c], 0d);
                }
            }

            for (int i = 0; i < grid.Children.Count; i++)
            {
                if (grid.Children[i].Children.Count > 0)
                {
                    if (grid.Children[i].Children[0].Bounds.Top < top)
                    {
                        top = grid.Children[i].Children[0].Bounds.Top;
                    }
                }
            }

            if (top > 0d)
            {
                table.Rows[0].Cells[0].TopPadding = MeasureInUnits(top, 0d);
                for (int i = 0; i < grid.Children.Count; i++)
                {
                    for (int j = 0; j < grid.Children[i].Children.Count; j++)
                    {
                        MoveBox(grid.Children[i].Children[j], 0d, -top);
                    }
                }
                grid.Style[0] -= top;
            }

            for (int r = 0; r < grid.Bounds; r++)
            {
                table.Rows[r].Height = MeasureInUnits(grid.Style[r], 0d);
                // Row styles, where present, give rows their fill and borders.
                if (grid.IsStacked[r] != null)
                {
                    SetBackFilling(table.Rows[r], grid.IsStacked[r]);
                    SetParaBorder(table.Rows[r], grid.IsStacked[r]);
                }
            }

            Style gridStyle = ((LayoutNode)grid).Style;
            if (gridStyle != null)
            {
                SetBackFilling(table, gridStyle);
                SetParaBorder(table, gridStyle);
            }

            ExportGridCells(grid, table, -1, -1);
        }

        /// <summary>
        /// Fills table cells from grid cells. At top level each grid cell maps to its own table
        /// cell and span sizes above 1 merge cells; when row and col are given, a nested grid is
        /// flattened into that one cell and the row grows to fit.
        /// </summary>
        private void ExportGridCells(LayoutGrid grid, RtfTable table, int row = -1, int col = -1)
        {
            bool nested = row != -1 && col != -1;
            // Nested height starts at a quarter of the row height and adds each nested row.
            // Example: row 40 with nested rows 15 and 20 gives 10 + 35 = 45, so the row becomes
            // 45.
            float height = nested ? table.Rows[row].Height / 4f : 0f;
            for (int r = 0; r < grid.Bounds; r++)
            {
                if (nested)
                {
                    height += MeasureInUnits(grid.Style[r], 0d);
                }
                for (int c = 0; c < grid.Fragment; c++)
                {
                    IRtfContent oldParent = this._parent;
                    SpanCell cell = (SpanCell)grid.Children[r * grid.Fragment + c];
                    if (!nested)
                    {
                        if (cell.Fragment > 1 || cell.Render > 1)
                        {
                            table.Rows[r].Cells[c].SetMerged(cell.Fragment, cell.Render);
                        }
                    }
                    this._parent = nested ? table.Rows[row].Cells[col].Content : table.Rows[r].Cells[c].Content;
                    for (int i = 0; i < cell.Children.Count; i++)
                    {
                        LayoutNode child = cell.Children[i];
                        LayoutGrid childGrid = child as LayoutGrid;
                        if (childGrid != null)
                        {
                            // Child grids flagged by Render become real nested tables; others are
                            // flattened into the current cell.
                            if (childGrid.Render)
                            {
                                ExportGrid(childGrid, this._parent);
                            }
                            else
                            {
                                ExportGridCells(childGrid, table, r, c);
                            }
                        }
                        else
                        {
                            ExportLayoutBox(child);
                        }
                    }
                    // Canvas mode ends with each cell, and _parent returns to the table's
                    // container.
                    this._inCanvas = false;
                    this._parent = oldParent;
                }
            }
            if (nested)
            {
                table.Rows[row].Height = Math.Max(height, table.Rows[row].Height);
            }
        }

        /// <summary>
        /// Draws a header or footer box on a canvas inside it: Paged is set while the child
        /// fragments render, so they come out as positioned shapes, and the other state is put back
        /// afterwards. A header canvas starts above by the header's extra height. Example: HeaderY
        /// 100 and top margin 72 give a top of -28.
        /// </summary>
        private void ExportHeaderFooterBox(LayoutNode node, IRtfContent target)
        {
            IRtfContent oldParent = this._parent;
            RtfDrawingCanvas oldCanvas = this._word.CurrentCanvas;
            this._inCanvas = true;
            this._parent = target;
            Paged = true;
            RtfDrawingCanvas canvas = new RtfDrawingCanvas(target.Current);
            canvas.Left = 0f;
            if (node.Kind == CellKind.AreaBox)
            {
                canvas.Top = -(this._word.MainSection.HeaderY - this._word.MainSection.TopMargin);
            }
            else if (node.Kind == CellKind.SectionBox)
            {
                canvas.Top = 0f;
            }
            canvas.Right = MeasureInUnits(node.Bounds.Width, 0d);
            canvas.Bottom = canvas.Top + MeasureInUnits(node.Bounds.Height, 0d);
            target.Add(canvas);
            this._word.CurrentCanvas = canvas;
            if (node.Fragment != null)
            {
                foreach (RenderFragment child in node.Fragment.ChildFragments)
                {
                    RenderFragmentItem(child);
                }
            }
            Paged = false;
            this._inCanvas = false;
            this._word.CurrentCanvas = oldCanvas;
            this._parent = oldParent;
        }

        /// <summary>
        /// Finds or creates the canvas for a section box. A canvas already made for the same parent
        /// fragment is reused and widened to the fragment's right and bottom plus 5; otherwise a
        /// canvas of the node size is created, inside a one-cell table when not already in a cell.
        /// </summary>
        private void BeginCanvas(LayoutNode node)
        {
            IRtfContent target = this._parent;
            RenderFragment fragment = node.Fragment;
            if (fragment == null && node.Children.Count > 0)
            {
                foreach (LayoutNode child in node.Children)
                {
                    if (child.Fragment != null)
                    {
                        fragment = child.Fragment;
                        break;
                    }
                }
            }

            bool created = false;
            RtfDrawingCanvas canvas;
            if (fragment != null && fragment.ParentFragment != null && mapToContexts.TryGetValue(fragment.ParentFragment, out canvas))
            {
                int margin = 5;
                // Example: a canvas right of 200 and a fragment right measuring 300 give 305.
                canvas.Right = Math.Max(canvas.Right, margin + MeasureInUnits(fragment.Bounds.Right, 0d));
                canvas.Bottom = Math.Max(canvas.Bottom, margin + MeasureInUnits(fragment.Bounds.Bottom, 0d));
            }
            else
            {
                canvas = new RtfDrawingCanvas(target.Current)
                {
                    Left = 0f,
                    Top = 0f,
                    Right = MeasureInUnits(node.Bounds.Width, 0d),
                    Bottom = MeasureInUnits(node.Bounds.Height, 0d)
                };
                if (this._parent.Current.CellOwner == null)
                {
                    RtfTable table = new RtfTable(1, 1);
                    this._parent.Add(table);
                    table.Rows[0].Height = MeasureInUnits(node.Bounds.Height, 0d);
                    table.Rows[0].Cells[0].Width = MeasureInUnits(node.Bounds.Width, 0d);
                    target = table.Rows[0].Cells[0].Content;
                }
                target.Add(canvas);
                created = true;
            }

            if (created && fragment != null && fragment.ParentFragment != null)
            {
                mapToContexts.Add(fragment.ParentFragment, canvas);
            }
            this._word.CurrentCanvas = canvas;
        }

        /// <summary>
        /// The shape fill color is applied after the back color, so an opaque shape fill wins.
        /// </summary>
        private static void SetDrawingFill(FilledShape shape, Style style)
        {
            if (shape != null)
            {
                SetDrawingFill(shape, style.BackColor, style.Brush);
                SetDrawingFill(shape, style.ShapeFillColor, style.ShapeFillBrush);

                if (style.BackgroundImage != null)
                {
                    shape.Fill.Title = style.BackgroundImageName;
                    IImage image = style.BackgroundImage;
                    shape.Fill.Image = image == null ? null : Utils.ToImage(image);
                }
            }
        }

        /// <summary>
        /// Same color and opacity rule as the fill in SetDrawingBorder; a transparent result leaves
        /// the fill unchanged.
        /// </summary>
        private static void SetDrawingFill(FilledShape shape, Color clr, C1Brush brush)
        {
            if (StructureFilter.IsTransparent(clr) && brush != null)
            {
                clr = StructureFilter.ToColor(brush);
            }

            if (!StructureFilter.IsTransparent(clr))
            {
                shape.Fill.FillType = FillType.Solid;
                shape.Fill.Color = clr;
                if (clr.A < Byte.MaxValue)
                {
                    shape.Fill.Opacity = 256 * 256 * clr.A / Byte.MaxValue;
                }
            }
        }

        /// <summary>
        /// Paragraph for a layout node. The font is set to the style's exact name and size,
        /// replacing the truncated size and @ prefix from CreateParagraph. Outside canvases,
        /// indents and space before come from the node's place in the layout, and borders are set.
        /// </summary>
        private RtfParagraph CreateNodeParagraph(LayoutNode node, RtfObject owner = null)
        {
            Style style = node.Render.Style;
            RtfParagraph para = CreateParagraph(style, new RtfParagraph(owner), false);
            para.Font = new Font(style.FontName, style.FontSize);
            if (!this._inCanvas)
            {
                para.LeftIndent = MeasureInUnits(node.Bounds.Left + style.Padding.Left, 0d);
                double rightSpace = GetRightSpace(node);
                para.RightIndent = MeasureInUnits(rightSpace + style.Padding.Right, 0d);
                double topSpacing = GetTopSpacing(node);
                para.SpacesBefore = (float)Math.Max(para.SpacesBefore, MeasureInUnits(topSpacing, 0d));
                SetParaBorder(para, style);
            }

            switch (style.WritingMode)
            {
                case WritingMode.VerticalRightToLeft:
                    para.TextFlow = RtfTextFlow.BottomToTop;
                    break;
                case WritingMode.VerticalLeftToRight:
                    para.TextFlow = RtfTextFlow.TopToBottom;
                    break;
            }

            SetParaBackFilling(para, style, this._inCanvas);
            // Alignment is set outright here, so Near becomes Left instead of leaving the
            // alignment unspecified.
            para.Alignment = ToHorizontalAlignment(style.TextAlignHorz);
            return para;
        }

        /// <summary>
        /// In a canvas, returns the content of a new text box at the node bounds; otherwise the
        /// given container.
        /// </summary>
        private IRtfContent CreateShapeContainer(LayoutNode node, IRtfContent parent)
        {
            if (this._inCanvas)
            {
                TextBoxShape tb = new TextBoxShape();
                SetDrawingShape(tb, node.Render, node.Bounds);
                this._word.CurrentCanvas.AddShape(tb);
                parent = tb.Content;
            }
            return parent;
        }

        /// <summary>
        /// Anything other than Center, Justify, JustifyChars and Far gives Left.
        /// </summary>
        private static RtfHorizontalAlignment ToHorizontalAlignment(AlignHorzEnum align)
        {
            if (align == AlignHorzEnum.Center)
            {
                return RtfHorizontalAlignment.Center;
            }
            if (align == AlignHorzEnum.Justify || align == AlignHorzEnum.JustifyChars)
            {
                return RtfHorizontalAlignment.Justify;
            }
            if (align == AlignHorzEnum.Far)
            {
                return RtfHorizontalAlignment.Right;
            }
            return RtfHorizontalAlignment.Left;
        }

        private static RtfHorizontalAlignment ToPictureAlignment(IImageAlign align)
        {
            if (align.AlignHorz == ImageAlignHorzEnum.Center)
            {
                return RtfHorizontalAlignment.Center;
            }
            if (align.AlignHorz == ImageAlignHorzEnum.Right)
            {
                return RtfHorizontalAlignment.Right;
            }
            return RtfHorizontalAlignment.Left;
        }

        /// <summary>
        /// Unlisted vertical values count as Middle here, while CreateParaphPicture treats them as
        /// Top.
        /// </summary>
        private static ContentAlignment ToCellAlignment(IImageAlign align)
        {
            ContentAlignment result;
            switch (align.AlignHorz)
            {
                case ImageAlignHorzEnum.Center:
                    if (align.AlignVert == ImageAlignVertEnum.Top)
                        result = ContentAlignment.TopCenter;
                    else if (align.AlignVert == ImageAlignVertEnum.Bottom)
                        result = ContentAlignment.BottomCenter;
                    else
                        result = ContentAlignment.MiddleCenter;
                    break;
                case ImageAlignHorzEnum.Right:
                    if (align.AlignVert == ImageAlignVertEnum.Top)
                        result = ContentAlignment.TopRight;
                    else if (align.AlignVert == ImageAlignVertEnum.Bottom)
                        result = ContentAlignment.BottomRight;
                    else
                        result = ContentAlignment.MiddleRight;
                    break;
                default:
                    if (align.AlignVert == ImageAlignVertEnum.Top)
                        result = ContentAlignment.TopLeft;
                    else if (align.AlignVert == ImageAlignVertEnum.Bottom)
                        result = ContentAlignment.BottomLeft;
                    else
                        result = ContentAlignment.MiddleLeft;
                    break;
            }
            return result;
        }

        #endregion
    }
}
