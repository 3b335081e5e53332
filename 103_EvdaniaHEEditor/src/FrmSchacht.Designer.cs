namespace Evdania.HE_Editor
{
    partial class FrmSchacht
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchacht));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabLage = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.UcZugeordneteGruppen();
            this.ucAussengebiete = new Evdania.HE_Editor.UCAussengebiete();
            this.ucxyKoordinate1 = new Evdania.HE_Editor.UCXYKoordinate();
            this.evdaniaUserControl6 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl5 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKantenOben = new Evdania.HE_Editor.UCAngeschlosseneKanten();
            this.ucKantenUnten = new Evdania.HE_Editor.UCAngeschlosseneKanten();
            this.txtDeckelhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtGelaendehoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtSohlhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabBautechnik = new System.Windows.Forms.TabPage();
            this.ucOberflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucUeberstauflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDruckdichterDeckel = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKanalart = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabHydZustand = new System.Windows.Forms.TabPage();
            this.ucSchachtLangzeitExt1 = new Evdania.HE_Editor.UCSchachtLangzeitExt();
            this.ucNameKommentar1 = new Evdania.HE_Editor.UCNameKommentar();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabLage.SuspendLayout();
            this.tabBautechnik.SuspendLayout();
            this.tabHydZustand.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabLage);
            this.tabControl1.Controls.Add(this.tabBautechnik);
            this.tabControl1.Controls.Add(this.tabHydZustand);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabLage
            // 
            this.tabLage.Controls.Add(this.label1);
            this.tabLage.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabLage.Controls.Add(this.ucAussengebiete);
            this.tabLage.Controls.Add(this.ucxyKoordinate1);
            this.tabLage.Controls.Add(this.evdaniaUserControl6);
            this.tabLage.Controls.Add(this.evdaniaUserControl5);
            this.tabLage.Controls.Add(this.ucKantenOben);
            this.tabLage.Controls.Add(this.ucKantenUnten);
            this.tabLage.Controls.Add(this.txtDeckelhoehe);
            this.tabLage.Controls.Add(this.txtGelaendehoehe);
            this.tabLage.Controls.Add(this.txtSohlhoehe);
            resources.ApplyResources(this.tabLage, "tabLage");
            this.tabLage.Name = "tabLage";
            this.tabLage.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // ucAussengebiete
            // 
            resources.ApplyResources(this.ucAussengebiete, "ucAussengebiete");
            this.ucAussengebiete.Name = "ucAussengebiete";
            // 
            // ucxyKoordinate1
            // 
            resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
            this.ucxyKoordinate1.Name = "ucxyKoordinate1";
            // 
            // evdaniaUserControl6
            // 
            this.evdaniaUserControl6.ControlPosition = 93;
            this.evdaniaUserControl6.DataClass = "SchachtDO";
            this.evdaniaUserControl6.DataMember = "Strasse";
            this.evdaniaUserControl6.DisplayName = null;
            this.evdaniaUserControl6.FillComboWithChild = false;
            this.evdaniaUserControl6.GesamteBreite = false;
            this.evdaniaUserControl6.IndexDataControl = 1;
            this.evdaniaUserControl6.IstDateinameExport = false;
            this.evdaniaUserControl6.IstDateinameImport = false;
            this.evdaniaUserControl6.KeineEinheit = false;
            resources.ApplyResources(this.evdaniaUserControl6, "evdaniaUserControl6");
            this.evdaniaUserControl6.Multiline = false;
            this.evdaniaUserControl6.Name = "evdaniaUserControl6";
            this.evdaniaUserControl6.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl6.ReferenzAlsCombobox = true;
            this.evdaniaUserControl6.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // evdaniaUserControl5
            // 
            this.evdaniaUserControl5.DataClass = "SchachtDO";
            this.evdaniaUserControl5.DataMember = "Art";
            this.evdaniaUserControl5.DisplayName = null;
            this.evdaniaUserControl5.FillComboWithChild = false;
            this.evdaniaUserControl5.GesamteBreite = false;
            this.evdaniaUserControl5.IndexDataControl = 3;
            this.evdaniaUserControl5.IstDateinameExport = false;
            this.evdaniaUserControl5.IstDateinameImport = false;
            this.evdaniaUserControl5.KeineEinheit = false;
            resources.ApplyResources(this.evdaniaUserControl5, "evdaniaUserControl5");
            this.evdaniaUserControl5.Multiline = false;
            this.evdaniaUserControl5.Name = "evdaniaUserControl5";
            this.evdaniaUserControl5.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl5.ReferenzAlsCombobox = false;
            this.evdaniaUserControl5.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucKantenOben
            // 
            this.ucKantenOben.Labeltext = "Obere Transportelemente";
            resources.ApplyResources(this.ucKantenOben, "ucKantenOben");
            this.ucKantenOben.Name = "ucKantenOben";
            this.ucKantenOben.ObenUnten = Evdania.HE_Editor.UCAngeschlosseneKanten.eObenUnten.Oben;
            // 
            // ucKantenUnten
            // 
            this.ucKantenUnten.Labeltext = "Untere Transportelemente";
            resources.ApplyResources(this.ucKantenUnten, "ucKantenUnten");
            this.ucKantenUnten.Name = "ucKantenUnten";
            this.ucKantenUnten.ObenUnten = Evdania.HE_Editor.UCAngeschlosseneKanten.eObenUnten.Unten;
            // 
            // txtDeckelhoehe
            // 
            this.txtDeckelhoehe.DataMember = "Deckelhoehe0";
            this.txtDeckelhoehe.DisplayName = null;
            this.txtDeckelhoehe.FillComboWithChild = false;
            this.txtDeckelhoehe.GesamteBreite = false;
            this.txtDeckelhoehe.IndexDataControl = 3;
            this.txtDeckelhoehe.IstDateinameExport = false;
            this.txtDeckelhoehe.IstDateinameImport = false;
            this.txtDeckelhoehe.KeineEinheit = false;
            resources.ApplyResources(this.txtDeckelhoehe, "txtDeckelhoehe");
            this.txtDeckelhoehe.Multiline = false;
            this.txtDeckelhoehe.Name = "txtDeckelhoehe";
            this.txtDeckelhoehe.RefCombo_EntityInListCondition = null;
            this.txtDeckelhoehe.ReferenzAlsCombobox = false;
            this.txtDeckelhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // txtGelaendehoehe
            // 
            this.txtGelaendehoehe.DataMember = "Gelaendehoehe0";
            this.txtGelaendehoehe.DisplayName = null;
            this.txtGelaendehoehe.FillComboWithChild = false;
            this.txtGelaendehoehe.GesamteBreite = false;
            this.txtGelaendehoehe.IndexDataControl = 3;
            this.txtGelaendehoehe.IstDateinameExport = false;
            this.txtGelaendehoehe.IstDateinameImport = false;
            this.txtGelaendehoehe.KeineEinheit = false;
            resources.ApplyResources(this.txtGelaendehoehe, "txtGelaendehoehe");
            this.txtGelaendehoehe.Multiline = false;
            this.txtGelaendehoehe.Name = "txtGelaendehoehe";
            this.txtGelaendehoehe.RefCombo_EntityInListCondition = null;
            this.txtGelaendehoehe.ReferenzAlsCombobox = false;
            this.txtGelaendehoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // txtSohlhoehe
            // 
            this.txtSohlhoehe.DataMember = "Sohlhoehe0";
            this.txtSohlhoehe.DisplayName = null;
            this.txtSohlhoehe.FillComboWithChild = false;
            this.txtSohlhoehe.GesamteBreite = false;
            this.txtSohlhoehe.IndexDataControl = 3;
            this.txtSohlhoehe.IstDateinameExport = false;
            this.txtSohlhoehe.IstDateinameImport = false;
            this.txtSohlhoehe.KeineEinheit = false;
            resources.ApplyResources(this.txtSohlhoehe, "txtSohlhoehe");
            this.txtSohlhoehe.Multiline = false;
            this.txtSohlhoehe.Name = "txtSohlhoehe";
            this.txtSohlhoehe.RefCombo_EntityInListCondition = null;
            this.txtSohlhoehe.ReferenzAlsCombobox = false;
            this.txtSohlhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabBautechnik
            // 
            this.tabBautechnik.Controls.Add(this.ucOberflaeche);
            this.tabBautechnik.Controls.Add(this.ucUeberstauflaeche);
            this.tabBautechnik.Controls.Add(this.ucDruckdichterDeckel);
            this.tabBautechnik.Controls.Add(this.ucPlanungsstatus);
            this.tabBautechnik.Controls.Add(this.ucKanalart);
            resources.ApplyResources(this.tabBautechnik, "tabBautechnik");
            this.tabBautechnik.Name = "tabBautechnik";
            this.tabBautechnik.UseVisualStyleBackColor = true;
            // 
            // ucOberflaeche
            // 
            this.ucOberflaeche.DataClass = "SchachtDO";
            this.ucOberflaeche.DataMember = "Oberflaeche";
            this.ucOberflaeche.DisplayName = null;
            this.ucOberflaeche.FillComboWithChild = false;
            this.ucOberflaeche.GesamteBreite = false;
            this.ucOberflaeche.IndexDataControl = 4;
            this.ucOberflaeche.IstDateinameExport = false;
            this.ucOberflaeche.IstDateinameImport = false;
            this.ucOberflaeche.KeineEinheit = false;
            resources.ApplyResources(this.ucOberflaeche, "ucOberflaeche");
            this.ucOberflaeche.Multiline = false;
            this.ucOberflaeche.Name = "ucOberflaeche";
            this.ucOberflaeche.RefCombo_EntityInListCondition = null;
            this.ucOberflaeche.ReferenzAlsCombobox = false;
            this.ucOberflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucUeberstauflaeche
            // 
            this.ucUeberstauflaeche.DataClass = "SchachtDO";
            this.ucUeberstauflaeche.DataMember = "Ueberstauflaeche";
            this.ucUeberstauflaeche.DisplayName = null;
            this.ucUeberstauflaeche.FillComboWithChild = false;
            this.ucUeberstauflaeche.GesamteBreite = false;
            this.ucUeberstauflaeche.IndexDataControl = 4;
            this.ucUeberstauflaeche.IstDateinameExport = false;
            this.ucUeberstauflaeche.IstDateinameImport = false;
            this.ucUeberstauflaeche.KeineEinheit = false;
            resources.ApplyResources(this.ucUeberstauflaeche, "ucUeberstauflaeche");
            this.ucUeberstauflaeche.Multiline = false;
            this.ucUeberstauflaeche.Name = "ucUeberstauflaeche";
            this.ucUeberstauflaeche.RefCombo_EntityInListCondition = null;
            this.ucUeberstauflaeche.ReferenzAlsCombobox = false;
            this.ucUeberstauflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucDruckdichterDeckel
            // 
            this.ucDruckdichterDeckel.DataClass = "SchachtDO";
            this.ucDruckdichterDeckel.DataMember = "DruckdichterDeckel";
            this.ucDruckdichterDeckel.DisplayName = null;
            this.ucDruckdichterDeckel.FillComboWithChild = false;
            this.ucDruckdichterDeckel.GesamteBreite = false;
            this.ucDruckdichterDeckel.IndexDataControl = 4;
            this.ucDruckdichterDeckel.IstDateinameExport = false;
            this.ucDruckdichterDeckel.IstDateinameImport = false;
            this.ucDruckdichterDeckel.KeineEinheit = false;
            resources.ApplyResources(this.ucDruckdichterDeckel, "ucDruckdichterDeckel");
            this.ucDruckdichterDeckel.Multiline = false;
            this.ucDruckdichterDeckel.Name = "ucDruckdichterDeckel";
            this.ucDruckdichterDeckel.RefCombo_EntityInListCondition = null;
            this.ucDruckdichterDeckel.ReferenzAlsCombobox = false;
            this.ucDruckdichterDeckel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucPlanungsstatus
            // 
            this.ucPlanungsstatus.DataClass = "SchachtDO";
            this.ucPlanungsstatus.DataMember = "Planungsstatus";
            this.ucPlanungsstatus.DisplayName = null;
            this.ucPlanungsstatus.FillComboWithChild = false;
            this.ucPlanungsstatus.GesamteBreite = false;
            this.ucPlanungsstatus.IndexDataControl = 4;
            this.ucPlanungsstatus.IstDateinameExport = false;
            this.ucPlanungsstatus.IstDateinameImport = false;
            this.ucPlanungsstatus.KeineEinheit = false;
            resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
            this.ucPlanungsstatus.Multiline = false;
            this.ucPlanungsstatus.Name = "ucPlanungsstatus";
            this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
            this.ucPlanungsstatus.ReferenzAlsCombobox = false;
            this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucKanalart
            // 
            this.ucKanalart.DataClass = "SchachtDO";
            this.ucKanalart.DataMember = "Kanalart";
            this.ucKanalart.DisplayName = null;
            this.ucKanalart.FillComboWithChild = false;
            this.ucKanalart.GesamteBreite = false;
            this.ucKanalart.IndexDataControl = 4;
            this.ucKanalart.IstDateinameExport = false;
            this.ucKanalart.IstDateinameImport = false;
            this.ucKanalart.KeineEinheit = false;
            resources.ApplyResources(this.ucKanalart, "ucKanalart");
            this.ucKanalart.Multiline = false;
            this.ucKanalart.Name = "ucKanalart";
            this.ucKanalart.RefCombo_EntityInListCondition = null;
            this.ucKanalart.ReferenzAlsCombobox = false;
            this.ucKanalart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabHydZustand
            // 
            this.tabHydZustand.Controls.Add(this.ucSchachtLangzeitExt1);
            resources.ApplyResources(this.tabHydZustand, "tabHydZustand");
            this.tabHydZustand.Name = "tabHydZustand";
            this.tabHydZustand.Tag = "SchachtLangzeitExt";
            this.tabHydZustand.UseVisualStyleBackColor = true;
            // 
            // ucSchachtLangzeitExt1
            // 
            resources.ApplyResources(this.ucSchachtLangzeitExt1, "ucSchachtLangzeitExt1");
            this.ucSchachtLangzeitExt1.Name = "ucSchachtLangzeitExt1";
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // FrmSchacht
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmSchacht";
            this.Load += new System.EventHandler(this.FrmSchacht_Load);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabLage.ResumeLayout(false);
            this.tabLage.PerformLayout();
            this.tabBautechnik.ResumeLayout(false);
            this.tabHydZustand.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLage;
        private Evdania.Gui.Forms.EvdaniaUserControl txtGelaendehoehe;
        private Evdania.Gui.Forms.EvdaniaUserControl txtSohlhoehe;
        private System.Windows.Forms.TabPage tabBautechnik;
        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl txtDeckelhoehe;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl6;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl5;
        private UCAngeschlosseneKanten ucKantenOben;
        private UCAngeschlosseneKanten ucKantenUnten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKanalart;
        private Evdania.Gui.Forms.EvdaniaUserControl ucUeberstauflaeche;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDruckdichterDeckel;
        private System.Windows.Forms.TabPage tabHydZustand;
        private UCXYKoordinate ucxyKoordinate1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucOberflaeche;
        private UCSchachtLangzeitExt ucSchachtLangzeitExt1;
        private UCAussengebiete ucAussengebiete;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private System.Windows.Forms.Label label1;
    }
}
