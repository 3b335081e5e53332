/*
 * Image layer entry for the map; Absolutpfad simply returns Speicherort, so both read the same
 * stored path.
 */
using Evdania.Gis.Base;

namespace HE_Viewer.MapElements
{
    public class MapGeoImage : IGeoImage
    {
        public string Speicherort { get; set; }
        public string Absolutpfad
        {
            get
            {
                return Speicherort;
            }
        }
        public bool Visible { get; set; }
        public int Transparenz { get; set; }
        public int Id { get; set; }
    }
}
