namespace Evdania.HE_Editor.Core
{
    partial class UCSchachtLangzeitExt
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSchachtLangzeitExt));
            this.lblBezugsniveu = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
            this.evdaniaRefLabel_Unit4 = new Evdania.Gui.Forms.EvdaniaRefLabel_Unit(this.components);
            this.evdaniaPropertyPanel2 = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaTextzulUeberflutHaeufigkeit = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaLabel_Unit2 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
            this.evdaniaLabelzulUeberflutHaeufigkeit = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.evdaniaPropertyPanel3 = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.lblBagatellgrenzUeberstau = new System.Windows.Forms.Label();
            this.evdaniaTextBagatGrenzeUeberstau = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaLabel_Unit4 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
            this.evdaniaPropertyPanel4 = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaTextZulUebaerstauvolumen = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.lblZulSchachtUeberstauVol = new System.Windows.Forms.Label();
            this.evdaniaLabel_Unit3 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
            this.evdaniaPropertyPanel5 = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaLabel_Unit1 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
            this.evdaniaTextzulUeberstauHaeufigkeit = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaLabelzulUeberstauHaeufigkeit = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.ucRisikoklasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaPropertyPanel1 = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaLabelBezugsniveau = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.evdaniaTextBezugsniveau = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaPropertyPanel2.SuspendLayout();
            this.evdaniaPropertyPanel3.SuspendLayout();
            this.evdaniaPropertyPanel4.SuspendLayout();
            this.evdaniaPropertyPanel5.SuspendLayout();
            this.evdaniaPropertyPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBezugsniveau)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBagatGrenzeUeberstau)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextZulUebaerstauvolumen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextzulUeberflutHaeufigkeit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextzulUeberstauHaeufigkeit)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBezugsniveu
            // 
            resources.ApplyResources(this.lblBezugsniveu, "lblBezugsniveu");
            this.lblBezugsniveu.DataClass = "SchachtDO";
            this.lblBezugsniveu.DataMember = "SchachtLangzeitExt_Bezugsniveau";
            this.lblBezugsniveu.Name = "lblBezugsniveu";
            this.lblBezugsniveu.NameEvdaniaComponent = null;
            this.lblBezugsniveu.ReferencedUserUncontol = "ucBezugsniveau";
            // 
            // evdaniaRefLabel_Unit4
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Unit4, "evdaniaRefLabel_Unit4");
            this.evdaniaRefLabel_Unit4.DataClass = "SchachtDO";
            this.evdaniaRefLabel_Unit4.DataMember = "SchachtLangzeitExt_Bezugsniveau";
            this.evdaniaRefLabel_Unit4.Name = "evdaniaRefLabel_Unit4";
            this.evdaniaRefLabel_Unit4.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Unit4.ReferencedUserUncontol = "ucBezugsniveau";
            // 
            // evdaniaPropertyPanel2
            // 
            this.evdaniaPropertyPanel2.Controls.Add(this.evdaniaTextzulUeberflutHaeufigkeit);
            this.evdaniaPropertyPanel2.Controls.Add(this.evdaniaLabel_Unit2);
            this.evdaniaPropertyPanel2.Controls.Add(this.evdaniaLabelzulUeberflutHaeufigkeit);
            this.evdaniaPropertyPanel2.DataClass = "SchachtDO";
            this.evdaniaPropertyPanel2.DataMember = "SchachtLangzeitExt_ZulUeberflutungshaeufigkeit";
            resources.ApplyResources(this.evdaniaPropertyPanel2, "evdaniaPropertyPanel2");
            this.evdaniaPropertyPanel2.FillComboWithChild = false;
            this.evdaniaPropertyPanel2.IstDateinameExport = false;
            this.evdaniaPropertyPanel2.IstDateinameImport = false;
            this.evdaniaPropertyPanel2.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel2.Isy_Nullable = true;
            this.evdaniaPropertyPanel2.Isy_TypeName = null;
            this.evdaniaPropertyPanel2.Isy_ValueMember = null;
            this.evdaniaPropertyPanel2.Name = "evdaniaPropertyPanel2";
            this.evdaniaPropertyPanel2.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel2.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel2.StringAlsCombobox = false;
            this.evdaniaPropertyPanel2.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextzulUeberflutHaeufigkeit
            // 
            resources.ApplyResources(this.evdaniaTextzulUeberflutHaeufigkeit, "evdaniaTextzulUeberflutHaeufigkeit");
            this.evdaniaTextzulUeberflutHaeufigkeit.Name = "evdaniaTextzulUeberflutHaeufigkeit";
            this.evdaniaTextzulUeberflutHaeufigkeit.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Unit2
            // 
            this.evdaniaLabel_Unit2.DataMember = null;
            resources.ApplyResources(this.evdaniaLabel_Unit2, "evdaniaLabel_Unit2");
            this.evdaniaLabel_Unit2.Name = "evdaniaLabel_Unit2";
            this.evdaniaLabel_Unit2.NameEvdaniaComponent = null;
            // 
            // evdaniaLabelzulUeberflutHaeufigkeit
            // 
            resources.ApplyResources(this.evdaniaLabelzulUeberflutHaeufigkeit, "evdaniaLabelzulUeberflutHaeufigkeit");
            this.evdaniaLabelzulUeberflutHaeufigkeit.DataMember = null;
            this.evdaniaLabelzulUeberflutHaeufigkeit.Name = "evdaniaLabelzulUeberflutHaeufigkeit";
            this.evdaniaLabelzulUeberflutHaeufigkeit.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel3
            // 
            this.evdaniaPropertyPanel3.Controls.Add(this.lblBagatellgrenzUeberstau);
            this.evdaniaPropertyPanel3.Controls.Add(this.evdaniaTextBagatGrenzeUeberstau);
            this.evdaniaPropertyPanel3.Controls.Add(this.evdaniaLabel_Unit4);
            this.evdaniaPropertyPanel3.DataClass = "SchachtDO";
            this.evdaniaPropertyPanel3.DataMember = "SchachtLangzeitExt_Bagatellgrenze";
            resources.ApplyResources(this.evdaniaPropertyPanel3, "evdaniaPropertyPanel3");
            this.evdaniaPropertyPanel3.FillComboWithChild = false;
            this.evdaniaPropertyPanel3.IstDateinameExport = false;
            this.evdaniaPropertyPanel3.IstDateinameImport = false;
            this.evdaniaPropertyPanel3.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel3.Isy_Nullable = true;
            this.evdaniaPropertyPanel3.Isy_TypeName = null;
            this.evdaniaPropertyPanel3.Isy_ValueMember = null;
            this.evdaniaPropertyPanel3.Name = "evdaniaPropertyPanel3";
            this.evdaniaPropertyPanel3.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel3.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel3.StringAlsCombobox = false;
            this.evdaniaPropertyPanel3.UseCompatibleTextRendering = false;
            // 
            // lblBagatellgrenzUeberstau
            // 
            resources.ApplyResources(this.lblBagatellgrenzUeberstau, "lblBagatellgrenzUeberstau");
            this.lblBagatellgrenzUeberstau.Name = "lblBagatellgrenzUeberstau";
            // 
            // evdaniaTextBagatGrenzeUeberstau
            // 
            resources.ApplyResources(this.evdaniaTextBagatGrenzeUeberstau, "evdaniaTextBagatGrenzeUeberstau");
            this.evdaniaTextBagatGrenzeUeberstau.Name = "evdaniaTextBagatGrenzeUeberstau";
            this.evdaniaTextBagatGrenzeUeberstau.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Unit4
            // 
            this.evdaniaLabel_Unit4.DataMember = null;
            resources.ApplyResources(this.evdaniaLabel_Unit4, "evdaniaLabel_Unit4");
            this.evdaniaLabel_Unit4.Name = "evdaniaLabel_Unit4";
            this.evdaniaLabel_Unit4.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel4
            // 
            this.evdaniaPropertyPanel4.Controls.Add(this.evdaniaTextZulUebaerstauvolumen);
            this.evdaniaPropertyPanel4.Controls.Add(this.lblZulSchachtUeberstauVol);
            this.evdaniaPropertyPanel4.Controls.Add(this.evdaniaLabel_Unit3);
            this.evdaniaPropertyPanel4.DataClass = "SchachtDO";
            this.evdaniaPropertyPanel4.DataMember = "SchachtLangzeitExt_ZulUeberstauvolumen";
            resources.ApplyResources(this.evdaniaPropertyPanel4, "evdaniaPropertyPanel4");
            this.evdaniaPropertyPanel4.FillComboWithChild = false;
            this.evdaniaPropertyPanel4.IstDateinameExport = false;
            this.evdaniaPropertyPanel4.IstDateinameImport = false;
            this.evdaniaPropertyPanel4.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel4.Isy_Nullable = true;
            this.evdaniaPropertyPanel4.Isy_TypeName = null;
            this.evdaniaPropertyPanel4.Isy_ValueMember = null;
            this.evdaniaPropertyPanel4.Name = "evdaniaPropertyPanel4";
            this.evdaniaPropertyPanel4.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel4.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel4.StringAlsCombobox = false;
            this.evdaniaPropertyPanel4.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextZulUebaerstauvolumen
            // 
            resources.ApplyResources(this.evdaniaTextZulUebaerstauvolumen, "evdaniaTextZulUebaerstauvolumen");
            this.evdaniaTextZulUebaerstauvolumen.Name = "evdaniaTextZulUebaerstauvolumen";
            this.evdaniaTextZulUebaerstauvolumen.NameEvdaniaComponent = null;
            // 
            // lblZulSchachtUeberstauVol
            // 
            resources.ApplyResources(this.lblZulSchachtUeberstauVol, "lblZulSchachtUeberstauVol");
            this.lblZulSchachtUeberstauVol.Name = "lblZulSchachtUeberstauVol";
            // 
            // evdaniaLabel_Unit3
            // 
            this.evdaniaLabel_Unit3.DataMember = null;
            resources.ApplyResources(this.evdaniaLabel_Unit3, "evdaniaLabel_Unit3");
            this.evdaniaLabel_Unit3.Name = "evdaniaLabel_Unit3";
            this.evdaniaLabel_Unit3.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel5
            // 
            this.evdaniaPropertyPanel5.Controls.Add(this.evdaniaLabel_Unit1);
            this.evdaniaPropertyPanel5.Controls.Add(this.evdaniaTextzulUeberstauHaeufigkeit);
            this.evdaniaPropertyPanel5.Controls.Add(this.evdaniaLabelzulUeberstauHaeufigkeit);
            this.evdaniaPropertyPanel5.DataClass = "SchachtDO";
            this.evdaniaPropertyPanel5.DataMember = "SchachtLangzeitExt_ZulUeberstauhaeufigkeit";
            resources.ApplyResources(this.evdaniaPropertyPanel5, "evdaniaPropertyPanel5");
            this.evdaniaPropertyPanel5.FillComboWithChild = false;
            this.evdaniaPropertyPanel5.IstDateinameExport = false;
            this.evdaniaPropertyPanel5.IstDateinameImport = false;
            this.evdaniaPropertyPanel5.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel5.Isy_Nullable = true;
            this.evdaniaPropertyPanel5.Isy_TypeName = null;
            this.evdaniaPropertyPanel5.Isy_ValueMember = null;
            this.evdaniaPropertyPanel5.Name = "evdaniaPropertyPanel5";
            this.evdaniaPropertyPanel5.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel5.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel5.StringAlsCombobox = false;
            this.evdaniaPropertyPanel5.UseCompatibleTextRendering = false;
            // 
            // evdaniaLabel_Unit1
            // 
            this.evdaniaLabel_Unit1.DataMember = null;
            resources.ApplyResources(this.evdaniaLabel_Unit1, "evdaniaLabel_Unit1");
            this.evdaniaLabel_Unit1.Name = "evdaniaLabel_Unit1";
            this.evdaniaLabel_Unit1.NameEvdaniaComponent = null;
            // 
            // evdaniaTextzulUeberstauHaeufigkeit
            // 
            resources.ApplyResources(this.evdaniaTextzulUeberstauHaeufigkeit, "evdaniaTextzulUeberstauHaeufigkeit");
            this.evdaniaTextzulUeberstauHaeufigkeit.Name = "evdaniaTextzulUeberstauHaeufigkeit";
            this.evdaniaTextzulUeberstauHaeufigkeit.NameEvdaniaComponent = null;
            // 
            // evdaniaLabelzulUeberstauHaeufigkeit
            // 
            resources.ApplyResources(this.evdaniaLabelzulUeberstauHaeufigkeit, "evdaniaLabelzulUeberstauHaeufigkeit");
            this.evdaniaLabelzulUeberstauHaeufigkeit.DataMember = null;
            this.evdaniaLabelzulUeberstauHaeufigkeit.Name = "evdaniaLabelzulUeberstauHaeufigkeit";
            this.evdaniaLabelzulUeberstauHaeufigkeit.NameEvdaniaComponent = null;
            // 
            // ucRisikoklasse
            // 
            this.ucRisikoklasse.ControlPosition = 141;
            this.ucRisikoklasse.DataClass = "SchachtDO";
            this.ucRisikoklasse.DataMember = "SchachtLangzeitExt_Risikoklasse";
            resources.ApplyResources(this.ucRisikoklasse, "ucRisikoklasse");
            this.ucRisikoklasse.DisplayNameLabel = "Risikoklasse";
            this.ucRisikoklasse.FillComboWithChild = true;
            this.ucRisikoklasse.GesamteBreite = false;
            this.ucRisikoklasse.IndexDataControl = 1;
            this.ucRisikoklasse.IstDateinameExport = false;
            this.ucRisikoklasse.IstDateinameImport = false;
            this.ucRisikoklasse.Isy_DisplayMember = "WertBedeutung";
            this.ucRisikoklasse.Isy_Nullable = true;
            this.ucRisikoklasse.Isy_TypeName = null;
            this.ucRisikoklasse.Isy_ValueMember = null;
            this.ucRisikoklasse.KeineEinheit = false;
            this.ucRisikoklasse.Multiline = false;
            this.ucRisikoklasse.Name = "ucRisikoklasse";
            this.ucRisikoklasse.RefCombo_EntityInListCondition = null;
            this.ucRisikoklasse.ReferenzAlsCombobox = true;
            this.ucRisikoklasse.ReferenzAlsComboboxNullable = false;
            this.ucRisikoklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRisikoklasse.StringAlsCombobox = false;
            this.ucRisikoklasse.UseCompatibleTextRendering = false;
            // 
            // evdaniaPropertyPanel1
            // 
            this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaLabelBezugsniveau);
            this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaTextBezugsniveau);
            this.evdaniaPropertyPanel1.DataClass = "SchachtDO";
            this.evdaniaPropertyPanel1.DataMember = "SchachtLangzeitExt_Bezugsniveau";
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
            // evdaniaLabelBezugsniveau
            // 
            resources.ApplyResources(this.evdaniaLabelBezugsniveau, "evdaniaLabelBezugsniveau");
            this.evdaniaLabelBezugsniveau.DataMember = null;
            this.evdaniaLabelBezugsniveau.Name = "evdaniaLabelBezugsniveau";
            this.evdaniaLabelBezugsniveau.NameEvdaniaComponent = null;
            // 
            // evdaniaTextBezugsniveau
            // 
            resources.ApplyResources(this.evdaniaTextBezugsniveau, "evdaniaTextBezugsniveau");
            this.evdaniaTextBezugsniveau.Name = "evdaniaTextBezugsniveau";
            this.evdaniaTextBezugsniveau.NameEvdaniaComponent = null;
            // 
            // UCSchachtLangzeitExt
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.evdaniaPropertyPanel1);
            this.Controls.Add(this.ucRisikoklasse);
            this.Controls.Add(this.evdaniaPropertyPanel4);
            this.Controls.Add(this.evdaniaPropertyPanel3);
            this.Controls.Add(this.evdaniaPropertyPanel2);
            this.Controls.Add(this.evdaniaPropertyPanel5);
            this.Controls.Add(this.evdaniaRefLabel_Unit4);
            this.Controls.Add(this.lblBezugsniveu);
            this.Name = "UCSchachtLangzeitExt";
            this.evdaniaPropertyPanel2.ResumeLayout(false);
            this.evdaniaPropertyPanel2.PerformLayout();
            this.evdaniaPropertyPanel3.ResumeLayout(false);
            this.evdaniaPropertyPanel4.ResumeLayout(false);
            this.evdaniaPropertyPanel5.ResumeLayout(false);
            this.evdaniaPropertyPanel5.PerformLayout();
            this.evdaniaPropertyPanel1.ResumeLayout(false);
            this.evdaniaPropertyPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBezugsniveau)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBagatGrenzeUeberstau)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextZulUebaerstauvolumen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextzulUeberflutHaeufigkeit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextzulUeberstauHaeufigkeit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Evdania.Gui.Forms.EvdaniaRefLabel_Name lblBezugsniveu;
        private Evdania.Gui.Forms.EvdaniaRefLabel_Unit evdaniaRefLabel_Unit4;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel2;
        private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit2;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabelzulUeberflutHaeufigkeit;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel3;
        private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit4;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel4;
        private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit3;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel5;
        private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit1;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabelzulUeberstauHaeufigkeit;
        private System.Windows.Forms.Label lblBagatellgrenzUeberstau;
        private System.Windows.Forms.Label lblZulSchachtUeberstauVol;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRisikoklasse;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel1;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabelBezugsniveau;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextzulUeberflutHaeufigkeit;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextBagatGrenzeUeberstau;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextZulUebaerstauvolumen;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextzulUeberstauHaeufigkeit;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextBezugsniveau;
    }
}
