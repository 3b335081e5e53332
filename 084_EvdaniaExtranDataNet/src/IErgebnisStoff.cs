/*
 * Declares a single callback, TrockenwetterStoffElement, which receives a list of
 * KanteStoffTrockenwetter items for the STOFF result.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net {
    ///   <summary>
    ///   Schnittstelle für STOFF-Ergebnis
    ///   </summary>

    public interface IErgebnisStoff {
        void TrockenwetterStoffElement(List<KanteStoffTrockenwetter> liste);
    }
}
