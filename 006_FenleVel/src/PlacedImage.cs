using System.Windows.Xps.Packaging;
using System.Drawing;

/// <summary>
/// An image
/// </summary>
internal class PlacedImage
{
  private XpsImage image = null;

  private XpsImageType type = XpsImageType.PngImageType;

  private SizeF size = SizeF.Empty;

  /// <summary>
  /// Zero until set by the constructor; GetBounds divides by this value.
  /// </summary>
  private float horizontalResolution = 0.0f;

  private float verticalResolution = 0.0f;

  public PlacedImage(XpsImage image, XpsImageType type, SizeF size, float horzResolution, float vertResolution) {
    this.image = image;
    this.type = type;
    this.size = size;
    this.horizontalResolution = horzResolution;
    this.verticalResolution = vertResolution;
  }

  #region Public Properties
  ///<summary>
  ///Gets the image.
  ///</summary>
  public XpsImage Image {
    get {
      return this.image;
    }
  }

  ///<summary>
  ///Gets the type of image.
  ///</summary>
  public XpsImageType ImageType {
    get {
      return this.type;
    }
  }

  ///<summary>
  ///Gets the size of image in pixel.
  ///</summary>
  public SizeF Size {
    get {
      return this.size;
    }
  }

  ///<summary>
  ///Gets the horizontal resolution of image in pixel/inch.
  ///</summary>
  public float HorizontalResolution {
    get {
      return this.horizontalResolution;
    }
  }

  ///<summary>
  ///Gets the vertical resolution of image in pixel/inch.
  ///</summary>
  public float VerticalResolution {
    get {
      return this.verticalResolution;
    }
  }
  #endregion Public properties

  #region Public Methods
  ///<summary>
  ///Gets the bounds of image in 1/96 inch units.
  ///</summary>
  public RectangleF GetBounds() {
    // Pixels divided by pixels per inch give inches, times 96 gives 1/96 inch units; for example
    // 300 pixels at 150 dpi give 2 inches, or 192. A resolution of zero yields an infinite size.
    return new RectangleF(0f, 0f, this.Size.Width * 96f / this.HorizontalResolution, this.Size.Height * 96f / this.VerticalResolution);
  }
  #endregion
}
