namespace Evdania.Extran.Database.Coloring
{
    /// <summary>Programm, in dem eine Einfärbung angelegt und ausgeführt wird.</summary>
    public enum EExecutingProgram
    {
        HEEditor = 0,
        HE = HEEditor,
        Gips = 1,
        GIPS = Gips,
        FogPro = 2,
        FOG_PRO = FogPro,
        EditorAcad = 3,
        Editor = 4,
        ResultFavorites = 5,
        Extran = 6,
        Schmutzfracht = 7,
        SchmutzfrachtProfil = 8,
        SchmutzfrachtVergleichJahr = 9,
        SchmutzfrachtVergleichErgehnis = 10,
        HydVal = 11,
        Emme = 12
    }
}
