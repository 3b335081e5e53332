/*
 * Assigns integer codes to the three reference systems GEO, GKK and UTM.
 */
namespace evdania.Hoetra
{
    public enum BezSystem : int
    {
        GEO = 1,
        GKK = 2,
        UTM = 3,
    }
}
