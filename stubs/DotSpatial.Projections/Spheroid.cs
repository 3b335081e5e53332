// Part of the DotSpatial.Projections stand-in: the reference ellipsoids the program names.
using System;

namespace DotSpatial.Projections
{
    public enum Proj4Ellipsoid
    {
        Bessel_1841,
        GRS_1980,
        WGS_1984,
    }

    public class Spheroid
    {
        public Spheroid(Proj4Ellipsoid ellipsoid)
        {
            switch (ellipsoid)
            {
                case Proj4Ellipsoid.Bessel_1841:
                    EquatorialRadius = 6377397.155;
                    InverseFlattening = 299.1528128;
                    break;
                case Proj4Ellipsoid.GRS_1980:
                    EquatorialRadius = 6378137.0;
                    InverseFlattening = 298.257222101;
                    break;
                case Proj4Ellipsoid.WGS_1984:
                    EquatorialRadius = 6378137.0;
                    InverseFlattening = 298.257223563;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(ellipsoid));
            }
        }

        internal double EquatorialRadius { get; }

        internal double InverseFlattening { get; }

        /// <summary>Square of the first eccentricity.</summary>
        internal double EccentricitySquared
        {
            get
            {
                double f = 1 / InverseFlattening;
                return f * (2 - f);
            }
        }
    }
}
