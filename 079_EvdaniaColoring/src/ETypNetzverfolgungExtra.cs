namespace Evdania.Coloring
{
    /// <summary>
    /// Abbruch der Netzverfolgung, gespeichert im Wert Enum der Bedingung (der HE-Editor liest
    /// 2 als Halt am Sonderbauwerk und 4 als Teilnetz, alles andere als ohne Halt).
    /// </summary>
    public enum ETypNetzverfolgungExtra
    {
        KEINE = 1,
        SONDERBAUWERK = 2,
        SUBNETZ = 4,
    }
}
