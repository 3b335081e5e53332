using System;

namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Erzeugt die ergebnisse zum zusammengefassten Ergebnisabgriff für Extran-Erweiterung COM-Schnittstelle
    /// </summary>
    public interface IErgebnisHystem {
        /// <summary>
        /// Open receives the start information before any time step or balance is written.
        /// </summary>
        void Open(StartinformationHystem info);
        /// <summary>
        /// Marks the timestamp for the balance data that follows.
        /// </summary>
        void Zeitschritt(DateTime zeitpunkt);
        void Bilanz(BilanzdatenHystem daten);
        /// <summary>
        /// close an open file
        /// </summary>
        void Close();
    }
}
