namespace Evdania.Business.Framework
{
    /// <summary>
    /// Stand eines Objekts beim Abgleich mit dem zentralen Server für FogPro Mobile.
    /// </summary>
    public enum EFogProSyncStates
    {
    }
}
