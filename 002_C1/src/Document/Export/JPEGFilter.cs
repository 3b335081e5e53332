using System;

namespace C1.Document.Export
{
	/// <summary>
	/// Exports a C1Report as JPEG image files.
	/// </summary>
	public class JpegExportProvider : RasterImageExportProvider
	{
		/// <summary>
		/// Creates a new filter on every call, so settings never carry over between exports.
		/// </summary>
		public override ExportFilter NewExporter()
		{
			return new JpegFilter();
		}
		/// <summary>
		/// Provides the file extension for the output format.
		/// </summary>
		public override string DefaultExtension
		{
			get { return "jpg";  }
		}
		/// <summary>
		/// Gets the human-readable name the derived export provider class represents.
		/// </summary>
		/// <value>The string instance that represents the export format.</value>
		public override string FormatName
		{
			get { return Strings.ExportJpeg; }
		}
	}

    /// <summary>
    /// Represents outputter that exports data to the image format.
    /// </summary>
    public class JpegFilter : RasterImageFilter
    {
        /// <summary>
        /// JPEG always buffers a non-seekable target, even though IsRandomAccessStreamRequired
        /// returns false.
        /// </summary>
        internal override bool RequiresMemoryBuffer()
        {
            return true;
        }
        /// <summary>
        /// Gets the ImageFormat instance that represents the export format. 
        /// </summary>
        /// <returns>The ImageFormat instance that represents the export format.</returns>
        [CLSCompliant(false)]
        protected override GrapeCity.Documents.Drawing.ImageEncoding GetImageFormat() { return GrapeCity.Documents.Drawing.ImageEncoding.Jpeg; }

        /// <summary>
        /// Gets the output format guid.
        /// </summary>
        /// <returns>The System.Guid instance that represents the output format.</returns>
        protected override System.Guid GetFormatGuid()
        {
            // JPEG export never uses the format guid.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets if the output format requires random accessible stream.
        /// </summary>
        /// <returns>True if random access is required, false otherwise.</returns>
        protected override bool IsRandomAccessStreamRequired()
        {
            // This value is not used for buffering, because RequiresMemoryBuffer is overridden
            // above.
            return false;
        }

        /// <summary>
        /// Gets the class that has exported current document.
        /// </summary>
        /// <value>An ExportProvider instance that exported current document last time.</value>
        public override ExportProvider ExportProvider
        {
            get { return C1.Document.Export.ExportProvider.JpegExportProvider; }
        }
    }
}
