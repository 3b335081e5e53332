/*
 * Declares a mutable X/Y pair compared using a topology-specific precision.
 */
namespace Thiessen.Topology
{
    public interface ITopologyCoordinate
    {
        double X { get; set; }
        double Y { get; set; }

        bool EqualWithTopologyPrecision(ITopologyCoordinate otherCoordinates);
    }
}
