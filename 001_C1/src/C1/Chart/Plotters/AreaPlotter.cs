/*
 * Draws area series, including plain, stacked, 100% stacked, range, spline, step and radar forms,
 * and registers hit areas for their points and outlines. AdjustLimits widens the value axis to
 * take in range values and the origin, and pads it when splines are used. PlotSeries converts data
 * to pixel lists: xs/ys for the top edge, plus stackedXs/stackedYs for the stacked base. With gaps
 * and no interpolation it hands the lists to DrawSegments; otherwise it closes one polygon, fills
 * it, then strokes only the top edge. SmoothOrStep reshapes point lists, and DrawPolygons splits
 * long polygons into chunks that fit the engine's buffer length.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart.Plotters
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class AreaPlotter : BasePlotter
	{
		/// <summary>
		/// Set by PlotSeries from the engine's DrawPolygonBufferLength, or 0 for radar charts, and
		/// read by DrawSegments when it calls DrawPolygons.
		/// </summary>
		private int polygonBufferLength;

		public AreaPlotter(IChart chart, DataInfo dataInfo)
			: base(chart, dataInfo)
		{
		}

		public override _Rect AdjustLimits(_Rect plotRect)
		{
			IChart chart = base.Chart;
			// A spline can overshoot its data points, so a linear value axis gets 10% padding on
			// each side; a range of 0..100 becomes -10..110.
			if ((base.Flags & PlotterFlags.Splines) != 0)
			{
				// On a rotated chart the values run along AxisX, so the horizontal extent is
				// padded instead of the vertical one.
				if (chart.IsRotated())
				{
					if (double.IsNaN(chart.AxisX.LogBase))
					{
						double low = plotRect.Left;
						double high = plotRect.Right;
						double margin = 0.1 * (high - low);
						low -= margin;
						high += margin;
						plotRect.Left = low;
						plotRect.Width = high - low;
					}
				}
				else if (double.IsNaN(chart.AxisY.LogBase))
				{
					double low = plotRect.Top;
					double high = plotRect.Bottom;
					double margin = 0.1 * (high - low);
					low -= margin;
					high += margin;
					plotRect.Top = low;
					plotRect.Height = high - low;
				}
			}
			_Rect result = base.AdjustLimits(plotRect);
			if (chart.IsRotated())
			{
				if (double.IsNaN(chart.AxisX.LogBase))
				{
					double min = plotRect.Left;
					double max = plotRect.Right;
					for (int i = 0; i < chart.Series.Count; i++)
					{
						ISeries series = chart.Series[i];
						if (HasRangeValues(series))
						{
							// Range series also have values at index 2, so the axis limits must
							// cover them.
							series.GetValues(2).ToList().ForEach(delegate(double v)
							{
								if (v < min)
								{
									min = v;
								}
								else if (v > max)
								{
									max = v;
								}
							});
						}
					}
					// The origin is pulled into the range so the filled area can reach its
					// baseline; values 5..20 with origin 0 give 0..20.
					double origin = double.IsNaN(chart.AxisY.Origin) ? 0.0 : chart.AxisY.Origin;
					if (double.IsNaN(chart.AxisY.LogBase) && chart.Series.Count > 0)
					{
						if (origin > max)
						{
							max = origin;
						}
						else if (origin < min)
						{
							min = origin;
						}
					}
					result.Left = min;
					result.Width = max - min;
				}
			}
			else if (double.IsNaN(chart.AxisY.LogBase))
			{
				double ymin = result.Top;
				double ymax = result.Bottom;
				for (int j = 0; j < chart.Series.Count; j++)
				{
					ISeries series2 = chart.Series[j];
					if (HasRangeValues(series2))
					{
						series2.GetValues(2).ToList().ForEach(delegate(double v)
						{
							if (v < ymin)
							{
								ymin = v;
							}
							else if (v > ymax)
							{
								ymax = v;
							}
						});
					}
				}
				double origin = double.IsNaN(chart.AxisX.Origin) ? 0.0 : chart.AxisX.Origin;
				if (double.IsNaN(Chart.AxisY.LogBase) && chart.Series.Count > 0)
				{
					if (origin > ymax)
					{
						ymax = origin;
					}
					else if (origin < ymin)
					{
						ymin = origin;
					}
				}
				result.Top = ymin;
				result.Height = ymax - ymin;
			}
			// The widened rectangle goes through the base adjustment again.
			return base.AdjustLimits(result);
		}

		/// <summary>
		/// Returns the baseline value clamped to the value axis limits; origin 0 on an axis running
		/// 10..50 gives 10, so the closing edge stays on the plot.
		/// </summary>
		private double GetOrigin()
		{
			double origin = 0.0;
			IChart chart = base.Chart;
			if (chart.IsRotated())
			{
				origin = (double.IsNaN(chart.AxisY.Origin) ? 0.0 : chart.AxisY.Origin);
				if (origin > chart.AxisX.GetMax())
				{
					origin = chart.AxisX.GetMax();
				}
				else if (origin < chart.AxisX.GetMin())
				{
					origin = chart.AxisX.GetMin();
				}
			}
			else
			{
				origin = (double.IsNaN(chart.AxisX.Origin) ? 0.0 : chart.AxisX.Origin);
				if (origin > chart.AxisY.GetMax())
				{
					origin = chart.AxisY.GetMax();
				}
				else if (origin < chart.AxisY.GetMin())
				{
					origin = chart.AxisY.GetMin();
				}
			}
			return origin;
		}

		/// <summary>
		/// A non-empty value array at index 2 marks a range series, whose two edges are
		/// GetValues(0) and GetValues(2).
		/// </summary>
		private bool HasRangeValues(ISeries series)
		{
			double[] values = series.GetValues(2);
			if (values != null && values.Length != 0)
			{
				return true;
			}
			return false;
		}

		public override void PlotSeries(IRenderEngine engine, ISeries series)
		{
			IAxis axisX = GetAxisX(series);
			IAxis axisY = GetAxisY(series);
			Func<double, double, double> convertY = GetConvertFuncY(axisX, axisY);
			Func<double, double, double> convertFuncX = GetConvertFuncX(axisX, axisY);
			IList<ISeries> seriesList = GetSeries();
			_Rect clipRect = GetClipRect(axisX, axisY);
			int seriesIndex = seriesList.IndexOf(series);
			ISeries source = series;
			double[] yValues = series.GetValues(0);
			double[] xValues = series.GetValues(1);
			bool hasRange = HasRangeValues(series);
			List<double> lowValues = null;
			List<double> highValues = null;
			if (hasRange)
			{
				// Each pair is swapped where needed so lowValues holds the smaller value; low 8
				// and high 3 become 3 and 8.
				lowValues = series.GetValues(0).ToList();
				highValues = series.GetValues(2).ToList();
				for (int i = 0; i < yValues.Length; i++)
				{
					if (highValues[i] < lowValues[i])
					{
						double temp = lowValues[i];
						lowValues[i] = highValues[i];
						highValues[i] = temp;
					}
				}
			}
			if (yValues == null)
			{
				return;
			}
			yValues = TransformValues(yValues, AxisType.Y, source);
			xValues = TransformValues(xValues, AxisType.X, source);
			int count = yValues.Length;
			bool hasX = true;
			// Without X values the point index 0..count-1 serves as X.
			if (xValues == null)
			{
				hasX = false;
				xValues = new double[count];
			}
			else if (xValues.Length < count)
			{
				// Only as many points as both arrays cover are plotted.
				count = xValues.Length;
			}
			if (count == 0)
			{
				return;
			}
			if (hasX)
			{
				// The copy lets the sort reorder Y along with X without touching the array that
				// came in.
				yValues = (double[])yValues.Clone();
				if (hasRange)
				{
					double[] lows = lowValues.ToArray();
					double[] highs = highValues.ToArray();
					// Each range list is sorted against a fresh copy of xValues, so xValues itself
					// stays unsorted until the final sort that pairs it with yValues.
					Array.Sort((double[])xValues.Clone(), lows, 0, count);
					Array.Sort((double[])xValues.Clone(), highs, 0, count);
					lowValues = lows.ToList();
					highValues = highs.ToList();
				}
				Array.Sort(xValues, yValues, 0, count);
			}
			List<double> xs = new List<double>();
			List<double> ys = new List<double>();
			List<double> stackedXs = new List<double>();
			List<double> stackedYs = new List<double>();
			List<double> symbolXs = null;
			List<double> symbolYs = null;
			Stacking stacking = base.Chart.Stacking;
			bool isStacked = stacking != 0;
			bool isStacked100 = stacking == Stacking.Stacked100pc;
			if (IsCustomChartType(source))
			{
				// Series with a custom chart type are drawn unstacked.
				isStacked = (isStacked100 = false);
			}
			bool isRotated = base.Chart.IsRotated();
			bool isRadar = Chart is IRadarChart;
			bool nulls = false;
			bool interpolateNulls = GetOption("InterpolateNulls", false);
			// A buffer length of 0 turns off chunking in DrawPolygons.
			polygonBufferLength = ((!isRadar) ? RenderUtils.GetValue<int>(engine, "DrawPolygonBufferLength") : 0);
			// minX and maxX are updated before the validity check, so invalid points still count
			// toward the closing edge.
			double maxX = double.NaN;
			double minX = double.NaN;
			double origin = GetOrigin();
			bool customSymbols = series.HasCustomSymbol && !isStacked && !isRadar;
			if (customSymbols)
			{
				symbolXs = new List<double>();
				symbolYs = new List<double>();
			}
			for (int j = 0; j < count; j++)
			{
				double x = (hasX ? xValues[j] : ((double)j));
				double val = yValues[j];
				if (double.IsNaN(maxX) || x > maxX)
				{
					maxX = x;
				}
				if (double.IsNaN(minX) || x < minX)
				{
					minX = x;
				}
				// Invalid points add NaN markers that break the outline into segments; with
				// InterpolateNulls they are skipped, so their neighbors join.
				if (!DataUtils.IsValid(x, val))
				{
					nulls = true;
					if (!interpolateNulls)
					{
						xs.Add(double.NaN);
						ys.Add(double.NaN);
						if (isStacked)
						{
							stackedXs.Add(double.NaN);
							stackedYs.Add(double.NaN);
						}
					}
					continue;
				}
				double pos = (isRotated ? convertY(val, x) : convertFuncX(x, val));
				if (isStacked)
				{
					if (isStacked100)
					{
						// 100% stacking divides by the sum of absolute values at this X, and gives
						// 0 when that sum is 0; 30 with an absolute sum of 120 becomes 0.25.
						double absSum = DataInfo.getStackedAbsSum(x);
						val = ((absSum != 0.0) ? (val / absSum) : 0.0);
					}
					double baseValue = 0.0;
					// Positive and negative values stack separately in stackPos and stackNeg,
					// which persist across series calls. baseValue is the running total so far and
					// val becomes the new top; a previous total of 10 and a value of 5 give base
					// 10 and top 15.
					if (val >= 0.0)
					{
						stackPos.TryGetValue(x, out baseValue);
						val = (stackPos[x] = baseValue + val);
					}
					else
					{
						stackNeg.TryGetValue(x, out baseValue);
						val = (stackNeg[x] = baseValue + val);
					}
					if (isRotated)
					{
						// The base is clamped to the axis minimum so the lower edge stays within
						// the axis range.
						if (baseValue < axisX.GetMin())
						{
							baseValue = axisX.GetMin();
						}
						stackedXs.Add(axisX.Convert(baseValue));
						stackedYs.Add(pos);
					}
					else
					{
						stackedXs.Add(convertFuncX(x, baseValue));
						if (baseValue < axisY.GetMin())
						{
							baseValue = axisY.GetMin();
						}
						stackedYs.Add(convertY(x, baseValue));
					}
				}
				if (isRotated)
				{
					double rotatedPos = axisX.Convert(val);
					if (!double.IsNaN(pos) && !double.IsNaN(rotatedPos))
					{
						// A range series traces its high values here; the low edge is added later
						// in reverse order to close the band.
						if (hasRange)
						{
							double highPos = axisX.Convert(highValues[j]);
							xs.Add(highPos);
							ys.Add(pos);
						}
						else
						{
							xs.Add(rotatedPos);
							ys.Add(pos);
						}
						// Hit circles are added only for points inside the clip rectangle, and the
						// DataPoint tag holds the values in rotated order.
						if (clipRect.Contains(rotatedPos, pos))
						{
							CircleArea areaX = new CircleArea(new _Point(rotatedPos, pos), DEFAULT_SYM_SIZE)
							{
								Tag = (hasRange ? ((object)new DataPoint(seriesIndex, j, highValues[j], x)) : ((object)new DataPoint(seriesIndex, j, val, x)))
							};
							HitTester.Add(areaX, seriesIndex);
						}
					}
					else
					{
						nulls = true;
						if (!isStacked && !interpolateNulls)
						{
							xs.Add(double.NaN);
							ys.Add(double.NaN);
						}
					}
					continue;
				}
				// The unrotated path mirrors the rotated one, with the value on AxisY.
				double valuePos = convertY(x, val);
				pos = convertFuncX(x, val);
				if (!double.IsNaN(pos) && !double.IsNaN(valuePos))
				{
					if (hasRange)
					{
						double highPos = axisY.Convert(highValues[j]);
						xs.Add(pos);
						ys.Add(highPos);
					}
					else
					{
						xs.Add(pos);
						ys.Add(valuePos);
					}
					if (clipRect.Contains(pos, valuePos))
					{
						CircleArea areaX2 = new CircleArea(new _Point(pos, valuePos), DEFAULT_SYM_SIZE)
						{
							Tag = (hasRange ? ((object)new DataPoint(seriesIndex, j, x, highValues[j])) : ((object)new DataPoint(seriesIndex, j, x, val)))
						};
						HitTester.Add(areaX2, seriesIndex);
					}
				}
				else
				{
					nulls = true;
					if (!isStacked && !interpolateNulls)
					{
						xs.Add(double.NaN);
						ys.Add(double.NaN);
					}
				}
			}
			_Style style = GetStyle(source);
			int colorIndex = seriesList.IndexOf(series);
			object stroke = style.Stroke;
			object fill = style.Fill;
			// When the style has no colors, the palette color at the series index is used as the
			// stroke and a transparent version as the fill.
			if (stroke == null && fill == null)
			{
				stroke = (fill = Chart.GetColor(colorIndex));
				fill = base.AddTransparency(fill);
			}
			else if (fill == null && IsSelected(series))
			{
				fill = Chart.GetColor(colorIndex);
				fill = base.AddTransparency(fill);
			}
			double strokeThickness = style.StrokeThickness;
			engine.SetClipRect(clipRect);
			if (customSymbols)
			{
				// Symbol positions are copied before smoothing and closing points change xs and
				// ys.
				symbolXs.AddRange(xs);
				symbolYs.AddRange(ys);
			}
			// NaN gaps are present, so each unbroken run is drawn as its own polygon.
			if (!interpolateNulls && nulls)
			{
				AreaDrawState state = new AreaDrawState
				{
					Engine = engine,
					AxisX = axisX,
					AxisY = axisY,
					Fill = fill,
					Stroke = stroke,
					StrokeThickness = strokeThickness,
					Xs = xs,
					Ys = ys,
					StackedXs = stackedXs,
					StackedYs = stackedYs
				};
				DrawSegments(state, seriesIndex, count, lowValues, origin, isRotated, isStacked, isRadar, hasRange);
			}
			else
			{
				SmoothOrStep(xs, ys);
				if (isStacked)
				{
					SmoothOrStep(stackedXs, stackedYs);
					if (isRadar)
					{
						// In a stacked radar chart the first series is not closed into a band;
						// each later series closes its ring and appends the reversed ring below it
						// to form a band.
						if (seriesIndex > 0)
						{
							xs.Add(xs[0]);
							ys.Add(ys[0]);
							stackedXs.Add(stackedXs[0]);
							stackedYs.Add(stackedYs[0]);
							stackedXs.Reverse();
							stackedYs.Reverse();
							xs.AddRange(stackedXs);
							ys.AddRange(stackedYs);
						}
					}
					else
					{
						// The polygon is the top edge from left to right followed by the base from
						// right to left.
						stackedXs.Reverse();
						stackedYs.Reverse();
						xs.AddRange(stackedXs);
						ys.AddRange(stackedYs);
					}
				}
				else if (!isRadar)
				{
					// NaN entries are dropped from both range lists, since with InterpolateNulls
					// the invalid points were also left out of xs and ys.
					if (interpolateNulls && hasRange)
					{
						List<double> validValues = new List<double>();
						foreach (double item in lowValues)
						{
							if (!double.IsNaN(item))
							{
								validValues.Add(item);
							}
						}
						lowValues.Clear();
						lowValues.AddRange(validValues);
						validValues.Clear();
						foreach (double item2 in highValues)
						{
							if (!double.IsNaN(item2))
							{
								validValues.Add(item2);
							}
						}
						highValues.Clear();
						highValues.AddRange(validValues);
						validValues.Clear();
					}
					if (isRotated)
					{
						if (hasRange)
						{
							// The low edge is walked backwards and reuses each point's position
							// from ys, which closes the band.
							for (int idx = lowValues.Count - 1; idx >= 0; idx--)
							{
								double lowPos = axisX.Convert(lowValues[idx]);
								xs.Add(lowPos);
								ys.Add(ys[idx]);
							}
						}
						else
						{
							// Two points at the origin, at maxX and then minX, drop the outline to
							// the baseline and close it.
							ys.Add(axisY.Convert(maxX));
							ys.Add(axisY.Convert(minX));
							xs.Add(axisX.Convert(origin));
							xs.Add(axisX.Convert(origin));
						}
					}
					else if (hasRange)
					{
						for (int idx = lowValues.Count - 1; idx >= 0; idx--)
						{
							double pointX = (hasX ? xValues[idx] : ((double)idx));
							double val2 = lowValues[idx];
							double lowPos = convertY(pointX, val2);
							xs.Add(xs[idx]);
							ys.Add(lowPos);
						}
					}
					else
					{
						xs.Add(axisX.Convert(maxX));
						xs.Add(axisX.Convert(minX));
						ys.Add(axisY.Convert(origin));
						ys.Add(axisY.Convert(origin));
					}
				}
				engine.SetFill(fill);
				// The fill is drawn without a stroke so the closing edges are not outlined.
				engine.SetStroke(null);
				DrawPolygons(engine, xs.ToArray(), ys.ToArray(), polygonBufferLength, isRotated, isStacked);
				if (!isRadar)
				{
					if (isStacked)
					{
						// The closing points are removed so DrawLines strokes only the top edge;
						// range series keep their low edge.
						xs.RemoveRange(xs.Count - stackedXs.Count, stackedXs.Count);
						ys.RemoveRange(ys.Count - stackedYs.Count, stackedYs.Count);
					}
					else if (!hasRange)
					{
						xs.RemoveRange(xs.Count - 2, 2);
						ys.RemoveRange(ys.Count - 2, 2);
					}
				}
				engine.SetStroke(stroke);
				engine.SetStrokeThickness(strokeThickness);
				engine.SetStrokePattern(style.StrokePattern);
				engine.SetFill(null);
				engine.DrawLines(xs.ToArray(), ys.ToArray());
				HitTester.Add(new LinesArea(xs, ys), seriesIndex);
			}
			if (customSymbols)
			{
				// k indexes the symbol lists, which include NaN markers; IsInsideRect skips those
				// markers.
				count = Math.Min(symbolXs.Count, symbolYs.Count);
				for (int k = 0; k < count; k++)
				{
					double sx = symbolXs[k];
					double sy = symbolYs[k];
					if (IsInsideRect(sx, sy, clipRect))
					{
						series.OnSymbolRendering(engine, k, sx, sy);
						series.OnSymbolRendered(engine, k, sx, sy);
					}
				}
			}
			engine.SetClipRect(null);
		}

		/// <summary>
		/// Walks xs up to count and collects runs of non-NaN points. At each gap, and after the
		/// loop, a run of two or more points is stroked, closed by its low edge, stacked base or
		/// origin, then filled. Single points are dropped.
		/// </summary>
		private void DrawSegments(AreaDrawState state, int seriesIndex, int count, List<double> lowValues, double origin, bool isRotated, bool isStacked, bool isRadar, bool hasRange)
		{
			IRenderEngine engine = state.Engine;
			List<double> xs = state.Xs;
			List<double> ys = state.Ys;
			List<double> stackedXs = state.StackedXs;
			List<double> stackedYs = state.StackedYs;
			List<double> segmentXs = new List<double>();
			List<double> segmentYs = new List<double>();
			List<double> segmentLows = null;
			List<double> segmentStackedXs = null;
			List<double> segmentStackedYs = null;
			if (hasRange)
			{
				segmentLows = new List<double>();
			}
			if (isStacked)
			{
				segmentStackedXs = new List<double>();
				segmentStackedYs = new List<double>();
			}
			int j = 0;
			// j is declared outside the loop because the trailing segment uses it to locate its
			// run.
			for (; j < count && j < xs.Count; j++)
			{
				if (!double.IsNaN(xs[j]))
				{
					segmentXs.Add(xs[j]);
					segmentYs.Add(ys[j]);
					if (hasRange)
					{
						segmentLows.Add(lowValues[j]);
					}
					if (isStacked)
					{
						segmentStackedXs.Add(stackedXs[j]);
						segmentStackedYs.Add(stackedYs[j]);
					}
					continue;
				}
				if (segmentXs.Count > 1)
				{
					SmoothOrStep(segmentXs, segmentYs);
					engine.SetStroke(state.Stroke);
					engine.SetStrokeThickness(state.StrokeThickness);
					engine.SetFill(null);
					engine.DrawLines(segmentXs.ToArray(), segmentYs.ToArray());
					// Copies are stored because the segment lists are cleared and reused for the
					// next run.
					HitTester.Add(new LinesArea(segmentXs.ToList(), segmentYs.ToList()), seriesIndex);
					if (!isRadar)
					{
						if (isRotated)
						{
							if (hasRange)
							{
								// The run ended just before j, so it starts at j - run length; a
								// run at indices 3..5 with j = 6 gives GetRange(3, 3).
								List<double> lowYs = ys.GetRange(j - segmentLows.Count, segmentLows.Count);
								List<double> lowXs = segmentLows.Select(v => state.AxisX.Convert(v)).ToList();
								SmoothOrStep(lowXs, lowYs);
								for (int idx = lowYs.Count - 1; idx >= 0; idx--)
								{
									segmentYs.Add(lowYs[idx]);
									segmentXs.Add(lowXs[idx]);
								}
							}
							else if (isStacked)
							{
								segmentStackedXs.Reverse();
								segmentStackedYs.Reverse();
								segmentXs.AddRange(segmentStackedXs);
								segmentYs.AddRange(segmentStackedYs);
							}
							else
							{
								segmentYs.Add(segmentYs[segmentYs.Count - 1]);
								segmentYs.Add(segmentYs[0]);
								segmentXs.Add(state.AxisX.Convert(origin));
								segmentXs.Add(state.AxisX.Convert(origin));
							}
						}
						else if (hasRange)
						{
							List<double> lowXs = xs.GetRange(j - segmentLows.Count, segmentLows.Count);
							List<double> lowYs = segmentLows.Select(v => state.AxisY.Convert(v)).ToList();
							SmoothOrStep(lowXs, lowYs);
							for (int idx = lowXs.Count - 1; idx >= 0; idx--)
							{
								segmentXs.Add(lowXs[idx]);
								segmentYs.Add(lowYs[idx]);
							}
						}
						else if (isStacked)
						{
							segmentStackedXs.Reverse();
							segmentStackedYs.Reverse();
							segmentXs.AddRange(segmentStackedXs);
							segmentYs.AddRange(segmentStackedYs);
						}
						else
						{
							segmentXs.Add(segmentXs[segmentXs.Count - 1]);
							segmentXs.Add(segmentXs[0]);
							segmentYs.Add(state.AxisY.Convert(origin));
							segmentYs.Add(state.AxisY.Convert(origin));
						}
					}
					engine.SetFill(state.Fill);
					engine.SetStroke(null);
					// Range segments are outlined as well as filled.
					if (hasRange)
					{
						engine.SetStroke(state.Stroke);
					}
					DrawPolygons(engine, segmentXs.ToArray(), segmentYs.ToArray(), polygonBufferLength, isRotated, isStacked);
				}
				segmentXs.Clear();
				segmentYs.Clear();
				if (hasRange)
				{
					segmentLows.Clear();
				}
				if (isStacked)
				{
					segmentStackedXs.Clear();
					segmentStackedYs.Clear();
				}
			}
			// The last run has no NaN after it, so it is drawn here; its lists are not reused, so
			// they are not copied.
			if (segmentXs.Count > 1)
			{
				SmoothOrStep(segmentXs, segmentYs);
				engine.SetStroke(state.Stroke);
				engine.SetStrokeThickness(state.StrokeThickness);
				engine.SetFill(null);
				engine.DrawLines(segmentXs.ToArray(), segmentYs.ToArray());
				HitTester.Add(new LinesArea(segmentXs, segmentYs), seriesIndex);
				if (!isRadar)
				{
					if (isRotated)
					{
						if (hasRange)
						{
							List<double> lowYs = ys.GetRange(j - segmentLows.Count, segmentLows.Count);
							List<double> lowXs = segmentLows.Select(v => state.AxisX.Convert(v)).ToList();
							SmoothOrStep(lowXs, lowYs);
							for (int idx = lowYs.Count - 1; idx >= 0; idx--)
							{
								segmentYs.Add(lowYs[idx]);
								segmentXs.Add(lowXs[idx]);
							}
						}
						else if (isStacked)
						{
							segmentStackedXs.Reverse();
							segmentStackedYs.Reverse();
							segmentXs.AddRange(segmentStackedXs);
							segmentYs.AddRange(segmentStackedYs);
						}
						else
						{
							segmentYs.Add(segmentYs[segmentYs.Count - 1]);
							segmentYs.Add(segmentYs[0]);
							segmentXs.Add(state.AxisX.Convert(origin));
							segmentXs.Add(state.AxisX.Convert(origin));
						}
					}
					else if (hasRange)
					{
						List<double> lowXs = xs.GetRange(j - segmentLows.Count, segmentLows.Count);
						List<double> lowYs = segmentLows.Select(v => state.AxisY.Convert(v)).ToList();
						SmoothOrStep(lowXs, lowYs);
						for (int idx = lowXs.Count - 1; idx >= 0; idx--)
						{
							segmentXs.Add(lowXs[idx]);
							segmentYs.Add(lowYs[idx]);
						}
					}
					else if (isStacked)
					{
						segmentStackedXs.Reverse();
						segmentStackedYs.Reverse();
						segmentXs.AddRange(segmentStackedXs);
						segmentYs.AddRange(segmentStackedYs);
					}
					else
					{
						segmentXs.Add(segmentXs[segmentXs.Count - 1]);
						segmentXs.Add(segmentXs[0]);
						segmentYs.Add(state.AxisY.Convert(origin));
						segmentYs.Add(state.AxisY.Convert(origin));
					}
				}
				engine.SetFill(state.Fill);
				engine.SetStroke(state.Stroke);
				DrawPolygons(engine, segmentXs.ToArray(), segmentYs.ToArray(), polygonBufferLength, isRotated, isStacked);
			}
		}

		private void SmoothOrStep(List<double> xs, List<double> ys)
		{
			// Splines take priority over steps, and a curve needs at least two points.
			if ((base.Flags & PlotterFlags.Splines) != 0 && xs.Count > 1 && ys.Count > 1)
			{
				SplineCurve.CurveData curve = SplineCurve.CreateCurve(xs, ys);
				xs.Clear();
				xs.AddRange(curve.XValues);
				ys.Clear();
				ys.AddRange(curve.YValues);
			}
			else if ((base.Flags & PlotterFlags.Step) != 0)
			{
				MakeSteps(xs, ys);
			}
		}

		/// <summary>
		/// When the point count exceeds bufferLength, the polygon is drawn in chunks that share an
		/// edge point (step bufferLength - 1), so the pieces meet without a seam.
		/// </summary>
		private void DrawPolygons(IRenderEngine engine, double[] xs, double[] ys, int bufferLength, bool isRotated, bool isStacked)
		{
			int count = xs.Length;
			if (bufferLength > 0 && count > bufferLength)
			{
				if (isStacked)
				{
					// Stacked polygons hold the top edge followed by the reversed base. Each chunk
					// pairs a slice of the top with the mirrored slice of the base: with count 10
					// and buffer 6, chunk 0 takes top 0..2 and base 7..9, and the next chunk takes
					// top 2..4 and base 5..7.
					bufferLength /= 2;
					for (int i = 0; i < count / 2; i += bufferLength - 1)
					{
						int chunk = ((i + bufferLength >= count / 2) ? (count / 2 - i) : bufferLength);
						double[] chunkXs = new double[chunk * 2];
						double[] chunkYs = new double[chunk * 2];
						Array.Copy(xs, i, chunkXs, 0, chunk);
						Array.Copy(ys, i, chunkYs, 0, chunk);
						Array.Copy(xs, count - i - chunk, chunkXs, chunk, chunk);
						Array.Copy(ys, count - i - chunk, chunkYs, chunk, chunk);
						engine.DrawPolygon(chunkXs, chunkYs);
					}
				}
				else
				{
					// The last two entries are the baseline closing points, so each chunk is
					// closed with two points at the baseline value from the last entry.
					for (int j = 0; j < count - 2; j += bufferLength - 1)
					{
						int chunk = ((j + bufferLength >= count - 2) ? (count - j) : bufferLength);
						double[] chunkXs = new double[chunk + 2];
						double[] chunkYs = new double[chunk + 2];
						Array.Copy(xs, j, chunkXs, 0, chunk);
						Array.Copy(ys, j, chunkYs, 0, chunk);
						if (isRotated)
						{
							chunkXs[chunk] = xs[count - 1];
							chunkXs[chunk + 1] = xs[count - 1];
							chunkYs[chunk] = chunkYs[chunk - 1];
							chunkYs[chunk + 1] = chunkYs[0];
						}
						else
						{
							chunkXs[chunk] = chunkXs[chunk - 1];
							chunkXs[chunk + 1] = chunkXs[0];
							chunkYs[chunk] = ys[count - 1];
							chunkYs[chunk + 1] = ys[count - 1];
						}
						engine.DrawPolygon(chunkXs, chunkYs);
					}
				}
			}
			else
			{
				engine.DrawPolygon(xs, ys);
			}
		}

		/// <summary>
		/// Inserts a corner between each pair of points, working from the end so earlier indices
		/// stay valid. Unrotated, (0,1),(1,3) becomes (0,1),(1,1),(1,3); the rotated form moves
		/// along Y first.
		/// </summary>
		private void MakeSteps(List<double> xs, List<double> ys)
		{
			int count = xs.Count;
			int count2 = ys.Count;
			if (count == count2 && count >= 2)
			{
				for (int i = count - 2; i >= 0; i--)
				{
					if (base.Chart.IsRotated())
					{
						xs.Insert(i + 1, xs.ElementAt(i));
						ys.Insert(i + 1, ys.ElementAt(i + 1));
					}
					else
					{
						xs.Insert(i + 1, xs.ElementAt(i + 1));
						ys.Insert(i + 1, ys.ElementAt(i));
					}
				}
			}
		}

		private bool IsInsideRect(double x, double y, _Rect rect)
		{
			// NaN or infinite coordinates fail DataUtils.IsValid and are treated as outside.
			return DataUtils.IsValid(x) && DataUtils.IsValid(y) && rect.Left <= x && rect.Right >= x && rect.Top <= y && rect.Bottom >= y;
		}

		/// <summary>
		/// Bundles the drawing context and point lists that PlotSeries passes to DrawSegments.
		/// </summary>
		private class AreaDrawState
		{
			public IRenderEngine Engine;

			public IAxis AxisX;

			public IAxis AxisY;

			public List<double> Xs;

			public List<double> Ys;

			public List<double> StackedXs;

			public List<double> StackedYs;

			public object Stroke;

			public object Fill;

			public double StrokeThickness;
		}
	}
}
