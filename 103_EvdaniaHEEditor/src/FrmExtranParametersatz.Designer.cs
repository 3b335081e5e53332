using Evdania.Gui;

namespace Evdania.HE_Editor
{
    public partial class FrmExtranParametersatz
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Alle verwendeten Ressourcen bereinigen.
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

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExtranParametersatz));
            this.ucRechenlaufKopf1 = new Evdania.HE_Editor.UcRechenlaufKopf();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSimulation = new System.Windows.Forms.TabPage();
            this.ucParallelerRechenlauf = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerdunstungsfaktor = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucOhneOberflaechenzufluss = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMitTrockenwetterzufluss = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnTransferTime = new System.Windows.Forms.Button();
            this.ucGruppe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHystemParametersatz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.chkRohrverlängerung = new System.Windows.Forms.CheckBox();
            this.chkMindesthaltungslänge = new System.Windows.Forms.CheckBox();
            this.ucGeuteSimulation = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucUeberspringeStabilenZustand = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZeitschrittRohrverlaengerung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMindesthaltungslaenge = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucCourantFaktor = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMinimalerZeitschritt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSimulationZeitschritt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVariablerZeitschritt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSimulationEnde = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSimulationAnfang = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabTrockenwetter = new System.Windows.Forms.TabPage();
            this.gbAbbruchkriterienVorlauf = new System.Windows.Forms.GroupBox();
            this.ucTWKonstanteZeitschritt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTWMinDurchflussaenderung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbTrockenwetterzeitschritt = new System.Windows.Forms.GroupBox();
            this.chkIdentisch = new System.Windows.Forms.CheckBox();
            this.ucTWZeitschritt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbSchmutzwasserabfluss = new System.Windows.Forms.GroupBox();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.ucObererSchacht = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblUntererSchacht = new System.Windows.Forms.Label();
            this.ucAnteilUntererSchacht = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucNurTrockenwetterInit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTrockenwetterAusgabedatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTrockenwetterEingabedatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTWIdealePumpen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTWVorlauf = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabBelastung = new System.Windows.Forms.TabPage();
            this.gridTeilnetzVorlage = new Evdania.Gui.Forms.EvdaniaGrid();
            this.btnRemoveTeilnetz = new System.Windows.Forms.Button();
            this.btnAddTeilnetz = new System.Windows.Forms.Button();
            this.lblTeilnetzVorlage = new System.Windows.Forms.Label();
            this.lblTeilnetzGewaehlt = new System.Windows.Forms.Label();
            this.lblSimulationEndeValue = new System.Windows.Forms.Label();
            this.gridTeilnetz = new Evdania.Gui.Forms.EvdaniaGrid();
            this.lblSimulationEnde = new System.Windows.Forms.Label();
            this.lblSimulationAnfangValue = new System.Windows.Forms.Label();
            this.lblSimuationAnfangValue = new System.Windows.Forms.Label();
            this.lblSimulationAnfang = new System.Windows.Forms.Label();
            this.ucTeilnetzausgabeZeitschritt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTeilnetzausgabeAnfang = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTeilnetzAusgabedatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.chkTeilnetzausgabe = new System.Windows.Forms.CheckBox();
            this.lblZuflusswelle = new System.Windows.Forms.Label();
            this.gridWellendatei = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.cmnuWellendatei = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuWellendateiEntfernen = new System.Windows.Forms.ToolStripMenuItem();
            this.tabEinstau = new System.Windows.Forms.TabPage();
            this.ucPreissmannSlot = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGlobaleSchachtoberflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGlobaleSchachtueberstauflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtueberstauflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGrenzabflussKriterium = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtoberflaechenberechnung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHoehendifferenzEinstauiteration = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMaxEinstauiterationen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucWasserrueckfuehrung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabErgebnisausgabe = new System.Windows.Forms.TabPage();
            this.ucBildschirmausgabe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAlteAusgabe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLaufendeAusgabedateiAlt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucCSVDatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSeriensimulationDatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucIsybauEYDatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnSimZeitraum = new System.Windows.Forms.Button();
            this.ucFinalHotStart = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucErgebnisAusgabedatei = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBerichtZeitschritt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBerichtEnde = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBerichtAnfang = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabLaufendeAusgabe = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRemoveLaufend = new System.Windows.Forms.Button();
            this.btnAddLaufend = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gridLaufendeAusgabeVorlage = new Evdania.Gui.Forms.EvdaniaGrid();
            this.gridLaufendeAusgabe = new Evdania.Gui.Forms.EvdaniaGrid();
            this.ucKompletteAusgabe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabAusgabeDiagramme = new System.Windows.Forms.TabPage();
            this.lblGewaehlt = new System.Windows.Forms.Label();
            this.btnRemoveDiagramm = new System.Windows.Forms.Button();
            this.btnAddDiagramm = new System.Windows.Forms.Button();
            this.lblDiagramme = new System.Windows.Forms.Label();
            this.gridDiagrammAusgabeVorlage = new Evdania.Gui.Forms.EvdaniaGrid();
            this.gridDiagrammAusgabe = new Evdania.Gui.Forms.EvdaniaGrid();
            this.btnResult = new System.Windows.Forms.Button();
            this.btnSimulation = new System.Windows.Forms.Button();
            this.btnKombSimulation = new System.Windows.Forms.Button();
            this.openWellendatei = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabSimulation.SuspendLayout();
            this.tabTrockenwetter.SuspendLayout();
            this.gbAbbruchkriterienVorlauf.SuspendLayout();
            this.gbTrockenwetterzeitschritt.SuspendLayout();
            this.gbSchmutzwasserabfluss.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.tabBelastung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTeilnetzVorlage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTeilnetz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridWellendatei)).BeginInit();
            this.cmnuWellendatei.SuspendLayout();
            this.tabEinstau.SuspendLayout();
            this.tabErgebnisausgabe.SuspendLayout();
            this.tabLaufendeAusgabe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLaufendeAusgabeVorlage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLaufendeAusgabe)).BeginInit();
            this.tabAusgabeDiagramme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiagrammAusgabeVorlage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiagrammAusgabe)).BeginInit();
            this.SuspendLayout();
            // 
            // ucRechenlaufKopf1
            // 
            resources.ApplyResources(this.ucRechenlaufKopf1, "ucRechenlaufKopf1");
            this.ucRechenlaufKopf1.Name = "ucRechenlaufKopf1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSimulation);
            this.tabControl1.Controls.Add(this.tabTrockenwetter);
            this.tabControl1.Controls.Add(this.tabBelastung);
            this.tabControl1.Controls.Add(this.tabEinstau);
            this.tabControl1.Controls.Add(this.tabErgebnisausgabe);
            this.tabControl1.Controls.Add(this.tabLaufendeAusgabe);
            this.tabControl1.Controls.Add(this.tabAusgabeDiagramme);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabSimulation
            // 
            this.tabSimulation.Controls.Add(this.ucParallelerRechenlauf);
            this.tabSimulation.Controls.Add(this.ucVerdunstungsfaktor);
            this.tabSimulation.Controls.Add(this.ucOhneOberflaechenzufluss);
            this.tabSimulation.Controls.Add(this.ucMitTrockenwetterzufluss);
            this.tabSimulation.Controls.Add(this.btnTransferTime);
            this.tabSimulation.Controls.Add(this.ucGruppe);
            this.tabSimulation.Controls.Add(this.ucHystemParametersatz);
            this.tabSimulation.Controls.Add(this.chkRohrverlängerung);
            this.tabSimulation.Controls.Add(this.chkMindesthaltungslänge);
            this.tabSimulation.Controls.Add(this.ucGeuteSimulation);
            this.tabSimulation.Controls.Add(this.ucUeberspringeStabilenZustand);
            this.tabSimulation.Controls.Add(this.ucZeitschrittRohrverlaengerung);
            this.tabSimulation.Controls.Add(this.ucMindesthaltungslaenge);
            this.tabSimulation.Controls.Add(this.ucCourantFaktor);
            this.tabSimulation.Controls.Add(this.ucMinimalerZeitschritt);
            this.tabSimulation.Controls.Add(this.ucSimulationZeitschritt);
            this.tabSimulation.Controls.Add(this.ucVariablerZeitschritt);
            this.tabSimulation.Controls.Add(this.ucSimulationEnde);
            this.tabSimulation.Controls.Add(this.ucSimulationAnfang);
            resources.ApplyResources(this.tabSimulation, "tabSimulation");
            this.tabSimulation.Name = "tabSimulation";
            this.tabSimulation.UseVisualStyleBackColor = true;
            // 
            // ucParallelerRechenlauf
            // 
            this.ucParallelerRechenlauf.ControlPosition = 178;
            this.ucParallelerRechenlauf.DataClass = "ExtranParametersatzDO";
            this.ucParallelerRechenlauf.DataMember = "KombinierterRechenlauf";
            this.ucParallelerRechenlauf.DisplayName = null;
            this.ucParallelerRechenlauf.FillComboWithChild = false;
            this.ucParallelerRechenlauf.GesamteBreite = false;
            this.ucParallelerRechenlauf.IndexDataControl = 1;
            this.ucParallelerRechenlauf.IstDateinameExport = false;
            this.ucParallelerRechenlauf.IstDateinameImport = false;
            this.ucParallelerRechenlauf.KeineEinheit = false;
            resources.ApplyResources(this.ucParallelerRechenlauf, "ucParallelerRechenlauf");
            this.ucParallelerRechenlauf.Multiline = false;
            this.ucParallelerRechenlauf.Name = "ucParallelerRechenlauf";
            this.ucParallelerRechenlauf.RefCombo_EntityInListCondition = null;
            this.ucParallelerRechenlauf.ReferenzAlsCombobox = false;
            this.ucParallelerRechenlauf.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerdunstungsfaktor
            // 
            this.ucVerdunstungsfaktor.DataClass = "ExtranParametersatzDO";
            this.ucVerdunstungsfaktor.DataMember = "Verdunstungsrate";
            this.ucVerdunstungsfaktor.DisplayName = null;
            this.ucVerdunstungsfaktor.FillComboWithChild = false;
            this.ucVerdunstungsfaktor.GesamteBreite = false;
            this.ucVerdunstungsfaktor.IndexDataControl = 4;
            this.ucVerdunstungsfaktor.IstDateinameExport = false;
            this.ucVerdunstungsfaktor.IstDateinameImport = false;
            this.ucVerdunstungsfaktor.KeineEinheit = false;
            resources.ApplyResources(this.ucVerdunstungsfaktor, "ucVerdunstungsfaktor");
            this.ucVerdunstungsfaktor.Multiline = false;
            this.ucVerdunstungsfaktor.Name = "ucVerdunstungsfaktor";
            this.ucVerdunstungsfaktor.RefCombo_EntityInListCondition = null;
            this.ucVerdunstungsfaktor.ReferenzAlsCombobox = false;
            this.ucVerdunstungsfaktor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucOhneOberflaechenzufluss
            // 
            this.ucOhneOberflaechenzufluss.DataClass = "ExtranParametersatzDO";
            this.ucOhneOberflaechenzufluss.DataMember = "NurTrockenwetterzufluss";
            this.ucOhneOberflaechenzufluss.DisplayName = null;
            this.ucOhneOberflaechenzufluss.FillComboWithChild = false;
            this.ucOhneOberflaechenzufluss.GesamteBreite = false;
            this.ucOhneOberflaechenzufluss.IndexDataControl = 5;
            this.ucOhneOberflaechenzufluss.IstDateinameExport = false;
            this.ucOhneOberflaechenzufluss.IstDateinameImport = false;
            this.ucOhneOberflaechenzufluss.KeineEinheit = false;
            resources.ApplyResources(this.ucOhneOberflaechenzufluss, "ucOhneOberflaechenzufluss");
            this.ucOhneOberflaechenzufluss.Multiline = false;
            this.ucOhneOberflaechenzufluss.Name = "ucOhneOberflaechenzufluss";
            this.ucOhneOberflaechenzufluss.RefCombo_EntityInListCondition = null;
            this.ucOhneOberflaechenzufluss.ReferenzAlsCombobox = false;
            this.ucOhneOberflaechenzufluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucMitTrockenwetterzufluss
            // 
            this.ucMitTrockenwetterzufluss.DataClass = "ExtranParametersatzDO";
            this.ucMitTrockenwetterzufluss.DataMember = "TrockenwetterzuflussJa";
            this.ucMitTrockenwetterzufluss.DisplayName = null;
            this.ucMitTrockenwetterzufluss.FillComboWithChild = false;
            this.ucMitTrockenwetterzufluss.GesamteBreite = false;
            this.ucMitTrockenwetterzufluss.IndexDataControl = 5;
            this.ucMitTrockenwetterzufluss.IstDateinameExport = false;
            this.ucMitTrockenwetterzufluss.IstDateinameImport = false;
            this.ucMitTrockenwetterzufluss.KeineEinheit = false;
            resources.ApplyResources(this.ucMitTrockenwetterzufluss, "ucMitTrockenwetterzufluss");
            this.ucMitTrockenwetterzufluss.Multiline = false;
            this.ucMitTrockenwetterzufluss.Name = "ucMitTrockenwetterzufluss";
            this.ucMitTrockenwetterzufluss.RefCombo_EntityInListCondition = null;
            this.ucMitTrockenwetterzufluss.ReferenzAlsCombobox = false;
            this.ucMitTrockenwetterzufluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // btnTransferTime
            // 
            resources.ApplyResources(this.btnTransferTime, "btnTransferTime");
            this.btnTransferTime.Name = "btnTransferTime";
            this.btnTransferTime.UseVisualStyleBackColor = true;
            this.btnTransferTime.Click += new System.EventHandler(this.btnTransferTime_Click);
            // 
            // ucGruppe
            // 
            this.ucGruppe.ControlPosition = 178;
            this.ucGruppe.DataMember = "Gruppe";
            this.ucGruppe.DisplayName = null;
            this.ucGruppe.FillComboWithChild = false;
            this.ucGruppe.GesamteBreite = false;
            this.ucGruppe.IndexDataControl = 1;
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
            // ucHystemParametersatz
            // 
            this.ucHystemParametersatz.ControlPosition = 178;
            this.ucHystemParametersatz.DataMember = "HystemParametersatz";
            this.ucHystemParametersatz.DisplayName = null;
            this.ucHystemParametersatz.FillComboWithChild = true;
            this.ucHystemParametersatz.GesamteBreite = false;
            this.ucHystemParametersatz.IndexDataControl = 1;
            this.ucHystemParametersatz.IstDateinameExport = false;
            this.ucHystemParametersatz.IstDateinameImport = false;
            this.ucHystemParametersatz.KeineEinheit = false;
            resources.ApplyResources(this.ucHystemParametersatz, "ucHystemParametersatz");
            this.ucHystemParametersatz.Multiline = false;
            this.ucHystemParametersatz.Name = "ucHystemParametersatz";
            this.ucHystemParametersatz.RefCombo_EntityInListCondition = null;
            this.ucHystemParametersatz.ReferenzAlsCombobox = true;
            this.ucHystemParametersatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // chkRohrverlängerung
            // 
            resources.ApplyResources(this.chkRohrverlängerung, "chkRohrverlängerung");
            this.chkRohrverlängerung.Name = "chkRohrverlängerung";
            this.chkRohrverlängerung.UseVisualStyleBackColor = true;
            this.chkRohrverlängerung.CheckedChanged += new System.EventHandler(this.chkRohrverlängerung_CheckedChanged);
            // 
            // chkMindesthaltungslänge
            // 
            resources.ApplyResources(this.chkMindesthaltungslänge, "chkMindesthaltungslänge");
            this.chkMindesthaltungslänge.Name = "chkMindesthaltungslänge";
            this.chkMindesthaltungslänge.UseVisualStyleBackColor = true;
            this.chkMindesthaltungslänge.CheckedChanged += new System.EventHandler(this.chkMindesthaltungslänge_CheckedChanged);
            // 
            // ucGeuteSimulation
            // 
            this.ucGeuteSimulation.DataClass = "ExtranParametersatzDO";
            this.ucGeuteSimulation.DataMember = "GueteSimulation";
            this.ucGeuteSimulation.DisplayName = null;
            this.ucGeuteSimulation.FillComboWithChild = false;
            this.ucGeuteSimulation.GesamteBreite = false;
            this.ucGeuteSimulation.IndexDataControl = 6;
            this.ucGeuteSimulation.IstDateinameExport = false;
            this.ucGeuteSimulation.IstDateinameImport = false;
            this.ucGeuteSimulation.KeineEinheit = false;
            resources.ApplyResources(this.ucGeuteSimulation, "ucGeuteSimulation");
            this.ucGeuteSimulation.Multiline = false;
            this.ucGeuteSimulation.Name = "ucGeuteSimulation";
            this.ucGeuteSimulation.RefCombo_EntityInListCondition = null;
            this.ucGeuteSimulation.ReferenzAlsCombobox = false;
            this.ucGeuteSimulation.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucUeberspringeStabilenZustand
            // 
            this.ucUeberspringeStabilenZustand.DataClass = "ExtranParametersatzDO";
            this.ucUeberspringeStabilenZustand.DataMember = "UeberspringeStabilenZustand";
            this.ucUeberspringeStabilenZustand.DisplayName = null;
            this.ucUeberspringeStabilenZustand.FillComboWithChild = false;
            this.ucUeberspringeStabilenZustand.GesamteBreite = false;
            this.ucUeberspringeStabilenZustand.IndexDataControl = 6;
            this.ucUeberspringeStabilenZustand.IstDateinameExport = false;
            this.ucUeberspringeStabilenZustand.IstDateinameImport = false;
            this.ucUeberspringeStabilenZustand.KeineEinheit = false;
            resources.ApplyResources(this.ucUeberspringeStabilenZustand, "ucUeberspringeStabilenZustand");
            this.ucUeberspringeStabilenZustand.Multiline = false;
            this.ucUeberspringeStabilenZustand.Name = "ucUeberspringeStabilenZustand";
            this.ucUeberspringeStabilenZustand.RefCombo_EntityInListCondition = null;
            this.ucUeberspringeStabilenZustand.ReferenzAlsCombobox = false;
            this.ucUeberspringeStabilenZustand.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucZeitschrittRohrverlaengerung
            // 
            this.ucZeitschrittRohrverlaengerung.ControlPosition = 175;
            this.ucZeitschrittRohrverlaengerung.DataMember = "ZeitschrittRohrverlaengerung";
            this.ucZeitschrittRohrverlaengerung.DisplayName = null;
            this.ucZeitschrittRohrverlaengerung.FillComboWithChild = false;
            this.ucZeitschrittRohrverlaengerung.GesamteBreite = false;
            this.ucZeitschrittRohrverlaengerung.IndexDataControl = 1;
            this.ucZeitschrittRohrverlaengerung.IstDateinameExport = false;
            this.ucZeitschrittRohrverlaengerung.IstDateinameImport = false;
            this.ucZeitschrittRohrverlaengerung.KeineEinheit = false;
            resources.ApplyResources(this.ucZeitschrittRohrverlaengerung, "ucZeitschrittRohrverlaengerung");
            this.ucZeitschrittRohrverlaengerung.Multiline = false;
            this.ucZeitschrittRohrverlaengerung.Name = "ucZeitschrittRohrverlaengerung";
            this.ucZeitschrittRohrverlaengerung.RefCombo_EntityInListCondition = null;
            this.ucZeitschrittRohrverlaengerung.ReferenzAlsCombobox = false;
            this.ucZeitschrittRohrverlaengerung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucMindesthaltungslaenge
            // 
            this.ucMindesthaltungslaenge.ControlPosition = 175;
            this.ucMindesthaltungslaenge.DataMember = "Mindesthaltungslaenge";
            this.ucMindesthaltungslaenge.DisplayName = "Mindesthaltungslänge verwenden";
            this.ucMindesthaltungslaenge.FillComboWithChild = false;
            this.ucMindesthaltungslaenge.GesamteBreite = false;
            this.ucMindesthaltungslaenge.IndexDataControl = 1;
            this.ucMindesthaltungslaenge.IstDateinameExport = false;
            this.ucMindesthaltungslaenge.IstDateinameImport = false;
            this.ucMindesthaltungslaenge.KeineEinheit = false;
            resources.ApplyResources(this.ucMindesthaltungslaenge, "ucMindesthaltungslaenge");
            this.ucMindesthaltungslaenge.Multiline = false;
            this.ucMindesthaltungslaenge.Name = "ucMindesthaltungslaenge";
            this.ucMindesthaltungslaenge.RefCombo_EntityInListCondition = null;
            this.ucMindesthaltungslaenge.ReferenzAlsCombobox = false;
            this.ucMindesthaltungslaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucCourantFaktor
            // 
            this.ucCourantFaktor.DataMember = "CourantFaktor";
            this.ucCourantFaktor.DisplayName = null;
            this.ucCourantFaktor.FillComboWithChild = false;
            this.ucCourantFaktor.GesamteBreite = false;
            this.ucCourantFaktor.IndexDataControl = 4;
            this.ucCourantFaktor.IstDateinameExport = false;
            this.ucCourantFaktor.IstDateinameImport = false;
            this.ucCourantFaktor.KeineEinheit = false;
            resources.ApplyResources(this.ucCourantFaktor, "ucCourantFaktor");
            this.ucCourantFaktor.Multiline = false;
            this.ucCourantFaktor.Name = "ucCourantFaktor";
            this.ucCourantFaktor.RefCombo_EntityInListCondition = null;
            this.ucCourantFaktor.ReferenzAlsCombobox = false;
            this.ucCourantFaktor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucMinimalerZeitschritt
            // 
            this.ucMinimalerZeitschritt.DataMember = "MinimalerZeitschritt";
            this.ucMinimalerZeitschritt.DisplayName = null;
            this.ucMinimalerZeitschritt.FillComboWithChild = false;
            this.ucMinimalerZeitschritt.GesamteBreite = false;
            this.ucMinimalerZeitschritt.IndexDataControl = 4;
            this.ucMinimalerZeitschritt.IstDateinameExport = false;
            this.ucMinimalerZeitschritt.IstDateinameImport = false;
            this.ucMinimalerZeitschritt.KeineEinheit = false;
            resources.ApplyResources(this.ucMinimalerZeitschritt, "ucMinimalerZeitschritt");
            this.ucMinimalerZeitschritt.Multiline = false;
            this.ucMinimalerZeitschritt.Name = "ucMinimalerZeitschritt";
            this.ucMinimalerZeitschritt.RefCombo_EntityInListCondition = null;
            this.ucMinimalerZeitschritt.ReferenzAlsCombobox = false;
            this.ucMinimalerZeitschritt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSimulationZeitschritt
            // 
            this.ucSimulationZeitschritt.DataMember = "SimulationZeitschritt";
            this.ucSimulationZeitschritt.DisplayName = null;
            this.ucSimulationZeitschritt.FillComboWithChild = false;
            this.ucSimulationZeitschritt.GesamteBreite = false;
            this.ucSimulationZeitschritt.IndexDataControl = 4;
            this.ucSimulationZeitschritt.IstDateinameExport = false;
            this.ucSimulationZeitschritt.IstDateinameImport = false;
            this.ucSimulationZeitschritt.KeineEinheit = false;
            resources.ApplyResources(this.ucSimulationZeitschritt, "ucSimulationZeitschritt");
            this.ucSimulationZeitschritt.Multiline = false;
            this.ucSimulationZeitschritt.Name = "ucSimulationZeitschritt";
            this.ucSimulationZeitschritt.RefCombo_EntityInListCondition = null;
            this.ucSimulationZeitschritt.ReferenzAlsCombobox = false;
            this.ucSimulationZeitschritt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVariablerZeitschritt
            // 
            this.ucVariablerZeitschritt.DataMember = "VariablerZeitschritt";
            this.ucVariablerZeitschritt.DisplayName = null;
            this.ucVariablerZeitschritt.FillComboWithChild = false;
            this.ucVariablerZeitschritt.GesamteBreite = false;
            this.ucVariablerZeitschritt.IndexDataControl = 6;
            this.ucVariablerZeitschritt.IstDateinameExport = false;
            this.ucVariablerZeitschritt.IstDateinameImport = false;
            this.ucVariablerZeitschritt.KeineEinheit = false;
            resources.ApplyResources(this.ucVariablerZeitschritt, "ucVariablerZeitschritt");
            this.ucVariablerZeitschritt.Multiline = false;
            this.ucVariablerZeitschritt.Name = "ucVariablerZeitschritt";
            this.ucVariablerZeitschritt.RefCombo_EntityInListCondition = null;
            this.ucVariablerZeitschritt.ReferenzAlsCombobox = false;
            this.ucVariablerZeitschritt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSimulationEnde
            // 
            this.ucSimulationEnde.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucSimulationEnde.DataMember = "SimulationEnde";
            this.ucSimulationEnde.DisplayName = null;
            this.ucSimulationEnde.FillComboWithChild = false;
            this.ucSimulationEnde.GesamteBreite = false;
            this.ucSimulationEnde.IndexDataControl = 3;
            this.ucSimulationEnde.IstDateinameExport = false;
            this.ucSimulationEnde.IstDateinameImport = false;
            this.ucSimulationEnde.KeineEinheit = false;
            resources.ApplyResources(this.ucSimulationEnde, "ucSimulationEnde");
            this.ucSimulationEnde.Multiline = false;
            this.ucSimulationEnde.Name = "ucSimulationEnde";
            this.ucSimulationEnde.RefCombo_EntityInListCondition = null;
            this.ucSimulationEnde.ReferenzAlsCombobox = false;
            this.ucSimulationEnde.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSimulationAnfang
            // 
            this.ucSimulationAnfang.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucSimulationAnfang.DataMember = "SimulationAnfang";
            this.ucSimulationAnfang.DisplayName = null;
            this.ucSimulationAnfang.FillComboWithChild = false;
            this.ucSimulationAnfang.GesamteBreite = false;
            this.ucSimulationAnfang.IndexDataControl = 3;
            this.ucSimulationAnfang.IstDateinameExport = false;
            this.ucSimulationAnfang.IstDateinameImport = false;
            this.ucSimulationAnfang.KeineEinheit = false;
            resources.ApplyResources(this.ucSimulationAnfang, "ucSimulationAnfang");
            this.ucSimulationAnfang.Multiline = false;
            this.ucSimulationAnfang.Name = "ucSimulationAnfang";
            this.ucSimulationAnfang.RefCombo_EntityInListCondition = null;
            this.ucSimulationAnfang.ReferenzAlsCombobox = false;
            this.ucSimulationAnfang.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabTrockenwetter
            // 
            this.tabTrockenwetter.Controls.Add(this.gbAbbruchkriterienVorlauf);
            this.tabTrockenwetter.Controls.Add(this.gbTrockenwetterzeitschritt);
            this.tabTrockenwetter.Controls.Add(this.gbSchmutzwasserabfluss);
            this.tabTrockenwetter.Controls.Add(this.ucNurTrockenwetterInit);
            this.tabTrockenwetter.Controls.Add(this.ucTrockenwetterAusgabedatei);
            this.tabTrockenwetter.Controls.Add(this.ucTrockenwetterEingabedatei);
            this.tabTrockenwetter.Controls.Add(this.ucTWIdealePumpen);
            this.tabTrockenwetter.Controls.Add(this.ucTWVorlauf);
            resources.ApplyResources(this.tabTrockenwetter, "tabTrockenwetter");
            this.tabTrockenwetter.Name = "tabTrockenwetter";
            this.tabTrockenwetter.UseVisualStyleBackColor = true;
            // 
            // gbAbbruchkriterienVorlauf
            // 
            this.gbAbbruchkriterienVorlauf.Controls.Add(this.ucTWKonstanteZeitschritt);
            this.gbAbbruchkriterienVorlauf.Controls.Add(this.ucTWMinDurchflussaenderung);
            resources.ApplyResources(this.gbAbbruchkriterienVorlauf, "gbAbbruchkriterienVorlauf");
            this.gbAbbruchkriterienVorlauf.Name = "gbAbbruchkriterienVorlauf";
            this.gbAbbruchkriterienVorlauf.TabStop = false;
            // 
            // ucTWKonstanteZeitschritt
            // 
            this.ucTWKonstanteZeitschritt.DataMember = "TWKonstanteZeitschritte";
            this.ucTWKonstanteZeitschritt.DisplayName = "Für Anzahl Zeitschritte";
            this.ucTWKonstanteZeitschritt.FillComboWithChild = false;
            this.ucTWKonstanteZeitschritt.GesamteBreite = false;
            this.ucTWKonstanteZeitschritt.IndexDataControl = 5;
            this.ucTWKonstanteZeitschritt.IstDateinameExport = false;
            this.ucTWKonstanteZeitschritt.IstDateinameImport = false;
            this.ucTWKonstanteZeitschritt.KeineEinheit = false;
            resources.ApplyResources(this.ucTWKonstanteZeitschritt, "ucTWKonstanteZeitschritt");
            this.ucTWKonstanteZeitschritt.Multiline = false;
            this.ucTWKonstanteZeitschritt.Name = "ucTWKonstanteZeitschritt";
            this.ucTWKonstanteZeitschritt.RefCombo_EntityInListCondition = null;
            this.ucTWKonstanteZeitschritt.ReferenzAlsCombobox = false;
            this.ucTWKonstanteZeitschritt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucTWMinDurchflussaenderung
            // 
            this.ucTWMinDurchflussaenderung.DataMember = "TWMinDurchflussaenderung";
            this.ucTWMinDurchflussaenderung.DisplayName = "Durchflussänderung kleiner";
            this.ucTWMinDurchflussaenderung.FillComboWithChild = false;
            this.ucTWMinDurchflussaenderung.GesamteBreite = false;
            this.ucTWMinDurchflussaenderung.IndexDataControl = 5;
            this.ucTWMinDurchflussaenderung.IstDateinameExport = false;
            this.ucTWMinDurchflussaenderung.IstDateinameImport = false;
            this.ucTWMinDurchflussaenderung.KeineEinheit = false;
            resources.ApplyResources(this.ucTWMinDurchflussaenderung, "ucTWMinDurchflussaenderung");
            this.ucTWMinDurchflussaenderung.Multiline = false;
            this.ucTWMinDurchflussaenderung.Name = "ucTWMinDurchflussaenderung";
            this.ucTWMinDurchflussaenderung.RefCombo_EntityInListCondition = null;
            this.ucTWMinDurchflussaenderung.ReferenzAlsCombobox = false;
            this.ucTWMinDurchflussaenderung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // gbTrockenwetterzeitschritt
            // 
            this.gbTrockenwetterzeitschritt.Controls.Add(this.chkIdentisch);
            this.gbTrockenwetterzeitschritt.Controls.Add(this.ucTWZeitschritt);
            resources.ApplyResources(this.gbTrockenwetterzeitschritt, "gbTrockenwetterzeitschritt");
            this.gbTrockenwetterzeitschritt.Name = "gbTrockenwetterzeitschritt";
            this.gbTrockenwetterzeitschritt.TabStop = false;
            // 
            // chkIdentisch
            // 
            resources.ApplyResources(this.chkIdentisch, "chkIdentisch");
            this.chkIdentisch.Name = "chkIdentisch";
            this.chkIdentisch.UseVisualStyleBackColor = true;
            this.chkIdentisch.CheckedChanged += new System.EventHandler(this.chkIdentisch_CheckedChanged);
            // 
            // ucTWZeitschritt
            // 
            this.ucTWZeitschritt.ControlPosition = 110;
            this.ucTWZeitschritt.DataMember = "TWZeitschrittSek";
            this.ucTWZeitschritt.DisplayName = "Zeitschritt";
            this.ucTWZeitschritt.FillComboWithChild = false;
            this.ucTWZeitschritt.GesamteBreite = false;
            this.ucTWZeitschritt.IndexDataControl = 1;
            this.ucTWZeitschritt.IstDateinameExport = false;
            this.ucTWZeitschritt.IstDateinameImport = false;
            this.ucTWZeitschritt.KeineEinheit = false;
            resources.ApplyResources(this.ucTWZeitschritt, "ucTWZeitschritt");
            this.ucTWZeitschritt.Multiline = false;
            this.ucTWZeitschritt.Name = "ucTWZeitschritt";
            this.ucTWZeitschritt.RefCombo_EntityInListCondition = null;
            this.ucTWZeitschritt.ReferenzAlsCombobox = false;
            this.ucTWZeitschritt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // gbSchmutzwasserabfluss
            // 
            this.gbSchmutzwasserabfluss.Controls.Add(this.trackBar1);
            this.gbSchmutzwasserabfluss.Controls.Add(this.label3);
            this.gbSchmutzwasserabfluss.Controls.Add(this.ucObererSchacht);
            this.gbSchmutzwasserabfluss.Controls.Add(this.lblUntererSchacht);
            this.gbSchmutzwasserabfluss.Controls.Add(this.ucAnteilUntererSchacht);
            resources.ApplyResources(this.gbSchmutzwasserabfluss, "gbSchmutzwasserabfluss");
            this.gbSchmutzwasserabfluss.Name = "gbSchmutzwasserabfluss";
            this.gbSchmutzwasserabfluss.TabStop = false;
            // 
            // trackBar1
            // 
            this.trackBar1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.Maximum = 100;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.TickFrequency = 10;
            this.trackBar1.Value = 50;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucObererSchacht
            // 
            this.ucObererSchacht.ControlPosition = 6;
            this.ucObererSchacht.DataClass = "ExtranParametersatzDO";
            this.ucObererSchacht.DataMember = "ZuflussanteilSchachtObenProzent";
            this.ucObererSchacht.DisplayName = " ";
            this.ucObererSchacht.FillComboWithChild = false;
            this.ucObererSchacht.GesamteBreite = false;
            this.ucObererSchacht.IndexDataControl = 1;
            this.ucObererSchacht.IstDateinameExport = false;
            this.ucObererSchacht.IstDateinameImport = false;
            this.ucObererSchacht.KeineEinheit = false;
            resources.ApplyResources(this.ucObererSchacht, "ucObererSchacht");
            this.ucObererSchacht.Multiline = false;
            this.ucObererSchacht.Name = "ucObererSchacht";
            this.ucObererSchacht.RefCombo_EntityInListCondition = null;
            this.ucObererSchacht.ReferenzAlsCombobox = false;
            this.ucObererSchacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // lblUntererSchacht
            // 
            resources.ApplyResources(this.lblUntererSchacht, "lblUntererSchacht");
            this.lblUntererSchacht.Name = "lblUntererSchacht";
            // 
            // ucAnteilUntererSchacht
            // 
            this.ucAnteilUntererSchacht.ControlPosition = 6;
            this.ucAnteilUntererSchacht.DataClass = "ExtranParametersatzDO";
            this.ucAnteilUntererSchacht.DataMember = "ZuflussanteilSchachtUntenProzent";
            this.ucAnteilUntererSchacht.DisplayName = " ";
            this.ucAnteilUntererSchacht.FillComboWithChild = false;
            this.ucAnteilUntererSchacht.GesamteBreite = false;
            this.ucAnteilUntererSchacht.IndexDataControl = 1;
            this.ucAnteilUntererSchacht.IstDateinameExport = false;
            this.ucAnteilUntererSchacht.IstDateinameImport = false;
            this.ucAnteilUntererSchacht.KeineEinheit = false;
            resources.ApplyResources(this.ucAnteilUntererSchacht, "ucAnteilUntererSchacht");
            this.ucAnteilUntererSchacht.Multiline = false;
            this.ucAnteilUntererSchacht.Name = "ucAnteilUntererSchacht";
            this.ucAnteilUntererSchacht.RefCombo_EntityInListCondition = null;
            this.ucAnteilUntererSchacht.ReferenzAlsCombobox = false;
            this.ucAnteilUntererSchacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucNurTrockenwetterInit
            // 
            this.ucNurTrockenwetterInit.DataMember = "NurTrockenwetterInit";
            this.ucNurTrockenwetterInit.DisplayName = null;
            this.ucNurTrockenwetterInit.FillComboWithChild = false;
            this.ucNurTrockenwetterInit.GesamteBreite = false;
            this.ucNurTrockenwetterInit.IndexDataControl = 5;
            this.ucNurTrockenwetterInit.IstDateinameExport = false;
            this.ucNurTrockenwetterInit.IstDateinameImport = false;
            this.ucNurTrockenwetterInit.KeineEinheit = false;
            resources.ApplyResources(this.ucNurTrockenwetterInit, "ucNurTrockenwetterInit");
            this.ucNurTrockenwetterInit.Multiline = false;
            this.ucNurTrockenwetterInit.Name = "ucNurTrockenwetterInit";
            this.ucNurTrockenwetterInit.RefCombo_EntityInListCondition = null;
            this.ucNurTrockenwetterInit.ReferenzAlsCombobox = false;
            this.ucNurTrockenwetterInit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucTrockenwetterAusgabedatei
            // 
            this.ucTrockenwetterAusgabedatei.DataMember = "TrockenwetterAusgabedatei";
            this.ucTrockenwetterAusgabedatei.DisplayName = null;
            this.ucTrockenwetterAusgabedatei.FillComboWithChild = false;
            this.ucTrockenwetterAusgabedatei.GesamteBreite = false;
            this.ucTrockenwetterAusgabedatei.IndexDataControl = 2;
            this.ucTrockenwetterAusgabedatei.IstDateinameExport = true;
            this.ucTrockenwetterAusgabedatei.IstDateinameImport = false;
            this.ucTrockenwetterAusgabedatei.KeineEinheit = true;
            resources.ApplyResources(this.ucTrockenwetterAusgabedatei, "ucTrockenwetterAusgabedatei");
            this.ucTrockenwetterAusgabedatei.Multiline = false;
            this.ucTrockenwetterAusgabedatei.Name = "ucTrockenwetterAusgabedatei";
            this.ucTrockenwetterAusgabedatei.RefCombo_EntityInListCondition = null;
            this.ucTrockenwetterAusgabedatei.ReferenzAlsCombobox = false;
            this.ucTrockenwetterAusgabedatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucTrockenwetterEingabedatei
            // 
            this.ucTrockenwetterEingabedatei.DataMember = "TrockenwetterEingabedatei";
            this.ucTrockenwetterEingabedatei.DisplayName = null;
            this.ucTrockenwetterEingabedatei.FillComboWithChild = false;
            this.ucTrockenwetterEingabedatei.GesamteBreite = false;
            this.ucTrockenwetterEingabedatei.IndexDataControl = 2;
            this.ucTrockenwetterEingabedatei.IstDateinameExport = false;
            this.ucTrockenwetterEingabedatei.IstDateinameImport = true;
            this.ucTrockenwetterEingabedatei.KeineEinheit = true;
            resources.ApplyResources(this.ucTrockenwetterEingabedatei, "ucTrockenwetterEingabedatei");
            this.ucTrockenwetterEingabedatei.Multiline = false;
            this.ucTrockenwetterEingabedatei.Name = "ucTrockenwetterEingabedatei";
            this.ucTrockenwetterEingabedatei.RefCombo_EntityInListCondition = null;
            this.ucTrockenwetterEingabedatei.ReferenzAlsCombobox = false;
            this.ucTrockenwetterEingabedatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucTWIdealePumpen
            // 
            this.ucTWIdealePumpen.DataMember = "TWIdealePumpen";
            this.ucTWIdealePumpen.DisplayName = null;
            this.ucTWIdealePumpen.FillComboWithChild = false;
            this.ucTWIdealePumpen.GesamteBreite = false;
            this.ucTWIdealePumpen.IndexDataControl = 5;
            this.ucTWIdealePumpen.IstDateinameExport = false;
            this.ucTWIdealePumpen.IstDateinameImport = false;
            this.ucTWIdealePumpen.KeineEinheit = false;
            resources.ApplyResources(this.ucTWIdealePumpen, "ucTWIdealePumpen");
            this.ucTWIdealePumpen.Multiline = false;
            this.ucTWIdealePumpen.Name = "ucTWIdealePumpen";
            this.ucTWIdealePumpen.RefCombo_EntityInListCondition = null;
            this.ucTWIdealePumpen.ReferenzAlsCombobox = false;
            this.ucTWIdealePumpen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucTWVorlauf
            // 
            this.ucTWVorlauf.DataMember = "TWVorlaufHHMM";
            this.ucTWVorlauf.DisplayName = "Vorlaufzeit";
            this.ucTWVorlauf.FillComboWithChild = false;
            this.ucTWVorlauf.GesamteBreite = false;
            this.ucTWVorlauf.IndexDataControl = 5;
            this.ucTWVorlauf.IstDateinameExport = false;
            this.ucTWVorlauf.IstDateinameImport = false;
            this.ucTWVorlauf.KeineEinheit = false;
            resources.ApplyResources(this.ucTWVorlauf, "ucTWVorlauf");
            this.ucTWVorlauf.Multiline = false;
            this.ucTWVorlauf.Name = "ucTWVorlauf";
            this.ucTWVorlauf.RefCombo_EntityInListCondition = null;
            this.ucTWVorlauf.ReferenzAlsCombobox = false;
            this.ucTWVorlauf.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabBelastung
            // 
            this.tabBelastung.Controls.Add(this.gridTeilnetzVorlage);
            this.tabBelastung.Controls.Add(this.btnRemoveTeilnetz);
            this.tabBelastung.Controls.Add(this.btnAddTeilnetz);
            this.tabBelastung.Controls.Add(this.lblTeilnetzVorlage);
            this.tabBelastung.Controls.Add(this.lblTeilnetzGewaehlt);
            this.tabBelastung.Controls.Add(this.lblSimulationEndeValue);
            this.tabBelastung.Controls.Add(this.gridTeilnetz);
            this.tabBelastung.Controls.Add(this.lblSimulationEnde);
            this.tabBelastung.Controls.Add(this.lblSimulationAnfangValue);
            this.tabBelastung.Controls.Add(this.lblSimuationAnfangValue);
            this.tabBelastung.Controls.Add(this.lblSimulationAnfang);
            this.tabBelastung.Controls.Add(this.ucTeilnetzausgabeZeitschritt);
            this.tabBelastung.Controls.Add(this.ucTeilnetzausgabeAnfang);
            this.tabBelastung.Controls.Add(this.ucTeilnetzAusgabedatei);
            this.tabBelastung.Controls.Add(this.chkTeilnetzausgabe);
            this.tabBelastung.Controls.Add(this.lblZuflusswelle);
            this.tabBelastung.Controls.Add(this.gridWellendatei);
            resources.ApplyResources(this.tabBelastung, "tabBelastung");
            this.tabBelastung.Name = "tabBelastung";
            this.tabBelastung.UseVisualStyleBackColor = true;
            // 
            // gridTeilnetzVorlage
            // 
            resources.ApplyResources(this.gridTeilnetzVorlage, "gridTeilnetzVorlage");
            this.gridTeilnetzVorlage.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.gridTeilnetzVorlage.DefaultEntity = null;
            this.gridTeilnetzVorlage.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTeilnetzVorlage.Images"))));
            this.gridTeilnetzVorlage.Name = "gridTeilnetzVorlage";
            this.gridTeilnetzVorlage.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridTeilnetzVorlage.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridTeilnetzVorlage.PreviewInfo.ZoomFactor = 75;
            this.gridTeilnetzVorlage.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridTeilnetzVorlage.PrintInfo.PageSettings")));
            this.gridTeilnetzVorlage.ShowObjectType = false;
            this.gridTeilnetzVorlage.ShowState = false;
            this.toolTip1.SetToolTip(this.gridTeilnetzVorlage, resources.GetString("gridTeilnetzVorlage.ToolTip"));
            this.gridTeilnetzVorlage.Enter += new System.EventHandler(this.gridTeilnetzVorlage_Enter);
            this.gridTeilnetzVorlage.Scroll += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.gridTeilnetzVorlage_Scroll);
            this.gridTeilnetzVorlage.PropBag = resources.GetString("gridTeilnetzVorlage.PropBag");
            // 
            // btnRemoveTeilnetz
            // 
            resources.ApplyResources(this.btnRemoveTeilnetz, "btnRemoveTeilnetz");
            this.btnRemoveTeilnetz.Name = "btnRemoveTeilnetz";
            this.toolTip1.SetToolTip(this.btnRemoveTeilnetz, resources.GetString("btnRemoveTeilnetz.ToolTip"));
            this.btnRemoveTeilnetz.UseVisualStyleBackColor = true;
            this.btnRemoveTeilnetz.Click += new System.EventHandler(this.btnRemoveTeilnetz_Click);
            // 
            // btnAddTeilnetz
            // 
            resources.ApplyResources(this.btnAddTeilnetz, "btnAddTeilnetz");
            this.btnAddTeilnetz.Name = "btnAddTeilnetz";
            this.toolTip1.SetToolTip(this.btnAddTeilnetz, resources.GetString("btnAddTeilnetz.ToolTip"));
            this.btnAddTeilnetz.UseVisualStyleBackColor = true;
            this.btnAddTeilnetz.Click += new System.EventHandler(this.btnAddTeilnetz_Click);
            // 
            // lblTeilnetzVorlage
            // 
            resources.ApplyResources(this.lblTeilnetzVorlage, "lblTeilnetzVorlage");
            this.lblTeilnetzVorlage.Name = "lblTeilnetzVorlage";
            // 
            // lblTeilnetzGewaehlt
            // 
            resources.ApplyResources(this.lblTeilnetzGewaehlt, "lblTeilnetzGewaehlt");
            this.lblTeilnetzGewaehlt.Name = "lblTeilnetzGewaehlt";
            // 
            // lblSimulationEndeValue
            // 
            resources.ApplyResources(this.lblSimulationEndeValue, "lblSimulationEndeValue");
            this.lblSimulationEndeValue.Name = "lblSimulationEndeValue";
            // 
            // gridTeilnetz
            // 
            resources.ApplyResources(this.gridTeilnetz, "gridTeilnetz");
            this.gridTeilnetz.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.gridTeilnetz.DefaultEntity = null;
            this.gridTeilnetz.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTeilnetz.Images"))));
            this.gridTeilnetz.Name = "gridTeilnetz";
            this.gridTeilnetz.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridTeilnetz.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridTeilnetz.PreviewInfo.ZoomFactor = 75;
            this.gridTeilnetz.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridTeilnetz.PrintInfo.PageSettings")));
            this.gridTeilnetz.ShowObjectType = false;
            this.gridTeilnetz.ShowState = false;
            this.toolTip1.SetToolTip(this.gridTeilnetz, resources.GetString("gridTeilnetz.ToolTip"));
            this.gridTeilnetz.PropBag = resources.GetString("gridTeilnetz.PropBag");
            // 
            // lblSimulationEnde
            // 
            resources.ApplyResources(this.lblSimulationEnde, "lblSimulationEnde");
            this.lblSimulationEnde.Name = "lblSimulationEnde";
            // 
            // lblSimulationAnfangValue
            // 
            resources.ApplyResources(this.lblSimulationAnfangValue, "lblSimulationAnfangValue");
            this.lblSimulationAnfangValue.Name = "lblSimulationAnfangValue";
            // 
            // lblSimuationAnfangValue
            // 
            resources.ApplyResources(this.lblSimuationAnfangValue, "lblSimuationAnfangValue");
            this.lblSimuationAnfangValue.Name = "lblSimuationAnfangValue";
            // 
            // lblSimulationAnfang
            // 
            resources.ApplyResources(this.lblSimulationAnfang, "lblSimulationAnfang");
            this.lblSimulationAnfang.Name = "lblSimulationAnfang";
            // 
            // ucTeilnetzausgabeZeitschritt
            // 
            this.ucTeilnetzausgabeZeitschritt.ControlPosition = 95;
            this.ucTeilnetzausgabeZeitschritt.DataMember = "TeilnetzausgabeZeitschrittSek";
            this.ucTeilnetzausgabeZeitschritt.DisplayName = "Ausgabezeitschritt";
            this.ucTeilnetzausgabeZeitschritt.FillComboWithChild = false;
            this.ucTeilnetzausgabeZeitschritt.GesamteBreite = false;
            this.ucTeilnetzausgabeZeitschritt.IndexDataControl = 1;
            this.ucTeilnetzausgabeZeitschritt.IstDateinameExport = false;
            this.ucTeilnetzausgabeZeitschritt.IstDateinameImport = false;
            this.ucTeilnetzausgabeZeitschritt.KeineEinheit = false;
            resources.ApplyResources(this.ucTeilnetzausgabeZeitschritt, "ucTeilnetzausgabeZeitschritt");
            this.ucTeilnetzausgabeZeitschritt.Multiline = false;
            this.ucTeilnetzausgabeZeitschritt.Name = "ucTeilnetzausgabeZeitschritt";
            this.ucTeilnetzausgabeZeitschritt.RefCombo_EntityInListCondition = null;
            this.ucTeilnetzausgabeZeitschritt.ReferenzAlsCombobox = false;
            this.ucTeilnetzausgabeZeitschritt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucTeilnetzausgabeAnfang
            // 
            this.ucTeilnetzausgabeAnfang.ControlPosition = 95;
            this.ucTeilnetzausgabeAnfang.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucTeilnetzausgabeAnfang.DataMember = "TeilnetzausgabeAnfang";
            this.ucTeilnetzausgabeAnfang.DisplayName = "Ausgabestart";
            this.ucTeilnetzausgabeAnfang.FillComboWithChild = false;
            this.ucTeilnetzausgabeAnfang.GesamteBreite = false;
            this.ucTeilnetzausgabeAnfang.IndexDataControl = 1;
            this.ucTeilnetzausgabeAnfang.IstDateinameExport = false;
            this.ucTeilnetzausgabeAnfang.IstDateinameImport = false;
            this.ucTeilnetzausgabeAnfang.KeineEinheit = false;
            resources.ApplyResources(this.ucTeilnetzausgabeAnfang, "ucTeilnetzausgabeAnfang");
            this.ucTeilnetzausgabeAnfang.Multiline = false;
            this.ucTeilnetzausgabeAnfang.Name = "ucTeilnetzausgabeAnfang";
            this.ucTeilnetzausgabeAnfang.RefCombo_EntityInListCondition = null;
            this.ucTeilnetzausgabeAnfang.ReferenzAlsCombobox = false;
            this.ucTeilnetzausgabeAnfang.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucTeilnetzAusgabedatei
            // 
            this.ucTeilnetzAusgabedatei.DataMember = "TeilnetzAusgabedatei";
            this.ucTeilnetzAusgabedatei.DisplayName = null;
            this.ucTeilnetzAusgabedatei.FillComboWithChild = false;
            this.ucTeilnetzAusgabedatei.GesamteBreite = false;
            this.ucTeilnetzAusgabedatei.IndexDataControl = 2;
            this.ucTeilnetzAusgabedatei.IstDateinameExport = true;
            this.ucTeilnetzAusgabedatei.IstDateinameImport = false;
            this.ucTeilnetzAusgabedatei.KeineEinheit = true;
            resources.ApplyResources(this.ucTeilnetzAusgabedatei, "ucTeilnetzAusgabedatei");
            this.ucTeilnetzAusgabedatei.Multiline = false;
            this.ucTeilnetzAusgabedatei.Name = "ucTeilnetzAusgabedatei";
            this.ucTeilnetzAusgabedatei.RefCombo_EntityInListCondition = null;
            this.ucTeilnetzAusgabedatei.ReferenzAlsCombobox = false;
            this.ucTeilnetzAusgabedatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // chkTeilnetzausgabe
            // 
            resources.ApplyResources(this.chkTeilnetzausgabe, "chkTeilnetzausgabe");
            this.chkTeilnetzausgabe.Name = "chkTeilnetzausgabe";
            this.chkTeilnetzausgabe.UseVisualStyleBackColor = true;
            this.chkTeilnetzausgabe.CheckedChanged += new System.EventHandler(this.chkTeilnetzausgabe_CheckedChanged);
            // 
            // lblZuflusswelle
            // 
            resources.ApplyResources(this.lblZuflusswelle, "lblZuflusswelle");
            this.lblZuflusswelle.Name = "lblZuflusswelle";
            // 
            // gridWellendatei
            // 
            resources.ApplyResources(this.gridWellendatei, "gridWellendatei");
            this.gridWellendatei.ContextMenuStrip = this.cmnuWellendatei;
            this.gridWellendatei.Images.Add(((System.Drawing.Image)(resources.GetObject("gridWellendatei.Images"))));
            this.gridWellendatei.Name = "gridWellendatei";
            this.gridWellendatei.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridWellendatei.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridWellendatei.PreviewInfo.ZoomFactor = 75;
            this.gridWellendatei.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridWellendatei.PrintInfo.PageSettings")));
            this.gridWellendatei.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.gridWellendatei_AfterColEdit);
            this.gridWellendatei.ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.gridWellendatei_ButtonClick);
            this.gridWellendatei.PropBag = resources.GetString("gridWellendatei.PropBag");
            // 
            // cmnuWellendatei
            // 
            this.cmnuWellendatei.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.cmnuWellendateiEntfernen});
            this.cmnuWellendatei.Name = "cmnuWellendatei";
            resources.ApplyResources(this.cmnuWellendatei, "cmnuWellendatei");
            this.cmnuWellendatei.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuWellendatei_Opening);
            this.cmnuWellendatei.Click += new System.EventHandler(this.cmnuWellendateiEntfernen_Click);
            // 
            // cmnuWellendateiEntfernen
            // 
            this.cmnuWellendateiEntfernen.Name = "cmnuWellendateiEntfernen";
            resources.ApplyResources(this.cmnuWellendateiEntfernen, "cmnuWellendateiEntfernen");
            // 
            // tabEinstau
            // 
            this.tabEinstau.Controls.Add(this.ucPreissmannSlot);
            this.tabEinstau.Controls.Add(this.ucGlobaleSchachtoberflaeche);
            this.tabEinstau.Controls.Add(this.ucGlobaleSchachtueberstauflaeche);
            this.tabEinstau.Controls.Add(this.ucSchachtueberstauflaeche);
            this.tabEinstau.Controls.Add(this.ucGrenzabflussKriterium);
            this.tabEinstau.Controls.Add(this.ucSchachtoberflaechenberechnung);
            this.tabEinstau.Controls.Add(this.ucHoehendifferenzEinstauiteration);
            this.tabEinstau.Controls.Add(this.ucMaxEinstauiterationen);
            this.tabEinstau.Controls.Add(this.ucWasserrueckfuehrung);
            resources.ApplyResources(this.tabEinstau, "tabEinstau");
            this.tabEinstau.Name = "tabEinstau";
            this.tabEinstau.UseVisualStyleBackColor = true;
            // 
            // ucPreissmannSlot
            // 
            this.ucPreissmannSlot.DataMember = "PreissmannSlot";
            this.ucPreissmannSlot.DisplayName = null;
            this.ucPreissmannSlot.FillComboWithChild = false;
            this.ucPreissmannSlot.GesamteBreite = false;
            this.ucPreissmannSlot.IndexDataControl = 4;
            this.ucPreissmannSlot.IstDateinameExport = false;
            this.ucPreissmannSlot.IstDateinameImport = false;
            this.ucPreissmannSlot.KeineEinheit = false;
            resources.ApplyResources(this.ucPreissmannSlot, "ucPreissmannSlot");
            this.ucPreissmannSlot.Multiline = false;
            this.ucPreissmannSlot.Name = "ucPreissmannSlot";
            this.ucPreissmannSlot.RefCombo_EntityInListCondition = null;
            this.ucPreissmannSlot.ReferenzAlsCombobox = false;
            this.ucPreissmannSlot.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucPreissmannSlot.Tag = "";
            // 
            // ucGlobaleSchachtoberflaeche
            // 
            this.ucGlobaleSchachtoberflaeche.DataMember = "GlobaleSchachtoberflaeche";
            this.ucGlobaleSchachtoberflaeche.DisplayName = null;
            this.ucGlobaleSchachtoberflaeche.FillComboWithChild = false;
            this.ucGlobaleSchachtoberflaeche.GesamteBreite = false;
            this.ucGlobaleSchachtoberflaeche.IndexDataControl = 4;
            this.ucGlobaleSchachtoberflaeche.IstDateinameExport = false;
            this.ucGlobaleSchachtoberflaeche.IstDateinameImport = false;
            this.ucGlobaleSchachtoberflaeche.KeineEinheit = false;
            resources.ApplyResources(this.ucGlobaleSchachtoberflaeche, "ucGlobaleSchachtoberflaeche");
            this.ucGlobaleSchachtoberflaeche.Multiline = false;
            this.ucGlobaleSchachtoberflaeche.Name = "ucGlobaleSchachtoberflaeche";
            this.ucGlobaleSchachtoberflaeche.RefCombo_EntityInListCondition = null;
            this.ucGlobaleSchachtoberflaeche.ReferenzAlsCombobox = false;
            this.ucGlobaleSchachtoberflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGlobaleSchachtoberflaeche.Tag = "";
            // 
            // ucGlobaleSchachtueberstauflaeche
            // 
            this.ucGlobaleSchachtueberstauflaeche.DataMember = "GlobaleSchachtueberstauflaeche";
            this.ucGlobaleSchachtueberstauflaeche.DisplayName = null;
            this.ucGlobaleSchachtueberstauflaeche.FillComboWithChild = false;
            this.ucGlobaleSchachtueberstauflaeche.GesamteBreite = false;
            this.ucGlobaleSchachtueberstauflaeche.IndexDataControl = 4;
            this.ucGlobaleSchachtueberstauflaeche.IstDateinameExport = false;
            this.ucGlobaleSchachtueberstauflaeche.IstDateinameImport = false;
            this.ucGlobaleSchachtueberstauflaeche.KeineEinheit = false;
            resources.ApplyResources(this.ucGlobaleSchachtueberstauflaeche, "ucGlobaleSchachtueberstauflaeche");
            this.ucGlobaleSchachtueberstauflaeche.Multiline = false;
            this.ucGlobaleSchachtueberstauflaeche.Name = "ucGlobaleSchachtueberstauflaeche";
            this.ucGlobaleSchachtueberstauflaeche.RefCombo_EntityInListCondition = null;
            this.ucGlobaleSchachtueberstauflaeche.ReferenzAlsCombobox = false;
            this.ucGlobaleSchachtueberstauflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSchachtueberstauflaeche
            // 
            this.ucSchachtueberstauflaeche.ControlPosition = 185;
            this.ucSchachtueberstauflaeche.DataMember = "Schachtueberstauflaeche";
            this.ucSchachtueberstauflaeche.DisplayName = null;
            this.ucSchachtueberstauflaeche.FillComboWithChild = false;
            this.ucSchachtueberstauflaeche.GesamteBreite = false;
            this.ucSchachtueberstauflaeche.IndexDataControl = 1;
            this.ucSchachtueberstauflaeche.IstDateinameExport = false;
            this.ucSchachtueberstauflaeche.IstDateinameImport = false;
            this.ucSchachtueberstauflaeche.KeineEinheit = false;
            resources.ApplyResources(this.ucSchachtueberstauflaeche, "ucSchachtueberstauflaeche");
            this.ucSchachtueberstauflaeche.Multiline = false;
            this.ucSchachtueberstauflaeche.Name = "ucSchachtueberstauflaeche";
            this.ucSchachtueberstauflaeche.RefCombo_EntityInListCondition = null;
            this.ucSchachtueberstauflaeche.ReferenzAlsCombobox = false;
            this.ucSchachtueberstauflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucGrenzabflussKriterium
            // 
            this.ucGrenzabflussKriterium.DataMember = "GrenzabflussKriterium";
            this.ucGrenzabflussKriterium.DisplayName = null;
            this.ucGrenzabflussKriterium.FillComboWithChild = false;
            this.ucGrenzabflussKriterium.GesamteBreite = false;
            this.ucGrenzabflussKriterium.IndexDataControl = 4;
            this.ucGrenzabflussKriterium.IstDateinameExport = false;
            this.ucGrenzabflussKriterium.IstDateinameImport = false;
            this.ucGrenzabflussKriterium.KeineEinheit = false;
            resources.ApplyResources(this.ucGrenzabflussKriterium, "ucGrenzabflussKriterium");
            this.ucGrenzabflussKriterium.Multiline = false;
            this.ucGrenzabflussKriterium.Name = "ucGrenzabflussKriterium";
            this.ucGrenzabflussKriterium.RefCombo_EntityInListCondition = null;
            this.ucGrenzabflussKriterium.ReferenzAlsCombobox = false;
            this.ucGrenzabflussKriterium.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGrenzabflussKriterium.Tag = "";
            // 
            // ucSchachtoberflaechenberechnung
            // 
            this.ucSchachtoberflaechenberechnung.DataMember = "Schachtoberflaechenberechnung";
            this.ucSchachtoberflaechenberechnung.DisplayName = null;
            this.ucSchachtoberflaechenberechnung.FillComboWithChild = false;
            this.ucSchachtoberflaechenberechnung.GesamteBreite = false;
            this.ucSchachtoberflaechenberechnung.IndexDataControl = 4;
            this.ucSchachtoberflaechenberechnung.IstDateinameExport = false;
            this.ucSchachtoberflaechenberechnung.IstDateinameImport = false;
            this.ucSchachtoberflaechenberechnung.KeineEinheit = false;
            resources.ApplyResources(this.ucSchachtoberflaechenberechnung, "ucSchachtoberflaechenberechnung");
            this.ucSchachtoberflaechenberechnung.Multiline = false;
            this.ucSchachtoberflaechenberechnung.Name = "ucSchachtoberflaechenberechnung";
            this.ucSchachtoberflaechenberechnung.RefCombo_EntityInListCondition = null;
            this.ucSchachtoberflaechenberechnung.ReferenzAlsCombobox = false;
            this.ucSchachtoberflaechenberechnung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSchachtoberflaechenberechnung.Tag = "";
            // 
            // ucHoehendifferenzEinstauiteration
            // 
            this.ucHoehendifferenzEinstauiteration.DataMember = "HoehendifferenzEinstauiteration";
            this.ucHoehendifferenzEinstauiteration.DisplayName = null;
            this.ucHoehendifferenzEinstauiteration.FillComboWithChild = false;
            this.ucHoehendifferenzEinstauiteration.GesamteBreite = false;
            this.ucHoehendifferenzEinstauiteration.IndexDataControl = 4;
            this.ucHoehendifferenzEinstauiteration.IstDateinameExport = false;
            this.ucHoehendifferenzEinstauiteration.IstDateinameImport = false;
            this.ucHoehendifferenzEinstauiteration.KeineEinheit = false;
            resources.ApplyResources(this.ucHoehendifferenzEinstauiteration, "ucHoehendifferenzEinstauiteration");
            this.ucHoehendifferenzEinstauiteration.Multiline = false;
            this.ucHoehendifferenzEinstauiteration.Name = "ucHoehendifferenzEinstauiteration";
            this.ucHoehendifferenzEinstauiteration.RefCombo_EntityInListCondition = null;
            this.ucHoehendifferenzEinstauiteration.ReferenzAlsCombobox = false;
            this.ucHoehendifferenzEinstauiteration.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHoehendifferenzEinstauiteration.Tag = "";
            // 
            // ucMaxEinstauiterationen
            // 
            this.ucMaxEinstauiterationen.DataMember = "MaxEinstauiterationen";
            this.ucMaxEinstauiterationen.DisplayName = null;
            this.ucMaxEinstauiterationen.FillComboWithChild = false;
            this.ucMaxEinstauiterationen.GesamteBreite = false;
            this.ucMaxEinstauiterationen.IndexDataControl = 4;
            this.ucMaxEinstauiterationen.IstDateinameExport = false;
            this.ucMaxEinstauiterationen.IstDateinameImport = false;
            this.ucMaxEinstauiterationen.KeineEinheit = false;
            resources.ApplyResources(this.ucMaxEinstauiterationen, "ucMaxEinstauiterationen");
            this.ucMaxEinstauiterationen.Multiline = false;
            this.ucMaxEinstauiterationen.Name = "ucMaxEinstauiterationen";
            this.ucMaxEinstauiterationen.RefCombo_EntityInListCondition = null;
            this.ucMaxEinstauiterationen.ReferenzAlsCombobox = false;
            this.ucMaxEinstauiterationen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMaxEinstauiterationen.Tag = "";
            // 
            // ucWasserrueckfuehrung
            // 
            this.ucWasserrueckfuehrung.DataMember = "Wasserrueckfuehrung";
            this.ucWasserrueckfuehrung.DisplayName = null;
            this.ucWasserrueckfuehrung.FillComboWithChild = false;
            this.ucWasserrueckfuehrung.GesamteBreite = false;
            this.ucWasserrueckfuehrung.IndexDataControl = 4;
            this.ucWasserrueckfuehrung.IstDateinameExport = false;
            this.ucWasserrueckfuehrung.IstDateinameImport = false;
            this.ucWasserrueckfuehrung.KeineEinheit = false;
            resources.ApplyResources(this.ucWasserrueckfuehrung, "ucWasserrueckfuehrung");
            this.ucWasserrueckfuehrung.Multiline = false;
            this.ucWasserrueckfuehrung.Name = "ucWasserrueckfuehrung";
            this.ucWasserrueckfuehrung.RefCombo_EntityInListCondition = null;
            this.ucWasserrueckfuehrung.ReferenzAlsCombobox = false;
            this.ucWasserrueckfuehrung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabErgebnisausgabe
            // 
            this.tabErgebnisausgabe.Controls.Add(this.ucBildschirmausgabe);
            this.tabErgebnisausgabe.Controls.Add(this.ucAlteAusgabe);
            this.tabErgebnisausgabe.Controls.Add(this.ucLaufendeAusgabedateiAlt);
            this.tabErgebnisausgabe.Controls.Add(this.ucCSVDatei);
            this.tabErgebnisausgabe.Controls.Add(this.ucSeriensimulationDatei);
            this.tabErgebnisausgabe.Controls.Add(this.ucIsybauEYDatei);
            this.tabErgebnisausgabe.Controls.Add(this.btnSimZeitraum);
            this.tabErgebnisausgabe.Controls.Add(this.ucFinalHotStart);
            this.tabErgebnisausgabe.Controls.Add(this.ucErgebnisAusgabedatei);
            this.tabErgebnisausgabe.Controls.Add(this.ucBerichtZeitschritt);
            this.tabErgebnisausgabe.Controls.Add(this.ucBerichtEnde);
            this.tabErgebnisausgabe.Controls.Add(this.ucBerichtAnfang);
            resources.ApplyResources(this.tabErgebnisausgabe, "tabErgebnisausgabe");
            this.tabErgebnisausgabe.Name = "tabErgebnisausgabe";
            this.tabErgebnisausgabe.UseVisualStyleBackColor = true;
            this.tabErgebnisausgabe.Enter += new System.EventHandler(this.tabErgebnisausgabe_Enter);
            // 
            // ucBildschirmausgabe
            // 
            this.ucBildschirmausgabe.DataClass = "ExtranParametersatzDO";
            this.ucBildschirmausgabe.DataMember = "Bildschirmausgabe";
            this.ucBildschirmausgabe.DisplayName = null;
            this.ucBildschirmausgabe.FillComboWithChild = false;
            this.ucBildschirmausgabe.GesamteBreite = false;
            this.ucBildschirmausgabe.IndexDataControl = 7;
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
            // ucAlteAusgabe
            // 
            this.ucAlteAusgabe.DataClass = "ExtranParametersatzDO";
            this.ucAlteAusgabe.DataMember = "AlteAusgabe";
            this.ucAlteAusgabe.DisplayName = null;
            this.ucAlteAusgabe.FillComboWithChild = false;
            this.ucAlteAusgabe.GesamteBreite = false;
            this.ucAlteAusgabe.IndexDataControl = 7;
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
            this.ucLaufendeAusgabedateiAlt.Dateifilter = "LAU-Dateien (*.lau)|*.lau|Alle Dateien (*.*)|*.*";
            this.ucLaufendeAusgabedateiAlt.DefaultExt = ".lau";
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
            this.ucCSVDatei.Dateifilter = "CSV-Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*";
            this.ucCSVDatei.DefaultExt = ".csv";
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
            this.ucSeriensimulationDatei.Dateifilter = "CSV-Dateien (*.csv)|*.csv|Seriensimulations-Dateien (*.ser)|*.ser|Alle Dateien (*.*" +
    ")|*.*";
            this.ucSeriensimulationDatei.DefaultExt = ".csv";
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
            this.ucIsybauEYDatei.Dateifilter = "EY-Dateien (*.ey)|*.ey|Alle Dateien (*.*)|*.*";
            this.ucIsybauEYDatei.DefaultExt = ".ey";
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
            // btnSimZeitraum
            // 
            resources.ApplyResources(this.btnSimZeitraum, "btnSimZeitraum");
            this.btnSimZeitraum.Name = "btnSimZeitraum";
            this.toolTip1.SetToolTip(this.btnSimZeitraum, resources.GetString("btnSimZeitraum.ToolTip"));
            this.btnSimZeitraum.UseVisualStyleBackColor = true;
            this.btnSimZeitraum.Click += new System.EventHandler(this.btnSimZeitraum_Click);
            // 
            // ucFinalHotStart
            // 
            this.ucFinalHotStart.DataMember = "FinalHotStart";
            this.ucFinalHotStart.DisplayName = "Systemzustand speichern";
            this.ucFinalHotStart.FillComboWithChild = false;
            this.ucFinalHotStart.GesamteBreite = false;
            this.ucFinalHotStart.IndexDataControl = 2;
            this.ucFinalHotStart.IstDateinameExport = true;
            this.ucFinalHotStart.IstDateinameImport = false;
            this.ucFinalHotStart.KeineEinheit = true;
            resources.ApplyResources(this.ucFinalHotStart, "ucFinalHotStart");
            this.ucFinalHotStart.Multiline = false;
            this.ucFinalHotStart.Name = "ucFinalHotStart";
            this.ucFinalHotStart.RefCombo_EntityInListCondition = null;
            this.ucFinalHotStart.ReferenzAlsCombobox = false;
            this.ucFinalHotStart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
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
            this.ucErgebnisAusgabedatei.KeineEinheit = true;
            resources.ApplyResources(this.ucErgebnisAusgabedatei, "ucErgebnisAusgabedatei");
            this.ucErgebnisAusgabedatei.Multiline = false;
            this.ucErgebnisAusgabedatei.Name = "ucErgebnisAusgabedatei";
            this.ucErgebnisAusgabedatei.RefCombo_EntityInListCondition = null;
            this.ucErgebnisAusgabedatei.ReferenzAlsCombobox = false;
            this.ucErgebnisAusgabedatei.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucBerichtZeitschritt
            // 
            this.ucBerichtZeitschritt.DataMember = "BerichtZeitschritt";
            this.ucBerichtZeitschritt.DisplayName = null;
            this.ucBerichtZeitschritt.FillComboWithChild = false;
            this.ucBerichtZeitschritt.GesamteBreite = false;
            this.ucBerichtZeitschritt.IndexDataControl = 3;
            this.ucBerichtZeitschritt.IstDateinameExport = false;
            this.ucBerichtZeitschritt.IstDateinameImport = false;
            this.ucBerichtZeitschritt.KeineEinheit = false;
            resources.ApplyResources(this.ucBerichtZeitschritt, "ucBerichtZeitschritt");
            this.ucBerichtZeitschritt.Multiline = false;
            this.ucBerichtZeitschritt.Name = "ucBerichtZeitschritt";
            this.ucBerichtZeitschritt.RefCombo_EntityInListCondition = null;
            this.ucBerichtZeitschritt.ReferenzAlsCombobox = false;
            this.ucBerichtZeitschritt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucBerichtEnde
            // 
            this.ucBerichtEnde.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucBerichtEnde.DataMember = "BerichtEnde";
            this.ucBerichtEnde.DisplayName = null;
            this.ucBerichtEnde.FillComboWithChild = false;
            this.ucBerichtEnde.GesamteBreite = false;
            this.ucBerichtEnde.IndexDataControl = 3;
            this.ucBerichtEnde.IstDateinameExport = false;
            this.ucBerichtEnde.IstDateinameImport = false;
            this.ucBerichtEnde.KeineEinheit = false;
            resources.ApplyResources(this.ucBerichtEnde, "ucBerichtEnde");
            this.ucBerichtEnde.Multiline = false;
            this.ucBerichtEnde.Name = "ucBerichtEnde";
            this.ucBerichtEnde.RefCombo_EntityInListCondition = null;
            this.ucBerichtEnde.ReferenzAlsCombobox = false;
            this.ucBerichtEnde.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucBerichtAnfang
            // 
            this.ucBerichtAnfang.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucBerichtAnfang.DataMember = "BerichtAnfang";
            this.ucBerichtAnfang.DisplayName = null;
            this.ucBerichtAnfang.FillComboWithChild = false;
            this.ucBerichtAnfang.GesamteBreite = false;
            this.ucBerichtAnfang.IndexDataControl = 3;
            this.ucBerichtAnfang.IstDateinameExport = false;
            this.ucBerichtAnfang.IstDateinameImport = false;
            this.ucBerichtAnfang.KeineEinheit = false;
            resources.ApplyResources(this.ucBerichtAnfang, "ucBerichtAnfang");
            this.ucBerichtAnfang.Multiline = false;
            this.ucBerichtAnfang.Name = "ucBerichtAnfang";
            this.ucBerichtAnfang.RefCombo_EntityInListCondition = null;
            this.ucBerichtAnfang.ReferenzAlsCombobox = false;
            this.ucBerichtAnfang.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabLaufendeAusgabe
            // 
            this.tabLaufendeAusgabe.Controls.Add(this.label4);
            this.tabLaufendeAusgabe.Controls.Add(this.btnRemoveLaufend);
            this.tabLaufendeAusgabe.Controls.Add(this.btnAddLaufend);
            this.tabLaufendeAusgabe.Controls.Add(this.label1);
            this.tabLaufendeAusgabe.Controls.Add(this.gridLaufendeAusgabeVorlage);
            this.tabLaufendeAusgabe.Controls.Add(this.gridLaufendeAusgabe);
            this.tabLaufendeAusgabe.Controls.Add(this.ucKompletteAusgabe);
            resources.ApplyResources(this.tabLaufendeAusgabe, "tabLaufendeAusgabe");
            this.tabLaufendeAusgabe.Name = "tabLaufendeAusgabe";
            this.tabLaufendeAusgabe.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnRemoveLaufend
            // 
            resources.ApplyResources(this.btnRemoveLaufend, "btnRemoveLaufend");
            this.btnRemoveLaufend.Name = "btnRemoveLaufend";
            this.toolTip1.SetToolTip(this.btnRemoveLaufend, resources.GetString("btnRemoveLaufend.ToolTip"));
            this.btnRemoveLaufend.UseVisualStyleBackColor = true;
            this.btnRemoveLaufend.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAddLaufend
            // 
            resources.ApplyResources(this.btnAddLaufend, "btnAddLaufend");
            this.btnAddLaufend.Name = "btnAddLaufend";
            this.toolTip1.SetToolTip(this.btnAddLaufend, resources.GetString("btnAddLaufend.ToolTip"));
            this.btnAddLaufend.UseVisualStyleBackColor = true;
            this.btnAddLaufend.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gridLaufendeAusgabeVorlage
            // 
            resources.ApplyResources(this.gridLaufendeAusgabeVorlage, "gridLaufendeAusgabeVorlage");
            this.gridLaufendeAusgabeVorlage.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.gridLaufendeAusgabeVorlage.DefaultEntity = null;
            this.gridLaufendeAusgabeVorlage.Images.Add(((System.Drawing.Image)(resources.GetObject("gridLaufendeAusgabeVorlage.Images"))));
            this.gridLaufendeAusgabeVorlage.Name = "gridLaufendeAusgabeVorlage";
            this.gridLaufendeAusgabeVorlage.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridLaufendeAusgabeVorlage.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridLaufendeAusgabeVorlage.PreviewInfo.ZoomFactor = 75;
            this.gridLaufendeAusgabeVorlage.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridLaufendeAusgabeVorlage.PrintInfo.PageSettings")));
            this.gridLaufendeAusgabeVorlage.ShowObjectType = false;
            this.gridLaufendeAusgabeVorlage.ShowState = false;
            this.gridLaufendeAusgabeVorlage.Enter += new System.EventHandler(this.gridLaufendeAusgabeVorlage_Enter);
            this.gridLaufendeAusgabeVorlage.Scroll += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.gridLaufendeAusgabeVorlage_Scroll);
            this.gridLaufendeAusgabeVorlage.PropBag = resources.GetString("gridLaufendeAusgabeVorlage.PropBag");
            // 
            // gridLaufendeAusgabe
            // 
            resources.ApplyResources(this.gridLaufendeAusgabe, "gridLaufendeAusgabe");
            this.gridLaufendeAusgabe.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.gridLaufendeAusgabe.DefaultEntity = null;
            this.gridLaufendeAusgabe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridLaufendeAusgabe.Images"))));
            this.gridLaufendeAusgabe.Name = "gridLaufendeAusgabe";
            this.gridLaufendeAusgabe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridLaufendeAusgabe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridLaufendeAusgabe.PreviewInfo.ZoomFactor = 75;
            this.gridLaufendeAusgabe.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridLaufendeAusgabe.PrintInfo.PageSettings")));
            this.gridLaufendeAusgabe.ShowObjectType = false;
            this.gridLaufendeAusgabe.ShowState = false;
            this.toolTip1.SetToolTip(this.gridLaufendeAusgabe, resources.GetString("gridLaufendeAusgabe.ToolTip"));
            this.gridLaufendeAusgabe.PropBag = resources.GetString("gridLaufendeAusgabe.PropBag");
            // 
            // ucKompletteAusgabe
            // 
            this.ucKompletteAusgabe.DataMember = "KompletteAusgabe";
            this.ucKompletteAusgabe.DisplayName = "Alle Elemente";
            this.ucKompletteAusgabe.FillComboWithChild = false;
            this.ucKompletteAusgabe.GesamteBreite = false;
            this.ucKompletteAusgabe.IndexDataControl = 4;
            this.ucKompletteAusgabe.IstDateinameExport = false;
            this.ucKompletteAusgabe.IstDateinameImport = false;
            this.ucKompletteAusgabe.KeineEinheit = false;
            resources.ApplyResources(this.ucKompletteAusgabe, "ucKompletteAusgabe");
            this.ucKompletteAusgabe.Multiline = false;
            this.ucKompletteAusgabe.Name = "ucKompletteAusgabe";
            this.ucKompletteAusgabe.RefCombo_EntityInListCondition = null;
            this.ucKompletteAusgabe.ReferenzAlsCombobox = false;
            this.ucKompletteAusgabe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabAusgabeDiagramme
            // 
            this.tabAusgabeDiagramme.Controls.Add(this.lblGewaehlt);
            this.tabAusgabeDiagramme.Controls.Add(this.btnRemoveDiagramm);
            this.tabAusgabeDiagramme.Controls.Add(this.btnAddDiagramm);
            this.tabAusgabeDiagramme.Controls.Add(this.lblDiagramme);
            this.tabAusgabeDiagramme.Controls.Add(this.gridDiagrammAusgabeVorlage);
            this.tabAusgabeDiagramme.Controls.Add(this.gridDiagrammAusgabe);
            resources.ApplyResources(this.tabAusgabeDiagramme, "tabAusgabeDiagramme");
            this.tabAusgabeDiagramme.Name = "tabAusgabeDiagramme";
            this.tabAusgabeDiagramme.UseVisualStyleBackColor = true;
            // 
            // lblGewaehlt
            // 
            resources.ApplyResources(this.lblGewaehlt, "lblGewaehlt");
            this.lblGewaehlt.Name = "lblGewaehlt";
            // 
            // btnRemoveDiagramm
            // 
            resources.ApplyResources(this.btnRemoveDiagramm, "btnRemoveDiagramm");
            this.btnRemoveDiagramm.Name = "btnRemoveDiagramm";
            this.toolTip1.SetToolTip(this.btnRemoveDiagramm, resources.GetString("btnRemoveDiagramm.ToolTip"));
            this.btnRemoveDiagramm.UseVisualStyleBackColor = true;
            this.btnRemoveDiagramm.Click += new System.EventHandler(this.btnRemoveDiagramm_Click);
            // 
            // btnAddDiagramm
            // 
            resources.ApplyResources(this.btnAddDiagramm, "btnAddDiagramm");
            this.btnAddDiagramm.Name = "btnAddDiagramm";
            this.toolTip1.SetToolTip(this.btnAddDiagramm, resources.GetString("btnAddDiagramm.ToolTip"));
            this.btnAddDiagramm.UseVisualStyleBackColor = true;
            this.btnAddDiagramm.Click += new System.EventHandler(this.btnAddDiagramm_Click);
            // 
            // lblDiagramme
            // 
            resources.ApplyResources(this.lblDiagramme, "lblDiagramme");
            this.lblDiagramme.Name = "lblDiagramme";
            // 
            // gridDiagrammAusgabeVorlage
            // 
            resources.ApplyResources(this.gridDiagrammAusgabeVorlage, "gridDiagrammAusgabeVorlage");
            this.gridDiagrammAusgabeVorlage.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.gridDiagrammAusgabeVorlage.DefaultEntity = null;
            this.gridDiagrammAusgabeVorlage.Images.Add(((System.Drawing.Image)(resources.GetObject("gridDiagrammAusgabeVorlage.Images"))));
            this.gridDiagrammAusgabeVorlage.Name = "gridDiagrammAusgabeVorlage";
            this.gridDiagrammAusgabeVorlage.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridDiagrammAusgabeVorlage.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridDiagrammAusgabeVorlage.PreviewInfo.ZoomFactor = 75;
            this.gridDiagrammAusgabeVorlage.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridDiagrammAusgabeVorlage.PrintInfo.PageSettings")));
            this.gridDiagrammAusgabeVorlage.ShowObjectType = false;
            this.gridDiagrammAusgabeVorlage.ShowState = false;
            this.gridDiagrammAusgabeVorlage.Enter += new System.EventHandler(this.gridDiagrammAusgabeVorlage_Enter);
            this.gridDiagrammAusgabeVorlage.Scroll += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.gridDiagrammAusgabeVorlage_Scroll);
            this.gridDiagrammAusgabeVorlage.PropBag = resources.GetString("gridDiagrammAusgabeVorlage.PropBag");
            // 
            // gridDiagrammAusgabe
            // 
            resources.ApplyResources(this.gridDiagrammAusgabe, "gridDiagrammAusgabe");
            this.gridDiagrammAusgabe.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.gridDiagrammAusgabe.DefaultEntity = null;
            this.gridDiagrammAusgabe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridDiagrammAusgabe.Images"))));
            this.gridDiagrammAusgabe.Name = "gridDiagrammAusgabe";
            this.gridDiagrammAusgabe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridDiagrammAusgabe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridDiagrammAusgabe.PreviewInfo.ZoomFactor = 75;
            this.gridDiagrammAusgabe.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridDiagrammAusgabe.PrintInfo.PageSettings")));
            this.gridDiagrammAusgabe.ShowObjectType = false;
            this.gridDiagrammAusgabe.ShowState = false;
            this.toolTip1.SetToolTip(this.gridDiagrammAusgabe, resources.GetString("gridDiagrammAusgabe.ToolTip"));
            this.gridDiagrammAusgabe.PropBag = resources.GetString("gridDiagrammAusgabe.PropBag");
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
            // btnKombSimulation
            // 
            resources.ApplyResources(this.btnKombSimulation, "btnKombSimulation");
            this.btnKombSimulation.Name = "btnKombSimulation";
            this.toolTip1.SetToolTip(this.btnKombSimulation, resources.GetString("btnKombSimulation.ToolTip"));
            this.btnKombSimulation.UseVisualStyleBackColor = true;
            this.btnKombSimulation.Click += new System.EventHandler(this.btnKombSimulation_Click);
            // 
            // openWellendatei
            // 
            this.openWellendatei.CheckFileExists = false;
            resources.ApplyResources(this.openWellendatei, "openWellendatei");
            // 
            // FrmExtranParametersatz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnKombSimulation);
            this.Controls.Add(this.btnResult);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSimulation);
            this.Controls.Add(this.ucRechenlaufKopf1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmExtranParametersatz";
            this.Controls.SetChildIndex(this.ucRechenlaufKopf1, 0);
            this.Controls.SetChildIndex(this.btnSimulation, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.btnResult, 0);
            this.Controls.SetChildIndex(this.btnKombSimulation, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabSimulation.ResumeLayout(false);
            this.tabSimulation.PerformLayout();
            this.tabTrockenwetter.ResumeLayout(false);
            this.gbAbbruchkriterienVorlauf.ResumeLayout(false);
            this.gbTrockenwetterzeitschritt.ResumeLayout(false);
            this.gbTrockenwetterzeitschritt.PerformLayout();
            this.gbSchmutzwasserabfluss.ResumeLayout(false);
            this.gbSchmutzwasserabfluss.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.tabBelastung.ResumeLayout(false);
            this.tabBelastung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTeilnetzVorlage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTeilnetz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridWellendatei)).EndInit();
            this.cmnuWellendatei.ResumeLayout(false);
            this.tabEinstau.ResumeLayout(false);
            this.tabErgebnisausgabe.ResumeLayout(false);
            this.tabLaufendeAusgabe.ResumeLayout(false);
            this.tabLaufendeAusgabe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLaufendeAusgabeVorlage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLaufendeAusgabe)).EndInit();
            this.tabAusgabeDiagramme.ResumeLayout(false);
            this.tabAusgabeDiagramme.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiagrammAusgabeVorlage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiagrammAusgabe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
