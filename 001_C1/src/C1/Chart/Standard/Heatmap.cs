using System.Collections.Generic;

namespace C1.Chart.Standard
{
  /// <summary>
  /// Represents a FlexChart's HeatmapSeries.
  /// </summary>
  public class Heatmap : Series, ISeries, IHeatmap, IAxesProvider
  {
    /// <summary>
    /// Creates new instance of the <see cref="Heatmap"/> class.
    /// </summary>
    public Heatmap()
    {
      _helper = new HeatmapHelper(this);
    }

    /// <summary>
    /// Gets or sets the start X (column) value of the <see cref="Heatmap"/>.
    /// </summary>
    public virtual double StartX { get; set; } = -.5;
    /// <summary>
    /// Gets or sets the start Y (row) value of the <see cref="Heatmap"/>.
    /// </summary>
    public virtual double StartY { get; set; } = -.5;
    /// <summary>
    /// Gets or sets the distance between X positions of two adjacent cells.
    /// </summary>
    public double StepX { get; set; } = 1;
    /// <summary>
    /// Gets or sets the distance between Y positions of two adjacent cells.
    /// </summary>
    public double StepY { get; set; } = 1;

    /// <summary>
    /// Gets or sets the color scale.
    /// </summary>
    public IColorScale ColorScale { get; set; } = null;

    List<IAxis> IAxesProvider.GetAxes()
    {
      // Each call attaches this series' chart to the colour axis. Without a scale or axis, no
      // extra axes are added.
      var cax = ColorScale?.Axis;
      if (cax != null)
      {
        cax.Chart = this.Chart;
        // The colour axis must also be an IAxis; the cast throws otherwise.
        return new List<IAxis>() { (IAxis)cax };
      }
      return null;
    }

    /// <summary>
    /// Renders the heatmap cells.
    /// </summary>
    /// <param name="engine">The render engine.</param>
    /// <returns>Always false, the default series rendering is skipped.</returns>
    protected override bool OnRendering(IRenderEngine engine)
    {
      // The helper draws every cell. Returning false skips the default series drawing.
      _helper.RenderData(engine);
      return false;
    }

    /// <summary>
    /// Gets the values of the specified dimension.
    /// </summary>
    /// <param name="dim">Coordinate number.</param>
    /// <returns>Array of values.</returns>
    public override double[] GetValues(int dim)
    {
      // Values, legend items and data items all come from the helper, not from the base series.
      return _helper.GetValues(dim);
    }

    int ISeries.GetLegendItemLength()
    {
      return _helper.GetLegendItemLength();
    }

    string ISeries.GetLegendItemName(int index)
    {
      return _helper.GetLegendItemName(index);
    }

    _Style ISeries.GetLegendItemStyle(int index)
    {
      return _helper.GetLegendItemStyle(index);
    }

    /// <summary>
    /// Gets the chart type of the series.
    /// </summary>
    protected override ChartType? GetChartType()
    {
      // Reports Area to the chart, although the cells themselves are drawn by the helper.
      return global::C1.Chart.ChartType.Area;
    }

    /// <summary>
    /// Gets the data item with the specified index.
    /// </summary>
    /// <param name="i">Item index.</param>
    /// <returns>The data item.</returns>
    public override object GetItem(int i)
    {
      return _helper.GetItem(i);
    }

    private HeatmapHelper _helper;
  } // class Heatmap : Series
}
