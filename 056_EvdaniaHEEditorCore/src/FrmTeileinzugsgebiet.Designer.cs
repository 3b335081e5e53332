namespace Evdania.HE_Editor.Core
{
  partial class FrmTeileinzugsgebiet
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

    #region Von Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTeileinzugsgebiet));
      this.teileinzugsgebietDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.ucFlaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucFremdwasserabfluss = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucFremdwasseranteil = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucSchmutzwasserabfluss = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucZeitmuster = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.evdaniaRefLabel_Unit2 = new Evdania.Gui.Forms.EvdaniaRefLabel_Unit(this.components);
      this.evdaniaRefLabel_Name1 = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
      this.ucWasserverbrauch = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.evdaniaRefLabel_Unit1 = new Evdania.Gui.Forms.EvdaniaRefLabel_Unit(this.components);
      this.evdaniaRefLabel_Name2 = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
      this.ucEinwohnerdichte = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucMittlereSpende = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.optionZeitmuster = new System.Windows.Forms.RadioButton();
      this.optionStundenmittel = new System.Windows.Forms.RadioButton();
      this.ucStundenmittel = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.gridHaltungen = new C1.Win.TrueDBGrid.C1TrueDBGrid();
      this.btnZuordngLoeschen = new System.Windows.Forms.Button();
      this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
      this.gbFremdwasserzuschlag = new System.Windows.Forms.GroupBox();
      this.ucFremdwasserParameter = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabSiedlungstyp = new System.Windows.Forms.TabPage();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.txtFremdwasser = new System.Windows.Forms.TextBox();
      this.txtSchmutzwasser = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.ucAnzahlHaltungen = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.tabHaltung = new System.Windows.Forms.TabPage();
      this.tabStoff = new System.Windows.Forms.TabPage();
      this.gridStoffe = new Evdania.Gui.Forms.EvdaniaGrid();
      this.mnuStoffContext = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuReset = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuResetAll = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.teileinzugsgebietDOBindingSource)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridHaltungen)).BeginInit();
      this.gbFremdwasserzuschlag.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabSiedlungstyp.SuspendLayout();
      this.tabHaltung.SuspendLayout();
      this.tabStoff.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).BeginInit();
      this.mnuStoffContext.SuspendLayout();
      this.SuspendLayout();
      // 
      // bindingNavigator1
      // 
      resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
      // 
      // errorProviderLabel1
      // 
      resources.ApplyResources(this.errorProviderLabel1, "errorProviderLabel1");
      // 
      // teileinzugsgebietDOBindingSource
      // 
      this.teileinzugsgebietDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.TeileinzugsgebietDO);
      // 
      // ucFlaeche
      // 
      this.ucFlaeche.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Flaeche", true));
      this.ucFlaeche.DataMember = "Flaeche";
      resources.ApplyResources(this.ucFlaeche, "ucFlaeche");
      this.ucFlaeche.DisplayNameLabel = "Fläche";
      this.ucFlaeche.FillComboWithChild = false;
      this.ucFlaeche.GesamteBreite = false;
      this.ucFlaeche.IndexDataControl = 4;
      this.ucFlaeche.IstDateinameExport = false;
      this.ucFlaeche.IstDateinameImport = false;
      this.ucFlaeche.IstVerzeichnis = false;
      this.ucFlaeche.Isy_DisplayMember = "WertBedeutung";
      this.ucFlaeche.Isy_Nullable = true;
      this.ucFlaeche.Isy_TypeName = null;
      this.ucFlaeche.Isy_ValueMember = null;
      this.ucFlaeche.KeineEinheit = false;
      this.ucFlaeche.Multiline = false;
      this.ucFlaeche.Name = "ucFlaeche";
      this.ucFlaeche.RefCombo_EntityInListCondition = null;
      this.ucFlaeche.ReferenzAlsCombobox = false;
      this.ucFlaeche.ReferenzAlsComboboxNullable = false;
      this.ucFlaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucFlaeche.StringAlsCombobox = false;
      this.ucFlaeche.UseCompatibleTextRendering = false;
      // 
      // ucFremdwasserabfluss
      // 
      this.ucFremdwasserabfluss.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Fremdwasserabfluss", true));
      this.ucFremdwasserabfluss.DataMember = "Fremdwasserabfluss";
      resources.ApplyResources(this.ucFremdwasserabfluss, "ucFremdwasserabfluss");
      this.ucFremdwasserabfluss.DisplayNameLabel = "Abflussspende Fremdwasser";
      this.ucFremdwasserabfluss.FillComboWithChild = false;
      this.ucFremdwasserabfluss.GesamteBreite = false;
      this.ucFremdwasserabfluss.IndexDataControl = 4;
      this.ucFremdwasserabfluss.IstDateinameExport = false;
      this.ucFremdwasserabfluss.IstDateinameImport = false;
      this.ucFremdwasserabfluss.IstVerzeichnis = false;
      this.ucFremdwasserabfluss.Isy_DisplayMember = "WertBedeutung";
      this.ucFremdwasserabfluss.Isy_Nullable = true;
      this.ucFremdwasserabfluss.Isy_TypeName = null;
      this.ucFremdwasserabfluss.Isy_ValueMember = null;
      this.ucFremdwasserabfluss.KeineEinheit = false;
      this.ucFremdwasserabfluss.Multiline = false;
      this.ucFremdwasserabfluss.Name = "ucFremdwasserabfluss";
      this.ucFremdwasserabfluss.RefCombo_EntityInListCondition = null;
      this.ucFremdwasserabfluss.ReferenzAlsCombobox = false;
      this.ucFremdwasserabfluss.ReferenzAlsComboboxNullable = false;
      this.ucFremdwasserabfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucFremdwasserabfluss.StringAlsCombobox = false;
      this.ucFremdwasserabfluss.UseCompatibleTextRendering = false;
      // 
      // ucFremdwasseranteil
      // 
      this.ucFremdwasseranteil.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Fremdwasseranteil", true));
      this.ucFremdwasseranteil.DataMember = "Fremdwasseranteil";
      resources.ApplyResources(this.ucFremdwasseranteil, "ucFremdwasseranteil");
      this.ucFremdwasseranteil.DisplayNameLabel = "Fremdwasserzuschlag";
      this.ucFremdwasseranteil.FillComboWithChild = false;
      this.ucFremdwasseranteil.GesamteBreite = false;
      this.ucFremdwasseranteil.IndexDataControl = 4;
      this.ucFremdwasseranteil.IstDateinameExport = false;
      this.ucFremdwasseranteil.IstDateinameImport = false;
      this.ucFremdwasseranteil.IstVerzeichnis = false;
      this.ucFremdwasseranteil.Isy_DisplayMember = "WertBedeutung";
      this.ucFremdwasseranteil.Isy_Nullable = true;
      this.ucFremdwasseranteil.Isy_TypeName = null;
      this.ucFremdwasseranteil.Isy_ValueMember = null;
      this.ucFremdwasseranteil.KeineEinheit = false;
      this.ucFremdwasseranteil.Multiline = false;
      this.ucFremdwasseranteil.Name = "ucFremdwasseranteil";
      this.ucFremdwasseranteil.RefCombo_EntityInListCondition = null;
      this.ucFremdwasseranteil.ReferenzAlsCombobox = false;
      this.ucFremdwasseranteil.ReferenzAlsComboboxNullable = false;
      this.ucFremdwasseranteil.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucFremdwasseranteil.StringAlsCombobox = false;
      this.ucFremdwasseranteil.UseCompatibleTextRendering = false;
      // 
      // ucSchmutzwasserabfluss
      // 
      this.ucSchmutzwasserabfluss.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Schmutzwasserabfluss", true));
      this.ucSchmutzwasserabfluss.DataMember = "Schmutzwasserabfluss";
      resources.ApplyResources(this.ucSchmutzwasserabfluss, "ucSchmutzwasserabfluss");
      this.ucSchmutzwasserabfluss.DisplayNameLabel = "Abflussspende Schmutzwasser";
      this.ucSchmutzwasserabfluss.FillComboWithChild = false;
      this.ucSchmutzwasserabfluss.GesamteBreite = false;
      this.ucSchmutzwasserabfluss.IndexDataControl = 4;
      this.ucSchmutzwasserabfluss.IstDateinameExport = false;
      this.ucSchmutzwasserabfluss.IstDateinameImport = false;
      this.ucSchmutzwasserabfluss.IstVerzeichnis = false;
      this.ucSchmutzwasserabfluss.Isy_DisplayMember = "WertBedeutung";
      this.ucSchmutzwasserabfluss.Isy_Nullable = true;
      this.ucSchmutzwasserabfluss.Isy_TypeName = null;
      this.ucSchmutzwasserabfluss.Isy_ValueMember = null;
      this.ucSchmutzwasserabfluss.KeineEinheit = false;
      this.ucSchmutzwasserabfluss.Multiline = false;
      this.ucSchmutzwasserabfluss.Name = "ucSchmutzwasserabfluss";
      this.ucSchmutzwasserabfluss.RefCombo_EntityInListCondition = null;
      this.ucSchmutzwasserabfluss.ReferenzAlsCombobox = false;
      this.ucSchmutzwasserabfluss.ReferenzAlsComboboxNullable = false;
      this.ucSchmutzwasserabfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucSchmutzwasserabfluss.StringAlsCombobox = false;
      this.ucSchmutzwasserabfluss.UseCompatibleTextRendering = false;
      // 
      // ucZeitmuster
      // 
      this.ucZeitmuster.ControlPosition = 130;
      this.ucZeitmuster.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Zeitmuster", true));
      this.ucZeitmuster.DataMember = "Zeitmuster";
      resources.ApplyResources(this.ucZeitmuster, "ucZeitmuster");
      this.ucZeitmuster.DisplayNameLabel = "Zeitmuster";
      this.ucZeitmuster.FillComboWithChild = false;
      this.ucZeitmuster.GesamteBreite = false;
      this.ucZeitmuster.IndexDataControl = 1;
      this.ucZeitmuster.IstDateinameExport = false;
      this.ucZeitmuster.IstDateinameImport = false;
      this.ucZeitmuster.IstVerzeichnis = false;
      this.ucZeitmuster.Isy_DisplayMember = "WertBedeutung";
      this.ucZeitmuster.Isy_Nullable = true;
      this.ucZeitmuster.Isy_TypeName = null;
      this.ucZeitmuster.Isy_ValueMember = null;
      this.ucZeitmuster.KeineEinheit = false;
      this.ucZeitmuster.Multiline = false;
      this.ucZeitmuster.Name = "ucZeitmuster";
      this.ucZeitmuster.RefCombo_EntityInListCondition = null;
      this.ucZeitmuster.ReferenzAlsCombobox = true;
      this.ucZeitmuster.ReferenzAlsComboboxNullable = false;
      this.ucZeitmuster.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucZeitmuster.StringAlsCombobox = false;
      this.ucZeitmuster.UseCompatibleTextRendering = false;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.evdaniaRefLabel_Unit2);
      this.groupBox1.Controls.Add(this.evdaniaRefLabel_Name1);
      this.groupBox1.Controls.Add(this.ucWasserverbrauch);
      this.groupBox1.Controls.Add(this.evdaniaRefLabel_Unit1);
      this.groupBox1.Controls.Add(this.evdaniaRefLabel_Name2);
      this.groupBox1.Controls.Add(this.ucEinwohnerdichte);
      this.groupBox1.Controls.Add(this.ucMittlereSpende);
      this.groupBox1.Controls.Add(this.optionZeitmuster);
      this.groupBox1.Controls.Add(this.optionStundenmittel);
      this.groupBox1.Controls.Add(this.ucSchmutzwasserabfluss);
      this.groupBox1.Controls.Add(this.ucZeitmuster);
      this.groupBox1.Controls.Add(this.ucStundenmittel);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // evdaniaRefLabel_Unit2
      // 
      resources.ApplyResources(this.evdaniaRefLabel_Unit2, "evdaniaRefLabel_Unit2");
      this.evdaniaRefLabel_Unit2.DataClass = "TeileinzugsgebietDO";
      this.evdaniaRefLabel_Unit2.DataMember = "Wasserverbrauch";
      this.evdaniaRefLabel_Unit2.Name = "evdaniaRefLabel_Unit2";
      this.evdaniaRefLabel_Unit2.NameEvdaniaComponent = null;
      this.evdaniaRefLabel_Unit2.ReferencedUserUncontol = "ucWasserverbrauch";
      // 
      // evdaniaRefLabel_Name1
      // 
      resources.ApplyResources(this.evdaniaRefLabel_Name1, "evdaniaRefLabel_Name1");
      this.evdaniaRefLabel_Name1.DataClass = "TeileinzugsgebietDO";
      this.evdaniaRefLabel_Name1.DataMember = "Wasserverbrauch";
      this.evdaniaRefLabel_Name1.Name = "evdaniaRefLabel_Name1";
      this.evdaniaRefLabel_Name1.NameEvdaniaComponent = null;
      this.evdaniaRefLabel_Name1.ReferencedUserUncontol = "ucWasserverbrauch";
      // 
      // ucWasserverbrauch
      // 
      this.ucWasserverbrauch.ControlPosition = 95;
      this.ucWasserverbrauch.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Wasserverbrauch", true));
      this.ucWasserverbrauch.DataMember = "Wasserverbrauch";
      resources.ApplyResources(this.ucWasserverbrauch, "ucWasserverbrauch");
      this.ucWasserverbrauch.DisplayNameLabel = "Wasserverbrauch";
      this.ucWasserverbrauch.FillComboWithChild = false;
      this.ucWasserverbrauch.GesamteBreite = true;
      this.ucWasserverbrauch.IndexDataControl = 1;
      this.ucWasserverbrauch.IstDateinameExport = false;
      this.ucWasserverbrauch.IstDateinameImport = false;
      this.ucWasserverbrauch.IstVerzeichnis = false;
      this.ucWasserverbrauch.Isy_DisplayMember = "WertBedeutung";
      this.ucWasserverbrauch.Isy_Nullable = true;
      this.ucWasserverbrauch.Isy_TypeName = null;
      this.ucWasserverbrauch.Isy_ValueMember = null;
      this.ucWasserverbrauch.KeineEinheit = false;
      this.ucWasserverbrauch.Multiline = false;
      this.ucWasserverbrauch.Name = "ucWasserverbrauch";
      this.ucWasserverbrauch.RefCombo_EntityInListCondition = null;
      this.ucWasserverbrauch.ReferenzAlsCombobox = false;
      this.ucWasserverbrauch.ReferenzAlsComboboxNullable = false;
      this.ucWasserverbrauch.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucWasserverbrauch.StringAlsCombobox = false;
      this.ucWasserverbrauch.UseCompatibleTextRendering = false;
      // 
      // evdaniaRefLabel_Unit1
      // 
      resources.ApplyResources(this.evdaniaRefLabel_Unit1, "evdaniaRefLabel_Unit1");
      this.evdaniaRefLabel_Unit1.DataClass = "TeileinzugsgebietDO";
      this.evdaniaRefLabel_Unit1.DataMember = "Einwohnerdichte";
      this.evdaniaRefLabel_Unit1.Name = "evdaniaRefLabel_Unit1";
      this.evdaniaRefLabel_Unit1.NameEvdaniaComponent = null;
      this.evdaniaRefLabel_Unit1.ReferencedUserUncontol = "ucEinwohnerdichte";
      // 
      // evdaniaRefLabel_Name2
      // 
      resources.ApplyResources(this.evdaniaRefLabel_Name2, "evdaniaRefLabel_Name2");
      this.evdaniaRefLabel_Name2.DataClass = "TeileinzugsgebietDO";
      this.evdaniaRefLabel_Name2.DataMember = "Einwohnerdichte";
      this.evdaniaRefLabel_Name2.Name = "evdaniaRefLabel_Name2";
      this.evdaniaRefLabel_Name2.NameEvdaniaComponent = null;
      this.evdaniaRefLabel_Name2.ReferencedUserUncontol = "ucEinwohnerdichte";
      // 
      // ucEinwohnerdichte
      // 
      this.ucEinwohnerdichte.ControlPosition = 95;
      this.ucEinwohnerdichte.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Einwohnerdichte", true));
      this.ucEinwohnerdichte.DataMember = "Einwohnerdichte";
      resources.ApplyResources(this.ucEinwohnerdichte, "ucEinwohnerdichte");
      this.ucEinwohnerdichte.DisplayNameLabel = "Einwohnerdichte";
      this.ucEinwohnerdichte.FillComboWithChild = false;
      this.ucEinwohnerdichte.GesamteBreite = true;
      this.ucEinwohnerdichte.IndexDataControl = 1;
      this.ucEinwohnerdichte.IstDateinameExport = false;
      this.ucEinwohnerdichte.IstDateinameImport = false;
      this.ucEinwohnerdichte.IstVerzeichnis = false;
      this.ucEinwohnerdichte.Isy_DisplayMember = "WertBedeutung";
      this.ucEinwohnerdichte.Isy_Nullable = true;
      this.ucEinwohnerdichte.Isy_TypeName = null;
      this.ucEinwohnerdichte.Isy_ValueMember = null;
      this.ucEinwohnerdichte.KeineEinheit = false;
      this.ucEinwohnerdichte.Multiline = false;
      this.ucEinwohnerdichte.Name = "ucEinwohnerdichte";
      this.ucEinwohnerdichte.RefCombo_EntityInListCondition = null;
      this.ucEinwohnerdichte.ReferenzAlsCombobox = false;
      this.ucEinwohnerdichte.ReferenzAlsComboboxNullable = false;
      this.ucEinwohnerdichte.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucEinwohnerdichte.StringAlsCombobox = false;
      this.ucEinwohnerdichte.UseCompatibleTextRendering = false;
      // 
      // ucMittlereSpende
      // 
      this.ucMittlereSpende.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Schmutzwasserabfluss", true));
      this.ucMittlereSpende.DataMember = "Schmutzwasserabfluss";
      resources.ApplyResources(this.ucMittlereSpende, "ucMittlereSpende");
      this.ucMittlereSpende.DisplayNameLabel = "Abflussspende Schmutzwasser";
      this.ucMittlereSpende.FillComboWithChild = false;
      this.ucMittlereSpende.GesamteBreite = false;
      this.ucMittlereSpende.IndexDataControl = 4;
      this.ucMittlereSpende.IstDateinameExport = false;
      this.ucMittlereSpende.IstDateinameImport = false;
      this.ucMittlereSpende.IstVerzeichnis = false;
      this.ucMittlereSpende.Isy_DisplayMember = "WertBedeutung";
      this.ucMittlereSpende.Isy_Nullable = true;
      this.ucMittlereSpende.Isy_TypeName = null;
      this.ucMittlereSpende.Isy_ValueMember = null;
      this.ucMittlereSpende.KeineEinheit = false;
      this.ucMittlereSpende.Multiline = false;
      this.ucMittlereSpende.Name = "ucMittlereSpende";
      this.ucMittlereSpende.RefCombo_EntityInListCondition = null;
      this.ucMittlereSpende.ReferenzAlsCombobox = false;
      this.ucMittlereSpende.ReferenzAlsComboboxNullable = false;
      this.ucMittlereSpende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucMittlereSpende.StringAlsCombobox = false;
      this.ucMittlereSpende.UseCompatibleTextRendering = false;
      // 
      // optionZeitmuster
      // 
      resources.ApplyResources(this.optionZeitmuster, "optionZeitmuster");
      this.optionZeitmuster.Name = "optionZeitmuster";
      this.optionZeitmuster.TabStop = true;
      this.optionZeitmuster.UseVisualStyleBackColor = true;
      // 
      // optionStundenmittel
      // 
      resources.ApplyResources(this.optionStundenmittel, "optionStundenmittel");
      this.optionStundenmittel.Checked = true;
      this.optionStundenmittel.Name = "optionStundenmittel";
      this.optionStundenmittel.TabStop = true;
      this.optionStundenmittel.UseVisualStyleBackColor = true;
      this.optionStundenmittel.CheckedChanged += new System.EventHandler(this.optionStundenmittel_CheckedChanged);
      // 
      // ucStundenmittel
      // 
      this.ucStundenmittel.ControlPosition = 130;
      this.ucStundenmittel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Stundenmittel", true));
      this.ucStundenmittel.DataMember = "Stundenmittel";
      resources.ApplyResources(this.ucStundenmittel, "ucStundenmittel");
      this.ucStundenmittel.DisplayNameLabel = "Stundenmittel";
      this.ucStundenmittel.FillComboWithChild = false;
      this.ucStundenmittel.GesamteBreite = false;
      this.ucStundenmittel.IndexDataControl = 1;
      this.ucStundenmittel.IstDateinameExport = false;
      this.ucStundenmittel.IstDateinameImport = false;
      this.ucStundenmittel.IstVerzeichnis = false;
      this.ucStundenmittel.Isy_DisplayMember = "WertBedeutung";
      this.ucStundenmittel.Isy_Nullable = true;
      this.ucStundenmittel.Isy_TypeName = null;
      this.ucStundenmittel.Isy_ValueMember = null;
      this.ucStundenmittel.KeineEinheit = false;
      this.ucStundenmittel.Multiline = false;
      this.ucStundenmittel.Name = "ucStundenmittel";
      this.ucStundenmittel.RefCombo_EntityInListCondition = null;
      this.ucStundenmittel.ReferenzAlsCombobox = false;
      this.ucStundenmittel.ReferenzAlsComboboxNullable = false;
      this.ucStundenmittel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucStundenmittel.StringAlsCombobox = false;
      this.ucStundenmittel.UseCompatibleTextRendering = false;
      // 
      // gridHaltungen
      // 
      resources.ApplyResources(this.gridHaltungen, "gridHaltungen");
      this.gridHaltungen.Images.Add(((System.Drawing.Image)(resources.GetObject("gridHaltungen.Images"))));
      this.gridHaltungen.Name = "gridHaltungen";
      this.gridHaltungen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.gridHaltungen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.gridHaltungen.PreviewInfo.ZoomFactor = 75D;
      this.gridHaltungen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
      this.gridHaltungen.PrintInfo.MeasurementPrinterName = null;
      this.gridHaltungen.PropBag = resources.GetString("gridHaltungen.PropBag");
      this.gridHaltungen.SelChange += new C1.Win.TrueDBGrid.CancelEventHandler(this.gridHaltungen_SelChange);
      this.gridHaltungen.DoubleClick += new System.EventHandler(this.gridHaltungen_DoubleClick);
      this.gridHaltungen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridHaltungen_MouseUp);
      // 
      // btnZuordngLoeschen
      // 
      resources.ApplyResources(this.btnZuordngLoeschen, "btnZuordngLoeschen");
      this.btnZuordngLoeschen.Name = "btnZuordngLoeschen";
      this.btnZuordngLoeschen.UseVisualStyleBackColor = true;
      this.btnZuordngLoeschen.Click += new System.EventHandler(this.btnZuordngLoeschen_Click);
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
      this.ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // gbFremdwasserzuschlag
      // 
      this.gbFremdwasserzuschlag.Controls.Add(this.ucFremdwasserParameter);
      this.gbFremdwasserzuschlag.Controls.Add(this.ucFremdwasserabfluss);
      this.gbFremdwasserzuschlag.Controls.Add(this.ucFremdwasseranteil);
      resources.ApplyResources(this.gbFremdwasserzuschlag, "gbFremdwasserzuschlag");
      this.gbFremdwasserzuschlag.Name = "gbFremdwasserzuschlag";
      this.gbFremdwasserzuschlag.TabStop = false;
      // 
      // ucFremdwasserParameter
      // 
      this.ucFremdwasserParameter.ControlPosition = 140;
      this.ucFremdwasserParameter.DataMember = "Fremdwasserparameter";
      resources.ApplyResources(this.ucFremdwasserParameter, "ucFremdwasserParameter");
      this.ucFremdwasserParameter.DisplayNameLabel = "Fremdwasserparameter";
      this.ucFremdwasserParameter.FillComboWithChild = false;
      this.ucFremdwasserParameter.GesamteBreite = false;
      this.ucFremdwasserParameter.IndexDataControl = 1;
      this.ucFremdwasserParameter.IstDateinameExport = false;
      this.ucFremdwasserParameter.IstDateinameImport = false;
      this.ucFremdwasserParameter.IstVerzeichnis = false;
      this.ucFremdwasserParameter.Isy_DisplayMember = "WertBedeutung";
      this.ucFremdwasserParameter.Isy_Nullable = true;
      this.ucFremdwasserParameter.Isy_TypeName = null;
      this.ucFremdwasserParameter.Isy_ValueMember = null;
      this.ucFremdwasserParameter.KeineEinheit = false;
      this.ucFremdwasserParameter.Multiline = false;
      this.ucFremdwasserParameter.Name = "ucFremdwasserParameter";
      this.ucFremdwasserParameter.RefCombo_EntityInListCondition = null;
      this.ucFremdwasserParameter.ReferenzAlsCombobox = true;
      this.ucFremdwasserParameter.ReferenzAlsComboboxNullable = true;
      this.ucFremdwasserParameter.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucFremdwasserParameter.StringAlsCombobox = false;
      this.ucFremdwasserParameter.UseCompatibleTextRendering = false;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabSiedlungstyp);
      this.tabControl1.Controls.Add(this.tabHaltung);
      this.tabControl1.Controls.Add(this.tabStoff);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // tabSiedlungstyp
      // 
      this.tabSiedlungstyp.Controls.Add(this.label4);
      this.tabSiedlungstyp.Controls.Add(this.label3);
      this.tabSiedlungstyp.Controls.Add(this.txtFremdwasser);
      this.tabSiedlungstyp.Controls.Add(this.txtSchmutzwasser);
      this.tabSiedlungstyp.Controls.Add(this.label2);
      this.tabSiedlungstyp.Controls.Add(this.label1);
      this.tabSiedlungstyp.Controls.Add(this.ucAnzahlHaltungen);
      this.tabSiedlungstyp.Controls.Add(this.groupBox1);
      this.tabSiedlungstyp.Controls.Add(this.gbFremdwasserzuschlag);
      this.tabSiedlungstyp.Controls.Add(this.ucFlaeche);
      resources.ApplyResources(this.tabSiedlungstyp, "tabSiedlungstyp");
      this.tabSiedlungstyp.Name = "tabSiedlungstyp";
      this.tabSiedlungstyp.UseVisualStyleBackColor = true;
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // txtFremdwasser
      // 
      resources.ApplyResources(this.txtFremdwasser, "txtFremdwasser");
      this.txtFremdwasser.Name = "txtFremdwasser";
      this.txtFremdwasser.ReadOnly = true;
      // 
      // txtSchmutzwasser
      // 
      resources.ApplyResources(this.txtSchmutzwasser, "txtSchmutzwasser");
      this.txtSchmutzwasser.Name = "txtSchmutzwasser";
      this.txtSchmutzwasser.ReadOnly = true;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // ucAnzahlHaltungen
      // 
      this.ucAnzahlHaltungen.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Flaeche", true));
      this.ucAnzahlHaltungen.DataClass = "TeileinzugsgebietDO";
      this.ucAnzahlHaltungen.DataMember = "AnzahlHaltungen";
      resources.ApplyResources(this.ucAnzahlHaltungen, "ucAnzahlHaltungen");
      this.ucAnzahlHaltungen.DisplayNameLabel = "Anzahl Haltungen";
      this.ucAnzahlHaltungen.FillComboWithChild = false;
      this.ucAnzahlHaltungen.GesamteBreite = false;
      this.ucAnzahlHaltungen.IndexDataControl = 5;
      this.ucAnzahlHaltungen.IstDateinameExport = false;
      this.ucAnzahlHaltungen.IstDateinameImport = false;
      this.ucAnzahlHaltungen.IstVerzeichnis = false;
      this.ucAnzahlHaltungen.Isy_DisplayMember = "WertBedeutung";
      this.ucAnzahlHaltungen.Isy_Nullable = true;
      this.ucAnzahlHaltungen.Isy_TypeName = null;
      this.ucAnzahlHaltungen.Isy_ValueMember = "AnzahlHaltungen";
      this.ucAnzahlHaltungen.KeineEinheit = false;
      this.ucAnzahlHaltungen.Multiline = false;
      this.ucAnzahlHaltungen.Name = "ucAnzahlHaltungen";
      this.ucAnzahlHaltungen.RefCombo_EntityInListCondition = null;
      this.ucAnzahlHaltungen.ReferenzAlsCombobox = false;
      this.ucAnzahlHaltungen.ReferenzAlsComboboxNullable = false;
      this.ucAnzahlHaltungen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucAnzahlHaltungen.StringAlsCombobox = false;
      this.ucAnzahlHaltungen.UseCompatibleTextRendering = false;
      // 
      // tabHaltung
      // 
      this.tabHaltung.Controls.Add(this.gridHaltungen);
      this.tabHaltung.Controls.Add(this.btnZuordngLoeschen);
      resources.ApplyResources(this.tabHaltung, "tabHaltung");
      this.tabHaltung.Name = "tabHaltung";
      this.tabHaltung.UseVisualStyleBackColor = true;
      // 
      // tabStoff
      // 
      this.tabStoff.Controls.Add(this.gridStoffe);
      resources.ApplyResources(this.tabStoff, "tabStoff");
      this.tabStoff.Name = "tabStoff";
      this.tabStoff.UseVisualStyleBackColor = true;
      // 
      // gridStoffe
      // 
      this.gridStoffe.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
      this.gridStoffe.ContextMenuStrip = this.mnuStoffContext;
      this.gridStoffe.DefaultEntity = null;
      this.gridStoffe.DefaultEntity2 = null;
      resources.ApplyResources(this.gridStoffe, "gridStoffe");
      this.gridStoffe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStoffe.Images"))));
      this.gridStoffe.KatalogdefinitionTabelle = null;
      this.gridStoffe.Name = "gridStoffe";
      this.gridStoffe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.gridStoffe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.gridStoffe.PreviewInfo.ZoomFactor = 75D;
      this.gridStoffe.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
      this.gridStoffe.PrintInfo.MeasurementPrinterName = null;
      this.gridStoffe.PropBag = resources.GetString("gridStoffe.PropBag");
      this.gridStoffe.ShowObjectType = false;
      this.gridStoffe.ShowState = false;
      // 
      // mnuStoffContext
      // 
      this.mnuStoffContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReset,
            this.mnuResetAll});
      this.mnuStoffContext.Name = "mnuStoffContext";
      resources.ApplyResources(this.mnuStoffContext, "mnuStoffContext");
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
      // FrmTeileinzugsgebiet
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.ucNameKommentar1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FrmTeileinzugsgebiet";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTeileinzugsgebiet_FormClosing);
      this.Load += new System.EventHandler(this.FrmTeileinzugsgebiet_Load);
      this.Controls.SetChildIndex(this.bindingNavigator1, 0);
      this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
      this.Controls.SetChildIndex(this.tabControl1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.teileinzugsgebietDOBindingSource)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridHaltungen)).EndInit();
      this.gbFremdwasserzuschlag.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tabSiedlungstyp.ResumeLayout(false);
      this.tabSiedlungstyp.PerformLayout();
      this.tabHaltung.ResumeLayout(false);
      this.tabStoff.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).EndInit();
      this.mnuStoffContext.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.BindingSource teileinzugsgebietDOBindingSource;
    private Evdania.Gui.Forms.EvdaniaUserControl ucFlaeche;
    private Evdania.Gui.Forms.EvdaniaUserControl ucFremdwasserabfluss;
    private Evdania.Gui.Forms.EvdaniaUserControl ucFremdwasseranteil;
    private Evdania.Gui.Forms.EvdaniaUserControl ucSchmutzwasserabfluss;
    private Evdania.Gui.Forms.EvdaniaUserControl ucZeitmuster;
    private System.Windows.Forms.GroupBox groupBox1;
    private Evdania.Gui.Forms.EvdaniaUserControl ucStundenmittel;
    private C1.Win.TrueDBGrid.C1TrueDBGrid gridHaltungen;
    private System.Windows.Forms.Button btnZuordngLoeschen;
    private UCNameKommentar ucNameKommentar1;
    private System.Windows.Forms.GroupBox gbFremdwasserzuschlag;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabSiedlungstyp;
    private System.Windows.Forms.TabPage tabHaltung;
    private System.Windows.Forms.TabPage tabStoff;
    private Evdania.Gui.Forms.EvdaniaGrid gridStoffe;
    private System.Windows.Forms.ContextMenuStrip mnuStoffContext;
    private System.Windows.Forms.ToolStripMenuItem mnuReset;
    private System.Windows.Forms.ToolStripMenuItem mnuResetAll;
    private System.Windows.Forms.RadioButton optionZeitmuster;
    private System.Windows.Forms.RadioButton optionStundenmittel;
    private Evdania.Gui.Forms.EvdaniaUserControl ucMittlereSpende;
    private Evdania.Gui.Forms.EvdaniaUserControl ucAnzahlHaltungen;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtFremdwasser;
    private System.Windows.Forms.TextBox txtSchmutzwasser;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private Evdania.Gui.Forms.EvdaniaUserControl ucEinwohnerdichte;
    private Evdania.Gui.Forms.EvdaniaRefLabel_Name evdaniaRefLabel_Name2;
    private Evdania.Gui.Forms.EvdaniaRefLabel_Unit evdaniaRefLabel_Unit1;
    private Evdania.Gui.Forms.EvdaniaRefLabel_Unit evdaniaRefLabel_Unit2;
    private Evdania.Gui.Forms.EvdaniaRefLabel_Name evdaniaRefLabel_Name1;
    private Evdania.Gui.Forms.EvdaniaUserControl ucWasserverbrauch;
    private Evdania.Gui.Forms.EvdaniaUserControl ucFremdwasserParameter;
  }
}
