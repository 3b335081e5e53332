using C1.Chart;
using C1.Win.Chart.Localization;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Win.Chart
{
  /// <summary>
  /// A Waterfall chart shows the cumulative effect of the sequentially introduced positive or negative values.
  /// Each column except for Start and Total is floating, that means that its base value is not zero: starting
  /// point of the column is either maximum or minimum value of the previous one.
  /// </summary>
  public class Waterfall : Series, IWaterfall
  {
    #region properties

    #region fields

    private bool _connectorLines;
    /// <summary>
    /// Default captions; each is replaced only when set through StartLabel or TotalLabel.
    /// </summary>
    private string _startLabel = "Start";
    private string _totalLabel = "Total";
    private bool _relativeData;
    private bool _showIntermediateTotal;
    private bool _showTotal;
    private double? _start;

    private IList<string> _intermediateTotalLabels;
    private IList<int> _intermediateTotalPositions;

    private ChartStyle _startStyle;
    private ChartStyle _totalStyle;
    private ChartStyle _risingStyle;
    private ChartStyle _fallingStyle;
    private ChartStyle _intermediateTotalStyle;
    private ChartStyle _connectorLineStyle;

    private WaterfallHelper _helper;

    #endregion

    #region public

    /// <summary>
    /// Gets or sets a value that determines whether to show connector lines.
    /// </summary>
    [C1Description("Waterfall.ConnectorLines", "Gets or sets a value that determines whether to show connector lines.")]
    public bool ConnectorLines
    {
      get { return _connectorLines; }
      set
      {
        // Setters skip Invalidate when the value is unchanged, so reassigning the same value
        // causes no redraw.
        if (_connectorLines != value)
        {
          _connectorLines = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets the list of the text labels of the intermediate total bars. 
    /// </summary>
    [C1Description("Waterfall.IntermediateTotalLabels", "Gets or sets the list of the text labels of the intermediate total bars.")]
    public IList<string> IntermediateTotalLabels
    {
      get { return _intermediateTotalLabels; }
      set
      {
        // List properties compare by reference: changing items inside the same list neither passes
        // this check nor triggers a redraw.
        if (_intermediateTotalLabels != value)
        {
          _intermediateTotalLabels = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets the list of the positions of the intermediate total bars.
    /// </summary>
    [C1Description("Waterfall.IntermediateTotalPositions", "Gets or sets the list of the positions of the intermediate total bars.")]
    public IList<int> IntermediateTotalPositions
    {
      get { return _intermediateTotalPositions; }
      set
      {
        if (_intermediateTotalPositions != value)
        {
          _intermediateTotalPositions = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value that determines whether the given data is relative.
    /// </summary>
    [C1Description("Waterfall.RelativeData", "Gets or sets a value that determines whether the given data is relative.")]
    public bool RelativeData
    {
      get { return _relativeData; }
      set
      {
        if (_relativeData != value)
        {
          _relativeData = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value that determines whether to show the intermediate total bar.
    /// </summary>
    [C1Description("Waterfall.ShowIntermediateTotal", "Gets or sets a value that determines whether to show the intermediate total bar.")]
    public bool ShowIntermediateTotal
    {
      get { return _showIntermediateTotal; }
      set
      {
        if (_showIntermediateTotal != value)
        {
          _showIntermediateTotal = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value that determines whether show total bar.
    /// </summary>
    [C1Description("Waterfall.ShowTotal", "Gets or sets a value that determines whether show total bar.")]
    public bool ShowTotal
    {
      get { return _showTotal; }
      set
      {
        if (_showTotal != value)
        {
          _showTotal = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets the starting data value.
    /// </summary>
    [C1Description("Waterfall.Start", "Gets or sets the starting data value.")]
    public double? Start
    {
      get { return _start; }
      set
      {
        // Nullable comparison: null to null is equal, and null versus any number differs, so
        // clearing Start redraws.
        if (_start != value)
        {
          _start = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets the text label for starting data point.
    /// </summary>
    [C1Description("Waterfall.StartLabel", "Gets or sets the text label for starting data point.")]
    public string StartLabel
    {
      get { return _startLabel; }
      set
      {
        if (_startLabel != value)
        {
          _startLabel = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets or sets the text label for data point representing total value.
    /// </summary>
    [C1Description("Waterfall.TotalLabel", "Gets or sets the text label for data point representing total value.")]
    public string TotalLabel
    {
      get { return _totalLabel; }
      set
      {
        if (_totalLabel != value)
        {
          _totalLabel = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>
    /// Gets the style for the data points representing starting values.
    /// </summary>
    [C1Description("Waterfall.StartStyle", "Gets the style for the data points representing starting values.")]
    public ChartStyle StartStyle
    {
      get { return _startStyle; }
    }

    /// <summary>
    /// Gets the style for the data points representing total values.
    /// </summary>
    [C1Description("Waterfall.TotalStyle", "Gets the style for the data points representing total values.")]
    public ChartStyle TotalStyle
    {
      get { return _totalStyle; }
    }

    /// <summary>
    /// Gets the style for the data points representing rising values.
    /// </summary>
    [C1Description("Waterfall.RisingStyle", "Gets the style for the data points representing rising values.")]
    public ChartStyle RisingStyle
    {
      get { return _risingStyle; }
    }

    /// <summary>
    /// Gets the style for the data points representing falling values.
    /// </summary>
    [C1Description("Waterfall.FallingStyle", "Gets the style for the data points representing falling values.")]
    public ChartStyle FallingStyle
    {
      get { return _fallingStyle; }
    }

    /// <summary>
    /// Gets the style for the data points representing intermediate total values.
    /// </summary>
    [C1Description("Waterfall.IntermediateTotalStyle", "Gets the style for the data points representing intermediate total values.")]
    public ChartStyle IntermediateTotalStyle
    {
      get { return _intermediateTotalStyle; }

    }

    /// <summary>
    /// Gets the style of connector lines.
    /// </summary>
    [C1Description("Waterfall.ConnectorLineStyle", "Gets the style of connector lines.")]
    public ChartStyle ConnectorLineStyle
    {
      get { return _connectorLineStyle; }
    }
    #endregion

    #endregion

    #region ctor
    /// <summary>
    /// Create new waterfall series.
    /// </summary>
    public Waterfall() : base()
    {
      // The helper receives this series before the styles exist, so it must not read the styles
      // during construction.
      _helper = new WaterfallHelper(this);

      _startStyle = new ChartStyle();
      // Any change to one of the six style objects redraws the series; the styles are read-only
      // properties, so these handlers stay attached for the life of the series.
      _startStyle.PropertyChanged += delegate
      {
        Invalidate(); 
      };

      _totalStyle = new ChartStyle();
      _totalStyle.PropertyChanged += delegate
      {
        Invalidate();
      };

      _risingStyle = new ChartStyle();
      _risingStyle.PropertyChanged += delegate
      {
        Invalidate();
      };

      _fallingStyle = new ChartStyle();
      _fallingStyle.PropertyChanged += delegate
      {
        Invalidate();
      };
      _intermediateTotalStyle = new ChartStyle();
      _intermediateTotalStyle.PropertyChanged += delegate
      {
        Invalidate();
      };

      _connectorLineStyle = new ChartStyle();
      _connectorLineStyle.PropertyChanged += delegate
      {
        Invalidate();
      };
    }
    #endregion

    #region overrides
    /// <summary>
    /// Hidden from IntelliSense; the raw per-dimension values from the base series are passed
    /// through the helper, which reshapes them for waterfall layout before the chart uses them.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override double[] GetValues(int dim)
    {
      var values = base.GetValues(dim);
      return _helper.GetValues(values, dim);
    }
    #endregion

    #region ISeries
    /// <summary>
    /// The interface always reports Column, so the chart draws every waterfall bar as a column; the
    /// setter ignores assignments so the type cannot be changed through ISeries.
    /// </summary>
    ChartType? ISeries.ChartType
    {
      get { return global::C1.Chart.ChartType.Column; }
      // Assignments are silently discarded rather than rejected, so callers setting a chart type
      // see no error and no effect.
      set { }
    }

    /// <summary>
    /// Legend entries come from the helper rather than one entry per series, so the waterfall can
    /// list each kind of bar separately.
    /// </summary>
    int ISeries.GetLegendItemLength()
    {
      return _helper.GetLegendItemsCount();
    }

    string ISeries.GetLegendItemName(int a)
    {
      return _helper.GetLegendItemName(a);
    }

    _Style ISeries.GetLegendItemStyle(int a)
    {
      return _helper.GetLegendStyles(a);
    }
    #endregion

    #region IWaterfall

    void IWaterfall.UpdateXItems(List<object> a)
    {
      _helper.UpdateXItems(a);
    }

    double[] IWaterfall.GetYValues()
    {
      return _helper.GetYValues();
    }

    bool IWaterfall.IsIntermediateTotal(int a)
    {
      return _helper.IsIntermediateTotal(a);
    }

    /// <summary>
    /// This explicit setter bypasses the public IntermediateTotalLabels setter, so it raises no
    /// Invalidate; a value that is not an IList&lt;string&gt; is stored as null.
    /// </summary>
    object IWaterfall.IntermediateTotalLabels
    {
      get { return _intermediateTotalLabels; }
      // The "as" cast turns any other type into null instead of throwing.
      set { _intermediateTotalLabels = value as IList<string>; }
    }
    #endregion

    /// <summary>
    /// Each known name maps to one of the six bar styles; any other name, including null, falls
    /// through to the base series style.
    /// </summary>
    protected override _Style GetStyle(string name = null)
    {
      if (name == "Start")
      {
        // A style with neither Fill nor Stroke set yields null, so the caller can fall back to a
        // default appearance instead of an empty style.
        if(!HasStyle(StartStyle))
        {
          return null;
        }

        return StartStyle.ToStyle();
      }
      if (name == "Total")
      {
        if (!HasStyle(TotalStyle))
        {
          return null;
        }

        return TotalStyle.ToStyle();
      }
      if (name == "IntermediateTotal")
      {
        if (!HasStyle(IntermediateTotalStyle))
        {
          return null;
        }

        return IntermediateTotalStyle.ToStyle();
      }
      if (name == "Rising")
      {
        if (!HasStyle(RisingStyle))
        {
          return null;
        }

        return RisingStyle.ToStyle();
      }
      if (name == "Falling")
      {
        if (!HasStyle(FallingStyle))
        {
          return null;
        }
       
        return FallingStyle.ToStyle();
      }
      if (name == "ConnectorLine")
      {
        if (!HasStyle(ConnectorLineStyle))
        {
          return null;
        }

        return ConnectorLineStyle.ToStyle();
      }
      return base.GetStyle(name);
    }

    /// <summary>
    /// Only Fill and Stroke count; a style that sets other properties alone is treated as having no
    /// style.
    /// </summary>
    private bool HasStyle(ChartStyle style)
    {
      return style != null && (style.Fill != null || style.Stroke != null);
    }

    /// <summary>
    /// Mirrors GetStyle's name mapping; names must stay in step between the two methods or a style
    /// written here will not be read back.
    /// </summary>
    protected override void SetStyle(_Style style, string name)
    {
      if (name == "Start")
      {
        StartStyle.FromStyle(style);
        return;
      }
      if (name == "Total")
      {
        TotalStyle.FromStyle(style);
        return;
      }
      if (name == "IntermediateTotal")
      {
        IntermediateTotalStyle.FromStyle(style);
        return;
      }
      if (name == "Rising")
      {
        RisingStyle.FromStyle(style);
        return;
      }
      if (name == "Falling")
      {
        FallingStyle.FromStyle(style);
        return;
      }
      if (name == "ConnectorLine")
      {
        ConnectorLineStyle.FromStyle(style);
        return;
      }
      base.SetStyle(style, name);
    }
  }
}
