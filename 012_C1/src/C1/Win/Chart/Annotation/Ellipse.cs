using System.Drawing;
using llbl = C1.Win.Chart.Localization;
using ccan = C1.Chart.Annotation;

namespace C1.Win.Chart.Annotation
{
  /// <summary>
  /// Annotation shape whose underlying shape is an ellipse.
  /// </summary>
  public class Ellipse : Shape, ccan.IEllipse
  {
    double _width, _height;

    /// <summary>
    /// Gets or sets the width of ellipse annotation.
    /// </summary>
    [llbl.C1Description("Annotation.Ellipse.Width", "Gets or sets the width of ellipse annotation.")]
    public double Width
    {
      get
      {
        return _width;
      }
      set
      {
        // Unchanged values raise no PropertyChanged and so cause no redraw of the chart.
        if (_width == value)
          return;

        _width = value;
        OnPropertyChanged(nameof(Width));
      }
    }

    /// <summary>
    /// Gets or sets the height of ellipse annotation.
    /// </summary>
    [llbl.C1Description("Annotation.Ellipse.Height", "Gets or sets the height of ellipse annotation.")]
    public double Height
    {
      get
      {
        return _height;
      }
      set
      {
        if (_height == value)
          return;

        _height = value;
        OnPropertyChanged(nameof(Height));
      }
    }

    /// <summary>
    /// Creates a new instance of Ellipse class.
    /// </summary>
    public Ellipse() : base() { }

    /// <summary>
    /// Creates a new instance of Ellipse class.
    /// </summary>
    /// <param name="content">Text to be displayed in shape.</param>
    public Ellipse(string content) : base(content) { }

    /// <summary>
    /// Creates a new instance of Ellipse class.
    /// </summary>
    /// <param name="content">Text to be displayed in shape.</param>
    /// <param name="width">Width of ellipse shape.</param>
    /// <param name="height">Height of ellipse shape.</param>
    public Ellipse(string content, int width, int height) : this(content) 
    { 
      // The int arguments are widened to double, and both assignments go through the setters,
      // raising a change notification each.
      Width = width;
      Height = height;
    }

    /// <summary>
    /// Gets size of the annotation.
    /// </summary>
    /// <returns>Size of annotation</returns>
    protected override _Size GetSize()
    {
      // The size comes straight from Width and Height, with no fallback, so an ellipse whose
      // dimensions were never set has a size of zero.
      return new _Size(Width, Height);
    }

  }
}
