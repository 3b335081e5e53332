#region Using directives

using C1.Document;
using C1.Document.Util;
using System;
using C1.Document.Export;

#endregion

#region Pulic API

namespace C1.Win.Document.Export
{
	/// <summary>
	/// Class exporting document in Rtf format.
	/// </summary>
	public class RtfExportProvider : C1.Document.Export.RtfExportProvider
	{
		/// <summary>
		/// Returns a new RtfFilter to be used on a Document
		/// </summary>
		/// <returns>A new RtfFilter to be used on a Document</returns>
		public override ExportFilter NewExporter()
		{
			// OpenXml is forced off so this provider writes RTF; the same filter class writes DOCX
			// when OpenXml is true.
			return new RtfFilter() { OpenXml = false };
		}

		/// <summary>
		/// Get the options form class.
		/// </summary>
		public override Type OptionsFormClass
		{
			get { return typeof(RtfOptionsForm); }
		}
	}

	/// <summary>
	/// Export to Rtf or Docx file.
	/// </summary>
	public class RtfFilter : C1.Document.Export.RtfFilter
	{
		/// <summary>
		/// Copies properties from options form to filter properties.
		/// </summary>
		protected override void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
		{
			base.CopyPropertiesFromOptionsForm(f);
			var rtfOptionsForm = (RtfOptionsForm)f;
			this.Paged = rtfOptionsForm.Paged;
			// The dialog can switch the output between RTF and DOCX, and that in turn changes
			// which provider ExportProvider reports.
			this.OpenXml = rtfOptionsForm.OpenXmlDocument;
			this.ShapesWord2007Compatible = rtfOptionsForm.FastOpenXml2007;
		}

		/// <summary>
		/// Copies properties from filter properties to options form.
		/// </summary>
		protected override void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
		{
			base.CopyPropertiesToOptionsForm(f);
			var rtfOptionsForm = (RtfOptionsForm)f;
			rtfOptionsForm.Paged = this.Paged;
			rtfOptionsForm.OpenXmlDocument = this.OpenXml;
			rtfOptionsForm.FastOpenXml2007 = this.ShapesWord2007Compatible;
		}

		/// <summary>
		/// The provider follows the current OpenXml flag rather than the provider that created the
		/// filter.
		/// </summary>
		public override C1.Document.Export.ExportProvider ExportProvider
		{
			get
			{
				return this.OpenXml ? C1.Win.Document.Export.ExportProvider.DocxExportProvider : C1.Win.Document.Export.ExportProvider.RtfExportProvider;
			}
		}
	}
}
#endregion
