namespace Evdania.HE_Editor
{
    partial class FrmZebevParametersatz
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private UcRechenlaufKopf ucRechenlaufKopf1;
        private System.Windows.Forms.Button btnResult;
        private System.Windows.Forms.Button btnSimulation;
        private System.Windows.Forms.Button btnÜbernehmen;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabZeitbeiwert;
        private System.Windows.Forms.TabPage tabBemessung;
        private System.Windows.Forms.TabPage tabErgebnisausgabe;
        private Gui.Forms.EvdaniaUserControl ucRegenspende;
        private System.Windows.Forms.GroupBox gbStatistischeEckdaten;
        private System.Windows.Forms.RadioButton rbKostra;
        private System.Windows.Forms.RadioButton rbReinhold;
        private System.Windows.Forms.GroupBox gbBerechnenAls;
        private Gui.Forms.EvdaniaUserControl ucKostraDatensatz;
        private Gui.Forms.EvdaniaUserControl ucSpitzenabflussbeiwert;
        private Gui.Forms.EvdaniaUserControl ucBemessungshaeufigkeit;
        private System.Windows.Forms.GroupBox gbRegendauer;
        private Gui.Forms.EvdaniaUserControl ucMinRegendauer;
        private System.Windows.Forms.RadioButton rbManuell;
        private System.Windows.Forms.RadioButton rbAutomatisch;
        private Gui.Forms.EvdaniaUserControl ucGleichung18;
        private Gui.Forms.EvdaniaUserControl ucAbminderung;
        private Gui.Forms.EvdaniaUserControl ucBebauungsanteil;
        private System.Windows.Forms.RadioButton rbRegenwasser;
        private System.Windows.Forms.RadioButton rbMischsystem;
        private System.Windows.Forms.RadioButton rbSchmutzwasser;
        private System.Windows.Forms.GroupBox grpNeubemessung;
        private Gui.Forms.EvdaniaUserControl ucMindestdurchmesser;
        private System.Windows.Forms.RadioButton rbNeubemessung;
        private System.Windows.Forms.RadioButton rbNachrechnung;
        private Gui.Forms.EvdaniaUserControl ucAuslastungsgrad;
        private Gui.Forms.EvdaniaUserControl ucOrientierung;
        private Gui.Forms.EvdaniaUserControl ucStandardprofile;
        private Gui.Forms.EvdaniaUserControl ucAlteAusgabe;
        private Gui.Forms.EvdaniaUserControl ucLaufendeAusgabedateiAlt;
        private Gui.Forms.EvdaniaUserControl ucCSVDatei;
        private Gui.Forms.EvdaniaUserControl ucSeriensimulationDatei;
        private Gui.Forms.EvdaniaUserControl ucIsybauEYDatei;
        private Gui.Forms.EvdaniaUserControl ucHe6AlteAusgabe;
        private Gui.Forms.EvdaniaUserControl ucLaufendeAusgabedateiAlt2;
        private Gui.Forms.EvdaniaUserControl ucLaufendeAusgabedateiCSV;
        private Gui.Forms.EvdaniaUserControl ucSeriensimulationAusgabedatei;
        private Gui.Forms.EvdaniaUserControl ucLaufendeAusgabedateiIsybauEY;
        private Gui.Forms.EvdaniaUserControl ucZebevCSVAusgabedatei;
        private Gui.Forms.EvdaniaUserControl ucErgebnisAusgabedatei;
        private Gui.Forms.EvdaniaUserControl ucProfilListe;
        private Gui.Forms.EvdaniaUserControl ucGruppe;
        private Gui.Forms.EvdaniaUserControl ucBildschirmausgabe;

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

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmZebevParametersatz));
            this.ucRechenlaufKopf1 = new Evdania.HE_Editor.Core.UcRechenlaufKopf();
            this.btnResult = new System.Windows.Forms.Button();
            this.btnSimulation = new System.Windows.Forms.Button();
            this.btnÜbernehmen = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabZeitbeiwert = new System.Windows.Forms.TabPage();
            this.ucGruppe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGleichung18 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbminderung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBebauungsanteil = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSpitzenabflussbeiwert = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBemessungshaeufigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbRegendauer = new System.Windows.Forms.GroupBox();
            this.ucMinRegendauer = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.rbManuell = new System.Windows.Forms.RadioButton();
            this.rbAutomatisch = new System.Windows.Forms.RadioButton();
            this.gbStatistischeEckdaten = new System.Windows.Forms.GroupBox();
            this.ucKostraDatensatz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.rbKostra = new System.Windows.Forms.RadioButton();
            this.rbReinhold = new System.Windows.Forms.RadioButton();
            this.ucRegenspende = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbBerechnenAls = new System.Windows.Forms.GroupBox();
            this.rbSchmutzwasser = new System.Windows.Forms.RadioButton();
            this.rbRegenwasser = new System.Windows.Forms.RadioButton();
            this.rbMischsystem = new System.Windows.Forms.RadioButton();
            this.tabBemessung = new System.Windows.Forms.TabPage();
            this.grpNeubemessung = new System.Windows.Forms.GroupBox();
            this.ucProfilListe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStandardprofile = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucOrientierung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAuslastungsgrad = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMindestdurchmesser = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.rbNeubemessung = new System.Windows.Forms.RadioButton();
            this.rbNachrechnung = new System.Windows.Forms.RadioButton();
            this.tabErgebnisausgabe = new System.Windows.Forms.TabPage();
            this.ucBildschirmausgabe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucErgebnisAusgabedatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZebevCSVAusgabedatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHe6AlteAusgabe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLaufendeAusgabedateiAlt2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLaufendeAusgabedateiCSV = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSeriensimulationAusgabedatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLaufendeAusgabedateiIsybauEY = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAlteAusgabe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLaufendeAusgabedateiAlt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucCSVDatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSeriensimulationDatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucIsybauEYDatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabZeitbeiwert.SuspendLayout();
            this.gbRegendauer.SuspendLayout();
            this.gbStatistischeEckdaten.SuspendLayout();
            this.gbBerechnenAls.SuspendLayout();
            this.tabBemessung.SuspendLayout();
            this.grpNeubemessung.SuspendLayout();
            this.tabErgebnisausgabe.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucRechenlaufKopf1
            // 
            resources.ApplyResources(this.ucRechenlaufKopf1, "ucRechenlaufKopf1");
            this.ucRechenlaufKopf1.Name = "ucRechenlaufKopf1";
            // 
            // btnResult
            // 
            resources.ApplyResources(this.btnResult, "btnResult");
            this.btnResult.Name = "btnResult";
            this.toolTip1.SetToolTip(this.btnResult, resources.GetString("btnResult.ToolTip"));
            this.btnResult.UseVisualStyleBackColor = true;
            this.btnResult.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // btnSimulation
            // 
            resources.ApplyResources(this.btnSimulation, "btnSimulation");
            this.btnSimulation.Name = "btnSimulation";
            this.toolTip1.SetToolTip(this.btnSimulation, resources.GetString("btnSimulation.ToolTip"));
            this.btnSimulation.UseVisualStyleBackColor = true;
            this.btnSimulation.Click += new System.EventHandler(this.btnSimulation_Click);
            // 
            // btnÜbernehmen
            // 
            resources.ApplyResources(this.btnÜbernehmen, "btnÜbernehmen");
            this.btnÜbernehmen.Name = "btnÜbernehmen";
            this.toolTip1.SetToolTip(this.btnÜbernehmen, resources.GetString("btnÜbernehmen.ToolTip"));
            this.btnÜbernehmen.UseVisualStyleBackColor = true;
            this.btnÜbernehmen.Click += new System.EventHandler(this.btnÜbernehmen_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabZeitbeiwert);
            this.tabControl1.Controls.Add(this.tabBemessung);
            this.tabControl1.Controls.Add(this.tabErgebnisausgabe);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabZeitbeiwert
            // 
            this.tabZeitbeiwert.Controls.Add(this.ucGruppe);
            this.tabZeitbeiwert.Controls.Add(this.ucGleichung18);
            this.tabZeitbeiwert.Controls.Add(this.ucAbminderung);
            this.tabZeitbeiwert.Controls.Add(this.ucBebauungsanteil);
            this.tabZeitbeiwert.Controls.Add(this.ucSpitzenabflussbeiwert);
            this.tabZeitbeiwert.Controls.Add(this.ucBemessungshaeufigkeit);
            this.tabZeitbeiwert.Controls.Add(this.gbRegendauer);
            this.tabZeitbeiwert.Controls.Add(this.gbStatistischeEckdaten);
            this.tabZeitbeiwert.Controls.Add(this.gbBerechnenAls);
            resources.ApplyResources(this.tabZeitbeiwert, "tabZeitbeiwert");
            this.tabZeitbeiwert.Name = "tabZeitbeiwert";
            this.tabZeitbeiwert.UseVisualStyleBackColor = true;
            // 
            // ucGruppe
            // 
            this.ucGruppe.DataMember = "Gruppe";
            this.ucGruppe.DisplayName = null;
            this.ucGruppe.FillComboWithChild = false;
            this.ucGruppe.GesamteBreite = false;
            this.ucGruppe.IndexDataControl = 3;
            this.ucGruppe.IstDateinameExport = false;
            this.ucGruppe.IstDateinameImport = false;
            this.ucGruppe.KeineEinheit = false;
            resources.ApplyResources(this.ucGruppe, "ucGruppe");
            this.ucGruppe.Multiline = false;
            this.ucGruppe.Name = "ucGruppe";
            this.ucGruppe.RefCombo_EntityInListCondition = null;
            this.ucGruppe.ReferenzAlsCombobox = true;
            this.ucGruppe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucGleichung18
            // 
            this.ucGleichung18.DataClass = "ZebevParametersatzDO";
            this.ucGleichung18.DataMember = "Gleichung18";
            this.ucGleichung18.DisplayName = null;
            this.ucGleichung18.FillComboWithChild = false;
            this.ucGleichung18.GesamteBreite = false;
            this.ucGleichung18.IndexDataControl = 6;
            this.ucGleichung18.IstDateinameExport = false;
            this.ucGleichung18.IstDateinameImport = false;
            this.ucGleichung18.KeineEinheit = false;
            resources.ApplyResources(this.ucGleichung18, "ucGleichung18");
            this.ucGleichung18.Multiline = false;
            this.ucGleichung18.Name = "ucGleichung18";
            this.ucGleichung18.RefCombo_EntityInListCondition = null;
            this.ucGleichung18.ReferenzAlsCombobox = false;
            this.ucGleichung18.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucAbminderung
            // 
            this.ucAbminderung.DataClass = "ZebevParametersatzDO";
            this.ucAbminderung.DataMember = "Abminderung";
            this.ucAbminderung.DisplayName = null;
            this.ucAbminderung.FillComboWithChild = false;
            this.ucAbminderung.GesamteBreite = false;
            this.ucAbminderung.IndexDataControl = 6;
            this.ucAbminderung.IstDateinameExport = false;
            this.ucAbminderung.IstDateinameImport = false;
            this.ucAbminderung.KeineEinheit = false;
            resources.ApplyResources(this.ucAbminderung, "ucAbminderung");
            this.ucAbminderung.Multiline = false;
            this.ucAbminderung.Name = "ucAbminderung";
            this.ucAbminderung.RefCombo_EntityInListCondition = null;
            this.ucAbminderung.ReferenzAlsCombobox = false;
            this.ucAbminderung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucBebauungsanteil
            // 
            this.ucBebauungsanteil.ControlPosition = 170;
            this.ucBebauungsanteil.DataMember = "Bebauungsanteil";
            this.ucBebauungsanteil.DisplayName = null;
            this.ucBebauungsanteil.FillComboWithChild = false;
            this.ucBebauungsanteil.GesamteBreite = false;
            this.ucBebauungsanteil.IndexDataControl = 1;
            this.ucBebauungsanteil.IstDateinameExport = false;
            this.ucBebauungsanteil.IstDateinameImport = false;
            this.ucBebauungsanteil.KeineEinheit = false;
            resources.ApplyResources(this.ucBebauungsanteil, "ucBebauungsanteil");
            this.ucBebauungsanteil.Multiline = false;
            this.ucBebauungsanteil.Name = "ucBebauungsanteil";
            this.ucBebauungsanteil.RefCombo_EntityInListCondition = null;
            this.ucBebauungsanteil.ReferenzAlsCombobox = false;
            this.ucBebauungsanteil.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSpitzenabflussbeiwert
            // 
            this.ucSpitzenabflussbeiwert.ControlPosition = 170;
            this.ucSpitzenabflussbeiwert.DataMember = "MinSpitzenabflussbeiwert";
            this.ucSpitzenabflussbeiwert.DisplayName = null;
            this.ucSpitzenabflussbeiwert.FillComboWithChild = false;
            this.ucSpitzenabflussbeiwert.GesamteBreite = false;
            this.ucSpitzenabflussbeiwert.IndexDataControl = 1;
            this.ucSpitzenabflussbeiwert.IstDateinameExport = false;
            this.ucSpitzenabflussbeiwert.IstDateinameImport = false;
            this.ucSpitzenabflussbeiwert.KeineEinheit = false;
            resources.ApplyResources(this.ucSpitzenabflussbeiwert, "ucSpitzenabflussbeiwert");
            this.ucSpitzenabflussbeiwert.Multiline = false;
            this.ucSpitzenabflussbeiwert.Name = "ucSpitzenabflussbeiwert";
            this.ucSpitzenabflussbeiwert.RefCombo_EntityInListCondition = null;
            this.ucSpitzenabflussbeiwert.ReferenzAlsCombobox = false;
            this.ucSpitzenabflussbeiwert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucBemessungshaeufigkeit
            // 
            this.ucBemessungshaeufigkeit.ControlPosition = 170;
            this.ucBemessungshaeufigkeit.DataMember = "Bemessungshaeufigkeit";
            this.ucBemessungshaeufigkeit.DisplayName = null;
            this.ucBemessungshaeufigkeit.FillComboWithChild = false;
            this.ucBemessungshaeufigkeit.GesamteBreite = false;
            this.ucBemessungshaeufigkeit.IndexDataControl = 1;
            this.ucBemessungshaeufigkeit.IstDateinameExport = false;
            this.ucBemessungshaeufigkeit.IstDateinameImport = false;
            this.ucBemessungshaeufigkeit.KeineEinheit = false;
            resources.ApplyResources(this.ucBemessungshaeufigkeit, "ucBemessungshaeufigkeit");
            this.ucBemessungshaeufigkeit.Multiline = false;
            this.ucBemessungshaeufigkeit.Name = "ucBemessungshaeufigkeit";
            this.ucBemessungshaeufigkeit.RefCombo_EntityInListCondition = null;
            this.ucBemessungshaeufigkeit.ReferenzAlsCombobox = false;
            this.ucBemessungshaeufigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // gbRegendauer
            // 
            this.gbRegendauer.Controls.Add(this.ucMinRegendauer);
            this.gbRegendauer.Controls.Add(this.rbManuell);
            this.gbRegendauer.Controls.Add(this.rbAutomatisch);
            resources.ApplyResources(this.gbRegendauer, "gbRegendauer");
            this.gbRegendauer.Name = "gbRegendauer";
            this.gbRegendauer.TabStop = false;
            // 
            // ucMinRegendauer
            // 
            this.ucMinRegendauer.ControlPosition = 140;
            this.ucMinRegendauer.DataMember = "MinRegendauer";
            this.ucMinRegendauer.DisplayName = null;
            this.ucMinRegendauer.FillComboWithChild = false;
            this.ucMinRegendauer.GesamteBreite = false;
            this.ucMinRegendauer.IndexDataControl = 1;
            this.ucMinRegendauer.IstDateinameExport = false;
            this.ucMinRegendauer.IstDateinameImport = false;
            this.ucMinRegendauer.KeineEinheit = false;
            resources.ApplyResources(this.ucMinRegendauer, "ucMinRegendauer");
            this.ucMinRegendauer.Multiline = false;
            this.ucMinRegendauer.Name = "ucMinRegendauer";
            this.ucMinRegendauer.RefCombo_EntityInListCondition = null;
            this.ucMinRegendauer.ReferenzAlsCombobox = false;
            this.ucMinRegendauer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // rbManuell
            // 
            resources.ApplyResources(this.rbManuell, "rbManuell");
            this.rbManuell.Name = "rbManuell";
            this.rbManuell.TabStop = true;
            this.toolTip1.SetToolTip(this.rbManuell, resources.GetString("rbManuell.ToolTip"));
            this.rbManuell.UseVisualStyleBackColor = true;
            this.rbManuell.CheckedChanged += new System.EventHandler(this.rbAutomatisch_CheckedChanged);
            // 
            // rbAutomatisch
            // 
            resources.ApplyResources(this.rbAutomatisch, "rbAutomatisch");
            this.rbAutomatisch.Name = "rbAutomatisch";
            this.rbAutomatisch.TabStop = true;
            this.toolTip1.SetToolTip(this.rbAutomatisch, resources.GetString("rbAutomatisch.ToolTip"));
            this.rbAutomatisch.UseVisualStyleBackColor = true;
            this.rbAutomatisch.CheckedChanged += new System.EventHandler(this.rbAutomatisch_CheckedChanged);
            // 
            // gbStatistischeEckdaten
            // 
            this.gbStatistischeEckdaten.Controls.Add(this.ucKostraDatensatz);
            this.gbStatistischeEckdaten.Controls.Add(this.rbKostra);
            this.gbStatistischeEckdaten.Controls.Add(this.rbReinhold);
            this.gbStatistischeEckdaten.Controls.Add(this.ucRegenspende);
            resources.ApplyResources(this.gbStatistischeEckdaten, "gbStatistischeEckdaten");
            this.gbStatistischeEckdaten.Name = "gbStatistischeEckdaten";
            this.gbStatistischeEckdaten.TabStop = false;
            // 
            // ucKostraDatensatz
            // 
            this.ucKostraDatensatz.ControlPosition = 146;
            this.ucKostraDatensatz.DataMember = "KostraDatensatz";
            this.ucKostraDatensatz.DisplayName = "Kostra-Datensatz";
            this.ucKostraDatensatz.FillComboWithChild = true;
            this.ucKostraDatensatz.GesamteBreite = false;
            this.ucKostraDatensatz.IndexDataControl = 1;
            this.ucKostraDatensatz.IstDateinameExport = false;
            this.ucKostraDatensatz.IstDateinameImport = false;
            this.ucKostraDatensatz.KeineEinheit = false;
            resources.ApplyResources(this.ucKostraDatensatz, "ucKostraDatensatz");
            this.ucKostraDatensatz.Multiline = false;
            this.ucKostraDatensatz.Name = "ucKostraDatensatz";
            this.ucKostraDatensatz.RefCombo_EntityInListCondition = null;
            this.ucKostraDatensatz.ReferenzAlsCombobox = true;
            this.ucKostraDatensatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // rbKostra
            // 
            resources.ApplyResources(this.rbKostra, "rbKostra");
            this.rbKostra.Name = "rbKostra";
            this.rbKostra.TabStop = true;
            this.rbKostra.UseVisualStyleBackColor = true;
            this.rbKostra.CheckedChanged += new System.EventHandler(this.rbKostra_CheckedChanged);
            // 
            // rbReinhold
            // 
            resources.ApplyResources(this.rbReinhold, "rbReinhold");
            this.rbReinhold.Name = "rbReinhold";
            this.rbReinhold.TabStop = true;
            this.rbReinhold.UseVisualStyleBackColor = true;
            this.rbReinhold.CheckedChanged += new System.EventHandler(this.rbKostra_CheckedChanged);
            // 
            // ucRegenspende
            // 
            this.ucRegenspende.ControlPosition = 140;
            this.ucRegenspende.DataMember = "Regenspende";
            this.ucRegenspende.DisplayName = null;
            this.ucRegenspende.FillComboWithChild = false;
            this.ucRegenspende.GesamteBreite = false;
            this.ucRegenspende.IndexDataControl = 1;
            this.ucRegenspende.IstDateinameExport = false;
            this.ucRegenspende.IstDateinameImport = false;
            this.ucRegenspende.KeineEinheit = false;
            resources.ApplyResources(this.ucRegenspende, "ucRegenspende");
            this.ucRegenspende.Multiline = false;
            this.ucRegenspende.Name = "ucRegenspende";
            this.ucRegenspende.RefCombo_EntityInListCondition = null;
            this.ucRegenspende.ReferenzAlsCombobox = false;
            this.ucRegenspende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // gbBerechnenAls
            // 
            this.gbBerechnenAls.Controls.Add(this.rbSchmutzwasser);
            this.gbBerechnenAls.Controls.Add(this.rbRegenwasser);
            this.gbBerechnenAls.Controls.Add(this.rbMischsystem);
            resources.ApplyResources(this.gbBerechnenAls, "gbBerechnenAls");
            this.gbBerechnenAls.Name = "gbBerechnenAls";
            this.gbBerechnenAls.TabStop = false;
            // 
            // rbSchmutzwasser
            // 
            resources.ApplyResources(this.rbSchmutzwasser, "rbSchmutzwasser");
            this.rbSchmutzwasser.Name = "rbSchmutzwasser";
            this.rbSchmutzwasser.TabStop = true;
            this.toolTip1.SetToolTip(this.rbSchmutzwasser, resources.GetString("rbSchmutzwasser.ToolTip"));
            this.rbSchmutzwasser.UseVisualStyleBackColor = true;
            this.rbSchmutzwasser.CheckedChanged += new System.EventHandler(this.rbMischsystem_CheckedChanged);
            // 
            // rbRegenwasser
            // 
            resources.ApplyResources(this.rbRegenwasser, "rbRegenwasser");
            this.rbRegenwasser.Name = "rbRegenwasser";
            this.rbRegenwasser.TabStop = true;
            this.toolTip1.SetToolTip(this.rbRegenwasser, resources.GetString("rbRegenwasser.ToolTip"));
            this.rbRegenwasser.UseVisualStyleBackColor = true;
            this.rbRegenwasser.CheckedChanged += new System.EventHandler(this.rbMischsystem_CheckedChanged);
            // 
            // rbMischsystem
            // 
            resources.ApplyResources(this.rbMischsystem, "rbMischsystem");
            this.rbMischsystem.Name = "rbMischsystem";
            this.rbMischsystem.TabStop = true;
            this.rbMischsystem.UseVisualStyleBackColor = true;
            this.rbMischsystem.CheckedChanged += new System.EventHandler(this.rbMischsystem_CheckedChanged);
            // 
            // tabBemessung
            // 
            this.tabBemessung.Controls.Add(this.grpNeubemessung);
            this.tabBemessung.Controls.Add(this.rbNeubemessung);
            this.tabBemessung.Controls.Add(this.rbNachrechnung);
            resources.ApplyResources(this.tabBemessung, "tabBemessung");
            this.tabBemessung.Name = "tabBemessung";
            this.tabBemessung.UseVisualStyleBackColor = true;
            // 
            // grpNeubemessung
            // 
            this.grpNeubemessung.Controls.Add(this.ucProfilListe);
            this.grpNeubemessung.Controls.Add(this.ucStandardprofile);
            this.grpNeubemessung.Controls.Add(this.ucOrientierung);
            this.grpNeubemessung.Controls.Add(this.ucAuslastungsgrad);
            this.grpNeubemessung.Controls.Add(this.ucMindestdurchmesser);
            resources.ApplyResources(this.grpNeubemessung, "grpNeubemessung");
            this.grpNeubemessung.Name = "grpNeubemessung";
            this.grpNeubemessung.TabStop = false;
            // 
            // ucProfilListe
            // 
            this.ucProfilListe.DataMember = "ProfilListe";
            this.ucProfilListe.DisplayName = null;
            this.ucProfilListe.FillComboWithChild = true;
            this.ucProfilListe.GesamteBreite = false;
            this.ucProfilListe.IndexDataControl = 3;
            this.ucProfilListe.IstDateinameExport = false;
            this.ucProfilListe.IstDateinameImport = false;
            this.ucProfilListe.KeineEinheit = false;
            resources.ApplyResources(this.ucProfilListe, "ucProfilListe");
            this.ucProfilListe.Multiline = false;
            this.ucProfilListe.Name = "ucProfilListe";
            this.ucProfilListe.RefCombo_EntityInListCondition = null;
            this.ucProfilListe.ReferenzAlsCombobox = true;
            this.ucProfilListe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucStandardprofile
            // 
            this.ucStandardprofile.DataMember = "Standardprofile";
            this.ucStandardprofile.DisplayName = null;
            this.ucStandardprofile.FillComboWithChild = false;
            this.ucStandardprofile.GesamteBreite = false;
            this.ucStandardprofile.IndexDataControl = 3;
            this.ucStandardprofile.IstDateinameExport = false;
            this.ucStandardprofile.IstDateinameImport = false;
            this.ucStandardprofile.KeineEinheit = false;
            resources.ApplyResources(this.ucStandardprofile, "ucStandardprofile");
            this.ucStandardprofile.Multiline = false;
            this.ucStandardprofile.Name = "ucStandardprofile";
            this.ucStandardprofile.RefCombo_EntityInListCondition = null;
            this.ucStandardprofile.ReferenzAlsCombobox = false;
            this.ucStandardprofile.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucOrientierung
            // 
            this.ucOrientierung.DataMember = "Orientierung";
            this.ucOrientierung.DisplayName = null;
            this.ucOrientierung.FillComboWithChild = false;
            this.ucOrientierung.GesamteBreite = false;
            this.ucOrientierung.IndexDataControl = 3;
            this.ucOrientierung.IstDateinameExport = false;
            this.ucOrientierung.IstDateinameImport = false;
            this.ucOrientierung.KeineEinheit = false;
            resources.ApplyResources(this.ucOrientierung, "ucOrientierung");
            this.ucOrientierung.Multiline = false;
            this.ucOrientierung.Name = "ucOrientierung";
            this.ucOrientierung.RefCombo_EntityInListCondition = null;
            this.ucOrientierung.ReferenzAlsCombobox = false;
            this.ucOrientierung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucAuslastungsgrad
            // 
            this.ucAuslastungsgrad.DataMember = "Auslastungsgrad";
            this.ucAuslastungsgrad.DisplayName = null;
            this.ucAuslastungsgrad.FillComboWithChild = false;
            this.ucAuslastungsgrad.GesamteBreite = false;
            this.ucAuslastungsgrad.IndexDataControl = 3;
            this.ucAuslastungsgrad.IstDateinameExport = false;
            this.ucAuslastungsgrad.IstDateinameImport = false;
            this.ucAuslastungsgrad.KeineEinheit = false;
            resources.ApplyResources(this.ucAuslastungsgrad, "ucAuslastungsgrad");
            this.ucAuslastungsgrad.Multiline = false;
            this.ucAuslastungsgrad.Name = "ucAuslastungsgrad";
            this.ucAuslastungsgrad.RefCombo_EntityInListCondition = null;
            this.ucAuslastungsgrad.ReferenzAlsCombobox = false;
            this.ucAuslastungsgrad.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucMindestdurchmesser
            // 
            this.ucMindestdurchmesser.DataMember = "Mindestdurchmesser";
            this.ucMindestdurchmesser.DisplayName = null;
            this.ucMindestdurchmesser.FillComboWithChild = false;
            this.ucMindestdurchmesser.GesamteBreite = false;
            this.ucMindestdurchmesser.IndexDataControl = 3;
            this.ucMindestdurchmesser.IstDateinameExport = false;
            this.ucMindestdurchmesser.IstDateinameImport = false;
            this.ucMindestdurchmesser.KeineEinheit = false;
            resources.ApplyResources(this.ucMindestdurchmesser, "ucMindestdurchmesser");
            this.ucMindestdurchmesser.Multiline = false;
            this.ucMindestdurchmesser.Name = "ucMindestdurchmesser";
            this.ucMindestdurchmesser.RefCombo_EntityInListCondition = null;
            this.ucMindestdurchmesser.ReferenzAlsCombobox = false;
            this.ucMindestdurchmesser.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // rbNeubemessung
            // 
            resources.ApplyResources(this.rbNeubemessung, "rbNeubemessung");
            this.rbNeubemessung.Name = "rbNeubemessung";
            this.rbNeubemessung.UseVisualStyleBackColor = true;
            this.rbNeubemessung.CheckedChanged += new System.EventHandler(this.rbNeubemessung_CheckedChanged);
            // 
            // rbNachrechnung
            // 
            resources.ApplyResources(this.rbNachrechnung, "rbNachrechnung");
            this.rbNachrechnung.Checked = true;
            this.rbNachrechnung.Name = "rbNachrechnung";
            this.rbNachrechnung.TabStop = true;
            this.rbNachrechnung.UseVisualStyleBackColor = true;
            this.rbNachrechnung.CheckedChanged += new System.EventHandler(this.rbNeubemessung_CheckedChanged);
            // 
            // tabErgebnisausgabe
            // 
            this.tabErgebnisausgabe.Controls.Add(this.ucBildschirmausgabe);
            this.tabErgebnisausgabe.Controls.Add(this.ucErgebnisAusgabedatei);
            this.tabErgebnisausgabe.Controls.Add(this.ucZebevCSVAusgabedatei);
            this.tabErgebnisausgabe.Controls.Add(this.ucHe6AlteAusgabe);
            this.tabErgebnisausgabe.Controls.Add(this.ucLaufendeAusgabedateiAlt2);
            this.tabErgebnisausgabe.Controls.Add(this.ucLaufendeAusgabedateiCSV);
            this.tabErgebnisausgabe.Controls.Add(this.ucSeriensimulationAusgabedatei);
            this.tabErgebnisausgabe.Controls.Add(this.ucLaufendeAusgabedateiIsybauEY);
            resources.ApplyResources(this.tabErgebnisausgabe, "tabErgebnisausgabe");
            this.tabErgebnisausgabe.Name = "tabErgebnisausgabe";
            this.tabErgebnisausgabe.UseVisualStyleBackColor = true;
            this.tabErgebnisausgabe.Enter += new System.EventHandler(this.tabErgebnisausgabe_Enter);
            // 
            // ucBildschirmausgabe
            // 
            this.ucBildschirmausgabe.DataClass = "ZebevParametersatzDO";
            this.ucBildschirmausgabe.DataMember = "Bildschirmausgabe";
            this.ucBildschirmausgabe.DisplayName = null;
            this.ucBildschirmausgabe.FillComboWithChild = false;
            this.ucBildschirmausgabe.GesamteBreite = false;
            this.ucBildschirmausgabe.IndexDataControl = 6;
            this.ucBildschirmausgabe.IstDateinameExport = false;
            this.ucBildschirmausgabe.IstDateinameImport = false;
            this.ucBildschirmausgabe.KeineEinheit = false;
            resources.ApplyResources(this.ucBildschirmausgabe, "ucBildschirmausgabe");
            this.ucBildschirmausgabe.Multiline = false;
            this.ucBildschirmausgabe.Name = "ucBildschirmausgabe";
            this.ucBildschirmausgabe.RefCombo_EntityInListCondition = null;
            this.ucBildschirmausgabe.ReferenzAlsCombobox = false;
            this.ucBildschirmausgabe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucErgebnisAusgabedatei
            // 
            this.ucErgebnisAusgabedatei.DataMember = "ErgebnisAusgabedatei";
            this.ucErgebnisAusgabedatei.Dateifilter = "EVDANIA Datenbanken (*.idbf)|*.idbf|Alle Dateien (*.*)|*.*";
            this.ucErgebnisAusgabedatei.DefaultExt = ".idbf";
            this.ucErgebnisAusgabedatei.DefaultExtMandatory = true;
            this.ucErgebnisAusgabedatei.DisplayName = null;
            this.ucErgebnisAusgabedatei.FillComboWithChild = false;
            this.ucErgebnisAusgabedatei.GesamteBreite = false;
            this.ucErgebnisAusgabedatei.IndexDataControl = 2;
            this.ucErgebnisAusgabedatei.IstDateinameExport = true;
            this.ucErgebnisAusgabedatei.IstDateinameImport = false;
            this.ucErgebnisAusgabedatei.KeineEinheit = false;
            resources.ApplyResources(this.ucErgebnisAusgabedatei, "ucErgebnisAusgabedatei");
            this.ucErgebnisAusgabedatei.Multiline = false;
            this.ucErgebnisAusgabedatei.Name = "ucErgebnisAusgabedatei";
            this.ucErgebnisAusgabedatei.RefCombo_EntityInListCondition = null;
            this.ucErgebnisAusgabedatei.ReferenzAlsCombobox = false;
            this.ucErgebnisAusgabedatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucZebevCSVAusgabedatei
            // 
            this.ucZebevCSVAusgabedatei.DataMember = "ZebevCSVAusgabedatei";
            this.ucZebevCSVAusgabedatei.Dateifilter = "CSV-Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*";
            this.ucZebevCSVAusgabedatei.DefaultExt = ".csv";
            this.ucZebevCSVAusgabedatei.DisplayName = null;
            this.ucZebevCSVAusgabedatei.FillComboWithChild = false;
            this.ucZebevCSVAusgabedatei.GesamteBreite = false;
            this.ucZebevCSVAusgabedatei.IndexDataControl = 2;
            this.ucZebevCSVAusgabedatei.IstDateinameExport = true;
            this.ucZebevCSVAusgabedatei.IstDateinameImport = false;
            this.ucZebevCSVAusgabedatei.KeineEinheit = false;
            resources.ApplyResources(this.ucZebevCSVAusgabedatei, "ucZebevCSVAusgabedatei");
            this.ucZebevCSVAusgabedatei.Multiline = false;
            this.ucZebevCSVAusgabedatei.Name = "ucZebevCSVAusgabedatei";
            this.ucZebevCSVAusgabedatei.RefCombo_EntityInListCondition = null;
            this.ucZebevCSVAusgabedatei.ReferenzAlsCombobox = false;
            this.ucZebevCSVAusgabedatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucHe6AlteAusgabe
            // 
            this.ucHe6AlteAusgabe.DataClass = "ZebevParametersatzDO";
            this.ucHe6AlteAusgabe.DataMember = "AlteAusgabe";
            this.ucHe6AlteAusgabe.DisplayName = null;
            this.ucHe6AlteAusgabe.FillComboWithChild = false;
            this.ucHe6AlteAusgabe.GesamteBreite = false;
            this.ucHe6AlteAusgabe.IndexDataControl = 6;
            this.ucHe6AlteAusgabe.IstDateinameExport = false;
            this.ucHe6AlteAusgabe.IstDateinameImport = false;
            this.ucHe6AlteAusgabe.KeineEinheit = false;
            resources.ApplyResources(this.ucHe6AlteAusgabe, "ucHe6AlteAusgabe");
            this.ucHe6AlteAusgabe.Multiline = false;
            this.ucHe6AlteAusgabe.Name = "ucHe6AlteAusgabe";
            this.ucHe6AlteAusgabe.RefCombo_EntityInListCondition = null;
            this.ucHe6AlteAusgabe.ReferenzAlsCombobox = false;
            this.ucHe6AlteAusgabe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucLaufendeAusgabedateiAlt2
            // 
            this.ucLaufendeAusgabedateiAlt2.DataMember = "LaufendeAusgabedateiAlt";
            this.ucLaufendeAusgabedateiAlt2.Dateifilter = "LAU-Dateien (*.lau)|*.lau|Alle Dateien (*.*)|*.*";
            this.ucLaufendeAusgabedateiAlt2.DefaultExt = ".lau";
            this.ucLaufendeAusgabedateiAlt2.DisplayName = null;
            this.ucLaufendeAusgabedateiAlt2.FillComboWithChild = false;
            this.ucLaufendeAusgabedateiAlt2.GesamteBreite = false;
            this.ucLaufendeAusgabedateiAlt2.IndexDataControl = 2;
            this.ucLaufendeAusgabedateiAlt2.IstDateinameExport = true;
            this.ucLaufendeAusgabedateiAlt2.IstDateinameImport = false;
            this.ucLaufendeAusgabedateiAlt2.KeineEinheit = true;
            resources.ApplyResources(this.ucLaufendeAusgabedateiAlt2, "ucLaufendeAusgabedateiAlt2");
            this.ucLaufendeAusgabedateiAlt2.Multiline = false;
            this.ucLaufendeAusgabedateiAlt2.Name = "ucLaufendeAusgabedateiAlt2";
            this.ucLaufendeAusgabedateiAlt2.RefCombo_EntityInListCondition = null;
            this.ucLaufendeAusgabedateiAlt2.ReferenzAlsCombobox = false;
            this.ucLaufendeAusgabedateiAlt2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucLaufendeAusgabedateiCSV
            // 
            this.ucLaufendeAusgabedateiCSV.DataMember = "LaufendeAusgabedateiCSV";
            this.ucLaufendeAusgabedateiCSV.Dateifilter = "CSV-Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*";
            this.ucLaufendeAusgabedateiCSV.DefaultExt = ".csv";
            this.ucLaufendeAusgabedateiCSV.DisplayName = null;
            this.ucLaufendeAusgabedateiCSV.FillComboWithChild = false;
            this.ucLaufendeAusgabedateiCSV.GesamteBreite = false;
            this.ucLaufendeAusgabedateiCSV.IndexDataControl = 2;
            this.ucLaufendeAusgabedateiCSV.IstDateinameExport = true;
            this.ucLaufendeAusgabedateiCSV.IstDateinameImport = false;
            this.ucLaufendeAusgabedateiCSV.KeineEinheit = true;
            resources.ApplyResources(this.ucLaufendeAusgabedateiCSV, "ucLaufendeAusgabedateiCSV");
            this.ucLaufendeAusgabedateiCSV.Multiline = false;
            this.ucLaufendeAusgabedateiCSV.Name = "ucLaufendeAusgabedateiCSV";
            this.ucLaufendeAusgabedateiCSV.RefCombo_EntityInListCondition = null;
            this.ucLaufendeAusgabedateiCSV.ReferenzAlsCombobox = false;
            this.ucLaufendeAusgabedateiCSV.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSeriensimulationAusgabedatei
            // 
            this.ucSeriensimulationAusgabedatei.DataMember = "SeriensimulationAusgabedatei";
            this.ucSeriensimulationAusgabedatei.Dateifilter = ".CSV-dateien (*.csv)|*.csv|Alle dateien (*.*)|*.*";
            this.ucSeriensimulationAusgabedatei.DefaultExt = ".csv";
            this.ucSeriensimulationAusgabedatei.DisplayName = null;
            this.ucSeriensimulationAusgabedatei.FillComboWithChild = false;
            this.ucSeriensimulationAusgabedatei.GesamteBreite = false;
            this.ucSeriensimulationAusgabedatei.IndexDataControl = 2;
            this.ucSeriensimulationAusgabedatei.IstDateinameExport = true;
            this.ucSeriensimulationAusgabedatei.IstDateinameImport = false;
            this.ucSeriensimulationAusgabedatei.KeineEinheit = true;
            resources.ApplyResources(this.ucSeriensimulationAusgabedatei, "ucSeriensimulationAusgabedatei");
            this.ucSeriensimulationAusgabedatei.Multiline = false;
            this.ucSeriensimulationAusgabedatei.Name = "ucSeriensimulationAusgabedatei";
            this.ucSeriensimulationAusgabedatei.RefCombo_EntityInListCondition = null;
            this.ucSeriensimulationAusgabedatei.ReferenzAlsCombobox = false;
            this.ucSeriensimulationAusgabedatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucLaufendeAusgabedateiIsybauEY
            // 
            this.ucLaufendeAusgabedateiIsybauEY.DataMember = "LaufendeAusgabedateiIsybauEY";
            this.ucLaufendeAusgabedateiIsybauEY.Dateifilter = "EY-Dateien (*.ey)|*.ey|Alle Dateien (*.*)|*.*";
            this.ucLaufendeAusgabedateiIsybauEY.DefaultExt = ".ey";
            this.ucLaufendeAusgabedateiIsybauEY.DisplayName = null;
            this.ucLaufendeAusgabedateiIsybauEY.FillComboWithChild = false;
            this.ucLaufendeAusgabedateiIsybauEY.GesamteBreite = false;
            this.ucLaufendeAusgabedateiIsybauEY.IndexDataControl = 2;
            this.ucLaufendeAusgabedateiIsybauEY.IstDateinameExport = true;
            this.ucLaufendeAusgabedateiIsybauEY.IstDateinameImport = false;
            this.ucLaufendeAusgabedateiIsybauEY.KeineEinheit = true;
            resources.ApplyResources(this.ucLaufendeAusgabedateiIsybauEY, "ucLaufendeAusgabedateiIsybauEY");
            this.ucLaufendeAusgabedateiIsybauEY.Multiline = false;
            this.ucLaufendeAusgabedateiIsybauEY.Name = "ucLaufendeAusgabedateiIsybauEY";
            this.ucLaufendeAusgabedateiIsybauEY.RefCombo_EntityInListCondition = null;
            this.ucLaufendeAusgabedateiIsybauEY.ReferenzAlsCombobox = false;
            this.ucLaufendeAusgabedateiIsybauEY.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucAlteAusgabe
            // 
            this.ucAlteAusgabe.DataMember = "AlteAusgabe";
            this.ucAlteAusgabe.DisplayName = null;
            this.ucAlteAusgabe.FillComboWithChild = false;
            this.ucAlteAusgabe.GesamteBreite = false;
            this.ucAlteAusgabe.IndexDataControl = 2;
            this.ucAlteAusgabe.IstDateinameExport = false;
            this.ucAlteAusgabe.IstDateinameImport = false;
            this.ucAlteAusgabe.KeineEinheit = false;
            resources.ApplyResources(this.ucAlteAusgabe, "ucAlteAusgabe");
            this.ucAlteAusgabe.Multiline = false;
            this.ucAlteAusgabe.Name = "ucAlteAusgabe";
            this.ucAlteAusgabe.RefCombo_EntityInListCondition = null;
            this.ucAlteAusgabe.ReferenzAlsCombobox = false;
            this.ucAlteAusgabe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucLaufendeAusgabedateiAlt
            // 
            this.ucLaufendeAusgabedateiAlt.DataMember = "LaufendeAusgabedateiAlt";
            this.ucLaufendeAusgabedateiAlt.DisplayName = null;
            this.ucLaufendeAusgabedateiAlt.FillComboWithChild = false;
            this.ucLaufendeAusgabedateiAlt.GesamteBreite = false;
            this.ucLaufendeAusgabedateiAlt.IndexDataControl = 2;
            this.ucLaufendeAusgabedateiAlt.IstDateinameExport = true;
            this.ucLaufendeAusgabedateiAlt.IstDateinameImport = false;
            this.ucLaufendeAusgabedateiAlt.KeineEinheit = true;
            resources.ApplyResources(this.ucLaufendeAusgabedateiAlt, "ucLaufendeAusgabedateiAlt");
            this.ucLaufendeAusgabedateiAlt.Multiline = false;
            this.ucLaufendeAusgabedateiAlt.Name = "ucLaufendeAusgabedateiAlt";
            this.ucLaufendeAusgabedateiAlt.RefCombo_EntityInListCondition = null;
            this.ucLaufendeAusgabedateiAlt.ReferenzAlsCombobox = false;
            this.ucLaufendeAusgabedateiAlt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucCSVDatei
            // 
            this.ucCSVDatei.DataMember = "LaufendeAusgabedateiCSV";
            this.ucCSVDatei.DisplayName = null;
            this.ucCSVDatei.FillComboWithChild = false;
            this.ucCSVDatei.GesamteBreite = false;
            this.ucCSVDatei.IndexDataControl = 2;
            this.ucCSVDatei.IstDateinameExport = true;
            this.ucCSVDatei.IstDateinameImport = false;
            this.ucCSVDatei.KeineEinheit = true;
            resources.ApplyResources(this.ucCSVDatei, "ucCSVDatei");
            this.ucCSVDatei.Multiline = false;
            this.ucCSVDatei.Name = "ucCSVDatei";
            this.ucCSVDatei.RefCombo_EntityInListCondition = null;
            this.ucCSVDatei.ReferenzAlsCombobox = false;
            this.ucCSVDatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSeriensimulationDatei
            // 
            this.ucSeriensimulationDatei.DataMember = "SeriensimulationAusgabedatei";
            this.ucSeriensimulationDatei.DisplayName = null;
            this.ucSeriensimulationDatei.FillComboWithChild = false;
            this.ucSeriensimulationDatei.GesamteBreite = false;
            this.ucSeriensimulationDatei.IndexDataControl = 2;
            this.ucSeriensimulationDatei.IstDateinameExport = true;
            this.ucSeriensimulationDatei.IstDateinameImport = false;
            this.ucSeriensimulationDatei.KeineEinheit = true;
            resources.ApplyResources(this.ucSeriensimulationDatei, "ucSeriensimulationDatei");
            this.ucSeriensimulationDatei.Multiline = false;
            this.ucSeriensimulationDatei.Name = "ucSeriensimulationDatei";
            this.ucSeriensimulationDatei.RefCombo_EntityInListCondition = null;
            this.ucSeriensimulationDatei.ReferenzAlsCombobox = false;
            this.ucSeriensimulationDatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucIsybauEYDatei
            // 
            this.ucIsybauEYDatei.DataMember = "LaufendeAusgabedateiIsybauEY";
            this.ucIsybauEYDatei.DisplayName = null;
            this.ucIsybauEYDatei.FillComboWithChild = false;
            this.ucIsybauEYDatei.GesamteBreite = false;
            this.ucIsybauEYDatei.IndexDataControl = 2;
            this.ucIsybauEYDatei.IstDateinameExport = true;
            this.ucIsybauEYDatei.IstDateinameImport = false;
            this.ucIsybauEYDatei.KeineEinheit = true;
            resources.ApplyResources(this.ucIsybauEYDatei, "ucIsybauEYDatei");
            this.ucIsybauEYDatei.Multiline = false;
            this.ucIsybauEYDatei.Name = "ucIsybauEYDatei";
            this.ucIsybauEYDatei.RefCombo_EntityInListCondition = null;
            this.ucIsybauEYDatei.ReferenzAlsCombobox = false;
            this.ucIsybauEYDatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // FrmZebevParametersatz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnÜbernehmen);
            this.Controls.Add(this.btnResult);
            this.Controls.Add(this.btnSimulation);
            this.Controls.Add(this.ucRechenlaufKopf1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmZebevParametersatz";
            this.Controls.SetChildIndex(this.ucRechenlaufKopf1, 0);
            this.Controls.SetChildIndex(this.btnSimulation, 0);
            this.Controls.SetChildIndex(this.btnResult, 0);
            this.Controls.SetChildIndex(this.btnÜbernehmen, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabZeitbeiwert.ResumeLayout(false);
            this.gbRegendauer.ResumeLayout(false);
            this.gbRegendauer.PerformLayout();
            this.gbStatistischeEckdaten.ResumeLayout(false);
            this.gbStatistischeEckdaten.PerformLayout();
            this.gbBerechnenAls.ResumeLayout(false);
            this.gbBerechnenAls.PerformLayout();
            this.tabBemessung.ResumeLayout(false);
            this.tabBemessung.PerformLayout();
            this.grpNeubemessung.ResumeLayout(false);
            this.tabErgebnisausgabe.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
