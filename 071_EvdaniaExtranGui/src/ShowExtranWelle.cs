/*
 * Shows the wave selection dialog for the given database and returns the table the dialog built
 * once the user confirms with OK. The axis description is passed through unchanged.
 */
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.Viewer;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Extran.Gui
{
    public class ShowExtranWelle : IExtras
    {
        public System.Data.DataTable GetTable(DirectDatabase datenbank)
        {
            try
            {
                var frm = new FrmWelleExtranAuswahl(datenbank);
                IconHelper.SetDialogIconAndShowInTaskbar(frm);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    return frm.Tabelle;
                }
            }
            catch (EvdaniaImportException ex)
            {
                // An EvdaniaImportException from building or showing the dialog is displayed in a
                // message box. The method then falls through to return null, the same result as
                // cancelling the dialog.
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        public System.Data.DataTable GetTable(DirectDatabase datenbank, string was, DateTime? von, DateTime? bis)
        {
            throw new NotImplementedException();
        }

        public XmlNode GetYAchse(XmlNode achse)
        {
            return achse; 
        }
    }
}
