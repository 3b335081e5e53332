/*
 * Axis-aligned rectangle given by a min and a max corner, used to bound, reshape and clip
 * geometry. FromPoints folds points into componentwise minimum and maximum corners, and
 * MaybeUnflat, Scale and MakeSquareExtentByMaxDirection each return a new extent built around the
 * existing corners or center rather than changing this one. ClipLineByExtent asks
 * GetLineIntersections where the infinite line through a segment meets the sides, keeps the hits
 * that fall on the segment itself, and trims the segment to its part inside. Containment, boundary
 * and side tests all allow the same fixed 0.5 tolerance.
 */
using Voronoi.Domain.Lines;

namespace Voronoi.Domain;

public class VoronoiExtent
{
    /// <summary>
    /// With no points the corners keep their start values, min at double.MaxValue and max at
    /// double.MinValue, so the result reports IsEmpty.
    /// </summary>
    public static VoronoiExtent FromPoints(IEnumerable<VoronoiPoint> points)
    {
        if (points == null)
        {
            throw new ArgumentNullException(nameof(points));
        }

        var under = new VoronoiExtentUnderConstruction();
        // Update mutates and returns the same builder, so the fold never allocates a new
        // accumulator.
        under = points.Aggregate(under, (total, point) => total.Update(point));
        return new VoronoiExtent(under.MinPoint, under.MaxPoint);
    }

    /// <summary>
    /// Starts inverted so the first point always replaces both corners.
    /// </summary>
    private class VoronoiExtentUnderConstruction
    {
        public VoronoiExtentUnderConstruction()
        {
            MaxPoint = new VoronoiPoint(double.MinValue, double.MinValue);
            MinPoint = new VoronoiPoint(double.MaxValue, double.MaxValue);
        }

        public VoronoiPoint MaxPoint { get; private set; }

        public VoronoiPoint MinPoint { get; private set; }

        public VoronoiExtentUnderConstruction Update(VoronoiPoint point)
        {
            // Corners are taken per coordinate, so they need not be input points: (1,5) and (3,2)
            // give min (1,2) and max (3,5).
            if (MaxPoint.X < point.X || MaxPoint.Y < point.Y)
            {
                MaxPoint = new VoronoiPoint(Math.Max(MaxPoint.X, point.X),
                    Math.Max(MaxPoint.Y, point.Y));
            }
            if (MinPoint.X > point.X || MinPoint.Y > point.Y)
            {
                MinPoint = new VoronoiPoint(Math.Min(MinPoint.X, point.X),
                    Math.Min(MinPoint.Y, point.Y));
            }

            return this;
        }
    }

    /// <summary>
    /// Half a unit of slack for Contains, IsOnBoundary, CoordinateFitsRange and the
    /// duplicate-corner check; distinct from VoronoiGeometry.EPSILON.
    /// </summary>
    private const double EPSILON = 0.5;

    public VoronoiExtent(VoronoiPoint minPoint, VoronoiPoint maxPoint)
    {
        if (minPoint == null)
        {
            throw new ArgumentNullException(nameof(minPoint));
        }
        if (maxPoint == null)
        {
            throw new ArgumentNullException(nameof(maxPoint));
        }

        this.MinPoint = minPoint;
        this.MaxPoint = maxPoint;
        // Halving each corner before adding keeps the sum finite even for the ±double.MaxValue
        // corners of an empty extent, where adding first would overflow.
        this.CenterPoint = MaxPoint.Multiply(0.5).Add(MinPoint.Multiply(0.5));
    }


    public VoronoiPoint MaxPoint { get; }

    public VoronoiPoint MinPoint { get; }

    /// <summary>
    /// True only for inverted corners, such as FromPoints gives for no points; a single point is
    /// not empty.
    /// </summary>
    public bool IsEmpty => this.MaxPoint.X < this.MinPoint.X ||
                           this.MaxPoint.Y < this.MinPoint.Y;

    public bool IsFlat => this.IsFlatX || this.IsFlatY;

    /// <summary>
    /// double.Epsilon is the smallest positive double, so only exactly equal coordinates count as
    /// flat.
    /// </summary>
    public bool IsFlatX => Math.Abs(this.MaxPoint.X - this.MinPoint.X) < double.Epsilon;

    public bool IsFlatY => Math.Abs(this.MaxPoint.Y - this.MinPoint.Y) < double.Epsilon;

    public VoronoiPoint CenterPoint { get; }

    /// <summary>
    /// Makes sure that extent height and width are bigger than provided value
    /// </summary>
    /// <param name="minimalSize"></param>
    /// <returns></returns>
    public VoronoiExtent MaybeUnflat(double minimalSize)
    {
        // Only zero width or height is widened; a nonzero but tiny extent is returned as is.
        if (!this.IsFlat)
        {
            return this;
        }

        // A single point becomes a square of side minimalSize centered on it, since MaxPoint
        // equals MinPoint here.
        if (this.IsFlatX && this.IsFlatY)
        {
            return new VoronoiExtent(
                this.MaxPoint.Subtract(new VoronoiPoint(minimalSize / 2, minimalSize / 2)),
                this.MaxPoint.Add(new VoronoiPoint(minimalSize / 2, minimalSize / 2)));
        }
        
        if (this.IsFlatX)
        {
            return new VoronoiExtent(
                this.MinPoint.Subtract(new VoronoiPoint(minimalSize / 2, 0)),
                this.MaxPoint.Add(new VoronoiPoint(minimalSize / 2, 0)));
        }

        return new VoronoiExtent(
            this.MinPoint.Subtract(new VoronoiPoint(0, minimalSize / 2)),
            this.MaxPoint.Add(new VoronoiPoint(0, minimalSize / 2)));
    }

