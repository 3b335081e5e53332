namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Zielgröße des Verfahrens (für Zielgrößentabelle)
    /// </summary>
    public enum EZielgroesse
    {
        /// <summary>
        /// Values start at 1, so zero means no target quantity is set.
        /// </summary>
        Mindestdurchmesser = 1,
        Auslastungsgrad = 2,
        Regenhaeufigkeit = 3,
        zulUeberstauhaeufigkeit = 4,
        zulUeberflutungshaeufigkeit = 5,
        zulUeberstaumenge = 6
    }
}
