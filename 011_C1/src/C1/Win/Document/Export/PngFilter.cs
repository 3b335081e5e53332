using System;
using System.Drawing.Imaging;
using C1.Document;
using GrapeCity.Documents.Drawing;
using ContainerFormatGuids = C1.Util.DX.WIC.ContainerFormatGuids;

namespace C1.Win.Document.Export
{
	/// <summary>
	/// Png exporter class.
	/// </summary>
	public class PngFilter : RasterImageFilter
	{
		/// <summary>
		/// Png format identifier.
		/// </summary>
		[CLSCompliant(false)]
		protected override ImageEncoding GetImageFormat()
		{
			return ImageEncoding.Png;
		}

		/// <summary>
		/// GUID of requestet image format.
		/// </summary>
		protected override Guid GetFormatGuid()
		{
			return ContainerFormatGuids.Png;
		}
        /// <summary>
        /// Identifies whether a random access stream is required for image generation or not. 
        /// </summary>
        /// <returns>True if a random access stream necessity, otherwise returns false.</returns>
        protected override bool IsRandomAccessStreamRequired()
        {
			// PNG output is written straight to the target stream with Direct2D.
			return false;
        }

        /// <summary>
        /// Gets the exporter provider.
        /// </summary>
        /// <value>Exporter provider.</value>
        public override C1.Document.Export.ExportProvider ExportProvider
		{
			// Links the filter back to its shared provider instance, which supplies the extension.
			get { return C1.Win.Document.Export.ExportProvider.PngExportProvider;  }
		}
	}
}
