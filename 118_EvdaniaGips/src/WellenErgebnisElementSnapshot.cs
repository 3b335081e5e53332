/*
 * Holds one edge's values at one time step, built from a row of the accessor's Ganglinien query.
 */
using System;
using Evdania.Extran.Database;

namespace Evdania.Gips
{
    internal class WellenErgebnisElementSnapshot
    {
        private const string DATE_FORMAT = "dd.MM.yyyyHH:mm:ss";

        public DateTime Zeitpunkt { get; private set; }

        public string Kante { get; private set; }

        public string WasserstandObenSchachtName { get; private set; }

        public string WasserstandUntenSchachtName { get; private set; }

        public double WasserstandObenRel { get; private set; }

        public double WasserstandUntenRel { get; private set; }

        public double Durchfluss { get; private set; }

        public double Geschwindigkeit { get; private set; }

        public WellenErgebnisElementSnapshot(object[] data)
        {
            Zeitpunkt = ParseZeitpunkt(data[0]);

            // These casts throw when a column is DBNull or of another type; OnGanglinienRowRead
            // catches that and drops the row.
            Kante = (string)data[1];

            Durchfluss = ParseDouble(data[2]);

            Geschwindigkeit = ParseDouble(data[3]);
            
            // Indices 6 and 7 are the water levels relative to the sole; columns 4, 5 and 8 are
            // not read.
            WasserstandObenRel = ParseDouble(data[6]);

            WasserstandUntenRel = ParseDouble(data[7]);

            WasserstandObenSchachtName = (string)data[9];
            
            WasserstandUntenSchachtName = (string)data[10];
        }

        public static DateTime ParseZeitpunkt(object data)
        {
            return EvdaniaDateTimeConverter.ToDateTime(data);
        }

        private double ParseDouble(object data)
        {
            // Unboxing needs a boxed double, so a float or decimal column value also throws.
            return (double)data;
        }
    }
}
