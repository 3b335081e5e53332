using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace C1.Chart.Standard {
    /// <summary>
    /// Box-and-whisker series whose boxes come from raw x/y points read from the data source.
    /// </summary>
    public class BoxWhisker : Series, IBoxWhisker, ISeries {
        private BoxWhiskerHelper _helper;
        public bool ShowMeanLine { get; set; }
        public bool ShowInnerPoints { get; set; }

        /// <summary>
        /// Indicates how Q1, Q2 and Q3 boundaries are calculated when 
        /// rendering the <see cref="BoxWhisker"/> series.
        /// </summary>
        /// <remarks>
        /// The default value is <see cref="F:C1.Chart.QuartileCalculation.ExclusiveMedian"/>. 
        /// </remarks>
        public QuartileCalculation QuartileCalculation { get; set; } = QuartileCalculation.ExclusiveMedian;

        /// <summary>
        /// Determines whether outliers should be drawn on the
        /// <see cref="BoxWhisker"/> chart.
        /// </summary>
        /// <remarks>
        /// The default value is <b>true</b>. 
        /// </remarks>
        public bool ShowOutliers { get; set; } = true;

        /// <summary>
        /// Gets or sets the width of the gap between two groups. Only applied
        /// when <see cref="GroupWidth"/> is set to auto.
        /// </summary>
        /// <remarks>
        /// If this property is set to 1.0 the distance is equal to scaled value 1.0,
        /// not in pixels. If this property is set to 100% and the <b>GroupWidth</b>
        /// property is set to NaN there won't be any space between two groups, which
        /// will result in cluttered series.
        /// </remarks>
        public double GapWidth { get; set; } = 0.1;

        /// <summary>
        /// Returns null when there is no data source or no x binding; otherwise one (x, y) pair per
        /// item, with a y that cannot be read becoming NaN.
        /// </summary>
        internal List<System.Tuple<object, double>> GetDataPoints() {
            List<System.Tuple<object, double>> values = null;
            IEnumerable data = GetDataSource();
            string xbinding = GetBindingX();
            string ybinding = GetBinding();
            if (data != null && !string.IsNullOrEmpty(xbinding)) {
                IEnumerable items = data;
                values = new List<System.Tuple<object, double>>();
                // Because items starts out equal to data, and data was already checked for null,
                // this IListSource branch never runs.
                if (items == null && data is IListSource listSrc) {
                    items = listSrc.GetList();
                }
                if (items != null) {
                    foreach (var item in items) {
                        object xVal = null;
                        double yVal;
                        if (item is DataRowView dr) {
                            try {
                                // DataRowView rows are read by column name, using the same
                                // xbinding from GetBindingX() as other items.
                                xVal = dr[xbinding];
                            } catch {
                                xVal = null;
                            }
                            object v = null;
                            try {
                                v = dr[ybinding];
                            } catch {
                                v = null;
                            }
                            if (v != null) {
                                yVal = DataUtils.ToDouble(v);
                            } else {
                                yVal = double.NaN;
                            }

                        } else {
                            xVal = DataUtils.GetValue(item, xbinding);
                            yVal = DataUtils.ToDouble(DataUtils.GetValue(item, ybinding));
                        }

                        values.Add(new Tuple<object, double>(xVal, yVal));
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// The helper and its point snapshot are built on first use and then cached, so later
        /// changes to the data source or bindings are not picked up by this instance.
        /// </summary>
        BoxWhiskerHelper Helper => _helper ?? (_helper = new BoxWhiskerHelper(this, GetDataPoints()));

        List<object> IBoxWhisker.UpdateXItems(List<object> a) {
            return Helper.UpdateXItems(a);
        }

        int IBoxWhisker.GetXItemCount() {
            return Helper.GetXItemCount();
        }

        List<BoxData> IBoxWhisker.GetBoxData() {
            return Helper.GetBoxData();
        }

        /// <summary>
        /// Only dimension 0 (x) comes from the box computation; every other dimension uses the base
        /// series values.
        /// </summary>
        public override double[] GetValues(int dim) {
            if (dim == 0) {
                return Helper.GetValues();
            }
            return base.GetValues(dim);
        }

        object ISeries.GetItem(int i) {
            return Helper.GetItem(i);
        }

        /// <summary>
        /// Gets or sets the width of the group. Set this property to 1.0
        /// to use the entire available space to draw a single group.
        /// </summary>
        public double GroupWidth {
            get;
            set;
        } = 0.8;

        /// <summary>
        /// Specifies whether to render mean marks.
        /// </summary>
        public bool ShowMeanMarks { get; set; } = true;
    }
}
