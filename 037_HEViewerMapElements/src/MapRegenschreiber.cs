namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer einen Regenschreiber im Viewer.
    /// </summary>
    public class MapRegenschreiber : MapPoint
    {
    }
}
