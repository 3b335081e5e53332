using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using C1.Zip;

namespace C1.Document.Export
{
    /// <summary>
    /// Serves as a base class for all export filters.
    /// </summary>
    public abstract class ExportFilter : IDisposable
    {
        /// <summary>
        /// The Range setter rejects null, so the range is never null through it. It starts as All,
        /// so every page is exported until a narrower range is chosen.
        /// </summary>
        private OutputRange _range = OutputRange.All;
        private bool _preview = false;
        private bool _showOptions = false;
        private int? _maxPageNumber;
        /// <summary>
        /// This collects each path the exporter creates: the main file, the zip archive and any
        /// side files. OpenFirstOutput opens only the first entry.
        /// </summary>
        private List<string> _outputFiles = new List<string>();
        /// <summary>
        /// This is a static cache keyed by the provider's default extension and shared by all
        /// filter instances. The first probe for a format decides the result for every later
        /// instance of that format.
        /// </summary>
        private static Dictionary<string, bool> _previewSupport
            = new Dictionary<string, bool>();

        /// <summary>
        /// Whether the filter generates multiple files.
        /// </summary>
        protected bool m_MultiFile;

        /// <summary>
        /// Gets or sets document info.
        /// </summary>
        /// <remarks>
        /// When or if the information will be used depends on the actual exporter implementation.
        /// </remarks>
        public DocumentInfo DocumentInfo { get; set; }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ExportFilter()
        {
            // The finalizer passes false, so a derived Dispose must not touch managed objects,
            // which may already have been finalized.
            Dispose(false);
        }

        /// <summary>
        /// Copies exporter properties to the export options form instance.
        /// </summary>
        /// <param name="f">Export options form to copy properties to.</param>
        protected virtual void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
        {
            f.MaxPageNumber = MaxPageNumber;
            // Preview is offered on the form only when it can actually be opened. Without a
            // FileName, CanShowPreview is false.
            f.Preview = _preview && CanShowPreview;

            if (_range != null)
            {
                f.Range = this._range;
            }
            if (DocumentInfo != null)
            {
                // The form gets a clone, so edits made in a cancelled dialog never reach the
                // exporter's DocumentInfo.
                f.DocumentInfo = DocumentInfo.Clone();
            }
        }

        /// <summary>
        /// Copies properties from the export options form instance to the exporter.
        /// </summary>
        /// <param name="f">Export options form to copy properties from.</param>
        protected virtual void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
        {
            // Preview is read back unconditionally. CopyPropertiesToOptionsForm may have cleared
            // it when preview is unsupported.
            this._preview = f.Preview;

            if (f.DocumentInfo != null)
            {
                if (DocumentInfo != null)
                {
                    // AssignFrom updates the existing instance in place, so anyone holding this
                    // reference sees the new values.
                    DocumentInfo.AssignFrom(f.DocumentInfo);
                }
                else
                {
                    // This clones so the exporter does not share the instance owned by the form,
                    // which is disposed when the dialog closes.
                    DocumentInfo = f.DocumentInfo.Clone();
                }
            }
            if (f.Range != null)
            {
                ///If not checked to save them individually, the range is just a range of these pages. The way to export
                ///could not change. So it can be set in the range object.
                this._range = f.Range;
            }
        }

        /// <summary>
        /// The DocumentSource setter calls this hook only when the assigned reference differs from
        /// the current one.
        /// </summary>
        internal virtual void OnDocumentSourceChanged()
        {

        }

