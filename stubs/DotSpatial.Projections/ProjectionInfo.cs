// Stand-in for DotSpatial.Projections.ProjectionInfo (DotSpatial is not served): a coordinate
// system found by its EPSG code, built as a ProjNET coordinate system that does the real work.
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

        public bool IsLatLon => CoordinateSystem is GeographicCoordinateSystem;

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
