namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Fehlerkennungen der Prüfregeln (ErrorNumber einer Prüfung).
    /// </summary>
    public static class ErrorLang
    {
        /// <summary>Eine erforderliche Eingabe fehlt.</summary>
        public const string EingabeFehlt = "EingabeFehlt";
    }
}
