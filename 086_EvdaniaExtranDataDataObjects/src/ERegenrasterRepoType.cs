namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Dateiformat, in dem die Daten eines Regenrasters abgelegt sind.</summary>
    public enum ERegenrasterRepoType
    {
        Ascii = 0,
        Hdf5 = 1,
        CsV = 2
    }
}
