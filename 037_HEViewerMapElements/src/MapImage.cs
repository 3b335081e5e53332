/*
 * Plain data holder for a picture placed on the map. Position and extent are nullable, so a
 * missing value stays null rather than 0, and nothing here ties Anzeigen, Transparenz and the
 * bitmap together.
 */
using Evdania.Gis.Interfaces;

using System.Drawing;

namespace HE_Viewer.MapElements
{
    public class MapImage : IBildObjekt, IMapObjekt
    {
        public Bitmap BildObjToShow { get; set; }
        public double? XKoordinate { get; set; }
        public double? YKoordinate { get; set; }
        public double? AusdehnungX { get; set; }
        public double? AusdehnungY { get; set; }
        public int Transparenz { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Speicherort fuer das Pictoid
        /// </summary>
        public string Speicherort { get; set; }
        public bool Anzeigen { get; set; }
    }
}
