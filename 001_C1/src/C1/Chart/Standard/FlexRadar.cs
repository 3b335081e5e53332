using System;
using System.Text;

namespace C1.Chart.Standard
{
  /// <summary>
  /// Represents a FlexRadar control.
  /// </summary>
  public class FlexRadar : FlexChart, IRadarChart
  {
    /// <summary>
    /// Creates new instance of the <see cref="FlexRadar"/> class.
    /// </summary>
    public FlexRadar()
    {
      // The X axis defaults to the left side and the Y axis to the bottom.
      AxisX.Position = Position.Left;
      AxisY.Position = Position.Bottom;
      _renderer = new RadarRenderer(this);
    }

    /// <summary>
    /// Gets or sets the chart type.
    /// </summary>
    public RadarChartType ChartType { get; set; }

    /// <summary>
    /// Gets or sets the start angle of the chart.
    /// </summary>
    public double StartAngle { get; set; }

    /// <summary>
    /// Gets or sets if the chart is rendered in reversed order.
    /// </summary>
    public bool Reversed { get; set; }

    internal RadarRenderer Renderer => _renderer;

    #region implements IRadarChart

    _Point IRadarChart.Center => _renderer.Center;

    double IRadarChart.Radius => _renderer.Radius;

    // implementation detail: base on this type the renderer delegates drawing to internal type implementation
    ChartType IChart.ChartType {
      get {
        // Unmapped values fall back to Line.
        switch(ChartType)
        {
          case RadarChartType.Area: return global::C1.Chart.ChartType.Area;
          case RadarChartType.Line: return global::C1.Chart.ChartType.Line;
          case RadarChartType.LineSymbols: return global::C1.Chart.ChartType.LineSymbols;
          case RadarChartType.Scatter: return global::C1.Chart.ChartType.Scatter;
          case RadarChartType.Column: return global::C1.Chart.ChartType.Column;
        }
        return global::C1.Chart.ChartType.Line;
      }
      // Writes are discarded. The type is always derived from the public ChartType.
      set { }
    }

    _Point IRadarChart.Convert(_Point pt)
    {
      return _renderer.Convert(pt, AxisX, AxisY);
    }
    double IRadarChart.ConvertAngle(double angle)
    {
      return _renderer.ConvertAngle(angle);
    }
    bool IRadarChart.IsPolar => _renderer.IsPolar;

    ISeries IChart.CreateSeries()
    {
      // Series created for this chart are always RadarSeries.
      return new Standard.RadarSeries();
    }
    #endregion implements IRadarChart

    private RadarRenderer _renderer;
  } // class FlexRadar
}
