using C1.Chart;
using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
    /// <summary>
    /// Represents the data label on the series.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class DataLabel : DataLabelBase, IDataLabel, IStyleProvider
    {
        /// <summary>
        /// Defaults: Position None, Overlapping and Angle at their zero values, OverlappingOptions
        /// ResetOnRender, ContentOptions Trim, MaxWidth and MaxLines 0, MaxAutoLabels 100.
        /// </summary>
        private LabelPosition _position;
        private LabelOverlapping _overlapping;
        private LabelOverlappingOptions _overlappingOptions = LabelOverlappingOptions.ResetOnRender;
        private ContentOptions _contentOptions = ContentOptions.Trim;
        private int _angle;
        /// <summary>
        /// Neither this field nor _maxLines is range-checked, so zero or negative values are stored
        /// exactly as assigned.
        /// </summary>
        private int _maxWidth;
        private int _maxLines;
        private int _maxAutoLabels = 100;

        IChartBase IDataLabel.Chart
        {
            get { return Chart; }
            set { Chart = value as FlexChartBase; }
        }

        /// <summary>
        /// Chart-owned labels are made through this constructor. The public one passes no chart and
        /// no content to the base.
        /// </summary>
        internal DataLabel(FlexChartBase flexChart, LabelPosition position = LabelPosition.None, string content = null)
            : base(flexChart, content)
        {
            _position = position;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataLabel"/> class.
        /// </summary>
        public DataLabel()
            : base(null, null)
        {
        }


        /// <summary>
        /// Gets or sets the position of data labels.
        /// </summary>
        [C1Description("DataLabel.Position", "Gets or sets the position of data labels.")]
        public LabelPosition Position
        {
            get
            {
                return _position;
            }
            set
            {
                // Every setter in these label classes compares before assigning, so assigning the
                // current value never calls Invalidate and never forces a redraw.
                if (_position != value)
                {
                    _position = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the value which indicates how to handle overlapped data labels.
        /// </summary>
        [C1Description("DataLabel.Overlapping", "Gets or sets the value which indicates how to handle overlapped data labels.")]
        public LabelOverlapping Overlapping
        {
            get
            {
                return _overlapping;
            }
            set
            {
                if (_overlapping != value)
                {
                    _overlapping = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the label overlapping options.
        /// </summary>
        [C1Description("DataLabel.OverlappingOptions", "Gets or sets the label overlapping options.")]
        public LabelOverlappingOptions OverlappingOptions
        {
            get
            {
                return _overlappingOptions;
            }
            set
            {
                if (_overlappingOptions != value)
                {
                    _overlappingOptions = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the data label content options.
        /// </summary>
        [C1Description("DataLabel.ContentOptions", "Gets or sets the data label content options.")]
        public ContentOptions ContentOptions
        {
            get
            {
                return _contentOptions;
            }
            set
            {
                if (_contentOptions != value)
                {
                    _contentOptions = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the label rotation angle.
        /// </summary>
        /// <value>Default value is 0.</value>
        [C1Description("DataLabel.Angle", "Gets or sets the label rotation angle.")]
        public int Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                if (_angle != value)
                {
                    _angle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum width of data label.
        /// </summary>
        [C1Description("DataLabel.MaxWidth", "Gets or sets the maximum width of data label.")]
        public int MaxWidth
        {
            get
            {
                return _maxWidth;
            }
            set
            {
                if (_maxWidth != value)
                {
                    _maxWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of lines in data label.
        /// </summary>
        [C1Description("DataLabel.MaxLines", "Gets or sets the maximum number of lines in data label.")]
        public int MaxLines
        {
            get
            {
                return _maxLines;
            }
            set
            {
                if (_maxLines != value)
                {
                    _maxLines = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of labels for automatic positioning.
        /// </summary>
        /// <remarks>The default is 100.</remarks>
        [C1Description("DataLabel.MaxAutoLabels", "Gets or sets the maximum number of labels for automatic positioning.")]
        public int MaxAutoLabels
        {
            get
            {
                return _maxAutoLabels;
            }
            set
            {
                // There is no lower bound here; zero or negative counts are stored as given.
                if (_maxAutoLabels != value)
                {
                    _maxAutoLabels = value;
                    Invalidate();
                }
            }
        }
    }

    /// <summary>
    /// Pie-chart data label. Its only constructor is internal, so instances come from a FlexPie and
    /// not from user code. Position and Overlapping start at their enum zero values.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class PieDataLabel : DataLabelBase, IPieDataLabel, IStyleProvider
    {
        private PieLabelPosition _position;
        private PieLabelOverlapping _overlapping;

        /// <summary>
        /// Content is always null at construction for pie labels.
        /// </summary>
        internal PieDataLabel(FlexPie flexChart)
            : base(flexChart, null)
        {
        }

        /// <summary>
        /// Gets or sets the position of pie chart data labels.
        /// </summary>
        [C1Description("PieDataLabel.Position", "Gets or sets the position of data labels.")]
        public PieLabelPosition Position
        {
            get
            {
                return _position;
            }
            set
            {
                if (_position != value)
                {
                    _position = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the overlapping mode for data labels.
        /// </summary>
        [C1Description("PieDataLabel.Overlapping", "Gets or sets the overlapping mode for data labels.")]
        public PieLabelOverlapping Overlapping
        {
            get
            {
                return _overlapping;
            }
            set
            {
                if (_overlapping != value)
                {
                    _overlapping = value;
                    Invalidate();
                }
            }
        }
    }
}
