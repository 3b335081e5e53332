/*
 * Supplies a chart series that summarizes its values as box-and-whisker plots. The display options
 * are stored in fields, and each setter calls Invalidate only when the value actually changes. The
 * statistics come from a BoxWhiskerHelper that is created lazily, on first use, from the (X, Y)
 * pairs that LoadDataPoints reads out of the items source. The IBoxWhisker members,
 * ISeries.GetItem and the Y dimension of GetValues all forward to that helper, so whichever of
 * them runs first triggers the data load. Changing QuartileCalculation discards the helper, so the
 * next forwarded call reloads the data and builds a new helper.
 */
using System;
using C1.Win.Chart.Localization;
using System.ComponentModel;
using System.Collections.Generic;
using C1.Win.Chart;

using C1.Chart;
namespace C1.Win.Chart
{
    /// <summary>
    /// Represents the series for Box and Whisker chart type.
    /// </summary>
    public class BoxWhisker : Series, IBoxWhisker, ISeries
    {
        /// <summary>
        /// This field has no initializer, so the mean line starts out hidden (false), while the
        /// mean marks and the outliers below start out shown.
        /// </summary>
        private bool _showMeanLine;
        private bool _showInnerPoints = false;        
        /// <summary>
        /// This is the cached helper. It stays null until the Helper property first reads it, and
        /// the QuartileCalculation setter sets it back to null.
        /// </summary>
        private BoxWhiskerHelper _helper;
        private double _gapWidth = 0.1;
        private double _groupWidth = 0.8;
        private bool _showMeanMarks = true;
        private bool _showOutliers = true;
        private QuartileCalculation _quartileCalculation = QuartileCalculation.ExclusiveMedian;

