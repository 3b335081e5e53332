namespace Voronoi.Domain.Lines;

/// <summary>
/// Straight segment whose identity lies in GlobalId and is kept across UpdatePoints.
/// </summary>
public class VoronoiSegment : IVoronoiExtentProvider, IVoronoiOriginalOidProvider
{
    /// <summary>
    /// Used like a primary key.
    /// </summary>
    public Guid GlobalId { get; }

    public VoronoiPoint Start { get; }

    public VoronoiPoint End { get; }

    /// <summary>
    /// NaN here means no cached value, so LineCoefficient is computed on every read.
    /// </summary>
    private double m_coefficient = double.NaN;

    public VoronoiSegment(VoronoiPoint start, VoronoiPoint end, Guid? globalId = null)
    {
        if (start is null)
        {
            throw new ArgumentNullException(nameof(start));
        }

        if (end is null)
        {
            throw new ArgumentNullException(nameof(end));
        }

        this.Start = start;
        this.End = end;
        // A new segment gets a new GlobalId unless one is passed in.
        this.GlobalId = globalId ?? Guid.NewGuid();
    }

    /// <summary>
    /// Keeps GlobalId and OriginalOid, so the result stands for the same segment.
    /// </summary>
    public VoronoiSegment UpdatePoints(VoronoiPoint start, VoronoiPoint end)
    {
        return new VoronoiSegment(start, end, this.GlobalId)
        {
            OriginalOid = this.OriginalOid,
        };
    }

    public double Length => Start.DistanceTo(End);

    /// <summary>
    /// Removes trimLength from each end, e.g. length 10 trimmed by 2 gives the part from 2 to 8.
    /// </summary>
    public VoronoiSegment Trim(double trimLength)
    {
        var length = Length;
        // A zero-length segment gives a factor of infinity or NaN; infinity goes to the midpoint
        // branch.
        var lengthFactor = trimLength / length;
        // Trimming half or more from each end leaves nothing, so the result collapses to the
        // midpoint.
        if (lengthFactor >= 0.5)
        {
            // trims too much, make it a point
            var newPoint = Start.Add(End.Subtract(Start).Multiply(0.5));
            return UpdatePoints(newPoint, newPoint);
        }

        var newStart = Start.Add(End.Subtract(Start).Multiply(lengthFactor));
        var newEnd = Start.Add(End.Subtract(Start).Multiply(1 - lengthFactor));

        var newLine = UpdatePoints(end: newEnd, start: newStart);

        // Checks that the new length plus both trims gives back the old length, within 10% of
        // trimLength.
        if (Math.Abs((newLine.Length + 2 * trimLength) - length) > 0.1 * trimLength)
        {
            throw new Exception("Calculation failed");
        }

        return newLine;
    }

    /// <summary>
    /// Returns null for no crossing, for parallel lines, or for a crossing outside either segment.
    /// </summary>
    public VoronoiPoint GetIntersection(VoronoiSegment other)
    {
        // quick check to see if they definitely do NOT intersect
        if (!LikelyIntersects(other))
        {
            return null;
        }

        return GetIntersectionPoint(other);
    }

