using System;
using System.Globalization;
using Syncfusion.XlsIO;

namespace Evdania.ImportExport.MessdatenImport
{
    internal static class EvdaniaXLBook
    {
        // Der Datentyp DATETIME von Excel hat nicht Millisekundengenau. 
        // Bei DATETIME Werten, die millisekundengenau sind bzw. SEKUNDE.MILLISKEKUNDE NS (wie z.B. in UTC in der DB),
        // kommt es zu Rundungsdifferenzen. Deshalb müssen die DateTimeWerte auf die nächste Sekunde gerundet werden,
        // wenn die Millisekunden größer als 500 sind.
        public static void AdjustDateTimeValuesToNearestSecond(IWorksheet worksheet, int idxRow, int idxCol)
        {
            IRange cellRange = worksheet[idxRow, idxCol];
            if (cellRange.Value2 != null)
            {
                if (cellRange.Value2 is DateTime dateTimeValue)
                {
                    DateTime newDateTime = new DateTime(dateTimeValue.Ticks);

                    // Only values more than 500 ms past the second are rounded up; exactly 500 ms
                    // or less keeps its milliseconds. Example: 12:00:00.700 becomes 12:00:01.000.
                    if (newDateTime != default && newDateTime.Millisecond > 500)
                    {
                        newDateTime = newDateTime.AddSeconds(1).AddMilliseconds(-newDateTime.Millisecond);
                        // The rounded value is written back into the worksheet, so this method
                        // changes the workbook and not only the text read from it.
                        cellRange.DateTime = newDateTime;
                    }
                }
            }
        }

        /// <summary>
        /// The rounding runs before DisplayText is read, so the preview shows the rounded time.
        /// </summary>
        public static string GetCellText(IWorksheet worksheet, int idxRow, int idxCol) 
        {
            AdjustDateTimeValuesToNearestSecond(worksheet, idxRow, idxCol);
            return worksheet[idxRow, idxCol].DisplayText ?? string.Empty;
        }

        public static string EscapeCsvValue(string value, char separator)
        {
            if (value is null)
            {
                return string.Empty;
            }

            // A value with no separator, quote or line break is returned unquoted.
            if (value.IndexOfAny(new[] { separator, '"', '\r', '\n' }) < 0)
            {
                return value;
            }

            // Example: a"b with separator ';' becomes "a""b", with the whole value quoted and
            // inner quotes doubled.
            return string.Format(CultureInfo.InvariantCulture, "\"{0}\"", value.Replace("\"", "\"\""));
        }
    }
}
