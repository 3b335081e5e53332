/*
 * Holds the report start and end of a simulation run, read from the first two columns of the
 * parameter set query.
 */
using System;

namespace Evdania.Gips
{
    internal class WellenErgebnisExtranParameter
    {
        public DateTime ZeitpunktStart { get; private set; }

        public DateTime ZeitpunktEnde { get; private set; }

        public int Zeitschritt { get; private set; }

        public WellenErgebnisExtranParameter(object[] data)
        {
            ZeitpunktStart = WellenErgebnisElementSnapshot.ParseZeitpunkt(data[0]);
            ZeitpunktEnde = WellenErgebnisElementSnapshot.ParseZeitpunkt(data[1]);
        }
    }
}
