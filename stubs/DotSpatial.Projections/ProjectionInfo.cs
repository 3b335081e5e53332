// Stand-in for DotSpatial.Projections.ProjectionInfo (DotSpatial is not served): a coordinate
// system found by its EPSG code, built as a ProjNET coordinate system that does the real work.
using System;
using System.Linq;
using ProjNet.CoordinateSystems;

namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        /// <summary>The ProjNET system behind this one.</summary>
        internal CoordinateSystem CoordinateSystem { get; private set; }

        /// <summary>The geographic system of a projected one, or the system itself.</summary>
        internal GeographicCoordinateSystem Geographic { get; private set; }

        public string Name { get; set; }

        public int AuthorityCode { get; private set; }

        public GeographicInfo GeographicInfo { get; private set; }

        /// <summary>The PROJ.4 definition of the system, e.g. "+proj=tmerc +lat_0=0 +lon_0=9 ...".</summary>
        public string ToProj4String()
        {
            var ic = System.Globalization.CultureInfo.InvariantCulture;
            var sb = new System.Text.StringBuilder();
            if (CoordinateSystem is ProjectedCoordinateSystem pcs)
            {
                bool swiss = pcs.Projection.ClassName.StartsWith("hotine", StringComparison.OrdinalIgnoreCase);
                sb.Append(swiss ? "+proj=somerc" : "+proj=tmerc");
                foreach (var (proj4, name) in swiss
                    ? new[] { ("lat_0", "latitude_of_center"), ("lon_0", "longitude_of_center"), ("k_0", "scale_factor"), ("x_0", "false_easting"), ("y_0", "false_northing") }
                    : new[] { ("lat_0", "latitude_of_origin"), ("lon_0", "central_meridian"), ("k", "scale_factor"), ("x_0", "false_easting"), ("y_0", "false_northing") })
                {
                    sb.Append(" +" + proj4 + "=" + pcs.Projection.GetParameter(name).Value.ToString(ic));
                }
            }
            else
            {
                sb.Append("+proj=longlat");
            }
            var datum = Geographic.HorizontalDatum;
            string ellps = datum.Ellipsoid.Name == nameof(Proj4Ellipsoid.Bessel_1841) ? "bessel"
                : datum.Ellipsoid.Name == nameof(Proj4Ellipsoid.GRS_1980) ? "GRS80" : "WGS84";
            var w = datum.Wgs84Parameters;
            sb.Append(" +ellps=" + ellps + " +towgs84=" + string.Join(",",
                new[] { w.Dx, w.Dy, w.Dz, w.Ex, w.Ey, w.Ez, w.Ppm }.Select(v => v.ToString(ic))));
            sb.Append(CoordinateSystem is GeographicCoordinateSystem ? " +no_defs" : " +units=m +no_defs");
            return sb.ToString();
        }

        /// <summary>Throws ArgumentOutOfRangeException for a code that the catalogue lacks.</summary>
        public static ProjectionInfo FromEpsgCode(int epsgCode)
        {
            var cs = EpsgCatalogue.Create(epsgCode);
            var gcs = cs as GeographicCoordinateSystem ?? ((ProjectedCoordinateSystem)cs).GeographicCoordinateSystem;
            return new ProjectionInfo
            {
                CoordinateSystem = cs,
                Geographic = gcs,
                Name = cs.Name,
                AuthorityCode = epsgCode,
                GeographicInfo = new GeographicInfo { Name = gcs.Name },
            };
        }
    }

    public class GeographicInfo
    {
        public string Name { get; set; }
    }
}
