using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;

using C1.Chart;

using System.Drawing.Design;

using System.Resources;
using C1.Win.Chart.Interaction;
using C1.Win.Chart.Localization;
using System.Collections;


namespace C1.Win.Chart
{
	/// <summary>
	/// Represents a charting axis.
	/// </summary>
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class Axis : IAxis2, IAxis, IStyleProvider
	{
		double _origin = double.NaN;
		bool _reversed;
		bool _labels = true;
		double _angle;
		double _min = double.NaN;
		double _max = double.NaN;
		bool _labelMaxVal;
		bool _labelMinVal;
		string _format = "";
		string _title = "";
		double _titleAngle = double.NaN;
		bool _round;

		/// <summary>
		/// Labels sit on a single line by default.
		/// </summary>
		int _staggered = 1;
		int _tickLen = 4;
		TickMark _majorTicks = TickMark.Outside;

		Position _position = Position.Auto;
		bool _major = false;
		double _majorUnit = double.NaN;
		TickMark _minorTicks = TickMark.None;
		bool _minor = false;
		double _minorUnit = double.NaN;
		TimeUnits _timeUnit;
		double _logBase = double.NaN;
		bool _line = true;
		AxisType _type;
		OverlappingLabels _overlap;
		ChartStyle _axisStyle, _groupStyle, _majorStyle, _minorStyle, _titleStyle;
		internal AxisRenderer renderer;
		object _dataSource;
		/// <summary>
		/// This default pairs a value member with a text member taken from each DataSource item.
		/// </summary>
		string _bindings = "Value,Text";
		string _plotAreaName;
		AxisScrollbar _axisScrollbar;
		/// <summary>
		/// These hold the limits last passed to UpdateActualLimits, which can differ from the
		/// renderer's ActualMin and ActualMax.
		/// </summary>
		double _minActual;
		double _maxActual;

		System.ICustomFormatter _customFormatter;
		internal static int InitialTickLength = 4;

        string _groupNames;
        string _groupItemsPath;
        AxisGroupSeparator _groupSeparator;
        IAxisGroupProvider _groupProvider;
        AxisLabelAlignment _groupTitleAlignment;
        int _groupVisibilityLevel;

        /// <summary>
        /// Starts at InitialTickLength (4), which matches the initial _tickLen, so a fresh axis has
        /// no tick length to persist.
        /// </summary>
        internal int _tickLengthDefaultValueP = InitialTickLength;

        /// <summary>
        /// Occurs when the actual axis range changes.
        /// </summary>
        public event EventHandler RangeChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="Axis"/> class.
        /// </summary>
        public Axis()
		{
			_axisStyle = new ChartStyle();
			// Each sub-style forwards its own changes here, so editing a property of Style,
			// GroupStyle, the grid styles or TitleStyle redraws the chart just as an axis setter
			// does.
			_axisStyle.PropertyChanged += delegate (object s, System.ComponentModel.PropertyChangedEventArgs e)
			{
				OnPropertyChanged();
			};

            _groupStyle = new ChartStyle();
            _groupStyle.PropertyChanged += delegate (object s, System.ComponentModel.PropertyChangedEventArgs e)
            {
                OnPropertyChanged();
            };

            _majorStyle = new ChartStyle("Font");
			_majorStyle.PropertyChanged += delegate (object s, System.ComponentModel.PropertyChangedEventArgs e)
			{
				OnPropertyChanged();
			};

			_minorStyle = new ChartStyle("Font");
			_minorStyle.PropertyChanged += delegate (object s, System.ComponentModel.PropertyChangedEventArgs e)
			{
				OnPropertyChanged();
			};
			_titleStyle = new ChartStyle();
			_titleStyle.PropertyChanged += delegate (object s, System.ComponentModel.PropertyChangedEventArgs e)
			{
				OnPropertyChanged();
			};
			// The renderer is created last, after all five styles exist.
			renderer = new AxisRenderer(this);
		}

		/// <summary>
		/// Converts the chart data value into the relative axis location (0..1).
		/// </summary>
		/// <param name="val">The chart value to convert.</param>
		/// <returns>The relative axis location (0..1).</returns>
		public double Convert(double val)
		{
			return renderer.Convert(val);
		}

		/// <summary>
		/// Converts the relative axis location (0..1) into the chart data value.
		/// </summary>
		/// <param name="val">The relative axis location (0..1).</param>
		/// <returns>The value represented by the axis location.</returns>
		public double ConvertBack(double val)
		{
			return renderer.ConvertBack(val);
		}

		/// <summary>
		/// Gets or sets the axis position.
		/// </summary>
		[DefaultValue(Position.Auto)]
		[C1Description("Axis.Position", "Gets or sets the axis position.")]
		public Position Position
		{
			get { return _position; }
			set
			{
				if (_position != value)
				{
					_position = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the axis type.
		/// </summary>
		[C1Description("Axis.AxisType", "Gets or sets the axis type.")]
		public virtual AxisType AxisType
		{
			get { return _type; }
			internal set { _type = value; }
		}

		/// <summary>
		/// Gets or sets the value at which an axis crosses the perpendicular axis.
		/// </summary>
        [DefaultValue(double.NaN)]
		[C1Description("Axis.Origin", "Gets or sets the value at which an axis crosses the perpendicular axis.")]
		public double Origin
		{
			get { return _origin; }
			set
			{
				if (_origin != value)
				{
					_origin = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the axis is reversed (top to bottom or right to left).
		/// </summary>
        [DefaultValue(false)]
		[C1Description("Axis.Reversed", "Gets or sets a value indicating whether the axis is reversed (top to bottom or right to left).")]
		public bool Reversed
		{
			get { return _reversed; }
			set
			{
				if (_reversed != value)
				{
					_reversed = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the axis labels are visible.
		/// </summary>
        [DefaultValue(true)]
		[C1Description("Axis.Labels", "Gets or sets a value indicating whether the axis labels are visible.")]
		public bool Labels
		{
			get { return _labels; }
			set
			{
				if (_labels != value)
				{
					_labels = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the rotation angle of the axis labels.
		/// </summary>
        [DefaultValue(0.0)]
		[C1Description("Axis.LabelAngle", "Gets or sets the rotation angle of the axis labels.")]
		public double LabelAngle
		{
			get { return _angle; }
			set
			{
				if (_angle != value)
				{
					_angle = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the minimum axis value is always labeled.
		/// </summary>
        [C1Description("Axis.LabelMin", "Gets or sets whether the minimum axis value is always labeled.")]
        [DefaultValue(false)]
		public bool LabelMin
		{
			get { return _labelMinVal; }
			set
			{
				if (_labelMinVal != value)
				{
					_labelMinVal = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the maximum axis value is always labeled.
		/// </summary>
        [C1Description("Axis.LabelMax", "Gets or sets whether the maximum axis value is always labeled.")]
        [DefaultValue(false)]
        public bool LabelMax
		{
			get { return _labelMaxVal; }
			set
			{
				if (_labelMaxVal != value)
				{
					_labelMaxVal = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the format string used for the axis labels.
		/// </summary>
		[DefaultValue("")]
		[C1Description("Axis.Format", "Gets or sets the format string used for the axis labels.")]
		public string Format
		{
			get { return _format; }
			set
			{
				if (_format != value)
				{
					_format = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the title text shown next to the axis.
		/// </summary>
		[DefaultValue("")]
		[C1Description("Axis.Title", "Gets or sets the title text shown next to the axis.")]
		public string Title
		{
			get { return _title; }
			set
			{
				if (_title != value)
				{
					_title = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the tick length.
		/// </summary>
		[C1Description("Axis.TickLength", "Gets or sets the tick length.")]
        public int TickLength
		{
			get { return _tickLen; }
			set
			{
				if (_tickLen != value)
				{
					_tickLen = value;
					OnPropertyChanged();
				}
			}
		}

		#region ** DesignTime support

		internal int DefaultTickLength
		{
			// This is a per-instance default rather than a DefaultValue attribute, so the owner
			// can give an axis a different default tick length. Serialization and reset follow
			// whatever value is set here.
			get { return _tickLengthDefaultValueP; }
			set { _tickLengthDefaultValueP = value; }
		}

		/// <summary>
		/// Determines whether the <see cref="TickLength"/> property should be persisted.
		/// </summary>
		/// <returns>True if the value is to be persisted.</returns>
		protected internal bool ShouldSerializeTickLength()
		{
			// object.Equals compares the two boxed ints by value, so the property is persisted
			// only when it differs from the current default.
			return !object.Equals(TickLength, DefaultTickLength);
		}

		/// <summary>
		/// Resets the <see cref="TickLength"/> property to the default value.
		/// </summary>
		protected internal void ResetTickLength()
		{
			TickLength = DefaultTickLength;
		}

		#endregion

        /// <summary>
        /// Gets the axis title style.
        /// </summary>
		[C1Description("Axis.TitleStyle", "Gets the axis title style.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartStyle TitleStyle
		{
			get { return _titleStyle; }
		}

		/// <summary>
		/// Gets or sets the location of the axis tick marks.
		/// </summary>
		[DefaultValue(TickMark.Outside)]
		[C1Description("Axis.MajorTickMarks", "Gets or sets the location of the axis tick marks.")]
        public TickMark MajorTickMarks
		{
			get { return _majorTicks; }
			set
			{
				if (_majorTicks != value)
				{
					_majorTicks = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the axis includes grid lines.
		/// </summary>
		[DefaultValue(false)]
		[C1Description("Axis.MajorGrid", "Gets or sets a value indicating whether the axis includes grid lines.")]
        public bool MajorGrid
		{
			get { return _major; }
			set
			{
				if (_major != value)
				{
					_major = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets the major grid style.
		/// </summary>
		[C1Description("Axis.MajorGridStyle", "Gets the major grid style.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartStyle MajorGridStyle
		{
			get { return _majorStyle; }
		}

		/// <summary>
		/// Gets or sets the number of units between axis labels.
		/// </summary>
		[DefaultValue(double.NaN)]
		[C1Description("Axis.MajorUnit", "Gets or sets the number of units between axis labels.")]
        public double MajorUnit
		{
			get { return _majorUnit; }
			set
			{
				if (_majorUnit != value)
				{
					_majorUnit = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the location of the axis minor tick marks.
		/// </summary>
		[DefaultValue(TickMark.None)]
		[C1Description("Axis.MinorTickMarks", "Gets or sets the location of the axis minor tick marks.")]
        public TickMark MinorTickMarks
		{
			get { return _minorTicks; }
			set
			{
				if (_minorTicks != value)
				{
					_minorTicks = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the axis includes minor grid lines.
		/// </summary>
		[DefaultValue(false)]
		[C1Description("Axis.MinorGrid", "Gets or sets a value indicating whether the axis includes minor grid lines.")]
        public bool MinorGrid
		{
			get { return _minor; }
			set
			{
				if (_minor != value)
				{
					_minor = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets the minor grid style.
		/// </summary>
		[C1Description("Axis.MinorGridStyle", "Gets the minor grid style.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartStyle MinorGridStyle
		{
			get { return _minorStyle; }
		}

		/// <summary>
		/// Gets or sets the number of units between minor ticks and grid lines.
		/// </summary>
		[DefaultValue(double.NaN)]
		[C1Description("Axis.MinorUnit", "Gets or sets the number of units between minor ticks and grid lines.")]
        public double MinorUnit
		{
			get { return _minorUnit; }
			set
			{
				if (_minorUnit != value)
				{
					_minorUnit = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the units for a time based axis.
		/// </summary>
		[C1Description("Axis.TimeUnit", "Gets or sets the units for a time based axis.")]
		public C1.Chart.TimeUnits TimeUnit
		{
			get { return _timeUnit; }
			set
			{
				if (_timeUnit != value)
				{
					_timeUnit = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the logarithmic base of the axis.
		/// </summary>
		[DefaultValue(double.NaN)]
		[C1Description("Axis.LogBase", "Gets or sets the logarithmic base of the axis.")]
		public double LogBase
		{
			get { return _logBase; }
			set
			{
				if (_logBase != value)
				{
					_logBase = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the axis line is visible.
		/// </summary>
        [C1Description("Axis.AxisLine", "Gets or sets a value indicating whether the axis line is visible.")]
		public bool AxisLine
		{
			get { return _line; }
			set
			{
				if (_line != value)
				{
					_line = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the alignment of axis labels.
		/// </summary>
		[DefaultValue(AxisLabelAlignment.Center)]
		[C1Description("Axis.LabelAlignment", "Gets or sets the alignment of axis labels.")]
        public AxisLabelAlignment LabelAlignment
		{
			get { return _labelAlignment; }
			set
			{
				if (_labelAlignment != value)
				{
					_labelAlignment = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum value shown on the axis.
		/// </summary>
		[DefaultValue(double.NaN)]
		[C1Description("Axis.Min", "Gets or sets the minimum value shown on the axis.")]
		public double Min
		{
			get { return _min; }
			set
			{
				// Double setters compare with !=, and NaN != NaN is true. So assigning NaN while
				// the value is already NaN still counts as a change and redraws. The same holds
				// for Max, Origin, MajorUnit, MinorUnit, LogBase and TitleAngle.
				if (_min != value)
				{
					_min = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum value shown on the axis.
		/// </summary>
		[DefaultValue(double.NaN)]
		[C1Description("Axis.Max", "Gets or sets the maximum value shown on the axis.")]
		public double Max
		{
			get { return _max; }
			set
			{
				if (_max != value)
				{
					_max = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of staggered lines for axis labels.
		/// </summary>
		[DefaultValue(1)]
		[C1Description("Axis.StaggeredLines", "Gets or sets the number of staggered lines for axis labels.")]
		public int StaggeredLines
		{
			get { return _staggered; }
			set
			{
				if (_staggered != value)
				{
					_staggered = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets the axis style.
		/// </summary>
		[C1Description("Axis.Style", "Gets the axis style.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartStyle Style
		{
			get { return _axisStyle; }
		}

		/// <summary>
		/// Gets the axis group style.
		/// </summary>
		[C1Description("Axis.GroupStyle", "Gets the axis group style.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartStyle GroupStyle
		{
			get { return _groupStyle; }
		}

        /// <summary>
        /// Gets the current axis minimum.
        /// </summary>
		[C1Description("Axis.ActualMin", "Gets the current axis minimum.")]
		public double ActualMin
		{
			get { return renderer.ActualMin; }
		}

		/// <summary>
		/// Gets the current axis maximum.
		/// </summary>
		[C1Description("Axis.ActualMax", "Gets the current axis maximum.")]
		public double ActualMax
		{
			get { return renderer.ActualMax; }
		}

		/// <summary>
		/// Gets the actual axis major unit.
		/// </summary>
		[C1Description("Axis.ActualMajorUnit", "Gets the actual axis major unit.")]
		public double ActualMajorUnit
		{
			get { return renderer.ActualMajorUnit; }
		}

		/// <summary>
		/// Gets the actual axis minor unit.
		/// </summary>
		[C1Description("Axis.ActualMinorUnit", "Gets the actual axis minor unit.")]
		public double ActualMinorUnit
		{
			get { return renderer.ActualMinorUnit; }
		}

		/// <summary>
		/// Gets or sets a value indicating how to handle the overlapping axis labels.
		/// </summary>
		[DefaultValue(OverlappingLabels.Auto)]
        [C1Description("Axis.OverlappingLabels", "Gets or sets a value indicating how to handle the overlapping axis labels.")]
        public OverlappingLabels OverlappingLabels
		{
			get { return _overlap; }
			set
			{
				if (_overlap != value)
				{
					_overlap = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the items source for the axis labels.
		/// </summary>
		[C1Description("Axis.DataSource", "Gets or sets the items source for the axis labels.")]
        [TypeConverter(typeof(DataSourceConverter))]
        public object DataSource
		{
			get { return _dataSource; }
			set
			{
				// The comparison is by reference. Assigning the same instance again does not
				// redraw, but a different instance with equal contents does.
				if (_dataSource != value)
				{
					_dataSource = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the comma-separated property names for the DataSource property to use in axis labels.
		/// </summary>
        [DefaultValue("Value,Text")]
		[C1Description("Axis.Binding", "Gets or sets the comma-separated property names for the DataSource property to use in axis labels.")]
		public string Binding
		{
			get { return _bindings; }
			set
			{
				if (_bindings != value)
				{
					_bindings = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of plot area for the axis.
		/// </summary>
		[C1Description("Axis.PlotAreaName", "Gets or sets the name of plot area for the axis.")]
		public string PlotAreaName
		{
			get { return _plotAreaName; }
			set
			{
				if (_plotAreaName != value)
				{
					_plotAreaName = value;
					OnPropertyChanged();
				}
			}
		}

        /// <summary>
        /// Gets or sets whether the automatic axis limits should be rounded.
        /// </summary>
        [C1Description("Axis.RoundLimits", "Gets or sets whether the automatic axis limits should be rounded.")]
        [DefaultValue(false)]
		public bool RoundLimits
		{
			get { return _round; }
			set
			{
				if (_round != value)
				{
					_round = value;
					OnPropertyChanged();
				}
			}
		}

        /// <summary>
        /// Gets or sets the rotation angle of the axis title.
        /// </summary>
		[DefaultValue(double.NaN)]
		[C1Description("Axis.TitleAngle", "Gets or sets the rotation angle of the axis title.")]
		public double TitleAngle
		{
			get { return _titleAngle; }
			set
			{
				if (_titleAngle != value)
				{
					_titleAngle = value;
					OnPropertyChanged();
				}
			}
		}

		internal AxisScrollbar Scrollbar
		{
			get { return _axisScrollbar; }
			set
			{
				// Null is ignored, so once a scrollbar is assigned this setter cannot clear it; it
				// can only be replaced by another instance.
				if (value != null && value != _axisScrollbar)
				{
					_axisScrollbar = value;
					OnPropertyChanged();
				}
			}
		}

        /// <summary>
        /// Gets or sets the custom formatter for the axis labels.
        /// </summary>
        /// <remarks>
        /// If the custom formatter is set, the axis ignores the <see cref="Format"/>property value.
        /// </remarks>
		public System.ICustomFormatter Formatter
		{
			get
			{
				return _customFormatter;
			}
			set
			{
				if (_customFormatter != value)
				{
					_customFormatter = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// These return the limits last supplied to UpdateActualLimits, not the renderer's computed
		/// range; ActualMin and ActualMax give the computed range.
		/// </summary>
		internal double LastMin { get { return _minActual; } }
		internal double LastMax { get { return _maxActual; } }

		#region IAxis2

		double IAxis.GetMin()
		{
			return renderer.ActualMin;
		}

		double IAxis.GetMax()
		{
			return renderer.ActualMax;
		}

		/// <summary>
		/// Every setter stores its new value before calling this, so the redraw reads the new
		/// state. When Chart is not a FlexChart, including when it is null, the change is stored
		/// but nothing is redrawn.
		/// </summary>
		void OnPropertyChanged()
		{
			var chart = Chart as FlexChart;
			if (chart != null)
				chart.Redraw();
		}

		void OnRangeChanged()
		{
			RangeChanged?.Invoke(this, new EventArgs());
		}

		bool IAxis.HasOrigin { get; set; }

		[Browsable(false)]
		_Size IAxis.DesiredSize { get; set; }

		internal List<IEnumerable<DoubleRange>> GroupedLabels
		{
			get
			{
				return renderer != null ? renderer.AxisGroupedLabels : null;
			}
			set
			{
				// Without a renderer the setter does nothing, and the getter returns null.
				// Assigning the same list instance is not treated as a change.
				if (renderer != null && renderer.AxisGroupedLabels != value)
				{
					renderer.AxisGroupedLabels = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets the height of the axis (including scrollbar)
		/// </summary>
		/// <param name="engine">The render engine.</param>
		/// <param name="maxWidth">The maximum width.</param>
		/// <returns>The height of the axis.</returns>
		protected virtual double GetHeight(IRenderEngine engine, double maxWidth)
		{
			// A hidden or absent scrollbar adds nothing. On the X axis the scrollbar's Height is
			// its thickness; on other axes its Width is. The margin is added on both sides. For
			// example, Height 16 and Margin.All 2 add 20.
			int scHeight = 0;
			if (_axisScrollbar?.Visible ?? false) {
				scHeight = AxisType == AxisType.X ? _axisScrollbar.Height : _axisScrollbar.Width;
				scHeight += 2 * _axisScrollbar.Margin.All;
			}

			return renderer.GetHeight(engine, maxWidth) + scHeight;
		}

		double IAxis.GetHeight(IRenderEngine a, double b)
		{
			return GetHeight(a, b);
		}

		[Browsable(false)]
		_Size IAxis.AnnoSize
		{
			get { return renderer.AnnoSize; }
			set { renderer.AnnoSize = value; }
		}

		[Browsable(false)]
		double IAxis2.MarginLeft
		{
			get { return renderer.MarginLeft; }
		}
		[Browsable(false)]
		double IAxis2.MarginRight
		{
			get { return renderer.MarginRight; }
		}
		[Browsable(false)]
		double IAxis2.MarginTop
		{
			get { return renderer.MarginTop; }
		}
		[Browsable(false)]
		double IAxis2.MarginBottom
		{
			get { return renderer.MarginBottom; }
		}
		[Browsable(false)]
		bool IAxis2.HasHeader
		{
			get { return renderer.HasHeader; }
		}

		void IAxis.Layout(_Rect a, _Rect b)
		{
			renderer.Layout(a, b);
		}

		void IAxis.Render(IRenderEngine a)
		{
			// Only an inside scrollbar passes its thickness to the renderer; every other case
			// passes 0. This branch checks Position, not Visible, while GetHeight checks Visible,
			// not Position.
			if (_axisScrollbar?.Position == AxisScrollbar.ScrollbarPosition.Inside)
			{
				int h = AxisType == AxisType.X ? _axisScrollbar.Height : _axisScrollbar.Width;
				renderer.Render(a, h);
			}
			else
			{
				renderer.Render(a, 0);
			}
		}


		void IAxis.RenderPolar(IRenderEngine a, IRadarChart b)
		{
			renderer.RenderPolar(a, b);
		}

		/// <summary>
		/// Stores the incoming limits before the renderer runs, so LastMin and LastMax always
		/// report what the caller passed in, even if the renderer adjusts the range.
		/// </summary>
		void IAxis.UpdateActualLimits(DataType? a, double b, double c, List<string> d, List<double> e)
		{
			_minActual = b;
			_maxActual = c;
			// The renderer's previous limits must be read before UpdateActualLimits runs; read
			// afterwards, they would already hold the new range. RangeChanged fires when the
			// previous renderer range differs from the new renderer range. For example, previous
			// 0..100 with new 0..100 raises nothing, and new 0..120 raises the event
			// once.
			double amin = renderer.ActualMin, amax = renderer.ActualMax;
			renderer.UpdateActualLimits(a, b, c, d, e);
			if (amin != renderer.ActualMin || amax != renderer.ActualMax) OnRangeChanged();
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public IChart Chart { get; set; }

		_Rect IAxis.Rect
		{
			get { return renderer.AxisRect; }
		}

		string IAxis.FormatValue(double a)
		{
			return renderer.FormatValue(a);
		}

		void IAxis.SetCustomConversion(Func<double, double, double, double> a, Func<double, double, double, double> b)
		{
			renderer.SetCustomConversion(a, b);
		}

		Dictionary<double, string> IAxis.CustomLabels
		{
			get { return renderer.CustomLabels; }
			set { renderer.CustomLabels = value; }
		}

		IEnumerable IAxis.ItemsSource
		{
			// Returns null when the data source is not enumerable.
			get { return DataSource as IEnumerable; }
		}

		List<double> IAxis.GetValues()
		{
			return renderer.GetValues();
		}

		string IAxis.PlotAreaName
		{
			get { return PlotAreaName; }
		}

		_Style IStyleProvider.GetStyle(string a)
		{
			_Style s = null;
			// Names starting with an underscore return only the axis's own stored style, with
			// nothing merged in. "_" alone is the axis style. An unknown underscore name returns
			// null.
			if (a != null && a.StartsWith("_"))
			{
				if (a == "_MajorGrid")
					s = MajorGridStyle.ToStyle();
				else if (a == "_MinorGrid")
					s = MinorGridStyle.ToStyle();
				else if (a == "_Title")
					s = TitleStyle.ToStyle();
				else if (a == "_")
					s = Style.ToStyle();
			}
			else
			{
				// Unprefixed names return a merged style: the named style first, then the axis
				// style, then the chart's base style. This path needs Chart to be set and to
				// implement IStyleProvider. Any other unprefixed name returns the axis style
				// alone, not merged with the chart.
				var chartStyle = ((IStyleProvider)Chart).GetStyle(null);
				s = Style.ToStyle();
				if (a == "MajorGrid")
				{
					_Style s2 = MajorGridStyle.ToStyle().Combine(s);
					// When neither the grid style nor the axis style sets a stroke and the chart
					// stroke is an ARGB int, the grid uses the chart stroke colour at alpha 64 out
					// of 255. For example, opaque 0xFF336699 becomes 0x40336699, so grid lines
					// stay fainter than the axis line.
					if (s2.Stroke == null && s.Stroke == null && chartStyle.Stroke is int)
					{
						Color c = Color.FromArgb((int)chartStyle.Stroke);
						s2.Stroke = Color.FromArgb(64, c).ToArgb();
					}
					s = s2.Combine(chartStyle);
				}
				else if (a == "MinorGrid")
					s = MinorGridStyle.ToStyle().Combine(s).Combine(((IStyleProvider)Chart).GetStyle(null));
				else if (a == "Title")
					s = TitleStyle.ToStyle().Combine(s).Combine(((IStyleProvider)Chart).GetStyle(null));
				else if (a == null)
					s = s.Combine(((IStyleProvider)Chart).GetStyle(null));
			}
			return s;
		}

		void IStyleProvider.SetStyle(_Style a, string b)
		{
			// Only underscore-prefixed names are written back; unprefixed names are ignored. A
			// null style is replaced by an empty one so FromStyle always gets an instance.
			if (b != null && b.StartsWith("_"))
			{
				if (a == null)
					a = new _Style();
				if (b == "_MajorGrid")
					MajorGridStyle.FromStyle(a);
				else if (b == "_MinorGrid")
					MinorGridStyle.FromStyle(a);
				else if (b == "_Title")
					TitleStyle.FromStyle(a);
				else if (b == "_")
					Style.FromStyle(a);
			}
		}
		/// <summary>
		/// GroupStyle is created in the constructor and never reassigned, so this returns the
		/// converted group style.
		/// </summary>
		_Style IAxis.GetGroupStyle()
		{
			if (GroupStyle != null)
				return GroupStyle.ToStyle();
			return null;
		}

		void IAxis.SetGroupStyle(_Style a)
		{
			// Unlike SetStyle, the argument is passed on without replacing null.
			GroupStyle.FromStyle(a);
		}

        /// <summary>
        /// Gets or sets the group names.
        /// </summary>
        [C1Category("Data")]
        [DefaultValue(null)]
        [C1Description("Axis.GroupItemsPath", "Gets or sets the group names.")]
        public string GroupNames
        {
            get
            {
                return _groupNames;
            }
            set
            {
                // Unlike the other setters, this has no equality check. Every assignment, even of
                // the same string, drops the cached grouped labels and redraws, so grouping is
                // rebuilt from the new names.
                _groupNames = value;
                if (renderer != null)
                    renderer.AxisGroupedLabels = null;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the items path.
        /// </summary>
        [C1Category("Data")]
        [DefaultValue(null)]
        [C1Description("Axis.GroupItemsPath", "Gets or sets the items path.")]
        public string GroupItemsPath
        {
            get
            {
                return _groupItemsPath;
            }
            set
            {
                // Same rule as GroupNames: any assignment discards the cached grouped labels and
                // redraws.
                _groupItemsPath = value;
                if (renderer != null)
                    renderer.AxisGroupedLabels = null;
                OnPropertyChanged();
            }
        }

        internal AxisScrollbar Interactor { get; set; }
        internal AxisRenderer AxisRow { get { return renderer; } }
        internal double _listMin { get { return _minActual; } }
        internal double _listMax { get { return _maxActual; } }

        internal ChartType? AxisChartType
        {
            get
            {
                return renderer?.ChartType;
            }
            set
            {
                // Changing the chart type through here or SetChartType does not redraw.
                if (renderer != null && renderer.ChartType != value)
                {
                    renderer.ChartType = value;
                }
            }
        }

        /// <summary>
        /// Sets the chart type.
        /// </summary>
        public void SetChartType(ChartType? type)
        {
            // Assigns without an equality check and without a redraw.
            if (renderer != null)
                renderer.ChartType = type;
        }

        /// <summary>
        /// Gets or sets the group separators.
        /// </summary>
        [C1Description("Axis.GroupSeparator", "Gets or sets the group separators.")]
        public AxisGroupSeparator GroupSeparator
        {
            get
            {
                return _groupSeparator;
            }
            set
            {
                if (_groupSeparator != value)
                {
                    _groupSeparator = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the group provider.
        /// </summary>
        [C1Description("Axis.GroupProvider", "Gets or sets the group provider.")]
        public IAxisGroupProvider GroupProvider
        {
            get
            {
                return _groupProvider;
            }
            set
            {
                if (_groupProvider != value)
                {
                    _groupProvider = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the group title alignment.
        /// </summary>
        [C1Description("GroupTitleAlignment", "Gets or sets the group title alignment.")]
        public AxisLabelAlignment GroupTitleAlignment
        {
            get
            {
                return _groupTitleAlignment;
            }
            set
            {
                if (_groupTitleAlignment != value)
                {
                    _groupTitleAlignment = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the limiting level of visible collapsible groups.
        /// </summary>
        [C1Description("Axis.GroupVisibilityLevel", "Gets or sets the limiting level of visible collapsible groups.")]
        public int GroupVisibilityLevel
        {
            get
            {
                return _groupVisibilityLevel;
            }
            set
            {
                if (_groupVisibilityLevel != value)
                {
                    _groupVisibilityLevel = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Writing this field directly, instead of going through LabelAlignment, skips the redraw.
        /// </summary>
        internal AxisLabelAlignment _labelAlignment = AxisLabelAlignment.Center;

        #endregion
    }
}
