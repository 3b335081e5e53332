using System;

namespace C1.Chart.Standard
{
  /// <summary>
  /// Represents a FlexChart's HistogramSeries.
  /// </summary>
  public class Histogram : Series, IHistogramSeries, IDistributionSeries
  {

    /// <summary>
    /// Gets or sets the HistogramAppearance type of the <see cref="Histogram"/>, 
    /// and you can use this property to switch between Histogram and Frequency Polygon.
    /// </summary>
    public HistogramAppearance HistogramAppearance { get; set; } = HistogramAppearance.Histogram;

    /// <summary>
    /// Creates a new instance of the <see cref="Histogram"/> class.
    /// </summary>
    public Histogram() : base()
    {
      _normalCurve = new NormalCurve();
      _histCalc = new HistogramCalculator();
      _fpStyle = new ChartStyle();
    }

    /// <summary>
    /// Values of the point coordinates numerically, the passed integer determines
    /// which coordinate value is returned. 
    /// </summary>
    /// <param name="dim">Coordinate number.</param>
    /// <returns>Array of values. </returns>
    public override double[] GetValues(int dim)
    {
      // Dimension 1 of the base series holds the raw bound values. The same array is passed as
      // both x and y, and the histogram is recomputed on every call.
      var xvals = base.GetValues(1);
      var yvals = xvals;

      CalcHistogram(xvals, yvals);

      // Dimension 0 gives the per-bin values, or the running totals in cumulative mode. Dimension
      // 1 gives the bin positions. Any other dimension gives null.
      if (dim == 0)
      {
        if (!_histCalc.CumulativeMode)
          return _histCalc.YVals;
        else
          return _histCalc.CumulativeValues;
      }
      else if (dim == 1)
        return _histCalc.XVals;
      else
        return null;
    }

    private void CalcHistogram(double[] xvals, double[] yvals)
    {
      // Passes the series' own chart type, which is always Histogram.
      _histCalc.Calculate(xvals, yvals, GetChartType(), null);
    }



    #region Binding

    /// <summary>
    /// Gets the chart type of the series.
    /// </summary>
    protected override ChartType? GetChartType()
    {
      return global::C1.Chart.ChartType.Histogram;
    }
    #endregion

    INormalCurve IHistogramSeries.NormalCurve => NormalCurve;

    /// <summary>
    /// Gets or sets whether the chart is in cumulative mode.
    /// </summary>
    public bool CumulativeMode 
    {
      // CumulativeMode and BinWidth live in the calculator and take effect on the next GetValues
      // call.
      get => _histCalc.CumulativeMode;
      set => _histCalc.CumulativeMode = value;
    }

    /// <summary>
    /// Gets or sets a value that determines the width of this bin. You may 
    /// use this property together with <see cref="FlexChart.Tag"/> property 
    /// to maintain all bins of the <see cref="Histogram"/> series.
    /// </summary>
    public double BinWidth
    {
      set => _histCalc.BinWidth = value;
      get => _histCalc.BinWidth;
    }


    /// <summary>
    /// Gets the type of the normal curve.
    /// </summary>
    public NormalCurve NormalCurve => _normalCurve;

    /// <summary>
    /// Gets the <see cref="ChartStyle"/> instance used to style the <see cref="Histogram"/> frequency polygon line.
    /// This style can be overridden for individual data points using <see cref="Series.GetStyle"/> delegate.
    /// </summary>
    public ChartStyle FrequencyPolygonStyle => _fpStyle;

    #region IStyleProvider
    /// <summary>
    /// Gets the series style.
    /// </summary>
    /// <param name="name">The optional name of the style specific to the series, 
    /// for example <i>DataLabels</i> or <i>NormalCurve</i>.</param>
    /// <returns>An instance of <see cref="_Style"/>.</returns>
    protected override _Style GetStyle(string name = null)
    {
      // The normal curve style is returned only while the curve is Visible. Null keeps it from
      // being drawn.
      if (name == "NormalCurve" && NormalCurve != null)
      {
        var su = ((IStyleProvider)NormalCurve).GetStyle(null);
        return su != null && NormalCurve.Visible ? su : null;
      }
      if (name == "FrequencyPolygon" && FrequencyPolygonStyle != null)
      {
        // Never null, because the constructor creates the style.
        return FrequencyPolygonStyle.ToStyle();
      }
      return base.GetStyle(name);
    }

    /// <summary>
    /// Sets the series style.
    /// </summary>
    /// <param name="style">An instance of <see cref="_Style"/>.</param>
    /// <param name="name">The optional name of the style specific to the series, 
    /// for example <i>DataLabels</i> or <i>NormalCurve</i>.</param>
    protected override void SetStyle(_Style style, string name)
    {
      if (name == "NormalCurve")
      {
        // The style is applied through LineStyle directly, because NormalCurve's own SetStyle
        // always throws.
        NormalCurve.LineStyle.ApplyStyle(style);
        return;
      }
      if(name == "FrequencyPolygon")
      {
        FrequencyPolygonStyle.ApplyStyle(style);
        return;
      }

      base.SetStyle(style, name);
    }

    #endregion IStyleProvider

    private ChartStyle _fpStyle;
    private HistogramCalculator _histCalc;
    private NormalCurve _normalCurve;
  }
}


namespace C1.Chart.Standard
{
  /// <summary>
  /// Represents a NormalCurve.
  /// </summary>
  public class NormalCurve : INormalCurve, IStyleProvider
  {
    /// <summary>
    /// Gets or sets a value determining whether the normal curve is visible or not.
    /// </summary>
    public bool Visible { get; set; }


    /// <summary>
    /// Defines the style of the NormalCurve.
    /// </summary>
    public ChartStyle LineStyle
    {
      get => _lineStyle;
    }

    _Style IStyleProvider.GetStyle(string a)
    {
      // Returns only the line style; the name is ignored.
      return _lineStyle?.ToStyle();
    }

    void IStyleProvider.SetStyle(_Style a, string b)
    {
      // NormalCurve styles can only be changed through LineStyle.
      throw new NotSupportedException();
    }

    /// <summary>
    /// The curve line defaults to a thickness of 2.
    /// </summary>
    private ChartStyle _lineStyle = new ChartStyle
    {
      StrokeThickness = 2
    };
  }
}
