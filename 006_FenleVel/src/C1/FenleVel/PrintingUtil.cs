using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using C1.Util.Win;

namespace C1.FenleVel
{
	/// <summary>
	/// Helper methods used to lay out document pages on printer paper.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class PrintingUtil
	{
		private const string InvalidAngleMessage = "Valid values are 90 & 270.";

		// GetDeviceCaps indices
		private const int PhysicalOffsetX = 112;
		private const int PhysicalOffsetY = 113;
		private const int LogPixelsX = 88;
		private const int LogPixelsY = 90;

		/// <summary>
		/// Calculates location, zoom and rotation of a page printed on the specified paper.
		/// </summary>
		public static void LayoutPrintPage(SizeF paperSize, RectangleF printableArea, int landscapeAngle, SizeF pageSize, RectangleF pageContent, C1PrintOptions printOptions, out PointF pageLocation, out double pageZoom, out bool rotate)
		{
			// Rotation swaps paper width and height so the page orientation matches; printable
			// area is rotated with it.
			if (printOptions.AutoRotate && ShouldRotate(paperSize, pageSize))
			{
				rotate = true;
				RotatePaper(PaperRotationAngle(landscapeAngle), ref paperSize, ref printableArea);
			}
			else
			{
				rotate = false;
			}

			// Actual size keeps zoom 1 and ignores the printable area, so content may fall outside
			// it.
			if (printOptions.PageScaling == PageScalingEnum.ActualSize)
			{
				if (printOptions.CenterPage)
				{
					RectangleF centered = DrawingUtil.CenterRect(pageSize, new RectangleF(PointF.Empty, paperSize));
					pageLocation = centered.Location;
				}
				else
				{
					pageLocation = PointF.Empty;
				}
				pageZoom = 1d;
				return;
			}

			SizeF originalPageSize = pageSize;
			double zoomX = paperSize.Width / pageSize.Width;
			double zoomY = paperSize.Height / pageSize.Height;
			// Uniform zoom that fits the whole page on the paper; e.g. 200x300 paper and 100x100
			// page give min(2, 3) = 2.
			pageZoom = Math.Min(zoomX, zoomY);
			// ReduceToPaper only shrinks, never enlarges past 1.
			if (printOptions.PageScaling == PageScalingEnum.ReduceToPaper)
				pageZoom = Math.Min(pageZoom, 1d);
			pageSize = DrawingUtil.ZoomSize(pageSize, pageZoom);
			pageContent = DrawingUtil.ZoomRect(pageContent, pageZoom);
			pageContent.Offset((paperSize.Width - pageSize.Width) / 2f, (paperSize.Height - pageSize.Height) / 2f);

			// shrink further so that the centered content stays within the printable area
			double fitZoom = 1d;
			// Each ratio compares half-paper to printable edge against half-paper to content edge,
			// because the page is centred and zooming about the centre moves each edge
			// proportionally; e.g. paper width 200, printable left 10, content left 5 gives
			// (100-10)/(100-5) = 90/95.
			if (pageContent.Left < printableArea.Left)
				fitZoom = (paperSize.Width / 2f - printableArea.Left) / (paperSize.Width / 2f - pageContent.Left);
			if (pageContent.Right > printableArea.Right)
				fitZoom = Math.Min(fitZoom, (double)((printableArea.Right - paperSize.Width / 2f) / (pageContent.Right - paperSize.Width / 2f)));
			if (pageContent.Top < printableArea.Top)
				fitZoom = Math.Min(fitZoom, (double)((paperSize.Height / 2f - printableArea.Top) / (paperSize.Height / 2f - pageContent.Top)));
			if (pageContent.Bottom > printableArea.Bottom)
				fitZoom = Math.Min(fitZoom, (double)((printableArea.Bottom - paperSize.Height / 2f) / (pageContent.Bottom - paperSize.Height / 2f)));
			// The combined zoom applies to the original size, so location is computed from
			// originalPageSize rather than the already zoomed size.
			pageZoom = pageZoom * fitZoom;

			double zoomedWidth = originalPageSize.Width * pageZoom;
			double zoomedHeight = originalPageSize.Height * pageZoom;
			pageLocation = new PointF((float)((paperSize.Width - zoomedWidth) / 2d), (float)((paperSize.Height - zoomedHeight) / 2d));
		}

		/// <summary>
		/// Gets the size and the content area of a resolved page in the specified units.
		/// </summary>
		public static void LayoutPage(ResolvedPage rpage, UnitTypeEnum units, float dpiX, float dpiY, out SizeF pageSize, out RectangleF content)
		{
			C1PageSettings settings = rpage.PageSettings;
			pageSize = SizeF.Empty;
			content = RectangleF.Empty;
			C1PrintDocument doc = rpage.Document;
			pageSize.Width = (float)doc.ConvertUnit(settings.Width, units, dpiX);
			pageSize.Height = (float)doc.ConvertUnit(settings.Height, units, dpiY);
			content.X = (float)doc.ConvertUnit(settings.LeftMargin, units, dpiX);
			content.Y = (float)doc.ConvertUnit(settings.TopMargin, units, dpiY);
			// Content width is the page width minus both horizontal margins, all in the requested
			// units.
			content.Width = pageSize.Width - content.X - (float)doc.ConvertUnit(settings.RightMargin, units, dpiX);
			content.Height = pageSize.Height - content.Y - (float)doc.ConvertUnit(settings.BottomMargin, units, dpiY);
		}

		/// <summary>
		/// Gets the size and the content area of a page image in the specified units.
		/// </summary>
		public static void LayoutPage(Image page, PageSettings pageSettings, UnitTypeEnum units, float dpiX, float dpiY, out SizeF pageSize, out RectangleF content)
		{
			SizeF dimension = page.PhysicalDimension;
			pageSize = SizeF.Empty;
			// Metafile physical dimensions are in hundredths of a millimetre, hence the division
			// by 100 before converting from Mm.
			if (page is Metafile)
			{
				pageSize.Width = (float)Utils.ConvertUnits(dimension.Width / 100f, UnitTypeEnum.Mm, units, 0f, dpiX);
				pageSize.Height = (float)Utils.ConvertUnits(dimension.Height / 100f, UnitTypeEnum.Mm, units, 0f, dpiY);
			}
			else
			{
				// Raster images are measured in pixels at the image's own resolution.
				pageSize.Width = (float)Utils.ConvertUnits(dimension.Width, UnitTypeEnum.Pixel, units, page.HorizontalResolution, dpiX);
				pageSize.Height = (float)Utils.ConvertUnits(dimension.Height, UnitTypeEnum.Pixel, units, page.VerticalResolution, dpiY);
			}

			content = new RectangleF(PointF.Empty, pageSize);
			if (pageSettings != null)
			{
				// PageSettings margins are in hundredths of an inch.
				float left = (float)Utils.ConvertUnits(pageSettings.Margins.Left, UnitTypeEnum.InHs, units, 0f, dpiX);
				float top = (float)Utils.ConvertUnits(pageSettings.Margins.Top, UnitTypeEnum.InHs, units, 0f, dpiY);
				float right = (float)Utils.ConvertUnits(pageSettings.Margins.Right, UnitTypeEnum.InHs, units, 0f, dpiX);
				float bottom = (float)Utils.ConvertUnits(pageSettings.Margins.Bottom, UnitTypeEnum.InHs, units, 0f, dpiY);
				content.X += left;
				content.Y += top;
				content.Width -= left + right;
				content.Height -= top + bottom;
			}
		}

		/// <summary>
		/// Returns true if the paper and the page have different orientations.
		/// </summary>
		public static bool ShouldRotate(SizeF paperSize, SizeF pageSize)
		{
			// True when exactly one of paper and page is landscape; a square counts as portrait.
			return !(paperSize.Width > paperSize.Height == pageSize.Width > pageSize.Height);
		}

		/// <summary>
		/// Rotates the paper size and the printable area by the specified angle (0, 90 or 270).
		/// </summary>
		public static void RotatePaper(int angle, ref SizeF paperSize, ref RectangleF printableArea)
		{
			// Rotating by 90 moves the top margin to the left and the right margin to the top;
			// width and height of the area swap.
			if (angle == 90)
			{
				printableArea = new RectangleF(printableArea.Top, paperSize.Width - printableArea.Right, printableArea.Height, printableArea.Width);
				paperSize = DrawingUtil.RotateSize(paperSize);
				return;
			}
			if (angle == 270)
			{
				printableArea = new RectangleF(paperSize.Height - printableArea.Bottom, printableArea.Left, printableArea.Height, printableArea.Width);
				paperSize = DrawingUtil.RotateSize(paperSize);
				return;
			}
			// Only 0, 90 and 270 are accepted; 0 leaves both values unchanged.
			if (angle != 0)
				throw new ArgumentOutOfRangeException(InvalidAngleMessage);
		}

		/// <summary>
		/// Converts a page rotation angle to the matching paper rotation angle.
		/// </summary>
		public static int PaperRotationAngle(int pageRotationAngle)
		{
			// Paper turns opposite to the page, so 90 and 270 swap.
			if (pageRotationAngle == 90)
				return 270;
			if (pageRotationAngle == 270)
				return 90;
			if (pageRotationAngle == 0)
				return 0;
			throw new ArgumentOutOfRangeException(InvalidAngleMessage);
		}

		/// <summary>
		/// Replaces a custom paper size with a printer paper size of the same dimensions.
		/// </summary>
		public static bool AdjustPaperSize(PageSettings pageSettings, PrinterSettings printerSettings)
		{
			// Only custom sizes are replaced; the first printer size matching in dimensions wins.
			if (pageSettings.PaperSize.Kind != PaperKind.Custom)
				return false;

			PaperSize paperSize = pageSettings.PaperSize;
			SizeF size = new SizeF((float)paperSize.Width, (float)paperSize.Height);
			foreach (PaperSize printerPaperSize in printerSettings.PaperSizes)
			{
				if (Utils.SamePaperSizes(new SizeF((float)printerPaperSize.Width, (float)printerPaperSize.Height), size))
				{
					pageSettings.PaperSize = printerPaperSize;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the physical offset of the printable area in hundredths of an inch.
		/// </summary>
		public static void GetPhysOffset(IntPtr hdc, out double left, out double top)
		{
			// Device offsets are in device pixels; dividing by the pixels per inch and multiplying
			// by 100 gives hundredths of an inch, e.g. 50 px at 600 dpi is about 8.33.
			double offsetX = Win32.GetDeviceCaps(hdc, PhysicalOffsetX);
			double offsetY = Win32.GetDeviceCaps(hdc, PhysicalOffsetY);
			double dpiX = Win32.GetDeviceCaps(hdc, LogPixelsX);
			double dpiY = Win32.GetDeviceCaps(hdc, LogPixelsY);
			left = offsetX / dpiX * 100d;
			top = offsetY / dpiY * 100d;
		}

		/// <summary>
		/// Gets the physical offset of the printable area in hundredths of an inch.
		/// </summary>
		public static void GetPhysOffset(Graphics g, out double left, out double top)
		{
			// The HDC must be released before the Graphics is used again.
			IntPtr hdc = g.GetHdc();
			GetPhysOffset(hdc, out left, out top);
			g.ReleaseHdc(hdc);
		}

		/// <summary>
		/// Gets the landscape angle of the printer, or 270 if the printer is not valid.
		/// </summary>
		public static int LandscapeAngle(PrinterSettings printerSettings)
		{
			if (printerSettings != null && printerSettings.IsValid)
				return printerSettings.LandscapeAngle;
			// 270 is used when there are no printer settings or the printer is not valid.
			return 270;
		}
	}
}
