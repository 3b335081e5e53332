/*
 * Fits a smooth cubic curve through a sequence of points and turns it into sample points for
 * drawing. The constructor turns each neighbouring pair of points, with one point on either side,
 * into four polynomial coefficients using Basis. It also records whether x and y each move
 * strictly one way. GetPointAt evaluates the curve, Sample and SampleRange step through it, and
 * GetClippedCurve uses the recorded direction to sample only the span that crosses a rectangle.
 */
using System;
using System.Collections.Generic;
using C1.Chart;

#region custom spline

internal class SplineCurve
{
	/// <summary>
	/// Sample multiplies this by the point count and SampleRange by the span; e.g. 5 points give a
	/// step of 0.01, about 400 steps over 0..4.
	/// </summary>
	private const double Step = 0.002;
	private _Point[] cubic;
	private _Point[] quadratic;
	private _Point[] linear;
	private _Point[] constant;
	private int count;
	/// <summary>
	/// Null until the first step is seen, then ±1 while every step between neighbours has that
	/// sign; a zero step or a change of sign sets it to 0 for good.
	/// </summary>
	private int? xTrend, yTrend;
	private double[] xs;
	private double[] ys;

	/// <summary>
	/// Needs at least two points, and y at least as long as x.
	/// </summary>
	public SplineCurve(double[] x, double[] y)
	{
		xs = x;
		ys = y;
		count = x.Length;
		cubic = new _Point[count - 1];
		quadratic = new _Point[count - 1];
		linear = new _Point[count - 1];
		constant = new _Point[count - 1];
		xTrend = yTrend = null;
		for (int i = 0; i < count - 1; i++)
		{
			// The first and last segments have no outer neighbour, so the end point is repeated in
			// its place.
			_Point ptA = i == 0 ? new _Point(x[i], y[i]) : new _Point(x[i - 1], y[i - 1]);
			_Point ptB = new _Point(x[i], y[i]);
			_Point ptC = new _Point(x[i + 1], y[i + 1]);
			_Point ptD = i == count - 2 ? new _Point(x[i + 1], y[i + 1]) : new _Point(x[i + 2], y[i + 2]);
			// The constant term comes out as B, and the four terms sum to C, so segment i runs
			// from point i at frac 0 to point i+1 at frac 1.
			cubic[i].X = ptA.X * Basis[0, 0] + ptB.X * Basis[0, 1] + ptC.X * Basis[0, 2] + ptD.X * Basis[0, 3];
			quadratic[i].X = ptA.X * Basis[1, 0] + ptB.X * Basis[1, 1] + ptC.X * Basis[1, 2] + ptD.X * Basis[1, 3];
			linear[i].X = ptA.X * Basis[2, 0] + ptB.X * Basis[2, 1] + ptC.X * Basis[2, 2] + ptD.X * Basis[2, 3];
			constant[i].X = ptA.X * Basis[3, 0] + ptB.X * Basis[3, 1] + ptC.X * Basis[3, 2] + ptD.X * Basis[3, 3];
			cubic[i].Y = ptA.Y * Basis[0, 0] + ptB.Y * Basis[0, 1] + ptC.Y * Basis[0, 2] + ptD.Y * Basis[0, 3];
			quadratic[i].Y = ptA.Y * Basis[1, 0] + ptB.Y * Basis[1, 1] + ptC.Y * Basis[1, 2] + ptD.Y * Basis[1, 3];
			linear[i].Y = ptA.Y * Basis[2, 0] + ptB.Y * Basis[2, 1] + ptC.Y * Basis[2, 2] + ptD.Y * Basis[2, 3];
			constant[i].Y = ptA.Y * Basis[3, 0] + ptB.Y * Basis[3, 1] + ptC.Y * Basis[3, 2] + ptD.Y * Basis[3, 3];
			if (i + 1 < count)
			{
				if (xTrend != 0)
				{
					int xSign = Math.Sign(x[i + 1] - x[i]);
					if (!xTrend.HasValue && xSign != 0)
					{
						xTrend = xSign;
					}
					else if (xTrend != xSign)
					{
						xTrend = 0;
					}
				}
				if (yTrend != 0)
				{
					int ySign = Math.Sign(y[i + 1] - y[i]);
					if (!yTrend.HasValue && ySign != 0)
					{
						yTrend = ySign;
					}
					else if (yTrend != ySign)
					{
						yTrend = 0;
					}
				}
			}
		}
	}

