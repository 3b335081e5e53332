/*
 * Shows the export dialog for evaluation results and, after the user confirms, runs
 * ExportHydBewertungIsy06 with the file name, evaluation kind and norm chosen in the dialog. The
 * first long-term parameter set in the database, if there is one, presets the dialog's Art.
 */
using System.Linq;
using Evdania.Extran.Data.Net;
using Evdania.Viewer;
using Evdania.Extran.Database;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.Extran.Gui
{
    public class ExportBewertungIsy06 : IExport
    {
        public bool SimpleExport(DirectDatabase datenbank)
        {
            // Only the first LangzeitParametersatzDO is used. When there is none, the dialog keeps
            // its own default Art.
            LangzeitParametersatzDO parLz = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitParametersatzDO>(datenbank).FirstOrDefault();
            FrmExportBewertungIsy06 f = new FrmExportBewertungIsy06();
            if (parLz != null)
                f.Art = parLz.Art;
            if (f.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The wait cursor is set on the first open form and is reset in the finally
                    // block, even if the export throws.
                    Application.OpenForms[0].Cursor = Cursors.WaitCursor;
                    ExportHydBewertungIsy06 e = new ExportHydBewertungIsy06(datenbank, f.txtDateiname.Text, f.ArtAuswertung, f.Norm);
                    e.Exportieren();
                }
                finally
                {
                    Application.OpenForms[0].Cursor = Cursors.Default;
                }
            }
            // The result is false whether the dialog was confirmed or cancelled.
            return false;
        }
    }
}
