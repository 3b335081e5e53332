/*
 * Collects the matches of one page as C1FoundPosition objects, plus one match range per render
 * fragment for highlighting, and orders the positions by line and then from the left.
 * FindResultRange keeps these page results in a keyed list by page index, answers fragment lookups
 * through them, and does not support text or position queries.
 */
using System;
using System.Collections.Generic;
using C1.Document;
using C1.Document.Util;
using C1.Interop;

internal class PageSearchResult : IC1KeyedItem<int>
{
    private C1Page _page;
    private List<C1FoundPosition> _positions = new List<C1FoundPosition>();
    /// <summary>
    /// Filled by Create with the non-null value FindText returns for each text source's fragment.
    /// GetFragmentMatch returns null for a fragment with no entry.
    /// </summary>
    private Dictionary<RenderFragment, object> _fragmentRanges = new Dictionary<RenderFragment, object>();

    private PageSearchResult()
    {
    }

    public object GetFragmentMatch(RenderFragment fragment)
    {
        object fragmentRange;
        _fragmentRanges.TryGetValue(fragment, out fragmentRange);
        return fragmentRange;
    }

    public C1Page Page
    {
        get { return _page; }
    }

    public List<C1FoundPosition> Positions
    {
        get { return _positions; }
    }

    /// <summary>
    /// Asks every IRenderTextSource within the page bounds to find the text. Positions arrive
    /// through the callback, and a non-null return is stored for the source's fragment;
    /// Dictionary.Add throws if the same fragment comes twice. The positions are then sorted by top
    /// and left and regrouped into lines.
    /// </summary>
    public static PageSearchResult Create(C1Page page, C1FindTextParams findParams, IC1TextMeasurementContext textMeasurementContext)
    {
        var result = new PageSearchResult();
        result._page = page;

        page.EnumerateObjects<IRenderTextSource>(page.Bounds, new RenderObjectVisitor<IRenderTextSource>((textSource, xOffset, yOffset) =>
        {
            object fragmentRange = textSource.FindText(textMeasurementContext, findParams, new FindTextCallback(position => result._positions.Add(position)));
            if (fragmentRange != null)
                result._fragmentRanges.Add(textSource.Fragment, fragmentRange);

            return true;
        }));

        // top to bottom first, then matches lying on one line are ordered from left to right
        result._positions.Sort(ReadingOrderComparer.Instance);

        // Each pass takes the position at lineStart as the line's first. It moves to lineStart
        // every later position for which FC.AreIntersecting holds on the two top and bottom pairs,
        // then sorts that group with LeftOrderComparer. Example: in [P0, P1, P2, P3] where only P2
        // qualifies, P2 is moved to give [P2, P0, P1, P3], the first two are sorted, and the next
        // pass starts at index 2.
        int lineStart = 0;
        while (lineStart < result._positions.Count)
        {
            C1FoundPosition first = result._positions[lineStart];
            int lineCount = 1;

            for (int i = lineStart + 1; i < result._positions.Count; i++)
            {
                C1FoundPosition position = result._positions[i];
                Rect firstBounds = first.GetBounds();
                Rect bounds = position.GetBounds();

                if (FC.AreIntersecting(firstBounds.Top, firstBounds.Bottom, bounds.Top, bounds.Bottom))
                {
                    result._positions.RemoveAt(i);
                    result._positions.Insert(lineStart, position);
                    lineCount++;
                }
            }

            result._positions.Sort(lineStart, lineCount, LeftOrderComparer.Instance);
            lineStart += lineCount;
        }

        return result;
    }

    /// <summary>
    /// The key is the page index, which lets FindResultRange hold one result per page.
    /// </summary>
    int IC1KeyedItem<int>.GetKey()
    {
        return _page.PageIndex;
    }

    private class LeftOrderComparer : IComparer<C1FoundPosition>
    {
        public static readonly LeftOrderComparer Instance = new LeftOrderComparer();

        /// <summary>
        /// Returns the sign of the left difference unless FC.EQ holds for it and zero, in which
        /// case it returns 0.
        /// </summary>
        int IComparer<C1FoundPosition>.Compare(C1FoundPosition x, C1FoundPosition y)
        {
            double delta = x.GetBounds().Left - y.GetBounds().Left;
            if (!FC.EQ(delta, 0d))
                return Math.Sign(delta);

            return 0;
        }
    }

    private class ReadingOrderComparer : IComparer<C1FoundPosition>
    {
        public static readonly ReadingOrderComparer Instance = new ReadingOrderComparer();

        /// <summary>
        /// Compares tops in the same way first, then lefts.
        /// </summary>
        int IComparer<C1FoundPosition>.Compare(C1FoundPosition x, C1FoundPosition y)
        {
            Rect xBounds = x.GetBounds();
            Rect yBounds = y.GetBounds();

            double delta = xBounds.Top - yBounds.Top;
            if (!FC.EQ(delta, 0d))
                return Math.Sign(delta);

            delta = xBounds.Left - yBounds.Left;
            if (!FC.EQ(delta, 0d))
                return Math.Sign(delta);

            return 0;
        }
    }
}

internal class FindResultRange : C1DocumentRange
{
    private C1KeyedList<int, PageSearchResult> _pages = new C1KeyedList<int, PageSearchResult>();

    /// <summary>
    /// True when there are no pages or every stored page has no positions.
    /// </summary>
    public bool HasNoPositions()
    {
        if (_pages.Count == 0)
            return true;

        for (int i = 0; i < _pages.Count; i++)
        {
            if (_pages.GetByIndex(i).Positions.Count > 0)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Both callers check GetPageByKey under the manager's lock first, so each page index is added
    /// once.
    /// </summary>
    public void AddPage(PageSearchResult page)
    {
        _pages.Add(page);
    }

    public PageSearchResult GetPageByIndex(int index)
    {
        return _pages.GetByIndex(index);
    }

    /// <summary>
    /// Returns null when the page has not been scanned.
    /// </summary>
    public PageSearchResult GetPageByKey(int pageIndex)
    {
        PageSearchResult page;
        _pages.TryGetValue(pageIndex, out page);
        return page;
    }

    public override object GetFragmentRange(RenderFragment fragment)
    {
        PageSearchResult page;
        if (_pages.TryGetValue(fragment.Page.PageIndex, out page))
            return page.GetFragmentMatch(fragment);

        return null;
    }

    public override string GetText()
    {
        throw new NotSupportedException();
    }

    public override void GetPositions(out C1DocumentTextPosition start, out C1DocumentTextPosition end)
    {
        throw new NotSupportedException();
    }

    public int PageCount
    {
        get { return _pages.Count; }
    }
}
