/*
 * Checks whether a data line of a rain file may start at a given time for a given interval width;
 * if not, it builds a message listing the allowed start minutes or hours. For widths up to 10
 * minutes only the minute of the start time is compared, and for 15 minutes and more only the
 * hour.
 */
using Evdania.ImportExport.Properties;
using System;

namespace Evdania.ImportExport.MD
{
    public static class MdImportExportHelper
    {
        /// <summary>
        /// iIntervall must be one of the widths listed below; CanImportFile checks that with
        /// Intervallzulaessig before calling here.
        /// </summary>
        public static bool CheckTimeMoeglichK(int iIntervall, DateTime dtGelesen, out string message)
        {
            message = null;

            int[] times = null;
            int[] hours = null;

            switch (iIntervall)
            {
                case 1:
                    // With 12 values per line, one-minute lines cover 12 minutes, so 10:24 passes
                    // and 10:25 fails.
                    times = new int[] { 0, 12, 24, 36, 48 };
                    break;
                case 2:
                    times = new int[] { 0, 20, 40 };
                    break;
                case 3:
                    times = new int[] { 0, 30 };
                    break;
                case 5:
                    times = new int[] { 0};
                    break;
                case 10:
                    times = new int[] { 0, 30 };
                    break;
                case 15:
                    // The hour lists follow from 12 values per line. Since 15 × 12 minutes is 3
                    // hours, lines start at 0, 3, 6 and so on, and 60 × 12 minutes covers 12
                    // hours.
                    hours = new int[] { 0, 3, 6, 9, 12, 15, 18, 21 };
                    break;
                case 20:
                    hours = new int[] { 0, 4, 8, 12, 16, 20 };
                    break;
                case 30:
                    hours = new int[] { 0, 6, 12, 18 };
                    break;
                case 60:
                    hours = new int[] { 0, 12 };
                    break;
                case 120:
                case 180:
                case 240:
                case 360:
                case 720:
                case 1440:
                    hours = new int[] { 0 };
                    break;
            }

            if (times != null)
            {
                bool isTime = false;
                int i = dtGelesen.Minute;

                foreach (int t in times)
                {
                    if (t == i)
                    {
                        isTime = true;
                    }
                }

                if (isTime)
                {
                    return true;
                }
            }

            if (hours != null)
            {
                bool isHour = false;
                int h = dtGelesen.Hour;

                foreach (int hr in hours)
                {
                    if (hr == h)
                    {
                        isHour = true;
                    }
                }

                if (isHour)
                {
                    return true;
                }
            }

            // For width 15, the list in the message reads "0, 3, 6, 9, 12, 15, 18, 21 h".
            string intervalle = "";
            int[] werte = null;

            if (times != null)
            {
                werte = times;
            }
            else
            {
                werte = hours;
            }

            foreach (int x in werte)
            {
                if (!string.IsNullOrEmpty(intervalle))
                {
                    intervalle += ", ";
                }

                intervalle += x.ToString();
            }

            if (times != null)
            {
                intervalle += " min";
            }
            else
            {
                intervalle += " h";
            }

            message = string.Format(Resources.AnfangszeitenIntervMoeglich, intervalle, iIntervall);
            return false;
        }
    }
}
