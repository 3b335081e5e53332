/*
 * Static settings read elsewhere: a seven-entry short array per Zustandsklasse, a layer name, an
 * annotation size and a resize factor.
 */
namespace Evdania.Gips.HydrZustandsklassifizierung
{
    internal class HydrZustandsKlassifizierungProperties
    {
        public HydrZustandsKlassifizierungProperties()
        {
        }

        public static readonly short[] FarbeZustandsklasse = new short[] { 154, 95, 128, 40, 30, 1, 7 };
        public static string LayerName = "GIPS_HYDRAULZUSTANDKL";
        public static readonly int AnnotationSizeDrawingUnits = 3;
        public static readonly double AnnotationResizeFactor = 1.22;
    }
}
