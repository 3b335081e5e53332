/*
 * Describes a map object drawn as a bitmap, with a position, an extent, a transparency value and a
 * display flag.
 */
using System.Drawing;


namespace Evdania.Basestructures
{
    public interface IBildObjekt : IMapObjekt
{
    #region Public Properties
    Bitmap BildObjToShow { get; }

    /// <summary>
    /// Coordinates and extents are nullable, so each may be left unset.
    /// </summary>
    double? XKoordinate { get; set; }
    double? YKoordinate { get; set; }

    double? AusdehnungX { get; set; }
    double? AusdehnungY { get; set; }

    int Transparenz { get; set; }
    bool Anzeigen { get; set; }

    #endregion
}
}
