/*
 * Returns a geometry's interior point, or its centroid when computing the interior point throws
 * any exception.
 */
using NetTopologySuite.Geometries;
using System;

namespace Evdania.Gis.UI
{
    public static class IGeometryExtensions
    {
        public static Point GetInteriorOrCentroid(this Geometry geometry)
        {
            try
            {
                return geometry.InteriorPoint;
            }
            catch(Exception)
            {
                return geometry.Centroid;
            }
        }
    }
}
