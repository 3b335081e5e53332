namespace Evdania.HE_Editor
{
  partial class FrmAbflussParameter
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbflussParameter));
      this.abflussParameterDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.ucNameKommentar1 = new UCNameKommentar();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPageAbflussparameter = new System.Windows.Forms.TabPage();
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
      this.lblPro3 = new System.Windows.Forms.Label();
      this.lblPro2 = new System.Windows.Forms.Label();
      this.lblPro1 = new System.Windows.Forms.Label();
      this.ucDauerverlust = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucAbflussbeiwertEnde = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucAbflussbeiwertAnfang = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.gbVerluste = new System.Windows.Forms.GroupBox();
      this.ucMuldenverlust = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucBenetzgsverlust = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucVerdunstung = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucJahresgangVerluste = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucBodenklasse = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.tabStoffe = new System.Windows.Forms.TabPage();
      this.gridStoffe = new Evdania.Gui.Forms.EvdaniaGrid();
      this.mnuStoffKontext = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuReset = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuResetAll = new System.Windows.Forms.ToolStripMenuItem();
      this.tabPageFlaechen = new System.Windows.Forms.TabPage();
      this.evdaniaRefGridFlaechen = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
      this.stoffBindingSource = new System.Windows.Forms.BindingSource(this.components);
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
      this.tabStoffe.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).BeginInit();
      this.mnuStoffKontext.SuspendLayout();
      this.tabPageFlaechen.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridFlaechen)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stoffBindingSource)).BeginInit();
      this.SuspendLayout();
      // 
      // abflussParameterDOBindingSource
      // 
      this.abflussParameterDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.AbflussParameterDO);
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
      this.ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPageAbflussparameter);
      this.tabControl1.Controls.Add(this.tabStoffe);
      this.tabControl1.Controls.Add(this.tabPageFlaechen);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // tabPageAbflussparameter
      // 
      this.tabPageAbflussparameter.Controls.Add(this.gbExpertenmodus);
      this.tabPageAbflussparameter.Controls.Add(this.gbStartwerte);
      this.tabPageAbflussparameter.Controls.Add(this.gbAbflFlaeche);
      this.tabPageAbflussparameter.Controls.Add(this.gbVerluste);
      this.tabPageAbflussparameter.Controls.Add(this.ucVerdunstung);
      this.tabPageAbflussparameter.Controls.Add(this.ucJahresgangVerluste);
      this.tabPageAbflussparameter.Controls.Add(this.ucTyp);
      this.tabPageAbflussparameter.Controls.Add(this.ucBodenklasse);
      resources.ApplyResources(this.tabPageAbflussparameter, "tabPageAbflussparameter");
      this.tabPageAbflussparameter.Name = "tabPageAbflussparameter";
      this.tabPageAbflussparameter.UseVisualStyleBackColor = true;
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
      this.ucSpeicherkonstanteKonstant2.DisplayName = null;
      this.ucSpeicherkonstanteKonstant2.FillComboWithChild = false;
      this.ucSpeicherkonstanteKonstant2.GesamteBreite = false;
      this.ucSpeicherkonstanteKonstant2.IndexDataControl = 5;
      this.ucSpeicherkonstanteKonstant2.IstDateinameExport = false;
      this.ucSpeicherkonstanteKonstant2.IstDateinameImport = false;
      this.ucSpeicherkonstanteKonstant2.KeineEinheit = false;
      resources.ApplyResources(this.ucSpeicherkonstanteKonstant2, "ucSpeicherkonstanteKonstant2");
      this.ucSpeicherkonstanteKonstant2.Multiline = false;
      this.ucSpeicherkonstanteKonstant2.Name = "ucSpeicherkonstanteKonstant2";
      this.ucSpeicherkonstanteKonstant2.RefCombo_EntityInListCondition = null;
      this.ucSpeicherkonstanteKonstant2.ReferenzAlsCombobox = false;
      this.ucSpeicherkonstanteKonstant2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucSpeicherkonstanteMax2
      // 
      this.ucSpeicherkonstanteMax2.ControlPosition = 168;
      this.ucSpeicherkonstanteMax2.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteMax2", true));
      this.ucSpeicherkonstanteMax2.DataMember = "SpeicherkonstanteMax2";
      this.ucSpeicherkonstanteMax2.DisplayName = null;
      this.ucSpeicherkonstanteMax2.FillComboWithChild = false;
      this.ucSpeicherkonstanteMax2.GesamteBreite = false;
      this.ucSpeicherkonstanteMax2.IndexDataControl = 1;
      this.ucSpeicherkonstanteMax2.IstDateinameExport = false;
      this.ucSpeicherkonstanteMax2.IstDateinameImport = false;
      this.ucSpeicherkonstanteMax2.KeineEinheit = false;
      resources.ApplyResources(this.ucSpeicherkonstanteMax2, "ucSpeicherkonstanteMax2");
      this.ucSpeicherkonstanteMax2.Multiline = false;
      this.ucSpeicherkonstanteMax2.Name = "ucSpeicherkonstanteMax2";
      this.ucSpeicherkonstanteMax2.RefCombo_EntityInListCondition = null;
      this.ucSpeicherkonstanteMax2.ReferenzAlsCombobox = false;
      this.ucSpeicherkonstanteMax2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucCharRegenspende2
      // 
      this.ucCharRegenspende2.ControlPosition = 168;
      this.ucCharRegenspende2.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "CharakteristischeRegenspende2", true));
      this.ucCharRegenspende2.DataMember = "CharakteristischeRegenspende2";
      this.ucCharRegenspende2.DisplayName = null;
      this.ucCharRegenspende2.FillComboWithChild = false;
      this.ucCharRegenspende2.GesamteBreite = false;
      this.ucCharRegenspende2.IndexDataControl = 1;
      this.ucCharRegenspende2.IstDateinameExport = false;
      this.ucCharRegenspende2.IstDateinameImport = false;
      this.ucCharRegenspende2.KeineEinheit = false;
      resources.ApplyResources(this.ucCharRegenspende2, "ucCharRegenspende2");
      this.ucCharRegenspende2.Multiline = false;
      this.ucCharRegenspende2.Name = "ucCharRegenspende2";
      this.ucCharRegenspende2.RefCombo_EntityInListCondition = null;
      this.ucCharRegenspende2.ReferenzAlsCombobox = false;
      this.ucCharRegenspende2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucSpeicherkonstanteMin2
      // 
      this.ucSpeicherkonstanteMin2.ControlPosition = 168;
      this.ucSpeicherkonstanteMin2.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteMin2", true));
      this.ucSpeicherkonstanteMin2.DataMember = "SpeicherkonstanteMin2";
      this.ucSpeicherkonstanteMin2.DisplayName = null;
      this.ucSpeicherkonstanteMin2.FillComboWithChild = false;
      this.ucSpeicherkonstanteMin2.GesamteBreite = false;
      this.ucSpeicherkonstanteMin2.IndexDataControl = 1;
      this.ucSpeicherkonstanteMin2.IstDateinameExport = false;
      this.ucSpeicherkonstanteMin2.IstDateinameImport = false;
      this.ucSpeicherkonstanteMin2.KeineEinheit = false;
      resources.ApplyResources(this.ucSpeicherkonstanteMin2, "ucSpeicherkonstanteMin2");
      this.ucSpeicherkonstanteMin2.Multiline = false;
      this.ucSpeicherkonstanteMin2.Name = "ucSpeicherkonstanteMin2";
      this.ucSpeicherkonstanteMin2.RefCombo_EntityInListCondition = null;
      this.ucSpeicherkonstanteMin2.ReferenzAlsCombobox = false;
      this.ucSpeicherkonstanteMin2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucSpeicherkonstanteMin
      // 
      this.ucSpeicherkonstanteMin.ControlPosition = 168;
      this.ucSpeicherkonstanteMin.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteMin", true));
      this.ucSpeicherkonstanteMin.DataMember = "SpeicherkonstanteMin";
      this.ucSpeicherkonstanteMin.DisplayName = null;
      this.ucSpeicherkonstanteMin.FillComboWithChild = false;
      this.ucSpeicherkonstanteMin.GesamteBreite = false;
      this.ucSpeicherkonstanteMin.IndexDataControl = 1;
      this.ucSpeicherkonstanteMin.IstDateinameExport = false;
      this.ucSpeicherkonstanteMin.IstDateinameImport = false;
      this.ucSpeicherkonstanteMin.KeineEinheit = false;
      resources.ApplyResources(this.ucSpeicherkonstanteMin, "ucSpeicherkonstanteMin");
      this.ucSpeicherkonstanteMin.Multiline = false;
      this.ucSpeicherkonstanteMin.Name = "ucSpeicherkonstanteMin";
      this.ucSpeicherkonstanteMin.RefCombo_EntityInListCondition = null;
      this.ucSpeicherkonstanteMin.ReferenzAlsCombobox = false;
      this.ucSpeicherkonstanteMin.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucSpeicherkonstanteMax
      // 
      this.ucSpeicherkonstanteMax.ControlPosition = 168;
      this.ucSpeicherkonstanteMax.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteMax", true));
      this.ucSpeicherkonstanteMax.DataMember = "SpeicherkonstanteMax";
      this.ucSpeicherkonstanteMax.DisplayName = null;
      this.ucSpeicherkonstanteMax.FillComboWithChild = false;
      this.ucSpeicherkonstanteMax.GesamteBreite = false;
      this.ucSpeicherkonstanteMax.IndexDataControl = 1;
      this.ucSpeicherkonstanteMax.IstDateinameExport = false;
      this.ucSpeicherkonstanteMax.IstDateinameImport = false;
      this.ucSpeicherkonstanteMax.KeineEinheit = false;
      resources.ApplyResources(this.ucSpeicherkonstanteMax, "ucSpeicherkonstanteMax");
      this.ucSpeicherkonstanteMax.Multiline = false;
      this.ucSpeicherkonstanteMax.Name = "ucSpeicherkonstanteMax";
      this.ucSpeicherkonstanteMax.RefCombo_EntityInListCondition = null;
      this.ucSpeicherkonstanteMax.ReferenzAlsCombobox = false;
      this.ucSpeicherkonstanteMax.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucSpeicherkonstanteKonstant
      // 
      this.ucSpeicherkonstanteKonstant.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "SpeicherkonstanteKonstant", true));
      this.ucSpeicherkonstanteKonstant.DataMember = "SpeicherkonstanteKonstant";
      this.ucSpeicherkonstanteKonstant.DisplayName = null;
      this.ucSpeicherkonstanteKonstant.FillComboWithChild = false;
      this.ucSpeicherkonstanteKonstant.GesamteBreite = false;
      this.ucSpeicherkonstanteKonstant.IndexDataControl = 5;
      this.ucSpeicherkonstanteKonstant.IstDateinameExport = false;
      this.ucSpeicherkonstanteKonstant.IstDateinameImport = false;
      this.ucSpeicherkonstanteKonstant.KeineEinheit = false;
      resources.ApplyResources(this.ucSpeicherkonstanteKonstant, "ucSpeicherkonstanteKonstant");
      this.ucSpeicherkonstanteKonstant.Multiline = false;
      this.ucSpeicherkonstanteKonstant.Name = "ucSpeicherkonstanteKonstant";
      this.ucSpeicherkonstanteKonstant.RefCombo_EntityInListCondition = null;
      this.ucSpeicherkonstanteKonstant.ReferenzAlsCombobox = false;
      this.ucSpeicherkonstanteKonstant.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucCharRegenspende
      // 
      this.ucCharRegenspende.ControlPosition = 168;
      this.ucCharRegenspende.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "CharakteristischeRegenspende", true));
      this.ucCharRegenspende.DataMember = "CharakteristischeRegenspende";
      this.ucCharRegenspende.DisplayName = null;
      this.ucCharRegenspende.FillComboWithChild = false;
      this.ucCharRegenspende.GesamteBreite = false;
      this.ucCharRegenspende.IndexDataControl = 1;
      this.ucCharRegenspende.IstDateinameExport = false;
      this.ucCharRegenspende.IstDateinameImport = false;
      this.ucCharRegenspende.KeineEinheit = false;
      resources.ApplyResources(this.ucCharRegenspende, "ucCharRegenspende");
      this.ucCharRegenspende.Multiline = false;
      this.ucCharRegenspende.Name = "ucCharRegenspende";
      this.ucCharRegenspende.RefCombo_EntityInListCondition = null;
      this.ucCharRegenspende.ReferenzAlsCombobox = false;
      this.ucCharRegenspende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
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
      this.ucMuldenauffuellgradStart.ControlPosition = 107;
      this.ucMuldenauffuellgradStart.DataMember = "MuldenauffuellgradStartProzent";
      this.ucMuldenauffuellgradStart.DisplayName = "Muldenauffüllgrad";
      this.ucMuldenauffuellgradStart.FillComboWithChild = false;
      this.ucMuldenauffuellgradStart.GesamteBreite = false;
      this.ucMuldenauffuellgradStart.IndexDataControl = 1;
      this.ucMuldenauffuellgradStart.IstDateinameExport = false;
      this.ucMuldenauffuellgradStart.IstDateinameImport = false;
      this.ucMuldenauffuellgradStart.KeineEinheit = false;
      resources.ApplyResources(this.ucMuldenauffuellgradStart, "ucMuldenauffuellgradStart");
      this.ucMuldenauffuellgradStart.Multiline = false;
      this.ucMuldenauffuellgradStart.Name = "ucMuldenauffuellgradStart";
      this.ucMuldenauffuellgradStart.RefCombo_EntityInListCondition = null;
      this.ucMuldenauffuellgradStart.ReferenzAlsCombobox = false;
      this.ucMuldenauffuellgradStart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucBenetzungSpeicherStart
      // 
      this.ucBenetzungSpeicherStart.ControlPosition = 107;
      this.ucBenetzungSpeicherStart.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "BenetzungSpeicherStart", true));
      this.ucBenetzungSpeicherStart.DataMember = "BenetzungSpeicherStart";
      this.ucBenetzungSpeicherStart.DisplayName = null;
      this.ucBenetzungSpeicherStart.FillComboWithChild = false;
      this.ucBenetzungSpeicherStart.GesamteBreite = false;
      this.ucBenetzungSpeicherStart.IndexDataControl = 1;
      this.ucBenetzungSpeicherStart.IstDateinameExport = false;
      this.ucBenetzungSpeicherStart.IstDateinameImport = false;
      this.ucBenetzungSpeicherStart.KeineEinheit = false;
      resources.ApplyResources(this.ucBenetzungSpeicherStart, "ucBenetzungSpeicherStart");
      this.ucBenetzungSpeicherStart.Multiline = false;
      this.ucBenetzungSpeicherStart.Name = "ucBenetzungSpeicherStart";
      this.ucBenetzungSpeicherStart.RefCombo_EntityInListCondition = null;
      this.ucBenetzungSpeicherStart.ReferenzAlsCombobox = false;
      this.ucBenetzungSpeicherStart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // gbAbflFlaeche
      // 
      this.gbAbflFlaeche.Controls.Add(this.lblPro3);
      this.gbAbflFlaeche.Controls.Add(this.lblPro2);
      this.gbAbflFlaeche.Controls.Add(this.lblPro1);
      this.gbAbflFlaeche.Controls.Add(this.ucDauerverlust);
      this.gbAbflFlaeche.Controls.Add(this.ucAbflussbeiwertEnde);
      this.gbAbflFlaeche.Controls.Add(this.ucAbflussbeiwertAnfang);
      resources.ApplyResources(this.gbAbflFlaeche, "gbAbflFlaeche");
      this.gbAbflFlaeche.Name = "gbAbflFlaeche";
      this.gbAbflFlaeche.TabStop = false;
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
      // ucDauerverlust
      // 
      this.ucDauerverlust.ControlPosition = 107;
      this.ucDauerverlust.DataMember = "Dauerverlust";
      this.ucDauerverlust.DisplayName = null;
      this.ucDauerverlust.FillComboWithChild = false;
      this.ucDauerverlust.GesamteBreite = false;
      this.ucDauerverlust.IndexDataControl = 1;
      this.ucDauerverlust.IstDateinameExport = false;
      this.ucDauerverlust.IstDateinameImport = false;
      this.ucDauerverlust.KeineEinheit = false;
      resources.ApplyResources(this.ucDauerverlust, "ucDauerverlust");
      this.ucDauerverlust.Multiline = false;
      this.ucDauerverlust.Name = "ucDauerverlust";
      this.ucDauerverlust.RefCombo_EntityInListCondition = null;
      this.ucDauerverlust.ReferenzAlsCombobox = false;
      this.ucDauerverlust.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucAbflussbeiwertEnde
      // 
      this.ucAbflussbeiwertEnde.ControlPosition = 107;
      this.ucAbflussbeiwertEnde.DataMember = "AbflussbeiwertEndeProzent";
      this.ucAbflussbeiwertEnde.DisplayName = "Endabflussbeiwert";
      this.ucAbflussbeiwertEnde.FillComboWithChild = false;
      this.ucAbflussbeiwertEnde.GesamteBreite = false;
      this.ucAbflussbeiwertEnde.IndexDataControl = 1;
      this.ucAbflussbeiwertEnde.IstDateinameExport = false;
      this.ucAbflussbeiwertEnde.IstDateinameImport = false;
      this.ucAbflussbeiwertEnde.KeineEinheit = false;
      resources.ApplyResources(this.ucAbflussbeiwertEnde, "ucAbflussbeiwertEnde");
      this.ucAbflussbeiwertEnde.Multiline = false;
      this.ucAbflussbeiwertEnde.Name = "ucAbflussbeiwertEnde";
      this.ucAbflussbeiwertEnde.RefCombo_EntityInListCondition = null;
      this.ucAbflussbeiwertEnde.ReferenzAlsCombobox = false;
      this.ucAbflussbeiwertEnde.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucAbflussbeiwertAnfang
      // 
      this.ucAbflussbeiwertAnfang.ControlPosition = 107;
      this.ucAbflussbeiwertAnfang.DataMember = "AbflussbeiwertAnfangProzent";
      this.ucAbflussbeiwertAnfang.DisplayName = "Anfangsabflussbeiwert";
      this.ucAbflussbeiwertAnfang.FillComboWithChild = false;
      this.ucAbflussbeiwertAnfang.GesamteBreite = false;
      this.ucAbflussbeiwertAnfang.IndexDataControl = 1;
      this.ucAbflussbeiwertAnfang.IstDateinameExport = false;
      this.ucAbflussbeiwertAnfang.IstDateinameImport = false;
      this.ucAbflussbeiwertAnfang.KeineEinheit = false;
      resources.ApplyResources(this.ucAbflussbeiwertAnfang, "ucAbflussbeiwertAnfang");
      this.ucAbflussbeiwertAnfang.Multiline = false;
      this.ucAbflussbeiwertAnfang.Name = "ucAbflussbeiwertAnfang";
      this.ucAbflussbeiwertAnfang.RefCombo_EntityInListCondition = null;
      this.ucAbflussbeiwertAnfang.ReferenzAlsCombobox = false;
      this.ucAbflussbeiwertAnfang.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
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
      this.ucMuldenverlust.ControlPosition = 107;
      this.ucMuldenverlust.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "Muldenverlust", true));
      this.ucMuldenverlust.DataMember = "Muldenverlust";
      this.ucMuldenverlust.DisplayName = null;
      this.ucMuldenverlust.FillComboWithChild = false;
      this.ucMuldenverlust.GesamteBreite = false;
      this.ucMuldenverlust.IndexDataControl = 1;
      this.ucMuldenverlust.IstDateinameExport = false;
      this.ucMuldenverlust.IstDateinameImport = false;
      this.ucMuldenverlust.KeineEinheit = false;
      resources.ApplyResources(this.ucMuldenverlust, "ucMuldenverlust");
      this.ucMuldenverlust.Multiline = false;
      this.ucMuldenverlust.Name = "ucMuldenverlust";
      this.ucMuldenverlust.RefCombo_EntityInListCondition = null;
      this.ucMuldenverlust.ReferenzAlsCombobox = false;
      this.ucMuldenverlust.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucBenetzgsverlust
      // 
      this.ucBenetzgsverlust.ControlPosition = 107;
      this.ucBenetzgsverlust.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "Benetzungsverlust", true));
      this.ucBenetzgsverlust.DataMember = "Benetzungsverlust";
      this.ucBenetzgsverlust.DisplayName = null;
      this.ucBenetzgsverlust.FillComboWithChild = false;
      this.ucBenetzgsverlust.GesamteBreite = false;
      this.ucBenetzgsverlust.IndexDataControl = 1;
      this.ucBenetzgsverlust.IstDateinameExport = false;
      this.ucBenetzgsverlust.IstDateinameImport = false;
      this.ucBenetzgsverlust.KeineEinheit = false;
      resources.ApplyResources(this.ucBenetzgsverlust, "ucBenetzgsverlust");
      this.ucBenetzgsverlust.Multiline = false;
      this.ucBenetzgsverlust.Name = "ucBenetzgsverlust";
      this.ucBenetzgsverlust.RefCombo_EntityInListCondition = null;
      this.ucBenetzgsverlust.ReferenzAlsCombobox = false;
      this.ucBenetzgsverlust.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucVerdunstung
      // 
      this.ucVerdunstung.DataMember = "Verdunstung";
      this.ucVerdunstung.DisplayName = null;
      this.ucVerdunstung.FillComboWithChild = true;
      this.ucVerdunstung.GesamteBreite = false;
      this.ucVerdunstung.IndexDataControl = 3;
      this.ucVerdunstung.IstDateinameExport = false;
      this.ucVerdunstung.IstDateinameImport = false;
      this.ucVerdunstung.KeineEinheit = false;
      resources.ApplyResources(this.ucVerdunstung, "ucVerdunstung");
      this.ucVerdunstung.Multiline = false;
      this.ucVerdunstung.Name = "ucVerdunstung";
      this.ucVerdunstung.RefCombo_EntityInListCondition = null;
      this.ucVerdunstung.ReferenzAlsCombobox = true;
      this.ucVerdunstung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucJahresgangVerluste
      // 
      this.ucJahresgangVerluste.DataMember = "JahresgangVerluste";
      this.ucJahresgangVerluste.DisplayName = null;
      this.ucJahresgangVerluste.FillComboWithChild = false;
      this.ucJahresgangVerluste.GesamteBreite = false;
      this.ucJahresgangVerluste.IndexDataControl = 3;
      this.ucJahresgangVerluste.IstDateinameExport = false;
      this.ucJahresgangVerluste.IstDateinameImport = false;
      this.ucJahresgangVerluste.KeineEinheit = true;
      resources.ApplyResources(this.ucJahresgangVerluste, "ucJahresgangVerluste");
      this.ucJahresgangVerluste.Multiline = false;
      this.ucJahresgangVerluste.Name = "ucJahresgangVerluste";
      this.ucJahresgangVerluste.RefCombo_EntityInListCondition = null;
      this.ucJahresgangVerluste.ReferenzAlsCombobox = false;
      this.ucJahresgangVerluste.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucTyp
      // 
      this.ucTyp.ControlPosition = 107;
      this.ucTyp.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "Typ", true));
      this.ucTyp.DataMember = "Typ";
      this.ucTyp.DisplayName = null;
      this.ucTyp.FillComboWithChild = false;
      this.ucTyp.GesamteBreite = false;
      this.ucTyp.IndexDataControl = 1;
      this.ucTyp.IstDateinameExport = false;
      this.ucTyp.IstDateinameImport = false;
      this.ucTyp.KeineEinheit = false;
      resources.ApplyResources(this.ucTyp, "ucTyp");
      this.ucTyp.Multiline = false;
      this.ucTyp.Name = "ucTyp";
      this.ucTyp.RefCombo_EntityInListCondition = null;
      this.ucTyp.ReferenzAlsCombobox = false;
      this.ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucBodenklasse
      // 
      this.ucBodenklasse.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abflussParameterDOBindingSource, "Bodenklasse", true));
      this.ucBodenklasse.DataMember = "Bodenklasse";
      this.ucBodenklasse.DisplayName = null;
      this.ucBodenklasse.FillComboWithChild = false;
      this.ucBodenklasse.GesamteBreite = false;
      this.ucBodenklasse.IndexDataControl = 3;
      this.ucBodenklasse.IstDateinameExport = false;
      this.ucBodenklasse.IstDateinameImport = false;
      this.ucBodenklasse.KeineEinheit = false;
      resources.ApplyResources(this.ucBodenklasse, "ucBodenklasse");
      this.ucBodenklasse.Multiline = false;
      this.ucBodenklasse.Name = "ucBodenklasse";
      this.ucBodenklasse.RefCombo_EntityInListCondition = null;
      this.ucBodenklasse.ReferenzAlsCombobox = true;
      this.ucBodenklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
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
      this.gridStoffe.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
      this.gridStoffe.ContextMenuStrip = this.mnuStoffKontext;
      this.gridStoffe.DefaultEntity = null;
      this.gridStoffe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStoffe.Images"))));
      this.gridStoffe.Name = "gridStoffe";
      this.gridStoffe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.gridStoffe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.gridStoffe.PreviewInfo.ZoomFactor = 75D;
      this.gridStoffe.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridStoffe.PrintInfo.PageSettings")));
      this.gridStoffe.ShowObjectType = false;
      this.gridStoffe.ShowState = false;
      this.gridStoffe.PropBag = resources.GetString("gridStoffe.PropBag");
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
      this.evdaniaRefGridFlaechen.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
      this.evdaniaRefGridFlaechen.GridsDataSource = null;
      this.evdaniaRefGridFlaechen.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGridFlaechen.Images"))));
      this.evdaniaRefGridFlaechen.Name = "evdaniaRefGridFlaechen";
      this.evdaniaRefGridFlaechen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.evdaniaRefGridFlaechen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.evdaniaRefGridFlaechen.PreviewInfo.ZoomFactor = 75D;
      this.evdaniaRefGridFlaechen.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaRefGridFlaechen.PrintInfo.PageSettings")));
      this.evdaniaRefGridFlaechen.PropBag = resources.GetString("evdaniaRefGridFlaechen.PropBag");
      // 
      // FrmAbflussParameter
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.ucNameKommentar1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FrmAbflussParameter";
      this.Load += new System.EventHandler(this.FrmAbflussParameter_Load);
      this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
      this.Controls.SetChildIndex(this.tabControl1, 0);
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
      this.tabStoffe.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).EndInit();
      this.mnuStoffKontext.ResumeLayout(false);
      this.tabPageFlaechen.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridFlaechen)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stoffBindingSource)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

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
    private Evdania.Gui.Forms.EvdaniaUserControl ucVerdunstung;
    private System.Windows.Forms.TabPage tabStoffe;
    private Evdania.Gui.Forms.EvdaniaGrid gridStoffe;
    private System.Windows.Forms.BindingSource stoffBindingSource;
    private System.Windows.Forms.ContextMenuStrip mnuStoffKontext;
    private System.Windows.Forms.ToolStripMenuItem mnuReset;
    private System.Windows.Forms.ToolStripMenuItem mnuResetAll;
    private System.Windows.Forms.GroupBox gbStartwerte;
    private System.Windows.Forms.GroupBox gbAbflFlaeche;
    private System.Windows.Forms.GroupBox gbVerluste;
    private Evdania.Gui.Forms.EvdaniaUserControl ucDauerverlust;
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
  }
}
