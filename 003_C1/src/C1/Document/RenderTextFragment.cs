using System;
using C1.Interop;
using C1.Document.Util;
using System.Collections.Generic;

namespace C1.Document
{
    /// <summary>
    /// Base class for any text(string-presented) fragment.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public abstract class RenderTextFragment : RenderFragment, IRenderTextSource
    {

        #region object model

        /// <summary>
        /// Render object's fragment containing filled run of the text.
        /// </summary>
        public RenderTextFragment(RenderTextBase renderObject)
            : base(renderObject)
        {
            // Fragments start out marked as ending a paragraph; the splitter that creates
            // continuation fragments can clear the flag.
            NewParagraph = true;
        }

        /// <summary>
        /// Gets the render object the fragment is dependent on.
        /// </summary>
        public new RenderTextBase RenderObject { get { return (RenderTextBase)base.RenderObject; } }

        /// <summary>
        /// Gets or sets the value that determines if the text is followed by newline character or not.
        /// </summary>
        public bool NewParagraph
        {
            get { return GetFlag(c_flgNewParagraph); }
            set { SetFlag(c_flgNewParagraph, value); }
        }

        /// <summary>
        /// Gets or sets the value that determines if the last line should ve fully justified if text justification is used.
        /// </summary>
        public bool JustifyLastLine
        {
            get { return GetFlag(c_flgJustifyLastLine); }
            set { SetFlag(c_flgJustifyLastLine, value); }
        }

        /// <summary>
        /// Gets or sets the value that determines if the vertical lines will be shown.
        /// </summary>
        /// <value>Can be null if vertical lines should not be drawn.</value>
        public bool? VerticalLines
        {
            get
            {
                // The unset state is stored in its own flag bit, so null is distinct from an
                // explicit false.
                if (!GetFlag(c_flgVerticalLinesOptions)) return null;
                return GetFlag(c_flgVerticalLinesOptionsValue);
            }
            set
            {
                // The value bit is written only when a value is given; clearing to null leaves the
                // old value bit but hides it behind the options bit.
                SetFlag(c_flgVerticalLinesOptions, value.HasValue);
                if (value.HasValue)
                    SetFlag(c_flgVerticalLinesOptionsValue, value.Value);
            }
        }

        /// <summary>
        /// Gets or sets index of the first character from the text the fragment displays.
        /// </summary>
        /// <value>0 the default if the fragment takes text from 0 position.</value>
        public int FirstCharIndex { get; set; }

        /// <summary>
        /// Gets or sets the length of text the fragment displays.
        /// </summary>
        /// <value>-1 if the fragment takes all the text from first character.</value>
        public int Length
        {
            get { return _length; }
            // A negative value means the fragment runs to the end of the text.
            set { _length = value; }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Calculates what object the point belongs to.
        /// </summary>
        /// <param name="tmc">Text measurement context.</param>
        /// <param name="hti">Information filed in the method implementation takes the hit testing information.
        /// This parameter cannot be null</param>
        /// <param name="ptPage">Point to calculate hit in the page coordinates.</param>
        /// <param name="clipRectPage">Clip rectangle of the area the point should be inside. If empry rectangle is put as a clip then
        /// there is no clipping area.</param>
        /// <param name="xOffs">Page's x coordinate</param>
        /// <param name="yOffs">Page's y coordinate</param>
        /// <remarks>The method is not intended to that render object which is not shown in the actual layout.</remarks>
        protected internal override void CalcHitTest(IC1TextMeasurementContext tmc, HitTestInfo hti, C1.Interop.Point ptPage, Rect clipRectPage, double xOffs, double yOffs)
        {
            // A fragment without text falls back to the base hit test, as does a point outside the
            // clipped text bounds.
            if (HasText())
            {
                C1.Interop.Rect drawingBoundsPx = GetContentBounds();
                drawingBoundsPx.X += xOffs;
                drawingBoundsPx.Y += yOffs;
                Rect clipBounds = clipRectPage;
                // An empty clip rectangle counts as no clipping per the documented contract, so
                // the intersection result relies on Rect treating empty as unbounded.
                clipBounds.Intersect(drawingBoundsPx);

                if (clipBounds.Contains(ptPage))
                {
                    var du = Document.MeasurementUnits;
                    // The layout works in pixels, so both the content rectangle and the point are
                    // converted from document units before the hit test.
                    var fragContent = C1TextMeasurementContextExt.ToPixels(tmc, drawingBoundsPx, du);
                    var toPix = C1TextMeasurementContextExt.ToPixels(tmc, ptPage, du);
                    C1TextLayout tl = tmc.TextLayout;
                    // The shared layout of the measurement context is rebuilt here; its contents
                    // are overwritten by any later build, so results must be read before another
                    // fragment uses it.
                    BuildTextLayout(tmc, tl, fragContent.Width, fragContent.Height, null, Document.CompatibilityOptions.UseGdiCompatibleTextLayout, du);
                    tl.MeasureAutoSize();
                    tl.MeasureLayout();
                    // The hit point is made relative to the fragment's content origin because the
                    // layout is measured from zero.
                    C1TextLayout.HitTestInfo thti = tl.HitTest(toPix.X - fragContent.X, toPix.Y - fragContent.Y);
                    hti.IsInsideText = thti.IsInside;
                    var caretCoords = C1TextMeasurementContextExt.FromPixels(tmc, thti.CaretCoords, du);
                    // Caret coordinates come back relative to the fragment and are shifted to page
                    // coordinates.
                    caretCoords.Offset(drawingBoundsPx.X, drawingBoundsPx.Y);
                    hti.TextPosition = new FragmentTextPosition(this, thti.TextPosition, thti.Length, caretCoords, thti.IsTrailingHit);
                    hti.Hyperlink = RenderObject.Hyperlink;
                    hti.Fragment = this;
                    // The derived fragment refines the result only when the point lies over actual
                    // glyphs.
                    if (hti.IsInsideText)
                        CalcHitTest(hti, thti);
                }
                else
                    base.CalcHitTest(tmc, hti, ptPage, clipRectPage, xOffs, yOffs);
            }
            else
                base.CalcHitTest(tmc, hti, ptPage, clipRectPage, xOffs, yOffs);
        }

        /// <summary>
        /// Calculates what object the point belongs to. This method is called only if the object is found inside the fragment. 
        /// </summary>
        /// <param name="hti">Filed in the method implementation takes the hit testing information.
        /// This parameter cannot be null</param>
        /// <param name="tlht">The text layout hit testing information which can be used for advanced hit testing such as hit to word or line and so on.</param>
        protected abstract void CalcHitTest(HitTestInfo hti, C1.Document.Util.C1TextLayout.HitTestInfo tlht);

        /// <summary>
        /// Methods draws the content of render object.
        /// </summary>
        /// <param name="graphics">Graphics to draw.</param>
        protected override void DrawContent(C1Graphics graphics, ref FragmentDrawParams fdp)
        {
            // An empty content rectangle would give a zero-size layout, so drawing is skipped.
            if (fdp.ContentBoundsPx.IsEmpty)
                return;

            if (!HasText())
                return;

            Rect rcGen = fdp.ContentBoundsPx;

            // prepare text layout
            C1TextLayout textLayout = graphics.TextLayout;
            BuildTextLayout(graphics, textLayout, rcGen.Width, rcGen.Height, fdp.HighlightingManager, Document.CompatibilityOptions.UseGdiCompatibleTextLayout, Document.MeasurementUnits);
            textLayout.MeasureAutoSize();
            textLayout.MeasureLayout();

            // draw text
            textLayout.Draw(graphics, rcGen.Left, rcGen.Top);
        }

        /// <summary>
        /// Builds the text layout of the fragment.
        /// </summary>
        public void BuildTextLayout(IC1TextMeasurementContext tmc, C1TextLayout tl, double? widthPx, double? heightPx,
            IC1HighlightingManager hm, bool gdiCompatible, UnitTypeEnum du)
        {
            // The layout object is shared and reused, so it is cleared before every build to drop
            // text and settings from the previous fragment.
            tl.Clear();
            tl.MaxWidth = widthPx;
            tl.MaxHeight = heightPx;
            tl.GdiCompatible = gdiCompatible;
            tl.Highlight = hm == null ? null : hm.GetFragmentHighlight(this);
            tl.VerticalLines = VerticalLines;
            var style = RenderObject.Style;
            tl.WordWrap = style.WordWrap;
            tl.RightToLeft = style.RightToLeft;
            tl.NewParagraph = NewParagraph;
            tl.JustifyLastLine = JustifyLastLine;
            tl.LinesAlign = style.TextAlignVert;
            // Line spacing is kept as a percentage, so 150 becomes a factor of 1.5.
            tl.LineSpacing = style.LineSpacing / 100d;
            tl.TextAlign = style.TextAlignHorz;
            // This angle is overwritten below by the text angle; the final layout uses the later
            // value.
            tl.TextAngle = style.Rotation;
            // Indentation needs a measurement context for unit conversion, so without one the
            // indent stays as cleared.
            if (tmc != null)
                tl.TextIndent = C1TextMeasurementContextExt.ToPixelsX(tmc, style.TextIndent, du);

            tl.WritingMode = style.WritingMode;
            tl.TextAngle = style.TextAngle;
            tl.TextFitMode = style.TextFitMode;
            InternalBuildTextLayout(tl);
        }

        /// <summary>
        /// Builds the text layout of the fragment.
        /// </summary>
        protected abstract void InternalBuildTextLayout(C1TextLayout tl);

        /// <summary>
        /// Assings all the properties of the source to this.
        /// </summary>
        /// <remarks>The fragments must be the same type.</remarks>
        /// <param name="source">The fragment the properties copied from.</param>
        public override void AssignFrom(RenderFragment source)
        {
            base.AssignFrom(source);

            // Text range fields are copied only when the source is a text fragment; other types
            // keep just the base properties.
            var rf = source as RenderTextFragment;
            if (rf != null)
            {
                FirstCharIndex = rf.FirstCharIndex;
                Length = rf.Length;
            }
        }

        #endregion

        #region Find-Select text functionality

        /// <summary>
        /// Gets nearest text position to the page point
        /// </summary>
        /// <param name="tmc">Text measurement context</param>
        /// <param name="ptPage">Page point to calculate nearest position text to</param>
        /// <param name="xOffs">Page's x coordinate</param>
        /// <param name="yOffs">Page's y coordinate</param>
        /// <returns><see cref="C1DocumentTextPosition"/> object.</returns>
        public C1DocumentTextPosition GetNearestTextPosition(IC1TextMeasurementContext tmc, C1.Interop.Point ptPage, double xOffs, double yOffs)
        {
            if (!HasText())
                return null;
            C1.Interop.Rect drawingBoundsPx = GetContentBounds();
            // A zero or negative area cannot hold a caret, so no position is returned.
            if (drawingBoundsPx.Width <= 0d || drawingBoundsPx.Height <= 0d)
                return null;
            drawingBoundsPx.X += xOffs;
            drawingBoundsPx.Y += yOffs;
            var du = Document.MeasurementUnits;
            var fragContent = C1TextMeasurementContextExt.ToPixels(tmc, drawingBoundsPx, du);
            var toPix = C1TextMeasurementContextExt.ToPixels(tmc, ptPage, du);
            C1TextLayout tl = tmc.TextLayout;
            BuildTextLayout(tmc, tl, fragContent.Width, fragContent.Height, null, Document.CompatibilityOptions.UseGdiCompatibleTextLayout, du);
            tl.MeasureAutoSize();
            tl.MeasureLayout();
            C1TextLayout.HitTestInfo thti = tl.HitTest(toPix.X - fragContent.X, toPix.Y - fragContent.Y);
            // The caret is placed on the side of the character that was hit, after it for a
            // trailing hit and before it otherwise.
            var caretCoords = thti.IsTrailingHit ? thti.CaretCoordsAfter : thti.CaretCoordsBefore;
            caretCoords = C1TextMeasurementContextExt.FromPixels(tmc, caretCoords, du);
            caretCoords.Offset(drawingBoundsPx.X, drawingBoundsPx.Y);
            return new FragmentTextPosition(this, thti.TextPosition, thti.Length, caretCoords, thti.IsTrailingHit);
        }

        /// <summary>
        /// Find the given text substring
        /// </summary>
        /// <param name="tmc">Text measurement context</param>
        /// <param name="findTextParams">text find parameters</param>
        /// <param name="callback">Callback to invoke when the occurrence of the substring is found</param>
        /// <returns>An object containing all found substrings</returns>
        public object FindText(IC1TextMeasurementContext tmc, C1FindTextParams findTextParams, FindTextCallback callback)
        {
            // get the text of the fragment
            string str = GetText();
            // Empty text cannot hold a match, and no layout is built.
            if (string.IsNullOrEmpty(str))
                return null;

            // find the text
            IList<int> il = Utils.FindTextInstances(findTextParams.Text, str, 0, str.Length, int.MaxValue, true, findTextParams.MatchCase, findTextParams.WholeWord);
            if (il == null || il.Count <= 0)
                return null;

            // prepare text layout
            C1.Interop.Rect drawingBoundsPx = GetContentBounds();
            var du = Document.MeasurementUnits;
            var fragContent = C1TextMeasurementContextExt.ToPixels(tmc, drawingBoundsPx, du);
            C1TextLayout tl = tmc.TextLayout;
            BuildTextLayout(tmc, tl, fragContent.Width, fragContent.Height, null, Document.CompatibilityOptions.UseGdiCompatibleTextLayout, du);
            tl.MeasureAutoSize();
            tl.MeasureLayout();

            // prepare a result object
            var offs = GetTopLeftChildrenOffsetRelativeToPage();
            C1TextRange[] ranges = new C1TextRange[il.Count];
            for (int i = 0; i < il.Count; i++)
            {
                int index = il[i];
                ranges[i] = new C1TextRange(index, findTextParams.Text.Length);

                // calculate levels , page coordinates and near text
                var caretCoords = tl.GetCaretCoords(index, false);
                caretCoords = C1TextMeasurementContextExt.FromPixels(tmc, caretCoords, du);
                caretCoords.Offset(offs.X, offs.Y);
                // The end caret is taken on the trailing side of the last matched character, so
                // for a match of length 3 at index 10 it is after character 12.
                var caretCoordsStart = tl.GetCaretCoords(index + findTextParams.Text.Length - 1, true);
                caretCoordsStart = C1TextMeasurementContextExt.FromPixels(tmc, caretCoordsStart, du);
                caretCoordsStart.Offset(offs.X, offs.Y);
                string lstrNearStr;
                int lnPositionInNearText;
                Utils.GetNearText(str, index, findTextParams.Text.Length, out lstrNearStr, out lnPositionInNearText);
                // Start is a leading hit on the first character and end a trailing hit on the
                // last, so their End values span exactly the match.
                var foundPos = new FoundTextMatch(new FragmentTextPosition(this, index, 1, caretCoords, false),
                    new FragmentTextPosition(this, index + findTextParams.Text.Length - 1, 1, caretCoordsStart, true), lstrNearStr, lnPositionInNearText);
                // The callback is invoked for each match in order, before the combined range is
                // returned.
                callback.Invoke(foundPos);
            }
            return new C1TextBlockRange(ranges);
        }
        #endregion

        #region Selection extensions

        RenderFragment IRenderTextSource.HostFragment
        {
            get { return this; }
        }

        bool IRenderTextSource.HasText(IC1TextMeasurementContext tmc)
        {
            return HasText();
        }

        /// <summary>
        /// A range can only be built when both positions are text positions in the same text
        /// fragment; otherwise null is returned.
        /// </summary>
        C1DocumentRange IRenderTextSource.i(C1DocumentTextPosition start, C1DocumentTextPosition end, IC1TextMeasurementContext tmc)
        {
            var startPos = start as FragmentTextPosition;
            var endPos = end as FragmentTextPosition;
            if (startPos == null || endPos == null
                || startPos.RenderFragment != endPos.RenderFragment
                || !(startPos.RenderFragment is RenderTextFragment))
                return null;
            return TextFragmentRange.Create(startPos, endPos);
        }

        C1DocumentRange IRenderTextSource.l(C1DocumentTextPosition position, IC1TextMeasurementContext tmc)
        {
            var pos = position as FragmentTextPosition;
            // Word selection works only for a position that belongs to this fragment.
            if (pos == null || pos.RenderFragment != this)
                return null;

            // find the word at the position
            int wordStart, wordLength;
            Utils.GetWord(GetText(), pos.Start, out wordStart, out wordLength);
            // No word at the position, for example on whitespace, gives no range.
            if (wordLength <= 0)
                return null;

            // prepare text layout
            C1.Interop.Rect drawingBoundsPx = GetContentBounds();
            var du = Document.MeasurementUnits;
            var fragContent = C1TextMeasurementContextExt.ToPixels(tmc, drawingBoundsPx, du);
            C1TextLayout tl = tmc.TextLayout;
            BuildTextLayout(tmc, tl, fragContent.Width, fragContent.Height, null, Document.CompatibilityOptions.UseGdiCompatibleTextLayout, du);
            tl.MeasureAutoSize();
            tl.MeasureLayout();

            // calculate page coordinates of the word bounds
            var offs = GetTopLeftChildrenOffsetRelativeToPage();
            var caretCoordsStart = C1TextMeasurementContextExt.FromPixels(tmc, tl.GetCaretCoords(wordStart, false), du);
            caretCoordsStart.Offset(offs.X, offs.Y);
            // The word end caret is after its last character, mirroring the search match bounds.
            var caretCoordsEnd = C1TextMeasurementContextExt.FromPixels(tmc, tl.GetCaretCoords(wordStart + wordLength - 1, true), du);
            caretCoordsEnd.Offset(offs.X, offs.Y);
            return TextFragmentRange.Create(new FragmentTextPosition(this, wordStart, 1, caretCoordsStart, false),
                new FragmentTextPosition(this, wordStart + wordLength - 1, 1, caretCoordsEnd, true));
        }

        void IRenderTextSource.m(IC1TextSelectionBuilder builder)
        {
            string text = GetText();
            if (string.IsNullOrEmpty(text))
                return;
            // The whole text is added as one block covering the fragment, with the full range
            // highlighted.
            builder.AddTextBlock(text, new C1.Interop.Rect(Utils.ZeroPoint, builder.FragmentSizePx));
            builder.AddHighlight(C1TextBlockRange.Full);
        }

        void IRenderTextSource.n(IC1TextSelectionBuilder builder)
        {
            C1TextLayout tl = builder.TextMeasurementContext.TextLayout;
            BuildTextLayout(builder.TextMeasurementContext, tl, builder.FragmentSizePx.Width, builder.FragmentSizePx.Height, null, Document.CompatibilityOptions.UseGdiCompatibleTextLayout, Document.MeasurementUnits);
            tl.MeasureAutoSize();
            tl.MeasureLayout();
            tl.BuildSelection(builder);
        }

        public override string ToString()
        {
            return base.ToString();
        }
        #endregion

        /// <summary>
        /// Gets text of the fragment.
        /// </summary>
        public abstract string GetText();

        /// <summary>
        /// Gets the "text exists" state
        /// </summary>
        public abstract bool HasText();

        private int _length = -1;
        protected const int c_flgMax = 128;
        const int c_flgNewParagraph = 0x10;
        const int c_flgJustifyLastLine = 0x20;
        const int c_flgVerticalLinesOptionsValue = 0x40;
        const int c_flgVerticalLinesOptions = 0x80;

        #region text selection search

        private class FoundTextMatch : C1FoundPosition
        {
            private FragmentTextPosition _start;
            private FragmentTextPosition _end;
            private string _nearText;
            private int _posInNearText;
            private C1TextBlockRange _range;

            public FoundTextMatch(FragmentTextPosition start, FragmentTextPosition end, string nearText, int posInNearText)
            {
                _start = start;
                _end = end;
                _nearText = nearText;
                _posInNearText = posInNearText;
                // The range runs from the caret before the first character to the caret after the
                // last, so its length equals the match length.
                _range =  new C1TextBlockRange(new[] {new C1TextRange(_start.End, _end.End - _start.End)});
            }

            public override C1Page GetPage()
            {
                return _start.RenderFragment.Page;
            }

            public override C1DocumentTextPosition GetStart()
            {
                return _start;
            }

            public override C1DocumentTextPosition GetEnd()
            {
                return _end;
            }

            public override object GetFragmentRange(RenderFragment rf)
            {
                // The match belongs to exactly one fragment; other fragments get no range.
                if (_start.Fragment != rf)
                    return null;
                return _range;
            }

            public override string NearText
            {

                get { return _nearText; }
            }

            public override int PositionInNearText
            {
                get { return _posInNearText; }
            }
        }

        private class TextFragmentRange : C1DocumentRange
        {
            private RenderTextFragment _tf;
            private C1TextBlockRange _range;
            private FragmentTextPosition _startPos;
            private FragmentTextPosition _endPos;

            private TextFragmentRange()
            {
            }


            public override object GetFragmentRange(RenderFragment rf)
            {
                if (rf != _tf)
                    return null;
                return _range;
            }


            public override String GetText()
            {
                // Only the first range is read; a range built by Create always holds exactly one.
                return _tf.GetText().Substring(_range[0].StartPosition, _range[0].Length);
            }


            public override void GetPositions(out C1DocumentTextPosition startPosition, out C1DocumentTextPosition endPosition)
            {
                startPosition = _startPos;
                endPosition = _endPos;
            }


            public static TextFragmentRange Create(FragmentTextPosition start, FragmentTextPosition end)
            {
                // End values are caret offsets, so leading and trailing hits are compared on equal
                // terms.
                int startPos = start.End;
                int endPos = end.End;

                TextFragmentRange ts = new TextFragmentRange();
                ts._tf = (RenderTextFragment)start.RenderFragment;

                // Positions are ordered so the stored start is always the lower offset and the
                // range length is never negative; equal offsets give an empty range.
                if (startPos < endPos)
                {
                    ts._startPos = start;
                    ts._endPos = end;
                    ts._range = new C1TextBlockRange(new[]
                                        {
                                            new C1TextRange(startPos, endPos - startPos)
                                        });
                }
                else
                {
                    ts._startPos = end;
                    ts._endPos = start;
                    ts._range = new C1TextBlockRange(new[]
                                        {
                                            new C1TextRange(endPos, startPos - endPos)
                                        });
                }

                return ts;
            }

        }

        #endregion
    }
}
