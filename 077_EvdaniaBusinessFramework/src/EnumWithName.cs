namespace Evdania.Business.Framework
{
    /// <summary>
    /// Ein Enum-Wert mit seinem Anzeigenamen, wie ihn EvdaniaSystem.GetEnumListeFunction für Auswahllisten liefert.
    /// </summary>
    public class EnumWithName
    {
        public object Value { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
