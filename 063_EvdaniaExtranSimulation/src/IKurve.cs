using Evdania.Basestructures;
using System;
using System.Collections.Generic;

namespace Evdania.Extran.Simulation
{
    public interface IKurve
    {
        string Name { get; set; }
        /// <summary>
        /// Tabelle uses double keys in an observable collection. Zeitreihe below uses TimeSpan keys
        /// in a plain List.
        /// </summary>
        FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }

        //wird bei der Simulation ausgewertet, die Ticks bezeichnen dort Zeitpunkte im Simulationszeitraum
        List<EvdaniaKeyValuePair<TimeSpan, double>> Zeitreihe { get; set; }
    }
}
