using NetTopologySuite.Geometries;


namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Flurstueck im Viewer.
    /// </summary>
    public class MapFlurstueck : MapFlaecheBasis
    {
    }
}
