using System;
using System.Drawing.Imaging;
using C1.Document;
using GrapeCity.Documents.Drawing;
using ContainerFormatGuids = C1.Util.DX.WIC.ContainerFormatGuids;

namespace C1.Win.Document.Export
{
	/// <summary>
	/// Jpeg exporter class.
	/// </summary>
	public class JpegFilter : RasterImageFilter
	{
		/// <summary>
		/// The GDI path always buffers JPEG output on streams that cannot seek, even though
		/// Direct2D writes it directly.
		/// </summary>
		internal override bool RequiresBufferedStream()
		{
			return true;
		}

		/// <summary>
		/// Jpeg format identifier.
		/// </summary>
		[CLSCompliant(false)]
		protected override ImageEncoding GetImageFormat()
		{
			return ImageEncoding.Jpeg;
		}

		/// <summary>
		/// GUID of requestet image format.
		/// </summary>
		/// <returns>Image format GUID.</returns>
		protected override Guid GetFormatGuid()
		{
			return ContainerFormatGuids.Jpeg;
		}

		/// <summary>
		/// Identifies whether a random access stream is required for image generation or not. 
		/// </summary>
		/// <returns>True if a random access stream necessity, otherwise returns false.</returns>
		protected override bool IsRandomAccessStreamRequired()
		{
			// JPEG output is written directly on the Direct2D path.
			return false;
		}

		/// <summary>
		/// Gets the exporter provider.
		/// </summary>
		/// <value>Exporter provider.</value>
		public override C1.Document.Export.ExportProvider ExportProvider
		{
			// Links the filter back to its shared provider instance, which supplies the extension.
			get { return C1.Win.Document.Export.ExportProvider.JpegExportProvider; }
		}
	}
}
