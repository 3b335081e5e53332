namespace C1.Chart.Standard {
    /// <summary>
    /// Break-even series: fixed and variable cost plus sales price give the cost, revenue and
    /// break-even lines, drawn by the helper after the series renders.
    /// </summary>
    public class BreakEven : Series, IBreakEven, ISeries, ILegendItemsProvider {
        private BreakEvenHelper _renderer;
        /// <summary>
        /// Each sub-element starts with its own helper-defined color; the line styles use a
        /// thickness of 3.
        /// </summary>
        private ChartStyle _styleSafetyMargin = new ChartStyle() {
            Fill = System.Drawing.Color.FromArgb(BreakEvenHelper.SafetyMarginColor),
        };

        private ChartStyle _styleSalesRevenue = new ChartStyle() {
            Stroke = System.Drawing.Color.FromArgb(BreakEvenHelper.SalesRevenueColor),
            StrokeThickness = 3
        };
        private ChartStyle _styleTotalCost = new ChartStyle() {
            Stroke = System.Drawing.Color.FromArgb(BreakEvenHelper.TotalCostColor),
            StrokeThickness = 3
        };
        private ChartStyle _styleFixedCost = new ChartStyle() {
            Stroke = System.Drawing.Color.FromArgb(BreakEvenHelper.FixedCostColor),
            StrokeThickness = 3
        };
        private ChartStyle _styleVariableCost = new ChartStyle() {
            Stroke = System.Drawing.Color.FromArgb(BreakEvenHelper.VariableCostColor),
            StrokeThickness = 3
        };
        private ChartStyle _styleMarginalProfit = new ChartStyle() {
            Stroke = System.Drawing.Color.FromArgb(BreakEvenHelper.MarginalProfitColor),
            StrokeThickness = 3
        };
        private ChartStyle _styleBreakEven = new ChartStyle() {
            Stroke = System.Drawing.Color.FromArgb(BreakEvenHelper.BreakEvenColor),
            StrokeThickness = 3
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="BreakEven"/> class.
        /// </summary>
        public BreakEven() {
            _renderer = new BreakEvenHelper(this);

            this.Name = BreakEvenHelper.SeriesName;
            // The main fill is used for the profit area and AltStyle for the loss area.
            this.Style.Fill = System.Drawing.Color.FromArgb(BreakEvenHelper.ProfitAreaColor);
            this.AltStyle = new ChartStyle() {
                Fill = System.Drawing.Color.FromArgb(BreakEvenHelper.LossAreaColor),
            };

            // These keys are the names that GetStyle and SetStyle look up; renaming one breaks
            // style access by that name.
            dictStyles["SafetyMargin"] = SafetyMarginStyle;
            dictStyles["SalesRevenue"] = SalesRevenueStyle;
            dictStyles["TotalCost"] = TotalCostStyle;
            dictStyles["FixedCost"] = FixedCostStyle;
            dictStyles["VariableCost"] = VariableCostStyle;
            dictStyles["MarginalProfit"] = MarginalProfitStyle;
            dictStyles["BreakEven"] = BreakEvenStyle;
        }

        /// <summary>
        /// Gets or sets the fixed cost.
        /// </summary>
        public double FixedCost { get; set; }

        /// <summary>
        /// Gets or sets the variable cost.
        /// </summary>
        public double VariableCost { get; set; }

        /// <summary>
        /// Gets or sets the sales price.
        /// </summary>
        public double SalesPrice { get; set; }

        #region Style
        /// <summary>
        /// Gets or sets a visual style to display the series's safety margin area.
        /// </summary>
        public ChartStyle SafetyMarginStyle { get { return _styleSafetyMargin; } }
        /// <summary>
        /// Gets or sets a visual style to display the series's sales revenue.
        /// </summary>
        public ChartStyle SalesRevenueStyle { get { return _styleSalesRevenue; } }
        /// <summary>
        /// Gets or sets a visual style to display the series's total cost.
        /// </summary>
        public ChartStyle TotalCostStyle { get { return _styleTotalCost; } }
        /// <summary>
        /// Gets or sets a visual style to display the series's fixed cost.
        /// </summary>
        public ChartStyle FixedCostStyle { get { return _styleFixedCost; } }
        /// <summary>
        /// Gets or sets a visual style to display the series's variable cost.
        /// </summary>
        public ChartStyle VariableCostStyle { get { return _styleVariableCost; } }
        /// <summary>
        /// Gets or sets a visual style to display the series's marginal profit.
        /// </summary>
        public ChartStyle MarginalProfitStyle { get { return _styleMarginalProfit; } }
        /// <summary>
        /// Gets or sets a visual style to display the series's break-even point.
        /// </summary>
        public ChartStyle BreakEvenStyle { get { return _styleBreakEven; } }
        #endregion

        /// <summary>
        /// All dimensions come from the helper, which works them out from the cost and price
        /// properties rather than from bound data.
        /// </summary>
        public override double[] GetValues(int dim) {
            return _renderer.GetValues(dim);
        }

        void ISeries.OnRendered(IRenderEngine engine) {
            _renderer.Render(engine);
        }

        protected override ChartType? GetChartType() {
            return ChartType.Line;
        }

        /// <summary>
        /// A registered name returns only that sub-style, without merging the series or chart
        /// defaults.
        /// </summary>
        protected override _Style GetStyle(string name = null) {
            if (!string.IsNullOrEmpty(name) && dictStyles.TryGetValue(name, out var cstyle)) {
                return cstyle?.ToStyle();
            }
            return base.GetStyle(name);
        }

        int ISeries.GetLegendItemLength() {
            return _renderer.GetLegendItemLength();
        }

        string ISeries.GetLegendItemName(int idx) {
            return _renderer.GetLegendItemName(idx);
        }

        _Style ISeries.GetLegendItemStyle(int idx) {
            return _renderer.GetLegendItemStyle(idx);
        }

        ChartType ILegendItemsProvider.GetChartType(int idx) {
            return _renderer.GetLegendItemChartType(idx);
        }

        /// <summary>
        /// Unlike Axis.SetStyle, names here have no "_" prefix; a registered name updates the
        /// sub-style in place and anything else falls back to the base series.
        /// </summary>
        protected override void SetStyle(_Style style, string name) {
            ChartStyle cstyle;
            if (!string.IsNullOrEmpty(name) && dictStyles.TryGetValue(name, out cstyle)) {
                cstyle?.ApplyStyle(style);
            } else {
                base.SetStyle(style, name);
            }
        }
    }
}
