namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer ein Aussengebiet im Viewer.
    /// </summary>
    public class MapAussengebiet : MapPoint
    {
    }
}
