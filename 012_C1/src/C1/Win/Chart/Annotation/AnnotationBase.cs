using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.ComponentModel;
using llbl = C1.Win.Chart.Localization;
using C1.Chart;
using C1.Chart.Annotation;
using ccha = C1.Chart;
using C1.Win.Chart.Render;
using ccan = C1.Chart.Annotation;

namespace C1.Win.Chart.Annotation
{
  /// <summary>
  /// The base class of annotation.
  /// </summary>
  public abstract class AnnotationBase : ccan.IAnnotationBase, IStyleProvider, INotifyPropertyChanged
  {
    /// <summary>
    /// Owning chart. It is set when the annotation is added to a layer and cleared when the layer
    /// is removed; it is null before that, and GetStyle and Convert dereference it.
    /// </summary>
    internal FlexChart _fch;
    AnnotationAttachment _attachment;
    AnnotationPosition _position;
    string _tooltipText;
    double _xLocation, _yLocation;
    int _pointIndex, _seriesIndex;
    ChartStyle _shapeStyle;
    ChartStyle _style;

    /// <summary>
    /// Creates a new instance of the class.
    /// </summary> 
    public AnnotationBase()
    {
      // These go through the property setters, so PropertyChanged is raised, but no handler can be
      // attached yet inside the constructor.
      Attachment = AnnotationAttachment.Absolute;
      Position = AnnotationPosition.Center;
      Location = new Point(0, 0);
      _shapeStyle = new ChartStyle
      {
        FillColor = Color.Red,
        Font = new Font(FontFamily.GenericSansSerif, 8),
        StrokeColor = Color.DimGray,
        StrokeWidth = 2f
      };

      // Restyling the content forwards the inner property name as this annotation's own change,
      // which lets the layer redraw the chart.
      ContentStyle.PropertyChanged += _shapeStyle_Changed;

      _style = new ChartStyle
      {
        FillColor = Color.Red,
        Font = new Font(FontFamily.GenericSansSerif, 8),
        StrokeColor = Color.DimGray,
        StrokeWidth = 2f
      };

      // Style changes are forwarded through the same handler as content changes, so listeners
      // cannot tell which of the two styles changed.
      Style.PropertyChanged += _shapeStyle_Changed;
    }

    private void _shapeStyle_Changed(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged(e.PropertyName);
    }

    /// <summary>
    /// Gets or sets the attachment of the annotation.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationBase.Attachment", "Gets or sets the attachment of the annotation.")]
    public AnnotationAttachment Attachment
    {
      get
      {
        return _attachment;
      }
      set
      {
        if (_attachment == value)
          return;

        _attachment = value;
        OnPropertyChanged(nameof(Attachment));
      }
    }

    /// <summary>
    /// Gets or sets the position of annotation.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationBase.Position", "Gets or sets the position of annotation.")]
    public AnnotationPosition Position
    {
      get
      {
        return _position;
      }
      set
      {
        if (_position == value)
          return;

        _position = value;
        OnPropertyChanged(nameof(Position));
      }
    }

    /// <summary>
    /// Gets or sets the location of annotation.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationBase.Location", "Gets or sets the location of annotation.")]
    public PointF Location
    {
      get
      {
        return new PointF((float)_xLocation, (float)_yLocation);
      }
      set
      {
        // Setting the same point again raises no event and causes no redraw.
        if (_xLocation == value.X && _yLocation == value.Y)
          return;

        _xLocation = value.X;
        _yLocation = value.Y;
        OnPropertyChanged(nameof(Location));
      }
    }

    /// <summary>
    /// The interface setter writes the fields directly and raises no PropertyChanged, so changes
    /// made through it do not trigger a redraw.
    /// </summary>
    _Point IAnnotationBase.Location { get => new _Point(_xLocation, _yLocation); set { _xLocation = value.X; _yLocation = value.Y; } }

    /// <summary>
    /// Gets or sets the x location of annotation.
    /// </summary>
    public double LocationX
    {
      get
      {
        return _xLocation;
      }
      set
      {
        // LocationX and LocationY raise their own names, not Location, so listeners watching only
        // Location miss these changes.
        if (_xLocation != value)
        {
          _xLocation = value;
          OnPropertyChanged(nameof(LocationX));
        }
      }
    }

    /// <summary>
    /// Gets or sets the y location of annotation.
    /// </summary>
    public double LocationY
    {
      get
      {
        return _yLocation;
      }
      set
      {
        if (_yLocation != value)
        {
          _yLocation = value;
          OnPropertyChanged(nameof(LocationY));
        }
      }
    }

    /// <summary>
    /// Gets or sets the data point index of the annotation.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationBase.PointIndex", "Gets or sets the data point index of the annotation.")]
    public int PointIndex
    {
      get
      {
        return _pointIndex;
      }
      set
      {
        if (_pointIndex == value)
          return;

        _pointIndex = value;
        OnPropertyChanged(nameof(PointIndex));
      }
    }

    /// <summary>
    /// Gets or sets the data series index of the annotation.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationBase.SeriesIndex", "Gets or sets the data series index of the annotation.")]
    public int SeriesIndex
    {
      get
      {
        return _seriesIndex;
      }
      set
      {
        if (_seriesIndex == value)
          return;

        _seriesIndex = value;
        OnPropertyChanged(nameof(SeriesIndex));
      }
    }

