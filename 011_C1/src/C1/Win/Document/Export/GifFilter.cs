using System;
using System.Drawing.Imaging;
using C1.Document;
using GrapeCity.Documents.Drawing;
using ContainerFormatGuids = C1.Util.DX.WIC.ContainerFormatGuids;

namespace C1.Win.Document.Export
{
	/// <summary>
	/// Gif exporter class.
	/// </summary>
	public class GifFilter : RasterImageFilter
    {
		/// <summary>
		/// Gif format identifier.
		/// </summary>
		[CLSCompliant(false)]
		protected override ImageEncoding GetImageFormat()
		{
			return ImageEncoding.Gif;
		}

		/// <summary>
		/// GUID of requestet image format.
		/// </summary>
		protected override Guid GetFormatGuid()
		{
			return ContainerFormatGuids.Gif;
		}

		/// <summary>
		/// Identifies whether a random access stream is required for image generation or not. 
		/// </summary>
		/// <returns>True if a random access stream necessity, otherwise returns false.</returns>
		protected override bool IsRandomAccessStreamRequired()
		{
			// GIF is always buffered in memory on the Direct2D path, and on the GDI path when the
			// stream cannot seek.
			return true;
		}

		/// <summary>
		/// Gets the exporter provider.
		/// </summary>
		/// <value>Exporter provider.</value>
		public override C1.Document.Export.ExportProvider ExportProvider
		{
			// Links the filter back to its shared provider instance, which supplies the extension.
			get { return C1.Win.Document.Export.ExportProvider.GifExportProvider;  }
		}
	}
}
