/*
 * Shows long-term statistics for one rain series. On Load the form writes the series header lines
 * and the RegenStatistik results into the overview text. It also binds the two outage charts and
 * fills both year combo boxes. After that, the radio buttons and combo boxes on the rain tab call
 * RegensummeAnzeigen, which shows one of two charts. The year-list tab binds two grids to one
 * DataSet per selected year, and the toolbar copies a chart image or both grids as tab-separated
 * text. The fields regen, statistik and sb are shared by these steps: regen must be set before
 * Load, and statistik stays null until Load has built it.
 */
using C1.Chart;
using C1.Win.TrueDBGrid;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.Gui.Forms;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PelraRo
{
  /// <summary>
  ///  Form zur übersichtsmäßigen Darstellung der Langzeitstatistik
  /// </summary>
  public partial class FrmRegenreiheStatistik : Gui.Controls.FrmBasis
  {
    /// <summary>
    /// The rain series being evaluated; only the constructor that takes a series assigns it, and
    /// Load reads it directly.
    /// </summary>
    Evdania.Extran.Data.DataObjects.RegenreiheDO regen;
    /// <summary>
    /// Null until ErzeugeStatistik runs during Load; RegensummeAnzeigen returns early while it is
    /// null, so radio or combo events raised before Load draw nothing.
    /// </summary>
    RegenStatistik statistik;
    /// <summary>
    /// Collects the overview lines: Load appends the series header lines first, then
    /// ErzeugeStatistik appends the statistic lines, and Load copies the whole text into
    /// txtUebersicht once.
    /// </summary>
    private StringBuilder sb = new StringBuilder();

    public FrmRegenreiheStatistik()
    {
      InitializeComponent();
      chartAusfall.SetEvdaniaStandardChartOptions(true, true);
      chartAusfallBalken.SetEvdaniaStandardChartOptions(true, true);
      chartLangjaehrigeStatistik.SetEvdaniaStandardChartOptions(true, true);
      chartRegenJeJahr.SetEvdaniaStandardChartOptions(true, true);
      InitToolTips();
      if (!DesignMode)
      {
        ApplyLocalization();
      }
    }

    /// <summary>
    /// The tab stop width set here lines up the values that AddUebersicht separates from their keys
    /// with a tab.
    /// </summary>
    public FrmRegenreiheStatistik(Evdania.Extran.Data.DataObjects.RegenreiheDO regenreihe)
    {
      InitializeComponent();
      chartAusfall.SetEvdaniaStandardChartOptions(true, true);
      chartAusfallBalken.SetEvdaniaStandardChartOptions(true, true);
      chartLangjaehrigeStatistik.SetEvdaniaStandardChartOptions(true, true);
      chartRegenJeJahr.SetEvdaniaStandardChartOptions(true, true);
      InitToolTips();
      txtUebersicht.SetTabStopWidth(32);

      regen = regenreihe;
      ApplyLocalization();
    }

    /// <summary>
    /// Vorbereiten der ToolTips
    /// </summary>
    private void InitToolTips()
    {
      // tooltip: Monat / Jahressumme
      chartRegenJeJahr.ToolTip.Content = "{x:MMMM} {seriesName}: {y:0.0}";

      // tooltip: Jahr / Wert / Durchschnitt
      chartLangjaehrigeStatistik.ToolTip.Content = "{x}: {Value:0.0} mm | "
        + Properties.Resource.Durchschnitt + ": {Average:0.0} mm";

      // tooltip: Monat / Ausfall
      chartAusfallBalken.ToolTip.Content = "{x:MMMM}: {y:0.0} " + Properties.Resource.Stunden;
    }

    /// <summary>
    /// Lokalisieren der Texte
    /// </summary>
    private void ApplyLocalization()
    {
      // langjährige Statistik
      chartLangjaehrigeStatistik.AxisX.Title = Properties.Resource.Jahr;
      chartLangjaehrigeStatistik.AxisY.Title = Properties.Resource.RegensummeMM;

      // Regen je Jahr
      chartRegenJeJahr.AxisX.Title = Properties.Resource.Monat;
      chartRegenJeJahr.AxisY.Title = Properties.Resource.RegensummeMM;

      // Ausfall
      chartAusfall.AxisX.Title = Properties.Resource.Zeit;
      chartAusfall.AxisY.Title = Properties.Resource.Ausfall;

      // Ausfall nach Monaten
      chartAusfallBalken.AxisX.Title = Properties.Resource.Monat;
      chartAusfallBalken.AxisY.Title = Properties.Resource.AusfallStunden;

      // Jahresliste
      gridTagesuebersicht.Columns[0].Caption = Properties.Resource.Tag;
      // Column 0 holds the day; columns 1 to 12 take the month abbreviations in calendar order,
      // January to December.
      gridTagesuebersicht.Columns[1].Caption = Properties.Resource.AbkuerzungJanuar;
      gridTagesuebersicht.Columns[2].Caption = Properties.Resource.AbkuerzungFebruar;
      gridTagesuebersicht.Columns[3].Caption = Properties.Resource.AbkuerzungMaerz;
      gridTagesuebersicht.Columns[4].Caption = Properties.Resource.AbkuerzungApril;
      gridTagesuebersicht.Columns[5].Caption = Properties.Resource.AbkuerzungMai;
      gridTagesuebersicht.Columns[6].Caption = Properties.Resource.AbkuerzungJuni;
      gridTagesuebersicht.Columns[7].Caption = Properties.Resource.AbkuerzungJuli;
      gridTagesuebersicht.Columns[8].Caption = Properties.Resource.AbkuerzungAugust;
      gridTagesuebersicht.Columns[9].Caption = Properties.Resource.AbkuerzungSeptember;
      gridTagesuebersicht.Columns[10].Caption = Properties.Resource.AbkuerzungOktober;
      gridTagesuebersicht.Columns[11].Caption = Properties.Resource.AbkuerzungNovember;
      gridTagesuebersicht.Columns[12].Caption = Properties.Resource.AbkuerzungDezember;
    }

    /// <summary>
    /// Hinzufügen eines key/Wert-Paares zu übersicht
    /// </summary>
    private void AddUebersicht(string key, string wert)
    {
      // Key and value are separated by one tab, so the tab stop set on txtUebersicht puts the
      // values in a column.
      sb.AppendLine($"{key}\t{wert}");
    }

    /// <summary>
    /// Ergänze Bezeichnung um Einheit, ("m.mm" -> "m.mm [L.T2-1]")
    /// </summary>
    private string WithUnit(string bezeichnung, string unit)
    {
      // For example, ("Dauer", "h") gives "Dauer [h]".
      return $"{bezeichnung} [{unit}]";
    }

    /// <summary>
    /// Erzeuge die Statistik
    /// </summary>
    private void ErzeugeStatistik()
    {
      // Must come before cbJahresliste.SelectedIndex is set below, because that raises
      // cbJahresliste_SelectedIndexChanged, which reads statistik.
      statistik = new RegenStatistik(regen);

      AddUebersicht(Properties.Resource.AnzahlWerte, statistik.AnzahlWerte.ToString());
      AddUebersicht(Properties.Resource.AnzahlAusfaelle, statistik.AnzahlAusfaelle.ToString());
      AddUebersicht(Properties.Resource.SummeMM, statistik.Gesamtsumme.ToString("#0.00"));
      AddUebersicht(Properties.Resource.MaxWertMM, statistik.MaximumWert.ToString("#0.00"));
      AddUebersicht(Properties.Resource.DauerBruttoJahre, statistik.DauerBrutto.ToString("#0."));
      AddUebersicht(Properties.Resource.DauerNettoJahre, statistik.DauerNetto.ToString("#0.000"));
      AddUebersicht(Properties.Resource.DauerAusfallJahre, statistik.DauerAusfall.ToString("#0.000"));
      // Net duration minus outage duration, e.g. 10.000 - 0.250 gives 9.750.
      AddUebersicht(Properties.Resource.DauerNettoAusfallJahre,
          (statistik.DauerNetto - statistik.DauerAusfall).ToString("#0.000"));


      // Ausfall
      chartAusfall.BindingX = "Key";
      // The chart reads the Key and Value properties of each item in statistik.Ausfall for its X
      // and Y values.
      chartAusfall.Series[0].Binding = "Value";
      // Replaces the designer's format with one that also shows seconds.
      chartAusfall.AxisX.Format = "dd.MM.yyyy HH:mm:ss";

      chartAusfall.Series[0].DataSource = statistik.Ausfall.ToArray();


      // Ausfall nach Monaten
      chartAusfallBalken.BindingX = "Key";
      chartAusfallBalken.Series[0].Binding = "Value";
      chartAusfallBalken.AxisX.Format = "MMM";

      // Month numbers become dates in the carrier year 2000, so the "MMM" axis format can print
      // month names, e.g. key 3 becomes 1 March 2000 and is labelled as March. A key outside 1 to
      // 12 makes the DateTime constructor throw.
      IEnumerable<KeyValuePair<DateTime, double>> serie = statistik.MonatAusfall
          .Select(kvp => new KeyValuePair<DateTime, double>(new DateTime(2000, kvp.Key, 1), kvp.Value));
      chartAusfallBalken.Series[0].DataSource = serie.ToArray();

      // Both lists are cleared before refilling so that the years are not duplicated.
      cbJahr.Items.Clear();
      cbJahresliste.Items.Clear();

      // The range includes both ends: JahrBeginn 1990 and JahrEnde 1992 add 1990, 1991 and 1992.
      // The items are ints, so the handlers parse the combo Text back into a year.
      for (int jahr = statistik.JahrBeginn; jahr <= statistik.JahrEnde; jahr++)
      {
        cbJahr.Items.Add(jahr);
        cbJahresliste.Items.Add(jahr);
      }
      // Selecting the first year raises cbJahresliste_SelectedIndexChanged, which binds both
      // grids. cbJahr gets no selection here, so the per-year chart stays empty until the user
      // picks a year.
      if (cbJahresliste.Items.Count >= 1)
      {
        cbJahresliste.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// The series header lines are added before ErzeugeStatistik so they appear at the top of the
    /// overview; the name of the series is then appended to the window caption.
    /// </summary>
    private void FrmRegenreiheStatistik_Load(object sender, EventArgs e)
    {
      // Übersicht erzeugen
      AddUebersicht(regen.GetDisplayName(nameof(regen.Name)), regen.Name);
      AddUebersicht(regen.GetDisplayName(nameof(regen.Regenbeginn)), regen.Regenbeginn.ToString());
      AddUebersicht(regen.GetDisplayName(nameof(regen.Regenende)), regen.Regenende.ToString());
      AddUebersicht(WithUnit(regen.GetDisplayName(nameof(regen.Intervallbreite)), regen.GetUnit(nameof(regen.Intervallbreite))), regen.Intervallbreite.ToString());

      ErzeugeStatistik();

      txtUebersicht.Text = sb.ToString();

      this.Text = this.Text + " - " + regen.Name;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Shared by all three radio buttons and raised for each button whose Checked state changes. It
    /// enables only the label and combo box that the checked mode uses, then redraws.
    /// </summary>
    private void rbJeMonat_CheckedChanged(object sender, EventArgs e)
    {
      if (rbJeMonat.Checked)
      {
        lblJahr.Enabled = false;
        lblMonat.Enabled = true;
        cbJahr.Enabled = false;
        cbMonat.Enabled = true;
      }
      else if (rbJeJahr.Checked)
      {
        lblJahr.Enabled = true;
        lblMonat.Enabled = false;
        cbJahr.Enabled = true;
        cbMonat.Enabled = false;
      }
      else if (rbJahressummen.Checked)
      {
        lblJahr.Enabled = false;
        lblMonat.Enabled = false;
        cbJahr.Enabled = false;
        cbMonat.Enabled = false;
      }
      RegensummeAnzeigen();
    }

    /// <summary>
    /// Regensummen-Diagramm;
    /// je Monat über die Jahre; oder: je Monat der ausgewählten Jahre 
    /// </summary>
    private void RegensummeAnzeigen()
    {
      if (statistik == null)
      {
        return;
      }

      // Per-month totals and annual totals both use chartLangjaehrigeStatistik with one column per
      // year.
      if (rbJeMonat.Checked || rbJahressummen.Checked)
      {
        chartRegenJeJahr.Visible = false;
        // Combo index 0 to 11 maps to months 1 to 12; with no selection, SelectedIndex is -1,
        // which gives 0.
        int monat = cbMonat.SelectedIndex + 1;

        Dictionary<int, double> serie = rbJahressummen.Checked ? statistik.GetJahressummen()
          : statistik.GetRegensummeJeMonat(monat);

        // Enumerable.Average throws on an empty sequence, so an empty series uses 0 instead; for
        // totals 600, 700 and 800 the average is 700.
        double avgValue = serie.Values.Any() ? serie.Values.Average() : 0;

        // Every row carries the same average, so Series[1] draws a flat line; the tooltip reads
        // the Value and Average properties of these rows.
        var avgSerie2 = new List<YearValueAverage>();

        foreach (var kvp in serie)
        {
          avgSerie2.Add(new YearValueAverage(kvp.Key, kvp.Value, avgValue));
        }

        // Pads the axis by one year on each side, e.g. 1990 to 2010 gives 1989 to 2011, so the
        // outer columns are not cut off.
        chartLangjaehrigeStatistik.AxisX.Min = (double)(statistik.Regen.Regenbeginn.Year - 1);
        chartLangjaehrigeStatistik.AxisX.Max = (double)(statistik.Regen.Regenende.Year + 1);

        //Diagramm-Titel
        chartLangjaehrigeStatistik.Header.Content = rbJahressummen.Checked ? rbJahressummen.Text : cbMonat.Text;

        // The data source is set on the chart and each series binds its own property; BindingX and
        // the series bindings must match the YearValueAverage property names.
        chartLangjaehrigeStatistik.BindingX = "Year";
        // Value
        chartLangjaehrigeStatistik.Series[0].Binding = "Value";
        // Average
        chartLangjaehrigeStatistik.Series[1].Binding = "Average";

        chartLangjaehrigeStatistik.DataSource = avgSerie2;


        // Legend > Jahr > Durchschnitt
        chartLangjaehrigeStatistik.Series[0].Name = Properties.Resource.Jahr;
        chartLangjaehrigeStatistik.Series[1].Name = Properties.Resource.Durchschnitt;

        chartLangjaehrigeStatistik.Visible = true;
      }

      // This is a separate check, not an else: when rbJeJahr is checked, the previous block is
      // skipped because neither of its buttons is checked.
      if (rbJeJahr.Checked)
      {
        chartLangjaehrigeStatistik.Visible = false;

        // Nothing is drawn until a year is chosen in cbJahr.
        if (!string.IsNullOrEmpty(cbJahr.Text))
        {
          if (int.TryParse(cbJahr.Text, out int jahr))
          {
            Dictionary<int, double> serie = statistik.GetRegensummeJeJahr(jahr);

            chartRegenJeJahr.BindingX = "Key";
            chartRegenJeJahr.Series[0].Binding = "Value";
            chartRegenJeJahr.AxisX.Format = "MM";

            // Uses the same year-2000 carrier dates as the outage bars; the "MM" format labels
            // each column with its month number.
            IEnumerable<KeyValuePair<DateTime, double>> serie2 = serie
                    .Select(kvp => new KeyValuePair<DateTime, double>(new DateTime(2000, kvp.Key, 1), kvp.Value));
            chartRegenJeJahr.Series[0].DataSource = serie2.ToArray();

            // Diagramm-Titel
            chartRegenJeJahr.Header.Content = cbJahr.Text;

            // Series: Jahr
            chartRegenJeJahr.Series[0].Name = cbJahr.Text;

            // Read at indices 0 to 11 for January to December by the loop below.
            double[] durchschnitt = statistik.GetDurchschnittJeMonat();

            chartRegenJeJahr.Series[1].Binding = "Value";

            // Series: Durchschnitt
            chartRegenJeJahr.Series[1].Name = Properties.Resource.Durchschnitt;

            // Keyed by the same carrier dates as serie2, so the year column and the average column
            // for each month share an X position.
            var avgSerie = new Dictionary<DateTime, double>();
            for (var i = 0; i < 12; i++)
            {
              avgSerie[new DateTime(2000, i + 1, 1)] = durchschnitt[i];
            }

            chartRegenJeJahr.Series[1].DataSource = avgSerie.ToArray();

            chartRegenJeJahr.Visible = true;
          }
        }
      }
    }

    private void cbMonat_SelectedIndexChanged(object sender, EventArgs e)
    {
      RegensummeAnzeigen();
    }

    private void cbJahr_SelectedIndexChanged(object sender, EventArgs e)
    {
      RegensummeAnzeigen();
    }

    /// <summary>
    /// Focus lets the chart receive KeyDown, so Ctrl+C works as soon as the mouse is over the
    /// chart.
    /// </summary>
    private void chartAusfallBalken_MouseEnter(object sender, EventArgs e)
    {
      chartAusfallBalken.Focus();
    }

    private void chartAusfall_MouseEnter(object sender, EventArgs e)
    {
      chartAusfall.Focus();
    }

    private void chartRegenJeJahr_MouseEnter(object sender, EventArgs e)
    {
      chartRegenJeJahr.Focus();
    }

    private void chartRegenJeMonat_MouseEnter(object sender, EventArgs e)
    {
      chartLangjaehrigeStatistik.Focus();
    }

    /// <summary>
    /// Ctrl+C calls SaveImage with the chart's current width and height.
    /// </summary>
    void chartAusfall_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control && (e.KeyCode == Keys.C))
      {
        chartAusfall.SaveImage(chartAusfall.Width, chartAusfall.Height);
      }
    }

    void chartAusfallBalken_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control && (e.KeyCode == Keys.C))
      {
        chartAusfallBalken.SaveImage(chartAusfallBalken.Width, chartAusfallBalken.Height);
      }
    }

    void chartRegenJeJahr_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control && (e.KeyCode == Keys.C))
      {
        chartRegenJeJahr.SaveImage(chartRegenJeJahr.Width, chartRegenJeJahr.Height);
      }
    }

    void chartRegenJeMonat_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control && (e.KeyCode == Keys.C))
      {
        chartLangjaehrigeStatistik.SaveImage(chartLangjaehrigeStatistik.Width, chartLangjaehrigeStatistik.Height);
      }
    }

    /// <summary>
    /// Acts on whichever chart the checked radio button shows on the rain tab.
    /// </summary>
    private void CopyRegenDiagramm()
    {
      // copy diagram
      if (rbJeJahr.Checked)
      {
        chartRegenJeJahr.SaveImage(chartRegenJeJahr.Width, chartRegenJeJahr.Height);
      }
      else if (rbJeMonat.Checked || rbJahressummen.Checked)
      {
        chartLangjaehrigeStatistik.SaveImage(chartLangjaehrigeStatistik.Width, chartLangjaehrigeStatistik.Height);
      }
    }

    private void cmdCopyDiagramTs_Click(object sender, EventArgs e)
    {
      if (tabControl1.SelectedTab == pageRegen)
      {
        CopyRegenDiagramm();
      }
      // On the outage tab, only the monthly bar chart is handled; chartAusfall is not.
      if (tabControl1.SelectedTab == pageAusfall)
      {
        chartAusfallBalken.SaveImage(chartAusfallBalken.Width, chartAusfallBalken.Height);
      }
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      Gui.Controls.EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_HystemExtran.RegenreiheStatistik);
    }

    private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 0 is the overview tab, which has nothing to copy. Index 3 is the year-list tab,
      // which copies tables instead of a diagram, so these indices depend on the tab order set in
      // the designer.
      toolStrip1.Visible = tabControl1.SelectedIndex == 0 ? false: true;
      if (tabControl1.SelectedIndex == 3)
      {
        //Jahresliste
        cmdCopyDiagramTs.Enabled = false;
        cmdCopyTable.Enabled = true;
      }
      else
      {
        cmdCopyDiagramTs.Enabled = true;
        cmdCopyTable.Enabled = false;
      }
    }

    private void cbJahresliste_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The combo Text is parsed back into the int year; the DataSet returned for it provides the
      // tables "Daily" and "Statistics" for the two grids.
      if (int.TryParse(cbJahresliste.Text, out int jahr))
      {
        DataSet dataset = statistik.GetJahresliste(jahr);
        gridTagesuebersicht.SetDataBinding(dataset, "Daily", true);
        gridJahresstatistik.SetDataBinding(dataset, "Statistics", true);
      }
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
      // The bounds checks keep the index inside the list; changing SelectedIndex raises
      // cbJahresliste_SelectedIndexChanged, which rebinds the grids.
      if (cbJahresliste.SelectedIndex < cbJahresliste.Items.Count - 1)
      {
        cbJahresliste.SelectedIndex++;
      }
    }

    private void btnPrev_Click(object sender, EventArgs e)
    {
      if (cbJahresliste.SelectedIndex > 0)
      {
        cbJahresliste.SelectedIndex--;
      }
    }

    private void gridTagesuebersicht_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
    {
      // Row index 31 comes after the 31 day rows (indices 0 to 30) and holds the sums, per the
      // note on this line.
      if (e.Row == 31) //Summe
      {
        e.CellStyle.BackColor = Color.LightYellow;
      }
    }

    private void cmdCopyTable_Click(object sender, EventArgs e)
    {
      // Writes both grids as tab-separated rows into one memory stream: the first grid under the
      // form caption, the second with an empty title.
      Cursor = Cursors.WaitCursor;
      var memoryStream = new MemoryStream();
      CSVWriter csv = new CSVWriter(memoryStream);
      csv.Separator = CSVWriter.SeparatorType.Tab;

      // schreibe CSV für grid
      Evdania.Gui.Forms.HelperClass.SchreibeCSVZeilen(gridTagesuebersicht, Text, csv, false, false, false);
      Evdania.Gui.Forms.HelperClass.SchreibeCSVZeilen(gridJahresstatistik, string.Empty, csv, false, false, false);

      memoryStream.Flush();
      StreamReader reader = new StreamReader(memoryStream);
      // The writer leaves the stream position at the end, so it is set back to 0 before reading;
      // otherwise ReadToEnd would return an empty string.
      reader.BaseStream.Seek(0, SeekOrigin.Begin);
      string clipbordCopy = reader.ReadToEnd();
      // Clipboard.SetText throws on an empty string, so nothing is copied when no rows were
      // written.
      if ( !string.IsNullOrEmpty(clipbordCopy) )
      {
        Clipboard.SetText(clipbordCopy, TextDataFormat.Text);
      }
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// One row for chartLangjaehrigeStatistik. The property names Year, Value and Average are used
    /// as binding paths and tooltip placeholders, so renaming a property stops the chart from
    /// finding it.
    /// </summary>
    private class YearValueAverage
    {
      public YearValueAverage(int year, double value, double average)
      {
        Year = year;
        Value = value;
        Average = average;
      }

      public int Year { get; }

      public double Value { get; }

      public double Average { get; }
    }


  }
}
