using System;
using System.ComponentModel;
using C1.Win.Chart.Localization;

using C1.Chart;

namespace C1.Win.Chart
{
    /// <summary>
    /// Represents a base class for data labels.
    /// </summary>
    public abstract class DataLabelBase : IStyleProvider
    {
        string _Position = null;
        bool _Border = false;
        bool _ConnectingLine = false;
        int _Offset = 0;        
        FlexChartBase _astView = null;

        ChartStyle _style = new ChartStyle();
        /// <summary>
        /// Listing "Font" hides the border font in the designer and keeps FromStyle from replacing
        /// it. A width of 1 matches the default fallback, so it is not serialized.
        /// </summary>
        ChartStyle _borderStyle = new ChartStyle(new string[] { "Font" }) { StrokeWidth = 1.0f };

        internal DataLabelBase(FlexChartBase chart, string positionType = null)
        {
            _astView = chart;
            _Position = positionType;
            // Any property change in either style redraws the owning chart.
            _style.PropertyChanged += delegate (object s, PropertyChangedEventArgs e)
            {
                Invalidate();
            };
            _borderStyle.PropertyChanged += delegate (object s, PropertyChangedEventArgs e)
            {
                Invalidate();
            };
        }

        internal FlexChartBase Chart
        {
            get
            {
                return _astView;
            }
            set
            {
                // Changing the owner does not trigger a redraw.
                if (_astView != value)
                {
                    _astView = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the content of data labels.
        /// </summary>
        [C1Description("DataLabelBase.Content", "Gets or sets the content of data labels.")]
        public string Content
        {
            // Content is kept in the _Position field. It starts as the value passed to the
            // constructor, which is null by default.
            get { return _Position; }
            set
            {
                if (_Position != value)
                {
                    _Position = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the label has border.
        /// </summary>
        [C1Description("DataLabelBase.Border", "Gets or sets a value indicating whether the label has border.")]
        public bool Border
        {
            get { return _Border; }
            set
            {
                if (_Border != value)
                {
                    _Border = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the data labels have a line connecting them with corresponding data point.
        /// </summary>
        [C1Description("DataLabelBase.ConnectingLine", "Gets or sets a value indicating whether the data labels have a line connecting them with corresponding data point.")]
        public bool ConnectingLine
        {
            get { return _ConnectingLine; }
            set
            {
                if (_ConnectingLine != value)
                {
                    _ConnectingLine = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the offset of data label from corresponding data point.
        /// </summary>
        [C1Description("DataLabelBase.Offset", "Gets or sets the offset of data label from corresponding data point.")]
        public int Offset
        {
            get { return _Offset; }
            set
            {
                if (_Offset != value)
                {
                    _Offset = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the style of data labels.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [C1Description("DataLabelBase.Style", "Gets the style of data labels.")]
        public ChartStyle Style
        {
            get { return _style; }
        }

        /// <summary>
        /// Gets the border style of data labels.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [C1Description("DataLabelBase.BorderStyle", "Gets the border style of data labels.")]
        public ChartStyle BorderStyle
        {
            get { return _borderStyle; }
        }

        /// <summary>
        /// Initiates redraw process for flex chart depending on its property.
        /// </summary>
        protected void Invalidate()
        {
            // Without an owning chart, property changes are only stored.
            if (_astView != null)
            {
                _astView.Redraw();
            }
        }

        /// <summary>
        /// Gets the style for the specified item.
        /// </summary>
        C1.Chart._Style IStyleProvider.GetStyle(string item)
        {
            // "_Border" and "_" return the stored style without combining it with the chart's
            // style. Other names starting with "_" fall through to the combined path below.
            if (item != null && item.StartsWith("_"))
            {
                if (item == "_Border")
                {
                    return _borderStyle.ToStyle();
                }
                else if (item == "_")
                {
                    return _style.ToStyle();
                }
            }
            // Only "Border" selects the border style, and every other item uses the label style.
            // While attached to a chart, the result is combined with the chart's own style.
            var style = (item == "Border" ? _borderStyle : _style).ToStyle();
            if (_astView != null)
            {
                return style.Combine(((IStyleProvider)_astView).GetStyle(null), false);
            }
            return style;
        }

        /// <summary>
        /// Sets the style for the specified item.
        /// </summary>
        void IStyleProvider.SetStyle(C1.Chart._Style value, string item)
        {
            // Only "_Border" and "_" are applied, and every other item is ignored. A null value is
            // replaced by a new _Style so FromStyle has an object to read.
            if (item != null && item.StartsWith("_"))
            {
                if (value == null)
                {
                    value = new C1.Chart._Style();
                }
                if (item == "_Border")
                {
                    _borderStyle.FromStyle(value);
                    return;
                }
                if (item == "_")
                {
                    _style.FromStyle(value);
                    return;
                }
            }
        }
    }
}