    /// <summary>
    /// Make extent wider/higher by a scale, or narrower/lower when scale less than 1
    /// </summary>
    /// <param name="scale"></param>
    /// <returns></returns>
    public VoronoiExtent Scale(double scale)
    {
        // Half-diagonal from center to max, scaled: (0,0)-(4,2) has center (2,1), half-diagonal
        // (2,1), and scale 2 gives (-2,-1)-(6,3).
        var shorter = this.MaxPoint.Subtract(this.CenterPoint).Multiply(scale);
        return new VoronoiExtent(this.CenterPoint.Subtract(shorter), this.CenterPoint.Add(shorter));
    }

    /// <summary>
    /// Grows the shorter side around the center: (0,0)-(4,2) gives maxDiff 4 and becomes
    /// (0,-1)-(4,3).
    /// </summary>
    public VoronoiExtent MakeSquareExtentByMaxDirection()
    {
        // Get the bigger direction
        var diffX = this.MaxPoint.X - this.MinPoint.X;
        var diffY = this.MaxPoint.Y - this.MinPoint.Y;

        var maxDiff = Math.Max(diffX, diffY);
        var halfDiff = new VoronoiPoint(maxDiff * 0.5, maxDiff * 0.5);
        return new VoronoiExtent(this.CenterPoint.Subtract(halfDiff), this.CenterPoint.Add(halfDiff));
    }

    /// <summary>
    /// Four sides in order max corner, (MaxX,MinY), min corner, (MinX,MaxY), each starting where
    /// the previous ends so they close a ring; corners are copied, so OriginalOid is not carried.
    /// </summary>
    public VoronoiSegment[] ToSegments()
    {
        return new[]
        {
            new VoronoiSegment(new VoronoiPoint(this.MaxPoint), new VoronoiPoint(MaxPoint.X, MinPoint.Y)),
            new VoronoiSegment(new VoronoiPoint(MaxPoint.X, MinPoint.Y), new VoronoiPoint(MinPoint)),
            new VoronoiSegment(new VoronoiPoint(MinPoint), new VoronoiPoint(MinPoint.X, MaxPoint.Y)),
            new VoronoiSegment(new VoronoiPoint(MinPoint.X, MaxPoint.Y), new VoronoiPoint(MaxPoint)),
        };
    }

    /// <summary>
    /// Because Contains also allows 0.5 outside, this band runs 0.5 on either side of each edge.
    /// </summary>
    public bool IsOnBoundary(VoronoiPoint point)
    {
        // True when the point lies within the extent and within EPSILON of any side.
        return Contains(point) &&
               (Math.Abs(this.MaxPoint.X - point.X) < EPSILON || Math.Abs(this.MinPoint.X - point.X) < EPSILON ||
               Math.Abs(this.MaxPoint.Y - point.Y) < EPSILON || Math.Abs(this.MinPoint.Y - point.Y) < EPSILON);
    }

    /// <summary>
    /// Inclusive with 0.5 slack: in extent (0,0)-(10,10), point (10.4,5) counts as contained.
    /// </summary>
    public bool Contains(VoronoiPoint point)
    {
        return point.X >= this.MinPoint.X - EPSILON &&
               point.X <= this.MaxPoint.X + EPSILON &&
               point.Y >= this.MinPoint.Y - EPSILON &&
               point.Y <= this.MaxPoint.Y + EPSILON;
    }

    public VoronoiSegment ClipLineByExtent(VoronoiSegment line)
    {
        if (line is null)
        {
            throw new ArgumentNullException(nameof(line));
        }

        // A flat extent has no area to clip against, so the segment comes back unchanged.
        if (this.IsFlat)
        {
            return line;
        }

        List<VoronoiPoint> intersections = GetLineIntersections(line);
        // GetLineIntersections yields at most two hits in its vertical and horizontal branches,
        // but its sloped branch can add a left or right hit plus both a bottom and a top hit.
        if (intersections.Count > 2)
        {
            throw new Exception("Line can't intersect extent more than twice");
        }

        // Hits are kept only when they fall inside the segment's own bounding box, again with 0.5
        // slack, turning hits on the infinite line into hits on the segment.
        var lineExtent = line.Extent;

        // Keep only intersections that lie within the line's own extent.
        intersections = intersections.Where(i => lineExtent.Contains(i)).ToList();

        // No crossing means the segment is wholly inside or wholly outside; only Start is tested
        // to decide which.
        if (intersections.Count == 0)
        {
            if(!Contains(line.Start))
            {
                return null;
            }
            return line;
        }

        // Example: extent (0,0)-(10,10) and segment (5,5)-(15,5) give line hits (0,5) and (10,5);
        // only (10,5) lies in the segment's box, Start is inside and End is not, so (5,5)-(10,5)
        // is returned.
        if (intersections.Count == 1)
        {
            if (Contains(line.Start) && !Contains(line.End))
            {
                return line.UpdatePoints(line.Start, intersections[0]);
            }
            
            if (!Contains(line.Start) && Contains(line.End))
            {
                return line.UpdatePoints(intersections[0], line.End);
            }
            // Both ends inside with one hit means the segment just touches a side, so nothing is
            // cut.
            if (Contains(line.Start) && Contains(line.End))
            {
                return line;
            }
            throw new Exception("Single intersection can't happen if both ends are not in extent");
        }

        // The hit nearer Start becomes the new start so the clipped segment keeps its direction;
        // UpdatePoints keeps GlobalId and OriginalOid.
        if (line.Start.DistanceTo(intersections[0]) < line.Start.DistanceTo(intersections[1]))
        {
            return line.UpdatePoints(intersections[0], intersections[1]);
        }
        return line.UpdatePoints(intersections[1], intersections[0]);
    }