	public _Point GetPointAt(double t)
	{
		// The whole part picks the segment, clamped to 0..count-2, so t outside 0..count-1 extends
		// the end cubics; e.g. t = 2.25 gives segment 2 with frac 0.25.
		int index = (int)t;
		if (index < 0)
		{
			index = 0;
		}
		if (index > count - 2)
		{
			index = count - 2;
		}
		_Point result = default(_Point);
		double frac = t - index;
		result.X = (((cubic[index].X * frac + quadratic[index].X) * frac + linear[index].X) * frac + constant[index].X);
		result.Y = (((cubic[index].Y * frac + quadratic[index].Y) * frac + linear[index].Y) * frac + constant[index].Y);
		return result;
	}

	public CurveData Sample()
	{
		var xValues = new List<double>();
		var yValues = new List<double>();
		var last = GetPointAt(0.0);
		xValues.Add(last.X);
		yValues.Add(last.Y);
		var step = count * Step;
		var t = step;
		while (true)
		{
			var pt = GetPointAt(t);
			// A sample is kept only once it is at least one unit from the last kept one in x or y.
			if (Math.Abs(last.X - pt.X) >= 1.0 || Math.Abs(last.Y - pt.Y) >= 1.0)
			{
				xValues.Add(pt.X);
				yValues.Add(pt.Y);
				last = pt;
			}
			// This test follows the add, so one sample past the last point is evaluated before
			// stopping.
			if (t > count - 1)
			{
				break;
			}
			// True when t+step reaches the next whole number, which then appends that original
			// data point; e.g. t = 1.995 with step 0.01 adds point 2, without updating last.
			if (Math.Ceiling(t) == Math.Floor(t + step))
			{
				var index = (int)Math.Ceiling(t);
				xValues.Add(xs[index]);
				yValues.Add(ys[index]);
			}
			t += step;
		}
		return new SplineCurve.CurveData
		{
			XValues = xValues.ToArray(),
			YValues = yValues.ToArray()
		};
	}

	public SplineCurve.CurveData GetClippedCurve(_Rect rect)
	{
		// Start becomes the last point before the entry edge and end the first point past the exit
		// edge; e.g. xs 0,10,20,30,40 with Left 15 and Right 25 give 1 and 3, which bisection
		// narrows to where the curve meets 15 and 25.
		if (xTrend != 0)
		{
			double start = 0.0;
			double end = count - 1;
			for (int i = 1; i < count; i++)
			{
				var xValue = xs[i];
				if (xTrend > 0)
				{
					if (xValue < rect.Left)
					{
						start = i;
					}
					if (xValue > rect.Right)
					{
						end = i;
						break;
					}
				}
				else
				{
					if (xValue > rect.Right)
					{
						start = i;
					}
					if (xValue < rect.Left)
					{
						end = i;
						break;
					}
				}
			}
			if (start > end)
			{
				start = 0.0;
				end = count - 1;
			}
			else if (xTrend > 0)
			{
				if (xs[(int)start] < rect.Left)
				{
					start = FindParameterForX(start, start + 1.0, rect.Left);
				}
				if (xs[(int)end] > rect.Right)
				{
					end = FindParameterForX(end - 1.0, end, rect.Right);
				}
			}
			else
			{
				// With x falling, the later index is passed as low, so both bisection bounds stay
				// ordered by x.
				if (xs[(int)start] > rect.Right)
				{
					start = FindParameterForX(start + 1.0, start, rect.Right);
				}
				if (xs[(int)end] < rect.Left)
				{
					end = FindParameterForX(end, end - 1.0, rect.Left);
				}
			}
			return SampleRange(start, end);
		}
		// Same procedure on y against Top and Bottom, reached only when xTrend is 0.
		if (yTrend != 0)
		{
			double start = 0.0;
			double end = count - 1;
			for (int i = 1; i < count; i++)
			{
				var yValue = ys[i];
				if (yTrend > 0)
				{
					if (yValue < rect.Top)
					{
						start = i;
					}
					if (yValue > rect.Bottom)
					{
						end = i;
						break;
					}
				}
				else
				{
					if (yValue > rect.Bottom)
					{
						start = i;
					}
					if (yValue < rect.Top)
					{
						end = i;
						break;
					}
				}
			}
			if (start > end)
			{
				start = 0.0;
				end = count - 1;
			}
			else if (yTrend > 0)
			{
				if (ys[(int)start] < rect.Top)
				{
					start = FindParameterForY(start, start + 1.0, rect.Top);
				}
				if (ys[(int)end] > rect.Bottom)
				{
					end = FindParameterForY(end - 1.0, end, rect.Bottom);
				}
			}
			else
			{
				if (ys[(int)start] > rect.Bottom)
				{
					start = FindParameterForY(start + 1.0, start, rect.Bottom);
				}
				if (ys[(int)end] < rect.Top)
				{
					end = FindParameterForY(end, end - 1.0, rect.Top);
				}
			}
			return SampleRange(start, end);
		}
		return Sample();
	}

