/*
 * Declares the time-step handler delegate and its argument contract. EventType, Step, Zeit and
 * LaengeZeitschritt are read-only.
 */
using System;

namespace Evdania.Extran.Simulation
{
    public delegate void TimeStepEventHandler(ITimeStepEventArgs args);

    public interface ITimeStepEventArgs
    {
        ETimeStep EventType { get; }
        long Step { get; }
        DateTime Zeit { get; }
        double LaengeZeitschritt { get; }
        bool Trockenwetterinitialisierung { get; set; }
        /// <summary>
        /// Stop, DatenGesetzt and Trockenwetterinitialisierung have setters, so a handler can write
        /// values back into the arguments.
        /// </summary>
        bool Stop { get; set; }
        bool DatenGesetzt { get; set; }
    }
}
