/*
 * Provides a read-only list view over a pane's page images and the shared base for preview
 * handlers. PagesDocument and its enumerator read the pane's current pages on each access and
 * return each page's GetImage(true) result, and every mutating member throws.
 * PreviewHandlerBase.Create picks a concrete handler by document type. The base supplies defaults
 * for page grids, bounds, coordinate mapping, links and visited-document storage, built on the
 * abstract members each handler implements. HandlerScope sets isSuppressed for the length of a
 * using block and restores the earlier value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;

using C1.Win.FenleVel;

/// <summary>
/// Holds no copy of the pages: Count, the indexer and enumeration all go to _pane.Pages at the time
/// of the call.
/// </summary>
internal class PagesDocument : IList, ICollection, IEnumerable
{
    private FenleVelPane _pane;

    public PagesDocument(FenleVelPane pane)
    {
        this._pane = pane;
    }

    /// <summary>
    /// Drops the pane reference that every reading member goes through.
    /// </summary>
    public void Detach()
    {
        _pane = null;
    }

    public int Add(object value)
    {
        throw new Exception("Detached document cannot be manipulated directly.");
    }

    public void Clear()
    {
        throw new Exception("Detached document cannot be manipulated directly.");
    }

    public bool Contains(object value)
    {
        return IndexOf(value) >= 0;
    }

    /// <summary>
    /// Writes images from index onward in page order, so the array needs room for Count elements
    /// from there.
    /// </summary>
    public void CopyTo(Array array, int index)
    {
        foreach (PreviewPageBase page in _pane.Pages)
            array.SetValue(page.GetImage(true), index++);
    }
    public int Count
    {
        get { return _pane.Pages.Count; }
    }
    public bool IsReadOnly
    {
        get { return true; }
    }
    public void Remove(object value)
    {
        throw new Exception("Detached document cannot be manipulated directly.");
    }
    public bool IsSynchronized
    {
        get { return false; }
    }
    public object SyncRoot
    {
        get { return this; }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new DetachedPageEnumerator(_pane);
    }

    /// <summary>
    /// Compares with == on object, so it matches by reference only, fetching each page's image in
    /// turn until a hit.
    /// </summary>
    public int IndexOf(object value)
    {
        for (int i = 0; i < this.Count; i++)
            if (this[i] == value)
                return i;
        return -1;
    }
    public void Insert(int index, object value)
    {
        throw new Exception("Detached document cannot be manipulated directly.");
    }

    public void RemoveAt(int index)
    {
        throw new Exception("Detached document cannot be manipulated directly.");
    }

    public object this[int index]
    {
        get
        {
            return _pane.Pages[index].GetImage(true);
        }
        set
        {
            throw new Exception("Detached document cannot be manipulated directly.");
        }
    }

    public bool IsFixedSize
    {
        get
        {
            return true;
        }
    }

    public class DetachedPageEnumerator : IEnumerator
    {
        private FenleVelPane _pane;
        /// <summary>
        /// Starts at -1, so Current needs a MoveNext that returned true first.
        /// </summary>
        private int _curIndex = -1;

        public DetachedPageEnumerator(FenleVelPane pane)
        {
            this._pane = pane;
        }

        public void Detach()
        {
            _pane = null;
        }

        public object Current
        {
            get
            {
                return _pane.Pages[this._curIndex].GetImage(true);
            }
        }

        public bool MoveNext()
        {
            // Advances first, then checks against the live page count, so pages added during
            // enumeration are reached.
            return ++this._curIndex < _pane.Pages.Count;
        }

        public void Reset()
        {
            this._curIndex = -1;
        }
    }
}


internal abstract class PreviewHandlerBase : IDisposable
{
    /// <summary>
    /// The first matching test wins. PagesDocument is tested before IEnumerable because it is an
    /// IList and would otherwise get ImageCollectionHandler. IBindingList is tested before
    /// PrintDocument so a list that is also a PrintDocument goes to BindingListHandler. Null or any
    /// other type gets the shared NullPreviewHandler.Instance.
    /// </summary>
    public static PreviewHandlerBase Create(FenleVelPane pane, object document)
    {
        if (document is PagesDocument)
            return new CleanupPreviewHandler(pane, (PagesDocument)document);
        if (document is C1.FenleVel.C1PrintDocument)
            return new C1DocumentPreviewHandler(pane, (C1.FenleVel.C1PrintDocument)document);
        if (document is IBindingList)
            return new BindingListHandler(pane, (IBindingList)document);
        else if (document is PrintDocument)
            return new PrintDocumentHandler(pane, (PrintDocument)document);
        else if (document is IEnumerable)
            return new ImageCollectionHandler(pane, (IEnumerable)document);
        else if (document is C1.FenleVel.C1MultiDocument)
            return new MultiDocumentHandler(pane, (C1.FenleVel.C1MultiDocument)document);
        else
            return NullPreviewHandler.Instance;
    }

    protected PreviewHandlerBase(FenleVelPane pane)
    {
        this.pane = pane;
    }

    /// <summary>
    /// Runs the OnDispose hook, which does nothing in the base.
    /// </summary>
    public void Dispose()
    {
        OnDispose();
    }

    public FenleVelPane Pane
    {
        get { return pane; }
    }
    protected FenleVelPane pane;

    public bool IsSuppressed
    {
        get { return this.isSuppressed; }
    }
    /// <summary>
    /// HandlerScope sets this and restores it when the scope ends.
    /// </summary>
    protected bool isSuppressed;

    public abstract object Document
    {
        get;
    }

    public abstract PageSettings PageSettings { get; set; }
    public abstract bool HasPrintDocument { get; }

    public abstract void Rebuild();

    public abstract bool CanReload { get; }
    public abstract void Reload();
    public abstract bool SetMargin(MarginIndexEnum margin, float value);

    public abstract void GetPageLayout(int pageIndex, out SizeF pageSize, out RectangleF pageRect, out float topNoteOffset, out float bottomNoteOffset);

    protected abstract Type GetStorageType();
    protected abstract void SaveVisitedPages(Stream s);

    /// <summary>
    /// Converts zero-based page index to the page number printed on the page.
    /// </summary>
    public virtual int PageIndexToNumber(int pageIndex)
    {
        return C1.FenleVel.Export.ExportUtil.PageIndexToPageNumber(pageIndex, this.Document);
    }

    /// <summary>
    /// The default cannot map a document location and reports page -1 with empty bounds.
    /// </summary>
    public virtual bool TryGetLocation(C1.FenleVel.IDocumentLocation loc, out int page, out RectangleF bounds)
    {
        page = -1;
        bounds = RectangleF.Empty;
        return false;
    }

    internal virtual bool ShouldSuppressEvent(bool value)
    {
        return false;
    }

    internal virtual bool ProcessKey(ref System.Windows.Forms.Keys keys)
    {
        return false;
    }

    public virtual VisitedDocumentStorage CreateVisitedStorage()
    {
        // Activator builds the type named by GetStorageType through its parameterless constructor,
        // so that type needs one.
        VisitedDocumentStorage vds = (VisitedDocumentStorage)Activator.CreateInstance(this.GetStorageType());
        switch (this.Pane.HistoryOptions.VisitedDocumentStorage)
        {
            case VisitedDocumentStorageEnum.File:
                // File mode writes the pages to a new, randomly named file in the temp folder and
                // keeps its path.
                vds.File = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
                using (FileStream s = new FileStream(vds.File, FileMode.Create, FileAccess.Write))
                    this.SaveVisitedPages(s);
                break;
            case VisitedDocumentStorageEnum.User:
                // User mode saves no pages; the pane's OnSaveVisitedDocument fills tag, which is
                // stored together with the pane.
                object tag = null;
                this.Pane.OnSaveVisitedDocument(ref tag);
                vds.Tag = tag;
                vds.Pane = this.Pane;
                break;
            case VisitedDocumentStorageEnum.Memory:
                using (MemoryStream ms = new MemoryStream())
                {
                    this.SaveVisitedPages(ms);
                    vds.Data = ms.ToArray();
                }
                break;
            // Any other option value throws NotSupportedException.
            default:
                throw new NotSupportedException();
        }
        return vds;
    }

    public virtual void GetDocumentKey(ref string s, ref bool match_whole_word)
    {
    }

    protected virtual void OnDispose()
    {
    }

    /// <summary>
    /// Height is the slot count divided by Cols, rounded up, and Facing adds one empty slot before
    /// the first page. For 5 pages and 2 columns, Facing gives 6 slots and 3 rows; otherwise 5
    /// slots also give 3 rows. Width is Cols, or 0 when there are no pages.
    /// </summary>
    public virtual Size GetGridSize()
    {
        Size size = Size.Empty;
        int pageCount = this.Pane.Pages.Count + (this.Pane.PageLayout == PageLayoutEnum.Facing ? 1 : 0);
        if (pageCount > 0)
        {
            size.Height = pageCount / this.Pane.Cols + ((pageCount % this.Pane.Cols > 0) ? 1 : 0);
            size.Width = this.Pane.Pages.Count > 0 ? this.Pane.Cols : 0;
        }
        return size;
    }

    /// <summary>
    /// Returns true when the cell at column pt.X and row pt.Y holds a page slot. In Facing layout,
    /// row 0 has only its right-hand cell. Rows above the last are full, and the last row has
    /// maxCol % Width cells, or a full row when that is 0. For 5 pages, width 2, no Facing: 5 % 2 =
    /// 1, so on row 2 only column 0 is true.
    /// </summary>
    public virtual bool IsBeyondLastPage(FenleVelPane pane, Point pt, Size gridSize)
    {
        int maxCol = pane.Pages.Count;
        if (pane.PageLayout == PageLayoutEnum.Facing)
        {
            maxCol++;
            if (pt.Y == 0)
            {
                // row [0] contains RHS page only for Facing layout.
                return pt.X != 0;
            }
        }

        if (pt.Y < gridSize.Height - 1)
            return pt.X < gridSize.Width;

        int moduloColCount = maxCol % gridSize.Width;
        if (moduloColCount == 0)
            return pt.Y < gridSize.Height && pt.X < gridSize.Width;

        return pt.Y < gridSize.Height && pt.X < moduloColCount;
    }

    /// <summary>
    /// Chooses each axis between the page rectangle from GetPageLayout and the full page size.
    /// excludeHeaderFooter picks X and width, and excludeMargins picks Y and height, adding the top
    /// note offset to Y and removing both offsets from the height.
    /// </summary>
    public virtual RectangleF GetPageBounds(int pageIndex, bool excludeMargins, bool excludeHeaderFooter)
    {
        SizeF size;
        RectangleF bounds;
        float dummy1, dummy2;

        this.GetPageLayout(pageIndex, out size, out bounds, out dummy1, out dummy2);

        return new RectangleF(excludeHeaderFooter ? bounds.X : 0,
            excludeMargins ? bounds.Y + dummy1 : 0,
            (excludeHeaderFooter ? bounds.Width : size.Width),
            (excludeMargins ? bounds.Height - dummy1 - dummy2 : size.Height));
    }

    public virtual bool TryClientToDocument(Point cl, out int page_idx, out C1.FenleVel.PointD pt)
    {
        // With no pane nothing can be mapped, so the out values are set to -1 and empty.
        if (this.pane == null)
        {
            page_idx = -1;
            pt = C1.FenleVel.PointD.Empty;
            return false;
        }
        PointF pt1;
        bool result = this.pane.ClientToDocument(cl, out page_idx, out pt1);
        pt = (C1.FenleVel.PointD)pt1;
        return result;
    }

    public virtual bool TryDocumentToClient(int pageIdx, C1.FenleVel.PointD document, out Point client)
    {
        if (this.pane == null)
        {
            client = Point.Empty;
            return false;
        }
        // Document coordinates are narrowed from double to float for the pane.
        return this.pane.DocumentToClient(pageIdx, new PointF((float)document.X, (float)document.Y), out client);
    }

    /// <summary>
    /// Maps both corners separately; if either fails it returns false and leaves client as passed
    /// in.
    /// </summary>
    public bool TryGetClientRect(int pageIndex, C1.FenleVel.RectangleD document, ref Rectangle client)
    {
        Point tl;
        if (!this.TryDocumentToClient(pageIndex, document.TopLeft, out tl))
            return false;

        Point br;
        if (!this.TryDocumentToClient(pageIndex, document.BottomRight, out br))
            return false;

        client = Rectangle.FromLTRB(tl.X, tl.Y, br.X, br.Y);
        return true;
    }

    public virtual C1.FenleVel.C1AnchorInfo FindAnchor(string name)
    {
        return null;
    }

    public virtual C1.FenleVel.C1HyperlinkInfoCollection GetHyperlinks(int pageIndex)
    {
        return null;
    }

    /// <summary>
    /// Compares the settings read through the PageSettings getter with the argument, by bounds and
    /// margins only.
    /// </summary>
    protected bool HasPageSettingsChanged(PageSettings newPageSettings)
    {
        PageSettings old_ps = this.PageSettings;
        if (old_ps.Bounds != newPageSettings.Bounds ||
            old_ps.Margins != newPageSettings.Margins)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Saves the previous isSuppressed and restores it on Dispose, so nested scopes unwind in
    /// order. A Reset in BindingListHandler opens a scope and then Populate opens another; the
    /// inner Dispose restores true, and only the outer one restores the original value.
    /// </summary>
    protected class HandlerScope : IDisposable
    {
        private PreviewHandlerBase _handler;
        private bool _prev;

        public HandlerScope(PreviewHandlerBase handler)
        {
            _handler = handler;
            this._prev = _handler.isSuppressed;
            _handler.isSuppressed = true;
        }

        public void Dispose()
        {
            _handler.isSuppressed = this._prev;
        }
    }
}
