/*
 * Read-only contract giving a map's extent width and height plus X and Y.
 */
namespace Evdania.Gis.Interfaces
{
    public interface IMapProperties
    {
        public double ExtentWidth { get; }
        public double ExtentHeight { get; }
        public double X { get; }
        public double Y { get; }
    }
}
