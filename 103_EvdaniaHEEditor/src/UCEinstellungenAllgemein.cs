/*
 * Provides a settings page with one checkbox bound to EditorEinst.ShowMenueAktion and a button
 * that restores the example files in the user directory from the installation copy. Load copies
 * the setting into the checkbox and marks the page as loaded. Each later checkbox change writes
 * straight back to EditorEinst, and Save writes it to disk only after Load has run. The button
 * checks that the installation copy exists, asks before replacing an existing user copy, and
 * refuses while the file named in the main window title is one of the user example files.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;
using HelperClass = Evdania.HE_Editor.Core.HelperClass;

namespace Evdania.HE_Editor
{
    public partial class UCEinstellungenAllgemein : UserControl, ISettingsUserControl
    {
        /// <summary>
        /// Set only by Load, so Save leaves the settings file untouched when the page was never
        /// shown.
        /// </summary>
        private bool m_bWasLoaded;


        public UCEinstellungenAllgemein()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before the control loads, because Load, the checkbox handler and Save
        /// all dereference it.
        /// </summary>
        public EditorEinstellungen EditorEinst { get; set; }

        private void UCEinstellungenAllgemein_Load(object sender, EventArgs e)
        {
            m_bWasLoaded = true;

            // Assigning Checked can raise CheckedChanged, which writes the same value back to
            // EditorEinst.
            chkShowAktionMenue.Checked = EditorEinst.ShowMenueAktion;
        }

        private void chkShowAktionMenue_CheckedChanged(object sender, EventArgs e)
        {
            // The in-memory setting changes at once; it reaches disk only through Save.
            EditorEinst.ShowMenueAktion = chkShowAktionMenue.Checked;
        }

        private void btnBeispieldatenAkt_Click(object sender, EventArgs e)
        {
            // Vorhandensein der Beispieldaten in Installation prüfen
            string strBeispieldatenInst = HelperClass.GetDirectoryInstallExampleFiles();
            if (!Directory.Exists(strBeispieldatenInst))
            {
                MessageBox.Show(Resources.BeispieldatenFehlenInInstall,
                                Resources.FehlendeDaten, MessageBoxButtons.OK);
                return;
            }

            // Verzeichnis im User prüfen.
            string strBeispieldaten = HelperClass.GetDirectoryUserExampleFiles();
            bool bExists = Directory.Exists(strBeispieldaten);
            // Stays Ignore when no user copy exists, because then no question is asked.
            var dr = DialogResult.Ignore;
            if (bExists)
            {   // Beispieldaten im User-Dir vorhanden -> Rückfrage ob löschen und neu schreiben wollen
                dr = MessageBox.Show(String.Format(Resources.BeispieldatenAkt_1, strBeispieldaten),
                                Resources.Frage, MessageBoxButtons.YesNo);
            }

            // Proceeds when there is no user copy or the user answered Yes; a No falls through to
            // the stop message below.
            if (bExists == false || dr == DialogResult.Yes)
            {
                // The title with its prefix removed is taken as the path of the open file and is
                // compared by exact string equality with the paths that GetFiles returns.
                string strFile = EditorManager.MainWindow.Text.Replace("HE-Editor - ", "");
                FileInfo fi = new FileInfo(strFile);
                string[] files = null;
                if (Directory.Exists(strBeispieldaten))
                {
                    files = Directory.GetFiles(strBeispieldaten, "*.idbf", SearchOption.AllDirectories);
                }
                // If the open file is among the user example files, only a message is shown and
                // nothing is deleted or copied.
                if (files != null && files.Contains(strFile))
                {
                    MessageBox.Show(
                        Resources.BeispieldatenAkt_21 + "\n" +
                        Resources.BeispieldatenAkt_22, Resources.Information,
                        MessageBoxButtons.OK);
                }
                else
                {                    
                    HelperClass.DeleteExampleFilesInUserDirectory();

                    // The page's own parent form is preferred as the owner for the copy; the main
                    // window's form is used only when the page has none.
                    Form form = (this.ParentForm != null ? this.ParentForm : EditorManager.MainWindow.getParentForm());
                    HelperClass.CopyExampleFilesOnce(form, true);

                    MessageBox.Show(Resources.BeispieldatenAkt_Done, Resources.Information);
                }
            }
            else if (dr != DialogResult.Yes)
            {
                MessageBox.Show(Resources.BeispieldatenAkt_Stop, Resources.Information);
            }
        }
               
        #region ISettingsUserControl Members

        public string GetProgName()
        {
            return string.Empty;
        }

        public bool Save()
        {
            if (this.m_bWasLoaded)
            {
                EditorEinst.ShowMenueAktion = chkShowAktionMenue.Checked;
                EditorEinst.Save(EditorManager.Manager.LocalAppDataPath);
            }
            return true;
        }

        public bool Check()
        {
            return true;
        }

        #endregion

    }


}
