using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Evdania.Gui.Controls;

using Evdania.Gui.Forms;
namespace Evdania.HE_Editor
{
    public partial class FrmGerinne
    {
        #region Felder

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip ContMenuDiagramm;
        private System.Windows.Forms.ToolStripMenuItem mnuNeuPunkt;
        private EvdaniaProfilView GoView1;
        private UCProfil ucProfil1;
        private EvdaniaUserControl ctlNKanal;
        private EvdaniaUserControl ctlNLinks;
        private EvdaniaUserControl ctlNRechts;
        private EvdaniaUserControl ctlUebergangLinks;
        private EvdaniaUserControl ctlUebergangRechts;
        private GroupBox gbRauigkeitsbeiwerte;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGerinne));
            this.ContMenuDiagramm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNeuPunkt = new System.Windows.Forms.ToolStripMenuItem();
            this.GoView1 = new Evdania.Gui.Controls.EvdaniaProfilView();
            this.ucProfil1 = new Evdania.Gui.Controls.UCProfil();
            this.ctlNKanal = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ctlNLinks = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ctlNRechts = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ctlUebergangLinks = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ctlUebergangRechts = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbRauigkeitsbeiwerte = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.gbRauigkeitsbeiwerte.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSource1
            // 
            this.bindingSource1.CurrentChanged += new System.EventHandler(this.bindingSource1_CurrentChanged);
            this.bindingSource1.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSource1_AddingNew);
            this.bindingSource1.CurrentItemChanged += new System.EventHandler(this.bindingSource1_CurrentItemChanged);
            // 
            // errorProviderLabel1
            // 
            resources.ApplyResources(this.errorProviderLabel1, "errorProviderLabel1");
            // 
            // ContMenuDiagramm
            // 
            this.ContMenuDiagramm.Name = "ContMenuDiagramm";
            resources.ApplyResources(this.ContMenuDiagramm, "ContMenuDiagramm");
            // 
            // mnuNeuPunkt
            // 
            this.mnuNeuPunkt.Name = "mnuNeuPunkt";
            resources.ApplyResources(this.mnuNeuPunkt, "mnuNeuPunkt");
            // 
            // GoView1
            // 
            this.GoView1.ArrowMoveLarge = 10F;
            this.GoView1.ArrowMoveSmall = 1F;
            this.GoView1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.GoView1, "GoView1");
            this.GoView1.Name = "GoView1";
            // 
            // ucProfil1
            // 
            resources.ApplyResources(this.ucProfil1, "ucProfil1");
            this.ucProfil1.IsGerinne = true;
            this.ucProfil1.Name = "ucProfil1";
            // 
            // ctlNKanal
            // 
            resources.ApplyResources(this.ctlNKanal, "ctlNKanal");
            this.ctlNKanal.DataMember = "NKanalAnzeige";
            this.ctlNKanal.DisplayName = "Hauptgerinne";
            this.ctlNKanal.FillComboWithChild = false;
            this.ctlNKanal.GesamteBreite = false;
            this.ctlNKanal.IndexDataControl = 4;
            this.ctlNKanal.IstDateinameExport = false;
            this.ctlNKanal.IstDateinameImport = false;
            this.ctlNKanal.KeineEinheit = false;
            this.ctlNKanal.Multiline = false;
            this.ctlNKanal.Name = "ctlNKanal";
            this.ctlNKanal.RefCombo_EntityInListCondition = null;
            this.ctlNKanal.ReferenzAlsCombobox = false;
            this.ctlNKanal.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ctlNLinks
            // 
            resources.ApplyResources(this.ctlNLinks, "ctlNLinks");
            this.ctlNLinks.DataMember = "NLinksAnzeige";
            this.ctlNLinks.DisplayName = "Vorland links";
            this.ctlNLinks.FillComboWithChild = false;
            this.ctlNLinks.GesamteBreite = false;
            this.ctlNLinks.IndexDataControl = 4;
            this.ctlNLinks.IstDateinameExport = false;
            this.ctlNLinks.IstDateinameImport = false;
            this.ctlNLinks.KeineEinheit = false;
            this.ctlNLinks.Multiline = false;
            this.ctlNLinks.Name = "ctlNLinks";
            this.ctlNLinks.RefCombo_EntityInListCondition = null;
            this.ctlNLinks.ReferenzAlsCombobox = false;
            this.ctlNLinks.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ctlNRechts
            // 
            resources.ApplyResources(this.ctlNRechts, "ctlNRechts");
            this.ctlNRechts.DataMember = "NRechtsAnzeige";
            this.ctlNRechts.DisplayName = "Vorland rechts";
            this.ctlNRechts.FillComboWithChild = false;
            this.ctlNRechts.GesamteBreite = false;
            this.ctlNRechts.IndexDataControl = 4;
            this.ctlNRechts.IstDateinameExport = false;
            this.ctlNRechts.IstDateinameImport = false;
            this.ctlNRechts.KeineEinheit = false;
            this.ctlNRechts.Multiline = false;
            this.ctlNRechts.Name = "ctlNRechts";
            this.ctlNRechts.RefCombo_EntityInListCondition = null;
            this.ctlNRechts.ReferenzAlsCombobox = false;
            this.ctlNRechts.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ctlUebergangLinks
            // 
            resources.ApplyResources(this.ctlUebergangLinks, "ctlUebergangLinks");
            this.ctlUebergangLinks.DataMember = "UebergangLinks";
            this.ctlUebergangLinks.DisplayName = null;
            this.ctlUebergangLinks.FillComboWithChild = false;
            this.ctlUebergangLinks.GesamteBreite = false;
            this.ctlUebergangLinks.IndexDataControl = 3;
            this.ctlUebergangLinks.IstDateinameExport = false;
            this.ctlUebergangLinks.IstDateinameImport = false;
            this.ctlUebergangLinks.KeineEinheit = false;
            this.ctlUebergangLinks.Multiline = false;
            this.ctlUebergangLinks.Name = "ctlUebergangLinks";
            this.ctlUebergangLinks.RefCombo_EntityInListCondition = null;
            this.ctlUebergangLinks.ReferenzAlsCombobox = false;
            this.ctlUebergangLinks.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ctlUebergangRechts
            // 
            resources.ApplyResources(this.ctlUebergangRechts, "ctlUebergangRechts");
            this.ctlUebergangRechts.DataMember = "UebergangRechts";
            this.ctlUebergangRechts.DisplayName = null;
            this.ctlUebergangRechts.FillComboWithChild = false;
            this.ctlUebergangRechts.GesamteBreite = false;
            this.ctlUebergangRechts.IndexDataControl = 3;
            this.ctlUebergangRechts.IstDateinameExport = false;
            this.ctlUebergangRechts.IstDateinameImport = false;
            this.ctlUebergangRechts.KeineEinheit = false;
            this.ctlUebergangRechts.Multiline = false;
            this.ctlUebergangRechts.Name = "ctlUebergangRechts";
            this.ctlUebergangRechts.RefCombo_EntityInListCondition = null;
            this.ctlUebergangRechts.ReferenzAlsCombobox = false;
            this.ctlUebergangRechts.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // gbRauigkeitsbeiwerte
            // 
            resources.ApplyResources(this.gbRauigkeitsbeiwerte, "gbRauigkeitsbeiwerte");
            this.gbRauigkeitsbeiwerte.Controls.Add(this.ctlNRechts);
            this.gbRauigkeitsbeiwerte.Controls.Add(this.ctlNLinks);
            this.gbRauigkeitsbeiwerte.Controls.Add(this.ctlNKanal);
            this.gbRauigkeitsbeiwerte.Name = "gbRauigkeitsbeiwerte";
            this.gbRauigkeitsbeiwerte.TabStop = false;
            // 
            // FrmGerinne
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbRauigkeitsbeiwerte);
            this.Controls.Add(this.ctlUebergangRechts);
            this.Controls.Add(this.ctlUebergangLinks);
            this.Controls.Add(this.ucProfil1);
            this.Controls.Add(this.GoView1);
            this.MaximizeBox = true;
            this.Name = "FrmGerinne";
            this.Controls.SetChildIndex(this.GoView1, 0);
            this.Controls.SetChildIndex(this.ucProfil1, 0);
            this.Controls.SetChildIndex(this.ctlUebergangLinks, 0);
            this.Controls.SetChildIndex(this.ctlUebergangRechts, 0);
            this.Controls.SetChildIndex(this.gbRauigkeitsbeiwerte, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.gbRauigkeitsbeiwerte.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