    /// <summary>
    /// Cheap test that skips segments that cannot cross; the exact point is found later.
    /// </summary>
    private bool LikelyIntersects(VoronoiSegment other)
    {
        // horizontal range overlap check
        if (!IntersectsIn1D(other.Start.X, other.End.X, this.Start.X, this.End.X))
        {
            return false;
        }

        // vertical range overlap check
        if (!IntersectsIn1D(other.Start.Y, other.End.Y, this.Start.Y, this.End.Y))
        {
            return false;
        }

        // if this is not a vertical line, check to see if the other is on one or both sides.
        if (Math.Abs(this.Start.X - this.End.X) > double.Epsilon)
        {
            var coefficient = (this.End.Y - this.Start.Y) / (this.End.X - this.Start.X);
            var distToStart = coefficient * (other.Start.X - this.Start.X) + this.Start.Y - other.Start.Y;
            var distToEnd = coefficient * (other.End.X - this.Start.X) + this.Start.Y - other.End.Y;
            // If the sign is the same for both, then the line doesn't intersect
            return (distToStart >= 0 && distToEnd <= 0) || (distToStart <= 0 && distToEnd >= 0);
        }

        // if this is not a horizontal line, check to see if the other is on one or both sides.
        if (Math.Abs(this.Start.Y - this.End.Y) > double.Epsilon)
        {
            var coefficient = (this.End.X - this.Start.X) / (this.End.Y - this.Start.Y);
            var distToStart = coefficient * (other.Start.Y - this.Start.Y) + this.Start.X - other.Start.X;
            var distToEnd = coefficient * (other.End.Y - this.Start.Y) + this.Start.X - other.End.X;
            // If the sign is the same for both, then the line doesn't intersect
            return (distToStart >= 0 && distToEnd <= 0) || (distToStart <= 0 && distToEnd >= 0);
        }

        // Both points are the same.
        return false;
    }
    
    private VoronoiPoint GetIntersectionPoint(VoronoiSegment other)
    {
        // If same coefficient then they are either parallel or the same.
        if (Math.Abs(this.LineCoefficient - other.LineCoefficient) < double.Epsilon)
        {
            return null;
        }

        VoronoiPoint intersection;
        if (Math.Abs(this.LineCoefficient) < double.Epsilon)
        {
            // This line is vertical, find where it crosses the other line
            intersection = new VoronoiPoint(Start.X, other.GetY(Start.X));
        }
        else if (Math.Abs(other.LineCoefficient) < double.Epsilon)
        {
            // Other line is vertical, find where it crosses this line
            intersection = new VoronoiPoint(other.Start.X, GetY(other.Start.X));
        }
        else if (double.IsInfinity(this.LineCoefficient))
        {
            // This line is horizontal, find where it crosses the other line
            intersection = new VoronoiPoint(other.GetX(Start.Y), Start.Y);
        }
        else if (double.IsInfinity(other.LineCoefficient))
        {
            // Other line is horizontal, find where it crosses this line
            intersection = new VoronoiPoint(this.GetX(other.Start.Y), other.Start.Y);
        }
        else
        {
            // Solves for Y where the two lines X = Start.X + k*(Y - Start.Y) meet.
            var intersectionY = (1 / (other.LineCoefficient - this.LineCoefficient)) * (this.Start.X - other.Start.X + (other.Start.Y * other.LineCoefficient) - (this.Start.Y * this.LineCoefficient));
            intersection = new VoronoiPoint(GetX(intersectionY), intersectionY);
        }

        // Lines that cross outside either segment's range return null.
        if (this.IsInSegmentExtent(intersection) && other.IsInSegmentExtent(intersection))
        {
            return intersection;
        }

        return null;
    }

    public VoronoiSegment[] SplitByPointsOnSegment(params VoronoiPoint[] intersections)
    {
        // A single null entry is treated as no intersections, so a missing crossing can be passed
        // straight in.
        if (intersections is null || intersections.Length == 0 || 
            (intersections.Length == 1 && intersections[0] == null))
        {
            // No changed needed - no intersections
            return new[] { this };
        }

        // sort them by distance from Start. 
        var intersectionsSortedByDistanceFromStart = intersections.Select(i => new VoronoiSegment(this.Start, i))
            .Where(s => s.Length > double.Epsilon && s.Length < Length - double.Epsilon)
            .OrderBy(s => s.Length)
            .Select(s => s.End).ToArray();

        if (intersectionsSortedByDistanceFromStart.Length == 0)
        {
            // No changed needed
            return new[] { this };
        }

        var splitLines = new List<VoronoiSegment>(intersectionsSortedByDistanceFromStart.Length + 1);
        for (int i = 0; i <= intersectionsSortedByDistanceFromStart.Length; i++)
        {
            // Each piece runs from the previous point to the next one, with Start and End at the
            // ends.
            var start = i > 0 ? intersectionsSortedByDistanceFromStart[i - 1] : this.Start;
            var end = i < intersectionsSortedByDistanceFromStart.Length ? intersectionsSortedByDistanceFromStart[i] : this.End;
            // Pieces get new GlobalIds but keep OriginalOid.
            var newLine = new VoronoiSegment(start, end) { OriginalOid = OriginalOid };
            if(!newLine.IsPoint)
            {
                splitLines.Add(newLine);
            }
        }

        // Remove lines that are too small.
        return splitLines.Where(s => s.Length > VoronoiGeometry.EPSILON)
            .ToArray();
    }

