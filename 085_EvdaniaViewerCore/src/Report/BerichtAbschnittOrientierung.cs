using System;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
    [Serializable]
    public enum BerichtAbschnittOrientierung
    {
        Hochformat,

        Querformat,
    }
}
