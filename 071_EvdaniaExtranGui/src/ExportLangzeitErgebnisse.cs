/*
 * Shows the long-term results export dialog and writes the chosen evaluation as CSV through
 * ExportLangzeitHylCSV. The first long-term parameter set, if any, presets the dialog's Art before
 * it is shown.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.Net;
using Evdania.Viewer;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using System.Linq;

namespace Evdania.Extran.Gui
{
    public class ExportLangzeitErgebnisse : IExport
    {
        public bool SimpleExport(DirectDatabase datenbank)
        {
            // When no LangzeitParametersatzDO exists, FirstOrDefault yields null and the dialog
            // keeps its default Art.
            LangzeitParametersatzDO parLz = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitParametersatzDO>(datenbank).FirstOrDefault();
            FrmExportLangzeitErgebnisse f = new FrmExportLangzeitErgebnisse();
            if (parLz != null)
                f.Art = parLz.Art;
            if (f.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                    // The file name, the evaluation and the kind of verification all come from the
                    // confirmed dialog.
                    ExportLangzeitHylCSV e = new ExportLangzeitHylCSV(datenbank, f.txtDateiname.Text, f.Auswertung, f.ArtNachweis);
                    e.Exportieren();
                }
                finally
                {
                    Application.OpenForms[0].Cursor = Cursors.Default;
                }
            }
            // The result is false in every case, including after a completed export.
            return false;
        }

    }
}
