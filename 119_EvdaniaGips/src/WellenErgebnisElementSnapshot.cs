/*
 * Turns one positional result row into an immutable record of one edge at one point in time. The
 * indices it reads must match the column order of the time series query that produces the rows.
 */
using System;

namespace Evdania.Gips
{
    /// <summary>
    /// Stellt einen Ergebnissatz für ein Kantenelement zu einem Zeitpunkt dar.
    /// </summary>
    class WellenErgebnisElementSnapshot
    {
        private const string DATE_FORMAT = "dd.MM.yyyyHH:mm:ss";

        #region Properties
        public DateTime Zeitpunkt { get; private set; }
        public string Kante { get; private set; }

        public string WasserstandObenSchachtName { get; private set; }
        public string WasserstandUntenSchachtName { get; private set; }

        /// <summary>
        /// obere relative WS Höhe
        /// </summary>
        public double WasserstandObenRel { get; private set; }
        /// <summary>
        /// untere relative WS Höhe
        /// </summary>
        public double WasserstandUntenRel { get; private set; }
        public double Durchfluss { get; private set; }
        public double Geschwindigkeit { get; private set; }
        #endregion

        public WellenErgebnisElementSnapshot(object[] data)
        {
            Zeitpunkt = ParseZeitpunkt(data[0]);
            Kante = (string) data[1];
            Durchfluss = ParseDouble(data[2]);
            Geschwindigkeit = ParseDouble(data[3]);
            // Positions 6 and 7 hold the level minus sohlhoehe as computed in the query; the
            // columns at 4, 5 and 8 are not read.
            WasserstandObenRel = ParseDouble(data[6]);
            WasserstandUntenRel = ParseDouble(data[7]);
            WasserstandObenSchachtName = (string) data[9];
            WasserstandUntenSchachtName = (string) data[10];
        }

        public static DateTime ParseZeitpunkt(object data)
        {
            return Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDateTime(data);
        }

        private double ParseDouble(object data)
        {
            // This is an unboxing cast, so the value must already be a boxed double; a DBNull or a
            // boxed float or decimal throws InvalidCastException.
            return (double) data;
        }
    }
}
