/*
 * Copies line geometry in both directions between a domain line object and its HEC data access
 * model. Set builds a NetTopologySuite LineString from the HEC coordinate list; when the HEC model
 * has no geometry, a KanteDO is asked to update its own instead. Get writes the coordinates of a
 * valid geometry back. For a RohrDO paired with a RohrHec, the pipe length travels alongside: Set
 * takes LaengeEx when it has a value, and Get stores Laenge only when it differs from the
 * geometric length.
 */
using Evdania.Extran.Data.HECDataObjects;
using NetTopologySuite.Geometries;
using System;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Static class to generate geometry objects
    /// </summary>
    public static class LineGeometry
    {

        /// <summary>
        /// Sets the specified geometry.
        /// </summary>
        /// <param name="line">Line element with geometry</param>
        /// <param name="lineHec">The line HEC data access model</param>
        public static void Set(ILineGeometry line, ILineGeometryHec lineHec)
        {
            // Any exception is caught and dropped, so a failed conversion can leave the line
            // partly updated without the caller knowing.
            try
            {
                if (lineHec.Geometry != null)
                {
                    var coordinates = new CoordinateList();

                    // Only X and Y are copied into the new coordinates.
                    lineHec.Geometry.ForEach(ent => coordinates.Add(new Coordinate(ent.X, ent.Y)));
                    line.Geometry = new LineString(coordinates.ToArray());
                }
                else
                {
                    if (line is KanteDO)
                        (line as KanteDO).UpdateGeometry();
                }
                // The length step runs after either geometry branch, so LaengeEx overrides any
                // length the geometry update produced.
                if (line is RohrDO)
                {
                    RohrHec rohrHec = lineHec as RohrHec;
                    if (rohrHec != null)

                        if (rohrHec.LaengeEx != null) (line as RohrDO).Laenge = rohrHec.LaengeEx.Value;
                }
            }
            catch (Exception ex)
            {
                //  ex not used
            }
        }

        /// <summary>
        /// Gets the specified geometry.
        /// </summary>
        /// <param name="line">Line element with geometry</param>
        /// <param name="lineHec">The line HEC data access model</param>
        public static void Get(ILineGeometry line, ILineGeometryHec lineHec)
        {
            if (line.Geometry == null) return;
            var coordinates = new System.Collections.Generic.List<Extran.Data.HECDataObjects.Koordinate>();
            // An invalid geometry is skipped entirely, leaving the HEC geometry and LaengeEx as
            // they were.
            if (line.Geometry.IsValid)
            {
                foreach (var coordinate in line.Geometry.Coordinates)
                {
                    coordinates.Add(new Extran.Data.HECDataObjects.Koordinate(coordinate.X, coordinate.Y));
                }
                lineHec.Geometry = coordinates;
                if (line is RohrDO)
                {
                    RohrHec rohrHec = lineHec as RohrHec;
                    // Example: a geometric length of 12.30 and a Laenge of 12.35 differ by 0.05,
                    // so LaengeEx becomes 12.35; a difference of 0.005 leaves LaengeEx untouched.
                    if (rohrHec != null && Math.Abs(line.Geometry.Length - (line as RohrDO).Laenge) > 0.01)
                        rohrHec.LaengeEx = (line as RohrDO).Laenge;
                }
            }
        }
    }
}
