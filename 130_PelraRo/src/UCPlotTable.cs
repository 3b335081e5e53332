/*
 * A WinForms control that shows one time series (ZeitreiheDO) at once as an editable grid and as a
 * chart, both bound to the same MessdatenBindingList built from the series. SetMessdaten is the
 * entry point: it moves event subscriptions to the new series, wraps it in a fresh binding list,
 * binds grid, chart and range selector to it, and fixes the Y axis for rain series. List changes
 * rebind the chart, range changes refresh the bounds and the button states, and property changes
 * on the series restyle the chart through SetTyp. Each editing button wraps its change between
 * UserInteractionStarted and UserInteractionEnded on the hosting dialog and raises a "Datenreihe"
 * change on the series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Chart;
using C1.Win.Chart;
using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.Gui.Forms;


namespace PelraRo
{
    using Evdania.Business.Framework;
    using System.ComponentModel;

    public partial class UCPlotTable : UserControl
    {
        /// <summary>
        /// Set in SetMessdaten when the series is a RegenreiheDO; it selects the fixed Y range
        /// there and the inverted step chart in SetTyp.
        /// </summary>
        private bool isRegen;
        private ZeitreiheDO m_Daten;
        private MessdatenBindingList m_List;
        /// <summary>
        /// Largest non-null value of a rain series, clamped to at least 0; the Y axis maximum is
        /// this plus 0.1.
        /// </summary>
        private double maxY;
        /// <summary>
        /// Largest timestamp of a rain series, in DateTime ticks.
        /// </summary>
        private long maxX;

        /// <summary>
        /// Null when the control is not on a form or the form does not implement IFrmObjektDialog,
        /// so each use goes through ?. and is skipped in that case.
        /// </summary>
        private IFrmObjektDialog ParentObjektdialog
        {
            get { return FindForm() as IFrmObjektDialog; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Set on each SetMessdaten call. When true, SetTyp replaces the type-specific header and
        /// line colour with the raster rain values.
        /// </summary>
        public bool IsRaster { get; set; }

        public ZeitreiheDO Daten
        {
            get { return m_Daten; }
            set { m_Daten = value; }
        }

        public MessdatenBindingList List
        {
            get { return m_List; }
            set { m_List = value; }
        }

        /// <summary>
        /// Hides only the editing buttons; copy, save picture and the range selector stay visible.
        /// </summary>
        public void SetSimpleUI()
        {
            btnAppend.Visible = false;
            btnInsert.Visible = false;
            btnInsertClipboard.Visible = false;
            btnUmwandlung.Visible = false;
            btnSort.Visible = false;
            cmdDelete.Visible = false;
        }

        public UCPlotTable()
        {
            InitializeComponent();
            // Standard chart options come first, so the range selector and axis title set below
            // apply on top of them.
            chartDaten.SetEvdaniaStandardChartOptions(true, true);
            btnUmwandlung.Visible = true;

            rangeSelector.Init(chartDaten);

            EnableButtons();

            // Grid columns are addressed by index: column 0 is the timestamp (Key) and column 1 is
            // the value (Value), the same fields the chart binds to as X and Y.
            gridDaten.Columns[0].Caption = Properties.Resource.Zeitpunkt;
            gridDaten.Columns[1].Caption = Properties.Resource.Wert;

            gridDaten.Columns[0].NumberFormat = "dd/MM/yy HH:mm:ss";
            gridDaten.Columns[1].NumberFormat = "#,0.0000";

            // This is a second AfterColUpdate handler; the designer already attaches
            // gridDaten_AfterColUpdate, so both run after each cell edit.
            gridDaten.AfterColUpdate +=
                GridDatenOnAfterColUpdate;

            chartDaten.AxisX.Title = Properties.Resource.AxisTitleZeit;
        }

        private void GridDatenOnAfterColUpdate(object sender, ColEventArgs e)
        {
            // Marks the cell edit as a user interaction on the hosting dialog and raises the
            // "Datenreihe" change in between, so listeners on the series see the edit inside that
            // bracket.
            ParentObjektdialog?.CustomActions?.UserInteractionStarted(m_Daten, "Datenreihe");
            m_Daten?.NotifyPropertyChanged("Datenreihe");
            ParentObjektdialog?.CustomActions?.UserInteractionEnded(m_Daten, "Datenreihe", "Datenreihe");
        }

        /// <summary>
        /// Unhooks the series so that later property changes on it no longer call SetTyp on this
        /// control. The list events stay attached.
        /// </summary>
        public void Close()
        {
            if (Daten != null)
            {
                Daten.PropertyChanged -= Daten_PropertyChanged;
            }
        }

        /// <summary>
        /// Buttons that add data only need a series; buttons that act on existing rows (delete,
        /// sort, copy, range filter) also need at least one row. Conversion is off for
        /// precipitation series. Daten.Typ is read only when Daten is not null, because &amp;&amp;
        /// short-circuits.
        /// </summary>
        public void EnableButtons()
        {
            bool enabled = Daten != null;
            
            btnInsertClipboard.Enabled = cmdSavePichture.Enabled = btnAppend.Enabled = btnInsert.Enabled = enabled;

            if (enabled)
            {
                rangeSelector.Enabled =
                cmdDelete.Enabled = btnSort.Enabled = cmdCopy.Enabled = (List.Count > 0);
            }
            else
            {
                rangeSelector.Enabled =
                cmdDelete.Enabled = btnSort.Enabled = cmdCopy.Enabled = false;
            }
            btnUmwandlung.Enabled = enabled && Daten.Typ != EZeitreihe.Niederschlag;
        }

        /// <summary>
        /// Turns off only the editing buttons. A later EnableButtons call, for example from
        /// SetMessdaten or a range change, turns them back on.
        /// </summary>
        public void DiasbleButtonsForZellenUntersuchen()
        {
            btnSort.Enabled = false;
            btnInsert.Enabled = false;
            btnAppend.Enabled = false;
            cmdDelete.Enabled = false;
            btnInsertClipboard.Enabled = false;
        }

        public void SetKumuliertBeschriftung()
        {
            chartDaten.AxisY.Title = Properties.Resource.KumulierteRegenhoehe;
            gridDaten.Columns[1].Caption = Properties.Resource.KumulierteRegenhoehe;
        }

        /// <summary>
        /// Old handlers are removed before the new ones are added, so repeated calls with the same
        /// series do not attach the handlers twice. The binding list is always rebuilt, which is
        /// how sorting and conversion refresh the grid and chart. A call that leaves out isRaster
        /// sets IsRaster back to false.
        /// </summary>
        public void SetMessdaten(ZeitreiheDO messdaten, bool isRaster = false)
        {
            IsRaster = isRaster;
            if (Daten != null)
            {
                Daten.PropertyChanged -= Daten_PropertyChanged;
            }

            if (List != null)
            {
                List.ListChanged -= List_OnListChanged;
                List.RangeChanged -= List_OnRangeChanged;
            }

            Daten = messdaten;
            // A null argument gives false here, so isRegen cannot keep its old value.
            isRegen = messdaten is RegenreiheDO;
            


            if (Daten != null)
            {
                Daten.PropertyChanged += Daten_PropertyChanged;
                // An empty list is created so the binding list, grid and chart always have a
                // series to work on, even for a new object.
                if (Daten.Datenreihe == null)
                    Daten.Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                List = new MessdatenBindingList(Daten);
                List.ListChanged += List_OnListChanged;
                List.RangeChanged += List_OnRangeChanged;

                // Das GRid an die BindingListe anbinden
                gridDaten.SetDataBinding(List, null, true);

                // Die Chartquelle an die Bindingliste anbinden
                chartDaten.DataSource = List;

                

                // Rain series get a Y axis fixed from 0 to the highest value. Example: values 2.5,
                // null and 1.0 give maxY 2.5 and an axis from 0 to 2.6; only nulls or negative
                // values give an axis from 0 to 0.1.
                if (isRegen)
                {
                    // maximale Höhe ermitteln
                    maxY = double.MinValue;
                    maxX = 0;
                    foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in messdaten.Datenreihe)
                    {
                        if (kvp.Value != null && kvp.Value > maxY)
                            maxY = (double)kvp.Value;
                        if (kvp.Key.Ticks > maxX)
                            maxX = kvp.Key.Ticks;
                    }
                    // Ohne Werte oberhalb 0 die Achse bei 0 beginnen und enden lassen
                    if (maxY < 0)
                        maxY = 0;
                    // Y-Achse von 0 beginnend plotten
                    chartDaten.AxisY.Min = 0;
                    // The 0.1 margin keeps the highest value off the edge of the plot area.
                    chartDaten.AxisY.Max = maxY + 0.1;

                    UpdateGrenzen(messdaten);
                }
                // The range selector is rebound before the filter is cleared, so the whole series
                // is shown from the start.
                rangeSelector.BindData(List);
                List.ClearFilter();
            }
            else
            {
                // Grid und Chart die Quelle entziehen
                gridDaten.SetDataBinding(null, null, true);
                chartDaten.DataSource = null;
                // List is set to null only after the grid and chart have been unbound from it.
                List = null;
            }

            EnableButtons();
        }

        /// <summary>
        /// Unbinds grid and chart like the null case of SetMessdaten, but Daten and its event
        /// subscription stay in place and EnableButtons is not called; only copy and save picture
        /// are switched off here.
        /// </summary>
        public void ResetData()
        {
            gridDaten.SetDataBinding(null, null, true);
            chartDaten.DataSource = null;
            List = null;

            cmdSavePichture.Enabled = false;
            cmdCopy.Enabled = false;
            rangeSelector.DisableAnzeigeFiltern(true);
        }

        /// <summary>
        /// Undoes the button and filter changes of ResetData.
        /// </summary>
        public void EnableZellenUntersuchenButtons()
        {
            cmdSavePichture.Enabled = true;
            cmdCopy.Enabled = true;
            rangeSelector.DisableAnzeigeFiltern(false);
        }

        private void UpdateGrenzen(ZeitreiheDO messdaten)
        {
            messdaten.AktualisiereGrenzen();
        }

        /// <summary>
        /// The filtered range has changed, so the series bounds are recomputed, the selector is
        /// updated, and the buttons are re-evaluated because the row count decides several of them.
        /// </summary>
        private void List_OnRangeChanged(object sender, EventArgs eventArgs)
        {
            Daten.AktualisiereGrenzen();
            rangeSelector.RangeChanged();
            EnableButtons();
        }

        /// <summary>
        /// Each list change, including single cell edits and inserted or removed rows, redraws the
        /// chart from the binding list.
        /// </summary>
        private void List_OnListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
        {
            chartDaten.Rebind();
        }

        /// <summary>
        /// Holds the last header text chosen by SetTyp. A type that has no case below keeps the
        /// previous header.
        /// </summary>
        private string tableValueHeader = string.Empty;
        public void SetTyp()
        {
            if (Daten == null) return;
            switch (Daten.Typ)
            {
                case EZeitreihe.Zufluss:
                    tableValueHeader = Properties.Resource.ZuflussWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.Green;
                    chartDaten.ToolTip.Content = "{value:0.00}";
                    break;
                case EZeitreihe.Durchfluss:
                    tableValueHeader = Properties.Resource.DurchflussWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.LightGreen;
                    chartDaten.ToolTip.Content = "{value:0.0000}";
                    break;
                case EZeitreihe.Wasserstand:
                    tableValueHeader = Properties.Resource.WasserstandWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.Blue;
                    chartDaten.ToolTip.Content = "{value:0.00}";
                    break;
                case EZeitreihe.Niederschlag:
                    if (isRegen)
                    {
                        tableValueHeader = Properties.Resource.RegenreiheWert;
                        chartDaten.Series[0].Style.StrokeColor = Color.Black;
                        chartDaten.Series[0].Style.FillColor = Color.Red;
                        chartDaten.ToolTip.Content = "{x:dd.MM.yy HH:mm}: {y:0.00}";

                        // For rain the Y axis is inverted and the X axis moved to the top, so the
                        // steps hang down from the top edge, filled red.
                        chartDaten.AxisY.Reversed = true;
                        chartDaten.ChartType = ChartType.Steps;
                        chartDaten.AxisX.Position = Position.Top;
                    }
                    else
                    {
                        tableValueHeader = Properties.Resource.RegenreiheWert;
                        chartDaten.Series[0].Style.StrokeColor = Color.Red;
                        chartDaten.ToolTip.Content = "{value:0.00}";
                    }

                    break;
                case EZeitreihe.Regenvorhersage:
                    tableValueHeader = Properties.Resource.RegenvorhersageWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.Red;
                    chartDaten.ToolTip.Content = "{value:0.00}";
                    break;
                case EZeitreihe.Temperatur:
                    tableValueHeader = Properties.Resource.TemperaturWert;
                    chartDaten.Series[0].Style.StrokeColor = Color.DarkTurquoise;
                    chartDaten.ToolTip.Content = "{value:0.0}";
                    break;
                case EZeitreihe.SteuerungZielhoeheAbsolut:
                    tableValueHeader = String.Format(Properties.Resource.SteuerungHoeheAbsolutEinheit, (Daten.EvdaniaSystem as ExtranSystem).HoehenbezugssystemDisplay);
                    chartDaten.Series[0].Style.StrokeColor = Color.DarkMagenta;
                    chartDaten.ToolTip.Content = "{value:0.0}";
                    break;
                case EZeitreihe.SteuerungZielhoeheRelativ:
                    tableValueHeader = Properties.Resource.SteuerungHoeheRelativEinheit;
                    chartDaten.Series[0].Style.StrokeColor = Color.DarkOliveGreen;
                    chartDaten.ToolTip.Content = "{value:0.0}";
                    break;
            }
            // Comes after the switch so a raster series always gets the raster header and red
            // line, whatever its type.
            if (IsRaster)
            {
                tableValueHeader = Properties.Resource.RegenRasterHoehe;
                chartDaten.Series[0].Style.StrokeColor = Color.Red;
            }
            // Wenn das Grid noch keine Spalten hat, die Spalten nicht umbenennen
            if (gridDaten.Columns.Count > 1)
            {
                gridDaten.Columns[0].Caption = Properties.Resource.Zeitpunkt;
                gridDaten.Columns[1].Caption = tableValueHeader;
            }

            // The same header is used for the grid value column and the Y axis title, so both
            // always agree.
            chartDaten.AxisY.Title = tableValueHeader;
        }

        /// <summary>
        /// Any property change on the series, including "Datenreihe" raised by the edit handlers,
        /// restyles the chart and renames the columns.
        /// </summary>
        private void Daten_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetTyp();
        }

        private void cmdSavePicture_Click(object sender, EventArgs e)
        {
            chartDaten.SaveImage(chartDaten.Width, chartDaten.Height);
        }
        #region

        private void InsertFromClipboard()
        {
            // Nothing happens unless the clipboard holds text and the user answers Yes; in that
            // case the interaction bracket is never opened.
            if (Clipboard.ContainsText(TextDataFormat.Text) &&
                MessageBox.Show(Properties.Resource.InsertFromClipboardMessdaten, Properties.Resource.Insert,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string userAction = Properties.Resource.InsertFromClipboardMessdaten;
                ParentObjektdialog?.CustomActions?.UserInteractionStarted(m_Daten, userAction);

                string strError;
                using (new WaitCursorHelper())
                {
                    // The flag is true only for water level and flow series. The helper returns an
                    // error text, or null or empty on success.
                    strError = ZeitreiheGridHelper.InsertFromClipboard(List, Daten.Typ == EZeitreihe.Wasserstand ||
                                                                             Daten.Typ == EZeitreihe.Durchfluss);
                }

                if (!String.IsNullOrEmpty(strError))
                {
                    MessageBox.Show(strError);
                }
                else
                {
                    // The message shows List.Count, which is the size of the whole list after the
                    // insert, not only the number of pasted rows.
                    MessageBox.Show(string.Format(Properties.Resource.InsertUebernommenMessdaten, List.Count));
                }

                //Update Table and Chart
                if (List.Count > 0)
                {
                    Daten.AktualisiereGrenzen();
                    rangeSelector.BindData(List);
                    List.ClearFilter();
                }

                m_Daten?.NotifyPropertyChanged("Datenreihe");
                ParentObjektdialog?.CustomActions?.UserInteractionEnded(m_Daten, userAction, userAction);
            }
        }
        #endregion
        private void btnInsertClipboard_Click(object sender, EventArgs e)
        {
            InsertFromClipboard();
        }

        //new function for appending new row at the end
        private void btnAppend_Click(object sender, EventArgs e)
        {
            if (List != null)
            {
                string userAction = Properties.Resource.MessdatenAnfuegen;
                ParentObjektdialog?.CustomActions?.UserInteractionStarted(m_Daten, userAction);

                // The new row is added through the binding list, so the grid and chart see it
                // through its list events.
                List.AppendNew();

                m_Daten?.NotifyPropertyChanged("Datenreihe");
                ParentObjektdialog?.CustomActions?.UserInteractionEnded(m_Daten, userAction, userAction);
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (gridDaten.SelectedRows.Count > 0)
            {
                string userAction = Properties.Resource.MessdatenLoeschen;
                ParentObjektdialog?.CustomActions?.UserInteractionStarted(m_Daten, userAction);

                // The selected row indices are copied into a set so each row is removed only once,
                // and before the selection is cleared. The selection is then cleared because its
                // indices no longer match the shortened list.
                HashSet<int> range = new HashSet<int>();
                foreach (int i in gridDaten.SelectedRows)
                    range.Add(i);
                List.RemoveRange(range);
                gridDaten.SelectedRows.Clear();

                m_Daten?.NotifyPropertyChanged("Datenreihe");
                ParentObjektdialog?.CustomActions?.UserInteractionEnded(m_Daten, userAction, userAction);
            }
        }

        private void cmdCopy_Click(object sender, EventArgs e)
        {
            SaveTableToClipboard();
        }

        /// <summary>
        /// With no grid columns the headers are empty; otherwise the current captions of columns 0
        /// and 1 are used, so the copied headers match the grid, including those set by SetTyp or
        /// SetKumuliertBeschriftung.
        /// </summary>
        public void SaveTableToClipboard()
        {
            if (gridDaten.Columns.Count < 1)
                ZeitreiheGridHelper.SaveToClipboard(List, string.Empty, string.Empty);
            else
                ZeitreiheGridHelper.SaveToClipboard(List, gridDaten.Columns[0].Caption, gridDaten.Columns[1].Caption);
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            if (List != null)
            {
                string userAction = Properties.Resource.MessdatenEinfuegen;
                ParentObjektdialog?.CustomActions?.UserInteractionStarted(m_Daten, userAction);

                List.InsertNew();

                m_Daten?.NotifyPropertyChanged("Datenreihe");
                ParentObjektdialog?.CustomActions?.UserInteractionEnded(m_Daten, userAction, userAction);
            }
        }

        private void gridDaten_AfterUpdate(object sender, EventArgs eArgs)
        {
            chartDaten.Rebind();
        }

        private void btnSort_Click(object sender, EventArgs e)
        {
            if (Daten != null)
            {
                string userAction = Properties.Resource.MessdatenSortieren;
                ParentObjektdialog?.CustomActions?.UserInteractionStarted(m_Daten, userAction);

                // Sorts the underlying list in place by timestamp, for example 12:00, 10:00, 11:00
                // becomes 10:00, 11:00, 12:00. SetMessdaten then rebuilds the binding list so the
                // grid, chart and selector show the new order.
                Daten.Datenreihe.Sort((a, b) => a.Key.CompareTo(b.Key));
                Daten.AktualisiereGrenzen();
                SetMessdaten(Daten);

                m_Daten?.NotifyPropertyChanged("Datenreihe");
                ParentObjektdialog?.CustomActions?.UserInteractionEnded(m_Daten, userAction, userAction);
            }
        }

        private void btnUmwandlung_Click(object sender, EventArgs e)
        {
            string userAction = Properties.Resource.MessdatenUmwandeln;
            ParentObjektdialog?.CustomActions?.UserInteractionStarted(m_Daten, userAction);

            // Ends any open cell edit in the grid before the dialog opens, so the dialog works on
            // the committed values.
            gridDaten.EditActive = false;

            FrmUmwandlung frm = new FrmUmwandlung();

            // The dialog receives null when the series is not a MessdatenDO. After the modal
            // dialog closes, SetMessdaten reloads the series so the view shows the converted
            // values.
            frm.Messdaten = Daten as MessdatenDO;
            frm.ShowDialog();
            SetMessdaten(Daten);

            m_Daten?.NotifyPropertyChanged("Datenreihe");
            ParentObjektdialog?.CustomActions?.UserInteractionEnded(m_Daten, userAction, userAction);
        }

        private void gridDaten_AfterColUpdate(object sender, ColEventArgs e)
        {
            // The series is marked modified before its bounds are recomputed; with a null Daten
            // only the mark is skipped.
            Daten?.SetModified();
            // Wenn gültig, noch die Grenzen aktualisieren, sonst ist Mem-Instanz leer
            UpdateGrenzen(Daten);
        }
    }

}
