using C1.Excel;
using System;

namespace Evdania.ImportExport.MessdatenImport
{
    /// <summary>
    /// Defines the <see cref="EvdaniaXLBook" />
    /// </summary>
    internal class EvdaniaXLBook : C1XLBook
    {
        #region Public Methods

        /// <summary>
        /// values with more than 500 milliseconds get one second added and are then
        /// trimmed to a plain second, e.g. 15:24:33.566 -> 15:24:34.000
        /// </summary>
        /// <param name="sheetColl">The sheetColl<see cref="XLSheetCollection"/></param>
        /// <param name="idxWorksheet">The idxWorksheet<see cref="int"/></param>
        /// <param name="idxRow">The idxRow<see cref="int"/></param>
        /// <param name="idxCol">The idxCol<see cref="int"/></param>
        public static void AdjustDateTimeValuesToNearestSecond(C1.Excel.XLSheetCollection sheetColl, int idxWorksheet, int idxRow, int idxCol)
        {
            if (sheetColl[idxWorksheet][idxRow, idxCol].Value != null)
            {
                // Cells holding something other than a DateTime become default(DateTime) and stay
                // unchanged.
                DateTime dt = (sheetColl[idxWorksheet][idxRow, idxCol].Value as DateTime?) ?? default(DateTime);
                DateTime dtAccurate = new DateTime(dt.Ticks);

                if (dtAccurate != default(DateTime))
                {
                    int millis = dtAccurate.Millisecond;
                    // Only milliseconds above 500 round up; 15:24:33.500 keeps its milliseconds,
                    // and values at or under 500 are never truncated.
                    if (millis > 500)
                    {
                        DateTime dtToSet = dtAccurate.AddSeconds(1);
                        // Example: 15:24:33.566 plus one second is 15:24:34.566, minus 566 ms
                        // gives 15:24:34.000.
                        dtToSet = dtToSet.AddMilliseconds(-millis);
                        sheetColl[idxWorksheet][idxRow, idxCol].Value = dtToSet;
                    }
                }
            }
        }

        #endregion Public Methods
    }
}
