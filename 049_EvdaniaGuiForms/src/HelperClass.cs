using System;
using System.Windows.Forms;
using System.Globalization;
using C1.Win.TrueDBGrid;
using System.Threading;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evdania.Business.Framework;
using Evdania.IO;

namespace Evdania.Gui.Forms
{
	/// <summary>
	/// Summary description for HelperClass.
	/// </summary>
	public class HelperClass
	{
        #region Fields

        /// <summary>
        /// Das Cultureinfo-Objekt der Umgebung, wird vor allem bei Exporten/Imports von Bedeutung sein
        /// </summary>
        public static System.Globalization.CultureInfo ci = new CultureInfo(Thread.CurrentThread.CurrentCulture.LCID);

        #endregion

        internal enum EFehlertyp
        {
            None = 0,
            Error = 1,
            Warning = 2,
        }

        #region Methods

        /// <summary>
        /// Builds a filter such as " Name in ('A';'B')" for the given property; an empty list
        /// returns an empty string, so no filter is applied.
        /// </summary>
        public static string GetGridFilterAusdruck(List<String> listeElementName, string filterProp = "Name")
        {
            // *** Filter aufbauen ***
            StringBuilder filterausdruck = new StringBuilder();

            foreach (var name in listeElementName)
            {
                if (filterausdruck.Length == 0)
                    filterausdruck.Append(" " + filterProp + " in (");
                else
                    filterausdruck.Append(";");
                filterausdruck.Append("'");
                // Names are inserted as they are, so a quote inside a name ends up unescaped in
                // the expression.
                filterausdruck.Append(name);
                filterausdruck.Append("'");
            }
            if (listeElementName.Count > 0)
                filterausdruck.Append(")");
            return filterausdruck.ToString();
        }

        /// <summary>
        /// Handling um den eventuell nicht gesetzten Zustand bei optionalen Feldern zu behandeln
        /// </summary>
        public static bool CheckIsPropertyNullable(BaseEntity entity, string property)
        {
            // GetProperty returns null for an unknown property name, so the property must exist on
            // the entity type.
            Type type = entity.GetType().GetProperty(property).PropertyType; //default type
            // Reference types and Nullable<T> count as nullable; plain value types such as int do
            // not.
            return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
        }

        /// <summary>
        /// Belegen der Textzeile des ErrorProviders bzw. Warningproviders bei eventuellen Problemen in der Entity <paramref name="entity"/> 
        /// für das <paramref name="property"/> bzw. setzen eines grünen Hakens (OK) in die Textzeile falls alles korrekt gesetzt ist
        /// </summary>
        /// <param name="entity">Die Entity für die die Überprüfung Status gemacht werden soll</param>
        /// <param name="property">das Feld innerhalb der Entity das zu überprüfen ist</param>
        /// <param name="control">Das Steuerelement zu dem der ErrorProvider gehört</param>
        /// <param name="errorProvider">Der Errorprovider, der belegt wird</param>
        /// <param name="warningProvider">Der Warningprovider, der belegt wird</param>
        public static void SetErrorProviderTextAndIcon(BusinessEntity entity, string property, Control control,
            ErrorProvider errorProvider, ErrorProvider warningProvider)
        {
            
            // Textvariable, welche verwendet wird,
            // je nach Fehlertyp und Existenz der Entity
            EFehlertyp Fehlertyp = EFehlertyp.None;
            string errorString = "";

            if (entity != null)
            {
                // Fehlertext für den entsprechenden Fehlertyp hinzufügen
                errorString = entity[property];
                // The entity indexer returns the error text for the property; an empty string
                // means no error, and only then are warnings checked.
                if (errorString.Length > 0)
                {
                    Fehlertyp = EFehlertyp.Error;
                }
                else
                {
                    errorString = entity.GetColumnWarning(property);
                    if (errorString.Length > 0)
                    {
                        Fehlertyp = EFehlertyp.Warning;
                    }
                }
            }

            // Exactly one provider carries text at a time; the other is always cleared so a stale
            // icon does not remain.
            switch (Fehlertyp)
            {
                case EFehlertyp.Error:
                    errorProvider.SetError(control, errorString);
                    warningProvider.SetError(control, "");
                    break;
                case EFehlertyp.Warning:
                    errorProvider.SetError(control, "");
                    warningProvider.SetError(control, errorString);
                    break;
                case EFehlertyp.None:
                default:
                    errorProvider.SetError(control, "");
                    warningProvider.SetError(control, "");
                    break;
            }
        }

