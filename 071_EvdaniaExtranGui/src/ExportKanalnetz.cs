/*
 * Exports the sewer network of the open database as a network file or as an MDB, depending on the
 * format index chosen in FrmExportKanalnetz. An ExtranIOManager is filled either from the report
 * database or from the same file opened as a model database. The chosen export is then written and
 * both database connections are closed.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Viewer;
using Evdania.Extran.Database;

namespace Evdania.Extran.Gui
{
    public class ExportKanalnetz:IExport
    {
        public bool SimpleExport(DirectDatabase datenbank)
        {
            FrmExportKanalnetz form = new FrmExportKanalnetz();
            if (form.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ExtranIOManager extranManager = null;
                    Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                    
                    // The presence of program info for "HE-Modell" selects the source. When it is
                    // null, the network is read from the report database. Otherwise the file is
                    // reopened as a model database and read from there.
                    var prog = datenbank.GetProgInfo("HE-Modell");
                    extranManager = new ExtranIOManager();
                    if (prog == null)
                    {
                        extranManager.ExtranSystem.FillFromReportDatabase(datenbank);
                    }
                    else
                    {
                        extranManager.ExtranSystem.OpenModelDatabaseForImport(datenbank.DatabaseName, true);
                        extranManager.ExtranSystem.FillFromModelDatabase();
                    }


                    // Index 0 writes a network file and index 1 an MDB. Any other index writes
                    // nothing, but the connections are still closed.
                    switch (form.cbFormat.SelectedIndex)
                    {
                        case 0:
                            extranManager.Export.Netzdatei(form.txtDateiname.Text);
                            break;
                        case 1:
                            extranManager.Export.NetzMdb(form.txtDateiname.Text);
                            break;
                    }
                    // Both disconnect calls run whichever source was used. They are skipped if the
                    // export throws, because they sit inside the try block.
                    extranManager.ExtranSystem.DisconnectReportDatabase();
                    extranManager.ExtranSystem.DisconnectModelDatabase();
                }
                finally
                {
                    Application.OpenForms[0].Cursor = Cursors.Default;
                }
            }
            // The method returns false whether the dialog was confirmed or cancelled.
            return false;

        }
    }
}
