namespace Evdania.HE_Editor.Core
{
    using HE_Editor.Core.Properties;
    using Evdania.Gui.Forms;

    partial class FrmDrossel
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDrossel));
            ucSohlabstand = new EvdaniaUserControl();
            ucKoeffizient = new EvdaniaUserControl();
            ucExponent = new EvdaniaUserControl();
            ucTyp = new EvdaniaUserControl();
            ucRueckschlagklappe = new EvdaniaUserControl();
            ucSchachtObenUnten = new UCSchachtObenUnten();
            ucNameKommentar1 = new UCNameKommentar();
            ucTypWasserstandEnum = new EvdaniaUserControl();
            ucPlanungsstatus = new EvdaniaUserControl();
            ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            label1 = new System.Windows.Forms.Label();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            btnKennlinie = new System.Windows.Forms.Button();
            gridTabelle = new EvdaniaGridKeyValuePair(components);
            tabEreignisbilanzierung = new System.Windows.Forms.TabPage();
            ucEreignisbilanzierung1 = new UCEreignisbilanzierung();
            tabZusatztext = new System.Windows.Forms.TabPage();
            ucZusatztext1 = new UCZusatztext();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).BeginInit();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            gridTabelle.BeginInit();
            tabEreignisbilanzierung.SuspendLayout();
            tabZusatztext.SuspendLayout();
            SuspendLayout();
            // 
            // ucSohlabstand
            // 
            ucSohlabstand.DataMember = "Sohlabstand";
            resources.ApplyResources(ucSohlabstand, "ucSohlabstand");
            ucSohlabstand.DisplayNameLabel = "Sohlabstand";
            ucSohlabstand.FillComboWithChild = false;
            ucSohlabstand.GesamteBreite = false;
            ucSohlabstand.IndexDataControl = 3;
            ucSohlabstand.IstDateinameExport = false;
            ucSohlabstand.IstDateinameImport = false;
            ucSohlabstand.Isy_DisplayMember = "WertBedeutung";
            ucSohlabstand.Isy_Nullable = true;
            ucSohlabstand.Isy_TypeName = null;
            ucSohlabstand.Isy_ValueMember = null;
            ucSohlabstand.KeineEinheit = false;
            ucSohlabstand.Multiline = false;
            ucSohlabstand.Name = "ucSohlabstand";
            ucSohlabstand.RefCombo_EntityInListCondition = null;
            ucSohlabstand.ReferenzAlsCombobox = false;
            ucSohlabstand.ReferenzAlsComboboxNullable = false;
            ucSohlabstand.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucSohlabstand.StringAlsCombobox = false;
            ucSohlabstand.UseCompatibleTextRendering = false;
            // 
            // ucKoeffizient
            // 
            ucKoeffizient.DataMember = "Koeffizient";
            resources.ApplyResources(ucKoeffizient, "ucKoeffizient");
            ucKoeffizient.DisplayNameLabel = "Koeffizient";
            ucKoeffizient.FillComboWithChild = false;
            ucKoeffizient.GesamteBreite = false;
            ucKoeffizient.IndexDataControl = 3;
            ucKoeffizient.IstDateinameExport = false;
            ucKoeffizient.IstDateinameImport = false;
            ucKoeffizient.Isy_DisplayMember = "WertBedeutung";
            ucKoeffizient.Isy_Nullable = true;
            ucKoeffizient.Isy_TypeName = null;
            ucKoeffizient.Isy_ValueMember = null;
            ucKoeffizient.KeineEinheit = false;
            ucKoeffizient.Multiline = false;
            ucKoeffizient.Name = "ucKoeffizient";
            ucKoeffizient.RefCombo_EntityInListCondition = null;
            ucKoeffizient.ReferenzAlsCombobox = false;
            ucKoeffizient.ReferenzAlsComboboxNullable = false;
            ucKoeffizient.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucKoeffizient.StringAlsCombobox = false;
            ucKoeffizient.UseCompatibleTextRendering = false;
            // 
            // ucExponent
            // 
            ucExponent.DataMember = "Exponent";
            resources.ApplyResources(ucExponent, "ucExponent");
            ucExponent.DisplayNameLabel = "Exponent";
            ucExponent.FillComboWithChild = false;
            ucExponent.GesamteBreite = false;
            ucExponent.IndexDataControl = 3;
            ucExponent.IstDateinameExport = false;
            ucExponent.IstDateinameImport = false;
            ucExponent.Isy_DisplayMember = "WertBedeutung";
            ucExponent.Isy_Nullable = true;
            ucExponent.Isy_TypeName = null;
            ucExponent.Isy_ValueMember = null;
            ucExponent.KeineEinheit = false;
            ucExponent.Multiline = false;
            ucExponent.Name = "ucExponent";
            ucExponent.RefCombo_EntityInListCondition = null;
            ucExponent.ReferenzAlsCombobox = false;
            ucExponent.ReferenzAlsComboboxNullable = false;
            ucExponent.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucExponent.StringAlsCombobox = false;
            ucExponent.UseCompatibleTextRendering = false;
            // 
            // ucTyp
            // 
            ucTyp.DataMember = "Typ";
            resources.ApplyResources(ucTyp, "ucTyp");
            ucTyp.DisplayNameLabel = "Typ";
            ucTyp.FillComboWithChild = false;
            ucTyp.GesamteBreite = false;
            ucTyp.IndexDataControl = 3;
            ucTyp.IstDateinameExport = false;
            ucTyp.IstDateinameImport = false;
            ucTyp.Isy_DisplayMember = "WertBedeutung";
            ucTyp.Isy_Nullable = true;
            ucTyp.Isy_TypeName = null;
            ucTyp.Isy_ValueMember = null;
            ucTyp.KeineEinheit = false;
            ucTyp.Multiline = false;
            ucTyp.Name = "ucTyp";
            ucTyp.RefCombo_EntityInListCondition = null;
            ucTyp.ReferenzAlsCombobox = false;
            ucTyp.ReferenzAlsComboboxNullable = false;
            ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucTyp.StringAlsCombobox = false;
            ucTyp.UseCompatibleTextRendering = false;
            // 
            // ucRueckschlagklappe
            // 
            ucRueckschlagklappe.DataMember = "Rueckschlagklappe";
            resources.ApplyResources(ucRueckschlagklappe, "ucRueckschlagklappe");
            ucRueckschlagklappe.DisplayNameLabel = "Rueckschlagklappe";
            ucRueckschlagklappe.FillComboWithChild = false;
            ucRueckschlagklappe.GesamteBreite = false;
            ucRueckschlagklappe.IndexDataControl = 3;
            ucRueckschlagklappe.IstDateinameExport = false;
            ucRueckschlagklappe.IstDateinameImport = false;
            ucRueckschlagklappe.Isy_DisplayMember = "WertBedeutung";
            ucRueckschlagklappe.Isy_Nullable = true;
            ucRueckschlagklappe.Isy_TypeName = null;
            ucRueckschlagklappe.Isy_ValueMember = null;
            ucRueckschlagklappe.KeineEinheit = false;
            ucRueckschlagklappe.Multiline = false;
            ucRueckschlagklappe.Name = "ucRueckschlagklappe";
            ucRueckschlagklappe.RefCombo_EntityInListCondition = null;
            ucRueckschlagklappe.ReferenzAlsCombobox = false;
            ucRueckschlagklappe.ReferenzAlsComboboxNullable = false;
            ucRueckschlagklappe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucRueckschlagklappe.StringAlsCombobox = false;
            ucRueckschlagklappe.UseCompatibleTextRendering = false;
            // 
            // ucSchachtObenUnten
            // 
            resources.ApplyResources(ucSchachtObenUnten, "ucSchachtObenUnten");
            ucSchachtObenUnten.Name = "ucSchachtObenUnten";
            ucSchachtObenUnten.ShowBtnSchaechteTauschen = false;
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(ucNameKommentar1, "ucNameKommentar1");
            ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucTypWasserstandEnum
            // 
            ucTypWasserstandEnum.ControlPosition = 94;
            ucTypWasserstandEnum.DataMember = "TypWasserstandEnum";
            resources.ApplyResources(ucTypWasserstandEnum, "ucTypWasserstandEnum");
            ucTypWasserstandEnum.DisplayNameLabel = "TypWasserstandEnum";
            ucTypWasserstandEnum.FillComboWithChild = false;
            ucTypWasserstandEnum.GesamteBreite = false;
            ucTypWasserstandEnum.IndexDataControl = 1;
            ucTypWasserstandEnum.IstDateinameExport = false;
            ucTypWasserstandEnum.IstDateinameImport = false;
            ucTypWasserstandEnum.Isy_DisplayMember = "WertBedeutung";
            ucTypWasserstandEnum.Isy_Nullable = true;
            ucTypWasserstandEnum.Isy_TypeName = null;
            ucTypWasserstandEnum.Isy_ValueMember = null;
            ucTypWasserstandEnum.KeineEinheit = false;
            ucTypWasserstandEnum.Multiline = false;
            ucTypWasserstandEnum.Name = "ucTypWasserstandEnum";
            ucTypWasserstandEnum.RefCombo_EntityInListCondition = null;
            ucTypWasserstandEnum.ReferenzAlsCombobox = false;
            ucTypWasserstandEnum.ReferenzAlsComboboxNullable = false;
            ucTypWasserstandEnum.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucTypWasserstandEnum.StringAlsCombobox = false;
            ucTypWasserstandEnum.UseCompatibleTextRendering = false;
            // 
            // ucPlanungsstatus
            // 
            ucPlanungsstatus.DataMember = "Planungsstatus";
            resources.ApplyResources(ucPlanungsstatus, "ucPlanungsstatus");
            ucPlanungsstatus.DisplayNameLabel = "Planungsstatus";
            ucPlanungsstatus.FillComboWithChild = false;
            ucPlanungsstatus.GesamteBreite = false;
            ucPlanungsstatus.IndexDataControl = 3;
            ucPlanungsstatus.IstDateinameExport = false;
            ucPlanungsstatus.IstDateinameImport = false;
            ucPlanungsstatus.Isy_DisplayMember = "WertBedeutung";
            ucPlanungsstatus.Isy_Nullable = true;
            ucPlanungsstatus.Isy_TypeName = null;
            ucPlanungsstatus.Isy_ValueMember = null;
            ucPlanungsstatus.KeineEinheit = false;
            ucPlanungsstatus.Multiline = false;
            ucPlanungsstatus.Name = "ucPlanungsstatus";
            ucPlanungsstatus.RefCombo_EntityInListCondition = null;
            ucPlanungsstatus.ReferenzAlsCombobox = false;
            ucPlanungsstatus.ReferenzAlsComboboxNullable = false;
            ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucPlanungsstatus.StringAlsCombobox = false;
            ucPlanungsstatus.UseCompatibleTextRendering = false;
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabEreignisbilanzierung);
            tabControl1.Controls.Add(tabZusatztext);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(btnKennlinie);
            tabPage1.Controls.Add(gridTabelle);
            tabPage1.Controls.Add(ucSchachtObenUnten);
            tabPage1.Controls.Add(label1);
            tabPage1.Controls.Add(ucKoeffizient);
            tabPage1.Controls.Add(ucZugeordneteGruppen1);
            tabPage1.Controls.Add(ucExponent);
            tabPage1.Controls.Add(ucPlanungsstatus);
            tabPage1.Controls.Add(ucSohlabstand);
            tabPage1.Controls.Add(ucTypWasserstandEnum);
            tabPage1.Controls.Add(ucRueckschlagklappe);
            tabPage1.Controls.Add(ucTyp);
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Name = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnKennlinie
            // 
            resources.ApplyResources(btnKennlinie, "btnKennlinie");
            btnKennlinie.Name = "btnKennlinie";
            btnKennlinie.UseVisualStyleBackColor = true;
            btnKennlinie.Click += btnKennlinie_Click;
            // 
            // gridTabelle
            // 
            resources.ApplyResources(gridTabelle, "gridTabelle");
            gridTabelle.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            gridTabelle.Images.Add((System.Drawing.Image)resources.GetObject("gridTabelle.Images"));
            gridTabelle.EvdaniaCaptions = new string[]
    {
    "Nr",
    "Einstauhöhe Drossel [m]",
    "Durchfluss [cbm/s]"
    };
            gridTabelle.EvdaniaDataMember = "Tabelle";
            gridTabelle.Name = "gridTabelle";
            gridTabelle.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            gridTabelle.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            gridTabelle.PreviewInfo.ZoomFactor = 75D;
            gridTabelle.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            gridTabelle.PrintInfo.MeasurementPrinterName = null;
            gridTabelle.PropBag = resources.GetString("gridTabelle.PropBag");
            // 
            // tabEreignisbilanzierung
            // 
            tabEreignisbilanzierung.Controls.Add(ucEreignisbilanzierung1);
            resources.ApplyResources(tabEreignisbilanzierung, "tabEreignisbilanzierung");
            tabEreignisbilanzierung.Name = "tabEreignisbilanzierung";
            tabEreignisbilanzierung.UseVisualStyleBackColor = true;
            // 
            // ucEreignisbilanzierung1
            // 
            resources.ApplyResources(ucEreignisbilanzierung1, "ucEreignisbilanzierung1");
            ucEreignisbilanzierung1.Name = "ucEreignisbilanzierung1";
            // 
            // tabZusatztext
            // 
            tabZusatztext.Controls.Add(ucZusatztext1);
            resources.ApplyResources(tabZusatztext, "tabZusatztext");
            tabZusatztext.Name = "tabZusatztext";
            tabZusatztext.UseVisualStyleBackColor = true;
            // 
            // ucZusatztext1
            // 
            resources.ApplyResources(ucZusatztext1, "ucZusatztext1");
            ucZusatztext1.Name = "ucZusatztext1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(tabControl1);
            Controls.Add(ucNameKommentar1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "FrmDrossel";
            Controls.SetChildIndex(ucNameKommentar1, 0);
            Controls.SetChildIndex(tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)bindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            gridTabelle.EndInit();
            tabEreignisbilanzierung.ResumeLayout(false);
            tabZusatztext.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private EvdaniaUserControl ucSohlabstand;
        private EvdaniaUserControl ucKoeffizient;
        private EvdaniaUserControl ucExponent;
        private EvdaniaUserControl ucTyp;
        private EvdaniaUserControl ucRueckschlagklappe;
        private UCSchachtObenUnten ucSchachtObenUnten;
        private UCNameKommentar ucNameKommentar1;
        private EvdaniaUserControl ucTypWasserstandEnum;
        private EvdaniaUserControl ucPlanungsstatus;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private EvdaniaGridKeyValuePair gridTabelle;
        private System.Windows.Forms.Button btnKennlinie;
        private System.Windows.Forms.TabPage tabZusatztext;
        private UCZusatztext ucZusatztext1;
        private System.Windows.Forms.TabPage tabEreignisbilanzierung;
        private UCEreignisbilanzierung ucEreignisbilanzierung1;
    }
}