        /// <summary>
        /// Hilfsfunktionen zum Zugriff und zur Speicherbehandlung der Textdateien
        /// </summary>
        /// <param name="grid">Darstellungsgrid des aktuellen Fensters der Tabellendarstellung</param>
        /// <param name="writer">IO Streamwriter zur Speicherung des aktuellen Eintrages</param>
        /// <param name="immerMitDezimalpunkt">Soll die Speicherung immer mit Dezimalpunkt erfolgen</param>
        public static void CSVExportWieAnsicht(EvdaniaGrid grid, string gridTitel, CSVWriter writer, bool immerMitDezimalpunkt)
        {
            SchreibeCSVZeilen(grid, gridTitel, writer, immerMitDezimalpunkt);
        }

        /// <summary>
        /// Export der markierten Zellen
        /// </summary>
        /// <param name="grid">Darstellungsgrid des aktuellen Fensters der Tabellendarstellung</param>
        /// <param name="writer">IO Streamwriter zur Speicherung des aktuellen Eintrages</param>
        /// <param name="immerMitDezimalpunkt">Soll die Speicherung immer mit Dezimalpunkt erfolgen</param>
        public static void CSVExportMarkierteZellen(EvdaniaGrid grid, string gridTitel, CSVWriter writer,
            bool immerMitDezimalpunkt)
        {
            // Replacement is only active when the culture uses a comma decimal separator and the
            // caller asks for a point; with a point culture nothing is rewritten.
            bool bMitDezimalpunkt = ((NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == ",") &
                                     immerMitDezimalpunkt);

            // *** Situationen unterscheiden ***
            if (grid.SelectedRows.Count > 0 && grid.SelectedCols.Count > 0)
            {
                // Situation 1: Es ist sowohl Zeilen als auch Spalten markiert
                WriteHeader(writer, gridTitel, grid.SelectedCols);

                // alle Zeilen, welche markiert wurden
                foreach (int row in grid.SelectedRows)
                {
                    writer.Write(gridTitel);

                    foreach (C1DataColumn dc in grid.SelectedCols)
                    {
                        // Only top-level, visible columns of the first split are exported; hidden
                        // columns are skipped even when selected.
                        if (dc.Level == 0 && grid.Splits[0].DisplayColumns[dc.DataField].Visible)
                        {
                            SchreibeCSVZelle(dc, row, bMitDezimalpunkt, writer);
                        }
                    }
                    writer.NextLine();
                }
            }
            else if (grid.SelectedCols.Count > 0)
            {
                // Situation 2: Es sind Spalten markiert
                WriteHeader(writer, gridTitel, grid.SelectedCols);

                // alle Zeilen des Grids
                for (int kk = 0; kk < grid.Splits[0].Rows.Count; kk++)
                {
                    writer.Write(gridTitel);
                    foreach (C1DataColumn dc in grid.SelectedCols)
                    {
                        if (dc.Level == 0 && grid.Splits[0].DisplayColumns[dc.DataField].Visible)
                        {
                            SchreibeCSVZelle(dc, kk, bMitDezimalpunkt, writer);
                        }
                    }
                    writer.NextLine();
                }
            }
            else if (grid.SelectedRows.Count > 0)
            {
                // Situation 3: Es sind Zeilen (bzw. einzelne Zellen) markiert
                WriteHeader(writer, gridTitel, grid.Splits[0].DisplayColumns);

                foreach (int row in grid.SelectedRows)
                {
                    writer.Write(gridTitel);
                    foreach (C1DisplayColumn dc in grid.Splits[0].DisplayColumns)
                    {
                        if (dc.Visible && dc.DataColumn.Level == 0)
                        {
                            SchreibeCSVZelle(dc.DataColumn, row, bMitDezimalpunkt, writer);
                        }
                    }
                    writer.NextLine();
                }
            }
            else
            {
                // Situation 4: es ist nur eine Zelle der Grids markiert
                writer.Write(gridTitel);
                // With no selection, only the current cell is written, and there is no header
                // line.
                int row = grid.Row;
                int col = grid.Col;
                // Col indexes the display columns of split 0, not the data columns.
                SchreibeCSVZelle(grid.Splits[0].DisplayColumns[col].DataColumn, row, bMitDezimalpunkt, writer);
                writer.NextLine();
            }
            // Flushen ==> in Datei schreiben
            writer.Flush();
        }

