namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Art des Quellenelements einer Risikoklasse: Überstau (Element 1) oder Überflutung (Element 2).</summary>
    public enum ERisikoklasse
    {
        Ueberstau = 0,
        Ueberflutung = 1
    }
}
