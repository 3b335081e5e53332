namespace Evdania.Extran.Simulation
{
    /// <summary>Art einer Notiz.</summary>
    public enum ENotizTyp
    {
        Info = 0,
        Frage = 1,
        Massnahme = 2,
        Recherche = 3,
        Anmerkung = 4,
        Undefiniert = 5,
        Knoten = 6,
        Haltung = 7,
        Verzweigung = 8
    }
}
