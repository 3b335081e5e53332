namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Bezugshöhe (Nullniveau) eines Längsschnitts.</summary>
    public enum EGipsLaengsschnittHoehenBezug
    {
        Normalnull = 0,
        Bezugshoehe = 1
    }
}
