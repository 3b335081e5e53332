/*
 * Lays out and draws a bar code by splitting modWidth into segments of 21 entries and stacking
 * those segments in RowCount rows. ComputeWidthInModules sizes each row and may lower RowCount as
 * a side effect. ApplyLayout turns that width into FinalModuleSize, ComputePreferredSize turns it
 * into a pixel size, and DrawBars walks the rows using the same split. When the width comes back
 * 0, the layout steps fall back to the base class. DrawBars does not adjust RowCount itself, so it
 * uses whatever value the layout methods left.
 */
using system = System;
using System.Drawing;
using C1.BarCode;
using Size = C1.Win.Interop.Size;
using color = System.Drawing.Color;

#pragma warning disable 0109

/// <summary>
/// Represents a bar code whose segments are stacked in several rows.
/// </summary>
internal class StackedBarCode : BarCodeBase
{
	/// <summary>The number of rows the segments are stacked in.</summary>
	public int RowCount = 2;

	public StackedBarCode()
	{
	}

	/// <summary>
	/// Computes the width of the stacked bar code in modules.
	/// </summary>
	/// <returns>The width in modules, or 0 when the bar code is not stacked.</returns>
	private double ComputeWidthInModules()
	{
		int SIZE = 21;

		// Integer division drops a trailing partial segment, and fewer than 21 entries give 0
		// segments, which makes the callers use the base behavior.
		int sz = modWidth.Length / SIZE;
		if (sz == 0)
		{
			return 0d;
		}

		if (Composite == CompositeType.None && RowCount > sz)
		{
			RowCount = sz;
		}

		int rowSize = sz / RowCount;
		// This rounds up, so every segment gets a row slot: 5 segments in 2 rows give 3 per row.
		rowSize += (sz % RowCount != 0) ? 1 : 0;

		if (Composite != CompositeType.None)
		{
			if (RowCount == 1 || sz <= 2)
			{
				return 0d;
			}

			rowSize = rowSize > 2 ? rowSize : 2;

			if (RowCount > sz)
			{
				RowCount = sz;
			}
		}

		// Drops rows that would be left empty; with 5 segments and RowCount 4, rowSize is 2, and
		// 2*4-5=3 is at least 2, so RowCount becomes 3, after which 6-5=1 stops the loop.
		while (rowSize * RowCount - sz >= rowSize)
		{
			RowCount--;
		}

		// Each segment in a row adds 49 modules, plus 4 more per row; 3 per row gives 151.
		return rowSize * 49 + 4;
	}

	// base_overrides

	#region base_overrides(LibraryProtected)
	/// <summary>
	/// Recalculates the module size.
	/// </summary>
	protected override void ApplyLayout()
	{
		double widthInModules = ComputeWidthInModules();
		if (widthInModules == 0d)
		{
			base.ApplyLayout();
			return;
		}

		// Starts at 250 and, through the clamp below, also serves as the lower bound, so the final
		// module size is never under 250.
		FinalModuleSize = 250;

		if (RapidSize != -1)
		{
			ApplyRapidSize();
		}

		double width = MeasuredSize.Width;
		if (width < 0)
		{
			width = 0;
		}

		double height = MeasuredSize.Height;
		if (height < 0)
		{
			height = 0;
		}

		// Multiplying and dividing by 10 cancel, so this is width / widthInModules; 1510 across
		// 151 modules gives 10.
		double module = MeasuredSize.Width != -1 ? width * 10 / widthInModules / 10 : FinalModuleSize;

		if (MeasuredSize.Height != -1)
		{
			// Each row counts 10 units of height and each gap between rows counts 3; two rows give
			// 23 units, so a height of 230 gives 10.
			double moduleByHeight = height * 10 / ((RowCount - 1) * 3 + 10 * RowCount) / 10;
			if (moduleByHeight < module)
			{
				module = moduleByHeight;
			}
		}

		if (module < FinalModuleSize)
		{
			module = FinalModuleSize;
		}

		FinalModuleSize = module;
	}

