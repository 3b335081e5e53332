namespace Evdania.HE_Editor.Core
{
    partial class FrmAbflussParameter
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbflussParameter));
            this.abflussParameterDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageAbflussparameter = new System.Windows.Forms.TabPage();
            this.ucBemessungsregenspende = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbExpertenmodus = new System.Windows.Forms.GroupBox();
            this.ucSpeicherkonstanteKonstant2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSpeicherkonstanteMax2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucCharRegenspende2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSpeicherkonstanteMin2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSpeicherkonstanteMin = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSpeicherkonstanteMax = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSpeicherkonstanteKonstant = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucCharRegenspende = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbStartwerte = new System.Windows.Forms.GroupBox();
            this.lblPro4 = new System.Windows.Forms.Label();
            this.ucMuldenauffuellgradStart = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBenetzungSpeicherStart = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbAbflFlaeche = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ucDauerverlust2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblPro3 = new System.Windows.Forms.Label();
            this.lblPro2 = new System.Windows.Forms.Label();
            this.lblPro1 = new System.Windows.Forms.Label();
            this.ucAbflussbeiwertEnde = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbflussbeiwertAnfang = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbVerluste = new System.Windows.Forms.GroupBox();
            this.ucMuldenverlust = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBenetzgsverlust = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucJahresgangVerluste = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBodenklasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabAbflussSchneeschmelze = new System.Windows.Forms.TabPage();
            this.lblAnteilAusSystem = new System.Windows.Forms.Label();
            this.lblRaeumbarerAntel = new System.Windows.Forms.Label();
            this.ucPlowableFraction = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblAnteilSchmelzwasser = new System.Windows.Forms.Label();
            this.lblAnteilAufUndFlaechen = new System.Windows.Forms.Label();
            this.AbflussSnowGrid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.ucMeltFrac = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucImpFrac = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucWatershedFraction = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDepthSnow = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabStoffe = new System.Windows.Forms.TabPage();
            this.gridStoffe = new Evdania.Gui.Forms.EvdaniaGrid();
            this.mnuStoffKontext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuReset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResetAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageFlaechen = new System.Windows.Forms.TabPage();
            this.evdaniaRefGridFlaechen = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.abflussSnowTableBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.abflussSnowTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.stoffBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.plowableListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.frmAbflussParameterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abflussParameterDOBindingSource)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageAbflussparameter.SuspendLayout();
            this.gbExpertenmodus.SuspendLayout();
            this.gbStartwerte.SuspendLayout();
            this.gbAbflFlaeche.SuspendLayout();
            this.gbVerluste.SuspendLayout();
            this.tabAbflussSchneeschmelze.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AbflussSnowGrid)).BeginInit();
            this.tabStoffe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).BeginInit();
            this.mnuStoffKontext.SuspendLayout();
            this.tabPageFlaechen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridFlaechen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abflussSnowTableBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abflussSnowTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stoffBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plowableListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmAbflussParameterBindingSource)).BeginInit();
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
            // abflussParameterDOBindingSource
            // 
            this.abflussParameterDOBindingSource.DataSource = typeof(global::Evdania.Extran.Data.DataObjects.AbflussParameterDO);
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageAbflussparameter);
            this.tabControl1.Controls.Add(this.tabAbflussSchneeschmelze);
            this.tabControl1.Controls.Add(this.tabStoffe);
            this.tabControl1.Controls.Add(this.tabPageFlaechen);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageAbflussparameter
            // 
            this.tabPageAbflussparameter.Controls.Add(this.ucBemessungsregenspende);
            this.tabPageAbflussparameter.Controls.Add(this.gbExpertenmodus);
            this.tabPageAbflussparameter.Controls.Add(this.gbStartwerte);
            this.tabPageAbflussparameter.Controls.Add(this.gbAbflFlaeche);
            this.tabPageAbflussparameter.Controls.Add(this.gbVerluste);
            this.tabPageAbflussparameter.Controls.Add(this.ucJahresgangVerluste);
            this.tabPageAbflussparameter.Controls.Add(this.ucTyp);
            this.tabPageAbflussparameter.Controls.Add(this.ucBodenklasse);
            resources.ApplyResources(this.tabPageAbflussparameter, "tabPageAbflussparameter");
            this.tabPageAbflussparameter.Name = "tabPageAbflussparameter";
            this.tabPageAbflussparameter.UseVisualStyleBackColor = true;
            // 
            // ucBemessungsregenspende
            // 
            this.ucBemessungsregenspende.ControlPosition = 150;
            this.ucBemessungsregenspende.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "Bemessungsregenspende", true));
            this.ucBemessungsregenspende.DataMember = "Bemessungsregenspende";
            resources.ApplyResources(this.ucBemessungsregenspende, "ucBemessungsregenspende");
            this.ucBemessungsregenspende.DisplayNameLabel = "Bemessungsregenspende";
            this.ucBemessungsregenspende.FillComboWithChild = false;
            this.ucBemessungsregenspende.GesamteBreite = false;
            this.ucBemessungsregenspende.IndexDataControl = 1;
            this.ucBemessungsregenspende.IstDateinameExport = false;
            this.ucBemessungsregenspende.IstDateinameImport = false;
            this.ucBemessungsregenspende.Isy_DisplayMember = "WertBedeutung";
            this.ucBemessungsregenspende.Isy_Nullable = true;
            this.ucBemessungsregenspende.Isy_TypeName = null;
            this.ucBemessungsregenspende.Isy_ValueMember = null;
            this.ucBemessungsregenspende.KeineEinheit = false;
            this.ucBemessungsregenspende.Multiline = false;
            this.ucBemessungsregenspende.Name = "ucBemessungsregenspende";
            this.ucBemessungsregenspende.RefCombo_EntityInListCondition = null;
            this.ucBemessungsregenspende.ReferenzAlsCombobox = false;
            this.ucBemessungsregenspende.ReferenzAlsComboboxNullable = false;
            this.ucBemessungsregenspende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBemessungsregenspende.StringAlsCombobox = false;
            this.ucBemessungsregenspende.UseCompatibleTextRendering = false;
            // 
            // gbExpertenmodus
            // 
            this.gbExpertenmodus.Controls.Add(this.ucSpeicherkonstanteKonstant2);
            this.gbExpertenmodus.Controls.Add(this.ucSpeicherkonstanteMax2);
            this.gbExpertenmodus.Controls.Add(this.ucCharRegenspende2);
            this.gbExpertenmodus.Controls.Add(this.ucSpeicherkonstanteMin2);
            this.gbExpertenmodus.Controls.Add(this.ucSpeicherkonstanteMin);
            this.gbExpertenmodus.Controls.Add(this.ucSpeicherkonstanteMax);
            this.gbExpertenmodus.Controls.Add(this.ucSpeicherkonstanteKonstant);
            this.gbExpertenmodus.Controls.Add(this.ucCharRegenspende);
            resources.ApplyResources(this.gbExpertenmodus, "gbExpertenmodus");
            this.gbExpertenmodus.Name = "gbExpertenmodus";
            this.gbExpertenmodus.TabStop = false;
            // 
            // ucSpeicherkonstanteKonstant2
            // 
            this.ucSpeicherkonstanteKonstant2.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteKonstant2", true));
            this.ucSpeicherkonstanteKonstant2.DataMember = "SpeicherkonstanteKonstant2";
            resources.ApplyResources(this.ucSpeicherkonstanteKonstant2, "ucSpeicherkonstanteKonstant2");
            this.ucSpeicherkonstanteKonstant2.DisplayNameLabel = "Speicherkonstante konstant 2";
            this.ucSpeicherkonstanteKonstant2.FillComboWithChild = false;
            this.ucSpeicherkonstanteKonstant2.GesamteBreite = false;
            this.ucSpeicherkonstanteKonstant2.IndexDataControl = 5;
            this.ucSpeicherkonstanteKonstant2.IstDateinameExport = false;
            this.ucSpeicherkonstanteKonstant2.IstDateinameImport = false;
            this.ucSpeicherkonstanteKonstant2.Isy_DisplayMember = "WertBedeutung";
            this.ucSpeicherkonstanteKonstant2.Isy_Nullable = true;
            this.ucSpeicherkonstanteKonstant2.Isy_TypeName = null;
            this.ucSpeicherkonstanteKonstant2.Isy_ValueMember = null;
            this.ucSpeicherkonstanteKonstant2.KeineEinheit = false;
            this.ucSpeicherkonstanteKonstant2.Multiline = false;
            this.ucSpeicherkonstanteKonstant2.Name = "ucSpeicherkonstanteKonstant2";
            this.ucSpeicherkonstanteKonstant2.RefCombo_EntityInListCondition = null;
            this.ucSpeicherkonstanteKonstant2.ReferenzAlsCombobox = false;
            this.ucSpeicherkonstanteKonstant2.ReferenzAlsComboboxNullable = false;
            this.ucSpeicherkonstanteKonstant2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSpeicherkonstanteKonstant2.StringAlsCombobox = false;
            this.ucSpeicherkonstanteKonstant2.UseCompatibleTextRendering = false;
            // 
            // ucSpeicherkonstanteMax2
            // 
            this.ucSpeicherkonstanteMax2.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteMax2", true));
            this.ucSpeicherkonstanteMax2.DataMember = "SpeicherkonstanteMax2";
            resources.ApplyResources(this.ucSpeicherkonstanteMax2, "ucSpeicherkonstanteMax2");
            this.ucSpeicherkonstanteMax2.DisplayNameLabel = "Faktor  Speicherkonstante 2 Max";
            this.ucSpeicherkonstanteMax2.FillComboWithChild = false;
            this.ucSpeicherkonstanteMax2.GesamteBreite = false;
            this.ucSpeicherkonstanteMax2.IndexDataControl = 5;
            this.ucSpeicherkonstanteMax2.IstDateinameExport = false;
            this.ucSpeicherkonstanteMax2.IstDateinameImport = false;
            this.ucSpeicherkonstanteMax2.Isy_DisplayMember = "WertBedeutung";
            this.ucSpeicherkonstanteMax2.Isy_Nullable = true;
            this.ucSpeicherkonstanteMax2.Isy_TypeName = null;
            this.ucSpeicherkonstanteMax2.Isy_ValueMember = null;
            this.ucSpeicherkonstanteMax2.KeineEinheit = false;
            this.ucSpeicherkonstanteMax2.Multiline = false;
            this.ucSpeicherkonstanteMax2.Name = "ucSpeicherkonstanteMax2";
            this.ucSpeicherkonstanteMax2.RefCombo_EntityInListCondition = null;
            this.ucSpeicherkonstanteMax2.ReferenzAlsCombobox = false;
            this.ucSpeicherkonstanteMax2.ReferenzAlsComboboxNullable = false;
            this.ucSpeicherkonstanteMax2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSpeicherkonstanteMax2.StringAlsCombobox = false;
            this.ucSpeicherkonstanteMax2.UseCompatibleTextRendering = false;
            // 
            // ucCharRegenspende2
            // 
            this.ucCharRegenspende2.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "CharakteristischeRegenspende2", true));
            this.ucCharRegenspende2.DataMember = "CharakteristischeRegenspende2";
            resources.ApplyResources(this.ucCharRegenspende2, "ucCharRegenspende2");
            this.ucCharRegenspende2.DisplayNameLabel = "Charakteristische Regenspende 2";
            this.ucCharRegenspende2.FillComboWithChild = false;
            this.ucCharRegenspende2.GesamteBreite = false;
            this.ucCharRegenspende2.IndexDataControl = 5;
            this.ucCharRegenspende2.IstDateinameExport = false;
            this.ucCharRegenspende2.IstDateinameImport = false;
            this.ucCharRegenspende2.Isy_DisplayMember = "WertBedeutung";
            this.ucCharRegenspende2.Isy_Nullable = true;
            this.ucCharRegenspende2.Isy_TypeName = null;
            this.ucCharRegenspende2.Isy_ValueMember = null;
            this.ucCharRegenspende2.KeineEinheit = false;
            this.ucCharRegenspende2.Multiline = false;
            this.ucCharRegenspende2.Name = "ucCharRegenspende2";
            this.ucCharRegenspende2.RefCombo_EntityInListCondition = null;
            this.ucCharRegenspende2.ReferenzAlsCombobox = false;
            this.ucCharRegenspende2.ReferenzAlsComboboxNullable = false;
            this.ucCharRegenspende2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucCharRegenspende2.StringAlsCombobox = false;
            this.ucCharRegenspende2.UseCompatibleTextRendering = false;
            // 
            // ucSpeicherkonstanteMin2
            // 
            this.ucSpeicherkonstanteMin2.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteMin2", true));
            this.ucSpeicherkonstanteMin2.DataMember = "SpeicherkonstanteMin2";
            resources.ApplyResources(this.ucSpeicherkonstanteMin2, "ucSpeicherkonstanteMin2");
            this.ucSpeicherkonstanteMin2.DisplayNameLabel = "Faktor Speicherkonstante 2 Min";
            this.ucSpeicherkonstanteMin2.FillComboWithChild = false;
            this.ucSpeicherkonstanteMin2.GesamteBreite = false;
            this.ucSpeicherkonstanteMin2.IndexDataControl = 5;
            this.ucSpeicherkonstanteMin2.IstDateinameExport = false;
            this.ucSpeicherkonstanteMin2.IstDateinameImport = false;
            this.ucSpeicherkonstanteMin2.Isy_DisplayMember = "WertBedeutung";
            this.ucSpeicherkonstanteMin2.Isy_Nullable = true;
            this.ucSpeicherkonstanteMin2.Isy_TypeName = null;
            this.ucSpeicherkonstanteMin2.Isy_ValueMember = null;
            this.ucSpeicherkonstanteMin2.KeineEinheit = false;
            this.ucSpeicherkonstanteMin2.Multiline = false;
            this.ucSpeicherkonstanteMin2.Name = "ucSpeicherkonstanteMin2";
            this.ucSpeicherkonstanteMin2.RefCombo_EntityInListCondition = null;
            this.ucSpeicherkonstanteMin2.ReferenzAlsCombobox = false;
            this.ucSpeicherkonstanteMin2.ReferenzAlsComboboxNullable = false;
            this.ucSpeicherkonstanteMin2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSpeicherkonstanteMin2.StringAlsCombobox = false;
            this.ucSpeicherkonstanteMin2.UseCompatibleTextRendering = false;
            // 
            // ucSpeicherkonstanteMin
            // 
            this.ucSpeicherkonstanteMin.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteMin", true));
            this.ucSpeicherkonstanteMin.DataMember = "SpeicherkonstanteMin";
            resources.ApplyResources(this.ucSpeicherkonstanteMin, "ucSpeicherkonstanteMin");
            this.ucSpeicherkonstanteMin.DisplayNameLabel = "Faktor Speicherkonstante 1 Min";
            this.ucSpeicherkonstanteMin.FillComboWithChild = false;
            this.ucSpeicherkonstanteMin.GesamteBreite = false;
            this.ucSpeicherkonstanteMin.IndexDataControl = 5;
            this.ucSpeicherkonstanteMin.IstDateinameExport = false;
            this.ucSpeicherkonstanteMin.IstDateinameImport = false;
            this.ucSpeicherkonstanteMin.Isy_DisplayMember = "WertBedeutung";
            this.ucSpeicherkonstanteMin.Isy_Nullable = true;
            this.ucSpeicherkonstanteMin.Isy_TypeName = null;
            this.ucSpeicherkonstanteMin.Isy_ValueMember = null;
            this.ucSpeicherkonstanteMin.KeineEinheit = false;
            this.ucSpeicherkonstanteMin.Multiline = false;
            this.ucSpeicherkonstanteMin.Name = "ucSpeicherkonstanteMin";
            this.ucSpeicherkonstanteMin.RefCombo_EntityInListCondition = null;
            this.ucSpeicherkonstanteMin.ReferenzAlsCombobox = false;
            this.ucSpeicherkonstanteMin.ReferenzAlsComboboxNullable = false;
            this.ucSpeicherkonstanteMin.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSpeicherkonstanteMin.StringAlsCombobox = false;
            this.ucSpeicherkonstanteMin.UseCompatibleTextRendering = false;
            // 
            // ucSpeicherkonstanteMax
            // 
            this.ucSpeicherkonstanteMax.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteMax", true));
            this.ucSpeicherkonstanteMax.DataMember = "SpeicherkonstanteMax";
            resources.ApplyResources(this.ucSpeicherkonstanteMax, "ucSpeicherkonstanteMax");
            this.ucSpeicherkonstanteMax.DisplayNameLabel = "Faktor Speicherkonstante 1 Max";
            this.ucSpeicherkonstanteMax.FillComboWithChild = false;
            this.ucSpeicherkonstanteMax.GesamteBreite = false;
            this.ucSpeicherkonstanteMax.IndexDataControl = 5;
            this.ucSpeicherkonstanteMax.IstDateinameExport = false;
            this.ucSpeicherkonstanteMax.IstDateinameImport = false;
            this.ucSpeicherkonstanteMax.Isy_DisplayMember = "WertBedeutung";
            this.ucSpeicherkonstanteMax.Isy_Nullable = true;
            this.ucSpeicherkonstanteMax.Isy_TypeName = null;
            this.ucSpeicherkonstanteMax.Isy_ValueMember = null;
            this.ucSpeicherkonstanteMax.KeineEinheit = false;
            this.ucSpeicherkonstanteMax.Multiline = false;
            this.ucSpeicherkonstanteMax.Name = "ucSpeicherkonstanteMax";
            this.ucSpeicherkonstanteMax.RefCombo_EntityInListCondition = null;
            this.ucSpeicherkonstanteMax.ReferenzAlsCombobox = false;
            this.ucSpeicherkonstanteMax.ReferenzAlsComboboxNullable = false;
            this.ucSpeicherkonstanteMax.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSpeicherkonstanteMax.StringAlsCombobox = false;
            this.ucSpeicherkonstanteMax.UseCompatibleTextRendering = false;
            // 
            // ucSpeicherkonstanteKonstant
            // 
            this.ucSpeicherkonstanteKonstant.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteKonstant", true));
            this.ucSpeicherkonstanteKonstant.DataMember = "SpeicherkonstanteKonstant";
            resources.ApplyResources(this.ucSpeicherkonstanteKonstant, "ucSpeicherkonstanteKonstant");
            this.ucSpeicherkonstanteKonstant.DisplayNameLabel = "Speicherkonstante konstant 1";
            this.ucSpeicherkonstanteKonstant.FillComboWithChild = false;
            this.ucSpeicherkonstanteKonstant.GesamteBreite = false;
            this.ucSpeicherkonstanteKonstant.IndexDataControl = 5;
            this.ucSpeicherkonstanteKonstant.IstDateinameExport = false;
            this.ucSpeicherkonstanteKonstant.IstDateinameImport = false;
            this.ucSpeicherkonstanteKonstant.Isy_DisplayMember = "WertBedeutung";
            this.ucSpeicherkonstanteKonstant.Isy_Nullable = true;
            this.ucSpeicherkonstanteKonstant.Isy_TypeName = null;
            this.ucSpeicherkonstanteKonstant.Isy_ValueMember = null;
            this.ucSpeicherkonstanteKonstant.KeineEinheit = false;
            this.ucSpeicherkonstanteKonstant.Multiline = false;
            this.ucSpeicherkonstanteKonstant.Name = "ucSpeicherkonstanteKonstant";
            this.ucSpeicherkonstanteKonstant.RefCombo_EntityInListCondition = null;
            this.ucSpeicherkonstanteKonstant.ReferenzAlsCombobox = false;
            this.ucSpeicherkonstanteKonstant.ReferenzAlsComboboxNullable = false;
            this.ucSpeicherkonstanteKonstant.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSpeicherkonstanteKonstant.StringAlsCombobox = false;
            this.ucSpeicherkonstanteKonstant.UseCompatibleTextRendering = false;
            // 
            // ucCharRegenspende
            // 
            this.ucCharRegenspende.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "CharakteristischeRegenspende", true));
            this.ucCharRegenspende.DataMember = "CharakteristischeRegenspende";
            resources.ApplyResources(this.ucCharRegenspende, "ucCharRegenspende");
            this.ucCharRegenspende.DisplayNameLabel = "Charakteristische Regenspende 1";
            this.ucCharRegenspende.FillComboWithChild = false;
            this.ucCharRegenspende.GesamteBreite = false;
            this.ucCharRegenspende.IndexDataControl = 5;
            this.ucCharRegenspende.IstDateinameExport = false;
            this.ucCharRegenspende.IstDateinameImport = false;
            this.ucCharRegenspende.Isy_DisplayMember = "WertBedeutung";
            this.ucCharRegenspende.Isy_Nullable = true;
            this.ucCharRegenspende.Isy_TypeName = null;
            this.ucCharRegenspende.Isy_ValueMember = null;
            this.ucCharRegenspende.KeineEinheit = false;
            this.ucCharRegenspende.Multiline = false;
            this.ucCharRegenspende.Name = "ucCharRegenspende";
            this.ucCharRegenspende.RefCombo_EntityInListCondition = null;
            this.ucCharRegenspende.ReferenzAlsCombobox = false;
            this.ucCharRegenspende.ReferenzAlsComboboxNullable = false;
            this.ucCharRegenspende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucCharRegenspende.StringAlsCombobox = false;
            this.ucCharRegenspende.UseCompatibleTextRendering = false;
            // 
            // gbStartwerte
            // 
            this.gbStartwerte.Controls.Add(this.lblPro4);
            this.gbStartwerte.Controls.Add(this.ucMuldenauffuellgradStart);
            this.gbStartwerte.Controls.Add(this.ucBenetzungSpeicherStart);
            resources.ApplyResources(this.gbStartwerte, "gbStartwerte");
            this.gbStartwerte.Name = "gbStartwerte";
            this.gbStartwerte.TabStop = false;
            // 
            // lblPro4
            // 
            resources.ApplyResources(this.lblPro4, "lblPro4");
            this.lblPro4.Name = "lblPro4";
            // 
            // ucMuldenauffuellgradStart
            // 
            this.ucMuldenauffuellgradStart.DataMember = "MuldenauffuellgradStartProzent";
            resources.ApplyResources(this.ucMuldenauffuellgradStart, "ucMuldenauffuellgradStart");
            this.ucMuldenauffuellgradStart.DisplayNameLabel = "Muldenauffüllgrad";
            this.ucMuldenauffuellgradStart.FillComboWithChild = false;
            this.ucMuldenauffuellgradStart.GesamteBreite = false;
            this.ucMuldenauffuellgradStart.IndexDataControl = 4;
            this.ucMuldenauffuellgradStart.IstDateinameExport = false;
            this.ucMuldenauffuellgradStart.IstDateinameImport = false;
            this.ucMuldenauffuellgradStart.Isy_DisplayMember = "WertBedeutung";
            this.ucMuldenauffuellgradStart.Isy_Nullable = true;
            this.ucMuldenauffuellgradStart.Isy_TypeName = null;
            this.ucMuldenauffuellgradStart.Isy_ValueMember = null;
            this.ucMuldenauffuellgradStart.KeineEinheit = false;
            this.ucMuldenauffuellgradStart.Multiline = false;
            this.ucMuldenauffuellgradStart.Name = "ucMuldenauffuellgradStart";
            this.ucMuldenauffuellgradStart.RefCombo_EntityInListCondition = null;
            this.ucMuldenauffuellgradStart.ReferenzAlsCombobox = false;
            this.ucMuldenauffuellgradStart.ReferenzAlsComboboxNullable = false;
            this.ucMuldenauffuellgradStart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMuldenauffuellgradStart.StringAlsCombobox = false;
            this.ucMuldenauffuellgradStart.UseCompatibleTextRendering = false;
            // 
            // ucBenetzungSpeicherStart
            // 
            this.ucBenetzungSpeicherStart.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "BenetzungSpeicherStart", true));
            this.ucBenetzungSpeicherStart.DataMember = "BenetzungSpeicherStart";
            resources.ApplyResources(this.ucBenetzungSpeicherStart, "ucBenetzungSpeicherStart");
            this.ucBenetzungSpeicherStart.DisplayNameLabel = "Benetzungsspeicher";
            this.ucBenetzungSpeicherStart.FillComboWithChild = false;
            this.ucBenetzungSpeicherStart.GesamteBreite = false;
            this.ucBenetzungSpeicherStart.IndexDataControl = 4;
            this.ucBenetzungSpeicherStart.IstDateinameExport = false;
            this.ucBenetzungSpeicherStart.IstDateinameImport = false;
            this.ucBenetzungSpeicherStart.Isy_DisplayMember = "WertBedeutung";
            this.ucBenetzungSpeicherStart.Isy_Nullable = true;
            this.ucBenetzungSpeicherStart.Isy_TypeName = null;
            this.ucBenetzungSpeicherStart.Isy_ValueMember = null;
            this.ucBenetzungSpeicherStart.KeineEinheit = false;
            this.ucBenetzungSpeicherStart.Multiline = false;
            this.ucBenetzungSpeicherStart.Name = "ucBenetzungSpeicherStart";
            this.ucBenetzungSpeicherStart.RefCombo_EntityInListCondition = null;
            this.ucBenetzungSpeicherStart.ReferenzAlsCombobox = false;
            this.ucBenetzungSpeicherStart.ReferenzAlsComboboxNullable = false;
            this.ucBenetzungSpeicherStart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBenetzungSpeicherStart.StringAlsCombobox = false;
            this.ucBenetzungSpeicherStart.UseCompatibleTextRendering = false;
            // 
            // gbAbflFlaeche
            // 
            this.gbAbflFlaeche.Controls.Add(this.label1);
            this.gbAbflFlaeche.Controls.Add(this.ucDauerverlust2);
            this.gbAbflFlaeche.Controls.Add(this.lblPro3);
            this.gbAbflFlaeche.Controls.Add(this.lblPro2);
            this.gbAbflFlaeche.Controls.Add(this.lblPro1);
            this.gbAbflFlaeche.Controls.Add(this.ucAbflussbeiwertEnde);
            this.gbAbflFlaeche.Controls.Add(this.ucAbflussbeiwertAnfang);
            resources.ApplyResources(this.gbAbflFlaeche, "gbAbflFlaeche");
            this.gbAbflFlaeche.Name = "gbAbflFlaeche";
            this.gbAbflFlaeche.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucDauerverlust2
            // 
            this.ucDauerverlust2.DataMember = "Dauerverlust";
            resources.ApplyResources(this.ucDauerverlust2, "ucDauerverlust2");
            this.ucDauerverlust2.DisplayNameLabel = "Dauerverlust";
            this.ucDauerverlust2.FillComboWithChild = false;
            this.ucDauerverlust2.GesamteBreite = false;
            this.ucDauerverlust2.IndexDataControl = 4;
            this.ucDauerverlust2.IstDateinameExport = false;
            this.ucDauerverlust2.IstDateinameImport = false;
            this.ucDauerverlust2.Isy_DisplayMember = "WertBedeutung";
            this.ucDauerverlust2.Isy_Nullable = true;
            this.ucDauerverlust2.Isy_TypeName = null;
            this.ucDauerverlust2.Isy_ValueMember = null;
            this.ucDauerverlust2.KeineEinheit = false;
            this.ucDauerverlust2.Multiline = false;
            this.ucDauerverlust2.Name = "ucDauerverlust2";
            this.ucDauerverlust2.RefCombo_EntityInListCondition = null;
            this.ucDauerverlust2.ReferenzAlsCombobox = false;
            this.ucDauerverlust2.ReferenzAlsComboboxNullable = false;
            this.ucDauerverlust2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDauerverlust2.StringAlsCombobox = false;
            this.ucDauerverlust2.UseCompatibleTextRendering = false;
            // 
            // lblPro3
            // 
            resources.ApplyResources(this.lblPro3, "lblPro3");
            this.lblPro3.Name = "lblPro3";
            // 
            // lblPro2
            // 
            resources.ApplyResources(this.lblPro2, "lblPro2");
            this.lblPro2.Name = "lblPro2";
            // 
            // lblPro1
            // 
            resources.ApplyResources(this.lblPro1, "lblPro1");
            this.lblPro1.Name = "lblPro1";
            // 
            // ucAbflussbeiwertEnde
            // 
            this.ucAbflussbeiwertEnde.DataMember = "AbflussbeiwertEndeProzent";
            resources.ApplyResources(this.ucAbflussbeiwertEnde, "ucAbflussbeiwertEnde");
            this.ucAbflussbeiwertEnde.DisplayNameLabel = "Endabflussbeiwert";
            this.ucAbflussbeiwertEnde.FillComboWithChild = false;
            this.ucAbflussbeiwertEnde.GesamteBreite = false;
            this.ucAbflussbeiwertEnde.IndexDataControl = 4;
            this.ucAbflussbeiwertEnde.IstDateinameExport = false;
            this.ucAbflussbeiwertEnde.IstDateinameImport = false;
            this.ucAbflussbeiwertEnde.Isy_DisplayMember = "WertBedeutung";
            this.ucAbflussbeiwertEnde.Isy_Nullable = true;
            this.ucAbflussbeiwertEnde.Isy_TypeName = null;
            this.ucAbflussbeiwertEnde.Isy_ValueMember = null;
            this.ucAbflussbeiwertEnde.KeineEinheit = false;
            this.ucAbflussbeiwertEnde.Multiline = false;
            this.ucAbflussbeiwertEnde.Name = "ucAbflussbeiwertEnde";
            this.ucAbflussbeiwertEnde.RefCombo_EntityInListCondition = null;
            this.ucAbflussbeiwertEnde.ReferenzAlsCombobox = false;
            this.ucAbflussbeiwertEnde.ReferenzAlsComboboxNullable = false;
            this.ucAbflussbeiwertEnde.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbflussbeiwertEnde.StringAlsCombobox = false;
            this.ucAbflussbeiwertEnde.UseCompatibleTextRendering = false;
            // 
            // ucAbflussbeiwertAnfang
            // 
            this.ucAbflussbeiwertAnfang.DataMember = "AbflussbeiwertAnfangProzent";
            resources.ApplyResources(this.ucAbflussbeiwertAnfang, "ucAbflussbeiwertAnfang");
            this.ucAbflussbeiwertAnfang.DisplayNameLabel = "Anfangsabflussbeiwert";
            this.ucAbflussbeiwertAnfang.FillComboWithChild = false;
            this.ucAbflussbeiwertAnfang.GesamteBreite = false;
            this.ucAbflussbeiwertAnfang.IndexDataControl = 4;
            this.ucAbflussbeiwertAnfang.IstDateinameExport = false;
            this.ucAbflussbeiwertAnfang.IstDateinameImport = false;
            this.ucAbflussbeiwertAnfang.Isy_DisplayMember = "WertBedeutung";
            this.ucAbflussbeiwertAnfang.Isy_Nullable = true;
            this.ucAbflussbeiwertAnfang.Isy_TypeName = null;
            this.ucAbflussbeiwertAnfang.Isy_ValueMember = null;
            this.ucAbflussbeiwertAnfang.KeineEinheit = false;
            this.ucAbflussbeiwertAnfang.Multiline = false;
            this.ucAbflussbeiwertAnfang.Name = "ucAbflussbeiwertAnfang";
            this.ucAbflussbeiwertAnfang.RefCombo_EntityInListCondition = null;
            this.ucAbflussbeiwertAnfang.ReferenzAlsCombobox = false;
            this.ucAbflussbeiwertAnfang.ReferenzAlsComboboxNullable = false;
            this.ucAbflussbeiwertAnfang.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbflussbeiwertAnfang.StringAlsCombobox = false;
            this.ucAbflussbeiwertAnfang.UseCompatibleTextRendering = false;
            // 
            // gbVerluste
            // 
            this.gbVerluste.Controls.Add(this.ucMuldenverlust);
            this.gbVerluste.Controls.Add(this.ucBenetzgsverlust);
            resources.ApplyResources(this.gbVerluste, "gbVerluste");
            this.gbVerluste.Name = "gbVerluste";
            this.gbVerluste.TabStop = false;
            // 
            // ucMuldenverlust
            // 
            this.ucMuldenverlust.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "Muldenverlust", true));
            this.ucMuldenverlust.DataMember = "Muldenverlust";
            resources.ApplyResources(this.ucMuldenverlust, "ucMuldenverlust");
            this.ucMuldenverlust.DisplayNameLabel = "Muldenverluste";
            this.ucMuldenverlust.FillComboWithChild = false;
            this.ucMuldenverlust.GesamteBreite = false;
            this.ucMuldenverlust.IndexDataControl = 4;
            this.ucMuldenverlust.IstDateinameExport = false;
            this.ucMuldenverlust.IstDateinameImport = false;
            this.ucMuldenverlust.Isy_DisplayMember = "WertBedeutung";
            this.ucMuldenverlust.Isy_Nullable = true;
            this.ucMuldenverlust.Isy_TypeName = null;
            this.ucMuldenverlust.Isy_ValueMember = null;
            this.ucMuldenverlust.KeineEinheit = false;
            this.ucMuldenverlust.Multiline = false;
            this.ucMuldenverlust.Name = "ucMuldenverlust";
            this.ucMuldenverlust.RefCombo_EntityInListCondition = null;
            this.ucMuldenverlust.ReferenzAlsCombobox = false;
            this.ucMuldenverlust.ReferenzAlsComboboxNullable = false;
            this.ucMuldenverlust.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMuldenverlust.StringAlsCombobox = false;
            this.ucMuldenverlust.UseCompatibleTextRendering = false;
            // 
            // ucBenetzgsverlust
            // 
            this.ucBenetzgsverlust.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "Benetzungsverlust", true));
            this.ucBenetzgsverlust.DataMember = "Benetzungsverlust";
            resources.ApplyResources(this.ucBenetzgsverlust, "ucBenetzgsverlust");
            this.ucBenetzgsverlust.DisplayNameLabel = "Benetzungsverluste";
            this.ucBenetzgsverlust.FillComboWithChild = false;
            this.ucBenetzgsverlust.GesamteBreite = false;
            this.ucBenetzgsverlust.IndexDataControl = 4;
            this.ucBenetzgsverlust.IstDateinameExport = false;
            this.ucBenetzgsverlust.IstDateinameImport = false;
            this.ucBenetzgsverlust.Isy_DisplayMember = "WertBedeutung";
            this.ucBenetzgsverlust.Isy_Nullable = true;
            this.ucBenetzgsverlust.Isy_TypeName = null;
            this.ucBenetzgsverlust.Isy_ValueMember = null;
            this.ucBenetzgsverlust.KeineEinheit = false;
            this.ucBenetzgsverlust.Multiline = false;
            this.ucBenetzgsverlust.Name = "ucBenetzgsverlust";
            this.ucBenetzgsverlust.RefCombo_EntityInListCondition = null;
            this.ucBenetzgsverlust.ReferenzAlsCombobox = false;
            this.ucBenetzgsverlust.ReferenzAlsComboboxNullable = false;
            this.ucBenetzgsverlust.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBenetzgsverlust.StringAlsCombobox = false;
            this.ucBenetzgsverlust.UseCompatibleTextRendering = false;
            // 
            // ucJahresgangVerluste
            // 
            this.ucJahresgangVerluste.ControlPosition = 150;
            this.ucJahresgangVerluste.DataMember = "JahresgangVerluste";
            resources.ApplyResources(this.ucJahresgangVerluste, "ucJahresgangVerluste");
            this.ucJahresgangVerluste.DisplayNameLabel = "JahresgangVerluste";
            this.ucJahresgangVerluste.FillComboWithChild = false;
            this.ucJahresgangVerluste.GesamteBreite = false;
            this.ucJahresgangVerluste.IndexDataControl = 1;
            this.ucJahresgangVerluste.IstDateinameExport = false;
            this.ucJahresgangVerluste.IstDateinameImport = false;
            this.ucJahresgangVerluste.Isy_DisplayMember = "WertBedeutung";
            this.ucJahresgangVerluste.Isy_Nullable = true;
            this.ucJahresgangVerluste.Isy_TypeName = null;
            this.ucJahresgangVerluste.Isy_ValueMember = null;
            this.ucJahresgangVerluste.KeineEinheit = true;
            this.ucJahresgangVerluste.Multiline = false;
            this.ucJahresgangVerluste.Name = "ucJahresgangVerluste";
            this.ucJahresgangVerluste.RefCombo_EntityInListCondition = null;
            this.ucJahresgangVerluste.ReferenzAlsCombobox = false;
            this.ucJahresgangVerluste.ReferenzAlsComboboxNullable = false;
            this.ucJahresgangVerluste.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucJahresgangVerluste.StringAlsCombobox = false;
            this.ucJahresgangVerluste.UseCompatibleTextRendering = false;
            // 
            // ucTyp
            // 
            this.ucTyp.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "Typ", true));
            this.ucTyp.DataMember = "Typ";
            resources.ApplyResources(this.ucTyp, "ucTyp");
            this.ucTyp.DisplayNameLabel = "Flächenart";
            this.ucTyp.FillComboWithChild = false;
            this.ucTyp.GesamteBreite = false;
            this.ucTyp.IndexDataControl = 4;
            this.ucTyp.IstDateinameExport = false;
            this.ucTyp.IstDateinameImport = false;
            this.ucTyp.Isy_DisplayMember = "WertBedeutung";
            this.ucTyp.Isy_Nullable = true;
            this.ucTyp.Isy_TypeName = null;
            this.ucTyp.Isy_ValueMember = null;
            this.ucTyp.KeineEinheit = false;
            this.ucTyp.Multiline = false;
            this.ucTyp.Name = "ucTyp";
            this.ucTyp.RefCombo_EntityInListCondition = null;
            this.ucTyp.ReferenzAlsCombobox = false;
            this.ucTyp.ReferenzAlsComboboxNullable = false;
            this.ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTyp.StringAlsCombobox = false;
            this.ucTyp.UseCompatibleTextRendering = false;
            // 
            // ucBodenklasse
            // 
            this.ucBodenklasse.ControlPosition = 150;
            this.ucBodenklasse.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "Bodenklasse", true));
            this.ucBodenklasse.DataMember = "Bodenklasse";
            resources.ApplyResources(this.ucBodenklasse, "ucBodenklasse");
            this.ucBodenklasse.DisplayNameLabel = "Bodenklasse";
            this.ucBodenklasse.FillComboWithChild = false;
            this.ucBodenklasse.GesamteBreite = false;
            this.ucBodenklasse.IndexDataControl = 1;
            this.ucBodenklasse.IstDateinameExport = false;
            this.ucBodenklasse.IstDateinameImport = false;
            this.ucBodenklasse.Isy_DisplayMember = "WertBedeutung";
            this.ucBodenklasse.Isy_Nullable = true;
            this.ucBodenklasse.Isy_TypeName = null;
            this.ucBodenklasse.Isy_ValueMember = null;
            this.ucBodenklasse.KeineEinheit = false;
            this.ucBodenklasse.Multiline = false;
            this.ucBodenklasse.Name = "ucBodenklasse";
            this.ucBodenklasse.RefCombo_EntityInListCondition = null;
            this.ucBodenklasse.ReferenzAlsCombobox = true;
            this.ucBodenklasse.ReferenzAlsComboboxNullable = false;
            this.ucBodenklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBodenklasse.StringAlsCombobox = false;
            this.ucBodenklasse.UseCompatibleTextRendering = false;
            // 
            // tabAbflussSchneeschmelze
            // 
            this.tabAbflussSchneeschmelze.Controls.Add(this.lblAnteilAusSystem);
            this.tabAbflussSchneeschmelze.Controls.Add(this.lblRaeumbarerAntel);
            this.tabAbflussSchneeschmelze.Controls.Add(this.ucPlowableFraction);
            this.tabAbflussSchneeschmelze.Controls.Add(this.lblAnteilSchmelzwasser);
            this.tabAbflussSchneeschmelze.Controls.Add(this.lblAnteilAufUndFlaechen);
            this.tabAbflussSchneeschmelze.Controls.Add(this.AbflussSnowGrid);
            this.tabAbflussSchneeschmelze.Controls.Add(this.ucMeltFrac);
            this.tabAbflussSchneeschmelze.Controls.Add(this.ucImpFrac);
            this.tabAbflussSchneeschmelze.Controls.Add(this.ucWatershedFraction);
            this.tabAbflussSchneeschmelze.Controls.Add(this.ucDepthSnow);
            resources.ApplyResources(this.tabAbflussSchneeschmelze, "tabAbflussSchneeschmelze");
            this.tabAbflussSchneeschmelze.Name = "tabAbflussSchneeschmelze";
            this.tabAbflussSchneeschmelze.UseVisualStyleBackColor = true;
            this.tabAbflussSchneeschmelze.Enter += new System.EventHandler(this.tabAbflussSchneeschmelze_Enter);
            // 
            // lblAnteilAusSystem
            // 
            resources.ApplyResources(this.lblAnteilAusSystem, "lblAnteilAusSystem");
            this.lblAnteilAusSystem.Name = "lblAnteilAusSystem";
            // 
            // lblRaeumbarerAntel
            // 
            resources.ApplyResources(this.lblRaeumbarerAntel, "lblRaeumbarerAntel");
            this.lblRaeumbarerAntel.Name = "lblRaeumbarerAntel";
            // 
            // ucPlowableFraction
            // 
            this.ucPlowableFraction.DataClass = "AbflussParameterDO";
            this.ucPlowableFraction.DataMember = "PlowableFractionProzent";
            resources.ApplyResources(this.ucPlowableFraction, "ucPlowableFraction");
            this.ucPlowableFraction.DisplayNameLabel = "Räumbarer Anteil";
            this.ucPlowableFraction.FillComboWithChild = false;
            this.ucPlowableFraction.GesamteBreite = false;
            this.ucPlowableFraction.IndexDataControl = 4;
            this.ucPlowableFraction.IstDateinameExport = false;
            this.ucPlowableFraction.IstDateinameImport = false;
            this.ucPlowableFraction.Isy_DisplayMember = "WertBedeutung";
            this.ucPlowableFraction.Isy_Nullable = true;
            this.ucPlowableFraction.Isy_TypeName = null;
            this.ucPlowableFraction.Isy_ValueMember = null;
            this.ucPlowableFraction.KeineEinheit = false;
            this.ucPlowableFraction.Multiline = false;
            this.ucPlowableFraction.Name = "ucPlowableFraction";
            this.ucPlowableFraction.RefCombo_EntityInListCondition = null;
            this.ucPlowableFraction.ReferenzAlsCombobox = false;
            this.ucPlowableFraction.ReferenzAlsComboboxNullable = false;
            this.ucPlowableFraction.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucPlowableFraction.StringAlsCombobox = false;
            this.ucPlowableFraction.UseCompatibleTextRendering = false;
            // 
            // lblAnteilSchmelzwasser
            // 
            resources.ApplyResources(this.lblAnteilSchmelzwasser, "lblAnteilSchmelzwasser");
            this.lblAnteilSchmelzwasser.Name = "lblAnteilSchmelzwasser";
            // 
            // lblAnteilAufUndFlaechen
            // 
            resources.ApplyResources(this.lblAnteilAufUndFlaechen, "lblAnteilAufUndFlaechen");
            this.lblAnteilAufUndFlaechen.Name = "lblAnteilAufUndFlaechen";
            // 
            // AbflussSnowGrid
            // 
            resources.ApplyResources(this.AbflussSnowGrid, "AbflussSnowGrid");
            this.AbflussSnowGrid.Images.Add(((System.Drawing.Image)(resources.GetObject("AbflussSnowGrid.Images"))));
            this.AbflussSnowGrid.Name = "AbflussSnowGrid";
            this.AbflussSnowGrid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.AbflussSnowGrid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.AbflussSnowGrid.PreviewInfo.ZoomFactor = 75D;
            this.AbflussSnowGrid.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.AbflussSnowGrid.PrintInfo.MeasurementPrinterName = null;
            this.AbflussSnowGrid.PropBag = ((string)(resources.GetObject("AbflussSnowGrid.PropBag")));
            this.AbflussSnowGrid.AfterColUpdate += new C1.Win.TrueDBGrid.ColEventHandler(this.AbflussSnowGrid_AfterColUpdate);
            // 
            // ucMeltFrac
            // 
            this.ucMeltFrac.DataClass = "AbflussParameterDO";
            this.ucMeltFrac.DataMember = "MeltFractionProzent";
            resources.ApplyResources(this.ucMeltFrac, "ucMeltFrac");
            this.ucMeltFrac.DisplayNameLabel = "Anteil Schmelzwasser";
            this.ucMeltFrac.FillComboWithChild = false;
            this.ucMeltFrac.GesamteBreite = false;
            this.ucMeltFrac.IndexDataControl = 4;
            this.ucMeltFrac.IstDateinameExport = false;
            this.ucMeltFrac.IstDateinameImport = false;
            this.ucMeltFrac.Isy_DisplayMember = "WertBedeutung";
            this.ucMeltFrac.Isy_Nullable = true;
            this.ucMeltFrac.Isy_TypeName = null;
            this.ucMeltFrac.Isy_ValueMember = null;
            this.ucMeltFrac.KeineEinheit = false;
            this.ucMeltFrac.Multiline = false;
            this.ucMeltFrac.Name = "ucMeltFrac";
            this.ucMeltFrac.RefCombo_EntityInListCondition = null;
            this.ucMeltFrac.ReferenzAlsCombobox = false;
            this.ucMeltFrac.ReferenzAlsComboboxNullable = false;
            this.ucMeltFrac.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMeltFrac.StringAlsCombobox = false;
            this.ucMeltFrac.UseCompatibleTextRendering = false;
            // 
            // ucImpFrac
            // 
            this.ucImpFrac.DataClass = "AbflussParameterDO";
            this.ucImpFrac.DataMember = "ImperviousFractionProzent";
            resources.ApplyResources(this.ucImpFrac, "ucImpFrac");
            this.ucImpFrac.DisplayNameLabel = "Anteil auf und. Flächen";
            this.ucImpFrac.FillComboWithChild = false;
            this.ucImpFrac.GesamteBreite = false;
            this.ucImpFrac.IndexDataControl = 4;
            this.ucImpFrac.IstDateinameExport = false;
            this.ucImpFrac.IstDateinameImport = false;
            this.ucImpFrac.Isy_DisplayMember = "WertBedeutung";
            this.ucImpFrac.Isy_Nullable = true;
            this.ucImpFrac.Isy_TypeName = null;
            this.ucImpFrac.Isy_ValueMember = null;
            this.ucImpFrac.KeineEinheit = false;
            this.ucImpFrac.Multiline = false;
            this.ucImpFrac.Name = "ucImpFrac";
            this.ucImpFrac.RefCombo_EntityInListCondition = null;
            this.ucImpFrac.ReferenzAlsCombobox = false;
            this.ucImpFrac.ReferenzAlsComboboxNullable = false;
            this.ucImpFrac.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucImpFrac.StringAlsCombobox = false;
            this.ucImpFrac.UseCompatibleTextRendering = false;
            // 
            // ucWatershedFraction
            // 
            this.ucWatershedFraction.DataClass = "AbflussParameterDO";
            this.ucWatershedFraction.DataMember = "WatershedFractionProzent";
            resources.ApplyResources(this.ucWatershedFraction, "ucWatershedFraction");
            this.ucWatershedFraction.DisplayNameLabel = "Anteil aus dem System";
            this.ucWatershedFraction.FillComboWithChild = false;
            this.ucWatershedFraction.GesamteBreite = false;
            this.ucWatershedFraction.IndexDataControl = 4;
            this.ucWatershedFraction.IstDateinameExport = false;
            this.ucWatershedFraction.IstDateinameImport = false;
            this.ucWatershedFraction.Isy_DisplayMember = "WertBedeutung";
            this.ucWatershedFraction.Isy_Nullable = true;
            this.ucWatershedFraction.Isy_TypeName = null;
            this.ucWatershedFraction.Isy_ValueMember = null;
            this.ucWatershedFraction.KeineEinheit = false;
            this.ucWatershedFraction.Multiline = false;
            this.ucWatershedFraction.Name = "ucWatershedFraction";
            this.ucWatershedFraction.RefCombo_EntityInListCondition = null;
            this.ucWatershedFraction.ReferenzAlsCombobox = false;
            this.ucWatershedFraction.ReferenzAlsComboboxNullable = false;
            this.ucWatershedFraction.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucWatershedFraction.StringAlsCombobox = false;
            this.ucWatershedFraction.UseCompatibleTextRendering = false;
            // 
            // ucDepthSnow
            // 
            this.ucDepthSnow.DataClass = "AbflussParameterDO";
            this.ucDepthSnow.DataMember = "DepthSnowRemoval";
            resources.ApplyResources(this.ucDepthSnow, "ucDepthSnow");
            this.ucDepthSnow.DisplayNameLabel = "Schneehöhe Räumung";
            this.ucDepthSnow.FillComboWithChild = false;
            this.ucDepthSnow.GesamteBreite = false;
            this.ucDepthSnow.IndexDataControl = 4;
            this.ucDepthSnow.IstDateinameExport = false;
            this.ucDepthSnow.IstDateinameImport = false;
            this.ucDepthSnow.Isy_DisplayMember = "WertBedeutung";
            this.ucDepthSnow.Isy_Nullable = true;
            this.ucDepthSnow.Isy_TypeName = null;
            this.ucDepthSnow.Isy_ValueMember = null;
            this.ucDepthSnow.KeineEinheit = false;
            this.ucDepthSnow.Multiline = false;
            this.ucDepthSnow.Name = "ucDepthSnow";
            this.ucDepthSnow.RefCombo_EntityInListCondition = null;
            this.ucDepthSnow.ReferenzAlsCombobox = false;
            this.ucDepthSnow.ReferenzAlsComboboxNullable = false;
            this.ucDepthSnow.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDepthSnow.StringAlsCombobox = false;
            this.ucDepthSnow.UseCompatibleTextRendering = false;
            // 
            // tabStoffe
            // 
            this.tabStoffe.Controls.Add(this.gridStoffe);
            resources.ApplyResources(this.tabStoffe, "tabStoffe");
            this.tabStoffe.Name = "tabStoffe";
            this.tabStoffe.UseVisualStyleBackColor = true;
            // 
            // gridStoffe
            // 
            resources.ApplyResources(this.gridStoffe, "gridStoffe");
            this.gridStoffe.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.gridStoffe.ContextMenuStrip = this.mnuStoffKontext;
            this.gridStoffe.DefaultEntity = null;
            this.gridStoffe.DefaultEntity2 = null;
            this.gridStoffe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStoffe.Images"))));
            this.gridStoffe.KatalogdefinitionTabelle = null;
            this.gridStoffe.Name = "gridStoffe";
            this.gridStoffe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridStoffe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridStoffe.PreviewInfo.ZoomFactor = 75D;
            this.gridStoffe.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.gridStoffe.PrintInfo.MeasurementPrinterName = null;
            this.gridStoffe.PropBag = ((string)(resources.GetObject("gridStoffe.PropBag")));
            this.gridStoffe.ShowObjectType = false;
            this.gridStoffe.ShowState = false;
            // 
            // mnuStoffKontext
            // 
            this.mnuStoffKontext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReset,
            this.mnuResetAll});
            this.mnuStoffKontext.Name = "mnuStoffKontext";
            resources.ApplyResources(this.mnuStoffKontext, "mnuStoffKontext");
            // 
            // mnuReset
            // 
            this.mnuReset.Name = "mnuReset";
            resources.ApplyResources(this.mnuReset, "mnuReset");
            this.mnuReset.Click += new System.EventHandler(this.mnuReset_Click);
            // 
            // mnuResetAll
            // 
            this.mnuResetAll.Name = "mnuResetAll";
            resources.ApplyResources(this.mnuResetAll, "mnuResetAll");
            this.mnuResetAll.Click += new System.EventHandler(this.mnuResetAll_Click);
            // 
            // tabPageFlaechen
            // 
            this.tabPageFlaechen.Controls.Add(this.evdaniaRefGridFlaechen);
            resources.ApplyResources(this.tabPageFlaechen, "tabPageFlaechen");
            this.tabPageFlaechen.Name = "tabPageFlaechen";
            this.tabPageFlaechen.UseVisualStyleBackColor = true;
            // 
            // evdaniaRefGridFlaechen
            // 
            resources.ApplyResources(this.evdaniaRefGridFlaechen, "evdaniaRefGridFlaechen");
            this.evdaniaRefGridFlaechen.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGridFlaechen.GridsDataSource = null;
            this.evdaniaRefGridFlaechen.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGridFlaechen.Images"))));
            this.evdaniaRefGridFlaechen.Name = "evdaniaRefGridFlaechen";
            this.evdaniaRefGridFlaechen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGridFlaechen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGridFlaechen.PreviewInfo.ZoomFactor = 75D;
            this.evdaniaRefGridFlaechen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.evdaniaRefGridFlaechen.PrintInfo.MeasurementPrinterName = null;
            this.evdaniaRefGridFlaechen.PropBag = ((string)(resources.GetObject("evdaniaRefGridFlaechen.PropBag")));
            // 
            // plowableListBindingSource
            // 
            this.plowableListBindingSource.DataMember = "PlowableList";
            this.plowableListBindingSource.DataSource = this.abflussParameterDOBindingSource;
            // 
            // frmAbflussParameterBindingSource
            // 
            this.frmAbflussParameterBindingSource.DataSource = typeof(Evdania.HE_Editor.Core.FrmAbflussParameter);
            // 
            // FrmAbflussParameter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmAbflussParameter";
            this.Load += new System.EventHandler(this.FrmAbflussParameter_Load);
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abflussParameterDOBindingSource)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageAbflussparameter.ResumeLayout(false);
            this.gbExpertenmodus.ResumeLayout(false);
            this.gbStartwerte.ResumeLayout(false);
            this.gbStartwerte.PerformLayout();
            this.gbAbflFlaeche.ResumeLayout(false);
            this.gbAbflFlaeche.PerformLayout();
            this.gbVerluste.ResumeLayout(false);
            this.tabAbflussSchneeschmelze.ResumeLayout(false);
            this.tabAbflussSchneeschmelze.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AbflussSnowGrid)).EndInit();
            this.tabStoffe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).EndInit();
            this.mnuStoffKontext.ResumeLayout(false);
            this.tabPageFlaechen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridFlaechen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abflussSnowTableBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abflussSnowTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stoffBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plowableListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmAbflussParameterBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource abflussParameterDOBindingSource;
        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageAbflussparameter;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTyp;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMuldenverlust;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMuldenauffuellgradStart;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBodenklasse;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBenetzgsverlust;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBenetzungSpeicherStart;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAbflussbeiwertEnde;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAbflussbeiwertAnfang;
        private System.Windows.Forms.TabPage tabPageFlaechen;
        private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGridFlaechen;
        private Evdania.Gui.Forms.EvdaniaUserControl ucJahresgangVerluste;
        private System.Windows.Forms.TabPage tabStoffe;
        private Evdania.Gui.Forms.EvdaniaGrid gridStoffe;
        private System.Windows.Forms.BindingSource stoffBindingSource;
        private System.Windows.Forms.ContextMenuStrip mnuStoffKontext;
        private System.Windows.Forms.ToolStripMenuItem mnuReset;
        private System.Windows.Forms.ToolStripMenuItem mnuResetAll;
        private System.Windows.Forms.GroupBox gbStartwerte;
        private System.Windows.Forms.GroupBox gbAbflFlaeche;
        private System.Windows.Forms.GroupBox gbVerluste;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSpeicherkonstanteKonstant2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSpeicherkonstanteMax2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucCharRegenspende2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSpeicherkonstanteMin2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSpeicherkonstanteMax;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSpeicherkonstanteKonstant;
        private Evdania.Gui.Forms.EvdaniaUserControl ucCharRegenspende;
        private System.Windows.Forms.GroupBox gbExpertenmodus;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSpeicherkonstanteMin;
        private System.Windows.Forms.Label lblPro1;
        private System.Windows.Forms.Label lblPro4;
        private System.Windows.Forms.Label lblPro3;
        private System.Windows.Forms.Label lblPro2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDauerverlust2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabAbflussSchneeschmelze;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDepthSnow;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMeltFrac;
        private Evdania.Gui.Forms.EvdaniaUserControl ucImpFrac;
        private Evdania.Gui.Forms.EvdaniaUserControl ucWatershedFraction;
        private System.Windows.Forms.BindingSource abflussSnowTableBindingSource;
        private System.Windows.Forms.BindingSource plowableListBindingSource;
        private System.Windows.Forms.BindingSource frmAbflussParameterBindingSource;
        private System.Windows.Forms.BindingSource abflussSnowTableBindingSource1;
        private Evdania.Extran.Data.DataObjects.SnowAreaTable AbflussSnow;
        private C1.Win.TrueDBGrid.C1TrueDBGrid AbflussSnowGrid;
        private System.Windows.Forms.Label lblAnteilSchmelzwasser;
        private System.Windows.Forms.Label lblAnteilAufUndFlaechen;
        private Evdania.Gui.Forms.EvdaniaUserControl ucPlowableFraction;
        private System.Windows.Forms.Label lblAnteilAusSystem;
        private System.Windows.Forms.Label lblRaeumbarerAntel;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBemessungsregenspende;
    }
}
