/*
 * Reads notes back from an Excel workbook into a project and counts how many were new and how many
 * already existed. ReadNotes opens the file, finds the notes sheet by its resource name and maps
 * the header texts of the first row to column positions. For every later row with a name, it fills
 * the matching NotizDO properties by comparing each header with a property display name. Element
 * links are then resolved from the element name and element type columns. The two counters live on
 * the instance and are read through GetCreatedNewly and GetRefreshed after ReadNotes.
 */
using System;
using System.Globalization;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Syncfusion.XlsIO;
using ExtranSystem = Evdania.Extran.Data.DataObjects.ExtranSystem;

namespace Evdania.HE_Editor.Core.NotizenImportExport
{
    public class ImportNotizen
    {
        /// <summary>
        /// Never reset, so two ReadNotes calls on one instance add both imports together.
        /// </summary>
        private int _newlyCreated = 0;
        private int _refreshed = 0;

        private IWorkbook GetWorkbook(string filepath)
        {
            ExcelEngine okExcelEngine = new ExcelEngine();
            var application = okExcelEngine.Excel;
            application.DefaultVersion = ExcelVersion.Xlsx;

            IWorkbook workbook = application.Workbooks.Open(filepath);
            return workbook;
        }

        /// <summary>
        /// Shows an error message and returns without changes when the notes sheet or its Name
        /// header is missing. Columns are matched by header text, not position, so their order is
        /// free, unknown headers are ignored and a missing column leaves that property as it was.
        /// </summary>
        public void ReadNotes(string filepath, ExtranSystem exSys)
        {
            NotizDO exampleNote = new NotizDO();

            IWorkbook workbook = GetWorkbook(filepath);
            var notesSheet = workbook.Worksheets[Properties.Resources.Notizen];

            if (notesSheet == null)
            {
                EvdaniaSystem.MessageReceiver.ShowErrorMessage(Properties.Resources.NotizenFehlen);
                return;
            }

            // headCols has one slot per cell of the first row; empty header cells stay null and
            // are skipped below.
            string[] headCols = new string[notesSheet.Rows[0].Columns.Length];
            var testheadCol = notesSheet.Rows[0];
            for (int i = 0; i < notesSheet.Rows[0].Columns.Length; i++)
            {
                var headCol = testheadCol.Columns[i];
                if (headCol != null)
                    headCols[i] = headCol.Value.ToString();
            }

            // If there is no Name header, IndexOf returns -1 and the import stops with an error.
            var nameIndex = Array.IndexOf(headCols, exampleNote.GetDisplayName(nameof(exampleNote.Name)));
            if (nameIndex < 0)
            {
                EvdaniaSystem.MessageReceiver.ShowErrorMessage(Properties.Resources.NotizenFehlen);
                return;
            }
            var nameColumn = notesSheet.Columns[nameIndex];
            // Row 0 is the header. Rows whose name cell is empty or missing are skipped.
            for (int row = 1; row < notesSheet.Rows.Count(); row++)
            {
                string notizname = nameColumn.Rows[row].Value?.ToString();
                if (!string.IsNullOrEmpty(notizname))
                {
                    // This first lookup only decides which counter goes up. The second call, with
                    // true, returns the note that the row's values are written into.
                    var tempNote = (exSys.GetByName<NotizDO>(notizname));
                    if (tempNote == null)
                    {
                        _newlyCreated++;
                    }
                    else
                    {
                        _refreshed++;
                    }
                    var note = (exSys.GetByName<NotizDO>(notizname, true));
                    string element = null;
                    string elementtyp = null;

                    var kolumns = notesSheet.Rows[row];
                    for (int i = 0; i < headCols.Length; i++)
                    {
                        if (headCols[i] != null)
                        {
                            if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.XKoordinate)))
                            {
                                note.XKoordinate = kolumns.Columns[i]?.Number;
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.YKoordinate)))
                            {
                                note.YKoordinate = kolumns.Columns[i]?.Number;
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.Element)))
                            {
                                element = kolumns.Columns[i]?.Value?.ToString();
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.ElementtypDisplay)))
                            {
                                elementtyp = kolumns.Columns[i]?.Value?.ToString();
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.Typ)))
                            {
                                // An exception during conversion is swallowed and leaves Typ
                                // unchanged. Text that matches no display name becomes Info.
                                try
                                {
                                    note.Typ = convertENotizTyp(kolumns.Columns[i]?.Value?.ToString());
                                }
                                catch (Exception)
                                {
                                    //do nothing
                                }
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.ErledigtNot0)))
                            {
                                // The ErledigtNot0 column is written into Erledigt. bool.TryParse
                                // accepts true or false in any letter case; other text leaves the
                                // value unchanged.
                                bool erledigt;
                                if (bool.TryParse((Convert.ToString(kolumns.Columns[i]?.Value?.ToString(), CultureInfo.InvariantCulture)), out erledigt))
                                    note.Erledigt = erledigt;
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.DatumKommentar1)))
                            {
                                // A cell whose DateTime equals DateTime.MinValue is skipped, so
                                // the note keeps its earlier date.
                                if (kolumns.Columns[i] != null && kolumns.Columns[i].DateTime != DateTime.MinValue)
                                {
                                    DateTime datumKommentar1;
                                    if (kolumns.Columns[i]?.DateTime != null)
                                    {
                                        datumKommentar1 = kolumns.Columns[i].DateTime;
                                        note.DatumKommentar1 = datumKommentar1;
                                    }
                                }
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.BearbeiterKommentar1)))
                            {
                                note.BearbeiterKommentar1 = kolumns.Columns[i]?.Value?.ToString();
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.TextKommentar1)))
                            {
                                note.TextKommentar1 = kolumns.Columns[i]?.Value?.ToString();
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.DatumKommentar2)))
                            {
                                if (kolumns.Columns[i] != null && kolumns.Columns[i].DateTime != DateTime.MinValue)
                                {
                                    DateTime datumKommentar2 = kolumns.Columns[i].DateTime;
                                    note.DatumKommentar2 = datumKommentar2;
                                }
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.BearbeiterKommentar2)))
                            {
                                note.BearbeiterKommentar2 = kolumns.Columns[i]?.Value?.ToString();
                            }
                            else if (headCols[i] == exampleNote.GetDisplayName(nameof(exampleNote.TextKommentar2)))
                            {
                                note.TextKommentar2 = kolumns.Columns[i]?.Value?.ToString();
                            }

                        }

                    }

                    // Needs both the element name and the type text. exampleNote serves as
                    // scratch: setting its ElementRef to a candidate and reading ElementtypDisplay
                    // gives that candidate's type text, and the first candidate whose text equals
                    // the sheet's wins. If the name finds nothing or no candidate matches,
                    // ElementRef is left unchanged.
                    if (elementtyp != null && !string.IsNullOrEmpty(element))
                    {
                        var businessEntities = exSys.GetByName(element);
                        if (businessEntities != null)
                        {
                            foreach (var entity in businessEntities)
                            {
                                exampleNote.ElementRef = (EvdaniaObjektDO)entity;
                                if (elementtyp == exampleNote.ElementtypDisplay)
                                {
                                    note.ElementRef = (EvdaniaObjektDO)entity;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <returns>a ENotizTyp corrosponding to the String, if no corrosponding ENotizTyp can be found the returnvalue is Info</returns>
        private Extran.Simulation.ENotizTyp convertENotizTyp(string typ)
        {
            // Checks the four display names in this order with case-sensitive string equality, so
            // text that differs only in letter case falls through to the default.
            if (Extran.Simulation.ENotizTyp.Info.GetDisplayName() == typ)
                return Extran.Simulation.ENotizTyp.Info;
            if (Extran.Simulation.ENotizTyp.Massnahme.GetDisplayName() == typ)
                return Extran.Simulation.ENotizTyp.Massnahme;
            if (Extran.Simulation.ENotizTyp.Frage.GetDisplayName() == typ)
                return Extran.Simulation.ENotizTyp.Frage;
            if (Extran.Simulation.ENotizTyp.Recherche.GetDisplayName() == typ)
                return Extran.Simulation.ENotizTyp.Recherche;

            return Extran.Simulation.ENotizTyp.Info;
        }

        /// <summary>
        /// Number of named rows whose first lookup found no note, summed over all ReadNotes calls
        /// on this instance.
        /// </summary>
        public int GetCreatedNewly()
        {
            return this._newlyCreated;
        }

        /// <summary>
        /// Number of named rows whose first lookup found an existing note.
        /// </summary>
        public int GetRefreshed()
        {
            return this._refreshed;
        } 
    }
}
