/*
 * Lets the user pick a result format and target file in FrmExportExtranErgebnisse, then dispatches
 * to the matching exporter while a wait cursor is shown. The dialog's format index selects among
 * CSV, SER, E&Y, four ISYBAU norms and HE-Viewer FREE. The method returns true only when the
 * dialog was confirmed and the switch finished without an exception.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.Net;
using Evdania.Viewer;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
    public class ExportExtranErgebnisse : IExport
    {
        public bool SimpleExport(DirectDatabase datenbank)
        {
            bool exportErfolgt = false;

            // The proposed file name starts out as the database's own name.
            var f = new FrmExportExtranErgebnisse {FileName = datenbank.DatabaseName};
            if (f.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                    // The cases follow the order of entries in cbFormat, so reordering that list
                    // changes which exporter runs.
                    switch (f.cbFormat.SelectedIndex)
                    {
                        case 0: // CSV
                        {
                            // Only the CSV export takes the option that limits output to the
                            // running hydrograph output.
                            var exportErgebnisCSV = new ExportErgebnisCSV(datenbank, f.txtDateiname.Text) 
                                {NurLaufendeAusgabe = f.chkNurGanglinienausgabe.Checked};
                            exportErgebnisCSV.Exportieren();
                            break;
                        }

                        case 1: // SER
                            // The SER exporter receives "EXTRAN" as its third argument, while the
                            // Zebev export passes "ZEBEV" at the same place.
                            new ExportErgebnisSer(datenbank, f.txtDateiname.Text, "EXTRAN").Exportieren();
                            break;
                        case 2: // E&Y
                            new ExportErgebnisEY(datenbank, f.txtDateiname.Text).Exportieren();
                            break;
                        case 3: // ISYBAU 2006
                            // Cases 3 to 6 build the same exporter and differ only in the
                            // IsyBauNorm passed with the run name.
                            new ExportErgebnisIsy06(datenbank, f.txtDateiname.Text, IsyBauNorm.Isybau2006, f.Rechenlaufbezeichnung).Exportieren();
                            break;
                        case 4: // ISYBAU 2013
                            new ExportErgebnisIsy06(datenbank, f.txtDateiname.Text, IsyBauNorm.Isybau2013, f.Rechenlaufbezeichnung).Exportieren();
                            break;
                        case 5: // ISYBAU 2017
                            new ExportErgebnisIsy06(datenbank, f.txtDateiname.Text, IsyBauNorm.Isybau2017, f.Rechenlaufbezeichnung).Exportieren();
                            break;
                        case 6: // ISYBAU 2024
                            new ExportErgebnisIsy06(datenbank, f.txtDateiname.Text, IsyBauNorm.Isybau2024, f.Rechenlaufbezeichnung).Exportieren();
                            break;
                        case 7: // HE-Viewer FREE
                            ExportHeViewerFree.Exportieren(datenbank, f.txtDateiname.Text);
                            break;
                    }
                    // This is reached even if the index matches no case. An exception skips it and
                    // propagates after the cursor is restored.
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
