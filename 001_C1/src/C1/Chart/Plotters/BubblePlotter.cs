/*
 * Sizes bubble symbols from each series' third value array by mapping every value into the range
 * between the "BubbleMinSize" and "BubbleMaxSize" options, 5 and 30 by default. AdjustLimits reads
 * those options, finds the value range across bubble series and widens the data rectangle so edge
 * bubbles fit. PlotSeries rebuilds that range from the current series alone when the chart itself
 * is not a bubble chart, then resets it. GetSymbolSize turns one value into a size, and Clear
 * forgets the range.
 */
using System;

namespace C1.Chart.Plotters
{
  /// <summary>
  /// BubblePlotter
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public class BubblePlotter : LinePlotter
  {
    double _sMin = 5;
    double _sMax = 30;
    /// <summary>
    /// While either bound is NaN no range is known, and GetSymbolSize returns 0 for every point.
    /// </summary>
    double _m = double.NaN;
    double _M = double.NaN;

    public BubblePlotter(IChart chart, DataInfo dataInfo)
      : base(chart, dataInfo)
    {
      Flags = PlotterFlags.Symbols;
    }

    public override _Rect AdjustLimits(_Rect plotRect)
    {
      object v;
      v = Chart.GetOption("BubbleMinSize");
      _sMin = v is double ? (double)v : 5;
      v = Chart.GetOption("BubbleMaxSize");
      _sMax = v is double ? (double)v : 30;

      // check bubble-type series to see if mim-max values are specified
      var All = Chart.Series;
      var cnt = All.Count;
      double mn = double.NaN, mx = double.NaN;
      for (int sidx = 0; sidx < cnt; sidx++)
      {
        var ser = All[sidx];
        // Series with no chart type of their own count as bubbles; only an explicit other type is
        // skipped.
        if (ser.ChartType.HasValue && ser.ChartType.Value != ChartType.Bubble) continue;
        var vals = ser.GetValues(2);
        if (vals != null)
        {
          var n = vals.Length;
          for (int i = 0; i < n; i++)
          {
            if (DataUtils.IsValid(vals[i]))
            {
              if (double.IsNaN(mn) || vals[i] < mn) mn = vals[i];
              if (double.IsNaN(mx) || vals[i] > mx) mx = vals[i];
            }
          }
        }
      }
      _m = mn;
      _M = mx;

      var r = base.AdjustLimits(plotRect);
      var ax = Chart.AxisX;
      var ay = Chart.AxisY;
      if (ax.LogBase <= 0)
      {
        // Data units to pixels once a full bubble's width is reserved; for example a width of 430
        // with 10 units and a size of 30 gives 40, so Left moves back 0.375 and Width grows by
        // 0.75.
        double scaleX = (plotRect.Width - _sMax) / r.Width;
        r.Left -= _sMax * 0.5 / scaleX;
        r.Width += _sMax / scaleX;
      }
      if (ay.LogBase <= 0)
      {
        double scaleY = (plotRect.Height - _sMax) / r.Height;
        r.Top -= _sMax * 0.5 / scaleY;
        r.Height += _sMax / scaleY;
      }

      return r;
    }

    public override void Clear()
    {
      base.Clear();

      _m = _M = double.NaN;
    }

    public override void PlotSeries(IRenderEngine engine, ISeries series)
    {
      if (Chart.ChartType != ChartType.Bubble)
      {
        object v;
        v = Chart.GetOption("BubbleMinSize");
        _sMin = v is double ? (double)v : 5;
        v = Chart.GetOption("BubbleMaxSize");
        _sMax = v is double ? (double)v : 30;

        // this chart is included in multiple chart object: build or reset range
        double mn = double.NaN, mx = double.NaN;
        var vals = series.GetValues(2);
        if (vals != null)
        {
          var n = vals.Length;
          for (int i = 0; i < n; i++)
          {
            if (DataUtils.IsValid(vals[i]))
            {
              if (double.IsNaN(mn) || vals[i] < mn) mn = vals[i];
              if (double.IsNaN(mx) || vals[i] > mx) mx = vals[i];
            }
          }
        }
        _m = mn;
        _M = mx;
      }
      base.PlotSeries(engine, series);
      // Reset so one series' range cannot leak into the sizing of another.
      if (Chart.ChartType != ChartType.Bubble)
      {
        _m = _M = double.NaN;
      }
    }

    protected override double GetSymbolSize(ISeries series, int i)
    {
      double size = 0;
      var values = series.GetValues(2);
      if (values != null && i < values.Length && !double.IsNaN(_m) && !double.IsNaN(_M))
      {
        size = values[i];
        if (DataUtils.IsValid(size))
        {
          // Square-root scaling makes area track the value; with range 0 to 100, a value of 25
          // gives 0.5, so size 17.5.
          double z = _m == _M ? 1 : Math.Sqrt((size - _m) / (_M - _m));
          size = _sMin + (_sMax - _sMin) * z;
        }
        else
        {
          size = double.NaN;
        }
      }
      return size;
    }
  }
}