        /// <summary>
        /// Accepts both data columns and display columns; display columns are filtered by
        /// visibility and level, data columns are not, so the header can list more columns than the
        /// rows in Situation 1 and 2 when a selected column is hidden.
        /// </summary>
        private static void WriteHeader(CSVWriter writer, string gridTitel, System.Collections.IEnumerable cols)
        {
            writer.Write(gridTitel);
            foreach (object o in cols)
            {
                if (o is C1DataColumn)
                {
                    string caption = PrepareCaption((o as C1DataColumn).Caption);
                    writer.Write(caption);
                }
                else
                {
                    if (o is C1DisplayColumn && (o as C1DisplayColumn).Visible &&
                        (o as C1DisplayColumn).DataColumn.Level == 0)
                    {
                        C1DisplayColumn dispCol = (o as C1DisplayColumn);
                        string caption = PrepareCaption(dispCol.DataColumn.Caption);
                        writer.Write(caption);
                    }
                }
            }
            writer.NextLine();
        }

        /// <summary>
        /// Beseitigt in den Spaltenheadern unerwünschte Zeilenumbrüche (und Carriage return)
        /// </summary>
        public static string PrepareCaption(string colCaption)
        {
            // Newlines are removed, while carriage returns become spaces, so a caption with "\r\n"
            // keeps one space.
            return colCaption.Replace("\n", "").Replace("\r", " ");
        }

        /// <summary>
        /// With mitKopfspalte every line starts with the grid title as its first field; without it
        /// the title is written once as its own line, and only if it is not empty.
        /// </summary>
        public static void SchreibeCSVZeilen(C1TrueDBGrid grid, string gridTitel, CSVWriter writer, bool immerMitDezimalpunkt, bool mitKopfspalte=true, bool textZahlMaske=true)
        {
            if (mitKopfspalte)
            {
                writer.Write(gridTitel);
            }
            else
            {
                if (!string.IsNullOrEmpty(gridTitel))
                {
                    writer.WriteLine(gridTitel);
                }
            }
            
			foreach (C1DisplayColumn col in grid.Splits[0].DisplayColumns)
			{
				if (col.Visible && col.DataColumn.Level == 0)
				{
					string caption = PrepareCaption(col.DataColumn.Caption);
					writer.Write(caption);
				}
			}
			writer.NextLine();

			bool bMitDezimalpunkt = ((NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == ",") &
									 immerMitDezimalpunkt);

			// Row indexes refer to the rows shown in split 0, so the export follows the current
			// view, including its filter and sort.
			int rowCount = grid.Splits[0].Rows.Count;
			for (int row = 0; row < rowCount; row++)
			{
				if (mitKopfspalte)
				{ 
					writer.Write(gridTitel);
				}
                
				foreach (C1DisplayColumn col in grid.Splits[0].DisplayColumns)
				{
					if (col.Visible && col.DataColumn.Level == 0)
					{
						SchreibeCSVZelle(col.DataColumn, row, bMitDezimalpunkt, writer, textZahlMaske);
					}
				}

				writer.NextLine();
			}
			// Flushen ==> in Datei schreiben
			writer.Flush();
		}

