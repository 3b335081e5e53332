namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Belastungskategorie einer Fläche (DWA-A 102).</summary>
    public enum EBelastungskategorie
    {
        Keine = 0,
        Eins = 1,
        Zwei = 2,
        Drei = 3
    }
}
