using System;
using System.Linq;

namespace Evdania.Basestructures.Attributes
{
    /// <summary>
    /// Names the database tables an enum value reads (comma separated), as 119's
    /// HydrZVerfahren sets it; written from its callers (the class was in no part).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TableNames : Attribute
    {
        public string Names { get; }

        public TableNames(string names)
        {
            Names = names;
        }

        /// <summary>
        /// The table names given on the value's field; none when the field has no such attribute.
        /// </summary>
        public static string[] GetTableNames(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(TableNames), false).Cast<TableNames>().FirstOrDefault();
            if (attribute == null || string.IsNullOrEmpty(attribute.Names))
            {
                return new string[0];
            }
            return attribute.Names.Split(',').Select(n => n.Trim()).ToArray();
        }
    }
}
