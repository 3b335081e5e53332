namespace C1.Chart.Standard {
    /// <summary>
    /// Represents the series error bars.
    /// </summary>
    public class ErrorBar : Series, IErrorBar {
        /// <summary>
        /// The helper computes the error extents and draws the bars for each symbol.
        /// </summary>
        private ErrorBarHelper _helper;
        private ChartStyle _errorBarStyle;
        public ErrorBar() {
            this._errorBarStyle = new ChartStyle() {
                Stroke = System.Drawing.Color.Black,
                StrokeThickness = 2
            };
            _helper = new ErrorBarHelper(this);
        }

        /// <summary>
        /// Determines whether to draw the error bar vertically or horizontally.
        /// </summary>
        public ErrorBarDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the error bar end style.
        /// </summary>
        public ErrorBarEndStyle EndStyle { get; set; }

        /// <summary>
        /// Gets or sets the method for computing the variation value.
        /// </summary>
        public ErrorAmount ErrorAmount { get; set; }

        /// <summary>
        /// Gets or sets the custom error value in positive direction.
        /// </summary>
        /// <remarks>
        /// This value is used when the <see cref="ErrorAmount"/> property is set to 
        /// <see cref="F:C1.Chart.ErrorAmount.Custom"/>.
        /// </remarks>
        public double CustomPlusErrorValue { get; set; }

        /// <summary>
        /// Gets or sets the custom error value in negative direction.
        /// </summary>
        /// <remarks>
        /// This value is used when the <see cref="ErrorAmount"/> property is set to 
        /// <see cref="F:C1.Chart.ErrorAmount.Custom"/>.
        /// </remarks>
        public double CustomMinusErrorValue { get; set; }

        /// <summary>
        /// Gets or sets the error value.
        /// </summary>
        public double ErrorValue { get; set; }

        /// <summary>
        /// Gets or sets the style of all <see cref="ErrorBar"/> series.
        /// </summary>
        public ChartStyle ErrorBarStyle { get { return _errorBarStyle; } }

        /// <summary>
        /// Reporting a custom symbol means OnSymbolRendered is called, and that is where the bars
        /// are drawn.
        /// </summary>
        protected override bool HasCustomSymbol {
            get {
                return true;
            }
        }

        /// <summary>
        /// The data rectangle is computed by the helper, which can make it larger than the points
        /// alone so the error extents fit.
        /// </summary>
        protected override _Rect? GetDataRect(_Rect currentRect) {
            return _helper.GetDataRect(currentRect);
        }

        protected override void OnSymbolRendered(IRenderEngine engine, int i, double x, double y) {
            // The base symbol is drawn first so the error bar is drawn over it.
            base.OnSymbolRendered(engine, i, x, y);
            _helper.DrawErrorBar(engine, i, x, y);
        }

        protected override _Style GetStyle(string name = null) {
            if (name == "ErrorBar") {
                return _errorBarStyle.ToStyle();
            }
            return base.GetStyle(name);
        }

        protected override void SetStyle(_Style style, string name) {
            if (name == "ErrorBar") {
                ErrorBarStyle.ApplyStyle(style);
            } else {
                base.SetStyle(style, name);
            }
        }
    }
}
