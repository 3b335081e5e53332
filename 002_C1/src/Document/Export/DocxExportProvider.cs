namespace C1.Document.Export
{
	/// <summary>
	/// Exports FlexReport document as a DOCX file.
	/// </summary>
	public class DocxExportProvider : RtfExportProvider
	{
		public override ExportFilter NewExporter()
		{
			// OpenXml true makes the shared RtfFilter write DOCX; all other provider settings come
			// from RtfExportProvider.
			return new RtfFilter { OpenXml = true };
		}
		/// <summary>
		/// Provides the file extension for the output format.
		/// </summary>
		public override string DefaultExtension
		{
			get { return "docx"; }
		}
		/// <summary>
		/// Gets the human-readable name the derived export provider class represents.
		/// </summary>
		/// <value>The string instance that represents the export format.</value>
		public override string FormatName
		{
			get { return Strings.ExportDocx; }
		}
	}
}
