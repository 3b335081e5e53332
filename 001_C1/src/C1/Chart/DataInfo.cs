/*
 * Scans a list of series, plus optional shared X values, and records the X and Y ranges, the
 * smallest positive X and Y, the smallest gap between neighbouring X values (overall and per
 * series), the total value count and the data types of the first contributing series; the getters
 * below only return what the last Analyse call stored. In stacked modes the per-key positive and
 * negative sums widen the Y range; in 100% mode the range becomes fractions of the per-key
 * absolute sum, and those sums are kept for getStackedAbsSum. Bar and Column charts with more than
 * one stacking group keep these sums per group, which needs SetStackingGroups to run before
 * Analyse. For logarithmic axes the minimum is replaced by the smallest positive value, or by 1
 * when there is none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C1.Chart.Plotters;

namespace C1.Chart
{
	/// <summary>
	/// Analyses charted data for SeriesCollection.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DataInfo
	{
		double _minY;
		double _maxY;
		double _minX;
		double _maxX;
		double _minXp; // minimal positive X
		double _minYp; // minimal positive Y value
		DataType? _dataTypeX;
		DataType? _dataTypeY;
		Dictionary<double, double> _stackedAbsSum = new Dictionary<double, double>();
		Dictionary<int, Dictionary<double, double>> _stackedAbsSumMulti = new Dictionary<int, Dictionary<double, double>>();
		Dictionary<int, double> _deltaxs = new Dictionary<int, double>();
		List<double> _xvals;
		double _xdelta; // minimal distance between x-values
		int _nvalues; // total count of values

		/// <summary>
		/// Analyses the data for the series collection and writes results into the provided arguments.
		/// </summary>
		/// <param name="seriesList">List of series.</param>
		/// <param name="isRotated">Series are rotated.</param>
		/// <param name="stacking">Stacking specifier.</param>
		/// <param name="xvals">Custom X values when provided.</param>
		/// <param name="logx">X axis is logarithmic.</param>
		/// <param name="logy">Y axis is logarithmic.</param>
		public void Analyse(IList<ISeries> seriesList, bool isRotated, Stacking stacking, List<double> xvals, bool logx, bool logy)
		{
			// The value source is chosen from the first series' chart type and then used for every
			// series, so a histogram chart reads all series through HistogramPlotter instead of
			// their raw values.
			Func<ISeries, int, double[]> getNumericValues = GetYValues;
			if (seriesList.Count > 0 && seriesList[0].Chart.ChartType == ChartType.Histogram)
			{
				getNumericValues = GetXvaluesHist;
			}

			// NaN means "nothing seen yet": every bound update below tests IsNaN first, so the
			// first valid value initialises the bound.
			_minY = Double.NaN;
			_maxY = Double.NaN;
			_minX = Double.NaN;
			_maxX = Double.NaN;
			_minXp = Double.NaN;
			_minYp = Double.NaN;
			_xdelta = 0;
			var stkPos = new Dictionary<double, double>();
			var stkNeg = new Dictionary<double, double>();
			var absSum = new Dictionary<double, double>();
			var stkPosMulti = new Dictionary<int, Dictionary<double, double>>();
			var stkNegMulti = new Dictionary<int, Dictionary<double, double>>();
			var absSumMulti = new Dictionary<int, Dictionary<double, double>>();

			_dataTypeX = null;
			_dataTypeY = null;
			_xvals = xvals;
			_deltaxs.Clear();
			_nvalues = 0;

			// The count uses dimension 0 of every series, including Hidden and Legend ones, which
			// the main loop skips.
			int ns = seriesList.Count;
			for (int iser = 0; iser < ns; ++iser)
			{
				var yvals = getNumericValues(seriesList[iser], 0);
				if (yvals != null)
				{
					_nvalues += yvals.Length;
				}
			}

			// Shared X values are applied before any series. They are the only source of _minXp,
			// so getMinXp stays NaN when xvals is null.
			if (xvals != null)
			{
				var nx = xvals.Count;
				for (var ix = 0; ix < nx; ++ix)
				{
					var x = xvals[ix];
					if (Double.IsNaN(_minX) || _minX > x)
					{
						_minX = x;
					}
					if (Double.IsNaN(_maxX) || _maxX < x)
					{
						_maxX = x;
					}
					if (x > 0)
					{
						if (Double.IsNaN(_minXp) || _minXp > x)
						{
							_minXp = x;
						}
					}
					if (ix > 0)
					{
						// Gaps are taken between neighbours in list order, not sorted order: for
						// 0, 5, 3 the gaps are 5 and 2, so _xdelta becomes 2. A delta of 0 counts
						// as "not set yet".
						var dx = Math.Abs(x - xvals[ix - 1]);
						if (!Double.IsNaN(dx))
						{
							if (dx < _xdelta || _xdelta == 0)
							{
								_xdelta = dx;
							}
						}
					}
				}
			}

			double minx = Double.NaN, maxx = Double.NaN;

			// fit in all series requested
			for (int iser = 0; iser < ns; ++iser)
			{
				var ser = seriesList[iser];
				// A series drawn with a chart type that differs from the chart's own type still
				// widens the Y range, but it is kept out of the stacking sums.
				var isStacked2 = ser.ChartType != null && ser.ChartType.Value != ser.Chart.ChartType;
				var vis = ser.Visibility;
				// Hidden and Legend series are skipped completely, including the GetDataRect
				// adjustment at the end of the loop.
				if (vis == SeriesVisibility.Hidden || vis == SeriesVisibility.Legend)
				{
					continue;
				}

				double[] xvalues = null;
				// X values are read only when the series has no axis of its own in the X direction
				// (AxisY when rotated), so a series with its own axis does not affect the shared X
				// range or the delta values.
				if (isRotated)
				{
					if (ser.AxisY == null)
					{
						xvalues = getNumericValues(ser, isRotated ? 1 : 0);
					}
				}
				else
				{
					if (ser.AxisX == null)
					{
						xvalues = getNumericValues(ser, 1);
					}
				}
				if (xvalues != null)
				{
					if (!_dataTypeX.HasValue)
					{
						if (xvalues.Length != 0)
						{
							_dataTypeX = ser.GetDataType(1);
						}
					}

					var deltax = 0.0;
					for (int i = 0; i < xvalues.Length; ++i)
					{
						var x = xvalues[i];
						if (DataUtils.IsValid(x))
						{
							if (Double.IsNaN(_minX) || _minX > x)
							{
								_minX = x;
							}
							if (Double.IsNaN(_maxX) || _maxX < x)
							{
								_maxX = x;
							}
							if (i > 0)
							{
								var dx = Math.Abs(x - xvalues[i - 1]);
								if (!Double.IsNaN(dx))
								{
									if (dx < deltax || deltax == 0)
									{
										deltax = dx;
									}
									if (dx < _xdelta || _xdelta == 0)
									{
										_xdelta = dx;
									}
								}
							}
						}
					}

					// The key is the series' position in seriesList. Skipped series and series
					// without X values get no entry, and getDeltaX(int) returns 0 for them.
					_deltaxs[iser] = deltax;
				}

				double[] yvalues = null;
				var nullKeys = false;
				if (isRotated)
				{
					// A series with its own axis in the Y direction adds nothing to the shared Y
					// range, to the stacking sums or to _dataTypeY, but it can still set the X
					// bounds.
					nullKeys = ser.AxisX != null;
					yvalues = getNumericValues(ser, 0);
				}
				else
				{
					nullKeys = ser.AxisY != null;
					yvalues = getNumericValues(ser, 0);
				}
				if (yvalues != null && yvalues.Length != 0)
				{
					// Without X values the point index serves as X, so a series of 5 values gives
					// an X range of 0..4. Box-and-whisker series use their item count instead.
					// When shared xvals exist they already set the range.
					if (xvalues == null)
					{
						if (ser is IBoxWhisker)
						{
							if (Double.IsNaN(_minX) || _minX > 0)
							{
								_minX = 0;
							}
							if (Double.IsNaN(_maxX) || _maxX < ((IBoxWhisker)ser).GetXItemCount() - 1)
							{
								_maxX = ((IBoxWhisker)ser).GetXItemCount() - 1;
							}
						}
						else if (xvals == null)
						{
							if (Double.IsNaN(_minX) || _minX > 0)
							{
								_minX = 0;
							}
							if (Double.IsNaN(_maxX) || _maxX < yvalues.Length - 1)
							{
								_maxX = yvalues.Length - 1;
							}
						}
					}

					if (!_dataTypeY.HasValue && !nullKeys)
					{
						_dataTypeY = ser.GetDataType(0);
					}

					// minx and maxx are fallbacks, used only if _minX or _maxX is still NaN after
					// the loop. maxx starts from the first contributing series' length minus one
					// and grows only for series with no X values of either kind.
					if (Double.IsNaN(minx))
					{
						minx = 0;
					}
					else
					{
						if (xvalues == null && xvals == null)
						{
							minx = Math.Min(minx, 0);
						}
					}
					if (Double.IsNaN(maxx))
					{
						maxx = yvalues.Length - 1;
					}
					else
					{
						if (xvalues == null && xvals == null)
						{
							maxx = Math.Max(maxx, yvalues.Length - 1);
						}
					}
					if (!nullKeys)
					{
						for (int ival = 0; ival < yvalues.Length; ++ival)
						{
							var y = yvalues[ival];
							// Stacking sums are keyed by the series X value, else the shared X
							// value, else the index, so points stack together only when their keys
							// are exactly equal.
							var xkey = xvalues != null && xvalues.Length > ival
								? xvalues[ival]
								: xvals != null && xvals.Count > ival
									? xvals[ival]
									: ival;
							if (DataUtils.IsValid(y))
							{
								if (Double.IsNaN(_minY) || _minY > y)
								{
									_minY = y;
								}
								if (Double.IsNaN(_maxY) || _maxY < y)
								{
									_maxY = y;
								}
								if (y > 0)
								{
									if (Double.IsNaN(_minYp) || _minYp > y)
									{
										_minYp = y;
									}
								}
								if (!isStacked2)
								{
									if (stacking != Stacking.None)
									{
										// Flat per-key sums are used unless the chart is Bar or
										// Column, a stacking map exists and there is more than one
										// group; otherwise the sums are kept per stacking group.
										if (ser.Chart.ChartType != ChartType.Bar && ser.Chart.ChartType != ChartType.Column
											|| _stackingDictionary == null
											|| _maxStackingGroupPlus1 <= 1)
										{
											// Zero goes into the negative bucket. For the values
											// 2, -3 and 4 at the same key, stkPos is 6, stkNeg is
											// -3 and absSum is 9.
											if (y > 0)
											{
												if (!stkPos.ContainsKey(xkey))
												{
													stkPos[xkey] = y;
												}
												else
												{
													stkPos[xkey] += y;
												}
											}
											else
											{
												if (!stkNeg.ContainsKey(xkey))
												{
													stkNeg[xkey] = y;
												}
												else
												{
													stkNeg[xkey] += y;
												}
											}
											if (!absSum.ContainsKey(xkey))
											{
												absSum[xkey] = Math.Abs(y);
											}
											else
											{
												absSum[xkey] += Math.Abs(y);
											}
										}
										else
										{
											// The group comes from this series' position in the
											// map, and defaults to 0 if that position is absent.
											// Negative group values are used as dictionary keys as
											// they stand.
											var sgIndex = 0;
											_stackingDictionary.TryGetValue(iser, out sgIndex);
											if (y > 0)
											{
												if (!stkPosMulti.Keys.Contains(sgIndex))
												{
													stkPosMulti[sgIndex] = new Dictionary<double, double>();
												}
												var d1 = stkPosMulti[sgIndex];
												if (!d1.ContainsKey(xkey))
												{
													d1[xkey] = y;
												}
												else
												{
													d1[xkey] += y;
												}
											}
											else
											{
												if (!stkNegMulti.Keys.Contains(sgIndex))
												{
													stkNegMulti[sgIndex] = new Dictionary<double, double>();
												}
												var d1 = stkNegMulti[sgIndex];
												if (!d1.ContainsKey(xkey))
												{
													d1[xkey] = y;
												}
												else
												{
													d1[xkey] += y;
												}
											}
											if (!absSumMulti.Keys.Contains(sgIndex))
											{
												absSumMulti[sgIndex] = new Dictionary<double, double>();
											}
											var dabs = absSumMulti[sgIndex];
											if (!dabs.ContainsKey(xkey))
											{
												dabs[xkey] = Math.Abs(y);
											}
											else
											{
												dabs[xkey] += Math.Abs(y);
											}
										}
									}
								}
							}
						}
					}
				}

				// The series may widen, but never shrink, the bounds found so far. Top is taken as
				// the minimum Y and Bottom as the maximum Y.
				var dataRect = ser.GetDataRect(new _Rect(_minX, _minY, _maxX - _minX, _maxY - _minY));
				if (dataRect != null)
				{
					// can override limits!!!
					var datarc = dataRect.GetValueOrDefault();
					if (Double.IsNaN(_minX) || _minX > datarc.Left)
					{
						_minX = datarc.Left;
					}
					if (Double.IsNaN(_maxX) || _maxX < datarc.Right)
					{
						_maxX = datarc.Right;
					}
					if (Double.IsNaN(_minY) || _minY > datarc.Top)
					{
						_minY = datarc.Top;
					}
					if (Double.IsNaN(_maxY) || _maxY < datarc.Bottom)
					{
						_maxY = datarc.Bottom;
					}
				}
			}
			// These fallbacks apply only when no shared or series X value and no data rectangle
			// set a bound.
			if (Double.IsNaN(_minX))
			{
				_minX = minx;
			}
			if (Double.IsNaN(_maxX))
			{
				_maxX = maxx;
			}

			// find min max for stacked group
			if (stacking == Stacking.Stacked)
			{
				// The same condition as the per-point branch picks whether the flat sums or the
				// per-group sums are used, so they match the dictionaries that were filled.
				// Stacked totals can only raise _maxY or lower _minY.
				if (seriesList == null
					|| seriesList.Count <= 0
					|| seriesList[0].Chart.ChartType != ChartType.Bar
					&& seriesList[0].Chart.ChartType != ChartType.Column
					|| _stackingDictionary == null
					|| _maxStackingGroupPlus1 <= 1)
				{
					foreach (double key in stkPos.Keys)
					{
						if (stkPos[key] > _maxY)
						{
							_maxY = stkPos[key];
						}
					}
					foreach (double key in stkNeg.Keys)
					{
						if (stkNeg[key] < _minY)
						{
							_minY = stkNeg[key];
						}
					}
				}
				else
				{
					foreach (Dictionary<double, double> dictPos in stkPosMulti.Values)
					{
						foreach (double keyPos in dictPos.Keys)
						{
							if (dictPos[keyPos] > _maxY)
							{
								_maxY = dictPos[keyPos];
							}
						}
					}
					foreach (Dictionary<double, double> dictNeg in stkNegMulti.Values)
					{
						foreach (double keyNeg in dictNeg.Keys)
						{
							if (dictNeg[keyNeg] < _minY)
							{
								_minY = dictNeg[keyNeg];
							}
						}
					}
				}
			}
			else if (stacking == Stacking.Stacked100pc)
			{
				// In 100% mode the bounds become fractions, not percentages. With the sums 6 and
				// -3 and an absolute sum of 9, _maxY becomes at least 0.667 and _minY at most
				// -0.333.
				_minY = 0; // there is nothing less then 0 in a stacked 100 % chart
				_maxY = 0;
				// A StackingGroupCount of 0 or 1, which includes the case where SetStackingGroups
				// was never called, also selects the flat sums here.
				if (StackingGroupCount <= 1
					|| seriesList == null
					|| seriesList.Count <= 0
					|| seriesList[0].Chart.ChartType != ChartType.Bar
					&& seriesList[0].Chart.ChartType != ChartType.Column
					|| _stackingDictionary == null
					|| _maxStackingGroupPlus1 <= 1)
				{
					foreach (double key in absSum.Keys)
					{
						var valAbs = absSum[key];
						// Keys whose absolute sum is zero or infinite are skipped, which avoids
						// dividing by zero.
						if (!Double.IsInfinity(valAbs) && valAbs != 0)
						{
							double valPos = Double.NaN, valNeg = Double.NaN;
							// TryGetValue overwrites the NaN with 0 when the key is missing, so a
							// side with no values gives a ratio of 0 and leaves its 0 bound
							// unchanged.
							stkPos.TryGetValue(key, out valPos);
							stkNeg.TryGetValue(key, out valNeg);
							if (!Double.IsNaN(valPos))
							{
								_maxY = valPos / valAbs > _maxY ? valPos / valAbs : _maxY;
								valPos = Math.Min(valPos / valAbs, _maxY);
							}
							if (!Double.IsNaN(valNeg))
							{
								_minY = valNeg / valAbs < _minY ? valNeg / valAbs : _minY;
								valNeg = Math.Max(valNeg / valAbs, _minY);
							}
						}
					}
					// _stackedAbsSum is replaced only on this path, so after an analysis in
					// another mode getStackedAbsSum still returns the sums stored by the last run
					// through here.
					_stackedAbsSum = absSum;
				}
				else
				{
					foreach (KeyValuePair<int, Dictionary<double, double>> keyVal in absSumMulti)
					{
						var dictAbs = keyVal.Value;
						var indKey = keyVal.Key;
						foreach (double absKey in dictAbs.Keys)
						{
							var absVal = dictAbs[absKey];
							// A group may have only positive or only negative values. The missing
							// side keeps its NaN and is skipped below.
							var dictPos = (stkPosMulti.Count > 0) && stkPosMulti.Keys.Contains(indKey) ? stkPosMulti[indKey] : null;
							var dictNeg = (stkNegMulti.Count > 0) && stkNegMulti.Keys.Contains(indKey) ? stkNegMulti[indKey] : null;
							if (!Double.IsInfinity(absVal) && absVal != 0)
							{
								double valPos = Double.NaN, valNeg = Double.NaN;
								if (dictPos != null)
								{
									dictPos.TryGetValue(absKey, out valPos);
								}
								if (dictNeg != null)
								{
									dictNeg.TryGetValue(absKey, out valNeg);
								}
								if (!Double.IsNaN(valPos))
								{
									_maxY = valPos / absVal > _maxY ? valPos / absVal : _maxY;
									valPos = Math.Min(valPos / absVal, _maxY);
								}
								if (!Double.IsNaN(valNeg))
								{
									_minY = valNeg / absVal < _minY ? valNeg / absVal : _minY;
									valNeg = Math.Max(valNeg / absVal, _minY);
								}
							}
						}
					}
					_stackedAbsSumMulti = absSumMulti;
				}
			}

			// On a rotated chart the X axis shows the Y data, so a logarithmic X axis resets the Y
			// minimum. Because _minXp comes only from shared xvals, the X minimum falls back to 1
			// without them.
			if (logx)
			{
				if (isRotated)
				{
					_minY = Double.IsNaN(_minYp) ? 1 : _minYp;
				}
				else
				{
					_minX = Double.IsNaN(_minXp) ? 1 : _minXp;
				}
			}

			if (logy)
			{
				if (isRotated)
				{
					_minX = Double.IsNaN(_minXp) ? 1 : _minXp;
				}
				else
				{
					_minY = Double.IsNaN(_minYp) ? 1 : _minYp;
				}
			}
		}

		/// <summary>
		/// Maps each series position to its StackingGroup, where a negative value means the series
		/// has no group. It stays null until SetStackingGroups runs.
		/// </summary>
		Dictionary<int, int> _stackingDictionary; // series index dictionary
		int _maxStackingGroupPlus1; // count of distinct stacking groups plus one for series without a group

		void CountStackingGroups()
		{
			if (_stackingDictionary == null)
			{
				return;
			}
			// For the groups {0, 0, 1, -1} there are 2 distinct non-negative groups, plus 1 for
			// the ungrouped series, which gives 3.
			int numNulls = _stackingDictionary.Where(p => p.Value < 0).Count();
			int numNotNulls = _stackingDictionary.Where(p => p.Value >= 0).Select(p => p.Value).Distinct().Count();
			_maxStackingGroupPlus1 = numNotNulls + (numNulls > 0 ? 1 : 0);
		}

		/// <summary>
		/// Rebuilds the map from scratch. Analyse looks groups up by loop index, so sers must be in
		/// the same order as the seriesList passed to Analyse.
		/// </summary>
		internal void SetStackingGroups(IList<ISeries> sers)
		{
			_stackingDictionary = new Dictionary<int, int>();
			_maxStackingGroupPlus1 = 0;
			for (int i = 0; i < sers.Count; ++i)
			{
				int groupX = sers[i].StackingGroup;
				_stackingDictionary.Add(i, groupX);
			}
			CountStackingGroups();
		}

		internal Dictionary<int, int> StackingGroupMap
		{
			get
			{
				return _stackingDictionary;
			}
		}

		/// <summary>
		/// Returns 0 until SetStackingGroups has run.
		/// </summary>
		internal int StackingGroupCount
		{
			get
			{
				return _maxStackingGroupPlus1;
			}
		}

		/// <summary>
		/// Minimal y value for all unstacked series and minimum value observed for stacked groups.
		/// </summary>
		/// <returns>Value.</returns>
		public double getMinY()
		{
			return _minY;
		}

		/// <summary>
		/// Maximum y value for all unstacked series and maximum value observed for stacked groups.
		/// </summary>
		/// <returns>Value.</returns>
		public double getMaxY()
		{
			return _maxY;
		}

		/// <summary>
		/// Minimal x value for currently visible plots.
		/// </summary>
		/// <returns>Value.</returns>
		public double getMinX()
		{
			return _minX;
		}

		/// <summary>
		/// Maximum x value for currently visible plots.
		/// </summary>
		/// <returns>Value.</returns>
		public double getMaxX()
		{
			return _maxX;
		}

		/// <summary>
		/// Minimal positive x value for currently visible plots.
		/// </summary>
		/// <returns>Value.</returns>
		public double getMinXp()
		{
			return _minXp;
		}

		/// <summary>
		/// Minimal positive value for currently visible plots.
		/// </summary>
		/// <returns>Value.</returns>
		public double getMinYp()
		{
			return _minYp;
		}

		/// <summary>
		/// Minimal x delta (distance between adjacent x values), any series.
		/// </summary>
		/// <returns>Value.</returns>
		public double getDeltaX()
		{
			return _xdelta;
		}

		/// <summary>
		/// Gets minimal x distance between data points of the requested series.
		/// </summary>
		/// <param name="iser">Series index.</param>
		/// <returns>Delta value.</returns>
		public double getDeltaX(int iser)
		{
			double result = 0;
			_deltaxs.TryGetValue(iser, out result);
			return result;
		}

		/// <summary>
		/// Gets data type of the x-axis values if any applicable.
		/// </summary>
		/// <returns>Nullable data type.</returns>
		public DataType? GetDataTypeX()
		{
			return _dataTypeX;
		}

		/// <summary>
		/// Gets data type of the y-axis values if any applicable.
		/// </summary>
		/// <returns>Nullable data type.</returns>
		public DataType? GetDataTypeY()
		{
			return _dataTypeY;
		}

		/// <summary>
		/// Gets absolute sum of stacked data for a key.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <returns>Sum of stacked groups.</returns>
		public double getStackedAbsSum(double key)
		{
			// A missing key leaves 0 through TryGetValue, and a stored NaN is also returned as 0.
			double result = Double.NaN;
			_stackedAbsSum.TryGetValue(key, out result);
			if (Double.IsNaN(result))
			{
				return 0;
			}
			return result;
		}

		/// <summary>
		/// Gets absolute sum of GroupedStacked data for a key.
		/// </summary>
		/// <param name="groupIndex">Index of a group.</param>
		/// <param name="key">Key.</param>
		/// <returns>Sum of stacked groups.</returns>
		public double getStackedAbsSum(int groupIndex, double key)
		{
			// Returns 0 when the group or the key was not recorded by the last per-group 100%
			// analysis.
			Dictionary<double, double> dict = null;
			_stackedAbsSumMulti.TryGetValue(groupIndex, out dict);
			if (dict == null)
			{
				return 0;
			}			
			double result = Double.NaN;
			dict.TryGetValue(key, out result);
			if (Double.IsNaN(result))
			{
				return 0;
			}
			return result;
		}

		/// <summary>
		/// Gets list of x values.
		/// </summary>
		/// <returns>List of x values; null on none.</returns>
		public List<double> getXVals()
		{
			return _xvals;
		}

		/// <summary>
		/// Gets total count of all data values.
		/// </summary>
		public int NPts
		{
			get
			{
				return _nvalues;
			}
		}

		/// <summary>
		/// Analyse passes dimension 0 for Y values and dimension 1 for X values.
		/// </summary>
		double[] GetYValues(ISeries ser, int idim)
		{
			return ser.GetValues(idim);
		}

		double[] GetXvaluesHist(ISeries ser, int idim)
		{
			return HistogramPlotter.GetValues(ser, idim, null);
		}
	}
}
