/*
 * Imports measurement data from a CSV file, either into a new database file or by appending to a
 * database that is already open. The parameterless ImportInNewDB shows the import dialog, keeps
 * the chosen format, element name and parameters in fields, resolves the target path, and then
 * calls either the path-based ImportInNewDB or SimpleImport, which read those fields. Both imports
 * open a status window held in a shared field; the IO manager's report events update its progress
 * and pass the user's cancel request back. The result text is shown in a message box, and a result
 * that starts with the error prefix removes the new database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Extran.Gui.Properties;
using Evdania.Gui.Controls;
using Evdania.Viewer;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Evdania.Extran.Gui
{
    public class ImportMessdaten : IImport, IDisposable
    {
        private object _Icon;

        #region IImport Members

        public object Icon
        {
            set { _Icon = value; }
        }

        /// <summary>The viewer imports measured data through the dialog into a new (or chosen) database.</summary>
        public EImportMode ImportMode => EImportMode.InNewDb;

        #endregion

        #region members

        /// <summary>
        /// Holds the status window only while an import runs and is null otherwise; the report
        /// handler and Dispose both check for null before using it.
        /// </summary>
        private FrmStatus status;
        private Importdefinition import;
        private TypMessdatenFormatbeschreibung currentFormat;
        private string elementname;
        private List<MessdatenImportParameter> listImportParameter;
        private readonly ShowMessdatenFormatDlgHandler evtHdlShowFormatDialog;
        private readonly List<DirectDatabase> openDBs;
        private DirectDatabase currentMessdatenDB;

        #endregion

        #region constructors

        /// <summary>
        /// The stored current database is only a starting value: the dialog receives it, and an
        /// append later replaces it with the database chosen there.
        /// </summary>
        public ImportMessdaten(ShowMessdatenFormatDlgHandler evtHdlShowFormatDialog, List<DirectDatabase> openDbs, DirectDatabase currentMessdatendb)
        {
            this.evtHdlShowFormatDialog = evtHdlShowFormatDialog;
            openDBs = openDbs;
            currentMessdatenDB = currentMessdatendb;
        }

        #endregion

        #region  IImport Member

        public string ImportInNewDB()
        {
            var frm = new FrmImportMessdaten(evtHdlShowFormatDialog, openDBs, currentMessdatenDB);
            // Any dialog result other than OK skips the import, and the method returns an empty
            // string.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                import = new Importdefinition();
                import.Dateiname = frm.txtDateiname.Text;
                import.Datenbank = frm.txtDatenbank.Text;
                import.Projektbezeichnung = frm.txtProjekt.Text;
                import.Typ = EImportTyp.Messdaten;
                currentFormat = frm.SelectedFormat;
                elementname = frm.Elementname;
                listImportParameter = frm.ImportParameter;
                // With no database given, the name is taken from the CSV file: "C:\data\mess.csv"
                // has the name "mess.csv" and the extension ".csv" (4 characters), so the target
                // becomes "C:\data\mess.idbr".
                if (string.IsNullOrEmpty(import.Datenbank))
                {
                    var infoFile = new System.IO.FileInfo(import.Dateiname);
                    string basisname = infoFile.Name;
                    if (infoFile.Extension.Length > 0)
                    {
                        basisname = basisname.Substring(0, basisname.Length - infoFile.Extension.Length);
                    }
                    import.Datenbank = infoFile.DirectoryName + "\\" + basisname + ".idbr";
                }
                else
                {
                    // A bare name with no backslash is placed in the CSV file's folder, e.g.
                    // "ziel.idbr" becomes "C:\data\ziel.idbr"; no extension is added in this
                    // branch.
                    if (!import.Datenbank.Contains("\\"))
                    {
                        var infoFile = new System.IO.FileInfo(import.Dateiname);
                        import.Datenbank = infoFile.DirectoryName + "\\" + import.Datenbank;
                    }
                }
                // Without the append option, the import writes a new database file, and its path,
                // or null after an error, is returned.
                if (!frm.DoAktuelleDbErgaenzen)
                {
                    return ImportInNewDB(import);
                }
                // Appending needs an open current database. Without one, the method falls through
                // and returns an empty string. The target is the database chosen in the dialog.
                currentMessdatenDB = frm.MessdatenDB;
                if (frm.DoAktuelleDbErgaenzen && currentMessdatenDB != null)
                {
                    // SimpleImport returns true on every path that completes, so after an append
                    // the open database's name is returned; any exception it throws propagates to
                    // the caller.
                    if (SimpleImport(currentMessdatenDB))
                    {
                        return currentMessdatenDB.DatabaseName;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Neue Datenbank
        /// </summary>
        /// <param name="import">ATF-Daten der neuen Datenbank</param>
        /// <returns>Dateipfad der Datenbank oder etwas anderes im Fehlerfall</returns>
        public string ImportInNewDB(Importdefinition import)
        {
            // An existing file at the target path is deleted first, so the import always starts
            // with a fresh database file.
            if (File.Exists(import.Datenbank))
            {
                File.Delete(import.Datenbank);
            }

            try
            {
                status = new FrmStatus();
                status.Ueberschrift = Resources.Import;
                status.Show();

                if (import.Typ == EImportTyp.Messdaten)
                {
                    var io = new ExtranIOManager();
                    io.ReportEvent += manager_ReportEvent;
                    status.Abschnitt = Resources.LeseCSVDatei;
                    io.CreateExtranSystem();
                    io.ExtranSystem.Projektbezeichnung = import.Projektbezeichnung;
                    string importFehler = "";
                    // Only the CSV format is converted. For any other format the error text stays
                    // empty, no message is shown, and the path is still taken from the IO manager.
                    if (currentFormat.Item is TypMessdatenCSV)
                    {
                        TypMessdatenCSVTabelle tabelle = (currentFormat.Item as TypMessdatenCSV).Tabelle;
                        var ziele = new List<string>();
                        var ausfallkennungen = new List<string>();
                        // The target names and the missing-value markers are collected as parallel
                        // arrays, so index i in both refers to the same source column.
                        foreach (TypMessdatenCSVTabelleMessdatenSpalte spalte in tabelle.MessdatenSpalte)
                        {
                            ziele.Add(spalte.SpaltennameZiel);
                            ausfallkennungen.Add(spalte.Ausfallkennung);
                        }
                        var csv = (currentFormat.Item as TypMessdatenCSV);
                        importFehler = io.KonvertiereMessdatenCSV2ErgebnisDB(
                            import.Dateiname,
                            import.Datenbank,
                            listImportParameter,
                            csv.Tabelle.TabellennameZiel,
                            ziele.ToArray(),
                            ausfallkennungen.ToArray(),
                            elementname,
                            csv.Dezimaltrennzeichen,
                            csv.Feldtrennzeichen,
                            csv.FeldtrennzeichenZusammen,
                            csv.IgnoreFirstRow);
                    }
                    // The handler is detached before the manager is closed, so the status window
                    // gets no further updates from it.
                    io.ReportEvent -= manager_ReportEvent;
                    import.Datenbank = io.ExtranSystem.ReportDatabaseName;
                    io.Close();
                    if (!string.IsNullOrEmpty(importFehler))
                    {
                        ShowImportResultInfo(importFehler);
                        // A result that starts with the localized error prefix counts as a
                        // failure: the new database file is deleted and the method returns null
                        // instead of a path.
                        if (importFehler.StartsWith(Resources.Fehler))
                        {
                            File.Delete(import.Datenbank);
                            import.Datenbank = null;
                        }
                    }
                }
            }
            finally
            {
                // The status window is closed even if the import throws, and the field is cleared
                // so that any later report calls do nothing.
                status.Close();
                status = null;
                GC.Collect(); //um den Managed C++ Destruktor aufzurufen, der die Verzeichnisse schließt.
            }
            return import.Datenbank;
        }

        private void manager_ReportEvent(ReportEventArgs args)
        {
            if (status != null)
            {
                if (args.abschnitt.Length > 0)
                {
                    status.Abschnitt = args.abschnitt;
                }
                // When the maximum step count is zero, the progress bar is hidden and only the
                // section text is updated.
                if (args.maxSchritte != 0)
                {
                    int maximum;
                    int aktuell;
                    // Counts at or above Int32.MaxValue are divided by 10000 so they fit in an
                    // int: a maximum of 5,000,000,000 becomes 500,000, and the current step is
                    // scaled the same way so the ratio stays the same.
                    if (args.maxSchritte >= Int32.MaxValue)
                    {
                        maximum = (int) (args.maxSchritte/10000);
                        aktuell = (int) (args.aktuellerSchritt/10000);
                    }
                    else
                    {
                        maximum = (int) (args.maxSchritte);
                        aktuell = (int) (args.aktuellerSchritt);
                    }
                    status.MitFortschrittsanzeige = true;
                    status.SetFortschritt(aktuell, maximum);
                    
                }
                else
                {
                    status.MitFortschrittsanzeige = false;
                }
                // The cancel flag from the status window is passed back through the event
                // arguments, and DoEvents processes pending window messages so the window can
                // repaint and its cancel button can respond during the synchronous import.
                args.abbruch = status.Abbruch;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Messdaten zur aktuellen Datenbank hinzufügen
        /// </summary>
        /// <param name="datenbank"></param>
        /// <returns></returns>
        public bool SimpleImport(DirectDatabase datenbank)
        {
            try
            {
                status = new FrmStatus();
                status.Ueberschrift = Resources.Import;
                status.Show();

                var io = new ExtranIOManager();
                io.ReportEvent += manager_ReportEvent;
                status.Abschnitt = Resources.LeseCSVDatei;
                io.CreateExtranSystem();
                string importFehler = "";
                if (currentFormat.Item is TypMessdatenCSV)
                {
                    TypMessdatenCSVTabelle tabelle = (currentFormat.Item as TypMessdatenCSV).Tabelle;
                    var ziele = new List<string>();
                    var ausfallkennungen = new List<string>();
                    foreach (TypMessdatenCSVTabelleMessdatenSpalte spalte in tabelle.MessdatenSpalte)
                    {
                        ziele.Add(spalte.SpaltennameZiel);
                        ausfallkennungen.Add(spalte.Ausfallkennung);
                    }
                    var csv = (currentFormat.Item as TypMessdatenCSV);
                    // This appends into the open database held in currentMessdatenDB, using the
                    // same column lists and CSV settings as the new-database import.
                    importFehler = io.KonvertiereMessdatenCSV2ErgebnisDB_AddUpdate(
                        import.Dateiname,
                        currentMessdatenDB,
                        listImportParameter,
                        csv.Tabelle.TabellennameZiel,
                        ziele.ToArray(),
                        ausfallkennungen.ToArray(),
                        elementname,
                        csv.Dezimaltrennzeichen,
                        csv.Feldtrennzeichen,
                        csv.FeldtrennzeichenZusammen,
                        csv.IgnoreFirstRow);
                }
                io.ReportEvent -= manager_ReportEvent;
                io.Close();
                // Unlike the new-database import, an error result here is only shown to the user;
                // nothing is deleted.
                if (!string.IsNullOrEmpty(importFehler))
                {
                    ShowImportResultInfo(importFehler);
                }
            }
            finally
            {
                status.Close();
                status = null;
                GC.Collect(); //um den Managed C++ Destruktor aufzurufen, der die Verzeichnisse schließt.
            }
            return true;
        }

        private static void ShowImportResultInfo(string result)
        {
            MessageBoxIcon icon = MessageBoxIcon.Asterisk;
            // Results that start with the error prefix get the Hand icon; all other results get
            // the information icon.
            if (result.StartsWith(Resources.Fehler))
            {
                icon = MessageBoxIcon.Hand;
            }
            MessageBox.Show(result, Resources.ImportEnde, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Closes a status window that an interrupted import left open.
        /// </summary>
        public void Dispose()
        {
            if (status != null)
            {
                status.Close();
                status = null;
            }
        }

        #endregion
    }
}
