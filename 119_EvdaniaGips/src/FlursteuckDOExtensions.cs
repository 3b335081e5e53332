#region Using Directives
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
#endregion

namespace Evdania.Gips
{
    /// <summary>
    /// Extensions methods for <see cref="Evdania.Extran.Data.DataObjects.FlurstueckDO"/>
    /// </summary>
    public static class FlursteuckDOExtensions
    {
        /// <summary>
        /// Berechnet den Schwerpunkt der Fläche
        /// </summary>
        /// <param name="flaeche">Fläche</param>
        /// <param name="db">Optional die AutoCAD-Datenbank</param>
        /// <returns>AutoCAD-Punkt im Schwerpunkt der Fläche.</returns>
        public static Point2d? GetSchwerpunkt(this FlurstueckDO flaeche, Database db=null)
        {
            Point2d? result = null;

            // Reads the polyline from the given database, or the active document's database when
            // none is given.
            Point2d[] vertices = flaeche.GetFlaechenVertices(db);

            if (vertices == null)
            {
                result = null;
            }
            else
            {
                result = GeometryHelper.BerechneSchwerpunkt(vertices);
            }

            return result;
        }

        /// <summary>
        /// Prüft, ob ein zu übergebener Punkt innerhalb der
        /// Grenzen einer Fläche liegt.
        /// </summary>
        /// <param name="flaeche">Fläche</param>
        /// <param name="candidate">Zu prüfender Punkt</param>
        /// <param name="db">Optional die AutoCAD-Datenbank</param>
        /// <returns><c>true</c>, wenn der Punkt innerhalb der
        /// Fläche liegt, ansonsten <c>false</c>.</returns>
        public static bool IsInside(this FlurstueckDO flaeche, Point2d candidate, Database db=null)
        {
            // When the parcel has no polyline, the vertex array passed on is null.
            Point2d[] vertices = flaeche.GetFlaechenVertices(db);
            return GeometryHelper.IsPointInsidePoly(vertices, candidate);

        }
    }
}
