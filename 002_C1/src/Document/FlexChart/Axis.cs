using System;

namespace C1.Document.FlexChart
{
    /// <summary>
    /// Axis.
    /// </summary>
    public class Axis : OwnedObject, C1.Chart.IAxis, C1.Chart.IStyleProvider
    {
        /// <summary>
        /// NaN means the axis is linear rather than logarithmic.
        /// </summary>
        const double LogBaseDefault = Double.NaN;
        const double LabelAngleDefault = 0;

        /// <summary>
        /// NaN origin, range and units leave the values to the renderer's automatic scaling.
        /// </summary>
        double _origin = double.NaN;
        double _labelAngle;
        bool _reversed;
        bool _axisLine;
        bool _labels = true;
        bool _majorGrid;
        bool _minorGrid;
        string _format;
        string _title;
        C1.Chart.Position _position = C1.Chart.Position.Auto;
        C1.Chart.TickMark _majorTickMarks;
        C1.Chart.TickMark _minorTickMarks;
        C1.Chart.AxisLabelAlignment _labelAlignment;
        C1.Chart.OverlappingLabels _overlappingLabels;
        ChartStyle _style = new ChartStyle();
        ChartStyle _majorGridStyle = new ChartStyle();
        ChartStyle _minorGridStyle = new ChartStyle();
        ChartStyle _titleStyle = new ChartStyle();
        C1.Chart.AxisRenderer _renderer;

        /// <summary>
        /// Created on first use and kept for the axis lifetime, so layout state from one render
        /// survives until the next.
        /// </summary>
        internal C1.Chart.AxisRenderer Renderer
        {
            get
            {
                if (this._renderer == null)
                {
                    this._renderer = new C1.Chart.AxisRenderer(this);
                }
                return this._renderer;
            }
        }

        /// <summary>
        /// Assigns the source object to the target object.
        /// </summary>
        /// <param name="source">The object to be used as the source.</param>
        public override void AssignFrom(object source)
        {
            // Sources of any other type are ignored silently rather than rejected.
            var axis = source as Axis;
            if (axis == null)
                return;

            _origin = axis._origin;
            _min = axis._min;
            _max = axis._max;
            _majorUnit = axis._majorUnit;
            _minorUnit = axis._minorUnit;
            _logBase = axis._logBase;
            _labelAngle = axis._labelAngle;
            _reversed = axis._reversed;
            _axisLine = axis._axisLine;
            _labels = axis._labels;
            _majorGrid = axis._majorGrid;
            _minorGrid = axis._minorGrid;
            _format = axis._format;
            _title = axis._title;
            _position = axis._position;
            _majorTickMarks = axis._majorTickMarks;
            _minorTickMarks = axis._minorTickMarks;
            _labelAlignment = axis._labelAlignment;
            _overlappingLabels = axis._overlappingLabels;

            // Styles are copied into the existing instances, never replaced, so references handed
            // out by the style getters stay valid.
            this._style.AssignFrom(axis._style);
            this._majorGridStyle.AssignFrom(axis._majorGridStyle);
            this._minorGridStyle.AssignFrom(axis._minorGridStyle);
            this._titleStyle.AssignFrom(axis._titleStyle);
        }

        /// <summary>
        /// Creates a new default instance of this object.
        /// </summary>
        /// <returns>
        /// A new default instance of this object.
        /// </returns>
        public override object CreateSame()
        {
            // Returns defaults only; the owner is not carried over and must be set by whoever adds
            // the axis.
            return new Axis();
        }

