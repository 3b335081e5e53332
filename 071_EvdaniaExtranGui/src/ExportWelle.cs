/*
 * Writes a wave file for the open database to the path chosen in FrmExportWelle, using a fresh
 * ExtranIOManager. A wait cursor is shown while the file is written.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Viewer;
using Evdania.Extran.Database;

namespace Evdania.Extran.Gui
{
    public class ExportWelle : IExport
    {
        public bool SimpleExport(DirectDatabase datenbank)
        {
            FrmExportWelle form = new FrmExportWelle();
            if (form.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                    ExtranIOManager ioManager = new ExtranIOManager();
                    // The database is passed in directly, so the manager is not filled from it
                    // first.
                    ioManager.Export.Wellendatei(datenbank, form.txtDateiname.Text);
                }
                finally
                {
                    Application.OpenForms[0].Cursor = Cursors.Default;
                }
            }
            // The result is false whether or not the file was written.
            return false;
        }
    }
}
