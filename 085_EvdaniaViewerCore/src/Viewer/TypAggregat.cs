using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace Evdania.Viewer.Core.Viewer
{
    [GeneratedCode("System.Xml", "4.8.9037.0")]
    [Serializable()]
    public enum TypAggregat
    {
        Ohne,
        Summe,
        Anzahl,
        Minimum,
        Maximum,
        Durchschnitt,
    }
}
