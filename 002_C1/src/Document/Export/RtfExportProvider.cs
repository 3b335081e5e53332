using System;

namespace C1.Document.Export
{
	/// <summary>
	/// Exports FlexReport document as a RTF file.
	/// </summary>
	public class RtfExportProvider : C1.Document.Export.ExportProvider
	{
		public override ExportFilter NewExporter()
		{
			// The same RtfFilter writes both formats; OpenXml false selects RTF.
			return new RtfFilter { OpenXml = false };
		}
		/// <summary>
		/// Provides the file extension for the output format.
		/// </summary>
		public override string DefaultExtension
		{
			get { return "rtf"; }
		}
		/// <summary>
		/// Gets the human-readable name the derived export provider class represents.
		/// </summary>
		/// <value>The string instance that represents the export format.</value>
		public override string FormatName
		{
			get { return Strings.ExportRtf; }
		}

		/// <summary>
		/// Gets a combination supported document info fields.
		/// </summary>
		/// <value>DocumentInfoFields enum value.</value>
		public override DocumentInfoFields SupportedDocumentInfoFields
		{
			get
			{
				return DocumentInfoFields.Title 
					| DocumentInfoFields.Author
					| DocumentInfoFields.Operator
					| DocumentInfoFields.Manager
					| DocumentInfoFields.Company
					| DocumentInfoFields.Subject
					| DocumentInfoFields.Comment
					| DocumentInfoFields.CreationTime 
					| DocumentInfoFields.RevisionTime
					| DocumentInfoFields.Creator 
					| DocumentInfoFields.Keywords;
			}
		}

		/// <summary>
		/// Provides a system.Type an Options dialog class.
		/// </summary>
		public override System.Type OptionsFormClass
		{
			// No options dialog is provided for this format.
			get { return null; }
		}
	}
}
