/*
 * Hit-tests a pie slice from its center, its outer radius and its angles in radians. The
 * constructor converts the angles to degrees and stores the slice's middle direction and half its
 * sweep. Contains checks the radius first and then the angular gap to that middle direction.
 * Distance returns 0 for contained points, the gap to the rim inside the sweep, or else the
 * distance to the nearer straight edge. RingArcHitArea reuses the protected fields.
 */
using System;
using C1.Chart;

internal class ArcHitArea : IHitArea
{
    protected _Point center;
    protected double midAngle, radius;
    protected double halfSweep;
    protected double radiusSquared;
    /// <summary>
    /// Set when the sweep covers a full turn (2π or more); the angular test is then skipped.
    /// </summary>
    protected bool isFullCircle;

    // angles in radians
    public ArcHitArea(_Point center, double radius, double centerAngle, double sectorAngle)
    {
        this.center = center;
        this.radius = radius;

        if (sectorAngle >= 2 * Math.PI)
            isFullCircle = true;

        // centerAngle acts as the start of the slice: with centerAngle 0 and sectorAngle π/2,
        // halfSweep is 45 and midAngle is ClampAngle(45).
        halfSweep = 0.5 * sectorAngle * 180 / Math.PI;
        midAngle = MathUtils.ClampAngle(centerAngle * 180 / Math.PI + halfSweep);
        // Cached so that Contains can compare squared distances without taking a square root.
        radiusSquared = radius * radius;
    }

    public virtual bool Contains(_Point p)
    {
        var dx = p.X - center.X;
        var dy = p.Y - center.Y;
        if (dx * dx + dy * dy <= radiusSquared)
        {
            var angle = Math.Atan2(dy, dx) * 180 / Math.PI;
            // Both angles are clamped separately before subtracting. The difference is then
            // wrapped into [-180, 180] so slices that cross the clamp boundary are handled.
            var da = MathUtils.ClampAngle(midAngle) - MathUtils.ClampAngle(angle);
            if (da > 180)
                da -= 360;
            else if (da < -180)
                da += 360;
            if (isFullCircle || Math.Abs(da) <= halfSweep)
                return true;
        }

        return false;
    }

    public virtual double Distance(_Point pt)
    {
        if (Contains(pt))
            return 0;

        var dx = pt.X - center.X;
        var xy = pt.Y - center.Y;
        var xy2 = dx * dx + xy * xy;
        var angle = Math.Atan2(xy, dx) * 180 / Math.PI;
        // Inside the sweep the result is radial: with radius 10, a point 13 from the center gives
        // 3. Outside the sweep the nearer of the two edge segments, each running from the center
        // to the rim, is used.
        var da = MathUtils.ClampAngle(midAngle - angle);

        // distance to arc inside sector
        if (isFullCircle || Math.Abs(da) <= halfSweep)
            return Math.Sqrt(xy2) - radius;

        // distance to side
        var a0 = midAngle * (Math.PI / 180);
        var a = halfSweep * (Math.PI / 180);

        var p0 = center;
        var p1 = new _Point(center.X + Math.Cos(a0 - a) * radius, center.Y + Math.Sin(a0 - a) * radius);
        var p2 = new _Point(center.X + Math.Cos(a0 + a) * radius, center.Y + Math.Sin(a0 + a) * radius);

        var d1 = MathUtils.DistanceToSegement(pt.X, pt.Y, p0.X, p0.Y, p1.X, p1.Y);
        var d2 = MathUtils.DistanceToSegement(pt.X, pt.Y, p0.X, p0.Y, p2.X, p2.Y);
        return Math.Min(d1, d2);
    }

    #region Properties
    public _Point Center
    {
        get { return center; }
    }

    public double Radius
    {
        get { return radius; }
    }

    public double MidAngle
    {
        get { return midAngle; }
    }

    public double HalfSweep
    {
        get { return halfSweep; }
    }
    #endregion Properties

    public object Tag
    {
        get;
        set;
    }
}
