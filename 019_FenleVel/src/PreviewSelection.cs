/*
 * Tracks a text selection over the pages of a preview pane, built from mouse drags, word clicks,
 * select-all and text search, and turns it into screen rectangles, copied lines and metafile
 * record fragments. The selection is anchored on one page (_selectedPageNo) and stored as one
 * SelectionRange per page, in a list that starts at the anchor page and runs outward in the
 * direction given by _selectionExpanding. Mouse selection goes BeginSelection, then any number of
 * ExtendSelection calls, then EndSelection, and each advance rebuilds every range but the anchor's
 * from that anchor. Search and word selection join a page's lines into one string through
 * GetPageText, which keeps a per-character map back to line and offset so a match can be turned
 * into a range. A change of the pane's Document or pages clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using C1.Win.FenleVel;
using C1.FenleVel.Export;

/// <summary>
/// A single FenleVelPane's text selection utility.
/// </summary>
internal class PreviewSelection
{
    /// <summary>
    /// Pane whose pages and DPI are used for every coordinate and line lookup.
    /// </summary>
    FenleVelPane _previewPane;
    /// <summary>
    /// Page on which the selection is anchored; -1 while nothing is selected, which IsCollapsed
    /// treats as empty.
    /// </summary>
    Int32 _selectedPageNo = -1;
    /// <summary>
    /// One range per selected page; index 0 is the anchor page, and index i is page anchor+i when
    /// IsForward, anchor-i otherwise (see GetSelectedTextBounds).
    /// </summary>
    List<SelectionRange> _selectedTextBounds = new List<SelectionRange>();
    /// <summary>
    /// True when the selection runs from the anchor toward later pages or lines; it decides how
    /// SelectionRange values are read and where pages sit in the list.
    /// </summary>
    bool _selectionExpanding = true;
    /// <summary>
    /// Set while the selection may still be advanced; ExtendSelection throws when it is false.
    /// </summary>
    bool _selectionInProgress = false;

    /// <summary>
    /// Creates a new PreviewSelection.
    /// </summary>
    /// <param name="previewPane">The owner FenleVelPane.</param>
    internal PreviewSelection(FenleVelPane previewPane)
    {
        _previewPane = previewPane;
        // Reset runs before the handlers are attached, so the selection starts empty with forward
        // direction.
        Reset();
        // A new Document makes stored page numbers and line indexes meaningless, so the handler
        // clears the selection.
        this._previewPane.PropertyChanged += new PropertyChangedEventHandler(OnPreviewPropertyChanged);
        _previewPane.Pages.PagesChanging += new PagesChangeEventHandler(OnPagesChanging);
    }

    /// <summary>
    /// The owner FenleVelPane of this selection.
    /// </summary>
    internal FenleVelPane Pane
    {
        get 
        {
            return _previewPane; 
        }
    }

    #region Methods
    #region public
    /// <summary>
    /// Returns selected text rectangles of the specified page.
    /// </summary>
    /// <param name="pageNo">The index of page to inspect.</param>
    /// <returns>Selected text rectangles of the specified page.</returns>
    internal Rectangle[] GetRectangles(Int32 pageNo)
    {
        // Null means the page lies outside the selection, which gives an empty array rather than
        // an error.
        SelectionRange selectedTextBounds = GetSelectedTextBounds(pageNo);
        if(selectedTextBounds == null)
            return new Rectangle[0];
        Rectangle[] rects = new Rectangle[selectedTextBounds.Count];
        ScaledMetafile renderer = _previewPane.Pages[pageNo].GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
        // Lines are read top to bottom whatever the direction; GetFirstIndex and GetLastIndex turn
        // the anchored range into that order.
        Int32 startIndx = selectedTextBounds.GetFirstIndex(IsForward);
        Int32 lastIndx = selectedTextBounds.GetLastIndex(IsForward);

        for(Int32 lineIndex = startIndx, rectIndex = 0; lineIndex <= lastIndx; lineIndex++, rectIndex++)
        {
            LineInfo info = renderer.GetLineInfo(lineIndex);
            if (lineIndex == startIndx)
            {
                // The first line runs from the start offset to the line end, or to the end offset
                // when it is also the last line; offsets 2 and 6 give GetCharRange(2, 4).
                Int32 startPos = selectedTextBounds.GetStartOffset(IsForward, info.Text.Length);
                Int32 endPos = (lineIndex == lastIndx) ? selectedTextBounds.GetEndOffset(IsForward, info.Text.Length) : info.Text.Length;
                rects[rectIndex] = info.GetCharRange(startPos, endPos - startPos);
            }
            else if (lineIndex == lastIndx)
            {
                rects[rectIndex] = info.GetCharRange(0, selectedTextBounds.GetEndOffset(IsForward, info.Text.Length));
            }
            else
            {
                // Lines between the first and last are wholly selected, so their full bounds are
                // used.
                rects[rectIndex] = info.Bounds;
            }
            // Rectangles are computed in page units and mapped to screen here, so they follow the
            // pane's current DPI.
            rects[rectIndex] = renderer.PageToScreen(rects[rectIndex]);
        }
        return rects;
    }

    /// <summary>
    /// Shows whether selection is empty.
    /// </summary>
    internal bool IsCollapsed
    {
        get
        {
            // Checks in order: no anchor, no ranges, more than one page (never empty), then the
            // single range's line count.
            if (_selectedPageNo == -1)
                return true;
            if (_selectedTextBounds.Count == 0)
                return true;
            if (_selectedTextBounds.Count > 1)
                return false;
            SelectionRange lastBounds = _selectedTextBounds[_selectedTextBounds.Count - 1];
            if (lastBounds.Count == 0)
                return true;
            if (lastBounds.Count > 1)
                return false;
            // One line with EndOffset 0 is what BeginTextSelection leaves, a caret with no
            // characters, since start and end offsets are then equal in either direction.
            return (lastBounds.EndOffset == 0);
        }
    }

    /// <summary>
    /// Shows whether mouse selection is in progress.
    /// </summary>
    internal bool IsExtending
    {
        get 
        { 
            return _selectionInProgress; 
        }
    }

    /// <summary>
    /// Gets a flag that indicates whether the selection goes forward from its anchor.
    /// </summary>
    internal bool IsForward
    {
        get
        {
            return _selectionExpanding;
        }
    }

    /// <summary>
    /// Gets index of the first selected page.
    /// </summary>
    internal Int32 FirstPage
    {
        get
        {
            if (IsForward)
                return _selectedPageNo;
            // Backward, the anchor is the last selected page; anchor 5 with 3 ranges gives first
            // page 3. With no anchor and no ranges the forward branch returns -1 while RangeCount
            // is 0.
            return _selectedPageNo - _selectedTextBounds.Count + 1;
        }
    }

    /// <summary>
    /// Gets count of the selected regions.
    /// </summary>
    internal Int32 RangeCount
    {
        get { return _selectedTextBounds.Count; }
    }

    /// <summary>
    /// Returns true if <paramref name="pageNo"/> is selected page.
    /// </summary>
    /// <param name="pageNo">Number of page.</param>
    /// <returns>True if page is selected</returns>
    internal bool ContainsPage(Int32 pageNo)
    {
        Int32 firstPage = FirstPage;
        Int32 count = RangeCount;
        // Half-open test: pages firstPage through firstPage + count - 1 are selected.
        return (pageNo >= firstPage) && (pageNo < (firstPage + count));
    }
    #region Selected text getting methods
    /// <summary>
    /// Returns all selected text by lines.
    /// </summary>
    /// <param name="pageIndex">Index of page.</param>
    /// <returns>A collection of strings.</returns>
    internal List<string> GetLines(Int32 pageIndex)
    {
        List<string> res = new List<string>();
        // An unselected page yields an empty list; a selected one yields at least one string, one
        // per group of joined lines.
        EnumPageSelectedText(res, pageIndex);
        return res;
    }

    #endregion

    #region Text selection methods
    /// <summary>
    /// Begins text selection from a specified point.
    /// </summary>
    /// <param name="point">Start point.</param>
    internal void BeginSelection(Point point)
    {
        // The previous selection is dropped even when the point turns out to be off every page.
        Reset();
        int docIndx;
        PointF docPoint;
        // An off-page point leaves the selection empty and not in progress, so a later
        // ExtendSelection throws.
        if (!_previewPane.ClientToDocument(point, out docIndx, out docPoint))
            return;
        PreviewPageBase page = _previewPane.Pages[docIndx];
        ScaledMetafile renderer = page.GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
        // Document coordinates are converted to the page's own metafile units, which line lookup
        // expects.
        Point pagePoint = renderer.ScreenToPage(docPoint);
        BeginTextSelection(docIndx, pagePoint);
    }

    /// <summary>
    /// Advances text selection to a specified point.
    /// </summary>
    /// <param name="point">Point to advance selection.</param>
    internal void ExtendSelection(Point point)
    {
        // Calling without BeginSelection, ResumeSelection or a search first is a usage error.
        if (!_selectionInProgress)
            throw new ArgumentException();
        int docIndx;
        PointF docPoint;
        // Points off every page are ignored and the last extent is kept.
        if (!_previewPane.ClientToDocument(point, out docIndx, out docPoint))
            return;
        PreviewPageBase page = _previewPane.Pages[docIndx];
        ScaledMetafile renderer = page.GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
        Point pagePoint = renderer.ScreenToPage(docPoint);
        AdvanceTextSelection(docIndx, pagePoint);
    }

    /// <summary>
    /// Ends text selection.
    /// </summary>
    internal void EndSelection()
    {
        if (!_selectionInProgress)
            return;
        // Only the in-progress flag changes; the ranges stay, so the selection remains visible and
        // copyable.
        _selectionInProgress = false;
    }

    /// <summary>
    /// Resumes text selection, or begins a new one if the selection is empty.
    /// </summary>
    internal void ResumeSelection()
    {
        if (_selectionInProgress)
            return;
        // An empty selection cannot be resumed, so a new one is started at the top-left of page 0
        // instead.
        if (IsCollapsed)
        {
            Reset();
            BeginTextSelection(0, Point.Empty);
            return;
        }
        // A non-empty selection keeps its anchor, so the next advance extends from the same
        // starting point.
        _selectionInProgress = true;
    }

    /// <summary>
    /// Aborts text selection and clears it as well.
    /// </summary>
    internal void Reset()
    {
        EndSelection();
        this._selectedPageNo = -1;
        this._selectionInProgress = false;
        // Forward is the default, so GetSelectedTextBounds and the SelectionRange getters read new
        // ranges as running from the anchor toward the end.
        this._selectionExpanding = true;
        this._selectedTextBounds.Clear();
    }

    /// <summary>
    /// Selects all text of the document.
    /// </summary>
    internal void SelectAll()
    {
        Reset();
        if (this._previewPane.Pages.IsEmpty)
            return;
        // Page 0 is the anchor and direction stays forward, so range i belongs to page i.
        this._selectedPageNo = 0;
        for (int pageNo = this._selectedPageNo; pageNo <= this._previewPane.Pages.Count - 1; pageNo++)
        {
            SelectionRange rec = new SelectionRange();
            rec.SetFullPage(this._previewPane, this._previewPane.Pages[pageNo]);
            this._selectedTextBounds.Add(rec);
        }
    }
    #region SelectAll methods
    /// <summary>
    /// Selects all text on one page.
    /// </summary>
    /// <param name="pageNo">Page to select on.</param>
    internal void SelectPage(int pageNo)
    {
        Reset();
        if (this._previewPane.Pages.IsEmpty)
            return;
        // Checked only when pages exist; an empty document leaves the selection cleared without an
        // exception.
        if (pageNo < 0 || pageNo >= this._previewPane.Pages.Count)
            throw new IndexOutOfRangeException();
        this._selectedPageNo = pageNo;    
        SelectionRange rec = new SelectionRange();
        rec.SetFullPage(this._previewPane, this._previewPane.Pages[pageNo]);
        this._selectedTextBounds.Add(rec);
    }
    #endregion

    /// <summary>
    /// Selects the word at a specified point.
    /// </summary>
    /// <param name="point">Client point.</param>
    /// <returns>True if a word was selected.</returns>
    internal bool SelectWordAt(Point point)
    {
        Reset();
        PointF docPoint;
        // The out argument writes the anchor page directly; on failure the range list is still
        // empty, so IsCollapsed stays true.
        if (!_previewPane.ClientToDocument(point, out _selectedPageNo, out docPoint))
            return false;
        PreviewPageBase page = _previewPane.Pages[_selectedPageNo];
        ScaledMetafile renderer = page.GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
        Point pagePoint = renderer.ScreenToPage(docPoint);
        LineInfo pointLine = renderer.GetLineInfo(pagePoint);
        Int32 pos = pointLine.PositionOf(pagePoint);
        Int32 lineIndex = pointLine.LineIndex;
        Int32 startLine, lastLine;
        // The word is looked for in the block of lines whose bounds join the clicked line, so a
        // word split over joined text runs can still be found.
        CountDocLines(renderer, pointLine, out startLine, out lastLine);
        Int32 textPos;
        ArrayList indexValues = new ArrayList();
        // textPos is the index in the joined text of the clicked character, and indexValues maps
        // every character of that text back to its line and offset.
        String text = GetPageText(page, startLine, lastLine, lineIndex, pos, out textPos, indexValues);
        Int32 wordIndex, wordLength;
        FindWordBounds(text, textPos, out wordIndex, out wordLength);
        // Zero length means no letter or digit run at or right after the clicked character;
        // nothing is selected, though the anchor page stays set.
        if (wordLength == 0)
            return false;
        TextPosition startRecord = (TextPosition)indexValues[wordIndex];
        TextPosition lastRecord = (TextPosition)indexValues[wordIndex + wordLength - 1];
        SelectionRange rec = new SelectionRange();
        rec.StartIndex = startRecord.LineIndex;
        // The range uses forward encoding, the direction Reset left; Count spans from the first
        // character's line to the last character's line.
        rec.Count = lastRecord.LineIndex - startRecord.LineIndex + 1;
        rec.StartOffset = startRecord.CharOffset;
        // For one line EndOffset is a length, for several an exclusive end on the last line;
        // offsets 3 to 7 on one line give StartOffset 3 and EndOffset 5.
        rec.EndOffset = lastRecord.CharOffset + 1 - ((rec.Count == 1) ? rec.StartOffset : 0);
        this._selectedTextBounds.Add(rec);
        return true;
    }

    /// <summary>
    /// Selects a given text fragment.
    /// </summary>
    /// <param name="fragment">Text fragment to select.</param>
    internal void SelectFragment(C1TextFragment fragment)
    {
        Reset();
        PreviewPageBase page = _previewPane.Pages[fragment.PageIdx];
        ScaledMetafile renderer = page.GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
        Int32 textIndex;
        ArrayList indexValues = new ArrayList();
        // Fragment positions index the whole-page text as FindAll builds it, so the same call over
        // all lines is needed for them to map back.
        GetPageText(page, 0, renderer.LinesCount - 1, 0, 0, out textIndex, indexValues);
        TextPosition startRecord = (TextPosition)indexValues[fragment.StartPos];
        // The last character's record marks the fragment's end; a fragment beyond the current page
        // text would throw here.
        TextPosition lastRecord = (TextPosition)indexValues[fragment.StartPos + fragment.Text.Length - 1];
        this._selectedPageNo = fragment.PageIdx;
        SelectionRange rec = new SelectionRange();
        rec.StartIndex = startRecord.LineIndex;
        rec.Count = lastRecord.LineIndex - startRecord.LineIndex + 1;
        rec.StartOffset = startRecord.CharOffset;
        rec.EndOffset = lastRecord.CharOffset + 1 - ((rec.Count == 1) ? rec.StartOffset : 0);
        this._selectedTextBounds.Add(rec);
    }

    /// <summary>
    /// Finds all text fragments of a given query.
    /// </summary>
    /// <param name="query">Text to search for.</param>
    /// <param name="matchCase">Indicates whether search is case sensitive.</param>
    /// <param name="wholeWord">Indicates whether search should look for whole words only.</param>
    /// <param name="findBackward">Indicates the search direction.</param>
    /// <returns>An array of text fragments.</returns>
    internal C1TextFragment[] FindAll(String query, Boolean matchCase, Boolean wholeWord, Boolean findBackward)
    {
        if (_previewPane.Pages.IsEmpty)
            return new C1TextFragment[0];
        if (query.Length == 0)
            return new C1TextFragment[0];
        List<C1TextFragment> fragments = new List<C1TextFragment>();

        // pageFirst, pageLim and dir walk pages ascending or descending; pageLim is one step past
        // the last page visited.
        int pageFirst = findBackward ? _previewPane.Pages.Count - 1 : 0;
        int pageLim = findBackward ? -1 : _previewPane.Pages.Count;
        int dir = findBackward ? -1 : 1;

        for (Int32 indx = pageFirst; indx != pageLim; indx += dir)
        {
            PreviewPageBase page = _previewPane.Pages[indx];
            ScaledMetafile renderer = page.GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
            Int32 textIndex;
            ArrayList indexValues = new ArrayList();
            // Each page's whole text is joined, and the map turns a match index back into a line
            // position.
            String pageText = GetPageText(page, 0, renderer.LinesCount - 1, 0, 0, out textIndex, indexValues);
            // Backward searches start at the last character; Int32.MaxValue is passed where Find
            // passes 1, and every returned index is turned into a fragment.
            Int32[] results = TextSearch2.FindOccurrences(query, pageText, findBackward ? pageText.Length - 1 : 0,
                pageText.Length, Int32.MaxValue, !findBackward, matchCase, wholeWord);
            foreach (Int32 index in results)
            {
                C1TextFragment fragment = new C1TextFragment(indx, index, query.Length);
                TextPosition record = (TextPosition)indexValues[index];
                LineInfo info = renderer.GetLineInfo(record.LineIndex);
                // Prefix and Suffix are cut from the line the match starts on, giving the match's
                // context on that line.
                fragment.Prefix = info.Text.Substring(0, record.CharOffset);
                // Matches that run past the end of their starting line are dropped, so each
                // fragment's text lies within one line.
                if (info.Text.Length >= record.CharOffset + query.Length)
                {
                    // The text is taken from the page, not the query, so it keeps the page's
                    // casing when matchCase is false.
                    fragment.Text = info.Text.Substring(record.CharOffset, query.Length);
                    fragment.Suffix = info.Text.Substring(record.CharOffset + query.Length);
                    fragments.Add(fragment);
                }
            }
        }
        return fragments.ToArray();
    }

    /// <summary>
    /// Finds and selects the first fragment in reversed or direct order.
    /// </summary>
    /// <param name="text">Search text.</param>
    /// <param name="beginFromCurrent">Indicates whether search should start from current selection.</param>
    /// <param name="forward">Indicates the search direction.</param>
    /// <param name="matchCase">Indicates whether search is case sensitive.</param>
    /// <param name="wholeWord">Indicates whether search should look for whole words only.</param>
    /// <returns>True if text fragment was found.</returns>
    internal bool Find(String text, Boolean beginFromCurrent,
        Boolean forward, Boolean matchCase, Boolean wholeWord)
    {
        if (_previewPane.Pages.IsEmpty)
            return false;
        if (text.Length == 0)
            return false;
        // Any mouse selection in progress is closed before the search reuses the selection state.
        EndSelection();
        // Only a non-empty selection can be continued; otherwise the search covers the document
        // from its first or last page.
        beginFromCurrent = beginFromCurrent && !IsCollapsed;
        // Continuing starts at the anchor page, which is _selectedPageNo rather than FirstPage.
        Int32 pageFirst = beginFromCurrent ? _selectedPageNo : forward ? 0 : _previewPane.Pages.Count - 1;
        Int32 pageLim = forward ? _previewPane.Pages.Count : -1;
        Int32 dir = forward ? 1 : -1;
        // initial and final are the top-left and far bottom-right page points, swapped for a
        // backward search, so selecting from one to the other covers the whole page.
        Point initial = forward ? Point.Empty : new Point(Int32.MaxValue - 1, Int32.MaxValue - 1);
        Point final = forward ? new Point(Int32.MaxValue - 1, Int32.MaxValue - 1) : Point.Empty;
        for (Int32 indx = pageFirst; indx != pageLim; indx += dir)
        {
            if (beginFromCurrent && indx == pageFirst)
            {
                // On the starting page the current anchor is kept and the selection is stretched
                // to the page end, or to the page start backward, so only text on that side of the
                // anchor is searched.
                ResumeSelection();
                AdvanceTextSelection(indx, final);
            }
            else
            {
                // Every other page gets a fresh selection of all its text in the search direction.
                Reset();
                BeginTextSelection(indx, initial);
                AdvanceTextSelection(indx, final);
            }
            PreviewPageBase page = _previewPane.Pages[indx];
            ScaledMetafile renderer = page.GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
            SelectionRange selectedTextBounds = GetSelectedTextBounds(indx);
            Int32 textIndex;
            ArrayList indexValues = new ArrayList();
            Int32 startIndx = selectedTextBounds.GetFirstIndex(IsForward);
            Int32 lastIndx = selectedTextBounds.GetLastIndex(IsForward);
            // The selection here only picks the lines; the text is built from just those lines and
            // blockStart is not used.
            String pageText = GetPageText(page, startIndx, lastIndx, 0, 0, out textIndex, indexValues);
            Int32[] results;
            if (beginFromCurrent && indx == pageFirst)
            {
                if (forward)
                {
                    Int32 startPos = selectedTextBounds.GetStartOffset(IsForward, renderer.GetLineInfo(startIndx).Text.Length);
                    // The search begins one past the selection's start offset, counted in the text
                    // of the selected lines.
                    results = TextSearch2.FindOccurrences(text, pageText, startPos + 1, Int32.MaxValue, 1, forward, matchCase, wholeWord);
                }
                else
                {
                    Int32 lastLineLength = renderer.GetLineInfo(lastIndx).Text.Length;
                    Int32 endPos = selectedTextBounds.GetEndOffset(IsForward, lastLineLength);
                    results = TextSearch2.FindOccurrences(text, pageText, pageText.Length - lastLineLength + endPos - 1,
                        Int32.MaxValue, 1, forward, matchCase, wholeWord);
                }
            }
            else if (forward)
            {
                results = TextSearch2.FindOccurrences(text, pageText, 0, Int32.MaxValue, 1, forward, matchCase, wholeWord);
            }
            else
            {
                results = TextSearch2.FindOccurrences(text, pageText, pageText.Length - 1, Int32.MaxValue, 1, forward, matchCase, wholeWord);
            }
            // Only a single result is accepted, given as its index in pageText.
            Int32 indxFoundText = (results.Length == 1) ? results[0] : -1;
            if (indxFoundText >= 0)
            {
                // The probe selection is replaced by a forward range over exactly the match,
                // anchored on this page.
                Reset();
                _selectedPageNo = indx;
                TextPosition startRecord = (TextPosition)indexValues[indxFoundText];
                TextPosition lastRecord = (TextPosition)indexValues[indxFoundText + text.Length - 1];
                SelectionRange rec = new SelectionRange();
                rec.StartIndex = startRecord.LineIndex;
                rec.Count = lastRecord.LineIndex - startRecord.LineIndex + 1;
                rec.StartOffset = startRecord.CharOffset;
                rec.EndOffset = lastRecord.CharOffset + 1 - ((rec.Count == 1) ? rec.StartOffset : 0);
                this._selectedTextBounds.Add(rec);
                return true;
            }
        }
        // When nothing matches the probe selection is cleared, so a failed search also removes the
        // previous selection.
        Reset();
        return false;
    }
    #region Selection mouse control methods
    /// <summary>
    /// Begins the mouse text selection (that may be expanded with advance methods).
    /// </summary>
    /// <param name="pageNo">Index of page where selection will start.</param>
    /// <param name="pagePoint">Start point.</param>
    void BeginTextSelection(Int32 pageNo, Point pagePoint)
    {
        // Callers Reset first; this only appends, so the new range must become index 0 of an empty
        // list.
        this._selectedPageNo = pageNo;
        LineInfo info = this._previewPane.Pages[_selectedPageNo].GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY).GetLineInfo(pagePoint);
        SelectionRange rec = new SelectionRange();
        rec.StartIndex = info.LineIndex;
        // A point before the line's text gives a negative position, clamped to the line start.
        rec.StartOffset = Math.Max(info.PositionOf(pagePoint), 0);
        rec.Count = 1;
        // Count 1 with EndOffset 0 is a collapsed caret; the selection starts in progress so it
        // can be advanced.
        rec.EndOffset = 0;
        this._selectedTextBounds.Add(rec);
        this._selectionInProgress = true;
    }

    /// <summary>
    /// Advances selection to a specified point.
    /// </summary>
    /// <param name="pageNo">Page that contains this point.</param>
    /// <param name="pagePoint">Point to advance to.</param>
    void AdvanceTextSelection(Int32 pageNo, Point pagePoint)
    {
        // Every advance rebuilds from the anchor, so ranges from a previous advance beyond index 0
        // are dropped first.
        this._selectedTextBounds.RemoveRange(1, this._selectedTextBounds.Count - 1);
        if (pageNo != this._selectedPageNo)
        {
            // Moving to another page fixes the direction by page order; on the anchor page it is
            // decided below from line and offset.
            this._selectionExpanding = (pageNo > this._selectedPageNo);
            SelectionRange rec = GetSelectedTextBounds(_selectedPageNo);
            PreviewPageBase ownerPage = this._previewPane.Pages[_selectedPageNo];
            ScaledMetafile renderer = ownerPage.GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
            if (this._selectionExpanding)
            {
                LineInfo oldInfo = renderer.GetLineInfo(renderer.LinesCount - 1);
                rec.Count = renderer.LinesCount - rec.StartIndex;
                rec.EndOffset = oldInfo.Text.Length - (rec.Count == 1 ? rec.StartOffset : 0);
                for (Int32 nextPageNo = (this._selectedPageNo + 1); nextPageNo <= pageNo; nextPageNo++)
                {
                    rec = new SelectionRange();
                    // Pages between the anchor and the target are wholly selected; the target
                    // page's range is then narrowed in the block below.
                    rec.SetFullPage(this._previewPane, this._previewPane.Pages[nextPageNo]);
                    this._selectedTextBounds.Add(rec);
                }
            }
            else
            {
                LineInfo oldInfo = renderer.GetLineInfo(0);
                rec.Count = rec.StartIndex + 1;
                rec.EndOffset = rec.Count == 1 ? rec.StartOffset : oldInfo.Text.Length;
                for (Int32 nextPageNo = (this._selectedPageNo - 1); nextPageNo >= pageNo; nextPageNo--)
                {
                    rec = new SelectionRange();
                    // Pages before the anchor are filled in backward encoding, anchored on their
                    // last line.
                    rec.SetLastPage(this._previewPane, this._previewPane.Pages[nextPageNo]);
                    this._selectedTextBounds.Add(rec);
                }
            }
        }
        {
            // rec is the target page's range: the anchor range on the anchor page, otherwise the
            // range just added for it.
            SelectionRange rec = GetSelectedTextBounds(pageNo);
            PreviewPageBase ownerPage = this._previewPane.Pages[pageNo];
            ScaledMetafile renderer = ownerPage.GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
            LineInfo curInfo = renderer.GetLineInfo(pagePoint);
            Int32 pos = curInfo.PositionOf(pagePoint);
            // The sign of this comparison tells which side of the line the point falls on when it
            // is not over a character.
            Int32 compare = ((IComparable)curInfo).CompareTo(pagePoint);
            if (curInfo.LineIndex == rec.StartIndex)
            {
                if (pageNo == this._selectedPageNo)
                    this._selectionExpanding = ((compare < 0) || (pos >= rec.StartOffset));
                rec.Count = 1;
                if (pos < 0)
                    pos = ((compare < 0) ? (curInfo.Text.Length - 1) : -1);
                if (this._selectionExpanding)
                {
                    // Forward one-line EndOffset is a length that includes pos; StartOffset 2 and
                    // pos 5 give 4, covering characters 2 to 5.
                    rec.EndOffset = pos - rec.StartOffset + 1;
                    return;
                }
                else
                {
                    // Backward one-line EndOffset counts back from the anchor; StartOffset 5 and
                    // pos 2 give 2, so GetStartOffset yields 3 and GetEndOffset 5.
                    rec.EndOffset = rec.StartOffset - pos - 1;
                    return;
                }
            }
            if (curInfo.LineIndex > rec.StartIndex)
            {
                if (pageNo == this._selectedPageNo)
                    this._selectionExpanding = true;
                // Point below the anchor line: the range spans down to it and EndOffset becomes
                // the exclusive end on that line.
                rec.Count = curInfo.LineIndex - rec.StartIndex + 1;
                if (pos < 0)
                    pos = (compare > 0) ? -1 : (curInfo.Text.Length - 1);
                rec.EndOffset = pos + 1;
                return;
            }
            if (pageNo == this._selectedPageNo)
                this._selectionExpanding = false;
            // Point above the anchor line: EndOffset is measured from the line end so
            // GetStartOffset gives back pos; length 20 and pos 6 give 14.
            rec.Count = rec.StartIndex - curInfo.LineIndex + 1;
            if (pos < 0)
                pos = (compare > 0) ? 0 : curInfo.Text.Length;
            rec.EndOffset = curInfo.Text.Length - pos;
        }
    }
    #endregion
    #endregion

    #endregion

    #region Service functions
    #region SelectionRange retrieving
    /// <summary>
    /// Returns selected bounds for a specified page.
    /// </summary>
    /// <param name="pageNo">Page index.</param>
    /// <returns>The selected bounds (or null if page is not selected).</returns>
    SelectionRange GetSelectedTextBounds(Int32 pageNo)
    {
        // Pages are placed in the list by distance from the anchor in the selection's direction;
        // backward with anchor 5, page 3 is index 2 and page 6 is not selected.
        Int32 indx = this.IsForward ? (pageNo - this._selectedPageNo) : (this._selectedPageNo - pageNo);
        if ((indx >= 0) && (indx < this._selectedTextBounds.Count))
            return _selectedTextBounds[indx];
        return null;
    }
    #endregion

    #region Text processing
    /// <summary>
    /// Creates a string for the text of the specified lines of a page.
    /// Returns the text and the position of the start line's char in it.
    /// </summary>
    /// <param name="page">Page object.</param>
    /// <param name="firstLineIndex">Start line index to collect text on.</param>
    /// <param name="lastLineIndex">Last line index.</param>
    /// <param name="startIndex">Start index.</param>
    /// <param name="startIndexPos">Start index pos.</param>
    /// <param name="blockStart">Output text block start.</param>
    /// <param name="rangeCharRect">Output array of chars positions.</param>
    /// <returns>Page text.</returns>
    string GetPageText(PreviewPageBase page, Int32 firstLineIndex, Int32 lastLineIndex, Int32 startIndex, Int32 startIndexPos,
        out Int32 blockStart, ArrayList rangeCharRect)
    {
        // blockStart stays 0 when startIndex is outside the collected lines.
        blockStart = 0;
        StringBuilder text = new StringBuilder();
        // Seeding with a non-space character lets AppendToText decide on a separator before the
        // first line as well.
        string prevLineText = new String('\0', 1);
        ScaledMetafile renderer = page.GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
        // Starting from the first line's own bounds makes the first append compare the line with
        // itself; a line wider than 2 units that does not start with a space then gets a leading
        // separator.
        Rectangle prevLineBounds = renderer.GetLineInfo(firstLineIndex).Bounds;
        for (Int32 lineIndex = firstLineIndex; lineIndex <= lastLineIndex; lineIndex++)
        {
            LineInfo info = renderer.GetLineInfo(lineIndex);
            String lineText = info.Text;
            Int32 lastTextLen = text.Length;
            // An empty last line adds nothing, not even a separator; empty lines before it can
            // still add one.
            if (lineIndex < lastLineIndex || lineText.Length > 0)
            {
                // The '\0' separator keeps text from separate lines apart; its map entry points to
                // offset 0 of the line it precedes.
                if (AppendToText(text, lineText, info, prevLineBounds, prevLineText, '\0'))
                {
                    rangeCharRect.Add(new TextPosition(lineIndex, 0));
                    lastTextLen++;
                }
            }
            // Each appended character of the line gets a map entry, so rangeCharRect keeps one
            // entry per character of text.
            for (Int32 i = 0; i < text.Length - lastTextLen; i++)
                rangeCharRect.Add(new TextPosition(lineIndex, i));
            if (lineIndex == startIndex)
                blockStart = Math.Min(lastTextLen + Math.Max(startIndexPos, 0), text.Length - 1);
            prevLineText = lineText;
            // Bounds accumulate across lines, so joining is tested against the whole block built
            // so far.
            prevLineBounds = ConcatBounds(prevLineBounds, info.Bounds);
        }
        return text.ToString();
    }

    /// <summary>
    /// Finds word break. 
    /// </summary>
    /// <param name="lineText">Line text.</param>
    /// <param name="startIndex">Index of character to search break from.</param>
    /// <param name="textIndex">Word start index.</param>
    /// <param name="textLength">Length of word.</param>
    void FindWordBounds(String lineText, Int32 startIndex, out Int32 textIndex, out Int32 textLength)
    {
        textIndex = 0;
        // Scans back from startIndex while letters or digits continue; the first other character
        // puts the word start just after it.
        for (Int32 i = startIndex; i >= 0; i--)
        {
            if (!Char.IsLetterOrDigit(lineText, i))
            {
                textIndex = i + 1;
                break;
            }
        }
        // The word then runs forward to the next character that is not a letter or digit. If
        // startIndex itself is not one, the word after it is taken: "ab cd" at index 2 gives index
        // 3, length 2. A negative startIndex takes the run at the start of the text.
        textLength = lineText.Length - textIndex;
        for (Int32 i = textIndex; i < lineText.Length; i++)
        {
            if (!Char.IsLetterOrDigit(lineText, i))
            {
                textLength = i - textIndex;
                return;
            }
        }
    }

    /// <summary>
    /// Counts the lines joined with a given line.
    /// </summary>
    /// <param name="renderer">Page metafile.</param>
    /// <param name="pointLine">Line at the point.</param>
    /// <param name="startLine">Page index of first line.</param>
    /// <param name="lastLine">Page index of last line.</param>
    void CountDocLines(ScaledMetafile renderer, LineInfo pointLine, out Int32 startLine, out Int32 lastLine)
    {
        Rectangle lineBounds = pointLine.Bounds;
        Int32 indx = startLine = lastLine = pointLine.LineIndex;
        // Walks up from the line while each earlier line's bounds join the growing block.
        for (Int32 i = indx - 1; i >= 0; i--)
        {
            LineInfo info = renderer.GetLineInfo(i);
            if (!ScaledMetafile.IsRectsJoined(info.Bounds, lineBounds))
            {
                startLine = i + 1;
                break;
            }
            startLine = i;
            lineBounds = ConcatBounds(info.Bounds, lineBounds);
        }
        // Then walks down the same way, stopping at the first line that does not join.
        for (Int32 i = indx + 1; i < renderer.LinesCount; i++)
        {
            LineInfo info = renderer.GetLineInfo(i);
            if (!ScaledMetafile.IsRectsJoined(lineBounds, info.Bounds))
            {
                lastLine = i - 1;
                return;
            }
            lastLine = i;
            lineBounds = ConcatBounds(lineBounds, info.Bounds);
        }
    }

    /// <summary>
    /// Enumerates text fragments of selected page text.
    /// </summary>
    /// <param name="pageIndex">Page index on document.</param>
    /// <returns>A collection of text fragments.</returns>
    internal List<EmfTextFragment> GetEmfFragments(Int32 pageIndex)
    {
        SelectionRange selectedTextBounds = GetSelectedTextBounds(pageIndex);
        // Null rather than an empty list marks a page outside the selection.
        if (selectedTextBounds == null)
            return null;
        List<EmfTextFragment> fragments = new List<EmfTextFragment>();
        ScaledMetafile renderer = this._previewPane.Pages[pageIndex].GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
        Int32 startIndx = selectedTextBounds.GetFirstIndex(IsForward);
        Int32 lastIndx = selectedTextBounds.GetLastIndex(IsForward);
        for (Int32 lineIndex = startIndx; lineIndex <= lastIndx; lineIndex++)
        {
            LineInfo info = renderer.GetLineInfo(lineIndex);
            // Transformed lines are left out of the fragment list.
            if (ScaledMetafile.IsTransformed(info))
                continue;
            Int32 startPos, endPos;
            if (lineIndex == startIndx)
            {
                startPos = selectedTextBounds.GetStartOffset(IsForward, info.Text.Length);
                endPos = (lineIndex == lastIndx) ? selectedTextBounds.GetEndOffset(IsForward, info.Text.Length) : info.Text.Length;
            }
            else if (lineIndex == lastIndx)
            {
                startPos = 0;
                endPos = selectedTextBounds.GetEndOffset(IsForward, info.Text.Length);
            }
            else
            {
                startPos = 0;
                endPos = info.Text.Length;
            }
            // The end is inclusive: selected characters 2 to 5, with end offset 6, give a fragment
            // from 2 to 5.
            fragments.Add(new EmfTextFragment(info.RecordIndex, startPos, endPos - 1));
        }
        return fragments;
    }
    #region Text copying support
    /// <summary>
    /// Adds the selected text of one page as strings, one per group of lines whose bounds join,
    /// with joined lines merged through a space separator.
    /// </summary>
    void EnumPageSelectedText(List<String> results, Int32 pageIndex)
    {
        SelectionRange selectedTextBounds = GetSelectedTextBounds(pageIndex);
        if (selectedTextBounds == null)
            return;
        StringBuilder outText = new StringBuilder();
        ScaledMetafile renderer = this._previewPane.Pages[pageIndex].GetScaledMetafile(_previewPane.DpiX, _previewPane.DpiY);
        Int32 startIndx = selectedTextBounds.GetFirstIndex(this.IsForward);
        Int32 lastIndx = selectedTextBounds.GetLastIndex(this.IsForward);
        String prevLineText = String.Empty, lineText = String.Empty;
        Rectangle prevBounds = Rectangle.Empty;
        for (Int32 lineIndex = startIndx; lineIndex <= lastIndx; lineIndex++)
        {
            LineInfo info = renderer.GetLineInfo(lineIndex);
            if (ScaledMetafile.IsTransformed(info))
                continue;
            if (lineIndex == startIndx)
            {
                Int32 startPos, endPos;
                startPos = selectedTextBounds.GetStartOffset(IsForward, info.Text.Length);
                endPos = (lineIndex == lastIndx) ? selectedTextBounds.GetEndOffset(IsForward, info.Text.Length) : info.Text.Length;
                lineText = info.Text.Substring(startPos, endPos - startPos);
                prevBounds = info.Bounds;
                // A single space as previous text keeps AppendToText from inserting a separator
                // before the first line.
                prevLineText = " ";
            }
            else if (lineIndex == lastIndx)
            {
                lineText = info.Text.Substring(0, selectedTextBounds.GetEndOffset(IsForward, info.Text.Length));
            }
            else
            {
                lineText = info.Text;
            }
            // Joined lines are merged into the current string; otherwise the current string is
            // emitted and a new one starts with this line.
            if (ScaledMetafile.IsRectsJoined(prevBounds, info.Bounds))
            {
                AppendToText(outText, lineText, info, prevBounds, prevLineText, ' ');
                prevBounds = ConcatBounds(prevBounds, info.Bounds);
            }
            else
            {
                results.Add(outText.ToString());
                outText.Remove(0, outText.Length);
                outText.Append(lineText);
                prevBounds = info.Bounds;
            }
            prevLineText = lineText;
        }
        // The last group is always emitted, even when empty.
        results.Add(outText.ToString());
    }

    /// <summary>
    /// Appends lineText after an optional defaultChar, added only when neither side has a space at
    /// the join and the lines are either not joined or apart by a gap. Returns true when the
    /// separator was added.
    /// </summary>
    bool AppendToText(StringBuilder outText, String lineText, LineInfo info,
        Rectangle prevLineBounds, String prevLineText, Char defaultChar)
    {
        Boolean isZeroAdded = false;
        if ((!prevLineText.EndsWith(" ") && !lineText.StartsWith(" ")))
        {
            if (!ScaledMetafile.IsRectsJoined(prevLineBounds, info.Bounds) ||
                IsSpaceBetweenLines(prevLineBounds, info.Bounds))
            {
                outText.Append(defaultChar);
                isZeroAdded = true;
            }
        }
        outText.Append(lineText);
        return isZeroAdded;
    }

    Boolean IsSpaceBetweenLines(Rectangle rect1, Rectangle rect2)
    {
        // A gap of more than 2 units between one rectangle's right edge and the other's left edge,
        // in either order, counts as a space.
        return Math.Abs(rect1.Right - rect2.Left) > 2;
    }

    /// <summary>
    /// Left and Top come from the first rectangle; the width reaches the second's right edge and
    /// the height spans both. (10,20,30,10) with (50,18,20,12) gives width 60 and height 12.
    /// </summary>
    static Rectangle ConcatBounds(Rectangle destPrevRect, Rectangle curPrevRect)
    {
        destPrevRect.Width = Math.Abs(curPrevRect.Right - destPrevRect.Left);
        destPrevRect.Height = Math.Max(curPrevRect.Bottom, destPrevRect.Bottom) - Math.Min(curPrevRect.Top, destPrevRect.Top);
        return destPrevRect;
    }
    #endregion
    #endregion
    #region Event handlers
    void OnPreviewPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only the Document property clears the selection; other property changes keep it.
        if (e.PropertyName == "Document")
            this.Reset();
    }

    void OnPagesChanging(object sender, PagesChangeEventArgs e)
    {
        // Any page change clears the selection, since stored page numbers and line indexes may no
        // longer match.
        this.Reset();
    }
    #endregion
    #endregion

    #endregion

    #region Helper types
    /// <summary>
    /// Position of a char of the page text.
    /// </summary>
    private struct TextPosition
    {
        /// <summary>
        /// Line of the page whose text holds the character.
        /// </summary>
        public Int32 LineIndex;
        /// <summary>
        /// Offset of the character in that line's text.
        /// </summary>
        public Int32 CharOffset;

        public TextPosition(Int32 lineIndex, Int32 charOffset)
        {
            LineIndex = lineIndex;
            CharOffset = charOffset;
        }
    }

    /// <summary>
    /// Selected lines of a single page.
    /// </summary>
    private class SelectionRange
    {
        /// <summary>
        /// Line where the range is anchored: its first line when forward, its last when backward.
        /// </summary>
        public Int32 StartIndex;
        /// <summary>
        /// Anchor character offset on line StartIndex.
        /// </summary>
        public Int32 StartOffset;
        /// <summary>
        /// Number of lines in the range, counted from StartIndex in the selection's direction.
        /// </summary>
        public Int32 Count;
        /// <summary>
        /// Forward: a length from StartOffset when Count is 1, else the exclusive end on the last
        /// line. Backward: a distance back from StartOffset when Count is 1, else the distance from
        /// the first line's end back to its start offset.
        /// </summary>
        public Int32 EndOffset;

        /// <summary>
        /// Forward encoding of every line: offset 0 through the full length of the last line.
        /// </summary>
        public void SetFullPage(FenleVelPane pane, PreviewPageBase page)
        {
            ScaledMetafile renderer = page.GetScaledMetafile(pane.DpiX, pane.DpiY);
            StartIndex = 0;
            StartOffset = 0;
            Count = renderer.LinesCount;
            EndOffset = renderer.GetLineInfo(renderer.LinesCount - 1).Text.Length;
        }

        /// <summary>
        /// Backward encoding of every line, anchored on the last line; for a page of several lines
        /// EndOffset makes the first line start at 0, and GetEndOffset returns StartOffset, the
        /// last line's length minus one (at least 0).
        /// </summary>
        public void SetLastPage(FenleVelPane pane, PreviewPageBase page)
        {
            ScaledMetafile renderer = page.GetScaledMetafile(pane.DpiX, pane.DpiY);
            StartIndex = renderer.LinesCount - 1;
            StartOffset = Math.Max(renderer.GetLineInfo(renderer.LinesCount - 1).Text.Length - 1, 0);
            Count = renderer.LinesCount;
            EndOffset = renderer.GetLineInfo(0).Text.Length;
        }

        public Int32 GetFirstIndex(bool forward)
        {
            if (forward)
                return StartIndex;
            // Backward ranges extend up from StartIndex; StartIndex 7 with Count 3 gives 5.
            return StartIndex - Count + 1;
        }

        public Int32 GetLastIndex(bool forward)
        {
            if (forward)
                return StartIndex + Count - 1;
            return StartIndex;
        }

        /// <summary>
        /// Returns the start offset on the first line in top-to-bottom order; lineLength is that
        /// line's length.
        /// </summary>
        public Int32 GetStartOffset(bool forward, Int32 lineLength)
        {
            if (forward)
                return StartOffset;
            if (Count != 1)
                return lineLength - EndOffset;
            return StartOffset - EndOffset;
        }

        /// <summary>
        /// Returns the exclusive end offset on the last line in top-to-bottom order; backward, that
        /// is the anchor offset itself.
        /// </summary>
        public Int32 GetEndOffset(bool forward, Int32 lineLength)
        {
            if (forward)
            {
                if (Count != 1)
                    return EndOffset;
                return StartOffset + EndOffset;
            }
            return StartOffset;
        }
    }
    #endregion
}
