#if DSDOCUMENTS

namespace C1.Document.Export
{
    public class CsvExportProvider : ExportProvider
    {
        public override ExportFilter NewExporter()
        {
            return new CsvFilter();
        }
        public override string DefaultExtension { get { return "csv"; } }
        public override string FormatName { get { return Strings.ExportCsv; } }
        public override DocumentInfoFields SupportedDocumentInfoFields { get { return DocumentInfoFields.Author; } }
    }
}
#endif
