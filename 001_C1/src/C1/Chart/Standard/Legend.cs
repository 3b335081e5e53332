using System;
using System.Linq;

namespace C1.Chart.Standard
{
  /// <summary>
  /// Represents a Legend control.
  /// </summary>
  public class Legend : ILegend, IStyleProvider
  {
    /// <summary>
    /// Gets or sets a position of the <see cref="Legend"/>.
    /// </summary>
    public Position Position { get; set; } = Position.Right;
    /// <summary>
    /// Gets or sets a maximal width of legend item
    /// (0 - automatically calculated value).
    /// </summary>
    public int ItemMaxWidth { get; set; }
    ///<summary>
    /// Gets or sets value that indicates how the text in legend items wraps
    /// when it is too long to fit a single line.
    /// </summary>
    public TextWrapping TextWrapping { get; set; }

    /// <summary>
    /// Gets or sets a title text of the <see cref="Legend"/>.
    /// </summary>
    public string Title { get; set; }
    /// <summary>
    /// Gets or sets a orientation of <see cref="Legend"/> elements
    /// (Vertical or Horizontal).
    /// </summary>
    public Orientation Orientation { get; set; }
    /// <summary>
    /// Gets or sets if the <see cref="Legend"/> elements are rearanged
    /// in reverted order.
    /// </summary>
    public bool Reversed { get; set; }

    /// <summary>
    /// Returns a desired size of the <see cref="Legend"/> control.
    /// </summary>
    /// <param name="width">Specifies a available width to painte the <see cref="Legend"/> control.</param>
    /// <param name="height">Specifies a available height to painte the <see cref="Legend"/> control.</param>
    /// <param name="engine">Specifies the render engine instance.</param>
    /// <returns>The desired size of the <see cref="Legend"/> control.</returns>
    _Size ILegend.GetDesiredSize(IRenderEngine engine, double width, double height)
    {
      return _legRend.GetDesiredSize(engine, width, height);
    }

    /// <summary>
    /// Gets a desired position of the <see cref="Legend"/> control.
    /// </summary>
    /// <param name="width">Specifies a available width to painte the <see cref="Legend"/> control.</param>
    /// <param name="height">Specifies a available height to painte the <see cref="Legend"/> control.</param>
    /// <returns>The desired position of the <see cref="Legend"/> control.</returns>
    Position ILegend.GetPosition(double width, double height)
    {
      return _legRend.GetPosition(width, height);
    }

    _Style IStyleProvider.GetStyle(string name)
    {
      // Styles are combined in this order: the title style, then the legend item style, then the
      // chart's default style.
      var lst = Style.ToStyle();
      var chrt = (_parent as IStyleProvider).GetStyle(null);
      if (name == "Title")
        return TitleStyle.ToStyle().Combine(lst, false).Combine(chrt, false);
      // The border style is not combined with the legend or chart styles.
      if (name == "Border")
        return BorderStyle.ToStyle();

      return lst.Combine(chrt, false);
    }

    /// <summary>
    /// Returns the index of item from the given point or -1. The point
    /// should be specified in the parent chart element coordinates.
    /// </summary>
    /// <param name="x">X coordinate.</param>
    /// <param name="y">Y coordinate.</param>
    /// <returns>Index of hitted item or -1.</returns>
    public int HitTest(double x, double y)
    {
      // Returns -1 when no legend item is at the point.
      var res = _legRend.HitTest(new _Point(x, y));
      return res;
    }

    void ILegend.Render(IRenderEngine engine, Position pos, _Rect winfo)
    {
      _legRend.Render(engine, pos, winfo);
    }

    void IStyleProvider.SetStyle(_Style val, string name)
    {
      // Only names starting with "_" are accepted. "_Title" and "_" are applied, and other names
      // with that prefix are ignored. A null value is replaced by an empty _Style.
      if (name != null && name.StartsWith("_"))
      {
        if (val == null)
          val = new _Style();

        if (name == "_Title")
          TitleStyle.ApplyStyle(val);
        else if (name == "_")
          Style.ApplyStyle(val);
      }
      else
      {
        // A null name or a name without the "_" prefix throws NotSupportedException.
        throw new System.NotSupportedException();
      }
    }

    /// <summary>
    /// Only a chart creates a legend. The parent must be non-null, because GetStyle calls into it.
    /// </summary>
    internal Legend(FlexChartBase pnt)
    {
      _legRend = new LegendRenderer(pnt, this);
      _parent = pnt;
    }

    /// <summary>
    /// Gets the <see cref="ChartStyle"/> instance used to style the <see cref="Legend"/>'s items.
    /// </summary>
    public ChartStyle Style { get { return _legStyle; } }
    /// <summary>
    /// Gets the <see cref="ChartStyle"/> instance used to style the <see cref="Legend"/>'s border.
    /// </summary>
    public ChartStyle BorderStyle { get { return _legBorder; } }
    /// <summary>
    /// Gets the <see cref="ChartStyle"/> instance used to style the <see cref="Legend"/>'s title.
    /// </summary>
    public ChartStyle TitleStyle { get { return _legTitleStyle; } }

    private LegendRenderer _legRend;

    private ChartStyle _legStyle = new ChartStyle();
    private ChartStyle _legBorder = new ChartStyle();

    private ChartStyle _legTitleStyle = new ChartStyle();

    private FlexChartBase _parent;
  }
}
