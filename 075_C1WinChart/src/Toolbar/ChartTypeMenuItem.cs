/*
 * A menu that picks a FlexChart's chart type, from a fixed list of thirteen types, and its
 * stacking mode. The dropdown is rebuilt whenever the chart's type or stacking no longer matches
 * the values cached at the last build. The menu's own image follows the selected type.
 */
using C1.Chart;
using System;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    public class ChartTypeMenuItem : ChartMenuItemBase
    {
        public ChartTypeMenuItem() : base(null, "Chart Type")
        { }
        public ChartTypeMenuItem(FlexChart chart = null, string text = "Chart Type") : base(chart, text)
        { }

        //"Chart Types I support"
        private static ChartType[] _types = new ChartType[]{
            ChartType.Column,
            ChartType.Bar,
            ChartType.Line,
            ChartType.LineSymbols,
            ChartType.Area,
            ChartType.Scatter,
            ChartType.Bubble,
            ChartType.Step,
            ChartType.Candlestick,
            ChartType.HighLowOpenClose,
            ChartType.Spline,
            ChartType.SplineSymbols,
            ChartType.SplineArea
          };

        // current chart type
        private ChartType _type;
        // current stacking mode
        private Stacking _stacking;
        protected override void Init()
        {
            // reinit menu
            DropDownItems.Clear();
            // With no chart the dropdown stays empty, so IsDirty remains true and the next chart
            // change tries the build again.
            if (Chart == null)
                return;
            _type = Chart != null ? Chart.ChartType : ChartType.Column;
            DropDownItems.Add(new ToolStripLabel("Chart Type") { Font = LabelFont });

            // Each click updates the cache, the chart and the menu image, while MenuItemFromEnum
            // keeps only the clicked item checked.
            this.MenuItemFromEnum(_type, t =>
            {
                _type = t;
                if (Chart != null)
                    Chart.ChartType = t;
                Image = GetImage(t.ToString());
            }, _types);
            // set initial image
            Image = GetImage(_type.ToString());

            DropDownItems.Add(new ToolStripSeparator());

            _stacking = Chart != null ? Chart.Stacking : Stacking.None;
            DropDownItems.Add(new ToolStripLabel("Stacking") { Font = LabelFont });
            this.MenuItemFromEnum(_stacking, t =>
            {
                _stacking = t;
                if (Chart != null)
                    Chart.Stacking = t;

            });
        }

        protected override bool IsDirty()
        {
            // Example: if code elsewhere sets the chart to Bar while _type is Column, this returns
            // true and the next OnChartChanged rebuilds with Bar checked.
            return base.IsDirty() || Chart?.ChartType != _type || Chart?.Stacking != _stacking;
        }
    }

}
