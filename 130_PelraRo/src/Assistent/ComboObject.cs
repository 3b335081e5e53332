namespace PelraRo.Assistent
{
    /// <summary>
    /// Eintrag einer Auswahlliste: ein Wert mit seinem angezeigten Text.
    /// </summary>
    internal class ComboObject
    {
        public ComboObject(object value, string displayName)
        {
            Value = value;
            DisplayName = displayName;
        }

        public object Value { get; }

        public string DisplayName { get; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
