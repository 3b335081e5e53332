/*
 * Keeps an integer authority code in the EVDANIA$VARIABLEN table under the name held in
 * NameKBSVariable, using the same read-count-then-insert-or-update pattern as the height setting.
 * SetKBS rejects zero, counts the existing rows, and branches to InsertKBS or UpdateKBS. Each of
 * these writes one statement and commits it. GetKBS reads the stored value back as a nullable int.
 */
using System;
using Evdania.Extran.Database;
using Evdania.Viewer;

namespace Evdania.Extran.Gui
{
    public class AccessorKbsAddon : IAccessorKbs
    {
        private const string NameVariableTable = "EVDANIA$VARIABLEN";
        private const string NameKBSVariable = "Koordinatenbezugssystem";
        public void SetKBS(int authorityCode, DirectDatabase datenbank)
        {
            // Zero is rejected before any database access, so no row is read or written when it is
            // passed.
            if(authorityCode == 0)
            {
                throw new ArgumentException("authorityCode must not be zero!");
            }
            int? anzahlvorhanden = datenbank.ReadInt("SELECT COUNT(*) FROM " + NameVariableTable + " WHERE NAME = '" + NameKBSVariable + "'");
            // A null count is treated like zero, so a missing row is inserted. Otherwise every row
            // with this name is updated.
            if (anzahlvorhanden == null || anzahlvorhanden == 0)
                InsertKBS(authorityCode, datenbank);
            else
                UpdateKBS(authorityCode, datenbank);
        }

        private void UpdateKBS(int authorityCode, DirectDatabase datenbank)
        {
            datenbank.ExecuteDirectNonQuery("UPDATE " + NameVariableTable + " SET Inhalt = '" + authorityCode + "' WHERE Name = '" + NameKBSVariable + "'");
            datenbank.Commit();
        }

        private void InsertKBS(int authorityCode, DirectDatabase datenbank)
        {
            var updateHelper = new UpdateHelper(datenbank);
            // The Id comes from UpdateHelper.GetNextId. LastModified is filled with DateTime.Now
            // converted by its default ToString, so the text follows the current culture.
            datenbank.ExecuteDirectNonQuery("INSERT INTO " + NameVariableTable +
                                          " ('Id', 'Inhalt', 'Name', 'LastModified') VALUES (" + updateHelper.GetNextId() + ", '" + authorityCode + "', '" + NameKBSVariable +
                                          "', '" + DateTime.Now + "')");
            datenbank.Commit();
            // The helper's counter is saved only after the new row has been committed.
            updateHelper.SaveNextId();
        }
        public int? GetKBS(DirectDatabase datenbank)
        {
            return datenbank.ReadInt("SELECT Inhalt FROM " + NameVariableTable + " WHERE Name = '" + NameKBSVariable + "'");
        }

    }

}
