using System.Drawing.Imaging;
using GrapeCity.Documents.Drawing;

namespace C1.Win.Document.Export
{
	/// <summary>
	/// Jpeg exporter class.
	/// </summary>
	public class JpegExportProvider : RasterImageExportProvider
	{
		/// <summary>
		/// Creates new Jpeg exporter instance.
		/// </summary>
		/// <returns>Created exporter.</returns>
		public override C1.Document.Export.ExportFilter NewExporter()
		{
			// Each call returns a new filter.
			return new JpegFilter();
		}

		/// <summary>
		/// Gets the default file extension.
		/// </summary>
		/// <value>Default extension.</value>
		public override string DefaultExtension
		{
			// Page files are named like page3.jpg, not with a jpeg extension.
			get { return "jpg"; }
		}

		/// <summary>
		/// Gets the format name.
		/// </summary>
		/// <value>Format name.</value>
		public override string FormatName
		{
			// The displayed name comes from localized strings.
			get { return C1.Document.Strings.ExportJpeg; }
		}
	}
}
