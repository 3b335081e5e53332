namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Art einer Ganglinie aus einer Ergebnisdatenbank im Längsschnitt.</summary>
    public enum EEvdaniaLaengsschnittGanglinienType
    {
        HW = 0,
        TW = 1,
        ENSchraffiert = 2
    }
}