	/// <summary>
	/// Computes the size of the barcode without the human readable text.
	/// </summary>
	/// <returns>The size of the barcode without the human readable text.</returns>
	protected override Size ComputePreferredSize()
	{
		int separator = (Composite != CompositeType.None) ? 1 : 0;

		double widthInModules = ComputeWidthInModules();
		if (widthInModules == 0d)
		{
			return base.ComputePreferredSize();
		}

		// The width is set here before the height, which depends on the channel height and
		// RowCount.
		FinalBarWidth = widthInModules * FinalModuleSize;
		double barWidth = FinalBarWidth;
		FinalChannelHeight = FinalModuleSize;

		if (RapidSize != -1)
		{
			FinalChannelHeight = FinalChannelHeight * TargetSize / RapidSize;
		}

		if (FinalChannelHeight < 1)
		{
			FinalChannelHeight = 1;
		}

		double capHeight = FinalChannelHeight * 34;
		double finalBarHeight = FinalChannelHeight * ((Composite == CompositeType.None) ? 10 : 34);

		if (MinBarHeight == -1)
		{
			MinBarHeight = capHeight;
		}

		if (MinBarHeight < finalBarHeight)
		{
			MinBarHeight = finalBarHeight;
		}

		// With a channel height of 250, no composite and an unset MinBarHeight, the bars are 8500
		// high, and two rows give 17000 + 750 = 17750; casting to int truncates.
		double totalHeight = MinBarHeight * RowCount + (RowCount - 1) * 3 * FinalChannelHeight + FinalChannelHeight * separator;

		return new Size((int)barWidth, (int)totalHeight);
	}

