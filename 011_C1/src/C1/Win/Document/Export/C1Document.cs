/*
 * Exports a document's pages as raster images, writing each page in the selected range to its own
 * stream named "page{i}.{ext}". Subclasses supply the encoding, the WIC container GUID and whether
 * the encoder needs a seekable buffer. InternalExport uses the Direct2D/WIC path when DX is
 * available and the GDI+ path otherwise. Both paths draw each page with DrawAttrs.Whiten and
 * report progress after every page, so a cancellation can stop the export between pages. The
 * options form reads and writes the Resolution property.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using C1.Document;
using C1.Document.Export;
using System.Drawing;
using C1.Util.DX.WIC;
using C1.Util.DX.Direct2D;
using C1.Util.DX;
using C1.Util.DX.DXGI;
using C1.Util.DX.Storage;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Imaging;

namespace C1.Win.Document.Export
{
	/// <summary>
	/// Represents the base class for export providers which use raster images generation.
	/// </summary>
	public abstract class RasterImageExportProvider : C1.Document.Export.RasterImageExportProvider
	{
		/// <summary>
		/// Gets the type of options form.
		/// </summary>
		/// <value>Options form type.</value>
		public override Type OptionsFormClass { get { return typeof(RasterImageOptionsForm); } }
	}

	/// <summary>
	/// Implements common logic for exporting documents to rater formats.
	/// </summary>
	public abstract class RasterImageFilter : C1.Document.Export.RasterImageFilter
	{
		/// <summary>
		/// Copies any relevant properties from current instance to exporter UI form.
		/// </summary>
		/// <param name="f">Exporter UI form.</param>
		protected override void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
		{
			base.CopyPropertiesToOptionsForm(f);
			RasterImageOptionsForm of = (RasterImageOptionsForm)f;
			// The dialog title uses the upper-cased extension, so "png" becomes "PNG" in the
			// SaveAsFmt text.
			of.Text = String.Format(C1.Document.Strings.SaveAsFmt, ExportProvider.DefaultExtension.ToUpper());
			of.Resolution = Resolution;
		}

		/// <summary>
		/// Copies any relevant properties from  exporter UI form to current instance 
		/// </summary>
		/// <param name="f">Exporter UI form.</param>
		protected override void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
		{
			base.CopyPropertiesFromOptionsForm(f);
			RasterImageOptionsForm of = (RasterImageOptionsForm)f;
			Resolution = of.Resolution;
		}

		/// <summary>
		/// The GDI+ path sizes pixels from the DPI of a bitmap-based graphics context rather than
		/// from Resolution.
		/// </summary>
		private void InternalExportGdi(IExecutionContext context)
		{
			float dpix, dpiy;
			// The DPI is read once, and the holder is disposed before the loop begins.
			using (GraphicsHolder holder = GraphicsHolder.FromBitmap())
			{
				dpix = holder.DpiX;
				dpiy = holder.DpiY;
			}

			// count serves only as the denominator for progress reporting.
			int count = Range.GetPageCount(1, Pages.Count);
			int index = 1;
			IEnumerator<int> pageEnumerator = Range.GetEnumerator(1, Pages.Count);
			while (pageEnumerator.MoveNext())
			{
				int i = pageEnumerator.Current;
				// Range yields 1-based page numbers, while Pages is indexed from zero.
				C1Page page = Pages[i - 1];
				// Adding 0.5 before truncating rounds to the nearest pixel. For example, 816.4
				// gives 816 and 816.6 gives 817.
				int widthInPx = (int)(Unit.Convert(page.FullWidth, this.Document.MeasurementUnits, dpix) + 0.5);
				int heightInPx = (int)(Unit.Convert(page.FullHeight, this.Document.MeasurementUnits, dpiy) + 0.5);
				using (Bitmap bitmapTmp = new Bitmap(widthInPx, heightInPx))
				{
					bitmapTmp.SetResolution(dpix, dpiy);


					using (Graphics gr = Graphics.FromImage(bitmapTmp))
					{
						using (C1.Win.Document.Util.C1GdiGraphics wgr = new C1.Win.Document.Util.C1GdiGraphics(gr))
                        {
							page.Draw(wgr, C1.Document.Utils.ZeroPoint, null, null, DrawAttrs.Whiten);
							
						}
					}

					using (Stream stream = GetStream(string.Format("page{0}.{1}", i, ExportProvider.DefaultExtension)))
					{
						// Jpeg stays the format when GetImageFormat returns a value other than the
						// four listed cases.
						System.Drawing.Imaging.ImageFormat imgFmt = System.Drawing.Imaging.ImageFormat.Jpeg;
						var format = GetImageFormat();
						switch (format)
						{
							case ImageEncoding.Bmp:				imgFmt = System.Drawing.Imaging.ImageFormat.Bmp;	break;
							case ImageEncoding.Gif: 			imgFmt = System.Drawing.Imaging.ImageFormat.Gif;	break;
							case ImageEncoding.Jpeg: 			imgFmt = System.Drawing.Imaging.ImageFormat.Jpeg;	break;
							case ImageEncoding.Png:				imgFmt = System.Drawing.Imaging.ImageFormat.Png;	break;
						}


						Stream tryWriteDirect;
						// A MemoryStream buffer is used only when the target cannot seek and the
						// subclass asks for buffering. JpegFilter always asks for it, and by
						// default the request follows IsRandomAccessStreamRequired.
						if (!stream.CanSeek && RequiresBufferedStream())
							tryWriteDirect = new MemoryStream();
						else
							tryWriteDirect = stream;

						try
						{
							bitmapTmp.Save(tryWriteDirect, imgFmt);
						}
						finally
						{
							if (tryWriteDirect != stream)
							{
								// The buffer is flushed and rewound so that CopyStream reads it
								// from the first byte.
								tryWriteDirect.Flush();
								tryWriteDirect.Seek(0, System.IO.SeekOrigin.Begin);
								C1.Document.Utils.CopyStream(tryWriteDirect, stream);
							}
						}
					}
				}

				// The fraction runs from 1/count up to 1; for example, page 3 of 4 reports 0.75.
				// The call throws if the operation was cancelled.
				IExecutionContextExt.LongOperationThrowIfCancelled(context, (double)index / (double)count);
				index++;
			}
		}

		/// <summary>
		/// Renders each page into a Direct2D target bitmap sized at Resolution, then encodes that
		/// bitmap through WIC into the page stream.
		/// </summary>
		private void InternalExportDX(IExecutionContext context)
		{ 
			using (var device = new C1.Win.Document.Util.C1DXGraphics())
			{
				System.Guid formatGuid = GetFormatGuid();

				// The desktop DPI sets the target bitmap's DPI and is the base for the drawing
				// scale below.
				float newDpiX, newDpiY;
				((C1.Util.DX.Direct2D.Factory)device.Factory).GetDesktopDpi(out newDpiX, out newDpiY);

				BitmapProperties1 bitmapProps = new BitmapProperties1(
					 new C1.Util.DX.Direct2D.PixelFormat(Format.B8G8R8A8_UNorm, C1.Util.DX.Direct2D.AlphaMode.Premultiplied),
					 newDpiX, newDpiY, C1.Util.DX.Direct2D.BitmapOptions.Target);

				int count = Range.GetPageCount(1, Pages.Count);
				int index = 1;
				IEnumerator<int> pageEnumerator = Range.GetEnumerator(1, Pages.Count);
				while (pageEnumerator.MoveNext())
				{
					int i = pageEnumerator.Current;
					C1Page page = Pages[i - 1];
					Stream stream = GetStream(string.Format("page{0}.{1}", i, ExportProvider.DefaultExtension));

					Stream tryWriteDirect;
					// Unlike the GDI+ path, this choice ignores CanSeek. Bmp and Gif are always
					// buffered, while Jpeg and Png write straight to the stream.
					if (IsRandomAccessStreamRequired())
                    {
						tryWriteDirect = new MemoryStream();
					}
					else
                    {
						tryWriteDirect = stream;
					}

					WicStream wicStream = null;
					BitmapEncoder encoder = null;
					BitmapFrameEncode frame = null;
					ImageEncoder renderer = null;
					try
					{
						encoder = BitmapEncoder.Create(device.ImagingFactory, formatGuid);

						wicStream = WicStream.Create(device.ImagingFactory, tryWriteDirect);
						encoder.Initialize(wicStream);

						// The page size is converted to pixels at Resolution; for example, an
						// 8.5-inch width at 150 DPI gives 1275.
						float destWidth = (float)Unit.Convert(page.FullWidth, page.Document.MeasurementUnits, Resolution);
						float destHeigth = (float)Unit.Convert(page.FullHeight, page.Document.MeasurementUnits, Resolution);

						C1.Util.DX.Size2L imageSize = new C1.Util.DX.Size2L((int)(destWidth + 0.5), (int)(destHeigth + 0.5));

						C1.Util.DX.Direct2D.Bitmap1 imageTarget = C1.Util.DX.Direct2D.Bitmap1.Create(device.Context, imageSize, bitmapProps);

						device.Context.SetTarget(imageTarget);

						((C1.Util.DX.Direct2D.RenderTarget)device.Context).BeginDraw();

						// The scale maps desktop-DPI drawing onto Resolution. With Resolution 192
						// and a desktop DPI of 96, the scale is 2.
						float dpiX = Resolution / newDpiX;
						float dpiY = Resolution / newDpiY;

						if (DocumentSource != null && DocumentSource is C1PdfDocumentSource)
						{
							// For a PDF source the scale is further multiplied by desktop DPI over
							// 96. At a desktop DPI of 144 and Resolution 288, this gives 2 × 1.5 =
							// 3.
							dpiX *= (float)newDpiX / 96.0f;
							dpiY *= (float)newDpiY / 96.0f;
						}
						C1.Util.DX.Matrix3x2 imageTransformMatrix = C1.Util.DX.Matrix3x2.Scale(dpiX, dpiY);

						((C1.Util.DX.Direct2D.RenderTarget)device.Context).Transform = imageTransformMatrix;
						page.Draw(device, C1.Document.Utils.ZeroPoint, null, null, DrawAttrs.Whiten);
						((C1.Util.DX.Direct2D.RenderTarget)device.Context).Transform = C1.Util.DX.Matrix3x2.Identity;
						// If EndDraw fails, the method returns after cleaning up this page in
						// finally, and no later pages are exported.
						if (!((C1.Util.DX.Direct2D.RenderTarget)device.Context).EndDraw(false))
						{
							imageTarget.Dispose();
							return;
						}

						renderer = ImageEncoder.Create(device.ImagingFactory, device.Device);

						// The frame covers the whole image and is tagged with Resolution on both
						// axes.
						ImageParameters parameters = new ImageParameters(bitmapProps.PixelFormat, Resolution, Resolution, 0, 0, imageSize.Width, imageSize.Height);

						frame = BitmapFrameEncode.Create(encoder);
						frame.Initialize();
						renderer.WriteFrame(imageTarget, frame, parameters);

						imageTarget.Dispose();

					}
					finally
					{
						// The frame must be committed before the encoder commits.
						if(frame != null)
                        {
							frame.Commit();
							frame.Dispose();
							frame = null;
						}


						if (encoder != null && renderer != null)
						{
							// The encoder commits only when the renderer exists, which means
							// drawing finished and frame writing began.
							encoder.Commit();
							// Buffered output is copied only after the frame and encoder commits.
							if (tryWriteDirect != stream)
							{
								tryWriteDirect.Flush();
								tryWriteDirect.Seek(0, System.IO.SeekOrigin.Begin);
								((MemoryStream)tryWriteDirect).WriteTo(stream);
							}
						}


						if (renderer != null)
						{
							renderer.Dispose();
							renderer = null;
						}

						if(frame != null)
                        {
							frame.Dispose();
							frame = null;
						}

						if (encoder != null)
						{
							encoder.Dispose();
							encoder = null;
						}
						if (wicStream != null)
						{
							wicStream.Dispose();
							wicStream = null;
						}

						// The page stream is closed here, because this path does not wrap it in a
						// using block.
						if (stream != null)
                        {
							stream.Flush();
							stream.Dispose();
						}
						if(tryWriteDirect != stream)
                        {
							tryWriteDirect.Dispose();
						}


						tryWriteDirect = null;
						stream = null;
					}
					IExecutionContextExt.LongOperationThrowIfCancelled(context, (double)index / (double)count);
					index++;
				}

			}
		}

		/// <summary>
		/// This controls buffering on the GDI+ path only. JpegFilter overrides it to return true.
		/// </summary>
		internal  virtual bool RequiresBufferedStream()
        {
			return IsRandomAccessStreamRequired();
		}

		/// <summary>
		/// Performs the export.
		/// </summary>
		/// <param name="context">The execution context.</param>
		protected override void InternalExport(IExecutionContext context)
		{
			// Without DX support, the export falls back to GDI+ rendering at the screen DPI.
			if (!Utils.IsDXAvailable())
			{
				InternalExportGdi(context);
				return;
			}
			InternalExportDX(context);
		}
	}
}
