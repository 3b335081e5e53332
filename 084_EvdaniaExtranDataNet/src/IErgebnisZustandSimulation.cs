/*
 * Declares one callback that receives a ZustandSimulation value together with its DateTime.
 */
using System;

namespace Evdania.Extran.Data.Net {
    public interface IErgebnisZustandSimulation {
        void ZustandSimulation(DateTime zeitpunkt, ZustandSimulation zustand);
    }
}
