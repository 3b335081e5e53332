using System;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    /// <summary>
    /// Status der pumpe
    /// </summary>
    enum ExtPumpeStatus
    {
        /// <summary>
        /// kein Status gesetzt, da Kanal noch nicht initialisiert
        /// </summary>
        Void = 0,

        /// <summary>
        /// abgeschaltet
        /// </summary>
        Off = 1,

        /// <summary>
        /// eingeschaltet
        /// </summary>
        On = 2,

        /// <summary>
        /// läuft im statischen Rückstau
        /// </summary>
        StaticBackflow
    }
}
