/*
 * Map object that shows a nullable Bitmap, placed by nullable X/Y coordinates and extents, with an
 * int Transparenz and an Anzeigen flag.
 */
using System.Drawing;

namespace Evdania.Gis.Interfaces
{
    public interface IBildObjekt : IMapObjekt
    {
        Bitmap? BildObjToShow { get; }
        double? XKoordinate { get; set; }
        double? YKoordinate { get; set; }
        double? AusdehnungX { get; set; }
        double? AusdehnungY { get; set; }
        int Transparenz { get; set; }
        bool Anzeigen { get; set; }
    }
}
