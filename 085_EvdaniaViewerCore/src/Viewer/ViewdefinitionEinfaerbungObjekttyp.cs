using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Viewer
{
    /// <summary>
    /// Objekttyp der Einfärbung
    /// </summary>
    [GeneratedCode("System.Xml", "4.8.9037.0")]
    [Serializable()]
    [XmlType(AnonymousType = true)]
    public enum ViewdefinitionEinfaerbungObjekttyp
    {
        Kante,

        Knoten
    }
}
