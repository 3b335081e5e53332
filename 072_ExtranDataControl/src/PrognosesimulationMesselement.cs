using System;
using System.Collections.Generic;

namespace Extran.Data.Control
{
    /// <summary>
    /// Stellt einen Prognosezufluss in der Steuerung bereit.
    /// </summary>
    /// <remarks>
    /// Der Zufluss ist endweder eine Zeitreihe oder ein konstanter Wert.
    /// <see cref="PrognosesimulationMesselement.TimeSeries"/>
    /// <see cref="PrognosesimulationMesselement.SingleValue"/>
    /// </remarks>
    public class PrognosesimulationMesselement : IControlMesselement
    {
        /// <summary>
        /// Konstante Vorgabe von zuleitungen
        /// </summary>
        /// <remarks>
        /// in m³/s
        /// </remarks>
        public double SingleValue;
        /// <summary>
        /// Variable Vorgabe von Zuleitungen
        /// </summary>
        /// <remarks>
        /// in m³/s
        /// </remarks>
        public List<KeyValuePair<DateTime, double>> TimeSeries;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="PrognosesimulationMesselement" /> Klasse.
        /// </summary>
        /// <param name="offset"></param>
        public PrognosesimulationMesselement(TimeSpan offset)
        {
            Offset = offset;
        }

        /// <summary>
        /// Liefert den Wert zu einem Zeitpunkt zurück.
        /// </summary>
        /// <param name="zeit">Zeitpunkt</param>
        /// <remarks>
        /// Der Zeitpunkt Zeit wird mit Offset "verschoben"
        /// Wenn eine Zeitreihe vorgegeben wurde wird der Wert zum angegebenen Zeitpunkt zurückgegeben, 
        /// wenn keine Zeitreihe vorhanden ist der konstante Wert
        /// </remarks>
        /// <returns>Wert zum Zeitpunkt</returns>
        public double GetValue(DateTime zeit)
        {
            // The time series takes precedence whenever it is set, even if SingleValue was also
            // assigned.
            if (TimeSeries != null)
                return TimeSeries.Find(e => e.Key >= zeit + Offset).Value;
            else
                return SingleValue;
        }

        /// <summary>
        /// Der Offest, der an den Zeitpunkt zur Auswertung aufgerechnet wird
        /// </summary>
        /// <remarks>
        /// Beispiel:
        /// Ein Messelement wird minus 7 Stunden für die Simulationszeit ausgewertet.
        /// </remarks>
        TimeSpan Offset { get; }
    }
}
