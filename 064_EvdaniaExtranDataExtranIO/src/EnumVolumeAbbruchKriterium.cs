namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Explicit numbers keep each criterion's value fixed regardless of member order.
    /// </summary>
    public enum EnumVolumeAbbruchKriterium
    {
        MaxSchachtdeckel = 0,
        MinSchachtdeckel = 1,
        MinWehrschwelle = 2,
        MinWehrschwelleSchachtdeckel = 3,
        Manuell = 4
    }
}
