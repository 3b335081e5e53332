using System;
using System.Linq;
using Evdania.Basestructures.Attributes;

namespace Evdania.Gips.HydrZustandsklassifizierung
{
    /// <summary>
    /// The result tables a classification method reads, from the TableNames attribute on its
    /// HydrZVerfahren value; written from its callers (HydrDatenbindung in 081 and 119).
    /// </summary>
    public static class TableNames
    {
        /// <summary>The names given on the value (none when it has no attribute).</summary>
        public static string[] GetTableNames(HydrZVerfahren verfahren)
        {
            var field = typeof(HydrZVerfahren).GetField(verfahren.ToString());
            var attribute = field?.GetCustomAttributes(typeof(TableNamesAttribute), false).Cast<TableNamesAttribute>().FirstOrDefault();
            if (attribute == null || string.IsNullOrEmpty(attribute.Names))
            {
                return new string[0];
            }
            return attribute.Names.Split(',').Select(n => n.Trim()).ToArray();
        }
    }
}