        private static void SchreibeCSVZelle(C1DataColumn dc, int row, bool ersetzen, CSVWriter writer, bool textZahlMaske=true)
		{
			string dummy = dc.CellText(row);

			if (dc.DataType == typeof(string))
			{
                // Strings starting with "0" get a leading apostrophe so that spreadsheet programs
                // keep leading zeros; for example "0123" becomes "'0123".
                if (dummy.StartsWith("0") & textZahlMaske)
				{
					dummy = "'" + dc.CellText(row);
				}
			}
			else if (dc.DataType == typeof(DateTime))
			{
				object zelle = dc.CellValue(row);
				if (zelle is DateTime)
				{
					DateTime temp = (DateTime) zelle;
					// DateTime.MinValue stands for an unset date and is exported as an empty
					// field.
					if (temp == DateTime.MinValue)
					{
						dummy = String.Empty;
					}
				}
			}
            else if (ersetzen && new[]{typeof(double),
                                        typeof(Int32),
                                        typeof(Int64),
                                        typeof(Int16),
                                        typeof(UInt32),
                                        typeof(UInt64),
                                        typeof(UInt16),
                                        typeof(SByte),
                                        typeof(Single),
                                        typeof(Decimal),
                                        typeof(double?),
                                        typeof(Int32?),
                                        typeof(Int64?),
                                        typeof(Int16?),
                                        typeof(UInt32?),
                                        typeof(UInt64?),
                                        typeof(UInt16?),
                                        typeof(SByte?),
                                        typeof(Single?),
                                        typeof(Decimal?)}.Contains(dc.DataType ))
            {
				// Uses the culture captured in ci rather than the current one; for example
				// "1.234,5" becomes "1234.5" under a German culture.
				dummy = dummy.Replace(ci.NumberFormat.NumberGroupSeparator, "");
				dummy = dummy.Replace(ci.NumberFormat.NumberDecimalSeparator, ".");
            }

			writer.Write(dummy);
		}