    /// <summary>
    /// Convert line segment to infinity and determine where it would cross each side of VoronoiExtent
    /// </summary>
    /// <param name="line"></param>
    /// <returns>0-2 intersections</returns>
    private List<VoronoiPoint> GetLineIntersections(VoronoiSegment line)
    {
        // LineCoefficient is change of X per change of Y, so zero means vertical and infinity
        // horizontal.
        var intersections = new List<VoronoiPoint>(2);

        // Vertical or Horizontal are special cases
        if (Math.Abs(line.LineCoefficient) < double.Epsilon)
        {
            // Line is vertical
            if(CoordinateFitsRange(this.MinPoint.X, this.MaxPoint.X, line.Start.X))
            {
                // A vertical line inside the X range crosses bottom and top at its own X.
                intersections.Add(new VoronoiPoint(line.Start.X, this.MinPoint.Y));
                intersections.Add(new VoronoiPoint(line.Start.X, this.MaxPoint.Y));
            }
        }
        else if (Double.IsInfinity(line.LineCoefficient))
        {
            // Line is horizontal
            if(CoordinateFitsRange(this.MinPoint.Y, this.MaxPoint.Y, line.Start.Y))
            {
                // A horizontal line inside the Y range crosses left and right at its own Y; a
                // zero-length segment also lands here because its Y change is zero.
                intersections.Add(new VoronoiPoint(this.MinPoint.X, line.Start.Y));
                intersections.Add(new VoronoiPoint(this.MaxPoint.X, line.Start.Y));
            }
        }
        else
        {
            // GetY at the left edge; the hit counts if that Y lies in the range with 0.5 slack.
            double intersectionY = line.GetY(this.MinPoint.X);
            if (CoordinateFitsRange(this.MinPoint.Y, this.MaxPoint.Y, intersectionY))
            {
                // Line crosses left side of extent
                intersections.Add(new VoronoiPoint(this.MinPoint.X, intersectionY));
            }

            // Line crosses right side of extent
            intersectionY = line.GetY(this.MaxPoint.X);
            if (CoordinateFitsRange(this.MinPoint.Y, this.MaxPoint.Y, intersectionY))
            {
                intersections.Add(new VoronoiPoint(this.MaxPoint.X, intersectionY));
            }

            // Bottom and top are tried only when fewer than two hits were found. A hit within
            // EPSILON of the first is skipped as the same corner: segment (-1,1)-(1,-1) in
            // (0,0)-(10,10) hits left at (0,0), bottom also gives (0,0) and is dropped, top gives
            // X -10 and misses, leaving one hit.
            if (intersections.Count < 2)
            {
                var existingIntersection = intersections.FirstOrDefault();

                // Line crosses bottom side of extent
                double intersectionX = line.GetX(this.MinPoint.Y);
                if (CoordinateFitsRange(this.MinPoint.X, this.MaxPoint.X, intersectionX))
                {
                    var newPoint = new VoronoiPoint(intersectionX, this.MinPoint.Y);
                    if (existingIntersection == null || existingIntersection.DistanceTo(newPoint) > EPSILON)
                    {
                        intersections.Add( newPoint ); 
                    }
                }

                // Line crosses top side of extent
                intersectionX = line.GetX(this.MaxPoint.Y);
                if (CoordinateFitsRange(this.MinPoint.X, this.MaxPoint.X, intersectionX))
                {
                    var newPoint = new VoronoiPoint(intersectionX, this.MaxPoint.Y);
                    if (existingIntersection == null || existingIntersection.DistanceTo(newPoint) > EPSILON)
                    {
                        intersections.Add( newPoint ); 
                    }
                }
            }
        }

        return intersections;
    }

    /// <summary>
    /// Inclusive range test widened by EPSILON on both ends.
    /// </summary>
    private static bool CoordinateFitsRange(double minCoord, double maxCoord, double coord)
    {
        return coord >= minCoord - EPSILON && coord <= maxCoord + EPSILON;
    }
}
