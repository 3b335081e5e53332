using System;
using System.Collections.Generic;

namespace Evdania.Gis.Interfaces
{
    /// <summary>
    /// IDisposable, so whoever creates a generator must dispose it once line generation is
    /// finished.
    /// </summary>
    public interface IZuordnungslinienGenerator : IDisposable
    {
        /// <summary>
        /// Fuehrt die Berechnung fuer alle Objekte mit Emissionsdaten aus.
        /// </summary>
        /// <returns>true falls mindestens eine Linie erzeugt wurde (und bei Erstellung eines neuen Layers auch hinzugefuegt wurde)</returns>
        bool GenerateAll();

        /// <summary>
        /// Fuehrt die Berechnung fuer die Objekte der uebergebenen Ids durch.
        /// </summary>
        bool GenerateForIds(HashSet<int> sourceIds);

        void Clear();

        /// <summary>
        /// Linienobjekte existieren, aber die Netzfilter haben sich geaendert.
        /// Zlineneigenschaften werden aktualisiert und Zuordnung neu erstellt.
        /// Dies geht schneller als ein Neuanlegen.
        /// </summary>
        void UpdateNetzfilter();

        /// <summary>
        /// Das in der UI hinzugefuegte Layer
        /// </summary>
        IZuordnungslinieLayer? Layer { get; }
    }
}
