/*
 * Draws a longitudinal chart along a chain of nodes and edges from the current database: pipe
 * invert, profile top, terrain, water level and shafts. The constructor stores the two lists and
 * reads the Laengsschnitt config element; Load then creates one DataTable per series in the shared
 * DataSet, binds chart series to them through "Table.Column" data fields, and fills them by
 * running the configured SQL once per edge and once per node. btnInsertSame_Click adds one more
 * water-level series for each other open database whose matching mode has the same config, and
 * executeDelete removes the highlighted one. AnzahlWasserstaende counts the water-level series,
 * and CheckSeriesCount uses it to allow highlighting and deleting only while more than one is
 * shown. Load relies on Wasserstand and nodeLaengsschnitt, which only the constructor sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Chart;
using EvdaniaHelpTopicId = Evdania.Gui.Controls.EvdaniaHelpTopicId_HEViewer;
using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
    public partial class UcShowLaengsschnitt : UcDockPage
    {
        /// <summary>
        /// Item that Load adds to the main form's Laengsschnitte window menu, titled with this
        /// control's Text.
        /// </summary>
        ToolStripItem windowMenuItem;

        List<String> listeKnoten;
        List<String> listeKanten;
        /// <summary>
        /// Config element read once in the constructor; it supplies DisplayName, the axis titles
        /// and the SQLKante and SQLKnoten query templates.
        /// </summary>
        XmlNode nodeLaengsschnitt;
        /// <summary>
        /// Holds one table per chart series. The chart's DataSource is this set, and each series
        /// finds its table through a DataField of the form "TableName.X".
        /// </summary>
        DataSet dataset = new DataSet();

        /// <summary>
        /// Table name for the current database's water level: WasserstandPrefix followed by
        /// GetTableName of the database Basename.
        /// </summary>
        String Wasserstand;
        /// <summary>
        /// Also used by executeDelete, which adds it to a series Label to get back the name of that
        /// series' table.
        /// </summary>
        String WasserstandPrefix = "Wasserstand_";
        /// <summary>
        /// Set while Ctrl is held over the chart; chart_MouseMove reads it.
        /// </summary>
        bool bCtrlPressed;
        /// <summary>
        /// Number of water-level series shown. Load sets it to 1, each series added by
        /// btnInsertSame_Click adds one, and each delete takes one away.
        /// </summary>
        int AnzahlWasserstaende;

        public List<String> ListeKnoten { get { return listeKnoten; } }
        public List<String> ListeKanten { get { return listeKanten; } }
        /// <summary>
        /// The window title built in the constructor, "DisplayName: first node - last node".
        /// </summary>
        public String LaengsschnittName { get { return this.Text; } }

        /// <summary>
        /// knoten must not be empty, because First() and Last() throw on an empty list. Both lists
        /// are kept as passed.
        /// </summary>
        public UcShowLaengsschnitt(List<String> knoten, List<String> kanten)
        {
            InitializeComponent();

            // The current database mode's config must define a Laengsschnitt element; without one
            // the constructor throws, so the caller has to be ready for that.
            nodeLaengsschnitt = Program.MainForm.aktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt");
            if (nodeLaengsschnitt == null)
            {
                throw new InvalidOperationException();
            }
            this.Text = nodeLaengsschnitt.SelectSingleNode("@DisplayName").Value + ": " + knoten.First() + " - " + knoten.Last();

            listeKnoten = knoten;
            listeKanten = kanten;
            lblDateiname.Text = Program.MainForm.aktuelleDatenbank.Basename;

            SetCaption();
            // Example: Basename "Kanal Nord.abcd" gives the table "Wasserstand_KanalNord".
            Wasserstand = WasserstandPrefix + GetTableName(Program.MainForm.aktuelleDatenbank.Basename);
        }

        /// <summary>
        /// Builds all series and fills them. Series order in group 0 is Sohle, Profil, Gelaende,
        /// then the current water level at index 3; btnInsertSame_Click refers to index 3, so this
        /// order must be kept.
        /// </summary>
        private void UcShowLaengsschnitt_Load(object sender, EventArgs e)
        {
            menuStrip1.Visible = Program.Settings.FrmViewerMain.ShowMenueAktion;

            // With no edges the chart is hidden, but the tables are still built and filled from
            // the nodes.
            if (listeKanten.Count == 0)
            {
                chart.Visible = false;
            }
            //Windows Menü
            windowMenuItem = Program.MainForm.mnuFensterLaengsschnitte.DropDownItems.Add(this.Text);
            // Each template has an "@1" placeholder for an edge or node id.
            String KanteSQL = nodeLaengsschnitt.SelectSingleNode("SQLKante").InnerText;
            String KnotenSQL = nodeLaengsschnitt.SelectSingleNode("SQLKnoten").InnerText;

            //Datenquelle einrichten
            chart.DataSource = dataset;
            // Group 0 holds the line series for invert, profile, terrain and water level.
            ChartDataSeriesCollection cc = chart.ChartGroups[0].ChartData.SeriesList; //Kasten und Wasserspiegel
            cc.Clear();

            DataTable tab = new DataTable("Sohle");
            tab.Columns.Add("X", typeof(System.Double));
            tab.Columns.Add("Y", typeof(System.Double));
            dataset.Tables.Add(tab);
            // Draws the pipe invert. Its X and Y come from the Sohle table added just above.
            ChartDataSeries Sohle = cc.AddNewSeries();
            Sohle.LegendEntry = false;
            Sohle.DataLabel.Visible = false;
            Sohle.SymbolStyle.Size = 0;
            Sohle.X.DataField = "Sohle.X";
            Sohle.Y.DataField = "Sohle.Y";
            Sohle.LineStyle.Color = System.Drawing.Color.Green;

            tab = new DataTable("Profil");
            tab.Columns.Add("X", typeof(System.Double));
            tab.Columns.Add("Y", typeof(System.Double));
            dataset.Tables.Add(tab);
            // Draws the profile top: the invert plus the column 4 value of the edge query.
            ChartDataSeries Profil = cc.AddNewSeries();
            Profil.LegendEntry = false;
            Profil.DataLabel.Visible = false;
            Profil.SymbolStyle.Size = 0;
            Profil.X.DataField = "Profil.X";
            Profil.Y.DataField = "Profil.Y";
            Profil.LineStyle.Color = System.Drawing.Color.Green;

            tab = new DataTable("Gelaende");
            tab.Columns.Add("X", typeof(System.Double));
            tab.Columns.Add("Y", typeof(System.Double));
            dataset.Tables.Add(tab);
            ChartDataSeries Gelaende = cc.AddNewSeries();
            Gelaende.LegendEntry = false;
            Gelaende.DataLabel.Visible = false;
            Gelaende.SymbolStyle.Size = 0;
            Gelaende.X.DataField = "Gelaende.X";
            Gelaende.Y.DataField = "Gelaende.Y";
            Gelaende.LineStyle.Color = System.Drawing.Color.Brown;

            // The current database's water level. Its table name depends on the database, so
            // btnInsertSame_Click can add one table per database without clashes.
            tab = new DataTable(Wasserstand);
            tab.Columns.Add("X", typeof(System.Double));
            tab.Columns.Add("Y", typeof(System.Double));
            dataset.Tables.Add(tab);
            ChartDataSeries Pegel = cc.AddNewSeries();
            Pegel.LegendEntry = false;
            Pegel.DataLabel.Visible = false;
            Pegel.SymbolStyle.Size = 0;
            Pegel.X.DataField = Wasserstand + ".X";
            Pegel.Y.DataField = Wasserstand + ".Y";
            Pegel.LineStyle.Color = System.Drawing.Color.Blue;

            // Group 1 holds a single shaft series with two Y values per point, the cover height in
            // Y and the bottom height in Y1. The node labels attach to this series by point index.
            cc = chart.ChartGroups[1].ChartData.SeriesList; //Schächte
            cc.Clear();

            tab = new DataTable("Schacht");
            tab.Columns.Add("X", typeof(System.Double));
            tab.Columns.Add("Y", typeof(System.Double));
            tab.Columns.Add("Y1", typeof(System.Double));
            dataset.Tables.Add(tab);
            ChartDataSeries cd = cc.AddNewSeries();
            cd.LegendEntry = false;
            cd.DataLabel.Visible = true;
            cd.SymbolStyle.Size = 0;
            cd.X.DataField = "Schacht.X";
            cd.Y.DataField = "Schacht.Y";
            cd.Y1.DataField = "Schacht.Y1";
            cd.LineStyle.Color = Color.Red;
            cd.LineStyle.Thickness = 5;
            cd.FillStyle.Color1 = Color.OrangeRed;
            cd.FillStyle.OutlineThickness = 1;
            cd.FillStyle.OutlineColor = Color.Red;

            chart.ChartArea.AxisX.Text = nodeLaengsschnitt.SelectSingleNode("@XAchse").Value;
            chart.ChartArea.AxisY.Text = nodeLaengsschnitt.SelectSingleNode("@YAchse").Value;

            // x is the running station, the summed lengths of the edges found so far. xKno records
            // the station where each edge starts.
            double x = 0;
            List<double> xKno = new List<double>();

            // Sohle berechnen, X- Werte
            foreach (String item in listeKanten)
            {
                // Edge query columns used: 3 length, 4 the height added to the invert for the
                // profile, 5 and 6 the invert at the two ends, 7 and 8 the water level at the two
                // ends. A null water level falls back to the invert at that end.
                String q = KanteSQL.Replace("@1", item);
                var reader = Program.MainForm.aktuelleDatenbank.DB.ReadSelect(q);
                // An edge whose query returns no row adds no station and does not advance x.
                if (reader.Read())
                {
                    xKno.Add(x);
                    double dx = reader.GetDouble(3);
                    double hgc = reader.GetDouble(4); // Sohlbreite für Profilkontur
                    // When the edge runs in flow direction, columns 5 and 7 go at the start x.
                    // Otherwise the end values are swapped, so the chart always runs from the
                    // first node to the last. Example: x = 0, dx = 40, hg1 = 100, hg2 = 99.6, hgc
                    // = 0.5 gives Sohle points (0, 100) and (40, 99.6), and Profil points (0,
                    // 100.5) and (40, 100.1).
                    if(TryGetIsKanteMitFliessrichtung(item))
                    {
                        double hg1 = reader.GetDouble(5);
                        double hg2 = reader.GetDouble(6);
                        double hmx1 = reader.IsDBNull(7) ? hg1 : reader.GetDouble(7);
                        double hmx2 = reader.IsDBNull(8) ? hg2 : reader.GetDouble(8);
                        DataRow rowsohle1 = dataset.Tables["Sohle"].NewRow();
                        rowsohle1[0] = x;
                        rowsohle1[1] = hg1;
                        dataset.Tables["Sohle"].Rows.Add(rowsohle1);
                        rowsohle1 = dataset.Tables["Sohle"].NewRow();
                        rowsohle1[0] = x + dx;
                        rowsohle1[1] = hg2;
                        dataset.Tables["Sohle"].Rows.Add(rowsohle1);

                        DataRow rowprofil1 = dataset.Tables["Profil"].NewRow();
                        rowprofil1[0] = x;
                        rowprofil1[1] = hg1 + hgc;
                        dataset.Tables["Profil"].Rows.Add(rowprofil1);
                        rowprofil1 = dataset.Tables["Profil"].NewRow();
                        rowprofil1[0] = x + dx;
                        rowprofil1[1] = hg2 + hgc;
                        dataset.Tables["Profil"].Rows.Add(rowprofil1);

                        DataRow row2 = dataset.Tables[Wasserstand].NewRow();
                        row2[0] = x;
                        row2[1] = hmx1;
                        dataset.Tables[Wasserstand].Rows.Add(row2);
                        row2 = dataset.Tables[Wasserstand].NewRow();
                        row2[0] = x + dx;
                        row2[1] = hmx2;
                        dataset.Tables[Wasserstand].Rows.Add(row2);

                        x = x + dx;
                    }
                    else
                    {
                        double hg1 = reader.GetDouble(6);
                        double hg2 = reader.GetDouble(5);
                        double hmx1 = reader.IsDBNull(8) ? hg1 : reader.GetDouble(8);
                        double hmx2 = reader.IsDBNull(7) ? hg2 : reader.GetDouble(7);
                        DataRow row1 = dataset.Tables["Sohle"].NewRow();
                        row1[0] = x;
                        row1[1] = hg1;
                        dataset.Tables["Sohle"].Rows.Add(row1);
                        row1 = dataset.Tables["Sohle"].NewRow();
                        row1[0] = x + dx;
                        row1[1] = hg2;
                        dataset.Tables["Sohle"].Rows.Add(row1);

                        DataRow rowprofil1 = dataset.Tables["Profil"].NewRow();
                        rowprofil1[0] = x;
                        rowprofil1[1] = hg1 + hgc;
                        dataset.Tables["Profil"].Rows.Add(rowprofil1);
                        rowprofil1 = dataset.Tables["Profil"].NewRow();
                        rowprofil1[0] = x + dx;
                        rowprofil1[1] = hg2 + hgc;
                        dataset.Tables["Profil"].Rows.Add(rowprofil1);

                        DataRow row2 = dataset.Tables[Wasserstand].NewRow();
                        row2[0] = x;
                        row2[1] = hmx1;
                        dataset.Tables[Wasserstand].Rows.Add(row2);
                        row2 = dataset.Tables[Wasserstand].NewRow();
                        row2[0] = x + dx;
                        row2[1] = hmx2;
                        dataset.Tables[Wasserstand].Rows.Add(row2);

                        x = x + dx;
                    }
                }
                // Each query gets its own reader, closed before the next edge is read.
                reader.Close();
            }
            // With n pipes found, xKno holds n + 1 stations, one for each node of an unbroken run.
            // If listeKnoten has more nodes than that, the remaining nodes are placed at the last station.
            xKno.Add(x);
            while (xKno.Count < listeKnoten.Count)
            {
                xKno.Add(x);
            }

            // KV_ und HG_Werte
            int i = 0;
            // Start values that the first row found will replace: the lowest shaft bottom and the
            // highest cover set the Y range of both axes.
            double lowest = double.MaxValue;
            double highest = double.MinValue;
            foreach (String item in listeKnoten)
            {
                String q2 = KnotenSQL.Replace("@1", item);
                var reader2 = Program.MainForm.aktuelleDatenbank.DB.ReadSelect(q2);
                // Node query columns used: 1 bottom height, 2 cover height. i advances even when
                // no row comes back, so each node keeps the station at its own position in
                // listeKnoten.
                if (reader2.Read())
                {
                    double hg = reader2.GetDouble(1);
                    double kv = reader2.GetDouble(2);
                    DataRow row1 = dataset.Tables["Schacht"].NewRow();
                    row1[0] = xKno[i];
                    row1[1] = kv;
                    row1[2] = hg;
                    dataset.Tables["Schacht"].Rows.Add(row1);
                    lowest = Math.Min(hg, lowest);
                    highest = Math.Max(kv, highest);

                    // The terrain line joins the cover heights of consecutive nodes.
                    DataRow row2 = dataset.Tables["Gelaende"].NewRow();
                    row2[0] = xKno[i];
                    row2[1] = kv;
                    dataset.Tables["Gelaende"].Rows.Add(row2);
                }
                reader2.Close();
                i++;
            }

            i = 0;
            // Adds one label per node, showing its id. Each label is attached to the shaft point
            // with the same index and placed at the highest cover height.
            foreach (String n in listeKnoten) 
            {
                C1.Win.C1Chart.Label cl = chart.ChartLabels.LabelsCollection.AddNewLabel();
                cl.Text = n;
                cl.Compass = LabelCompassEnum.North;
                cl.AttachMethod = AttachMethodEnum.DataIndexY;
                cl.AttachMethodData.GroupIndex = 1;
                cl.AttachMethodData.SeriesIndex = 0;
                cl.AttachMethodData.PointIndex = i;
                cl.AttachMethodData.Y = highest;
                cl.Visible = true;
                i++;
            }

            // Both Y axes get the same range, so the shaft group lines up with the line group.
            chart.ChartArea.AxisY.SetMinMax(lowest, highest);
            chart.ChartArea.AxisY2.SetMinMax(lowest, highest);

            SetFunctionsEnabled();

            // One water level is shown now, the current database's, so CheckSeriesCount turns off
            // highlighting and deleting.
            AnzahlWasserstaende = 1;
            CheckSeriesCount();
        }

        /// <summary>
        /// The ".jpg" test is case-sensitive. Any other name, including the dialog's default
        /// ".wmf", is saved as a Windows metafile.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog1.FileName.EndsWith(".jpg"))
                {
                    chart.SaveImage(saveFileDialog1.FileName, ImageFormat.Jpeg);
                }
                else
                {
                    chart.SaveImage(saveFileDialog1.FileName, ImageFormat.Wmf);
                }
            }
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // Copies the chart to the clipboard as a bitmap. Passing true keeps the data after the
            // application exits.
            Image image = chart.GetImage(ImageFormat.Bmp);
            Clipboard.SetDataObject(image, true);
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, global::Evdania.Viewer.Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId.LaengsschnitteWeiterverwenden);
        }

        /// <summary>
        /// Drops the last five characters, removes spaces and turns dots into underscores. Example:
        /// "Kanal Nord.abcd" becomes "Kanal Nord" and then "KanalNord". Text shorter than five
        /// characters makes Substring throw. The result is both a table-name suffix and a legend
        /// label, and executeDelete relies on the two being equal.
        /// </summary>
        private string GetTableName(string text)
        {
            string s = text.Substring(0, text.Length - 5);
            s = s.Replace(" ", "");
            s = s.Replace(".", "_");
            return s;
        }

        /// <summary>
        /// For every open database, finds the config of the mode whose Programmname matches the
        /// current mode: that database's current mode if it matches, otherwise the first matching
        /// entry in ViewModi.
        /// </summary>
        private void btnInsertSame_Click(object sender, EventArgs e)
        {
            Program.MainForm.Cursor = Cursors.WaitCursor;
            foreach (Datenbank db in Program.MainForm.datenbankListe)
            {
                XmlDocument config = null;
                if (db.CurrentMode.Programmname.Equals(Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname))
                {
                    config = db.CurrentMode.Config;
                }
                else
                {
                    foreach (ViewModus vm in db.ViewModi)
                    {
                        if (vm.Programmname.Equals(Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname))
                        {
                            config = vm.Config;
                            break;
                        }
                    }
                }
                // Only databases whose matching config has a Laengsschnitt definition get a
                // water-level series.
                if ((config != null) && (config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt") != null))
                {
                    String newWasserstand = WasserstandPrefix + GetTableName(db.Basename);
                    // Skips any database whose table already exists. The current database's table
                    // was created in Load, and a repeated click adds nothing for databases that
                    // are already shown.
                    if (!dataset.Tables.Contains(newWasserstand))
                    {
                        ChartDataSeriesCollection cc = chart.ChartGroups[0].ChartData.SeriesList;

                        DataTable tab = new DataTable(newWasserstand);
                        tab.Columns.Add("X", typeof(System.Double));
                        tab.Columns.Add("Y", typeof(System.Double));
                        dataset.Tables.Add(tab);
                        ChartDataSeries Wasserstandchart = cc.AddNewSeries();
                        Wasserstandchart.LegendEntry = true;
                        Wasserstandchart.DataLabel.Visible = false;
                        Wasserstandchart.SymbolStyle.Size = 0;
                        Wasserstandchart.X.DataField = newWasserstand + ".X";
                        Wasserstandchart.Y.DataField = newWasserstand + ".Y";
                        Wasserstandchart.Label = GetTableName(db.Basename); // Name für Legende

                        double x = 0;

                        foreach (string item in listeKanten)
                        {
                            // Runs this view's own SQLKante template with the same edge ids
                            // against the other database. Only water levels are taken from it,
                            // using the same column layout and flow-direction swap as Load.
                            string q = nodeLaengsschnitt.SelectSingleNode("SQLKante").InnerText.Replace("@1", item);
                            var reader = db.DB.ReadSelect(q);
                            if (reader.Read())
                            {
                                double dx = reader.GetDouble(3);
                                if(TryGetIsKanteMitFliessrichtung(item))
                                {
                                    double hg1 = reader.GetDouble(5);
                                    double hg2 = reader.GetDouble(6);
                                    double hmx1 = reader.IsDBNull(7) ? hg1 : reader.GetDouble(7);
                                    double hmx2 = reader.IsDBNull(8) ? hg2 : reader.GetDouble(8);
                                    DataRow row2 = dataset.Tables[newWasserstand].NewRow();
                                    row2[0] = x;
                                    row2[1] = hmx1;
                                    dataset.Tables[newWasserstand].Rows.Add(row2);
                                    row2 = dataset.Tables[newWasserstand].NewRow();
                                    row2[0] = x + dx;
                                    row2[1] = hmx2;
                                    dataset.Tables[newWasserstand].Rows.Add(row2);

                                    x = x + dx;
                                }
                                else
                                {
                                    double hg1 = reader.GetDouble(6);
                                    double hg2 = reader.GetDouble(5);
                                    double hmx1 = reader.IsDBNull(8) ? hg1 : reader.GetDouble(8);
                                    double hmx2 = reader.IsDBNull(7) ? hg2 : reader.GetDouble(7);
                                    DataRow row2 = dataset.Tables[newWasserstand].NewRow();
                                    row2[0] = x;
                                    row2[1] = hmx1;
                                    dataset.Tables[newWasserstand].Rows.Add(row2);
                                    row2 = dataset.Tables[newWasserstand].NewRow();
                                    row2[0] = x + dx;
                                    row2[1] = hmx2;
                                    dataset.Tables[newWasserstand].Rows.Add(row2);

                                    x = x + dx;
                                }
                            }
                            reader.Close();
                        }
                        // Counted only when a new series was actually added.
                        AnzahlWasserstaende++;
                    }
                }
            }
            // Names the current database's series, index 3 from Load, in the legend, and turns on
            // mouse highlighting of whole series so one can be picked for deletion.
            chart.ChartGroups[0].ChartData.SeriesList[3].Label = GetTableName(lblDateiname.Text);
            chart.ChartGroups[0].ChartData.SeriesList[3].LegendEntry = true;
            chart.Legend.Visible = true;
            chart.ChartGroups[0].ChartData.HighLight.Activation = HighlightActivationEnum.Mouse;
            chart.ChartGroups[0].ChartData.HighLight.PlotElement = PlotElementEnum.Series;
            chart.ChartGroups[0].ChartData.HighLight.Appearance = DataAppearanceEnum.Thick;

            Program.MainForm.Cursor = Cursors.Default;
            CheckSeriesCount();
        }

        /// <summary>
        /// Inserting other databases makes sense only when more than one database is open.
        /// </summary>
        private void SetFunctionsEnabled()
        {
            if (Program.MainForm.datenbankListe.Count > 1)
            {
                mnuInsertSame.Enabled = true;
                btnInsertSame.Enabled = true;
            }
            else
            {
                mnuInsertSame.Enabled = false;
                btnInsertSame.Enabled = false;
            }
        }

        /// <summary>
        /// Enabled states are refreshed each time the menu opens and each time the mouse enters the
        /// toolbar, since the list of open databases and the series count can change while the view
        /// stays open.
        /// </summary>
        private void mnuAktion_DropDownOpening(object sender, EventArgs e)
        {
            SetFunctionsEnabled();
            CheckSeriesCount();
        }

        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            SetFunctionsEnabled();
            CheckSeriesCount();
        }

        /// <summary>
        /// Returns true by default. The diagram is checked only when there is exactly one edge
        /// fewer than there are nodes. Then the edge's diagram From node is compared, as an object,
        /// with the node before the edge in listeKnoten, and the result is true only when they are
        /// the same. If the edge is not in listeKanten, kAktFromNode stays null.
        /// </summary>
        private bool TryGetIsKanteMitFliessrichtung(string kante)
        {
            bool isInFliessRichtung = true;
            if(listeKanten.Count == (listeKnoten.Count-1))
            {
                DiagramLink kAkt = DiagramLink.FindLink(kante, Program.MainForm.NetzansichtDocument);
                int kAktIndex = listeKanten.IndexOf(kante);
                DiagramNode kAktFromNode = null;
                DiagramNode kAktToNode = null;
                if(kAktIndex >= 0)
                {
                    kAktFromNode = DiagramNode.FindNode(listeKnoten[kAktIndex], Program.MainForm.NetzansichtDocument);
                    kAktToNode = DiagramNode.FindNode(listeKnoten[kAktIndex+1], Program.MainForm.NetzansichtDocument);
                }
                if(kAktFromNode == kAkt.FromNode)
                {
                    isInFliessRichtung = true;
                }
                else
                {
                    isInFliessRichtung = false;
                }
            }
            return isInFliessRichtung;
        }

        private void chart_KeyDown(object sender, KeyEventArgs e)
        {
            // The Ctrl flag is tracked by hand so that chart_MouseMove can test it.
            if (e.Control) bCtrlPressed = true;
        }

        private void chart_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control) bCtrlPressed = false;
            // The Delete key deletes only when the delete button is enabled, that is, while more
            // than one water level is shown.
            if (e.KeyData == (Keys.Delete))
            {
                if (btnDelete.Enabled)
                {
                    executeDelete();
                }
            }
        }

        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && bCtrlPressed)
            {
                // While the left button is held with Ctrl down, the shaft axis Y2 takes the
                // current range of the line axis Y, so the shafts stay aligned with the lines as
                // that range changes.
                chart.ChartArea.AxisY2.SetMinMax(chart.ChartArea.AxisY.Min, chart.ChartArea.AxisY.Max);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Refreshes the enabled state and highlighting from the current count before deleting.
            CheckSeriesCount();
            executeDelete();
        }

        /// <summary>
        /// Works only on the first chart group that has a highlighted series. It removes the table
        /// named by WasserstandPrefix plus the series label, then the series itself, and takes one
        /// from the count.
        /// </summary>
        private void executeDelete()
        {
            foreach (ChartGroup cg in chart.ChartGroups.ChartGroupsCollection)
            {
                ChartData dt = cg.ChartData;
                if (dt.HighLight.SeriesIndex >= 0)
                {
                    if (dt.SeriesList.Count > dt.HighLight.SeriesIndex)
                    {
                        // A series without a label keeps its table, but the series itself is still
                        // removed below.
                        if (dt.SeriesList[dt.HighLight.SeriesIndex].Label != null)
                        {
                            try
                            {
                                // DataTableCollection.Remove throws when no table has that name;
                                // the exception is swallowed so the series is removed anyway.
                                dataset.Tables.Remove(WasserstandPrefix + dt.SeriesList[dt.HighLight.SeriesIndex].Label.ToString());
                            }
                            catch (Exception)
                            {
                            }
                        }
                        dt.SeriesList.Remove(dt.SeriesList[dt.HighLight.SeriesIndex]);
                        AnzahlWasserstaende--;
                    }
                    CheckSeriesCount();
                    break;
                }
            }
        }

        /// <summary>
        /// With one water level or none, highlighting is off in both groups and delete is disabled,
        /// so the last level cannot be removed. With more, mouse highlighting and delete are turned
        /// on.
        /// </summary>
        private void CheckSeriesCount()
        {
            if (AnzahlWasserstaende <= 1)
            {
                chart.ChartGroups[0].ChartData.HighLight.Activation = HighlightActivationEnum.None;
                chart.ChartGroups[1].ChartData.HighLight.Activation = HighlightActivationEnum.None;
                btnDelete.Enabled = false;
                mnuDelete.Enabled = false;
            }
            else
            {
                chart.ChartGroups[0].ChartData.HighLight.Activation = HighlightActivationEnum.Mouse;
                chart.ChartGroups[1].ChartData.HighLight.Activation = HighlightActivationEnum.Mouse;
                btnDelete.Enabled = true;
                mnuDelete.Enabled = true;
            }
        }
    }
}
