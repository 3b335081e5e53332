using System.Drawing;
using C1.Chart;

namespace C1.Win.Chart
{
    /// <summary>
    /// Represents a Break-Even Analysis series that can be added to the <see cref="C1FlexChart"/> class.
    /// </summary>
    public class BreakEven : Series, IBreakEven, ISeries, IStyleProvider, ILegendItemsProvider
    {
        private double _fixedCost;
        private double _variableCost;
        private double _salesPrice;
        private BreakEvenHelper _helper;

        /// <summary>
        /// Style properties are get-only, so callers adjust these instances in place rather than
        /// replacing them.
        /// </summary>
        private ChartStyle _salesRevenueStyle = new ChartStyle()
        {
            StrokeColor = Color.FromArgb(BreakEvenHelper.SalesRevenueColor),
            StrokeWidth = 3.0f
        };
        private ChartStyle _totalCostStyle = new ChartStyle()
        {
            StrokeColor = Color.FromArgb(BreakEvenHelper.TotalCostColor),
            StrokeWidth = 3.0f
        };
        private ChartStyle _safetyMarginStyle = new ChartStyle()
        {
            FillColor = Color.FromArgb(BreakEvenHelper.SafetyMarginColor)
        };
        private ChartStyle _fixedCostStyle = new ChartStyle()
        {
            StrokeColor = Color.FromArgb(BreakEvenHelper.FixedCostColor),
            StrokeWidth = 3.0f
        };
        private ChartStyle _variableCostStyle = new ChartStyle()
        {
            StrokeColor = Color.FromArgb(BreakEvenHelper.VariableCostColor),
            StrokeWidth = 3.0f
        };
        private ChartStyle _marginalProfitStyle = new ChartStyle()
        {
            StrokeColor = Color.FromArgb(BreakEvenHelper.MarginalProfitColor),
            StrokeWidth = 3.0f
        };
        private ChartStyle _breakEvenStyle = new ChartStyle()
        {
            StrokeColor = Color.FromArgb(BreakEvenHelper.BreakEvenColor),
            StrokeWidth = 3.0f
        };

        /// <summary>
        /// The helper takes this series so it can read the cost and price properties and the styles
        /// it exposes. It must exist before anything calls GetValues or the legend members.
        /// </summary>
        public BreakEven() : base() 
        {
            _helper = new BreakEvenHelper(this);
            Name = BreakEvenHelper.SeriesName;
            // The series' own fill colours the profit area, and AltStyle below colours the loss
            // area. The style properties declared above cover only the lines and the safety
            // margin.
            Style.FillColor = Color.FromArgb(BreakEvenHelper.ProfitAreaColor);
            AltStyle = new ChartStyle()
            {
                FillColor = Color.FromArgb(BreakEvenHelper.LossAreaColor)
            };
            // Tooltips show just the hovered value. No series or part name is added to it.
            Tooltip= "{value}";
        }

        /// <summary>
        /// Gets or sets the fixed cost for the Break Even series.
        /// </summary>
        public double FixedCost
        {
            get { return _fixedCost; }
            set
            {
                // Setting an equal value does nothing, so repeated assignments don't trigger a
                // redraw. The other two setters follow the same rule.
                if (_fixedCost != value)
                {
                    _fixedCost = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the variable cost for the Break Even series.
        /// </summary>
        public double VariableCost
        {
            get { return _variableCost; }
            set
            {
                if (_variableCost != value)
                {
                    _variableCost = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the sales price for the Break Even series.
        /// </summary>
        public double SalesPrice
        {
            get { return _salesPrice; }
            set
            {
                if (_salesPrice != value)
                {
                    _salesPrice = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartStyle"/> object that defines the 
        /// style of the safety margin of a break even series.
        /// </summary>
        public ChartStyle SafetyMarginStyle
        {
            get
            {
                return _safetyMarginStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartStyle"/> object that defines the 
        /// style of the sales revenue of a break even series.
        /// </summary>
        public ChartStyle SalesRevenueStyle
        {
            get
            {
                return _salesRevenueStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartStyle"/> object that defines the 
        /// style of the total cost of a break even series.
        /// </summary>
        public ChartStyle TotalCostStyle
        {
            get
            {
                return _totalCostStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartStyle"/> object that defines the 
        /// style of the fixed cost of a break even series.
        /// </summary>
        public ChartStyle FixedCostStyle
        {
            get
            {
                return _fixedCostStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartStyle"/> object that defines the 
        /// style of the variable cost of a break even series.
        /// </summary>
        public ChartStyle VariableCostStyle
        {
            get
            {
                return _variableCostStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartStyle"/> object that defines the 
        /// style of the marginal profit of a break even series.
        /// </summary>
        public ChartStyle MarginalProfitStyle
        {
            get
            {
                return _marginalProfitStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartStyle"/> object that defines the 
        /// style of the break even lines of a break even series.
        /// </summary>
        public ChartStyle BreakEvenStyle
        {
            get
            {
                return _breakEvenStyle;
            }
        }

        /// <summary>
        /// Values come from the helper, which derives them from the cost and price properties, not
        /// from bound data. Changing those properties is what changes the plotted points.
        /// </summary>
        public override double[] GetValues(int dim)
        {
            return _helper.GetValues(dim);
        }

        protected override void OnRendered(IRenderEngine e)
        {
            // The helper draws its lines and areas before the base handling runs. Anything the
            // base step does therefore sees the break-even parts already drawn.
            _helper.Render(e);
            base.OnRendered(e);
        }

        protected override ChartType? GetChartType()
        {
            return ChartType.Scatter;
        }

        /// <summary>
        /// Each name matches one style property and returns a fresh converted copy. Any other name,
        /// including null, falls through to the base series style.
        /// </summary>
        protected override _Style GetStyle(string name = null)
        {
            switch (name)
            {
                case "SafetyMargin":
                    return SafetyMarginStyle.ToStyle();
                case "SalesRevenue":
                    return SalesRevenueStyle.ToStyle();
                case "TotalCost":
                    return TotalCostStyle.ToStyle();
                case "FixedCost":
                    return FixedCostStyle.ToStyle();
                case "VariableCost":
                    return VariableCostStyle.ToStyle();
                case "MarginalProfit":
                    return MarginalProfitStyle.ToStyle();
                case "BreakEven":
                    return BreakEvenStyle.ToStyle();
                default:
                    return base.GetStyle(name);
            }
        }

        /// <summary>
        /// Legend entries come from the helper, one per drawn part, rather than a single entry for
        /// the whole series.
        /// </summary>
        int ISeries.GetLegendItemLength()
        {
            return _helper.GetLegendItemLength();
        }

        string ISeries.GetLegendItemName(int index)
        {
            return _helper.GetLegendItemName(index);
        }

        _Style ISeries.GetLegendItemStyle(int index)
        {
            return _helper.GetLegendItemStyle(index);
        }

        ChartType ILegendItemsProvider.GetChartType(int index)
        {
            return _helper.GetLegendItemChartType(index);
        }
    }
}
