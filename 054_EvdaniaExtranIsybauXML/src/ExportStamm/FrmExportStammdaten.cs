/*
 * Modal dialog that collects the settings for a master-data export: the target XML file, whether
 * profile IDs are kept, and the ISYBAU norm the caller passes in. The caller shows it, checks
 * DialogResult for OK, then reads DateiName, ProfilIdsBehalten and Norm. The export and abort
 * buttons only set that result and close.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Gui.Controls;
using System.IO;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
    public partial class FrmExportStammdaten : FrmBasis
    {
        private IsyBauNorm m_norm;

        public FrmExportStammdaten(IsyBauNorm norm)
        {
            InitializeComponent();

            m_norm = norm;
            // Only the 2006 and 2013 norms change the title, by replacing the placeholder "ISYBAU
            // XML" in the resource text with the year; any other norm leaves the title unchanged.
            switch (norm)
            {
                case IsyBauNorm.ISYBAU_2006:
                    Text = Text.Replace("ISYBAU XML", "ISYBAU 2006");
                    break;
                case IsyBauNorm.ISYBAU_2013:
                    Text = Text.Replace("ISYBAU XML", "ISYBAU 2013");
                    break;
            }
        }

        public string DateiName
        {
            get
            {
                return txtDateiname.Text;
            }
        }

        public bool ProfilIdsBehalten
        {
            get
            {
                return chkKeepProfilIds.Checked;
            }
        }

        public IsyBauNorm Norm
        {
            get { return m_norm; }
        }

        private void cmdDatei_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = Resources.DateiFilterXML;
            // An existing path seeds the dialog, split into file name and folder, so it reopens
            // where the user last chose.
            if (!string.IsNullOrEmpty(txtDateiname.Text))
            {
                FileInfo fi = new FileInfo(txtDateiname.Text);
                dlg.FileName = fi.Name;
                dlg.InitialDirectory = fi.DirectoryName;
            }
            // The text box is overwritten only on OK; cancelling keeps the previous name.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtDateiname.Text = dlg.FileName;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.ISYBAU2006DatenExportieren);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // The dialog result is what the caller reads, so it must be set before Close.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
