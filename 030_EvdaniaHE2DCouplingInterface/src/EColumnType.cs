/*
 * Marks whether an exchange column holds a water volume or another quantity.
 */
namespace Evdania.HE2D.CouplingInterface
{
    public enum EColumnType
    {
        WaterVolume,
        Other,
    }
}
