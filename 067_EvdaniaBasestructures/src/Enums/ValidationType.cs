namespace Evdania.Basestructures.Enums
{
    /// <summary>
    /// Schwere einer Prüfmeldung. Die Werte steigen mit der Schwere, so dass Vergleiche wie &gt;= Error die
    /// Meldungen ordnen.
    /// </summary>
    public enum ValidationType
    {
        Information = 0x0000,
        Warning = 0x0001,
        Error = 0x0002,
        Fatal = 0x0003
    }
}
