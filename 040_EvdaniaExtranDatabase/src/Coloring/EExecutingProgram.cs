namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Programm, das die Einfärbung aufruft und speichert (Spalte Program der Tabelle Einfaerbung2).
    /// Geschrieben aus den Aufrufern; gleichbedeutende Namen stehen als zweiter Name desselben Werts.
    /// </summary>
    public enum EExecutingProgram
    {
        HEEditor = 0,
        Editor = 1,
        EditorAcad = 2,
        Extran = 3,
        HydVal = 4,
        Schmutzfracht = 5,
        SchmutzfrachtProfil = 6,
        SchmutzfrachtVergleichJahr = 7,
        SchmutzfrachtVergleichErgehnis = 8,
        Emme = 9,
        Gips = 10,
        FogPro = 11,
        ResultFavorites = 12,
    }
}
