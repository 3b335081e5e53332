using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    
    /// <summary>
    /// Type füs Selects im Reportdesigner zur Formatierung der Anzeige. Nur ein AbschnittEnum-Select kann NurDisplayName sein
    /// </summary>
    [Serializable()]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [XmlType(AnonymousType = true)]
    public enum BerichtAbschnittEnumDisplayMode
    {
        NurDisplayName,
        WertMitDisplayName,
        NurWert
    }
}
