using System;
using System.IO;
using System.Resources;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Drawing;
using C1.Document.Util;

namespace C1.Document.Export
{
	/// <summary>
	/// Base class for raster image filters.
	/// </summary>
	public abstract class RasterImageFilter : ImageFilter
	{
		#region ** fields
		private float _resolution = 300;
		#endregion

		#region ** Properties

		/// <summary>
		/// Gets or sets the export resolution in dpi.
		/// </summary>
		public float Resolution
		{
			get { return _resolution; }
			set { _resolution = value; }
		}
		#endregion

		#region ** implementation
		/// <summary>
		/// When overridden by the deriving class calculates and returns the output format guid.
		/// </summary>
		/// <returns>The System.Guid instance that represents the output format.</returns>
		protected abstract System.Guid GetFormatGuid();

		/// <summary>
		/// Gets if the output format requires random accessible stream.
		/// </summary>
		/// <returns>True if random access is required, false otherwise.</returns>
		protected abstract bool IsRandomAccessStreamRequired();

		private void ExportImages( IExecutionContext aContext )
		{
			float dpiX = _resolution;
			float dpiY = _resolution;
			// Progress is reported as index / count, so count must be the number of pages the
			// range will actually yield, or the fraction will not reach 1.
			int count = Range.GetPageCount(1, Pages.Count);
			int index = 1;
			System.Collections.Generic.IEnumerator<int> enumerator = Range.GetEnumerator( 1, Pages.Count );
			// Whiten is passed so each bitmap starts from a white page; the bitmap is created
			// without a background fill of its own.
			DrawAttrs drawAttrs = DrawAttrs.Whiten;
			// The format is read once before the loop, so every page of a run uses the same
			// encoding.
			ImageEncoding imageFormat = GetImageFormat();
			while (enumerator.MoveNext())
			{
				C1Page page = Pages[enumerator.Current - 1];
				// Pixel size is the page size converted at dpiX and rounded to the nearest pixel,
				// e.g. an 8.5 inch page at 96 dpi gives 816 pixels.
				int nWidth = (int)(Unit.Convert(page.FullWidth, this.Document.MeasurementUnits, dpiX) + 0.5);
				int nHeight = (int)(Unit.Convert(page.FullHeight, this.Document.MeasurementUnits, dpiY) + 0.5);
				using( GcBitmap image = new GcBitmap(nWidth, nHeight, false, dpiX, dpiY, false) )
				{
					using( GcBitmapGraphics bitmapGraphics = image.CreateGraphics() )
					{
						using( C1ExportGraphics graphics = new C1ExportGraphics(bitmapGraphics) )
						{
							// The native resolution is matched to the wrapper's DpiX, as the bitmap
							// is at the export resolution while the page is drawn in DpiX units.
							graphics.NativeGraphics.Resolution = (float)(graphics.DpiX);
							// The graphics wrappers are disposed before saving, so all drawing is
							// flushed into the bitmap before it is encoded.
							page.Draw( graphics, Utils.ZeroPoint, null, null, drawAttrs );
						}
					}
					// Each page goes to its own stream named from its 1-based page number, e.g.
					// page 3 of a BMP export becomes "page3.bmp".
					using( Stream exported = GetStream(string.Format("page{0}.{1}", enumerator.Current, ExportProvider.DefaultExtension)) )
					{
						Stream stream;
						// A non-seekable target is buffered in memory only when the format asks
						// for it; seekable targets are always written directly.
						if (!exported.CanSeek && RequiresMemoryBuffer())
						{
							stream = new MemoryStream();
						}
						else
						{
							stream = exported;
						}
						try
						{
							if (imageFormat == ImageEncoding.Jpeg)
							{
								// JPEG is saved at quality 95.
								image.SaveAsJpeg(stream, null, 95);
							}
							else if (imageFormat == ImageEncoding.Bmp)
							{
								image.SaveAsBmp(stream);
							}
							else if (imageFormat == ImageEncoding.Gif)
							{
								image.SaveAsGif(stream);
							}
							else if (imageFormat == ImageEncoding.Ico)
							{
								image.SaveAsIco(stream);
							}
							else if (imageFormat == ImageEncoding.Tiff)
							{
								image.SaveAsTiff(stream);
							}
							else
							{
								image.SaveAsPng(stream);
							}
						}
						finally
						{
							// The buffer is copied into the target stream in finally, so whatever
							// was encoded is still written out if encoding throws.
							if (stream != exported)
							{
								stream.Flush();
								// The buffer is rewound before copying; without this the copy
								// would start at the end and write nothing.
								stream.Seek(0, SeekOrigin.Begin);
								Utils.CopyStream(stream, exported);
							}
						}
					}
					// The cancellation check happens after each page is saved, so a cancelled
					// export still leaves the pages finished so far.
					aContext.LongOperationThrowIfCancelled( (double)index / count );
					index++;
				}
			}
		}
		/// <summary>
		/// By default, buffering follows IsRandomAccessStreamRequired; subclasses may override it
		/// to force buffering.
		/// </summary>
		internal virtual bool RequiresMemoryBuffer()
		{
			return IsRandomAccessStreamRequired();
		}
		#endregion
		#region ** overrides
		/// <summary>
		/// Gets the image encoding format.
		/// </summary>
		/// <returns>The ImageEncoder instance that represents the current export format.</returns>
		[CLSCompliant(false)]
		protected virtual GrapeCity.Documents.Drawing.ImageEncoding GetImageFormat() { throw new NotImplementedException( "This method must be overridden by the derived class" ); }

		/// <summary>
		/// Exports the pages of the document as images.
		/// </summary>
		/// <param name="context">IExecutionContext.</param>
		protected override void InternalExport( IExecutionContext context )
		{
			ExportImages(context);
		}
		#endregion
	}
}
