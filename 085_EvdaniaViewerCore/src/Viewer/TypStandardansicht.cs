using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Viewer
{
    [GeneratedCode("System.Xml", "4.8.9037.0")]
    [Serializable()]
    public enum TypStandardansicht
    {
        Tabelle,
        Formular
    }
}
