/*
 * Hit-tests a ring segment between an inner and an outer radius, reusing the angles and outer
 * radius set up by ArcHitArea. Contains requires the point to lie within both radius bounds and to
 * pass the angular test. Distance returns 0 for contained points and the radial gap to the nearer
 * ring inside the sweep. Otherwise it returns the distance to the nearer of the two radial edges,
 * each running from the inner to the outer radius.
 */
using System;
using C1.Chart;

internal class RingArcHitArea : ArcHitArea
{
    private double _innerRadius, _innerSqr;
    public RingArcHitArea(_Point center, double radius, double innerRadius, double centerAngle, double sectorAngle)
        : base(center, radius, centerAngle, sectorAngle)
    {
        _innerRadius = innerRadius;
        // Squared like radiusSquared, so Contains can compare without taking a square root.
        _innerSqr = innerRadius * innerRadius;
    }

    public override bool Contains(_Point p)
    {
        var dx = p.X - center.X;
        var dy = p.Y - center.Y;
        var xy2 = dx * dx + dy * dy;
        if (xy2 >= _innerSqr && xy2 <= radiusSquared)
        {
            var angle = Math.Atan2(dy, dx) * 180 / Math.PI;
            // The difference is clamped, so slices that cross the clamp boundary are handled.
            var da = MathUtils.ClampAngle(midAngle - angle);
            if (isFullCircle || Math.Abs(da) <= halfSweep)
                return true;
        }

        return false;
    }

    public override double Distance(_Point pt)
    {
        if (Contains(pt))
            return 0;

        var dx = pt.X - center.X;
        var xy = pt.Y - center.Y;
        var xy2 = dx * dx + xy * xy;
        var angle = Math.Atan2(xy, dx) * 180 / Math.PI;
        var da = MathUtils.ClampAngle(midAngle - angle);

        // distance to arc inside sector
        if (isFullCircle || Math.Abs(da) <= halfSweep)
        {
            // Example: with radius 10 and inner radius 5, a point 3 from the center gives 2, and a
            // point 12 away also gives 2.
            var r = Math.Sqrt(xy2);
            if (r > radius)
                return r - radius;
            if (r < _innerRadius)
                return _innerRadius - r;
        }

        // distance to side
        double a0 = midAngle * (Math.PI / 180), da2 = halfSweep * (Math.PI / 180);
        var p0 = new _Point(center.X + Math.Cos(a0 - da2) * _innerRadius, center.Y + Math.Sin(a0 - da2) * _innerRadius);
        var p1 = new _Point(center.X + Math.Cos(a0 - da2) * radius, center.Y + Math.Sin(a0 - da2) * radius);
        var p2 = new _Point(center.X + Math.Cos(a0 + da2) * _innerRadius, center.Y + Math.Sin(a0 + da2) * _innerRadius);
        var p3 = new _Point(center.X + Math.Cos(a0 + da2) * radius, center.Y + Math.Sin(a0 + da2) * radius);
        var d1 = MathUtils.DistanceToSegement(pt.X, pt.Y, p0.X, p0.Y, p1.X, p1.Y);
        var d2 = MathUtils.DistanceToSegement(pt.X, pt.Y, p2.X, p2.Y, p3.X, p3.Y);
        return Math.Min(d1, d2);
    }

    /// <summary>
    /// Returns the inner radius. Because it is declared with new, callers holding an ArcHitArea
    /// reference still get the base Center point.
    /// </summary>
    public new double Center
    {
        get { return _innerRadius; }
    }
}
