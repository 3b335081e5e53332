/*
 * Writes the current project settings to a file. btnGo_Click copies the editable fields into the
 * settings object, then hands it, the ".prjcfg" extension, the typed name and the save dialog to
 * Projekteinstellung.SaveProjekteinstellungsdatei.
 */
using System;
using Northwoods.Go;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
    public partial class FrmProjEinstellungenSave : FrmProjekteinstellungen
    {
        public FrmProjEinstellungenSave()
        {
            InitializeComponent();
        }

        public FrmProjEinstellungenSave(Projekteinstellung projEinstellung, GoView netzAnsicht, string programmname)
            :base(netzAnsicht)
        {
            InitializeComponent();
            this.projekteinstellung = projEinstellung;
            this.aktuellesProdukt = programmname;
        }

        protected override void btnGo_Click(object sender, EventArgs e)
        {
            // The fields are copied into the object before saving, so the file gets what the user
            // typed rather than the values shown when the dialog opened.
            projekteinstellung.Dateiname = this.tbDateiname.Text;
            projekteinstellung.Projektbezeichnung = this.tbProjBezeichnung.Text;
            projekteinstellung.Kommentar = this.tbKommentar.Text;
            projekteinstellung.IgnoreKoordinate0 = cbIgnoreKoordinate0.Checked;
            // The returned name replaces the one shown in the box.
            this.tbDateiname.Text = Projekteinstellung.SaveProjekteinstellungsdatei(projekteinstellung, ".prjcfg", this.tbDateiname.Text, this.saveFileDialog1);
            this.DialogResult = DialogResult.OK;         
        }

        protected override void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile,
                HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.ProjEinstellSpeichern);
        }

        private void FrmProjEinstellungenSave_Load(object sender, EventArgs e)
        {
            this.btnGo.Text = Properties.Resources.Speichern;
            FrmProjEinstellungen_Load(sender,e);
        }

        protected override void btnSelect_Click(object sender, EventArgs e)
        {
            showSaveFileDialog();          
        }

        private void showSaveFileDialog()
        {
            this.saveFileDialog1.FileName = this.tbDateiname.Text;
            this.saveFileDialog1.Title = Properties.Resources.OpenProjFileTitle;
            this.saveFileDialog1.Filter = Properties.Resources.OpenProjFileFilter;
            // Cancelling the picker keeps the name already in the box.
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.tbDateiname.Text = this.saveFileDialog1.FileName;
            }
        }
    }
}
