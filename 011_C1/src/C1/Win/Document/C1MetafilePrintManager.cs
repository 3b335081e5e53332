/*
 * Prints a document's pages by fetching each page as an image (usually a metafile) from the
 * C1DocumentSource and drawing it onto the printer's pages through a System.Drawing PrintDocument.
 * InternalPrint wires three handlers, which the PrintDocument then raises in order: BeginPrint
 * once, then QueryPageSettings and PrintPage for each page. BeginPrint builds the page enumerator.
 * QueryPageSettings loads the page image into shared fields and computes where it goes on the
 * paper, scaled to fit and auto-rotated if needed. PrintPage draws and releases that image, then
 * advances the enumerator. Progress is reported to the source, and a false return from it cancels
 * printing.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Collections.Generic;
using C1.Document;

namespace C1.Win.Document
{

    /// <exclude/>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class C1MetafilePrintManager: C1PrintManager
    {
        /// <summary>
        /// Share of the progress range given to the setup step; the pages fill the remaining 0.9.
        /// </summary>
        private const double m_Progress = 0.1;

        /// <summary>
        /// Options for the current print job; set only while InternalPrint runs.
        /// </summary>
        private C1PrintOptions m_options;

        /// <summary>
        /// Count of pages already drawn, used to compute progress.
        /// </summary>
        private int m_pCurrent;
        private int m_pCount;
        /// <summary>
        /// Yields 1-based page numbers from the output range; Current is the page being prepared or
        /// drawn.
        /// </summary>
        private IEnumerator<int> m_e;
        // page print variables
        private RectangleF m_PrintableArea;
        /// <summary>
        /// Destination rectangle for the current page image, in paper coordinates (hundredths of an
        /// inch), computed in QueryPageSettings and used in PrintPage.
        /// </summary>
        private RectangleF m_pageBounds;
        private Metafile m_pMetafile;
        /// <summary>
        /// True when the source handed over an image this class must dispose after drawing.
        /// </summary>
        private bool m_disposeMetafile;

        /// <summary>
        /// Measures the image in the given unit and returns its full size, plus that rectangle
        /// shrunk by the page margins. A metafile's PhysicalDimension is in hundredths of a
        /// millimetre, hence the division by 100; a bitmap's is in pixels and is converted using
        /// its DPI.
        /// </summary>
        private static void GetSizeBounds(Image metafile, PageSettings pageSettings, UnitTypeEnum typeEnum, out SizeF size, out RectangleF bounds)
        {
            size = SizeF.Empty;

            SizeF pSize = metafile.PhysicalDimension;
            size = SizeF.Empty;
            if (metafile is Metafile)
            {
                size.Width = (float)Unit.Convert(pSize.Width / 100f, UnitTypeEnum.Mm, typeEnum);
                size.Height = (float)Unit.Convert(pSize.Height / 100f, UnitTypeEnum.Mm, typeEnum);
            }
            else
            {
                size.Width = (float)Unit.Convert(pSize.Width, metafile.HorizontalResolution, typeEnum);
                size.Height = (float)Unit.Convert(pSize.Height, metafile.VerticalResolution, typeEnum);
            }

            bounds = new RectangleF(PointF.Empty, size);

            // correct for margins
            if (pageSettings != null)
            {
                float left = (float)Unit.Convert(pageSettings.Margins.Left, UnitTypeEnum.HundredthsOfAnInch, typeEnum);
                float top = (float)Unit.Convert(pageSettings.Margins.Top, UnitTypeEnum.HundredthsOfAnInch, typeEnum);
                float right = (float)Unit.Convert(pageSettings.Margins.Right, UnitTypeEnum.HundredthsOfAnInch, typeEnum);
                float bottom = (float)Unit.Convert(pageSettings.Margins.Bottom, UnitTypeEnum.HundredthsOfAnInch, typeEnum);
                bounds.X += left;
                bounds.Y += top;
                bounds.Width -= left + right;
                bounds.Height -= top + bottom;
            }
        }

        /// <summary>
        /// Swaps width and height, turning a portrait size into a landscape one or back.
        /// </summary>
        private static SizeF FlipSize(SizeF p)
        {
            return new SizeF(p.Height, p.Width);
        }

        /// <summary>
        /// Rotates the paper size and printable area by a quarter turn in the given direction. For
        /// example, with angle 90, paper 850x1100 and area (25,25,800,1050) become paper 1100x850
        /// and area (25, 850-825=25, 1050, 800). Zero leaves both unchanged, and any other angle
        /// throws.
        /// </summary>
        private static void ApplyLandscapeAngle(int landscapeAngle, ref SizeF paperSize, ref RectangleF printableArea)
        {
            if (landscapeAngle == 90)
            {
                printableArea = new RectangleF(printableArea.Top, paperSize.Width - printableArea.Right, printableArea.Height, printableArea.Width);
                paperSize = FlipSize(paperSize);
            }
            else if (landscapeAngle == 270)
            {
                printableArea = new RectangleF(paperSize.Height - printableArea.Bottom, printableArea.Left, printableArea.Height, printableArea.Width);
                paperSize = FlipSize(paperSize);
            }
            else if (landscapeAngle != 0)
            {
                throw new ArgumentOutOfRangeException("Valid values are 90 & 270.");
            }
        }

        /// <summary>
        /// Gives the opposite rotation: 90 and 270 swap, and 0 stays 0.
        /// </summary>
        private static int Invert(int landscapeAngle)
        {
            if (landscapeAngle == 90)
            {
                return 270;
            }

            if (landscapeAngle == 270)
            {
                return 90;
            }

            if (landscapeAngle == 0)
            {
                return 0;
            }

            throw new ArgumentOutOfRangeException("Valid values are 90 & 270.");
        }

        /// <summary>
        /// True when both sizes are wider than tall, or both are not; a square counts as portrait.
        /// </summary>
        private static bool IsSameLandscape(SizeF paperSize, SizeF paperSize2)
        {
            return paperSize.Width > paperSize.Height == paperSize2.Width > paperSize2.Height;
        }

        /// <summary>
        /// Rectangle of size p1 whose centre is the centre of p2.
        /// </summary>
        private static RectangleF MoveToCenter(SizeF p1, RectangleF p2)
        {
            return new RectangleF(p2.X + (p2.Width - p1.Width) / 2, p2.Y + (p2.Height - p1.Height) / 2, p1.Width, p1.Height);
        }

        private static SizeF MultiplySize(SizeF p, double w)
        {
            return new SizeF((float)(p.Width * w), (float)(p.Height * w));
        }

        private static RectangleF MultiplyRect(RectangleF p, double w)
        {
            return new RectangleF((float)(p.X * w), (float)(p.Y * w), (float)(p.Width * w), (float)(p.Height * w));
        }

        /// <summary>
        /// Computes the image's scale and top-left position on the paper. When AutoRotate is set
        /// and the paper and image orientations differ, it first rotates the paper and printable
        /// area and reports flipLandscape so the caller can switch the page orientation. Only the
        /// fit-to-page modes are handled; Normal and any other mode throw.
        /// </summary>
        private static void GetOptimalPlacement(SizeF paperSize, RectangleF printableArea, int landscapeAngle,
            SizeF sourceSize, RectangleF sourceBounds, C1PrintOptions options, out PointF imageLocation, out double imageResizeRatio, out bool flipLandscape)
        {
            if (options.AutoRotate && ! IsSameLandscape(paperSize, sourceSize))
            {
                flipLandscape = true;
                ApplyLandscapeAngle(Invert(landscapeAngle), ref paperSize, ref printableArea);
            }
            else
            {
                flipLandscape = false;
            }

            switch (options.PageScaling)
            {
                case PageScaling.FitPage:
                case PageScaling.FitPageKeepCenter:
                    {
                        // Keeps the unscaled size, because the final ratio may be reduced further
                        // below and must be applied to the original size.
                        SizeF size = sourceSize;
                        double wratio = paperSize.Width / sourceSize.Width;
                        double hratio = paperSize.Height / sourceSize.Height;
                        // Uses the smaller ratio so the whole image fits, keeping its aspect
                        // ratio. For example, 425x550 on 850x1100 gives min(2, 2) = 2.
                        imageResizeRatio = Math.Min(wratio, hratio);
                        sourceSize = MultiplySize(sourceSize, imageResizeRatio);
                        sourceBounds = MultiplyRect(sourceBounds, imageResizeRatio);
                        // Centres the scaled margin rectangle on the paper so it can be compared
                        // with the printable area.
                        sourceBounds.Offset((paperSize.Width - sourceSize.Width) / 2, (paperSize.Height - sourceSize.Height) / 2);

                        // If the scaled content sticks out of the printable area, shrinks it
                        // further about the paper centre until each offending edge meets the
                        // printable edge. For example, paper width 850, printable left 25 and
                        // content left 0 give (425-25)/(425-0) ≈ 0.941.
                        if (options.PageScaling == PageScaling.FitPageKeepCenter)
                        {
                            double centeringRatio = 1;
                            if (sourceBounds.Left < printableArea.Left)
                            {
                                centeringRatio = (paperSize.Width / 2 - printableArea.Left) / (paperSize.Width / 2 - sourceBounds.Left);
                            }
                            if (sourceBounds.Right > printableArea.Right)
                            {
                                centeringRatio = Math.Min(centeringRatio, (printableArea.Right - paperSize.Width / 2) / (sourceBounds.Right - paperSize.Width / 2));
                            }
                            if (sourceBounds.Top < printableArea.Top)
                            {
                                centeringRatio = Math.Min(centeringRatio, (paperSize.Height / 2 - printableArea.Top) / (paperSize.Height / 2 - sourceBounds.Top));
                            }
                            if (sourceBounds.Bottom > printableArea.Bottom)
                            {
                                centeringRatio = Math.Min(centeringRatio, (printableArea.Bottom - paperSize.Height / 2) / (sourceBounds.Bottom - paperSize.Height / 2));
                            }
                            imageResizeRatio = imageResizeRatio * centeringRatio;
                        }

                        double destWidth = size.Width * imageResizeRatio;
                        double destHeight = size.Height * imageResizeRatio;


                        // Centres the scaled image on the paper.
                        imageLocation = new PointF(
                            (float)((paperSize.Width - destWidth) / 2),
                            (float)((paperSize.Height - destHeight) / 2));
                        break;
                    }
                case PageScaling.Normal:
                    {
                        throw new InvalidOperationException();
                    }
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Draws the image prepared by OnQueryPageSettings, then advances to the next page.
        /// Progress for page k of n is 0.1 + 0.9*(k-1)/n, so page 3 of 10 reports 0.28.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            if (!DocumentSource.OnLongOperation(m_Progress + 0.9 * ((double)m_pCurrent / m_pCount), true))
            {
                e.Cancel = true;
                return;
            }

            // Moves the rectangle from paper coordinates to coordinates relative to the printable
            // area's corner.
            m_pageBounds.Offset(-m_PrintableArea.X, -m_PrintableArea.Y);
            e.Graphics.DrawImage(m_pMetafile, m_pageBounds);

            if (m_disposeMetafile)
            {
                m_pMetafile.Dispose();
            }
            // Cleared so the cleanup in InternalPrint does not dispose the image a second time.
            m_pMetafile = null;

            m_pCurrent++;
            // The enumerator's next page decides whether the print job continues.
            e.HasMorePages = m_e.MoveNext();
        }

        /// <summary>
        /// Runs before each page is printed. It loads the current page's image, works out its
        /// placement for the printer's paper, and may flip the page orientation. A missing image
        /// cancels the job.
        /// </summary>
        private void OnQueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            ((DocumentSource as C1DocumentSource)).GetPageMetafile(m_e.Current - 1, out m_pMetafile, out m_disposeMetafile);

            if (m_pMetafile == null)
            {
                e.Cancel = true;
                return;
            }

            SizeF sourceSize;
            RectangleF sourceBounds;
            GetSizeBounds(m_pMetafile, e.PageSettings, UnitTypeEnum.HundredthsOfAnInch, out sourceSize, out sourceBounds);

            // Paper size is taken in hundredths of an inch, the same unit used when measuring the
            // source image.
            SizeF paperSize = new SizeF(e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
            m_PrintableArea = e.PageSettings.PrintableArea;

            // In landscape, rotates the paper and printable area to match the page orientation
            // before placement is computed.
            if (e.PageSettings.Landscape)
                ApplyLandscapeAngle(Invert(e.PageSettings.PrinterSettings.LandscapeAngle), ref paperSize, ref m_PrintableArea);

            PointF imageLocation;
            double imageResizeRatio;
            bool flipLandscape;
            GetOptimalPlacement(paperSize,
                m_PrintableArea, e.PageSettings.PrinterSettings.LandscapeAngle, sourceSize, sourceBounds,
                m_options, out imageLocation, out imageResizeRatio, out flipLandscape);

            // The full image, not just its margin rectangle, is drawn at the computed location and
            // scale.
            m_pageBounds = new RectangleF(imageLocation, MultiplySize(sourceSize, imageResizeRatio));

            if (flipLandscape)
            {
                e.PageSettings.Landscape = !e.PageSettings.Landscape;
            }
        }

        /// <summary>
        /// Runs once before any page. It resolves the page range and positions the enumerator on
        /// the first page, and an empty range cancels the job. When no explicit OutputRange is
        /// given, the printer dialog's From/To settings are used.
        /// </summary>
        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            if (!DocumentSource.OnLongOperation(m_Progress, true))
            {
                e.Cancel = true;
                return;
            }

            OutputRange range = m_options.OutputRange;
            if (range == null)
            {
                int p1, p2;
                GetPrintPageRange(m_options.PrinterSettings, out p1, out p2);
                range = new OutputRange(p1, p2);
            }

            m_pCurrent = 0;
            m_pCount = range.GetPageCount(1, DocumentSource.PageCount);
            m_e = range.GetEnumerator(1, DocumentSource.PageCount);
            e.Cancel = !m_e.MoveNext();
        }

        /// <exclude/>
        /// <param name="options"></param>
        protected override void InternalPrint(C1PrintOptions options)
        {
            // Subscribes the handlers for a single job and stores the options before Print,
            // because the handlers read m_options.
            using (PrintDocument m_pDocument = new PrintDocument())
            {
                try
                {
                    m_pDocument.PrinterSettings = options.PrinterSettings;

                    m_pDocument.DocumentName = options.PrintJobName;
                    m_pDocument.BeginPrint += OnBeginPrint;
                    m_pDocument.QueryPageSettings += OnQueryPageSettings;
                    m_pDocument.PrintPage += OnPrintPage;
                    m_options = options;
                    m_pDocument.Print();
                }
                finally
                {
                    // Handlers are removed and state is cleared even if printing throws, so a
                    // later job starts clean.
                    m_pDocument.BeginPrint -= OnBeginPrint;
                    m_pDocument.QueryPageSettings -= OnQueryPageSettings;
                    m_pDocument.PrintPage -= OnPrintPage;
                    // If printing stopped after a page image was loaded but before it was drawn,
                    // that image is released here.
                    if (m_pMetafile != null)
                    {
                        if (m_disposeMetafile)
                        {
                            m_pMetafile.Dispose();
                        }
                        m_pMetafile = null;
                    }

                    m_options = null;
                }
            }
        }
    }
}
