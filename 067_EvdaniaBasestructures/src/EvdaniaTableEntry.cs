namespace Evdania.Basestructures
{
    /// <summary>
    /// Tabellenzeile aus Schlüssel, Wert und Kommentar; steht in denselben Tabellen wie EvdaniaKeyValuePair
    /// (Tabelleninhalte speichert den Kommentar mit).
    /// </summary>
    public class EvdaniaTableEntry<TKey, TValue> : EvdaniaKeyValuePair<TKey, TValue>
    {
        public EvdaniaTableEntry()
        {
        }

        public EvdaniaTableEntry(TKey key, TValue val, string comment) : base(key, val)
        {
            Comment = comment;
        }

        public string Comment { get; set; }
    }
}
