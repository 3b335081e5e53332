/*
 * Extends the C1 Excel workbook with a static helper that rounds the DateTime in one cell,
 * addressed by sheet, row and column index, to the nearest whole second in place.
 */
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
				DateTime dt = (DateTime)((temp is DateTime) ? temp : default(DateTime)); // If value type is DateTime
				dt = new DateTime(dt.Ticks);
				// Values that are not DateTime become default(DateTime) and are skipped here, as
				// is a cell that really holds DateTime.MinValue.
				if (dt != default(DateTime))
				{
					long restTicks = dt.Ticks % TimeSpan.TicksPerSecond;
					// Times are rounded to the nearest whole second; 12:00:00.700 and
					// 12:00:00.500 become 12:00:01.000, while 12:00:00.300 becomes 12:00:00.000.
					if (restTicks != 0)
					{
						DateTime dtNew = dt.AddTicks(-restTicks);
						if (restTicks >= TimeSpan.TicksPerSecond / 2)
							dtNew = dtNew.AddSeconds(1);
						// Only cells with a sub-second part are written back.
						sheetColl[idxWorksheet][idxRow, idxCol].Value = dtNew;
					}
				}
			}
		}


	}
}
