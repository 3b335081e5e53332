namespace Voronoi.Domain;

public class VoronoiPoint : IVoronoiOriginalOidProvider
{
    public double X { get; }
    public double Y { get; }

    /// <summary>
    /// If you set this to something, extracted results may have the Oid set
    /// </summary>
    public int OriginalOid { get; set; }

    /// <summary>
    /// OriginalOid starts at zero unless it is set.
    /// </summary>
    public VoronoiPoint(double x, double y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// Copies only the coordinates; OriginalOid is not copied.
    /// </summary>
    public VoronoiPoint(VoronoiPoint point)
    {
        if (point is null)
        {
            throw new ArgumentNullException(nameof(point));
        }

        X = point.X;
        Y = point.Y;
    }

    public VoronoiPoint Subtract(VoronoiPoint point)
    {
        return new VoronoiPoint(this.X - point.X, this.Y - point.Y);
    }

    public VoronoiPoint Multiply(double factor)
    {
        return new VoronoiPoint(this.X * factor, this.Y * factor);
    }

    public VoronoiPoint Add(VoronoiPoint point)
    {
        return new VoronoiPoint(this.X + point.X, this.Y + point.Y);
    }

    public double DistanceTo(VoronoiPoint point)
    {
        return Math.Sqrt((X - point.X) * (X - point.X) + (Y - point.Y) * (Y - point.Y));
    }

    /// <summary>
    /// Can be used to modify the point position by rounding it against the cell.
    ///
    /// If you have a spatial reference with a cell size of 0.1 then X and Y of the result are rounded to
    /// multiples of 0.1.
    /// </summary>
    /// <param name="cellSize">How big the cell size is on the spatial reference</param>
    /// <returns>A new point snapped to the new grid</returns>
    public VoronoiPoint SnapToSpatialReferenceCell(double cellSize)
    {
        // Rounds to the nearest multiple, e.g. X 0.26 with cell 0.1 gives 0.3; the long cast
        // overflows for very large ratios.
        return new VoronoiPoint((long)Math.Round(this.X / cellSize) * cellSize,
                (long)Math.Round(this.Y / cellSize) * cellSize)
            {
                OriginalOid = OriginalOid
            };
    }
}
