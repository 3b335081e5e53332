using System;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Anzahl der Nachkommastellen, mit der ein Wert angezeigt wird.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DisplayFormatAttribute : Attribute
    {
        public DisplayFormatAttribute(int nachkommastellen)
        {
            Nachkommastellen = nachkommastellen;
        }

        public int Nachkommastellen { get; }
    }
}
