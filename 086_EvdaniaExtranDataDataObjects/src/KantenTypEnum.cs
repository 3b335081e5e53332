namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Kantentypen nach ISYBAU (Referenzliste KantenTyp; Schlüssel ab 0 wie im ISYBAU-Import),
    /// als Byte-Werte, wie KantenTyp und AnschlKantenTyp sie speichern.
    /// </summary>
    public static class KantenTypEnum
    {
        public const byte Haltung = 0;
        public const byte Leitung = 1;
    }
}
