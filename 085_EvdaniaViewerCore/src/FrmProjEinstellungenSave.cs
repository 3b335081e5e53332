using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Properties;
using System;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// represents the projectsettingsdialog
    /// </summary>
    public partial class FrmProjEinstellungenSave : FrmProjekteinstellungen
    {
        // <summary>
        /// the save filedialog 
        /// </summary>
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Leaves projekteinstellung and aktuellesProdukt unset. btnGo_Click needs the other
        /// constructor.
        /// </summary>
        public FrmProjEinstellungenSave()
        {
            InitializeComponent();
        }

        /// <summary>
        /// constructor
        /// </summary>
        public FrmProjEinstellungenSave(Projekteinstellung projEinstellung, string programmname)
        {
            InitializeComponent();
            projekteinstellung = projEinstellung;
            aktuellesProdukt = programmname;
        }

        /// <summary>
        /// saves the current settings
        /// </summary>       
        protected override void btnGo_Click(object sender, EventArgs e)
        {
            // With real names
            projekteinstellung.Dateiname = tbDateiname.Text;
            // The dialog's values are copied into the settings before the save call, so the file
            // holds them. The file name is taken before the save may replace the text box value.
            projekteinstellung.Projektbezeichnung = tbProjBezeichnung.Text;
            projekteinstellung.Kommentar = tbKommentar.Text;
            projekteinstellung.IgnoreKoordinate0 = this.cbIgnoreKoordinate0.Checked;

            // Save file
            tbDateiname.Text = Projekteinstellung.SaveProjekteinstellungsdatei(projekteinstellung, ".prjcfg", tbDateiname.Text, saveFileDialog1);

            // indicates that click on go was successful and the form can be closed
            this.DialogResult = DialogResult.OK;
        }

        protected override void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.ProjEinstellSpeichern);
        }

        private void FrmProjEinstellungenSave_Load(object sender, EventArgs e)
        {
            this.btnGo.Text = Resources.Speichern;
            this.FrmProjEinstellungen_Load(sender, e);
        }

        /// <summary>
        /// shows a filedialog to select save-position
        /// select save and showing the result is done
        /// by the base class
        /// </summary>
        protected override void btnSelect_Click(object sender, EventArgs e)
        {
            showSaveFileDialog();
        }

        /// <summary>
        /// shows a filedialog to select save position
        /// the suggestion for the save-position and the
        /// filename is the text of tbFilename
        /// </summary>
        private void showSaveFileDialog()
        {
            // Initial-Filename and Path
            this.saveFileDialog1.FileName = tbDateiname.Text;
            // The dialog opens with the name already in the text box.
            this.saveFileDialog1.Title = Resources.OpenProjFileTitle;
            this.saveFileDialog1.Filter = Resources.OpenProjFileFilter;

            // Show Dialog
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The text box changes only on OK. Cancelling keeps the earlier name.
                tbDateiname.Text = this.saveFileDialog1.FileName;
            }
        }
    }
}
