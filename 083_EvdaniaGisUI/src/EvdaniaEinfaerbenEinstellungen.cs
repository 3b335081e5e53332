/*
 * Holds the node size and edge width as two floats, set through the constructor and changeable
 * afterwards.
 */
namespace Evdania.Gis.UI
{
    public class EvdaniaEinfaerbenEinstellungen
    {
        public EvdaniaEinfaerbenEinstellungen(float knotenSize, float kanteWidth)
        {
            KnotenSize = knotenSize;
            KanteWidth = kanteWidth;
        }
        public float KanteWidth { get; set; }
        public float KnotenSize { get; set; }
    }
}
