/*
 * Translates a radar series' RadarChartType into the general ChartType that the series interface
 * exposes.
 */
namespace C1.Chart.Standard
{
  public class RadarSeries : Series, ISeries
  {
    public virtual RadarChartType? ChartType { get; set; }

    #region ISeries
    ChartType? ISeries.ChartType {
      get {
        switch (ChartType)
        {
          case RadarChartType.Area: return global::C1.Chart.ChartType.Area;
          case RadarChartType.Line: return global::C1.Chart.ChartType.Line;
          case RadarChartType.LineSymbols: return global::C1.Chart.ChartType.LineSymbols;
          case RadarChartType.Scatter: return global::C1.Chart.ChartType.Scatter;
        }
        // A null ChartType, or a value with no case above such as Column, gives null.
        return null;
      }
      // Assignments through the interface are discarded, so callers must set ChartType directly.
      set { }
    }
    #endregion ISeries
  }
}
