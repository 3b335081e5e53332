using System;

namespace C1.Chart.Standard {
    /// <summary>
    /// Represents a data label and its visual style.
    /// </summary>
    public abstract class DataLabelBase : IStyleProvider {
        /// <summary>
        /// _owner is fixed at construction and supplies the style defaults; ParentChart is stored
        /// separately and this class does not read it.
        /// </summary>
        private FlexChartBase _owner;
        private FlexChartBase _downCastOwner;
        private ChartStyle _style = new ChartStyle();
        private ChartStyle _borderStyle = new ChartStyle() { StrokeThickness = 1 };

        /// <summary>
        /// Gets or sets the format string that indicates how data labels are formatted.
        /// </summary>
        public string Content { get; set; } = "";

        internal DataLabelBase(FlexChartBase flexChart) {
            _owner = flexChart;
        }

        internal FlexChartBase ParentChart {
            get {
                return _downCastOwner;
            }
            set {
                _downCastOwner = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to draw a border around the label.
        /// </summary>
        public bool Border { get; set; }

        /// <summary>
        /// Gets or sets whether to connect the label to the point with a line.
        /// </summary>
        public bool ConnectingLine { get; set; }

        /// <summary>
        /// Gets or sets the label's offset in pixels.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Gets or sets a visual style to display the label.
        /// </summary>
        public ChartStyle Style { get { return _style; } }

        /// <summary>
        /// Gets or sets a visual style to display the data labels.
        /// </summary>
        public ChartStyle BorderStyle { get { return _borderStyle; } }

        _Style IStyleProvider.GetStyle(string name) {
            // "Border" selects the border style; any other name, including null, selects the label
            // style.
            var style = (name == "Border" ? BorderStyle : Style).ToStyle();
            if (_owner != null) {
                // If there is an owner its defaults fill in whatever the label style leaves unset;
                // if not, the bare style is returned.
                return style.Combine(((IStyleProvider)_owner).GetStyle());
            }
            return style;
        }

        void IStyleProvider.SetStyle(_Style style, string name) {
            if (name != null && name.StartsWith("_")) {
                if (style == null) {
                    style = new _Style();
                }
                // As in Axis, a "_" prefix is required, null styles become empty, and unknown "_"
                // names are ignored.
                if (name == "_Border") {
                    BorderStyle.ApplyStyle(style);
                } else if (name == "_") {
                    Style.ApplyStyle(style);
                }
            } else {
                throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Represents a data label and its visual style.
    /// </summary>
    public class DataLabel : DataLabelBase, IDataLabel {
        internal DataLabel(FlexChartBase flexChart) : base(flexChart) { }

        /// <summary>
        /// Gets or sets the position of the data label.
        /// </summary>
        public LabelPosition Position { get; set; }

        /// <summary>
        /// Gets or sets how overlapping data labels will be handled.
        /// </summary>
        /// <remarks>
        /// The default value is <b>LabelOverlapping.Show</b>.
        /// </remarks>
        public LabelOverlapping Overlapping { get; set; } = LabelOverlapping.Show;

        /// <summary>
        /// Gets or sets how overlapping data labels will be handled.
        /// </summary>
        public LabelOverlappingOptions OverlappingOptions { get; set; } = LabelOverlappingOptions.OutsidePlotArea;

        /// <summary>
        /// Gets or sets the angle to rotate data labels on the 
        /// <see cref="C1.Chart.Standard.FlexChart{T}"/>.
        /// </summary>
        ///<remarks>
        /// Positive angles are clockwise, negative angles - counter-clockwise. 
        /// Note that only one of <b>Angle</b> and <b>MaxWidth</b> properties 
        /// could be applied.
        ///</remarks>
        public int Angle { get; set; }

        /// <summary>
        /// Gets or sets the style of labels wrapping.
        /// </summary>
        /// <remarks>
        /// The default value is <b>ContentOptions.WordWrap</b>.
        /// </remarks>
        public ContentOptions ContentOptions { get; set; } = ContentOptions.WordWrap;

        /// <summary>
        /// Gets or sets the max width of the data label in pixels.
        /// </summary>
        public int MaxWidth { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of lines of data label.
        /// </summary>
        public int MaxLines { get; set; }
        /// <summary>
        /// Gets or sets the maximum number of automatic data labels that can be displayed on a single series.
        /// </summary>
        /// <remarks>
        /// If the number of data points in a single series exceeds the value of this property, 
        /// automatic data labels will not be rendered. 
        /// </remarks>
        public int MaxAutoLabels { get; set; } = 100;
    }
}
