/*
 * Presents one page of a PDF, loaded through the GrapeCity PDF library, as a render fragment: it
 * draws the page, hit-tests it, and exposes its text for selection and search. The page must be
 * assigned through PdfPage before the fragment is drawn or its text is used; its text map and link
 * annotations are then read lazily and cached. The text map and links use 96-dpi pixels measured
 * from the top-left of the content, while document positions use the document's measurement units
 * in page coordinates, so every query converts with ToPixels or FromPixels and then shifts by the
 * content offset. Text positions are PdfTextPosition values. A range on one line is a PdfRange;
 * any other range is a MultiPageRange, which covers pages by taking the first fragment of each
 * page.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using C1.Document.Util;
using C1.Interop;
using GrapeCity.Documents.Common;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Pdf;
using GrapeCity.Documents.Pdf.Annotations;
using GrapeCity.Documents.Pdf.TextMap;
using Point = C1.Interop.Point;

namespace C1.Document
{
    /// <summary>
    /// <see cref="RenderFragment"/> for <see cref="RenderPdf"/>.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RenderPdfFragment : RenderFragment, ITextPositionLocator
    {
        /// <summary>
        /// Pairs one link annotation with its bounds, in 96-dpi page pixels, and the hyperlink
        /// built from its target.
        /// </summary>
        internal class LinkEntry
        {
            public AnnotationBase Annotation;
            public Rect Bounds;
            public C1Hyperlink Hyperlink;
        }

        internal class AnnotationLinkList : List<LinkEntry>
        {
            /// <summary>
            /// Asks the page for annotations over its whole render area at 96 dpi. Only link
            /// annotations whose action or destination resolves to an element through
            /// GetLinkElement are kept; every other annotation is skipped.
            /// </summary>
            public void Load(Page page)
            {
                var renderSize = page.GetRenderSize(96f, 96f);
                var annoats = page.GetAnnotations(new System.Drawing.RectangleF(0f, 0f, renderSize.Width, renderSize.Height), 96f, 96f);
                foreach (var annotat in annoats)
                {
                    if (!(annotat.Item1 is LinkAnnotation link))
                        continue;
                    var element = C1PdfDocumentSource.GetLinkElement(page.Doc, link.Action, link.Dest);
                    if (element != null)
                        Add(new LinkEntry { Annotation = link, Bounds = (Rect)RectangleFExtensions.ToRectangleF(annotat.Item2), Hyperlink = new C1Hyperlink(element, link.Contents) });
                }
            }

            /// <summary>
            /// Entries are tested in list order and the first whose bounds contain the point wins,
            /// so overlapping links resolve to the earlier one. The point must be in the same
            /// 96-dpi, content-relative pixel space as the bounds; returns null when no entry
            /// matches.
            /// </summary>
            public C1Hyperlink HitTest(Point pt)
            {
                for (int i = 0; i < Count; i++)
                {
                    var item = this[i];
                    if (item == null)
                        continue;
                    if (FloatCompare.Contains(item.Bounds, pt))
                        return item.Hyperlink;
                }
                return null;
            }
        }

        private Page _page;
        /// <summary>
        /// Built on first access to TextMap, as _hyperlinks is on first access to Links. Neither
        /// cache is cleared in this class, so each reflects the page assigned when it was first
        /// read.
        /// </summary>
        private ITextMap _textMap;
        private AnnotationLinkList _hyperlinks;


        /// <summary>
        /// Initializes a new instance of the RenderPdfFragment class.
        /// </summary>
        public RenderPdfFragment(RenderPdf renderObject)
          : base(renderObject)
        {
        }

        /// <summary>
        /// Converts a rectangle from document unit u to 96-dpi pixels, the space used by the text
        /// map and link bounds.
        /// </summary>
        private Rect ToPixels(Rect rc, UnitTypeEnum u)
        {
            return new Rect(Unit.Convert(rc.X, u, 96d), Unit.Convert(rc.Y, u, 96d),
                    Unit.Convert(rc.Width, u, 96d), Unit.Convert(rc.Height, u, 96d));
        }

        private Point ToPixels(Point pt, UnitTypeEnum u)
        {
            return new Point(Unit.Convert(pt.X, u, 96d), Unit.Convert(pt.Y, u, 96d));
        }

        /// <summary>
        /// Inverse of ToPixels: converts 96-dpi pixels back to document unit u.
        /// </summary>
        private Point FromPixels(Point pt, UnitTypeEnum u)
        {
            return new Point(Unit.Convert(pt.X, 96d, u), Unit.Convert(pt.Y, 96d, u));
        }

        private C1CaretCoords FromPixels(C1CaretCoords cc, UnitTypeEnum u)
        {
            return new C1CaretCoords(FromPixels(cc.Min, u), FromPixels(cc.Max, u));
        }

        /// <summary>
        /// Builds a caret from two pixel points in content space; callers must still add the
        /// content offset to place it on the page.
        /// </summary>
        private C1CaretCoords CreateCaretCoords(Point min, Point max, UnitTypeEnum u)
        {
            return new C1CaretCoords(FromPixels(min, u), FromPixels(max, u));
        }

        /// <summary>
        /// Moves a content-relative text-map point into drawing space by adding the origin of the
        /// drawing rectangle.
        /// </summary>
        private static Point OffsetPoint(Point p, System.Drawing.RectangleF r)
        {
            return new Point(p.X + r.X, p.Y + r.Y);
        }

        /// <summary>
        /// An opaque selection color is given alpha 128 so the page under the highlight stays
        /// visible; a color that already has transparency is kept as it is.
        /// </summary>
        private System.Drawing.Color ToHighlightColor(System.Drawing.Color backColor)
        {
            return C1Colors.IsOpaque(backColor) ? C1Colors.FromArgb(128, backColor.R, backColor.G, backColor.B) : backColor;
        }

        /// <summary>
        /// The position nearest the top-left corner of the page bounds, passing the bounds origin
        /// as the offsets; null when the page has no text.
        /// </summary>
        private PdfTextPosition GetRangeStart()
        {
            var bounds = GetPageBounds();
            return ((ITextPositionLocator)this).GetNearestTextPosition(null, new Point(bounds.X, bounds.Y),
                bounds.X, bounds.Y) as PdfTextPosition;
        }

        /// <summary>
        /// The position nearest the bottom-right corner of the page bounds, the counterpart of
        /// GetRangeStart.
        /// </summary>
        private PdfTextPosition GetRangeEnd()
        {
            var bounds = GetPageBounds();
            return ((ITextPositionLocator)this).GetNearestTextPosition(null, new Point(bounds.Right, bounds.Bottom),
                bounds.X, bounds.Y) as PdfTextPosition;
        }

        /// <summary>
        /// Override in derived classes to provide accurate 
        /// coordinate and hit tests.
        /// </summary>
        /// <param name="tmc"></param>
        /// <param name="hti">Where to save the results.</param>
        /// <param name="ptPage">Point to test, in page coordinates.</param>
        /// <param name="clipRectPage">Clipping rectangle, in page coordinates.</param>
        /// <param name="xOffs">X logical offset from the page location.</param>
        /// <param name="yOffs">Y logical offset from the page location.</param>
        protected internal override void CalcHitTest(IC1TextMeasurementContext tmc,
            HitTestInfo hti, Point ptPage, Rect clipRectPage, double xOffs, double yOffs)
        {
            // The text-map hit test runs only when the page has text and the point falls inside
            // both the clip rectangle and the offset content bounds; in every other case the base
            // class handles the test.
            var map = TextMap;
            if (map.Count > 0)
            {
                var bounds = GetContentBounds();
                bounds.X += xOffs;
                bounds.Y += yOffs;
                var isect = clipRectPage;
                isect.Intersect(bounds);
                if (isect.Contains(ptPage))
                {
                    var unit = Document.MeasurementUnits;
                    var rc1 = ToPixels(bounds, unit);
                    var pt = ToPixels(ptPage, unit);
                    hti.Hyperlink = null;
                    // The text map is queried with the point relative to the content's top-left
                    // corner in pixels; for example, content at pixel X 100 and a point at 130
                    // test x 30.
                    var textMapHTI = map.HitTest((float)(pt.X - rc1.X), (float)(pt.Y - rc1.Y));
                    // A negative line index means no text line was hit, so TextPosition and
                    // IsInsideText are left unchanged, while Hyperlink and Fragment are still set.
                    if (textMapHTI.Pos.LineIndex >= 0)
                    {
                        hti.IsInsideText = textMapHTI.IsInside;
                        var caretCoords = FromPixels(HitTestExtensions.ToCaretCoords(textMapHTI), unit);
                        // The caret comes back in content-relative document units and is shifted
                        // by the offset bounds origin into page coordinates.
                        caretCoords.Offset(bounds.X, bounds.Y);
                        hti.TextPosition = new PdfTextPosition { Fragment = this, Pos = textMapHTI.Pos, Caret = caretCoords };
                    }
                    hti.Hyperlink = Links.HitTest(new Point(pt.X - rc1.X, pt.Y - rc1.Y));
                    hti.Fragment = this;
                    return;
                }
            }
            base.CalcHitTest(tmc, hti, ptPage, clipRectPage, xOffs, yOffs);
        }


        /// <summary>
        /// Renders the page into an enlarged bitmap and then scales it down into contentBounds. The
        /// scale is round(2000 / (width + height)) + 1. For 400 by 600 this is 2 + 1 = 3, giving a
        /// 1200 by 1800 bitmap; for 100 by 100 it is 10 + 1 = 11, giving 1100 by 1100. Smaller
        /// targets therefore get larger factors.
        /// </summary>
        private static void DrawInRasterGraphics(C1Graphics c1g, System.Drawing.RectangleF contentBounds, Page pdfPage, RenderingCache cache)
        {
            // calculate scale factor
            int scale = (int)Math.Round(2000.0f / (contentBounds.Width + contentBounds.Height)) + 1;

            // this rectangle used to render a PDF page with a bigger dpi...
            System.Drawing.RectangleF superSampledRc = new System.Drawing.RectangleF(0, 0, scale * contentBounds.Width, scale * contentBounds.Height);

            float dpiX = 96f;
            float dpiY = 96f;

            // this raster graphics used to hold a high-dpi raster PDF image...
            using (var bitmap = new GcBitmap((int)superSampledRc.Width, (int)superSampledRc.Height, false, dpiX, dpiY, false))
            {
                using (var g = bitmap.CreateGraphics())
                {
                    // The bitmap is filled with white before drawing, so areas the page leaves
                    // unpainted come out white, not transparent.
                    bitmap.Clear(0xffffff);
                    pdfPage.Draw(g, superSampledRc, true, true, cache, false, true);
                }

                // ...and draw it to the output graphics, stretched to the content bounds
                c1g.DrawImage(bitmap, contentBounds, superSampledRc, ImageAlign.StretchImage, 1.0f);
            }
        }
        
        
        /// <summary>
        /// Draws the fragment's own content, and if this is
        /// a full-fledged fragment (not internally connected)
        /// this method will draw child fragments in their locations.
        /// </summary>
        protected override void DrawContent(C1Graphics graphics, ref FragmentDrawParams fdp)
        {
            // A float copy of the content bounds in pixels, used as the page target and as the
            // origin for the highlight shapes.
            var r = new System.Drawing.RectangleF((float)fdp.ContentBoundsPx.X, (float)fdp.ContentBoundsPx.Y,
                (float)fdp.ContentBoundsPx.Width, (float)fdp.ContentBoundsPx.Height);

            // draw as vector
            if (graphics.NativeGraphics != null)
            {
                _page.Draw(graphics.NativeGraphics, r, true, true, (RenderingCache)null, false, true);
            }
            // draw as raster image
            else
            {
                DrawInRasterGraphics(graphics, r, _page, RenderObject.RenderingCache);
            }

            // the text selection
            if (fdp.HighlightingManager != null)
            {
                // Each highlighted range is expected to be a TextMapFragment. Each of its line
                // quadrilaterals becomes a closed, filled figure traced B, C, D, A and shifted by
                // the drawing origin. All lines of one selection share one path, filled once with
                // that selection's back color.
                var tms = fdp.HighlightingManager.GetFragmentHighlight(this);
                if (tms != null && tms.Count >= 0)
                {
                    var tm = TextMap;

                    foreach (var sel in tms)
                    {
                        var fragment = (TextMapFragment)sel.Range;
                        using (var path = graphics.CreatePath())
                        {
                            using (var sink = path.Open())
                            {
                                foreach (var line in fragment)
                                {
                                    var rect = tm.GetCoords(line);
                                    sink.BeginFigure(OffsetPoint((Point)PointFExtensions.ToPointF(rect.B), r), FigureBegin.Filled);
                                    sink.AddLine(OffsetPoint((Point)PointFExtensions.ToPointF(rect.C), r));
                                    sink.AddLine(OffsetPoint((Point)PointFExtensions.ToPointF(rect.D), r));
                                    sink.AddLine(OffsetPoint((Point)PointFExtensions.ToPointF(rect.A), r));
                                    sink.EndFigure(FigureEnd.Closed);
                                }
                                sink.Close();
                                graphics.FillPath(ToHighlightColor(sel.Attrs.BackColor), path);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Built at 96 dpi on first use. If building it throws for any reason, an empty map is
        /// cached instead, so Count is 0 and every text feature treats the page as having no text.
        /// </summary>
        internal ITextMap TextMap
        {
            get
            {
                if (_textMap == null)
                {
                    try
                    {
                        _textMap = _page.GetTextMap(96f, 96f, true);
                    }
                    catch
                    {
                        _textMap = Page.CreateEmptyTextMap(); // just return something
                    }
                }
                return _textMap;
            }
        }

        /// <summary>
        /// Loaded from the page on first use and cached; requires PdfPage to be set before the
        /// first access.
        /// </summary>
        internal AnnotationLinkList Links
        {
            get
            {
                if (_hyperlinks == null)
                {
                    _hyperlinks = new AnnotationLinkList();
                    _hyperlinks.Load(_page);
                }
                return _hyperlinks;
            }
        }

        internal Page PdfPage
        {
            get { return _page; }
            set { _page = value; }
        }

        /// <summary>
        /// Creates a new <see cref="RenderFragment"/> that is
        /// "connected to" same logical element.
        /// </summary>
        public override RenderFragment CreateSame()
        {
            // The new fragment shares the render object only; PdfPage, the text map and the links
            // are not carried over.
            return new RenderPdfFragment(RenderObject);
        }


        /// <summary>
        /// Gets <see cref="RenderPdf"/> value that was used to create this
        /// <see cref="RenderFragment"/>.
        /// </summary>
        public new RenderPdf RenderObject
        {
            get { return (RenderPdf)base.RenderObject; }
        }

        #region ITextMap support

        RenderFragment ITextPositionLocator.Fragment
        {
            get { return this; }
        }

        bool ITextPositionLocator.HasText(IC1TextMeasurementContext mc)
        {
            return TextMap.Count > 0;
        }

        /// <summary>
        /// Returns null when the page has no text, when the content bounds have zero width or
        /// height, or when the hit test finds no line. Otherwise it returns the position the text
        /// map reports for the point, using the same pixel translation as CalcHitTest. The
        /// measurement context is not used.
        /// </summary>
        C1DocumentTextPosition ITextPositionLocator.GetNearestTextPosition(IC1TextMeasurementContext mc,
            Point pt, double xOffs, double yOffs)
        {
            var map = TextMap;
            if (map.Count <= 0)
                return null;

            var cb = GetContentBounds();
            if (cb.Width <= 0 || cb.Height <= 0)
                return null;

            // translate coordinates
            cb.X += xOffs;
            cb.Y += yOffs;

            var unit = Document.MeasurementUnits;
            var rc1 = ToPixels(cb, unit);
            var pt1 = ToPixels(pt, unit);

            C1DocumentTextPosition res;
            var ht = map.HitTest((float)(pt1.X - rc1.X), (float)(pt1.Y - rc1.Y));
            if (ht.Pos.LineIndex < 0)
            {
                res = null;
            }
            else
            {
                var cc = FromPixels(HitTestExtensions.ToCaretCoords(ht), unit);
                cc.Offset(cb.X, cb.Y);
                res = new PdfTextPosition { Fragment = this, Pos = ht.Pos, Caret = cc };
            }
            return res;
        }

        /// <summary>
        /// Both ends must be PdfTextPosition values in the same fragment, or null is returned. A
        /// PdfRange is made on one line, and it is null when both ends fall at the same spot.
        /// Because the fragments match, CreateRange takes its single-fragment branch, so the null
        /// document source it is given is not read.
        /// </summary>
        C1DocumentRange ITextPositionLocator.GetTextRange(C1DocumentTextPosition start,
            C1DocumentTextPosition end, IC1TextMeasurementContext mc)
        {
            var s = start as PdfTextPosition;
            var e = end as PdfTextPosition;
            if (s == null || e == null)
                return null;
            if (s.RenderFragment != e.RenderFragment)
                return null;
            if (s.Pos.LineIndex == e.Pos.LineIndex)
                return PdfRange.Create(s, e);

            return MultiPageRange.CreateRange(s, e, null);
        }

        /// <summary>
        /// Expands a position of this fragment to the word containing it. The start caret runs from
        /// quad corner B to A, and the end caret from C to D on the word's last character, which is
        /// marked trailing. Both are shifted by this fragment's offset relative to the page, not by
        /// offsets passed in.
        /// </summary>
        C1DocumentRange ITextPositionLocator.GetEnclosingRange(C1DocumentTextPosition position, IC1TextMeasurementContext mc)
        {
            var s = position as PdfTextPosition;
            if (s == null || s.RenderFragment != this)
                return null;
            int wordStart;
            int wordLength;
            Quadrilateral quad;
            TextMap.GetWord(s.Pos, out wordStart, out wordLength, out quad);

            var unit = Document.MeasurementUnits;
            var offs = GetTopLeftChildrenOffsetRelativeToPage();
            PdfTextPosition ps = new PdfTextPosition { Fragment = this };
            ps.Pos = new MapPos { LineIndex = s.Pos.LineIndex, CharIndex = wordStart, IsTrailing = false };

            ps.Caret = CreateCaretCoords((Point)PointFExtensions.ToPointF(quad.B), (Point)PointFExtensions.ToPointF(quad.A), unit);
            ps.Caret.Offset(offs.X, offs.Y);

            PdfTextPosition pe = new PdfTextPosition { Fragment = this };
            pe.Pos = new MapPos { LineIndex = s.Pos.LineIndex, CharIndex = wordStart + wordLength - 1, IsTrailing = true };
            pe.Caret = CreateCaretCoords((Point)PointFExtensions.ToPointF(quad.C), (Point)PointFExtensions.ToPointF(quad.D), unit);
            pe.Caret.Offset(offs.X, offs.Y);

            return PdfRange.Create(ps, pe);
        }

        /// <summary>
        /// Selection through a builder is not supported; DrawContent paints the selection from the
        /// highlighting manager instead.
        /// </summary>
        void ITextPositionLocator.ApplySelection(IC1TextSelectionBuilder builder)
        {
            throw new NotSupportedException();
        }

        void ITextPositionLocator.ClearSelection(IC1TextSelectionBuilder builder)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Searches the text map at 96 dpi. For each match it builds start and end positions from
        /// the first and last line fragments and their quads, shifted by the page offset, and
        /// passes a PdfFoundPosition to the callback. The first line fragment of each match is
        /// gathered into the result, which is null when nothing matched.
        /// </summary>
        object ITextPositionLocator.FindText(IC1TextMeasurementContext mc, C1FindTextParams fp, FindTextCallback callback)
        {
            var realContentResult = new TextMapFragment();
            var unit = Document.MeasurementUnits;
            var offs = GetTopLeftChildrenOffsetRelativeToPage();
            var params2 = new GrapeCity.Documents.Pdf.FindTextParams(fp.Text, fp.WholeWord, fp.MatchCase,
                96.0f, 96.0f, true, false);
            TextMap.FindText(params2, (found) =>
            {
                var start = found.TextMapFragment[0];
                var end = found.TextMapFragment[found.TextMapFragment.Count - 1];

                var startQuad = found.Bounds[0];
                var endQuad = found.Bounds[found.Bounds.Length - 1];

                var startCaretCoords = CreateCaretCoords((Point)PointFExtensions.ToPointF(startQuad.B), (Point)PointFExtensions.ToPointF(startQuad.A), unit);
                var endCaretCoords = CreateCaretCoords((Point)PointFExtensions.ToPointF(endQuad.C), (Point)PointFExtensions.ToPointF(endQuad.D), unit);
                startCaretCoords.Offset(offs.X, offs.Y);
                endCaretCoords.Offset(offs.X, offs.Y);

                var startPos = new PdfTextPosition
                {
                    Fragment = this,
                    Pos = new MapPos
                    {
                        LineIndex = start.LineIndex,
                        CharIndex = start.StartIndex,
                        IsTrailing = false
                    },
                    Caret = startCaretCoords
                };
                // The end index is inclusive and trailing: StartIndex 10 with Length 4 gives
                // CharIndex 13.
                var endPos = new PdfTextPosition
                {
                    Fragment = this,
                    Pos = new MapPos
                    {
                        LineIndex = end.LineIndex,
                        CharIndex = end.StartIndex + end.Length - 1,
                        IsTrailing = true
                    },
                    Caret = endCaretCoords
                };
                // Page is the fragment's own page property, the same one MultiPageRange reads
                // PageIndex from; it is not the PDF page in _page.
                var fndPos = new PdfFoundPosition(Page, startPos, endPos,
                    found.NearText, found.PositionInNearText, found.TextMapFragment);

                callback(fndPos);
                realContentResult.Add(fndPos.MapFragment[0]);
            });
            if (realContentResult.Count <= 0)
                return null;
            return realContentResult;
        }
        #endregion

        #region PdfTextPosition class

        /// <summary>
        /// Equality requires the same fragment instance, an equal text-map position and an equal
        /// caret; the hash XORs the same three parts, so equal positions hash alike.
        /// </summary>
        internal class PdfTextPosition : C1DocumentTextPosition
        {
            public RenderPdfFragment Fragment;
            public MapPos Pos;
            public C1CaretCoords Caret;

            public override bool Equals(object obj)
            {
                var other = obj as PdfTextPosition;
                if (other == null)
                    return false;
                return Fragment == other.Fragment &&
                       Pos.Equals(other.Pos) &&
                       Caret.Equals(other.Caret);
            }

            public override int GetHashCode()
            {
                return Fragment.GetHashCode() ^ Pos.GetHashCode() ^ Caret.GetHashCode();
            }

            public override RenderFragment RenderFragment
            {
                get { return Fragment; }
            }

            /// <summary>
            /// The caret is already stored in page coordinates and document units, so it is
            /// returned as is.
            /// </summary>
            public override C1CaretCoords PageCoords
            {
                get
                {
                    return Caret;
                }
            }
        }

        #endregion

        #region PdfRange class

        /// <summary>
        /// A selection inside a single text line, held as one line fragment between two positions.
        /// </summary>
        internal class PdfRange : C1DocumentRange
        {
            public PdfTextPosition Start;
            public PdfTextPosition End;
            public TextMapFragment Fragments;

            private PdfRange()
            {
            }

            public override object GetFragmentRange(RenderFragment fragment)
            {
                if (Start.RenderFragment != fragment)
                    return null;
                return Fragments;
            }

            /// <summary>
            /// Fragments always holds exactly one line fragment, built in Create, so only index 0
            /// is read.
            /// </summary>
            public override string GetText()
            {
                return Start.Fragment.TextMap.GetText(Fragments[0]);
            }

            public override void GetPositions(out C1DocumentTextPosition start, out C1DocumentTextPosition end)
            {
                start = Start;
                end = End;
            }

            /// <summary>
            /// Returns null when both positions fall at the same place in the line. Otherwise Start
            /// becomes the earlier position and the fragment spans the gap between them. Example:
            /// c1 = 7 and c2 = 3 swap the ends and give StartIndex 3 and Length 4. The line index
            /// comes from start, because callers pass two positions on the same line.
            /// </summary>
            public static PdfRange Create(PdfTextPosition start, PdfTextPosition end)
            {
                var c1 = start.Pos.PosInLine;
                var c2 = end.Pos.PosInLine;
                if (c1 == c2)
                    return null;

                var resultRange = new PdfRange();
                if (c1 > c2)
                {
                    resultRange.Start = end;
                    resultRange.End = start;
                    resultRange.Fragments = new TextMapFragment(new TextLineFragment
                    {
                        LineIndex = start.Pos.LineIndex,
                        StartIndex = c2,
                        Length = c1 - c2
                    });
                }
                else
                {
                    resultRange.Start = start;
                    resultRange.End = end;
                    resultRange.Fragments = new TextMapFragment(new TextLineFragment
                    {
                        LineIndex = start.Pos.LineIndex,
                        StartIndex = c1,
                        Length = c2 - c1
                    });
                }
                return resultRange;
            }
        }

        #endregion

        #region PdfFoundPosition class

        /// <summary>
        /// A search match: the page, its start and end positions, the surrounding text, and the
        /// full match fragment, which GetFragmentRange returns only for the fragment where the
        /// match starts.
        /// </summary>
        internal class PdfFoundPosition : C1FoundPosition
        {
            private C1Page _page;
            private PdfTextPosition _startPos;
            private PdfTextPosition _endPos;
            private TextMapFragment _frag;
            private string _nearText;
            private int _posInTxt;

            public PdfFoundPosition(C1Page page, PdfTextPosition startPos, PdfTextPosition endPos,
                                        string nearText, int posInTxt, TextMapFragment realContentResult)
            {
                _page = page;
                _startPos = startPos;
                _endPos = endPos;
                _nearText = nearText;
                _posInTxt = posInTxt;
                _frag = realContentResult;
            }

            public override C1Page GetPage()
            {
                return _page;
            }

            public override C1DocumentTextPosition GetStart()
            {
                return _startPos;
            }

            public override C1DocumentTextPosition GetEnd()
            {
                return _endPos;
            }

            public override object GetFragmentRange(RenderFragment fragment)
            {
                if (_startPos.RenderFragment != fragment)
                    return null;
                return _frag;
            }

            public TextMapFragment MapFragment
            {
                get { return _frag; }
            }

            public override string NearText
            {
                get { return _nearText; }
            }

            public override int PositionInNearText
            {
                get { return _posInTxt; }
            }
        }
        #endregion

        #region pdf textmap support class

        /// <summary>
        /// A selection that may cross lines or pages. It keeps one text-map fragment for each page
        /// fragment it touches, plus the text of all of them joined in page order.
        /// </summary>
        internal class MultiPageRange : C1DocumentRange
        {
            private PdfTextPosition _start;
            private PdfTextPosition _end;
            private Dictionary<RenderPdfFragment, TextMapFragment> _fragments = new Dictionary<RenderPdfFragment, TextMapFragment>();
            private string _text;

            private MultiPageRange()
            {
            }

            /// <summary>
            /// Assumes a page's first fragment is a RenderPdfFragment; the cast throws for any
            /// other kind.
            /// </summary>
            private static RenderPdfFragment FirstFromPage(C1Page page)
            {
                return (RenderPdfFragment)page.Fragments[0];
            }

            public override object GetFragmentRange(RenderFragment fragment)
            {
                TextMapFragment rc;
                return _fragments.TryGetValue((RenderPdfFragment)fragment, out rc) ? rc : null;
            }

            public override void GetPositions(out C1DocumentTextPosition start, out C1DocumentTextPosition end)
            {
                start = _start;
                end = _end;
            }

            public override string GetText()
            {
                return _text;
            }

            /// <summary>
            /// _start and _end keep the caller's order even when the ends are swapped below for
            /// page ordering. For two fragments, the earlier page contributes from the start
            /// position to its end, every page strictly between contributes all of its text, and
            /// the later page contributes up to the end position. Example: pages 2 and 5 add pages
            /// 3 and 4 whole. doc is read only in that middle loop.
            /// </summary>
            public static MultiPageRange CreateRange(PdfTextPosition start, PdfTextPosition end,
                C1PdfDocumentSource doc)
            {
                var result = new MultiPageRange();
                result._start = start;
                result._end = end;
                if (start.Fragment != end.Fragment)
                {
                    if (start.Fragment.Page.PageIndex > end.Fragment.Page.PageIndex)
                        Utils.Swap(ref start, ref end);
                    var cur = start.Fragment;
                    TextMapFragment frag;
                    cur.TextMap.GetFragmentFromPos(start.Pos, out frag, out result._text);
                    result._fragments.Add(cur, frag);
                    for (int i = start.Fragment.Page.PageIndex + 1; i <= end.Fragment.Page.PageIndex - 1; i++)
                    {
                        cur = FirstFromPage(doc.GetPage(i));
                        string txt;
                        cur.TextMap.GetFragment(out frag, out txt);
                        result._text += txt;
                        result._fragments.Add(cur, frag);
                    }
                    cur = end.Fragment;
                    cur.TextMap.GetFragmentToPos(end.Pos, out frag, out var txt1);
                    result._text += txt1;
                    result._fragments.Add(cur, frag);
                }
                else
                {
                    // Both ends are in one fragment: take the text between the two positions,
                    // which may be on different lines.
                    var cur = start.Fragment;
                    TextMapFragment frag;
                    cur.TextMap.GetFragment(start.Pos, end.Pos, out frag, out result._text);
                    result._fragments.Add(cur, frag);
                }
                return result;
            }

            /// <summary>
            /// The whole text of one page, or null when no start or end position can be found on
            /// it.
            /// </summary>
            public static MultiPageRange CreateFromPage(C1Page page)
            {
                var rf = FirstFromPage(page);
                var start = rf.GetRangeStart();
                if (start == null)
                    return null;
                var end = rf.GetRangeEnd();
                if (end == null)
                    return null;
                var result = new MultiPageRange();
                result._start = start;
                result._end = end;
                TextMapFragment frag;
                rf.TextMap.GetFragment(out frag, out result._text);
                result._fragments.Add(rf, frag);
                return result;
            }

            /// <summary>
            /// Finds the first page with text by searching forward and the last page with text by
            /// searching backward; returns null when there is none. Every page from the first to
            /// the last is then added whole, including pages between them that have no text.
            /// </summary>
            public static MultiPageRange CreateFromDocument(C1PdfDocumentSource doc)
            {
                int cnt = doc.PageCount;
                PdfTextPosition start = null;
                for (int i = 0; i < cnt && start == null; i++)
                {
                    start = FirstFromPage(doc.GetPage(i)).GetRangeStart();
                }
                if (start == null)
                    return null;

                PdfTextPosition end = null;
                for (int i = cnt - 1; i >= 0 && end == null; i--)
                {
                    end = FirstFromPage(doc.GetPage(i)).GetRangeEnd();
                }
                if (end == null)
                    return null;

                var result = new MultiPageRange();
                result._start = start;
                result._end = end;

                for (int i = start.Fragment.Page.PageIndex; i <= end.Fragment.Page.PageIndex; i++)
                {
                    var rf = FirstFromPage(doc.GetPage(i));
                    TextMapFragment frag;
                    string txt;
                    rf.TextMap.GetFragment(out frag, out txt);
                    result._fragments.Add(rf, frag);
                    result._text += txt;
                }
                return result;
            }

        }
        #endregion
    }
}
