/*
 * Loads a PDF from a file path or a caller-supplied stream and exposes it through the
 * C1DocumentSource contract as a fixed list of pages. Setting DocumentLocation or Stream clears
 * the other source and marks the object dirty. InternalGenerate then clears earlier content and
 * calls CreateDocument. CreateDocument copies the bytes into memory and loads them with
 * EldeRaDocument. It converts the outlines and document info, wraps the loaded PDF in one
 * RenderPdf section, and builds one C1Page per PDF page, each holding a single RenderPdfFragment.
 * Page lookup, page settings and export read the _pages list and _document built there, and
 * clearing or disposing empties both.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Drawing;
using System.Security.Policy;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Pdf;
using GrapeCity.Documents.Pdf.Actions;
using GrapeCity.Documents.Pdf.Annotations;
using GrapeCity.Documents.Pdf.Text;
using C1.Document.Export;
using C1.Document.Serialization;
using C1.Interop;

namespace C1.Document
{
    [C1Description("C1PdfDocumentSource", "Represents a document source to access a PDF document.")]
    [ToolboxItem(false)]
    public class C1PdfDocumentSource : C1DocumentSource
    {
        #region static

        /// <summary>
        /// Shared by every instance; the Features property returns this set, which reports
        /// paginated viewing with text search and selection, but no non-paginated mode and no page
        /// settings.
        /// </summary>
        static readonly C1DocumentSourceFeatures _FeaturesHighTrust = new PaginatedFeatures();
        static readonly C1DocumentSourceFeatures _FeaturesMediumTrust = new UnsearchablePaginatedFeatures();

        /// <summary>
        /// Capability flags for a PDF shown as fixed pages: it is paginated only, text can be
        /// searched and selected, and page size cannot be changed.
        /// </summary>
        class PaginatedFeatures : C1DocumentSourceFeatures
        {
            public override bool SupportsPaginated
            {
                get
                {
                    return true;
                }
            }
            public override bool SupportsNonPaginated
            {
                get
                {
                    return false;
                }
            }
            public override bool SupportsTextSearchInPaginatedMode
            {
                get
                {
                    return true;
                }
            }
            public override bool SupportsTextSelectionInPaginatedMode
            {
                get
                {
                    return true;
                }
            }
            public override bool SupportsPageSettings
            {
                get
                {
                    return false;
                }
            }
        }

        class UnsearchablePaginatedFeatures : C1DocumentSourceFeatures
        {
            public override bool SupportsPaginated
            {
                get
                {
                    return true;
                }
            }
            public override bool SupportsNonPaginated
            {
                get
                {
                    return false;
                }
            }
            public override bool SupportsTextSearchInPaginatedMode
            {
                get
                {
                    return false;
                }
            }
            public override bool SupportsTextSelectionInPaginatedMode
            {
                get
                {
                    return false;
                }
            }
            public override bool SupportsPageSettings
            {
                get
                {
                    return false;
                }
            }
        }
        #endregion

        #region fields
        /// <summary>
        /// Holds the outline tree, document info and the RenderPdf body section. It is created in
        /// Init and reused across loads; InternalClearContent empties it rather than replacing it.
        /// </summary>
        private C1Document _document;
        /// <summary>
        /// One entry per PDF page, in PDF page order, so the list index equals C1Page.PageIndex.
        /// GetLoadedPage, InternalExport and PageSettings read it.
        /// </summary>
        private List<C1Page> _pages;
        /// <summary>
        /// File path source; it is mutually exclusive with _stream, because each property setter
        /// nulls the other.
        /// </summary>
        private string _location;
        /// <summary>
        /// Caller-owned stream source. CreateDocument rewinds it and copies it, but never closes
        /// it.
        /// </summary>
        private Stream _stream;
        /// <summary>
        /// Starts as an empty credential, so by default no password is passed to the loader. The
        /// Credential setter may replace it with null, which CreateDocument also treats as no
        /// password.
        /// </summary>
        private NetworkCredential _creds = new NetworkCredential();
        #endregion

        #region ctors
        /// <summary>
        /// License validation runs on every construction, including through the container overload,
        /// which chains here.
        /// </summary>
        public C1PdfDocumentSource()
        {
            LicenseValidator.Validate();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1PdfDocumentSource"/> class.
        /// </summary>
        /// <param name="container">
        /// The <see cref="IContainer"/> that owns this <see cref="C1PdfDocumentSource"/>.
        /// </param>
        public C1PdfDocumentSource(IContainer container)
            : this()
        {
            // A null container is allowed; the instance is then simply not registered with any
            // container.
            if (container != null)
            {
                container.Add(this);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Disposes every RenderPdf section, each of which holds a loaded EldeRaDocument, before
        /// Clear removes the sections from the body.
        /// </summary>
        private void InvalidateData()
        {
            foreach (RenderObject ro in _document.Body.Sections)
            {
                RenderPdf rp = ro as RenderPdf;
                if (rp != null)
                {
                    rp.Dispose();
                }
            }
            _document.Clear();
        }

        /// <summary>
        /// Drops the page objects only; the fragments they hold still point at the RenderPdf
        /// section, which InvalidateData disposes.
        /// </summary>
        private void InvalidatePages()
        {
            _pages.Clear();
        }

        /// <summary>
        /// Dip units make the 96-DPI page sizes computed in CreateDocument and ConvertDestination
        /// the document's native units.
        /// </summary>
        private void ConfigureDocument(C1Document doc)
        {
            doc.MeasurementUnits = UnitTypeEnum.Dip;
            doc.CompatibilityOptions.BordersMode = BordersModeEnum.C1Report;
        }

        /// <summary>
        /// Walks the PDF outline depth first. A child list is filled completely before its parent
        /// node is added to c1tree, so each level keeps the PDF order. Each node's action or
        /// destination becomes a link target through ConvertLinkTarget, and it may be null when the
        /// target cannot be resolved.
        /// </summary>
        private void PreprocessOutlines(EldeRaDocument pdf, IList<GrapeCity.Documents.Pdf.OutlineNode> outlines, OutlineNodeCollection c1tree)
        {
            foreach (GrapeCity.Documents.Pdf.OutlineNode node in outlines)
            {
                OutlineNode n = new OutlineNode();
                n.Caption = node.Title;
                n.LinkTarget = C1PdfDocumentSource.ConvertLinkTarget(pdf, node.Action, node.Dest);
                if (node.HasChildren)
                {
                    this.PreprocessOutlines(pdf, node.Children, n.Children);
                }

                c1tree.Add(n);
            }
        }

        /// <summary>
        /// Takes the stream over the location when both are set. With neither set, it returns
        /// without touching the pages, the document or PageCount. The source is copied into a
        /// MemoryStream, so a file handle is held only while copying, and the loaded PDF does not
        /// depend on the caller's stream staying open.
        /// </summary>
        private void CreateDocument(IExecutionContext context)
        {
            MemoryStream pdfstrm;
            if (_stream != null)
            {
                pdfstrm = new MemoryStream();
                // The caller's stream is rewound first, so a second Generate on the same stream
                // reads it from the start instead of from where the previous copy ended.
                _stream.Seek(0, SeekOrigin.Begin);
                Utils.CopyStream(_stream, pdfstrm);
            }
            else if (!string.IsNullOrEmpty(_location))
            {
                using (FileStream fstrm = new FileStream(_location, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    pdfstrm = new MemoryStream();
                    Utils.CopyStream(fstrm, pdfstrm);
                }
            }
            else
            {
                return;
            }
            // The copy leaves the position at the end, so it must be rewound before Load reads it.
            pdfstrm.Seek(0, SeekOrigin.Begin);
            GcBitmap.SetLicenseKey(Utils.LicenseKey);
            EldeRaDocument pdf = new EldeRaDocument(Utils.LicenseKey);
            // An empty or missing password is passed as null, which the loader treats as an
            // unencrypted load.
            string password = (_creds == null || string.IsNullOrEmpty(_creds.Password)) ? null : _creds.Password;
            try
            {
                // A password failure from the library is rethrown as
                // C1.Document.PdfPasswordException, with the original as inner exception. Other
                // load failures propagate unchanged, and the copy and loaded object are then
                // abandoned before anything is added to _document.
                pdf.Load(pdfstrm, password);
            }
            catch(GrapeCity.Documents.Pdf.PdfPasswordException ex)
            {
                throw new PdfPasswordException(ex.Message, ex);
            }
            this.PreprocessOutlines(pdf, pdf.Outlines, this._document.Outlines);

            RenderPdf rp = new RenderPdf()
            {
                pdf_ = pdf
            };
            // The section owns the loaded EldeRaDocument; InvalidateData disposes it through this
            // section.
            _document.Body.Sections.Add(rp);

            GrapeCity.Documents.Pdf.DocumentInfo pdfInfo = pdf.DocumentInfo;
            if (pdfInfo != null)
            {
                DocumentInfo info = this.Document.DocumentInfo;
                info.Author = pdfInfo.Author;
                info.Title = pdfInfo.Title;
                info.Creator = pdfInfo.Creator;
                info.Subject = pdfInfo.Subject;
                // The keywords string is split on commas, without trimming: "pdf, report" becomes
                // "pdf" and " report". A null keywords value leaves Keywords null.
                info.Keywords = pdfInfo.Keywords?.Split(',');
                if (pdfInfo.CreationDate != null)
                {
                    // Only dates the library parsed into DateTime values are copied; dates stored
                    // as raw strings are skipped and leave the existing times unchanged.
                    if (!pdfInfo.CreationDate.Value.IsString)
                        info.CreationTime = pdfInfo.CreationDate.Value.DateTimeValue;
                }
                if (pdfInfo.ModifyDate != null)
                {
                    if (!pdfInfo.ModifyDate.Value.IsString)
                        info.RevisionTime = pdfInfo.ModifyDate.Value.DateTimeValue;
                }
            }

            foreach (GrapeCity.Documents.Pdf.Page pdfpage in pdf.Pages)
            {
                C1Page page = new C1Page(this._document);
                // The page size is measured at 96 DPI on both axes, so the size is in the Dip
                // units set by ConfigureDocument.
                var sz = pdfpage.GetRenderSize(96f, 96f);
                page.PageIndex = pdfpage.Index;
                // PageNo is one-based; for example, PageIndex 0 becomes PageNo 1.
                page.PageNo = page.PageIndex + 1;
                page.FullWidth = sz.Width;
                page.FullHeight = sz.Height;

                RenderPdfFragment fr = new RenderPdfFragment(rp);
                fr.pdfpage_ = pdfpage;
                // The fragment covers the whole page, from 0,0 to the full width and height.
                fr.Bounds = new Rect(0, 0, page.FullWidth, page.FullHeight);
                page.Fragments.Add(fr);

                _pages.Add(page);
            }

            // PageCount is published only after every page is in _pages, so listeners of the
            // change event see the complete list.
            PageCount = _pages.Count;
            OnPageCountChanged();
        }

        /// <summary>
        /// base.Init runs first, then the document is created and configured, before the page list
        /// exists; the other members assume _document and _pages are non-null afterward.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _document = this.CreateDocument();
            this.ConfigureDocument(_document);
            _pages = new List<C1Page>();
        }

        /// <summary>
        /// Resets the <see cref="DocumentLocation"/> property to its default value.
        /// </summary>
        protected void ResetDocumentLocation()
        {
            _location = null;
        }

        /// <summary>
        /// Determines whether the <see cref="DocumentLocation"/> property should be serialized.
        /// </summary>
        /// <returns>
        /// <b>true</b> if the <see cref="DocumentLocation"/> property should be serialized; otherwise, <b>false</b>.
        /// </returns>
        protected bool ShouldSerializeDocumentLocation()
        {
            return !string.IsNullOrEmpty(_location);
        }

        /// <summary>
        /// Resolves a PDF destination to a page index plus a target rectangle. It returns null for
        /// a null input, an unknown named destination, a destination with neither page nor page
        /// index, or an out-of-range index.
        /// </summary>
        internal static C1LinkTargetBase ConvertDestination(EldeRaDocument pdf, GrapeCity.Documents.Pdf.DestinationBase dest)
        {
            if (dest == null) return null;

            GrapeCity.Documents.Pdf.IDestination d;
            GrapeCity.Documents.Pdf.DestinationRef destRef = dest as GrapeCity.Documents.Pdf.DestinationRef;
            if (destRef != null)
            {
                // Named destinations are looked up in the document's name table; an unknown name
                // yields null rather than an exception.
                if (!pdf.NamedDestinations.TryGetValue(destRef.Name, out d)) return null;
            }
            else
            {
                d = dest as GrapeCity.Documents.Pdf.IDestination;
            }

            if (d == null)
            {
                return null;
            }

            int pageIndex = -1;
            double pageWidth = 0;
            double pageHeight = 0;

            if (d.Page != null)
            {
                // When the destination holds a page object, the size comes from the 96-DPI render
                // size, matching CreateDocument's page sizes.
                SizeF sz = d.Page.GetRenderSize(96f, 96f);
                pageHeight = sz.Height;
                pageWidth = sz.Width;
                pageIndex = d.Page.Index;
            }
            else if (d.PageIndex != null)
            {
                pageIndex = d.PageIndex.Value;
                // The index is bounds-checked against the page count: with 5 pages, index 5 or -1
                // returns null.
                if (pageIndex < 0 || pageIndex >= pdf.Pages.Count) return null;
                SizeF sz = pdf.Pages[pageIndex].Size;
                pageHeight = sz.Height;
                pageWidth = sz.Width;
            }
            else
            {
                return null;
            }

            Rect bounds;
            // Fit and FitB target the whole page. FitH and FitBH keep only the top coordinate, and
            // FitV and FitBV keep only the left one. FitR keeps its own rectangle, and XYZ gives a
            // zero-size point at left and top. Missing coordinates become 0 through
            // GetValueOrDefault, and any other kind gives an empty Rect.
            if (d is GrapeCity.Documents.Pdf.DestinationFit)
            {
                bounds = new Rect(0, 0, pageWidth, pageHeight);
            }
            else if (d is GrapeCity.Documents.Pdf.DestinationFitB)
            {
                bounds = new Rect(0, 0, pageWidth, pageHeight);
            }
            else if (d is GrapeCity.Documents.Pdf.DestinationFitBH)
            {
                GrapeCity.Documents.Pdf.DestinationFitBH df = (GrapeCity.Documents.Pdf.DestinationFitBH)d;
                bounds = new Rect(0, df.Top.GetValueOrDefault(), 0, 0);
            }
            else if (d is GrapeCity.Documents.Pdf.DestinationFitBV)
            {
                GrapeCity.Documents.Pdf.DestinationFitBV df = (GrapeCity.Documents.Pdf.DestinationFitBV)d;
                bounds = new Rect(df.Left.GetValueOrDefault(), 0, 0, 0);
            }
            else if (d is GrapeCity.Documents.Pdf.DestinationFitH)
            {
                GrapeCity.Documents.Pdf.DestinationFitH df = (GrapeCity.Documents.Pdf.DestinationFitH)d;
                bounds = new Rect(0, df.Top.GetValueOrDefault(), 0, 0);
            }
            else if (d is GrapeCity.Documents.Pdf.DestinationFitR)
            {
                GrapeCity.Documents.Pdf.DestinationFitR df = (GrapeCity.Documents.Pdf.DestinationFitR)d;
                bounds = (Rect)RectangleFExtensions.Identity(df.Bounds);
            }
            else if (d is GrapeCity.Documents.Pdf.DestinationFitV)
            {
                GrapeCity.Documents.Pdf.DestinationFitV df = (GrapeCity.Documents.Pdf.DestinationFitV)d;
                bounds = new Rect(df.Left.GetValueOrDefault(), 0, 0, 0);
            }
            else if (d is GrapeCity.Documents.Pdf.DestinationXYZ)
            {
                GrapeCity.Documents.Pdf.DestinationXYZ df = (GrapeCity.Documents.Pdf.DestinationXYZ)d;
                bounds = new Rect(df.Left.GetValueOrDefault(), df.Top.GetValueOrDefault(), 0, 0);
            }
            else
            {
                bounds = new Rect();
            }

            // The first argument is null; the target is identified only by page index and bounds.
            return new C1LinkTargetPage(null, pageIndex, bounds);
        }

        /// <summary>
        /// The action wins over the destination when both are present. A GoTo action is resolved
        /// like a destination, and a URI action with a non-empty URI becomes a file link target.
        /// Every other action type, or an empty URI, gives null, even if a destination was also
        /// supplied.
        /// </summary>
        internal static C1LinkTargetBase ConvertLinkTarget(EldeRaDocument pdf, GrapeCity.Documents.Pdf.Actions.ActionBase action, GrapeCity.Documents.Pdf.DestinationBase dest)
        {
            if (action != null)
            {
                GrapeCity.Documents.Pdf.Actions.ActionGoTo actionGoTo = action as GrapeCity.Documents.Pdf.Actions.ActionGoTo;
                if (actionGoTo != null)
                {
                    return ConvertDestination(pdf, actionGoTo.Dest);
                }
                else
                {
                    GrapeCity.Documents.Pdf.Actions.ActionURI od = action as GrapeCity.Documents.Pdf.Actions.ActionURI;
                    if (od != null)
                    {
                        if (!string.IsNullOrEmpty(od.URI))
                        {
                            return new C1LinkTargetFile(od.URI);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (dest != null)
            {
                return ConvertDestination(pdf, dest);
            }
            else
                return null;
        }

        

        /// <summary>
        /// Returns the fonts of the first RenderPdf section. After a load there is exactly one such
        /// section; with nothing loaded, the result is null.
        /// </summary>
        internal ICollection<GrapeCity.Documents.Pdf.Text.Font> GetFonts()
        {
            foreach (RenderObject ro in _document.Body.Sections)
            {
                RenderPdf rp = ro as RenderPdf;
                if (rp != null)
                {
                    return rp.pdf_.GetFonts();
                }
            }
            return null;
        }

        /// <summary>
        /// Reads one PDF stream object, by object number, from the first RenderPdf section. It
        /// allocates a buffer of the stream's length and fills it in one Read call. It returns null
        /// when no PDF is loaded.
        /// </summary>
        internal byte[] GetStreamData(int objectNumber)
        {
            foreach (RenderObject ro in _document.Body.Sections)
            {
                RenderPdf rp = ro as RenderPdf;
                if (rp != null)
                {
                    using (var stream = rp.pdf_.GetStreamObjectData(objectNumber, true))
                    {
                        byte[] data = new byte[stream.Length];
                        stream.Read(data, 0, data.Length);
                        return data;
                    }
                }
            }
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalPrint(C1PrintOptions options, IExecutionContext context)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only page targets, as produced by ConvertDestination, map to a position; file and URI
        /// targets and any other kind return null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override C1BookmarkPosition InternalGetLinkTargetPosition(C1LinkTargetBase linkTarget, IExecutionContext context)
        {
            C1LinkTargetPage linkTargetPage = linkTarget as C1LinkTargetPage;
            if (linkTargetPage != null)
            {
                return new C1BookmarkPosition(linkTargetPage.PageIndex, linkTargetPage.PageBounds);
            }
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override C1Page InternalGetPage(int pageIndex, IExecutionContext context)
        {
            return GetLoadedPage(pageIndex);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalSetupExporter(ExportFilter exporter)
        {
            base.InternalSetupExporter(exporter);
            // The export page limit is the page count, for example 12 for a 12-page PDF, or null
            // when nothing is loaded.
            exporter.MaxPageNumber = _pages.Count > 0 ? _pages.Count : default(int?);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalExport(ExportFilter exporter, IExecutionContext context)
        {
            ExportFilter flt = exporter;
            flt.Pages = _pages;
            flt.Document = _document;
            // The pages and document are attached only for this call; the finally block detaches
            // them, so the exporter keeps no references even if Export throws.
            try
            {
                flt.Export(context);
            }
            finally
            {
                flt.Document = null;
                flt.Pages = null;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalValidateParameters(List<ParameterValidationError> errors, IExecutionContext context)
        {
            // does nothing, because pdf document contains no parameters
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override C1BookmarkPosition InternalExecuteAction(C1DocumentAction action, IExecutionContext context)
        {
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalGenerate(IExecutionContext context)
        {
            // With no source set, existing content is left as it is rather than cleared.
            if (string.IsNullOrEmpty(_location) && _stream == null)
            {
                return;
            }
            // Old sections and pages are cleared before loading, so each Generate replaces the
            // content instead of adding to it.
            InternalClearContent();
            CreateDocument(context);
        }

        internal override void InternalDispose()
        {
            // The pages are cleared before the sections are disposed, so no page remains in _pages
            // whose fragment points at a disposed section.
            this.InvalidatePages();
            this.InvalidateData();
            base.InternalDispose();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalClearContent()
        {
            this.InvalidatePages();
            this.InvalidateData();
            // Dip units and the border mode are applied again to the emptied document, so the next
            // CreateDocument runs with the same settings whatever Clear reset.
            this.ConfigureDocument(_document);
        }

        public override void SetContext(C1DocumentSourceContext context)
        {
            throw new NotSupportedException();
        }

        public override C1DocumentSourceContext GetContext()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Refuses to load while a generation is in progress. Assigning Stream also nulls
        /// DocumentLocation and marks the source dirty before Generate runs.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            if (IsBusy)
            {
                throw new Exception(string.Format(Strings.DocumentSourceBusy, this.GetType().Name));
            }
            this.Stream = stream;
            this.Generate();
        }

        /// <summary>
        /// Same flow as LoadFromStream, but assigning DocumentLocation nulls the stream source.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            if (IsBusy)
            {
                throw new Exception(string.Format(Strings.DocumentSourceBusy, this.GetType().Name));
            }
            this.DocumentLocation = fileName;
            this.Generate();
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public override C1Page GetLoadedPage(int pageIndex)
        {
            // An out-of-range index, including any index when nothing is loaded, returns null
            // rather than throwing.
            if (pageIndex < 0 || pageIndex >= _pages.Count) return null;
            return _pages[pageIndex];
        }

        public override C1DocumentRange GetDocumentRange(C1DocumentTextPosition startPosition, C1DocumentTextPosition endPosition, C1.Document.Util.IC1TextMeasurementContext textMeasurementContext)
        {
            
            RenderPdfFragment.PdfFragmentPosition tp1 = startPosition as RenderPdfFragment.PdfFragmentPosition;
            RenderPdfFragment.PdfFragmentPosition tp2 = endPosition as RenderPdfFragment.PdfFragmentPosition;
            // Both ends must be PDF fragment positions and must differ; otherwise there is no
            // range.
            if (tp1 == null || tp2 == null || tp1 == tp2) return null;
            
            // Within a single page fragment, the fragment builds the range itself; across
            // fragments, the factory builds a range spanning pages.
            if (tp1.Fragment == tp2.Fragment)
            {
                return ((IRenderTextSource)tp1.Fragment).GetRange(tp1, tp2, textMeasurementContext);
            }

            return RenderPdfFragment.PdfRangeFactory.Create(tp1, tp2, this);
        }

        public override C1DocumentRange GetPageDocumentRange(C1Page page, C1.Document.Util.IC1TextMeasurementContext textMeasurementContext)
        {
            return RenderPdfFragment.PdfRangeFactory.CreateSelectionOverPage(page);
        }

        public override C1DocumentRange GetWholeDocumentRange(C1.Document.Util.IC1TextMeasurementContext textMeasurementContext)
        {
            return RenderPdfFragment.PdfRangeFactory.CreateSelectionOverDocument(this);
        }

        public override C1Document Document
        {
            get
            {
                return _document;
            }
        }            

        public override string DocumentName
        {
            get
            {
                // For a file source, the file name without extension is used, so
                // "C:\docs\report.pdf" gives "report". Stream sources get the fixed name.
                if (!string.IsNullOrEmpty(_location))
                {
                    return Path.GetFileNameWithoutExtension(_location);
                }
                else
                {
                    return "Pdf Document";
                }

            }
        }

        [C1Category("Data")]
        [C1Description("C1PdfDocumentSource.DocumentLocation", "The location of the PDF document.")]
        public string DocumentLocation
        {
            get { return _location; }
            set
            {
                // Assigning the current value does nothing; any other value drops the stream
                // source and marks the source dirty, so the next Generate reloads.
                if (_location == value)
                    return;
                _location = value;
                _stream = null;
                Dirty = true;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Stream Stream
        {
            get
            {
                return _stream;
            }
            set
            {
                // Compared by reference; a new stream drops the file location and marks the source
                // dirty.
                if (_stream == value)
                    return;
                _stream = value;
                _location = null;
                Dirty = true;
            }
        }

        public override C1DocumentSourceFeatures Features
        {
            get
            {
                return _FeaturesHighTrust;
            }
        }

        public override ExportProvider[] SupportedExportProviders
        {
            get
            {
                return new ExportProvider[]
                {
                    ExportProvider.PdfExportProvider,
                    ExportProvider.HtmlExportProvider,
                    ExportProvider.XlsExportProvider,
                    ExportProvider.XlsxExportProvider,
                    ExportProvider.RtfExportProvider,
                    ExportProvider.DocxExportProvider,
                    ExportProvider.BmpExportProvider,
                    ExportProvider.PngExportProvider,
                    ExportProvider.JpegExportProvider,
                    ExportProvider.GifExportProvider,
                };
            }
        }

        public override NetworkCredential Credential
        {
            get
            {
                return _creds;
            }
            set
            {
                _creds = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override C1PageSettings PageSettings
        {
            get
            {
                // Derived from the first page only, with zero margins, since a PDF page is used at
                // its full size; there are no settings when nothing is loaded.
                if (PageCount <= 0) return null;
                C1Page page = GetPage(0);
                return new C1PageSettings()
                {
                    Width = new Unit(page.FullWidth, UnitTypeEnum.Dip),
                    Height = new Unit(page.FullHeight, UnitTypeEnum.Dip),

                    LeftMargin = Unit.Zero,
                    TopMargin = Unit.Zero,
                    RightMargin = Unit.Zero,
                    BottomMargin = Unit.Zero,

                };
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        protected override List<C1Page> Pages
        {
            get
            {
                return _pages;
            }
        }
        #endregion
    }
}
