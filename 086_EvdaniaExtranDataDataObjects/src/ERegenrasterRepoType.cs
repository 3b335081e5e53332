namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Dateiformat, in dem die Daten eines Regenrasters abgelegt sind.</summary>
    public enum ERegenrasterRepoType
    {
        Ascii = 0,
        ASCII = Ascii,
        Hdf5 = 1,
        HDF5 = Hdf5,
        CsV = 2
    }
}
