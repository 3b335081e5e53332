namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Herkunft der Daten eines Regenrasters.</summary>
    public enum ERegenrasterHerkunft
    {
        DwdRADOLAN = 0,
        Bvsa = 1
    }
}
