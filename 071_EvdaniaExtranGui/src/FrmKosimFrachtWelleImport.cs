/*
 * Asks for a shaft name, a wave file and a result database for a KOSIM load wave import. The file
 * buttons only fill the text boxes. On OK, Check validates the three fields and copies them into
 * Schacht, Wellendatei and Ergebnisdatei, which the caller reads once the dialog returns OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Gui.Properties;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
    public partial class FrmKosimFrachtWelleImport : Form
    {
        /// <summary>
        /// Get/Set die Datei mit den Ergebnisdaten.
        /// </summary>
        public string Ergebnisdatei { get; set; }

        /// <summary>
        /// Get/Set die Datei mit den WellenDaten.
        /// </summary>
        public string Wellendatei { get; set; }

        /// <summary>
        /// Get/Set Schachtname.
        /// </summary>
        public string Schacht { get; set; }

        public FrmKosimFrachtWelleImport()
        {
            InitializeComponent();
        }

        private void btnSelectErgebnisdatei_Click(object sender, EventArgs e)
        {
            SaveFileDialog pSaveFileDialog = new SaveFileDialog();

            // The dialog starts with the path from txtDateiname, the wave file field.
            pSaveFileDialog.FileName = txtDateiname.Text;
            pSaveFileDialog.Filter = EvdaniaInfo.ResultDatabaseFilter;
            pSaveFileDialog.OverwritePrompt = true;

            if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtDatenbank.Text = pSaveFileDialog.FileName;
            }
        }

        private void btnSelectWellendatei_Click(object sender, EventArgs e)
        {
            OpenFileDialog pOpenFileDialog = new OpenFileDialog();
            pOpenFileDialog.Filter = "*.lfd|*.lfd|*.*|*.*";
            pOpenFileDialog.FilterIndex = 0;

            if (pOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtDateiname.Text = pOpenFileDialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed check closes nothing and shows no message; the dialog simply stays open.
            if (Check())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Each property is set as soon as its field passes, so a failure part way leaves earlier
        /// ones assigned: with a shaft name entered but no wave file, Schacht is set while
        /// Wellendatei and Ergebnisdatei keep their earlier values.
        /// </summary>
        private bool Check()
        {
            if (string.IsNullOrEmpty(txtSchacht.Text))
            {
                return false;
            }
            Schacht = txtSchacht.Text;

            if (string.IsNullOrEmpty(txtDateiname.Text))
                return false;
            FileInfo pFileInfoWelle = new FileInfo(txtDateiname.Text);
            if (!pFileInfoWelle.Exists)
                return false;
            Wellendatei = txtDateiname.Text;

            if (string.IsNullOrEmpty(txtDatenbank.Text))
                return false;
            FileInfo pFileInfoErg = new FileInfo(txtDatenbank.Text);

            // Only the folder has to exist here; the database file itself may still be new.
            if (!pFileInfoErg.Directory.Exists)
                return false;
            Ergebnisdatei = txtDatenbank.Text;

            return true;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.ImportKosimFrachtWelle);
        }
    }
}
