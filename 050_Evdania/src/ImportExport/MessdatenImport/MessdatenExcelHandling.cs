/*
 * Reads Excel workbooks through Syncfusion XlsIO: it lists sheet names, checks whether a workbook
 * has sheets, and turns every sheet into text lines for a preview. Each public method opens the
 * file in its own ExcelEngine and disposes it on return, so calls share no state. Cell text comes
 * from EvdaniaXLBook, which rounds date cells to whole seconds in the opened workbook before it
 * reads their display text. Each value is then escaped for the chosen separator.
 */
using System;
using System.Collections.Generic;
using Syncfusion.XlsIO;

namespace Evdania.ImportExport.MessdatenImport
{
    public class MessdatenExcelHandling
    {
        /// <summary>
        /// Gets the excel content for a preview. 
        /// </summary>
        public static void ExcelHandlingForDisplayPreview(string excelPath, ref Dictionary<string, string[]> excelSheetDictionary, char excelColSeperator)
        {
            // The caller's dictionary is replaced, not added to; the result maps each sheet name
            // to that sheet's lines.
            excelSheetDictionary = new Dictionary<string, string[]>();

            using (ExcelEngine excelEngine = new ExcelEngine())
            {
                IWorkbook workbook = excelEngine.Excel.Workbooks.Open(excelPath);
                if (workbook.Worksheets.Count > 0)
                {
                    for (int i = 0; i < workbook.Worksheets.Count; i++)
                    {
                        IWorksheet worksheet = workbook.Worksheets[i];
                        excelSheetDictionary.Add(worksheet.Name, GetWorksheetCsvLines(worksheet, excelColSeperator));
                    }
                }
            }
        }

        public static bool CheckExcelHasAnySheets(string excelPath)
        {
            using (ExcelEngine excelEngine = new ExcelEngine())
            {
                IWorkbook workbook = excelEngine.Excel.Workbooks.Open(excelPath);
                return workbook.Worksheets.Count > 0;
            }
        } 

        public static List<string> GetExcelSheetNames(string excelPath)
        {
            var sheetNames = new List<string>();
            using (var excelEngine = new ExcelEngine())
            {
                var workbook = excelEngine.Excel.Workbooks.Open(excelPath);
                for (int i = 0; i < workbook.Worksheets.Count; i++)
                {
                    sheetNames.Add(workbook.Worksheets[i].Name);
                }
            }
            return sheetNames;
        }

        /// <summary>
        /// Lines start at row 1 and fields start at column 1, up to the last row and column of the
        /// used range. Empty leading rows and columns therefore stay as empty fields, and every
        /// line has exactly LastColumn fields. For example, a used range of B2:C3 gives three
        /// lines, and the first one consists of two separators only.
        /// </summary>
        internal static string[] GetWorksheetCsvLines(IWorksheet worksheet, char excelColSeperator)
        {
            IRange usedRange = worksheet.UsedRange;
            if (usedRange is null)
            {
                return Array.Empty<string>();
            }

            int lastRow = usedRange.LastRow;
            int lastColumn = usedRange.LastColumn;
            List<string> lines = new List<string>(lastRow);

            for (int rowIndex = 1; rowIndex <= lastRow; rowIndex++)
            {
                string[] cellValues = new string[lastColumn];
                for (int columnIndex = 1; columnIndex <= lastColumn; columnIndex++)
                {
                    cellValues[columnIndex - 1] = EvdaniaXLBook.EscapeCsvValue(EvdaniaXLBook.GetCellText(worksheet, rowIndex, columnIndex), excelColSeperator);
                }

                lines.Add(string.Join(excelColSeperator.ToString(), cellValues));
            }

            return lines.ToArray();
        }
    }
}
