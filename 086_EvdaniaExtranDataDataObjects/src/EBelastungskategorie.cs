namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Belastungskategorie einer Fläche (DWA-A 102).</summary>
    public enum EBelastungskategorie
    {
        Keine = 0,
        keine = Keine,
        Undefined = Keine,
        Eins = 1,
        Schwach = Eins,
        Kategorie1 = Eins,
        BK1 = Eins,
        Zwei = 2,
        Mittel = Zwei,
        Kategorie2 = Zwei,
        BK2 = Zwei,
        Drei = 3,
        Stark = Drei,
        Kategorie3 = Drei,
        BK3 = Drei
    }
}
