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
	/// Class exporting document in Docx format.
	/// </summary>
	public class DocxExportProvider : C1.Document.Export.DocxExportProvider
	{
		/// <summary>
		/// Returns a new GsWordFilter to be used on a Document
		/// </summary>
		/// <returns>A new GsWordFilter to be used on a Document</returns>
		public override ExportFilter NewExporter()
		{
			// OpenXml is set to true so this filter starts out writing DOCX.
			return new GsWordFilter() { OpenXml = true };
		}

		/// <summary>
		/// Get the options form class.
		/// </summary>
		public override Type OptionsFormClass
		{
			// This shares the RTF options form, because the Word filters read and write the same
			// three settings.
			get { return typeof(RtfOptionsForm); }
		}

	}

	/// <summary>
	/// Export to Rtf or Docx file.
	/// </summary>
	public class GsWordFilter : C1.Document.Export.GsWordFilter
	{
		/// <summary>
		/// Copies properties from options form to filter properties.
		/// </summary>
		protected override void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
		{
			base.CopyPropertiesFromOptionsForm(f);
			var RtfOptionsForm = (RtfOptionsForm)f;
			this.Paged = RtfOptionsForm.Paged;
			// The form can turn OpenXml off, and ExportProvider would then report the RTF
			// provider.
			this.OpenXml = RtfOptionsForm.OpenXmlDocument;
			this.ShapesWord2007Compatible = RtfOptionsForm.FastOpenXml2007;
		}

    /// <summary>
    /// Copies properties from filter properties to options form.
    /// </summary>
    protected override void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
    {
      base.CopyPropertiesToOptionsForm(f);

      var RtfOptionsForm = (RtfOptionsForm)f;
      RtfOptionsForm.Paged = this.Paged;
      RtfOptionsForm.OpenXmlDocument = this.OpenXml;
      RtfOptionsForm.FastOpenXml2007 = this.ShapesWord2007Compatible;
    }

    /// <summary>
    /// The provider is worked out from OpenXml on each read, so it changes whenever the form
    /// changes OpenXml.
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
