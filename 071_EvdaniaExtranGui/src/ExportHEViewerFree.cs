/*
 * Exports the open database in HE-Viewer FREE form to a file the user picks in a save dialog. The
 * dialog opens in the database's folder with a name derived from the database file. It returns
 * true only after ExportHeViewerFree.Exportieren has completed without an exception.
 */
using System.IO;
using System.Windows.Forms;
using Evdania.Extran.Data.Net;
using Evdania.Viewer;
using Evdania.Extran.Database;

namespace Evdania.Extran.Gui
{
    public class ExportHEViewerFree : IExport
    {
        public bool SimpleExport(DirectDatabase datenbank)
        {
            bool exportErfolgt = false;

            string filename = datenbank.DatabaseName;
            string dir = Path.GetDirectoryName(filename);

            FileInfo fileInfo = new FileInfo(filename);
            string name = fileInfo.Name;
            // For example, a database file named model.db gives the proposed name
            // model_HEViewerFree.db, so the original extension is kept.
            name = Path.GetFileNameWithoutExtension(name) + "_HEViewerFree" + Path.GetExtension(name);
            
            var saveFileDialog = new SaveFileDialog { InitialDirectory = dir, 
                FileName = name, 
                Title = "Export HE-Viewer FREE" };
            
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                    ExportHeViewerFree.Exportieren(datenbank, saveFileDialog.FileName);
                    // This stays false when the dialog is cancelled or when the export throws,
                    // because the exception passes through the finally block.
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
