namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Linientyp im Längsschnitt.</summary>
    public enum EEvdaniaLaengsschnittLinientyp
    {
        Keiner = 0,
        Durchgezogen = 1,
        Gestrichelt = 2,
        Punktiert = 3,
        Strichpunkt = 4,
    }
}