	/// <summary>
	/// Draws the barcode.
	/// </summary>
	/// <param name="device">The drawing device on which to draw.</param>
	/// <param name="color">The color of the barcode.</param>
	protected override void DrawBars(IDrawingDevice device, color color)
	{
		double graphLeft = 0;
		double graphTop = 0;

		int SIZE = 21;

		int sz = modWidth.Length / SIZE;
		int rowSize = sz / RowCount;
		rowSize += (sz % RowCount != 0) ? 1 : 0;
		// In composite mode every shape is shifted down by one module so the separator row fits
		// above it, matching the extra channel counted in the height.
		double toAdd = Composite == CompositeType.None ? 0 : ComputeSizeInPx(FinalModuleSize);

		if (Composite != CompositeType.None)
		{
			if (RowCount == 1 || sz <= 2)
			{
				base.DrawBars(device, color);
				return;
			}

			rowSize = rowSize > 2 ? rowSize : 2;
		}

		bool bFill = false;

		for (int m = 0; m < RowCount; m++)
		{
			// The last row takes the leftover segments: 5 segments at 3 per row give rows of 3 and
			// 2.
			int iCount = m + 1 < RowCount ? rowSize : sz - m * rowSize;

			// Odd rows with an even segment count are drawn right to left, with a negative step
			// starting from the row's right edge.
			bool rightAligned = (m % 2 == 1) && (iCount % 2 == 0);
			int startIndex = m * SIZE * rowSize;
			int endIndex = startIndex + iCount * SIZE;

			double width = (rightAligned) ? -FinalModuleSize : FinalModuleSize;
			double startX = rightAligned ? (iCount * 49 + 4) * FinalModuleSize : 0;
			double minX = FinalModuleSize * 4;
			double maxX = FinalModuleSize * (iCount * 49);
			// Two leading units are laid out before the modWidth entries; only the one whose turn
			// has bFill set is drawn.
			if (bFill)
			{
				DrawBarBetween(device, color, graphLeft + startX, graphTop + toAdd, graphLeft + startX + ComputeSizeInPx(width), graphTop + MinBarHeight + toAdd);
			}

			bFill = !bFill;

			startX += width;

			if (bFill)
			{
				DrawBarBetween(device, color, graphLeft + startX, graphTop + toAdd, graphLeft + startX + ComputeSizeInPx(width), graphTop + MinBarHeight + toAdd);
			}

			bFill = !bFill;
			startX += width;

			for (; startIndex < endIndex; startIndex++)
			{
				int bar = modWidth[startIndex];

				if (bFill)
				{
					DrawBarBetween(device, color, graphLeft + startX, graphTop + toAdd, graphLeft + startX + ComputeSizeInPx(width * bar), graphTop + MinBarHeight + toAdd);
				}
				else
				{
					int j = startIndex % SIZE;
					double startBar1 = 0;
					double startBar2 = 0;
					// For entries 8 to 12 of each segment, the spaces are filled in the channels
					// above and below the row with a one-unit dash every two units rather than a
					// solid span.
					if ((j >= 8) && (j < 13))
					{
						double tmp = startX;
						for (int k = 0; k < bar; k += 2)
						{
							if (m + 1 < RowCount)
							{
								DrawBarBetween(device, color, graphLeft + tmp, graphTop + MinBarHeight + toAdd, graphLeft + tmp + width, graphTop + MinBarHeight + FinalChannelHeight + toAdd);
								if (Composite != CompositeType.None)
								{
									DrawBarBetween(device, color, graphLeft + tmp, graphTop + toAdd - ComputeSizeInPx(FinalModuleSize), graphLeft + tmp + width, graphTop + toAdd);
								}
							}

							if (m > 0)
							{
								DrawBarBetween(device, color, graphLeft + tmp, graphTop - FinalChannelHeight + toAdd, graphLeft + tmp + width, graphTop + toAdd);
							}

							tmp += width * 2;
						}

					}
					else
					{
						startBar1 = startX;
						startBar2 = startX + width * bar;
						if (startBar2 < startBar1)
						{
							double swap = startBar1;
							startBar1 = startBar2;
							startBar2 = swap;
						}
					}
					// startBar1 stays 0 for entries 8 to 12, so only the other spaces get a solid
					// span, clamped to the row's minX..maxX range.
					if (startBar1 != 0)
					{
						if (startBar1 < minX)
						{
							startBar1 = minX;
						}

						if (startBar2 > maxX)
						{
							startBar2 = maxX;
						}

						if (startBar2 > startBar1)
						{
							if (m + 1 < RowCount)
							{
								DrawBarBetween(device, color, graphLeft + startBar1, graphTop + MinBarHeight + toAdd, graphLeft + startBar2, graphTop + MinBarHeight + FinalChannelHeight + toAdd);
								if (Composite != CompositeType.None)
								{
									DrawBarBetween(device, color, graphLeft + startBar1, graphTop - ComputeSizeInPx(FinalModuleSize) + toAdd, graphLeft + startBar2, graphTop + toAdd);
								}
							}

							if (m > 0)
							{
								DrawBarBetween(device, color, graphLeft + startBar1, graphTop - FinalChannelHeight + toAdd, graphLeft + startBar2, graphTop + toAdd);
							}
						}
					}
				}
				startX += width * bar;
				bFill = !bFill;
			}
			// A closing unit is skipped when the last entry left bFill clear, so the final bar
			// lands in the right place.
			if (!bFill)
			{
				startX += width;
			}

			DrawBarBetween(device, color, graphLeft + startX, graphTop + toAdd, graphLeft + startX + ComputeSizeInPx(width), graphTop + MinBarHeight + toAdd);

			// Each row advances by MinBarHeight plus 3 channel heights, the same pitch that
			// ComputePreferredSize counts.
			graphTop += MinBarHeight + FinalChannelHeight;

			if (m + 1 < RowCount)
			{
				// Between rows, a checkered line of alternating one-module squares runs across the
				// channel from minX plus one module up to maxX.
				startX = minX + FinalModuleSize;
				while (startX < maxX)
				{
					DrawBarBetween(device, color, graphLeft + startX, graphTop + toAdd, graphLeft + startX + FinalModuleSize, graphTop + FinalChannelHeight + toAdd);
					startX += FinalModuleSize + FinalModuleSize;
				}
			}
			graphTop += 2 * FinalChannelHeight;
		}

	}
	#endregion
}
