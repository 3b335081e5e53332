using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
   partial class FrmPumpe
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

      #region Vom Windows Form-Designer generierter Code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPumpe));
         C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
         C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
         C1.Win.Chart.Series series2 = new C1.Win.Chart.Series();
         this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
         this.tabPagePumpe = new System.Windows.Forms.TabPage();
         this.label1 = new System.Windows.Forms.Label();
         this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.Core.UcZugeordneteGruppen();
         this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
         this.ucSchachtObenUnten1 = new Evdania.HE_Editor.Core.UCSchachtObenUnten();
         this.btnTakeKnoten = new System.Windows.Forms.Button();
         this.ucAnfangsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
         this.ucAusschalthoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
         this.ucEinschalthoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
         this.ucSohlhoheSteuerschacht = new Evdania.Gui.Forms.EvdaniaUserControl();
         this.ucDeckelhoeheSteuerschacht = new Evdania.Gui.Forms.EvdaniaUserControl();
         this.ucSteuerschacht = new Evdania.Gui.Forms.EvdaniaUserControl();
         this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
         this.tab = new System.Windows.Forms.TabControl();
         this.tabPageStufen = new System.Windows.Forms.TabPage();
         this.c1Sizer1 = new C1.Win.Sizer.C1Sizer();
         this.btnReadFromClipboard = new System.Windows.Forms.Button();
         this.buttonCopyToClipboard = new System.Windows.Forms.Button();
         this.lblSohlhoehe2 = new System.Windows.Forms.Label();
         this.lblDeckelhoehe2 = new System.Windows.Forms.Label();
         this.lblSohlhoehe1 = new System.Windows.Forms.Label();
         this.lblSohlhoehe = new System.Windows.Forms.Label();
         this.lblDeckelhoehe1 = new System.Windows.Forms.Label();
         this.lblDeckelhoehe = new System.Windows.Forms.Label();
         this.pumpeStufenGrid1 = new Evdania.HE_Editor.Core.PumpeStufenGrid(this.components);
         this.c1Chart1 = new C1.Win.Chart.FlexChart();
         this.pageEreignisbilanzierung = new System.Windows.Forms.TabPage();
         this.ucEreignisbilanzierung1 = new Evdania.HE_Editor.Core.UCEreignisbilanzierung();
         this.tabZusatztext = new System.Windows.Forms.TabPage();
         this.ucZusatztext1 = new Evdania.HE_Editor.Core.UCZusatztext();
         ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
         this.tabPagePumpe.SuspendLayout();
         this.tab.SuspendLayout();
         this.tabPageStufen.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
         this.c1Sizer1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pumpeStufenGrid1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
         this.pageEreignisbilanzierung.SuspendLayout();
         this.tabZusatztext.SuspendLayout();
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
         // tabPagePumpe
         // 
         this.tabPagePumpe.Controls.Add(this.label1);
         this.tabPagePumpe.Controls.Add(this.ucZugeordneteGruppen1);
         this.tabPagePumpe.Controls.Add(this.ucPlanungsstatus);
         this.tabPagePumpe.Controls.Add(this.ucSchachtObenUnten1);
         this.tabPagePumpe.Controls.Add(this.btnTakeKnoten);
         this.tabPagePumpe.Controls.Add(this.ucAnfangsstatus);
         this.tabPagePumpe.Controls.Add(this.ucAusschalthoehe);
         this.tabPagePumpe.Controls.Add(this.ucEinschalthoehe);
         this.tabPagePumpe.Controls.Add(this.ucSohlhoheSteuerschacht);
         this.tabPagePumpe.Controls.Add(this.ucDeckelhoeheSteuerschacht);
         this.tabPagePumpe.Controls.Add(this.ucSteuerschacht);
         this.tabPagePumpe.Controls.Add(this.ucTyp);
         resources.ApplyResources(this.tabPagePumpe, "tabPagePumpe");
         this.tabPagePumpe.Name = "tabPagePumpe";
         this.tabPagePumpe.UseVisualStyleBackColor = true;
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // ucZugeordneteGruppen1
         // 
         this.ucZugeordneteGruppen1.CustomActions = null;
         this.ucZugeordneteGruppen1.DialogIsClosed = false;
         resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
         this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
         // 
         // ucPlanungsstatus
         // 
         this.ucPlanungsstatus.DataClass = "PumpeDO";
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
         this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
         this.ucPlanungsstatus.UseCompatibleTextRendering = false;
         this.ucPlanungsstatus.ReferenzAlsCombobox = false;
         this.ucPlanungsstatus.ReferenzAlsComboboxNullable = false;
         this.ucPlanungsstatus.StringAlsCombobox = false;
         // 
         // ucSchachtObenUnten1
         // 
         resources.ApplyResources(this.ucSchachtObenUnten1, "ucSchachtObenUnten1");
         this.ucSchachtObenUnten1.Name = "ucSchachtObenUnten1";
         this.ucSchachtObenUnten1.ShowBtnSchaechteTauschen = false;
         // 
         // btnTakeKnoten
         // 
         resources.ApplyResources(this.btnTakeKnoten, "btnTakeKnoten");
         this.btnTakeKnoten.Name = "btnTakeKnoten";
         ((System.Windows.Forms.Control)(this.btnTakeKnoten)).Tag = "DoSetEnable";
         this.toolTip1.SetToolTip(this.btnTakeKnoten, resources.GetString("btnTakeKnoten.ToolTip"));
         this.btnTakeKnoten.UseVisualStyleBackColor = true;
         this.btnTakeKnoten.Click += new System.EventHandler(this.btnTakeKnoten_Click);
         // 
         // ucAnfangsstatus
         // 
         this.ucAnfangsstatus.DataMember = "Anfangsstatus";
         resources.ApplyResources(this.ucAnfangsstatus, "ucAnfangsstatus");
         this.ucAnfangsstatus.DisplayNameLabel = "Anfangsstatus";
         this.ucAnfangsstatus.FillComboWithChild = false;
         this.ucAnfangsstatus.GesamteBreite = false;
         this.ucAnfangsstatus.IndexDataControl = 3;
         this.ucAnfangsstatus.IstDateinameExport = false;
         this.ucAnfangsstatus.IstDateinameImport = false;
         this.ucAnfangsstatus.IstVerzeichnis = false;
         this.ucAnfangsstatus.Isy_DisplayMember = "WertBedeutung";
         this.ucAnfangsstatus.Isy_Nullable = true;
         this.ucAnfangsstatus.Isy_TypeName = null;
         this.ucAnfangsstatus.Isy_ValueMember = null;
         this.ucAnfangsstatus.KeineEinheit = false;
         this.ucAnfangsstatus.Multiline = false;
         this.ucAnfangsstatus.Name = "ucAnfangsstatus";
         this.ucAnfangsstatus.RefCombo_EntityInListCondition = null;
         this.ucAnfangsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
         this.ucAnfangsstatus.UseCompatibleTextRendering = false;
         this.ucAnfangsstatus.ReferenzAlsCombobox = false;
         this.ucAnfangsstatus.ReferenzAlsComboboxNullable = false;
         this.ucAnfangsstatus.StringAlsCombobox = false;
         // 
         // ucAusschalthoehe
         // 
         this.ucAusschalthoehe.DataMember = "Ausschalthoehe";
         resources.ApplyResources(this.ucAusschalthoehe, "ucAusschalthoehe");
         this.ucAusschalthoehe.DisplayNameLabel = "Ausschalthoehe";
         this.ucAusschalthoehe.FillComboWithChild = false;
         this.ucAusschalthoehe.GesamteBreite = false;
         this.ucAusschalthoehe.IndexDataControl = 3;
         this.ucAusschalthoehe.IstDateinameExport = false;
         this.ucAusschalthoehe.IstDateinameImport = false;
         this.ucAusschalthoehe.IstVerzeichnis = false;
         this.ucAusschalthoehe.Isy_DisplayMember = "WertBedeutung";
         this.ucAusschalthoehe.Isy_Nullable = true;
         this.ucAusschalthoehe.Isy_TypeName = null;
         this.ucAusschalthoehe.Isy_ValueMember = null;
         this.ucAusschalthoehe.KeineEinheit = false;
         this.ucAusschalthoehe.Multiline = false;
         this.ucAusschalthoehe.Name = "ucAusschalthoehe";
         this.ucAusschalthoehe.RefCombo_EntityInListCondition = null;
         this.ucAusschalthoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
         this.ucAusschalthoehe.UseCompatibleTextRendering = false;
         this.ucAusschalthoehe.ReferenzAlsCombobox = false;
         this.ucAusschalthoehe.ReferenzAlsComboboxNullable = false;
         this.ucAusschalthoehe.StringAlsCombobox = false;
         // 
         // ucEinschalthoehe
         // 
         this.ucEinschalthoehe.DataMember = "Einschalthoehe";
         resources.ApplyResources(this.ucEinschalthoehe, "ucEinschalthoehe");
         this.ucEinschalthoehe.DisplayNameLabel = "Einschalthoehe";
         this.ucEinschalthoehe.FillComboWithChild = false;
         this.ucEinschalthoehe.GesamteBreite = false;
         this.ucEinschalthoehe.IndexDataControl = 3;
         this.ucEinschalthoehe.IstDateinameExport = false;
         this.ucEinschalthoehe.IstDateinameImport = false;
         this.ucEinschalthoehe.IstVerzeichnis = false;
         this.ucEinschalthoehe.Isy_DisplayMember = "WertBedeutung";
         this.ucEinschalthoehe.Isy_Nullable = true;
         this.ucEinschalthoehe.Isy_TypeName = null;
         this.ucEinschalthoehe.Isy_ValueMember = null;
         this.ucEinschalthoehe.KeineEinheit = false;
         this.ucEinschalthoehe.Multiline = false;
         this.ucEinschalthoehe.Name = "ucEinschalthoehe";
         this.ucEinschalthoehe.RefCombo_EntityInListCondition = null;
         this.ucEinschalthoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
         this.ucEinschalthoehe.UseCompatibleTextRendering = false;
         this.ucEinschalthoehe.ReferenzAlsCombobox = false;
         this.ucEinschalthoehe.ReferenzAlsComboboxNullable = false;
         this.ucEinschalthoehe.StringAlsCombobox = false;
         // 
         // ucSohlhoheSteuerschacht
         // 
         this.ucSohlhoheSteuerschacht.DataClass = "PumpeDO";
         this.ucSohlhoheSteuerschacht.DataMember = "Steuerschacht.Sohlhoehe";
         resources.ApplyResources(this.ucSohlhoheSteuerschacht, "ucSohlhoheSteuerschacht");
         this.ucSohlhoheSteuerschacht.DisplayNameLabel = "Steuerschacht.Sohlhoehe";
         this.ucSohlhoheSteuerschacht.FillComboWithChild = false;
         this.ucSohlhoheSteuerschacht.GesamteBreite = false;
         this.ucSohlhoheSteuerschacht.IndexDataControl = 3;
         this.ucSohlhoheSteuerschacht.IstDateinameExport = false;
         this.ucSohlhoheSteuerschacht.IstDateinameImport = false;
         this.ucSohlhoheSteuerschacht.IstVerzeichnis = false;
         this.ucSohlhoheSteuerschacht.Isy_DisplayMember = "WertBedeutung";
         this.ucSohlhoheSteuerschacht.Isy_Nullable = true;
         this.ucSohlhoheSteuerschacht.Isy_TypeName = null;
         this.ucSohlhoheSteuerschacht.Isy_ValueMember = null;
         this.ucSohlhoheSteuerschacht.KeineEinheit = false;
         this.ucSohlhoheSteuerschacht.Multiline = false;
         this.ucSohlhoheSteuerschacht.Name = "ucSohlhoheSteuerschacht";
         this.ucSohlhoheSteuerschacht.RefCombo_EntityInListCondition = null;
         this.ucSohlhoheSteuerschacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
         this.ucSohlhoheSteuerschacht.UseCompatibleTextRendering = false;
         this.ucSohlhoheSteuerschacht.ReferenzAlsCombobox = false;
         this.ucSohlhoheSteuerschacht.ReferenzAlsComboboxNullable = false;
         this.ucSohlhoheSteuerschacht.StringAlsCombobox = false;
         // 
         // ucDeckelhoeheSteuerschacht
         // 
         this.ucDeckelhoeheSteuerschacht.DataClass = "PumpeDO";
         this.ucDeckelhoeheSteuerschacht.DataMember = "Steuerschacht.ObereHoehe";
         resources.ApplyResources(this.ucDeckelhoeheSteuerschacht, "ucDeckelhoeheSteuerschacht");
         this.ucDeckelhoeheSteuerschacht.DisplayNameLabel = "Steuerschacht.ObereHoehe";
         this.ucDeckelhoeheSteuerschacht.FillComboWithChild = false;
         this.ucDeckelhoeheSteuerschacht.GesamteBreite = false;
         this.ucDeckelhoeheSteuerschacht.IndexDataControl = 3;
         this.ucDeckelhoeheSteuerschacht.IstDateinameExport = false;
         this.ucDeckelhoeheSteuerschacht.IstDateinameImport = false;
         this.ucDeckelhoeheSteuerschacht.IstVerzeichnis = false;
         this.ucDeckelhoeheSteuerschacht.Isy_DisplayMember = "WertBedeutung";
         this.ucDeckelhoeheSteuerschacht.Isy_Nullable = true;
         this.ucDeckelhoeheSteuerschacht.Isy_TypeName = null;
         this.ucDeckelhoeheSteuerschacht.Isy_ValueMember = null;
         this.ucDeckelhoeheSteuerschacht.KeineEinheit = false;
         this.ucDeckelhoeheSteuerschacht.Multiline = false;
         this.ucDeckelhoeheSteuerschacht.Name = "ucDeckelhoeheSteuerschacht";
         this.ucDeckelhoeheSteuerschacht.RefCombo_EntityInListCondition = null;
         this.ucDeckelhoeheSteuerschacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
         this.ucDeckelhoeheSteuerschacht.UseCompatibleTextRendering = false;
         this.ucDeckelhoeheSteuerschacht.ReferenzAlsCombobox = false;
         this.ucDeckelhoeheSteuerschacht.ReferenzAlsComboboxNullable = false;
         this.ucDeckelhoeheSteuerschacht.StringAlsCombobox = false;
         // 
         // ucSteuerschacht
         // 
         this.ucSteuerschacht.DataMember = "Steuerschacht";
         resources.ApplyResources(this.ucSteuerschacht, "ucSteuerschacht");
         this.ucSteuerschacht.DisplayNameLabel = "Steuerschacht";
         this.ucSteuerschacht.FillComboWithChild = false;
         this.ucSteuerschacht.GesamteBreite = false;
         this.ucSteuerschacht.IndexDataControl = 3;
         this.ucSteuerschacht.IstDateinameExport = false;
         this.ucSteuerschacht.IstDateinameImport = false;
         this.ucSteuerschacht.IstVerzeichnis = false;
         this.ucSteuerschacht.Isy_DisplayMember = "WertBedeutung";
         this.ucSteuerschacht.Isy_Nullable = true;
         this.ucSteuerschacht.Isy_TypeName = null;
         this.ucSteuerschacht.Isy_ValueMember = null;
         this.ucSteuerschacht.KeineEinheit = false;
         this.ucSteuerschacht.Multiline = false;
         this.ucSteuerschacht.Name = "ucSteuerschacht";
         this.ucSteuerschacht.RefCombo_EntityInListCondition = null;
         this.ucSteuerschacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
         this.ucSteuerschacht.UseCompatibleTextRendering = false;
         this.ucSteuerschacht.ReferenzAlsCombobox = false;
         this.ucSteuerschacht.ReferenzAlsComboboxNullable = false;
         this.ucSteuerschacht.StringAlsCombobox = false;
         // 
         // ucTyp
         // 
         this.ucTyp.DataMember = "Typ";
         resources.ApplyResources(this.ucTyp, "ucTyp");
         this.ucTyp.DisplayNameLabel = "Typ";
         this.ucTyp.FillComboWithChild = false;
         this.ucTyp.GesamteBreite = false;
         this.ucTyp.IndexDataControl = 1;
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
         this.ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
         this.ucTyp.UseCompatibleTextRendering = false;
         this.ucTyp.ReferenzAlsCombobox = false;
         this.ucTyp.ReferenzAlsComboboxNullable = false;
         this.ucTyp.StringAlsCombobox = false;
         // 
         // tab
         // 
         this.tab.Controls.Add(this.tabPagePumpe);
         this.tab.Controls.Add(this.tabPageStufen);
         this.tab.Controls.Add(this.pageEreignisbilanzierung);
         this.tab.Controls.Add(this.tabZusatztext);
         resources.ApplyResources(this.tab, "tab");
         this.tab.Name = "tab";
         this.tab.SelectedIndex = 0;
         // 
         // tabPageStufen
         // 
         this.tabPageStufen.Controls.Add(this.c1Sizer1);
         resources.ApplyResources(this.tabPageStufen, "tabPageStufen");
         this.tabPageStufen.Name = "tabPageStufen";
         this.tabPageStufen.UseVisualStyleBackColor = true;
         // 
         // c1Sizer1
         // 
         this.c1Sizer1.Controls.Add(this.btnReadFromClipboard);
         this.c1Sizer1.Controls.Add(this.buttonCopyToClipboard);
         this.c1Sizer1.Controls.Add(this.lblSohlhoehe2);
         this.c1Sizer1.Controls.Add(this.lblDeckelhoehe2);
         this.c1Sizer1.Controls.Add(this.lblSohlhoehe1);
         this.c1Sizer1.Controls.Add(this.lblSohlhoehe);
         this.c1Sizer1.Controls.Add(this.lblDeckelhoehe1);
         this.c1Sizer1.Controls.Add(this.lblDeckelhoehe);
         this.c1Sizer1.Controls.Add(this.pumpeStufenGrid1);
         this.c1Sizer1.Controls.Add(this.c1Chart1);
         resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
         this.c1Sizer1.GridDefinition = "97.87234042553192:False:False;\t98.7987987987988:False:False;";
         this.c1Sizer1.Name = "c1Sizer1";
         // 
         // btnReadFromClipboard
         // 
         this.btnReadFromClipboard.Image = global::Evdania.HE_Editor.Core.Properties.Resources.Clipboard;
         resources.ApplyResources(this.btnReadFromClipboard, "btnReadFromClipboard");
         this.btnReadFromClipboard.Name = "btnReadFromClipboard";
         this.toolTip1.SetToolTip(this.btnReadFromClipboard, resources.GetString("btnReadFromClipboard.ToolTip"));
         this.btnReadFromClipboard.UseVisualStyleBackColor = true;
         this.btnReadFromClipboard.Click += new System.EventHandler(this.btnReadFromClipboard_Click);
         // 
         // buttonCopyToClipboard
         // 
         this.buttonCopyToClipboard.Image = global::Evdania.HE_Editor.Core.Properties.Resources.Copy;
         resources.ApplyResources(this.buttonCopyToClipboard, "buttonCopyToClipboard");
         this.buttonCopyToClipboard.Name = "buttonCopyToClipboard";
         this.toolTip1.SetToolTip(this.buttonCopyToClipboard, resources.GetString("buttonCopyToClipboard.ToolTip"));
         this.buttonCopyToClipboard.UseVisualStyleBackColor = true;
         this.buttonCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
         // 
         // lblSohlhoehe2
         // 
         resources.ApplyResources(this.lblSohlhoehe2, "lblSohlhoehe2");
         this.lblSohlhoehe2.Name = "lblSohlhoehe2";
         // 
         // lblDeckelhoehe2
         // 
         resources.ApplyResources(this.lblDeckelhoehe2, "lblDeckelhoehe2");
         this.lblDeckelhoehe2.Name = "lblDeckelhoehe2";
         // 
         // lblSohlhoehe1
         // 
         resources.ApplyResources(this.lblSohlhoehe1, "lblSohlhoehe1");
         this.lblSohlhoehe1.Name = "lblSohlhoehe1";
         // 
         // lblSohlhoehe
         // 
         resources.ApplyResources(this.lblSohlhoehe, "lblSohlhoehe");
         this.lblSohlhoehe.Name = "lblSohlhoehe";
         // 
         // lblDeckelhoehe1
         // 
         resources.ApplyResources(this.lblDeckelhoehe1, "lblDeckelhoehe1");
         this.lblDeckelhoehe1.Name = "lblDeckelhoehe1";
         // 
         // lblDeckelhoehe
         // 
         resources.ApplyResources(this.lblDeckelhoehe, "lblDeckelhoehe");
         this.lblDeckelhoehe.Name = "lblDeckelhoehe";
         // 
         // pumpeStufenGrid1
         // 
         resources.ApplyResources(this.pumpeStufenGrid1, "pumpeStufenGrid1");
         this.pumpeStufenGrid1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
         this.pumpeStufenGrid1.CustomActions = null;
         this.pumpeStufenGrid1.DialogIsClosed = false;
         this.pumpeStufenGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("pumpeStufenGrid1.Images"))));
         this.pumpeStufenGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("pumpeStufenGrid1.Images1"))));
         this.pumpeStufenGrid1.EvdaniaCaptions = new string[] {
        "Tabelle"};
         this.pumpeStufenGrid1.EvdaniaDataMember = "Tabelle";
         this.pumpeStufenGrid1.Name = "pumpeStufenGrid1";
         this.pumpeStufenGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
         this.pumpeStufenGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
         this.pumpeStufenGrid1.PreviewInfo.ZoomFactor = 75;
         this.pumpeStufenGrid1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
         this.pumpeStufenGrid1.PrintInfo.MeasurementPrinterName = null;
         this.pumpeStufenGrid1.PropBag = resources.GetString("pumpeStufenGrid1.PropBag");
         // 
         // c1Chart1
         // 
         resources.ApplyResources(this.c1Chart1, "c1Chart1");
         this.c1Chart1.AnimationLoad.Direction = C1.Chart.AnimationDirection.X;
         this.c1Chart1.AnimationLoad.Duration = 400;
         this.c1Chart1.AnimationLoad.Easing = C1.Chart.Easing.Linear;
         this.c1Chart1.AnimationLoad.Type = C1.Chart.AnimationType.All;
         this.c1Chart1.AnimationSettings = C1.Chart.AnimationSettings.Load;
         this.c1Chart1.AnimationUpdate.Duration = 400;
         this.c1Chart1.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
         this.c1Chart1.AnimationUpdate.Type = C1.Chart.AnimationType.All;
         this.c1Chart1.AxisX.AxisLine = true;
         this.c1Chart1.AxisX.Chart = this.c1Chart1;
         this.c1Chart1.AxisX.DataSource = null;
         this.c1Chart1.AxisX.Formatter = null;
         this.c1Chart1.AxisX.GroupProvider = null;
         this.c1Chart1.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
         this.c1Chart1.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
         this.c1Chart1.AxisX.GroupVisibilityLevel = 0;
         this.c1Chart1.AxisX.MajorGrid = true;
         this.c1Chart1.AxisX.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
         this.c1Chart1.AxisX.MinorTickMarks = C1.Chart.TickMark.Inside;
         this.c1Chart1.AxisX.PlotAreaName = null;
         this.c1Chart1.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
         this.c1Chart1.AxisX.Style.StrokeWidth = 2F;
         this.c1Chart1.AxisX.TimeUnit = C1.Chart.TimeUnits.None;
         this.c1Chart1.AxisX.Title = "Wasserstand [m absolut]";
         this.c1Chart1.AxisY.AxisLine = true;
         this.c1Chart1.AxisY.Chart = this.c1Chart1;
         this.c1Chart1.AxisY.DataSource = null;
         this.c1Chart1.AxisY.Formatter = null;
         this.c1Chart1.AxisY.GroupProvider = null;
         this.c1Chart1.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
         this.c1Chart1.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
         this.c1Chart1.AxisY.GroupVisibilityLevel = 0;
         this.c1Chart1.AxisY.MajorGrid = true;
         this.c1Chart1.AxisY.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
         this.c1Chart1.AxisY.MinorTickMarks = C1.Chart.TickMark.Inside;
         this.c1Chart1.AxisY.PlotAreaName = null;
         this.c1Chart1.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
         this.c1Chart1.AxisY.Style.StrokeWidth = 2F;
         this.c1Chart1.AxisY.TimeUnit = C1.Chart.TimeUnits.None;
         this.c1Chart1.AxisY.Title = "Leistung [cbm/s]";
         this.c1Chart1.BackColor = System.Drawing.Color.Transparent;
         this.c1Chart1.DataLabel.Angle = 0;
         this.c1Chart1.DataLabel.Border = false;
         this.c1Chart1.DataLabel.ConnectingLine = false;
         this.c1Chart1.DataLabel.Content = null;
         this.c1Chart1.DataLabel.ContentOptions = C1.Chart.ContentOptions.Y;
         this.c1Chart1.DataLabel.MaxAutoLabels = 100;
         this.c1Chart1.DataLabel.MaxLines = 0;
         this.c1Chart1.DataLabel.MaxWidth = 0;
         this.c1Chart1.DataLabel.Offset = 0;
         this.c1Chart1.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Auto;
         this.c1Chart1.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.CutText;
         this.c1Chart1.DataLabel.Position = C1.Chart.LabelPosition.Center;
         this.c1Chart1.Legend.ItemMaxWidth = 0;
         this.c1Chart1.Legend.Orientation = C1.Chart.Orientation.Auto;
         this.c1Chart1.Legend.Position = C1.Chart.Position.Bottom;
         this.c1Chart1.Legend.Reversed = false;
         this.c1Chart1.Legend.ScrollBars = C1.Chart.LegendScrollBars.Auto;
         this.c1Chart1.Legend.TextWrapping = C1.Chart.TextWrapping.NoWrap;
         this.c1Chart1.Legend.Title = null;
         this.c1Chart1.Name = "c1Chart1";
         this.c1Chart1.Options.Chart = this.c1Chart1;
         elementSize1.SizeType = C1.Chart.ElementSizeType.Percentage;
         elementSize1.Value = 70D;
         this.c1Chart1.Options.ClusterSize = elementSize1;
         this.c1Chart1.PlotMargin = new System.Windows.Forms.Padding(0);
         this.c1Chart1.SelectedSeries = null;
         this.c1Chart1.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
         series1.ChartType = C1.Chart.ChartType.XYPlot;
         series1.DataLabel = null;
         series1.StackingGroup = -1;
         series1.Style.StrokeWidth = 2F;
         series1.SymbolSize = 8;
         series1.Tooltip = null;
         series2.ChartType = C1.Chart.ChartType.XYPlot;
         series2.DataLabel = null;
         series2.StackingGroup = -1;
         series2.Style.StrokeWidth = 2F;
         series2.SymbolMarker = C1.Chart.SymbolMarker.Box;
         series2.SymbolSize = 8;
         series2.Tooltip = null;
         this.c1Chart1.Series.Add(series1);
         this.c1Chart1.Series.Add(series2);
         this.c1Chart1.ToolTip.Content = "";
         // 
         // pageEreignisbilanzierung
         // 
         this.pageEreignisbilanzierung.Controls.Add(this.ucEreignisbilanzierung1);
         resources.ApplyResources(this.pageEreignisbilanzierung, "pageEreignisbilanzierung");
         this.pageEreignisbilanzierung.Name = "pageEreignisbilanzierung";
         this.pageEreignisbilanzierung.UseVisualStyleBackColor = true;
         // 
         // ucEreignisbilanzierung1
         // 
         resources.ApplyResources(this.ucEreignisbilanzierung1, "ucEreignisbilanzierung1");
         this.ucEreignisbilanzierung1.Name = "ucEreignisbilanzierung1";
         // 
         // tabZusatztext
         // 
         this.tabZusatztext.Controls.Add(this.ucZusatztext1);
         resources.ApplyResources(this.tabZusatztext, "tabZusatztext");
         this.tabZusatztext.Name = "tabZusatztext";
         this.tabZusatztext.UseVisualStyleBackColor = true;
         // 
         // ucZusatztext1
         // 
         resources.ApplyResources(this.ucZusatztext1, "ucZusatztext1");
         this.ucZusatztext1.Name = "ucZusatztext1";
         // 
         // FrmPumpe
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.Controls.Add(this.ucNameKommentar1);
         this.Controls.Add(this.tab);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "FrmPumpe";
         this.Controls.SetChildIndex(this.bindingNavigator1, 0);
         this.Controls.SetChildIndex(this.tab, 0);
         this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
         ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
         this.tabPagePumpe.ResumeLayout(false);
         this.tabPagePumpe.PerformLayout();
         this.tab.ResumeLayout(false);
         this.tabPageStufen.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
         this.c1Sizer1.ResumeLayout(false);
         this.c1Sizer1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pumpeStufenGrid1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
         this.pageEreignisbilanzierung.ResumeLayout(false);
         this.tabZusatztext.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      #region nicht Designer

      private global::Evdania.Gui.Forms.EvdaniaUserControl ucTyp;

      private global::Evdania.Gui.Forms.EvdaniaUserControl ucAnfangsstatus;

      private global::Evdania.Gui.Forms.EvdaniaUserControl ucAusschalthoehe;

      private global::Evdania.Gui.Forms.EvdaniaUserControl ucEinschalthoehe;

      private global::Evdania.Gui.Forms.EvdaniaUserControl ucSohlhoheSteuerschacht;

      private global::Evdania.Gui.Forms.EvdaniaUserControl ucDeckelhoeheSteuerschacht;

      private global::Evdania.Gui.Forms.EvdaniaUserControl ucSteuerschacht;

      private UCNameKommentar ucNameKommentar1;

      private System.Windows.Forms.TabPage tabPagePumpe;

      private System.Windows.Forms.TabControl tab;

      private System.Windows.Forms.TabPage tabPageStufen;

      private C1.Win.Sizer.C1Sizer c1Sizer1;

      private C1.Win.Chart.FlexChart c1Chart1;

      private PumpeStufenGrid pumpeStufenGrid1;

      private System.Windows.Forms.Button btnTakeKnoten;

      private Evdania.HE_Editor.Core.UCSchachtObenUnten ucSchachtObenUnten1;

      private EvdaniaUserControl ucPlanungsstatus;

      private System.Windows.Forms.Label lblDeckelhoehe;

      private System.Windows.Forms.Label lblSohlhoehe1;

      private System.Windows.Forms.Label lblSohlhoehe;

      private System.Windows.Forms.Label lblDeckelhoehe1;

      private System.Windows.Forms.Label lblSohlhoehe2;

      private System.Windows.Forms.Label lblDeckelhoehe2;

      private System.Windows.Forms.Label label1;

      private Evdania.HE_Editor.Core.UcZugeordneteGruppen ucZugeordneteGruppen1;

      private System.Windows.Forms.TabPage pageEreignisbilanzierung;

      private UCEreignisbilanzierung ucEreignisbilanzierung1;

      private System.Windows.Forms.TabPage tabZusatztext;

      private UCZusatztext ucZusatztext1;

      private System.Windows.Forms.Button btnReadFromClipboard;
      private System.Windows.Forms.Button buttonCopyToClipboard;

      #endregion
   }
}
