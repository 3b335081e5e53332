/*
 * Previews an IBindingList as a set of pages. It makes one page per list item, unless the list is
 * also a PrintDocument whose print pass fills the page collection. The constructor subscribes to
 * ListChanged, and bindingList_ListChanged mirrors each add, change, delete and move onto the
 * pane's pages, keeping each PreviewPageExternal's Index equal to its position. A Reset, Rebuild,
 * Reload, a page settings change and a margin change all rebuild the pages through Populate,
 * inside a HandlerScope that marks the handler suppressed meanwhile. Metafile items also supply
 * hyperlinks and anchors, and image items supply the bytes saved for visited-document history.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;

using C1.Win.FenleVel;
using C1.Win.FenleVel.Localization;
using C1.FenleVel;

/// <summary>
/// Chosen by PreviewHandlerBase.Create for documents that implement IBindingList and are neither a
/// PagesDocument nor a C1PrintDocument, including a PrintDocument subclass that does.
/// </summary>
class BindingListHandler : PreviewHandlerBase
{
    /// <summary>
    /// Source list; OnDispose sets it to null after removing the ListChanged handler.
    /// </summary>
    IBindingList _bindingList;
    /// <summary>
    /// Same object as _bindingList when the list is also a PrintDocument, otherwise null; page
    /// settings, margins and the print pass in Populate depend on it being set.
    /// </summary>
    PrintDocument _printDoc;

    public BindingListHandler(FenleVelPane pane, IBindingList list)
        : base(pane)
    {
        _bindingList = list;
        if (_bindingList is PrintDocument)
            _printDoc = (PrintDocument)_bindingList;

        _bindingList.ListChanged += new ListChangedEventHandler(bindingList_ListChanged);
    }

    protected override void OnDispose()
    {
        if (_bindingList != null)
        {
            // A new delegate instance removes the handler added in the constructor, because
            // delegates compare equal by target and method.
            _bindingList.ListChanged -= new ListChangedEventHandler(bindingList_ListChanged);
            _bindingList = null;
        }
        base.OnDispose();
    }

    /// <summary>
    /// Gets the document object.
    /// </summary>
    public override object Document
    {
        get { return _bindingList; }
    }

    /// <summary>
    /// The getter hands out a clone, so callers cannot change DefaultPageSettings through it, and
    /// it returns null when there is no print document.
    /// </summary>
    public override PageSettings PageSettings
    {
        get
        {
            if (_printDoc == null || _printDoc.DefaultPageSettings == null)
                return null;
            return (PageSettings)_printDoc.DefaultPageSettings.Clone();
        }
        set
        {
            if (_printDoc == null)
                throw new C1.Win.FenleVel.WinPreviewException(C1.Win.FenleVel.Localization.Strings.DocumentHandler.CannotAssignPageSettings);

            // Snapshot taken through the getter before assignment, so it is a clone untouched by
            // the new value; the pages are rebuilt only when bounds or margins differ from it.
            PageSettings oldPageSettings = this.PageSettings;

            _printDoc.DefaultPageSettings = value;

            // Copies the pane's printer settings onto the document after the new page settings are
            // set, when the pane has any.
            if (this.Pane != null && this.Pane.PrinterSettings != null)
                _printDoc.PrinterSettings = this.Pane.PrinterSettings;

            if (this.HasPageSettingsChanged(oldPageSettings))
                Populate();
        }
    }

    public override bool HasPrintDocument
    {
        get { return _printDoc != null; }
    }

    #region Rebuild, reload (for IBindingList and PrintDocument)

    public override void Rebuild()
    {
        Populate();
    }

    /// <summary>
    /// Reload is always offered and, like Rebuild, reruns Populate against the list's current
    /// contents.
    /// </summary>
    public override bool CanReload
    {
        get { return true; }
    }

    public override void Reload()
    {
        Populate();
    }

    public override void GetPageLayout(int pageIndex, out SizeF pageSize, out RectangleF pageRect, out float topNoteOffset, out float bottomNoteOffset)
    {
        // Lays the page out from its image with no note areas, so both offsets are zero and
        // GetPageBounds subtracts nothing for notes.
        PrintingUtil.LayoutPage(this.Pane.Pages[pageIndex].GetImage(false), this.PageSettings, UnitTypeEnum.Document, this.Pane.DpiX, this.Pane.DpiY, out pageSize, out pageRect);
        topNoteOffset = bottomNoteOffset = 0;
    }

    /// <summary>
    /// Clears the pages and rebuilds them, announcing the whole change with FireChangedAndReset at
    /// the end.
    /// </summary>
    private void Populate()
    {
        using (HandlerScope lck = new HandlerScope(this))
        {
            PreviewPages pages = this.PreviewPages;

            pages.Clear();
            pages.SetChangeType(true);

            if (_printDoc != null)
            {
                // CancelPrintController is swapped in for this one Print call, so the document
                // runs its print pass without producing a job; the caller's controller is then put
                // back.
                PrintController oldController = _printDoc.PrintController;
                _printDoc.PrintController = new CancelPrintController();
                _printDoc.Print();
                _printDoc.PrintController = oldController;
            }

            // If no pages were produced, add one page per list item
            if (pages.IsEmpty)
            {
                for (int i = 0; i < _bindingList.Count; i++)
                {
                    pages.Add(new PreviewPageExternal(_bindingList, i));
                    // Progress is reported before each page counts as done, so 4 items report 0,
                    // 0.25, 0.5 and 0.75 and never 1.
                    this.Pane.OnLongOperation((double)i / _bindingList.Count, false);
                }
            }

            pages.FireChangedAndReset();
        }
    }

    /// <summary>
    /// Converts value from document units to Mm100, using horizontal DPI for left and right and
    /// vertical DPI for top and bottom, rounds to a whole number, then repopulates. Without a print
    /// document it returns false and changes nothing.
    /// </summary>
    public override bool SetMargin(MarginIndexEnum margin, float value)
    {
        if (_printDoc != null)
        {
            PageSettings oldPageSettings = _printDoc.DefaultPageSettings;

            switch (margin)
            {
                case MarginIndexEnum.Left:
                    _printDoc.DefaultPageSettings.Margins.Left  = (int)Math.Round(C1.FenleVel.Utils.ConvertUnits(value, UnitTypeEnum.Document, UnitTypeEnum.Mm100, this.Pane.DpiX, 0));
                    break;
                case MarginIndexEnum.Right:
                    _printDoc.DefaultPageSettings.Margins.Right = (int)Math.Round(C1.FenleVel.Utils.ConvertUnits(value, UnitTypeEnum.Document, UnitTypeEnum.Mm100, this.Pane.DpiX, 0));
                    break;
                case MarginIndexEnum.Top:
                    _printDoc.DefaultPageSettings.Margins.Top   = (int)Math.Round(C1.FenleVel.Utils.ConvertUnits(value, UnitTypeEnum.Document, UnitTypeEnum.Mm100, this.Pane.DpiY, 0));
                    break;
                case MarginIndexEnum.Bottom:
                    _printDoc.DefaultPageSettings.Margins.Bottom= (int)Math.Round(C1.FenleVel.Utils.ConvertUnits(value, UnitTypeEnum.Document, UnitTypeEnum.Mm100, this.Pane.DpiY, 0));
                    break;

                // Vertical changes no margin but still reaches the repopulate and returns true.
                case MarginIndexEnum.Vertical:
                    break;
            }
            this.Populate();
            return true;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// The casts below assume each page after the edit point is a PreviewPageExternal.
    /// </summary>
    void bindingList_ListChanged(object sender, ListChangedEventArgs e)
    {
        using (new HandlerScope(this))
        {
            switch (e.ListChangedType)
            {
                // Inserting at 2 among 5 pages moves the old pages 2 to 4 to positions 3 to 5, and
                // the loop rewrites their Index to match.
                case ListChangedType.ItemAdded:
                    {
                        // True only when the item is appended after the last page, for example
                        // NewIndex 5 with 5 pages.
                        this.PreviewPages.SetChangeType(e.NewIndex == this.PreviewPages.Count);

                        // Add a page for the new item
                        this.PreviewPages.Insert(e.NewIndex, new PreviewPageExternal(_bindingList, e.NewIndex));

                        // Item INSERTED, re-index all subsequent list pages
                        for (int i = e.NewIndex + 1; i < this.Pane.Pages.Count; i++)
                            ((PreviewPageExternal)this.Pane.Pages[i]).Index = i;

                        this.PreviewPages.FireChangedAndReset();

                        break;
                    }
                // Replaces just that page, with no change-type call or FireChangedAndReset.
                case ListChangedType.ItemChanged:
                    {
                        // Replace with a page for the updated item
                        this.Pane.Pages[e.NewIndex] = new PreviewPageExternal(_bindingList, e.NewIndex);
                        break;
                    }
                // Deleting index 1 of 4 pages leaves 3; the pages now at positions 1 and 2 get
                // Index 1 and 2.
                case ListChangedType.ItemDeleted:
                    {
                        this.PreviewPages.ClearChangeType();

                        // Removed page
                        this.Pane.Pages.RemoveAt(e.NewIndex);

                        // Item DELETED, re-index all subsequent list pages
                        for (int i = e.NewIndex; i < this.Pane.Pages.Count; i++)
                            ((PreviewPageExternal)this.Pane.Pages[i]).Index = i;

                        this.PreviewPages.FireChangedAndReset();
                        break;
                    }
                case ListChangedType.ItemMoved:
                    {
                        this.PreviewPages.ClearChangeType();

                        // Item MOVED, move the pages
                        PreviewPageBase page = this.Pane.Pages[e.OldIndex];
                        this.Pane.Pages.RemoveAt(e.OldIndex);
                        this.Pane.Pages.Insert(e.NewIndex, page);

                        // Only positions between the two indexes shift, so moving 1 to 4, or 4 to
                        // 1, reindexes positions 1 through 4 inclusive.
                        for (int i = Math.Min(e.OldIndex, e.NewIndex), end  = Math.Max(e.OldIndex, e.NewIndex); i <= end; i++)
                            ((PreviewPageExternal)this.Pane.Pages[i]).Index = i;

                        this.PreviewPages.FireChangedAndReset();
                        break;
                    }
                case ListChangedType.Reset:
                    {
                        try
                        {
                            // Pages are cleared here only when NewIndex is nonzero, and any
                            // exception from Clear is swallowed; Populate clears them again in
                            // either case.
                            if (e.NewIndex != 0)
                                this.Pane.Pages.Clear();
                        }
                        catch
                        {
                        }
                        this.Populate();
                        break;
                    }
                // Schema changes leave the per-item pages as they are.
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                default:
                    break;
            }
        }
    }

    private PreviewPages PreviewPages
    {
        get { return this.Pane.Pages; }
    }

    /// <summary>
    /// Print controller that cancels printing without producing any output.
    /// </summary>
    private class CancelPrintController : PrintController
    {
        /// <summary>
        /// Gives OnStartPage the Graphics it must return; nothing drawn on it is used.
        /// </summary>
        Bitmap dummyBmp = new Bitmap(10, 10);

        /// <summary>
        /// Cancels the print job.
        /// </summary>
        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Cancels the page and returns a graphics on a dummy bitmap.
        /// </summary>
        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            e.Cancel = true;
            return Graphics.FromImage(dummyBmp);
        }
    }

    /// <summary>
    /// Reads links only when the item at pageIndex is a Metafile, at the pane's DPI; returns null
    /// for other items and for a metafile without links, never an empty collection.
    /// </summary>
    public override C1.FenleVel.C1HyperlinkInfoCollection GetHyperlinks(int pageIndex)
    {
        Metafile mf = this._bindingList[pageIndex] as Metafile;
        if (mf == null)
            return null;
        C1.FenleVel.C1HyperlinkInfoCollection h = new C1.FenleVel.C1HyperlinkInfoCollection();
        new MetafileHyperlinksHelper().GetHyperlinksAndAnchors(mf, pageIndex, h, null, this.Pane.DpiX, this.Pane.DpiY);
        return h.Count > 0 ? h : null;
    }

    public override C1.FenleVel.C1AnchorInfo FindAnchor(string name)
    {
        // Counts every item, metafile or not, so it stays equal to the item's list position.
        int index = 0;
        C1AnchorInfoCollection anchors = new C1AnchorInfoCollection();
        foreach (object item in this._bindingList)
        {
            Metafile mf = item as Metafile;
            if (mf != null)
            {
                // One collection is reused and cleared per item, so only the current metafile's
                // anchors are tested; the first name match in list order wins.
                anchors.Clear();
                new MetafileHyperlinksHelper().GetHyperlinksAndAnchors(mf, index, null, anchors, this.Pane.DpiX, this.Pane.DpiY);
                foreach (C1AnchorInfo ai in anchors)
                {
                    if (ai.Anchor.Name == name)
                        return ai;
                }
            }
            ++index;
        }
        return null;
    }

    protected override Type GetStorageType()
    {
        // CreateVisitedStorage instantiates this type and fills it through SaveVisitedPages.
        return typeof(VisitedDocumentStorageImages);
    }

    /// <summary>
    /// Writes one record per saved image: an int marker of 1 for a Metafile or 0 otherwise, an int
    /// byte length, then the bytes in the image's RawFormat. Null items and images that give no
    /// stream write nothing, so there can be fewer records than items. The foreach cast requires
    /// every non-null item to be an Image.
    /// </summary>
    protected override void SaveVisitedPages(System.IO.Stream s)
    {
        foreach (System.Drawing.Image img in this._bindingList)
        {
            if (img == null)
                continue;
            System.IO.MemoryStream ms = GraphicsUtils.SaveImageToStream(img, img.RawFormat);
            if (ms != null)
            {
                byte[] b = ms.ToArray();

                // Save metafile markers
                if (img is Metafile)
                    C1.FenleVel.Utils.WriteInt(s, 1);
                else
                    C1.FenleVel.Utils.WriteInt(s, 0);

                C1.FenleVel.Utils.WriteInt(s, b.Length);
                s.Write(b, 0, b.Length);
            }
        }
    }
}
