using System;
using System.CodeDom.Compiler;

namespace Evdania.Viewer.Core.Report
{
    /// <summary>
    /// Representation of Sql dialect
    /// </summary>
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    public enum SqlDialect
    {
        unspecified,

        /// <remarks>Previously: HE-Standard</remarks>
        firebird,

        /// <remarks>Previously: HE-4.0-2015</remarks>
        sqlite
    }
}
