namespace Evdania.Gis.Base
{
  /// <summary>
  /// A generic affine transformation.
  /// </summary>
  public interface IAffineTransformation
  {
    /// <summary>
    /// X coordinate takes null value when the current value is NaN.
    /// </summary>
    double X { get; }

    /// <summary>
    /// Y coordinate takes null value when the current value is NaN.
    /// </summary>
    double Y { get; }

    /// <summary>
    /// Z coordinate takes null value when the current value is NaN.
    /// </summary>
    double Z { get; }

    /// <summary>
    /// Returns <c>true</c> if this transformation is an identity transformation.
    /// </summary>
    bool IsIdentity { get; }

    /// <summary>
    /// Sets transform coordinate to NaN instead of null if false.
    /// </summary>
    bool AdjustNullCoordinates { get; set; }

    /// <summary>
    /// Transforms a given set of coordinates.
    /// </summary>
    /// <param name="x">The x component of the input coordinate.</param>
    /// <param name="y">The y component of the input coordinate.</param>
    /// <param name="z">The z component of the input coordinate. This value defaults to <c>null</c>.</param>
    bool Transform(double? x, double? y, double? z = null);

    /// <summary>
    /// Transforms a given coordinate in z direction.
    /// </summary>
    /// <param name="z">The z component of the input coordinate.</param>
    void Transform(double? z);

    /// <summary>
    /// Getter for the transformation matrix
    /// </summary>
    Matrix4x4 TransformationMatrix { get; }
  }
}
