using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace C1.Chart.Standard
{
    /// <summary>
    /// Renders the waterfall chart, whereby y-values are cumulatively added together or subtracted from each other using a column chart
    /// and a group of stacked invisible columns.
    /// </summary>
    /// <remarks>
    /// You can use the <see cref="RelativeData"/> property to specify how the data points will be interpreted. 
    /// For example, if each data point represents an absolute y-value then starting from 0 up, it will be added to the current result. 
    /// If the data point is covered by the previous points then it is subtracted instead. 
    /// Given 4 data points 20, 50, -100. 80, they will render like this: 
    /// result of 20 is a visible column from y=0 to y=20; 
    /// result of 50 is added to the result of the previous point (20+50) and then the change from y=20 to y=70 shown on the chart;
    /// result of -100 is the change from y=70 to y=-30;
    /// result of 80 is change from y=-30 to 50.
    /// <para>You can also show intermediate totals using the ShowIntermediateTotal property.</para>
    /// </remarks>
    public class Waterfall : Series, IWaterfall
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Waterfall"/> class.
        /// </summary>
        public Waterfall() : base()
        {
            // The styles must exist before they are registered below, because the dictionary
            // stores the same instances the public properties return.
            helper = new WaterfallHelper(this);
            startStyle = new ChartStyle();
            totalStyle = new ChartStyle();
            risingStyle = new ChartStyle();
            fallingStyle = new ChartStyle();
            intermediateTotalStyle = new ChartStyle();
            connectorLinesStyle = new ChartStyle();
            // The keys are the names GetStyle and SetStyle accept; a name not listed here falls
            // through to the base series styles.
            dictStyles["Start"] = StartStyle;
            dictStyles["Total"] = TotalStyle;
            dictStyles["Rising"] = RisingStyle;
            dictStyles["Falling"] = FallingStyle;
            dictStyles["IntermediateTotal"] = IntermediateTotalStyle;
            dictStyles["ConnectorLine"] = ConnectorLineStyle;
        }
        /// <summary>
        /// Specifies whether the connector lines between points are drawn or not.
        /// </summary>
        public bool ConnectorLines { get; set; }
        /// <summary>
        /// Gets or sets the labels to display for intermediate totals on the x-axis ticks.
        /// </summary>
        public IList<string> IntermediateTotalLabels { get; set; }
        /// <summary>
        /// Gets or sets a value that determines where to position the Intermediate Total data points.
        /// </summary>
        public IList<int> IntermediateTotalPositions { get; set; }
        /// <summary>
        /// Gets or sets the value indicating whether the waterfall chart interprets data as a difference 
        /// of the current value from the previous value, or as an absolute value.
        /// </summary>
        public bool RelativeData { get; set; }

        /// <summary>
        /// Specifies whether the Intermediate Total marker is shown or not.
        /// </summary>

        public bool ShowIntermediateTotal { get; set; }

        /// <summary>
        /// Specifies whether the Total marker is shown or not.
        /// </summary>
        public bool ShowTotal { get; set; }

        /// <summary>
        /// Gets or sets the optional start value of the Waterfall series.
        /// </summary>
        public double? Start { get; set; }

        /// <summary>
        /// Gets the style for the <see cref="StartLabel"/> column.
        /// </summary>
        public ChartStyle StartStyle { get { return startStyle; } }
        /// <summary>
        /// Gets the style for the <see cref="TotalLabel"/> column.
        /// </summary>
        public ChartStyle TotalStyle { get { return totalStyle; } }
        /// <summary>
        /// Gets the style for rising values.
        /// </summary>
        public ChartStyle RisingStyle { get { return risingStyle; } }
        /// <summary>
        /// Gets the style for falling values.
        /// </summary>
        public ChartStyle FallingStyle { get { return fallingStyle; } }
        /// <summary>
        /// Gets the style for <see cref="IntermediateTotalLabels"/> columns.
        /// </summary>
        public ChartStyle IntermediateTotalStyle { get { return intermediateTotalStyle; } }
        /// <summary>
        /// Gets the style for the configures the lines connecting one point to its adjacent points.
        /// </summary>
        public ChartStyle ConnectorLineStyle { get { return connectorLinesStyle; } }

        /// <summary>
        /// Gets or sets the optional start label for the Waterfall series.
        /// </summary>
        public string StartLabel { get; set; } = "Start";

        /// <summary>
        /// Gets or sets the optional total label for the Waterfall series.
        /// </summary>
        public string TotalLabel { get; set; } = "Total";

        /// <summary>
        /// Gets series' data values for a given dimension.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override double[] GetValues(int dim)
        {
            // Raw bound values are passed through the helper, which returns the accumulated
            // waterfall values for the requested dimension.
            double[] values = base.GetValues(dim);
            return helper.GetValues(values, dim);
        }

        /// <summary>
        /// Always reported as Column to the chart engine; the setter discards assignments, while
        /// the public ChartType property stays unused.
        /// </summary>
        ChartType? ISeries.ChartType
        {
            get { return C1.Chart.ChartType.Column; }
            set { }
        }

        /// <summary>
        /// Legend entries come from the helper rather than the single entry a plain series has.
        /// </summary>
        int ISeries.GetLegendItemLength()
        {
            return helper.GetLegendItemsCount();
        }

        string ISeries.GetLegendItemName(int i)
        {
            return helper.GetLegendItemName(i);
        }

        _Style ISeries.GetLegendItemStyle(int i)
        {
            return helper.GetLegendStyles(i);
        }

        void IWaterfall.UpdateXItems(List<object> items)
        {
            helper.UpdateXItems(items);
        }

        double[] IWaterfall.GetYValues()
        {
            return helper.GetYValues();
        }

        bool IWaterfall.IsIntermediateTotal(int i)
        {
            return helper.IsIntermediateTotal(i);
        }

        protected override _Style GetStyle(string name = null)
        {
            ChartStyle style;
            // A named waterfall style is returned only when it sets a Fill or Stroke; otherwise
            // null is returned so the renderer can use its default look instead of a blank style.
            if (!string.IsNullOrEmpty(name) && dictStyles.TryGetValue(name, out style))
                return HasCustomStyle(style) ? style == null ? null : style.ToStyle() : null;
            else
                return base.GetStyle(name);
        }

        /// <summary>
        /// A style counts as customized only if Fill or Stroke is set; other properties alone do
        /// not qualify.
        /// </summary>
        bool HasCustomStyle(ChartStyle style)
        {
            if (style != null)
                return style.Fill != null || style.Stroke != null;
            return false;
        }

        protected override void SetStyle(_Style style, string name)
        {
            ChartStyle cs;
            // Known names merge into the existing ChartStyle in place, keeping the instance the
            // public property exposes; other names go to the base handling.
            if (!string.IsNullOrEmpty(name) && dictStyles.TryGetValue(name, out cs))
            {
                if (cs != null)
                    cs.ApplyStyle(style);
            }
            else
                base.SetStyle(style, name);
        }

        WaterfallHelper helper;

        ChartStyle startStyle;
        ChartStyle totalStyle;
        ChartStyle risingStyle;
        ChartStyle fallingStyle;
        ChartStyle intermediateTotalStyle;
        ChartStyle connectorLinesStyle;

        /// <summary>
        /// Untyped access for the interface: a value that is not an IList&lt;string&gt; becomes
        /// null.
        /// </summary>
        object IWaterfall.IntermediateTotalLabels
        {
            get
            {
                return IntermediateTotalLabels;
            }

            set
            {
                // The "as" cast silently turns any other type into null rather than throwing.
                IntermediateTotalLabels = value as IList<string>;
            }
        }
    }
}
