/*
 * Centroid and point-in-polygon helpers for parcel objects that always work from the vertex ring
 * of the drawing polyline, found in the given database or in the active document's.
 */
using Evdania.Extran.Data.DataObjects;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    public static class FlursteuckDOExtensions
    {
        public static Point2d? GetSchwerpunkt(this FlurstueckDO flaeche, Database db = null)
        {
            // A missing handle or a non-polyline entity gives null here, so no centroid is
            // computed.
            var poly2D = flaeche.GetFlaechenVertices(db);
            if (poly2D == null)
                return null;
            var schwerpunkt = GeometryHelper.BerechneSchwerpunkt(poly2D);
            return schwerpunkt;
        }

        public static bool IsInside(this FlurstueckDO flaeche, Point2d candidate, Database db = null)
        {
            var poly2D = flaeche.GetFlaechenVertices(db);
            return GeometryHelper.IsPointInsidePoly(poly2D, candidate);
        }
    }
}
