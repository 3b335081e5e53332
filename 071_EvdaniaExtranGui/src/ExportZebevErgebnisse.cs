/*
 * Lets the user choose a format for pollution load results in FrmExportZebevErgebnisse and runs
 * the exporter that matches the selected index while a wait cursor is shown. The method returns
 * true when the dialog was confirmed and the switch finished without an exception.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.Net;
using Evdania.Viewer;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
    public class ExportZebevErgebnisse : IExport
    {
        public bool SimpleExport(DirectDatabase datenbank)
        {
            bool exportErfolgt = false;

            FrmExportZebevErgebnisse f = new FrmExportZebevErgebnisse();
            if (f.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                    // Index 0 writes CSV and index 1 writes SER tagged "ZEBEV". Index 2 uses
                    // ExportZebevCSV and index 3 ExportErgebnisEY. Indices 4 and 5 differ only in
                    // the IsyBauNorm passed.
                    switch (f.cbFormat.SelectedIndex)
                    {
                        case 0: // csv
                            // The CSV exporter is built without the running output option used by
                            // the EXTRAN export.
                            ExportErgebnisCSV e = new ExportErgebnisCSV(datenbank, f.txtDateiname.Text);
                            e.Exportieren();
                            break;
                        case 1: // SER
                            ExportErgebnisSer s = new ExportErgebnisSer(datenbank, f.txtDateiname.Text, "ZEBEV");
                            s.Exportieren();
                            break;
                        case 2: // E&Y
                            ExportZebevCSV ey = new ExportZebevCSV(datenbank, f.txtDateiname.Text);
                            ey.Exportieren();
                            break;
                        case 3:  // MDB
                            ExportErgebnisEY mdb = new ExportErgebnisEY(datenbank, f.txtDateiname.Text);
                            mdb.Exportieren();
                            break;
                        case 4:  // ISYBAU 2006
                            ExportErgebnisIsy06 is2001 = new ExportErgebnisIsy06(datenbank, f.txtDateiname.Text, IsyBauNorm.Isybau2006, f.Rechenlaufbezeichnung);
                            is2001.Exportieren();
                            break;
                        case 5:  // ISYBAU 2013
                            ExportErgebnisIsy06 is2006 = new ExportErgebnisIsy06(datenbank, f.txtDateiname.Text, IsyBauNorm.Isybau2013, f.Rechenlaufbezeichnung);
                            is2006.Exportieren();
                            break;
                    }
                    // This is also reached for an index outside 0 to 5. An exception skips it and
                    // propagates once the finally block has reset the cursor.
                    exportErfolgt = true;
                }
                finally
                {
                    Application.OpenForms[0].Cursor = Cursors.Default;
                }
            }

            return exportErfolgt;
        }

    }
}
