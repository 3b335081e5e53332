namespace Evdania.HE_Editor.Core.IsyLtg
{
    partial class FrmIsyAnschlusspunkt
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIsyAnschlusspunkt));
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            ucIsyGrunddaten1 = new UCIsyGrunddaten();
            tabPage2 = new System.Windows.Forms.TabPage();
            ucIsyLage1 = new UCIsyLage();
            tabPage3 = new System.Windows.Forms.TabPage();
            ucIsyUmwelt1 = new UCIsyUmwelt();
            tabPage4 = new System.Windows.Forms.TabPage();
            tabControlGeometrie = new System.Windows.Forms.TabControl();
            tabAllgemein = new System.Windows.Forms.TabPage();
            ucGeometrieAllgemein1 = new UCGeometrieAllgemein();
            tabGeometriedaten = new System.Windows.Forms.TabPage();
            ucGeometriedaten2 = new UCGeometriedaten2();
            tabPage5 = new System.Windows.Forms.TabPage();
            evdaniaUserControl1 = new Gui.Forms.EvdaniaUserControl();
            ucUebergabepunkt = new Gui.Forms.EvdaniaUserControl();
            ucName = new Evdania.Gui.Forms.EvdaniaUserControl();
            ucPunktkennung = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).BeginInit();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            tabPage4.SuspendLayout();
            tabControlGeometrie.SuspendLayout();
            tabAllgemein.SuspendLayout();
            tabGeometriedaten.SuspendLayout();
            tabPage5.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage5);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(ucIsyGrunddaten1);
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Name = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // ucIsyGrunddaten1
            // 
            resources.ApplyResources(ucIsyGrunddaten1, "ucIsyGrunddaten1");
            ucIsyGrunddaten1.Name = "ucIsyGrunddaten1";
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(ucIsyLage1);
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Name = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // ucIsyLage1
            // 
            resources.ApplyResources(ucIsyLage1, "ucIsyLage1");
            ucIsyLage1.Name = "ucIsyLage1";
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(ucIsyUmwelt1);
            resources.ApplyResources(tabPage3, "tabPage3");
            tabPage3.Name = "tabPage3";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // ucIsyUmwelt1
            // 
            resources.ApplyResources(ucIsyUmwelt1, "ucIsyUmwelt1");
            ucIsyUmwelt1.Name = "ucIsyUmwelt1";
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(tabControlGeometrie);
            resources.ApplyResources(tabPage4, "tabPage4");
            tabPage4.Name = "tabPage4";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabControlGeometrie
            // 
            tabControlGeometrie.Controls.Add(tabAllgemein);
            tabControlGeometrie.Controls.Add(tabGeometriedaten);
            resources.ApplyResources(tabControlGeometrie, "tabControlGeometrie");
            tabControlGeometrie.Name = "tabControlGeometrie";
            tabControlGeometrie.SelectedIndex = 0;
            // 
            // tabAllgemein
            // 
            tabAllgemein.BackColor = System.Drawing.Color.Transparent;
            tabAllgemein.Controls.Add(ucGeometrieAllgemein1);
            resources.ApplyResources(tabAllgemein, "tabAllgemein");
            tabAllgemein.Name = "tabAllgemein";
            tabAllgemein.UseVisualStyleBackColor = true;
            // 
            // ucGeometrieAllgemein1
            // 
            ucGeometrieAllgemein1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(ucGeometrieAllgemein1, "ucGeometrieAllgemein1");
            ucGeometrieAllgemein1.Name = "ucGeometrieAllgemein1";
            // 
            // tabGeometriedaten
            // 
            tabGeometriedaten.BackColor = System.Drawing.Color.Transparent;
            tabGeometriedaten.Controls.Add(ucGeometriedaten2);
            resources.ApplyResources(tabGeometriedaten, "tabGeometriedaten");
            tabGeometriedaten.Name = "tabGeometriedaten";
            tabGeometriedaten.UseVisualStyleBackColor = true;
            // 
            // ucGeometriedaten2
            // 
            resources.ApplyResources(ucGeometriedaten2, "ucGeometriedaten2");
            ucGeometriedaten2.Name = "ucGeometriedaten2";
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(evdaniaUserControl1);
            tabPage5.Controls.Add(ucUebergabepunkt);
            resources.ApplyResources(tabPage5, "tabPage5");
            tabPage5.Name = "tabPage5";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // evdaniaUserControl1
            // 
            evdaniaUserControl1.DataClass = "IsyAnschlusspunktDO";
            evdaniaUserControl1.DataMember = "Strang";
            resources.ApplyResources(evdaniaUserControl1, "evdaniaUserControl1");
            evdaniaUserControl1.DisplayNameLabel = "Strang";
            evdaniaUserControl1.FillComboWithChild = false;
            evdaniaUserControl1.GesamteBreite = false;
            evdaniaUserControl1.IndexDataControl = 1;
            evdaniaUserControl1.IstDateinameExport = false;
            evdaniaUserControl1.IstDateinameImport = false;
            evdaniaUserControl1.IstVerzeichnis = false;
            evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            evdaniaUserControl1.Isy_Nullable = true;
            evdaniaUserControl1.Isy_TypeName = null;
            evdaniaUserControl1.Isy_ValueMember = null;
            evdaniaUserControl1.KeineEinheit = false;
            evdaniaUserControl1.Multiline = false;
            evdaniaUserControl1.Name = "evdaniaUserControl1";
            evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            evdaniaUserControl1.ReferenzAlsCombobox = false;
            evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
            evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            evdaniaUserControl1.StringAlsCombobox = false;
            evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // ucUebergabepunkt
            // 
            ucUebergabepunkt.DataClass = "IsyAnschlusspunktDO";
            ucUebergabepunkt.DataMember = "Uebergabepunkt";
            resources.ApplyResources(ucUebergabepunkt, "ucUebergabepunkt");
            ucUebergabepunkt.DisplayNameLabel = "Uebergabepunkt";
            ucUebergabepunkt.FillComboWithChild = false;
            ucUebergabepunkt.GesamteBreite = false;
            ucUebergabepunkt.IndexDataControl = 2;
            ucUebergabepunkt.IstDateinameExport = false;
            ucUebergabepunkt.IstDateinameImport = false;
            ucUebergabepunkt.IstVerzeichnis = false;
            ucUebergabepunkt.Isy_DisplayMember = "WertBedeutung";
            ucUebergabepunkt.Isy_Nullable = true;
            ucUebergabepunkt.Isy_TypeName = null;
            ucUebergabepunkt.Isy_ValueMember = null;
            ucUebergabepunkt.KeineEinheit = false;
            ucUebergabepunkt.Multiline = false;
            ucUebergabepunkt.Name = "ucUebergabepunkt";
            ucUebergabepunkt.RefCombo_EntityInListCondition = null;
            ucUebergabepunkt.ReferenzAlsCombobox = false;
            ucUebergabepunkt.ReferenzAlsComboboxNullable = false;
            ucUebergabepunkt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucUebergabepunkt.StringAlsCombobox = false;
            ucUebergabepunkt.UseCompatibleTextRendering = false;
            // 
            // ucName
            // 
            ucName.DataClass = "IsyAnschlusspunktDO";
            ucName.DataMember = "Name";
            resources.ApplyResources(ucName, "ucName");
            ucName.DisplayNameLabel = "Name";
            ucName.FillComboWithChild = false;
            ucName.GesamteBreite = false;
            ucName.IndexDataControl = 2;
            ucName.IstDateinameExport = false;
            ucName.IstDateinameImport = false;
            ucName.IstVerzeichnis = false;
            ucName.Isy_DisplayMember = "WertBedeutung";
            ucName.Isy_Nullable = true;
            ucName.Isy_TypeName = null;
            ucName.Isy_ValueMember = null;
            ucName.KeineEinheit = false;
            ucName.Multiline = false;
            ucName.Name = "ucName";
            ucName.RefCombo_EntityInListCondition = null;
            ucName.ReferenzAlsCombobox = false;
            ucName.ReferenzAlsComboboxNullable = false;
            ucName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucName.StringAlsCombobox = false;
            ucName.UseCompatibleTextRendering = false;
            // 
            // ucPunktkennung
            // 
            ucPunktkennung.DataClass = "IsyAnschlusspunktDO";
            ucPunktkennung.DataMember = "Punktkennung";
            resources.ApplyResources(ucPunktkennung, "ucPunktkennung");
            ucPunktkennung.DisplayNameLabel = "Punktkennung";
            ucPunktkennung.FillComboWithChild = false;
            ucPunktkennung.GesamteBreite = false;
            ucPunktkennung.IndexDataControl = 2;
            ucPunktkennung.IstDateinameExport = false;
            ucPunktkennung.IstDateinameImport = false;
            ucPunktkennung.IstVerzeichnis = false;
            ucPunktkennung.Isy_DisplayMember = "WertBedeutung";
            ucPunktkennung.Isy_Nullable = true;
            ucPunktkennung.Isy_TypeName = "PunktkennungType";
            ucPunktkennung.Isy_ValueMember = "Wert";
            ucPunktkennung.KeineEinheit = false;
            ucPunktkennung.Multiline = false;
            ucPunktkennung.Name = "ucPunktkennung";
            ucPunktkennung.RefCombo_EntityInListCondition = null;
            ucPunktkennung.ReferenzAlsCombobox = false;
            ucPunktkennung.ReferenzAlsComboboxNullable = false;
            ucPunktkennung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucPunktkennung.StringAlsCombobox = false;
            ucPunktkennung.UseCompatibleTextRendering = false;
            // 
            // FrmIsyAnschlusspunkt
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(ucPunktkennung);
            Controls.Add(ucName);
            Controls.Add(tabControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "FrmIsyAnschlusspunkt";
            Controls.SetChildIndex(tabControl1, 0);
            Controls.SetChildIndex(ucName, 0);
            Controls.SetChildIndex(ucPunktkennung, 0);
            ((System.ComponentModel.ISupportInitialize)bindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            tabControlGeometrie.ResumeLayout(false);
            tabAllgemein.ResumeLayout(false);
            tabGeometriedaten.ResumeLayout(false);
            tabPage5.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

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
        private Gui.Forms.EvdaniaUserControl ucName;
        private Gui.Forms.EvdaniaUserControl ucPunktkennung;
        private System.Windows.Forms.TabControl tabControlGeometrie;
        private System.Windows.Forms.TabPage tabAllgemein;
        private UCGeometrieAllgemein ucGeometrieAllgemein1;
        private System.Windows.Forms.TabPage tabGeometriedaten;
        private System.Windows.Forms.TabPage tabPage5;
        private Gui.Forms.EvdaniaUserControl ucUebergabepunkt;
        private Gui.Forms.EvdaniaUserControl evdaniaUserControl1;
        private UCGeometriedaten2 ucGeometriedaten2;
    }
}
