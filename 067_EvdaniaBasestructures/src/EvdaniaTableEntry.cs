namespace Evdania.Basestructures
{
    /// <summary>
    /// Ein Tabelleneintrag aus Schlüssel und Wert mit einem Kommentar zur Zeile.
    /// </summary>
    public class EvdaniaTableEntry<TKey, TValue> : EvdaniaKeyValuePair<TKey, TValue>
    {
        public EvdaniaTableEntry(TKey key, TValue val)
            : base(key, val)
        {
        }

        public EvdaniaTableEntry(TKey key, TValue val, string comment)
            : base(key, val)
        {
            Comment = comment;
        }

        public string Comment { get; set; }
    }
}
