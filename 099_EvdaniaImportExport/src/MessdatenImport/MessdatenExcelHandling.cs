using System;
using System.Collections.Generic;
using System.IO;

namespace Evdania.ImportExport.MessdatenImport
{
    /// <summary>
    /// Handling und Auslesen von Exceldateien
    /// </summary>
    public class MessdatenExcelHandling
    {
        #region Public Methods

        /// <summary>
        /// liest die einzelnen eingebetteten Sheets der Excel Datei wandelt sie geschachtelt
        /// in csv plaintext um,  wandelt die im Sheet (.DateTime) DateTime formatierten Value-Objekte Excel typisch um auf Sekunden Genauigkeit
        /// und speichert den plaintext in excelSheetDictionary
        /// </summary>
        /// <param name="excelPath">excel path</param>
        /// <param name="excelSheetDictionary">dictionary of sheetname, sheet csvPlainText</param>
        public static void ExcelHandlingForDisplayPreview(string excelPath, ref Dictionary<string, string[]> excelSheetDictionary, char excelColSeperator)
        {
            // The passed dictionary is always replaced by a new one, so earlier content is lost.
            excelSheetDictionary = new Dictionary<string, string[]>();

            EvdaniaXLBook book = new EvdaniaXLBook();

            book.Load(excelPath);

            // The caller's separator is used here, while Import uses the culture's list separator,
            // so preview and import can split differently.
            book.ListSeparator = excelColSeperator.ToString();

            if (book.Sheets.Count > 0)
            {
                C1.Excel.XLStyle textStyle = new C1.Excel.XLStyle(book);
                textStyle.Format = "@";

                // Every cell is styled as text and rounded so the CSV preview shows values as
                // Import will read them.
                for (int i = 0; i < book.Sheets.Count; i++)
                {
                    var rowCount = book.Sheets[i].Rows.Count;
                    var columnCount = book.Sheets[i].Columns.Count;

                    for (int j = 0; j < rowCount; j++)
                    {
                        for (int k = 0; k < columnCount; k++)
                        {
                            book.Sheets[i][j, k].Style = textStyle;
                            EvdaniaXLBook.AdjustDateTimeValuesToNearestSecond(book.Sheets, i, j, k);
                        }
                    }

                    string tempCsv = Path.GetTempFileName();

                    book.Sheets[i].SaveCsv(tempCsv);

                    // Sheet names are the keys, so two sheets with equal names make Add throw.
                    excelSheetDictionary.Add(book.Sheets[i].Name, File.ReadAllLines(tempCsv));

                    // The temporary file is not deleted if saving or reading throws.
                    File.Delete(tempCsv);
                }
            }
        }

        /// <summary>
        /// Checks, whether the given Excel file consists of at least one Sheet.
        /// </summary>
        /// <param name="excelPath"> The excel path.</param>
        /// <returns>True, if the given excel sheet consists of at least one sheet.</returns>
        public static bool CheckExcelHasAnySheets(string excelPath)
        {
            EvdaniaXLBook book = new EvdaniaXLBook();

            book.Load(excelPath);

            // Load failures surface as exceptions instead of false.
            return book.Sheets.Count > 0;
        }

        /// <summary>
        /// gelesenen excel sheets
        /// </summary>
        /// <param name="excelPath"> to be read excel </param>
        /// <returns></returns>
        public static List<string> GetExcelSheetNames(string excelPath)
        {
            List<String> sheetNames = new List<String>();

            EvdaniaXLBook book = new EvdaniaXLBook();

            book.Load(excelPath);

            // alle sheets einlesen, sheetIndex 0-basiert
            for (int i = 0; i < book.Sheets.Count; i++)
            {
                // The list order matches the sheet index, so a list position can be passed as
                // selectedExcelSheet to Import.
                sheetNames.Add(book.Sheets[i].Name);
            }

            return sheetNames;
        }

        #endregion Public Methods
    }
}
