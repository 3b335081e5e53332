using System;
using System.Collections.Generic;

namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Erzeugt die Zusammenfassenden Ergebnisse für Erweiterung COM-Schnittstelle (Bilanz, Stammdaten und laufende Daten)
    /// </summary>
    public interface IErgebnis {
        /// <summary>
        /// Open must be called before any data method, and Close after the last one.
        /// </summary>
        void Open();
        void Bilanz(Bilanzdaten daten);
        void StammdatenElement(List<StammdatenElement> liste);
        void StammdatenKnoten(List<StammdatenKnoten> liste);
        /// <summary>
        /// Each call passes the values of all edges for one timestamp.
        /// </summary>
        void LaufendeDatenKante(DateTime zeitpunkt, List<LaufendeDatenKante> liste);
        void LaufendeDatenKnoten(DateTime zeitpunkt, List<LaufendeDatenKnoten> liste);
        void LaufendeDatenBauwerke(DateTime zeitpunkt, List<LaufendeDatenBauwerke> liste);
        /// <summary>
        /// Dry-weather results are delivered per element and per node in separate calls.
        /// </summary>
        void TrockenwetterElement(List<TrockenDatenKante> liste);
        void TrockenwetterKnoten(List<TrockenDatenKnoten> liste);
        /// <summary>
        /// Ende des letzten Zeitschritts, vor Close
        /// </summary>
        void EndTimestep();
        /// <summary>
        /// close an open file
        /// </summary>
        void Close();
    }
}
