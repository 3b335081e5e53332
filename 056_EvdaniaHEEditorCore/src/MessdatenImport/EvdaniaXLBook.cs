using C1.Excel;
using System;

namespace Evdania.HE_Editor.Core.MessdatenImport
{
	internal class EvdaniaXLBook : C1XLBook
	{

		public static void AdjustDateTimeValuesToNearestSecond(XLSheetCollection sheetColl, int idxWorksheet, int idxRow, int idxCol)
		{
			if (sheetColl[idxWorksheet][idxRow, idxCol].Value != null)
			{
				object temp = sheetColl[idxWorksheet][idxRow, idxCol].Value;
				// Cells not holding a DateTime become the default value and are left unchanged by
				// the check below.
				DateTime dt = (DateTime)((temp is DateTime) ? temp : default(DateTime)); // If value type is DateTime
				dt = new DateTime(dt.Ticks);
				if (dt != default(DateTime))
				{
					int milliSecs = dt.Millisecond;
					// Only times past the half second are moved to the next whole second;
					// 12:00:00.700 becomes 12:00:01.000, while 12:00:00.500 or less keeps its
					// milliseconds.
					if (milliSecs > 500)
					{
						DateTime dtNew = dt.AddSeconds(1);
						dtNew = dtNew.AddMilliseconds(-milliSecs);
						sheetColl[idxWorksheet][idxRow, idxCol].Value = dtNew;
					}
				}
			}
		}


	}
}
