/*
 * Checks the source file and target database names typed into two text boxes before an import. It
 * shows a message box and returns false at the first problem it finds. As a side effect, it may
 * rewrite the database box so the name ends in .idbr.
 */
using Evdania.Extran.Gui.Properties;
using System;
using System.Linq;

using System.Windows.Forms;
using Evdania.Viewer;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
    class HelperClass
    {
        internal static bool ValidateDateinamen(TextBox txtDateiname, TextBox txtDatenbank, string dialogTitel, bool isIDBFNameBestaetigt, bool warnungDBexistiert)
        {
            if (txtDateiname.Text.Length == 0)
            {
                MessageBox.Show(Resources.DateinameFehlt, dialogTitel);
                return false;
            }
            if (!System.IO.File.Exists(txtDateiname.Text))
            {
                MessageBox.Show(string.Format(Resources.DateiExistiertNicht, txtDateiname.Text), dialogTitel);
                return false;
            }
            if (txtDatenbank.Text.Length == 0)
            {
                MessageBox.Show(Resources.DBNameFehlt, dialogTitel);
                return false;
            }
            // The extension is added in the text box itself, so the caller later reads the
            // completed name. The check ignores case, so a name such as netz.IDBR is kept as is.
            if (!txtDatenbank.Text.ToLower().EndsWith(".idbr"))
            {
                txtDatenbank.Text += ".idbr";
            }

            string pfad = "";
            // A name without a backslash is taken to lie next to the source file. For example,
            // source daten\netz.dat with database netz.idbr checks daten\netz.idbr.
            if (!txtDatenbank.Text.Contains("\\"))
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(txtDateiname.Text);
                pfad = fileInfo.DirectoryName + "\\";
            }

            // Overwrite confirmation is asked only when warnings are requested and the name was
            // not already confirmed. No returns false; Yes falls through to true.
            if (warnungDBexistiert && System.IO.File.Exists(pfad + txtDatenbank.Text)
                && !isIDBFNameBestaetigt)
            {
                if (MessageBox.Show(string.Format(Resources.IDBFBereitsVorhanden, txtDatenbank.Text), dialogTitel, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }



    }
}
