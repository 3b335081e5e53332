/*
 * Computes TimeSpan totals and DateTime additions directly from ticks. One tick is 100
 * nanoseconds, so the totals multiply the tick count by a fixed factor. Adding seconds rounds to
 * whole milliseconds before converting to ticks.
 */
using System;

namespace Evdania.Basestructures
{
    public static class ZeitarithmetikNet48
    {
        private const double SekundenProTick = 1e-7;
        private const double StundenProTick = 2.7777777777777777e-11;
        private const int MillisekundenProSekunde = 1000;
        private const long MaxMillis = 315537897600000L;

        public static double TotalSecondsNet48(this TimeSpan zeitspanne)
        {
            return zeitspanne.Ticks*SekundenProTick;
        }

        public static double TotalHoursNet48(this TimeSpan zeitspanne)
        {
            return zeitspanne.Ticks*StundenProTick;
        }

        public static DateTime AddSecondsNet48(this DateTime zeitpunkt, double sekunden)
        {
            // Adding ±0.5 and then truncating rounds half away from zero: 1.0006 s becomes 1001.1,
            // which gives 1001 ms.
            double wert = sekunden * MillisekundenProSekunde + (sekunden >= 0 ? 0.5 : -0.5);
            if (wert <= -MaxMillis || wert >= MaxMillis)
                throw new ArgumentOutOfRangeException(nameof(sekunden));
            return zeitpunkt.AddTicks((long)wert * TimeSpan.TicksPerMillisecond);
        }
    }
}
