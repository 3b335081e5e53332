namespace Evdania.Business.Framework
{
    /// <summary>
    /// Ein Enum-Wert mit seinem Anzeigenamen, wie ihn EvdaniaSystem.GetEnumListeFunction für Auswahllisten liefert.
    /// </summary>
    public class EnumWithName
    {
        public EnumWithName(object value, string name)
        {
            Value = value;
            Name = name;
        }

        public object Value { get; }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
