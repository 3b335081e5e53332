// Part of the DotSpatial.Projections stand-in: the EPSG systems the program names (German,
// Swiss and Austrian systems on DHDN, ETRS89, CH1903, CH1903+, MGI and WGS 84), built with ProjNET.
using System;
using System.Collections.Generic;
using ProjNet.CoordinateSystems;

namespace DotSpatial.Projections
{
    internal static class EpsgCatalogue
    {
        private static readonly CoordinateSystemFactory Factory = new CoordinateSystemFactory();

        // code -> name, ellipsoid, TOWGS84 (position vector: m, arc-seconds, ppm)
        private static readonly Dictionary<int, (string Name, Proj4Ellipsoid Ellipsoid, double[] ToWgs84)> Geographic =
            new Dictionary<int, (string, Proj4Ellipsoid, double[])>
            {
                { 4326, ("WGS 84", Proj4Ellipsoid.WGS_1984, new double[7]) },
                { 4258, ("ETRS89", Proj4Ellipsoid.GRS_1980, new double[7]) },
                { 4314, ("DHDN", Proj4Ellipsoid.Bessel_1841, new[] { 598.1, 73.7, 418.2, 0.202, 0.045, -2.455, 6.7 }) },
                { 4149, ("CH1903", Proj4Ellipsoid.Bessel_1841, new[] { 674.374, 15.056, 405.346, 0, 0, 0, 0 }) },
                { 4150, ("CH1903+", Proj4Ellipsoid.Bessel_1841, new[] { 674.374, 15.056, 405.346, 0, 0, 0, 0 }) },
                { 4312, ("MGI", Proj4Ellipsoid.Bessel_1841, new[] { 577.326, 90.129, 463.919, 5.137, 1.474, 5.297, 2.4232 }) },
            };

        private static CoordinateSystem TransverseMercator(string name, int gcs, double lon0, double k, double x0)
        {
            return Projected(name, gcs, "transverse_mercator",
                ("latitude_of_origin", 0), ("central_meridian", lon0), ("scale_factor", k),
                ("false_easting", x0), ("false_northing", 0));
        }

        private static CoordinateSystem SwissObliqueMercator(string name, int gcs, double x0, double y0)
        {
            return Projected(name, gcs, "hotine_oblique_mercator_azimuth_center",
                ("latitude_of_center", 46.95240555555556), ("longitude_of_center", 7.439583333333333),
                ("azimuth", 90), ("rectified_grid_angle", 90), ("scale_factor", 1),
                ("false_easting", x0), ("false_northing", y0));
        }

        public static CoordinateSystem Create(int code)
        {
            switch (code)
            {
                case 31466: return TransverseMercator("DHDN / 3-degree Gauss-Kruger zone 2", 4314, 6, 1, 2500000);
                case 31467: return TransverseMercator("DHDN / 3-degree Gauss-Kruger zone 3", 4314, 9, 1, 3500000);
                case 31468: return TransverseMercator("DHDN / 3-degree Gauss-Kruger zone 4", 4314, 12, 1, 4500000);
                case 31469: return TransverseMercator("DHDN / 3-degree Gauss-Kruger zone 5", 4314, 15, 1, 5500000);
                case 25831: return TransverseMercator("ETRS89 / UTM zone 31N", 4258, 3, 0.9996, 500000);
                case 25832: return TransverseMercator("ETRS89 / UTM zone 32N", 4258, 9, 0.9996, 500000);
                case 25833: return TransverseMercator("ETRS89 / UTM zone 33N", 4258, 15, 0.9996, 500000);
                case 5649: return TransverseMercator("ETRS89 / UTM zone 31N (zE-N)", 4258, 3, 0.9996, 31500000);
                case 4647: return TransverseMercator("ETRS89 / UTM zone 32N (zE-N)", 4258, 9, 0.9996, 32500000);
                case 5650: return TransverseMercator("ETRS89 / UTM zone 33N (zE-N)", 4258, 15, 0.9996, 33500000);
                case 21781: return SwissObliqueMercator("CH1903 / LV03", 4149, 600000, 200000);
                case 2056: return SwissObliqueMercator("CH1903+ / LV95", 4150, 2600000, 1200000);
            }
            return CreateGeographic(code);
        }

        private static GeographicCoordinateSystem CreateGeographic(int code)
        {
            if (!Geographic.TryGetValue(code, out var g))
            {
                throw new ArgumentOutOfRangeException(nameof(code), code, "EPSG code not in the catalogue");
            }
            var spheroid = new Spheroid(g.Ellipsoid);
            var ellipsoid = Factory.CreateFlattenedSphere(g.Ellipsoid.ToString(), spheroid.EquatorialRadius,
                spheroid.InverseFlattening, LinearUnit.Metre);
            var t = g.ToWgs84;
            var datum = Factory.CreateHorizontalDatum(g.Name, DatumType.HD_Geocentric, ellipsoid,
                new Wgs84ConversionInfo(t[0], t[1], t[2], t[3], t[4], t[5], t[6]));
            return Factory.CreateGeographicCoordinateSystem(g.Name, AngularUnit.Degrees, datum, PrimeMeridian.Greenwich,
                new AxisInfo("Lon", AxisOrientationEnum.East), new AxisInfo("Lat", AxisOrientationEnum.North));
        }

        private static CoordinateSystem Projected(string name, int gcs, string method, params (string Name, double Value)[] parameters)
        {
            var list = new List<ProjectionParameter>();
            foreach (var p in parameters)
            {
                list.Add(new ProjectionParameter(p.Name, p.Value));
            }
            var projection = Factory.CreateProjection(name, method, list);
            return Factory.CreateProjectedCoordinateSystem(name, CreateGeographic(gcs), projection, LinearUnit.Metre,
                new AxisInfo("East", AxisOrientationEnum.East), new AxisInfo("North", AxisOrientationEnum.North));
        }
    }
}
