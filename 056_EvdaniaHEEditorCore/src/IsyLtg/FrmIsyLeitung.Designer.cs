namespace Evdania.HE_Editor.Core.IsyLtg
{
    partial class FrmIsyLeitung
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIsyLeitung));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ucIsyGrunddaten1 = new UCIsyGrunddaten();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ucIsyLage1 = new UCIsyLage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ucIsyUmwelt1 = new UCIsyUmwelt();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabControlGeometrie = new System.Windows.Forms.TabControl();
            this.tabAllgemein = new System.Windows.Forms.TabPage();
            this.ucGeometrieAllgemein1 = new UCGeometrieAllgemein();
            this.tabGeometriedaten = new System.Windows.Forms.TabPage();
            this.ucGeometriedaten2 = new UCGeometriedaten2();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.ucIsyKante1 = new UCIsyKante();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.ucIsyLeitung1 = new UCIsyLeitung();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.ucIsyProfil1 = new UCIsyProfil();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.ucIsyAnschlussdaten1 = new UCIsyAnschlussdaten();
            this.ucName = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucPunktkennung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblKnotenZulaufTyp = new System.Windows.Forms.Label();
            this.lblKnotenAblaufTyp = new System.Windows.Forms.Label();
            this.btnTakeKnotenU = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabControlGeometrie.SuspendLayout();
            this.tabAllgemein.SuspendLayout();
            this.tabGeometriedaten.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ucIsyGrunddaten1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ucIsyGrunddaten1
            // 
            resources.ApplyResources(this.ucIsyGrunddaten1, "ucIsyGrunddaten1");
            this.ucIsyGrunddaten1.Name = "ucIsyGrunddaten1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ucIsyLage1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ucIsyLage1
            // 
            resources.ApplyResources(this.ucIsyLage1, "ucIsyLage1");
            this.ucIsyLage1.Name = "ucIsyLage1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.ucIsyUmwelt1);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // ucIsyUmwelt1
            // 
            resources.ApplyResources(this.ucIsyUmwelt1, "ucIsyUmwelt1");
            this.ucIsyUmwelt1.Name = "ucIsyUmwelt1";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tabControlGeometrie);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabControlGeometrie
            // 
            this.tabControlGeometrie.Controls.Add(this.tabAllgemein);
            this.tabControlGeometrie.Controls.Add(this.tabGeometriedaten);
            resources.ApplyResources(this.tabControlGeometrie, "tabControlGeometrie");
            this.tabControlGeometrie.Name = "tabControlGeometrie";
            this.tabControlGeometrie.SelectedIndex = 0;
            // 
            // tabAllgemein
            // 
            this.tabAllgemein.BackColor = System.Drawing.Color.Transparent;
            this.tabAllgemein.Controls.Add(this.ucGeometrieAllgemein1);
            resources.ApplyResources(this.tabAllgemein, "tabAllgemein");
            this.tabAllgemein.Name = "tabAllgemein";
            this.tabAllgemein.UseVisualStyleBackColor = true;
            // 
            // ucGeometrieAllgemein1
            // 
            resources.ApplyResources(this.ucGeometrieAllgemein1, "ucGeometrieAllgemein1");
            this.ucGeometrieAllgemein1.Name = "ucGeometrieAllgemein1";
            // 
            // tabGeometriedaten
            // 
            this.tabGeometriedaten.BackColor = System.Drawing.Color.Transparent;
            this.tabGeometriedaten.Controls.Add(this.ucGeometriedaten2);
            resources.ApplyResources(this.tabGeometriedaten, "tabGeometriedaten");
            this.tabGeometriedaten.Name = "tabGeometriedaten";
            this.tabGeometriedaten.UseVisualStyleBackColor = true;
            // 
            // ucGeometriedaten2
            // 
            resources.ApplyResources(this.ucGeometriedaten2, "ucGeometriedaten2");
            this.ucGeometriedaten2.Name = "ucGeometriedaten2";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.ucIsyKante1);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // ucIsyKante1
            // 
            resources.ApplyResources(this.ucIsyKante1, "ucIsyKante1");
            this.ucIsyKante1.Name = "ucIsyKante1";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.ucIsyLeitung1);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // ucIsyLeitung1
            // 
            resources.ApplyResources(this.ucIsyLeitung1, "ucIsyLeitung1");
            this.ucIsyLeitung1.Name = "ucIsyLeitung1";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.ucIsyProfil1);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // ucIsyProfil1
            // 
            resources.ApplyResources(this.ucIsyProfil1, "ucIsyProfil1");
            this.ucIsyProfil1.Name = "ucIsyProfil1";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.ucIsyAnschlussdaten1);
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // ucIsyAnschlussdaten1
            // 
            resources.ApplyResources(this.ucIsyAnschlussdaten1, "ucIsyAnschlussdaten1");
            this.ucIsyAnschlussdaten1.Name = "ucIsyAnschlussdaten1";
            // 
            // ucName
            // 
            this.ucName.ControlPosition = 110;
            this.ucName.DataClass = "IsyLeitungDO";
            this.ucName.DataMember = "Name";
            resources.ApplyResources(this.ucName, "ucName");
            this.ucName.DisplayNameLabel = "Name";
            this.ucName.FillComboWithChild = false;
            this.ucName.GesamteBreite = false;
            this.ucName.IndexDataControl = 1;
            this.ucName.IstDateinameExport = false;
            this.ucName.IstDateinameImport = false;
            this.ucName.IstVerzeichnis = false;
            this.ucName.Isy_DisplayMember = "WertBedeutung";
            this.ucName.Isy_Nullable = true;
            this.ucName.Isy_TypeName = null;
            this.ucName.Isy_ValueMember = null;
            this.ucName.KeineEinheit = true;
            this.ucName.Multiline = false;
            this.ucName.Name = "ucName";
            this.ucName.RefCombo_EntityInListCondition = null;
            this.ucName.ReferenzAlsCombobox = false;
            this.ucName.ReferenzAlsComboboxNullable = false;
            this.ucName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucName.StringAlsCombobox = false;
            this.ucName.UseCompatibleTextRendering = false;
            // 
            // ucPunktkennung
            // 
            this.ucPunktkennung.ControlPosition = 110;
            this.ucPunktkennung.DataClass = "IsyLeitungDO";
            this.ucPunktkennung.DataMember = "KnotenZulauf";
            resources.ApplyResources(this.ucPunktkennung, "ucPunktkennung");
            this.ucPunktkennung.DisplayNameLabel = "Knoten Zulauf";
            this.ucPunktkennung.FillComboWithChild = false;
            this.ucPunktkennung.GesamteBreite = false;
            this.ucPunktkennung.IndexDataControl = 1;
            this.ucPunktkennung.IstDateinameExport = false;
            this.ucPunktkennung.IstDateinameImport = false;
            this.ucPunktkennung.IstVerzeichnis = false;
            this.ucPunktkennung.Isy_DisplayMember = "WertBedeutung";
            this.ucPunktkennung.Isy_Nullable = true;
            this.ucPunktkennung.Isy_TypeName = null;
            this.ucPunktkennung.Isy_ValueMember = null;
            this.ucPunktkennung.KeineEinheit = false;
            this.ucPunktkennung.Multiline = false;
            this.ucPunktkennung.Name = "ucPunktkennung";
            this.ucPunktkennung.RefCombo_EntityInListCondition = null;
            this.ucPunktkennung.ReferenzAlsCombobox = false;
            this.ucPunktkennung.ReferenzAlsComboboxNullable = false;
            this.ucPunktkennung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucPunktkennung.StringAlsCombobox = false;
            this.ucPunktkennung.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.ControlPosition = 110;
            this.evdaniaUserControl1.DataClass = "IsyLeitungDO";
            this.evdaniaUserControl1.DataMember = "KnotenAblauf";
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.DisplayNameLabel = "Knoten Ablauf";
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 1;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.IstVerzeichnis = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = false;
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // lblKnotenZulaufTyp
            // 
            resources.ApplyResources(this.lblKnotenZulaufTyp, "lblKnotenZulaufTyp");
            this.lblKnotenZulaufTyp.Name = "lblKnotenZulaufTyp";
            // 
            // lblKnotenAblaufTyp
            // 
            resources.ApplyResources(this.lblKnotenAblaufTyp, "lblKnotenAblaufTyp");
            this.lblKnotenAblaufTyp.Name = "lblKnotenAblaufTyp";
            // 
            // btnTakeKnotenU
            // 
            resources.ApplyResources(this.btnTakeKnotenU, "btnTakeKnotenU");
            this.btnTakeKnotenU.Name = "btnTakeKnotenU";
            this.btnTakeKnotenU.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKnotenU, resources.GetString("btnTakeKnotenU.ToolTip"));
            this.btnTakeKnotenU.UseVisualStyleBackColor = true;
            this.btnTakeKnotenU.Click += new System.EventHandler(this.btnTakeKnotenO_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnTakeKnotenU_Click);
            // 
            // FrmIsyLeitung
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnTakeKnotenU);
            this.Controls.Add(this.lblKnotenAblaufTyp);
            this.Controls.Add(this.lblKnotenZulaufTyp);
            this.Controls.Add(this.evdaniaUserControl1);
            this.Controls.Add(this.ucPunktkennung);
            this.Controls.Add(this.ucName);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmIsyLeitung";
            this.Load += new System.EventHandler(this.FrmIsyLeitung_Load);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucName, 0);
            this.Controls.SetChildIndex(this.ucPunktkennung, 0);
            this.Controls.SetChildIndex(this.evdaniaUserControl1, 0);
            this.Controls.SetChildIndex(this.lblKnotenZulaufTyp, 0);
            this.Controls.SetChildIndex(this.lblKnotenAblaufTyp, 0);
            this.Controls.SetChildIndex(this.btnTakeKnotenU, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabControlGeometrie.ResumeLayout(false);
            this.tabAllgemein.ResumeLayout(false);
            this.tabGeometriedaten.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private UCIsyGrunddaten ucIsyGrunddaten1;
        private UCIsyLage ucIsyLage1;
        private UCIsyUmwelt ucIsyUmwelt1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucName;
        private Evdania.Gui.Forms.EvdaniaUserControl ucPunktkennung;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl1;
        private System.Windows.Forms.Label lblKnotenZulaufTyp;
        private System.Windows.Forms.Label lblKnotenAblaufTyp;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage8;
        private UCIsyKante ucIsyKante1;
        private UCIsyLeitung ucIsyLeitung1;
        private UCIsyProfil ucIsyProfil1;
        private UCIsyAnschlussdaten ucIsyAnschlussdaten1;
        private System.Windows.Forms.Button btnTakeKnotenU;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabControl tabControlGeometrie;
        private System.Windows.Forms.TabPage tabAllgemein;
        private System.Windows.Forms.TabPage tabGeometriedaten;
        private UCGeometrieAllgemein ucGeometrieAllgemein1;
        private UCGeometriedaten2 ucGeometriedaten2;
    }
}
