/*
 * Edits a pump data object (PumpeDO) in a tabbed dialog whose current entity, binding source and
 * change events come from the base class. Init, position changes, property changes and enabling
 * each re-run InitTyp, InitChart and InitSteuerschachtOnStufenTab so the stages tab, the chart
 * series bindings and the control manhole height labels follow the current pump. The chart and the
 * stages grid share one table, pumpeStufenGrid1.Daten. InitChart and InitSteuerschachtOnStufenTab
 * both set the six height labels' visibility, so whichever runs last decides it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO.Logger;

namespace Evdania.HE_Editor.Core
{
   public partial class FrmPumpe : ObjectPumpeDO
   {
      /// <summary>
      /// Initialisiert eine neue Instanz der <see cref="FrmPumpe"/> Klasse.
      /// </summary>
      public FrmPumpe()
      {
         InitializeComponent();
         // c1Chart1 only exists once InitializeComponent has run, so the standard chart options
         // must be applied after it.
         c1Chart1.SetEvdaniaStandardChartOptions(true, true);
      }

      /// <summary>
      /// Perform initialization of used Entities.
      /// Data-Bindings can be realized
      /// </summary>
      protected override void Init()
      {
         base.Init();
         // The chart is bound to the grid's own table. InitChart then binds the series to column
         // names of this same table, so edits in the grid and the plotted curve use the same rows.
         c1Chart1.DataSource = pumpeStufenGrid1.Daten;
         InitChart();
         InitSteuerschachtOnStufenTab();
         ucZugeordneteGruppen1.Init(bindingSource1);
         ucEreignisbilanzierung1.Init();
      }

      /// <summary>
      /// Handles the <see cref="Form.Load"/> event of the object dialog.
      /// </summary>
      /// <param name="sender">Sender of the event.</param>
      /// <param name="e">Event parameters.</param>
      protected override void FrmObjektdialog_Load(object sender, EventArgs e)
      {
         base.FrmObjektdialog_Load(sender, e);

         // In a modal dialog, setting manholes through ucSchachtObenUnten1 is switched off unless
         // the editor manager reports IsFogPro.
         if (Modal && !EditorManager.Manager.IsFogPro)
         {
            ucSchachtObenUnten1.DisableSetButton();
         }
      }

      protected override void EnableUserControls(bool bEnable)
      {
         base.EnableUserControls(bEnable);
         // InitTyp runs after the base call, so its type-dependent Enabled values for
         // ucAnfangsstatus, btnTakeKnoten and ucSteuerschacht are the last ones written.
         InitTyp();
         ucEreignisbilanzierung1.Init();
      }

      /// <summary>
      /// Method called when any property of an entity has been set.
      /// </summary>
      protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         base.OnEntityPropertyChanged(sender, e);
         // A type change can hide or restore the stages tab and changes which columns the chart
         // plots, so both are rebuilt.
         if (e.PropertyName == "Typ")
         {
            InitTyp();

            // Diagrammtext aktualisieren
            InitChart();
         }

         // Changes to the name and to the resolved reference are both handled, because the height
         // controls and the stages-tab labels depend on either one.
         if (e.PropertyName == "Steuerschacht" || e.PropertyName == "SteuerschachtRef")
         {
            ucDeckelhoeheSteuerschacht.InitRefControl();
            ucSohlhoheSteuerschacht.InitRefControl();
            InitSteuerschachtOnStufenTab();
         }

         if (e.PropertyName == nameof(PumpeDO.Ereignisbilanzierung) || e.PropertyName == nameof(PumpeDO.EreignisIndividuell))
         {
            ucEreignisbilanzierung1.Init();
         }

         // Every change, not just the cases above, is forwarded so the upper and lower manhole
         // control can react on its own.
         ucSchachtObenUnten1.OnEntityPropertyChanged(sender, e);
      }

      /// <summary>
      /// Method called, when the DataSource position has been changed
      /// </summary>
      protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
      {
         // Hier, statt im DatasourcePositionChanged, damit das Typ-Control mit dem SetErrorProvider nicht speziell
         // behandelt werden muss
         base.OnDataSourcePositionChanged(ref bSetLastPosition);
         // The grid is reloaded before InitTyp and InitChart, which read the grid's table.
         pumpeStufenGrid1.DataSourcePositionChanged();
         InitTyp();
         InitChart();
         InitSteuerschachtOnStufenTab();
         ucZugeordneteGruppen1.DataSourcePositionChanged();
         ucEreignisbilanzierung1.Init();
      }

      /// <summary>
      /// Anzeige des Typs-Controls
      /// </summary>
      private void InitTyp()
      {
         // With no current entity, the tab layout and Enabled states stay as they were.
         if (currentEntity != null)
         {
            PumpeDO entity = (PumpeDO)currentEntity;
            if (entity.Typ == EPumpentyp.Kennlinie)
            {
               // Kennlinie pumps have no stages tab. Removing a page that is already gone leaves
               // the collection unchanged.
               tab.TabPages.Remove(tabPageStufen);
            }
            else
            {
               if (!tab.TabPages.Contains(tabPageStufen))
               {
                  // Index 1 puts the stages tab right after the pump tab. The Contains check keeps
                  // repeated calls from adding it twice.
                  tab.TabPages.Insert(1, tabPageStufen);
               }

               // Aktualisieren des Anzeige-Datasets aus den aktuellen Entitydaten
               pumpeStufenGrid1.ResetGridElements();
            }

            ucAnfangsstatus.Enabled = entity.Typ != EPumpentyp.Kennlinie;
            // Only OffLine and Kennlinie pumps have no control manhole to pick. Example: Typ
            // OffLine gives ucAnfangsstatus enabled, but btnTakeKnoten and ucSteuerschacht
            // disabled.
            btnTakeKnoten.Enabled = ucSteuerschacht.Enabled = entity.Typ != EPumpentyp.OffLine && entity.Typ != EPumpentyp.Kennlinie;
         }
      }

      private void InitChart()
      {
         if (currentEntity != null)
         {
            PumpeDO entity = (PumpeDO)currentEntity;

            // Types without a case below, such as Kennlinie, leave the series as they were and
            // keep the height labels visible.
            bool bShowHeightControls = true;
            switch (entity.Typ)
            {
               case EPumpentyp.OnLineWasserstandKontinuierlich:
                  // Continuous and difference types draw one line: Y from column 0, X from column
                  // 1. The second series is hidden.
                  c1Chart1.Series[0].ChartType = C1.Chart.ChartType.Line;
                  c1Chart1.Series[0].Binding = pumpeStufenGrid1.Daten.Columns[0].ColumnName;
                  c1Chart1.Series[0].BindingX = pumpeStufenGrid1.Daten.Columns[1].ColumnName;
                  c1Chart1.Series[1].Visibility = C1.Chart.SeriesVisibility.Hidden;
                  c1Chart1.AxisX.Title = Resources.PumpeChartXAchse;
                  break;
               case EPumpentyp.OnLineWasserstandsdifferenz:
                  c1Chart1.Series[0].ChartType = C1.Chart.ChartType.Line;
                  c1Chart1.Series[0].Binding = pumpeStufenGrid1.Daten.Columns[0].ColumnName;
                  c1Chart1.Series[0].BindingX = pumpeStufenGrid1.Daten.Columns[1].ColumnName;
                  c1Chart1.Series[1].Visibility = C1.Chart.SeriesVisibility.Hidden;
                  c1Chart1.AxisX.Title = Resources.PumpeChartXAchseWasserstandsdifferenz;

                  break;
               case EPumpentyp.OnLineWasserstand:
                  // Water level and OffLine types plot two scatter series that share Y column 0.
                  // Series 0 takes X from column 2 and series 1 from column 1, so each grid row
                  // gives two points at the same power.
                  c1Chart1.Series[0].ChartType = C1.Chart.ChartType.XYPlot;
                  c1Chart1.Series[0].BindingX = pumpeStufenGrid1.Daten.Columns[2].ColumnName;
                  c1Chart1.Series[1].Visibility = C1.Chart.SeriesVisibility.Visible;
                  c1Chart1.Series[1].BindingX = pumpeStufenGrid1.Daten.Columns[1].ColumnName;
                  c1Chart1.Series[0].Binding = c1Chart1.Series[1].Binding = pumpeStufenGrid1.Daten.Columns[0].ColumnName;
                  c1Chart1.AxisX.Title = Resources.PumpeChartXAchse;
                  break;
               case EPumpentyp.OffLine:
                  c1Chart1.Series[0].ChartType = C1.Chart.ChartType.XYPlot;
                  c1Chart1.Series[0].BindingX = pumpeStufenGrid1.Daten.Columns[2].ColumnName;
                  c1Chart1.Series[1].Visibility = C1.Chart.SeriesVisibility.Visible;
                  c1Chart1.Series[1].BindingX = pumpeStufenGrid1.Daten.Columns[1].ColumnName;
                  c1Chart1.Series[0].Binding = c1Chart1.Series[1].Binding = pumpeStufenGrid1.Daten.Columns[0].ColumnName;
                  c1Chart1.AxisX.Title = Resources.PumpeChartXAchseOffline;
                  // OffLine hides the height labels here. A later InitSteuerschachtOnStufenTab
                  // call sets their visibility again from the manhole references.
                  bShowHeightControls = false;
                  break;
            }

            lblDeckelhoehe.Visible = lblDeckelhoehe1.Visible = lblDeckelhoehe2.Visible = bShowHeightControls;
            lblSohlhoehe.Visible = lblSohlhoehe1.Visible = lblSohlhoehe2.Visible = bShowHeightControls;
         }

         // The Y axis title is set even when there is no current entity.
         c1Chart1.AxisY.Title = Resources.PumpeStufenGridLeistung;
      }

      protected override void btnUndo_Click(object sender, EventArgs e)
      {
         base.btnUndo_Click(sender, e);
         // Undo changes the entity, so the grid is rebuilt from the restored data.
         pumpeStufenGrid1.ResetGridElements();
      }

      /// <summary>
      /// Shows the extra tool help for the dialog.
      /// </summary>
      public override void ShowHelp()
      {
         EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.PumpenDefinieren);
      }

      #region Eventhandler

      /// <summary>
      /// In this async void handler, the catch logs exceptions so that none escapes to the message
      /// loop.
      /// </summary>
      private async void btnTakeKnoten_Click(object sender, EventArgs e)
      {
         try
         {
            BusinessEntity entity = GetCurrentEntity();
            if (entity == null)
            {
               return;
            }

            // When CustomActions is set, the manhole is picked interactively; the callback writes
            // the chosen KnotenDO into SteuerschachtRef. Otherwise a helper dialog sets the
            // "Steuerschacht" reference.
            if (CustomActions != null)
            {
               PumpeDO pumpe = (PumpeDO)entity;
               CustomActions.StartAssignment<KnotenDO>(schacht => { pumpe.SteuerschachtRef = schacht; });
               return;
            }

            await HelperClassDialog.SetSchachtRef(entity, "Steuerschacht", this);
         }
         catch (Exception ex)
         {
            Log.Message(ex);
         }
      }

      private void NetzansichtSelektion_Changed(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Gibt die Höhen des Steuerschachtes im Registry Stufen an.
      /// </summary>
      private void InitSteuerschachtOnStufenTab()
      {
         // The as-cast gives null for a missing or non-pump entity, and that case hides all the
         // labels.
         PumpeDO entity = GetCurrentEntity() as PumpeDO;

         // Values are reset first so that an early return never leaves heights from a previous
         // pump on screen.
         lblDeckelhoehe1.Text = lblSohlhoehe1.Text = "---";
         // The labels are shown only when the pump has an upper manhole or a control manhole
         // reference.
         lblDeckelhoehe.Visible = lblDeckelhoehe1.Visible = lblDeckelhoehe2.Visible = lblSohlhoehe.Visible = 
            lblSohlhoehe1.Visible = lblSohlhoehe2.Visible = entity != null && (entity.SchachtObenRef != null || entity.SteuerschachtRef != null);
         if (entity != null)
         {
            if (entity.SchachtObenRef != null || entity.SteuerschachtRef != null)
            {
               KnotenDO steuerschacht = null;
               // An empty Steuerschacht name means no separate control manhole is set, so the
               // upper manhole (SchachtObenRef) supplies the heights. If the name is set but
               // SteuerschachtRef is null, the labels keep "---".
               if (string.IsNullOrEmpty(entity.Steuerschacht))
               {
                  steuerschacht = entity.SchachtObenRef;
               }
               else
               {
                  steuerschacht = entity.SteuerschachtRef;
               }
               if (steuerschacht == null)
               {
                  return;
               }
               

               // Each value is formatted with the format string, display name and unit that the
               // manhole object gives for that property.
               string stringFormat = steuerschacht.GetDoubleFormatString("ObereHoehe");
               lblDeckelhoehe1.Text = steuerschacht.ObereHoehe.ToString(stringFormat);
               lblDeckelhoehe.Text = steuerschacht.GetDisplayName("ObereHoehe");
               lblDeckelhoehe2.Text = steuerschacht.GetUnit("ObereHoehe");

               stringFormat = steuerschacht.GetDoubleFormatString("Sohlhoehe");
               lblSohlhoehe1.Text = steuerschacht.Sohlhoehe.ToString(stringFormat ?? string.Empty);
               lblSohlhoehe.Text = steuerschacht.GetDisplayName("Sohlhoehe");
               lblSohlhoehe2.Text = steuerschacht.GetUnit("Sohlhoehe");
            }
         }
      }

      #endregion
      private void btnCopyToClipboard_Click(object sender, EventArgs e)
      {
         // Copying and pasting stage tables is handled entirely by the grid.
         pumpeStufenGrid1.CopyToClipboard();
      }

      private void btnReadFromClipboard_Click(object sender, EventArgs e)
      {
         pumpeStufenGrid1.ReadFromClipboard();
      }
   }
}
