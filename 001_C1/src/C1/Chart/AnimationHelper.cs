using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using C1.Chart;

namespace C1.Chart
{
	/// <summary>
	/// Represents a helper class that aids in animating the series and/or axes of the chart.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class AnimationHelperBase
	{
		AnimationOptions _updateOpts = new AnimationOptions();
		AnimationSettings _settings;

		/// <summary>
		/// Gets or sets options of the animation on the chart item update.
		/// </summary>
		public AnimationOptions UpdateOptions
		{
			get { return _updateOpts; }
			set { _updateOpts = value; }
		}

		/// <summary>
		/// Gets or sets the settings of animation in term of supported scenarios.
		/// </summary>
		public AnimationSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		/// <summary>
		/// Gets a value that determine whether animation of the chart is enabled.
		/// </summary>
		public virtual bool Enabled
		{
			get
			{
				// Animation is enabled when either the Load flag or the Update flag is set. The
				// AxesLoad and AxesUpdate flags alone do not enable it.
				return (Settings & AnimationSettings.Load) != 0 ||
					(Settings & AnimationSettings.Update) != 0;
			}
		}
	}

	/// <summary>
	/// Represents a helper class that aids in animating the series and/or axes of the chart.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class AnimationHelper : AnimationHelperBase
	{
		IChart _chart;
		double _positionLoad = 1;
		double _positionUpdate = 1;
		AnimationLoadOptions _loadOpts = new AnimationLoadOptions();
		SeriesTracker _seriesCache = new SeriesTracker();

		/// <summary>
		/// Creates an instance of the AnimationHelper helper class.
		/// </summary>
		/// <param name="chart">The chart to animate.</param>
		public AnimationHelper(IChart chart)
		{
			_chart = chart;
		}

		/// <summary>
		/// Gets or sets the current position of series animation on chart item load.
		/// </summary>
		public double PositionLoad
		{
			get { return _positionLoad; }
			set { _positionLoad = value; }
		}

		/// <summary>
		/// Gets or sets the current position of series animation on chart item update.
		/// </summary>
		public double PositionUpdate
		{
			get { return _positionUpdate; }
			set { _positionUpdate = value; }
		}

		/// <summary>
		/// Gets the current position of the animation.
		/// </summary>
		public double Position
		{
			get
			{
				// The overall position is the lagging one of the two, so it reaches 1 only after
				// both the load and the update animations have finished.
				return Math.Min(PositionLoad, PositionUpdate);
			}
		}

		/// <summary>
		/// Gets or sets options of the animation on the chart item load.
		/// </summary>
		public AnimationLoadOptions LoadOptions
		{
			get { return _loadOpts; }
			set { _loadOpts = value; }
		}

		/// <summary>
		/// Gets a value that indicates whether the axes should be animated.
		/// </summary>
		public bool AnimateAxes
		{
			get
			{
				// Before any series has been tracked, the axes follow the load setting; after that
				// they follow the update setting.
				if (!_seriesCache.HasTrackedSeries)
				{
					return (Settings & AnimationSettings.AxesLoad) != 0;
				}
				return (Settings & AnimationSettings.AxesUpdate) != 0;
			}
		}

		/// <summary>
		/// Occurs if a single point position was changed.
		/// </summary>
		public event EventHandler<AnimationTransformEventArgs> AnimationTransform;
		void OnAnimationTransform(object sender, AnimationTransformEventArgs e)
		{
			if (AnimationTransform != null)
			{
				AnimationTransform(sender, e);
			}
		}

		/// <summary>
		/// Prepares chart to be animated.
		/// </summary>
		public void StartAnimation()
		{
			// The snapshot must be taken before the positions are reset, because it decides
			// whether this run counts as a load or as an update.
			_seriesCache.Snapshot(_chart);
			PositionLoad = 0;
			PositionUpdate = 0;
		}

		/// <summary>
		/// Moves the animation to the next position.
		/// </summary>
		/// <returns>Returns <b>true</b> if the animation should continue; otherwise <b>false</b>.</returns>
		public bool Tick()
		{
			//moving animaion
			PositionLoad += LoadOptions.Progress;
			// Each position is clamped to 1 so that the checks for a finished animation, which
			// compare for equality with 1, succeed.
			if (PositionLoad > 1)
			{
				PositionLoad = 1;
			}
			PositionUpdate += UpdateOptions.Progress;
			if (PositionUpdate > 1)
			{
				PositionUpdate = 1;
			}

			return (PositionLoad < 1 || PositionUpdate < 1);
		}

		/// <summary>
		/// Transforms the specified series values according to the current positions of animation.
		/// </summary>
		public double[] TransformValues(double[] vals, AxisType atype, ISeries ser)
		{
			// A series counts as updating when it was tracked and its visibility is the same as
			// before, or when it has moved from Visible to Legend.
			bool updating = _seriesCache.IsTracked(ser) && (_seriesCache.GetState(ser).Visibility == ser.Visibility
				|| ser.Visibility == SeriesVisibility.Legend && _seriesCache.GetState(ser).Visibility == SeriesVisibility.Visible);
			if (!(updating ? ((Settings & AnimationSettings.Update) != 0) : ((Settings & AnimationSettings.Load) != 0)))
			{
				return vals;
			}
			
			if (updating)
			{
				return TransformValuesUpdate(vals, atype, ser);
			}
			else
			{
				return TransformValuesLoad(vals, atype, ser);
			}
		}

		double[] TransformValuesLoad(double[] vals, AxisType atype, ISeries ser)
		{
			if (PositionLoad == 1)
			{
				// animation is finished
				return vals;
			}

			// prepare data
			vals = LookupData(vals, atype, ser);
			if (vals == null || vals.Length == 0)
			{
				return vals;
			}

			int pcnt = vals.Length;

			// duplicate values 
			double[] res = new double[pcnt];

			// base point
			double x0 = ser.AxisX != null ? ser.AxisX.GetMin() : _chart.AxisX.GetMin();
			double y0 = ser.AxisY != null ? ser.AxisY.GetMin() : _chart.AxisY.GetMin();

			AnimationLoadOptions opts = LoadOptions;
			double pLoad = CalcPLoad(PositionLoad, ser, opts);
			if (opts.Type == AnimationType.Points && opts.Direction == AnimationDirection.X)
			{
				// each point animated
				// - X direction, points animated sequentally
				for (int i = 0; i < pcnt; i++)
				{
					// In sequential X mode the first point and NaN points are shown unchanged.
					// Each other point grows out of the point before it.
					if (i == 0 || double.IsNaN(vals[i]))
					{
						res[i] = vals[i];
					}
					else
					{
						// Progress is spread over the pcnt - 1 gaps between points. For example,
						// with 5 points and pLoad = 0.5, point 3 gets p = (0.5 - 1/4) * 4 = 1.
						double p = CalcPPoint(pLoad, i - 1, pcnt - 1, opts);
						AnimationTransformEventArgs e = new AnimationTransformEventArgs(AnimationState.Load, atype, ser, i, (atype == AxisType.X) ? x0 : y0, vals[i], p);
						OnAnimationTransform(_chart, e);
						if (!e.Cancel)
						{
							res[i] = GetValue(vals[i - 1], vals[i], atype, e.Position);
						}
						else
						{
							// When a handler sets Cancel, the Value it supplied replaces the
							// computed position.
							res[i] = e.Value;
						}
					}
				}
			}
			else
			{
				// all points animated 
				for (int i = 0; i < pcnt; i++)
				{
					if (double.IsNaN(vals[i]))
					{
						res[i] = double.NaN;
					}
					else
					{
						double p = CalcPPoint(pLoad, i, pcnt, opts);
						AnimationTransformEventArgs e = new AnimationTransformEventArgs(AnimationState.Load, atype, ser, i, (atype == AxisType.X) ? x0 : y0, vals[i], p);
						OnAnimationTransform(_chart, e);
						if (!e.Cancel)
						{
							res[i] = TransformValue(vals[i], atype, e.Start, e.Position, opts, opts.Direction);
						}
						else
						{
							res[i] = e.Value;
						}
					}
				}
			}

			return res;
		}

		private double[] LookupData(double[] vals, AxisType atype, ISeries ser)
		{
			if (vals == null || vals.Length == 0)
			{
				// When no values are given for the X axis, the point indexes 0, 1, 2 and so on
				// stand in for them, so categorical series can still be animated.
				if (atype == AxisType.X)
				{
					var values = ser.GetValues(0);
					if (values != null && values.Length != 0)
					{
						int pcnt = values.Length;
						vals = new double[pcnt];
						for (int i = 0; i < pcnt; i++)
						{
							vals[i] = i;
						}
					}
				}
			}
			return vals;
		}

		/// <summary>
		/// Gets a value that indicates whether series was removed from the chart or moved from the plot to the legend.
		/// </summary>
		/// <param name="ser">Series to check for.</param>
		/// <returns>True if series was removed or moved to the legend.</returns>
		bool IsUpdating(ISeries ser)
		{
			// Covers a series that is no longer in the chart, or one that has moved from Visible
			// to Legend. Its Y values are then animated back toward the axis minimum.
			return !_chart.Series.Contains(ser) || 
				(ser.Visibility == SeriesVisibility.Legend && _seriesCache.GetState(ser).Visibility == SeriesVisibility.Visible);
		}

		/// <summary>
		/// Get a value that indicates whether this series is visible.
		/// </summary>
		/// <param name="ser">Series to check for.</param>
		/// <returns>True if series is visible.</returns>
		public bool IsVisible(ISeries ser)
		{
			bool visible = (ser.Visibility == SeriesVisibility.Plot || ser.Visibility == SeriesVisibility.Visible);
			if (!visible)
			{
				var c = _seriesCache.GetState(ser);
				visible = (c != null && c.Visibility == SeriesVisibility.Visible);
			}
			return visible;
		}

		/// <summary>
		/// Transforms the specified series values according to the current positions of animation.
		/// </summary>
		public double[] TransformValuesUpdate(double[] vals, AxisType atype, ISeries ser)
		{
			if (PositionUpdate == 1)
			{
				// animation is finished
				return vals;
			}

			// prepare data
			vals = LookupData(vals, atype, ser);
			if (vals == null || vals.Length == 0)
			{
				return vals;
			}
			int pcnt = vals.Length;

			// duplicate values 
			double[] res = new double[pcnt];

			// base point
			double x0 = ser.AxisX != null ? ser.AxisX.GetMin() : _chart.AxisX.GetMin();
			double y0 = ser.AxisY != null ? ser.AxisY.GetMin() : _chart.AxisY.GetMin();

			AnimationOptions opts = UpdateOptions;
			double pUpdate = CalcPLoad(PositionUpdate, ser, opts);

			// line series have visibility = Points and Plot
			// point visibility is always Points
			// so in this case we need to add value props where Y-axis is animated
			if (IsUpdating(ser) && atype == AxisType.Y)
			{
				// all points animated 
				for (int i = 0; i < pcnt; i++)
				{
					if (double.IsNaN(vals[i]))
					{
						res[i] = double.NaN;
					}
					else
					{
						double p = CalcPPoint(pUpdate, i, pcnt, opts);
						double yVal = (double)vals[i];
						y0 = _chart.AxisY.GetMin();
						// The factor here is 1 - eased, so the values shrink toward the axis
						// minimum instead of growing from it.
						res[i] = y0 + (yVal - y0) * (1d - EasePoint(p, opts.Easing));
					}
				}
			}
			else
			{
				// null values case is not covered - treat it as zero
				double[] cachevals = _seriesCache.GetState(ser).Values;
				// With no cached values, the series grows from the Y-axis minimum as if it were
				// loading for the first time.
				if (cachevals == null)
				{
					for (int i = 0; i < pcnt; i++)
					{
						if (double.IsNaN(vals[i]))
						{
							res[i] = double.NaN;
						}
						else
						{
							double p = CalcPPoint(pUpdate, i, pcnt, opts);
							double yVal = (double)vals[i];
							y0 = _chart.AxisY.GetMin();
							res[i] = y0 + (yVal - y0) * EasePoint(p, opts.Easing);
						}
					}
					return res;
				}

				// calculate affected indexes to animate
				double[] values = ser.GetValues(0);
				// When exactly one point has been added, only that point and its neighbours move,
				// and the full diff below is skipped.
				if (values.Length - cachevals.Length == 1)
				{
					// point inserted
					int removedIndex = _seriesCache.FindShiftIndex(ser);
					if (removedIndex >= 0 && removedIndex < cachevals.Length)
					{
						if (atype == AxisType.X)
						{
							for (int i = 0; i < pcnt; i++)
							{
								if (i < removedIndex)
								{
									// Because pUpdate - 1 is zero or negative, points before the
									// insert slide in from up to half a unit to the left, and
									// points after it from the right. The shift reaches 0 when
									// pUpdate is 1.
									res[i] = vals[i] - 0.5 * (pUpdate - 1) * i / removedIndex;
								}
								else if (i > removedIndex)
								{
									res[i] = vals[i] + 0.5 * (pUpdate - 1) * (pcnt - i) / (pcnt - removedIndex);
								}
								else
								{
									res[i] = vals[i];
								}
							}
						}
						else
						{
							for (int i = 0; i < pcnt; i++)
							{
								if (i == removedIndex)
								{
									// The inserted point grows from 0 rather than from the axis
									// minimum.
									res[i] = vals[i] * pUpdate;
								}
								else
								{
									res[i] = vals[i];
								}
							}
						}
						return res;
					}
				}

				List<int> affectedIndexes = new List<int>();
				for (int i = 0; i < pcnt; i++)
				{
					// A point is animated when its cached value differs or when it is new.
					// Unchanged points keep their final values right away.
					if (i < cachevals.Length && cachevals[i] != values[i] || i >= cachevals.Length)
					{
						affectedIndexes.Add(i);
					}
					else
					{
						res[i] = vals[i];
					}
				}

				for (int j = 0; j < affectedIndexes.Count; j++)
				{
					int i = affectedIndexes[j];
					if (double.IsNaN(vals[i]))
					{
						res[i] = double.NaN;
					}
					else
					{
						// Progress is spread across the affected points only, using j instead of
						// i, so gaps of unchanged points do not delay the sequence.
						double p = CalcPPoint(pUpdate, j, affectedIndexes.Count, opts);
						// An update on the Y axis starts from the point's old cached value. New
						// points, and the X axis, start from the axis minimum.
						AnimationTransformEventArgs e = new AnimationTransformEventArgs(AnimationState.Update, atype, ser, i, (atype == AxisType.Y ? (i < cachevals.Length ? cachevals[i] : y0) : x0), vals[i], p);
						OnAnimationTransform(_chart, e);
						if (!e.Cancel)
						{
							res[i] = TransformValue(vals[i], atype, e.Start, e.Position, opts);
						}
						else
						{
							res[i] = e.Value;
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Calculates the value of a point on a specified axis.
		/// </summary>
		/// <param name="val">The value end of the series (to).</param>
		/// <param name="atype">The axis type (X or Y).</param>
		/// <param name="start">The value at the beginning of the series(from).</param>
		/// <param name="position">The current position of the value along the axis (from 0 to 1).</param>
		/// <param name="opts">The animation options.</param>
		/// <param name="animDirection">The animation direction (optional).</param>
		/// <returns>The transformed value.</returns>
		private double TransformValue(double val, AxisType atype, double start, double position, AnimationOptions opts, AnimationDirection animDirection = AnimationDirection.Y)
		{
			if (animDirection == AnimationDirection.X &&
				opts.Type == AnimationType.Points)
			{
				// points animated in sequence - return the end value if animation is finished
				// y always initial during animation
				val = (atype == AxisType.X) ? val : (position == 1) ? val : double.NaN;
			}
			else if (atype == AxisType.X &&
				animDirection != AnimationDirection.Y)
			{
				// x axis unchanged if animating by y
				val = start + (val - start) * EasePoint(position, opts.Easing);
			}
			else if (atype == AxisType.Y &&
				animDirection != AnimationDirection.X)
			{
				double val0 = start;
				val = val0 + (val - val0) * EasePoint(position, opts.Easing);
			}
			return val;
		}

		/// <summary>
		/// returns the value of the point based on the axis type.
		/// </summary>
		/// <param name="d1">The value at the beginning of the series.</param>
		/// <param name="d2">The value at the end of the series.</param>
		/// <param name="atype">Axis type (X or Y).</param>
		/// <param name="position">Position between 1 and 0 (inclusive).</param>
		/// <returns>The value of the point based on the axis type.</returns>
		private double GetValue(double d1, double d2, AxisType atype, double position)
		{
			// A position of 0 gives NaN, so the point is not drawn until its turn comes.
			return position != 0 ? (d1 + position * (d2 - d1)) : double.NaN;
		}

		/// <summary>
		/// Calculates the position of a series in an animation (as a fraction of 1).
		/// </summary>
		/// <param name="p">Series animation position value.</param>
		/// <param name="ser">Series to check for.</param>
		/// <param name="opts">Series animation configuration information.</param>
		/// <returns>The position of a series in an animation.</returns>
		private double CalcPLoad(double p, ISeries ser, AnimationOptions opts)
		{
			if (opts.Type == AnimationType.Series)
			{
				// each series animated
				int idx = _chart.Series.IndexOf(ser);
				int scnt = _chart.Series.Count;
				// Each series gets an equal slice of the timeline. For example, with 4 series,
				// series 2 runs while p is between 0.5 and 0.75, mapped onto 0 to 1.
				p = p - ((double)idx / (double)scnt);
				p = p * scnt;
				if (p > 1)
				{
					p = 1;
				}
				else if (p < 0)
				{
					p = 0;
				}
			}
			return p;
		}

		/// <summary>
		/// Calculates the position of a point in an animation (as a fraction of 1).
		/// </summary>
		/// <param name="p">Point animation position value.</param>
		/// <param name="i">Element index (distinct points).</param>
		/// <param name="cnt">Elements total count(distinct points).</param>
		/// <param name="opts">Animation configuration information.</param>
		/// <returns>The position of a point in an animation.</returns>
		private double CalcPPoint(double p, int i, int cnt, AnimationOptions opts)
		{
			if (opts.Type == AnimationType.Points)
			{
				// each point animated
				p = p - ((double)i / (double)cnt);
				p = p * cnt;
				if (p > 1)
				{
					p = 1;
				}
				else if (p < 0)
				{
					p = 0;
				}
			}
			return p;
		}

		/// <summary>
		/// Allow to detect series changes in animation mechanism.
		/// </summary>
		public void SeriesChanged()
		{
		}

		/// <summary>
		/// Calculates point position using easing.
		/// </summary>
		private double EasePoint(double p, Easing easing)
		{
			p = EasingCurves.ApplyEasing(p, easing);
			return p;
		}

		/// <summary>
		/// Stops the animation.
		/// </summary>
		public void StopAnimation()
		{
			_seriesCache.CaptureAll(_chart);
		}

		/// <summary>
		/// Gets the series to animate.
		/// </summary>
		public ISeries[] GetSeries()
		{
			// While series are being removed, the tracked list is returned, so the removed ones
			// can still be animated out.
			if (_seriesCache.Count > 0 && _chart.Series.Count < _seriesCache.Count)
			{
				return _seriesCache.GetTrackedSeries();
			}
			return _chart.Series.ToArray();
		}
	}
}

class SeriesState
{
	public double[] Values
	{
		get;
		set;
	}

	public List<object> DataItems
	{
		get;
		set;
	}

	public SeriesVisibility Visibility
	{
		get;
		set;
	}
}


class SeriesTracker
{
	private ChartType _snapshotCtype;
	private Stacking _snapshotStacking;
	private Dictionary<ISeries, SeriesState> _cache = new Dictionary<ISeries, SeriesState>();
	private bool _updating;

	/// <summary>
	/// Stores cache of series in current state.
	/// </summary>
	public void Snapshot(IChart chart)
	{
		if (_cache.Count > 0)
		{
			// A different chart type or stacking makes old values meaningless as starting points,
			// so the cache is dropped and a load animation is used instead.
			if (_snapshotCtype != chart.ChartType || _snapshotStacking != chart.Stacking)
			{
				_cache.Clear();
			}
		}
		_snapshotCtype = chart.ChartType;
		_snapshotStacking = chart.Stacking;
		_updating = false;

		for (int i = 0; i < chart.Series.Count; i++)
		{
			if (IsTracked(chart.Series[i]))
			{
				// The run is marked as updating as soon as any current series is found in the
				// cache.
				_updating = true;
				return;
			}
		}
	}

	/// <summary>
	/// Restores cache of series in current state.
	/// </summary>
	public void CaptureAll(IChart chart)
	{
		_cache.Clear();
		foreach (var ser in chart.Series)
		{
			CaptureSeries(ser);
		}
	}

	/// <summary>
	/// Updates the specific series in cache.
	/// </summary>
	public void CaptureSeries(ISeries ser)
	{
		_cache[ser] = new SeriesState()
		{
			Values = ser.GetValues(0),
			DataItems = GetDataSource(ser),
			Visibility = ser.Visibility,
		};
	}

	/// <summary>
	/// Gets a value that indicates whether the series is in the cache.
	/// </summary>
	public bool IsTracked(ISeries series)
	{
		return _cache.ContainsKey(series);
	}

	/// <summary>
	/// Gets snapshot of the series from the cache.
	/// </summary>
	public SeriesState GetState(ISeries series)
	{
		SeriesState snapshot = null;
		_cache.TryGetValue(series, out snapshot);
		return snapshot;
	}

	public ISeries[] GetTrackedSeries()
	{
		return _cache.Keys.ToArray();
	}

	/// <summary>
	/// Return cached series count.
	/// </summary>
	public int Count
	{
		get
		{
			return _cache.Count;
		}
	}

	/// <summary>
	/// Gets a value that indicates whether cached series is updating (redraw).
	/// </summary>
	public bool HasTrackedSeries
	{
		get
		{
			return _updating;
		}
	}

	private List<object> GetDataSource(ISeries series)
	{
		object ctxSource = series.DataSource != null ? series.DataSource : ((IAnimatedChart)series.Chart).DataSource;
		List<object> list = new List<object>();
		IEnumerable enumerable = ctxSource as IEnumerable;
		if (enumerable != null)
		{
			foreach (var item in enumerable)
			{
				list.Add(item);
			}
		}
		// An empty or non-enumerable source is stored as null, and FindShiftIndex then reports no
		// shift.
		if (list.Count <= 0) return null;
		return list;
	}

	/// <summary>
	/// Returns the index where a single item was inserted, or -1 when the lists differ in any other
	/// way. If no difference is found, it returns the old count, meaning the item was appended.
	/// </summary>
	public int FindShiftIndex(ISeries series)
	{
		int index = -1;
		SeriesState state = GetState(series);
		if (state != null)
		{
			List<object> list1 = state.DataItems;
			List<object> list2 = GetDataSource(series);
			if (list1 != null && list2 != null)
			{
				bool flag = false;
				int i = 0;
				for (; i < list1.Count; i++)
				{
					if (index != -1)
					{
						// Once the first difference is found, every later old item must match the
						// new item one position further on. This reads list2 at i + 1, so it needs
						// list2 to be longer than list1.
						if (Compare(list1[i], list2[i + 1]))
						{
							continue;
						}
						else
						{
							index = -1;
							flag = true;
							break;
						}
					}
					else if (!Compare(list1[i], list2[i]))
					{
						index = i;
					}
				}
				if (index == -1 && !flag)
				{
					index = i;
				}
			}
		}
		return index;
	}

	bool Compare(object t1, object t2)
	{
		// Throws if t1 is null.
		return t1.Equals(t2);
	}
}