        /// <summary>
        /// Returns whether this exporter can preview (export and start associated application) in the current environment.
        /// </summary>
        public bool CanShowPreview
        {
            get
            {
                // Without a file name there is nothing to open. The method returns false here and
                // leaves the cache untouched.
                string fileName = FileName;
                if (string.IsNullOrEmpty(fileName))
                    return false;
                // The cache key is the format's extension, not the file name, so the first file
                // probed decides for all files of that format.
                if (!_previewSupport.ContainsKey(ExportProvider.DefaultExtension))
                {
                    try
                    {
                        // CanPreviewFile may throw. A failed probe is cached as false, so it is
                        // never retried for this extension.
                        bool support = CanPreviewFile(fileName);
                        _previewSupport.Add(ExportProvider.DefaultExtension, support);
                        return support;
                    }
                    catch
                    {
                        _previewSupport.Add(ExportProvider.DefaultExtension, false);
                    }
                }
                return _previewSupport[ExportProvider.DefaultExtension];
            }
        }

        internal void OpenFirstOutput()
        {
            // This opens only the first recorded path. When GetMainStream ran first, that path is
            // the main file; for zip output, it is the archive.
            if (OutputFiles.Count > 0)
                OpenFile(OutputFiles[0]);
        }

        internal virtual bool CanPreviewFile(string fileName)
        {
            return true;
        }

        internal virtual void OpenFile(string fileName)
        {
            // With UseShellExecute set to true, the OS opens the file with the application
            // registered for its extension.
            Process.Start(new ProcessStartInfo() { FileName = fileName, UseShellExecute = true });
        }


        /// <summary>
        /// _stream is the caller's stream and is never closed here. _innerStream is a file stream
        /// this exporter created, and CloseOutputs disposes it.
        /// </summary>
        private Stream _stream;
        private Stream _innerStream;
        private C1ZipFile _zipArchive;

        /// <summary>
        /// Gets the stream to write main exported data into the exporter can use
        /// other filed and properties to decide where and how to create the stream.
        /// For example, <see cref="FileName"/> property can be used to create the stream of a
        /// file that has the same name as the data file.
        /// </summary>
        protected Stream GetMainStream()
        {
            // When a stream is given use that stream to write the exporter data.
            if (_stream != null)
                return _stream;

            // Otherwise create the stream from the properties.
            _innerStream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            // The main file is recorded when its stream is created, so it normally becomes
            // OutputFiles[0].
            OutputFiles.Add(FileName);
            return _innerStream;
        }

        /// <summary>
        /// Gets the stream to write additional output to.
        /// it's recommended to call this API inside a <see cref="InternalExport(IExecutionContext)"/>
        /// method to obtain a stream and then store it in the field of the exporter for future use.
        /// </summary>
        /// <param name="fileName">Filename (used if exporter stores results in a multiple files).</param>
        protected Stream GetStream(string fileName)
        {
            // If zip archive has been created return something from it.
            // Otherwise create the archive and return stream from it.

            if (UseZipForMultipleFiles || string.IsNullOrEmpty(FileName))
            {
                // The archive is created lazily on the first additional stream. Every later call
                // adds another entry to the same archive.
                if (_zipArchive == null)
                {
                    // With a caller-supplied stream, the zip is written into that stream.
                    // Otherwise, the archive file itself is created at FileName.
                    if (_stream != null)
                        _zipArchive = new C1ZipFile(_stream, true);
                    else
                    {
                        OutputFiles.Add(FileName);
                        _innerStream = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                        _zipArchive = new C1ZipFile(_innerStream, true);
                    }
                }
                // Each call opens a new entry named by fileName inside the archive.
                return _zipArchive.Entries.OpenWriter(fileName, true);
            }


            // Example: FileName "C:\out\report.html" with fileName "img1.png" gives
            // "C:\out\report_img1.png". A fileName equal to the main file name, compared
            // case-insensitively, maps to FileName itself. A rooted fileName is used as is.
            string resultFile;

            if (string.IsNullOrEmpty(FileName))
                resultFile = fileName;
            else if (Path.IsPathRooted(fileName))
                resultFile = fileName;
            else if (string.Compare(Path.GetFileName(FileName), fileName, true) == 0)
                resultFile = FileName;
            else
                resultFile = Path.Combine(
                    Path.GetDirectoryName(FileName),
                    string.Format("{0}_{1}", Path.GetFileNameWithoutExtension(FileName), fileName));

            // CloseOutputs does not track the returned stream, so the caller must dispose it.
            OutputFiles.Add(resultFile);
            return new FileStream(resultFile, FileMode.Create, FileAccess.Write, FileShare.Read);
        }

