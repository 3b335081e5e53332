namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Schraffur im Längsschnitt.</summary>
    public enum EEvdaniaLaengsschnittSchraffurTyp
    {
        Keine = 0,
        Homogen = 1,
        Punktiert = 2,
        Strich = 3,
        Kaestchen = 4,
        Schraffur45 = 5,
        SchraffurKreuzLinkeRand = 6,
        SchraffurFragezeichenLinkeRand = 7
    }
}
