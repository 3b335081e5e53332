namespace Evdania.HE_Editor.Core
{
    partial class FrmExtranParametersatz
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
       
           this.components = new System.ComponentModel.Container();
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Evdania.HE_Editor.Core.FrmExtranParametersatz));
           this.ucRechenlaufKopf1 = new global::Evdania.HE_Editor.Core.UcRechenlaufKopf();
           this.tabControl1 = new global::System.Windows.Forms.TabControl();
           this.tabSimulation = new global::System.Windows.Forms.TabPage();
           this.btnSimEndePlus1h = new global::System.Windows.Forms.Button();
           this.lblParameterVerdunstung = new global::System.Windows.Forms.Label();
           this.lblGruppe = new global::System.Windows.Forms.Label();
           this.grpTrockenwetterzufluss = new global::System.Windows.Forms.GroupBox();
           this.gbSchmutzwasserabfluss = new global::System.Windows.Forms.GroupBox();
           this.trackBar1 = new global::System.Windows.Forms.TrackBar();
           this.label3 = new global::System.Windows.Forms.Label();
           this.ucObererSchacht = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.lblUntererSchacht = new global::System.Windows.Forms.Label();
           this.ucAnteilUntererSchacht = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucMitTrockenwetterzufluss = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucOhneZeitmuster = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.chkTrockenwetterzufluss = new global::System.Windows.Forms.CheckBox();
           this.grpOberflaechenzufluss = new global::System.Windows.Forms.GroupBox();
           this.btnTransferComments = new global::System.Windows.Forms.Button();
           this.label2 = new global::System.Windows.Forms.Label();
           this.ucOhneOberflaechenzufluss = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucHystemParametersatz = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.btnTransferTime = new global::System.Windows.Forms.Button();
           this.chkOberflaechenzufluss = new global::System.Windows.Forms.CheckBox();
           this.ucVerdunstung = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucWandschubspannung = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucGruppe = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucGeuteSimulation = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucSimulationEnde = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucSimulationAnfang = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.tabBelastung = new global::System.Windows.Forms.TabPage();
           this.gridTeilnetzVorlage = new global::Evdania.Gui.Forms.EvdaniaGrid();
           this.btnRemoveTeilnetz = new global::System.Windows.Forms.Button();
           this.btnAddTeilnetz = new global::System.Windows.Forms.Button();
           this.lblTeilnetzVorlage = new global::System.Windows.Forms.Label();
           this.lblTeilnetzGewaehlt = new global::System.Windows.Forms.Label();
           this.lblSimulationEndeValue = new global::System.Windows.Forms.Label();
           this.gridTeilnetz = new global::Evdania.Gui.Forms.EvdaniaGrid();
           this.lblSimulationEnde = new global::System.Windows.Forms.Label();
           this.lblSimulationAnfangValue = new global::System.Windows.Forms.Label();
           this.lblSimuationAnfangValue = new global::System.Windows.Forms.Label();
           this.lblSimulationAnfang = new global::System.Windows.Forms.Label();
           this.ucTeilnetzausgabeZeitschritt = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucTeilnetzausgabeAnfang = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucTeilnetzAusgabedatei = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.chkTeilnetzausgabe = new global::System.Windows.Forms.CheckBox();
           this.lblZuflusswelle = new global::System.Windows.Forms.Label();
           this.gridWellendatei = new global::C1.Win.TrueDBGrid.C1TrueDBGrid();
           this.cmnuWellendatei = new global::System.Windows.Forms.ContextMenuStrip(this.components);
           this.cmnuWellendateiEntfernen = new global::System.Windows.Forms.ToolStripMenuItem();
           this.tabTrockenwetter = new global::System.Windows.Forms.TabPage();
           this.ucTWMitAbbruch = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.gbAbbruchkriterienVorlauf = new global::System.Windows.Forms.GroupBox();
           this.ucTWKonstanteZeitschritt = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucTWMinDurchflussaenderung = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.gbTrockenwetterzeitschritt = new global::System.Windows.Forms.GroupBox();
           this.chkIdentisch = new global::System.Windows.Forms.CheckBox();
           this.ucTWZeitschritt = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucNurTrockenwetterInit = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucTrockenwetterAusgabedatei = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucTrockenwetterEingabedatei = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucTWIdealePumpen = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucTWVorlauf = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.tabEinstau = new global::System.Windows.Forms.TabPage();
           this.ucPreissmannSlot = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucGlobaleSchachtoberflaeche = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucGlobaleSchachtueberstauflaeche = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucSchachtueberstauflaeche = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucSchachtoberflaechenberechnung = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucWasserrueckfuehrung = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.tabAlgorithmus = new global::System.Windows.Forms.TabPage();
           this.evdaniaPropertyPanel1 = new global::Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
           this.evdaniaCheckBox1 = new global::Evdania.Gui.Forms.EvdaniaCheckBox();
           this.evdaniaLabel_MessDatenSteuernElem = new global::Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
           this.ucOnlineAnpassungAbsenkungZiel = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucOnlineAnpassungMaxMessdatenAlter = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucZeitschrittRohrverlaengerung = new global::Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
           this.lblUnitZeitschrittRohrVerlaengerung = new global::Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
           this.tbZeitschrittRohrverlaengerung = new global::Evdania.Gui.Forms.EvdaniaTextBox();
           this.lblNameZeitschrittRohrverlaengerung = new global::Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
           this.ucMindesthaltungslaenge = new global::Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
           this.lblUnitMindesthaltungslaenge = new global::Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
           this.tbMindesthaltungslaenge = new global::Evdania.Gui.Forms.EvdaniaTextBox();
           this.lblNameMindesthaltungslaenge = new global::Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
           this.ucPrognoseDauer = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.btnAssistentStarten = new global::System.Windows.Forms.Button();
           this.ucOnlineAnpassungDauer = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucAnpassungOnline = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucDaempfung = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucGrenzabflussKriterium = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucHoehendifferenzEinstauiteration = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucMaxEinstauiterationen = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucKeineWellenausgabe = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucParallelerRechenlauf = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.chkRohrverlängerung = new global::System.Windows.Forms.CheckBox();
           this.chkMindesthaltungslänge = new global::System.Windows.Forms.CheckBox();
           this.ucUeberspringeStabilenZustand = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucCourantFaktor = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucMinimalerZeitschritt = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucSimulationZeitschritt = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucVariablerZeitschritt = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.tabErgebnisausgabe = new global::System.Windows.Forms.TabPage();
           this.ucIntervallSystemzustand = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucBildschirmausgabe = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.btnSimZeitraum = new global::System.Windows.Forms.Button();
           this.ucFinalHotStart = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucErgebnisAusgabedatei = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucBerichtZeitschritt = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucBerichtEnde = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.ucBerichtAnfang = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.tabLaufendeAusgabe = new global::System.Windows.Forms.TabPage();
           this.cbGruppeGanglinie = new global::System.Windows.Forms.ComboBox();
           this.lblGruppeGanglinie = new global::System.Windows.Forms.Label();
           this.label4 = new global::System.Windows.Forms.Label();
           this.btnRemoveLaufend = new global::System.Windows.Forms.Button();
           this.btnAddLaufend = new global::System.Windows.Forms.Button();
           this.label1 = new global::System.Windows.Forms.Label();
           this.gridLaufendeAusgabeVorlage = new global::Evdania.Gui.Forms.EvdaniaGrid();
           this.gridLaufendeAusgabe = new global::Evdania.Gui.Forms.EvdaniaGrid();
           this.ucKompletteAusgabe = new global::Evdania.Gui.Forms.EvdaniaUserControl();
           this.tabAusgabeDiagramme = new global::System.Windows.Forms.TabPage();
           this.cbGruppeBericht = new global::System.Windows.Forms.ComboBox();
           this.lblGruppeBericht = new global::System.Windows.Forms.Label();
           this.lblGewaehlt = new global::System.Windows.Forms.Label();
           this.btnRemoveDiagramm = new global::System.Windows.Forms.Button();
           this.btnAddDiagramm = new global::System.Windows.Forms.Button();
           this.lblDiagramme = new global::System.Windows.Forms.Label();
           this.gridDiagrammAusgabeVorlage = new global::Evdania.Gui.Forms.EvdaniaGrid();
           this.gridDiagrammAusgabe = new global::Evdania.Gui.Forms.EvdaniaGrid();
           this.btnResult = new System.Windows.Forms.Button();
           this.btnSimulation = new global::System.Windows.Forms.Button();
           this.btnKombSimulation = new global::System.Windows.Forms.Button();
           this.openWellendatei = new global::System.Windows.Forms.OpenFileDialog();
           this.btnVerteiltesRechnen = new System.Windows.Forms.Button();
           this.imageFileButton = new global::System.Windows.Forms.ImageList(this.components);
           ((global::System.ComponentModel.ISupportInitialize)this.bindingNavigator1).BeginInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
           this.tabControl1.SuspendLayout();
           this.tabSimulation.SuspendLayout();
           this.grpTrockenwetterzufluss.SuspendLayout();
           this.gbSchmutzwasserabfluss.SuspendLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
           this.grpOberflaechenzufluss.SuspendLayout();
           this.tabBelastung.SuspendLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridTeilnetzVorlage)).BeginInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridTeilnetz)).BeginInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridWellendatei)).BeginInit();
           this.cmnuWellendatei.SuspendLayout();
           this.tabTrockenwetter.SuspendLayout();
           this.gbAbbruchkriterienVorlauf.SuspendLayout();
           this.gbTrockenwetterzeitschritt.SuspendLayout();
           this.tabEinstau.SuspendLayout();
           this.tabAlgorithmus.SuspendLayout();
           this.evdaniaPropertyPanel1.SuspendLayout();
           this.ucZeitschrittRohrverlaengerung.SuspendLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.tbZeitschrittRohrverlaengerung)).BeginInit();
           this.ucMindesthaltungslaenge.SuspendLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.tbMindesthaltungslaenge)).BeginInit();
           this.tabErgebnisausgabe.SuspendLayout();
           this.tabLaufendeAusgabe.SuspendLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridLaufendeAusgabeVorlage)).BeginInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridLaufendeAusgabe)).BeginInit();
           this.tabAusgabeDiagramme.SuspendLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridDiagrammAusgabeVorlage)).BeginInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridDiagrammAusgabe)).BeginInit();
           this.SuspendLayout();
           // 
           // bindingNavigator1
           // 
           resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
           // 
           // warningProvider
           // 
           resources.ApplyResources(this.warningProvider, "warningProvider");
           // 
           // ucRechenlaufKopf1
           // 
           resources.ApplyResources(this.ucRechenlaufKopf1, "ucRechenlaufKopf1");
           this.ucRechenlaufKopf1.Name = "ucRechenlaufKopf1";
           // 
           // tabControl1
           // 
           resources.ApplyResources(this.tabControl1, "tabControl1");
           this.tabControl1.Controls.Add(this.tabSimulation);
           this.tabControl1.Controls.Add(this.tabBelastung);
           this.tabControl1.Controls.Add(this.tabTrockenwetter);
           this.tabControl1.Controls.Add(this.tabEinstau);
           this.tabControl1.Controls.Add(this.tabAlgorithmus);
           this.tabControl1.Controls.Add(this.tabErgebnisausgabe);
           this.tabControl1.Controls.Add(this.tabLaufendeAusgabe);
           this.tabControl1.Controls.Add(this.tabAusgabeDiagramme);
           this.tabControl1.Name = "tabControl1";
           this.tabControl1.SelectedIndex = 0;
           // 
           // tabSimulation
           // 
           this.tabSimulation.Controls.Add(this.btnSimEndePlus1h);
           this.tabSimulation.Controls.Add(this.lblParameterVerdunstung);
           this.tabSimulation.Controls.Add(this.lblGruppe);
           this.tabSimulation.Controls.Add(this.grpTrockenwetterzufluss);
           this.tabSimulation.Controls.Add(this.grpOberflaechenzufluss);
           this.tabSimulation.Controls.Add(this.ucVerdunstung);
           this.tabSimulation.Controls.Add(this.ucWandschubspannung);
           this.tabSimulation.Controls.Add(this.ucGruppe);
           this.tabSimulation.Controls.Add(this.ucGeuteSimulation);
           this.tabSimulation.Controls.Add(this.ucSimulationEnde);
           this.tabSimulation.Controls.Add(this.ucSimulationAnfang);
           resources.ApplyResources(this.tabSimulation, "tabSimulation");
           this.tabSimulation.Name = "tabSimulation";
           this.tabSimulation.UseVisualStyleBackColor = true;
           // 
           // btnSimEndePlus1h
           // 
           resources.ApplyResources(this.btnSimEndePlus1h, "btnSimEndePlus1h");
           this.btnSimEndePlus1h.Name = "btnSimEndePlus1h";
           this.btnSimEndePlus1h.Tag = "DoSetEnable";
           this.btnSimEndePlus1h.UseVisualStyleBackColor = true;
           this.btnSimEndePlus1h.Click += new System.EventHandler(this.btnSimEndePlus1h_Click);
           // 
           // lblParameterVerdunstung
           // 
           resources.ApplyResources(this.lblParameterVerdunstung, "lblParameterVerdunstung");
           this.lblParameterVerdunstung.Name = "lblParameterVerdunstung";
           // 
           // lblGruppe
           // 
           resources.ApplyResources(this.lblGruppe, "lblGruppe");
           this.lblGruppe.Name = "lblGruppe";
           // 
           // grpTrockenwetterzufluss
           // 
           this.grpTrockenwetterzufluss.Controls.Add(this.gbSchmutzwasserabfluss);
           this.grpTrockenwetterzufluss.Controls.Add(this.ucMitTrockenwetterzufluss);
           this.grpTrockenwetterzufluss.Controls.Add(this.ucOhneZeitmuster);
           this.grpTrockenwetterzufluss.Controls.Add(this.chkTrockenwetterzufluss);
           resources.ApplyResources(this.grpTrockenwetterzufluss, "grpTrockenwetterzufluss");
           this.grpTrockenwetterzufluss.Name = "grpTrockenwetterzufluss";
           this.grpTrockenwetterzufluss.TabStop = false;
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
           this.trackBar1.Tag = "DoSetEnable";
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
           this.ucObererSchacht.ControlPosition = 10;
           this.ucObererSchacht.DataClass = "ExtranParametersatzDO";
           this.ucObererSchacht.DataMember = "ZuflussanteilSchachtObenProzent";
           resources.ApplyResources(this.ucObererSchacht, "ucObererSchacht");
           this.ucObererSchacht.DisplayNameLabel = " ";
           this.ucObererSchacht.DisplayNameShow = false;
           this.ucObererSchacht.FillComboWithChild = false;
           this.ucObererSchacht.GesamteBreite = false;
           this.ucObererSchacht.IndexDataControl = 1;
           this.ucObererSchacht.IstDateinameExport = false;
           this.ucObererSchacht.IstDateinameImport = false;
           this.ucObererSchacht.IstVerzeichnis = false;
           this.ucObererSchacht.Isy_DisplayMember = "WertBedeutung";
           this.ucObererSchacht.Isy_Nullable = true;
           this.ucObererSchacht.Isy_TypeName = null;
           this.ucObererSchacht.Isy_ValueMember = null;
           this.ucObererSchacht.KeineEinheit = false;
           this.ucObererSchacht.Multiline = false;
           this.ucObererSchacht.Name = "ucObererSchacht";
           this.ucObererSchacht.RefCombo_EntityInListCondition = null;
           this.ucObererSchacht.ReferenzAlsCombobox = false;
           this.ucObererSchacht.ReferenzAlsComboboxNullable = false;
           this.ucObererSchacht.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucObererSchacht.StringAlsCombobox = false;
           this.ucObererSchacht.UseCompatibleTextRendering = false;
           // 
           // lblUntererSchacht
           // 
           resources.ApplyResources(this.lblUntererSchacht, "lblUntererSchacht");
           this.lblUntererSchacht.Name = "lblUntererSchacht";
           // 
           // ucAnteilUntererSchacht
           // 
           this.ucAnteilUntererSchacht.ControlPosition = 10;
           this.ucAnteilUntererSchacht.DataClass = "ExtranParametersatzDO";
           this.ucAnteilUntererSchacht.DataMember = "ZuflussanteilSchachtUntenProzent";
           resources.ApplyResources(this.ucAnteilUntererSchacht, "ucAnteilUntererSchacht");
           this.ucAnteilUntererSchacht.DisplayNameLabel = " ";
           this.ucAnteilUntererSchacht.DisplayNameShow = false;
           this.ucAnteilUntererSchacht.FillComboWithChild = false;
           this.ucAnteilUntererSchacht.GesamteBreite = false;
           this.ucAnteilUntererSchacht.IndexDataControl = 1;
           this.ucAnteilUntererSchacht.IstDateinameExport = false;
           this.ucAnteilUntererSchacht.IstDateinameImport = false;
           this.ucAnteilUntererSchacht.IstVerzeichnis = false;
           this.ucAnteilUntererSchacht.Isy_DisplayMember = "WertBedeutung";
           this.ucAnteilUntererSchacht.Isy_Nullable = true;
           this.ucAnteilUntererSchacht.Isy_TypeName = null;
           this.ucAnteilUntererSchacht.Isy_ValueMember = null;
           this.ucAnteilUntererSchacht.KeineEinheit = false;
           this.ucAnteilUntererSchacht.Multiline = false;
           this.ucAnteilUntererSchacht.Name = "ucAnteilUntererSchacht";
           this.ucAnteilUntererSchacht.RefCombo_EntityInListCondition = null;
           this.ucAnteilUntererSchacht.ReferenzAlsCombobox = false;
           this.ucAnteilUntererSchacht.ReferenzAlsComboboxNullable = false;
           this.ucAnteilUntererSchacht.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucAnteilUntererSchacht.StringAlsCombobox = false;
           this.ucAnteilUntererSchacht.UseCompatibleTextRendering = false;
           // 
           // ucMitTrockenwetterzufluss
           // 
           this.ucMitTrockenwetterzufluss.DataClass = "ExtranParametersatzDO";
           this.ucMitTrockenwetterzufluss.DataMember = "TrockenwetterzuflussJa";
           resources.ApplyResources(this.ucMitTrockenwetterzufluss, "ucMitTrockenwetterzufluss");
           this.ucMitTrockenwetterzufluss.DisplayNameLabel = "Mit Trockenwetterzufluss";
           this.ucMitTrockenwetterzufluss.FillComboWithChild = false;
           this.ucMitTrockenwetterzufluss.GesamteBreite = false;
           this.ucMitTrockenwetterzufluss.IndexDataControl = 5;
           this.ucMitTrockenwetterzufluss.IstDateinameExport = false;
           this.ucMitTrockenwetterzufluss.IstDateinameImport = false;
           this.ucMitTrockenwetterzufluss.IstVerzeichnis = false;
           this.ucMitTrockenwetterzufluss.Isy_DisplayMember = "WertBedeutung";
           this.ucMitTrockenwetterzufluss.Isy_Nullable = true;
           this.ucMitTrockenwetterzufluss.Isy_TypeName = null;
           this.ucMitTrockenwetterzufluss.Isy_ValueMember = null;
           this.ucMitTrockenwetterzufluss.KeineEinheit = false;
           this.ucMitTrockenwetterzufluss.Multiline = false;
           this.ucMitTrockenwetterzufluss.Name = "ucMitTrockenwetterzufluss";
           this.ucMitTrockenwetterzufluss.RefCombo_EntityInListCondition = null;
           this.ucMitTrockenwetterzufluss.ReferenzAlsCombobox = false;
           this.ucMitTrockenwetterzufluss.ReferenzAlsComboboxNullable = false;
           this.ucMitTrockenwetterzufluss.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucMitTrockenwetterzufluss.StringAlsCombobox = false;
           this.ucMitTrockenwetterzufluss.UseCompatibleTextRendering = false;
           // 
           // ucOhneZeitmuster
           // 
           this.ucOhneZeitmuster.DataClass = "ExtranParametersatzDO";
           this.ucOhneZeitmuster.DataMember = "OhneZeitmuster";
           resources.ApplyResources(this.ucOhneZeitmuster, "ucOhneZeitmuster");
           this.ucOhneZeitmuster.DisplayNameLabel = "Ohne Zeitmuster";
           this.ucOhneZeitmuster.FillComboWithChild = false;
           this.ucOhneZeitmuster.GesamteBreite = false;
           this.ucOhneZeitmuster.IndexDataControl = 6;
           this.ucOhneZeitmuster.IstDateinameExport = false;
           this.ucOhneZeitmuster.IstDateinameImport = false;
           this.ucOhneZeitmuster.IstVerzeichnis = false;
           this.ucOhneZeitmuster.Isy_DisplayMember = "WertBedeutung";
           this.ucOhneZeitmuster.Isy_Nullable = true;
           this.ucOhneZeitmuster.Isy_TypeName = null;
           this.ucOhneZeitmuster.Isy_ValueMember = null;
           this.ucOhneZeitmuster.KeineEinheit = false;
           this.ucOhneZeitmuster.Multiline = false;
           this.ucOhneZeitmuster.Name = "ucOhneZeitmuster";
           this.ucOhneZeitmuster.RefCombo_EntityInListCondition = null;
           this.ucOhneZeitmuster.ReferenzAlsCombobox = false;
           this.ucOhneZeitmuster.ReferenzAlsComboboxNullable = false;
           this.ucOhneZeitmuster.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucOhneZeitmuster.StringAlsCombobox = false;
           this.ucOhneZeitmuster.UseCompatibleTextRendering = false;
           // 
           // chkTrockenwetterzufluss
           // 
           resources.ApplyResources(this.chkTrockenwetterzufluss, "chkTrockenwetterzufluss");
           this.chkTrockenwetterzufluss.BackColor = System.Drawing.SystemColors.ControlLightLight;
           this.chkTrockenwetterzufluss.Name = "chkTrockenwetterzufluss";
           this.chkTrockenwetterzufluss.Tag = "DoSetEnable";
           this.chkTrockenwetterzufluss.UseVisualStyleBackColor = false;
           this.chkTrockenwetterzufluss.CheckedChanged += new System.EventHandler(this.chkTrockenwetterzufluss_CheckedChanged);
           // 
           // grpOberflaechenzufluss
           // 
           this.grpOberflaechenzufluss.Controls.Add(this.btnTransferComments);
           this.grpOberflaechenzufluss.Controls.Add(this.label2);
           this.grpOberflaechenzufluss.Controls.Add(this.ucOhneOberflaechenzufluss);
           this.grpOberflaechenzufluss.Controls.Add(this.ucHystemParametersatz);
           this.grpOberflaechenzufluss.Controls.Add(this.btnTransferTime);
           this.grpOberflaechenzufluss.Controls.Add(this.chkOberflaechenzufluss);
           resources.ApplyResources(this.grpOberflaechenzufluss, "grpOberflaechenzufluss");
           this.grpOberflaechenzufluss.Name = "grpOberflaechenzufluss";
           this.grpOberflaechenzufluss.TabStop = false;
           // 
           // btnTransferComments
           // 
           resources.ApplyResources(this.btnTransferComments, "btnTransferComments");
           this.btnTransferComments.Name = "btnTransferComments";
           this.btnTransferComments.UseVisualStyleBackColor = true;
           this.btnTransferComments.Click += new System.EventHandler(this.btnTransferComments_Click);
           // 
           // label2
           // 
           resources.ApplyResources(this.label2, "label2");
           this.label2.Name = "label2";
           // 
           // ucOhneOberflaechenzufluss
           // 
           this.ucOhneOberflaechenzufluss.DataClass = "ExtranParametersatzDO";
           this.ucOhneOberflaechenzufluss.DataMember = "NurTrockenwetterzufluss";
           resources.ApplyResources(this.ucOhneOberflaechenzufluss, "ucOhneOberflaechenzufluss");
           this.ucOhneOberflaechenzufluss.DisplayNameLabel = "Ohne Oberflächenzufluss";
           this.ucOhneOberflaechenzufluss.FillComboWithChild = false;
           this.ucOhneOberflaechenzufluss.GesamteBreite = false;
           this.ucOhneOberflaechenzufluss.IndexDataControl = 5;
           this.ucOhneOberflaechenzufluss.IstDateinameExport = false;
           this.ucOhneOberflaechenzufluss.IstDateinameImport = false;
           this.ucOhneOberflaechenzufluss.IstVerzeichnis = false;
           this.ucOhneOberflaechenzufluss.Isy_DisplayMember = "WertBedeutung";
           this.ucOhneOberflaechenzufluss.Isy_Nullable = true;
           this.ucOhneOberflaechenzufluss.Isy_TypeName = null;
           this.ucOhneOberflaechenzufluss.Isy_ValueMember = null;
           this.ucOhneOberflaechenzufluss.KeineEinheit = false;
           this.ucOhneOberflaechenzufluss.Multiline = false;
           this.ucOhneOberflaechenzufluss.Name = "ucOhneOberflaechenzufluss";
           this.ucOhneOberflaechenzufluss.RefCombo_EntityInListCondition = null;
           this.ucOhneOberflaechenzufluss.ReferenzAlsCombobox = false;
           this.ucOhneOberflaechenzufluss.ReferenzAlsComboboxNullable = false;
           this.ucOhneOberflaechenzufluss.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucOhneOberflaechenzufluss.StringAlsCombobox = false;
           this.ucOhneOberflaechenzufluss.UseCompatibleTextRendering = false;
           // 
           // ucHystemParametersatz
           // 
           this.ucHystemParametersatz.ControlPosition = 1;
           this.ucHystemParametersatz.DataClass = "ExtranParametersatzDO";
           this.ucHystemParametersatz.DataMember = "HystemParametersatz";
           resources.ApplyResources(this.ucHystemParametersatz, "ucHystemParametersatz");
           this.ucHystemParametersatz.DisplayNameLabel = " ";
           this.ucHystemParametersatz.DisplayNameShow = false;
           this.ucHystemParametersatz.FillComboWithChild = true;
           this.ucHystemParametersatz.GesamteBreite = false;
           this.ucHystemParametersatz.IndexDataControl = 1;
           this.ucHystemParametersatz.IstDateinameExport = false;
           this.ucHystemParametersatz.IstDateinameImport = false;
           this.ucHystemParametersatz.IstVerzeichnis = false;
           this.ucHystemParametersatz.Isy_DisplayMember = "WertBedeutung";
           this.ucHystemParametersatz.Isy_Nullable = true;
           this.ucHystemParametersatz.Isy_TypeName = null;
           this.ucHystemParametersatz.Isy_ValueMember = null;
           this.ucHystemParametersatz.KeineEinheit = false;
           this.ucHystemParametersatz.Multiline = false;
           this.ucHystemParametersatz.Name = "ucHystemParametersatz";
           this.ucHystemParametersatz.RefCombo_EntityInListCondition = null;
           this.ucHystemParametersatz.ReferenzAlsCombobox = true;
           this.ucHystemParametersatz.ReferenzAlsComboboxNullable = false;
           this.ucHystemParametersatz.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucHystemParametersatz.StringAlsCombobox = false;
           this.ucHystemParametersatz.UseCompatibleTextRendering = false;
           // 
           // btnTransferTime
           // 
           resources.ApplyResources(this.btnTransferTime, "btnTransferTime");
           this.btnTransferTime.Name = "btnTransferTime";
           this.btnTransferTime.UseVisualStyleBackColor = true;
           this.btnTransferTime.Click += new System.EventHandler(this.btnTransferTime_Click);
           // 
           // chkOberflaechenzufluss
           // 
           resources.ApplyResources(this.chkOberflaechenzufluss, "chkOberflaechenzufluss");
           this.chkOberflaechenzufluss.BackColor = System.Drawing.SystemColors.ControlLightLight;
           this.chkOberflaechenzufluss.Name = "chkOberflaechenzufluss";
           this.chkOberflaechenzufluss.Tag = "DoSetEnable";
           this.chkOberflaechenzufluss.UseVisualStyleBackColor = false;
           this.chkOberflaechenzufluss.CheckedChanged += new System.EventHandler(this.chkOberflaechenzufluss_CheckedChanged);
           // 
           // ucVerdunstung
           // 
           this.ucVerdunstung.ControlPosition = 173;
           this.ucVerdunstung.DataClass = "ExtranParametersatzDO";
           this.ucVerdunstung.DataMember = "Verdunstung";
           resources.ApplyResources(this.ucVerdunstung, "ucVerdunstung");
           this.ucVerdunstung.DisplayNameLabel = "Parameter Verdunstung";
           this.ucVerdunstung.FillComboWithChild = false;
           this.ucVerdunstung.GesamteBreite = true;
           this.ucVerdunstung.IndexDataControl = 1;
           this.ucVerdunstung.IstDateinameExport = false;
           this.ucVerdunstung.IstDateinameImport = false;
           this.ucVerdunstung.IstVerzeichnis = false;
           this.ucVerdunstung.Isy_DisplayMember = "WertBedeutung";
           this.ucVerdunstung.Isy_Nullable = true;
           this.ucVerdunstung.Isy_TypeName = null;
           this.ucVerdunstung.Isy_ValueMember = null;
           this.ucVerdunstung.KeineEinheit = true;
           this.ucVerdunstung.Multiline = false;
           this.ucVerdunstung.Name = "ucVerdunstung";
           this.ucVerdunstung.RefCombo_EntityInListCondition = null;
           this.ucVerdunstung.ReferenzAlsCombobox = true;
           this.ucVerdunstung.ReferenzAlsComboboxNullable = false;
           this.ucVerdunstung.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucVerdunstung.StringAlsCombobox = false;
           this.ucVerdunstung.UseCompatibleTextRendering = false;
           // 
           // ucWandschubspannung
           // 
           this.ucWandschubspannung.DataClass = "ExtranParametersatzDO";
           this.ucWandschubspannung.DataMember = "Wandschubspannung";
           resources.ApplyResources(this.ucWandschubspannung, "ucWandschubspannung");
           this.ucWandschubspannung.DisplayNameLabel = "Mit Wandschubspannung";
           this.ucWandschubspannung.FillComboWithChild = false;
           this.ucWandschubspannung.GesamteBreite = false;
           this.ucWandschubspannung.IndexDataControl = 6;
           this.ucWandschubspannung.IstDateinameExport = false;
           this.ucWandschubspannung.IstDateinameImport = false;
           this.ucWandschubspannung.IstVerzeichnis = false;
           this.ucWandschubspannung.Isy_DisplayMember = "WertBedeutung";
           this.ucWandschubspannung.Isy_Nullable = true;
           this.ucWandschubspannung.Isy_TypeName = null;
           this.ucWandschubspannung.Isy_ValueMember = null;
           this.ucWandschubspannung.KeineEinheit = false;
           this.ucWandschubspannung.Multiline = false;
           this.ucWandschubspannung.Name = "ucWandschubspannung";
           this.ucWandschubspannung.RefCombo_EntityInListCondition = null;
           this.ucWandschubspannung.ReferenzAlsCombobox = false;
           this.ucWandschubspannung.ReferenzAlsComboboxNullable = false;
           this.ucWandschubspannung.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucWandschubspannung.StringAlsCombobox = false;
           this.ucWandschubspannung.UseCompatibleTextRendering = false;
           // 
           // ucGruppe
           // 
           this.ucGruppe.ControlPosition = 1;
           this.ucGruppe.DataMember = "Gruppe";
           resources.ApplyResources(this.ucGruppe, "ucGruppe");
           this.ucGruppe.DisplayNameLabel = " ";
           this.ucGruppe.DisplayNameShow = false;
           this.ucGruppe.FillComboWithChild = false;
           this.ucGruppe.GesamteBreite = false;
           this.ucGruppe.IndexDataControl = 1;
           this.ucGruppe.IstDateinameExport = false;
           this.ucGruppe.IstDateinameImport = false;
           this.ucGruppe.IstVerzeichnis = false;
           this.ucGruppe.Isy_DisplayMember = "WertBedeutung";
           this.ucGruppe.Isy_Nullable = true;
           this.ucGruppe.Isy_TypeName = null;
           this.ucGruppe.Isy_ValueMember = null;
           this.ucGruppe.KeineEinheit = false;
           this.ucGruppe.Multiline = false;
           this.ucGruppe.Name = "ucGruppe";
           this.ucGruppe.RefCombo_EntityInListCondition = null;
           this.ucGruppe.ReferenzAlsCombobox = true;
           this.ucGruppe.ReferenzAlsComboboxNullable = false;
           this.ucGruppe.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucGruppe.StringAlsCombobox = false;
           this.ucGruppe.UseCompatibleTextRendering = false;
           // 
           // ucGeuteSimulation
           // 
           this.ucGeuteSimulation.DataClass = "ExtranParametersatzDO";
           this.ucGeuteSimulation.DataMember = "GueteSimulation";
           resources.ApplyResources(this.ucGeuteSimulation, "ucGeuteSimulation");
           this.ucGeuteSimulation.DisplayNameLabel = "Mit Schmutzfrachtberechnung";
           this.ucGeuteSimulation.FillComboWithChild = false;
           this.ucGeuteSimulation.GesamteBreite = false;
           this.ucGeuteSimulation.IndexDataControl = 6;
           this.ucGeuteSimulation.IstDateinameExport = false;
           this.ucGeuteSimulation.IstDateinameImport = false;
           this.ucGeuteSimulation.IstVerzeichnis = false;
           this.ucGeuteSimulation.Isy_DisplayMember = "WertBedeutung";
           this.ucGeuteSimulation.Isy_Nullable = true;
           this.ucGeuteSimulation.Isy_TypeName = null;
           this.ucGeuteSimulation.Isy_ValueMember = null;
           this.ucGeuteSimulation.KeineEinheit = false;
           this.ucGeuteSimulation.Multiline = false;
           this.ucGeuteSimulation.Name = "ucGeuteSimulation";
           this.ucGeuteSimulation.RefCombo_EntityInListCondition = null;
           this.ucGeuteSimulation.ReferenzAlsCombobox = false;
           this.ucGeuteSimulation.ReferenzAlsComboboxNullable = false;
           this.ucGeuteSimulation.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucGeuteSimulation.StringAlsCombobox = false;
           this.ucGeuteSimulation.UseCompatibleTextRendering = false;
           // 
           // ucSimulationEnde
           // 
           this.ucSimulationEnde.CustomFormat = "dd.MM.yyyy  HH:mm";
           this.ucSimulationEnde.DataMember = "SimulationEnde";
           resources.ApplyResources(this.ucSimulationEnde, "ucSimulationEnde");
           this.ucSimulationEnde.DisplayNameLabel = "SimulationEnde";
           this.ucSimulationEnde.FillComboWithChild = false;
           this.ucSimulationEnde.GesamteBreite = false;
           this.ucSimulationEnde.IndexDataControl = 3;
           this.ucSimulationEnde.IstDateinameExport = false;
           this.ucSimulationEnde.IstDateinameImport = false;
           this.ucSimulationEnde.IstVerzeichnis = false;
           this.ucSimulationEnde.Isy_DisplayMember = "WertBedeutung";
           this.ucSimulationEnde.Isy_Nullable = true;
           this.ucSimulationEnde.Isy_TypeName = null;
           this.ucSimulationEnde.Isy_ValueMember = null;
           this.ucSimulationEnde.KeineEinheit = false;
           this.ucSimulationEnde.Multiline = false;
           this.ucSimulationEnde.Name = "ucSimulationEnde";
           this.ucSimulationEnde.RefCombo_EntityInListCondition = null;
           this.ucSimulationEnde.ReferenzAlsCombobox = false;
           this.ucSimulationEnde.ReferenzAlsComboboxNullable = false;
           this.ucSimulationEnde.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucSimulationEnde.StringAlsCombobox = false;
           this.ucSimulationEnde.UseCompatibleTextRendering = false;
           // 
           // ucSimulationAnfang
           // 
           this.ucSimulationAnfang.CustomFormat = "dd.MM.yyyy  HH:mm";
           this.ucSimulationAnfang.DataMember = "SimulationAnfang";
           resources.ApplyResources(this.ucSimulationAnfang, "ucSimulationAnfang");
           this.ucSimulationAnfang.DisplayNameLabel = "SimulationAnfang";
           this.ucSimulationAnfang.FillComboWithChild = false;
           this.ucSimulationAnfang.GesamteBreite = false;
           this.ucSimulationAnfang.IndexDataControl = 3;
           this.ucSimulationAnfang.IstDateinameExport = false;
           this.ucSimulationAnfang.IstDateinameImport = false;
           this.ucSimulationAnfang.IstVerzeichnis = false;
           this.ucSimulationAnfang.Isy_DisplayMember = "WertBedeutung";
           this.ucSimulationAnfang.Isy_Nullable = true;
           this.ucSimulationAnfang.Isy_TypeName = null;
           this.ucSimulationAnfang.Isy_ValueMember = null;
           this.ucSimulationAnfang.KeineEinheit = false;
           this.ucSimulationAnfang.Multiline = false;
           this.ucSimulationAnfang.Name = "ucSimulationAnfang";
           this.ucSimulationAnfang.RefCombo_EntityInListCondition = null;
           this.ucSimulationAnfang.ReferenzAlsCombobox = false;
           this.ucSimulationAnfang.ReferenzAlsComboboxNullable = false;
           this.ucSimulationAnfang.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucSimulationAnfang.StringAlsCombobox = false;
           this.ucSimulationAnfang.UseCompatibleTextRendering = false;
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
           this.gridTeilnetzVorlage.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
           this.gridTeilnetzVorlage.DefaultEntity = null;
           this.gridTeilnetzVorlage.DefaultEntity2 = null;
           this.gridTeilnetzVorlage.Images.Add(((global::System.Drawing.Image)(resources.GetObject("gridTeilnetzVorlage.Images"))));
           this.gridTeilnetzVorlage.KatalogdefinitionTabelle = null;
           this.gridTeilnetzVorlage.Name = "gridTeilnetzVorlage";
           this.gridTeilnetzVorlage.PreviewInfo.Location = new System.Drawing.Point(0, 0);
           this.gridTeilnetzVorlage.PreviewInfo.Size = new System.Drawing.Size(0, 0);
           this.gridTeilnetzVorlage.PreviewInfo.ZoomFactor = 75D;
           this.gridTeilnetzVorlage.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
           this.gridTeilnetzVorlage.PrintInfo.MeasurementPrinterName = null;
           this.gridTeilnetzVorlage.PropBag = resources.GetString("gridTeilnetzVorlage.PropBag");
           this.gridTeilnetzVorlage.ShowObjectType = false;
           this.gridTeilnetzVorlage.ShowState = false;
           this.gridTeilnetzVorlage.Tag = "DoSetEnable";
           this.toolTip1.SetToolTip(this.gridTeilnetzVorlage, resources.GetString("gridTeilnetzVorlage.ToolTip"));
           this.gridTeilnetzVorlage.Scroll += new global::C1.Win.TrueDBGrid.CancelEventHandler(this.gridTeilnetzVorlage_Scroll);
           this.gridTeilnetzVorlage.Enter += new System.EventHandler(this.gridTeilnetzVorlage_Enter);
           // 
           // btnRemoveTeilnetz
           // 
           resources.ApplyResources(this.btnRemoveTeilnetz, "btnRemoveTeilnetz");
           this.btnRemoveTeilnetz.Name = "btnRemoveTeilnetz";
           this.btnRemoveTeilnetz.Tag = "DoSetEnable";
           this.toolTip1.SetToolTip(this.btnRemoveTeilnetz, resources.GetString("btnRemoveTeilnetz.ToolTip"));
           this.btnRemoveTeilnetz.UseVisualStyleBackColor = true;
           this.btnRemoveTeilnetz.Click += new System.EventHandler(this.btnRemoveTeilnetz_Click);
           // 
           // btnAddTeilnetz
           // 
           resources.ApplyResources(this.btnAddTeilnetz, "btnAddTeilnetz");
           this.btnAddTeilnetz.Name = "btnAddTeilnetz";
           this.btnAddTeilnetz.Tag = "DoSetEnable";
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
           this.gridTeilnetz.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
           this.gridTeilnetz.DefaultEntity = null;
           this.gridTeilnetz.DefaultEntity2 = null;
           this.gridTeilnetz.Images.Add(((global::System.Drawing.Image)(resources.GetObject("gridTeilnetz.Images"))));
           this.gridTeilnetz.KatalogdefinitionTabelle = null;
           this.gridTeilnetz.Name = "gridTeilnetz";
           this.gridTeilnetz.PreviewInfo.Location = new System.Drawing.Point(0, 0);
           this.gridTeilnetz.PreviewInfo.Size = new System.Drawing.Size(0, 0);
           this.gridTeilnetz.PreviewInfo.ZoomFactor = 75D;
           this.gridTeilnetz.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
           this.gridTeilnetz.PrintInfo.MeasurementPrinterName = null;
           this.gridTeilnetz.PropBag = resources.GetString("gridTeilnetz.PropBag");
           this.gridTeilnetz.ShowObjectType = false;
           this.gridTeilnetz.ShowState = false;
           this.gridTeilnetz.Tag = "DoSetEnable";
           this.toolTip1.SetToolTip(this.gridTeilnetz, resources.GetString("gridTeilnetz.ToolTip"));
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
           this.ucTeilnetzausgabeZeitschritt.ControlPosition = 181;
           this.ucTeilnetzausgabeZeitschritt.DataMember = "TeilnetzausgabeZeitschrittSek";
           resources.ApplyResources(this.ucTeilnetzausgabeZeitschritt, "ucTeilnetzausgabeZeitschritt");
           this.ucTeilnetzausgabeZeitschritt.DisplayNameLabel = "Ausgabezeitschritt";
           this.ucTeilnetzausgabeZeitschritt.FillComboWithChild = false;
           this.ucTeilnetzausgabeZeitschritt.GesamteBreite = false;
           this.ucTeilnetzausgabeZeitschritt.IndexDataControl = 1;
           this.ucTeilnetzausgabeZeitschritt.IstDateinameExport = false;
           this.ucTeilnetzausgabeZeitschritt.IstDateinameImport = false;
           this.ucTeilnetzausgabeZeitschritt.IstVerzeichnis = false;
           this.ucTeilnetzausgabeZeitschritt.Isy_DisplayMember = "WertBedeutung";
           this.ucTeilnetzausgabeZeitschritt.Isy_Nullable = true;
           this.ucTeilnetzausgabeZeitschritt.Isy_TypeName = null;
           this.ucTeilnetzausgabeZeitschritt.Isy_ValueMember = null;
           this.ucTeilnetzausgabeZeitschritt.KeineEinheit = false;
           this.ucTeilnetzausgabeZeitschritt.Multiline = false;
           this.ucTeilnetzausgabeZeitschritt.Name = "ucTeilnetzausgabeZeitschritt";
           this.ucTeilnetzausgabeZeitschritt.RefCombo_EntityInListCondition = null;
           this.ucTeilnetzausgabeZeitschritt.ReferenzAlsCombobox = false;
           this.ucTeilnetzausgabeZeitschritt.ReferenzAlsComboboxNullable = false;
           this.ucTeilnetzausgabeZeitschritt.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTeilnetzausgabeZeitschritt.StringAlsCombobox = false;
           this.ucTeilnetzausgabeZeitschritt.UseCompatibleTextRendering = false;
           // 
           // ucTeilnetzausgabeAnfang
           // 
           this.ucTeilnetzausgabeAnfang.ControlPosition = 181;
           this.ucTeilnetzausgabeAnfang.CustomFormat = "dd.MM.yyyy  HH:mm";
           this.ucTeilnetzausgabeAnfang.DataMember = "TeilnetzausgabeAnfang";
           resources.ApplyResources(this.ucTeilnetzausgabeAnfang, "ucTeilnetzausgabeAnfang");
           this.ucTeilnetzausgabeAnfang.DisplayNameLabel = "Ausgabestart";
           this.ucTeilnetzausgabeAnfang.FillComboWithChild = false;
           this.ucTeilnetzausgabeAnfang.GesamteBreite = false;
           this.ucTeilnetzausgabeAnfang.IndexDataControl = 1;
           this.ucTeilnetzausgabeAnfang.IstDateinameExport = false;
           this.ucTeilnetzausgabeAnfang.IstDateinameImport = false;
           this.ucTeilnetzausgabeAnfang.IstVerzeichnis = false;
           this.ucTeilnetzausgabeAnfang.Isy_DisplayMember = "WertBedeutung";
           this.ucTeilnetzausgabeAnfang.Isy_Nullable = true;
           this.ucTeilnetzausgabeAnfang.Isy_TypeName = null;
           this.ucTeilnetzausgabeAnfang.Isy_ValueMember = null;
           this.ucTeilnetzausgabeAnfang.KeineEinheit = false;
           this.ucTeilnetzausgabeAnfang.Multiline = false;
           this.ucTeilnetzausgabeAnfang.Name = "ucTeilnetzausgabeAnfang";
           this.ucTeilnetzausgabeAnfang.RefCombo_EntityInListCondition = null;
           this.ucTeilnetzausgabeAnfang.ReferenzAlsCombobox = false;
           this.ucTeilnetzausgabeAnfang.ReferenzAlsComboboxNullable = false;
           this.ucTeilnetzausgabeAnfang.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTeilnetzausgabeAnfang.StringAlsCombobox = false;
           this.ucTeilnetzausgabeAnfang.UseCompatibleTextRendering = false;
           // 
           // ucTeilnetzAusgabedatei
           // 
           this.ucTeilnetzAusgabedatei.DataMember = "TeilnetzAusgabedatei";
           this.ucTeilnetzAusgabedatei.DefaultExt = ".wel";
           resources.ApplyResources(this.ucTeilnetzAusgabedatei, "ucTeilnetzAusgabedatei");
           this.ucTeilnetzAusgabedatei.DisplayNameLabel = "TeilnetzAusgabedatei";
           this.ucTeilnetzAusgabedatei.FillComboWithChild = false;
           this.ucTeilnetzAusgabedatei.GesamteBreite = false;
           this.ucTeilnetzAusgabedatei.IndexDataControl = 3;
           this.ucTeilnetzAusgabedatei.IstDateinameExport = true;
           this.ucTeilnetzAusgabedatei.IstDateinameImport = false;
           this.ucTeilnetzAusgabedatei.IstVerzeichnis = false;
           this.ucTeilnetzAusgabedatei.Isy_DisplayMember = "WertBedeutung";
           this.ucTeilnetzAusgabedatei.Isy_Nullable = true;
           this.ucTeilnetzAusgabedatei.Isy_TypeName = null;
           this.ucTeilnetzAusgabedatei.Isy_ValueMember = null;
           this.ucTeilnetzAusgabedatei.KeineEinheit = true;
           this.ucTeilnetzAusgabedatei.Multiline = false;
           this.ucTeilnetzAusgabedatei.Name = "ucTeilnetzAusgabedatei";
           this.ucTeilnetzAusgabedatei.RefCombo_EntityInListCondition = null;
           this.ucTeilnetzAusgabedatei.ReferenzAlsCombobox = false;
           this.ucTeilnetzAusgabedatei.ReferenzAlsComboboxNullable = false;
           this.ucTeilnetzAusgabedatei.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTeilnetzAusgabedatei.StringAlsCombobox = false;
           this.ucTeilnetzAusgabedatei.UseCompatibleTextRendering = false;
           // 
           // chkTeilnetzausgabe
           // 
           resources.ApplyResources(this.chkTeilnetzausgabe, "chkTeilnetzausgabe");
           this.chkTeilnetzausgabe.Name = "chkTeilnetzausgabe";
           this.chkTeilnetzausgabe.Tag = "DoSetEnable";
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
           this.gridWellendatei.Images.Add(((global::System.Drawing.Image)(resources.GetObject("gridWellendatei.Images"))));
           this.gridWellendatei.Name = "gridWellendatei";
           this.gridWellendatei.PreviewInfo.Location = new System.Drawing.Point(0, 0);
           this.gridWellendatei.PreviewInfo.Size = new System.Drawing.Size(0, 0);
           this.gridWellendatei.PreviewInfo.ZoomFactor = 75D;
           this.gridWellendatei.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
           this.gridWellendatei.PrintInfo.MeasurementPrinterName = null;
           this.gridWellendatei.PropBag = resources.GetString("gridWellendatei.PropBag");
           this.gridWellendatei.Tag = "DoSetEnable";
           this.gridWellendatei.AfterColEdit += new C1.Win.TrueDBGrid.ColEventHandler(this.gridWellendatei_AfterColEdit);
           this.gridWellendatei.ButtonClick += new C1.Win.TrueDBGrid.ColEventHandler(this.gridWellendatei_ButtonClick);
           // 
           // cmnuWellendatei
           // 
           this.cmnuWellendatei.ImageScalingSize = new System.Drawing.Size(20, 20);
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
           // tabTrockenwetter
           // 
           this.tabTrockenwetter.Controls.Add(this.ucTWMitAbbruch);
           this.tabTrockenwetter.Controls.Add(this.gbAbbruchkriterienVorlauf);
           this.tabTrockenwetter.Controls.Add(this.gbTrockenwetterzeitschritt);
           this.tabTrockenwetter.Controls.Add(this.ucNurTrockenwetterInit);
           this.tabTrockenwetter.Controls.Add(this.ucTrockenwetterAusgabedatei);
           this.tabTrockenwetter.Controls.Add(this.ucTrockenwetterEingabedatei);
           this.tabTrockenwetter.Controls.Add(this.ucTWIdealePumpen);
           this.tabTrockenwetter.Controls.Add(this.ucTWVorlauf);
           resources.ApplyResources(this.tabTrockenwetter, "tabTrockenwetter");
           this.tabTrockenwetter.Name = "tabTrockenwetter";
           this.tabTrockenwetter.UseVisualStyleBackColor = true;
           // 
           // ucTWMitAbbruch
           // 
           this.ucTWMitAbbruch.DataMember = "TWMitAbbruchkriterien";
           resources.ApplyResources(this.ucTWMitAbbruch, "ucTWMitAbbruch");
           this.ucTWMitAbbruch.DisplayNameLabel = "TWMitAbbruchkriterien";
           this.ucTWMitAbbruch.FillComboWithChild = false;
           this.ucTWMitAbbruch.GesamteBreite = false;
           this.ucTWMitAbbruch.IndexDataControl = 5;
           this.ucTWMitAbbruch.IstDateinameExport = false;
           this.ucTWMitAbbruch.IstDateinameImport = false;
           this.ucTWMitAbbruch.IstVerzeichnis = false;
           this.ucTWMitAbbruch.Isy_DisplayMember = "WertBedeutung";
           this.ucTWMitAbbruch.Isy_Nullable = true;
           this.ucTWMitAbbruch.Isy_TypeName = null;
           this.ucTWMitAbbruch.Isy_ValueMember = null;
           this.ucTWMitAbbruch.KeineEinheit = true;
           this.ucTWMitAbbruch.Multiline = false;
           this.ucTWMitAbbruch.Name = "ucTWMitAbbruch";
           this.ucTWMitAbbruch.RefCombo_EntityInListCondition = null;
           this.ucTWMitAbbruch.ReferenzAlsCombobox = false;
           this.ucTWMitAbbruch.ReferenzAlsComboboxNullable = false;
           this.ucTWMitAbbruch.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTWMitAbbruch.StringAlsCombobox = false;
           this.ucTWMitAbbruch.UseCompatibleTextRendering = false;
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
           resources.ApplyResources(this.ucTWKonstanteZeitschritt, "ucTWKonstanteZeitschritt");
           this.ucTWKonstanteZeitschritt.DisplayNameLabel = "Für Anzahl Zeitschritte";
           this.ucTWKonstanteZeitschritt.FillComboWithChild = false;
           this.ucTWKonstanteZeitschritt.GesamteBreite = false;
           this.ucTWKonstanteZeitschritt.IndexDataControl = 5;
           this.ucTWKonstanteZeitschritt.IstDateinameExport = false;
           this.ucTWKonstanteZeitschritt.IstDateinameImport = false;
           this.ucTWKonstanteZeitschritt.IstVerzeichnis = false;
           this.ucTWKonstanteZeitschritt.Isy_DisplayMember = "WertBedeutung";
           this.ucTWKonstanteZeitschritt.Isy_Nullable = true;
           this.ucTWKonstanteZeitschritt.Isy_TypeName = null;
           this.ucTWKonstanteZeitschritt.Isy_ValueMember = null;
           this.ucTWKonstanteZeitschritt.KeineEinheit = false;
           this.ucTWKonstanteZeitschritt.Multiline = false;
           this.ucTWKonstanteZeitschritt.Name = "ucTWKonstanteZeitschritt";
           this.ucTWKonstanteZeitschritt.RefCombo_EntityInListCondition = null;
           this.ucTWKonstanteZeitschritt.ReferenzAlsCombobox = false;
           this.ucTWKonstanteZeitschritt.ReferenzAlsComboboxNullable = false;
           this.ucTWKonstanteZeitschritt.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTWKonstanteZeitschritt.StringAlsCombobox = false;
           this.ucTWKonstanteZeitschritt.UseCompatibleTextRendering = false;
           // 
           // ucTWMinDurchflussaenderung
           // 
           this.ucTWMinDurchflussaenderung.DataMember = "TWMinDurchflussaenderung";
           resources.ApplyResources(this.ucTWMinDurchflussaenderung, "ucTWMinDurchflussaenderung");
           this.ucTWMinDurchflussaenderung.DisplayNameLabel = "Durchflussänderung kleiner";
           this.ucTWMinDurchflussaenderung.FillComboWithChild = false;
           this.ucTWMinDurchflussaenderung.GesamteBreite = false;
           this.ucTWMinDurchflussaenderung.IndexDataControl = 5;
           this.ucTWMinDurchflussaenderung.IstDateinameExport = false;
           this.ucTWMinDurchflussaenderung.IstDateinameImport = false;
           this.ucTWMinDurchflussaenderung.IstVerzeichnis = false;
           this.ucTWMinDurchflussaenderung.Isy_DisplayMember = "WertBedeutung";
           this.ucTWMinDurchflussaenderung.Isy_Nullable = true;
           this.ucTWMinDurchflussaenderung.Isy_TypeName = null;
           this.ucTWMinDurchflussaenderung.Isy_ValueMember = null;
           this.ucTWMinDurchflussaenderung.KeineEinheit = false;
           this.ucTWMinDurchflussaenderung.Multiline = false;
           this.ucTWMinDurchflussaenderung.Name = "ucTWMinDurchflussaenderung";
           this.ucTWMinDurchflussaenderung.RefCombo_EntityInListCondition = null;
           this.ucTWMinDurchflussaenderung.ReferenzAlsCombobox = false;
           this.ucTWMinDurchflussaenderung.ReferenzAlsComboboxNullable = false;
           this.ucTWMinDurchflussaenderung.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTWMinDurchflussaenderung.StringAlsCombobox = false;
           this.ucTWMinDurchflussaenderung.UseCompatibleTextRendering = false;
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
           this.chkIdentisch.Tag = "DoSetEnable";
           this.chkIdentisch.UseVisualStyleBackColor = true;
           this.chkIdentisch.CheckedChanged += new System.EventHandler(this.chkIdentisch_CheckedChanged);
           // 
           // ucTWZeitschritt
           // 
           this.ucTWZeitschritt.ControlPosition = 110;
           this.ucTWZeitschritt.DataMember = "TWZeitschrittSek";
           resources.ApplyResources(this.ucTWZeitschritt, "ucTWZeitschritt");
           this.ucTWZeitschritt.DisplayNameLabel = "Zeitschritt";
           this.ucTWZeitschritt.FillComboWithChild = false;
           this.ucTWZeitschritt.GesamteBreite = false;
           this.ucTWZeitschritt.IndexDataControl = 1;
           this.ucTWZeitschritt.IstDateinameExport = false;
           this.ucTWZeitschritt.IstDateinameImport = false;
           this.ucTWZeitschritt.IstVerzeichnis = false;
           this.ucTWZeitschritt.Isy_DisplayMember = "WertBedeutung";
           this.ucTWZeitschritt.Isy_Nullable = true;
           this.ucTWZeitschritt.Isy_TypeName = null;
           this.ucTWZeitschritt.Isy_ValueMember = null;
           this.ucTWZeitschritt.KeineEinheit = false;
           this.ucTWZeitschritt.Multiline = false;
           this.ucTWZeitschritt.Name = "ucTWZeitschritt";
           this.ucTWZeitschritt.RefCombo_EntityInListCondition = null;
           this.ucTWZeitschritt.ReferenzAlsCombobox = false;
           this.ucTWZeitschritt.ReferenzAlsComboboxNullable = false;
           this.ucTWZeitschritt.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTWZeitschritt.StringAlsCombobox = false;
           this.ucTWZeitschritt.UseCompatibleTextRendering = false;
           // 
           // ucNurTrockenwetterInit
           // 
           this.ucNurTrockenwetterInit.DataMember = "NurTrockenwetterInit";
           resources.ApplyResources(this.ucNurTrockenwetterInit, "ucNurTrockenwetterInit");
           this.ucNurTrockenwetterInit.DisplayNameLabel = "NurTrockenwetterInit";
           this.ucNurTrockenwetterInit.FillComboWithChild = false;
           this.ucNurTrockenwetterInit.GesamteBreite = false;
           this.ucNurTrockenwetterInit.IndexDataControl = 5;
           this.ucNurTrockenwetterInit.IstDateinameExport = false;
           this.ucNurTrockenwetterInit.IstDateinameImport = false;
           this.ucNurTrockenwetterInit.IstVerzeichnis = false;
           this.ucNurTrockenwetterInit.Isy_DisplayMember = "WertBedeutung";
           this.ucNurTrockenwetterInit.Isy_Nullable = true;
           this.ucNurTrockenwetterInit.Isy_TypeName = null;
           this.ucNurTrockenwetterInit.Isy_ValueMember = null;
           this.ucNurTrockenwetterInit.KeineEinheit = false;
           this.ucNurTrockenwetterInit.Multiline = false;
           this.ucNurTrockenwetterInit.Name = "ucNurTrockenwetterInit";
           this.ucNurTrockenwetterInit.RefCombo_EntityInListCondition = null;
           this.ucNurTrockenwetterInit.ReferenzAlsCombobox = false;
           this.ucNurTrockenwetterInit.ReferenzAlsComboboxNullable = false;
           this.ucNurTrockenwetterInit.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucNurTrockenwetterInit.StringAlsCombobox = false;
           this.ucNurTrockenwetterInit.UseCompatibleTextRendering = false;
           // 
           // ucTrockenwetterAusgabedatei
           // 
           this.ucTrockenwetterAusgabedatei.DataMember = "TrockenwetterAusgabedatei";
           resources.ApplyResources(this.ucTrockenwetterAusgabedatei, "ucTrockenwetterAusgabedatei");
           this.ucTrockenwetterAusgabedatei.DisplayNameLabel = "TrockenwetterAusgabedatei";
           this.ucTrockenwetterAusgabedatei.FillComboWithChild = false;
           this.ucTrockenwetterAusgabedatei.GesamteBreite = false;
           this.ucTrockenwetterAusgabedatei.IndexDataControl = 4;
           this.ucTrockenwetterAusgabedatei.IstDateinameExport = true;
           this.ucTrockenwetterAusgabedatei.IstDateinameImport = false;
           this.ucTrockenwetterAusgabedatei.IstVerzeichnis = false;
           this.ucTrockenwetterAusgabedatei.Isy_DisplayMember = "WertBedeutung";
           this.ucTrockenwetterAusgabedatei.Isy_Nullable = true;
           this.ucTrockenwetterAusgabedatei.Isy_TypeName = null;
           this.ucTrockenwetterAusgabedatei.Isy_ValueMember = null;
           this.ucTrockenwetterAusgabedatei.KeineEinheit = true;
           this.ucTrockenwetterAusgabedatei.Multiline = false;
           this.ucTrockenwetterAusgabedatei.Name = "ucTrockenwetterAusgabedatei";
           this.ucTrockenwetterAusgabedatei.RefCombo_EntityInListCondition = null;
           this.ucTrockenwetterAusgabedatei.ReferenzAlsCombobox = false;
           this.ucTrockenwetterAusgabedatei.ReferenzAlsComboboxNullable = false;
           this.ucTrockenwetterAusgabedatei.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTrockenwetterAusgabedatei.StringAlsCombobox = false;
           this.ucTrockenwetterAusgabedatei.UseCompatibleTextRendering = false;
           // 
           // ucTrockenwetterEingabedatei
           // 
           this.ucTrockenwetterEingabedatei.DataMember = "TrockenwetterEingabedatei";
           resources.ApplyResources(this.ucTrockenwetterEingabedatei, "ucTrockenwetterEingabedatei");
           this.ucTrockenwetterEingabedatei.DisplayNameLabel = "TrockenwetterEingabedatei";
           this.ucTrockenwetterEingabedatei.FillComboWithChild = false;
           this.ucTrockenwetterEingabedatei.GesamteBreite = false;
           this.ucTrockenwetterEingabedatei.IndexDataControl = 4;
           this.ucTrockenwetterEingabedatei.IstDateinameExport = false;
           this.ucTrockenwetterEingabedatei.IstDateinameImport = true;
           this.ucTrockenwetterEingabedatei.IstVerzeichnis = false;
           this.ucTrockenwetterEingabedatei.Isy_DisplayMember = "WertBedeutung";
           this.ucTrockenwetterEingabedatei.Isy_Nullable = true;
           this.ucTrockenwetterEingabedatei.Isy_TypeName = null;
           this.ucTrockenwetterEingabedatei.Isy_ValueMember = null;
           this.ucTrockenwetterEingabedatei.KeineEinheit = true;
           this.ucTrockenwetterEingabedatei.Multiline = false;
           this.ucTrockenwetterEingabedatei.Name = "ucTrockenwetterEingabedatei";
           this.ucTrockenwetterEingabedatei.RefCombo_EntityInListCondition = null;
           this.ucTrockenwetterEingabedatei.ReferenzAlsCombobox = false;
           this.ucTrockenwetterEingabedatei.ReferenzAlsComboboxNullable = false;
           this.ucTrockenwetterEingabedatei.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTrockenwetterEingabedatei.StringAlsCombobox = false;
           this.ucTrockenwetterEingabedatei.UseCompatibleTextRendering = false;
           // 
           // ucTWIdealePumpen
           // 
           this.ucTWIdealePumpen.DataMember = "TWIdealePumpen";
           resources.ApplyResources(this.ucTWIdealePumpen, "ucTWIdealePumpen");
           this.ucTWIdealePumpen.DisplayNameLabel = "TWIdealePumpen";
           this.ucTWIdealePumpen.FillComboWithChild = false;
           this.ucTWIdealePumpen.GesamteBreite = false;
           this.ucTWIdealePumpen.IndexDataControl = 5;
           this.ucTWIdealePumpen.IstDateinameExport = false;
           this.ucTWIdealePumpen.IstDateinameImport = false;
           this.ucTWIdealePumpen.IstVerzeichnis = false;
           this.ucTWIdealePumpen.Isy_DisplayMember = "WertBedeutung";
           this.ucTWIdealePumpen.Isy_Nullable = true;
           this.ucTWIdealePumpen.Isy_TypeName = null;
           this.ucTWIdealePumpen.Isy_ValueMember = null;
           this.ucTWIdealePumpen.KeineEinheit = false;
           this.ucTWIdealePumpen.Multiline = false;
           this.ucTWIdealePumpen.Name = "ucTWIdealePumpen";
           this.ucTWIdealePumpen.RefCombo_EntityInListCondition = null;
           this.ucTWIdealePumpen.ReferenzAlsCombobox = false;
           this.ucTWIdealePumpen.ReferenzAlsComboboxNullable = false;
           this.ucTWIdealePumpen.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTWIdealePumpen.StringAlsCombobox = false;
           this.ucTWIdealePumpen.UseCompatibleTextRendering = false;
           // 
           // ucTWVorlauf
           // 
           this.ucTWVorlauf.DataMember = "TWVorlaufHHMM";
           resources.ApplyResources(this.ucTWVorlauf, "ucTWVorlauf");
           this.ucTWVorlauf.DisplayNameLabel = "Vorlaufzeit";
           this.ucTWVorlauf.FillComboWithChild = false;
           this.ucTWVorlauf.GesamteBreite = false;
           this.ucTWVorlauf.IndexDataControl = 5;
           this.ucTWVorlauf.IstDateinameExport = false;
           this.ucTWVorlauf.IstDateinameImport = false;
           this.ucTWVorlauf.IstVerzeichnis = false;
           this.ucTWVorlauf.Isy_DisplayMember = "WertBedeutung";
           this.ucTWVorlauf.Isy_Nullable = true;
           this.ucTWVorlauf.Isy_TypeName = null;
           this.ucTWVorlauf.Isy_ValueMember = null;
           this.ucTWVorlauf.KeineEinheit = false;
           this.ucTWVorlauf.Multiline = false;
           this.ucTWVorlauf.Name = "ucTWVorlauf";
           this.ucTWVorlauf.RefCombo_EntityInListCondition = null;
           this.ucTWVorlauf.ReferenzAlsCombobox = false;
           this.ucTWVorlauf.ReferenzAlsComboboxNullable = false;
           this.ucTWVorlauf.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucTWVorlauf.StringAlsCombobox = false;
           this.ucTWVorlauf.UseCompatibleTextRendering = false;
           // 
           // tabEinstau
           // 
           this.tabEinstau.Controls.Add(this.ucPreissmannSlot);
           this.tabEinstau.Controls.Add(this.ucGlobaleSchachtoberflaeche);
           this.tabEinstau.Controls.Add(this.ucGlobaleSchachtueberstauflaeche);
           this.tabEinstau.Controls.Add(this.ucSchachtueberstauflaeche);
           this.tabEinstau.Controls.Add(this.ucSchachtoberflaechenberechnung);
           this.tabEinstau.Controls.Add(this.ucWasserrueckfuehrung);
           resources.ApplyResources(this.tabEinstau, "tabEinstau");
           this.tabEinstau.Name = "tabEinstau";
           this.tabEinstau.UseVisualStyleBackColor = true;
           // 
           // ucPreissmannSlot
           // 
           this.ucPreissmannSlot.DataMember = "PreissmannSlot";
           resources.ApplyResources(this.ucPreissmannSlot, "ucPreissmannSlot");
           this.ucPreissmannSlot.DisplayNameLabel = "PreissmannSlot";
           this.ucPreissmannSlot.FillComboWithChild = false;
           this.ucPreissmannSlot.GesamteBreite = false;
           this.ucPreissmannSlot.IndexDataControl = 4;
           this.ucPreissmannSlot.IstDateinameExport = false;
           this.ucPreissmannSlot.IstDateinameImport = false;
           this.ucPreissmannSlot.IstVerzeichnis = false;
           this.ucPreissmannSlot.Isy_DisplayMember = "WertBedeutung";
           this.ucPreissmannSlot.Isy_Nullable = true;
           this.ucPreissmannSlot.Isy_TypeName = null;
           this.ucPreissmannSlot.Isy_ValueMember = null;
           this.ucPreissmannSlot.KeineEinheit = false;
           this.ucPreissmannSlot.Multiline = false;
           this.ucPreissmannSlot.Name = "ucPreissmannSlot";
           this.ucPreissmannSlot.RefCombo_EntityInListCondition = null;
           this.ucPreissmannSlot.ReferenzAlsCombobox = false;
           this.ucPreissmannSlot.ReferenzAlsComboboxNullable = false;
           this.ucPreissmannSlot.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucPreissmannSlot.StringAlsCombobox = false;
           this.ucPreissmannSlot.UseCompatibleTextRendering = false;
           // 
           // ucGlobaleSchachtoberflaeche
           // 
           this.ucGlobaleSchachtoberflaeche.DataMember = "GlobaleSchachtoberflaeche";
           resources.ApplyResources(this.ucGlobaleSchachtoberflaeche, "ucGlobaleSchachtoberflaeche");
           this.ucGlobaleSchachtoberflaeche.DisplayNameLabel = "GlobaleSchachtoberflaeche";
           this.ucGlobaleSchachtoberflaeche.FillComboWithChild = false;
           this.ucGlobaleSchachtoberflaeche.GesamteBreite = false;
           this.ucGlobaleSchachtoberflaeche.IndexDataControl = 4;
           this.ucGlobaleSchachtoberflaeche.IstDateinameExport = false;
           this.ucGlobaleSchachtoberflaeche.IstDateinameImport = false;
           this.ucGlobaleSchachtoberflaeche.IstVerzeichnis = false;
           this.ucGlobaleSchachtoberflaeche.Isy_DisplayMember = "WertBedeutung";
           this.ucGlobaleSchachtoberflaeche.Isy_Nullable = true;
           this.ucGlobaleSchachtoberflaeche.Isy_TypeName = null;
           this.ucGlobaleSchachtoberflaeche.Isy_ValueMember = null;
           this.ucGlobaleSchachtoberflaeche.KeineEinheit = false;
           this.ucGlobaleSchachtoberflaeche.Multiline = false;
           this.ucGlobaleSchachtoberflaeche.Name = "ucGlobaleSchachtoberflaeche";
           this.ucGlobaleSchachtoberflaeche.RefCombo_EntityInListCondition = null;
           this.ucGlobaleSchachtoberflaeche.ReferenzAlsCombobox = false;
           this.ucGlobaleSchachtoberflaeche.ReferenzAlsComboboxNullable = false;
           this.ucGlobaleSchachtoberflaeche.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucGlobaleSchachtoberflaeche.StringAlsCombobox = false;
           this.ucGlobaleSchachtoberflaeche.UseCompatibleTextRendering = false;
           // 
           // ucGlobaleSchachtueberstauflaeche
           // 
           this.ucGlobaleSchachtueberstauflaeche.DataMember = "GlobaleSchachtueberstauflaeche";
           resources.ApplyResources(this.ucGlobaleSchachtueberstauflaeche, "ucGlobaleSchachtueberstauflaeche");
           this.ucGlobaleSchachtueberstauflaeche.DisplayNameLabel = "GlobaleSchachtueberstauflaeche";
           this.ucGlobaleSchachtueberstauflaeche.FillComboWithChild = false;
           this.ucGlobaleSchachtueberstauflaeche.GesamteBreite = false;
           this.ucGlobaleSchachtueberstauflaeche.IndexDataControl = 4;
           this.ucGlobaleSchachtueberstauflaeche.IstDateinameExport = false;
           this.ucGlobaleSchachtueberstauflaeche.IstDateinameImport = false;
           this.ucGlobaleSchachtueberstauflaeche.IstVerzeichnis = false;
           this.ucGlobaleSchachtueberstauflaeche.Isy_DisplayMember = "WertBedeutung";
           this.ucGlobaleSchachtueberstauflaeche.Isy_Nullable = true;
           this.ucGlobaleSchachtueberstauflaeche.Isy_TypeName = null;
           this.ucGlobaleSchachtueberstauflaeche.Isy_ValueMember = null;
           this.ucGlobaleSchachtueberstauflaeche.KeineEinheit = false;
           this.ucGlobaleSchachtueberstauflaeche.Multiline = false;
           this.ucGlobaleSchachtueberstauflaeche.Name = "ucGlobaleSchachtueberstauflaeche";
           this.ucGlobaleSchachtueberstauflaeche.RefCombo_EntityInListCondition = null;
           this.ucGlobaleSchachtueberstauflaeche.ReferenzAlsCombobox = false;
           this.ucGlobaleSchachtueberstauflaeche.ReferenzAlsComboboxNullable = false;
           this.ucGlobaleSchachtueberstauflaeche.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucGlobaleSchachtueberstauflaeche.StringAlsCombobox = false;
           this.ucGlobaleSchachtueberstauflaeche.UseCompatibleTextRendering = false;
           // 
           // ucSchachtueberstauflaeche
           // 
           this.ucSchachtueberstauflaeche.DataMember = "Schachtueberstauflaeche";
           resources.ApplyResources(this.ucSchachtueberstauflaeche, "ucSchachtueberstauflaeche");
           this.ucSchachtueberstauflaeche.DisplayNameLabel = "Schachtueberstauflaeche";
           this.ucSchachtueberstauflaeche.FillComboWithChild = false;
           this.ucSchachtueberstauflaeche.GesamteBreite = false;
           this.ucSchachtueberstauflaeche.IndexDataControl = 4;
           this.ucSchachtueberstauflaeche.IstDateinameExport = false;
           this.ucSchachtueberstauflaeche.IstDateinameImport = false;
           this.ucSchachtueberstauflaeche.IstVerzeichnis = false;
           this.ucSchachtueberstauflaeche.Isy_DisplayMember = "WertBedeutung";
           this.ucSchachtueberstauflaeche.Isy_Nullable = true;
           this.ucSchachtueberstauflaeche.Isy_TypeName = null;
           this.ucSchachtueberstauflaeche.Isy_ValueMember = null;
           this.ucSchachtueberstauflaeche.KeineEinheit = false;
           this.ucSchachtueberstauflaeche.Multiline = false;
           this.ucSchachtueberstauflaeche.Name = "ucSchachtueberstauflaeche";
           this.ucSchachtueberstauflaeche.RefCombo_EntityInListCondition = null;
           this.ucSchachtueberstauflaeche.ReferenzAlsCombobox = false;
           this.ucSchachtueberstauflaeche.ReferenzAlsComboboxNullable = false;
           this.ucSchachtueberstauflaeche.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucSchachtueberstauflaeche.StringAlsCombobox = false;
           this.ucSchachtueberstauflaeche.UseCompatibleTextRendering = false;
           // 
           // ucSchachtoberflaechenberechnung
           // 
           this.ucSchachtoberflaechenberechnung.DataMember = "Schachtoberflaechenberechnung";
           resources.ApplyResources(this.ucSchachtoberflaechenberechnung, "ucSchachtoberflaechenberechnung");
           this.ucSchachtoberflaechenberechnung.DisplayNameLabel = "Schachtoberflaechenberechnung";
           this.ucSchachtoberflaechenberechnung.FillComboWithChild = false;
           this.ucSchachtoberflaechenberechnung.GesamteBreite = false;
           this.ucSchachtoberflaechenberechnung.IndexDataControl = 4;
           this.ucSchachtoberflaechenberechnung.IstDateinameExport = false;
           this.ucSchachtoberflaechenberechnung.IstDateinameImport = false;
           this.ucSchachtoberflaechenberechnung.IstVerzeichnis = false;
           this.ucSchachtoberflaechenberechnung.Isy_DisplayMember = "WertBedeutung";
           this.ucSchachtoberflaechenberechnung.Isy_Nullable = true;
           this.ucSchachtoberflaechenberechnung.Isy_TypeName = null;
           this.ucSchachtoberflaechenberechnung.Isy_ValueMember = null;
           this.ucSchachtoberflaechenberechnung.KeineEinheit = false;
           this.ucSchachtoberflaechenberechnung.Multiline = false;
           this.ucSchachtoberflaechenberechnung.Name = "ucSchachtoberflaechenberechnung";
           this.ucSchachtoberflaechenberechnung.RefCombo_EntityInListCondition = null;
           this.ucSchachtoberflaechenberechnung.ReferenzAlsCombobox = false;
           this.ucSchachtoberflaechenberechnung.ReferenzAlsComboboxNullable = false;
           this.ucSchachtoberflaechenberechnung.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucSchachtoberflaechenberechnung.StringAlsCombobox = false;
           this.ucSchachtoberflaechenberechnung.UseCompatibleTextRendering = false;
           // 
           // ucWasserrueckfuehrung
           // 
           this.ucWasserrueckfuehrung.DataMember = "Wasserrueckfuehrung";
           resources.ApplyResources(this.ucWasserrueckfuehrung, "ucWasserrueckfuehrung");
           this.ucWasserrueckfuehrung.DisplayNameLabel = "Wasserrueckfuehrung";
           this.ucWasserrueckfuehrung.FillComboWithChild = false;
           this.ucWasserrueckfuehrung.GesamteBreite = false;
           this.ucWasserrueckfuehrung.IndexDataControl = 4;
           this.ucWasserrueckfuehrung.IstDateinameExport = false;
           this.ucWasserrueckfuehrung.IstDateinameImport = false;
           this.ucWasserrueckfuehrung.IstVerzeichnis = false;
           this.ucWasserrueckfuehrung.Isy_DisplayMember = "WertBedeutung";
           this.ucWasserrueckfuehrung.Isy_Nullable = true;
           this.ucWasserrueckfuehrung.Isy_TypeName = null;
           this.ucWasserrueckfuehrung.Isy_ValueMember = null;
           this.ucWasserrueckfuehrung.KeineEinheit = false;
           this.ucWasserrueckfuehrung.Multiline = false;
           this.ucWasserrueckfuehrung.Name = "ucWasserrueckfuehrung";
           this.ucWasserrueckfuehrung.RefCombo_EntityInListCondition = null;
           this.ucWasserrueckfuehrung.ReferenzAlsCombobox = false;
           this.ucWasserrueckfuehrung.ReferenzAlsComboboxNullable = false;
           this.ucWasserrueckfuehrung.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucWasserrueckfuehrung.StringAlsCombobox = false;
           this.ucWasserrueckfuehrung.UseCompatibleTextRendering = false;
           // 
           // tabAlgorithmus
           // 
           this.tabAlgorithmus.Controls.Add(this.evdaniaPropertyPanel1);
           this.tabAlgorithmus.Controls.Add(this.ucOnlineAnpassungAbsenkungZiel);
           this.tabAlgorithmus.Controls.Add(this.ucOnlineAnpassungMaxMessdatenAlter);
           this.tabAlgorithmus.Controls.Add(this.ucZeitschrittRohrverlaengerung);
           this.tabAlgorithmus.Controls.Add(this.ucMindesthaltungslaenge);
           this.tabAlgorithmus.Controls.Add(this.ucPrognoseDauer);
           this.tabAlgorithmus.Controls.Add(this.btnAssistentStarten);
           this.tabAlgorithmus.Controls.Add(this.ucOnlineAnpassungDauer);
           this.tabAlgorithmus.Controls.Add(this.ucAnpassungOnline);
           this.tabAlgorithmus.Controls.Add(this.ucDaempfung);
           this.tabAlgorithmus.Controls.Add(this.ucGrenzabflussKriterium);
           this.tabAlgorithmus.Controls.Add(this.ucHoehendifferenzEinstauiteration);
           this.tabAlgorithmus.Controls.Add(this.ucMaxEinstauiterationen);
           this.tabAlgorithmus.Controls.Add(this.ucKeineWellenausgabe);
           this.tabAlgorithmus.Controls.Add(this.ucParallelerRechenlauf);
           this.tabAlgorithmus.Controls.Add(this.chkRohrverlängerung);
           this.tabAlgorithmus.Controls.Add(this.chkMindesthaltungslänge);
           this.tabAlgorithmus.Controls.Add(this.ucUeberspringeStabilenZustand);
           this.tabAlgorithmus.Controls.Add(this.ucCourantFaktor);
           this.tabAlgorithmus.Controls.Add(this.ucMinimalerZeitschritt);
           this.tabAlgorithmus.Controls.Add(this.ucSimulationZeitschritt);
           this.tabAlgorithmus.Controls.Add(this.ucVariablerZeitschritt);
           resources.ApplyResources(this.tabAlgorithmus, "tabAlgorithmus");
           this.tabAlgorithmus.Name = "tabAlgorithmus";
           this.tabAlgorithmus.UseVisualStyleBackColor = true;
           // 
           // evdaniaPropertyPanel1
           // 
           this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaCheckBox1);
           this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaLabel_MessDatenSteuernElem);
           this.evdaniaPropertyPanel1.DataMember = "MessdatenSteuernElemente";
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
           // evdaniaCheckBox1
           // 
           resources.ApplyResources(this.evdaniaCheckBox1, "evdaniaCheckBox1");
           this.evdaniaCheckBox1.Name = "evdaniaCheckBox1";
           this.evdaniaCheckBox1.NameEvdaniaComponent = null;
           this.evdaniaCheckBox1.UseVisualStyleBackColor = true;
           // 
           // evdaniaLabel_MessDatenSteuernElem
           // 
           resources.ApplyResources(this.evdaniaLabel_MessDatenSteuernElem, "evdaniaLabel_MessDatenSteuernElem");
           this.evdaniaLabel_MessDatenSteuernElem.DataMember = null;
           this.evdaniaLabel_MessDatenSteuernElem.Name = "evdaniaLabel_MessDatenSteuernElem";
           this.evdaniaLabel_MessDatenSteuernElem.NameEvdaniaComponent = null;
           // 
           // ucOnlineAnpassungAbsenkungZiel
           // 
           this.ucOnlineAnpassungAbsenkungZiel.ControlPosition = 178;
           this.ucOnlineAnpassungAbsenkungZiel.DataClass = "ExtranParametersatzDO";
           this.ucOnlineAnpassungAbsenkungZiel.DataMember = "OnlineAnpassungAbsenkungZiel";
           resources.ApplyResources(this.ucOnlineAnpassungAbsenkungZiel, "ucOnlineAnpassungAbsenkungZiel");
           this.ucOnlineAnpassungAbsenkungZiel.DisplayNameLabel = "Absenkungsziel";
           this.ucOnlineAnpassungAbsenkungZiel.FillComboWithChild = false;
           this.ucOnlineAnpassungAbsenkungZiel.GesamteBreite = false;
           this.ucOnlineAnpassungAbsenkungZiel.IndexDataControl = 1;
           this.ucOnlineAnpassungAbsenkungZiel.IstDateinameExport = false;
           this.ucOnlineAnpassungAbsenkungZiel.IstDateinameImport = false;
           this.ucOnlineAnpassungAbsenkungZiel.IstVerzeichnis = false;
           this.ucOnlineAnpassungAbsenkungZiel.Isy_DisplayMember = "WertBedeutung";
           this.ucOnlineAnpassungAbsenkungZiel.Isy_Nullable = true;
           this.ucOnlineAnpassungAbsenkungZiel.Isy_TypeName = null;
           this.ucOnlineAnpassungAbsenkungZiel.Isy_ValueMember = null;
           this.ucOnlineAnpassungAbsenkungZiel.KeineEinheit = false;
           this.ucOnlineAnpassungAbsenkungZiel.Multiline = false;
           this.ucOnlineAnpassungAbsenkungZiel.Name = "ucOnlineAnpassungAbsenkungZiel";
           this.ucOnlineAnpassungAbsenkungZiel.RefCombo_EntityInListCondition = null;
           this.ucOnlineAnpassungAbsenkungZiel.ReferenzAlsCombobox = false;
           this.ucOnlineAnpassungAbsenkungZiel.ReferenzAlsComboboxNullable = false;
           this.ucOnlineAnpassungAbsenkungZiel.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucOnlineAnpassungAbsenkungZiel.StringAlsCombobox = false;
           this.ucOnlineAnpassungAbsenkungZiel.UseCompatibleTextRendering = false;
           // 
           // ucOnlineAnpassungMaxMessdatenAlter
           // 
           this.ucOnlineAnpassungMaxMessdatenAlter.ControlPosition = 178;
           this.ucOnlineAnpassungMaxMessdatenAlter.DataClass = "ExtranParametersatzDO";
           this.ucOnlineAnpassungMaxMessdatenAlter.DataMember = "OnlineAnpassungMaxMessdatenAge";
           resources.ApplyResources(this.ucOnlineAnpassungMaxMessdatenAlter, "ucOnlineAnpassungMaxMessdatenAlter");
           this.ucOnlineAnpassungMaxMessdatenAlter.DisplayNameLabel = "Maximales Messdatenalter";
           this.ucOnlineAnpassungMaxMessdatenAlter.FillComboWithChild = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.GesamteBreite = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.IndexDataControl = 1;
           this.ucOnlineAnpassungMaxMessdatenAlter.IstDateinameExport = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.IstDateinameImport = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.IstVerzeichnis = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.Isy_DisplayMember = "WertBedeutung";
           this.ucOnlineAnpassungMaxMessdatenAlter.Isy_Nullable = true;
           this.ucOnlineAnpassungMaxMessdatenAlter.Isy_TypeName = null;
           this.ucOnlineAnpassungMaxMessdatenAlter.Isy_ValueMember = null;
           this.ucOnlineAnpassungMaxMessdatenAlter.KeineEinheit = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.Multiline = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.Name = "ucOnlineAnpassungMaxMessdatenAlter";
           this.ucOnlineAnpassungMaxMessdatenAlter.RefCombo_EntityInListCondition = null;
           this.ucOnlineAnpassungMaxMessdatenAlter.ReferenzAlsCombobox = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.ReferenzAlsComboboxNullable = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucOnlineAnpassungMaxMessdatenAlter.StringAlsCombobox = false;
           this.ucOnlineAnpassungMaxMessdatenAlter.UseCompatibleTextRendering = false;
           // 
           // ucZeitschrittRohrverlaengerung
           // 
           this.ucZeitschrittRohrverlaengerung.Controls.Add(this.lblUnitZeitschrittRohrVerlaengerung);
           this.ucZeitschrittRohrverlaengerung.Controls.Add(this.tbZeitschrittRohrverlaengerung);
           this.ucZeitschrittRohrverlaengerung.Controls.Add(this.lblNameZeitschrittRohrverlaengerung);
           this.ucZeitschrittRohrverlaengerung.DataMember = "ZeitschrittRohrverlaengerung";
           resources.ApplyResources(this.ucZeitschrittRohrverlaengerung, "ucZeitschrittRohrverlaengerung");
           this.ucZeitschrittRohrverlaengerung.FillComboWithChild = false;
           this.ucZeitschrittRohrverlaengerung.IstDateinameExport = false;
           this.ucZeitschrittRohrverlaengerung.IstDateinameImport = false;
           this.ucZeitschrittRohrverlaengerung.Isy_DisplayMember = "WertBedeutung";
           this.ucZeitschrittRohrverlaengerung.Isy_Nullable = true;
           this.ucZeitschrittRohrverlaengerung.Isy_TypeName = null;
           this.ucZeitschrittRohrverlaengerung.Isy_ValueMember = null;
           this.ucZeitschrittRohrverlaengerung.Name = "ucZeitschrittRohrverlaengerung";
           this.ucZeitschrittRohrverlaengerung.RefCombo_EntityInListCondition = null;
           this.ucZeitschrittRohrverlaengerung.ReferenzAlsCombobox = false;
           this.ucZeitschrittRohrverlaengerung.StringAlsCombobox = false;
           this.ucZeitschrittRohrverlaengerung.UseCompatibleTextRendering = false;
           // 
           // lblUnitZeitschrittRohrVerlaengerung
           // 
           resources.ApplyResources(this.lblUnitZeitschrittRohrVerlaengerung, "lblUnitZeitschrittRohrVerlaengerung");
           this.lblUnitZeitschrittRohrVerlaengerung.DataMember = null;
           this.lblUnitZeitschrittRohrVerlaengerung.Name = "lblUnitZeitschrittRohrVerlaengerung";
           this.lblUnitZeitschrittRohrVerlaengerung.NameEvdaniaComponent = null;
           // 
           // tbZeitschrittRohrverlaengerung
           // 
           resources.ApplyResources(this.tbZeitschrittRohrverlaengerung, "tbZeitschrittRohrverlaengerung");
           this.tbZeitschrittRohrverlaengerung.Name = "tbZeitschrittRohrverlaengerung";
           this.tbZeitschrittRohrverlaengerung.NameEvdaniaComponent = null;
           // 
           // lblNameZeitschrittRohrverlaengerung
           // 
           resources.ApplyResources(this.lblNameZeitschrittRohrverlaengerung, "lblNameZeitschrittRohrverlaengerung");
           this.lblNameZeitschrittRohrverlaengerung.DataMember = null;
           this.lblNameZeitschrittRohrverlaengerung.Name = "lblNameZeitschrittRohrverlaengerung";
           this.lblNameZeitschrittRohrverlaengerung.NameEvdaniaComponent = null;
           // 
           // ucMindesthaltungslaenge
           // 
           this.ucMindesthaltungslaenge.Controls.Add(this.lblUnitMindesthaltungslaenge);
           this.ucMindesthaltungslaenge.Controls.Add(this.tbMindesthaltungslaenge);
           this.ucMindesthaltungslaenge.Controls.Add(this.lblNameMindesthaltungslaenge);
           this.ucMindesthaltungslaenge.DataMember = "Mindesthaltungslaenge";
           resources.ApplyResources(this.ucMindesthaltungslaenge, "ucMindesthaltungslaenge");
           this.ucMindesthaltungslaenge.FillComboWithChild = false;
           this.ucMindesthaltungslaenge.IstDateinameExport = false;
           this.ucMindesthaltungslaenge.IstDateinameImport = false;
           this.ucMindesthaltungslaenge.Isy_DisplayMember = "WertBedeutung";
           this.ucMindesthaltungslaenge.Isy_Nullable = true;
           this.ucMindesthaltungslaenge.Isy_TypeName = null;
           this.ucMindesthaltungslaenge.Isy_ValueMember = null;
           this.ucMindesthaltungslaenge.Name = "ucMindesthaltungslaenge";
           this.ucMindesthaltungslaenge.RefCombo_EntityInListCondition = null;
           this.ucMindesthaltungslaenge.ReferenzAlsCombobox = false;
           this.ucMindesthaltungslaenge.StringAlsCombobox = false;
           this.ucMindesthaltungslaenge.UseCompatibleTextRendering = false;
           // 
           // lblUnitMindesthaltungslaenge
           // 
           resources.ApplyResources(this.lblUnitMindesthaltungslaenge, "lblUnitMindesthaltungslaenge");
           this.lblUnitMindesthaltungslaenge.DataMember = null;
           this.lblUnitMindesthaltungslaenge.Name = "lblUnitMindesthaltungslaenge";
           this.lblUnitMindesthaltungslaenge.NameEvdaniaComponent = null;
           // 
           // tbMindesthaltungslaenge
           // 
           resources.ApplyResources(this.tbMindesthaltungslaenge, "tbMindesthaltungslaenge");
           this.tbMindesthaltungslaenge.Name = "tbMindesthaltungslaenge";
           this.tbMindesthaltungslaenge.NameEvdaniaComponent = null;
           // 
           // lblNameMindesthaltungslaenge
           // 
           resources.ApplyResources(this.lblNameMindesthaltungslaenge, "lblNameMindesthaltungslaenge");
           this.lblNameMindesthaltungslaenge.DataMember = null;
           this.lblNameMindesthaltungslaenge.Name = "lblNameMindesthaltungslaenge";
           this.lblNameMindesthaltungslaenge.NameEvdaniaComponent = null;
           // 
           // ucPrognoseDauer
           // 
           this.ucPrognoseDauer.DataClass = "ExtranParametersatzDO";
           this.ucPrognoseDauer.DataMember = "Prognosedauer";
           resources.ApplyResources(this.ucPrognoseDauer, "ucPrognoseDauer");
           this.ucPrognoseDauer.DisplayNameLabel = "Prognosedauer";
           this.ucPrognoseDauer.FillComboWithChild = false;
           this.ucPrognoseDauer.GesamteBreite = false;
           this.ucPrognoseDauer.IndexDataControl = 3;
           this.ucPrognoseDauer.IstDateinameExport = false;
           this.ucPrognoseDauer.IstDateinameImport = false;
           this.ucPrognoseDauer.IstVerzeichnis = false;
           this.ucPrognoseDauer.Isy_DisplayMember = "WertBedeutung";
           this.ucPrognoseDauer.Isy_Nullable = true;
           this.ucPrognoseDauer.Isy_TypeName = null;
           this.ucPrognoseDauer.Isy_ValueMember = null;
           this.ucPrognoseDauer.KeineEinheit = false;
           this.ucPrognoseDauer.Multiline = false;
           this.ucPrognoseDauer.Name = "ucPrognoseDauer";
           this.ucPrognoseDauer.RefCombo_EntityInListCondition = null;
           this.ucPrognoseDauer.ReferenzAlsCombobox = false;
           this.ucPrognoseDauer.ReferenzAlsComboboxNullable = false;
           this.ucPrognoseDauer.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucPrognoseDauer.StringAlsCombobox = false;
           this.ucPrognoseDauer.UseCompatibleTextRendering = false;
           // 
           // btnAssistentStarten
           // 
           resources.ApplyResources(this.btnAssistentStarten, "btnAssistentStarten");
           this.btnAssistentStarten.Name = "btnAssistentStarten";
           this.btnAssistentStarten.Tag = "DoSetEnable";
           this.btnAssistentStarten.UseVisualStyleBackColor = true;
           this.btnAssistentStarten.Click += new System.EventHandler(this.btnAssistentStarten_Click);
           // 
           // ucOnlineAnpassungDauer
           // 
           this.ucOnlineAnpassungDauer.ControlPosition = 178;
           this.ucOnlineAnpassungDauer.DataClass = "ExtranParametersatzDO";
           this.ucOnlineAnpassungDauer.DataMember = "OnlineAnpassungDauer";
           resources.ApplyResources(this.ucOnlineAnpassungDauer, "ucOnlineAnpassungDauer");
           this.ucOnlineAnpassungDauer.DisplayNameLabel = "Dauer der Anpassung";
           this.ucOnlineAnpassungDauer.FillComboWithChild = false;
           this.ucOnlineAnpassungDauer.GesamteBreite = false;
           this.ucOnlineAnpassungDauer.IndexDataControl = 1;
           this.ucOnlineAnpassungDauer.IstDateinameExport = false;
           this.ucOnlineAnpassungDauer.IstDateinameImport = false;
           this.ucOnlineAnpassungDauer.IstVerzeichnis = false;
           this.ucOnlineAnpassungDauer.Isy_DisplayMember = "WertBedeutung";
           this.ucOnlineAnpassungDauer.Isy_Nullable = true;
           this.ucOnlineAnpassungDauer.Isy_TypeName = null;
           this.ucOnlineAnpassungDauer.Isy_ValueMember = null;
           this.ucOnlineAnpassungDauer.KeineEinheit = false;
           this.ucOnlineAnpassungDauer.Multiline = false;
           this.ucOnlineAnpassungDauer.Name = "ucOnlineAnpassungDauer";
           this.ucOnlineAnpassungDauer.RefCombo_EntityInListCondition = null;
           this.ucOnlineAnpassungDauer.ReferenzAlsCombobox = false;
           this.ucOnlineAnpassungDauer.ReferenzAlsComboboxNullable = false;
           this.ucOnlineAnpassungDauer.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucOnlineAnpassungDauer.StringAlsCombobox = false;
           this.ucOnlineAnpassungDauer.UseCompatibleTextRendering = false;
           // 
           // ucAnpassungOnline
           // 
           this.ucAnpassungOnline.ControlPosition = 178;
           this.ucAnpassungOnline.DataClass = "ExtranParametersatzDO";
           this.ucAnpassungOnline.DataMember = "OnlineAnpassung";
           resources.ApplyResources(this.ucAnpassungOnline, "ucAnpassungOnline");
           this.ucAnpassungOnline.DisplayNameLabel = "Online-Anpassung";
           this.ucAnpassungOnline.FillComboWithChild = false;
           this.ucAnpassungOnline.GesamteBreite = false;
           this.ucAnpassungOnline.IndexDataControl = 1;
           this.ucAnpassungOnline.IstDateinameExport = false;
           this.ucAnpassungOnline.IstDateinameImport = false;
           this.ucAnpassungOnline.IstVerzeichnis = false;
           this.ucAnpassungOnline.Isy_DisplayMember = "WertBedeutung";
           this.ucAnpassungOnline.Isy_Nullable = true;
           this.ucAnpassungOnline.Isy_TypeName = null;
           this.ucAnpassungOnline.Isy_ValueMember = null;
           this.ucAnpassungOnline.KeineEinheit = false;
           this.ucAnpassungOnline.Multiline = false;
           this.ucAnpassungOnline.Name = "ucAnpassungOnline";
           this.ucAnpassungOnline.RefCombo_EntityInListCondition = null;
           this.ucAnpassungOnline.ReferenzAlsCombobox = false;
           this.ucAnpassungOnline.ReferenzAlsComboboxNullable = false;
           this.ucAnpassungOnline.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucAnpassungOnline.StringAlsCombobox = false;
           this.ucAnpassungOnline.UseCompatibleTextRendering = false;
           // 
           // ucDaempfung
           // 
           this.ucDaempfung.DataMember = "DaempfungBeschleunigung2";
           resources.ApplyResources(this.ucDaempfung, "ucDaempfung");
           this.ucDaempfung.DisplayNameLabel = "DaempfungBeschleunigung2";
           this.ucDaempfung.FillComboWithChild = false;
           this.ucDaempfung.GesamteBreite = false;
           this.ucDaempfung.IndexDataControl = 4;
           this.ucDaempfung.IstDateinameExport = false;
           this.ucDaempfung.IstDateinameImport = false;
           this.ucDaempfung.IstVerzeichnis = false;
           this.ucDaempfung.Isy_DisplayMember = "WertBedeutung";
           this.ucDaempfung.Isy_Nullable = true;
           this.ucDaempfung.Isy_TypeName = null;
           this.ucDaempfung.Isy_ValueMember = null;
           this.ucDaempfung.KeineEinheit = true;
           this.ucDaempfung.Multiline = false;
           this.ucDaempfung.Name = "ucDaempfung";
           this.ucDaempfung.RefCombo_EntityInListCondition = null;
           this.ucDaempfung.ReferenzAlsCombobox = false;
           this.ucDaempfung.ReferenzAlsComboboxNullable = false;
           this.ucDaempfung.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucDaempfung.StringAlsCombobox = false;
           this.ucDaempfung.UseCompatibleTextRendering = false;
           // 
           // ucGrenzabflussKriterium
           // 
           this.ucGrenzabflussKriterium.DataMember = "GrenzabflussKriterium";
           resources.ApplyResources(this.ucGrenzabflussKriterium, "ucGrenzabflussKriterium");
           this.ucGrenzabflussKriterium.DisplayNameLabel = "GrenzabflussKriterium";
           this.ucGrenzabflussKriterium.FillComboWithChild = false;
           this.ucGrenzabflussKriterium.GesamteBreite = false;
           this.ucGrenzabflussKriterium.IndexDataControl = 4;
           this.ucGrenzabflussKriterium.IstDateinameExport = false;
           this.ucGrenzabflussKriterium.IstDateinameImport = false;
           this.ucGrenzabflussKriterium.IstVerzeichnis = false;
           this.ucGrenzabflussKriterium.Isy_DisplayMember = "WertBedeutung";
           this.ucGrenzabflussKriterium.Isy_Nullable = true;
           this.ucGrenzabflussKriterium.Isy_TypeName = null;
           this.ucGrenzabflussKriterium.Isy_ValueMember = null;
           this.ucGrenzabflussKriterium.KeineEinheit = false;
           this.ucGrenzabflussKriterium.Multiline = false;
           this.ucGrenzabflussKriterium.Name = "ucGrenzabflussKriterium";
           this.ucGrenzabflussKriterium.RefCombo_EntityInListCondition = null;
           this.ucGrenzabflussKriterium.ReferenzAlsCombobox = false;
           this.ucGrenzabflussKriterium.ReferenzAlsComboboxNullable = false;
           this.ucGrenzabflussKriterium.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucGrenzabflussKriterium.StringAlsCombobox = false;
           this.ucGrenzabflussKriterium.UseCompatibleTextRendering = false;
           // 
           // ucHoehendifferenzEinstauiteration
           // 
           this.ucHoehendifferenzEinstauiteration.DataMember = "HoehendifferenzEinstauiteration";
           resources.ApplyResources(this.ucHoehendifferenzEinstauiteration, "ucHoehendifferenzEinstauiteration");
           this.ucHoehendifferenzEinstauiteration.DisplayNameLabel = "HoehendifferenzEinstauiteration";
           this.ucHoehendifferenzEinstauiteration.FillComboWithChild = false;
           this.ucHoehendifferenzEinstauiteration.GesamteBreite = false;
           this.ucHoehendifferenzEinstauiteration.IndexDataControl = 4;
           this.ucHoehendifferenzEinstauiteration.IstDateinameExport = false;
           this.ucHoehendifferenzEinstauiteration.IstDateinameImport = false;
           this.ucHoehendifferenzEinstauiteration.IstVerzeichnis = false;
           this.ucHoehendifferenzEinstauiteration.Isy_DisplayMember = "WertBedeutung";
           this.ucHoehendifferenzEinstauiteration.Isy_Nullable = true;
           this.ucHoehendifferenzEinstauiteration.Isy_TypeName = null;
           this.ucHoehendifferenzEinstauiteration.Isy_ValueMember = null;
           this.ucHoehendifferenzEinstauiteration.KeineEinheit = false;
           this.ucHoehendifferenzEinstauiteration.Multiline = false;
           this.ucHoehendifferenzEinstauiteration.Name = "ucHoehendifferenzEinstauiteration";
           this.ucHoehendifferenzEinstauiteration.RefCombo_EntityInListCondition = null;
           this.ucHoehendifferenzEinstauiteration.ReferenzAlsCombobox = false;
           this.ucHoehendifferenzEinstauiteration.ReferenzAlsComboboxNullable = false;
           this.ucHoehendifferenzEinstauiteration.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucHoehendifferenzEinstauiteration.StringAlsCombobox = false;
           this.ucHoehendifferenzEinstauiteration.UseCompatibleTextRendering = false;
           // 
           // ucMaxEinstauiterationen
           // 
           this.ucMaxEinstauiterationen.DataMember = "MaxEinstauiterationen";
           resources.ApplyResources(this.ucMaxEinstauiterationen, "ucMaxEinstauiterationen");
           this.ucMaxEinstauiterationen.DisplayNameLabel = "MaxEinstauiterationen";
           this.ucMaxEinstauiterationen.FillComboWithChild = false;
           this.ucMaxEinstauiterationen.GesamteBreite = false;
           this.ucMaxEinstauiterationen.IndexDataControl = 4;
           this.ucMaxEinstauiterationen.IstDateinameExport = false;
           this.ucMaxEinstauiterationen.IstDateinameImport = false;
           this.ucMaxEinstauiterationen.IstVerzeichnis = false;
           this.ucMaxEinstauiterationen.Isy_DisplayMember = "WertBedeutung";
           this.ucMaxEinstauiterationen.Isy_Nullable = true;
           this.ucMaxEinstauiterationen.Isy_TypeName = null;
           this.ucMaxEinstauiterationen.Isy_ValueMember = null;
           this.ucMaxEinstauiterationen.KeineEinheit = false;
           this.ucMaxEinstauiterationen.Multiline = false;
           this.ucMaxEinstauiterationen.Name = "ucMaxEinstauiterationen";
           this.ucMaxEinstauiterationen.RefCombo_EntityInListCondition = null;
           this.ucMaxEinstauiterationen.ReferenzAlsCombobox = false;
           this.ucMaxEinstauiterationen.ReferenzAlsComboboxNullable = false;
           this.ucMaxEinstauiterationen.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucMaxEinstauiterationen.StringAlsCombobox = false;
           this.ucMaxEinstauiterationen.UseCompatibleTextRendering = false;
           // 
           // ucKeineWellenausgabe
           // 
           this.ucKeineWellenausgabe.ControlPosition = 178;
           this.ucKeineWellenausgabe.DataClass = "ExtranParametersatzDO";
           this.ucKeineWellenausgabe.DataMember = "KeineWelleNachErgebnisDB";
           resources.ApplyResources(this.ucKeineWellenausgabe, "ucKeineWellenausgabe");
           this.ucKeineWellenausgabe.DisplayNameLabel = "Keine Wellenausgabe";
           this.ucKeineWellenausgabe.FillComboWithChild = false;
           this.ucKeineWellenausgabe.GesamteBreite = false;
           this.ucKeineWellenausgabe.IndexDataControl = 1;
           this.ucKeineWellenausgabe.IstDateinameExport = false;
           this.ucKeineWellenausgabe.IstDateinameImport = false;
           this.ucKeineWellenausgabe.IstVerzeichnis = false;
           this.ucKeineWellenausgabe.Isy_DisplayMember = "WertBedeutung";
           this.ucKeineWellenausgabe.Isy_Nullable = true;
           this.ucKeineWellenausgabe.Isy_TypeName = null;
           this.ucKeineWellenausgabe.Isy_ValueMember = null;
           this.ucKeineWellenausgabe.KeineEinheit = false;
           this.ucKeineWellenausgabe.Multiline = false;
           this.ucKeineWellenausgabe.Name = "ucKeineWellenausgabe";
           this.ucKeineWellenausgabe.RefCombo_EntityInListCondition = null;
           this.ucKeineWellenausgabe.ReferenzAlsCombobox = false;
           this.ucKeineWellenausgabe.ReferenzAlsComboboxNullable = false;
           this.ucKeineWellenausgabe.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucKeineWellenausgabe.StringAlsCombobox = false;
           this.ucKeineWellenausgabe.UseCompatibleTextRendering = false;
           // 
           // ucParallelerRechenlauf
           // 
           this.ucParallelerRechenlauf.ControlPosition = 178;
           this.ucParallelerRechenlauf.DataClass = "ExtranParametersatzDO";
           this.ucParallelerRechenlauf.DataMember = "KombinierterRechenlauf";
           resources.ApplyResources(this.ucParallelerRechenlauf, "ucParallelerRechenlauf");
           this.ucParallelerRechenlauf.DisplayNameLabel = "Parallele Hystem-Berechnung";
           this.ucParallelerRechenlauf.FillComboWithChild = false;
           this.ucParallelerRechenlauf.GesamteBreite = false;
           this.ucParallelerRechenlauf.IndexDataControl = 1;
           this.ucParallelerRechenlauf.IstDateinameExport = false;
           this.ucParallelerRechenlauf.IstDateinameImport = false;
           this.ucParallelerRechenlauf.IstVerzeichnis = false;
           this.ucParallelerRechenlauf.Isy_DisplayMember = "WertBedeutung";
           this.ucParallelerRechenlauf.Isy_Nullable = true;
           this.ucParallelerRechenlauf.Isy_TypeName = null;
           this.ucParallelerRechenlauf.Isy_ValueMember = null;
           this.ucParallelerRechenlauf.KeineEinheit = false;
           this.ucParallelerRechenlauf.Multiline = false;
           this.ucParallelerRechenlauf.Name = "ucParallelerRechenlauf";
           this.ucParallelerRechenlauf.RefCombo_EntityInListCondition = null;
           this.ucParallelerRechenlauf.ReferenzAlsCombobox = false;
           this.ucParallelerRechenlauf.ReferenzAlsComboboxNullable = false;
           this.ucParallelerRechenlauf.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucParallelerRechenlauf.StringAlsCombobox = false;
           this.ucParallelerRechenlauf.UseCompatibleTextRendering = false;
           // 
           // chkRohrverlängerung
           // 
           resources.ApplyResources(this.chkRohrverlängerung, "chkRohrverlängerung");
           this.chkRohrverlängerung.Name = "chkRohrverlängerung";
           this.chkRohrverlängerung.Tag = "DoSetEnable";
           this.chkRohrverlängerung.UseVisualStyleBackColor = true;
           this.chkRohrverlängerung.CheckedChanged += new System.EventHandler(this.chkRohrverlängerung_CheckedChanged);
           // 
           // chkMindesthaltungslänge
           // 
           resources.ApplyResources(this.chkMindesthaltungslänge, "chkMindesthaltungslänge");
           this.chkMindesthaltungslänge.Name = "chkMindesthaltungslänge";
           this.chkMindesthaltungslänge.Tag = "DoSetEnable";
           this.chkMindesthaltungslänge.UseVisualStyleBackColor = true;
           this.chkMindesthaltungslänge.CheckedChanged += new System.EventHandler(this.chkMindesthaltungslänge_CheckedChanged);
           // 
           // ucUeberspringeStabilenZustand
           // 
           this.ucUeberspringeStabilenZustand.ControlPosition = 178;
           this.ucUeberspringeStabilenZustand.DataClass = "ExtranParametersatzDO";
           this.ucUeberspringeStabilenZustand.DataMember = "UeberspringeStabilenZustand";
           resources.ApplyResources(this.ucUeberspringeStabilenZustand, "ucUeberspringeStabilenZustand");
           this.ucUeberspringeStabilenZustand.DisplayNameLabel = "Stationären Zustand überspringen";
           this.ucUeberspringeStabilenZustand.FillComboWithChild = false;
           this.ucUeberspringeStabilenZustand.GesamteBreite = false;
           this.ucUeberspringeStabilenZustand.IndexDataControl = 1;
           this.ucUeberspringeStabilenZustand.IstDateinameExport = false;
           this.ucUeberspringeStabilenZustand.IstDateinameImport = false;
           this.ucUeberspringeStabilenZustand.IstVerzeichnis = false;
           this.ucUeberspringeStabilenZustand.Isy_DisplayMember = "WertBedeutung";
           this.ucUeberspringeStabilenZustand.Isy_Nullable = true;
           this.ucUeberspringeStabilenZustand.Isy_TypeName = null;
           this.ucUeberspringeStabilenZustand.Isy_ValueMember = null;
           this.ucUeberspringeStabilenZustand.KeineEinheit = false;
           this.ucUeberspringeStabilenZustand.Multiline = false;
           this.ucUeberspringeStabilenZustand.Name = "ucUeberspringeStabilenZustand";
           this.ucUeberspringeStabilenZustand.RefCombo_EntityInListCondition = null;
           this.ucUeberspringeStabilenZustand.ReferenzAlsCombobox = false;
           this.ucUeberspringeStabilenZustand.ReferenzAlsComboboxNullable = false;
           this.ucUeberspringeStabilenZustand.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucUeberspringeStabilenZustand.StringAlsCombobox = false;
           this.ucUeberspringeStabilenZustand.UseCompatibleTextRendering = false;
           // 
           // ucCourantFaktor
           // 
           this.ucCourantFaktor.DataMember = "CourantFaktor";
           resources.ApplyResources(this.ucCourantFaktor, "ucCourantFaktor");
           this.ucCourantFaktor.DisplayNameLabel = "CourantFaktor";
           this.ucCourantFaktor.FillComboWithChild = false;
           this.ucCourantFaktor.GesamteBreite = false;
           this.ucCourantFaktor.IndexDataControl = 4;
           this.ucCourantFaktor.IstDateinameExport = false;
           this.ucCourantFaktor.IstDateinameImport = false;
           this.ucCourantFaktor.IstVerzeichnis = false;
           this.ucCourantFaktor.Isy_DisplayMember = "WertBedeutung";
           this.ucCourantFaktor.Isy_Nullable = true;
           this.ucCourantFaktor.Isy_TypeName = null;
           this.ucCourantFaktor.Isy_ValueMember = null;
           this.ucCourantFaktor.KeineEinheit = false;
           this.ucCourantFaktor.Multiline = false;
           this.ucCourantFaktor.Name = "ucCourantFaktor";
           this.ucCourantFaktor.RefCombo_EntityInListCondition = null;
           this.ucCourantFaktor.ReferenzAlsCombobox = false;
           this.ucCourantFaktor.ReferenzAlsComboboxNullable = false;
           this.ucCourantFaktor.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucCourantFaktor.StringAlsCombobox = false;
           this.ucCourantFaktor.UseCompatibleTextRendering = false;
           // 
           // ucMinimalerZeitschritt
           // 
           this.ucMinimalerZeitschritt.DataMember = "MinimalerZeitschritt";
           resources.ApplyResources(this.ucMinimalerZeitschritt, "ucMinimalerZeitschritt");
           this.ucMinimalerZeitschritt.DisplayNameLabel = "MinimalerZeitschritt";
           this.ucMinimalerZeitschritt.FillComboWithChild = false;
           this.ucMinimalerZeitschritt.GesamteBreite = false;
           this.ucMinimalerZeitschritt.IndexDataControl = 4;
           this.ucMinimalerZeitschritt.IstDateinameExport = false;
           this.ucMinimalerZeitschritt.IstDateinameImport = false;
           this.ucMinimalerZeitschritt.IstVerzeichnis = false;
           this.ucMinimalerZeitschritt.Isy_DisplayMember = "WertBedeutung";
           this.ucMinimalerZeitschritt.Isy_Nullable = true;
           this.ucMinimalerZeitschritt.Isy_TypeName = null;
           this.ucMinimalerZeitschritt.Isy_ValueMember = null;
           this.ucMinimalerZeitschritt.KeineEinheit = false;
           this.ucMinimalerZeitschritt.Multiline = false;
           this.ucMinimalerZeitschritt.Name = "ucMinimalerZeitschritt";
           this.ucMinimalerZeitschritt.RefCombo_EntityInListCondition = null;
           this.ucMinimalerZeitschritt.ReferenzAlsCombobox = false;
           this.ucMinimalerZeitschritt.ReferenzAlsComboboxNullable = false;
           this.ucMinimalerZeitschritt.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucMinimalerZeitschritt.StringAlsCombobox = false;
           this.ucMinimalerZeitschritt.UseCompatibleTextRendering = false;
           // 
           // ucSimulationZeitschritt
           // 
           this.ucSimulationZeitschritt.DataMember = "SimulationZeitschritt";
           resources.ApplyResources(this.ucSimulationZeitschritt, "ucSimulationZeitschritt");
           this.ucSimulationZeitschritt.DisplayNameLabel = "SimulationZeitschritt";
           this.ucSimulationZeitschritt.FillComboWithChild = false;
           this.ucSimulationZeitschritt.GesamteBreite = false;
           this.ucSimulationZeitschritt.IndexDataControl = 4;
           this.ucSimulationZeitschritt.IstDateinameExport = false;
           this.ucSimulationZeitschritt.IstDateinameImport = false;
           this.ucSimulationZeitschritt.IstVerzeichnis = false;
           this.ucSimulationZeitschritt.Isy_DisplayMember = "WertBedeutung";
           this.ucSimulationZeitschritt.Isy_Nullable = true;
           this.ucSimulationZeitschritt.Isy_TypeName = null;
           this.ucSimulationZeitschritt.Isy_ValueMember = null;
           this.ucSimulationZeitschritt.KeineEinheit = false;
           this.ucSimulationZeitschritt.Multiline = false;
           this.ucSimulationZeitschritt.Name = "ucSimulationZeitschritt";
           this.ucSimulationZeitschritt.RefCombo_EntityInListCondition = null;
           this.ucSimulationZeitschritt.ReferenzAlsCombobox = false;
           this.ucSimulationZeitschritt.ReferenzAlsComboboxNullable = false;
           this.ucSimulationZeitschritt.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucSimulationZeitschritt.StringAlsCombobox = false;
           this.ucSimulationZeitschritt.UseCompatibleTextRendering = false;
           // 
           // ucVariablerZeitschritt
           // 
           this.ucVariablerZeitschritt.ControlPosition = 128;
           this.ucVariablerZeitschritt.DataMember = "VariablerZeitschritt";
           resources.ApplyResources(this.ucVariablerZeitschritt, "ucVariablerZeitschritt");
           this.ucVariablerZeitschritt.DisplayNameLabel = "VariablerZeitschritt";
           this.ucVariablerZeitschritt.FillComboWithChild = false;
           this.ucVariablerZeitschritt.GesamteBreite = false;
           this.ucVariablerZeitschritt.IndexDataControl = 1;
           this.ucVariablerZeitschritt.IstDateinameExport = false;
           this.ucVariablerZeitschritt.IstDateinameImport = false;
           this.ucVariablerZeitschritt.IstVerzeichnis = false;
           this.ucVariablerZeitschritt.Isy_DisplayMember = "WertBedeutung";
           this.ucVariablerZeitschritt.Isy_Nullable = true;
           this.ucVariablerZeitschritt.Isy_TypeName = null;
           this.ucVariablerZeitschritt.Isy_ValueMember = null;
           this.ucVariablerZeitschritt.KeineEinheit = false;
           this.ucVariablerZeitschritt.Multiline = false;
           this.ucVariablerZeitschritt.Name = "ucVariablerZeitschritt";
           this.ucVariablerZeitschritt.RefCombo_EntityInListCondition = null;
           this.ucVariablerZeitschritt.ReferenzAlsCombobox = false;
           this.ucVariablerZeitschritt.ReferenzAlsComboboxNullable = false;
           this.ucVariablerZeitschritt.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucVariablerZeitschritt.StringAlsCombobox = false;
           this.ucVariablerZeitschritt.UseCompatibleTextRendering = false;
           // 
           // tabErgebnisausgabe
           // 
           this.tabErgebnisausgabe.Controls.Add(this.ucIntervallSystemzustand);
           this.tabErgebnisausgabe.Controls.Add(this.ucBildschirmausgabe);
           this.tabErgebnisausgabe.Controls.Add(this.btnSimZeitraum);
           this.tabErgebnisausgabe.Controls.Add(this.ucFinalHotStart);
           this.tabErgebnisausgabe.Controls.Add(this.ucErgebnisAusgabedatei);
           this.tabErgebnisausgabe.Controls.Add(this.ucBerichtZeitschritt);
           this.tabErgebnisausgabe.Controls.Add(this.ucBerichtEnde);
           this.tabErgebnisausgabe.Controls.Add(this.ucBerichtAnfang);
           resources.ApplyResources(this.tabErgebnisausgabe, "tabErgebnisausgabe");
           this.tabErgebnisausgabe.Name = "tabErgebnisausgabe";
           this.tabErgebnisausgabe.UseVisualStyleBackColor = true;
           // 
           // ucIntervallSystemzustand
           // 
           this.ucIntervallSystemzustand.DataClass = "ExtranParametersatzDO";
           this.ucIntervallSystemzustand.DataMember = "IntervallSystemzustand";
           resources.ApplyResources(this.ucIntervallSystemzustand, "ucIntervallSystemzustand");
           this.ucIntervallSystemzustand.DisplayNameLabel = "";
           this.ucIntervallSystemzustand.FillComboWithChild = false;
           this.ucIntervallSystemzustand.GesamteBreite = false;
           this.ucIntervallSystemzustand.IndexDataControl = 4;
           this.ucIntervallSystemzustand.IstDateinameExport = false;
           this.ucIntervallSystemzustand.IstDateinameImport = false;
           this.ucIntervallSystemzustand.IstVerzeichnis = false;
           this.ucIntervallSystemzustand.Isy_DisplayMember = "WertBedeutung";
           this.ucIntervallSystemzustand.Isy_Nullable = true;
           this.ucIntervallSystemzustand.Isy_TypeName = null;
           this.ucIntervallSystemzustand.Isy_ValueMember = null;
           this.ucIntervallSystemzustand.KeineEinheit = false;
           this.ucIntervallSystemzustand.Multiline = false;
           this.ucIntervallSystemzustand.Name = "ucIntervallSystemzustand";
           this.ucIntervallSystemzustand.RefCombo_EntityInListCondition = null;
           this.ucIntervallSystemzustand.ReferenzAlsCombobox = false;
           this.ucIntervallSystemzustand.ReferenzAlsComboboxNullable = false;
           this.ucIntervallSystemzustand.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucIntervallSystemzustand.StringAlsCombobox = false;
           this.ucIntervallSystemzustand.UseCompatibleTextRendering = false;
           // 
           // ucBildschirmausgabe
           // 
           this.ucBildschirmausgabe.DataClass = "HystemParametersatzDO";
           this.ucBildschirmausgabe.DataMember = "Bildschirmausgabe";
           resources.ApplyResources(this.ucBildschirmausgabe, "ucBildschirmausgabe");
           this.ucBildschirmausgabe.DisplayNameLabel = "Bildschirmausgabe";
           this.ucBildschirmausgabe.FillComboWithChild = false;
           this.ucBildschirmausgabe.GesamteBreite = false;
           this.ucBildschirmausgabe.IndexDataControl = 7;
           this.ucBildschirmausgabe.IstDateinameExport = false;
           this.ucBildschirmausgabe.IstDateinameImport = false;
           this.ucBildschirmausgabe.IstVerzeichnis = false;
           this.ucBildschirmausgabe.Isy_DisplayMember = "WertBedeutung";
           this.ucBildschirmausgabe.Isy_Nullable = true;
           this.ucBildschirmausgabe.Isy_TypeName = null;
           this.ucBildschirmausgabe.Isy_ValueMember = null;
           this.ucBildschirmausgabe.KeineEinheit = false;
           this.ucBildschirmausgabe.Multiline = false;
           this.ucBildschirmausgabe.Name = "ucBildschirmausgabe";
           this.ucBildschirmausgabe.RefCombo_EntityInListCondition = null;
           this.ucBildschirmausgabe.ReferenzAlsCombobox = false;
           this.ucBildschirmausgabe.ReferenzAlsComboboxNullable = false;
           this.ucBildschirmausgabe.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucBildschirmausgabe.StringAlsCombobox = false;
           this.ucBildschirmausgabe.UseCompatibleTextRendering = false;
           // 
           // btnSimZeitraum
           // 
           resources.ApplyResources(this.btnSimZeitraum, "btnSimZeitraum");
           this.btnSimZeitraum.Name = "btnSimZeitraum";
           this.btnSimZeitraum.Tag = "DoSetEnable";
           this.toolTip1.SetToolTip(this.btnSimZeitraum, resources.GetString("btnSimZeitraum.ToolTip"));
           this.btnSimZeitraum.UseVisualStyleBackColor = true;
           this.btnSimZeitraum.Click += new System.EventHandler(this.btnSimZeitraum_Click);
           // 
           // ucFinalHotStart
           // 
           this.ucFinalHotStart.DataMember = "FinalHotStart";
           resources.ApplyResources(this.ucFinalHotStart, "ucFinalHotStart");
           this.ucFinalHotStart.DisplayNameLabel = "Systemzustand speichern";
           this.ucFinalHotStart.FillComboWithChild = false;
           this.ucFinalHotStart.GesamteBreite = false;
           this.ucFinalHotStart.IndexDataControl = 2;
           this.ucFinalHotStart.IstDateinameExport = true;
           this.ucFinalHotStart.IstDateinameImport = false;
           this.ucFinalHotStart.IstVerzeichnis = false;
           this.ucFinalHotStart.Isy_DisplayMember = "WertBedeutung";
           this.ucFinalHotStart.Isy_Nullable = true;
           this.ucFinalHotStart.Isy_TypeName = null;
           this.ucFinalHotStart.Isy_ValueMember = null;
           this.ucFinalHotStart.KeineEinheit = true;
           this.ucFinalHotStart.Multiline = false;
           this.ucFinalHotStart.Name = "ucFinalHotStart";
           this.ucFinalHotStart.RefCombo_EntityInListCondition = null;
           this.ucFinalHotStart.ReferenzAlsCombobox = false;
           this.ucFinalHotStart.ReferenzAlsComboboxNullable = false;
           this.ucFinalHotStart.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucFinalHotStart.StringAlsCombobox = false;
           this.ucFinalHotStart.UseCompatibleTextRendering = false;
           // 
           // ucErgebnisAusgabedatei
           // 
           this.ucErgebnisAusgabedatei.DataMember = "ErgebnisAusgabedatei";
           this.ucErgebnisAusgabedatei.DefaultExt = ".";
           resources.ApplyResources(this.ucErgebnisAusgabedatei, "ucErgebnisAusgabedatei");
           this.ucErgebnisAusgabedatei.DisplayNameLabel = "ErgebnisAusgabedatei";
           this.ucErgebnisAusgabedatei.FillComboWithChild = false;
           this.ucErgebnisAusgabedatei.GesamteBreite = false;
           this.ucErgebnisAusgabedatei.IndexDataControl = 3;
           this.ucErgebnisAusgabedatei.IstDateinameExport = true;
           this.ucErgebnisAusgabedatei.IstDateinameImport = false;
           this.ucErgebnisAusgabedatei.IstVerzeichnis = false;
           this.ucErgebnisAusgabedatei.Isy_DisplayMember = "WertBedeutung";
           this.ucErgebnisAusgabedatei.Isy_Nullable = true;
           this.ucErgebnisAusgabedatei.Isy_TypeName = null;
           this.ucErgebnisAusgabedatei.Isy_ValueMember = null;
           this.ucErgebnisAusgabedatei.KeineEinheit = true;
           this.ucErgebnisAusgabedatei.Multiline = false;
           this.ucErgebnisAusgabedatei.Name = "ucErgebnisAusgabedatei";
           this.ucErgebnisAusgabedatei.RefCombo_EntityInListCondition = null;
           this.ucErgebnisAusgabedatei.ReferenzAlsCombobox = false;
           this.ucErgebnisAusgabedatei.ReferenzAlsComboboxNullable = false;
           this.ucErgebnisAusgabedatei.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucErgebnisAusgabedatei.StringAlsCombobox = false;
           this.ucErgebnisAusgabedatei.UseCompatibleTextRendering = false;
           // 
           // ucBerichtZeitschritt
           // 
           this.ucBerichtZeitschritt.DataMember = "BerichtZeitschritt";
           resources.ApplyResources(this.ucBerichtZeitschritt, "ucBerichtZeitschritt");
           this.ucBerichtZeitschritt.DisplayNameLabel = "BerichtZeitschritt";
           this.ucBerichtZeitschritt.FillComboWithChild = false;
           this.ucBerichtZeitschritt.GesamteBreite = false;
           this.ucBerichtZeitschritt.IndexDataControl = 4;
           this.ucBerichtZeitschritt.IstDateinameExport = false;
           this.ucBerichtZeitschritt.IstDateinameImport = false;
           this.ucBerichtZeitschritt.IstVerzeichnis = false;
           this.ucBerichtZeitschritt.Isy_DisplayMember = "WertBedeutung";
           this.ucBerichtZeitschritt.Isy_Nullable = true;
           this.ucBerichtZeitschritt.Isy_TypeName = null;
           this.ucBerichtZeitschritt.Isy_ValueMember = null;
           this.ucBerichtZeitschritt.KeineEinheit = false;
           this.ucBerichtZeitschritt.Multiline = false;
           this.ucBerichtZeitschritt.Name = "ucBerichtZeitschritt";
           this.ucBerichtZeitschritt.RefCombo_EntityInListCondition = null;
           this.ucBerichtZeitschritt.ReferenzAlsCombobox = false;
           this.ucBerichtZeitschritt.ReferenzAlsComboboxNullable = false;
           this.ucBerichtZeitschritt.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucBerichtZeitschritt.StringAlsCombobox = false;
           this.ucBerichtZeitschritt.UseCompatibleTextRendering = false;
           // 
           // ucBerichtEnde
           // 
           this.ucBerichtEnde.CustomFormat = "dd.MM.yyyy  HH:mm";
           this.ucBerichtEnde.DataMember = "BerichtEnde";
           resources.ApplyResources(this.ucBerichtEnde, "ucBerichtEnde");
           this.ucBerichtEnde.DisplayNameLabel = "BerichtEnde";
           this.ucBerichtEnde.FillComboWithChild = false;
           this.ucBerichtEnde.GesamteBreite = false;
           this.ucBerichtEnde.IndexDataControl = 4;
           this.ucBerichtEnde.IstDateinameExport = false;
           this.ucBerichtEnde.IstDateinameImport = false;
           this.ucBerichtEnde.IstVerzeichnis = false;
           this.ucBerichtEnde.Isy_DisplayMember = "WertBedeutung";
           this.ucBerichtEnde.Isy_Nullable = true;
           this.ucBerichtEnde.Isy_TypeName = null;
           this.ucBerichtEnde.Isy_ValueMember = null;
           this.ucBerichtEnde.KeineEinheit = false;
           this.ucBerichtEnde.Multiline = false;
           this.ucBerichtEnde.Name = "ucBerichtEnde";
           this.ucBerichtEnde.RefCombo_EntityInListCondition = null;
           this.ucBerichtEnde.ReferenzAlsCombobox = false;
           this.ucBerichtEnde.ReferenzAlsComboboxNullable = false;
           this.ucBerichtEnde.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucBerichtEnde.StringAlsCombobox = false;
           this.ucBerichtEnde.UseCompatibleTextRendering = false;
           // 
           // ucBerichtAnfang
           // 
           this.ucBerichtAnfang.CustomFormat = "dd.MM.yyyy  HH:mm";
           this.ucBerichtAnfang.DataMember = "BerichtAnfang";
           resources.ApplyResources(this.ucBerichtAnfang, "ucBerichtAnfang");
           this.ucBerichtAnfang.DisplayNameLabel = "BerichtAnfang";
           this.ucBerichtAnfang.FillComboWithChild = false;
           this.ucBerichtAnfang.GesamteBreite = false;
           this.ucBerichtAnfang.IndexDataControl = 4;
           this.ucBerichtAnfang.IstDateinameExport = false;
           this.ucBerichtAnfang.IstDateinameImport = false;
           this.ucBerichtAnfang.IstVerzeichnis = false;
           this.ucBerichtAnfang.Isy_DisplayMember = "WertBedeutung";
           this.ucBerichtAnfang.Isy_Nullable = true;
           this.ucBerichtAnfang.Isy_TypeName = null;
           this.ucBerichtAnfang.Isy_ValueMember = null;
           this.ucBerichtAnfang.KeineEinheit = false;
           this.ucBerichtAnfang.Multiline = false;
           this.ucBerichtAnfang.Name = "ucBerichtAnfang";
           this.ucBerichtAnfang.RefCombo_EntityInListCondition = null;
           this.ucBerichtAnfang.ReferenzAlsCombobox = false;
           this.ucBerichtAnfang.ReferenzAlsComboboxNullable = false;
           this.ucBerichtAnfang.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucBerichtAnfang.StringAlsCombobox = false;
           this.ucBerichtAnfang.UseCompatibleTextRendering = false;
           // 
           // tabLaufendeAusgabe
           // 
           this.tabLaufendeAusgabe.Controls.Add(this.cbGruppeGanglinie);
           this.tabLaufendeAusgabe.Controls.Add(this.lblGruppeGanglinie);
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
           // cbGruppeGanglinie
           // 
           resources.ApplyResources(this.cbGruppeGanglinie, "cbGruppeGanglinie");
           this.cbGruppeGanglinie.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.cbGruppeGanglinie.FormattingEnabled = true;
           this.cbGruppeGanglinie.Name = "cbGruppeGanglinie";
           this.cbGruppeGanglinie.Tag = "DoSetEnable";
           this.cbGruppeGanglinie.SelectedIndexChanged += new System.EventHandler(this.cbGruppeGanglinie_SelectedIndexChanged);
           // 
           // lblGruppeGanglinie
           // 
           resources.ApplyResources(this.lblGruppeGanglinie, "lblGruppeGanglinie");
           this.lblGruppeGanglinie.Name = "lblGruppeGanglinie";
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
           this.btnRemoveLaufend.Tag = "DoSetEnable";
           this.toolTip1.SetToolTip(this.btnRemoveLaufend, resources.GetString("btnRemoveLaufend.ToolTip"));
           this.btnRemoveLaufend.UseVisualStyleBackColor = true;
           this.btnRemoveLaufend.Click += new System.EventHandler(this.btnRemove_Click);
           // 
           // btnAddLaufend
           // 
           resources.ApplyResources(this.btnAddLaufend, "btnAddLaufend");
           this.btnAddLaufend.Name = "btnAddLaufend";
           this.btnAddLaufend.Tag = "DoSetEnable";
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
           this.gridLaufendeAusgabeVorlage.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
           this.gridLaufendeAusgabeVorlage.DefaultEntity = null;
           this.gridLaufendeAusgabeVorlage.DefaultEntity2 = null;
           this.gridLaufendeAusgabeVorlage.Images.Add(((global::System.Drawing.Image)(resources.GetObject("gridLaufendeAusgabeVorlage.Images"))));
           this.gridLaufendeAusgabeVorlage.KatalogdefinitionTabelle = null;
           this.gridLaufendeAusgabeVorlage.Name = "gridLaufendeAusgabeVorlage";
           this.gridLaufendeAusgabeVorlage.PreviewInfo.Location = new System.Drawing.Point(0, 0);
           this.gridLaufendeAusgabeVorlage.PreviewInfo.Size = new System.Drawing.Size(0, 0);
           this.gridLaufendeAusgabeVorlage.PreviewInfo.ZoomFactor = 75D;
           this.gridLaufendeAusgabeVorlage.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
           this.gridLaufendeAusgabeVorlage.PrintInfo.MeasurementPrinterName = null;
           this.gridLaufendeAusgabeVorlage.PropBag = resources.GetString("gridLaufendeAusgabeVorlage.PropBag");
           this.gridLaufendeAusgabeVorlage.ShowObjectType = false;
           this.gridLaufendeAusgabeVorlage.ShowState = false;
           this.gridLaufendeAusgabeVorlage.Tag = "DoSetEnable";
           this.gridLaufendeAusgabeVorlage.EnabledChanged += new System.EventHandler(this.gridLaufendeAusgabeVorlage_EnabledChanged);
           // 
           // gridLaufendeAusgabe
           // 
           resources.ApplyResources(this.gridLaufendeAusgabe, "gridLaufendeAusgabe");
           this.gridLaufendeAusgabe.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
           this.gridLaufendeAusgabe.DefaultEntity = null;
           this.gridLaufendeAusgabe.DefaultEntity2 = null;
           this.gridLaufendeAusgabe.Images.Add(((global::System.Drawing.Image)(resources.GetObject("gridLaufendeAusgabe.Images"))));
           this.gridLaufendeAusgabe.KatalogdefinitionTabelle = null;
           this.gridLaufendeAusgabe.Name = "gridLaufendeAusgabe";
           this.gridLaufendeAusgabe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
           this.gridLaufendeAusgabe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
           this.gridLaufendeAusgabe.PreviewInfo.ZoomFactor = 75D;
           this.gridLaufendeAusgabe.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
           this.gridLaufendeAusgabe.PrintInfo.MeasurementPrinterName = null;
           this.gridLaufendeAusgabe.PropBag = resources.GetString("gridLaufendeAusgabe.PropBag");
           this.gridLaufendeAusgabe.ShowObjectType = false;
           this.gridLaufendeAusgabe.ShowState = false;
           this.gridLaufendeAusgabe.Tag = "DoSetEnable";
           this.toolTip1.SetToolTip(this.gridLaufendeAusgabe, resources.GetString("gridLaufendeAusgabe.ToolTip"));
           // 
           // ucKompletteAusgabe
           // 
           this.ucKompletteAusgabe.DataMember = "KompletteAusgabe";
           resources.ApplyResources(this.ucKompletteAusgabe, "ucKompletteAusgabe");
           this.ucKompletteAusgabe.DisplayNameLabel = "Alle Elemente";
           this.ucKompletteAusgabe.FillComboWithChild = false;
           this.ucKompletteAusgabe.GesamteBreite = false;
           this.ucKompletteAusgabe.IndexDataControl = 4;
           this.ucKompletteAusgabe.IstDateinameExport = false;
           this.ucKompletteAusgabe.IstDateinameImport = false;
           this.ucKompletteAusgabe.IstVerzeichnis = false;
           this.ucKompletteAusgabe.Isy_DisplayMember = "WertBedeutung";
           this.ucKompletteAusgabe.Isy_Nullable = true;
           this.ucKompletteAusgabe.Isy_TypeName = null;
           this.ucKompletteAusgabe.Isy_ValueMember = null;
           this.ucKompletteAusgabe.KeineEinheit = false;
           this.ucKompletteAusgabe.Multiline = false;
           this.ucKompletteAusgabe.Name = "ucKompletteAusgabe";
           this.ucKompletteAusgabe.RefCombo_EntityInListCondition = null;
           this.ucKompletteAusgabe.ReferenzAlsCombobox = false;
           this.ucKompletteAusgabe.ReferenzAlsComboboxNullable = false;
           this.ucKompletteAusgabe.ScrollbarsBeiTextfeld = global::System.Windows.Forms.ScrollBars.None;
           this.ucKompletteAusgabe.StringAlsCombobox = false;
           this.ucKompletteAusgabe.UseCompatibleTextRendering = false;
           // 
           // tabAusgabeDiagramme
           // 
           this.tabAusgabeDiagramme.Controls.Add(this.cbGruppeBericht);
           this.tabAusgabeDiagramme.Controls.Add(this.lblGruppeBericht);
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
           // cbGruppeBericht
           // 
           resources.ApplyResources(this.cbGruppeBericht, "cbGruppeBericht");
           this.cbGruppeBericht.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.cbGruppeBericht.FormattingEnabled = true;
           this.cbGruppeBericht.Name = "cbGruppeBericht";
           this.cbGruppeBericht.Tag = "DoSetEnable";
           this.cbGruppeBericht.SelectedIndexChanged += new System.EventHandler(this.cbGruppeBericht_SelectedIndexChanged);
           // 
           // lblGruppeBericht
           // 
           resources.ApplyResources(this.lblGruppeBericht, "lblGruppeBericht");
           this.lblGruppeBericht.Name = "lblGruppeBericht";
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
           this.btnRemoveDiagramm.Tag = "DoSetEnable";
           this.toolTip1.SetToolTip(this.btnRemoveDiagramm, resources.GetString("btnRemoveDiagramm.ToolTip"));
           this.btnRemoveDiagramm.UseVisualStyleBackColor = true;
           this.btnRemoveDiagramm.Click += new System.EventHandler(this.btnRemoveDiagramm_Click);
           // 
           // btnAddDiagramm
           // 
           resources.ApplyResources(this.btnAddDiagramm, "btnAddDiagramm");
           this.btnAddDiagramm.Name = "btnAddDiagramm";
           this.btnAddDiagramm.Tag = "DoSetEnable";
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
           this.gridDiagrammAusgabeVorlage.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
           this.gridDiagrammAusgabeVorlage.DefaultEntity = null;
           this.gridDiagrammAusgabeVorlage.DefaultEntity2 = null;
           this.gridDiagrammAusgabeVorlage.Images.Add(((global::System.Drawing.Image)(resources.GetObject("gridDiagrammAusgabeVorlage.Images"))));
           this.gridDiagrammAusgabeVorlage.KatalogdefinitionTabelle = null;
           this.gridDiagrammAusgabeVorlage.Name = "gridDiagrammAusgabeVorlage";
           this.gridDiagrammAusgabeVorlage.PreviewInfo.Location = new System.Drawing.Point(0, 0);
           this.gridDiagrammAusgabeVorlage.PreviewInfo.Size = new System.Drawing.Size(0, 0);
           this.gridDiagrammAusgabeVorlage.PreviewInfo.ZoomFactor = 75D;
           this.gridDiagrammAusgabeVorlage.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
           this.gridDiagrammAusgabeVorlage.PrintInfo.MeasurementPrinterName = null;
           this.gridDiagrammAusgabeVorlage.PropBag = resources.GetString("gridDiagrammAusgabeVorlage.PropBag");
           this.gridDiagrammAusgabeVorlage.ShowObjectType = false;
           this.gridDiagrammAusgabeVorlage.ShowState = false;
           this.gridDiagrammAusgabeVorlage.Tag = "DoSetEnable";
           // 
           // gridDiagrammAusgabe
           // 
           resources.ApplyResources(this.gridDiagrammAusgabe, "gridDiagrammAusgabe");
           this.gridDiagrammAusgabe.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
           this.gridDiagrammAusgabe.DefaultEntity = null;
           this.gridDiagrammAusgabe.DefaultEntity2 = null;
           this.gridDiagrammAusgabe.Images.Add(((global::System.Drawing.Image)(resources.GetObject("gridDiagrammAusgabe.Images"))));
           this.gridDiagrammAusgabe.KatalogdefinitionTabelle = null;
           this.gridDiagrammAusgabe.Name = "gridDiagrammAusgabe";
           this.gridDiagrammAusgabe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
           this.gridDiagrammAusgabe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
           this.gridDiagrammAusgabe.PreviewInfo.ZoomFactor = 75D;
           this.gridDiagrammAusgabe.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
           this.gridDiagrammAusgabe.PrintInfo.MeasurementPrinterName = null;
           this.gridDiagrammAusgabe.PropBag = resources.GetString("gridDiagrammAusgabe.PropBag");
           this.gridDiagrammAusgabe.ShowObjectType = false;
           this.gridDiagrammAusgabe.ShowState = false;
           this.gridDiagrammAusgabe.Tag = "DoSetEnable";
           this.toolTip1.SetToolTip(this.gridDiagrammAusgabe, resources.GetString("gridDiagrammAusgabe.ToolTip"));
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
           this.btnSimulation.Tag = "DoSetEnable";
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
           // btnVerteiltesRechnen
           // 
           resources.ApplyResources(this.btnVerteiltesRechnen, "btnVerteiltesRechnen");
           this.btnVerteiltesRechnen.Name = "btnVerteiltesRechnen";
           this.toolTip1.SetToolTip(this.btnVerteiltesRechnen, resources.GetString("btnVerteiltesRechnen.ToolTip"));
           this.btnVerteiltesRechnen.UseVisualStyleBackColor = true;
           this.btnVerteiltesRechnen.Click += new System.EventHandler(this.btnVerteiltesRechnen_Click);
           // 
           // imageFileButton
           // 
           this.imageFileButton.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth8Bit;
           this.imageFileButton.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFileButton.ImageStream")));
           this.imageFileButton.TransparentColor = System.Drawing.Color.Transparent;
           this.imageFileButton.Images.SetKeyName(0, "FileButtonX.PNG");
           // 
           // FrmExtranParametersatz
           // 
           resources.ApplyResources(this, "$this");
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
           this.Controls.Add(this.btnVerteiltesRechnen);
           this.Controls.Add(this.btnKombSimulation);
           this.Controls.Add(this.btnResult);
           this.Controls.Add(this.tabControl1);
           this.Controls.Add(this.btnSimulation);
           this.Controls.Add(this.ucRechenlaufKopf1);
           this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
           this.Name = "FrmExtranParametersatz";
           this.Controls.SetChildIndex(this.bindingNavigator1, 0);
           this.Controls.SetChildIndex(this.ucRechenlaufKopf1, 0);
           this.Controls.SetChildIndex(this.btnSimulation, 0);
           this.Controls.SetChildIndex(this.tabControl1, 0);
           this.Controls.SetChildIndex(this.btnResult, 0);
           this.Controls.SetChildIndex(this.btnKombSimulation, 0);
           this.Controls.SetChildIndex(this.btnVerteiltesRechnen, 0);
           ((global::System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
           this.tabControl1.ResumeLayout(false);
           this.tabSimulation.ResumeLayout(false);
           this.tabSimulation.PerformLayout();
           this.grpTrockenwetterzufluss.ResumeLayout(false);
           this.grpTrockenwetterzufluss.PerformLayout();
           this.gbSchmutzwasserabfluss.ResumeLayout(false);
           this.gbSchmutzwasserabfluss.PerformLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
           this.grpOberflaechenzufluss.ResumeLayout(false);
           this.grpOberflaechenzufluss.PerformLayout();
           this.tabBelastung.ResumeLayout(false);
           this.tabBelastung.PerformLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridTeilnetzVorlage)).EndInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridTeilnetz)).EndInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridWellendatei)).EndInit();
           this.cmnuWellendatei.ResumeLayout(false);
           this.tabTrockenwetter.ResumeLayout(false);
           this.gbAbbruchkriterienVorlauf.ResumeLayout(false);
           this.gbTrockenwetterzeitschritt.ResumeLayout(false);
           this.gbTrockenwetterzeitschritt.PerformLayout();
           this.tabEinstau.ResumeLayout(false);
           this.tabAlgorithmus.ResumeLayout(false);
           this.tabAlgorithmus.PerformLayout();
           this.evdaniaPropertyPanel1.ResumeLayout(false);
           this.evdaniaPropertyPanel1.PerformLayout();
           this.ucZeitschrittRohrverlaengerung.ResumeLayout(false);
           this.ucZeitschrittRohrverlaengerung.PerformLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.tbZeitschrittRohrverlaengerung)).EndInit();
           this.ucMindesthaltungslaenge.ResumeLayout(false);
           this.ucMindesthaltungslaenge.PerformLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.tbMindesthaltungslaenge)).EndInit();
           this.tabErgebnisausgabe.ResumeLayout(false);
           this.tabLaufendeAusgabe.ResumeLayout(false);
           this.tabLaufendeAusgabe.PerformLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridLaufendeAusgabeVorlage)).EndInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridLaufendeAusgabe)).EndInit();
           this.tabAusgabeDiagramme.ResumeLayout(false);
           this.tabAusgabeDiagramme.PerformLayout();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridDiagrammAusgabeVorlage)).EndInit();
           ((global::System.ComponentModel.ISupportInitialize)(this.gridDiagrammAusgabe)).EndInit();
           this.ResumeLayout(false);
           this.PerformLayout();

      }

      #endregion


   }
}
