using System;
using System.ComponentModel;
using C1.Document.Serialization;

namespace C1.Document
{
  /// <summary>
  /// Describes a set of radii (x- and y-) for the four corners of a rectangle.
  /// </summary>
  [TypeConverter(typeof(CornerRadiusConverter))]
  public struct CornerRadius
  {
    double _topLeftX;
    double _topLeftY;
    double _topRightX;
    double _topRightY;
    double _bottomLeftX;
    double _bottomLeftY;
    double _bottomRightX;
    double _bottomRightY;

    /// <summary>
    /// The default CornerRadius.
    /// </summary>
    public static readonly CornerRadius Default;

    /// <summary>
    /// Creates a new instance of a CornerRadius structure and uses the same length for all X and Y radius values for all corners.
    /// </summary>
    /// <param name="all">Value to be used for all the corners.</param>
    public CornerRadius(double all)
    {
      _topLeftX = _topLeftY = _topRightX = _topRightY = _bottomLeftX = _bottomLeftY = _bottomRightX = _bottomRightY = all;
    }

    /// <summary>
    /// Creates a new instance of a CornerRadius structure and uses 2 lengths - one for all X values and another one for all Y radius values for all corners.
    /// </summary>
    /// <param name="allX">All X values.</param>
    /// <param name="allY">All Y values.</param>
    public CornerRadius(double allX, double allY)
    {
      _topLeftX = _topRightX = _bottomLeftX = _bottomRightX = allX;
      _topLeftY = _topRightY = _bottomLeftY = _bottomRightY = allY;
    }

    /// <summary>
    /// Creates a new instance of a CornerRadius structure and applies explicitly specified radius lengths.
    /// </summary>
    /// <param name="topLeftX">X radius of the upper left corner.</param>
    /// <param name="topLeftY">Y radius of the upper left corner.</param>
    /// <param name="topRightX">X radius of the upper right corner.</param>
    /// <param name="topRightY">Y radius of the upper right corner.</param>
    /// <param name="bottomLeftX">X radius of the lower left corner.</param>
    /// <param name="bottomLeftY">Y radius of the lower left corner.</param>
    /// <param name="bottomRightX">X radius of the lower right corner.</param>
    /// <param name="bottomRightY">Y radius of the lower right corner.</param>
    public CornerRadius(double topLeftX, double topLeftY, double topRightX, double topRightY, double bottomLeftX, double bottomLeftY, double bottomRightX, double bottomRightY)
    {
      _topLeftX = topLeftX;
      _topLeftY = topLeftY;
      _topRightX = topRightX;
      _topRightY = topRightY;
      _bottomLeftX = bottomLeftX;
      _bottomLeftY = bottomLeftY;
      _bottomRightX = bottomRightX;
      _bottomRightY = bottomRightY;
    }

    void SetAllX(double value)
    {
      TopLeftX = value;
      TopRightX = value;
      BottomLeftX = value;
      BottomRightX = value;
    }

    void SetAllY(double value)
    {
      TopLeftY = value;
      TopRightY = value;
      BottomLeftY = value;
      BottomRightY = value;
    }

    /// <summary>Specifies the x-radius of the upper left corner.</summary>
    [DefaultValue(0)]
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.TopLeftX", "Specifies the x-radius of the upper left corner.")]
    public double TopLeftX
    {
      get { return _topLeftX; }
      set
      {
        if (value < 0)
          throw new ArgumentException();
        _topLeftX = value;
      }
    }
    /// <summary>Specifies the y-radius of the upper left corner.</summary>
    [DefaultValue(0)]
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.TopLeftY", "Specifies the y-radius of the upper left corner.")]
    public double TopLeftY
    {
      get { return _topLeftY; }
      set
      {
        if (value < 0)
          throw new ArgumentException();
        _topLeftY = value;
      }
    }

    /// <summary>Specifies the x-radius of the upper right corner.</summary>
    [DefaultValue(0)]
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.TopRightX", "Specifies the x-radius of the upper right corner.")]
    public double TopRightX
    {
      get { return _topRightX; }
      set
      {
        if (value < 0)
          throw new ArgumentException();
        _topRightX = value;
      }
    }
    /// <summary>Specifies the y-radius of the upper right corner.</summary>
    [DefaultValue(0)]
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.TopRightY", "Specifies the y-radius of the upper right corner.")]
    public double TopRightY
    {
      get { return _topRightY; }
      set
      {
        if (value < 0)
          throw new ArgumentException();
        _topRightY = value;
      }
    }

    /// <summary>Specifies the x-radius of the bottom right corner.</summary>
    [DefaultValue(0)]
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.BottomRightX", "Specifies the x-radius of the bottom right corner.")]
    public double BottomRightX
    {
      get { return _bottomRightX; }
      set
      {
        if (value < 0)
          throw new ArgumentException();
        _bottomRightX = value;
      }
    }
    /// <summary>Specifies the y-radius of the bottom right corner.</summary>
    [DefaultValue(0)]
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.BottomRightY", "Specifies the y-radius of the bottom right corner.")]
    public double BottomRightY
    {
      get { return _bottomRightY; }
      set
      {
        if (value < 0)
          throw new ArgumentException();
        _bottomRightY = value;
      }
    }

    /// <summary>Specifies the x-radius of the bottom left corner.</summary>
    [DefaultValue(0)]
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.BottomLeftX", "Specifies the x-radius of the bottom left corner.")]
    public double BottomLeftX
    {
      get { return _bottomLeftX; }
      set
      {
        if (value < 0)
          throw new ArgumentException();
        _bottomLeftX = value;
      }
    }
    /// <summary>Specifies the y-radius of the bottom left corner.</summary>
    [DefaultValue(0)]
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.BottomLeftY", "Specifies the y-radius of the bottom left corner.")]
    public double BottomLeftY
    {
      get { return _bottomLeftY; }
      set
      {
        if (value < 0)
          throw new ArgumentException();
        _bottomLeftY = value;
      }
    }

    /// <summary>
    /// Specifies a single radius value for all corners.
    /// Returns null if there is no unique radius value for all corners.
    /// </summary>
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.All", "Specifies a single radius value for all corners.")]
    public double? All
    {
      get
      {
        if (AllX != AllY)
          return null;
        return AllX;
      }
      set
      {
        if (value == null)
          return;
        SetAllX((double)value);
        SetAllY((double)value);
      }
    }

    /// <summary>
    /// Specifies a single X radius value for all corners.
    /// Returns null if there is no unique radius value for all corners.
    /// </summary>
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.AllX", "Specifies a single X radius value for all corners.")]
    public double? AllX
    {
      get
      {
        if (_topLeftX != _topRightX || _topLeftX != _bottomLeftX || _topLeftX != _bottomRightX)
          return null;
        return _topLeftX;
      }
      set
      {
        if (value == null)
          return;
        SetAllX((double)value);
      }
    }

    /// <summary>
    /// Specifies a single Y radius value for all corners.
    /// Returns null if there is no unique radius value for all corners.
    /// </summary>
    [RefreshProperties(RefreshProperties.All)]
    [C1Description("CornerRadius.AllY", "Specifies a single Y radius value for all corners.")]
    public double? AllY
    {
      get
      {
        if (_topLeftY != _topRightY || _topLeftY != _bottomLeftY || _topLeftY != _bottomRightY)
          return null;
        return _topLeftY;
      }
      set
      {
        if (value == null)
          return;
        SetAllY((double)value);
      }
    }

    /// <summary>
    /// Obtains the corner radius as string.
    /// </summary>
    public override string ToString()
    {
      return C1Serializer.CornerRadiusToString(this);
    }
  }
}
