/*
 * Collects per-page search results keyed by page index and exposes them as a document range for
 * highlighting. GetFragmentRange looks up the result for the fragment's page and returns that
 * page's stored range. Text and position queries are not supported.
 */
using System;
using C1.Document;

internal class PageSearchResults : C1DocumentRange
{

    /// <summary>
    /// A page added with zero matches still counts in PageCount, so PageCount can be nonzero while
    /// IsEmpty returns true.
    /// </summary>
    public bool IsEmpty()
    {
        if (pages.Count == 0)
            return true;
        for (int i = 0; i < pages.Count; i++)
        {
            if (pages.GetByIndex(i).Positions.Count > 0)
                return false;
        }
        return true;
    }

    public void  AddPage(PageSearchResult page)
    {
        pages.Add(page);
    }

    public PageSearchResult GetPageByIndex(int index)
    {
        return pages.GetByIndex(index);
    }

    /// <summary>
    /// Returns null when that page has not been searched yet; callers use this to decide whether
    /// the page still needs a search.
    /// </summary>
    public PageSearchResult TryGetPage(int pageIndex)
    {
        PageSearchResult page;
        pages.TryGetValue(pageIndex, out page);
        return page;
    }

    public override object GetFragmentRange(C1.Document.RenderFragment fragment)
    {
        PageSearchResult page;
        if (pages.TryGetValue(fragment.Page.PageIndex, out page)) 
            return page.FindFragmentRange(fragment);
        return null;
    }

    public override string GetText()
    {
        throw new NotSupportedException();
    }

    public override void GetPositions(out C1.Document.C1DocumentTextPosition start, out C1.Document.C1DocumentTextPosition end)
    {
        throw new NotSupportedException();
    }

    public int PageCount
    {
        get { return pages.Count;}
    }

    C1KeyedList<int, PageSearchResult> pages = new C1KeyedList<int, PageSearchResult>();
}
