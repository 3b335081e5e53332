using System;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Nennt an einer Referenz die Eigenschaft, die den Namen des referenzierten Objekts hält.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RefCheckPropertyAttribute : Attribute
    {
        public RefCheckPropertyAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }
}
