/*
 * Holds the report start and end times from one row of the Extran parameter query, parsed with the
 * same converter as the snapshot times.
 */
namespace Evdania.Gips
{
    using System;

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
