/*
 * Computes the pixel sizes of grid columns and rows for plot areas. A column's width comes from
 * the plot area in row 0 of that column, and a row's height from the one in column 0; any other
 * area is ignored. Absolute lengths are kept as they are, and the space left over is shared among
 * star lengths by weight, with auto lengths counted as one star.
 */
using System;
using System.Collections.Generic;
using C1.Chart;

internal class PlotAreaSizer
{
	#region Static methods (sizing)
	/// <summary>
	/// The first matching plot area wins. When none matches, the column gets one star.
	/// </summary>
	private static GridLength GetColWidth(int col, IList<IPlotArea> list)
	{
		var unit = new GridLength(1, GridUnitType.Star);
		for (int i = 0; i < list.Count; ++i)
		{
			var pa = list[i];
			if (pa.Column == col && pa.Row == 0)
			{
				return pa.Width;
			}
		}
		return unit;
	}

	private static GridLength GetRowHeight(int row, IList<IPlotArea> list)
	{
		var unit = new GridLength(1, GridUnitType.Star);
		for (int i = 0; i < list.Count; ++i)
		{
			var pa = list[i];
			if (pa.Row == row && pa.Column == 0)
			{
				return pa.Height;
			}
		}
		return unit;
	}

	static public double[] GetColumnSizes(double parentWidth, int ncols, IList<IPlotArea> list)
	{
		if (ncols <= 0)
		{
			throw new ArgumentException("ncols");
		}
		var cols = new GridLength[ncols];
		for (int c = 0; c < ncols; ++c)
		{
			var width = GetColWidth(c, list);
			cols[c] = width;
		}

		return GetLengths(parentWidth, ncols, cols);
	}

	static public double[] GetRowSizes(double parentHeight, int nrows, IList<IPlotArea> list)
	{
		if (nrows <= 0)
		{
			throw new ArgumentException("nrows");
		}
		var rows = new GridLength[nrows];
		for (int r = 0; r < nrows; ++r)
		{
			var height = GetRowHeight(r, list);
			rows[r] = height;
		}

		return GetLengths(parentHeight, nrows, rows);
	}

	static private double[] GetLengths(double total, int nitems, GridLength[] lens)
	{
		var result = new double[nitems];
		var abs_sum = 0.0;
		var rel_sum = 0.0;

		for (int r = 0; r < nitems; ++r)
		{
			if (lens[r].IsAbsolute)
			{
				result[r] = lens[r].Value;
				abs_sum += result[r];
			}
			else if (lens[r].IsStar)
			{
				rel_sum += lens[r].Value;
			}
			else if (lens[r].IsAuto)
			{
				rel_sum += 1;
			}
		}

		// With a total of 300 and the lengths 100 absolute, 1* and 3*, unit = (300 - 100) / 4 =
		// 50, which gives 100, 50 and 150. A negative result, when the absolute lengths exceed the
		// total, is clamped to 0.
		var unit = (total - abs_sum) / rel_sum;
		for (int r = 0; r < nitems; ++r)
		{
			if (lens[r].IsStar)
			{
				result[r] = unit * lens[r].Value;
			}
			else if (lens[r].IsAuto)
			{
				result[r] = unit;
			}

			if (result[r] < 0)
			{
				result[r] = 0;
			}
		}

		return result;
	}
	#endregion
}
