namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Linientyp im Längsschnitt.</summary>
    public enum EEvdaniaLaengsschnittLinientyp
    {
        Keiner = 0,
        Durchgezogen = 1,
        Linie = Durchgezogen,
        Line = Durchgezogen,
        Gestrichelt = 2,
        GestrichelteLinie = Gestrichelt,
        DASHED = Gestrichelt,
        Strich = Gestrichelt,
        Punktiert = 3,
        Strichpunkt = 4,
        Strich_Punkt = Strichpunkt
    }
}
