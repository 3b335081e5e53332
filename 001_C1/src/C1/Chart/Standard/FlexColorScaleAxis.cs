using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart.Standard
{
  /// <summary>
  /// Represents a ColorAxis object.
  /// </summary>
  public class ColorAxis : Axis, IColorAxis
  {
    /// <summary>
    /// Creates a new instance of the <see cref="ColorAxis"/> class.
    /// </summary>
    public ColorAxis()
    {
      // No tick marks and no axis line. GetHeight instead reserves TickLength (12) as extra
      // height.
      MajorTickMarks = TickMark.None;
      AxisLine = false;
      TickLength = 12;
      _renderer = new ColorAxisRenderer(this);
    }
    /// <summary>
    /// Gets the axis type that depends on the axis position.
    /// </summary>
    public override AxisType AxisType {
      get {
        // Left and Right positions give a vertical Y axis. Every other position gives an X axis.
        if (Position == Position.Left || Position == Position.Right)
          return AxisType.Y;
        else
        return global::C1.Chart.AxisType.X;
      }
    }

    internal GradientColorScale GradientScale { get; set; }

    /// <summary>
    /// Returns a desired height of the axis element. 
    /// </summary>
    /// <param name="engine">IRenderEngine object.</param>
    /// <param name="maxWidth">The maximal width available for size calculation.</param>
    /// <returns>Desired size of the parent element.</returns>
    public override double GetHeight(IRenderEngine engine, double maxWidth)
    {
      // For example, a base height of 20 with no tick marks gives 32. With tick marks shown,
      // nothing is added.
      return base.GetHeight(engine, maxWidth) + (MajorTickMarks == TickMark.None ? TickLength : 0);
    }
    void ICustomRendering.OnRendered(IRenderEngine a)
    {
    }
    bool ICustomRendering.OnRendering(IRenderEngine a)
    {
      // Drawing is handed to ColorAxisRenderer. OnRendered does nothing.
      return _renderer.OnRendering(a);
    }

    object IColorAxis.CreateGradientBrush(int beginColor, int endColor, _Point beginPoint, _Point endPoint, _Rect bounds)
    {
      // Always returns null. No brush is created here.
      return null;
    }

    IColorScale IColorAxis.GetScale() => GradientScale;

    private ColorAxisRenderer _renderer;
  }
}

namespace C1.Chart.Standard
{

  /// <summary>
  /// Represents a GradientColorScale object.
  /// </summary>
  public class GradientColorScale : GradientColorScaleBase, IColorScale
  {
    /// <summary>
    /// Gets or sets a list of colors used for heatmap coloring.
    /// </summary>
    public List<Color> Colors { get; set; } = null;

    /// <summary>
    /// Gets a color axis object which binds to the colors of <see cref="GradientColorScale"/>.
    /// </summary>
    public ColorAxis Axis { get; set; } = null;

    IColorAxis IColorScale.Axis
    {
      get {
        // Every read links the axis back to this scale and pushes Min and Max into its limits.
        // Heatmap.GetAxes relies on this before the axis is drawn.
        if (Axis!=null)
        {
          Axis.GradientScale = this;
          ((IAxis)Axis).UpdateActualLimits(DataType.Number, Min, Max, null, null);
        }
        return Axis; 
      }
    }

    /// <summary>
    /// Gets a list of color values used for heatmap coloring.
    /// </summary>
    public override IList<int> GetColors()
    {
      // Null Colors gives null. Otherwise a new list of ARGB ints is returned.
      if (Colors == null)
        return null;
      return Colors.Select(c => c.ToArgb()).ToList();
    }

  }
}

namespace C1.Chart.Standard
{

  /// <summary>
  /// Represents a DiscreteColorScale object.
  /// </summary>
  public class DiscreteColorScale : DiscreteColorScaleBase
  {
    /// <summary>
    /// Gets or sets the intervals of the discrete color scale.
    /// </summary>
    public List<Interval> Intervals { get; set; } = null;

    /// <summary>
    /// Gets a list of values used to create the discrete color scale.
    /// </summary>
    protected override IList<IInterval> GetIntervals()
    {
      if (Intervals == null)
        return null;
      // Returns a new list, so changes to it do not reach Intervals.
      return Intervals.ToList<IInterval>(); // cast List<Interval> to List<IInterval>
    }

    /// <summary>
    /// Represents interval of <see cref="DiscreteColorScale"/> object.
    /// </summary>
    public class Interval : IInterval
    {
      /// <summary>
      /// Gets or sets the interval color.
      /// </summary>
      public Color Color { get; set; }
      /// <summary>
      /// Gets or sets the interval upper bound. The value must be of a number type.
      /// </summary>
      public double Max { get; set; }
      /// <summary>
      /// Gets or sets the interval lower bound. The value must be of a number type.
      /// </summary>
      public double Min { get; set; }
      /// <summary>
      /// Gets or sets the interval name.
      /// </summary>
      public string Name { get; set; }

      /// <summary>
      /// Exposed as an ARGB int.
      /// </summary>
      int IInterval.Color => Color.ToArgb();

      /// <summary>
      /// Creates a new instance of the <see cref="Interval"/> class.
      /// </summary>
      /// <param name="min">The interval lower bound.</param>
      /// <param name="max">The interval upper bound.</param>
      /// <param name="color">The interval color.</param>
      /// <param name="name">The name describing the interval.</param>
      public Interval(double min, double max, Color color, string name)
      {
        Min = min; Max = max; Color = color; Name = name;
      }
    }
  }
}
