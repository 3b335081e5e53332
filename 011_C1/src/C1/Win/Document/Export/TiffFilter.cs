using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using C1.Document.Export;
using C1.Document;
using C1.Util.DX.WIC;
using C1.Win.Document;
using C1.Win.Document.Export;
using C1.Win.Document.Util;

using Bitmap = System.Drawing.Bitmap;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace C1.Win.Document.Export
{
  /// <summary>
  /// <b>TiffFilter</b> is an export filter for exporting to Tagged Image File Format.
  /// </summary>
  public class TiffFilter : RasterImageFilter
  {
    private const bool DefaultMonochrome = true;

    //Methods========================================================

    /// <summary>
    /// Updates the properties (to the export options form) which are specific for this provider.
    /// </summary>
    /// <param name="f">The options form.</param>
    protected override void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
    {
      base.CopyPropertiesToOptionsForm(f);
      TiffOptionsForm of = (TiffOptionsForm)f;
      of.Monochrome = Monochrome;
    }

    /// <summary>
    /// Updates the properties (from the export options form) which are specific for this provider.
    /// </summary>
    /// <param name="f">The options form.</param>
    protected override void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
    {
      base.CopyPropertiesFromOptionsForm(f);
      TiffOptionsForm of = (TiffOptionsForm)f;
      Monochrome = of.Monochrome;
    }

    /// <summary>
    /// One TIFF frame per page, drawn with Direct2D into a premultiplied BGRA bitmap and written
    /// through a WIC encoder to the main stream.
    /// </summary>
    private void InternalExportDX(C1.Document.IExecutionContext context)
    {
      Util.C1DXGraphics GfxDX = new Util.C1DXGraphics();
      using (GfxDX)
      {
        // create and initialize encoder:
        var stream = GetMainStream();
        var encoderType = C1.Util.DX.WIC.ContainerFormatGuids.Tiff;
        WicStream encStream = null;
        BitmapEncoder encoder = null;
        BitmapFrameEncode frameEncode = null;
        ImageEncoder imageEncoder = null;
        try
        {
          encStream = WicStream.Create(GfxDX.ImagingFactory, stream);
          encoder = BitmapEncoder.Create(GfxDX.ImagingFactory, encoderType);
          encoder.Initialize(encStream);
          float dpix, dpiy;
          // Direct2D works in device-independent units at the desktop dpi; the scale below maps
          // them to the export resolution.
          GfxDX.Factory.GetDesktopDpi(out dpix, out dpiy);
          C1.Util.DX.Direct2D.BitmapProperties1 bitmapProperties = new C1.Util.DX.Direct2D.BitmapProperties1(new C1.Util.DX.Direct2D.PixelFormat(C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm, C1.Util.DX.Direct2D.AlphaMode.Premultiplied), dpix, dpiy, C1.Util.DX.Direct2D.BitmapOptions.Target);

          //for each page:
          int npages = Range.GetPageCount(1, Pages.Count);
          int n = 1;
          IEnumerator<int> enumerator = Range.GetEnumerator(1, Pages.Count);
          while (enumerator.MoveNext())
          {
            C1Page page = Pages[enumerator.Current - 1];

            // create a frame per page:
            frameEncode = BitmapFrameEncode.Create(encoder);
            // CCITT group 4 compression is for bilevel images, so it is chosen only in monochrome
            // mode; colour frames use zip.
            if (Monochrome)
            {
              frameEncode.Options.TiffCompressionMethod = TiffCompressionOption.Ccitt4;
            }
            else
            {
              frameEncode.Options.TiffCompressionMethod = TiffCompressionOption.Zip;
            }
            frameEncode.Initialize();

            float pageWidth = (float)Unit.Convert(page.FullWidth, page.Document.MeasurementUnits, Resolution);
            float pageHeight = (float)Unit.Convert(page.FullHeight, page.Document.MeasurementUnits, Resolution);

            // Page size in pixels at the export resolution, rounded to nearest, e.g. 8.5 inches at
            // 150 dpi gives 1275.
            C1.Util.DX.Size2L size = new C1.Util.DX.Size2L((int)(pageWidth + 0.5), (int)(pageHeight + 0.5));

            var bmp = C1.Util.DX.Direct2D.Bitmap1.Create(GfxDX.Context, size, bitmapProperties);

            // create a surface to draw:
            GfxDX.Context.SetTarget(bmp);

            // render page:
            GfxDX.Context.BeginDraw();

            // apply the scale for the resolution
            var m = C1.Util.DX.Matrix3x2.Scale(Resolution / dpix, Resolution / dpiy);
            // The scale is reset to identity after drawing so the next page starts clean; e.g. 300
            // dpi over a 96 dpi desktop scales by 3.125.
            GfxDX.Context.Transform = m;

            DrawAttrs da = DrawAttrs.Whiten;
            page.Draw(GfxDX, C1.Document.Utils.ZeroPoint, null, null, da);

            GfxDX.Context.Transform = C1.Util.DX.Matrix3x2.Identity;

            // once rendering is completed, get the pixels from the surface:
            if (!GfxDX.Context.EndDraw())
            {
              // A failed EndDraw ends the export early without an error; the finally block still
              // commits and disposes the encoder.
              bmp.Dispose();
              return;
            }

            // and write the image to the encoder:
            imageEncoder = ImageEncoder.Create(GfxDX.ImagingFactory, GfxDX.Device);
            // The frame is tagged with the export resolution, not the desktop dpi used for
            // drawing.
            ImageParameters imageParameters = new ImageParameters(bitmapProperties.PixelFormat, Resolution, Resolution, 0, 0, size.Width, size.Height);
            imageEncoder.WriteFrame(bmp, frameEncode, imageParameters);

            // let TIFF encoder finalize frame data:
            frameEncode.Commit();
            // Fields are nulled after disposal so the finally block does not dispose them twice.
            frameEncode.Dispose();
            frameEncode = null;

            imageEncoder.Dispose();
            imageEncoder = null;

            // release the surge:
            bmp.Dispose();

            context.LongOperationThrowIfCancelled((double)n / (double)npages);

            ++n; //processed page
          }
        }
        finally
        {
          // Commit runs before the stream wrapper is disposed, and whether or not an exception is
          // in flight.
          if (encoder != null)
          {
            ////the encoder needs to commit the file to stream whether an error occurred or not.
            ////If an normal exception occurs, we want to know what it is, rather than a PDFE
            ////raised in the 'finally' block of the current method.
            ////So we colose the stream only after we closes encoder. And only then the PDFE
            ////can happen, meaning the true exception has been thrown already.
            encoder.Commit();
          }
          if (imageEncoder != null) { imageEncoder.Dispose(); }
          if (frameEncode != null) { frameEncode.Dispose(); }
          if (encoder != null) { encoder.Dispose(); }
          if (encStream != null) { encStream.Dispose(); }
        }
      }
    }

    /// <summary>
    /// Converts a bitmap to 1 bit per pixel by thresholding colour: a pixel is white when its
    /// channel sum exceeds the threshold, else black. Alpha is ignored.
    /// </summary>
    private static Bitmap PreprocessTransparencyRelatedColors(Bitmap bmp)
    {
      //Calls this method before using GDI+ (i.e. to get the pixel data by .NET) when the
      //file is in double or single TIFF format.
      //This is a protection to avoid transparency-induced issue in GDI+.
      //Returns a 1-bit-depth Bitmap to be used in performance enhancement. Note this method
      //is not inherently coupled with performance, it just makes it convenient to do so.

      Bitmap bmp32argb = bmp;
      // Non-ARGB input is redrawn into a 32bpp ARGB copy so the byte layout below is fixed at four
      // bytes per pixel; the copy is disposed at the end, the input never is.
      if (bmp.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
      {
        bmp32argb = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
        bmp32argb.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
        using (var gfx = Graphics.FromImage(bmp32argb))
        {
          gfx.DrawImageUnscaled(bmp, 0, 0);
        }
      }

      var srcArea = new Rectangle(0, 0, bmp32argb.Width, bmp32argb.Height);

      var bmpData = bmp32argb.LockBits(srcArea, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
      int len = bmpData.Stride * bmpData.Height;
      byte[] argbData = new byte[len];
      System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, argbData, 0, len);
      bmp32argb.UnlockBits(bmpData);

      Bitmap bmp1bpp = new Bitmap(bmp32argb.Width, bmp32argb.Height, PixelFormat.Format1bppIndexed);
      bmp1bpp.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
      var bmpData1bpp = bmp1bpp.LockBits(new Rectangle(0, 0, bmp1bpp.Width, bmp1bpp.Height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
      len = bmpData1bpp.Stride * bmpData1bpp.Height;
      byte[] bitData = new byte[len];
      int index = 0;
      int resindex = 0;
      byte rambo = 0;
      int bit = 128;

      // Here w holds the row count and h the column count, matching the outer loop over rows and
      // inner loop over pixels.
      int w = bmp32argb.Height;
      int h = bmp32argb.Width;

      int transparency = 500;//max is 3 * 255.

      for (var i = 0; i < w; i++)
      {
        // Each row starts at its own stride offset in both buffers, since strides include padding
        // beyond the pixel data.
        index = i * bmpData.Stride;
        resindex = i * bmpData1bpp.Stride;
        rambo = 0;
        bit = 128;
        for (int j = 0; j < h; j++)
        {
          // With four bytes per pixel in B, G, R, A order, offsets 1 to 3 read green, red and
          // alpha; e.g. 200+200+255 = 655 exceeds 500 and sets the bit.
          if (argbData[index + 1] + argbData[index + 2] + argbData[index + 3] > transparency)
          {
            // Bits fill from the most significant down, so the first pixel of each group of eight
            // lands in bit 7.
            rambo += (byte)bit;
          }

          if (bit == 1)
          {
            bitData[resindex] = rambo;
            resindex++;
            rambo = 0;
            bit = 128;
          }
          else
          {
            bit = bit >> 1;
          }
          index += 4;
        }
        // A row whose width is not a multiple of 8 leaves a partial byte that is stored here; e.g.
        // width 10 leaves 2 bits in the high end of the second byte.
        if (bit != 128)
        {
          //the remaining bits to write. We pad bits for the unused bits so that it occupied one byte and is written back to the buffer.
          //this is to accordance with the stride requirement of Bitmap as a windows DDB object.
          bitData[resindex] = rambo;
        }
      }

      System.Runtime.InteropServices.Marshal.Copy(bitData, 0, bmpData1bpp.Scan0, len);
      bmp1bpp.UnlockBits(bmpData1bpp);

      if (bmp != bmp32argb)
      {
        bmp32argb.Dispose();
      }

      return bmp1bpp;
    }

    /// <summary>
    /// Fallback when Direct2D is unavailable: renders each page with GDI+ at the screen resolution
    /// and builds a multipage TIFF via Save and SaveAdd.
    /// </summary>
    private void InternalExportGDIPlus(C1.Document.IExecutionContext context)
    {
      ImageCodecInfo myImageCodecInfo = null;

      ImageCodecInfo[] myImageCodecInfoArray = ImageCodecInfo.GetImageEncoders();
      foreach (ImageCodecInfo info in myImageCodecInfoArray)
      {
        if (info.FormatID.Equals(ImageFormat.Tiff.Guid))
        {
          myImageCodecInfo = info;
          break;
        }
      }

      if (myImageCodecInfo == null)
      {
        throw new Exception("Can't find TIFF codec filter.");
      }

      float ResX;
      float ResY;
      using (var gfx = GraphicsHolder.FromBitmap())
      {
        ResX = gfx.DpiX;
        ResY = gfx.DpiY;
      }

      int npages = Range.GetPageCount(1, Pages.Count);
      int n = 1; //processed page
      IEnumerator<int> enumerator = Range.GetEnumerator(1, Pages.Count);
      DrawAttrs da = DrawAttrs.Whiten;

      // The compression value is passed as a raw number rather than the EncoderValue member.
      long param = 2;// 2 == EncoderValue.CompressionLZW;  4 = CompressionCCITT4;
      if (Monochrome)
      {
        param = 4;
      }

      Bitmap multiPageBitmap = null;
      Stream stream = GetMainStream();
      while (enumerator.MoveNext())
      {
        C1Page page = Pages[enumerator.Current - 1];
        int width = (int)(Unit.Convert(page.FullWidth, Document.MeasurementUnits, ResX) + 0.5f);
        int height = (int)(Unit.Convert(page.FullHeight, Document.MeasurementUnits, ResY) + 0.5f);
        // Monochrome pages are drawn in ARGB so they can be thresholded to 1 bit afterwards.
        Bitmap bitmap = new Bitmap(width, height, Monochrome ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
        bitmap.SetResolution(ResX, ResY);

        using (Graphics gfx = Graphics.FromImage(bitmap))
        {
          using (Util.C1GdiGraphics GfxGDI = new Util.C1GdiGraphics(gfx))
          {
            page.Draw(GfxGDI, C1.Document.Utils.ZeroPoint, null, null, da);
          }
        }

        if (Monochrome)
        {
          var tmp = PreprocessTransparencyRelatedColors(bitmap);
          bitmap.Dispose();
          bitmap = tmp;
        }

        if (multiPageBitmap == null)
        {
          // The first page's bitmap becomes the multiframe container and must live until the final
          // flush; only later pages are disposed after being added.
          multiPageBitmap = bitmap;
          // Save the first Bitmap.
          using (EncoderParameters myEncoderParameters = new EncoderParameters(2))
          {
            myEncoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
            myEncoderParameters.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, param);
            multiPageBitmap.Save(stream, myImageCodecInfo, myEncoderParameters);
          }
        }
        else
        {
          // Save the 2nd, 3rd... bitmaps.
          using (EncoderParameters myEncoderParameters = new EncoderParameters(2))
          {
            myEncoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
            myEncoderParameters.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, param);
            multiPageBitmap.SaveAdd(bitmap, myEncoderParameters);
          }
          bitmap.Dispose();
        }

        context.LongOperationThrowIfCancelled((double)n / (double)npages);

        ++n; //processed page
      }
      // Close the multiframe file.
      using (EncoderParameters myEncoderParameters2 = new EncoderParameters(1))
      {
        // Flush finalises the multiframe file; with an empty page range multiPageBitmap stays null
        // and this call throws.
        myEncoderParameters2.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
        multiPageBitmap.SaveAdd(myEncoderParameters2);
      }
    }

    /// <summary>
    /// Gets the image encoding for resulting raster images.
    /// </summary>
    /// <returns>The image encoding for resulting raster images</returns>
    [System.CLSCompliant(false)]
    protected override GrapeCity.Documents.Drawing.ImageEncoding GetImageFormat()
    {
      return GrapeCity.Documents.Drawing.ImageEncoding.TIFF;
    }

    protected override Guid GetFormatGuid()
    {
      return C1.Util.DX.WIC.ContainerFormatGuids.Tiff;
    }

    /// <summary>
    /// The TIFF output is written without needing a seekable stream.
    /// </summary>
    protected override bool IsRandomAccessStreamRequired()
    {
      return false;
    }

    /// <summary>
    /// Exports the document to the tiff (multipage or not)using the specified execution context.
    /// </summary>
    /// <param name="context">The execution context.</param>
    protected override void InternalExport(C1.Document.IExecutionContext context)
    {
      // Direct2D is preferred; GDI+ is used only when it is not available.
      if (!Utils.IsDXAvailable())
      {
        InternalExportGDIPlus(context);
        return;
      }

      InternalExportDX(context);
    }

    //Properties=====================================================

    /// <summary>
    /// <see cref="ExportProvider"/> instance corresponding to the current filter.
    /// </summary>
    public override C1.Document.Export.ExportProvider ExportProvider
    {
    get 
    {
    return C1.Win.Document.Export.ExportProvider.TiffExportProvider;
      }
    }
    /// <summary>
    /// Defines whether the result is in color (for example 256 grayscale) or in monochrome.
    /// </summary>
    public bool Monochrome
    {
      get { return m_monochrome; }
      set { m_monochrome = value; }
    }

    bool m_monochrome = DefaultMonochrome;
  }
}