        /// <summary>
        /// Korrektur der Zeilenumbrüche im Zeilenstring der Zwischenablage. Falls Zeilenzeichen (\n) im String wird die voherige Zeile
        /// mit dem Folgeteil des Strings wieder aneinander gehängt, um den Zellenumbruch im Text der Zwischenablage wieder herzustellen.
        /// </summary>
        /// <param name="sZeilen">Array der Zwischenablage</param>
        /// <returns>korrigierter Zeilenstring mit Zellenumbrüchen, wenn vorhanden</returns>
        private static string[] KorrigiereZeilenumbruchInString(string[] sZeilen)
        {
            // Joins continuation pieces beginning with a quote followed by a tab back onto the
            // previous line, restoring a line break inside a quoted cell.
            if (sZeilen.Length == 0)
            {
                return sZeilen;
            }

            List<string> result = new List<string>();
            result.Add(sZeilen[0]);
            for (int i = 1; i < sZeilen.Length; i++)
            {
                // Ende der letzten Zeile gehört wieder angehängt
                if (sZeilen[i].StartsWith("\"\t"))
                {
                    result[result.Count - 1] = result[result.Count - 1] + "\n" + sZeilen[i];
                }
                else
                {
                    result.Add(sZeilen[i]);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Splits on "\n" and drops empty entries, so blank lines vanish and "\r" stays at line
        /// ends; a result line can contain embedded "\n" when a quoted multi-line cell spans
        /// several lines.
        /// </summary>
        public static string[] PrepareClipboardText()
        {
            // aktuelle Zeile aus Zwischenablage bekommen
            string[] sZeilen = System.Windows.Forms.Clipboard.GetText(TextDataFormat.Text).Split
                (new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

            // Korrigieren des Umbrüche im String
            sZeilen = KorrigiereZeilenumbruchInString(sZeilen);

            List<string> result = new List<string>();
            if (sZeilen.Length < 1)
            {
                return result.ToArray();
            }
            if (sZeilen.Length == 1)
            {
                result.Add(sZeilen[0]);
            }
            else
            {
                // Sonderbehandlung falls es zusätzliche Zeilenumbrüche, Gänsefüßchen am Anfang und Ende gibt
                // s. Textareaspalte in Bezügen
                for (int p = 0; p < sZeilen.Length; p++)
                {
                    string[] arSpalten = sZeilen[p].Split(new string[] { "\t" }, StringSplitOptions.None);
                    // A last cell that opens a quote without closing it means the cell continues
                    // in the following lines.
                    bool bAngefuehrt = ValidateAnfuehrungzeichenLetzterSpaltenwert(arSpalten[arSpalten.Length - 1]);

                    int iOffset = 1;

                    if (!bAngefuehrt && (p + iOffset) < sZeilen.Length)
                    {
                        bool bErsterSpaltenwertGueltig;
                        string sNeueZeile = sZeilen[p];
                        // Appends the following lines until the quote is closed or a line begins
                        // with a quoted first value.
                        do
                        {
                            bErsterSpaltenwertGueltig =
                                ValidateAnfuehrungzeichenErsterSpaltenwert(
                                    sZeilen[p + iOffset].Split(new string[] { "\t" }, StringSplitOptions.None)[0]);

                            if (!bAngefuehrt && !bErsterSpaltenwertGueltig)
                            {
                                sNeueZeile = sNeueZeile + "\n" + sZeilen[p + iOffset];
                                string[] sSpalten = sNeueZeile.Split(new string[] { "\t" },
                                    StringSplitOptions.None);
                                bAngefuehrt =
                                    ValidateAnfuehrungzeichenLetzterSpaltenwert(sSpalten[sSpalten.Length - 1]);
                                iOffset++;
                            }
                            else
                            {
                                // The line is complete; sNeueZeile is added after the loop.
                                break;
                            }
                        } while ((p + iOffset) < sZeilen.Length && !bAngefuehrt && !bErsterSpaltenwertGueltig);

                        // Skips the lines that were merged; the loop increment then moves past
                        // them.
                        p = p + iOffset - 1;
                        result.Add(sNeueZeile);
                    }
                    else
                    {
                        result.Add(sZeilen[p]);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Überprüft letzte Spalte auf Gänsefüßchen am Ende
        /// </summary>
        /// <param name="valueLastCol">Wert der letzten Spalte des Zeilenstrings</param>
        /// <returns>true: Gänsefüßchen vorhanden bzw. kein Handlungsbedarf
        ///          false: Handlungsbedarf da Spaltenumbruch</returns>
        private static bool ValidateAnfuehrungzeichenLetzterSpaltenwert(string valueLastCol)
        {
            // \r beseitigen
            valueLastCol = valueLastCol.Replace("\r", "");
            // wenn nicht mit " beginnt, dann dieses valueLastCol improvisieren
            // oder
            // falls mit " beginnt, aber nicht endet
            bool bDone = ((!valueLastCol.StartsWith("\"")) || (valueLastCol.EndsWith("\"")));
            // True when the value is not quoted or the quote is closed; "\r" is removed first so a
            // trailing carriage return does not hide the closing quote.
            return bDone;
        }

        private static bool ValidateAnfuehrungzeichenErsterSpaltenwert(string valueFirstCol)
        {
            // gültig, falls mit " beginnt
            bool bDone = valueFirstCol.StartsWith("\"");
            return bDone;
        }



        #endregion
    }

	
}
