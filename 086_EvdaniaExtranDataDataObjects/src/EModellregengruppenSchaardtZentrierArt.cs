namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Art der Zentrierung der Modellregen einer Modellregengruppe.</summary>
    public enum EModellregengruppenSchaardtZentrierArt
    {
        Keine = 0,
        Zentriert = 1
    }
}
