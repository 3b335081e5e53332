/*
 * Edit dialog for a branch record (AbzweigDO), with three tab pages whose controls bind to entity
 * properties by name. On the value tab it shows only the inputs that fit the selected Typ. Init,
 * record navigation and edits to the Typ property all run through TypChanged, so the visible
 * fields follow the current record and its type. The grid needs extra setup after the base Init
 * and a separate reset after undo.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;
using Evdania.IO.Isybau;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor {
  public class FrmAbzweig:ObjectAbzweigDO {
    private System.ComponentModel.IContainer components;
    private UCNameKommentar ucNameKommentar1;
    private System.Windows.Forms.BindingSource abzweigDOBindingSource;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabLage;
    private EvdaniaUserControl ucStrasse;
    private EvdaniaUserControl ucArt;
    private EvdaniaUserControl ucDeckelhoehe;
    private EvdaniaUserControl ucGelaendehoehe;
    private EvdaniaUserControl txtSohlhoehe;
    private System.Windows.Forms.TabPage tabBautechnik;
    private EvdaniaUserControl ucPlanungsstatus;
    private EvdaniaUserControl ucKanalart;
    private System.Windows.Forms.TabPage tabAbzweigWerte;
    private EvdaniaUserControl ucWehrhoehe;
    private EvdaniaUserControl ucUeberfallbeiwert;
    private EvdaniaUserControl ucTyp;
    private EvdaniaUserControl ucAbzweigrohr;
    private EvdaniaGridKeyValuePair gridTypTabellarisch;
    private EvdaniaUserControl ucStartdurchfluss;
    private UCAngeschlosseneKanten ucKantenUnten;
    private UCAngeschlosseneKanten ucKantenOben;
    private UCXYKoordinate ucxyKoordinate1;
    private Button btnTakeKnoten;

    #region Konstruktor
    public FrmAbzweig() {
      InitializeComponent();
    }
    #endregion

    #region Methoden

    protected override void Init() {

      base.Init();

      //Höhe der Spaltenüberschrift verdoppeln ( "[cbm/s] + SpaltenBreite" hat sonst nur Platz im Dialog)
      this.gridTypTabellarisch.Splits[0].ColumnCaptionHeight = this.gridTypTabellarisch.Splits[0].ColumnCaptionHeight * 2;

      // Hides the "Nr" column and adds a unit line under every other caption, so "Zulauf" becomes
      // "Zulauf\n[cbm/s] " on two lines. AutoSize then fits each column to its new caption.
      foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn displayColumn in this.gridTypTabellarisch.Splits[0].DisplayColumns)
      {
        if (displayColumn.DataColumn.Caption.Equals("Nr"))
        {
          displayColumn.Visible = false;
        }
        else
        {
          displayColumn.DataColumn.Caption += "\n[cbm/s] ";
        }

        displayColumn.AutoSize();
      }

      // No entity may be loaded yet, and TypChanged would have nothing to read.
      if (this.currentEntity != null) {
        TypChanged();
      }
    }

    /// <summary>
    /// Moving to another record can change Typ without raising a property-changed event, so
    /// visibility is recomputed here.
    /// </summary>
    protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition) {
      base.OnDataSourcePositionChanged(ref bSetLastPosition);

      TypChanged();
    }

    protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e) {
      base.OnEntityPropertyChanged(sender, e);

      // Only a Typ change affects which value fields are visible, so other property changes skip
      // the work.
      if (e.PropertyName == "Typ") {
        TypChanged();
      }
    }

    /// <summary>
    /// Hides all four type-specific inputs first, then reveals only those that fit the type. For
    /// example, Ueberfall shows start flow, weir height and overflow coefficient, while
    /// Tabellarisch shows only the grid. A type with no case leaves all four hidden.
    /// </summary>
    private void TypChanged() {
      if (this.currentEntity == null) return;

      ucStartdurchfluss.Visible = false;
      ucWehrhoehe.Visible = false;
      ucUeberfallbeiwert.Visible = false;
      gridTypTabellarisch.Visible = false;

      switch ((this.currentEntity as AbzweigDO).Typ) {
        case EAbzweig.Normal:
          ucStartdurchfluss.Visible = true;
          break;
        case EAbzweig.Tabellarisch:
          gridTypTabellarisch.Visible = true;
          break;
        case EAbzweig.Ueberfall:
          ucStartdurchfluss.Visible = true;
          ucWehrhoehe.Visible = true;
          ucUeberfallbeiwert.Visible = true;
          break;
      }
    }

    protected override void btnUndo_Click(object sender, EventArgs e) {
      base.btnUndo_Click(sender, e);

      // Called after the base undo so the grid reloads from the restored entity rather than
      // showing the edited values.
      gridTypTabellarisch.ResetGridValues();     
    }

    public override void ShowHelp() {
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow,
        Resources.HelpFile, HelpNavigator.TopicId,
        EvdaniaHelpTopicId_HystemExtran.VerteilbauwerkeDefinieren);
    }


    #endregion

    #region Ereignisse

    private void btnTakeKnoten_Click(object sender, EventArgs e)
    {
      // Without a current record there is nothing to attach a reference to, so the click is
      // ignored.
      BusinessEntity entity = GetCurrentEntity();
      if (entity == null)
      {
          return;
      }

      HelperClassDialog.SetHaltungRef(entity, "Abzweigrohr");
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Designer generierter Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbzweig));
      this.ucNameKommentar1 = new UCNameKommentar();
      this.abzweigDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabLage = new System.Windows.Forms.TabPage();
      this.ucxyKoordinate1 = new UCXYKoordinate();
      this.ucKantenOben = new UCAngeschlosseneKanten();
      this.ucKantenUnten = new UCAngeschlosseneKanten();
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
      this.ucKantenOben.Labeltext = "Obere Transportelemente";
      resources.ApplyResources(this.ucKantenOben, "ucKantenOben");
      this.ucKantenOben.Name = "ucKantenOben";
      this.ucKantenOben.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Oben;
      // 
      // ucKantenUnten
      // 
      this.ucKantenUnten.Labeltext = "Untere Transportelemente";
      resources.ApplyResources(this.ucKantenUnten, "ucKantenUnten");
      this.ucKantenUnten.Name = "ucKantenUnten";
      this.ucKantenUnten.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Unten;
      // 
      // ucStrasse
      // 
      this.ucStrasse.DataMember = "Strasse";
      this.ucStrasse.DisplayName = null;
      this.ucStrasse.FillComboWithChild = false;
      this.ucStrasse.GesamteBreite = false;
      this.ucStrasse.IndexDataControl = 3;
      this.ucStrasse.IstDateinameExport = false;
      this.ucStrasse.IstDateinameImport = false;
      this.ucStrasse.KeineEinheit = false;
      resources.ApplyResources(this.ucStrasse, "ucStrasse");
      this.ucStrasse.Multiline = false;
      this.ucStrasse.Name = "ucStrasse";
      this.ucStrasse.RefCombo_EntityInListCondition = null;
      this.ucStrasse.ReferenzAlsCombobox = true;
      this.ucStrasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucArt
      // 
      this.ucArt.DataMember = "Art";
      this.ucArt.DisplayName = null;
      this.ucArt.FillComboWithChild = false;
      this.ucArt.GesamteBreite = false;
      this.ucArt.IndexDataControl = 3;
      this.ucArt.IstDateinameExport = false;
      this.ucArt.IstDateinameImport = false;
      this.ucArt.KeineEinheit = false;
      resources.ApplyResources(this.ucArt, "ucArt");
      this.ucArt.Multiline = false;
      this.ucArt.Name = "ucArt";
      this.ucArt.RefCombo_EntityInListCondition = null;
      this.ucArt.ReferenzAlsCombobox = false;
      this.ucArt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucDeckelhoehe
      // 
      this.ucDeckelhoehe.DataMember = "Deckelhoehe";
      this.ucDeckelhoehe.DisplayName = null;
      this.ucDeckelhoehe.FillComboWithChild = false;
      this.ucDeckelhoehe.GesamteBreite = false;
      this.ucDeckelhoehe.IndexDataControl = 3;
      this.ucDeckelhoehe.IstDateinameExport = false;
      this.ucDeckelhoehe.IstDateinameImport = false;
      this.ucDeckelhoehe.KeineEinheit = false;
      resources.ApplyResources(this.ucDeckelhoehe, "ucDeckelhoehe");
      this.ucDeckelhoehe.Multiline = false;
      this.ucDeckelhoehe.Name = "ucDeckelhoehe";
      this.ucDeckelhoehe.RefCombo_EntityInListCondition = null;
      this.ucDeckelhoehe.ReferenzAlsCombobox = false;
      this.ucDeckelhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucGelaendehoehe
      // 
      this.ucGelaendehoehe.DataMember = "Gelaendehoehe";
      this.ucGelaendehoehe.DisplayName = null;
      this.ucGelaendehoehe.FillComboWithChild = false;
      this.ucGelaendehoehe.GesamteBreite = false;
      this.ucGelaendehoehe.IndexDataControl = 3;
      this.ucGelaendehoehe.IstDateinameExport = false;
      this.ucGelaendehoehe.IstDateinameImport = false;
      this.ucGelaendehoehe.KeineEinheit = false;
      resources.ApplyResources(this.ucGelaendehoehe, "ucGelaendehoehe");
      this.ucGelaendehoehe.Multiline = false;
      this.ucGelaendehoehe.Name = "ucGelaendehoehe";
      this.ucGelaendehoehe.RefCombo_EntityInListCondition = null;
      this.ucGelaendehoehe.ReferenzAlsCombobox = false;
      this.ucGelaendehoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // txtSohlhoehe
      // 
      this.txtSohlhoehe.DataMember = "Sohlhoehe";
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
      this.tabBautechnik.Controls.Add(this.ucPlanungsstatus);
      this.tabBautechnik.Controls.Add(this.ucKanalart);
      resources.ApplyResources(this.tabBautechnik, "tabBautechnik");
      this.tabBautechnik.Name = "tabBautechnik";
      this.tabBautechnik.UseVisualStyleBackColor = true;
      // 
      // ucPlanungsstatus
      // 
      this.ucPlanungsstatus.DataMember = "Planungsstatus";
      this.ucPlanungsstatus.DisplayName = null;
      this.ucPlanungsstatus.FillComboWithChild = false;
      this.ucPlanungsstatus.GesamteBreite = false;
      this.ucPlanungsstatus.IndexDataControl = 3;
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
      this.ucKanalart.DataMember = "Kanalart";
      this.ucKanalart.DisplayName = null;
      this.ucKanalart.FillComboWithChild = false;
      this.ucKanalart.GesamteBreite = false;
      this.ucKanalart.IndexDataControl = 3;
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
      this.ucStartdurchfluss.DisplayName = null;
      this.ucStartdurchfluss.FillComboWithChild = false;
      this.ucStartdurchfluss.GesamteBreite = false;
      this.ucStartdurchfluss.IndexDataControl = 3;
      this.ucStartdurchfluss.IstDateinameExport = false;
      this.ucStartdurchfluss.IstDateinameImport = false;
      this.ucStartdurchfluss.KeineEinheit = false;
      resources.ApplyResources(this.ucStartdurchfluss, "ucStartdurchfluss");
      this.ucStartdurchfluss.Multiline = false;
      this.ucStartdurchfluss.Name = "ucStartdurchfluss";
      this.ucStartdurchfluss.RefCombo_EntityInListCondition = null;
      this.ucStartdurchfluss.ReferenzAlsCombobox = false;
      this.ucStartdurchfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // gridTypTabellarisch
      // 
      resources.ApplyResources(this.gridTypTabellarisch, "gridTypTabellarisch");
      this.gridTypTabellarisch.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Wide;
      this.gridTypTabellarisch.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTypTabellarisch.Images"))));
      this.gridTypTabellarisch.EvdaniaCaptions = new string[] {
        "Nr",
        "Überfall",
        "Zulauf"};
      this.gridTypTabellarisch.EvdaniaDataMember = "Tabelle";
      this.gridTypTabellarisch.Name = "gridTypTabellarisch";
      this.gridTypTabellarisch.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.gridTypTabellarisch.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.gridTypTabellarisch.PreviewInfo.ZoomFactor = 75;
      this.gridTypTabellarisch.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridTypTabellarisch.PrintInfo.PageSettings")));
      this.gridTypTabellarisch.PropBag = resources.GetString("gridTypTabellarisch.PropBag");
      // 
      // ucWehrhoehe
      // 
      this.ucWehrhoehe.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abzweigDOBindingSource, "Wehrhoehe", true));
      this.ucWehrhoehe.DataMember = "Wehrhoehe";
      this.ucWehrhoehe.DisplayName = null;
      this.ucWehrhoehe.FillComboWithChild = false;
      this.ucWehrhoehe.GesamteBreite = false;
      this.ucWehrhoehe.IndexDataControl = 3;
      this.ucWehrhoehe.IstDateinameExport = false;
      this.ucWehrhoehe.IstDateinameImport = false;
      this.ucWehrhoehe.KeineEinheit = false;
      resources.ApplyResources(this.ucWehrhoehe, "ucWehrhoehe");
      this.ucWehrhoehe.Multiline = false;
      this.ucWehrhoehe.Name = "ucWehrhoehe";
      this.ucWehrhoehe.RefCombo_EntityInListCondition = null;
      this.ucWehrhoehe.ReferenzAlsCombobox = false;
      this.ucWehrhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucUeberfallbeiwert
      // 
      this.ucUeberfallbeiwert.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abzweigDOBindingSource, "Ueberfallbeiwert", true));
      this.ucUeberfallbeiwert.DataMember = "Ueberfallbeiwert";
      this.ucUeberfallbeiwert.DisplayName = null;
      this.ucUeberfallbeiwert.FillComboWithChild = false;
      this.ucUeberfallbeiwert.GesamteBreite = false;
      this.ucUeberfallbeiwert.IndexDataControl = 3;
      this.ucUeberfallbeiwert.IstDateinameExport = false;
      this.ucUeberfallbeiwert.IstDateinameImport = false;
      this.ucUeberfallbeiwert.KeineEinheit = false;
      resources.ApplyResources(this.ucUeberfallbeiwert, "ucUeberfallbeiwert");
      this.ucUeberfallbeiwert.Multiline = false;
      this.ucUeberfallbeiwert.Name = "ucUeberfallbeiwert";
      this.ucUeberfallbeiwert.RefCombo_EntityInListCondition = null;
      this.ucUeberfallbeiwert.ReferenzAlsCombobox = false;
      this.ucUeberfallbeiwert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucTyp
      // 
      this.ucTyp.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abzweigDOBindingSource, "Typ", true));
      this.ucTyp.DataMember = "Typ";
      this.ucTyp.DisplayName = null;
      this.ucTyp.FillComboWithChild = false;
      this.ucTyp.GesamteBreite = false;
      this.ucTyp.IndexDataControl = 3;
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
      // ucAbzweigrohr
      // 
      this.ucAbzweigrohr.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.abzweigDOBindingSource, "Abzweigrohr", true));
      this.ucAbzweigrohr.DataMember = "Abzweigrohr";
      this.ucAbzweigrohr.DisplayName = null;
      this.ucAbzweigrohr.FillComboWithChild = false;
      this.ucAbzweigrohr.GesamteBreite = false;
      this.ucAbzweigrohr.IndexDataControl = 3;
      this.ucAbzweigrohr.IstDateinameExport = false;
      this.ucAbzweigrohr.IstDateinameImport = false;
      this.ucAbzweigrohr.KeineEinheit = false;
      resources.ApplyResources(this.ucAbzweigrohr, "ucAbzweigrohr");
      this.ucAbzweigrohr.Multiline = false;
      this.ucAbzweigrohr.Name = "ucAbzweigrohr";
      this.ucAbzweigrohr.RefCombo_EntityInListCondition = null;
      this.ucAbzweigrohr.ReferenzAlsCombobox = false;
      this.ucAbzweigrohr.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ucNameKommentar1);
      this.Controls.Add(this.tabControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FrmAbzweig";
      this.Controls.SetChildIndex(this.tabControl1, 0);
      this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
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

    #endregion
  }

  /// <summary>
  /// Closes the generic object dialog over AuslassDO, which gives it a non-generic type name to use
  /// elsewhere.
  /// </summary>
  public class ObjectAuslassDO : Evdania.Gui.Forms.FrmObjektdialog<Evdania.Extran.Data.DataObjects.AuslassDO> {

  }
}
