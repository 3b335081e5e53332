using System;

namespace Evdania.Basestructures.Attributes
{
    /// <summary>
    /// Names the database tables an enum value reads (comma separated), as 119's
    /// HydrZVerfahren sets it; written from its callers (the class was in no part).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TableNamesAttribute : Attribute
    {
        public string Names { get; }

        public TableNamesAttribute(string names)
        {
            Names = names;
        }
    }
}
