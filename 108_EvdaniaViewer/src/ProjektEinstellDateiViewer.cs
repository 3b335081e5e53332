/*
 * Keeps a single project settings file reference in the PROJEKTEINSTELLGDATEI table of the current
 * database. Saving updates the first stored row when rows exist; otherwise it inserts a new row
 * with the next id from the program info table. Deleting removes the row whose relative path
 * matches. Both paths end in FinalizeDBUpdate, which, depending on the kind of change, advances
 * the next id, refreshes the stored row count, stamps last-modified and commits, so it must follow
 * the executed command. ReadTableProjektEinstellgDatei supplies the current rows to both.
 */
using Evdania.IO;
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Viewer
{
    internal class ProjektEinstellDateiViewer
    {
        internal static void SaveProjEinstellDateipfadInDB(string dateiname, string relPathWithFile)
        {
            try
            {
                // Lese alle aktuell in der Datenbank gespeicherten Dateien aus der Liste an Objekten ProjEinstellgDateiStruct
                ETypDBChange typDBChangeDone = ETypDBChange.Undefined;
                string tableName = "PROJEKTEINSTELLGDATEI";
                List<ProjEinstellgDateiStruct> listDateiGespeichert = ReadTableProjektEinstellgDatei(tableName);

                int nextId;
                DbCommand updateCommand = null;
                if (listDateiGespeichert.Count > 0)
                {
                    // Logik: Jeweils nur eine Projekteinstellungsdatei in der Datenbank gespeichert haben zu wollen.
                    typDBChangeDone = ETypDBChange.Update;
                    // The update reuses the id of the first row read, so when several rows exist
                    // only that one is overwritten.
                    nextId = listDateiGespeichert.First().Id;
                    List<string> listInhalteZumSpeichern = new List<string>();
                    listInhalteZumSpeichern.Add("NAME");
                    listInhalteZumSpeichern.Add("SPEICHERORT");
                    listInhalteZumSpeichern.Add("KOMMENTAR");
                    listInhalteZumSpeichern.Add("LASTMODIFIED");
                    updateCommand = Program.MainForm.aktuelleDatenbank.DB.GetUpdateCommand(tableName, listInhalteZumSpeichern.ToArray());
                }
                else
                {
                    typDBChangeDone = ETypDBChange.Insert;
                    nextId = -1;
                    // On insert, the id is NEXTID + 1 of the last row read, or -1 when the program
                    // info table has no row. Example: NEXTID 41 gives id 42, which
                    // FinalizeDBUpdate then stores through UpdateNextId.
                    string sqlNextId = "SELECT NEXTID FROM EVDANIA$PROGINFO";
                    System.Data.Common.DbDataReader reader = Program.MainForm.aktuelleDatenbank.DB.ReadSelect(sqlNextId);
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            nextId = reader.GetInt32(0);
                            nextId++;
                        }
                    }
                    reader.Close();
                    updateCommand = Program.MainForm.aktuelleDatenbank.DB.GetInsertCommand(tableName);
                }

                // Parameters are filled only when the generated command contains them, so the same
                // steps serve both the update and the insert command. KOMMENTAR is always set to
                // an empty string.
                if (updateCommand.CommandText.Contains("@NAME"))
                {
                    updateCommand.Parameters["@NAME"].Value = dateiname;
                }
                if (updateCommand.CommandText.Contains("@SPEICHERORT"))
                {
                    updateCommand.Parameters["@SPEICHERORT"].Value = relPathWithFile;
                }
                if (updateCommand.CommandText.Contains("@KOMMENTAR"))
                {
                    updateCommand.Parameters["@KOMMENTAR"].Value = "";
                }
                if (updateCommand.CommandText.Contains("@LASTMODIFIED"))
                {
                    updateCommand.Parameters["@LASTMODIFIED"].Value = DateTime.Now;
                }
                if (updateCommand.CommandText.Contains("@ID"))
                {
                    updateCommand.Parameters["@ID"].Value = nextId;
                }
                // @Original_ID is looked up in the parameter collection rather than in the command
                // text, and it receives the same id as @ID.
                if (updateCommand.Parameters.IndexOf("@Original_ID") >= 0)
                {
                    updateCommand.Parameters["@Original_ID"].Value = nextId;
                }

                updateCommand.ExecuteNonQuery();
                // Zeilenanzahl aktualisieren.
                FinalizeDBUpdate(tableName, typDBChangeDone, nextId);
            }
            catch (Exception err)
            {
                // A failure is logged and shown to the user without being rethrown, and
                // FinalizeDBUpdate is skipped.
                Logger.Log.Message(err.Message);
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Deletes the first stored row whose relative path equals relDateipfad exactly; an empty
        /// table or no match does nothing. Unlike saving, exceptions are not caught here.
        /// </summary>
        internal static void DeleteProjEinstellgDateipfadInDB(string relDateipfad)
        {
            string tableName = "PROJEKTEINSTELLGDATEI";
            List<ProjEinstellgDateiStruct> listDateiGespeichert = ReadTableProjektEinstellgDatei(tableName);

            if (listDateiGespeichert.Count > 0)
            {
                int? rowId = null;
                ProjEinstellgDateiStruct dateiStruct;
                foreach (ProjEinstellgDateiStruct projDatei in listDateiGespeichert)
                {
                    if (projDatei.RelDateipfad.Equals(relDateipfad))
                    {
                        dateiStruct = projDatei;
                        rowId = dateiStruct.Id;
                        break;
                    }
                }

                if (rowId != null)
                {
                    ETypDBChange typDBChangeDone = ETypDBChange.Delete;
                    DbCommand deleteCommand = Program.MainForm.aktuelleDatenbank.DB.GetDeleteCommand(tableName);
                    if (deleteCommand.CommandText.Contains("@ID"))
                    {
                        deleteCommand.Parameters["@ID"].Value = rowId;
                    }
                    if (deleteCommand.Parameters.IndexOf("@Original_ID") >= 0)
                    {
                        deleteCommand.Parameters["@Original_ID"].Value = rowId;
                    }
                    deleteCommand.ExecuteNonQuery();
                    // Zeilenanzahl aktualisieren.
                    FinalizeDBUpdate(tableName, typDBChangeDone, (int)rowId);

                    // Reset Längsschnitt, damit der nächste Abruf aktuell ist!
                    Program.MainForm.AktuelleDatenbank.ProjEinstLaengsschnitt = null;
                }
            }
        }

        /// <summary>
        /// Insert stores the new id as next id and refreshes the row count, Delete refreshes only
        /// the row count, and Update does neither. All three stamp last-modified and commit;
        /// Undefined does nothing. nextId is read only for Insert.
        /// </summary>
        internal static void FinalizeDBUpdate(string tableName, ETypDBChange typDBChange, int nextId)
        {
            switch (typDBChange)
            {
                case ETypDBChange.Insert:
                    Program.MainForm.aktuelleDatenbank.DB.UpdateNextId(nextId, Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname);
                    UpdateRowCountTable(tableName);
                    Program.MainForm.aktuelleDatenbank.DB.UpdateLastModified(DateTime.Now, Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname);
                    Program.MainForm.aktuelleDatenbank.DB.Commit();
                    break;
                case ETypDBChange.Delete:
                    UpdateRowCountTable(tableName);
                    Program.MainForm.aktuelleDatenbank.DB.UpdateLastModified(DateTime.Now, Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname);
                    Program.MainForm.aktuelleDatenbank.DB.Commit();
                    break;
                case ETypDBChange.Update:
                    Program.MainForm.aktuelleDatenbank.DB.UpdateLastModified(DateTime.Now, Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname);
                    Program.MainForm.aktuelleDatenbank.DB.Commit();
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Reads all rows in the column order ID, NAME, SPEICHERORT, LASTMODIFIED, KOMMENTAR; an
        /// empty table gives an empty list. GetString expects non-null text in the string columns.
        /// </summary>
        internal static List<ProjEinstellgDateiStruct> ReadTableProjektEinstellgDatei(string tableName)
        {
            List<ProjEinstellgDateiStruct> returnListe = new List<ProjEinstellgDateiStruct>();

            string strSQL = "SELECT ID, NAME, SPEICHERORT, LASTMODIFIED, KOMMENTAR FROM " + tableName;
            System.Data.Common.DbDataReader reader = Program.MainForm.aktuelleDatenbank.DB.ReadSelect(strSQL);
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    ProjEinstellgDateiStruct dateiStruct = new ProjEinstellgDateiStruct();
                    dateiStruct.Id = reader.GetInt32(0);
                    dateiStruct.Name = reader.GetString(1);
                    dateiStruct.RelDateipfad = reader.GetString(2);
                    dateiStruct.LastModified = reader.GetDateTime(3);
                    dateiStruct.Kommentar = reader.GetString(4);
                    returnListe.Add(dateiStruct);
                }
            }
            reader.Close();
            return returnListe;
        }

        internal static void UpdateRowCountTable(string tableName)
        {
            // Reload with command to save actual row count from createsql in proginfo table
            Program.MainForm.aktuelleDatenbank.DB.CreateRowCountTable();
            // Counts the table's current rows and stores that number for the table.
            int rowCounter = Program.MainForm.aktuelleDatenbank.DB.GetRowCountFromSelectCount(tableName);
            Program.MainForm.aktuelleDatenbank.DB.SetRowCountTable(tableName, rowCounter);
        }

    }
}
