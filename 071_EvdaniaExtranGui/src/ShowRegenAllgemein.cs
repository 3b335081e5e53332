/*
 * Shows the dialog for general rainfall values of the given database and returns the table it
 * built when the user confirms with OK. Cancelling yields null, and the axis description is passed
 * through unchanged.
 */
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Viewer;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// keine Zeitreihe, sondern flächenspezifische allgmeine Regenwerte (Einzelwert)
    /// </summary>
    public class ShowRegenAllgemein : IExtras
    {
        public System.Data.DataTable GetTable(DirectDatabase datenbank)
        {
            FrmRegenAllgemein frm = new FrmRegenAllgemein(datenbank);
            IconHelper.SetDialogIconAndShowInTaskbar(frm);
            // Unlike the wave, substance and snow wrappers, this method catches no exception, so
            // errors from the dialog reach the caller.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                return frm.Tabelle;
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
