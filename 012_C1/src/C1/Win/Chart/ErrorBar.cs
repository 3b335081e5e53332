using SD = System.Drawing;
using SWF = System.Windows.Forms;
using SC = System.ComponentModel;
using C1.Chart;
using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
    /// <summary> 
    /// Represents an ErrorBar series in the <see cref="FlexChart.Series"/> collection.
    /// </summary>
    public class ErrorBar : Series, IErrorBar
    {
        private ErrorBarDirection _direction;
        private ErrorBarEndStyle _endStyle;
        private ErrorAmount _errorAmount;
        private double _errorValue;
        private ErrorBarHelper _errorBarHelper;
        /// <summary>
        /// This field backs CustomPlusErrorValue, and _minErrorValue backs CustomMinusErrorValue.
        /// </summary>
        private double _maxErrorValue;
        private double _minErrorValue;

        ChartStyle _style;


        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorBar"/> class.
        /// </summary>
        public ErrorBar()
        {
            // By default the bars draw with a black stroke 2 wide. The style object itself is
            // never replaced; only its properties change.
            _style = new ChartStyle()
            {
                StrokeColor = System.Drawing.Color.Black,
                StrokeWidth = 2
            };
            // Any property change on the style redraws the series, so edits through ErrorBarStyle
            // take effect without a setter.
            _style.PropertyChanged += (s, e) =>
            {
                Invalidate();
            };
            // The setters call ClearCache on this helper, and this constructor is the only place
            // it is assigned.
            _errorBarHelper = new ErrorBarHelper(this);
        }

        #region ** options

        /// <summary>
        /// Gets or sets a value that specifies the direction of the error.
        /// </summary>
		[C1Description("ErrorBar.Direction", "Gets or sets a value that specifies the direction of the error.")]
        public ErrorBarDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                // Direction and EndStyle only trigger a redraw. Unlike the amount and value
                // setters, they do not clear the helper cache.
                if (_direction != value)
                {
                    _direction = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies the end style of the series.
        /// </summary>
		[C1Description("ErrorBar.EndStyle", "Gets or sets a value that specifies the end style of the series.")]
		public ErrorBarEndStyle EndStyle
        {
            get
            {
                return _endStyle;
            }
            set
            {
                if (_endStyle != value)
                {
                    _endStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies the error amount of the series.
        /// </summary>
		[C1Description("ErrorBar.ErrorAmount", "Gets or sets a value that specifies the error amount of the series.")]
		public ErrorAmount ErrorAmount
        {
            get
            {
                return _errorAmount;
            }
            set
            {
                if (_errorAmount != value)
                {
                    _errorAmount = value;
                    // Cached error values depend on the amount kind, so they are cleared before
                    // the redraw.
                    _errorBarHelper.ClearCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies the custom plus error value.
        /// </summary>
		[C1Description("ErrorBar.CustomPlusErrorValue", "Gets or sets a value that specifies the custom plus error value.")]
		public double CustomPlusErrorValue
        {
            get
            {
                return _maxErrorValue;
            }
            set
            {
                if (_maxErrorValue != value)
                {
                    _maxErrorValue = value;
                    // Custom values are stored at any time but only clear the cache and redraw
                    // while ErrorAmount is Custom. Switching to Custom later clears the cache
                    // through the ErrorAmount setter.
                    if (_errorAmount == ErrorAmount.Custom)
                    {
                        _errorBarHelper.ClearCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies the custom minus error value.
        /// </summary>
		[C1Description("ErrorBar.CustomMinusErrorValue", "Gets or sets a value that specifies the cumstom minus error value.")]
		public double CustomMinusErrorValue
        {
            get
            {
                return _minErrorValue;
            }
            set
            {
                if (_minErrorValue != value)
                {
                    _minErrorValue = value;
                    if (_errorAmount == ErrorAmount.Custom)
                    {
                        _errorBarHelper.ClearCache();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies the error value of the series.
        /// </summary>
		[C1Description("ErrorBar.ErrorValue", "Gets or sets a value that specifies the error value of the series.")]
		public double ErrorValue
        {
            get
            {
                return _errorValue;
            }
            set
            {
                if (_errorValue != value)
                {
                    _errorValue = value;
                    _errorBarHelper.ClearCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the style of the error bar.
        /// </summary>
		[C1Description("ErrorBar.ErrorBarStyle", "Gets the style of the error bar.")]
        public ChartStyle ErrorBarStyle
        {
            get
            {
                return _style;
            }
        }

        #endregion

        #region Base class
        // return true always
        protected override bool HasCustomSymbol
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// The data bounds come from the helper, which holds the cache that the setters clear.
        /// </summary>
        protected override _Rect? GetDataRect(_Rect currentRect)
        {
            return _errorBarHelper.GetDataRect(currentRect);
        }

        protected override void OnSymbolRendered(IRenderEngine engine, int i, double x, double y)
        {
            // The symbol is drawn first and the bar afterwards, so the bar paints over the point
            // symbol.
            base.OnSymbolRendered(engine, i, x, y);
            _errorBarHelper.DrawErrorBar(engine, i, x, y);
        }

        protected override void SetStyle(_Style style, string name)
        {
            // The name "ErrorBar" addresses the bar's own ChartStyle and every other name goes to
            // the series. GetStyle must use the same name, or styles would not round-trip.
            if (name == "ErrorBar")
            {
                _style.FromStyle(style);
            }
            else
            {
                base.SetStyle(style, name);
            }
        }

        protected override _Style GetStyle(string name = null)
        {
            if (name == "ErrorBar")
            {
                return _style.ToStyle();
            }
            else
            {
                return base.GetStyle(name);
            }
        }
        #endregion
    }
}
