#region Using directives

using C1.Document;
using C1.Document.Util;
using System;
using System.Linq;
using C1.Document.Export;

#endregion

#region Public API
namespace C1.Win.Document.Export
{
	/// <summary>
	/// Export to Excel 97-2003 workbook (BIFF8 format)
	/// </summary>
	public class XlsExportProvider : C1.Document.Export.XlsExportProvider
	{
		/// <summary>
		/// Returns a new XlsFilter to be used on a Document
		/// </summary>
		/// <returns>A new XlsFilter to be used on a Document</returns>
		public override ExportFilter NewExporter()
		{
			// OpenXml is forced off for the BIFF8 provider; the XLSX provider leaves the filter's
			// own default in place.
			return new XlsFilter() { OpenXml = false };
		}

		/// <summary>
		/// Get the options form class.
		/// </summary>
		public override Type OptionsFormClass
		{
			get { return typeof(XlsOptionsForm); }
		}
	}

	/// <summary>
	/// Export to Excel 2007 workbook (OpenXml format).
	/// </summary>
	public class XlsxExportProvider : C1.Document.Export.XlsxExportProvider
	{
		/// <summary>
		/// Returns a new XlsFilter to be used on a Document
		/// </summary>
		/// <returns>A new XlsFilter to be used on a Document</returns>
		public override ExportFilter NewExporter()
		{
			// No OpenXml value is set here, so the XLSX output depends on the filter's default
			// being true.
			return new XlsFilter();
		}

		/// <summary>
		/// Get the options form class.
		/// </summary>
		public override Type OptionsFormClass
		{
			get { return typeof(XlsOptionsForm); }
		}
	}

	/// <summary>
	/// Export to Excel 97-2003 and Excel 2007 worksheets (BIFF8 and OpenXml formats).
	/// </summary>
	public class XlsFilter : C1.Document.Export.XlsFilter
	{
		#region Options Form
		/// <summary>
		/// Copies properties from options form to filter properties.
		/// </summary>
		protected override void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
		{
			base.CopyPropertiesFromOptionsForm(f);
			var xlsOptionsForm = (XlsOptionsForm)f;
			// Only Tolerance is read back from the form; the form's OpenXmlDocument value is never
			// copied into the filter.
			this.Tolerance = xlsOptionsForm.Tolerance;
		}

    /// <summary>
    /// Copies properties from filter properties to options form.
    /// </summary>
    protected override void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
    {
      base.CopyPropertiesToOptionsForm(f);
      var xlsOptionsForm = (XlsOptionsForm)f;
      // The form is always told OpenXML, even when this filter is exporting BIFF8.
      xlsOptionsForm.OpenXmlDocument = true;
      xlsOptionsForm.Tolerance = this.Tolerance;
    }

		#endregion


		public override C1.Document.Export.ExportProvider ExportProvider
    {
      get
      {
        // When OpenXml is false the XLS provider is reported, otherwise the XLSX provider.
        return this.OpenXml ? C1.Win.Document.Export.ExportProvider.XlsxExportProvider : C1.Win.Document.Export.ExportProvider.XlsExportProvider;
      }
    }
  }
}
#endregion
