using System.Drawing;
using C1.Win.Chart.Render;
using llbl = C1.Win.Chart.Localization;
using ccan = C1.Chart.Annotation;


namespace C1.Win.Chart.Annotation
{
  /// <summary>
  /// Annotation shape whose underlying shape is an image.
  /// </summary>
  public class Image : AnnotationBase, ccan.IImage
  {
    double _width, _height;
    System.Drawing.Image _internalImage;

    /// <summary>
    /// Gets or sets the source image of image annotation.
    /// </summary>
    [llbl.C1Description("Annotation.Image.SourceImage", "Gets or sets the source image of image annotation.")]
    public System.Drawing.Image SourceImage
    {
      get
      {
        return _internalImage;
      }
      set
      {
        if (_internalImage == value)
          return;

        _internalImage = value;
        OnPropertyChanged(nameof(SourceImage));
      }
    }

    /// <summary>
    /// Gets or sets the width of image annotation.
    /// </summary>
    [llbl.C1Description("Annotation.Image.Width", "Gets or sets the width of image annotation.")]
    public double Width
    {
      get
      {
        return _width;
      }
      set
      {
        if (_width == value)
          return;

        _width = value;
        OnPropertyChanged(nameof(Width));
      }
    }

    /// <summary>
    /// Gets or sets the height of image annotation.
    /// </summary>
    [llbl.C1Description("Annotation.Image.Height", "Gets or sets the height of image annotation.")]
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
    /// Creates a new instance of the Image class.
    /// </summary>
    public Image() : base() { }

    /// <summary>
    /// Creates a new instance of the Image class.
    /// </summary>
    /// <param name="sourceImage">Source image to be displayed in shape.</param>
    public Image(System.Drawing.Image sourceImage) : this() { 
      SourceImage = sourceImage;
    }

    /// <summary>
    /// Creates a new instance of the Image class.
    /// </summary>
    /// <param name="sourceImage">Source image to be displayed in shape.</param>
    /// <param name="width">Width of image shape.</param>
    /// <param name="height">Height of image shape.</param>
    public Image(System.Drawing.Image sourceImage, int width, int height) : this(sourceImage)
    {
      Width = width;
      Height = height;
    }

    /// <summary>
    /// A value that is not a System.Drawing.Image becomes null through the as cast, clearing the
    /// image instead of throwing.
    /// </summary>
    object ccan.IImage.SourceImage { get => SourceImage; set => SourceImage = value as System.Drawing.Image; }

    /// <summary>
    /// Gets size of the annotation.
    /// </summary>
    /// <returns>Size of annotation</returns>
    protected override _Size GetSize()
    {
      // Starts empty, so an image with no source and no explicit size measures zero.
      _Size size = new _Size();
      if (SourceImage != null)
      {
        // The image's own pixel size is the default, and each nonzero dimension below overrides it
        // independently.
        size = new _Size(SourceImage.Width, SourceImage.Height);
      }
      // Zero means the dimension was not set. For example, a 200 by 100 source with Width 50 and
      // Height 0 gives 50 by 100.
      if (Width != 0)
      {
        size.Width = Width;
      }
      if (Height != 0)
      {
        size.Height = Height;
      }
      return size;
    }

  }
}