        /// <summary>
        /// Gets the <see cref="Chart"/> that this <see cref="Axis"/> belongs to.
        /// </summary>
        public Chart Owner
        {
            get { return (Chart)base.Owner; }
            internal set { base.Owner = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the Axis should be positioned along the left, top, right, or bottom of the chart.
        /// The default value is <b>Auto</b>.
        /// </summary>
        public C1.Chart.Position Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// Gets or sets the axis origin.<br/>
        /// The axis origin refers to the location of the intersection of the axis and other axis defined in the chart.
        /// </summary>
        public double Origin
        {
            get { return this._origin; }
            set { this._origin = value; }
        }

        double _min = double.NaN;
        double _max = double.NaN;
        double _majorUnit = double.NaN;
        double _minorUnit = double.NaN;
        double _logBase = double.NaN;

        /// <summary>
        /// Gets or sets a value that indicates whether the values
        /// on the axis are displayed in reverse order.
        /// </summary>
        public bool Reversed
        {
            get { return _reversed; }
            set { _reversed = value; }
        }

        /// <summary>
		///	Gets or sets a value that indicates whether the axis labels are displayed.
        /// </summary>
        public bool Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        /// <summary>
        /// Gets or sets the angle of rotation for the axis labels.
        /// </summary>
        public double LabelAngle
        {
            get { return this._labelAngle; }
            set { this._labelAngle = value; }
        }

        /// <summary>
		///	Gets or sets the string like "n2" to be used when rendering the axis labels. <br/>
		/// Format strings are specified as Numeric format strings (see .NET Framework Developer’s Guide for more information).
        /// </summary>
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// Gets or sets the title of the axis.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Gets a reference to <see cref="ChartStyle"/> of title export 
        /// </summary>
        public ChartStyle TitleStyle
        {
            get { return this._titleStyle; }
        }

        /// <summary>
        /// Gets or sets a value that indicates how the tick marks are rendered.
        /// </summary>
        public C1.Chart.TickMark MajorTickMarks
        {
            get { return this._majorTickMarks; }
            set { this._majorTickMarks = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the gridlines are rendered
        /// for the major values of the axis.
        /// </summary>
        public bool MajorGrid
        {
            get { return _majorGrid; }
            set { _majorGrid = value; }
        }

        /// <summary>
        /// Gets a reference to <see cref="ChartStyle"/> of major gridlines export 
        /// </summary>
        public ChartStyle MajorGridStyle
        {
            get { return this._majorGridStyle; }
        }

        /// <summary>
        /// Gets or sets the increment between the major gridlines.
        /// </summary>
        /// <remarks>
        /// Use the NaN or 0 property value to restore the autoscale mode.
        /// </remarks>
        public double MajorUnit
        {
            get { return this._majorUnit; }
            set { this._majorUnit = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates how the tick marks are rendered.
        /// </summary>
        public C1.Chart.TickMark MinorTickMarks
        {
            get { return this._minorTickMarks; }
            set { this._minorTickMarks = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the gridlines are rendered for the minor values of the axis.
        /// </summary>
        public bool MinorGrid
        {
            get { return _minorGrid; }
            set { _minorGrid = value; }
        }


        /// <summary>
        /// Gets a reference to <see cref="ChartStyle"/> of minor gridlines export 
        /// </summary>
        public ChartStyle MinorGridStyle
        {
            get { return this._minorGridStyle; }
        }

        /// <summary>
        /// Gets or sets the increment between the minor ticks on the axis.
        /// </summary>
        public double MinorUnit
        {
            get { return this._minorUnit; }
            set { this._minorUnit = value; }
        }

        /// <summary>
        /// Gets or sets the logarithmic base of the axis.<br/>
        /// Returns <b>NaN</b>, if labels are not logarithmic.
        /// </summary>
        /// <remarks>
        /// Use the NaN property value to restore the linear (not logarithmic) labels.
        /// When the <b>LogBase</b> property value is changed, the values of the <see cref="Min"/> and <see cref="Max"/>
		/// properties also change in accordance with the <see cref="LogBase"/> property value.<br/>
        /// When the axis is logarithmic and the values to display has a large spread,
        /// it may be necessary to decrease the value of the <b>LogBase</b> property so
        /// that small values are not squeezed.
        /// For example, setting the base to 2 or 5 can greatly improve the
        /// display of some charts.
        /// </remarks>
        public double LogBase
        {
            get { return _logBase; }
            set { _logBase = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the axis line is rendered.
        /// </summary>
        public bool AxisLine
        {
            get { return this._axisLine; }
            set { this._axisLine = value; }
        }

        /// <summary>
        /// Gets or sets the alignment of the tick labels.<br/>
        /// The default value of the <see cref="C1.Chart.AxisLabelAlignment"/>.Auto enumeration value means that the alignment will be automatically selected
        /// depending on the <see cref="LabelAngle"/> property value: if the value of this property is positive, the alignment value is Far;
        /// if negative, the alignment value is Near.
        /// </summary>
        public C1.Chart.AxisLabelAlignment LabelAlignment
        {
            get { return _labelAlignment; }
            set { _labelAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the minimal value of the visible range.
        /// </summary>
        public double Min
        {
            get { return this._min; }
            set { this._min = value; }
        }

        /// <summary>
        /// Gets or sets the maximal value of the visible range.
        /// </summary>
        public double Max
        {
            get { return this._max; }
            set { this._max = value; }
        }

        /// <summary>
        /// Gets a reference to <see cref="ChartStyle"/> of <see cref="Axis"/>
        /// </summary>
        public ChartStyle Style
        {
            get { return this._style; }
        }

        /// <summary>
        /// Gets or sets how axis labels can be offset when they overlap others.
        /// </summary>
        public C1.Chart.OverlappingLabels OverlappingLabels
        {
            get { return _overlappingLabels; }
            set { _overlappingLabels = value; }
        }



        /// <summary>
        /// Element styles fall back first to the axis style and then to the owning chart's base
        /// style; an unknown element name yields null.
        /// </summary>
        C1.Chart._Style C1.Chart.IStyleProvider.GetStyle(string elementName)
        {
            // Requires an owner, since the chart supplies the base font and colours.
            C1.Chart._Style chartStyle = ((C1.Chart.IStyleProvider)this.Owner).GetStyle(null);
            C1.Chart._Style style = this.Style._Style;
            if (elementName == "MajorGrid")
            {
                C1.Chart._Style r = this.MajorGridStyle._Style.Combine(style, false);
                // With no grid stroke of its own, the major grid takes the chart foreground colour
                // at alpha 64 of 255, so the lines draw fainter than the text.
                if (r.Stroke == null && chartStyle.Stroke is int)
                {
                    var baseColor = C1.Interop.C1Colors.FromArgb((int)chartStyle.Stroke);
                    r.Stroke = C1.Interop.C1Colors.ToArgb(64, baseColor.R, baseColor.G, baseColor.B);
                }
                return r.Combine(chartStyle, false);
            }
            else if (elementName == "MinorGrid")
                return this.MinorGridStyle._Style.Combine(style, false).Combine(chartStyle, false);
            else if (elementName == "Title")
                return this.TitleStyle._Style.Combine(style, false).Combine(chartStyle, false);
            else if (String.IsNullOrEmpty(elementName))
                return style.Combine(chartStyle, false);
            else
                return null;
        }

        void C1.Chart.IStyleProvider.SetStyle(C1.Chart._Style style, string elementClassName)
        {
            throw new NotImplementedException();
        }

        string C1.Chart.IAxis.Binding
        {
            get { return null; }
        }

        System.Collections.IEnumerable C1.Chart.IAxis.ItemsSource
        {
            get { return null; }
        }

        double C1.Chart.IAxis.Convert(double value)
        {
            return this.Renderer.Convert(value);
        }

        double C1.Chart.IAxis.ConvertBack(double value)
        {
            return this.Renderer.ConvertBack(value);
        }

        double C1.Chart.IAxis.GetMin()
        {
            return this.Renderer.ActualMin;
        }

        double C1.Chart.IAxis.GetMax()
        {
            return this.Renderer.ActualMax;
        }

        double C1.Chart.IAxis.GetHeight(C1.Chart.IRenderEngine re, double maxWidth)
        {
            return this.Renderer.GetHeight(re, maxWidth);
        }

        void C1.Chart.IAxis.Layout(C1.Chart._Rect dataRect, C1.Chart._Rect plotRect)
        {
            this.Renderer.Layout(dataRect, plotRect);
        }

        void C1.Chart.IAxis.Render(C1.Chart.IRenderEngine re)
        {
            // Always renders with a zero offset.
            this.Renderer.Render(re, 0);
        }

        void C1.Chart.IAxis.RenderPolar(C1.Chart.IRenderEngine re, C1.Chart.IRadarChart chart)
        {
            this.Renderer.RenderPolar(re, chart);
        }

        void C1.Chart.IAxis.UpdateActualLimits(C1.Chart.DataType? type, double min, double max, System.Collections.Generic.List<string> labelOrder, System.Collections.Generic.List<double> labelOrderedByValue)
        {
            this.Renderer.UpdateActualLimits(type, min, max, labelOrder, labelOrderedByValue);
        }

        string C1.Chart.IAxis.FormatValue(double value)
        {
            return this.Renderer.FormatValue(value);
        }

        void C1.Chart.IAxis.SetCustomConversion(Func<double, double, double, double> rounding, Func<double, double, double, double> height)
        {
            this.Renderer.SetCustomConversion(rounding, height);
        }

        System.Collections.Generic.List<double> C1.Chart.IAxis.GetValues()
        {
            return this.Renderer.GetValues();
        }

        /// <summary></summary>
        C1.Chart.Position C1.Chart.IAxis.Position => this.Position;

        /// <summary></summary>
        C1.Chart.AxisType C1.Chart.IAxis.AxisType
        {
            // Any axis other than the owner's X axis reports itself as Y.
            get { return this.Owner.AxisX == this ? C1.Chart.AxisType.X : C1.Chart.AxisType.Y; }
        }

        /// <summary></summary>
        double C1.Chart.IAxis.Origin => this.Origin;

        /// <summary></summary>
        bool C1.Chart.IAxis.Reversed => this.Reversed;

        /// <summary></summary>
        bool C1.Chart.IAxis.Labels => this.Labels;

        /// <summary></summary>
        C1.Chart.TickMark C1.Chart.IAxis.MajorTickMarks => this.MajorTickMarks;

        /// <summary></summary>
        bool C1.Chart.IAxis.MajorGrid => this.MajorGrid;

        /// <summary></summary>
        double C1.Chart.IAxis.MajorUnit => this.MajorUnit;

        /// <summary></summary>
        C1.Chart.TickMark C1.Chart.IAxis.MinorTickMarks => this.MinorTickMarks;

        /// <summary></summary>
        bool C1.Chart.IAxis.MinorGrid => this.MinorGrid;

        /// <summary></summary>
        double C1.Chart.IAxis.MinorUnit => this.MinorUnit;

        /// <summary></summary>
        double C1.Chart.IAxis.LogBase => this.LogBase;

        /// <summary></summary>
        bool C1.Chart.IAxis.AxisLine => this.AxisLine;

        /// <summary></summary>
        C1.Chart.AxisLabelAlignment C1.Chart.IAxis.LabelAlignment => this.LabelAlignment;

        /// <summary></summary>
        double C1.Chart.IAxis.LabelAngle => this.LabelAngle;

        /// <summary></summary>
        double C1.Chart.IAxis.Min => this.Min;

        /// <summary></summary>
        double C1.Chart.IAxis.Max => this.Max;

        /// <summary></summary>
        string C1.Chart.IAxis.Format => this.Format;

        /// <summary></summary>
        string C1.Chart.IAxis.Title => this.Title;

        /// <summary></summary>
        int C1.Chart.IAxis.StaggeredLines { get { return 1; } }

        /// <summary></summary>
        C1.Chart.OverlappingLabels C1.Chart.IAxis.OverlappingLabels => this.OverlappingLabels;

        /// <summary></summary>
        C1.Chart._Size C1.Chart.IAxis.AnnoSize {
            // Stored on the renderer, so the value is shared with the layout state created lazily
            // above.
            get { return this.Renderer.AnnoSize; }
            set { this.Renderer.AnnoSize = value; }
        }

        /// <summary></summary>
        bool C1.Chart.IAxis.HasOrigin { get; set; }

        /// <summary></summary>
        C1.Chart._Size C1.Chart.IAxis.DesiredSize { get; set; }

        /// <summary></summary>
        C1.Chart.IChart C1.Chart.IAxis.Chart { get { return this.Owner; } set { throw new NotImplementedException(); } }

        /// <summary></summary>
        C1.Chart._Rect C1.Chart.IAxis.Rect { get { return this.Renderer.AxisRect; } }

        /// <summary></summary>
        System.Collections.Generic.Dictionary<double, string> C1.Chart.IAxis.CustomLabels { get; set; }

        string C1.Chart.IAxis.PlotAreaName { get { return null; } }

        void C1.Chart.IAxis.SetChartType(C1.Chart.ChartType? chartType)
        {
        }

        C1.Chart._Style C1.Chart.IAxis.GetGroupStyle()
        {
            return null;
        }

        void C1.Chart.IAxis.SetGroupStyle(C1.Chart._Style style)
        {
        }

        /// <summary></summary>
        string C1.Chart.IAxis.GroupNames { get; set; }

        /// <summary></summary>
        string C1.Chart.IAxis.GroupItemsPath { get; set; }

        /// <summary></summary>
        C1.Chart.AxisGroupSeparator C1.Chart.IAxis.GroupSeparator { get; set; }

        /// <summary></summary>
        C1.Chart.IAxisGroupProvider C1.Chart.IAxis.GroupProvider { get; set; }

        /// <summary></summary>
        C1.Chart.AxisLabelAlignment C1.Chart.IAxis.GroupTitleAlignment { get; set; }

        /// <summary></summary>
        int C1.Chart.IAxis.GroupVisibilityLevel { get { return 0; } set { } }

        /// <summary></summary>
        int C1.Chart.IAxis.TickLength { get { return 4; } set { } }

        /// <summary></summary>
        bool C1.Chart.IAxis.LabelMin { get; set; }

        /// <summary></summary>
        bool C1.Chart.IAxis.LabelMax { get; set; }

        /// <summary></summary>
        C1.Chart.TimeUnits C1.Chart.IAxis.TimeUnit { get; set; }
    }
}
