/*
 * Exception subclass whose single constructor just forwards a message to Exception.
 */
using System;

namespace Evdania.Extran.Simulation
{
    public class ExtranSimulationException : Exception
    {
        public ExtranSimulationException(string msg) : base(msg) { }
    }
}
