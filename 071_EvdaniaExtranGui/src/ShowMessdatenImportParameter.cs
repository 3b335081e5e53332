/*
 * Reads the measurement import parameters stored in a database's variables table and shows them in
 * a non-modal window. Each matching row holds a blob with a list of strings; every string that
 * deserializes into a parameter is added, and failed strings are skipped. Only a missing table
 * returns false; otherwise the window opens, even when the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Viewer;
using DataTable=System.Data.DataTable;
using DataRow=System.Data.DataRow;

namespace Evdania.Extran.Gui
{
    public class ShowMessdatenImportParameter : IExport
    {
        public ShowMessdatenImportParameter()
        {
        }

        public bool SimpleExport(DirectDatabase datenbank)
        {
            DataTable dataTable = datenbank.GetTable("EVDANIA$VARIABLEN", "Name", "MessdatenImport");
            if (dataTable == null)
            {
                return false;
            }
            var list = new List<MessdatenImportParameter>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // The blob is cast straight to a byte array, so a row whose InhaltListe is not a
                // byte array throws here.
                var strings = BLOBConverter.BLOB2ListString((byte[]) dataRow["InhaltListe"]);
                foreach (string str in strings)
                {
                    Exception exception = null;
                    MessdatenImportParameter mp = null;
                    if (MessdatenImportParameter.Deserialize(str, out mp, out exception))
                    {
                        list.Add(mp);
                    }
                }
            }
            var frm = new FrmMessdatenImportParameter(list, datenbank.Basename);
            // Show returns at once, so the method reports success as soon as the window is open.
            frm.Show();
            return true;
        }
    }
}
