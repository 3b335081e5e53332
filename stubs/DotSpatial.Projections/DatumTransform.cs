// Part of the DotSpatial.Projections stand-in: a datum transformation as a chain of stages, each
// a seven-parameter Helmert transformation or a shift over a named NTv2 grid.
using System;

namespace DotSpatial.Projections
{
    public interface IDatumTransformStage
    {
    }

    public interface IDatumTransform
    {
    }

    public class DatumTransform : IDatumTransform
    {
        private readonly IDatumTransformStage[] stages;

        public DatumTransform(IDatumTransformStage[] stages)
        {
            this.stages = stages;
        }

        /// <summary>Moves a geographic point (degrees) through every stage in turn.</summary>
        internal void Apply(ref double lon, ref double lat)
        {
            foreach (DatumTransformStage stage in stages)
            {
                stage.Apply(ref lon, ref lat);
            }
        }
    }

    public class DatumTransformStage : IDatumTransformStage
    {
        private const double SecondsToRadians = Math.PI / (180.0 * 3600.0);
        private readonly double[] helmert;
        private readonly string gridName;
        private readonly bool inverse;
        private readonly Spheroid fromSpheroid, toSpheroid;

        /// <summary>Helmert stage: shifts in metres, rotations in arc-seconds (position vector), scale in ppm.</summary>
        public DatumTransformStage(string fromDatum, string toDatum, Spheroid fromSpheroid, Spheroid toSpheroid,
            double dx, double dy, double dz, double rx, double ry, double rz, double ds)
        {
            this.fromSpheroid = fromSpheroid;
            this.toSpheroid = toSpheroid;
            helmert = new[] { dx, dy, dz, rx * SecondsToRadians, ry * SecondsToRadians, rz * SecondsToRadians, ds * 1e-6 };
        }

        /// <summary>Grid stage over the NTv2 grid of that name; inverse runs it backwards.</summary>
        public DatumTransformStage(string fromDatum, string toDatum, Spheroid fromSpheroid, Spheroid toSpheroid,
            string gridName, bool inverse)
        {
            this.fromSpheroid = fromSpheroid;
            this.toSpheroid = toSpheroid;
            this.gridName = gridName;
            this.inverse = inverse;
        }

        internal void Apply(ref double lon, ref double lat)
        {
            if (gridName != null)
            {
                GridShift.Apply(gridName, inverse, ref lon, ref lat);
                return;
            }

            ToGeocentric(fromSpheroid, lon, lat, out double x, out double y, out double z);
            double s = 1 + helmert[6], rx = helmert[3], ry = helmert[4], rz = helmert[5];
            double x2 = helmert[0] + s * (x - rz * y + ry * z);
            double y2 = helmert[1] + s * (rz * x + y - rx * z);
            double z2 = helmert[2] + s * (-ry * x + rx * y + z);
            FromGeocentric(toSpheroid, x2, y2, z2, out lon, out lat);
        }

        private static void ToGeocentric(Spheroid sp, double lon, double lat, out double x, out double y, out double z)
        {
            double phi = lat * Math.PI / 180, lam = lon * Math.PI / 180, e2 = sp.EccentricitySquared;
            double n = sp.EquatorialRadius / Math.Sqrt(1 - e2 * Math.Sin(phi) * Math.Sin(phi));
            x = n * Math.Cos(phi) * Math.Cos(lam);
            y = n * Math.Cos(phi) * Math.Sin(lam);
            z = n * (1 - e2) * Math.Sin(phi);
        }

        private static void FromGeocentric(Spheroid sp, double x, double y, double z, out double lon, out double lat)
        {
            double a = sp.EquatorialRadius, e2 = sp.EccentricitySquared, p = Math.Sqrt(x * x + y * y);
            double phi = Math.Atan2(z, p * (1 - e2));
            for (int i = 0; i < 10; i++)
            {
                double n = a / Math.Sqrt(1 - e2 * Math.Sin(phi) * Math.Sin(phi));
                double h = p / Math.Cos(phi) - n;
                phi = Math.Atan2(z, p * (1 - e2 * n / (n + h)));
            }
            lon = Math.Atan2(y, x) * 180 / Math.PI;
            lat = phi * 180 / Math.PI;
        }
    }
}