    private bool IsInSegmentExtent(VoronoiPoint point)
    {
        return IsBetween(point.X, this.Start.X, this.End.X) && IsBetween(point.Y, this.Start.Y, this.End.Y);
    }

    private bool IsBetween(double value, double start, double end)
    {
        // Works with start and end in either order, allowing ABSOLUTE_EPSILON of slack.
        return (value >= start - VoronoiGeometry.ABSOLUTE_EPSILON && value <= end + VoronoiGeometry.ABSOLUTE_EPSILON) ||
               (value <= start + VoronoiGeometry.ABSOLUTE_EPSILON && value >= end - VoronoiGeometry.ABSOLUTE_EPSILON);
    }

    private bool IntersectsIn1D(double start1, double end1, double start2, double end2)
    {
        // Two ranges overlap if any end of one lies inside the other.
        return IsBetween(start1, start2, end2) ||
               IsBetween(end1, start2, end2) ||
               IsBetween(start2, start1, end1) ||
               IsBetween(end2, start1, end1);
    }

    /// <summary>
    /// Uses the line coefficient (change of X per change of Y) to determine X for a specified Y value.
    /// For a horizontal line the start X is returned.
    /// </summary>
    /// <param name="yValue">The Y Value where we need to determine the associated X point of the line</param>
    /// <returns>The X Value on the line given the specified Y value</returns>
    public double GetX(double yValue)
    {
        if (Double.IsInfinity(this.LineCoefficient))
        {
            return this.Start.X;
        }

        return this.Start.X + this.LineCoefficient * (yValue - this.Start.Y);
    }

    /// <summary>
    /// Uses the line coefficient (change of X per change of Y) to determine Y for a specified X value.
    /// For a horizontal or vertical line the start Y is returned.
    /// </summary>
    /// <param name="xValue">The X Value where we need to determine the associated Y point of the line</param>
    /// <returns>The Y Value on the line given the specified X value</returns>
    public double GetY(double xValue)
    {
        if (double.IsInfinity(this.LineCoefficient) || Math.Abs(this.LineCoefficient) < double.Epsilon)
        {
            return this.Start.Y;
        }

        return this.Start.Y + (xValue - this.Start.X) / this.LineCoefficient;
    }

    /// <summary>
    /// X change per unit of Y, so vertical gives 0 and horizontal gives positive infinity.
    /// </summary>
    public double LineCoefficient
    {
        get
        {
            if (!double.IsNaN(m_coefficient))
            {
                return m_coefficient;
            }

            // Line is horizontal, x doesn't matter
            if (Math.Abs(this.Start.Y - this.End.Y) < double.Epsilon)
            {
                return double.PositiveInfinity; // Horizontal Line
            }

            return (this.End.X - this.Start.X) / (this.End.Y - this.Start.Y);
        }
    }

    /// <summary>
    /// Only an exactly zero length counts as a point.
    /// </summary>
    public bool IsPoint => Length < double.Epsilon;

    /// <summary>
    /// Builds a new extent on every read.
    /// </summary>
    public VoronoiExtent Extent => VoronoiExtent.FromPoints(new[] { this.Start, this.End });

    public int OriginalOid { get; set; }
}