        /// <summary>
        /// Closes the zip archive and the inner stream created by the exporter. This method is called
        /// automatically when Export() exits.
        /// </summary>
        internal void CloseOutputs()
        {
            if (_zipArchive != null)
            {
                // The zip is closed before the inner stream, so the archive's final data is
                // written while the underlying file stream is still open.
                _zipArchive.Close();
                _zipArchive = null;
            }

            if (_innerStream != null)
            {
                // Only a stream this exporter created is disposed. The caller-supplied Stream is
                // left open.
                _innerStream.Dispose();
                _innerStream = null;
            }
        }

        /// <summary>
        /// Method to be overridden by concrete filter implementations. Returns whether
        /// this filter performs pagination. If filter doesn't paginate, then it should
        /// convert whole document into a single output file (if supported) and MaxPages
        /// property of filter will be ignored.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract bool IsPaginated();

        /// <summary>
        /// Export document to the result. This method is called by the system only. After
        /// all internal operations the output streams created by the exporter are closed.
        /// </summary>
        /// <param name="context">Long operation context for notification purposes.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Export(IExecutionContext context)
        {
            try
            {
                // The finally block closes the zip and inner stream even when InternalExport
                // throws or the export is cancelled.
                InternalExport(context);
            }
            finally
            {
                CloseOutputs();
            }
        }

        /// <summary>
        /// Method to be overriden by filter implementations to perform the actual job. After
        /// this method finishes all underlying streams should be closed in order to get all data
        /// serialized into the output. This method must not close the exporter's output streams itself.
        /// </summary>
        /// <param name="context">Context for long notification operation.</param>
        protected abstract void InternalExport(IExecutionContext context);

        /// <summary>
        /// Gets or sets the maximum amount of pages to export. When set to null or value less or equal
        /// to zero, all pages are exported.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int? MaxPageNumber
        {
            get { return _maxPageNumber; }
            set { _maxPageNumber = value; }
        }

        /// <summary>
        /// Property to be overridden by concrete filters to return the actual export
        /// provider.
        /// </summary>
        public abstract ExportProvider ExportProvider { get; }

        private C1Document _document;
        
        /// <summary>
        /// Gets or sets the complete document to export.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public C1Document Document
        {
            get { return _document; }
            set { _document = value; }
        }

        private IList<C1Page> _pages;

        /// <summary>
        /// Gets or sets the list of pages to export.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IList<C1Page> Pages
        {
            get { return _pages; }
            set { _pages = value; }
        }

        private C1DocumentSource _documentSource;
        /// <summary>
        /// Gets  a reference to the report source.
        /// </summary>
        internal protected C1DocumentSource DocumentSource
        {
            get { return _documentSource; }
            set
            {
                // Assigning the same reference again does not raise OnDocumentSourceChanged.
                if (_documentSource == value)
                    return;
                _documentSource = value;
                OnDocumentSourceChanged();
            }
        }

