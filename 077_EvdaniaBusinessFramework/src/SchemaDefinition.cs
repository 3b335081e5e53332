using System.Collections.Generic;
using System.Reflection;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Properties eines Typs für Modell- und Ergebnisdatenbank.
    /// </summary>
    internal class SchemaDefinition
    {
        /// <summary>
        /// Keyed by property name; holds the properties written to the model database, separate
        /// from those written to the result database.
        /// </summary>
        public Dictionary<string, PropertyInfo> ModellProperties;
        public Dictionary<string, PropertyInfo> ResultProperties;
    }
}
