using System.Drawing;
using C1.Win.Chart.Render;
using llbl = C1.Win.Chart.Localization;
using ccan = C1.Chart.Annotation;


namespace C1.Win.Chart.Annotation
{
  /// <summary>
  /// Annotation shape whose underlying shape is a circle.
  /// </summary>
  public class Circle : Shape, ccan.ICircle
  {
    double _radius;

    /// <summary>
    /// Gets or sets the radius of circle annotation.
    /// </summary>
    [llbl.C1Description("Annotation.Circle.Radius", "Gets or sets the radius of circle annotation.")]
    public double Radius
    {
      get
      {
        return _radius;
      }
      set
      {
        // Setting an unchanged radius raises no event, which avoids a redraw.
        if (_radius == value)
          return;

        _radius = value;
        OnPropertyChanged(nameof(Radius));
      }
    }

    /// <summary>
    /// Creates a new instance of Circle class.
    /// </summary>
    public Circle() : base() { }

    /// <summary>
    /// Creates a new instance of Circle class.
    /// </summary>
    /// <param name="content">Text to be displayed in shape.</param>
    public Circle(string content) : base(content) { }

    /// <summary>
    /// Creates a new instance of Circle class.
    /// </summary>
    /// <param name="content">Text to be displayed in shape.</param>
    /// <param name="radius">Radius of circle shape.</param>
    public Circle(string content, int radius) : this(content) 
    { 
      // Assigned through the setter so that the change notification is raised, although nothing is
      // subscribed yet during construction.
      Radius = radius;
    }

    /// <summary>
    /// Gets size of the annotation.
    /// </summary>
    /// <returns>Size of annotation</returns>
    protected override _Size GetSize()
    {
      // The circle occupies a square whose side is the diameter; for example, a radius of 15 gives
      // a size of 30 by 30.
      return new _Size(Radius * 2, Radius * 2);
    }

  }
}