	/// <summary>
	/// Bisects the parameter, with low and high naming the ends of lower and higher x rather than
	/// smaller t. It stops within one unit of target or after MaxIterations halvings and returns
	/// the last midpoint, assuming x is monotonic over the range.
	/// </summary>
	private double FindParameterForX(double low, double high, double target)
	{
		double result = 0.0;
		for (int i = 0; i < MaxIterations; i++)
		{
			result = 0.5 * (low + high);
			double x = GetPointAt(result).X;
			if (Math.Abs(x - target) < 1.0)
			{
				break;
			}
			if (x > target)
			{
				high = result;
			}
			else if (x < target)
			{
				low = result;
			}
		}
		return result;
	}

	private double FindParameterForY(double low, double high, double target)
	{
		double result = 0.0;
		for (int i = 0; i < MaxIterations; i++)
		{
			result = 0.5 * (low + high);
			double y = GetPointAt(result).Y;
			if (Math.Abs(y - target) < 1.0)
			{
				break;
			}
			if (y > target)
			{
				high = result;
			}
			else if (y < target)
			{
				low = result;
			}
		}
		return result;
	}

	private CurveData SampleRange(double start, double end)
	{
		var xValues = new List<double>();
		var yValues = new List<double>();
		var last = GetPointAt(start);
		xValues.Add(last.X);
		yValues.Add(last.Y);
		// Always about 500 steps over the span, without inserting the original data points.
		var step = (double)((end - start) * Step);
		var t = (step + start);
		while (true)
		{
			var pt = GetPointAt(t);
			if (Math.Abs(last.X - pt.X) >= 1.0 || Math.Abs(last.Y - pt.Y) >= 1.0)
			{
				xValues.Add(pt.X);
				yValues.Add(pt.Y);
				last = pt;
			}
			if (t > end)
			{
				break;
			}
			t += step;
		}
		return new SplineCurve.CurveData
		{
			XValues = xValues.ToArray(),
			YValues = yValues.ToArray()
		};
	}

	public static SplineCurve.CurveData CreateCurve(List<double> x, List<double> y)
	{
		SplineCurve curve = new SplineCurve(x.ToArray(), y.ToArray());
		return curve.Sample();
	}

	/// <summary>
	/// Rows give the cubic, quadratic, linear and constant coefficients; columns weight the points
	/// A, B, C and D.
	/// </summary>
	private static double[,] Basis = new double[,]
	{
		{
			-0.5,
			1.5,
			-1.5,
			0.5
		},
		{
			1.0,
			-2.5,
			2.0,
			-0.5
		},
		{
			-0.5,
			0.0,
			0.5,
			0.0
		},
		{
			0.0,
			1.0,
			0.0,
			0.0
		}
	};

	private static int MaxIterations = 100;

	public class CurveData
	{
		private double[] xValues;

		private double[] yValues;

		public double[] XValues
		{
			get
			{
				return xValues;
			}
			set
			{
				xValues = value;
			}
		}

		public double[] YValues
		{
			get
			{
				return yValues;
			}
			set
			{
				yValues = value;
			}
		}
	}
}

#endregion