        /// <summary>
        /// Read-only property returning whether it is possible to export selected range
        /// with this filter. By default this method returns true if Range.RangeType is OutputRangeType.All.
        /// This method is only called when Range.RangeType is not OutputRangeType.All.
        /// </summary>
        /// <param name="rangeType">Range type.</param>
        /// <returns>Returns whether specified range can be exported.</returns>
        public virtual bool CanExportRange(OutputRangeType rangeType)
        {
            // The base class accepts only All. Filters that can export partial page ranges
            // override this.
            return rangeType == OutputRangeType.All;
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose, the finalizer is suppressed, so Dispose(false) never runs
            // for this instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing">Whether to dispose every resource.</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Shows exporter's options form (<see cref="ExportOptionsFormBase"/>).
        /// </summary>
        /// <returns>Returns true if the options were accepted; false if the dialog was canceled or can't be shown.</returns>
        public virtual bool ShowOptionsDialog()
        {
            // This check comes first, so no form instance is created for formats without a dialog.
            if (!ExportProvider.CanShowOptions)
                return false;

            using (IExportOptionsFormBase f = CreateForm(this, ExportProvider.OptionsFormClass, null))
            {
                // Properties are copied to the form before Init, so the form initializes from the
                // exporter's current values.
                CopyPropertiesToOptionsForm(f);

                f.Init();
                if (!f.ShowOptionsForm())
                    return false;

                // Values are copied back only when the dialog is accepted. A cancelled dialog
                // leaves the exporter unchanged.
                CopyPropertiesFromOptionsForm(f);
                return true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to preview rendered document after the export.
        /// </summary>
        /// <value>
        /// <c>true</c> if dialog will show export result after the export; otherwise, <c>false</c>.
        /// </value>
        public bool Preview
        {
            get { return _preview; }
            set { _preview = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show options form.
        /// </summary>
        public bool ShowOptions
        {
            get { return _showOptions; }
            set { _showOptions = value; }
        }

        private C1PageSettings _pageSettings;
        /// <summary>
        /// Gets or sets the document's page settings.
        /// </summary>
        public C1PageSettings PageSettings
        {
            get { return _pageSettings; }
            set { _pageSettings = value; }
        }

        private string _fileName;
        /// <summary>
        /// Gets or sets the name of the export file.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Gets or sets the stream to export to. This stream can be used to write data into the generated
        /// output. Setting this property have higher precedence over <see cref="FileName"/> property
        /// and it is much advised to use this property instead of file name. When this
        /// property is set then the stream is ready right after exporter is assigned.
        /// The client is responsible for manually closing opened streams if necessary.
        /// </summary>
        public Stream Stream
        {
            get { return _stream; }
            set { _stream = value; }
        }
        
        /// <summary>
        /// Whether the filter generates multiple files when exports a document. In this case
        /// <see cref="FileName"/> property is used as a base for file name generation (together
        /// with <see cref="UseZipForMultipleFiles"/> property, can be ignored).
        /// </summary>
        public bool MultiFile { get { return m_MultiFile; } }
        /// <summary>
        /// Specifies that exporter should use <see cref="FileName"/> property to generate output
        /// zip file instead of generating multiple files.
        /// </summary>
        public bool UseZipForMultipleFiles { get; set; }

        /// <summary>
        /// Contains full names of all generated file outputs set by filters.
        /// </summary>
        public List<string> OutputFiles
        {
            get { return _outputFiles; }
        }

        /// <summary>
        /// Gets or sets the range of pages to export.
        /// </summary>
        public OutputRange Range
        {
            get { return _range; }
            set
            {
                // Rejecting null keeps _range non-null. The rest of the filter reads Range without
                // a null check.
                if (value == null)
                    throw new ArgumentException();
                _range = value;
            }
        }

        /// <summary>
        /// Creates an instance of export options form.
        /// </summary>
        /// <param name="exporter">Exporter value will be set to the export options form instance.</param>
        /// <param name="customType">The type of the export options form (takes a priority).</param>
        /// <param name="defaultType">The type of the export options form (used if customType is null).</param>
        public static IExportOptionsFormBase CreateForm(ExportFilter exporter, Type customType, Type defaultType)
        {
            // customType takes priority. If both types are null, Activator.CreateInstance throws
            // ArgumentNullException.
            var f = Activator.CreateInstance(customType != null ? customType : defaultType) as IExportOptionsFormBase;
            if (f != null)
            {
                // Exporter is assigned before OnExporterAssigned, so the form can read the
                // exporter inside that callback.
                f.Exporter = exporter;
                f.OnExporterAssigned();
                return f;
            }
            
            throw new ArgumentException(string.Format("The {0} type doesn't implement the IExportOptionsFormBase interface.", customType));
        }
    }
}
