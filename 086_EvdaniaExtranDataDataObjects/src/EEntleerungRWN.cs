namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Art der Entleerung eines Regenwassernutzungsspeichers.</summary>
    public enum EEntleerungRWN
    {
        QDirekt = 0,
        EinwohnerWasserverbrauch = 1
    }
}
