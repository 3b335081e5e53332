/*
 * Presents a PDF, read from a file path or a stream, as a paginated document source. Generation
 * copies the bytes into memory, opens them with the PDF library using the credential's password,
 * and then copies the outline tree, the document info and one C1Page per PDF page into the
 * C1Document. Each of those pages holds a single fragment that draws the matching PDF page.
 * Setting the path clears the stream and setting the stream clears the path, and either one marks
 * the source dirty. Export, text ranges and page lookup all read the page list that generation
 * fills.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.ComponentModel;
using C1.Document.Export;
using C1.Document.Serialization;
using C1.Document.Source;
using C1.Document.Util;
using C1.Interop;
using EldeRaDocument = GrapeCity.Documents.Pdf.EldeRaDocument;

namespace C1.Document
{
    /// <summary>
    /// Represents a document source to access a PDF document.
    /// </summary>
    [C1Description("C1PdfDocumentSource", "Represents a document source to access a PDF document.")]
    [ToolboxItem(false)]
    [LicenseProvider(typeof(ComponentLicenseProvider))]
    public class C1PdfDocumentSource : C1DocumentSource
    {
        #region Features

        /// <summary>
        /// Shared by every instance and returned from Features, so no state here may depend on a
        /// particular loaded document.
        /// </summary>
        private static readonly C1DocumentSourceFeatures _features = new PaginatedSourceFeatures();
        private static readonly C1DocumentSourceFeatures _docxPreviewFeatures = new PaginatedNoSearchSourceFeatures();

        /// <summary>
        /// Declares a document that can only be shown page by page, with text search and text
        /// selection and without editable page settings.
        /// </summary>
        private class PaginatedSourceFeatures : C1DocumentSourceFeatures
        {
            public override bool SupportsPaginated
            {
                get { return true; }
            }

            public override bool SupportsNonPaginated
            {
                get { return false; }
            }

            public override bool SupportsTextSearchInPaginatedMode
            {
                get { return true; }
            }

            public override bool SupportsTextSelectionInPaginatedMode
            {
                get { return true; }
            }

            public override bool SupportsPageSettings
            {
                get { return false; }
            }
        }

        /// <summary>
        /// Same paginated-only profile as above, but with text search and text selection both
        /// switched off.
        /// </summary>
        private class PaginatedNoSearchSourceFeatures : C1DocumentSourceFeatures
        {
            public override bool SupportsPaginated => true;

            public override bool SupportsNonPaginated => false;

            public override bool SupportsTextSearchInPaginatedMode => false;

            public override bool SupportsTextSelectionInPaginatedMode => false;

            public override bool SupportsPageSettings => false;
        }

        #endregion

        /// <summary>
        /// Created in Init and kept for the source's lifetime; generation refills it and clearing
        /// empties it, but it is never replaced.
        /// </summary>
        private C1Document _doc;
        /// <summary>
        /// One entry per PDF page, in PDF page order, so a page's list index equals its PageIndex.
        /// </summary>
        private List<C1Page> _pages;
        private string _path;
        private Stream _stream;
        /// <summary>
        /// Starts as an empty credential, whose password is treated the same as having no password
        /// when the PDF is opened.
        /// </summary>
        private NetworkCredential _credential = new NetworkCredential();                

        /// <summary>
        /// Initializes a new instance of the <see cref="C1PdfDocumentSource"/> class.
        /// </summary>
        public C1PdfDocumentSource()
        {
            // License validation runs before any other setup, and the container overload also runs
            // it through this constructor.
            ComponentLicenseProvider.Validate(typeof(C1PdfDocumentSource));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1PdfDocumentSource"/> class and adds it to the specified container.
        /// </summary>
        /// <param name="container">The <see cref="IContainer"/> to which to add the <see cref="C1PdfDocumentSource"/>.</param>
        public C1PdfDocumentSource(IContainer container)
            : this()
        {
            // A null container is allowed; the source is then simply not added to any container.
            if (container != null)
            {
                container.Add(this);
            }
        }

        #region Private Methods

        /// <summary>
        /// Disposes every RenderPdf section, which owns a loaded PDF, before clearing the document.
        /// Clearing alone would drop those sections without releasing them.
        /// </summary>
        private void ClearContent()
        {
            foreach (RenderObject obj in _doc.Body.Sections)
            {
                RenderPdf rp = obj as RenderPdf;
                if (rp != null)
                {
                    rp.Dispose();
                }
            }
            _doc.Clear();
        }

        private void ClearPages()
        {
            _pages.Clear();
        }

        /// <summary>
        /// Page sizes are taken from the PDF at 96 dpi, which is one device-independent pixel per
        /// unit, so the document must measure in Dip for those sizes to match. Clearing is followed
        /// by this call again, so the settings also hold after a reload.
        /// </summary>
        private void SetupDocument(C1Document doc)
        {
            doc.MeasurementUnits = UnitTypeEnum.Dip;
            doc.CompatibilityOptions.BordersMode = BordersModeEnum.C1Report;
        }

        /// <summary>
        /// Recursively copies the PDF outline tree into the target collection. Each node gets its
        /// caption and a resolved link target, which may be null. Its children are filled before
        /// the node is added to its parent.
        /// </summary>
        private void SetOutlines(EldeRaDocument document, IList<GrapeCity.Documents.Pdf.OutlineNode> psoutlines, OutlineNodeCollection outlines)
        {
            foreach (GrapeCity.Documents.Pdf.OutlineNode psoutline in psoutlines)
            {
                OutlineNode outline = new OutlineNode();
                outline.Caption = psoutline.Title;

                outline.LinkTarget = ResolveLinkTarget(document, psoutline.Action, psoutline.Dest);

                if (psoutline.HasChildren)
                {
                    SetOutlines(document, psoutline.Children, outline.Children);
                }
                outlines.Add(outline);
            }
        }

        /// <summary>
        /// Called only after InternalGenerate has cleared earlier content. It returns with nothing
        /// loaded when neither a stream nor a path is set.
        /// </summary>
        private void PerformGenerate(IExecutionContext context)
        {
            MemoryStream buf;
            // The stream is checked first, so it is used when both a stream and a path are set.
            if (_stream != null)
            {
                buf = new MemoryStream();
                // The caller's stream is always read from the beginning, whatever its current
                // position.
                _stream.Seek(0, SeekOrigin.Begin);
                Utils.CopyStream(_stream, buf);
            }
            else if (!string.IsNullOrEmpty(_path))
            {
                // The file is opened read-only and allows other readers. It is copied into memory
                // and closed when the using block ends, before the PDF is parsed.
                using (FileStream streamFile = new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    buf = new MemoryStream();
                    Utils.CopyStream(streamFile, buf);
                }
            }
            else
            {
                return;
            }
            // Rewinds the buffer after the copy has left its position at the end, so the load
            // reads from the first byte.
            buf.Seek(0, SeekOrigin.Begin);

            GrapeCity.Documents.Imaging.GcBitmap.SetLicenseKey(Utils.LicenseKey);

            var document = new EldeRaDocument(Utils.LicenseKey);

            // A null credential and an empty password both become null, so an unprotected PDF
            // opens without a password.
            string password = _credential == null ? null : string.IsNullOrEmpty(_credential.Password) ? null : _credential.Password;

            try
            {
                document.Load(buf, password);
            }
            catch (GrapeCity.Documents.Pdf.PdfPasswordException ex)
            {
                // Wraps the library's exception in this assembly's PdfPasswordException, so
                // callers can catch one type without referencing the library. The original is kept
                // as the inner exception.
                throw new PdfPasswordException(ex.Message, ex);
            }

            // Outlines are resolved against the just-loaded PDF, so named destinations and page
            // indexes come from this document.
            SetOutlines(document, document.Outlines, _doc.Outlines);

            RenderPdf rpdf = new RenderPdf()
            {
                pdfSource = document
            };

            // The document body holds exactly this one section after a load. ClearContent, IsIdle
            // and ReadStreamData find the PDF through it.
            _doc.Body.Sections.Add(rpdf);

            var info = document.DocumentInfo;
            if (info != null)
            {
                var docInfo = _doc.DocumentInfo;
                docInfo.Author = info.Author;
                docInfo.Title = info.Title;
                docInfo.Creator = info.Creator;
                docInfo.Subject = info.Subject;
                // Splits on commas without trimming, so "pdf, report" becomes "pdf" and " report".
                docInfo.Keywords = info.Keywords == null ? null : info.Keywords.Split(new char[] { ',' });
                if (info.CreationDate.HasValue)
                {
                    // Dates that the library can only give as strings are skipped, leaving the C1
                    // document's times unset.
                    if (!info.CreationDate.Value.IsString)
                    {
                        docInfo.CreationTime = info.CreationDate.Value.DateTimeValue;
                    }
                }
                if (info.ModifyDate.HasValue)
                {
                    if (!info.ModifyDate.Value.IsString)
                    {
                        docInfo.RevisionTime = info.ModifyDate.Value.DateTimeValue;
                    }
                }
            }

            var pages = document.Pages;
            foreach (var page in pages)
            {
                var doc_page = new C1Page(_doc);
                // Sizes are rendered at 96 dpi, so they are already in device-independent units; a
                // page of 8.5 by 11 inches becomes 816 by 1056.
                var size = page.GetRenderSize(96f, 96f);
                doc_page.PageIndex = page.Index;
                // PageNo is one-based for display, so the PDF page with index 0 becomes page
                // number 1.
                doc_page.PageNo = doc_page.PageIndex + 1;
                doc_page.FullWidth = size.Width;
                doc_page.FullHeight = size.Height;

                RenderPdfFragment rpf = new RenderPdfFragment(rpdf);
                rpf.PdfPage = page;
                // The fragment covers the whole page from its top-left corner, so page and
                // fragment coordinates are the same.
                rpf.Bounds = new Rect(0, 0, doc_page.FullWidth, doc_page.FullHeight);
                doc_page.Fragments.Add(rpf);                
                
                _pages.Add(doc_page);
            }
            // PageCount is set only after the whole list is built, and the change event then tells
            // listeners the final count.
            PageCount = _pages.Count;
            OnPageCountChanged();
        }

        #endregion

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        protected override void Init()
        {
            // Fields are set up here rather than in the constructor, so _doc and _pages are null
            // until the base class has called Init.
            base.Init();
            _doc = CreateDocument();
            SetupDocument(_doc);
            _pages = new List<C1Page>();
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        protected bool ShouldSerializeDocumentLocation()
        {
            // Designer serialization writes DocumentLocation only when a path is set; a stream
            // source leaves nothing to serialize.
            return !string.IsNullOrEmpty(_path);
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        protected void ResetDocumentLocation()
        {
            _path = null;            
        }

        /// <summary>
        /// Turns a PDF destination into a page link target, or returns null when it cannot be
        /// resolved. A named reference is looked up in the document's named destinations. The page
        /// comes either from a page object or from a page index within range. The rectangle depends
        /// on the destination kind, and missing coordinates count as 0.
        /// </summary>
        internal static C1LinkTargetBase ResolveDestination(EldeRaDocument document, GrapeCity.Documents.Pdf.DestinationBase dest)
        {
            if (dest == null)
            {
                return null;
            }

            GrapeCity.Documents.Pdf.IDestination iDest;
            GrapeCity.Documents.Pdf.DestinationRef dr = dest as GrapeCity.Documents.Pdf.DestinationRef;
            if (dr != null)
            {
                // An unknown name gives null instead of an exception.
                if (!document.NamedDestinations.TryGetValue(dr.Name, out iDest))
                {
                    return null;
                }
            }
            else
            {
                iDest = dest as GrapeCity.Documents.Pdf.IDestination;
            }
            if (iDest == null)
            {
                return null;
            }

            int pageIdx = -1;
            double pageWidth = 0, pageHeight = 0;
            // A page object is preferred, and its size is taken at 96 dpi like the page sizes in
            // PerformGenerate.
            if (iDest.Page != null)
            {
                var pageSize = iDest.Page.GetRenderSize(96f, 96f);
                pageHeight = pageSize.Height;
                pageWidth = pageSize.Width;

                pageIdx = iDest.Page.Index;
            }
            else if (iDest.PageIndex.HasValue)
            {
                pageIdx = iDest.PageIndex.Value;
                // An index outside the page list, for example 5 in a 5-page document, makes the
                // destination unresolvable.
                if (pageIdx < 0 || pageIdx >= document.Pages.Count)
                {
                    return null;
                }

                var pgSize = document.Pages[pageIdx].Size;
                pageHeight = pgSize.Height;
                pageWidth = pgSize.Width;
            }
            else
            {
                return null;
            }

            Rect rect;

            // Both fit kinds show the whole page, so the target rectangle is the full page size at
            // the origin.
            if (iDest is GrapeCity.Documents.Pdf.DestinationFit)
            {
                rect = new Rect(0, 0, pageWidth, pageHeight);
            }
            else if (iDest is GrapeCity.Documents.Pdf.DestinationFitB)
            {
                rect = new Rect(0, 0, pageWidth, pageHeight);
            }
            else
            {
                GrapeCity.Documents.Pdf.DestinationFitBH fitBH = iDest as GrapeCity.Documents.Pdf.DestinationFitBH;
                if (fitBH != null)
                {
                    // Horizontal fits fix only the top edge, so the rectangle has zero size at (0,
                    // Top).
                    rect = new Rect(0, fitBH.Top.GetValueOrDefault(), 0, 0);
                }
                else
                {
                    GrapeCity.Documents.Pdf.DestinationFitBV fitBV = iDest as GrapeCity.Documents.Pdf.DestinationFitBV;
                    if (fitBV != null)
                    {
                        // Vertical fits fix only the left edge, so the rectangle has zero size at
                        // (Left, 0).
                        rect = new Rect(fitBV.Left.GetValueOrDefault(), 0, 0, 0);
                    }
                    else
                    {
                        GrapeCity.Documents.Pdf.DestinationFitH fitH = iDest as GrapeCity.Documents.Pdf.DestinationFitH;
                        if (fitH != null)
                        {
                            rect = new Rect(0, fitH.Top.GetValueOrDefault(), 0, 0);
                        }
                        else
                        {
                            GrapeCity.Documents.Pdf.DestinationFitR fitR = iDest as GrapeCity.Documents.Pdf.DestinationFitR;
                            if (fitR != null)
                            {
                                rect = fitR.Bounds.ToRectangleF();
                            }
                            else
                            {
                                GrapeCity.Documents.Pdf.DestinationFitV fitV = iDest as GrapeCity.Documents.Pdf.DestinationFitV;
                                if (fitV != null)
                                {
                                    rect = new Rect(fitV.Left.GetValueOrDefault(), 0, 0, 0);
                                }
                                else
                                {
                                    GrapeCity.Documents.Pdf.DestinationXYZ xyz = iDest as GrapeCity.Documents.Pdf.DestinationXYZ;
                                    if (xyz != null)
                                    {
                                        // An XYZ destination gives a zero-size point; for example
                                        // Left 50 and a missing Top give (50, 0).
                                        rect = new Rect(xyz.Left.GetValueOrDefault(), xyz.Top.GetValueOrDefault(), 0, 0);
                                    }
                                    else
                                    {
                                        // Any other destination kind points to the page origin.
                                        rect = new Rect();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The target carries only the page index and rectangle; the first argument is passed
            // as null.
            return new C1LinkTargetPage(null, pageIdx, rect);
        }

        /// <summary>
        /// An action takes precedence over a direct destination. A GoTo action is resolved through
        /// its own destination and a URI action becomes a file link target. Any other action, or an
        /// empty URI, gives null even when dest is set.
        /// </summary>
        internal static C1LinkTargetBase ResolveLinkTarget(EldeRaDocument document, GrapeCity.Documents.Pdf.Actions.ActionBase action, GrapeCity.Documents.Pdf.DestinationBase dest)
        {
            if (action != null)
            {
                GrapeCity.Documents.Pdf.Actions.ActionGoTo actionGoTo = action as GrapeCity.Documents.Pdf.Actions.ActionGoTo;
                if (actionGoTo != null)
                {
                    return ResolveDestination(document, actionGoTo.Dest);
                }
                else
                {
                    GrapeCity.Documents.Pdf.Actions.ActionURI actionURI = action as GrapeCity.Documents.Pdf.Actions.ActionURI;
                    if (actionURI != null)
                    {
                        return string.IsNullOrEmpty(actionURI.URI) ? null : new C1LinkTargetFile(actionURI.URI);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (dest != null)
            {
                return ResolveDestination(document, dest);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the fonts of the first RenderPdf section found, or null when nothing has been
        /// loaded.
        /// </summary>
        internal ICollection<GrapeCity.Documents.Pdf.Text.Font> IsIdle()
        {
            foreach (RenderObject obj in _doc.Body.Sections)
            {
                RenderPdf rp = obj as RenderPdf;
                if (rp != null)
                {
                    return rp.pdfSource.GetFonts();
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the stream object with the given index from the first RenderPdf section into a
        /// byte array. It returns null when no PDF is loaded.
        /// </summary>
        internal byte[] ReadStreamData(int index)
        {
            foreach (RenderObject obj in _doc.Body.Sections)
            {
                RenderPdf rp = obj as RenderPdf;
                if (rp != null)
                {
                    using (Stream stream = rp.pdfSource.GetStreamObjectData(index, true))
                    {
                        // The array is sized from the stream's Length and filled completely before
                        // the stream is disposed.
                        byte[] data = new byte[stream.Length];
                        StreamHelper.ReadBytes(stream, data, 0, data.Length);
                        return data;
                    }
                }
            }
            return null;
        }

#region C1DocumentSource

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override C1BookmarkPosition InternalGetLinkTargetPosition(C1LinkTargetBase linkTarget, IExecutionContext context)
        {
            // Only page targets, as built by ResolveDestination, map to a position, and they map
            // directly to their page index and rectangle. File targets and any other kind give
            // null.
            C1LinkTargetPage ab = linkTarget as C1LinkTargetPage;
            if (ab != null)
            {
                return new C1BookmarkPosition(ab.PageIndex, ab.PageBounds);
            }

            return null;
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override C1Page InternalGetPage(int pageIndex, IExecutionContext context)
        {
            // All pages are built during generation, so looking up a page never loads anything
            // more.
            return GetLoadedPage(pageIndex);
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalSetupExporter(ExportFilter exporter)
        {
            base.InternalSetupExporter(exporter);
            // An empty page list sets no page limit (null) rather than a limit of 0.
            exporter.MaxPageNumber = _pages.Count > 0 ? (int?)_pages.Count : null;
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalExport(ExportFilter exporter, IExecutionContext context)
        {
            // The exporter holds the page list and the document only for the length of this call.
            // The finally block clears both even when the export throws.
            exporter.Pages = _pages;
            exporter.Document = _doc;
            try
            {
                exporter.Export(context);
            }
            finally
            {
                exporter.Document = null;
                exporter.Pages = null;
            }
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalValidateParameters(List<ParameterValidationError> errors, IExecutionContext context)
        {
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override C1BookmarkPosition InternalExecuteAction(C1DocumentAction action, IExecutionContext context)
        {
            return null;
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalGenerate(IExecutionContext context)
        {
            // With no source set, earlier content stays in place instead of being cleared.
            if (string.IsNullOrEmpty(_path) && _stream == null)
            {
                return;
            }

            // Old pages and sections must be removed first, or the new PDF's pages would be added
            // after the old ones.
            InternalClearContent();

            PerformGenerate(context);
        }

        internal override void InternalDispose()
        {
            // Pages are dropped before the sections that own the PDF are disposed.
            ClearPages();
            ClearContent();
            base.InternalDispose();
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalClearContent()
        {
            // Afterwards the source is empty but still usable, because the document setup is
            // applied again.
            ClearPages();
            ClearContent();
            SetupDocument(_doc);
        }

        /// <summary>
        /// Loads the specified <see cref="Stream"/>.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> to load.</param>
        public void LoadFromStream(Stream stream)
        {
            // Rejects a load while the source is busy, before the source property is changed.
            if (IsBusy)
            {
                throw new Exception(string.Format(Strings.DocumentSourceBusy, GetType().Name));
            }
            // Setting Stream also clears DocumentLocation, so the following Generate reads from
            // this stream.
            Stream = stream;
            Generate();
        }

        /// <summary>
        /// Loads the specified file.
        /// </summary>
        /// <param name="fileName">The file to load.</param>
        public void LoadFromFile(string fileName)
        {
            if (IsBusy)
            {
                throw new Exception(string.Format(Strings.DocumentSourceBusy, GetType().Name));
            }
            // Setting the location also clears any stream, so the file becomes the only source.
            DocumentLocation = fileName;
            Generate();
        }

        /// <summary>
        /// Gets loaded page in paginated document with the specified index. 
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <returns>
        /// The <see cref="C1Page"/> object if it has been loaded and <see langword="null"/> otherwise.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override C1Page GetLoadedPage(int pageIndex)
        {
            // Any index outside the list gives null, for example index 3 when there are 3 pages.
            if (pageIndex >= 0 && pageIndex < _pages.Count)
            {
                return _pages[(int)pageIndex];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        public override C1DocumentRange GetDocumentRange(
            C1DocumentTextPosition startPosition,
            C1DocumentTextPosition endPosition,
            IC1TextMeasurementContext textMeasurementContext)
        {
            // Both ends must be PDF text positions, otherwise no range is returned.
            RenderPdfFragment.PdfTextPosition startPos = startPosition as RenderPdfFragment.PdfTextPosition;
            RenderPdfFragment.PdfTextPosition endPos = endPosition as RenderPdfFragment.PdfTextPosition;
            if (startPos == null || endPos == null)
            {
                return null;
            }
            // Two positions that compare equal select nothing, so the result is null.
            if (startPos == endPos)
            {
                return null;
            }
            // When both ends lie in the same page fragment, that fragment builds the range. Ends
            // on different pages need a range that spans several pages.
            if (startPos.Fragment == endPos.Fragment)
            {
                return ((ITextPositionLocator)startPos.Fragment).GetTextRange(startPos, endPos, textMeasurementContext);
            }
            return RenderPdfFragment.MultiPageRange.CreateRange(startPos, endPos, this);
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        public override C1DocumentRange GetPageDocumentRange(
            C1Page page,
            IC1TextMeasurementContext textMeasurementContext)
        {
            // The range covers all the text of the given page.
            return RenderPdfFragment.MultiPageRange.CreateFromPage(page);
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        public override C1DocumentRange GetWholeDocumentRange(
            IC1TextMeasurementContext textMeasurementContext)
        {
            // The range covers all the text of every loaded page.
            return RenderPdfFragment.MultiPageRange.CreateFromDocument(this);
        }

#endregion

#region Public Properties

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        public override C1Document Document
        {
            get { return _doc; }
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        public override string DocumentName
        {
            get
            {
                // A file path gives its bare file name, so "docs/report.pdf" gives "report". A
                // stream source has no path and falls back to the fixed name.
                return !string.IsNullOrEmpty(_path) ? Path.GetFileNameWithoutExtension(_path) : "Pdf Document";
            }
        }

        /// <summary>
        /// Gets or sets the PDF document location.
        /// </summary>
        /// <value>The full path of the PDF document location. The default value is <b>Nothing</b>.</value>
        [C1Category("Data")]
        [C1Description("C1PdfDocumentSource.DocumentLocation", "The location of the PDF document.")]
        public string DocumentLocation
        {
            get
            {
                return _path;
            }
            set
            {
                // Assigning the current value changes nothing and does not mark the source dirty.
                if (_path == value)
                {
                    return;
                }
                _path = value;
                _stream = null;
                Dirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the PDF document <see cref="Stream"/>.
        /// </summary>
        /// <value>The <see cref="Stream"/> of the PDF document. The default value is <b>Nothing</b>.</value>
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
                // Compares references, so assigning the same stream object again does not mark the
                // source dirty.
                if (_stream == value)
                {
                    return;
                }
                _stream = value;
                _path = null;                
                Dirty = true;
            }
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        public override C1DocumentSourceFeatures Features
        {
            get { return _features; }
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        public override ExportProvider[] SupportedExportProviders
        {
            get
            {
                return new ExportProvider[]{
                    ExportProvider.PdfExportProvider,
                    ExportProvider.HtmlExportProvider,
                    ExportProvider.XlsExportProvider,
                    ExportProvider.XlsxExportProvider,
                    ExportProvider.RtfExportProvider,
                    ExportProvider.DocxExportProvider,
                    ExportProvider.BmpExportProvider,
                    ExportProvider.PngExportProvider,
                    ExportProvider.JpegExportProvider,
                    ExportProvider.GifExportProvider
                };
            }
        }

        /// <summary>
        /// Gets or sets the credentials whose password is used to open a protected PDF document.
        /// </summary>
        public override NetworkCredential Credential
        {
            get
            {
                return _credential;
            }
            set
            {
                // The new value is used at the next generation; a PDF that is already loaded is
                // not reopened.
                _credential = value;
            }
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override C1PageSettings PageSettings
        {
            get
            {
                // With no pages there is no size to report, so null is returned.
                if (PageCount <= 0)
                {
                    return null;
                }
                // Settings come from the first page only, with zero margins, because the PDF page
                // already includes its margins.
                var p = GetPage(0);
                return new C1PageSettings()
                {
                    Width = new Unit(p.FullWidth, UnitTypeEnum.Dip),
                    Height = new Unit(p.FullHeight, UnitTypeEnum.Dip),
                    LeftMargin = Unit.Zero,
                    TopMargin = Unit.Zero,
                    RightMargin = Unit.Zero,
                    BottomMargin = Unit.Zero
                };
            }
            set
            {
                // PDF page sizes are fixed, which matches SupportsPageSettings being false.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// See the members of <see cref="C1DocumentSource"/> for details.
        /// </summary>
        /// <value>A list of document pages.</value>
        protected override List<C1Page> Pages
        {
            // Returns the live list that generation fills, not a copy.
            get { return _pages; }
        }
#endregion
    }
}
