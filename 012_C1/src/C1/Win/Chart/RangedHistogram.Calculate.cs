/*
 * Builds ranged-histogram bins from both bound dimensions using a BaseHistogramCalculator, whose
 * PropertyChanged event invalidates the series. GetValues and GetXLabels each recompute before
 * reading the results. When an X binding is set, the raw X field of every item in the items source
 * is also read and converted to a string, and that list is passed to the calculator alongside the
 * numeric values; otherwise null is passed in its place. A data-source change clears the
 * calculator's cache.
 */
using C1.Chart;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace C1.Win.Chart
{
    public partial class RangedHistogram : Series, IRangedHistogramSeries, IDistributionSeries
    {
        private BaseHistogramCalculator _mode;

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RangedHistogram"/> class.
        /// </summary>
        public RangedHistogram()
        {
            _mode = new BaseHistogramCalculator();
            _mode.PropertyChanged += (s, e) => Invalidate();
        }
        #endregion

        #region Overrides
        public override double[] GetValues(int dim)
        {
            var xVals = base.GetValues(1);
            var yVals = base.GetValues(0);
            // The dimension-1 values go in as the first argument and the dimension-0 values as the
            // second.
            Calculate(xVals, yVals);
            if(dim == 0)
            {
                return _mode.YVals;
            }
            if(dim == 1)
            {
                return _mode.XVals;
            }
            return null;
        }
        void Calculate(double[] yVals, double[] xVals)
        {
            if (!string.IsNullOrEmpty(ActualBindingX))
            {
                List<string> bindingX = null;
                if (ActualItemsSource != null && !string.IsNullOrEmpty(ActualBindingX))
                {
                    bindingX = new List<string>();
                    // A non-enumerable source that implements IListSource, such as a DataTable, is
                    // read through its list.
                    var enumerable = ActualItemsSource as IEnumerable;
                    if (enumerable == null && ActualItemsSource is IListSource)
                        enumerable = ((IListSource)ActualItemsSource).GetList();
                    if (enumerable != null)
                        foreach (var item in enumerable)
                        {
                            object value = null;
                            var row = item as DataRowView;
                            if (row != null)
                            {
                                // A missing column or a failed lookup on a DataRowView yields null
                                // rather than an exception.
                                try
                                {
                                    value = row[ActualBindingX];
                                }
                                catch
                                {
                                    value = null;
                                }
                            }
                            else
                            {
                                // Other items are read by public property name through reflection;
                                // if no such property exists, the value is null.
                                PropertyInfo pi = item.GetType().GetProperty(ActualBindingX);
                                if (pi != null)
                                {
                                    value = pi.GetValue(item, null);
                                }
                            }
                            // int, float and decimal values are converted to double first, so
                            // their text uses double formatting: decimal 2.50 becomes "2.5".
                            if (value != null && (value is int || value is float || value is decimal))
                            {
                                value = Convert.ToDouble(value);
                            }
                            // Null becomes an empty string, so the list holds one entry per item
                            // in the source.
                            bindingX.Add(value == null ? "" : value.ToString());
                        }
                }
                _mode.Calculate(yVals, xVals, GetChartType(), bindingX);
            }
            else
            {
                _mode.Calculate(yVals, xVals, GetChartType(), null);
            }

        }
        protected override void OnDataSourceChanged()
        {
            _mode.ClearCache();
            base.OnDataSourceChanged();
        }
        protected override ChartType? GetChartType()
        {
            return ChartType.RangedHistogram;
        }
        #endregion
        public string[] GetXLabels()
        {
            Calculate(base.GetValues(1), base.GetValues(0));
            return _mode.XLabels();
        }
    }
}
