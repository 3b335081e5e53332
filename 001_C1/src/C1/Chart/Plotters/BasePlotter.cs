using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.ComponentModel;

namespace C1.Chart.Plotters 
{
  /// <summary>
  /// BasePlotter
  /// <para>Base class for all plotter classes.</para>
  /// Note: this class is not needed when extending functionality of classes from this assembly.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class BasePlotter : IPlotter
  {
    private IChart _chart;
    private DataInfo _dataInfo;
    private PlotterFlags _flags;

    /// <summary>
    /// the cached DataInfo object with info about all the values in PlotItems
    /// </summary>
    protected DataInfo DataInfo
    {
      get { return _dataInfo; }
    }

    protected IAxis GetAxisX(ISeries series)
    {
      return series.AxisX == null ? _chart.AxisX : series.AxisX;
    }

    protected IAxis GetAxisY(ISeries series)
    {
      return series.AxisY == null ? _chart.AxisY : series.AxisY;
    }

    protected bool IsSelected(ISeries series)
    {
      return _chart.SelectionMode == ChartSelectionMode.Series && series == _chart.SelectedSeries;
    }

    protected virtual int GetSelectedIndex(ISeries series)
    {
      return Chart.SelectedSeries != series && Chart.Series.Count != 1 ? -1 : Chart.SelectedIndex;
    }

    protected _Style GetStyle(ISeries series)
    {
      var s = series.GetStyle();
      if (IsSelected(series))
      {
        var ss = _chart.GetStyle("Selected");
        if (ss != null)
        {
          s = ss.Combine(s);
        }
      }
      return s;
    }

    protected _Style GetSelectedSymStyle(ISeries series)
    {
      _Style s = null;
      if (Chart.SelectionMode == ChartSelectionMode.Point)
      {
        var ss = _chart.GetStyle("Selected");
        if (ss != null)
        {
          s = ss.Combine(series.GetStyle("Symbol").Combine(series.GetStyle()));
        }
      }
      return s;
    }

    /// <summary>
    /// Picks the clip rectangle for a pair of axes: the whole plot rect when no plot areas exist,
    /// else the area named by the X axis, else the area named by the Y axis. Falls back to the plot
    /// rect when neither name matches.
    /// </summary>
    protected _Rect GetClipRect(IAxis ax, IAxis ay)
    {
      var pas = _chart.GetPlotAreas();
      if (pas.Count == 0)
        return _chart.GetPlotRect();
      var pa = pas.FirstOrDefault((a) => a.Name == ax.PlotAreaName);
      if (pa != null)
        return pa.Rect;
      var pay = pas.FirstOrDefault((a) => a.Name == ay.PlotAreaName);
      if (pay != null)
      {
        var r = pay.Rect;
        // The Y-axis area is grown by one pixel above and below (Top - 1, Height + 2), so strokes
        // lying on its edges still show.
        r.Top--;
        r.Height += 2;
        return r;
      }
      return _chart.GetPlotRect();
    }

    protected T GetOption<T>(string name)
    {
      return (T)Chart.GetOption(name);
    }

    /// <summary>
    /// Returns defValue when the option is missing or of another type, so no cast can throw. The
    /// single-argument overload casts directly and throws on a type mismatch.
    /// </summary>
    protected T GetOption<T>(string name, T defValue)
    {
      var val = defValue;
      var v = Chart.GetOption(name);
      if (v is T)
        val = (T)v;
      return val;
    }

    protected double DEFAULT_SYM_SIZE = 10;
    protected Dictionary<double, double> stackPos = new Dictionary<double, double>();
    protected Dictionary<double, double> stackNeg = new Dictionary<double, double>();

    public BasePlotter(IChart chart, DataInfo dataInfo)
    {
      _chart = chart;
      _dataInfo = dataInfo;
    }

    /// <summary>
    /// The chart this plotter renders into.
    /// </summary>
    public IChart Chart
    {
      get { return _chart; }
    }

    /// <summary>
    /// The hit tester that collects the plotted areas.
    /// </summary>
    public HitTester HitTester { get; set; }

    public virtual _Rect AdjustLimits(_Rect plotRect)
    {
      return plotRect;
    }

    _Rect IPlotter.AdjustLimits(_Rect a, DataType? b, DataType? c)
    {
      return AdjustLimits(a);
    }

    /// <summary>
    /// This function is used to plot a series. 
    /// <para>This is the main function of a plotter, called to render a
    /// series (a line plot, bar plot, etc).</para>
    /// </summary>
    /// <param name="engine">the rendering engine to use</param>
    /// <param name="series">series ot plot</param>
    public virtual void PlotSeries(IRenderEngine engine, ISeries series)
    {
    }
    /// <summary>
    /// This should reset the plotter and release any resources it may hold.
    /// <para>This is usually called whenever the data to be plotted changes.</para>
    /// </summary>
    public virtual void Clear()
    {
      stackPos.Clear();
      stackNeg.Clear();
    }

    /// <summary>
    /// This is specifying how this plotter interacts with the chart.
    /// </summary>
    public PlotterFlags Flags
    {
      get
      {
        return _flags;
      }
      set
      {
        _flags = value;
      }
    }

    /// <summary>
    /// This is called by the Chart when the chart layout changes.
    /// <para>
    /// It is time for a plotter to see what kind of data spans and 
    /// limits it is dealing with.
    /// </para>
    /// </summary>
    public virtual void AdjustLayout()
    {
    }

    /// <summary>
    /// A custom palette (metric "CustomPalette" equal to 1) keeps its colors as given. Otherwise an
    /// int ARGB fill gets alpha 180 of 255, but only below 1000 points. Non-int fills pass through
    /// unchanged.
    /// </summary>
    protected virtual object AddTransparency(object fill)
    {
        var cm = _chart as IMetricProvider;
        if (cm != null && cm.GetMetric("CustomPalette") == 1) return fill;

      if (fill is int && _dataInfo.NPts < 1000)
      {
          var c = Color.FromArgb((int)fill);
          fill = Color.FromArgb(180, c).ToArgb();
      }
      return fill;
    }

    /// <summary>
    /// Radar charts map the x and y pair together through the chart, so the returned function takes
    /// both values even where a Cartesian axis needs only one.
    /// </summary>
    protected virtual Func<double, double, double> GetConvertFuncX(IAxis ax, IAxis ay)
    {
      var rc = _chart as IRadarChart;
      if (rc != null)
      {
        return (double x, double y) => rc.Convert(new _Point(x, y)).X;
      }
      return (double x, double y) => ax.Convert(x);
    }

    protected virtual Func<double, double, double> GetConvertFuncY(IAxis ax, IAxis ay)
    {
      var rc = _chart as IRadarChart;
      if (rc != null)
      {
        return (double x, double y) => rc.Convert(new _Point(x, y)).Y;
      }
      return (double x, double y) => ay.Convert(y);
    }

    protected double[] TransformValues(double[] values, AxisType atype, ISeries ser)
    {
      var ac = Chart as IAnimatedChart;
      if (ac != null)
      {
        return ac.TransformValues(values, atype, ser);
      }
      return values;
    }

    protected bool IsAnimating
    {
      get
      {
        var ac = Chart as IAnimatedChart;
        return ac != null && ac.IsAnimating;
      }
    }

    protected IList<ISeries> GetSeries()
    {
      var ac = Chart as IAnimatedChart;
      return ac == null ? Chart.Series : ac.GetSeries();
    }

    /// <summary>
    /// Row 0 counts the visible series that reference each axis, indexed as in GetAxes(). A series
    /// with no axis of its own is counted on the defaults at index 0 (X) and index 1 (Y).
    /// </summary>
    protected int[,] SeriesPerAxisCalc(ChartType[] types)
    {
      // count number of series referencing each x/y axis
      var axs = _chart.GetAxes();
      var nRefs = new int[2, axs.Count];
      nRefs.Initialize();

      int[] idx = { -1, -1 };

      for (int i = 0; i < _chart.Series.Count; i++)
      {
        ISeries ps = _chart.Series[i];
        idx[0] = -1;
        idx[1] = -1;

        // axes needed
        if (ps.Visibility != SeriesVisibility.Hidden &&
            ps.Visibility != SeriesVisibility.Legend)
        {
          if (types != null)
          {
            // truncated series list is used for some calculations
            if ((!ps.ChartType.HasValue && !types.Contains(_chart.ChartType))
               || (ps.ChartType.HasValue && !types.Contains(ps.ChartType.Value)))
            {
              continue;
            }
          }

          if (ps.AxisX == null)
            nRefs[0, 0]++;
          else
          {
            idx[0] = axs.IndexOf(ps.AxisX);
            nRefs[0, idx[0]]++;
          }
          if (ps.AxisY == null)
            nRefs[0, 1]++;
          else
          {
            idx[1] = axs.IndexOf(ps.AxisY);
            nRefs[0, idx[1]]++;
          }
        }
      }

      return nRefs;
    }

    /// <summary>
    /// True only when the series sets a chart type that differs from the chart's own.
    /// </summary>
    protected bool IsCustomChartType(ISeries ser)
    {
      return ser.ChartType.HasValue && ser.ChartType.Value != Chart.ChartType;
    }
  }
}
