using System;

namespace C1.Document.Export
{
	/// <summary>
	/// Exports a C1Report as PNG image files.
	/// </summary>
	public class PngExportProvider : RasterImageExportProvider
	{
		/// <summary>
		/// Creates a new filter on every call, so settings never carry over between exports.
		/// </summary>
		public override ExportFilter NewExporter()
		{
			return new PngFilter();
		}
		/// <summary>
		/// Provides the file extension for the output format.
		/// </summary>
		public override string DefaultExtension
		{
			get { return "png"; }
		}
		/// <summary>
		/// Gets the human-readable name the derived export provider class represents.
		/// </summary>
		/// <value>The string instance that represents the export format.</value>
		public override string FormatName
		{
			get { return Strings.ExportPng; }
		}
	}

	/// <summary>
	/// Represents outputter that exports data to the image format.
	/// </summary>
	public class PngFilter : RasterImageFilter
	{
		/// <summary>
		/// Gets the ImageFormat instance that represents the export format. 
		/// </summary>
		/// <returns>The ImageFormat instance that represents the export format.</returns>
		[CLSCompliant(false)]
		protected override GrapeCity.Documents.Drawing.ImageEncoding GetImageFormat() { return GrapeCity.Documents.Drawing.ImageEncoding.Png; }

		/// <summary>
		/// Gets the output format guid.
		/// </summary>
		/// <returns>The System.Guid instance that represents the output format.</returns>
		protected override System.Guid GetFormatGuid()
		{
			// PNG export never uses the format guid.
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gets if the output format requires random accessible stream.
		/// </summary>
		/// <returns>True if random access is required, false otherwise.</returns>
		protected override bool IsRandomAccessStreamRequired()
		{
			// PNG is written straight to the target stream, even when that stream cannot seek.
			return false;
		}

		/// <summary>
		/// Gets the class that has exported current document.
		/// </summary>
		/// <value>An ExportProvider instance that exported current document last time.</value>
		public override ExportProvider ExportProvider
		{
			get { return C1.Document.Export.ExportProvider.PngExportProvider; }
		}
	}
}
