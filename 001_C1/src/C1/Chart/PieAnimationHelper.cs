using System;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// Helps to animate pie slice rotation and/or length when a pie chart starts loading/updating.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class PieAnimationHelper : AnimationHelperBase
    {
        private IAnimatedPieChart _chart;
        private double[] _prevValues;
        private object _prevDataSource;

        /// <summary>
        /// Constructs a PieAnimationHelper.
        /// </summary>
        /// <param name="chart">The pie chart.</param>
        public PieAnimationHelper(IAnimatedPieChart chart)
        {
            _chart = chart;
        }

        /// <summary>
        /// Both positions start at 1, so a chart that never called StartAnimation draws in its
        /// final, unanimated state.
        /// </summary>
        private double _posLoad = 1;
        private double _posUpdate = 1;

        /// <summary>
        /// Gets or sets a current animation position for Load. (0-1) used to animate slice rotation and/or length.
        /// </summary>
        public double PositionLoad
        {
            get
            {
                return _posLoad;
            }
            set
            {
                _posLoad = value;
            }
        }

        /// <summary>
        /// Gets or sets a current animation position for Update. (0-1) used to animate value interpolation.
        /// </summary>
        public double PositionUpdate
        {
            get
            {
                return _posUpdate;
            }
            set
            {
                _posUpdate = value;
            }
        }
        /// <summary>
        /// Gets a animation position. (0-1) used to animate value interpolation.
        /// </summary>
        public double Position
        {
            get
            {
                // The lagging one of the two animations sets the combined position.
                return Math.Min(PositionLoad, PositionUpdate);
            }            
        }

        private PieAnimationOptions _loadOptions = new PieAnimationOptions();
        /// <summary>
        /// Gets or sets animation options used when a pie chart is loaded.
        /// </summary>
        public PieAnimationOptions LoadOptions
        {
            get
            {
                return _loadOptions;
            }
            set
            {
                _loadOptions = value;
            }
        }

        /// <summary>
        /// Raised after pie slice is transformed.
        /// </summary>
        public event EventHandler<AnimationTransformEventArgs> AnimationTransform;

        private void OnAnimationTransform(object sender, AnimationTransformEventArgs e)
        {
            if (AnimationTransform != null)
            {
                AnimationTransform(sender, e);
            }
        }

        /// <summary>
        /// Sets the initial animation position to start an animation
        /// and forgets the stored values when the chart's data source has changed.
        /// </summary>
        public void StartAnimation()
        {
            _posLoad = _posUpdate = 0;
            // A new data source clears the stored values, so the next pass runs the Load animation
            // instead of interpolating from unrelated old values.
            if (_chart.DataSource != _prevDataSource)
            {
                _prevValues = null;
                _prevDataSource = _chart.DataSource;
            }
        }

        /// <summary>
        /// Advances the animation position.
        /// </summary>
        public bool Tick()
        {
            // Both positions are clamped to 1. The return value tells the caller whether another
            // frame is still needed.
            PositionLoad += LoadOptions.Progress;
            if (PositionLoad > 1) PositionLoad = 1;
            PositionUpdate += UpdateOptions.Progress;
            if (PositionUpdate > 1) PositionUpdate = 1;
            return PositionLoad < 1 || PositionUpdate < 1;
        }

        private double ApplyDelay(double t, int index, int size, AnimationOptions options)
        {
            if (options.Type == AnimationType.Points)
            {
                // With Points animation each slice starts at index/size and runs across a 1/size
                // window. For example, with size 4, slice 1 runs over positions 0.25..0.5.
                t -= (double)index  / (double)size;
                t *= size;
                if(t > 1) t = 1;
                else if (t < 0) t = 0;
            }
            return t;
        }

        private double ApplyEasing(double t, Easing easing)
        {
            t = EasingCurves.ApplyEasing(t, easing);
            return t;
        }

        /// <summary>
        /// Stores the current values of the chart.
        /// </summary>
        public void StopAnimation()
        {
            _prevValues = _chart.GetValues();
        }

        /// <summary>
        /// Animates slice.
        /// </summary>
        /// <param name="slice">Slice to transform.</param>
        public void Transform(PieSlice slice)
        {
            // Load animation applies only while no previous values are stored, that is, on the
            // first pass after StartAnimation with a new data source.
            if (_prevValues == null && (Settings & AnimationSettings.Load) != 0)
            {
                if (_chart.GetValues() == null) return;
                // GetValues is called twice here and may compute the values again each time.
                var t = ApplyDelay(PositionLoad, slice.PointIndex, _chart.GetValues().Length, LoadOptions);
                t = ApplyEasing(t, LoadOptions.Easing);
                if ((LoadOptions.Attributes & PieAnimationAttributes.InPlace) > 0)
                {
                    slice.Radius *= t;
                    slice.InnerRadius *= t;
                }
                if ((LoadOptions.Attributes & PieAnimationAttributes.OutPlace) > 0)
                {
                    slice.Sweep *= t;
                }
                if ((LoadOptions.Attributes & PieAnimationAttributes.Angle) > 0)
                {
                    slice.Angle *= t;
                }
            }
        }

        /// <summary>
        /// Interpolates values based on Update options.
        /// </summary>
        public double[] TransformValues(double[] values)
        {
            if (values == null || values.Length == 0)
            {
                return values;
            }

            // Values are converted to fractions of their sum before interpolating. For example,
            // [1,3] against a previous [1,1] gives 0.25 and 0.75 against 0.5 and 0.5, so the
            // result is in shares, not raw values.
            if (_prevValues != null && (Settings & AnimationSettings.Update) != 0)
            {
                // Missing entries on the shorter side count as 0, so added or removed slices grow
                // from or shrink to nothing.
                var size = Math.Max(values.Length, _prevValues.Length);
                var t_values = new double[size];
                var sum = values.Sum();
                var t_prev = _prevValues.Sum();
                for (var i = 0; i < size; i++)
                {
                    var t = ApplyDelay(PositionUpdate, i, size, UpdateOptions);
                    t = ApplyEasing(t, UpdateOptions.Easing);

                    var value_prev = (i < _prevValues.Length ? _prevValues[i] : 0) / t_prev;
                    var value = (i < values.Length ? values[i] : 0) / sum;
                    // At t = 0 this is value_prev, and at t = 1 it is the new share.
                    t_values[i] = value + (1 - t) * (value_prev - value);
                }
                return t_values;
            }
            return values;
        }
    }
}
