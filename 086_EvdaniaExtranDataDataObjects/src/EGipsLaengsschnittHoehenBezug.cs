namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Bezugshöhe (Nullniveau) eines Gips-Längsschnitts, gespeichert in
    /// GipsLaengsschnittConfiguration.Nullniveau. Kein Aufrufer nennt einen Wert; es gilt 0.
    /// </summary>
    public enum EGipsLaengsschnittHoehenBezug
    {
    }
}
