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
        /// values are rounded to the nearest plain second, e.g. 15:24:33.566 -> 15:24:34.000
        /// and 15:24:33.366 -> 15:24:33.000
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
                    long restTicks = dtAccurate.Ticks % TimeSpan.TicksPerSecond;
                    // From half a second on the value rounds up, below it rounds down.
                    if (restTicks != 0)
                    {
                        DateTime dtToSet = dtAccurate.AddTicks(-restTicks);
                        if (restTicks >= TimeSpan.TicksPerSecond / 2)
                            dtToSet = dtToSet.AddSeconds(1);
                        sheetColl[idxWorksheet][idxRow, idxCol].Value = dtToSet;
                    }
                }
            }
        }

        #endregion Public Methods
    }
}
