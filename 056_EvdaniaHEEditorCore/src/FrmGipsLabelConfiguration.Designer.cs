namespace Evdania.HE_Editor.Core
{
    partial class FrmGipsLabelConfiguration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private UcGipsLabelConfiguration ucGipsLabelConfiguration1;
        private Gui.Forms.EvdaniaUserControl ucObjektkonfiguration;
        private Gui.Forms.EvdaniaUserControl ucContentType;
        private Gui.Forms.EvdaniaUserControl evdaniaUserControl2;
        private Gui.Forms.EvdaniaUserControl ucName;
        private System.Windows.Forms.Label lblKommentar;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGipsLabelConfiguration));
            this.ucGipsLabelConfiguration1 = new Evdania.HE_Editor.Core.UcGipsLabelConfiguration();
            this.ucObjektkonfiguration = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucContentType = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucName = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblKommentar = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucGipsLabelConfiguration1
            // 
            this.ucGipsLabelConfiguration1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.ucGipsLabelConfiguration1, "ucGipsLabelConfiguration1");
            this.ucGipsLabelConfiguration1.Name = "ucGipsLabelConfiguration1";
            this.ucGipsLabelConfiguration1.No = 0;
            this.ucGipsLabelConfiguration1.Property = null;
            // 
            // ucObjektkonfiguration
            // 
            this.ucObjektkonfiguration.DataClass = "GipsLabelConfigurationDO";
            this.ucObjektkonfiguration.DataMember = "Objektkonfiguration";
            this.ucObjektkonfiguration.DisplayName = null;
            this.ucObjektkonfiguration.FillComboWithChild = false;
            this.ucObjektkonfiguration.GesamteBreite = false;
            this.ucObjektkonfiguration.IndexDataControl = 3;
            this.ucObjektkonfiguration.IstDateinameExport = false;
            this.ucObjektkonfiguration.IstDateinameImport = false;
            this.ucObjektkonfiguration.KeineEinheit = false;
            resources.ApplyResources(this.ucObjektkonfiguration, "ucObjektkonfiguration");
            this.ucObjektkonfiguration.Multiline = false;
            this.ucObjektkonfiguration.Name = "ucObjektkonfiguration";
            this.ucObjektkonfiguration.RefCombo_EntityInListCondition = null;
            this.ucObjektkonfiguration.ReferenzAlsCombobox = false;
            this.ucObjektkonfiguration.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucObjektkonfiguration.StringAlsCombobox = false;
            this.ucObjektkonfiguration.UseCompatibleTextRendering = false;
            // 
            // ucContentType
            // 
            this.ucContentType.DataClass = "GipsLabelConfigurationDO";
            this.ucContentType.DataMember = "ContentType";
            this.ucContentType.DisplayName = null;
            this.ucContentType.FillComboWithChild = false;
            this.ucContentType.GesamteBreite = false;
            this.ucContentType.IndexDataControl = 3;
            this.ucContentType.IstDateinameExport = false;
            this.ucContentType.IstDateinameImport = false;
            this.ucContentType.KeineEinheit = false;
            resources.ApplyResources(this.ucContentType, "ucContentType");
            this.ucContentType.Multiline = false;
            this.ucContentType.Name = "ucContentType";
            this.ucContentType.RefCombo_EntityInListCondition = null;
            this.ucContentType.ReferenzAlsCombobox = false;
            this.ucContentType.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucContentType.StringAlsCombobox = false;
            this.ucContentType.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl2
            // 
            this.evdaniaUserControl2.DataClass = "GipsLabelConfigurationDO";
            this.evdaniaUserControl2.DataMember = "Kommentar";
            this.evdaniaUserControl2.DisplayName = null;
            this.evdaniaUserControl2.FillComboWithChild = false;
            this.evdaniaUserControl2.GesamteBreite = true;
            this.evdaniaUserControl2.IndexDataControl = 3;
            this.evdaniaUserControl2.IstDateinameExport = false;
            this.evdaniaUserControl2.IstDateinameImport = false;
            this.evdaniaUserControl2.KeineEinheit = true;
            resources.ApplyResources(this.evdaniaUserControl2, "evdaniaUserControl2");
            this.evdaniaUserControl2.Multiline = true;
            this.evdaniaUserControl2.Name = "evdaniaUserControl2";
            this.evdaniaUserControl2.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl2.ReferenzAlsCombobox = false;
            this.evdaniaUserControl2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl2.StringAlsCombobox = false;
            this.evdaniaUserControl2.UseCompatibleTextRendering = false;
            // 
            // ucName
            // 
            this.ucName.DataClass = "GipsLabelConfigurationDO";
            this.ucName.DataMember = "Name";
            this.ucName.DisplayName = null;
            this.ucName.FillComboWithChild = false;
            this.ucName.GesamteBreite = false;
            this.ucName.IndexDataControl = 2;
            this.ucName.IstDateinameExport = false;
            this.ucName.IstDateinameImport = false;
            this.ucName.KeineEinheit = false;
            resources.ApplyResources(this.ucName, "ucName");
            this.ucName.Multiline = false;
            this.ucName.Name = "ucName";
            this.ucName.RefCombo_EntityInListCondition = null;
            this.ucName.ReferenzAlsCombobox = false;
            this.ucName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucName.StringAlsCombobox = false;
            this.ucName.UseCompatibleTextRendering = false;
            // 
            // lblKommentar
            // 
            resources.ApplyResources(this.lblKommentar, "lblKommentar");
            this.lblKommentar.Name = "lblKommentar";
            // 
            // FrmGipsLabelConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblKommentar);
            this.Controls.Add(this.ucName);
            this.Controls.Add(this.evdaniaUserControl2);
            this.Controls.Add(this.ucContentType);
            this.Controls.Add(this.ucObjektkonfiguration);
            this.Controls.Add(this.ucGipsLabelConfiguration1);
            this.Name = "FrmGipsLabelConfiguration";
            this.Controls.SetChildIndex(this.ucGipsLabelConfiguration1, 0);
            this.Controls.SetChildIndex(this.ucObjektkonfiguration, 0);
            this.Controls.SetChildIndex(this.ucContentType, 0);
            this.Controls.SetChildIndex(this.evdaniaUserControl2, 0);
            this.Controls.SetChildIndex(this.ucName, 0);
            this.Controls.SetChildIndex(this.lblKommentar, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
