using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    /// <summary>
    /// Aggregat für Summenzeile
    /// </summary>
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    public enum TypAggregat
    {
        /// <summary>
        /// Aggregat-Funktion inaktiv
        /// </summary>
        Ohne,

        /// <summary>
        /// Berechnung der Summe
        /// </summary>
        Summe,

        /// <summary>
        /// Berechnung der Anzahl
        /// </summary>
        Anzahl,

        /// <summary>
        /// Bestimmung des Minimums
        /// </summary>
        Minimum,

        /// <summary>
        /// Bestimmung des Maximums
        /// </summary>
        Maximum,

        /// <summary>
        /// Berechnung des arithmetischen Mittels
        /// </summary>
        Durchschnitt,
    }
}
