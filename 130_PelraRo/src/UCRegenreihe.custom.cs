/*
 * Shows one rain series as an editable grid of timestamp and value pairs and as a line chart.
 * SetRegenschreiber wraps the series' Niederschlag list in a PelraRoBindingList and gives it to
 * ZeitreiheGridHelper for the grid. It also subscribes to the list's FilterChanged and
 * RangeChanged, so filter changes redraw the chart and range changes refresh the series bounds.
 * The filter window is the shared m_Anfang, taken from dateditFilterBegin, plus the span picked
 * with the track bar (m_Zeitraum). Adding, deleting, pasting and importing all end with
 * m_Regen.NotifyPropertyChanged("Datenreihe"). Most handlers use m_Regen and m_List directly, so
 * SetRegenschreiber with a non-null series must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls.C1Extensions;
using System.Drawing;
using Evdania.Extran.Data.Net;
using PelraRo.Properties;
using C1.Win.Chart;

namespace PelraRo
{
    /// <summary>
    /// Zeigt Datenreihen vom Typ Regenreihe an.
    /// </summary>
    public partial class UCRegenreihe : UserControl
    {
        #region Members

        /// <summary>
        /// Series being shown; null until SetRegenschreiber receives one, and EnableButtons then
        /// disables the editing buttons.
        /// </summary>
        private RegenreiheDO m_Regen;
        private EvdaniaSystem m_System;
        /// <summary>
        /// Rebuilt on every SetRegenschreiber call; the grid row index is used directly as an index
        /// into this list.
        /// </summary>
        private PelraRoBindingList m_List;
        /// <summary>
        /// Starts as Stund (value 0), which matches the track bar's initial position 0.
        /// </summary>
        private NZeitraum m_Zeitraum;
        /// <summary>
        /// Filter start with seconds removed; BindSeries and the add buttons read it.
        /// </summary>
        private DateTime m_Anfang;
        /// <summary>
        /// Raised while SetRegenschreiber runs and while cmdPlus/cmdMinus write the date edit;
        /// cmdSet_Click does nothing while it is set.
        /// </summary>
        private bool m_OnInit;
        /// <summary>
        /// Time that the chart's context menu copies into the filter start.
        /// </summary>
        private DateTime m_LastMousTime;
        /// <summary>
        /// Y-axis maximum captured when fixed scaling is switched on, reused by SkaliereDiagramm.
        /// </summary>
        private double m_FixedSkalierungMax;
        private readonly ZeitreiheGridHelper m_GridHelper;
        /// <summary>
        /// Set by cmdSet_Click around its own change of chkFiltern, so chkFiltern_CheckStateChanged
        /// does not apply the filter a second time.
        /// </summary>
        private bool m_FilterInProgress;

        #endregion // Members

        #region Events

        /// <summary>
        /// PropertyChanged-Event.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Löst ein PropertyChanged-Event aus.
        /// </summary>
        /// <param name="info">Name der, veränderten, Property.</param>
        protected void NotifyPropertyChanged(String info)
        {
            // Without subscribers the event field is null, so raising it unchecked would throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
        }

        #endregion // Events

        #region constructor

        /// <summary>
        /// Initialisiert eine neue Instanz der UCRegenreihe-Klasse.
        /// </summary>
        public UCRegenreihe()
        {
            InitializeComponent();

            // Applies the shared chart options before FormatChart and the tooltip below adjust
            // single settings.
            chrtRegendaten.SetEvdaniaStandardChartOptions(true, true);

            // With the built-in copy disabled, Ctrl+C is handled only by gridRegen_KeyDown, which
            // writes the whole series.
            gridRegen.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            gridRegen.CellValueChanged += new DataGridViewCellEventHandler(GridRegen_CellValueChanged);

            m_OnInit = false;
            // Filter start defaults to the current time cut to the whole minute, e.g. 14:37:52.300
            // becomes 14:37:00.000.
            m_Anfang = System.DateTime.Now;
            m_Anfang = new DateTime(m_Anfang.Year, m_Anfang.Month, m_Anfang.Day, m_Anfang.Hour, m_Anfang.Minute, 0);

            FormatChart();

            // m_Regen is still null here, so the editing buttons and the filter panel start
            // disabled.
            EnableButtons();

            AddContextMenuDiagramm();
            AddContextMenuGrid();

            lblKommentar.Enabled = false;


            // Tooltip shows the value and the timestamp of the hovered point.
            chrtRegendaten.ToolTip.Content = "{y} - {x:dd.MM.yyyy HH:mm}";

            // Linienbreite anpassen
            chrtRegendaten.Series[0].Style.StrokeWidth = 1;

            // Created last; being readonly, the helper can only be assigned in the constructor and
            // stays bound to gridRegen.
            m_GridHelper = new ZeitreiheGridHelper(gridRegen);
        }

        /// <summary>
        /// Raised for every committed cell change, including the rounding write-back in
        /// gridRegen_CellEndEdit.
        /// </summary>
        private void GridRegen_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indices belong to header cells, which carry no data.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // primär für Änderungen am Zeitstempel
            m_Regen.NotifyPropertyChanged("Datenreihe");
        }

        /// <summary>
        /// Context-Menü zum Diagramm hinzufügen
        /// </summary>
        public void AddContextMenuDiagramm()
        {
            // Builds a fresh menu each call; its single item sets the filter start from the chart.
            ContextMenuStrip mnu = new ContextMenuStrip();

            mnu.Items.Add(Resource.ZeitpunktFilterbeginn).Click += new EventHandler(mnuContextDiagramm_Filter);

            chrtRegendaten.ContextMenuStrip = mnu;
        }

        /// <summary>
        /// Context-Menü zum Grid hinzufügen
        /// </summary>
        public void AddContextMenuGrid()
        {
            ContextMenuStrip mnu = new ContextMenuStrip();

            // The grid item's handler reads the timestamp that gridRegen_MouseUp stored in the
            // menu's Tag.
            mnu.Items.Add(Resource.ZeitpunktFilterbeginn).Click += new EventHandler(mnuContextGrid_Filter);

            gridRegen.ContextMenuStrip = mnu;
        }

        private void mnuContextDiagramm_Filter(object sender, EventArgs args)
        {
            // Copies the remembered chart time into the filter start and reapplies the filter only
            // when filtering is on.
            dateditFilterBegin.Value = m_LastMousTime;
            if (chkFiltern.Checked)
                SetFilter();
        }

        private void gridRegen_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                System.Windows.Forms.DataGridView.HitTestInfo pointed = gridRegen.HitTest(e.X, e.Y);

                // Only cells of column 0, the timestamp column, open the menu and store a value.
                if (pointed.Type == DataGridViewHitTestType.Cell && pointed.ColumnIndex == 0)
                {
                    gridRegen.ContextMenuStrip.Show(gridRegen, new System.Drawing.Point(e.X, e.Y));
                    // Tag holds the clicked cell's value for mnuContextGrid_Filter.
                    gridRegen.ContextMenuStrip.Tag = gridRegen[pointed.ColumnIndex, pointed.RowIndex].Value;
                }
            }
        }

        private void mnuContextGrid_Filter(object sender, EventArgs args)
        {
            // Tags that are not DateTime, such as an empty cell, are ignored.
            if (gridRegen.ContextMenuStrip.Tag is DateTime)
            {
                dateditFilterBegin.Value = gridRegen.ContextMenuStrip.Tag;
                if (chkFiltern.Checked)
                    SetFilter();
            }
        }

        #endregion constructor

        #region Methoden

        /// <summary>
        /// Setzt die zu verwendende Regenreihe.
        /// </summary>
        /// <param name="system">Geladene Datenbasis</param>
        /// <param name="regen">Zu zeigende Regenreihe.</param>
        public void SetRegenschreiber(EvdaniaSystem system, RegenreiheDO regen)
        {
            m_Regen = regen;
            m_System = system;

            if (m_Regen != null)
            {
                // Marks initialisation so cmdSet_Click does not filter while the control is being
                // filled.
                m_OnInit = true;

                // An empty list replaces null so m_List and the count checks below can rely on a
                // list.
                if (m_Regen.Niederschlag == null)
                    m_Regen.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();

                // Detaches the previous list's handlers so an old list no longer triggers chart
                // redraws or bound updates.
                if (m_List != null)
                {
                    m_List.FilterChanged -= new EventHandler(List_Filterchanged);
                    m_List.RangeChanged -= new EventHandler(List_RangeChanged);
                }

                // Only an empty series without a width gets the default of 5; a series with data
                // keeps its width, even 0, and the add buttons then refuse to add.
                if (m_Regen.Intervallbreite <= 0 && m_Regen.Niederschlag.Count == 0)
                    m_Regen.Intervallbreite = 5;

                m_List = new PelraRoBindingList(m_Regen, m_Regen.Intervallbreite);
                m_GridHelper.SetDatasource(m_List);

                m_GridHelper.SetTableStyle(Resource.RegenreiheZeitpunkt, Resource.RegenreiheWert, false);

                // Filter starts at the first timestamp, or at now for an empty series.
                if (m_List.Count > 0)
                    dateditFilterBegin.Value = m_List[0].Key;
                else
                    dateditFilterBegin.Value = DateTime.Now;

                m_List.FilterChanged += new EventHandler(List_Filterchanged);
                m_List.RangeChanged += new EventHandler(List_RangeChanged);
                m_List.AddingNew += new System.ComponentModel.AddingNewEventHandler(List_Adding);

                // With filtering on, SetFilter limits the list to the window; otherwise BindSeries
                // draws the whole series directly.
                if (chkFiltern.Checked)
                    SetFilter();
                else
                    BindSeries();

                lblKommentar.Enabled = true;

                m_OnInit = false;
            }
            else
            {
                // Without a series the grid loses its data source and every chart series is
                // emptied.
                m_GridHelper.SetDatasource(null);
                foreach (Series serie in chrtRegendaten.Series)
                {
                    serie.ClearData();
                }

                lblKommentar.Enabled = false;
            }

            // Import needs the loaded database, so the button follows m_System rather than
            // m_Regen.
            cmdImport.Enabled = m_System != null;

            EnableButtons();
        }

        /// <summary>
        /// After a filter change, the buttons are re-evaluated before the chart is rebuilt from the
        /// list.
        /// </summary>
        private void List_Filterchanged(object sender, EventArgs args)
        {
            EnableButtons();

            BindSeries();
        }

        private void List_RangeChanged(object sender, EventArgs args)
        {
            // Keeps the series' stored bounds in step with the list's time range.
            m_Regen.AktualisiereGrenzen();
        }

        private void List_Adding(object sender, System.ComponentModel.AddingNewEventArgs args)
        {
        }

        #region Chart

        private void FormatChart()
        {
            // Achsen beschriften
            chrtRegendaten.AxisX.Title = Resource.Zeit;
            // Resource titles replace the designer's fixed German titles.
            chrtRegendaten.AxisY.Title = Resource.Niederschlag;

            chrtRegendaten.Series[0].SymbolRendering += (sender, args) =>
            {
            };
        }

        private void BindSeries()
        {
            try
            {
                // Key and value arrays come from the same dictionary, so index i pairs each
                // timestamp with its value.
                Dictionary<DateTime, double> listChart = m_List.GetChartList();

                //doppelte Werte entfernen, um die Anzahl der Verbindungslinien zu reduzieren
                Dictionary<DateTime, double> listNew = new Dictionary<DateTime, double>();
                DateTime[] listZeiten = listChart.Keys.ToArray();
                double[] listWerte = listChart.Values.ToArray();

                // The first point is always kept.
                if (listZeiten.Length > 0)
                    listNew.Add(listZeiten[0], listWerte[0]);
                for (int i = 1; i < listZeiten.Length - 1; i++)
                {
                    // A zero whose neighbours are both zero is dropped. Example values 0,0,0,2,0,0
                    // at t0..t5 keep t0, t2, t3, t4 and t5; t1 is removed.
                    if (listWerte[i] == 0 && listWerte[i - 1] == 0 && listWerte[i + 1] == 0)
                        continue;

                    listNew.Add(listZeiten[i], listWerte[i]);
                }
                // The indexer is used instead of Add because with a single point the first and
                // last keys are the same, and Add would throw on the duplicate key.
                if (listZeiten.Length > 0)
                    listNew[listZeiten.Last()] = listWerte.Last();

                listChart = listNew;

                Cursor = Cursors.WaitCursor;

                chrtRegendaten.SuspendLayout();

                var loLine = chrtRegendaten.Series[0];

                // Binds to Key and Value of the KeyValuePair items set as data source below.
                chrtRegendaten.BindingX = "Key";
                loLine.Binding = "Value";
                chrtRegendaten.AxisX.Format = "dd.MM.yyyy HH:mm";

                if (!chkFiltern.Checked)
                {
                    loLine.DataSource = listChart.ToArray();

                    var yMin = m_Regen.Intervallbreite / 2.0;

                    // Erster Zeitpunkt: Optische Nachjustierung 
                    if (listChart.Count > 1)
                    {
                        var x0 = listChart.Keys.First();
                        if (x0 > DateTime.MinValue)
                            x0 = x0.AddMinutes(yMin * -1);
                    }
                }
                else
                {
                    // The filtered branch keeps points from m_Anfang to m_Anfang plus the window,
                    // both ends included; e.g. 10:00 with Stund keeps 10:00 through 11:00.
                    var loDauer = GetDauer();

                    var loListe = from item in listChart
                                  where item.Key >= m_Anfang && item.Key <= m_Anfang + loDauer
                                  select item;

                    loLine.DataSource = loListe.ToArray();
                }

                // Scaling uses the whole thinned series, not only the filtered window, so the
                // y-range stays the same while the window moves.
                SkaliereDiagramm(listChart);
            }
            catch (Exception ex)
            {
                // Any error while building the chart is only shown to the user; the finally block
                // still restores the chart and the cursor.
                MessageBox.Show(this, ex.Message);
            }
            finally
            {
                chrtRegendaten.ResumeLayout();

                Cursor = Cursors.Default;

                // Clears the selection and makes the last row current, so the grid ends at the
                // newest entry.
                gridRegen.ClearSelection();

                // Failures while setting the current cell are ignored.
                try
                {
                    if (gridRegen.Rows.Count > 0)
                    {
                        gridRegen.CurrentCell = gridRegen.Rows[gridRegen.Rows.GetLastRow(DataGridViewElementStates.None)].Cells[0];
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Skalierung des Diagramms. Optische, absolute Nachjustierung notwendig
        /// </summary>
        private void SkaliereDiagramm(Dictionary<DateTime, double> listChart)
        {
            // The designer sets AxisY.Reversed, so 0 is drawn at the top and precipitation hangs
            // downward.
            if (chkFixSkalierung.Checked)
            {
                chrtRegendaten.AxisY.Max = m_FixedSkalierungMax;
                chrtRegendaten.AxisY.Min = 0;
            }
            else
            {
                // An empty series gives 0 and so falls into the 0 to 1 range.
                var yMax = listChart.Values.DefaultIfEmpty(0).Max();

                if (yMax < 1)
                {
                    chrtRegendaten.AxisY.Max = 1;
                    chrtRegendaten.AxisY.Min = 0;
                }
                else
                {
                    // Adds 10 % headroom rounded to two decimals; e.g. a maximum of 4.37 gives
                    // 4.807, so the axis ends at 4.81.
                    var yMin = Math.Round(yMax * 1.1, 2);

                    chrtRegendaten.AxisY.Max = yMin;
                    chrtRegendaten.AxisY.Min = 0;
                }
            }
        }

        /// <summary>
        /// Switching on freezes the current maximum; switching off rebinds so the range is computed
        /// again from the data.
        /// </summary>
        private void chkFixSkalierung_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFixSkalierung.Checked)
            {
                m_FixedSkalierungMax = chrtRegendaten.AxisY.Max;
            }
            else
            {
                BindSeries();
            }
        }

        #endregion Chart

        private TimeSpan GetDauer()
        {
            return GetDauer(false);
        }

        private TimeSpan GetDauer(Boolean bNegativ)
        {
            // A negative multiplier returns the same span backwards, which cmdMinus_Click uses to
            // step the window back.
            int nMultiple = 1;
            if (bNegativ)
                nMultiple = -1;

            // 7 days is the result for any m_Zeitraum not matched below.
            TimeSpan loDauer = TimeSpan.FromDays(nMultiple * 7);
            switch (m_Zeitraum)
            {
                case NZeitraum.Stund:
                    loDauer = TimeSpan.FromHours((double)nMultiple);
                    break;

                case NZeitraum.Tag:
                    loDauer = TimeSpan.FromDays((double)nMultiple);
                    break;

                case NZeitraum.Woche:
                    loDauer = TimeSpan.FromDays((double)(nMultiple * 7));
                    break;

                // Month and year are fixed spans of 30 and 365 days, not calendar months or years.
                case NZeitraum.Monat:
                    loDauer = TimeSpan.FromDays((double)(nMultiple * 30));
                    break;

                case NZeitraum.Jahr:
                    loDauer = TimeSpan.FromDays((double)(nMultiple * 365));
                    break;
            }

            return loDauer;
        }

        /// <summary>
        /// Setzt fest, welche Buttons abhängig von m_Regen verwendbar sind.
        /// </summary>
        public void EnableButtons()
        {
            // The null branch leaves cmdSetIntervallbreite unchanged.
            if (m_Regen == null)
            {
                panelFilter.Enabled = cmdAnfuegen.Enabled = cmdDelete.Enabled = cmdEinfuegen.Enabled = btnInsertClipboard.Enabled = false;
            }
            else
            {
                panelFilter.Enabled = cmdEinfuegen.Enabled = cmdAnfuegen.Enabled = btnInsertClipboard.Enabled = true;
                // Delete needs rows in m_List; the width may only change while UnfilterdCount is
                // 0, which matches the check in cmdSetIntervallbreite_Click.
                cmdDelete.Enabled = m_List.Count > 0;
                // Changing Enabled here raises cmdSetIntervallbreite_EnabledChanged, which calls
                // this method again; the second pass assigns the same values, so no further event
                // follows.
                cmdSetIntervallbreite.Enabled = m_List.UnfilterdCount == 0;
            }
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            // The series reference is taken before the dialog and passed to the parent form after
            // the import.
            RegenreiheDO regen = m_Regen;

            FrmRegenImport loDatei = new FrmRegenImport();

            if (loDatei.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    Evdania.Extran.Data.ExtranIO.ExtranIOManager loManager = new Evdania.Extran.Data.ExtranIO.ExtranIOManager();
                    loManager.ExtranSystem = m_System;
                    string lsError;
                    // Filter index 1 selects the Regendateien import; any other index selects
                    // RegendateienUVF, which also takes the Summenlinie option.
                    if (loDatei.FilterIndex == 1)
                        lsError = loManager.Import.Regendateien(loDatei.FileNames, m_Regen, loDatei.UpdateRegenschreiber);
                    else
                        lsError = loManager.Import.RegendateienUVF(m_Regen, loDatei.FileNames, loDatei.UpdateRegenschreiber, loDatei.Summenlinie);

                    m_Regen.NotifyPropertyChanged("Datenreihe");
                    Cursor = Cursors.Default;

                    // A non-empty error text is shown instead of the success message.
                    if (lsError.Length > 0)
                        MessageBox.Show(lsError);
                    else
                        MessageBox.Show(this, Resource.ImportBeendet, string.Empty);

                    // The list is refreshed from the imported data before the chart is rebuilt
                    // from it.
                    m_List.Refresh();
                    BindSeries();

                    this.Refresh();

                    (this.ParentForm as IFrmRegenreihe).SetRegenReihe(regen);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void cmdSetIntervallbreite_Click(object sender, EventArgs e)
        {
            // The width can only change on an empty series, because existing timestamps would no
            // longer match a new width.
            if (m_List.UnfilterdCount > 0)
            {
                MessageBox.Show(this, Resource.AenderIntervallNichtMoegl, string.Empty);
                return;
            }

            FrmIntervallbreite loIntervallbreite = new FrmIntervallbreite(m_Regen.Intervallbreite);
            loIntervallbreite.ShowDialog(this);
            if (loIntervallbreite.DialogResult == DialogResult.OK)
            {
                m_Regen.Intervallbreite = loIntervallbreite.GetIntervallbreite();
                // The list gets the same width as the series, so both stay in step.
                m_List.Intervall = m_Regen.Intervallbreite;
            }
        }

        private void cmdAnfuegen_Click(object sender, EventArgs e)
        {
            // Appending needs a positive interval width in minutes.
            if (m_Regen.Intervallbreite <= 0)
            {
                MessageBox.Show(this, Resource.IntervallbreiteSetzen);
                return;
            }

            DateTime zeitpunkt;
            // The new time is one width after the selected row, or after the last row; e.g. width
            // 5 and last row 10:55 gives 11:00.
            if (m_List.Count > 0)
            {
                if (gridRegen.SelectedRows.Count > 0)
                    zeitpunkt = m_List[gridRegen.SelectedRows[0].Index].Key.AddMinutes(m_Regen.Intervallbreite);
                else
                    zeitpunkt = m_List[m_List.Count - 1].Key.AddMinutes(m_Regen.Intervallbreite);
            }
            else
            {
                // An empty series starts at m_Anfang, which the list's Test must accept; otherwise
                // the user is asked to correct the filter start.
                if (!m_List.Test(m_Anfang))
                {
                    MessageBox.Show(this, Resource.GanzzahligesViefaches + Helper.ENDL + Resource.KorrigierenAnfangszeitraums);
                    return;
                }

                zeitpunkt = m_Anfang;
            }

            if (m_List.CanAddNew(zeitpunkt))
            {
                // Added with a null value, so gridRegen_CellFormatting colours the new value cell
                // pink until it is filled in.
                m_List.AddNew(zeitpunkt, null);

                m_Regen.NotifyPropertyChanged("Datenreihe");

                foreach (DataGridViewRow row in gridRegen.SelectedRows)
                {
                    row.Selected = false;
                }

                // May move the filter window so the new row is visible, before the last row is
                // selected below.
                AdaptFilter(zeitpunkt);

                foreach (DataGridViewRow row in gridRegen.Rows)
                {
                    row.Selected = false;
                }
                if (gridRegen.Rows.Count > 0)
                    gridRegen.Rows[gridRegen.Rows.Count - 1].Selected = true;
            }
            else
            {
                MessageBox.Show(this, Resource.AnfuegenNichtMoeglich);
            }

            if (gridRegen.Rows.Count > 0)
                gridRegen.CurrentCell = gridRegen.Rows[gridRegen.Rows.GetLastRow(DataGridViewElementStates.None)].Cells[0];
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // The helper removes the selected grid rows; the series is then marked changed.
            m_GridHelper.DeleteSelectedRows();
            m_Regen.NotifyPropertyChanged("Datenreihe");
        }

        private void cmdSavePicture_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlgImportAngabe = new SaveFileDialog();
                dlgImportAngabe.CheckFileExists = false;
                // Filter index 1 saves PNG and 2 saves JPG, matching the switch below.
                dlgImportAngabe.Filter = "png (*.png)|*.png|jpg (*.jpg)|*.jpg";
                dlgImportAngabe.FilterIndex = 1;
                if (dlgImportAngabe.ShowDialog() != DialogResult.OK)
                    return;

                // FileMode.Create overwrites an existing file of the same name.
                using (System.IO.FileStream stream = new System.IO.FileStream(dlgImportAngabe.FileName, System.IO.FileMode.Create))
                {
                    switch (dlgImportAngabe.FilterIndex)
                    {
                        case 1:
                            // The image has the chart's current on-screen size.
                            chrtRegendaten.SaveImage(stream, ImageFormat.Png, chrtRegendaten.Width, chrtRegendaten.Height);
                            break;
                        case 2:
                            chrtRegendaten.SaveImage(stream, ImageFormat.Jpg, chrtRegendaten.Width, chrtRegendaten.Height);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        private void gridRegen_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // An emptied cell whose list entry is also empty needs no rounding or redraw.
            if (gridRegen.Rows[e.RowIndex].Cells[1].Value == null)
            {
                if (!m_List[e.RowIndex].Value.HasValue)
                    return;
            }

            // Values are rounded to two decimals, e.g. 1.23456 becomes 1.23; the cell is written
            // back only when rounding changed it, which raises GridRegen_CellValueChanged again.
            double wert = Math.Round((double)gridRegen.Rows[e.RowIndex].Cells[1].Value, 2);
            if (!((double)gridRegen.Rows[e.RowIndex].Cells[1].Value).Equals(wert))
                gridRegen.Rows[e.RowIndex].Cells[1].Value = wert;

            BindSeries();
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // Track bar positions 0 to 4 match the enum values Stund to Jahr by their integer
            // value.
            foreach (int zeitraum in Enum.GetValues(typeof(NZeitraum)))
            {
                if (zeitraum == trackBar1.Value)
                    m_Zeitraum = (NZeitraum)Enum.ToObject(typeof(NZeitraum), zeitraum);
            }

            m_Anfang = (DateTime)dateditFilterBegin.Value;
            // Only whole seconds are removed; e.g. 10:15:42.500 becomes 10:15:00.500.
            if (m_Anfang.Second > 0)
                m_Anfang = m_Anfang.AddSeconds(m_Anfang.Second * -1);

            if (chkFiltern.Checked)
                SetFilter();

            Cursor = Cursors.Default;
        }

        private void SetFilter()
        {
            m_Anfang = (DateTime)dateditFilterBegin.Value;
            if (m_Anfang.Second > 0)
                m_Anfang = m_Anfang.AddSeconds(m_Anfang.Second * -1);

            Cursor = Cursors.WaitCursor;
            // The list keeps entries from m_Anfang to m_Anfang plus the current window length.
            m_List.SetFilter(m_Anfang, m_Anfang.Add(GetDauer()));
            Cursor = Cursors.Default;
        }

        private void chkFiltern_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cmdPlus_Click(object sender, EventArgs e)
        {
            // Moves the filter start forward by one window length, e.g. Tag turns 09.03 08:00 into
            // 10.03 08:00.
            m_Anfang = ((DateTime)dateditFilterBegin.Value).Add(GetDauer());

            m_OnInit = true;
            dateditFilterBegin.Value = m_Anfang;
            m_OnInit = false;

            if (chkFiltern.Checked)
                SetFilter();
        }

        private void cmdMinus_Click(object sender, EventArgs e)
        {
            // GetDauer(true) gives the negative span, so the start moves back by one window
            // length.
            m_Anfang = ((DateTime)dateditFilterBegin.Value).Add(GetDauer(true));

            m_OnInit = true;
            dateditFilterBegin.Value = m_Anfang;
            m_OnInit = false;

            if (chkFiltern.Checked)
                SetFilter();
        }

        private void cmdEinfuegen_Click(object sender, EventArgs e)
        {
            if (m_Regen.Intervallbreite <= 0)
            {
                MessageBox.Show(this, Resource.IntervallbreiteSetzen);
                return;
            }

            // The dialog receives the list and the width for the new entry; it starts one width
            // after the selected row, or at midnight of the filter start's day.
            FrmIntervallNeu zeitpunkt = new FrmIntervallNeu(m_List, m_Regen.Intervallbreite);
            if (gridRegen.SelectedRows.Count > 0)
                zeitpunkt.Zeitpunkt = m_List[gridRegen.SelectedRows[0].Index].Key.AddMinutes(m_Regen.Intervallbreite);
            else
                zeitpunkt.Zeitpunkt = new DateTime(m_Anfang.Year, m_Anfang.Month, m_Anfang.Day, 0, 0, 0);

            zeitpunkt.ShowDialog(this);

            if (zeitpunkt.DialogResult == DialogResult.OK)
            {
                // The time and the value the user confirmed in the dialog are added.
                m_List.AddNew(zeitpunkt.Zeitpunkt, zeitpunkt.Wert);

                m_Regen.NotifyPropertyChanged("Datenreihe");
                AdaptFilter(zeitpunkt.Zeitpunkt);
            }

            if (gridRegen.Rows.Count > 0)
                gridRegen.CurrentCell = gridRegen.Rows[gridRegen.Rows.GetLastRow(DataGridViewElementStates.None)].Cells[0];
        }

        private void AdaptFilter(DateTime dtZeitpunkt)
        {
            // Only works while "adapt filter" is checked, which the designer sets by default.
            if (!chkFilteranpassen.Checked)
                return;

            DateTime dtLetzterZeitpunkt = ((DateTime)dateditFilterBegin.Value).Add(GetDauer());

            // A point outside the window makes the window start one width before it; e.g. width 5,
            // window 10:00 to 11:00 and new point 11:00 gives start 10:55.
            if (dtZeitpunkt <= (DateTime)dateditFilterBegin.Value)
                dateditFilterBegin.Value = dtZeitpunkt.AddMinutes(-1 * m_Regen.Intervallbreite);
            else if (dtZeitpunkt >= dtLetzterZeitpunkt)
                dateditFilterBegin.Value = dtZeitpunkt.AddMinutes(-1 * m_Regen.Intervallbreite);

            // Minimum window by width: up to 15 minutes Stund, 16 to 120 Tag, above 120 Woche; a
            // smaller m_Zeitraum is raised together with the track bar. The comparison relies on
            // the enum's declared order.
            NZeitraum minZeitruam = NZeitraum.Stund;
            if (m_Regen.Intervallbreite > 15 && m_Regen.Intervallbreite <= 120)
                minZeitruam = NZeitraum.Tag;
            else if (m_Regen.Intervallbreite > 120)
                minZeitruam = NZeitraum.Woche;

            if (m_Zeitraum < minZeitruam)
            {
                trackBar1.Value = (int)minZeitruam;
                m_Zeitraum = minZeitruam;
            }

            m_Anfang = (DateTime)dateditFilterBegin.Value;
            if (m_Anfang.Second > 0)
                m_Anfang = m_Anfang.AddSeconds(m_Anfang.Second * -1);

            if (chkFiltern.Checked)
                SetFilter();
        }

        private void cmdSet_Click(object sender, EventArgs e)
        {
            // Stops chkFiltern_CheckStateChanged from filtering while Checked is set here, so
            // SetFilter runs only once below.
            m_FilterInProgress = true;
            if (!m_OnInit)
            {
                if (!chkFiltern.Checked)
                    chkFiltern.Checked = true;

                SetFilter();
            }
            m_FilterInProgress = false;
        }

        private void gridRegen_DataError(object sender, DataGridViewDataErrorEventArgs anError)
        {
            // Only the combined parsing-and-commit context shows the invalid-value message; other
            // contexts show nothing.
            if (anError.Context == (DataGridViewDataErrorContexts.Parsing | DataGridViewDataErrorContexts.Commit))
            {
                MessageBox.Show(this, Resource.RegenWertUngueltig, string.Empty);
            }
        }

        private void gridRegen_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                // Empty value cells are coloured pink to show missing precipitation.
                if (e.Value == null)
                    e.CellStyle.BackColor = Color.Pink;
            }
        }

        private void chkFiltern_CheckStateChanged(object sender, EventArgs e)
        {
            // Pending window messages are processed before the filter work starts.
            Application.DoEvents();

            if (m_FilterInProgress)
                return;

            // Checking applies the current window; unchecking removes the filter from the list.
            if (chkFiltern.Checked)
                SetFilter();
            else
                m_List.ClearFilter();
        }

        private void btnAusfallzeiten_Click(object sender, EventArgs e)
        {
            if (m_Regen == null)
                return;

            // Opens the statistics dialog modally for the current series.
            FrmRegenreiheStatistik frm = new FrmRegenreiheStatistik(m_Regen);
            frm.ShowDialog();
        }

        private void InsertFromClipboard()
        {
            // The question is only asked when the clipboard holds text; otherwise nothing happens.
            var frage = System.Windows.Forms.Clipboard.ContainsText() &&
                System.Windows.Forms.MessageBox.Show(Resource.InsertFromClipboard, Resource.Insert, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

            if (frage)
            {
                var meldung = default(string);
                using (new Gui.Controls.WaitCursorHelper())
                {
                    // The helper returns an error text, which is empty on success, and the success
                    // message then shows the new row count.
                    meldung = m_GridHelper.InsertFromClipboard(false);
                }
                if (!string.IsNullOrEmpty(meldung))
                    System.Windows.Forms.MessageBox.Show(meldung);
                else
                    System.Windows.Forms.MessageBox.Show(string.Format(Resource.InsertUebernommen, m_List.Count));

                // Bounds are only refreshed when the list has rows.
                if (m_List.Count > 0)
                    m_Regen.AktualisiereGrenzen();

                m_Regen.NotifyPropertyChanged("Datenreihe");
            }
        }

        private void gridRegen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                InsertFromClipboard();
            }
            else if (e.Control && e.KeyCode == Keys.C) // Copy
            {
                // The copy passes the entire m_List with the grid's column headers, not only the
                // selected rows.
                ZeitreiheGridHelper.SaveToClipboard(m_List, gridRegen.Columns[0].HeaderText, gridRegen.Columns[1].HeaderText);
            }
        }

        private void btnInsertClipboard_Click(object sender, EventArgs e)
        {
            InsertFromClipboard();
        }

        #endregion // Methoden

        #region Controlevents

        private void cmdSetIntervallbreite_EnabledChanged(object sender, EventArgs e)
        {
            // Keeps the other buttons in step whenever this button's state changes.
            EnableButtons();
        }

        private void chrtRegendaten_Click(object sender, EventArgs e)
        {
            // A click only redraws the chart.
            chrtRegendaten.Refresh();
        }

        #endregion Controlevents

        #region Enum

        /// <summary>
        /// Zeitraum des Filters.
        /// </summary>
        private enum NZeitraum
        {
            /// <summary>
            /// 1 Stunde
            /// </summary>
            Stund,
            /// <summary>
            /// 24 Stunden/1 Tag
            /// </summary>
            Tag,
            /// <summary>
            /// 7 Tage
            /// </summary>
            Woche,
            /// <summary>
            /// 30 Tage
            /// </summary>
            Monat,
            /// <summary>
            /// 365 Tage
            /// </summary>
            Jahr
        }

        #endregion enum
    }
}
