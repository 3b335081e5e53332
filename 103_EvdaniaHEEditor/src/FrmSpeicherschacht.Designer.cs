using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Security.AccessControl;
using System.Text;
using Evdania.Gui.Controls;
using C1.Win.C1Chart;
using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
namespace Evdania.HE_Editor
{
    public class FrmSpeicherschacht : ObjectSpeicherschachtDO
    {
        private System.ComponentModel.IContainer components = null;
        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLage;
        private EvdaniaUserControl evdaniaUserControl5;
        private UCAngeschlosseneKanten ucKantenOben;
        private EvdaniaRefGrid evdaniaRefGrid1;
        private UCAngeschlosseneKanten ucKantenUnten;
        private EvdaniaRefGrid object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3;
        private EvdaniaUserControl EvdaniaUserControl1;
        private EvdaniaUserControl txtSohlhoehe;
        private System.Windows.Forms.TabPage tabBautechnik;
        private EvdaniaUserControl ucPlanungsstatus;
        private UCXYKoordinate ucxyKoordinate1;
        private EvdaniaUserControl ucVerdunstungsfaktor;
        private EvdaniaUserControl ucUeberstauflaeche;
        private System.Windows.Forms.TabPage tabVolumen;
        private EvdaniaUserControl ucKonstante;
        private EvdaniaUserControl ucKoeffizient;
        private EvdaniaUserControl ucExponent;
        private EvdaniaUserControl evdaniaUserControl2;
        private System.Windows.Forms.Label lblSohlhoehe;
        private System.Windows.Forms.Label lblGelaendehoehe;
        private SpeicherschachthoehenGrid speicherschachthoehenGrid1;
        private C1.Win.C1Chart.C1Chart c1ChartHoeheVolumen;
        private C1.Win.C1Chart.C1Chart c1ChartHoeheFlaeche;
        private EvdaniaUserControl ucAbsetzwirkung;
        private System.Windows.Forms.TabPage tabHydZustand;
        private UCSchachtLangzeitExt ucSchachtLangzeitExt1;
        private System.Windows.Forms.Label label1;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        
        public FrmSpeicherschacht()
            : base()
        {
            //Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();

            c1ChartHoeheFlaeche.DataSource = speicherschachthoehenGrid1.Daten;
            c1ChartHoeheVolumen.DataSource = speicherschachthoehenGrid1.Daten;
        }

        protected override void Init()
        {
            base.Init();
            InitCharts();
            InitHoehenLable();
            ucZugeordneteGruppen1.Init(this.bindingSource1);
        }

        private void InitCharts()
        {
            InitChart(c1ChartHoeheFlaeche, speicherschachthoehenGrid1.Daten,
                Properties.Resources.SpeicherschachthoehenGridHoehe, Properties.Resources.SpeicherschachthoehenGridOberflaeche,
                Chart2DTypeEnum.XYPlot);
            InitChart(c1ChartHoeheVolumen, speicherschachthoehenGrid1.Daten,
                Properties.Resources.SpeicherschachthoehenGridHoehe, Properties.Resources.SpeicherschachthoehenGridVolumen,
                Chart2DTypeEnum.XYPlot);
        }

        private void InitChart(C1Chart chart, System.Data.DataTable dataTable, string spalteX, string spalteY, Chart2DTypeEnum type)
        {
            chart.ChartGroups[0].ChartType = type;
            chart.ChartGroups[0].Visible = true;
            chart.ChartGroups[0].OutlineColor = Color.Blue;

            ChartDataSeriesCollection seriesCollection = chart.ChartGroups[0].ChartData.SeriesList;
            seriesCollection.Clear();
            ChartDataSeries series = seriesCollection.AddNewSeries();
            series.LegendEntry = true;
            series.DataLabel.Visible = false;
            series.SymbolStyle.Size = 0;

            series.X.DataField = dataTable.TableName + "." + spalteX;
            series.Y.DataField = dataTable.TableName + "." + spalteY;

            chart.ChartArea.AxisX.Text = spalteX;
            chart.ChartArea.AxisY.Text = spalteY;
            chart.DataSource = dataTable;
        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            SpeicherschachtTypChanged();
            if (bEnable)
            {
                InitHydZustand();
            }
            else
            {
                ucSchachtLangzeitExt1.Init();
            }
        }
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            SpeicherschachtTypChanged();
            InitHoehenLable();
            InitHydZustand();
            ucZugeordneteGruppen1.DataSourcePositionChanged();

