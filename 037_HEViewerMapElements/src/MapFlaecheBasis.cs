/*
 * Abstract base for polygon elements: subclasses store a MultiPolygon in Geometrie, and
 * GetGeometry returns it only when it is non-null and no coordinate has a NaN X or Y.
 */
using NetTopologySuite.Geometries;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Flaeche im Viewer.
    /// </summary>
    public abstract class MapFlaecheBasis : MapElement
    {

        #region "Eigenschaften"

        public int Typ { get; set; }
        public MultiPolygon Geometrie { get; set; }

        #endregion // Eigenschaften

        public override Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(Geometrie);
        }
    }
}
