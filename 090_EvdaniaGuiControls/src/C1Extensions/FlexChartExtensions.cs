using C1.Win.Chart;
using C1.Chart;
using System.Drawing;

namespace Evdania.Gui.Controls.C1Extensions
{
    public static class FlexChartExtensions
    {
        /// <summary>
        /// Set some FlexChart options that are "our standard option" to prepare a FlexChart for usage
        /// </summary>
        /// <param name="hasXMajorGrid">Flag value to show x axis major grid</param>
        /// <param name="hasYMajorGrid">Flag value to show y axis major grid</param>
        private static void SetEvdaniaGridOptions(FlexChart chart, bool hasXMajorGrid = true,
                                               bool hasYMajorGrid = true)
        {
            // The major grid is a light grey 1 px dash of 3 on and 1 off, the same on both axes.
            chart.AxisX.MajorGrid = hasXMajorGrid;
            chart.AxisX.MajorGridStyle.StrokeWidth = 1;
            chart.AxisX.MajorGridStyle.Stroke = Brushes.LightGray;
            chart.AxisX.MajorGridStyle.LinePattern = LinePatternEnum.Dash;
            chart.AxisX.MajorGridStyle.StrokeDashPattern = new[] { 3f, 1f };

            chart.AxisY.MajorGrid = hasYMajorGrid;
            chart.AxisY.MajorGridStyle.StrokeWidth = 1;
            chart.AxisY.MajorGridStyle.Stroke = Brushes.LightGray;
            chart.AxisY.MajorGridStyle.LinePattern = LinePatternEnum.Dash;
            chart.AxisY.MajorGridStyle.StrokeDashPattern = new[] { 3f, 1f };
        }

        /// <summary>
        /// Sets a minor grid for the given axis with "our standard option"
        /// </summary>
        /// <param name="axis">The axis to set the minor grid on</param>
        /// <param name="withMinorTickMarks">Flag value to indicate whether to show minorTicks or not</param>
        public static void SetMinorGrid(this Axis axis, bool withMinorTickMarks = true)
        {
            // Turning on the minor grid uses the same dash style as the major grid so both read as
            // one.
            axis.MinorGrid = true;
            axis.MinorGridStyle.StrokeWidth = 1;
            axis.MinorGridStyle.Stroke = Brushes.LightGray;
            axis.MinorGridStyle.LinePattern = LinePatternEnum.Dash;
            axis.MinorGridStyle.StrokeDashPattern = new[] { 3f, 1f };
            // Tick marks are optional because some axes want the minor grid lines without extra
            // ticks.
            if (withMinorTickMarks)
            {
                axis.MinorTickMarks = TickMark.Outside;
            }
        }

        /// <summary>
        /// Set the FlexChart axis options that are "our standard option"
        /// </summary>
        private static void SetEvdaniaAxisOptions(FlexChart chart)
        {
            // The axis lines are drawn 2 px dark grey so they stand out against the 1 px grid.
            chart.AxisX.Style.StrokeColor = Color.DimGray;
            chart.AxisX.Style.StrokeWidth = 2;
            chart.AxisY.Style.StrokeColor = Color.DimGray;
            chart.AxisY.Style.StrokeWidth = 2;

            chart.AxisX.MajorTickMarks = TickMark.Outside;
            chart.AxisX.MinorTickMarks = TickMark.Outside;
            chart.AxisY.MajorTickMarks = TickMark.Outside;
            chart.AxisY.MinorTickMarks = TickMark.Outside;
        }

        /// <summary>
        /// Set some FlexChart options that are "our standard option" to prepare a FlexChart for usage
        /// </summary>
        public static void SetEvdaniaStandardChartOptions(this FlexChart chart, bool hasXMajorGrid = true,
                                                       bool hasYMajorGrid = true)
        {
            // Grid first, then axis styling; the two touch different properties, so order does not
            // matter.
            SetEvdaniaGridOptions(chart, hasXMajorGrid, hasYMajorGrid);
            SetEvdaniaAxisOptions(chart);
        }
    }
}