            if (currentEntity.StateModelDB == BaseEntity.ERecordState.Created &&
                (currentEntity as SpeicherschachtDO).Sohlhoehe == Double.MaxValue)
                tabControl1.SelectedTab = tabLage;

        }
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            if (e.PropertyName == "Typ")
                SpeicherschachtTypChanged();
            if (e.PropertyName == "Gelaendehoehe" || e.PropertyName == "Sohlhoehe")
                InitHoehenLable();
            if (e.PropertyName == "SchachtLangzeitExt_Bebauungsklasse")
            {
                InitHydZustand();
            }
        }
        private void SpeicherschachtTypChanged()
        {
            if (currentEntity == null)
            {
                ucExponent.Visible = ucKoeffizient.Visible = ucKonstante.Visible = false;
                speicherschachthoehenGrid1.Visible = true;
                return;
            }
            bool bEnable = (currentEntity as SpeicherschachtDO).Typ == ESpeicherschacht.RegressionsRechnung;
            ucExponent.Visible = bEnable;
            ucKoeffizient.Visible = bEnable;
            ucKonstante.Visible = bEnable;
            speicherschachthoehenGrid1.Visible = speicherschachthoehenGrid1.Enabled = !bEnable;
            lblGelaendehoehe.Visible = lblSohlhoehe.Visible = !bEnable;
            c1ChartHoeheFlaeche.Visible = !bEnable;
            c1ChartHoeheVolumen.Visible = !bEnable;
            if (bEnable)
                (currentEntity as SpeicherschachtDO).HoeheVollfuellung = (currentEntity as SpeicherschachtDO).Gelaendehoehe;
            
        }

        private void InitHoehenLable()
        {
            lblGelaendehoehe.Text = "";
            lblSohlhoehe.Text = "";
            if (currentEntity == null)
                return;
            SpeicherschachtDO speicherschacht = (currentEntity as SpeicherschachtDO);
            if (speicherschacht.Gelaendehoehe != Double.MaxValue)
                lblGelaendehoehe.Text = speicherschacht.GetDisplayName("Gelaendehoehe") + ": " + speicherschacht.Gelaendehoehe.ToString("#,0.000");
            if (speicherschacht.Sohlhoehe != Double.MaxValue)
                lblSohlhoehe.Text = speicherschacht.GetDisplayName("Sohlhoehe") + ": " + speicherschacht.Sohlhoehe.ToString("#,0.000");

            Extran.Data.ExtranIO.ExtranSimulationManager extran = new Extran.Data.ExtranIO.ExtranSimulationManager();
            if (speicherschacht.Typ == ESpeicherschacht.RegressionsRechnung)
                speicherschacht.HoeheVollfuellung = speicherschacht.Gelaendehoehe;
            speicherschacht.VolumenVollfuellung = extran.SpeicherschachtGetVolume(speicherschacht, speicherschacht.HoeheVollfuellung - speicherschacht.Sohlhoehe);
        }

        private void InitHydZustand()
        {
            ucSchachtLangzeitExt1.Init();
            if (currentEntity == null)
                return;
            SpeicherschachtDO schacht = (currentEntity as SpeicherschachtDO);

            ucSchachtLangzeitExt1.SetUcZulUeberstauZulUeberflutgEnable(false);
            switch (schacht.SchachtLangzeitExt_Bebauungsklasse)
            {
                case Extran.Data.DataObjects.EBebauungsklasse.nichtBebaut:
                    ucSchachtLangzeitExt1.SetUcZulUeberstauZulUeberflutgEnable(true);
                    break;
            }
        }

        protected override void ShowExtension(string name, bool OnOff)
        {
            if (name == "SchachtLangzeitExt")
            {
                if (OnOff)
                {
                    if (!tabControl1.TabPages.Contains(tabHydZustand))
                        tabControl1.TabPages.Add(tabHydZustand);
                } else
                {
                    tabControl1.TabPages.Remove(tabHydZustand);
                }
            }
            base.ShowExtension(name, OnOff);
        }

        private void FrmSpeicherschacht_Load(object sender, System.EventArgs e)
        {
            SpeicherschachtTypChanged();
        }

        protected override void btnUndo_Click(object sender, System.EventArgs e)
        {
            base.btnUndo_Click(sender, e);
            speicherschachthoehenGrid1.ResetGridValues();
        }
        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId,
                EvdaniaHelpTopicId_HystemExtran.SpeicherschaechteDefinieren);
        }

        private void speicherschachthoehenGrid1_Enter(object sender, System.EventArgs e)
        {
            SpeicherschachtDO schacht = (currentEntity as SpeicherschachtDO);
            if (schacht == null)
                return;
            if (!schacht.Sohlhoehe0.HasValue)
                MessageBox.Show(Properties.Resources.SohlhoeheEingeben);
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen
        /// </summary>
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
        /// Der Inhalt der Methode muss nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSpeicherschacht));
            this.ucNameKommentar1 = new Evdania.HE_Editor.UCNameKommentar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabVolumen = new System.Windows.Forms.TabPage();
            this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.UcZugeordneteGruppen();
            this.label1 = new System.Windows.Forms.Label();
            this.ucKonstante = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKoeffizient = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucExponent = new Evdania.Gui.Forms.EvdaniaUserControl();
            Evdania.Gui.Forms.EvdaniaUserControl ucAnfangswasserstand = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblSohlhoehe = new System.Windows.Forms.Label();
            this.lblGelaendehoehe = new System.Windows.Forms.Label();
            this.speicherschachthoehenGrid1 = new Evdania.HE_Editor.SpeicherschachthoehenGrid(this.components);
            this.c1ChartHoeheVolumen = new C1.Win.C1Chart.C1Chart();
            this.c1ChartHoeheFlaeche = new C1.Win.C1Chart.C1Chart();
            this.tabLage = new System.Windows.Forms.TabPage();
            this.ucxyKoordinate1 = new Evdania.HE_Editor.UCXYKoordinate();
            this.evdaniaUserControl5 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKantenOben = new Evdania.HE_Editor.UCAngeschlosseneKanten();
            this.evdaniaRefGrid1 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.ucKantenUnten = new Evdania.HE_Editor.UCAngeschlosseneKanten();
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.EvdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtSohlhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabBautechnik = new System.Windows.Forms.TabPage();
            this.ucAbsetzwirkung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerdunstungsfaktor = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucUeberstauflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabHydZustand = new System.Windows.Forms.TabPage();
            this.ucSchachtLangzeitExt1 = new Evdania.HE_Editor.UCSchachtLangzeitExt();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabVolumen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speicherschachthoehenGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ChartHoeheVolumen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ChartHoeheFlaeche)).BeginInit();
            this.tabLage.SuspendLayout();
            this.ucKantenOben.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).BeginInit();
            this.ucKantenUnten.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3)).BeginInit();
            this.tabBautechnik.SuspendLayout();
            this.tabHydZustand.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucAnfangswasserstand
            // 
            ucAnfangswasserstand.ControlPosition = 105;
            ucAnfangswasserstand.DataMember = "Anfangswasserstand";
            ucAnfangswasserstand.DisplayName = null;
            ucAnfangswasserstand.FillComboWithChild = false;
            resources.ApplyResources(ucAnfangswasserstand, "ucAnfangswasserstand");
            ucAnfangswasserstand.GesamteBreite = false;
            ucAnfangswasserstand.IndexDataControl = 1;
            ucAnfangswasserstand.IstDateinameExport = false;
            ucAnfangswasserstand.IstDateinameImport = false;
            ucAnfangswasserstand.KeineEinheit = false;
            ucAnfangswasserstand.Multiline = false;
            ucAnfangswasserstand.Name = "ucAnfangswasserstand";
            ucAnfangswasserstand.RefCombo_EntityInListCondition = null;
            ucAnfangswasserstand.ReferenzAlsCombobox = false;
            ucAnfangswasserstand.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabVolumen);
            this.tabControl1.Controls.Add(this.tabLage);
            this.tabControl1.Controls.Add(this.tabBautechnik);
            this.tabControl1.Controls.Add(this.tabHydZustand);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabVolumen
            // 
            this.tabVolumen.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabVolumen.Controls.Add(this.label1);
            this.tabVolumen.Controls.Add(this.ucKonstante);
            this.tabVolumen.Controls.Add(this.ucKoeffizient);
            this.tabVolumen.Controls.Add(this.ucExponent);
            this.tabVolumen.Controls.Add(ucAnfangswasserstand);
            this.tabVolumen.Controls.Add(this.evdaniaUserControl2);
            this.tabVolumen.Controls.Add(this.lblSohlhoehe);
            this.tabVolumen.Controls.Add(this.lblGelaendehoehe);
            this.tabVolumen.Controls.Add(this.speicherschachthoehenGrid1);
            this.tabVolumen.Controls.Add(this.c1ChartHoeheVolumen);
            this.tabVolumen.Controls.Add(this.c1ChartHoeheFlaeche);
            resources.ApplyResources(this.tabVolumen, "tabVolumen");
            this.tabVolumen.Name = "tabVolumen";
            this.tabVolumen.UseVisualStyleBackColor = true;
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucKonstante
            // 
            this.ucKonstante.ControlPosition = 105;
            this.ucKonstante.DataMember = "Konstante";
            this.ucKonstante.DisplayName = null;
            this.ucKonstante.FillComboWithChild = false;
            resources.ApplyResources(this.ucKonstante, "ucKonstante");
            this.ucKonstante.GesamteBreite = false;
            this.ucKonstante.IndexDataControl = 1;
            this.ucKonstante.IstDateinameExport = false;
            this.ucKonstante.IstDateinameImport = false;
            this.ucKonstante.KeineEinheit = false;
            this.ucKonstante.Multiline = false;
            this.ucKonstante.Name = "ucKonstante";
            this.ucKonstante.RefCombo_EntityInListCondition = null;
            this.ucKonstante.ReferenzAlsCombobox = false;
            this.ucKonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucKoeffizient
            // 
            this.ucKoeffizient.ControlPosition = 105;
            this.ucKoeffizient.DataMember = "Koeffizient";
            this.ucKoeffizient.DisplayName = null;
            this.ucKoeffizient.FillComboWithChild = false;
            resources.ApplyResources(this.ucKoeffizient, "ucKoeffizient");
            this.ucKoeffizient.GesamteBreite = false;
            this.ucKoeffizient.IndexDataControl = 1;
            this.ucKoeffizient.IstDateinameExport = false;
            this.ucKoeffizient.IstDateinameImport = false;
            this.ucKoeffizient.KeineEinheit = false;
            this.ucKoeffizient.Multiline = false;
            this.ucKoeffizient.Name = "ucKoeffizient";
            this.ucKoeffizient.RefCombo_EntityInListCondition = null;
            this.ucKoeffizient.ReferenzAlsCombobox = false;
            this.ucKoeffizient.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucExponent
            // 
            this.ucExponent.ControlPosition = 105;
            this.ucExponent.DataMember = "Exponent";
            this.ucExponent.DisplayName = null;
            this.ucExponent.FillComboWithChild = false;
            resources.ApplyResources(this.ucExponent, "ucExponent");
            this.ucExponent.GesamteBreite = false;
            this.ucExponent.IndexDataControl = 1;
            this.ucExponent.IstDateinameExport = false;
            this.ucExponent.IstDateinameImport = false;
            this.ucExponent.KeineEinheit = false;
            this.ucExponent.Multiline = false;
            this.ucExponent.Name = "ucExponent";
            this.ucExponent.RefCombo_EntityInListCondition = null;
            this.ucExponent.ReferenzAlsCombobox = false;
            this.ucExponent.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // evdaniaUserControl2
            // 
            this.evdaniaUserControl2.ControlPosition = 105;
            this.evdaniaUserControl2.DataMember = "Typ";
            this.evdaniaUserControl2.DisplayName = null;
            this.evdaniaUserControl2.FillComboWithChild = false;
            resources.ApplyResources(this.evdaniaUserControl2, "evdaniaUserControl2");
            this.evdaniaUserControl2.GesamteBreite = false;
            this.evdaniaUserControl2.IndexDataControl = 1;
            this.evdaniaUserControl2.IstDateinameExport = false;
            this.evdaniaUserControl2.IstDateinameImport = false;
            this.evdaniaUserControl2.KeineEinheit = false;
            this.evdaniaUserControl2.Multiline = false;
            this.evdaniaUserControl2.Name = "evdaniaUserControl2";
            this.evdaniaUserControl2.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl2.ReferenzAlsCombobox = false;
            this.evdaniaUserControl2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // lblSohlhoehe
            // 
            resources.ApplyResources(this.lblSohlhoehe, "lblSohlhoehe");
            this.lblSohlhoehe.Name = "lblSohlhoehe";
            // 
            // lblGelaendehoehe
            // 
            resources.ApplyResources(this.lblGelaendehoehe, "lblGelaendehoehe");
            this.lblGelaendehoehe.Name = "lblGelaendehoehe";
            // 
            // speicherschachthoehenGrid1
            // 
            resources.ApplyResources(this.speicherschachthoehenGrid1, "speicherschachthoehenGrid1");
            this.speicherschachthoehenGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.speicherschachthoehenGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("speicherschachthoehenGrid1.Images"))));
            this.speicherschachthoehenGrid1.EvdaniaCaptions = new string[] {
        null};
            this.speicherschachthoehenGrid1.EvdaniaDataMember = "Tabelle";
            this.speicherschachthoehenGrid1.Name = "speicherschachthoehenGrid1";
            this.speicherschachthoehenGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.speicherschachthoehenGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.speicherschachthoehenGrid1.PreviewInfo.ZoomFactor = 75;
            this.speicherschachthoehenGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("speicherschachthoehenGrid1.PrintInfo.PageSettings")));
            this.speicherschachthoehenGrid1.Enter += new System.EventHandler(this.speicherschachthoehenGrid1_Enter);
            this.speicherschachthoehenGrid1.PropBag = resources.GetString("speicherschachthoehenGrid1.PropBag");
            // 
            // c1ChartHoeheVolumen
            // 
            resources.ApplyResources(this.c1ChartHoeheVolumen, "c1ChartHoeheVolumen");
            this.c1ChartHoeheVolumen.BackColor = System.Drawing.Color.Transparent;
            this.c1ChartHoeheVolumen.Name = "c1ChartHoeheVolumen";
            this.c1ChartHoeheVolumen.PropBag = resources.GetString("c1ChartHoeheVolumen.PropBag");
            // 
            // c1ChartHoeheFlaeche
            // 
            resources.ApplyResources(this.c1ChartHoeheFlaeche, "c1ChartHoeheFlaeche");
            this.c1ChartHoeheFlaeche.BackColor = System.Drawing.Color.Transparent;
            this.c1ChartHoeheFlaeche.Name = "c1ChartHoeheFlaeche";
            this.c1ChartHoeheFlaeche.PropBag = resources.GetString("c1ChartHoeheFlaeche.PropBag");
            // 
            // tabLage
            // 
            this.tabLage.Controls.Add(this.ucxyKoordinate1);
            this.tabLage.Controls.Add(this.evdaniaUserControl5);
            this.tabLage.Controls.Add(this.ucKantenOben);
            this.tabLage.Controls.Add(this.ucKantenUnten);
            this.tabLage.Controls.Add(this.EvdaniaUserControl1);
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
            // evdaniaUserControl5
            // 
            this.evdaniaUserControl5.DataMember = "Art";
            this.evdaniaUserControl5.DisplayName = null;
            this.evdaniaUserControl5.FillComboWithChild = false;
            resources.ApplyResources(this.evdaniaUserControl5, "evdaniaUserControl5");
            this.evdaniaUserControl5.GesamteBreite = false;
            this.evdaniaUserControl5.IndexDataControl = 3;
            this.evdaniaUserControl5.IstDateinameExport = false;
            this.evdaniaUserControl5.IstDateinameImport = false;
            this.evdaniaUserControl5.KeineEinheit = false;
            this.evdaniaUserControl5.Multiline = false;
            this.evdaniaUserControl5.Name = "evdaniaUserControl5";
            this.evdaniaUserControl5.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl5.ReferenzAlsCombobox = false;
            this.evdaniaUserControl5.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucKantenOben
            // 
            this.ucKantenOben.Controls.Add(this.evdaniaRefGrid1);
            this.ucKantenOben.Labeltext = "Obere Transportelemente";
            resources.ApplyResources(this.ucKantenOben, "ucKantenOben");
            this.ucKantenOben.Name = "ucKantenOben";
            this.ucKantenOben.ObenUnten = Evdania.HE_Editor.UCAngeschlosseneKanten.eObenUnten.Oben;
            // 
            // evdaniaRefGrid1
            // 
            resources.ApplyResources(this.evdaniaRefGrid1, "evdaniaRefGrid1");
            this.evdaniaRefGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGrid1.GridsDataSource = null;
            this.evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
            this.evdaniaRefGrid1.Name = "evdaniaRefGrid1";
            this.evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75;
            this.evdaniaRefGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaRefGrid1.PrintInfo.PageSettings")));
            this.evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
            // 
            // ucKantenUnten
            // 
            this.ucKantenUnten.Controls.Add(this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3);
            this.ucKantenUnten.Labeltext = "Untere Transportelemente";
            resources.ApplyResources(this.ucKantenUnten, "ucKantenUnten");
            this.ucKantenUnten.Name = "ucKantenUnten";
            this.ucKantenUnten.ObenUnten = Evdania.HE_Editor.UCAngeschlosseneKanten.eObenUnten.Unten;
            // 
            // object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3
            // 
            resources.ApplyResources(this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3, "object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3");
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.GridsDataSource = null;
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.Images.Add(((System.Drawing.Image)(resources.GetObject("object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.Images"))));
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.Name = "object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3";
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PreviewInfo.ZoomFactor = 75;
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PrintInfo.PageSettings")));
            this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PropBag = resources.GetString("object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3.PropBag");
            // 
            // EvdaniaUserControl1
            // 
            this.EvdaniaUserControl1.DataMember = "Gelaendehoehe0";
            this.EvdaniaUserControl1.DisplayName = null;
            this.EvdaniaUserControl1.FillComboWithChild = false;
            resources.ApplyResources(this.EvdaniaUserControl1, "EvdaniaUserControl1");
            this.EvdaniaUserControl1.GesamteBreite = false;
            this.EvdaniaUserControl1.IndexDataControl = 3;
            this.EvdaniaUserControl1.IstDateinameExport = false;
            this.EvdaniaUserControl1.IstDateinameImport = false;
            this.EvdaniaUserControl1.KeineEinheit = false;
            this.EvdaniaUserControl1.Multiline = false;
            this.EvdaniaUserControl1.Name = "EvdaniaUserControl1";
            this.EvdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.EvdaniaUserControl1.ReferenzAlsCombobox = false;
            this.EvdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // txtSohlhoehe
            // 
            this.txtSohlhoehe.DataMember = "Sohlhoehe0";
            this.txtSohlhoehe.DisplayName = null;
            this.txtSohlhoehe.FillComboWithChild = false;
            resources.ApplyResources(this.txtSohlhoehe, "txtSohlhoehe");
            this.txtSohlhoehe.GesamteBreite = false;
            this.txtSohlhoehe.IndexDataControl = 3;
            this.txtSohlhoehe.IstDateinameExport = false;
            this.txtSohlhoehe.IstDateinameImport = false;
            this.txtSohlhoehe.KeineEinheit = false;
            this.txtSohlhoehe.Multiline = false;
            this.txtSohlhoehe.Name = "txtSohlhoehe";
            this.txtSohlhoehe.RefCombo_EntityInListCondition = null;
            this.txtSohlhoehe.ReferenzAlsCombobox = false;
            this.txtSohlhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabBautechnik
            // 
            this.tabBautechnik.Controls.Add(this.ucAbsetzwirkung);
            this.tabBautechnik.Controls.Add(this.ucVerdunstungsfaktor);
            this.tabBautechnik.Controls.Add(this.ucUeberstauflaeche);
            this.tabBautechnik.Controls.Add(this.ucPlanungsstatus);
            resources.ApplyResources(this.tabBautechnik, "tabBautechnik");
            this.tabBautechnik.Name = "tabBautechnik";
            this.tabBautechnik.UseVisualStyleBackColor = true;
            // 
            // ucAbsetzwirkung
            // 
            this.ucAbsetzwirkung.DataClass = "SpeicherschachtDO";
            this.ucAbsetzwirkung.DataMember = "Absetzwirkung";
            this.ucAbsetzwirkung.DisplayName = null;
            this.ucAbsetzwirkung.FillComboWithChild = false;
            resources.ApplyResources(this.ucAbsetzwirkung, "ucAbsetzwirkung");
            this.ucAbsetzwirkung.GesamteBreite = false;
            this.ucAbsetzwirkung.IndexDataControl = 3;
            this.ucAbsetzwirkung.IstDateinameExport = false;
            this.ucAbsetzwirkung.IstDateinameImport = false;
            this.ucAbsetzwirkung.KeineEinheit = false;
            this.ucAbsetzwirkung.Multiline = false;
            this.ucAbsetzwirkung.Name = "ucAbsetzwirkung";
            this.ucAbsetzwirkung.RefCombo_EntityInListCondition = null;
            this.ucAbsetzwirkung.ReferenzAlsCombobox = false;
            this.ucAbsetzwirkung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerdunstungsfaktor
            // 
            this.ucVerdunstungsfaktor.DataMember = "Verdunstungsfaktor";
            this.ucVerdunstungsfaktor.DisplayName = null;
            this.ucVerdunstungsfaktor.FillComboWithChild = false;
            resources.ApplyResources(this.ucVerdunstungsfaktor, "ucVerdunstungsfaktor");
            this.ucVerdunstungsfaktor.GesamteBreite = false;
            this.ucVerdunstungsfaktor.IndexDataControl = 3;
            this.ucVerdunstungsfaktor.IstDateinameExport = false;
            this.ucVerdunstungsfaktor.IstDateinameImport = false;
            this.ucVerdunstungsfaktor.KeineEinheit = false;
            this.ucVerdunstungsfaktor.Multiline = false;
            this.ucVerdunstungsfaktor.Name = "ucVerdunstungsfaktor";
            this.ucVerdunstungsfaktor.RefCombo_EntityInListCondition = null;
            this.ucVerdunstungsfaktor.ReferenzAlsCombobox = false;
            this.ucVerdunstungsfaktor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucUeberstauflaeche
            // 
            this.ucUeberstauflaeche.DataMember = "Ueberstauflaeche";
            this.ucUeberstauflaeche.DisplayName = null;
            this.ucUeberstauflaeche.FillComboWithChild = false;
            resources.ApplyResources(this.ucUeberstauflaeche, "ucUeberstauflaeche");
            this.ucUeberstauflaeche.GesamteBreite = false;
            this.ucUeberstauflaeche.IndexDataControl = 3;
            this.ucUeberstauflaeche.IstDateinameExport = false;
            this.ucUeberstauflaeche.IstDateinameImport = false;
            this.ucUeberstauflaeche.KeineEinheit = false;
            this.ucUeberstauflaeche.Multiline = false;
            this.ucUeberstauflaeche.Name = "ucUeberstauflaeche";
            this.ucUeberstauflaeche.RefCombo_EntityInListCondition = null;
            this.ucUeberstauflaeche.ReferenzAlsCombobox = false;
            this.ucUeberstauflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucPlanungsstatus
            // 
            this.ucPlanungsstatus.DataMember = "Planungsstatus";
            this.ucPlanungsstatus.DisplayName = null;
            this.ucPlanungsstatus.FillComboWithChild = false;
            resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
            this.ucPlanungsstatus.GesamteBreite = false;
            this.ucPlanungsstatus.IndexDataControl = 3;
            this.ucPlanungsstatus.IstDateinameExport = false;
            this.ucPlanungsstatus.IstDateinameImport = false;
            this.ucPlanungsstatus.KeineEinheit = false;
            this.ucPlanungsstatus.Multiline = false;
            this.ucPlanungsstatus.Name = "ucPlanungsstatus";
            this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
            this.ucPlanungsstatus.ReferenzAlsCombobox = false;
            this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabHydZustand
            // 
            this.tabHydZustand.Controls.Add(this.ucSchachtLangzeitExt1);
            resources.ApplyResources(this.tabHydZustand, "tabHydZustand");
            this.tabHydZustand.Name = "tabHydZustand";
            this.tabHydZustand.UseVisualStyleBackColor = true;
            // 
            // ucSchachtLangzeitExt1
            // 
            resources.ApplyResources(this.ucSchachtLangzeitExt1, "ucSchachtLangzeitExt1");
            this.ucSchachtLangzeitExt1.Name = "ucSchachtLangzeitExt1";
            // 
            // FrmSpeicherschacht
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmSpeicherschacht";
            this.Load += new System.EventHandler(this.FrmSpeicherschacht_Load);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabVolumen.ResumeLayout(false);
            this.tabVolumen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speicherschachthoehenGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ChartHoeheVolumen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ChartHoeheFlaeche)).EndInit();
            this.tabLage.ResumeLayout(false);
            this.ucKantenOben.ResumeLayout(false);
            this.ucKantenOben.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).EndInit();
            this.ucKantenUnten.ResumeLayout(false);
            this.ucKantenUnten.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.object_1fa47d29_d240_4ff1_a12b_60f9f6d302d3)).EndInit();
            this.tabBautechnik.ResumeLayout(false);
            this.tabHydZustand.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
