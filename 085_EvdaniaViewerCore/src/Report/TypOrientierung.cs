using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    /// <summary>
    /// Orientierung des Berichtsabschnitts
    /// </summary>
    [Serializable()]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    public enum TypOrientierung
    {
        Hochformat,
        Querformat
    }
}
