namespace Evdania.Gis.Base;

using System.Numerics;

/// <summary>
/// Elementary implementation to perform affine transformations
/// </summary>
public class AffineTransformation : IAffineTransformation
{
    /// <summary>
    /// Transformation result for X
    /// </summary>
    public double X { get; protected set; }

    /// <summary>
    /// Transformation result for Y
    /// </summary>
    public double Y { get; protected set; }

    /// <summary>
    /// Transformation result for Z
    /// </summary>
    public double Z { get; protected set; }

    /// <summary>
    /// Gets and sets whether a <c>NULL</c> coordinate should be set to 0.0
    ///
    /// This is necessary for XYZ coordinate transformation. The <c>Z</c> coordinate
    /// may be <c>NULL</c>. The result of <c>Transform</c>, however, has to be <c>3</c>
    /// dimensional. Therefore a <c>NULL</c> z-coordinate is silently converted into
    /// <c>0.0</c>.
    /// </summary>
    public bool AdjustNullCoordinates { get; set; }

    /// <summary>
    /// Gets whether this transformation is an identity transformation
    /// </summary>
    public bool IsIdentity => transformationMatrix == Matrix4x4.Identity;

    /// <summary>
    /// Gets the transformation Matrix
    /// </summary>
    public Matrix4x4 TransformationMatrix => transformationMatrix;

    /// <summary>
    /// Internal helper matrix that stores the transformation defined by this instance
    /// </summary>
    protected Matrix4x4 transformationMatrix = Matrix4x4.Identity;

    /// <summary>
    /// Performs the affine transformatin for the given coordinate
    /// </summary>
    /// <param name="x">An X-coordinate. May be null</param>
    /// <param name="y">An Y-coordinate</param>
    /// <param name="z">An Z-coordinate. May be null, if <c>AdjustNullCoordinates</c> is set to <c>TRUE</c></param>
    public void DoTransform(double? x, double? y, double? z)
    {
        // The vector is built in single precision, so each coordinate is rounded to float before
        // the matrix is applied; large projected values lose digits. W is 1 so the translation row
        // of the matrix takes effect.
        var transformed = Vector4.Transform(new Vector4
        {
            X = (float)(x ?? 0.0),
            Y = (float)(y ?? 0.0),
            Z = (float)(z ?? 0.0),
            W = 1.0f,
        }, TransformationMatrix);

        // A null input leaves the matching result property at its previous value, so results from
        // an earlier call can persist.
        if(x is not null)
        {
            X = transformed.X;
        }

        if(y is not null)
        {
            Y = transformed.Y;
        }

        if(z is not null)
        {
            Z = transformed.Z;
        }
    }

    /// <summary>
    /// Performs the account for <c>AdjustNullCoordinates</c>-flag
    /// </summary>
    /// <param name="coordinate">The coordinate that should be adjusted</param>
    /// <returns><c>true</c> if coordinate is null and was adjusted, otherwise <c>false</c></returns>
    private bool AdjustNullCoordinate(ref double? coordinate)
    {
        // Only replaces null when the flag is set; otherwise the null is passed on and DoTransform
        // keeps the old result for that axis.
        if (AdjustNullCoordinates && coordinate is null)
        {
            coordinate = 0.0;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Performs the affine transformatin for the given coordinate
    /// </summary>
    /// <param name="x">An X-coordinate. May be null</param>
    /// <param name="y">An Y-coordinate</param>
    /// <param name="z">An Z-coordinate. May be null, if <c>AdjustNullCoordinates</c> is set to <c>TRUE</c></param>
    /// <returns> <c>True</c> if nullable coordinate was adjusted via <c>AdjustNullCoordinates</c> </returns>
    public bool Transform(double? x, double? y, double? z = null)
    {
        // Non-short-circuit | so both X and Y are adjusted even when X already was. Z is adjusted
        // too but not reported, since two-dimensional calls leave it null by default.
        bool adjusted = AdjustNullCoordinate(ref x) | AdjustNullCoordinate(ref y);
        AdjustNullCoordinate(ref z);
        DoTransform(x, y, z);
        return adjusted;
    }

    /// <summary>
    /// Performs the affine transformatin for the given coordinate (Z-coordinate only)
    ///
    /// <see cref="AdjustNullCoordinates"/> is ignored and the X and Y results are left
    /// unchanged.
    /// </summary>
    /// <param name="z">An Z-coordinate. May be null</param>
    public void Transform(double? z)
    {
        // X and Y are fed in as zero for the matrix product but their results are not stored,
        // because both inputs are null.
        DoTransform(null, null, z);
    }

}
