/*
 * Checks that a rain time series fits a minute grid, supplies a CR LF line separator, and keeps
 * static settings for converting measurement data. CheckRegendauer tests the length of the span
 * and CheckRegenbegin tests its start time. Neither reads shared state, so they can be called in
 * any order.
 */
namespace PelraRo
{
    /// <summary>
    /// Statische Hilfsklasse für allgemeine nützliche Funktionen.
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// Überprüfung Regen auf Dauerstufe 
        /// </summary>
        /// <param name="dtBegin">Datum Uhrzeit Zeitreihenanfang</param>
        /// <param name="dtEnde">Datum Uhrzeit Zeitreihenende</param>
        /// <param name="iIntervall">Intervall in Minuten</param>
        public static bool CheckRegendauer(DateTime dtBegin, DateTime dtEnde, int iIntervall)
        {
            // Begin minus end is negative for a forward series, but the remainder of a whole
            // multiple is then -0, which equals 0, so only the length counts. For example, 10:00
            // to 11:30 with 15 gives -90 % 15 = -0, so the result is true. Fractional minutes such
            // as 90.5 leave a remainder and give false, and an interval of 0 yields NaN, which
            // also gives false.
            if ((dtBegin - dtEnde).TotalMinutes % iIntervall != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Überprüfung Regenbeginn auf Intervallraster 
        /// </summary>
        /// <param name="dt">Datum Uhrzeit Zeitreihenanfang</param>
        /// <param name="iIntervall">Intervall in Minuten</param>
        public static bool CheckRegenbegin(DateTime dt, int iIntervall)
        {
            // Only the listed intervals are checked. Any other value, such as 20 or 0, skips the
            // switch and is accepted. Seconds are never looked at.
            switch (iIntervall)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                case 10:
                case 15:
                case 30:
                case 60:
                    // Intervals of an hour or less only need the minute on the grid: 10:45 fits 15
                    // but not 10.
                    if (dt.Minute % iIntervall != 0)
                    {
                        return false;
                    }
                    break;
                // Multi-hour intervals need a full hour whose value divides by the interval in
                // hours: 06:00 fits 360, while 07:00 does not.
                case 3 * 60:
                    if (dt.Minute != 0)
                    {
                        return false;
                    }

                    if (dt.Hour % 3 != 0)
                    {
                        return false;
                    }
                    break;
                case 4 * 60:
                    if (dt.Minute != 0)
                    {
                        return false;
                    }

                    if (dt.Hour % 4 != 0)
                    {
                        return false;
                    }
                    break;

                case 6 * 60:
                    if (dt.Minute != 0)
                    {
                        return false;
                    }

                    if (dt.Hour % 6 != 0)
                    {
                        return false;
                    }
                    break;
                case 12 * 60:
                    if (dt.Minute != 0)
                    {
                        return false;
                    }

                    if (dt.Hour % 12 != 0)
                    {
                        return false;
                    }
                    break;
                case 24 * 60:
                    if (dt.Minute != 0)
                    {
                        return false;
                    }

                    // Hour runs from 0 to 23, so for a whole day only midnight is accepted.
                    if (dt.Hour % 24 != 0)
                    {
                        return false;
                    }
                    break;
            }

            return true;
        }

        #region Attribute
        /// <summary>
        /// Public, static and writable, so reassigning it changes the separator for every caller.
        /// </summary>
        public static string ENDL = "\r\n";
        #endregion

        /// <summary>
        /// Only static fields, so these settings are shared process-wide and persist until
        /// overwritten. OffsetMessdaten stays null until it is set.
        /// </summary>
        internal class MessdatenUmwandlung
        {
            internal enum Umwandlungsoperation { undefined, WasserstandConvert_mSohle2mNN, WasserstandConvert_mm2m,
                WasserstandConvert_cm2m, DurchflussConvert_ls2cbms, ZuflussConvert_cbms2ls, Ausfallwerte,
                OffsetMessdaten, OffsetZeitpunkt, SinusInterpolation}
            internal static Umwandlungsoperation LetzteUmwandlungsoperation = Umwandlungsoperation.undefined;
            internal static bool InterpolationNeueDatenreiheAnlegen;
            internal static int InterpolationIntervallMin;
            internal static string AusfallkennungUnten = String.Empty;
            internal static string AusfallkennungOben = String.Empty;
            internal static double? OffsetMessdaten = null;
            internal static TimeSpan OffsetZeitpunkt;
            internal static double LongitudeDegrees;
            internal static double LatitudeDegrees;
            internal static double SMDegrees;
        }
    }

}
