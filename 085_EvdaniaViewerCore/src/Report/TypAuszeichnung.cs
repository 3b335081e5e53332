using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    /// <summary>
    /// Auszeichnung (Schriftschnitt bzw. Hintergrundfarbe) einer Zeile
    /// </summary>
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    public enum TypAuszeichnung
    {
        Normal,
        Fett,
        Kursiv,
        Unterstrichen,
        FettKursiv,
        Hintergrundfarbe,
        HintergrundfarbeFett,
        FettUnterstrichen
    }
}
