/*
 * Edits a pump entity in a dialog and keeps the stages tab, the chart and the control-shaft height
 * labels in step with the current pump's type and shaft references. Init, record navigation and
 * changes of "Typ" or "Steuerschacht" each re-run the matching helpers: InitTyp shows or removes
 * the stages tab, InitChart rebuilds the chart series, and InitSteuerschachtOnStufenTab fills the
 * height labels. The chart and the stage grid share one data table. Both InitChart and
 * InitSteuerschachtOnStufenTab set the height labels' visibility, so whichever runs last decides
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;
using C1.Win.C1Chart;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms.Controls.CommandClasses;
using Evdania.Business.Framework;


namespace Evdania.HE_Editor
{
    public partial class FrmPumpe : ObjectPumpeDO
    {
        public FrmPumpe()
        {
            InitializeComponent();
            // The chart reads the grid's own table, so the "TableName.column" data fields built in
            // InitChart resolve against this source and edits in the grid show up in the chart.
            c1Chart1.DataSource = pumpeStufenGrid1.Daten;
        }

        protected override void Init()
        {
            base.Init();
            InitChart();
            InitSteuerschachtOnStufenTab();
            // The assigned-groups control gets the same binding source as the form, so it follows
            // the same current record.
            ucZugeordneteGruppen1.Init(bindingSource1);
        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // InitTyp runs after the base call, so the type-dependent enabling of the node button
            // and the control-shaft field is applied last.
            InitTyp();
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            // After a type change, only the tab and the chart are rebuilt, so label visibility
            // follows the type rule in InitChart.
            if (e.PropertyName == "Typ")
            {
                InitTyp();
                InitChart();
            }
            if (e.PropertyName == "Steuerschacht")
            {
                // A new control shaft changes which shaft the two height fields read, so their
                // reference controls are set up again before the labels are refilled.
                ucDeckelhoeheSteuerschacht.InitRefControl();
                ucSohlhoheSteuerschacht.InitRefControl();
                InitSteuerschachtOnStufenTab();
            }
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            InitTyp();
            InitChart();
            // This runs after InitChart, so here the label visibility is decided by whether the
            // pump has a shaft reference, not by its type.
            InitSteuerschachtOnStufenTab();
            //-- Zugeordnete Gruppen
            ucZugeordneteGruppen1.DataSourcePositionChanged();
        }

        /// <summary>
        /// For SteuerbareLeistung the stages tab is removed. For other types it is put back at
        /// index 1 only if it is missing, so repeated calls never add it twice. The grid is then
        /// reset.
        /// </summary>
        private void InitTyp()
        {
            if (currentEntity != null)
            {
                PumpeDO pumpe = currentEntity as PumpeDO;

                if (pumpe.Typ == EPumpentyp.SteuerbareLeistung)
                    tab.TabPages.Remove(tabPageStufen);
                else
                {
                    if (tab.TabPages.Contains(tabPageStufen) == false)
                        tab.TabPages.Insert(1, tabPageStufen);
                    pumpeStufenGrid1.ResetGridElements();
                }
                // QHTreppe, for example, enables both controls, while QHOffline and
                // SteuerbareLeistung disable them.
                btnTakeKnoten.Enabled = ucSteuerschacht.Enabled =
                    (pumpe.Typ != EPumpentyp.QHOffline) && (pumpe.Typ != EPumpentyp.SteuerbareLeistung);
            }
        }

        /// <summary>
        /// Linear types are drawn as an XY plot and stepped types as a step chart. QHOffline also
        /// hides the height labels. Types without a case keep the previous chart type and show the
        /// labels. The series are rebuilt even when there is no current entity.
        /// </summary>
        private void InitChart()
        {
            if (currentEntity != null)
            {
                PumpeDO pumpe = currentEntity as PumpeDO;
                bool istEinschaltwert = true;
                switch (pumpe.Typ)
                {
                    case EPumpentyp.QHLinear:
                        c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
                        c1Chart1.ChartArea.AxisX.Text = Properties.Resources.PumpeChartXAchse;
                        break;
                    case EPumpentyp.QHDifferenzLinear:
                        c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
                        c1Chart1.ChartArea.AxisX.Text = Properties.Resources.PumpeChartXAchseWasserstandsdifferenz;
                        break;
                    case EPumpentyp.QHTreppe:
                        c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
                        c1Chart1.ChartArea.AxisX.Text = Properties.Resources.PumpeChartXAchse;
                        break;
                    case EPumpentyp.QHOffline:
                        c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
                        c1Chart1.ChartArea.AxisX.Text = Properties.Resources.PumpeChartXAchseOffline;
                        istEinschaltwert = false;
                        break;                    
                }
                lblDeckelhoehe.Visible = lblDeckelhoehe1.Visible = lblDeckelhoehe2.Visible = istEinschaltwert;
                lblSohlhoehe.Visible = lblSohlhoehe1.Visible = lblSohlhoehe2.Visible = istEinschaltwert;
            }
            c1Chart1.ChartGroups[0].Visible = true;
            c1Chart1.ChartGroups[0].OutlineColor = Color.Blue;
            ChartDataSeriesCollection sereisList = c1Chart1.ChartGroups[0].ChartData.SeriesList;
            // Clearing first keeps repeated calls from piling up series.
            sereisList.Clear();
            ChartDataSeries series = sereisList.AddNewSeries();
            series.LegendEntry = true;
            series.DataLabel.Visible = false;
            series.SymbolStyle.Size = 0;
            // Column names come from resources, so they must match the column names of the grid's
            // table or the series stays empty.
            series.X.DataField = pumpeStufenGrid1.Daten.TableName + "." + Properties.Resources.PumpeStufenGridWasserstandHoch;
            series.Y.DataField = pumpeStufenGrid1.Daten.TableName + "." + Properties.Resources.PumpeStufenGridLeistung;
            series.LegendEntry = true;
            if (currentEntity != null)
            {
                PumpeDO pumpe = currentEntity as PumpeDO;
                // Stepped types get a second curve of falling water level against the same power
                // column.
                if (pumpe.Typ == EPumpentyp.QHTreppe || pumpe.Typ == EPumpentyp.QHOffline)
                {
                    series = sereisList.AddNewSeries();
                    series.LegendEntry = true;
                    series.DataLabel.Visible = false;
                    series.SymbolStyle.Size = 0;
                    series.X.DataField = pumpeStufenGrid1.Daten.TableName + "." + Properties.Resources.PumpeStufenGridWasserstandRunter;
                    series.Y.DataField = pumpeStufenGrid1.Daten.TableName + "." + Properties.Resources.PumpeStufenGridLeistung;
                    series.LegendEntry = true;
                }
            }
            c1Chart1.ChartArea.AxisY.Text = Properties.Resources.PumpeStufenGridLeistung;
        }

        protected override void btnUndo_Click(object sender, EventArgs e)
        {
            base.btnUndo_Click(sender, e);
            // The grid reset runs after the base undo has finished.
            pumpeStufenGrid1.ResetGridElements();
        }

        public override void ShowHelp()
        {
            Control ctlParent = EvdaniaHelp.SecretHelpParentWindow;
            Help.ShowHelp(ctlParent, Properties.Resources.HelpFile, HelpNavigator.TopicId,
                          EvdaniaHelpTopicId_HystemExtran.PumpenDefinieren);
        }

        private void btnTakeKnoten_Click(object sender, EventArgs e)
        {
            BusinessEntity entity = GetCurrentEntity();
            if (entity == null)
                return;
            // Without a current entity nothing happens. Otherwise the helper sets the entity's
            // "Steuerschacht" reference.
            HelperClassDialog.SetSchachtRef(entity, "Steuerschacht");
        }

        private void NetzansichtSelektion_Changed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The labels are shown only when the pump has an upper shaft or a control shaft. An empty
        /// Steuerschacht name falls back to the upper shaft.
        /// </summary>
        private void InitSteuerschachtOnStufenTab()
        {
            PumpeDO pumpe = GetCurrentEntity() as PumpeDO;

            lblDeckelhoehe1.Text = lblSohlhoehe1.Text = "---";
            lblDeckelhoehe.Visible = lblDeckelhoehe1.Visible = lblDeckelhoehe2.Visible = lblSohlhoehe.Visible = lblSohlhoehe1.Visible = lblSohlhoehe2.Visible = pumpe != null && (pumpe.SchachtObenRef != null || pumpe.SteuerschachtRef != null);
            if (pumpe != null)
            {
                if (pumpe.SchachtObenRef != null || pumpe.SteuerschachtRef != null)
                {
                    KnotenDO steuerschacht = null;
                    if (string.IsNullOrEmpty(pumpe.Steuerschacht))
                        steuerschacht = pumpe.SchachtObenRef;
                    else
                        steuerschacht = pumpe.SteuerschachtRef;
                    // If the chosen shaft is missing, the labels stay visible and show "---".
                    if (steuerschacht == null)
                        return;
                    // In den Labels auch einen Dezimaltrenner anzeigen
                    int fractionalDigits = steuerschacht.GetFractionalDigits("ObereHoehe");
                    // The format string is built from the field's decimal count. For example, 2
                    // digits give "####################,0.00", so 1234.5 shows as 1,234.50 with
                    // the current culture's separators.
                    string culture = string.Empty.PadRight(fractionalDigits, '0');
                    culture = "####################,0." + culture;
                    lblDeckelhoehe1.Text = steuerschacht.ObereHoehe.ToString(culture);
                    lblDeckelhoehe.Text = steuerschacht.GetDisplayName("ObereHoehe");
                    lblDeckelhoehe2.Text = steuerschacht.GetUnit("ObereHoehe");
                    fractionalDigits = steuerschacht.GetFractionalDigits("Sohlhoehe");
                    culture = string.Empty.PadRight(fractionalDigits, '0');
                    culture = "####################,0." + culture;
                    lblSohlhoehe1.Text = steuerschacht.Sohlhoehe.ToString(culture);
                    lblSohlhoehe.Text = steuerschacht.GetDisplayName("Sohlhoehe");
                    lblSohlhoehe2.Text = steuerschacht.GetUnit("Sohlhoehe");
                }
            }
        }
    }
}
