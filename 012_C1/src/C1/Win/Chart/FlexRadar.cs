/*
 * Connects a FlexChart to the radar rendering code through IRadarChart. CreateChartRenderer keeps
 * the RadarRenderer it builds, and Center, Radius, IsPolar, Convert and ConvertAngle all forward
 * to that stored renderer, so they need CreateChartRenderer to have run first. ChartType,
 * StartAngle and Reversed each store a new value and redraw only when it differs. When placeholder
 * data is shown and nothing is bound, the X items are six generated labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;

using C1.Chart;

using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
	/// <summary>
	/// Represents a charting control that renders radar chart and polar chart.
	/// </summary>
    [Designer("C1.Win.Chart.Design.FlexRadarDesigner")]
    [LicenseProvider(typeof(FlexChartLicenseProvider))]
    [C1Description("FlexRadar", "Represents a charting control that renders radar chart and polar chart.")]
    [ToolboxBitmap(typeof(FlexRadar), "FlexChart.png")]
    [ToolboxItem(true)]
	public class FlexRadar : FlexChart, IRadarChart
	{
        private bool _reversed;
        private double _startAngle;
        private RadarChartType _chartType;
        /// <summary>
        /// Assigned only in CreateChartRenderer and null until then; every IRadarChart member reads
        /// it.
        /// </summary>
        private RadarRenderer _renderer;
        /// <summary>
        /// Built on the first read of PlaceholderX and then reused.
        /// </summary>
        private List<object> _placeholderXList;

        _Point IRadarChart.Center
        {
            get { return _renderer.Center; }
        }
        double IRadarChart.Radius
        {
            get { return _renderer.Radius; }
        }
        /// <summary>
        /// Maps the radar type to the general chart type used by shared chart code.
        /// </summary>
        ChartType IChart.ChartType
        {
            get
            {
                switch (ChartType)
                {
                    case RadarChartType.Area:
                        return ChartType.Area;
                    case RadarChartType.Scatter:
                        return ChartType.Scatter;
                    case RadarChartType.LineSymbols:
                        return ChartType.LineSymbols;
                    case RadarChartType.Line:
                        return ChartType.Line;
                    case RadarChartType.Column:
                        return ChartType.Column;
                    // Any radar type without its own case is reported as Scatter.
                    default:
                        return ChartType.Scatter;
                }
            }

            // The setter is empty, so a write through IChart has no effect; the public ChartType
            // property changes the type.
            set { }
        }
        /// <summary>
        /// Creates instance of the <see cref="ChartRenderer"/> that can render current chart.
        /// </summary>
        public override ChartRenderer CreateChartRenderer()
        {
            _renderer = new RadarRenderer(this);
            return _renderer;
        }

        _Point IRadarChart.Convert(_Point point)
        {
            // Converts using this chart's own AxisX and AxisY.
            return _renderer.Convert(point, AxisX, AxisY);
        }
        double IRadarChart.ConvertAngle(double angle)
        {
            return _renderer.ConvertAngle(angle);
        }

        bool IRadarChart.IsPolar
        {
            get { return _renderer.IsPolar; }
        }

        [C1Description("FlexRadar.ChartType", "Gets or sets chart type.")]
        public RadarChartType ChartType
        {
            get { return _chartType; }
            set
            {
                // Assigning the current value again skips the redraw.
                if (_chartType != value)
                {
                    _chartType = value;
                    Redraw();
                }
            }
        }

        [C1Description("FlexRadar.StartAngle", "Gets or set the starting angle.")]
        public double StartAngle
        {
            get { return _startAngle; }
            set
            {
                if (_startAngle != value)
                {
                    _startAngle = value;
                    Redraw();
                }
            }
        }
        [C1Description("FlexRadar.Reversed", "Gets or sets a value indicating direction of plotting.")]
        public bool Reversed
        {
            get { return _reversed; }
            set
            {
                if (_reversed != value)
                {
                    _reversed = value;
                    Redraw();
                }
            }
        }

        private List<object> PlaceholderX
        {
            get
            {
                // Every read returns the same list instance, so a change a caller makes to it
                // shows up on later reads.
                _placeholderXList ??= ["Item0", "Item1", "Item2", "Item3", "Item4", "Item5"];
                return _placeholderXList;
            }
        }

        List<Object> IChart.GetXItems()
        {
            if (ShowPlaceholderData())
            {
                // Placeholders are used only when both the data source and the X binding are
                // missing; if either one is set, the real items are returned.
                if (DataSource == null && string.IsNullOrEmpty(BindingX))
                {
                    return PlaceholderX;
                }
            }

            return GetXItemsInternal();
        }
	}
}
