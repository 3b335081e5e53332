using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Interface für ein Objekt mit einer punktuellen Geometrie.
    /// </summary>
    public interface IPuntualGeometry
    {
        Point Geometry
        {
            get;
            set;
        }

        /// <summary>
        /// Einspeisung der Koordinaten als xCoord, yCoord.
        /// </summary>
        void SetCoords(double xCoord, double yCoord);
    }
}
