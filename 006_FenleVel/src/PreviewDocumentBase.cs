/*
 * Wraps a print document or a report as one item of a multi-document so that its pages can be
 * previewed, printed and exported. PreviewDocumentBase keeps the serialized facts about the last
 * rendered result: page count, whether parameters are needed, anchors, outlines and rendering
 * mode. It answers page, hyperlink and anchor queries from the document in PrintDocument.
 * ReflowableDocument reads a stored print document, generates it, and writes it back through its
 * LoadDocument, which also refreshes those facts. ReportDocumentBase keeps a Report in its
 * StreamProvider and stores the rendered pages in DocumentStreams: parameters come first, then
 * GenerateDocument saves a first pass, and FinishGeneration paginates it again once the total page
 * count is known.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using C1.FenleVel;
using C1.FenleVel.Serialization;
using PdfLinkTarget = C1.FenleVel.C1LinkTargetDocumentLocation;

/// <summary>
/// Base for preview items. Page-level members index into PrintDocument, so a derived class must
/// have loaded it (EnsureDocument or generation) before they are called.
/// </summary>
internal abstract class PreviewDocumentBase : DocumentBase, ICollectionOwner
{
    /// <summary>
    /// Page count recorded at the last load; PageCount returns it, and zero makes
    /// RenderingModeChanged report that a render is needed.
    /// </summary>
    [XmlAttribute("DocPageCount")]
    protected int m_DocPageCount;
    /// <summary>
    /// True only when the last loaded document had no pages but still needs input (editable tags or
    /// report parameters); ReflowableDocument.LoadParameters returns true at once when this is
    /// false.
    /// </summary>
    [XmlAttribute("ParametersExist")]
    protected bool m_ParametersExist;

    /// <summary>
    /// Copy of the document's outline tree whose targets are plain page locations, built by
    /// LoadOutlines.
    /// </summary>
    [XmlElement("Outlines")]
    [C1TypeSerialization(C1TypeSerializationEnum.Content)]
    [C1CollectionSerialization(false, false)]
    protected OutlineNodeCollection m_Outlines;
    /// <summary>
    /// Anchors copied from the last loaded document by ConvertAnchors; FindAnchor searches them by
    /// name.
    /// </summary>
    [XmlElement("Anchors")]
    [C1TypeSerialization(C1TypeSerializationEnum.None)]
    protected C1AnchorInfoCollection m_Anchors = new C1AnchorInfoCollection();
    /// <summary>
    /// Text rendering mode of the last loaded document, compared with the DS setting in
    /// RenderingModeChanged.
    /// </summary>
    [XmlAttribute("UseGdiPlusTextRendering")]
    protected bool m_UseGdiPlusTextRendering;
    [XmlAttribute("EmfType")]
    protected EmfType m_EmfType;

    /// <summary>
    /// The currently loaded print document; it can be null between loads, so page accessors rely on
    /// the caller having loaded it.
    /// </summary>
    protected abstract C1PrintDocument PrintDocument { get; }

    //---------------------------------------------
    internal const double TopOffsetRatio = 1 / 5d;
    internal const double BottomOffsetRatio = 1 / 5d;

    #region Constructors
    internal PreviewDocumentBase()
    {
        // The collection gets this object as owner; its ICollectionOwner callbacks below are all
        // empty.
        m_Outlines = new OutlineNodeCollection(this);
    }
    public PreviewDocumentBase(C1MultiDocumentItem value)
        : base(value)
    {
        m_Outlines = new OutlineNodeCollection(this);
    }
    #endregion

    #region Serialization
    /// <summary>
    /// The getter always yields Default, the setter drops any value read in, and
    /// ShouldSerializeDocResolvedUnit returns false, so the attribute carries no state.
    /// </summary>
    [XmlAttribute("DocResolvedUnit")]
    private UnitTypeEnum SerializeDocResolvedUnit
    {
        get { return UnitTypeEnum.Default; }
        set { }
    }

    private bool ShouldSerializeDocResolvedUnit()
    {
        return false;
    }
    /// <summary>
    /// Same pattern as DocResolvedUnit: the getter reads zero and any read-in value is discarded.
    /// </summary>
    [XmlAttribute("DocResolvedDpi")]
    private float SerializeDocResolvedDpi
    {
        get { return 0; }
        set { }
    }

    private bool ShouldSerializeDocResolvedDpi()
    {
        return false;
    }

    /// <summary>
    /// Recursive deep copy of an outline tree. Each target is resolved against doc with
    /// GetDocumentLocation(-1, doc). Only a location with a page index of zero or more becomes a
    /// C1LinkTargetDocumentLocation; otherwise the copied node is still added but has no target.
    /// Children are copied into the new node after it has been added to the destination.
    /// </summary>
    private void ConvertOutlineNodeCollection(C1PrintDocument doc, OutlineNodeCollection fr, OutlineNodeCollection to)
    {
        foreach (OutlineNode n in fr)
        {
            OutlineNode newOutline = new OutlineNode();
            newOutline.Caption = n.Caption;
            newOutline.Icon = n.Icon;

            DocumentLocation dl = n.LinkTarget.GetDocumentLocation(-1, doc);
            if (dl != null && dl.PageIndex >= 0)
            {
                newOutline.LinkTarget = new C1LinkTargetDocumentLocation(dl);
            }

            to.Add(newOutline);

            if (n.HasChildren) ConvertOutlineNodeCollection(doc, n.Children, newOutline.Children);
        }
    }

    protected void LoadOutlines(C1PrintDocument doc)
    {
        // With no outlines in doc, the method returns before Clear, so outlines already held stay
        // unchanged.
        if (doc.Outlines.Count <= 0) return;

        m_Outlines.Clear();
        ConvertOutlineNodeCollection(doc, doc.Outlines, m_Outlines);
    }
    #endregion

    protected override int PageCount
    {
        get { return m_DocPageCount; }
    }

    /// <summary>
    /// True when nothing is loaded yet, or when DS sets a GDI+ text mode that differs from the
    /// recorded one. For example, recorded false and DS true gives true; no DS setting gives false.
    /// </summary>
    protected override bool RenderingModeChanged
    {
        get
        {
            if (PageCount <= 0) return true;
            if (DS.UseGdiPlusTextRendering.HasValue)
                return m_UseGdiPlusTextRendering != DS.UseGdiPlusTextRendering.Value;
            return false;
        }
    }

    #region VarPoints support
    /// <summary>
    /// Clears the recorded page count, anchors and outlines after the base reset, so
    /// RenderingModeChanged then reports true.
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        m_DocPageCount = 0;
        m_Anchors.Clear();
        m_Outlines.Clear();
    }

    /// <summary>
    /// pageNo is used as a zero-based index into PrintDocument.Pages.
    /// </summary>
    public override Metafile PageAsMetafile(int pageNo, PageDrawParams pdp)
    {
        return PrintDocument.Pages[pageNo].AsMetafile(PrintDocument.CreationGraphics, pdp);
    }

    /// <summary>
    /// Gets the page number from the virtual GetPageNo(C1Page). int.MinValue is the sentinel for no
    /// override, and then the page's own PageNumber is used.
    /// </summary>
    public override int GetPageNo(int pageIndex)
    {
        C1Page p = PrintDocument.Pages[pageIndex];
        int pageno = GetPageNo(p);
        if (pageno != int.MinValue) return pageno;
        return p.PageNumber;
    }

    public override ResolvedPage GetResolvedPage(int pageIndex)
    {
        return PrintDocument.Pages[pageIndex].ResolvedPage;
    }

    /// <summary>
    /// Returns null when the page has no hyperlinks. Otherwise it changes the page's hyperlink
    /// objects in place and returns them: Hyperlink is cleared, a target location of another type
    /// is rewrapped as a DocumentLocation, and each area's page index is shifted into
    /// multi-document numbering. For example, local page 2 with FirstPageIndex 10 becomes 12. Each
    /// region is then converted to pixels for the given page size.
    /// </summary>
    public override C1HyperlinkInfoCollection GetHyperlinks2(int pageIndex, float pageWidth, float pageHeight)
    {
        C1HyperlinkInfoCollection hls = PrintDocument.Pages[pageIndex].GetHyperlinks();
        if (hls == null || hls.Count == 0) return null;
        foreach (C1HyperlinkInfo hl in hls)
        {
            hl.Hyperlink = null;
            PdfLinkTarget pdflt = hl.LinkTarget as PdfLinkTarget;
            if (pdflt != null && pdflt.DocumentLocation != null && !(pdflt.DocumentLocation is DocumentLocation))
            {
                DocumentLocation dl = new DocumentLocation(pdflt.DocumentLocation);
                pdflt.DocumentLocation = dl;
            }
            foreach (C1HyperlinkInfo.Area a in hl.Areas)
            {
                a.PageIndex += SurrogateDS.FirstPageIndex;
                PrintDocument.FromRU(a.Region, UnitTypeEnum.Pixel, pageWidth, pageHeight);
            }
        }
        return hls;
    }

    public override C1AnchorInfo FindAnchor(string name)
    {
        C1AnchorInfo ai = m_Anchors.FindByName(name);
        if (ai == null) return null;
        // The stored location goes through ResolveLocation, so a derived class can map it to
        // multi-document page indices; the stored anchor itself is left unchanged.
        return new C1AnchorInfo(ai.Anchor, ResolveLocation(ai.DocumentLocation));
    }

    public override PageSettings GetPageSettings(int pageIndex, PrinterSettings printerSettings)
    {
        // Settings come from the document-wide page layout, converted with printerSettings.
        return PrintDocument.PageLayout.PageSettings.ToPageSettings(PrintDocument, printerSettings);
    }
    #endregion

    #region Serialization
    /// <summary>
    /// Recursively replaces each outline target that holds a DocumentLocation with a new target
    /// built from ResolveLocation. Targets of other types are kept as they are.
    /// </summary>
    private void ConvertDocumentLocationToDocument(OutlineNodeCollection ons)
    {
        foreach (OutlineNode n in ons)
        {
            PdfLinkTarget pdflt = n.LinkTarget as PdfLinkTarget;
            if (pdflt != null)
            {
                DocumentLocation dl = pdflt.DocumentLocation as DocumentLocation;
                if (dl != null)
                {
                    n.LinkTarget = new PdfLinkTarget(ResolveLocation(dl));
                }
            }
            if (n.HasChildren) ConvertDocumentLocationToDocument(n.Children);
        }
    }

    public override void ResolveLinks()
    {
        ConvertDocumentLocationToDocument(m_Outlines);
    }
    #endregion

    #region ICollectionOwner
    /// <summary>
    /// int.MinValue is the sentinel that makes GetPageNo(int) fall back to the page's own number.
    /// </summary>
    public override int GetPageNo(C1Page aPage)
    {
        return int.MinValue;
    }
    public override int GetPageNumber(C1Page aPage)
    {
        return int.MinValue;
    }
    /// <summary>
    /// Always has a value: the one recorded at the last load.
    /// </summary>
    public override Nullable<EmfType> EmfType
    {
        get { return new Nullable<EmfType>(m_EmfType); }
    }
    public override Nullable<bool> UseGdiPlusTextRendering
    {
        get { return new Nullable<bool>(m_UseGdiPlusTextRendering); }
    }
    public override OutlineNodeCollection Outlines
    {
        get { return m_Outlines; }
    }

    #region ICollectionOwner Implementation
    /// <summary>
    /// The outline collection's change notifications need no action here.
    /// </summary>
    void C1.FenleVel.ICollectionOwner.OnClear(object owner)
    {
    }
    void C1.FenleVel.ICollectionOwner.OnClearComplete(object owner)
    {
    }
    void C1.FenleVel.ICollectionOwner.OnInsert(object owner, int index, object obj)
    {
    }
    void C1.FenleVel.ICollectionOwner.OnInsertComplete(object owner, int index, object obj)
    {
    }
    void C1.FenleVel.ICollectionOwner.OnRemove(object owner, int index, object obj)
    {
    }
    void C1.FenleVel.ICollectionOwner.OnRemoveComplete(object owner, int index, object obj)
    {
    }
    void C1.FenleVel.ICollectionOwner.OnSet(object owner, int index, object oldValue, object newValue)
    {
    }
    void C1.FenleVel.ICollectionOwner.OnSetComplete(object owner, int index, object oldValue, object newValue)
    {
    }
    #endregion
    #endregion
}

/// <summary>
/// Print document that is regenerated in place when it is reflowable and then saved back to
/// DocumentStreams.
/// </summary>
internal class ReflowableDocument : PreviewDocumentBase
{
    /// <summary>
    /// Set by CheckDocPageNumbering. When true, the document's own page numbers take precedence
    /// unless the surrogate defines a numbering change.
    /// </summary>
    [XmlAttribute("DocPageNumberingChanged")]
    bool _docPageNumberingChanged;
    /// <summary>
    /// Taken from the last loaded document; false makes RenderingModeChanged always false.
    /// </summary>
    [XmlAttribute("Reflowable")]
    bool _reflowable = true;

    /// <summary>
    /// Span into which generation progress is mapped; set in GenerateDocument before any progress
    /// event can arrive.
    /// </summary>
    PageSpan posInfo;
    C1.FenleVel.C1PrintDocument preview;
    /// <summary>
    /// Tag values captured by LoadParameters and applied before Generate; ResetTagValues clears
    /// them.
    /// </summary>
    Dictionary<string, object> tagStringValues;

    #region Constructors
    internal ReflowableDocument()
    {
    }
    public ReflowableDocument(C1MultiDocumentItem value)
        : base(value)
    {
    }
    #endregion

    protected bool PageNumberingChanged()
    {
        return _docPageNumberingChanged;
    }

    #region Check PageNo for every page
    /// <summary>
    /// True if any page's number breaks the run 1, 2, 3… or its PageCount differs from the real
    /// count. Three pages numbered 1, 2, 3, each with count 3, give false; a second page numbered 5
    /// gives true. An empty document gives false.
    /// </summary>
    bool CheckDocPageNumbering(C1PrintDocument doc)
    {
        int CurPageNo = 1;
        for (int i = 0; i < doc.Pages.Count; i++)
        {
            if ((doc.Pages[i].PageNumber != CurPageNo) || (doc.Pages[i].PageCount != doc.Pages.Count)) return true;
            CurPageNo++;
        }
        return false;
    }
    #endregion

    private void OnGenerateProgress(object sender, C1.Win.LongOperationEventArgs e)
    {
        // Maps the document's completion through posInfo, reports it to DS, and sets Cancel when
        // the operation can be cancelled and DS asks for it.
        double progress = posInfo.GetProgress(e.Complete);
        DS.OnLongOperation(progress, e.CanCancel);
        if (e.CanCancel && DS.Cancel)
            e.Cancel = true;
    }

    void HandlePageAdded(object sender, PageEventArgs e)
    {
        // Reports one page at its multi-document index, FirstPageIndex plus the page's local
        // index.
        DS.NotifyPageLoadCompleted(SurrogateDS.FirstPageIndex + e.Page.Index, 1);
    }

    /// <summary>
    /// Order of precedence: a surrogate numbering change always wins; otherwise, if the document
    /// numbers its own pages, the int.MinValue sentinel leaves its numbers in place; else the
    /// surrogate's number is used.
    /// </summary>
    int GetPageNoHandler(int pageIndex)
    {
        if (SurrogateDS.PageNumberingChange != null)
            return SurrogateDS.GetPageNo(pageIndex);
        if (_docPageNumberingChanged)
            return int.MinValue;

        return SurrogateDS.GetPageNo(pageIndex); 
    }

    /// <summary>
    /// Same precedence as GetPageNoHandler, applied to the total page count.
    /// </summary>
    int GetAppropriatePageCountHandler()
    {
        if (SurrogateDS.PageNumberingChange != null)
            return SurrogateDS.GetAppropriatePageCount();
        if (_docPageNumberingChanged)
            return int.MinValue;

        return SurrogateDS.GetAppropriatePageCount(); 
    }

    #region Overriden members
    protected override void EnsureDocument()
    {
        // Loads the whole stored document only when none is held, so a document kept after
        // GenerateDocument, when OptionsRequired is set, is reused.
        if (this.preview == null) this.preview = ReadDocument(PageSpan.Empty) as C1PrintDocument;
    }

    protected override void ReleaseDocument()
    {
        // The loaded document is kept while exporting, printing or showing.
        if (LoadingType == RenderState.Exporting || LoadingType == RenderState.Printing || LoadingType == RenderState.Showing) return;

        if (this.preview != null)
        {
            this.preview.Dispose();
            this.preview = null;
        }
    }

    public override void ResetTagValues()
    {
        base.ResetTagValues();
        this.tagStringValues = null;
    }

    protected override bool LoadParameters()
    {
        // With no parameters needed, nothing is loaded and true is returned.
        if (!m_ParametersExist) return true;

        // Temporarily loads the stored document only to capture its editable tag values. It is
        // disposed in the finally block whether or not values were found, and false is returned
        // when loading fails or no values exist.
        this.preview = ReadDocument(Layout.DrawArea) as C1PrintDocument;
        try
        {
            if (this.preview == null) return false;
            this.tagStringValues = this.preview.GetEditableTagStringValues();

            return this.tagStringValues != null;
        }
        finally
        {
            if (this.preview != null) this.preview.Dispose();
            this.preview = null;
        }
    }

    protected override void GenerateDocument()
    {
        // With Top 0 and Height 100, posInfo is 20..80; the read below covers 0..20 and the save
        // after generation covers 80..100.
        posInfo = new PageSpan(Layout.DrawArea.Top + Layout.DrawArea.Height * TopOffsetRatio, Layout.DrawArea.Bottom - Layout.DrawArea.Height * BottomOffsetRatio);
        this.preview = ReadDocument(new PageSpan(Layout.DrawArea.Top, posInfo.Top)) as C1PrintDocument;
        try
        {
            if (this.preview != null)
            {
                // A document that is not reflowable is not generated or saved again; only the
                // surrogate page count is set below.
                if (this.preview.Reflowable)
                {
                    DS.OnItemLoaded(SurrogateDS, this.preview);
                    // DS settings, when present, override the document's own rendering mode and
                    // EMF type before generation.
                    if (DS.UseGdiPlusTextRendering != null) 
                        this.preview.UseGdiPlusTextRendering = (bool)DS.UseGdiPlusTextRendering;
                    if (DS.EmfType != null) 
                        this.preview.EmfType = (EmfType)DS.EmfType;
                    this.preview.LongOperation += OnGenerateProgress;
                    this.preview.PageAdded += HandlePageAdded;
                    // The dialog flag is saved so that it can be turned off for Generate, with the
                    // captured tag values supplied instead, and restored in finally even if
                    // Generate throws.
                    bool ShowTagsInputDialog = this.preview.ShowTagsInputDialog;
                    try
                    {
                        if (this.tagStringValues != null)
                            this.preview.SetEditableTagStringValues(this.tagStringValues);
                
                        this.preview.ShowTagsInputDialog = false;
                        this.preview.Generate();
                    }
                    finally
                    {
                        this.preview.LongOperation -= OnGenerateProgress;
                        this.preview.PageAdded -= HandlePageAdded;
                        this.preview.ShowTagsInputDialog = ShowTagsInputDialog;
                    }
                    // Saves the generated document and refreshes the page count, numbering flag,
                    // anchors and outlines.
                    LoadDocument(this.preview, new PageSpan(posInfo.Bottom, Layout.DrawArea.Bottom));
                }
                // Uses the recorded page count, which for a document that is not reflowable is
                // still the value from the previous load.
                SurrogateDS.PageCount = m_DocPageCount; // correct temp DS
            }
        }
        finally
        {
            // The document is kept only when OptionsRequired is set; EnsureDocument then reuses
            // it.
            if (this.preview != null && !OptionsRequired)
            {
                this.preview.Dispose();
                this.preview = null;
            }
        }
    }

    protected override void FinishGeneration()
    {
    }

    /// <summary>
    /// Null until EnsureDocument loads a document or GenerateDocument keeps one.
    /// </summary>
    protected override C1PrintDocument PrintDocument
    {
        get { return this.preview; }
    }

    protected override bool RenderingModeChanged
    {
        get
        {
            if (!_reflowable) return false;
            return base.RenderingModeChanged;
        }
    }


    #region VarPoints support

    /// <summary>
    /// The multi-document numbering applies only while parameters are being gathered; at other
    /// times the sentinel leaves the page's own number in place.
    /// </summary>
    public override int GetPageNo(C1Page aPage)
    {
        if (LoadingType != RenderState.GettingParams)
            return int.MinValue;

        return GetPageNoHandler(aPage.Index);
    }
    /// <summary>
    /// Returns the total page count for "page of" text, under the same GettingParams condition and
    /// precedence.
    /// </summary>
    public override int GetPageNumber(C1Page aPage)
    {
        if (LoadingType != RenderState.GettingParams)
            return int.MinValue;

        return GetAppropriatePageCountHandler();
    }
    #endregion

    /// <summary>
    /// Also clears the numbering flag set by the last load.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        _docPageNumberingChanged = false;
    }

    #region Save/Load document and metafile
    /// <summary>
    /// Writes pd to DocumentStreams over span da, releasing the stream even on failure, then
    /// records facts about it. With pages, no parameters are needed and numbering, rendering mode,
    /// anchors and outlines are taken from pd. With no pages, parameters are needed only if pd
    /// shows its tag dialog and has editable tags, and anchors and outlines are cleared.
    /// </summary>
    public override void LoadDocument(object doc, PageSpan da)
    {
        C1PrintDocument pd = (C1PrintDocument)doc;
        System.IO.Stream sw = DocumentStreams.GetWriteStream();
        try
        {
            SaveDocument(pd, sw, da);
        }
        finally
        {
            DocumentStreams.ReleaseWriteStream(sw);
        }

        m_DocPageCount = pd.Pages.Count;
        _reflowable = pd.Reflowable;

        if (m_DocPageCount > 0)
        {
            m_ParametersExist = false;
            // Check doc for page numbering change
            _docPageNumberingChanged = CheckDocPageNumbering(pd);
            m_EmfType = pd.EmfType;
            m_UseGdiPlusTextRendering = pd.UseGdiPlusTextRendering;
            ConvertAnchors(pd, m_Anchors);
            LoadOutlines(pd);
        }
        else
        {
            m_ParametersExist = pd.ShowTagsInputDialog && pd.HasEditableTags();
            _docPageNumberingChanged = false;
            m_Anchors.Clear();
            m_Outlines.Clear();
        }
    }
    public override object ReadDocument(PageSpan da)
    {
        // Returns null when no document has been stored yet.
        System.IO.Stream sr = DocumentStreams.GetStream();
        if (sr == null) return null;

        try
        {
            return LoadDocument(sr, da);
        }
        finally
        {
            DocumentStreams.ReleaseStream(sr);
        }
    }
    public override Metafile PageAsMetafile(int pageNo, PageDrawParams pdp)
    {
        // pageNo is an index into the preview's pages; preview must already be loaded.
        return this.preview.Pages[pageNo].AsMetafile(this.preview.CreationGraphics, pdp);
    }
    #endregion

    public override DocumentLocation ResolveLocation(DocumentLocation source)
    {
        // The page number comes from GetPageNoHandler, or from the location itself on the
        // sentinel. The page index is shifted by FirstPageIndex, so index 2 with FirstPageIndex 10
        // becomes 12.
        int pageNo = GetPageNoHandler(source.PageIndex);
        if (pageNo == int.MinValue) pageNo = source.PageNo;
        return new DocumentLocation(pageNo, source.PageIndex + SurrogateDS.FirstPageIndex, source.Bounds, source.Units, source.Dpi);
    }
    #endregion
}

/// <summary>
/// Report-backed item. The report definition lives in streamProvider and the rendered pages in
/// DocumentStreams, and derived classes supply reading, writing and configuring the Report.
/// </summary>
internal abstract class ReportDocumentBase : PreviewDocumentBase
{
    protected StreamProvider streamProvider;
    /// <summary>
    /// Span into which report progress is mapped by Doc_LongOperation; each phase sets it before
    /// running.
    /// </summary>
    PageSpan m_da;
    protected Report report;
    protected C1.FenleVel.C1PrintDocument printDocument;

    protected abstract ReportData DeserializeReport(byte[] data, string extension);
    protected abstract void ConfigureReport(Report doc);
    protected abstract Report ReadReport(System.IO.Stream stream);
    protected abstract void WriteReport(Report doc, System.IO.Stream stream);

    #region Constructors
    internal ReportDocumentBase()
    {
        streamProvider = new StreamProvider(this);
    }
    public ReportDocumentBase(C1MultiDocumentItem value)
        : base(value)
    {
        streamProvider = new StreamProvider(this);
    }
    #endregion

    #region Serialization
    /// <summary>
    /// The getter deserializes the provider's current data bytes with their extension, and the
    /// setter hands a read-in entry to the provider.
    /// </summary>
    [XmlElement("ReportData")]
    [C1OpenXmlOnlySerializable]
    [C1OpenXmlSerializationAttribute(true, "reports")]
    [C1TypeSerialization(C1TypeSerializationEnum.None)]
    private ReportData SerializeReportData
    {
        get { return DeserializeReport(streamProvider.DocumentDataArray, streamProvider.Extension); }
        set { streamProvider.SetReportEntry(value); }
    }

    private bool ShouldSerializeDocumentData()
    {
        return !streamProvider.IsDataFile;
    }
    #endregion

    Report LoadPreview()
    {
        // Reads the Report from the provider and makes this object its document owner; the stream
        // is released even if reading throws.
        System.IO.Stream stream = streamProvider.GetStream();
        try
        {
            Report doc = ReadReport(stream);
            doc.Document.DocumentOwner = this;
            return doc;
        }
        finally
        {
            streamProvider.ReleaseStream(stream);
        }
    }

    C1PrintDocument LoadDocument(PageSpan da)
    {
        // Returns null when no rendered document has been saved yet.
        System.IO.Stream stream = DocumentStreams.GetStream();
        if (stream == null) return null;

        try
        {
            return LoadDocument(stream, da);
        }
        finally
        {
            DocumentStreams.ReleaseStream(stream);
        }
    }

    /// <summary>
    /// Writes the report back into streamProvider, replacing its stored definition.
    /// </summary>
    void MarkConvertedDocument(Report doc)
    {
        System.IO.Stream stream = streamProvider.GetWriteStream();
        try
        {
            WriteReport(doc, stream);
        }
        finally
        {
            streamProvider.ReleaseWriteStream(stream);
        }
    }

    void SaveDocument(C1PrintDocument doc, PageSpan da)
    {
        System.IO.Stream stream = DocumentStreams.GetWriteStream();
        try
        {
            SaveDocument(doc, stream, da);
        }
        finally
        {
            DocumentStreams.ReleaseWriteStream(stream);
        }
    }

    #region Overriden members
    protected override bool LoadParameters()
    {
        // The report loaded here is the one GenerateDocument and FinishGeneration use later.
        report = LoadPreview();
        if (report == null) return false;

        if (printDocument != null)
        {
            printDocument = report.Document;
        }
        // Parameter requests report progress over the whole draw area. Any exception from
        // RequestParameters yields false, and the handler is removed in every case.
        m_da = Layout.DrawArea;
        report.LongOperation += Doc_LongOperation;
        try
        {
            return report.RequestParameters();
        }
        catch
        {
            return false;
        }
        finally
        {
            report.LongOperation -= Doc_LongOperation;
        }
    }
	
    /// <summary>
    /// First pass, which needs the report from LoadParameters. Numbering starts at the surrogate's
    /// first page number, and progress spans the top four fifths. With Top 0 and Height 100,
    /// generation reports over 0..80 and the save covers 80..100. Exceptions from Generate are
    /// swallowed. The finally block still corrects the surrogate page count, saves what was
    /// produced, and detaches the document from the report.
    /// </summary>
    protected override void GenerateDocument()
    {
        ConfigureReport(report);
        report.LongOperation += Doc_LongOperation;
        report.PagesAdded += NotifyPagesLoadComplete;

        report.FirstPageNumber = SurrogateDS.GetPageNo(0);
        DS.OnItemLoaded(SurrogateDS, report);

        m_da = new PageSpan(Layout.DrawArea.Top, Layout.DrawArea.Bottom - Layout.DrawArea.Height * BottomOffsetRatio);
        try
        {
            report.Generate();
        }
        catch
        {
        }
        finally
        {
            report.LongOperation -= Doc_LongOperation;
            report.PagesAdded -= NotifyPagesLoadComplete;

            SurrogateDS.PageCount = report.Document.Pages.Count; // correct temp DS

            SaveDocument(report.Document, new PageSpan(m_da.Bottom, Layout.DrawArea.Bottom));
            report.Document = null;
        }
    }

    private void NotifyPagesLoadComplete(Report sender, PagesEventArgs e)
    {
        // Shifts the report's local first index by FirstPageIndex before notifying DS.
        DS.NotifyPageLoadCompleted(SurrogateDS.FirstPageIndex + e.FirstPageIndex, e.PageCount);
    }

    private void Doc_LongOperation(object sender, C1.Win.LongOperationEventArgs e)
    {
        // Maps completion through m_da, reports it to DS, and requests cancellation when allowed
        // and DS.Cancel is set.
        double progress = m_da.GetProgress(e.Complete);
        DS.OnLongOperation(progress, e.CanCancel);
        if (e.CanCancel && DS.Cancel)
            e.Cancel = true;
    }

    /// <summary>
    /// Second pass: reuses the held document or loads the one saved by GenerateDocument, attaches
    /// it, and sets TotalPageCount from the surrogate before paginating. Pagination errors are
    /// swallowed. The finally block records the page count, anchors and outlines, saves over the
    /// last fifth, closes and disposes the report, and disposes the document unless OptionsRequired
    /// is set.
    /// </summary>
    protected override void FinishGeneration()
    {
        m_da = new PageSpan(Layout.DrawArea.Top, Layout.DrawArea.Bottom - Layout.DrawArea.Height * BottomOffsetRatio);
        if (printDocument == null)
            printDocument = LoadDocument(PageSpan.Empty);
        report.Document = printDocument;
        ConfigureReport(report);
        report.TotalPageCount = SurrogateDS.GetAppropriatePageCount();
        report.LongOperation += Doc_LongOperation;
        try
        {
            report.Paginate();
        }
        catch
        {
        }
        finally
        {
            report.LongOperation -= Doc_LongOperation;
            m_DocPageCount = report.Document.Pages.Count;
            ConvertAnchors(report.Document, m_Anchors);
            LoadOutlines(report.Document);
            SaveDocument(report.Document, new PageSpan(m_da.Bottom, Layout.DrawArea.Bottom));
            report.Close();
            report.Dispose();
            report = null;
            if (!OptionsRequired && this.printDocument != null)
            {
                this.printDocument.Dispose();
                this.printDocument = null;
            }
        }
    }
    /// <summary>
    /// Does nothing when no report is held; the held document is disposed only along with the
    /// report and only when OptionsRequired is not set.
    /// </summary>
    protected override void ReleaseReport()
    {
        if (report != null)
        {
            report.Close();
            report.Dispose();
            report = null;
            if (!OptionsRequired && this.printDocument != null)
            {
                this.printDocument.Dispose();
                this.printDocument = null;
            }
        }
    }
    protected override void EnsureDocument()
    {
        // After a rendering mode change, export and print use the report's in-memory document; in
        // every other case the saved document is read in full.
        if (this.RenderingModeChanged)
        {
            if (LoadingType == RenderState.Exporting || LoadingType == RenderState.Printing)
            {
                this.printDocument = report.Document;
                return;
            }
        }
        this.printDocument = LoadDocument(PageSpan.Empty);
    }
    protected override void ReleaseDocument()
    {
        // Mirrors EnsureDocument: the report's document is left alone during export or print after
        // a rendering mode change.
        if (this.RenderingModeChanged)
        {
            if (LoadingType == RenderState.Exporting || LoadingType == RenderState.Printing)
                return;
        }
        if (this.printDocument != null)
        {
            this.printDocument.Dispose();
            this.printDocument = null;
        }
    }

    /// <summary>
    /// Always writes the report back to the provider first. A completely paginated report has its
    /// document saved over da and its page count, anchors and outlines recorded. Otherwise
    /// parameters are needed as NeedsDocParams says, and the page count, anchors and outlines are
    /// cleared.
    /// </summary>
    public override void LoadDocument(object doc, PageSpan da)
    {
        Report dp = (Report)doc;

        MarkConvertedDocument(dp);

        if (dp.CompletelyPaginated)
        {
            m_ParametersExist = false;
            SaveDocument(dp.Document, da);
            m_DocPageCount = dp.Document.Pages.Count;
            ConvertAnchors(dp.Document, m_Anchors);
            LoadOutlines(dp.Document);
            return;
        }

        m_ParametersExist = dp.NeedsDocParams();
        m_DocPageCount = 0;
        m_Anchors.Clear();
        m_Outlines.Clear();
    }
    public override object ReadDocument(PageSpan da)
    {
        // Returns null when the report cannot be read; a saved rendered document is attached only
        // when one exists.
        Report ret = LoadPreview();
        if (ret == null) return null;

        C1PrintDocument cd = LoadDocument(da);
        if (cd != null)
        {
            ret.Document = cd;
        }
        return ret;
    }
    protected override C1PrintDocument PrintDocument
    {
        get { return this.printDocument; }
    }
    #endregion
}
