using System.Drawing.Imaging;
using GrapeCity.Documents.Drawing;
using C1.Util.DX.WIC;
using ContainerFormatGuids = C1.Util.DX.WIC.ContainerFormatGuids;

namespace C1.Win.Document.Export
{
	/// <summary>
	/// Bmp exporter class.
	/// </summary>
	public class BmpExportProvider : RasterImageExportProvider
	{
		/// <summary>
		/// Creates new Bmp exporter instance.
		/// </summary>
		/// <returns>Created exporter.</returns>
		public override C1.Document.Export.ExportFilter NewExporter()
		{
			// Each call returns a new filter.
			return new BmpFilter();
		}

		/// <summary>
		/// Gets the default file extension.
		/// </summary>
		/// <value>Default extension.</value>
		public override string DefaultExtension
		{
			// Also used in page file names, for example page3.bmp.
			get { return "bmp"; }
		}

		/// <summary>
		/// Gets the format name.
		/// </summary>
		/// <value>Format name.</value>
		public override string FormatName
		{
			// The displayed name comes from localized strings.
			get { return C1.Document.Strings.ExportBmp; }
		}
	}
}
