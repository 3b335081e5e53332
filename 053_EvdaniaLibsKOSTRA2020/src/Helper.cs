using Evdania.Libs.KOSTRA2020.Properties;
using System;
using System.Collections.Generic;

namespace Evdania.Libs.KOSTRA2020
{
    /// <summary>
    /// Bibliothek von Hilfsmethoden für die Kostra2020-Assembly.
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// Die Anzahl der Dezimalstellen, auf die die exportierte Niederschlagshöhe gerundet wird.
        /// </summary>
        public static int HoeheDecimalDigits = 1;

        /// <summary>
        /// Liste mit möglichen Niederschlagshöhe (KOSTRA-Intervalle).
        /// Vom kleinsten zum größten Wert sortiert.
        /// Höhere Niederschlagswerte werden in einem Intervall nach oben gebunden (z.B. 300-400, 400-500 etc.)
        /// </summary>
        private static List<double> intervals = new List<double>()
        { 0, 0.5, 1, 1.5, 2, 2.5, 3, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 8.5, 9, 9.5, 10, 10.5, 11, 11.5, 12, 12.5, 13, 14, 15, 16, 17, 18,
                    19, 20, 22, 24, 26, 28, 32, 36, 40, 45, 50, 55, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 240, 280, 320, 360, 400, 450, 500
        };

        /// <summary>
        /// Bestimmt anhand eines Index-Keys die Raster-Spalte und Raster-Zeile.
        /// </summary>
        /// <param name="indexRC">Key, bei dem die letzten drei Zeichen die Raster-Spalte und die 
        /// vorangehenden Zeichen die Raster-Zeile enthalten.</param>
        /// <param name="spaltenIndex">Raster-Spalte in EPSG: 3035.</param>
        /// <param name="zeilenIndex">Raster-Zeile in EPSG: 3035.</param>
        /// <returns>True wenn Key erfolgreich geparst wurde, False wenn nicht.</returns>
        internal static bool ParseIndexRC(string indexRC, out int spaltenIndex, out int zeilenIndex)
        {
            spaltenIndex = -1;
            zeilenIndex = -1;
            // The last three characters are always taken as the column and the rest as the row, so
            // the key must be at least three characters long. For example "123045" gives column 45
            // and row 123.
            string spaltenIndexStr = indexRC.Substring(indexRC.Length - 3);
            string zeilenIndexStr = indexRC.Substring(0, indexRC.Length - 3);
            // On a failed parse the out values are left as TryParse sets them, not as the -1
            // defaults above.
            if (!Int32.TryParse(spaltenIndexStr, out spaltenIndex))
                return false;
            if (!Int32.TryParse(zeilenIndexStr, out zeilenIndex))
                return false;
            return true;
        }

        /// <summary>
        /// Bildet einen Niederschlagswert auf die unteren und oberen Grenzwerte des KOSTRA-Intervalls ab.
        /// </summary>
        /// <param name="value">Niederschlagswert, der auf das Intervall abgebildet werden soll.</param>
        /// <param name="untereKlassengrenze">Untere Klassengrenze (KOSTRA) des gefundenen Intervalls.</param>
        /// <param name="obereKlassengrenze">Obere Klassengrenze (KOSTRA) des gefundenen Intervalls.</param>
        internal static void MapValueToKOSTRAInterll(double value, out double untereKlassengrenze, out double obereKlassengrenze)
        {
            // Zero is handled apart because the search below would stop at index 0, and
            // intervals[-1] would then throw.
            if (value.Equals(0))
            {
                untereKlassengrenze = 0.0;
                obereKlassengrenze = 0.5;
            }
            else
            {
                int lowerIdx = 0;

                // The first bound that is greater than or equal to the value becomes the upper
                // limit. For example 2.3 falls at index 5 (2.5), giving the class 2 to 2.5.
                for (int idx = 0; idx < intervals.Count; idx++)
                {
                    if (value <= intervals[idx])
                    {
                        lowerIdx = idx;
                        break;
                    }
                }
                // A value above 500 or a negative value never sets lowerIdx, so it stays 0 and
                // this index becomes -1, which throws.
                untereKlassengrenze = intervals[lowerIdx - 1];
                obereKlassengrenze = intervals[lowerIdx];
            }
        }
        /// <summary>
        /// Rundung gemäss KOSTRA-Empfehlung; der Niederschlagswert wird derzeit unverändert zurückgegeben.
        /// </summary>
        /// <param name="value">Niederschlagswert der gerundet werden soll.</param>
        /// <returns>Niederschlagswert.</returns>
        internal static double roundKOSTRA(double value)
        {
            // The value is returned unchanged, so callers get the unrounded number.
            return value;
        }
    }
}
