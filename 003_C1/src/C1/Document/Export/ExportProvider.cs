using System;

namespace C1.Document.Export
{
    /// <summary>
    /// Provides information about an export format supported by the <see cref="C1DocumentSource"/> component.
    /// </summary>
    public abstract class ExportProvider
    {
        /// <summary>
        /// Gets name of the format.
        /// </summary>
        abstract public string FormatName { get; }

        /// <summary>
        /// Gets default file extension, which is used when saving docement to file in auto-detection mode.
        /// </summary>
        abstract public string DefaultExtension { get; }

        /// <summary>
        /// Create exporter helper class (derived from <see cref="ExportFilter"/>).
        /// </summary>
        public abstract ExportFilter NewExporter();

        /// <summary>
        /// The HTML export filter.
        /// </summary>
        public static readonly HtmlExportProvider HtmlExportProvider = new HtmlExportProvider();

        /// <summary>
        /// Gets PDF export provider.
        /// </summary>
        public static readonly PdfExportProvider PdfExportProvider = new PdfExportProvider();

        /// <summary>
        /// Gets PDF export provider using the C1Pdf library.
        /// </summary>
        public static readonly C1PdfExportProvider PdfExportProviderC1Pdf = new C1PdfExportProvider();

        /// <summary>
        /// Gets RTF export provider.
        /// </summary>
        public static readonly RtfExportProvider RtfExportProvider = new RtfExportProvider();

        /// <summary>
        /// Gets DOCX export provider.
        /// </summary>
        public static readonly DocxExportProvider DocxExportProvider = new DocxExportProvider();

        /// <summary>
        /// Gets XLS export provider.
        /// </summary>
        public static readonly XlsExportProvider XlsExportProvider = new XlsExportProvider();

        /// <summary>
        /// The XLSX export filter.
        /// </summary>
        public static readonly XlsxExportProvider XlsxExportProvider = new XlsxExportProvider();

        /// <summary>
        /// Gets CSV export provider.
        /// </summary>
        public static readonly CsvExportProvider CsvExportProvider = new CsvExportProvider();

        /// <summary>
        /// Gets BMP export provider.
        /// </summary>
        public static readonly BmpExportProvider BmpExportProvider = new BmpExportProvider();

        /// <summary>
        /// Gets PNG export provider.
        /// </summary>
        public static readonly PngExportProvider PngExportProvider = new PngExportProvider();

        /// <summary>
        /// Gets JPEG export provider.
        /// </summary>
        public static readonly JpegExportProvider JpegExportProvider = new JpegExportProvider();

        /// <summary>
        /// Gets GIF export provider.
        /// </summary>
        public static readonly GifExportProvider GifExportProvider = new GifExportProvider();

        /// <summary>
        /// The information about metadata fields supported by this exporter.
        /// </summary>
        public virtual DocumentInfoFields SupportedDocumentInfoFields
        {
            // By default no metadata fields are supported. A derived provider overrides this to
            // list the DocumentInfo fields its exporter honors.
            get { return DocumentInfoFields.None; }
        }

        /// <summary>
        /// Exporter's Options Form class, derived from <see cref="ExportOptionsFormBase" /> abstract class.
        /// </summary>
        public virtual Type OptionsFormClass
        {
            // Null means the format has no options dialog. CanShowOptions then returns false, and
            // ShowOptionsDialog returns early without creating a form.
            get { return null; }
        }

        /// <summary>
        /// Returns whether this exporter can show it's <see cref="OptionsFormClass" />.
        /// </summary>
        /// <value>
        /// true if exporter can show it's <see cref="OptionsFormClass" />; otherwise, returns false.
        /// </value>
        public virtual bool CanShowOptions
        {
            // Because this is derived from OptionsFormClass, a provider only has to override the
            // form type to enable its dialog.
            get { return OptionsFormClass != null; }
        }
    }
}
