namespace Evdania.HE_Editor.Core
{
  partial class FrmAbzweig
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose( );
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent( )
    {
      this.components = new System.ComponentModel.Container( );
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( global::Evdania.HE_Editor.Core.FrmAbzweig ) );
      this.ucNameKommentar1 = new global::Evdania.HE_Editor.Core.UCNameKommentar();
      this.abzweigDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabLage = new System.Windows.Forms.TabPage();
      this.ucxyKoordinate1 = new global::Evdania.HE_Editor.Core.UCXYKoordinate();
      this.ucKantenOben = new global::Evdania.HE_Editor.Core.UCAngeschlosseneKanten();
      this.ucKantenUnten = new global::Evdania.HE_Editor.Core.UCAngeschlosseneKanten();
      this.ucStrasse = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucArt = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucDeckelhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucGelaendehoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.txtSohlhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.tabBautechnik = new System.Windows.Forms.TabPage();
      this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucKanalart = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.tabAbzweigWerte = new System.Windows.Forms.TabPage();
      this.btnTakeKnoten = new System.Windows.Forms.Button();
      this.ucStartdurchfluss = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.gridTypTabellarisch = new Evdania.Gui.Forms.EvdaniaGridKeyValuePair(this.components);
      this.ucWehrhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucUeberfallbeiwert = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucAbzweigrohr = new Evdania.Gui.Forms.EvdaniaUserControl();
      ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.abzweigDOBindingSource)).BeginInit();
      this.tabControl1.SuspendLayout();
      this.tabLage.SuspendLayout();
      this.tabBautechnik.SuspendLayout();
      this.tabAbzweigWerte.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridTypTabellarisch)).BeginInit();
      this.SuspendLayout();
      // 
      // bindingNavigator1
      // 
      resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
      this.ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // abzweigDOBindingSource
      // 
      this.abzweigDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.AbzweigDO);
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabLage);
      this.tabControl1.Controls.Add(this.tabBautechnik);
      this.tabControl1.Controls.Add(this.tabAbzweigWerte);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // tabLage
      // 
      this.tabLage.Controls.Add(this.ucxyKoordinate1);
      this.tabLage.Controls.Add(this.ucKantenOben);
      this.tabLage.Controls.Add(this.ucKantenUnten);
      this.tabLage.Controls.Add(this.ucStrasse);
      this.tabLage.Controls.Add(this.ucArt);
      this.tabLage.Controls.Add(this.ucDeckelhoehe);
      this.tabLage.Controls.Add(this.ucGelaendehoehe);
      this.tabLage.Controls.Add(this.txtSohlhoehe);
      resources.ApplyResources(this.tabLage, "tabLage");
      this.tabLage.Name = "tabLage";
      this.tabLage.UseVisualStyleBackColor = true;
      // 
      // ucxyKoordinate1
      // 
      resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
      this.ucxyKoordinate1.Name = "ucxyKoordinate1";
      // 
      // ucKantenOben
      // 
      resources.ApplyResources(this.ucKantenOben, "ucKantenOben");
      this.ucKantenOben.Name = "ucKantenOben";
      this.ucKantenOben.ObenUnten = global::Evdania.HE_Editor.Core.UCAngeschlosseneKanten.eObenUnten.Oben;
      // 
      // ucKantenUnten
      // 
      resources.ApplyResources(this.ucKantenUnten, "ucKantenUnten");
      this.ucKantenUnten.Name = "ucKantenUnten";
      this.ucKantenUnten.ObenUnten = global::Evdania.HE_Editor.Core.UCAngeschlosseneKanten.eObenUnten.Unten;
      // 
      // ucStrasse
      // 
      this.ucStrasse.DataMember = "Strasse";
      resources.ApplyResources(this.ucStrasse, "ucStrasse");
      this.ucStrasse.DisplayNameLabel = "Strasse";
      this.ucStrasse.FillComboWithChild = false;
      this.ucStrasse.GesamteBreite = false;
      this.ucStrasse.IndexDataControl = 3;
      this.ucStrasse.IstDateinameExport = false;
      this.ucStrasse.IstDateinameImport = false;
      this.ucStrasse.IstVerzeichnis = false;
      this.ucStrasse.Isy_DisplayMember = "WertBedeutung";
      this.ucStrasse.Isy_Nullable = true;
      this.ucStrasse.Isy_TypeName = null;
      this.ucStrasse.Isy_ValueMember = null;
      this.ucStrasse.KeineEinheit = false;
      this.ucStrasse.Multiline = false;
      this.ucStrasse.Name = "ucStrasse";
      this.ucStrasse.RefCombo_EntityInListCondition = null;
      this.ucStrasse.ReferenzAlsCombobox = true;
      this.ucStrasse.ReferenzAlsComboboxNullable = false;
      this.ucStrasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucStrasse.StringAlsCombobox = false;
      this.ucStrasse.UseCompatibleTextRendering = false;
      // 
      // ucArt
      // 
      this.ucArt.DataMember = "Art";
      resources.ApplyResources(this.ucArt, "ucArt");
      this.ucArt.DisplayNameLabel = "Art";
      this.ucArt.FillComboWithChild = false;
      this.ucArt.GesamteBreite = false;
      this.ucArt.IndexDataControl = 3;
      this.ucArt.IstDateinameExport = false;
      this.ucArt.IstDateinameImport = false;
      this.ucArt.IstVerzeichnis = false;
      this.ucArt.Isy_DisplayMember = "WertBedeutung";
      this.ucArt.Isy_Nullable = true;
      this.ucArt.Isy_TypeName = null;
      this.ucArt.Isy_ValueMember = null;
      this.ucArt.KeineEinheit = false;
      this.ucArt.Multiline = false;
      this.ucArt.Name = "ucArt";
      this.ucArt.RefCombo_EntityInListCondition = null;
      this.ucArt.ReferenzAlsCombobox = false;
      this.ucArt.ReferenzAlsComboboxNullable = false;
      this.ucArt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucArt.StringAlsCombobox = false;
      this.ucArt.UseCompatibleTextRendering = false;
      // 
      // ucDeckelhoehe
      // 
      this.ucDeckelhoehe.DataMember = "Deckelhoehe";
      resources.ApplyResources(this.ucDeckelhoehe, "ucDeckelhoehe");
      this.ucDeckelhoehe.DisplayNameLabel = "Deckelhoehe";
      this.ucDeckelhoehe.FillComboWithChild = false;
      this.ucDeckelhoehe.GesamteBreite = false;
      this.ucDeckelhoehe.IndexDataControl = 3;
      this.ucDeckelhoehe.IstDateinameExport = false;
      this.ucDeckelhoehe.IstDateinameImport = false;
      this.ucDeckelhoehe.IstVerzeichnis = false;
      this.ucDeckelhoehe.Isy_DisplayMember = "WertBedeutung";
      this.ucDeckelhoehe.Isy_Nullable = true;
      this.ucDeckelhoehe.Isy_TypeName = null;
      this.ucDeckelhoehe.Isy_ValueMember = null;
      this.ucDeckelhoehe.KeineEinheit = false;
      this.ucDeckelhoehe.Multiline = false;
      this.ucDeckelhoehe.Name = "ucDeckelhoehe";
      this.ucDeckelhoehe.RefCombo_EntityInListCondition = null;
      this.ucDeckelhoehe.ReferenzAlsCombobox = false;
      this.ucDeckelhoehe.ReferenzAlsComboboxNullable = false;
      this.ucDeckelhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucDeckelhoehe.StringAlsCombobox = false;
      this.ucDeckelhoehe.UseCompatibleTextRendering = false;
      // 
      // ucGelaendehoehe
      // 
      this.ucGelaendehoehe.DataMember = "Gelaendehoehe";
      resources.ApplyResources(this.ucGelaendehoehe, "ucGelaendehoehe");
      this.ucGelaendehoehe.DisplayNameLabel = "Gelaendehoehe";
      this.ucGelaendehoehe.FillComboWithChild = false;
      this.ucGelaendehoehe.GesamteBreite = false;
      this.ucGelaendehoehe.IndexDataControl = 3;
      this.ucGelaendehoehe.IstDateinameExport = false;
      this.ucGelaendehoehe.IstDateinameImport = false;
      this.ucGelaendehoehe.IstVerzeichnis = false;
      this.ucGelaendehoehe.Isy_DisplayMember = "WertBedeutung";
      this.ucGelaendehoehe.Isy_Nullable = true;
      this.ucGelaendehoehe.Isy_TypeName = null;
      this.ucGelaendehoehe.Isy_ValueMember = null;
      this.ucGelaendehoehe.KeineEinheit = false;
      this.ucGelaendehoehe.Multiline = false;
      this.ucGelaendehoehe.Name = "ucGelaendehoehe";
      this.ucGelaendehoehe.RefCombo_EntityInListCondition = null;
      this.ucGelaendehoehe.ReferenzAlsCombobox = false;
      this.ucGelaendehoehe.ReferenzAlsComboboxNullable = false;
      this.ucGelaendehoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucGelaendehoehe.StringAlsCombobox = false;
      this.ucGelaendehoehe.UseCompatibleTextRendering = false;
      // 
      // txtSohlhoehe
      // 
      this.txtSohlhoehe.DataMember = "Sohlhoehe";
      resources.ApplyResources(this.txtSohlhoehe, "txtSohlhoehe");
      this.txtSohlhoehe.DisplayNameLabel = "Sohlhoehe";
      this.txtSohlhoehe.FillComboWithChild = false;
      this.txtSohlhoehe.GesamteBreite = false;
      this.txtSohlhoehe.IndexDataControl = 3;
      this.txtSohlhoehe.IstDateinameExport = false;
      this.txtSohlhoehe.IstDateinameImport = false;
      this.txtSohlhoehe.IstVerzeichnis = false;
      this.txtSohlhoehe.Isy_DisplayMember = "WertBedeutung";
      this.txtSohlhoehe.Isy_Nullable = true;
      this.txtSohlhoehe.Isy_TypeName = null;
      this.txtSohlhoehe.Isy_ValueMember = null;
      this.txtSohlhoehe.KeineEinheit = false;
      this.txtSohlhoehe.Multiline = false;
      this.txtSohlhoehe.Name = "txtSohlhoehe";
      this.txtSohlhoehe.RefCombo_EntityInListCondition = null;
      this.txtSohlhoehe.ReferenzAlsCombobox = false;
      this.txtSohlhoehe.ReferenzAlsComboboxNullable = false;
      this.txtSohlhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.txtSohlhoehe.StringAlsCombobox = false;
      this.txtSohlhoehe.UseCompatibleTextRendering = false;
      // 
      // tabBautechnik
      // 
      this.tabBautechnik.Controls.Add(this.ucPlanungsstatus);
      this.tabBautechnik.Controls.Add(this.ucKanalart);
      resources.ApplyResources(this.tabBautechnik, "tabBautechnik");
      this.tabBautechnik.Name = "tabBautechnik";
      this.tabBautechnik.UseVisualStyleBackColor = true;
      // 
      // ucPlanungsstatus
      // 
      this.ucPlanungsstatus.DataMember = "Planungsstatus";
      resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
      this.ucPlanungsstatus.DisplayNameLabel = "Planungsstatus";
      this.ucPlanungsstatus.FillComboWithChild = false;
      this.ucPlanungsstatus.GesamteBreite = false;
      this.ucPlanungsstatus.IndexDataControl = 3;
      this.ucPlanungsstatus.IstDateinameExport = false;
      this.ucPlanungsstatus.IstDateinameImport = false;
      this.ucPlanungsstatus.IstVerzeichnis = false;
      this.ucPlanungsstatus.Isy_DisplayMember = "WertBedeutung";
      this.ucPlanungsstatus.Isy_Nullable = true;
      this.ucPlanungsstatus.Isy_TypeName = null;
      this.ucPlanungsstatus.Isy_ValueMember = null;
      this.ucPlanungsstatus.KeineEinheit = false;
      this.ucPlanungsstatus.Multiline = false;
      this.ucPlanungsstatus.Name = "ucPlanungsstatus";
      this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
      this.ucPlanungsstatus.ReferenzAlsCombobox = false;
      this.ucPlanungsstatus.ReferenzAlsComboboxNullable = false;
      this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucPlanungsstatus.StringAlsCombobox = false;
      this.ucPlanungsstatus.UseCompatibleTextRendering = false;
      // 
      // ucKanalart
      // 
      this.ucKanalart.DataMember = "Kanalart";
      resources.ApplyResources(this.ucKanalart, "ucKanalart");
      this.ucKanalart.DisplayNameLabel = "Kanalart";
      this.ucKanalart.FillComboWithChild = false;
      this.ucKanalart.GesamteBreite = false;
      this.ucKanalart.IndexDataControl = 3;
      this.ucKanalart.IstDateinameExport = false;
      this.ucKanalart.IstDateinameImport = false;
      this.ucKanalart.IstVerzeichnis = false;
      this.ucKanalart.Isy_DisplayMember = "WertBedeutung";
      this.ucKanalart.Isy_Nullable = true;
      this.ucKanalart.Isy_TypeName = null;
      this.ucKanalart.Isy_ValueMember = null;
      this.ucKanalart.KeineEinheit = false;
      this.ucKanalart.Multiline = false;
      this.ucKanalart.Name = "ucKanalart";
      this.ucKanalart.RefCombo_EntityInListCondition = null;
      this.ucKanalart.ReferenzAlsCombobox = false;
      this.ucKanalart.ReferenzAlsComboboxNullable = false;
      this.ucKanalart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucKanalart.StringAlsCombobox = false;
      this.ucKanalart.UseCompatibleTextRendering = false;
      // 
      // tabAbzweigWerte
      // 
      this.tabAbzweigWerte.Controls.Add(this.btnTakeKnoten);
      this.tabAbzweigWerte.Controls.Add(this.ucStartdurchfluss);
      this.tabAbzweigWerte.Controls.Add(this.gridTypTabellarisch);
      this.tabAbzweigWerte.Controls.Add(this.ucWehrhoehe);
      this.tabAbzweigWerte.Controls.Add(this.ucUeberfallbeiwert);
      this.tabAbzweigWerte.Controls.Add(this.ucTyp);
      this.tabAbzweigWerte.Controls.Add(this.ucAbzweigrohr);
      resources.ApplyResources(this.tabAbzweigWerte, "tabAbzweigWerte");
      this.tabAbzweigWerte.Name = "tabAbzweigWerte";
      this.tabAbzweigWerte.UseVisualStyleBackColor = true;
      // 
      // btnTakeKnoten
      // 
      resources.ApplyResources(this.btnTakeKnoten, "btnTakeKnoten");
      this.btnTakeKnoten.Name = "btnTakeKnoten";
      this.btnTakeKnoten.Tag = "DoSetEnable";
      this.toolTip1.SetToolTip(this.btnTakeKnoten, resources.GetString("btnTakeKnoten.ToolTip"));
      this.btnTakeKnoten.UseVisualStyleBackColor = true;
      this.btnTakeKnoten.Click += new System.EventHandler(this.btnTakeKnoten_Click);
      // 
      // ucStartdurchfluss
      // 
      this.ucStartdurchfluss.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abzweigDOBindingSource, "Startdurchfluss", true));
      this.ucStartdurchfluss.DataMember = "Startdurchfluss";
      resources.ApplyResources(this.ucStartdurchfluss, "ucStartdurchfluss");
      this.ucStartdurchfluss.DisplayNameLabel = "Startdurchfluss";
      this.ucStartdurchfluss.FillComboWithChild = false;
      this.ucStartdurchfluss.GesamteBreite = false;
      this.ucStartdurchfluss.IndexDataControl = 3;
      this.ucStartdurchfluss.IstDateinameExport = false;
      this.ucStartdurchfluss.IstDateinameImport = false;
      this.ucStartdurchfluss.IstVerzeichnis = false;
      this.ucStartdurchfluss.Isy_DisplayMember = "WertBedeutung";
      this.ucStartdurchfluss.Isy_Nullable = true;
      this.ucStartdurchfluss.Isy_TypeName = null;
      this.ucStartdurchfluss.Isy_ValueMember = null;
      this.ucStartdurchfluss.KeineEinheit = false;
      this.ucStartdurchfluss.Multiline = false;
      this.ucStartdurchfluss.Name = "ucStartdurchfluss";
      this.ucStartdurchfluss.RefCombo_EntityInListCondition = null;
      this.ucStartdurchfluss.ReferenzAlsCombobox = false;
      this.ucStartdurchfluss.ReferenzAlsComboboxNullable = false;
      this.ucStartdurchfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucStartdurchfluss.StringAlsCombobox = false;
      this.ucStartdurchfluss.UseCompatibleTextRendering = false;
      // 
      // gridTypTabellarisch
      // 
      resources.ApplyResources(this.gridTypTabellarisch, "gridTypTabellarisch");
      this.gridTypTabellarisch.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
      this.gridTypTabellarisch.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTypTabellarisch.Images"))));
      this.gridTypTabellarisch.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTypTabellarisch.Images1"))));
      this.gridTypTabellarisch.EvdaniaCaptions = new string[] {
        "Nr",
        "Überfall",
        "Zulauf"};
      this.gridTypTabellarisch.EvdaniaDataMember = "Tabelle";
      this.gridTypTabellarisch.Name = "gridTypTabellarisch";
      this.gridTypTabellarisch.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.gridTypTabellarisch.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.gridTypTabellarisch.PreviewInfo.ZoomFactor = 75D;
      this.gridTypTabellarisch.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
      this.gridTypTabellarisch.PrintInfo.MeasurementPrinterName = null;
      this.gridTypTabellarisch.PropBag = resources.GetString("gridTypTabellarisch.PropBag");
      // 
      // ucWehrhoehe
      // 
      this.ucWehrhoehe.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abzweigDOBindingSource, "Wehrhoehe", true));
      this.ucWehrhoehe.DataMember = "Wehrhoehe";
      resources.ApplyResources(this.ucWehrhoehe, "ucWehrhoehe");
      this.ucWehrhoehe.DisplayNameLabel = "Wehrhöhe";
      this.ucWehrhoehe.FillComboWithChild = false;
      this.ucWehrhoehe.GesamteBreite = false;
      this.ucWehrhoehe.IndexDataControl = 3;
      this.ucWehrhoehe.IstDateinameExport = false;
      this.ucWehrhoehe.IstDateinameImport = false;
      this.ucWehrhoehe.IstVerzeichnis = false;
      this.ucWehrhoehe.Isy_DisplayMember = "WertBedeutung";
      this.ucWehrhoehe.Isy_Nullable = true;
      this.ucWehrhoehe.Isy_TypeName = null;
      this.ucWehrhoehe.Isy_ValueMember = null;
      this.ucWehrhoehe.KeineEinheit = false;
      this.ucWehrhoehe.Multiline = false;
      this.ucWehrhoehe.Name = "ucWehrhoehe";
      this.ucWehrhoehe.RefCombo_EntityInListCondition = null;
      this.ucWehrhoehe.ReferenzAlsCombobox = false;
      this.ucWehrhoehe.ReferenzAlsComboboxNullable = false;
      this.ucWehrhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucWehrhoehe.StringAlsCombobox = false;
      this.ucWehrhoehe.UseCompatibleTextRendering = false;
      // 
      // ucUeberfallbeiwert
      // 
      this.ucUeberfallbeiwert.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abzweigDOBindingSource, "Ueberfallbeiwert", true));
      this.ucUeberfallbeiwert.DataMember = "Ueberfallbeiwert";
      resources.ApplyResources(this.ucUeberfallbeiwert, "ucUeberfallbeiwert");
      this.ucUeberfallbeiwert.DisplayNameLabel = "Überfallbeiwert";
      this.ucUeberfallbeiwert.FillComboWithChild = false;
      this.ucUeberfallbeiwert.GesamteBreite = false;
      this.ucUeberfallbeiwert.IndexDataControl = 3;
      this.ucUeberfallbeiwert.IstDateinameExport = false;
      this.ucUeberfallbeiwert.IstDateinameImport = false;
      this.ucUeberfallbeiwert.IstVerzeichnis = false;
      this.ucUeberfallbeiwert.Isy_DisplayMember = "WertBedeutung";
      this.ucUeberfallbeiwert.Isy_Nullable = true;
      this.ucUeberfallbeiwert.Isy_TypeName = null;
      this.ucUeberfallbeiwert.Isy_ValueMember = null;
      this.ucUeberfallbeiwert.KeineEinheit = false;
      this.ucUeberfallbeiwert.Multiline = false;
      this.ucUeberfallbeiwert.Name = "ucUeberfallbeiwert";
      this.ucUeberfallbeiwert.RefCombo_EntityInListCondition = null;
      this.ucUeberfallbeiwert.ReferenzAlsCombobox = false;
      this.ucUeberfallbeiwert.ReferenzAlsComboboxNullable = false;
      this.ucUeberfallbeiwert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucUeberfallbeiwert.StringAlsCombobox = false;
      this.ucUeberfallbeiwert.UseCompatibleTextRendering = false;
      // 
      // ucTyp
      // 
      this.ucTyp.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abzweigDOBindingSource, "Typ", true));
      this.ucTyp.DataMember = "Typ";
      resources.ApplyResources(this.ucTyp, "ucTyp");
      this.ucTyp.DisplayNameLabel = "Typ";
      this.ucTyp.FillComboWithChild = false;
      this.ucTyp.GesamteBreite = false;
      this.ucTyp.IndexDataControl = 3;
      this.ucTyp.IstDateinameExport = false;
      this.ucTyp.IstDateinameImport = false;
      this.ucTyp.IstVerzeichnis = false;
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
      // ucAbzweigrohr
      // 
      this.ucAbzweigrohr.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abzweigDOBindingSource, "Abzweigrohr", true));
      this.ucAbzweigrohr.DataMember = "Abzweigrohr";
      resources.ApplyResources(this.ucAbzweigrohr, "ucAbzweigrohr");
      this.ucAbzweigrohr.DisplayNameLabel = "Abzweigende Haltung";
      this.ucAbzweigrohr.FillComboWithChild = false;
      this.ucAbzweigrohr.GesamteBreite = false;
      this.ucAbzweigrohr.IndexDataControl = 3;
      this.ucAbzweigrohr.IstDateinameExport = false;
      this.ucAbzweigrohr.IstDateinameImport = false;
      this.ucAbzweigrohr.IstVerzeichnis = false;
      this.ucAbzweigrohr.Isy_DisplayMember = "WertBedeutung";
      this.ucAbzweigrohr.Isy_Nullable = true;
      this.ucAbzweigrohr.Isy_TypeName = null;
      this.ucAbzweigrohr.Isy_ValueMember = null;
      this.ucAbzweigrohr.KeineEinheit = false;
      this.ucAbzweigrohr.Multiline = false;
      this.ucAbzweigrohr.Name = "ucAbzweigrohr";
      this.ucAbzweigrohr.RefCombo_EntityInListCondition = null;
      this.ucAbzweigrohr.ReferenzAlsCombobox = false;
      this.ucAbzweigrohr.ReferenzAlsComboboxNullable = false;
      this.ucAbzweigrohr.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucAbzweigrohr.StringAlsCombobox = false;
      this.ucAbzweigrohr.UseCompatibleTextRendering = false;
      // 
      // FrmAbzweig
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.ucNameKommentar1);
      this.Controls.Add(this.tabControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FrmAbzweig";
      this.Controls.SetChildIndex(this.bindingNavigator1, 0);
      this.Controls.SetChildIndex(this.tabControl1, 0);
      this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.abzweigDOBindingSource)).EndInit();
      this.tabControl1.ResumeLayout(false);
      this.tabLage.ResumeLayout(false);
      this.tabBautechnik.ResumeLayout(false);
      this.tabAbzweigWerte.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridTypTabellarisch)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private global::Evdania.HE_Editor.Core.UCNameKommentar ucNameKommentar1;
    private System.Windows.Forms.BindingSource abzweigDOBindingSource;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabLage;
    private Evdania.Gui.Forms.EvdaniaUserControl ucStrasse;
    private Evdania.Gui.Forms.EvdaniaUserControl ucArt;
    private Evdania.Gui.Forms.EvdaniaUserControl ucDeckelhoehe;
    private Evdania.Gui.Forms.EvdaniaUserControl ucGelaendehoehe;
    private Evdania.Gui.Forms.EvdaniaUserControl txtSohlhoehe;
    private System.Windows.Forms.TabPage tabBautechnik;
    private Evdania.Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
    private Evdania.Gui.Forms.EvdaniaUserControl ucKanalart;
    private System.Windows.Forms.TabPage tabAbzweigWerte;
    private Evdania.Gui.Forms.EvdaniaUserControl ucWehrhoehe;
    private Evdania.Gui.Forms.EvdaniaUserControl ucUeberfallbeiwert;
    private Evdania.Gui.Forms.EvdaniaUserControl ucTyp;
    private Evdania.Gui.Forms.EvdaniaUserControl ucAbzweigrohr;
    private Evdania.Gui.Forms.EvdaniaGridKeyValuePair gridTypTabellarisch;
    private Evdania.Gui.Forms.EvdaniaUserControl ucStartdurchfluss;
    private global::Evdania.HE_Editor.Core.UCAngeschlosseneKanten ucKantenUnten;
    private global::Evdania.HE_Editor.Core.UCAngeschlosseneKanten ucKantenOben;
    private global::Evdania.HE_Editor.Core.UCXYKoordinate ucxyKoordinate1;
    private System.Windows.Forms.Button btnTakeKnoten;
  }
}
