using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    /// <summary>
    /// enum to specify the Format of the report
    /// </summary>
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    public enum TypFormat
    {
        Überschrift,

        Standard
    }
}
