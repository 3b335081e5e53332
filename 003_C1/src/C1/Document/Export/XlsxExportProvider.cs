using C1.Document.Excel;
namespace C1.Document.Export
{
    /// <summary>
    /// Controls how documents are exported to Microsoft Excel format.
    /// </summary>
    public class XlsxExportProvider : XlsExportProvider
    {
        /// <summary>
        /// Gets an <see cref="ExportFilter"/> object suitable for exporting documents
        /// using this provider.
        /// </summary>
        /// <returns>A new <see cref="ExportFilter"/> object that can be used to export documents.</returns>
        public override ExportFilter NewExporter()
        {
            // Same filter as the legacy provider, switched to the Open XML package format.
            return new XlsFilter() { OpenXml = true };
        }

        /// <summary>
        /// Gets the default extension for files created by this provider.
        /// </summary>
        public override string DefaultExtension
        {
            get
            {
                // Returned without a leading dot, matching the base provider.
                return "xlsx";
            }
        }
        /// <summary>
        /// Gets the name of the file format exported by this provider (e.g. &quot;PDF&quot;)
        /// </summary>
        public override string FormatName
        {
            get
            {
                // Supported document information fields are inherited, so only the author is
                // exported here as well.
                return Strings.ExportXlsx;
            }
        }
    }
}
