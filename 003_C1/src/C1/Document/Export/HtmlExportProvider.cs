/*
 * Describes the HTML export format: NewExporter returns a new HtmlFilter on each call, files
 * default to the "html" extension, and the display name comes from Strings.
 */
namespace C1.Document.Export
{
    /// <summary>
    /// Provides information about the HTML export format.
    /// </summary>
    public class HtmlExportProvider : ExportProvider
    {
        public override ExportFilter NewExporter()
        {
            return new HtmlFilter();
        }

        public override string DefaultExtension
        {
            get { return "html"; }
        }

        public override string FormatName
        {
            get { return Strings.ExportHtml; }
        }
    }
}
