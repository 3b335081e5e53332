namespace Evdania.Gis.Base;

using NetTopologySuite.Geometries;

/// <summary>
/// Extension method for affine transformations in <c>NetToplogySuite</c>
/// </summary>
public static class AffineTransformationExtensions
{
    /// <summary>
    /// Performs an affine transformation <paramref name="transformation"/> for the given <paramref name="coordinate"/>
    /// </summary>
    /// <param name="coordinate">The coordinate</param>
    /// <param name="transformation">The affine transformation that should be performed</param>
    /// <param name="transformZ">
    /// True, if z-coordinate should be transformed also. This is necessary in case any y-sclae is &lt; 0.
    /// See "https://gamedev.stackexchange.com/questions/103786/flipping-a-matrix-and-getting-the-eulerangles-is-wrong"
    /// for details.
    /// </param>
    public static void AffineTransform(this Coordinate coordinate, IAffineTransformation transformation, bool transformZ = false)
    {
        // When Z is not wanted, 0.0 is passed instead of null so the X and Y results do not depend
        // on the coordinate's Z value.
        transformation.Transform(coordinate.X, coordinate.Y, transformZ ? coordinate.Z : 0.0);
        coordinate.X = transformation.X;
        coordinate.Y = transformation.Y;

        if(transformZ)
        {
            // The indexer is used so a plain Coordinate without a Z ordinate is handled by the
            // library rather than through the Z property.
            coordinate[Ordinate.Z] = transformation.Z;
        }
    }

    /// <summary>
    /// Performs an affine transformation <paramref name="transformation"/> for the given <paramref name="multipolygon"/>
    /// </summary>
    /// <param name="multipolygon">The multipolygon</param>
    /// <param name="transformation">The affine transformation that should be performed</param>
    /// <param name="clone">If true, creates a copy of the multipolygon before transforming it</param>
    /// <returns>The transformed multipolygon</returns>
    public static MultiPolygon AffineTansform(this MultiPolygon multipolygon, IAffineTransformation transformation, bool clone = true)
    {
        // With clone false the input geometry is changed in place and also returned.
        var result = (clone ? multipolygon.Copy() : multipolygon) as MultiPolygon;
        // Coordinates are changed in place, so the geometry's cached envelope is not refreshed by
        // this loop.
        foreach (var c in result.Coordinates)
        {
            // Z is never transformed for multipolygons.
            c.AffineTransform(transformation, false);
        }

        result.GeometryChanged();


        return result;
    }
}