    /// <summary>
    /// Gets or sets the tooltip of the annotation.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationBase.TooltipText", "Gets or sets the tooltip of the annotation.")]
    public string TooltipText
    {
      get
      {
        return _tooltipText;
      }
      set
      {
        if (_tooltipText == value)
          return;

        _tooltipText = value;
        OnPropertyChanged(nameof(TooltipText));
      }
    }

    /// <summary>
    /// Gets or sets the shape style of annotation.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationBase.ContentStyle", "Gets or sets the shape style of annotation.")]
    public ChartStyle ContentStyle
    {
      get
      {
        return _shapeStyle;
      }
    }

    /// <summary>
    ///  Gets or sets the style of annotation.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationBase.Style", "Gets or sets the style of annotation.")]
    public ChartStyle Style
    {
      get
      {
        return _style;
      }
    }

    /// <summary>
    /// Notifies that a property of annotation value has changed.
    /// </summary>
    [llbl.C1Description("Annotation.AnnotationBase.PropertyChanged", "Notifies that a property of annotation value has changed.")]
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notifies that a property of annotation value has changed.
    /// </summary>
    /// <param name="propertyName">Name of the property that changed.</param>
    protected virtual void OnPropertyChanged(String propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Any name other than "Content" yields the general Style. Unset font, fill or stroke fall back
    /// to the chart's font, back colour and fore colour, which needs _fch to be set.
    /// </summary>
    _Style IStyleProvider.GetStyle(string name)
    {
      var style = new _Style();
      if (name == "Content")
      {
        style.Font = ContentStyle.Font ?? _fch.Font;
        style.Fill = ContentStyle.Fill ?? new SolidBrush(_fch.BackColor);
        style.Stroke = ContentStyle.Stroke ?? new SolidBrush(_fch.ForeColor);
        style.StrokeThickness = ContentStyle.StrokeWidth;
        // An explicit dash pattern is widened to double values; without one, the pattern derived
        // by the style itself is used.
        if (ContentStyle.StrokeDashPattern != null)
          style.StrokePattern = Array.ConvertAll(ContentStyle.StrokeDashPattern, x => (double)x);
        else
          style.StrokePattern = ContentStyle.GetStrokePattern();
      }
      else
      {
        style.Font = Style.Font ?? _fch.Font;
        style.Fill = Style.Fill ?? new SolidBrush(_fch.BackColor);
        style.Stroke = Style.Stroke ?? new SolidBrush(_fch.ForeColor);
        style.StrokeThickness = Style.StrokeWidth;
        if (Style.StrokeDashPattern != null)
          style.StrokePattern = Array.ConvertAll(Style.StrokeDashPattern, x => (double)x);
        else
          style.StrokePattern = Style.GetStrokePattern();
      }
      return style;
    }

    /// <summary>
    /// Only the name "Content" writes to ContentStyle; every other name writes to Style. This matches
    /// GetStyle, which reads ContentStyle for "Content".
    /// </summary>
    void IStyleProvider.SetStyle(_Style style, string name)
    {
      if (name == "Content" && ContentStyle != null)
      {
        ContentStyle.Font = (Font)style.Font;
        ContentStyle.Fill = (Brush)style.Fill;
        ContentStyle.Stroke = (Brush)style.Stroke;
        ContentStyle.StrokeWidth = (float)style.StrokeThickness;
        // StrokePattern must not be null here, because Array.ConvertAll throws on a null array.
        ContentStyle.StrokeDashPattern = Array.ConvertAll(style.StrokePattern, x => (float)x);
        return;
      }
      if (Style != null)
      {
        Style.Font = (Font)style.Font;
        Style.Fill = (Brush)style.Fill;
        Style.Stroke = (Brush)style.Stroke;
        Style.StrokeWidth = (float)style.StrokeThickness;
        Style.StrokeDashPattern = Array.ConvertAll(style.StrokePattern, x => (float)x);
      }
    }

    _Size ccan.IAnnotationBase.GetSize()
    {
      return GetSize();
    }

    /// <summary>
    /// Gets size of the annotation.
    /// </summary>
    /// <returns>Size of annotation</returns>
    protected virtual _Size GetSize()
    {
      // The base annotation has no extent and returns an empty size; shapes and images override
      // this.
      return new _Size();
    }

    _Rect ccan.IAnnotationBase.Bounds => Bounds;

    double ccan.IAnnotationBase.Distance(double x, double y)
    {
      return Distance(x, y);
    }

    /// <summary>
    /// Measures the distance between the given location and annotation
    /// Calculated from the center of the annotation
    /// </summary>
    /// <param name="x">Absolute x coordinate</param>
    /// <param name="y">Absolute y coordinate</param>
    /// <returns>Returns the distance between the given location and the underlying shape(measured from the center of the shape)</returns>
    protected virtual double Distance(double x, double y)
    {
      // With the maximum distance, an annotation that does not override this is never nearer than
      // any other in a hit test.
      return double.MaxValue;
    }

    /// <summary>
    /// Get the bounds of the annotation
    /// </summary>
    protected virtual _Rect Bounds
    {
      get
      {
        return new _Rect();
      }
    }

    /// <summary>
    /// Convert pixel
    /// </summary>
    protected _Point Convert(_Point pt)
    {
      // Maps a point through the chart's X and Y axes; this needs the annotation to be attached to
      // a chart.
      return new _Point(_fch.AxisX.Convert(pt.X), _fch.AxisY.Convert(pt.Y));
    }
  }
}
