namespace Evdania.Extran.Simulation
{
    /// <summary>Art einer Notiz.</summary>
    public enum ENotizTyp
    {
        Info = 0,
        Information = Info,
        N = Info,
        Frage = 1,
        Fragen = Frage,
        Q = Frage,
        Massnahme = 2,
        Maßnahmen = Massnahme,
        NM = Massnahme,
        Recherche = 3,
        Anmerkung = 4,
        NA = Anmerkung,
        Undefiniert = 5,
        Knoten = 6,
        Haltung = 7,
        Verzweigung = 8
    }
}
