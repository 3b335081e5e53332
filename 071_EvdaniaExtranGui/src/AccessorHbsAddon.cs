/*
 * Stores and reads one integer setting as a row named by NameHbsVariable in the EVDANIA$VARIABLEN
 * table. SetHBS first counts the rows with that name, then either inserts a new row or updates the
 * existing one, and each path commits right after its statement. GetHBS reads the value back with
 * ReadInt.
 */
using System;
using Evdania.Extran.Database;
using Evdania.Viewer;

namespace Evdania.Extran.Gui
{
    public class AccessorHbsAddon : IAccessorHbs
    {
        private const string NameVariableTable = "EVDANIA$VARIABLEN";
        private const string NameHbsVariable = "HoehenbezugssystemNeu";
        public void SetHBS(int hbs, DirectDatabase datenbank)
        {
            int? anzahlvorhanden = datenbank.ReadInt("SELECT COUNT(*) FROM " + NameVariableTable + " WHERE NAME = '" + NameHbsVariable + "'");
            // A null count and a zero count both lead to an insert, so the row is created on the
            // first call. A count of one or more leads to an update of every row with that name.
            if (anzahlvorhanden == null || anzahlvorhanden == 0)
                InsertHbs(hbs, datenbank);
            else
                UpdateHbs(hbs, datenbank);
        }

        private void UpdateHbs(int hbs, DirectDatabase datenbank)
        {
            // The number is written as quoted text into Inhalt, and GetHBS reads it back through
            // ReadInt.
            datenbank.ExecuteDirectNonQuery("UPDATE " + NameVariableTable + " SET Inhalt = '" + hbs + "' WHERE Name = '" + NameHbsVariable + "'");
            datenbank.Commit();
        }

        private void InsertHbs(int hbs, DirectDatabase datenbank)
        {
            var updateHelper = new UpdateHelper(datenbank);
            datenbank.ExecuteDirectNonQuery("INSERT INTO " + NameVariableTable +
                                          " ('Id', 'Inhalt', 'Name', 'LastModified') VALUES (" + updateHelper.GetNextId() + ", '" + hbs + "', '" + NameHbsVariable +
                                          "', '" + DateTime.Now + "')");
            datenbank.Commit();
            // SaveNextId is called only after the insert has been committed with the Id taken from
            // GetNextId.
            updateHelper.SaveNextId();
        }
        public int? GetHBS(DirectDatabase datenbank)
        {
            return datenbank.ReadInt("SELECT Inhalt FROM " + NameVariableTable + " WHERE Name = '" + NameHbsVariable + "'");
        }
    }
}
