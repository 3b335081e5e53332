namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Polygonarten der ISYBAU-Geometrie (Eigenschaft Polygonart von IsygeomPolygonDO); die
    /// Gips-Übernahme schreibt 3 für ein offenes Polygon.
    /// </summary>
    public static class IsyGeomArtPolygon
    {
        public enum ePolygonarten
        {
            Offen = 3
        }
    }
}
