/*
 * Maintains the PROJEKTEINSTELLGDATEI table of the database currently open in
 * ViewerManager.Manager.AktuelleDatenbank. Save and delete first read the whole table through
 * ReadTableProjektEinstellgDatei and then run a parameterized command generated by the database
 * layer. Afterwards they call FinalizeDBUpdate, which for inserts stores the next id, refreshes
 * the stored row count for inserts and deletes, stamps the last-modified time and commits. The
 * struct holds one row as read from that table.
 */
using Evdania.Extran.Database;
using Evdania.IO.Logger;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Struktur ProjEinstellgDateiStruct.
    /// </summary>
    internal struct ProjEinstellgDateiStruct
    {
        /// <summary>
        /// Die Id.
        /// </summary>
        public int Id;

        /// <summary>
        /// Der Namen.
        /// </summary>
        public string Name;

        /// <summary>
        /// Der Relative Dateipfad.
        /// </summary>
        public string RelDateipfad;

        /// <summary>
        /// Zeitstempel der letzten Änderung.
        /// </summary>
        public DateTime LastModified;

        /// <summary>
        /// Eine zusätzliche Notiz.
        /// </summary>
        public string Kommentar;
    }

    /// <summary>
    /// Datenbank Manipulation von ProjEinstellgDateiViewer.
    /// </summary>
    internal class ProjektEinstellDateiViewer
    {
        #region Methods
        /// <summary>
        /// Fügt Eintrag in PROJEKTEINSTELLGDATEI.
        /// </summary>
        /// <param name="dateiname">Gibt an dateiname.</param>
        /// <param name="relPathWithFile">Gibt an relpath.</param>
        internal static void SaveProjEinstellDateipfadInDB(string dateiname, string relPathWithFile)
        {
            // Treats the table as holding one entry. If any row exists, only the first row is
            // updated. Otherwise a row is inserted with id NEXTID + 1, or -1 if EVDANIA$PROGINFO
            // returns no row. Errors are logged and shown in a message box, not rethrown.
            try
            {
                // Records which path ran and tells FinalizeDBUpdate which bookkeeping to do.
                ETypDBChange typDBChange = ETypDBChange.Undefined;
                string tableName = "PROJEKTEINSTELLGDATEI";

                // Aus Projekteinstellungen aktuelles Ergebnis einfügen
                var projEinstellungen = ReadTableProjektEinstellgDatei(tableName);

                DbCommand cmd = null;
                int idChangedRow;
                if (projEinstellungen.Count > 0)
                {
                    typDBChange = ETypDBChange.Update;
                    idChangedRow = projEinstellungen.First().Id;

                    // Only these four fields are given to GetUpdateCommand; which row changes is
                    // decided by the @Id or @Original_Id value set below.
                    List<string> combinedParameterNames = new List<string>();
                    combinedParameterNames.Add("Name");
                    combinedParameterNames.Add("Speicherort");
                    combinedParameterNames.Add("Kommentar");
                    combinedParameterNames.Add("LastModified");

                    cmd = ViewerManager.Manager.AktuelleDatenbank.DB.
                        GetUpdateCommand(tableName, combinedParameterNames.ToArray());
                }
                else
                {
                    // Neuen Eintrag anlegen
                    typDBChange = ETypDBChange.Insert;
                    idChangedRow = -1;

                    // Neue ID ermitteln
                    string sql = "SELECT NEXTID FROM EVDANIA$PROGINFO";
                    var reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql);
                    if (reader.HasRows)
                    {
                        // If several rows come back, the last one read decides the id; a NEXTID of
                        // 41 gives 42.
                        while (reader.Read())
                        {
                            idChangedRow = reader.GetInt32(0);
                            idChangedRow++;
                        }
                    }

                    reader.Close();

                    cmd = ViewerManager.Manager.AktuelleDatenbank.DB.GetInsertCommand(tableName);
                }

                // Each parameter is set only if the generated command text uses it, so the same
                // code fills both the update and the insert command; Kommentar is always reset to
                // an empty string and LastModified gets the local time.
                if (cmd.CommandText.Contains("@Name"))
                    cmd.Parameters["@Name"].Value = dateiname;
                if (cmd.CommandText.Contains("@Speicherort"))
                    cmd.Parameters["@Speicherort"].Value = relPathWithFile;
                if (cmd.CommandText.Contains("@Kommentar"))
                    cmd.Parameters["@Kommentar"].Value = "";
                if (cmd.CommandText.Contains("@LastModified"))
                    cmd.Parameters["@LastModified"].Value = DateTime.Now;
                if (cmd.CommandText.Contains("@Id"))
                    cmd.Parameters["@Id"].Value = idChangedRow;
                // @Original_Id is looked up in the parameter collection instead of the command
                // text and gets the same id as @Id.
                if (cmd.Parameters.IndexOf("@Original_Id") >= 0)
                    cmd.Parameters["@Original_Id"].Value = idChangedRow;
                
                cmd.ExecuteNonQuery();

                // For an insert, the new row id is passed on as the value for UpdateNextId, such
                // as 42 after a NEXTID of 41.
                FinalizeDBUpdate(tableName, typDBChange, idChangedRow);
            }
            catch(Exception exp)
            {
                Evdania.IO.Logger.Log.Message(exp.Message);
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Löscht Eintrag in PROJEKTEINSTELLGDATEI.
        /// </summary>
        /// <param name="relDateipfad">Gibt an zu löschenden relativen Dateipfad.</param>
        internal static void DeleteProjEinstellgDateipfadInDB(string relDateipfad)
        {
            string tableName = "PROJEKTEINSTELLGDATEI";

            // Aus Projekteinstellungen aktuelles Ergebnis einfügen
            var projEinstellungen = ReadTableProjektEinstellgDatei(tableName);
            
            // Paths are compared with ordinal, case-sensitive equality and only the first match is
            // deleted; without a match the database is left untouched.
            if (projEinstellungen.Count > 0)
            {
                int? idChangedRow = null;
                ProjEinstellgDateiStruct pEs;

                foreach (var projektEinstellung in projEinstellungen)
                {
                    if (projektEinstellung.RelDateipfad.Equals(relDateipfad))
                    {
                        pEs = projektEinstellung;
                        idChangedRow = pEs.Id;
                        break;
                    }
                }

                if (idChangedRow != null)
                {
                    ETypDBChange typDBChange = ETypDBChange.Delete;

                    var deleteCommand = ViewerManager.Manager.AktuelleDatenbank.DB.
                        GetDeleteCommand(tableName);

                    if (deleteCommand.CommandText.Contains("@Id"))
                        deleteCommand.Parameters["@Id"].Value = idChangedRow;

                    if (deleteCommand.Parameters.IndexOf("@Original_Id") >= 0)
                        deleteCommand.Parameters["@Original_Id"].Value = idChangedRow;

                    deleteCommand.ExecuteNonQuery();
                    // Unlike the save method, this method does not catch exceptions, so they reach
                    // the caller.
                    FinalizeDBUpdate(tableName, typDBChange, idChangedRow.Value);

                    // Aktuellen Längsschnitt löschen
                    ViewerManager.Manager.AktuelleDatenbank.ProjEinstLaengsschnitt = null;
                    ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei = null;
                }
            }
        }

        /// <summary>
        /// Inserts store nextId through UpdateNextId, inserts and deletes refresh the stored row
        /// count, and all three kinds stamp the last-modified time and commit; Undefined does
        /// nothing, so nothing is committed.
        /// </summary>
        internal static void FinalizeDBUpdate(string tableName, ETypDBChange typDBChange, int nextId)
        {
            switch (typDBChange)
            {
                case ETypDBChange.Insert:
                    // Die nächste nicht verwendete ID in der Tabelle EVDANIA$PROGINFO updaten
                    ViewerManager.Manager.AktuelleDatenbank.DB.UpdateNextId(nextId, ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname);
                    UpdateRowCountTable(tableName);

                    // Update letzte Änderung
                    ViewerManager.Manager.AktuelleDatenbank.DB.UpdateLastModified(DateTime.Now, ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname);

                    // und in die Datenbank schreiben
                    ViewerManager.Manager.AktuelleDatenbank.DB.Commit();
                    break;
                case ETypDBChange.Delete:
                    UpdateRowCountTable(tableName);

                    // Update letzte Änderung
                    ViewerManager.Manager.AktuelleDatenbank.DB.UpdateLastModified(DateTime.Now, ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname);

                    // und in die Datenbank schreiben
                    ViewerManager.Manager.AktuelleDatenbank.DB.Commit();
                    break;
                case ETypDBChange.Update:
                    // Update letzte Änderung
                    ViewerManager.Manager.AktuelleDatenbank.DB.UpdateLastModified(DateTime.Now, ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname);

                    // und in die Datenbank schreiben
                    ViewerManager.Manager.AktuelleDatenbank.DB.Commit();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads every row into structs, mapping SPEICHERORT to RelDateipfad; ID must read as a
        /// 32-bit integer, and NULL text columns become empty strings through DBNull.ToString.
        /// </summary>
        internal static List<ProjEinstellgDateiStruct> ReadTableProjektEinstellgDatei(string tableName)
        {
            List<ProjEinstellgDateiStruct> projektEinstellgDateiListe = new List<ProjEinstellgDateiStruct>();

            string sql = "SELECT ID, NAME, SPEICHERORT, LASTMODIFIED, KOMMENTAR FROM " + tableName;
            var reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql);
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    ProjEinstellgDateiStruct pProjEinstgsDateiItem = default(ProjEinstellgDateiStruct);
                    pProjEinstgsDateiItem.Id = reader.GetInt32(0);
                    pProjEinstgsDateiItem.Name = reader.GetValue(1).ToString();
                    pProjEinstgsDateiItem.RelDateipfad = reader.GetValue(2).ToString();

                    Object value = reader.GetValue(3);
                    try
                    {
                        // A NULL or unconvertible LASTMODIFIED leaves LastModified at
                        // default(DateTime) instead of failing the read.
                        if (value.GetType() != typeof(System.DBNull))
                        {
                            pProjEinstgsDateiItem.LastModified = EvdaniaDateTimeConverter.ToDateTime(value);
                        }
                    }
                    catch
                    {
                    }

                    pProjEinstgsDateiItem.Kommentar = reader.GetValue(4).ToString();

                    projektEinstellgDateiListe.Add(pProjEinstgsDateiItem);
                }
            }
            reader.Close();

            return projektEinstellgDateiListe;
        }

        /// <summary>
        /// Ensures the row-count table exists, counts the rows with a SELECT COUNT and stores that
        /// number for tableName.
        /// </summary>
        internal static void UpdateRowCountTable(string tableName)
        {
            ViewerManager.Manager.AktuelleDatenbank.DB.CreateRowCountTable();
            int countRows = ViewerManager.Manager.AktuelleDatenbank.DB.GetRowCountFromSelectCount(tableName);
            ViewerManager.Manager.AktuelleDatenbank.DB.SetRowCountTable(tableName, countRows);
        }
        #endregion Methods
    }
}