        /// <summary>
        /// Gets or sets a value that determines whether to show the mean line for the Box-whisker series.
        /// </summary>
        [C1Description("BoxWhisker.ShowMeanLine", "Gets or sets a value that determines whether to show the mean line for the Box-whisker series.")]
        public bool ShowMeanLine
        {
            get { return _showMeanLine; }
            set
            {
                if (value != _showMeanLine)
                {
                    _showMeanLine = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies the quartile calculation for the Box-whisker series.
        /// </summary>
        [C1Description("BoxWhisker.QuartileCalculation", "Gets or sets a value that specifies the quartile calculation for the Box-whisker series.")]
        public QuartileCalculation QuartileCalculation
        {
            get { return _quartileCalculation; }
            set
            {
                if (value != _quartileCalculation)
                {
                    _quartileCalculation = value;
                    // Setting this to null is what makes the new quartile setting take effect on
                    // data. The next access to Helper constructs a fresh helper from reloaded data
                    // points. The other option setters only invalidate and keep the existing
                    // helper.
                    _helper = null;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether to show the outliers for the Box-whisker series.
        /// </summary>
        [C1Description("BoxWhisker.ShowOutliers", "Gets or sets a value that determines whether to show the outliers for the Box-whisker series.")]
        public bool ShowOutliers
        {
            get { return _showOutliers; }
            set
            {
                if (value != _showOutliers)
                {
                    _showOutliers = value;
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// Gets or sets a value that determines the gap width as a percentage for the Box-Whisker series.
        /// </summary>
        [C1Description("BoxWhisker.GapWidth", "Gets or sets a value that determines the gap width as a percentage for the Box-Whisker series.")]
        public double GapWidth
        {
            get { return _gapWidth; }
            set
            {
                if (value != _gapWidth)
                {
                    _gapWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that determines the group width as a percentage for the Box-Whisker series.
        /// </summary>
        [C1Description("BoxWhisker.GroupWidth", "Gets or sets a value that determines the group width as a percentage for the Box-Whisker series.")]
        public double GroupWidth
        {
            get { return _groupWidth; }
            set
            {
                if (_groupWidth != value)
                {
                    _groupWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether to show the mean marker for the Box-whisker series.
        /// </summary>
        [C1Description("BoxWhisker.ShowMeanMarks", "Gets or sets a value that determines whether to show the mean marker for the Box-whisker series.")]
        public bool ShowMeanMarks
        {
            get { return _showMeanMarks; }
            set
            {
                if (_showMeanMarks != value)
                {
                    _showMeanMarks = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether to show the inner points.
        /// </summary>
        [C1Description("BoxWhisker.ShowInnerPoints", "Gets or sets a value that determines whether to show the inner points for the Box-whisker series.")]
        public bool ShowInnerPoints
        {
            get { return _showInnerPoints; }
            set
            {
                if (_showInnerPoints != value)
                {
                    _showInnerPoints = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// This property builds the helper on demand. Every forwarding member below goes through
        /// it, so LoadDataPoints runs once per helper lifetime rather than on each call.
        /// </summary>
        private BoxWhiskerHelper Helper
        {
            get
            {
                if (_helper == null)
                {
                    // The helper receives this series as well as the loaded pairs. The pair list
                    // is null when LoadDataPoints finds no items source or no X binding.
                    _helper = new BoxWhiskerHelper(this, this.LoadDataPoints());
                }
                return _helper;
            }
        }

        /// <summary>
        /// Reads each item of the items source into a pair of (raw X value, Y as double). For
        /// example, an item whose X member is "North" and whose Y member is 5 yields ("North",
        /// 5.0). The method returns null rather than an empty list when the items source is null or
        /// the X binding is empty.
        /// </summary>
        internal List<Tuple<object, double>> LoadDataPoints()
        {
            List<Tuple<object, double>> values = null;
            var items = this.ActualItemsSource;
            var binding = this.ActualBindingX;
            var binding2 = this.ActualBinding;
            // Only the X binding name is checked here. The Y binding name is used below without a
            // separate test.
            if (items != null && !string.IsNullOrEmpty(binding))
            {
                // binding X values
                var ies = items as System.Collections.IEnumerable;
                values = new List<Tuple<object, double>>();
                // Some sources are not enumerable themselves but can supply a list through
                // IListSource, such as a DataTable or DataSet. This fallback covers those sources;
                // any other non-enumerable source leaves the list empty.
                if (ies == null && items is System.ComponentModel.IListSource)
                {
                    ies = ((System.ComponentModel.IListSource)items).GetList();
                }
                if (ies != null)
                {
                    foreach (var item in ies)
                    {
                        object v0 = null;
                        double v1;
                        // Rows of a data view are read by column name. Any failure looking up
                        // either column is swallowed, which leaves X as null or Y as NaN for that
                        // row instead of aborting the load.
                        if (item is System.Data.DataRowView)
                        {
                            var row = (System.Data.DataRowView)item;
                            try
                            {
                                v0 = row[binding];
                            }
                            catch { v0 = null; }
                            object value = null;
                            try
                            {
                                value = row[binding2];
                            }
                            catch { value = null; }
                            if (value != null)
                            {
                                v1 = DataUtils.ToDouble(value);
                            }
                            else
                            {
                                v1 = double.NaN;
                            }
                        }
                        else
                        {
                            // Other item types are read through public properties found by
                            // reflection. A missing X property leaves X as null.
                            var pi = item.GetType().GetProperty(binding);
                            if (pi != null)
                            {
                                v0 = pi.GetValue(item, null);
                            }
                            var pi2 = item.GetType().GetProperty(binding2);
                            if (pi2 != null)
                            {
                                var x = pi2.GetValue(item, null);
                                if (x != null)
                                {
                                    v1 = DataUtils.ToDouble(x);
                                }
                                else
                                {
                                    v1 = double.NaN;
                                }
                            }
                            else
                            {
                                // A missing Y property, like a null Y value, becomes NaN. This
                                // keeps a pair in the list for every item, in source order.
                                v1 = double.NaN;
                            }
                        }
                        // One pair is added per enumerated item, even when both of its parts are
                        // missing.
                        values.Add(new Tuple<object, double>(v0, v1));
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// The explicit IBoxWhisker implementations simply delegate to the lazily created helper.
        /// </summary>
        List<object> IBoxWhisker.UpdateXItems(List<object> xItems)
        {
            return Helper.UpdateXItems(xItems);
        }

        int IBoxWhisker.GetXItemCount()
        {
            return Helper.GetXItemCount();
        }

        List<BoxData> IBoxWhisker.GetBoxData()
        {
            return Helper.GetBoxData();
        }

        /// <summary>
        /// Gets the values this <see cref="ISeries"/> contains for a given dimension.
        /// </summary>
        /// <param name="dim">The index of the dimension (0=Y,1=X).</param>
        /// <returns>An array of values.</returns>
        public override double[] GetValues(int dim)
        {
            // Dimension 0 (Y) is answered by the helper from the loaded data. Any other dimension
            // falls back to the base series implementation.
            if (dim == 0)
            {
                return Helper.GetValues();
            }
            return base.GetValues(dim);
        }

        /// <summary>
        /// Item lookup by index also goes through the helper, not through the base series.
        /// </summary>
        object ISeries.GetItem(int index)
        {
            return Helper.GetItem(index);
        }
    }
}
