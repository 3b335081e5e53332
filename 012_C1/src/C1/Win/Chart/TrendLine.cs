using System;
using C1.Chart;
using C1.Win.Chart.Localization;
using C1.Util.Licensing;
using System.Linq;

namespace C1.Win.Chart
{
  /// <summary>
  /// Represents TrendLine series.
  /// </summary>
  public class TrendLine : Series, IDataLabelProvider
  {
    private TrendLineCalculator calc;
    /// <summary>
    /// Create new trend line.
    /// </summary>
    public TrendLine()
    {
      calc = new TrendLineCalculator();
      calc.PropertyChanged += (s, e) => Invalidate();
    }

    /// <summary>
    /// Gets or sets the fit type of trend line.
    /// </summary>
    [C1Description("TrendLine.FitType", "Gets or sets the fit type of trend line.")]
    public FitType FitType
    {
      get
      {
        return calc.FitType;
      }
      set
      {
        calc.FitType = value;
      }
    }

    /// <summary>
    /// Gets or sets the order of trend line. The order defines number of terms in polynom equation.
    /// </summary>
    [C1Description("TrendLine.Order", "Gets or sets the order of trend line. The order defines number of terms in polynom equation.")]
    public int Order
    {
      get
      {
        return calc.Order;
      }
      set
      {
        calc.Order = value;
      }
    }

    /// <summary>
    /// Gets or sets the sample count for function calculation.
    /// </summary>
    [C1Description("TrendLine.SampleCount", "Gets or sets the sample count for function calculation.")]
    public int SampleCount
    {
      get
      {
        return calc.SampleCount;
      }
      set
      {
        calc.SampleCount = value;
      }
    }

    /// <summary>
    /// Gets or sets the minimal x-value.
    /// </summary>
    [C1Description("TrendLine.MinX", "Gets or sets the minimal x-value.")]
    public double MinX
    {
      get
      {
        return calc.MinX;
      }
      set
      {
        calc.MinX = value;
      }
    }

    /// <summary>
    /// Gets or sets the maximal x-value.
    /// </summary>
    [C1Description("TrendLine.MaxX", "Gets or sets the maximal x-value.")]
    public double MaxX
    {
      get
      {
        return calc.MaxX;
      }
      set
      {
        calc.MaxX = value;
      }
    }

    /// <summary>
    /// Gets the coefficients of equation.
    /// </summary>
    [C1Description("TrendLine.Coefficients", "Gets the coefficients of equation.")]
    public double[] Coefficients
    {
      get
      {
        return calc.Coeffs;
      }
    }

    /// <summary>
    /// Returns values of series.
    /// </summary>
    /// <param name="dim">The dimension to recieve values.</param>
    /// <returns>The values of series.</returns>
    public override double[] GetValues(int dim)
    {
      // Dimension 1 holds the x values and dimension 0 the y values, and the x values are passed
      // first. The fit is recalculated on every call.
      calc.Calculate(base.GetValues(1), base.GetValues(0));
      if (dim == 0)
        return calc.YVals;
      else if (dim == 1)
        return calc.XVals;
      else
        return null;
    }

    /// <summary>
    /// Approximate the equation to calculate value of trendline for specified x-value.
    /// </summary>
    /// <param name="x">X-value of function.</param>
    /// <returns>Approximated y-value.</returns>
    public double Approximate(double x)
    {
      // The fit is calculated only when no coefficients exist yet, for example after ClearCache.
      // Otherwise the cached fit is reused.
      if (calc.Coeffs == null)
        calc.Calculate(base.GetValues(1), base.GetValues(0));
      return LeastSquaresMethod.Aproximate(FitType, calc.Coeffs, x);
    }

    /// <summary>
    /// Retrives the regression statistics.
    /// </summary>
    /// <returns>The regression statistics.</returns>
    public RegressionStatistics GetRegressionStatistics()
    {
      var xs = base.GetValues(1);
      var ys = base.GetValues(0);

      // The fit is calculated here, so each Approximate call in the loop below reuses these
      // coefficients instead of fitting again.
      calc.Calculate(xs, ys);
      int n = xs.Length;
      double[] estimates = new double[n];
      for (int i = 0; i < n; i++)
        estimates[i] = Approximate(xs[i]);

      // p is the number of fitted parameters. Fit types that are not listed keep 2.
      int p = 2;
      switch (FitType)
      {
        case FitType.Polynom:
        case FitType.Fourier:
          // An order of 2 gives 3 parameters. With 10 points, the degrees of freedom are 10 - 3 =
          // 7.
          p = Order + 1;
          break;
        case FitType.MinX:
        case FitType.MinY:
        case FitType.MaxX:
        case FitType.MaxY:
        case FitType.AverageX:
        case FitType.AverageY:
          // Fits to a single minimum, maximum or average value have one parameter.
          p = 1;
          break;
      }

      // The last argument is n minus the parameter count, which becomes zero or negative when
      // there are no more points than parameters.
      return new RegressionStatistics(ys, estimates, n-p);
    }

    /// <summary>
    /// Occurs when the collection of data items bound to series is changed.
    /// </summary>
    protected override void OnDataSourceChanged()
    {
      // The cache is cleared before the base handler runs, so any recalculation it triggers uses
      // the new data.
      calc.ClearCache();
      base.OnDataSourceChanged();
    }

    /// <summary>
    /// Gets the type of the chart series.
    /// </summary>
    protected override System.Nullable<ChartType> GetChartType()
    {      
      return C1.Chart.ChartType.Scatter;
    }

    bool IDataLabelProvider.IsDataLabel(DataPoint pt)
    {
      var xs = base.GetValues(1);
      // A label is shown only where a point's x exactly equals one of the source x values. Points
      // created by the fit between them get no label.
      return (xs != null && xs.Contains(pt.DataX));
    }
  }
}
