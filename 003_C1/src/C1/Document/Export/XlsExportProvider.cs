using C1.Document.Excel;

namespace C1.Document.Export
{
    /// <summary>
    /// Controls how documents are exported to Microsoft Excel format.
    /// </summary>
    public class XlsExportProvider : ExportProvider
    {
        /// <summary>
        /// Gets an <see cref="ExportFilter"/> object suitable for exporting documents
        /// using this provider.
        /// </summary>
        /// <returns>A new <see cref="ExportFilter"/> object that can be used to export documents.</returns>
        public override ExportFilter NewExporter()
        {
            // Selects the legacy binary workbook format; the xlsx provider overrides only this
            // flag.
            return new XlsFilter() { OpenXml = false };
        }

        /// <summary>
        /// Gets the default extension for files created by this provider.
        /// </summary>
        public override string DefaultExtension
        {
            get
            {
                // Returned without a leading dot.
                return "xls";
            }
        }
        /// <summary>
        /// Gets the name of the file format exported by this provider (e.g. &quot;PDF&quot;)
        /// </summary>
        public override string FormatName
        {
            get
            {
                return Strings.ExportXls;
            }
        }

        /// <summary>
        /// Gets the document information fields supported by the excel file format.
        /// </summary>
        public override DocumentInfoFields SupportedDocumentInfoFields
        {
            get
            {
                // Only the author field is carried into the exported workbook; other document
                // information is dropped.
                return DocumentInfoFields.Author;
            }
        }
    }
}
