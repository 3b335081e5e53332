using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
	/// <summary>
	/// Provides mathematical functions that are useful in chart rendering.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class MathUtils
	{
		#region object model

		#region constants

		/// <summary>
		/// The square root of 2.
		/// </summary>
		public const double Sqrt2 = 1.4142135623730951;

		/// <summary>
		/// One divided by the square root of 2.
		/// </summary>
		public const double DivSqrt2 = 0.7071067811865475;

		/// <summary>
		/// One divided by 3.
		/// </summary>
		public const double Div3 = 0.3333333333333333;

		/// <summary>
		/// One divided by the square root of 3.
		/// </summary>
		public const double DivSqrt3 = 0.5773502691895849;

		/// <summary>
		/// The square root of 3.
		/// </summary>
		public const double Sqrt3 = 1.732050807569;

		/// <summary>
		/// Factor that converts radians to degrees.
		/// </summary>
		public const double ToDegrees = 57.29577951308232;

		/// <summary>
		/// Factor that converts degrees to radians.
		/// </summary>
		public const double ToRadians = 0.017453292519943295;

		#endregion

		#region public functions

		/// <summary>
		/// The distance between a point and a line segment on the plane.
		/// </summary>
		/// <param name="x">X-coordinate of the point.</param>
		/// <param name="y">Y-coordinate of the point.</param>
		/// <param name="x1">X-coordinate of the start of the line segment.</param>
		/// <param name="y1">Y-coordinate of the start of the line segment.</param>
		/// <param name="x2">X-coordinate of the end of the line segment.</param>
		/// <param name="y2">Y-coordinate of the end of the line segment.</param>
		public static double DistanceToSegement(double x, double y, double x1, double y1, double x2, double y2)
		{
			return Math.Sqrt(_DistanceToSegementSquared(x, y, x1, y1, x2, y2));
		}

		#endregion

		#region private

		private static double _Sqr(double a, double b, double c, double d)
		{
			double xx = a - c;
			double yy = b - d;
			return xx * xx + yy * yy;
		}

		private static double _DistanceToSegementSquared(double x, double y, double x1, double y1, double x2, double y2)
		{
			// A zero squared length means the segment is a single point, and returning early
			// avoids dividing by zero below.
			double c = _Sqr(x1, y1, x2, y2);
			if (c == 0)
				return _Sqr(x, y, x1, y1);
			// t is the projection of the point onto the segment's line, as a fraction of the
			// segment length: 0 at (x1, y1), 1 at (x2, y2). For the segment (0,0)-(10,0) and the
			// point (4,3), t = 40 / 100 = 0.4.
			double t = ((x - x1) * (x2 - x1) + (y - y1) * (y2 - y1)) / c;

			// A projection outside 0..1 falls beyond an end, so the nearest point of the segment
			// is that end.
			if (t < 0) 
				return _Sqr(x, y, x1, y1);
			if (t > 1) 
				return _Sqr(x, y, x2, y2);
			return _Sqr(x, y, x1 + t * (x2 - x1), y1 + t * (y2 - y1));
		}

		private static double _DistancePt(_Point a, _Point b)
		{
			double xx = a.X - b.X;
			double yy = a.Y - b.Y;
			return Math.Sqrt(xx * xx + yy * yy);
		}

		#endregion

		/// <summary>
		/// The distance between a rectangle and a point.
		/// </summary>
		/// <param name="rect">Rectangle</param>
		/// <param name="pt">Point</param>
		/// <returns>The distance between a rectangle and a point.</returns>
		public static double Distance(_Rect rect, _Point pt)
		{
			// Outside both the x and y spans the nearest point is a corner; outside only one span,
			// the distance is the gap along that axis. A point inside or on the edge gives 0.
			if (pt.X < rect.Left)
			{
				if (pt.Y < rect.Top)
				{
					return _DistancePt(pt, new _Point(rect.Left, rect.Top));
				}
				else if (pt.Y > rect.Bottom)
				{
					return _DistancePt(pt, new _Point(rect.Left, rect.Bottom));
				}
				return rect.Left - pt.X;
			}
			else if (pt.X > rect.Right)
			{
				if (pt.Y < rect.Top)
				{
					return _DistancePt(pt, new _Point(rect.Right, rect.Top));
				}
				else if (pt.Y > rect.Bottom)
				{
					return _DistancePt(pt, new _Point(rect.Right, rect.Bottom));
				}
				return pt.X - rect.Right;
			}
			if (pt.Y < rect.Top)
			{
				return rect.Top - pt.Y;
			}
			else if (pt.Y > rect.Bottom)
			{
				return pt.Y - rect.Bottom;
			}
			return 0;
		}

		/// <summary>
		/// Clamps the specified angle between -180 and 180.
		/// </summary>
		/// <param name="angle">The angle to be clamped.</param>
		/// <returns>The clamped value of the angle.</returns>
		public static double ClampAngle(double angle)
		{
			// The C# remainder keeps the dividend's sign, so a negative input can land below -180
			// and needs one more turn. For -190: (-10 % 360) - 180 = -190, then +360 gives 170.
			// For 190: 10 - 180 = -170.
			double num = ((angle + 180.0) % 360.0) - 180.0;
			if (num < -180.0)
			{
				num += 360.0;
			}
			return num;
		}

		/// <summary>
		/// Computes the average of two values.
		/// </summary>
		public static double Average(double x1, double x2)
		{
			return (0.5 * (x1 + x2));
		}

		/// <summary>
		/// Computes the average of three values.
		/// </summary>
		public static double Average(double x1, double x2, double x3)
		{
			return (x1 + x2 + x3) / 3.0;
		}

		/// <summary>
		/// Computes the average of four values.
		/// </summary>
		public static double Average(double x1, double x2, double x3, double x4)
		{
			return (0.25 * (x1 + x2 + x3 + x4));
		}

		/// <summary>
		/// Returns the smallest of given values (3).
		/// </summary>
		public static double Min(double x1, double x2, double x3)
		{
			return Math.Min(x1, Math.Min(x2, x3));
		}

		/// <summary>
		/// Returns the largest of given values (3).
		/// </summary>
		public static double Max(double x1, double x2, double x3)
		{
			return Math.Max(x1, Math.Max(x2, x3));
		}

		/// <summary>
		/// Returns the smallest of given values (4).
		/// </summary>
		public static double Min(double x1, double x2, double x3, double x4)
		{
			return Math.Min(x1, Math.Min(x2, Math.Min(x3, x4)));
		}

		/// <summary>
		/// Returns the smallest array length of given vales (4).
		/// </summary>
		/// <param name="x1">Values 1</param>
		/// <param name="x2">Values 2</param>
		/// <param name="x3">Values 3</param>
		/// <param name="x4">Values 4</param>
		/// <returns>The smallest array length.</returns>
		public static int MinLen(double[] x1, double[] x2, double[] x3, double[] x4)
		{
			int len1 = x1 != null ? x1.Length : 0;
			int len2 = x2 != null ? x2.Length : 0;
			int len3 = x3 != null ? x3.Length : 0;
			int len4 = x4 != null ? x4.Length : 0;
			// A null array counts as length 0, so any null input makes the result 0.
			return (int)MathUtils.Min(len1, len2, len3, len4);
		}

		/// <summary>
		/// Returns the Average True Range based on the Wilder formula.
		/// </summary>
		/// <param name="highs">An array of high prices.</param>
		/// <param name="lows">An array of low prices.</param>
		/// <param name="closes">An array of closing prices.</param>
		/// <param name="period">An averaging period (default is 14).</param>
		/// <returns>The Average True Range based on the Wilder formula.</returns>
		public static double[] AvgTrueRng(double[] highs, double[] lows, double[] closes, int period = 14)
		{
			double[] trs = TrueRng(highs, lows, closes, period);
			int minLen = (int)Min(highs.Length, lows.Length, closes.Length, trs.Length);
			List<double> atrs = new List<double>();
			// Fewer bars than period + 1, or a period of 1 or less, gives an empty result rather
			// than an exception.
			if (minLen > period && period > 1)
			{
				for (int i = 0; i < minLen; i++)
				{
					// The first ATR, at index period - 1, is the plain mean of the first period
					// true ranges. Each later ATR is Wilder smoothing: (previous * (period - 1) +
					// current TR) / period. With period 14, the result has minLen - 13 entries.
					if (i + 1 == period)
						atrs.Add(trs.Take(period).Average());
					else if (i + 1 > period)
						atrs.Add(((period - 1) * atrs[atrs.Count - 1] + trs[i]) / period);
				}
			}
			return atrs.ToArray();
		}

		/// <summary>
		/// Returns the True Range.
		/// </summary>
		/// <param name="highs">An array of high prices.</param>
		/// <param name="lows">An array of low prices.</param>
		/// <param name="closes">An array of closing prices.</param>
		/// <param name="period">An averaging period.</param>
		/// <returns>The True Range.</returns>
		public static double[] TrueRng(double[] highs, double[] lows, double[] closes, int period = 14)
		{
			int minLen = (int)Min(highs.Length, lows.Length, closes.Length);
			List<double> trs = new List<double>();
			for (int i = 0; i < minLen; i++)
			{
				if (i == 0)
				{
					// The first bar has no previous close, so its true range is just high minus
					// low.
					trs.Add(highs[i] - lows[i]);
					continue;
				}
				trs.Add(Max(highs[i] - lows[i], Math.Abs(highs[i] - closes[i - 1]), Math.Abs(lows[i] - closes[i - 1])));
			}
			return trs.ToArray();
		}

		/// <summary>
		/// Returns the integer range between 'begin' and 'end' as a double array.
		/// </summary>
		/// <param name="begin">The begin of the range.</param>
		/// <param name="end">The end of the range.</param>
		/// <param name="step">The range step (default is 1).</param>
		/// <returns>The integer range as a double array.</returns>
		public static double[] Range(int begin, int end, int step = 1)
		{
			List<double> lst = new List<double>();
			// The step must be positive, otherwise the loop never ends. If begin > end, the result
			// is empty.
			for (int counter = begin; counter <= end; counter += step)
			{
				lst.Add(counter);
			}
			return lst.ToArray();
		}

		/// <summary>
		/// Performs an exponential moving average (EMA) on the specified period.
		/// </summary>
		/// <param name="vals">Values.</param>
		/// <param name="period">Value of Period.</param>
		/// <returns>An array of EMAs.</returns>
		public static double[] ExponentialMovingAverage(double[] vals, int period)
		{
			List<double> y = new List<double>();
			if (vals != null)
			{
				// The smoothing factor is 2 / (period + 1); for period 9 that is 0.2.
				var alpha = (double)2 / (period + 1);
				double[] sma = SimpleMovingAverage(vals, period);
				// The EMA is seeded with the first SMA, which covers values 0..period-1. Each
				// later value is aligned with vals[period - 1 + i], so the result is period - 1
				// shorter than vals.
				List<double> x = vals.Skip(period - 1).ToList();
				for (int i = 0; i < x.Count; i++)
				{
					if (i == 0)
						y.Add(sma[0]);
					else
						y.Add((x[i] - y[i - 1]) * alpha + y[i - 1]);
				}
			}
			return y.ToArray();
		}

		/// <summary>
		/// Performs a simple moving average (SMA) on the specified period.
		/// </summary>
		/// <param name="vals">Values</param>
		/// <param name="period">Value of Period</param>
		/// <returns>An array of SMAs.</returns>
		public static double[] SimpleMovingAverage(double[] vals, int period)
		{
			List<double> y = new List<double>();
			if (period > 0 && vals != null)
			{
				// Only full windows produce a value, so the output has vals.Length - period + 1
				// entries, or none when vals is shorter than period.
				for (int i = period; i <= vals.Length; i++)
				{
					y.Add(vals.Skip(i - period).Take(period).Average());
				}
			}
			return y.ToArray();
		}

		/// <summary>
		/// Performs a smoothed moving average (SMMA) on the specified period.
		/// </summary>
		/// <param name="vals">Values.</param>
		/// <param name="period">Value of Period.</param>
		/// <param name="shift">Value of shift</param>
		/// <returns>An array of smoothed moving averages.</returns>
		public static double[] Smma(double[] vals, int period, int shift = 0)
		{
			List<double> y = new List<double>();
			if (vals == null || vals.Length == 0)
				return y.ToArray();
			// Each value is the previous one weighted by period - 1, plus the new value, divided
			// by period. The first entry is the raw first value.
			y.Add(vals[0]);
			if (period > 0 && vals != null)
			{
				for (int i = 1, len = vals.Length; i < len; i++)
				{
					y.Add(((y[i - 1] * (period - 1)) + vals[i]) / period);
				}
			}
			double[] arr = y.ToArray();

			// This shifts the series right by shift places. The leading slots 0..shift become NaN,
			// which is shift + 1 entries, so slot 0 is NaN even when shift is 0.
			Array.Copy(arr, 0, arr, shift, arr.Length - shift);
			for (var i = 0; i <= shift; i++)
			{
				arr[i] = double.NaN;
			}
			return arr;
		}

		/// <summary>
		/// Returns an array based on the ZigZag indicator.
		/// </summary>
		/// <param name="highs">An array of high prices.</param>
		/// <param name="lows">An array of low prices.</param>
		/// <param name="obsStart">First index of observation.</param>
		/// <param name="obsEnd">Last index of observation.</param>
		/// <param name="minSwingPct">Minimum percentage of swing required to find peak in data.</param>
		/// <returns>A collection of indices based on the ZigZag indicator.</returns>
		public static List<int> ZigZag(double[] highs, double[] lows, int obsStart, int obsEnd, float minSwingPct)
		{
			bool isTrendUp = false, trendEstablished = false;
			int lastPoint, lastPeak;
			// lastPoint tracks the current low candidate and lastPeak the current high candidate.
			// Both start at obsStart, and obsEnd itself is excluded.
			lastPoint = lastPeak = obsStart;
			List<int> peaksAndTroughs = new List<int> { };
			for (int i = obsStart; i < obsEnd; i++)
			{
				if (highs[i] > highs[lastPeak])
				{
					lastPeak = i;
					// A swing counts once the rise from the current low reaches minSwingPct
					// percent of that low. For a low of 100 and minSwingPct 5, the rise must reach
					// 105. The low is then recorded as a trough.
					if (!trendEstablished && (highs[lastPeak] - lows[lastPoint]) / lows[lastPoint] * 100 >= minSwingPct)
					{
						peaksAndTroughs.Add(lastPoint);
						isTrendUp = false;
						trendEstablished = true;
					}
					if (trendEstablished)
						lastPoint = lastPeak;
				}
				else if (lows[i] < lows[lastPoint])
				{
					lastPoint = i;
					// This mirrors the check above: a fall of at least minSwingPct percent,
					// measured against the new low, records the prior high as a peak.
					if (!isTrendUp && (highs[lastPeak] - lows[lastPoint]) / lows[lastPoint] * 100 >= minSwingPct)
					{
						peaksAndTroughs.Add(lastPeak);
						isTrendUp = true;
						trendEstablished = false;
					}
					if (isTrendUp)
						lastPeak = lastPoint;
				}
			}
			return peaksAndTroughs;
		}

		/// <summary>
		/// Calculates the variance of a set of values.
		/// </summary>
		/// <param name="values">The values to calculate variance from.</param>
		/// <returns>The variance as a double.</returns>
		public static double Variance(double[] values)
		{
			double mean = values.Average();
			// This is the population variance (dividing by n, not n - 1). Empty input throws from
			// Average.
			return values.Select(value => Math.Pow(value - mean, 2)).Average();
		}

		/// <summary>
		/// Calculates the standard deviation of a set of values.
		/// </summary>
		/// <param name="values">The values to calculate standard deviation from.</param>
		/// <returns>The standard deviation as a double.</returns>
		public static double StdDeviation(double[] values)
		{
			return Math.Sqrt(Variance(values));
		}

		/// <summary>
		/// Calculates the intersection between the point (x1 y1) and (x2 y2) and the point (x3 y3) and (x4 y4).
		/// </summary>
		/// <param name="x1">The x of point 1 (see above).</param>
		/// <param name="y1">The y of point 1 (see above).</param>
		/// <param name="x2">The x of point 2 (see above).</param>
		/// <param name="y2">The y of point 2 (see above).</param>
		/// <param name="x3">The x of point 3 (see above).</param>
		/// <param name="y3">The y of point 3 (see above).</param>
		/// <param name="x4">The x of point 4 (see above).</param>
		/// <param name="y4">The y of point 4 (see above).</param>
		/// <returns></returns>
		public static _Point FindIntersection(double x1, double y1,
												double x2, double y2,
												double x3, double y3,
												double x4, double y4)
		{
			// Two vertical lines with the same x, or two horizontal lines with the same y,
			// coincide and have no single intersection.
			if (x1 == x2 && x3 == x4 && x1 == x3)
			{
				throw new Exception(ChartStrings.ErrorMessages.BothLinesOverlapVertically);
			}
			if (y1 == y2 && y3 == y4 && y1 == y3)
			{
				throw new Exception(ChartStrings.ErrorMessages.BothLinesOverlapHorizontally);
			}
			// Parallel vertical or horizontal lines never meet, so the default point is returned.
			// Other parallel slopes are not caught here, and m2 - m1 becomes 0 below.
			if (x1 == x2 && x3 == x4)
			{
				return new _Point();
			}
			if (y1 == y2 && y3 == y4)
			{
				return new _Point();
			}
			double x, y;
			// A vertical line has no slope, so its x is used directly and y comes from the other
			// line's equation y = m * x + c.
			if (x1 == x2)
			{
				var m2 = (y4 - y3) / (x4 - x3);
				var c2 = -m2 * x3 + y3;
				x = x1;
				y = c2 + m2 * x1;
			}
			else if (x3 == x4)
			{
				var m1 = (y2 - y1) / (x2 - x1);
				var c1 = -m1 * x1 + y1;
				x = x3;
				y = c1 + m1 * x3;
			}
			else
			{
				var m1 = (y2 - y1) / (x2 - x1);
				var c1 = -m1 * x1 + y1;
				var m2 = (y4 - y3) / (x4 - x3);
				var c2 = -m2 * x3 + y3;
				x = (c1 - c2) / (m2 - m1);
				y = c2 + m2 * x;
			}
			
			return new _Point { X = x, Y = y };
		}

		/// <summary>
		/// Create a matrix that will rotate point around a center point with the supplied rotation angle in degrees.
		/// </summary>
		/// <param name="degrees">The rotation to use for the matrix as degrees.</param>
		/// <param name="centerPoint">The center point to use for the matrix.</param>
		/// <returns>A tuple of the matrix numbers which can be directly supplied to the transform attribute.</returns>
		public static (double, double, double, double, double, double) CreateRotationMatrix(double degrees, C1.Chart._Point centerPoint)
		{
			// get the radians from the degrees and compensate for angle range
			var phi = Math.IEEERemainder(degrees * MathUtils.ToRadians, 2 * Math.PI);

			// account for floating point error when doing comparisons
			// restrict tolerance -/+ 0.001 degree
			double a, b;
			// Within ±0.001° of 0, 90, ±180 and -90 degrees, exact cosine and sine are used so
			// that axis-aligned rotations carry no rounding residue. IEEERemainder puts phi in
			// [-π, π], so 180° can come out at either end.
			if (phi > -1.7453292519943296e-05d && phi < 1.7453292519943296e-05d)
			{
				a = 1;
				b = 0;
			}
			// restrict tolerance -/+ 0.001 degree
			else if (phi > 1.5707788735023767d && phi < 1.5708137800874165d)
			{
				a = 0;
				b = 1;
			}
			// restrict tolerance -/+ 0.001 degree
			else if (phi < -3.141575200297273d || phi > 3.141575200297273d)
			{
				a = -1;
				b = 0;
			}
			// restrict tolerance -/+ 0.001 degree
			else if (phi > -1.5708137800874165d && phi < -1.5707788735023767d)
			{
				a = 0;
				b = -1;
			}
			else
			{
				// The cast to float limits the precision of the general-case coefficients.
				a = (float)Math.Cos(phi);
				b = (float)Math.Sin(phi);
			}

			// These translation terms keep centerPoint fixed: the result rotates about the center
			// instead of the origin. The tuple order is (a, b, c, d, e, f) of an affine matrix.
			var tx = centerPoint.X * (1 - a) + centerPoint.Y * b;
			var ty = centerPoint.Y * (1 - a) - centerPoint.X * b;

			return (a, b, -b, a, tx, ty);
		}

		#endregion
	}
}
