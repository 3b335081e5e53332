namespace Evdania.HE_Editor.Core
{
    partial class FrmGipsLayer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the components container. The picker added in InitColorIndex is
            // released through the form's Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGipsLayer));
            this.ucNameKommentar1 = new UCNameKommentar();
            this.txtColorIndex = new System.Windows.Forms.TextBox();
            this.lblColorIndex = new System.Windows.Forms.Label();
            this.ucCreateOnDemand = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaRefGridVerwendung = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.evdaniaPropertyPanel1 = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox_DisplayText = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaRefLabel_DisplayText = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
            this.evdaniaPropertyPanel_Linientyp = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaListComboBox_Linientyp = new Evdania.Gui.Forms.EvdaniaListComboBox();
            this.evdaniaRefLabel_Linientyp = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
            this.evdaniaPropertyPanel_OnOff = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaCheckBox_OnOff = new Evdania.Gui.Forms.EvdaniaCheckBox();
            this.evdaniaRefLabel_OnOff = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
            this.evdaniaPropertyPanel_Erzeugen = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaCheckBox_Erzeugen = new Evdania.Gui.Forms.EvdaniaCheckBox();
            this.evdaniaRefLabel_Erzeugen = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
            this.evdaniaPropertyPanel_Transparenz = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox_Transparenz = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaRefLabel_Transparenz = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridVerwendung)).BeginInit();
            this.evdaniaPropertyPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox_DisplayText)).BeginInit();
            this.evdaniaPropertyPanel_Linientyp.SuspendLayout();
            this.evdaniaPropertyPanel_OnOff.SuspendLayout();
            this.evdaniaPropertyPanel_Erzeugen.SuspendLayout();
            this.evdaniaPropertyPanel_Transparenz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox_Transparenz)).BeginInit();
            this.SuspendLayout();
            // 
            // warningProvider
            // 
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // txtColorIndex
            // 
            resources.ApplyResources(this.txtColorIndex, "txtColorIndex");
            this.txtColorIndex.Name = "txtColorIndex";
            // 
            // lblColorIndex
            // 
            resources.ApplyResources(this.lblColorIndex, "lblColorIndex");
            this.lblColorIndex.Name = "lblColorIndex";
            // 
            // ucCreateOnDemand
            // 
            resources.ApplyResources(this.ucCreateOnDemand, "ucCreateOnDemand");
            this.ucCreateOnDemand.DataClass = "GipsLayerDO";
            this.ucCreateOnDemand.DataMember = "CreateOnDemand";
            this.ucCreateOnDemand.FillComboWithChild = false;
            this.ucCreateOnDemand.GesamteBreite = false;
            this.ucCreateOnDemand.IndexDataControl = 5;
            this.ucCreateOnDemand.IstDateinameExport = false;
            this.ucCreateOnDemand.IstDateinameImport = false;
            this.ucCreateOnDemand.Isy_DisplayMember = "WertBedeutung";
            this.ucCreateOnDemand.Isy_Nullable = true;
            this.ucCreateOnDemand.Isy_TypeName = null;
            this.ucCreateOnDemand.Isy_ValueMember = null;
            this.ucCreateOnDemand.KeineEinheit = false;
            this.ucCreateOnDemand.Multiline = false;
            this.ucCreateOnDemand.Name = "ucCreateOnDemand";
            this.ucCreateOnDemand.RefCombo_EntityInListCondition = null;
            this.ucCreateOnDemand.ReferenzAlsCombobox = false;
            this.ucCreateOnDemand.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucCreateOnDemand.StringAlsCombobox = false;
            this.ucCreateOnDemand.UseCompatibleTextRendering = false;
            // 
            // evdaniaRefGridVerwendung
            // 
            resources.ApplyResources(this.evdaniaRefGridVerwendung, "evdaniaRefGridVerwendung");
            this.evdaniaRefGridVerwendung.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGridVerwendung.GridsDataSource = null;
            this.evdaniaRefGridVerwendung.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGridVerwendung.Images"))));
            this.evdaniaRefGridVerwendung.Name = "evdaniaRefGridVerwendung";
            this.evdaniaRefGridVerwendung.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGridVerwendung.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGridVerwendung.PreviewInfo.ZoomFactor = 75D;
            this.evdaniaRefGridVerwendung.PropBag = resources.GetString("evdaniaRefGridVerwendung.PropBag");
            // 
            // evdaniaPropertyPanel1
            // 
            this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaTextBox_DisplayText);
            this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaRefLabel_DisplayText);
            this.evdaniaPropertyPanel1.DataClass = "GipsLayerDO";
            this.evdaniaPropertyPanel1.DataMember = "DisplayText";
            resources.ApplyResources(this.evdaniaPropertyPanel1, "evdaniaPropertyPanel1");
            this.evdaniaPropertyPanel1.FillComboWithChild = false;
            this.evdaniaPropertyPanel1.IstDateinameExport = false;
            this.evdaniaPropertyPanel1.IstDateinameImport = false;
            this.evdaniaPropertyPanel1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel1.Isy_Nullable = true;
            this.evdaniaPropertyPanel1.Isy_TypeName = null;
            this.evdaniaPropertyPanel1.Isy_ValueMember = null;
            this.evdaniaPropertyPanel1.Name = "evdaniaPropertyPanel1";
            this.evdaniaPropertyPanel1.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel1.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel1.StringAlsCombobox = false;
            this.evdaniaPropertyPanel1.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox_DisplayText
            // 
            resources.ApplyResources(this.evdaniaTextBox_DisplayText, "evdaniaTextBox_DisplayText");
            this.evdaniaTextBox_DisplayText.Name = "evdaniaTextBox_DisplayText";
            this.evdaniaTextBox_DisplayText.NameEvdaniaComponent = null;
            // 
            // evdaniaRefLabel_DisplayText
            // 
            resources.ApplyResources(this.evdaniaRefLabel_DisplayText, "evdaniaRefLabel_DisplayText");
            this.evdaniaRefLabel_DisplayText.DataClass = "GipsLayerDO";
            this.evdaniaRefLabel_DisplayText.DataMember = "DisplayText";
            this.evdaniaRefLabel_DisplayText.Name = "evdaniaRefLabel_DisplayText";
            this.evdaniaRefLabel_DisplayText.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel_Linientyp
            // 
            this.evdaniaPropertyPanel_Linientyp.Controls.Add(this.evdaniaListComboBox_Linientyp);
            this.evdaniaPropertyPanel_Linientyp.Controls.Add(this.evdaniaRefLabel_Linientyp);
            this.evdaniaPropertyPanel_Linientyp.DataClass = "GipsLayerDO";
            this.evdaniaPropertyPanel_Linientyp.DataMember = "LineType";
            resources.ApplyResources(this.evdaniaPropertyPanel_Linientyp, "evdaniaPropertyPanel_Linientyp");
            this.evdaniaPropertyPanel_Linientyp.FillComboWithChild = false;
            this.evdaniaPropertyPanel_Linientyp.IstDateinameExport = false;
            this.evdaniaPropertyPanel_Linientyp.IstDateinameImport = false;
            this.evdaniaPropertyPanel_Linientyp.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel_Linientyp.Isy_Nullable = true;
            this.evdaniaPropertyPanel_Linientyp.Isy_TypeName = null;
            this.evdaniaPropertyPanel_Linientyp.Isy_ValueMember = null;
            this.evdaniaPropertyPanel_Linientyp.Name = "evdaniaPropertyPanel_Linientyp";
            this.evdaniaPropertyPanel_Linientyp.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel_Linientyp.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel_Linientyp.StringAlsCombobox = true;
            this.evdaniaPropertyPanel_Linientyp.UseCompatibleTextRendering = false;
            // 
            // evdaniaListComboBox_Linientyp
            // 
            this.evdaniaListComboBox_Linientyp.FormattingEnabled = true;
            resources.ApplyResources(this.evdaniaListComboBox_Linientyp, "evdaniaListComboBox_Linientyp");
            this.evdaniaListComboBox_Linientyp.Name = "evdaniaListComboBox_Linientyp";
            this.evdaniaListComboBox_Linientyp.NameEvdaniaComponent = null;
            // 
            // evdaniaRefLabel_Linientyp
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Linientyp, "evdaniaRefLabel_Linientyp");
            this.evdaniaRefLabel_Linientyp.DataClass = "GipsLayerDO";
            this.evdaniaRefLabel_Linientyp.DataMember = "DisplayText";
            this.evdaniaRefLabel_Linientyp.Name = "evdaniaRefLabel_Linientyp";
            this.evdaniaRefLabel_Linientyp.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel_OnOff
            // 
            this.evdaniaPropertyPanel_OnOff.Controls.Add(this.evdaniaCheckBox_OnOff);
            this.evdaniaPropertyPanel_OnOff.Controls.Add(this.evdaniaRefLabel_OnOff);
            this.evdaniaPropertyPanel_OnOff.DataClass = "GipsLayerDO";
            this.evdaniaPropertyPanel_OnOff.DataMember = "OnOff";
            resources.ApplyResources(this.evdaniaPropertyPanel_OnOff, "evdaniaPropertyPanel_OnOff");
            this.evdaniaPropertyPanel_OnOff.FillComboWithChild = false;
            this.evdaniaPropertyPanel_OnOff.IstDateinameExport = false;
            this.evdaniaPropertyPanel_OnOff.IstDateinameImport = false;
            this.evdaniaPropertyPanel_OnOff.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel_OnOff.Isy_Nullable = true;
            this.evdaniaPropertyPanel_OnOff.Isy_TypeName = null;
            this.evdaniaPropertyPanel_OnOff.Isy_ValueMember = null;
            this.evdaniaPropertyPanel_OnOff.Name = "evdaniaPropertyPanel_OnOff";
            this.evdaniaPropertyPanel_OnOff.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel_OnOff.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel_OnOff.StringAlsCombobox = false;
            this.evdaniaPropertyPanel_OnOff.UseCompatibleTextRendering = false;
            // 
            // evdaniaCheckBox_OnOff
            // 
            resources.ApplyResources(this.evdaniaCheckBox_OnOff, "evdaniaCheckBox_OnOff");
            this.evdaniaCheckBox_OnOff.Name = "evdaniaCheckBox_OnOff";
            this.evdaniaCheckBox_OnOff.NameEvdaniaComponent = null;
            this.evdaniaCheckBox_OnOff.UseVisualStyleBackColor = true;
            // 
            // evdaniaRefLabel_OnOff
            // 
            resources.ApplyResources(this.evdaniaRefLabel_OnOff, "evdaniaRefLabel_OnOff");
            this.evdaniaRefLabel_OnOff.DataClass = "GipsLayerDO";
            this.evdaniaRefLabel_OnOff.DataMember = "DisplayText";
            this.evdaniaRefLabel_OnOff.Name = "evdaniaRefLabel_OnOff";
            this.evdaniaRefLabel_OnOff.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel_Erzeugen
            // 
            this.evdaniaPropertyPanel_Erzeugen.Controls.Add(this.evdaniaCheckBox_Erzeugen);
            this.evdaniaPropertyPanel_Erzeugen.Controls.Add(this.evdaniaRefLabel_Erzeugen);
            this.evdaniaPropertyPanel_Erzeugen.DataClass = "GipsLayerDO";
            this.evdaniaPropertyPanel_Erzeugen.DataMember = "CreateOnDemand";
            resources.ApplyResources(this.evdaniaPropertyPanel_Erzeugen, "evdaniaPropertyPanel_Erzeugen");
            this.evdaniaPropertyPanel_Erzeugen.FillComboWithChild = false;
            this.evdaniaPropertyPanel_Erzeugen.IstDateinameExport = false;
            this.evdaniaPropertyPanel_Erzeugen.IstDateinameImport = false;
            this.evdaniaPropertyPanel_Erzeugen.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel_Erzeugen.Isy_Nullable = true;
            this.evdaniaPropertyPanel_Erzeugen.Isy_TypeName = null;
            this.evdaniaPropertyPanel_Erzeugen.Isy_ValueMember = null;
            this.evdaniaPropertyPanel_Erzeugen.Name = "evdaniaPropertyPanel_Erzeugen";
            this.evdaniaPropertyPanel_Erzeugen.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel_Erzeugen.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel_Erzeugen.StringAlsCombobox = false;
            this.evdaniaPropertyPanel_Erzeugen.UseCompatibleTextRendering = false;
            // 
            // evdaniaCheckBox_Erzeugen
            // 
            resources.ApplyResources(this.evdaniaCheckBox_Erzeugen, "evdaniaCheckBox_Erzeugen");
            this.evdaniaCheckBox_Erzeugen.Name = "evdaniaCheckBox_Erzeugen";
            this.evdaniaCheckBox_Erzeugen.NameEvdaniaComponent = null;
            this.evdaniaCheckBox_Erzeugen.UseVisualStyleBackColor = true;
            // 
            // evdaniaRefLabel_Erzeugen
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Erzeugen, "evdaniaRefLabel_Erzeugen");
            this.evdaniaRefLabel_Erzeugen.DataClass = "GipsLayerDO";
            this.evdaniaRefLabel_Erzeugen.DataMember = "CreateOnDemand";
            this.evdaniaRefLabel_Erzeugen.Name = "evdaniaRefLabel_Erzeugen";
            this.evdaniaRefLabel_Erzeugen.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel_Transparenz
            // 
            this.evdaniaPropertyPanel_Transparenz.Controls.Add(this.evdaniaTextBox_Transparenz);
            this.evdaniaPropertyPanel_Transparenz.Controls.Add(this.evdaniaRefLabel_Transparenz);
            this.evdaniaPropertyPanel_Transparenz.DataClass = "GipsLayerDO";
            this.evdaniaPropertyPanel_Transparenz.DataMember = "Transparency";
            resources.ApplyResources(this.evdaniaPropertyPanel_Transparenz, "evdaniaPropertyPanel_Transparenz");
            this.evdaniaPropertyPanel_Transparenz.FillComboWithChild = false;
            this.evdaniaPropertyPanel_Transparenz.IstDateinameExport = false;
            this.evdaniaPropertyPanel_Transparenz.IstDateinameImport = false;
            this.evdaniaPropertyPanel_Transparenz.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel_Transparenz.Isy_Nullable = true;
            this.evdaniaPropertyPanel_Transparenz.Isy_TypeName = null;
            this.evdaniaPropertyPanel_Transparenz.Isy_ValueMember = null;
            this.evdaniaPropertyPanel_Transparenz.Name = "evdaniaPropertyPanel_Transparenz";
            this.evdaniaPropertyPanel_Transparenz.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel_Transparenz.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel_Transparenz.StringAlsCombobox = false;
            this.evdaniaPropertyPanel_Transparenz.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox_Transparenz
            // 
            resources.ApplyResources(this.evdaniaTextBox_Transparenz, "evdaniaTextBox_Transparenz");
            this.evdaniaTextBox_Transparenz.Name = "evdaniaTextBox_Transparenz";
            this.evdaniaTextBox_Transparenz.NameEvdaniaComponent = null;
            // 
            // evdaniaRefLabel_Transparenz
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Transparenz, "evdaniaRefLabel_Transparenz");
            this.evdaniaRefLabel_Transparenz.DataClass = "GipsLayerDO";
            this.evdaniaRefLabel_Transparenz.DataMember = "DisplayText";
            this.evdaniaRefLabel_Transparenz.Name = "evdaniaRefLabel_Transparenz";
            this.evdaniaRefLabel_Transparenz.NameEvdaniaComponent = null;
            // 
            // FrmGipsLayer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.evdaniaPropertyPanel_Transparenz);
            this.Controls.Add(this.evdaniaPropertyPanel_Erzeugen);
            this.Controls.Add(this.evdaniaPropertyPanel_OnOff);
            this.Controls.Add(this.evdaniaPropertyPanel_Linientyp);
            this.Controls.Add(this.evdaniaPropertyPanel1);
            this.Controls.Add(this.evdaniaRefGridVerwendung);
            this.Controls.Add(this.txtColorIndex);
            this.Controls.Add(this.lblColorIndex);
            this.Controls.Add(this.ucCreateOnDemand);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmGipsLayer";
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.ucCreateOnDemand, 0);
            this.Controls.SetChildIndex(this.lblColorIndex, 0);
            this.Controls.SetChildIndex(this.txtColorIndex, 0);
            this.Controls.SetChildIndex(this.evdaniaRefGridVerwendung, 0);
            this.Controls.SetChildIndex(this.evdaniaPropertyPanel1, 0);
            this.Controls.SetChildIndex(this.evdaniaPropertyPanel_Linientyp, 0);
            this.Controls.SetChildIndex(this.evdaniaPropertyPanel_OnOff, 0);
            this.Controls.SetChildIndex(this.evdaniaPropertyPanel_Erzeugen, 0);
            this.Controls.SetChildIndex(this.evdaniaPropertyPanel_Transparenz, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridVerwendung)).EndInit();
            this.evdaniaPropertyPanel1.ResumeLayout(false);
            this.evdaniaPropertyPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox_DisplayText)).EndInit();
            this.evdaniaPropertyPanel_Linientyp.ResumeLayout(false);
            this.evdaniaPropertyPanel_Linientyp.PerformLayout();
            this.evdaniaPropertyPanel_OnOff.ResumeLayout(false);
            this.evdaniaPropertyPanel_OnOff.PerformLayout();
            this.evdaniaPropertyPanel_Erzeugen.ResumeLayout(false);
            this.evdaniaPropertyPanel_Erzeugen.PerformLayout();
            this.evdaniaPropertyPanel_Transparenz.ResumeLayout(false);
            this.evdaniaPropertyPanel_Transparenz.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox_Transparenz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucCreateOnDemand;
        /// <summary>
        /// Kept only for its layout. InitColorIndex hides and disables it and puts the colour
        /// picker in its place.
        /// </summary>
        private System.Windows.Forms.TextBox txtColorIndex;
        private System.Windows.Forms.Label lblColorIndex;
        private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGridVerwendung;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel1;
        private Gui.Forms.EvdaniaTextBox evdaniaTextBox_DisplayText;
        private Gui.Forms.EvdaniaRefLabel_Name evdaniaRefLabel_DisplayText;
        private Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel_Linientyp;
        private Gui.Forms.EvdaniaRefLabel_Name evdaniaRefLabel_Linientyp;
        private Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel_OnOff;
        private Gui.Forms.EvdaniaRefLabel_Name evdaniaRefLabel_OnOff;
        private Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel_Erzeugen;
        private Gui.Forms.EvdaniaRefLabel_Name evdaniaRefLabel_Erzeugen;
        private Gui.Forms.EvdaniaCheckBox evdaniaCheckBox_OnOff;
        private Gui.Forms.EvdaniaCheckBox evdaniaCheckBox_Erzeugen;
        private Gui.Forms.EvdaniaListComboBox evdaniaListComboBox_Linientyp;
        private Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel_Transparenz;
        private Gui.Forms.EvdaniaRefLabel_Name evdaniaRefLabel_Transparenz;
        private Gui.Forms.EvdaniaTextBox evdaniaTextBox_Transparenz;
    }


}
