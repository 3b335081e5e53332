using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
namespace C1.Chart.Standard {
    /// <summary>
    /// Represents an <see cref="FlexChart&lt;T&gt;" /> axis.
    /// </summary>
    public class Axis : IAxis, IStyleProvider {
        /// <summary>
        /// Every public sizing, conversion, formatting, layout and rendering member forwards to
        /// this renderer, which is created once in the constructor and never replaced.
        /// </summary>
        private AxisRenderer _renderer;
        /// <summary>
        /// The style objects are created once and exposed through get-only properties, so callers
        /// change them in place instead of replacing them.
        /// </summary>
        private ChartStyle _style = new ChartStyle();
        private ChartStyle _majorGridStyle = new ChartStyle();
        private ChartStyle _minorGridStyle = new ChartStyle();
        private ChartStyle _titleStyle = new ChartStyle();

        /// <summary>
        /// Creates a new instance of the <see cref="Axis"/> class.
        /// </summary>
        public Axis() {
            // The renderer receives this axis so it can read its properties when it lays out and
            // draws.
            _renderer = new AxisRenderer(this);
        }

        /// <summary>
        /// Gets or sets axis position.
        /// </summary>
        public Position Position { get; set; } = Position.Auto;

        /// <summary>
        /// Gets or sets axis origin.
        /// </summary>
        public double Origin { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the value for displaying labels on the axis.
        /// </summary>
        public bool Labels { get; set; } = true;

        /// <summary>
        /// Gets or sets a visual style to the axis line and tick marks.
        /// </summary>
        public ChartStyle Style { get { return _style; } }

        /// <summary>
        /// Gets or sets a visual style to display the axis major gridlines.
        /// </summary>
        public ChartStyle MajorGridStyle { get { return _majorGridStyle; } }

        /// <summary>
        /// Gets or sets a visual style to display the axis minor gridlines.
        /// </summary>
        public ChartStyle MinorGridStyle { get { return _minorGridStyle; } }

        /// <summary>
        /// Gets or sets a visual style to display axis title.
        /// </summary>
        public ChartStyle TitleStyle { get { return _titleStyle; } }

        /// <summary>
        /// Gets or sets the type of axis, which indicates whether it is an x axis or a y axis.
        /// </summary>
        public virtual AxisType AxisType { get; internal set;}

        /// <summary>
        /// Gets or sets the value that indicates whether the axis is reversed.
        /// </summary>
        public bool Reversed { get; set; }

        /// <summary>
        /// Gets or sets the major tick marks for the axis.
        /// </summary>
        public TickMark MajorTickMarks { get; set; } = TickMark.Outside;

        /// <summary>
        /// Gets or sets the value that indicates whether axis gridlines are visible.
        /// </summary>
        public bool MajorGrid { get; set; }

        /// <summary>
        /// Gets or sets the minor tick marks for the axis.
        /// </summary>
        public TickMark MinorTickMarks { get; set; }

        /// <summary>
        /// Gets or sets the value that determines whether axis gridlines are visible.
        /// </summary>
        public bool MinorGrid { get; set; }

        /// <summary>
        /// Gets or sets the value that indicates whether a line parallel to the axis is visible.
        /// </summary>
        public bool AxisLine { get; set; }

        /// <summary>
        /// Gets or sets the alignment of the labels for the axis.
        /// </summary>
        public AxisLabelAlignment LabelAlignment { get; set; }

        /// <summary>
        /// Gets or sets the angle at which labels are drawn on the
        /// <see cref="Axis"/>. This property is only applicable
        /// when <see cref="LabelAlignment"/> property is set to
        /// <see cref="AxisLabelAlignment.Edges"/>.
        /// </summary>
        public double LabelAngle { get; set; }

        /// <summary>
        /// Gets or sets the format string that indicates how axis labels are formatted.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// Gets or sets the axis title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets how overlapping labels on the axis are handled.
        /// </summary>
        public OverlappingLabels OverlappingLabels { get; set; }

        /// <summary>
        /// Gets or sets the desired size of the label annotations.
        /// </summary>
        public _Size AnnoSize { get => _renderer.AnnoSize; set => _renderer.AnnoSize = value; }

        /// <summary>
        /// Gets or sets whether this axis has origin.
        /// </summary>
        public bool HasOrigin { get; set; }

        /// <summary>
        /// Gets or sets desired size of this axis.
        /// </summary>
        public _Size DesiredSize { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IChart" />.
        /// </summary>
        public IChart Chart { get; set; }

        /// <summary>
        /// Gets the layout rectangle of axis.
        /// </summary>
        public _Rect Rect { get => _renderer.AxisRect; }

        /// <summary>
        /// Gets or sets the value that determines the maximum for the axis.
        /// </summary>
        public double Max { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the value that determines the minimum for the axis.
        /// </summary>
        public double Min { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the custom labels for the axis.
        /// </summary>
        public Dictionary<double, string> CustomLabels { get; set; }

        /// <summary>
        /// Gets or sets the source collection for the x-axis.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// Gets or sets a value indicating which property will be used to get the x values from the ItemsSource.
        /// </summary>
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets the preferred area to display this axis
        /// </summary>
        public string PlotAreaName { get; set; }

        /// <summary>
        /// Gets or sets the number of lines the axis labels will be dispayed in
        /// </summary>
        public int StaggeredLines { get; set; } = 1;

        /// <summary>
        /// Gets or sets the length of tick marks.
        /// </summary>
        public int TickLength { get; set; } = 4;

        /// <summary>
        /// Gets or sets the value that determines the group name.
        /// </summary>
        public string GroupNames { get; set; }

        /// <summary>
        /// Gets or sets the grouping itmes path.
        /// </summary>
        public string GroupItemsPath { get; set; }

        /// <summary>
        /// Gets or sets the axis group separator.
        /// </summary>
        public AxisGroupSeparator GroupSeparator { get; set; }

        /// <summary>
        /// Gets or sets the axis group data provider.
        /// </summary>
        public IAxisGroupProvider GroupProvider { get; set; }

        /// <summary>
        /// Gets or sets the axis group alignment.
        /// </summary>
        public AxisLabelAlignment GroupTitleAlignment { get; set; }

        //custom logarithmic base.
        public double LogBase { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets any two neighboring groups visibility level.
        /// </summary>
        public int GroupVisibilityLevel { get; set; }

        /// <summary>
        /// Gets or sets the interval between the axis
        /// labels.
        /// </summary>
        public double MajorUnit { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the interval between the first and
        /// second minor axis label. The rest of the interval are
        /// calculated using this property. For example, setting this
        /// property to 2.5 results in the intervals [2.5, 5, 7.5, 10].
        /// </summary>
        public double MinorUnit { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets whether to display axis minimum value.
        /// </summary>
        public bool LabelMin { get; set; }

        /// <summary>
        /// Gets or sets whether to display axis maximum value.
        /// </summary>
        public bool LabelMax { get; set; }

        /// <summary>
        /// Gets or sets the preferred time unit.
        /// </summary>
        public TimeUnits TimeUnit { get; set; }

        /// <summary>
        /// Convert the value from axis units to plot units.
        /// </summary>
        /// <param name="val">Value to convert.</param>
        /// <returns>A converted value.</returns>
        public double Convert(double val) {
            // Plot coordinates depend on the limits and layout held by the renderer, so results
            // are only meaningful after Layout and UpdateActualLimits have run.
            return _renderer.Convert(val);
        }

        /// <summary>
        /// Convert the value from plot units to axis units.
        /// </summary>
        /// <param name="val">Value to convert.</param>
        /// <returns>A converted value.</returns>
        public double ConvertBack(double val) {
            return _renderer.ConvertBack(val);
        }

        /// <summary>
        /// Format the axis value.
        /// </summary>
        /// <param name="value">Value to format.</param>
        /// <returns>A formatted string.</returns>
        public string FormatValue(double value) {
            return _renderer.FormatValue(value);
        }

        /// <summary>
        /// Gets this axis grouping style.
        /// </summary>
        /// <returns>The axis grouping style.</returns>
        public _Style GetGroupStyle() {
            // Grouping styles are not stored on this axis; callers always receive null.
            return null;
        }

        /// <summary>
        /// Gets the height of the axis.
        /// </summary>
        /// <param name="engine"><see cref="IRenderEngine"/> instance.</param>
        /// <param name="maxWidth">The max width of the axis.</param>
        /// <returns>The height which is computed by IRenderEngine.MeasureString method.</returns>
        public virtual double GetHeight(IRenderEngine engine, double maxWidth) {
            return _renderer.GetHeight(engine, maxWidth);
        }

        /// <summary>
        /// Gets the maximum for the axis.
        /// </summary>
        /// <returns>Gets the axis max value.</returns>
        public double GetMax() {
            // This returns the computed limit held by the renderer, not the Max property, which
            // stays NaN unless a value was set.
            return _renderer.ActualMax;
        }

        /// <summary>
        /// Gets the minimum for the axis.
        /// </summary>
        /// <returns>Gets the axis min value.</returns>
        public double GetMin() {
            return _renderer.ActualMin;
        }

        /// <summary>
        /// Gets the style of the axis.
        /// </summary>
        /// <param name="name">The name of style.</param>
        /// <returns>An instance of <see cref="_Style"/> whose properties corresponding to the properties of this style.</returns>
        public _Style GetStyle(string name = null) {
            // Only the names "MajorGrid", "MinorGrid", "Title" and null get merged with the chart
            // defaults; any other name returns the bare axis style.
            _Style style = null;
            // The chart default is read on every call, so Chart must be set before styles are
            // requested; FlexChart sets it in its constructor and GetAxes.
            _Style styleDefault = ((IStyleProvider)Chart).GetStyle();

            style = Style.ToStyle();

            if (name == "MajorGrid") {
                // Combine is applied from the most specific style to the least, so grid settings
                // win over the axis style, which wins over the chart default.
                _Style majorGridStyle = MajorGridStyle.ToStyle().Combine(style);

                // Ensure that major grid lines are partially transparent (64) by default.
                if (majorGridStyle.Stroke == null && style.Stroke == null && styleDefault.Stroke is int) {
                    var color = System.Drawing.Color.FromArgb((int)styleDefault.Stroke);
                    // FromArgb(64, color) keeps the RGB channels and replaces only the alpha.
                    majorGridStyle.Stroke = System.Drawing.Color.FromArgb(64, color).ToArgb();
                }

                style = majorGridStyle.Combine(styleDefault);
            } else if (name == "MinorGrid") {
                style = MinorGridStyle.ToStyle().Combine(style).Combine(((IStyleProvider)Chart).GetStyle());
            } else if (name == "Title") {
                style = TitleStyle.ToStyle().Combine(style).Combine(((IStyleProvider)Chart).GetStyle());
            } else if (name == null) {
                style = style.Combine(((IStyleProvider)Chart).GetStyle());
            }
            return style;
        }

        /// <summary>
        /// Gets the values of the axis.
        /// </summary>
        /// <returns>A <see cref="List{T}"/> representing the axis values.</returns>
        public List<double> GetValues() {
            return _renderer.GetValues();
        }

        /// <summary>
        /// Layouts the axis with any prescribed axisRect and plotRect.
        /// </summary>
        /// <param name="axisRect">The axis rect.</param>
        /// <param name="plotRect">The plot rect.</param>
        public void Layout(_Rect axisRect, _Rect plotRect) {
            _renderer.Layout(axisRect, plotRect);
        }

        /// <summary>
        /// Renders the axis.
        /// </summary>
        /// <param name="engine"><see cref="IRenderEngine"/> instance to render axis.</param>
        public void Render(IRenderEngine engine) {
            _renderer.Render(engine, 0);
        }

        /// <summary>
        /// Renders the axis.
        /// </summary>
        /// <param name="engine"><see cref="IRenderEngine"/> instance to render axis.</param>
        /// <param name="radarChart">The radar chart.</param>
        public void RenderPolar(IRenderEngine engine, IRadarChart radarChart) {
            _renderer.RenderPolar(engine, radarChart);
        }

        /// <summary>
        /// Sets the chart type.
        /// </summary>
        /// <param name="type">The <see cref="ChartType"/> to set.</param>
        public void SetChartType(ChartType? type) {
            // Per-axis chart types are not supported; this call always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the custom conversion logic.
        /// </summary>
        /// <param name="convert">The custom conversion function.</param>
        /// <param name="convertBack">The custom convert back function.</param>
        public void SetCustomConversion(Func<double, double, double, double> convert, Func<double, double, double, double> convertBack) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the group style.
        /// </summary>
        /// <param name="style">The group style.</param>
        public void SetGroupStyle(_Style style) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the style of axis.
        /// </summary>
        /// <param name="name">The name of style.</param>
        /// <param name="style">The <see cref="_Style"/> instance to set.</param>
        public void SetStyle(_Style style, string name) {
            // Only names that start with "_" are accepted; the prefix is required and a null or
            // unprefixed name throws.
            if (name != null && name.StartsWith("_")) {
                if (style == null) {
                    // A null style is replaced by an empty one, so the target ChartStyle takes on
                    // that empty style's values instead of being reset.
                    style = new _Style();
                }
                if (name == "_MajorGrid") {
                    MajorGridStyle.ApplyStyle(style);
                } else if (name == "_MinorGrid") {
                    MinorGridStyle.ApplyStyle(style);
                } else if (name == "_Title") {
                    TitleStyle.ApplyStyle(style);
                } else if (name == "_") {
                    // A lone "_" targets the main axis style; an unknown name such as "_Foo" is
                    // ignored without error.
                    Style.ApplyStyle(style);
                }
            } else {

                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Update actual limits for axis.
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="dataMin"></param>
        /// <param name="dataMax"></param>
        /// <param name="labels"></param>
        /// <param name="values"></param>
        public void UpdateActualLimits(DataType? dataType, double dataMin, double dataMax, List<string> labels = null, List<double> values = null) {
            // This must run before GetMin, GetMax, GetValues or Convert are used, because those
            // read the limits it computes.
            _renderer.UpdateActualLimits(dataType, dataMin, dataMax, labels, values);
        }
    }
}
