// Part of the DotSpatial.Data stand-in: a rectangular extent in map units (X is the left, Y the top
// edge, as DotSpatial names them) and the event args that carry it.
using System;
using NetTopologySuite.Geometries;

namespace DotSpatial.Data
{
    public class Extent
    {
        public Extent()
        {
            MinX = double.NaN; MinY = double.NaN; MaxX = double.NaN; MaxY = double.NaN;
        }

        public Extent(double xMin, double yMin, double xMax, double yMax)
        {
            MinX = Math.Min(xMin, xMax); MaxX = Math.Max(xMin, xMax);
            MinY = Math.Min(yMin, yMax); MaxY = Math.Max(yMin, yMax);
        }

        public Extent(Envelope env) : this(env.MinX, env.MinY, env.MaxX, env.MaxY) { }

        public double MinX { get; set; }
        public double MinY { get; set; }
        public double MaxX { get; set; }
        public double MaxY { get; set; }

        public double X => MinX;
        public double Y => MaxY;
        public double Width => MaxX - MinX;
        public double Height => MaxY - MinY;
        public Coordinate Center => new Coordinate((MinX + MaxX) / 2, (MinY + MaxY) / 2);
        public bool IsEmpty() => double.IsNaN(MinX) || double.IsNaN(MaxX);

        public Envelope ToEnvelope() => IsEmpty() ? new Envelope() : new Envelope(MinX, MaxX, MinY, MaxY);

        public bool Intersects(Extent other) => !IsEmpty() && !other.IsEmpty() && ToEnvelope().Intersects(other.ToEnvelope());

        public void ExpandToInclude(Extent other)
        {
            if (other == null || other.IsEmpty()) return;
            if (IsEmpty()) { MinX = other.MinX; MinY = other.MinY; MaxX = other.MaxX; MaxY = other.MaxY; return; }
            MinX = Math.Min(MinX, other.MinX); MinY = Math.Min(MinY, other.MinY);
            MaxX = Math.Max(MaxX, other.MaxX); MaxY = Math.Max(MaxY, other.MaxY);
        }

        public Extent Copy() => new Extent { MinX = MinX, MinY = MinY, MaxX = MaxX, MaxY = MaxY };

        public object Clone() => Copy();

        /// <summary>Widens each side by the distance (map units).</summary>
        public void ExpandBy(double distance)
        {
            MinX -= distance; MinY -= distance; MaxX += distance; MaxY += distance;
        }

        public override string ToString() => $"X[{MinX}|{MaxX}] Y[{MinY}|{MaxY}]";
    }

    public class ExtentArgs : EventArgs
    {
        public ExtentArgs(Extent value) { Extent = value; }
        public Extent Extent { get; }
    }

    public static class EnvelopeExt
    {
        /// <summary>The extent of an envelope.</summary>
        public static Extent ToExtent(this Envelope envelope) => new Extent(envelope);
    }
}
