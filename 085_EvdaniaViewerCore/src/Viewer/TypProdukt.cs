using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Viewer
{
    /// <summary>
    /// Produkt
    /// </summary>
    [GeneratedCode("System.Xml", "4.8.9037.0")]
    [Serializable()]
    public enum TypProdukt
    {
        /// <summary>
        /// HYSTEM-EXTRAN 9.0 oder neuer, Voreinstellung
        /// </summary>
        EXTRAN,

        /// <summary>
        /// EXTRAN 2D
        /// </summary>
        EXTRAN_2D,

        /// <summary>
        /// HYSTEM-KANAL
        /// </summary>
        HYSTEM,

        /// <summary>
        /// ZEBEV
        /// </summary>
        ZEBEV,

        /// <summary>
        /// VOLUME
        /// </summary>
        VOLUME,

        /// <summary>
        /// LANGZEIT
        /// </summary>
        LANGZEIT,

        /// <summary>
        /// KOSIM
        /// </summary>
        KOSIM,

        /// <summary>
        /// KANALNETZ
        /// </summary>
        KANALNETZ,

        /// <summary>
        /// Kalk-HE-Modell, auch: Neu-Kalk-GIS, HE-Modell, W+B,  
        /// </summary>
        [XmlEnum("HE-MODELL")]
        HEMODELL,

        /// <summary>
        /// default, Sützpunktlisten und Bearbeitungstabellen 
        /// </summary>
        Default,

        /// <summary>
        /// Sützpunktlisten und Bearbeitungstabellen Messdaten
        /// </summary>
        MESSDATEN,
    }
}
