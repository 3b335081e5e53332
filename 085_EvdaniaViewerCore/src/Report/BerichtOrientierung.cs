using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    /// <summary>
    /// Orientierung des Berichts
    /// </summary>
    [Serializable()]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [XmlType(AnonymousType = true)]
    public enum BerichtOrientierung
    {
        Hochformat,
        Querformat
    }
}
