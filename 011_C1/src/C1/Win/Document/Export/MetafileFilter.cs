using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using C1.Document.Export;
using C1.Document;
using C1.Win.Document.Export;

namespace C1.Win.Document.Export
{
  /// <summary>
  /// <b>MetafileFilter</b> is an export filter for exporting to Windows enhanced metafile format.
  /// </summary>
  public class MetafileFilter : ImageFilter
  {
    /// <summary>
    /// Constructs the <b>MetafileFilter</b>.
    /// </summary>
    public MetafileFilter()
    {
      // Each page becomes its own metafile, so a multipage range yields several files that are
      // bundled into one zip.
      UseZipForMultipleFiles = true;
    }

    /// <summary>
    /// Updates the properties (to the export options form) which are specific for this provider.
    /// </summary>
    /// <param name="f">The options form.</param>
    protected override void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
    {
      base.CopyPropertiesToOptionsForm(f);
      // The cast throws if the base hands over a form of another class; the provider's options
      // form class must stay EmfOptionsForm.
      EmfOptionsForm of = (EmfOptionsForm)f;
      of.MetafileType = MetafileType;
    }

    /// <summary>
    /// Updates the properties (from the export options form) which are specific for this provider.
    /// </summary>
    /// <param name="f">The options form.</param>
    protected override void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
    {
      base.CopyPropertiesFromOptionsForm(f);
      EmfOptionsForm of = (EmfOptionsForm)f;
      MetafileType = of.MetafileType;
    }

    private const EmfType DefaultMetafileType = EmfType.EmfPlusDual;
        private EmfType m_metafileType = EmfType.EmfPlusDual;

    /// <summary>
    /// <see cref="ExportProvider"/> instance corresponding to the current filter.
    /// </summary>
    public override C1.Document.Export.ExportProvider ExportProvider
    {
      get
      {
        return C1.Win.Document.Export.ExportProvider.MetafileExportProvider;
      }
    }

        /// <summary>
        /// Specifies the type of the EMF metafiles produced by the <see cref="MetafileFilter" />.
        /// </summary>
        public EmfType MetafileType
        {
            get { return m_metafileType; }
            set { m_metafileType = value; }
        }

    /// <summary>
    /// Exports the document to the set of metafiles using the specified execution context.
    /// </summary>
    /// <param name="context">The execution context.</param>
    protected override void InternalExport(C1.Document.IExecutionContext context)
    {
      float dpiX, dpiY;
      IntPtr hdc;

            GraphicsHolder refGraphicsHolder = null;
            // Without a reference Graphics, a bitmap-backed one supplies the resolution and device
            // context, and is owned and disposed here; a caller-supplied one is only borrowed.
            if (m_referenceGraphics == null)
            {
                refGraphicsHolder = GraphicsHolder.FromBitmap();
                dpiX = refGraphicsHolder.DpiX;
                dpiY = refGraphicsHolder.DpiY;
                hdc = refGraphicsHolder.Graphics.GetHdc();
            }
            else
            {
                dpiX = m_referenceGraphics.DpiX;
                dpiY = m_referenceGraphics.DpiY;
                hdc = m_referenceGraphics.GetHdc();
            }           
      try
      {
        // Page numbers from Range are 1-based, hence the minus one when indexing Pages.
        int npages = Range.GetPageCount(1, Pages.Count);
        int n = 1; //number of processed pages

        IEnumerator<int> enumerator = Range.GetEnumerator(1, Pages.Count);
        while (enumerator.MoveNext())
        {
          C1Page page = Pages[enumerator.Current - 1];
          // The frame is in pixels of the reference device, e.g. a page 8.5 units wide at 96 dpi
          // gives 816 pixels when the units are inches.
          RectangleF r = new RectangleF(0, 0,
            (float)Unit.Convert(page.FullWidth, page.Document.MeasurementUnits, dpiX),
            (float)Unit.Convert(page.FullHeight, page.Document.MeasurementUnits, dpiY));

          using (Metafile metafile = new Metafile(hdc, r, MetafileFrameUnit.Pixel, m_metafileType))
          {
            byte[] data;
            using (Graphics g = Graphics.FromImage(metafile))
            {
              using (Util.C1GdiGraphics gfx = new Util.C1GdiGraphics(g))
              {
                page.Draw(gfx, C1.Document.Utils.ZeroPoint, (C1.Interop.Rect?)null, null, DrawAttrs.Default);
              }
            }

            // The bytes are taken only after the Graphics is disposed, since the metafile is not
            // complete while it is being recorded into.
            data = Utils.GetMetafileData(metafile);
            using (Stream stream = GetStream(string.Format("page{0}.emf", n)))
            {
              stream.Write(data, 0, data.Length);
            }
          }
          // Progress is the share of pages done, e.g. 3 of 12 gives 0.25; cancellation throws here
          // and the finally block still releases the device context.
          context.LongOperationThrowIfCancelled((double)n / (double)npages);

          ++n;
        }
      }
      finally
      {
                if (refGraphicsHolder != null)
                {
                    // The device context must be released before the holder is disposed, and it
                    // always goes back to the Graphics it came from.
                    refGraphicsHolder.Graphics.ReleaseHdc(hdc);
                    refGraphicsHolder.Dispose();
                }
                else
                {
                    m_referenceGraphics.ReleaseHdc(hdc);
                }
            }
    }

        /// <summary>
        /// Specifies <see cref="Graphics" /> instance used for calculating the resolution of the metafile.
        /// </summary>
        public Graphics ReferenceGraphics
        {
            get { return m_referenceGraphics; }
            set { m_referenceGraphics = value; }
        }
        private Graphics m_referenceGraphics = null;
    }
}
