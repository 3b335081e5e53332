/*
 * Displays one configured curve (Ganglinie) of a network element in a FlexChart and lets the user
 * add further series to it: curves remembered in another graph window, CSV data from the
 * clipboard, the same curve read from every other open database, measurement data and moving
 * averages. The constructor reads the XML view definition, fills the curve-type dropdown and calls
 * DisplayGanglinie, which queries or reuses a cached DataTable, rewrites cumulative values, sets
 * the axes and binds one series per table. The insert handlers then add tables to the shared
 * DataSet and series to the chart. Every series the control creates gets an entry in _tags, and
 * AnzahlGanglinien, mnuTable_Click and executeDelete decide what a series is from that entry.
 * Every table carries the y value in column 0 and the x value in column 1, because
 * BindSeriesToTable binds by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using C1.Win.Chart;
using C1.Win.Chart.Interaction;
using C1.Win.SuperTooltip;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.IO;
using Evdania.Viewer.Core.Properties;
using Evdania.ProgramManagement;

namespace Evdania.Viewer.Core
{
    public partial class UcShowGraph : UcBasis, IUCShowGraph_CursorsStatusLabels, IKeyEventsHandler
    {
        /// <summary>
        /// Marker for the horizontal constant-value series built in DisplayGanglinie;
        /// AnzahlGanglinien does not count them, and mnuTable_Click answers them with a message
        /// instead of a table.
        /// </summary>
        private const String Tag_Konstante = "KonstanteLinie";
        /// <summary>
        /// Marker for the vertical current-time line that Animation creates or moves and that
        /// AnimationBeendet removes again.
        /// </summary>
        private const String Tag_CurrentTime = "AktuellerZeitpunkt";
        /// <summary>
        /// Marker for moving-average series; executeDelete uses it to also drop the series' tag and
        /// its DataSet table, which it does for no other kind of series.
        /// </summary>
        private const String Tag_GleitenderMittelwert = "GleitenderMittelwert";
        /// <summary>
        /// Marker for measurement series added by DoInsertMessdaten; AnzahlGanglinien skips series
        /// carrying it.
        /// </summary>
        public const String Tag_Messdaten = "Messdaten";
        /// <summary>
        /// Suffix counter for generated table names ("MovingAverage_n", "Data_n", "name_n",
        /// "&lt;db&gt;_n"). It is static, so every open graph window draws from one sequence; the
        /// naming loops still check their own DataSet and keep incrementing until a name is free.
        /// </summary>
        private static int CounterIntern = 0;
        /// <summary>
        /// Numbers the clipboard series shown in the legend; it is pre-incremented, so the first
        /// pasted series is named "Data_1", and the numbering continues across all windows.
        /// </summary>
        private static int CounterDataClipbrd = 0;
        /// <summary>
        /// Static list written by mnuRemember_Click in one window and read by mnuInsert_Click in
        /// any window. Null means nothing is remembered, which makes setFunctionsEnabled disable
        /// both insert controls; setGemerkteGanglinieNull puts it back to null.
        /// </summary>
        private static List<Remember> merken;
        /// <summary>
        /// Tables of the displayed curve: index 0 holds the result of the definition's SQL and,
        /// when the definition has an SQL2 node, index 1 holds its result. Many steps read
        /// currentTables[0] directly, so it must hold at least one table whenever the chart is
        /// built.
        /// </summary>
        private List<DataTable> currentTables;
        readonly String elementName;
        private String elementLabel;
        private int elementtypNr;
        /// <summary>
        /// Holds every table that is bound to a series, so mnuTable_Click can find a table by name
        /// and the naming loops can test for collisions; DataSet rejects a second table with the
        /// same name.
        /// </summary>
        private DataSet dataset;
        /// <summary>
        /// Key is the dropdown text, possibly "DisplayName::value", and Value is the curve's
        /// definition node. The key is empty when the current curve does not appear in the dropdown
        /// and null when the control has no dropdown.
        /// </summary>
        private KeyValuePair<String, XmlNode> currentGanglinie;
        /// <summary>
        /// Konstante nodes of the current definition, or null when the constructor was told to skip
        /// constant lines.
        /// </summary>
        private XmlNodeList listXmlKonstanten;
        /// <summary>
        /// These four flags are reset at the start of every DisplayGanglinie call and then set
        /// again from the axis definitions.
        /// </summary>
        private bool istSumme;
        private bool istVolumen;
        private bool istSekunde;
        /// <summary>
        /// True when the x axis holds numbers; false means x values are times, which enables
        /// cursors, the time-format logic and date tooltips.
        /// </summary>
        private bool xIstZahl;
        private bool mitKonstanten;
        /// <summary>
        /// Simulation start of this window's database; StartzeitpunktUeberlagern shifts foreign
        /// tables so that their start lines up with it.
        /// </summary>
        private DateTime simulationsbeginn;
        private string dbPfadDateiname;
        /// <summary>
        /// Maps each dropdown entry's text to the definition node that DisplayGanglinie needs when
        /// that entry is picked.
        /// </summary>
        private Dictionary<String, XmlNode> listGLDefinitionen;
        private DatenbankManager datenbank;
        /// <summary>
        /// Per-window cache of query results. The variable-2 selects are keyed by their query text,
        /// curve data by GetTabellenKennung and SQL2 data by GetTabellenKennungSQL2, so choosing a
        /// curve again reuses its table instead of querying the database.
        /// </summary>
        private Dictionary<string, DataTable> auswahlisten;
        private XmlNode xAchse;
        private XmlNode yAchse;
        /// <summary>
        /// True only while the current table comes fresh from the database. Summing and volume
        /// accumulation rewrite column 0 in place, so running them on a cached table again would
        /// add the values up a second time.
        /// </summary>
        private bool isTabelleNeuGeladen;
        private String headerText;
        /// <summary>
        /// Number of tables beyond the first that were loaded for the current curve;
        /// AnzahlGanglinien subtracts it so that an SQL2 table is not counted as a separate curve.
        /// </summary>
        private int reduziereAnzGanglinien;
        private DiagramScale skalierung;
        /// <summary>
        /// True for "Knoten", false for "Kante", and null when the table has no recognised
        /// Objekttyp or does not appear in the configuration at all; null disables the curve
        /// dropdown and the zoom action.
        /// </summary>
        private bool? isKnoten;
        /// <summary>
        /// Info definitions for this element type, which fill mnuInfo; the first entry supplies
        /// both the menu text and the node that mnuInfo_Click shows.
        /// </summary>
        List<MenuInfoNode> m_InfoNodes;
        private String beschreibung;
        /// <summary>
        /// Side table holding the metadata for each series. The cursor helpers receive the same
        /// dictionary, and a series without an entry counts as untagged: GetTableName and
        /// GetStringTag return null for it and AnzahlGanglinien does not count it.
        /// </summary>
        private readonly Dictionary<C1.Win.Chart.Series, UcShowGraph_Tag> _tags = new Dictionary<C1.Win.Chart.Series, UcShowGraph_Tag>();
        /// <summary>
        /// Each GetNextColor call supplies the stroke color for one new series, so series added
        /// later still get distinct colors.
        /// </summary>
        private QualtitaveColorPalette _QualitativeColors;
        /// <summary>
        /// Created in UcShowGraph_Load. mnuInsert_Click, mnuInsertClipboard_Click and
        /// mnuInsertSame_Click call it without a null check, so they rely on Load having run.
        /// </summary>
        private FlexChartZoomHelper _zoomHelper;

        /// <summary>
        /// Created by AddCursor only when the x axis holds times; with numeric x these stay null,
        /// which is why every call on them goes through "?.".
        /// </summary>
        private UCShowGraph_Cursors _showGraphCursors;
        private UCShowGraph_Cursors_MenuItems _showGraphCursorMenuItems;
        private UCShowGraph_CursorText _showGraphCursorText;
        /// <summary>
        /// Created on first need by AddCursor or DisplayGanglinie and then shared by the cursors,
        /// the DiagramScale and the scaling dialog.
        /// </summary>
        private ChartWrapperWithScalingEvents _chartWrapperWithScalingEvents;
        protected C1.Win.Chart.FlexChart Chart
        {
            get { return this.c1Chart1; }
        }

        /// <summary>
        /// Filled once in the constructor from EvdaniaColor.GetDistinguishableColors.
        /// </summary>
        private Evdania.Basestructures.EvdaniaColor[] unterscheidbareFarben;
        int indexNaechsteNutzbareFarbe;
        /// <summary>
        /// Maps table names to the y-axis title that was current when the table was added;
        /// DisplayGanglinie clears it, and the later Add calls use freshly generated table names.
        /// </summary>
        private Dictionary<string, string> dictUnits = new Dictionary<string, string>();
        /// <summary>
        /// DisplayName attribute of the definition passed to the constructor, without any "::"
        /// suffix. It is assigned only when the table's Objekttyp was recognised, so it stays null
        /// otherwise.
        /// </summary>
        private readonly string ganglinieTypDisplayName;
        private readonly string zusatzName;

        /// <summary>
        /// Drops the remembered curves for every window at once, because the list is static; the
        /// insert controls turn off the next time setFunctionsEnabled runs.
        /// </summary>
        public static void setGemerkteGanglinieNull()
        {
            merken = null;
        }
        public string GanglinieTypDisplayName
        {
            get { return ganglinieTypDisplayName; }
        }
        public string ZusatzName
        {
            get { return zusatzName; }
        }
        public string ElementName
        {
            get { return elementName; }
        }

        /// <summary>
        /// Convenience constructor without a header or explicit axis nodes; DisplayGanglinie then
        /// takes the axes from the definition node, when one is given.
        /// </summary>
        public UcShowGraph(List<DataTable> tables, String elementName, String variable2Name, String dateiname, bool mitKonstanten, XmlNode xmlGanglinie,
            int elementTypNummer, DatenbankManager dbManager)
            : this(tables, null, elementName, variable2Name, null, null, dateiname, mitKonstanten, xmlGanglinie, elementTypNummer, dbManager)
        {
        }

        /// <summary>
        /// Both scrollbars are created in the first Rendering event, because that is when the chart
        /// axes exist; until then ToggleStateScrollbar does nothing.
        /// </summary>
        private C1.Win.Chart.Interaction.AxisScrollbar _horizontalScrollbar;
        private C1.Win.Chart.Interaction.AxisScrollbar _verticalScrollbar;
        /// <summary>
        /// Set once an added axis of opposite direction has caused the axis doubling in
        /// mnuInsert_Click, so later inserts do not double the range again.
        /// </summary>
        private bool verdoppelt = false;
        /// <summary>
        /// Main constructor. If tables is null or empty it returns right after the font setup, so
        /// datenbank, dataset and auswahlisten stay null and the window is not added to any
        /// database's window list. Otherwise it decides node or edge from the configuration, builds
        /// the curve dropdown and displays the initial curve.
        /// </summary>
        public UcShowGraph(List<DataTable> tables, String header, String elementName, String variable2Name, XmlNode xAchse, XmlNode yAchse, String dateiname,
            bool mitKonstanten, XmlNode xmlGanglinie, int elementTypNummer, DatenbankManager dbManager)
            : base(ViewerManager.Manager.MainForm)
        {
            Database = dbManager?.Dateiname;

            // Must run before any control field is used; the statements below configure controls
            // that InitializeComponent creates.
            InitializeComponent();

            // Together with the red selection color set in the designer, this draws the selected
            // series 2 px wide, which is the series executeDelete and mnuTable_Click act on.
            c1Chart1.SelectionStyle.StrokeWidth = 2;

            _QualitativeColors = new QualtitaveColorPalette();

            FlexChartExtensions.SetEvdaniaStandardChartOptions(c1Chart1, true, true);

            c1Chart1.Click += c1Chart1_Click;
            // Rendering fires on every redraw; the null check below makes the scrollbar setup run
            // only once.
            c1Chart1.Rendering += (s, e) =>
            {
                if (_horizontalScrollbar != null && _verticalScrollbar != null)
                    return;

                _horizontalScrollbar = new AxisScrollbar(c1Chart1.AxisX) { Visible = false };
                _verticalScrollbar = new AxisScrollbar(c1Chart1.AxisY) { Visible = false };

                // Fourteen pixels is the same thickness that ToggleStateScrollbar restores when it
                // shows the bars.
                SetRangeSliderWidth(_verticalScrollbar, 14);
                SetRangeSliderHeight(_horizontalScrollbar, 14);
                // Starts with the bars hidden; this also unchecks the checkbox and the menu item.
                ToggleStateScrollbar(false);

                // A NaN limit means the axis has no fixed range, and the range scrollbars need
                // one; in that case the toggle is forced off and disabled.
                if (double.IsNaN(c1Chart1.AxisX.Min) || double.IsNaN(c1Chart1.AxisX.Max) ||
                    double.IsNaN(c1Chart1.AxisY.Min) || double.IsNaN(c1Chart1.AxisY.Max))
                {
                    cboxScrollbar.Checked = false;
                    cboxScrollbar.Enabled = false;
                }
                else
                {
                    cboxScrollbar.Enabled = true;
                }

                if (cboxScrollbar.Checked)
                {
                    _horizontalScrollbar.LowerValue = c1Chart1.AxisX.Min;
                    _horizontalScrollbar.UpperValue = c1Chart1.AxisX.Max;
                    _verticalScrollbar.LowerValue = c1Chart1.AxisY.Min;
                    _verticalScrollbar.UpperValue = c1Chart1.AxisY.Max;
                }
            };
            // The font values come from user settings; if building the font fails, the message is
            // logged and the designer font stays.
            try
            {
                c1Chart1.Font = new Font(ViewerManager.Settings.Diagramme.FontName, ViewerManager.Settings.Diagramme.FontSize, (FontStyle)ViewerManager.Settings.Diagramme.FontStyle);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex.Message);
            }

            // Without data nothing below can run, because the loading code reads tables[0].
            if (tables == null || tables.Count == 0) return;
            currentTables = tables;
            isTabelleNeuGeladen = true;
            // A null manager means the curve belongs to the database that is currently active in
            // the viewer.
            if (dbManager == null)
            {
                datenbank = ViewerManager.Manager.AktuelleDatenbank;
            }
            else
            {
                datenbank = dbManager;
            }
            // Registers this window with its database.
            datenbank.fensterListe.Add(this);

            // Shows the data file name in the status bar; dbPfadDateiname later tells
            // mnuInsertSame_Click which database is this window's own.
            lblDateiname.Text = dateiname;
            dbPfadDateiname = datenbank.Dateiname;
            this.elementName = elementName;
            this.zusatzName = variable2Name;
            this.elementtypNr = elementTypNummer;
            this.mitKonstanten = mitKonstanten;
            this.xAchse = xAchse;
            this.yAchse = yAchse;
            this.headerText = header;
            auswahlisten = new Dictionary<string, DataTable>();
            dataset = new DataSet();
            unterscheidbareFarben = EvdaniaColor.GetDistinguishableColors().ToArray();

            // Finds the view-definition Tabelle node whose Name equals the first table's name; its
            // Objekttyp attribute decides between node and edge.
            XmlNode tabelle = datenbank.CurrentMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", tables[0].TableName));

            // Knoten oder Kante?
            if (tabelle != null && tabelle.Attributes["Objekttyp"] != null && tabelle.Attributes["Objekttyp"].Value != null)
            {
                if (tabelle.Attributes["Objekttyp"].Value.Equals("Knoten"))
                {
                    isKnoten = true;
                }
                else if (tabelle.Attributes["Objekttyp"].Value.Equals("Kante"))
                {
                    isKnoten = false;
                }
                else
                {
                    isKnoten = null;
                }
            }
            // Only node or edge elements get a curve dropdown, because the list of possible curves
            // comes from the node or edge diagram lists.
            if (isKnoten != null)
            {
                List<XmlNode> allGanglinien = null;
                if (isKnoten == true)
                {
                    allGanglinien = datenbank.GetListeAllerKnotenDiagramme();
                    m_InfoNodes = datenbank.GetListeAllerKnotenInfos();
                }
                else if (isKnoten == false)
                {
                    allGanglinien = datenbank.GetListeAllerKantenDiagramme();
                    m_InfoNodes = datenbank.GetListeAllerKantenInfos();
                }
                if (m_InfoNodes != null)
                {
                    // An ElementtypNummer of -1 is kept for every element type; any other entry is
                    // kept only when it matches this element's type number.
                    m_InfoNodes = m_InfoNodes.FindAll(ent => ent.ElementtypNummer == -1 || ent.ElementtypNummer == elementTypNummer);
                }

                // Builds the dropdown: every diagram that CheckDiagramPassend accepts becomes an
                // entry. If its SQL uses "@2", the Variable 2 select is run once per distinct
                // query and each result row gives its own entry, e.g. "Wasserstand::A" and
                // "Wasserstand::B" for rows A and B.
                listGLDefinitionen = new Dictionary<string, XmlNode>();
                foreach (XmlNode diagramm in allGanglinien)
                {
                    if (HelperClass.CheckDiagramPassend(diagramm, elementtypNr, datenbank.CurrentMode))
                    {
                        string displayName = diagramm.Attributes["DisplayName"].Value;
                        if (diagramm.SelectSingleNode("SQL").InnerText.Contains("@2"))
                        {
                            XmlNode var2 = diagramm.SelectSingleNode(String.Format("Variable[@Nummer=\"{0}\"]", 2));
                            if (var2 != null)
                            {
                                string qery = var2.SelectSingleNode("Select").InnerText;
                                try
                                {
                                    DataTable var2DT;
                                    // The variable-2 query result is cached by its query text, so
                                    // several diagrams with the same select run it only once.
                                    if (!auswahlisten.ContainsKey(qery))
                                    {
                                        var2DT = new DataTable();
                                        var2DT.Load(datenbank.DB.ReadSelect(qery));
                                        var2DT.TableName += GetTabellenKennung(new KeyValuePair<string, XmlNode>(null, diagramm));
                                        auswahlisten.Add(qery, var2DT);
                                    }
                                    else
                                    {
                                        var2DT = auswahlisten[qery];
                                    }



                                    if (var2DT.Rows.Count > 0)
                                    {
                                        foreach (DataRow zeile in var2DT.Rows)
                                        {
                                            // The text after "::" is later cut out again by
                                            // GetStringNachDoppelDoppelpunkt and put in place of
                                            // "@2" in the curve SQL.
                                            string litemname = displayName + "::" + zeile[0].ToString();
                                            listGLDefinitionen.Add(litemname, diagramm);
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    Logger.Log.Message(e);
                                }
                            }
                        }
                        else
                        {
                            listGLDefinitionen.Add(displayName, diagramm);
                        }
                    }
                }
                // aktuelle Ganglinie
                String keyGL = String.Empty;
                String ganglinienName = String.Empty;
                if (xmlGanglinie != null)
                {
                    ganglinienName = xmlGanglinie.Attributes["DisplayName"].Value;
                }
                ganglinieTypDisplayName = ganglinienName;
                // Forms the dropdown key of the starting curve, e.g. "Abfluss" with variable "2"
                // becomes "Abfluss::2"; a variable equal to the display name is not appended.
                if (variable2Name != null && variable2Name.Length > 0 && ganglinienName.CompareTo(variable2Name) != 0)
                {
                    ganglinienName += "::" + variable2Name;
                }
                // Makes sure the starting curve appears in the dropdown even when
                // CheckDiagramPassend rejected it for this element type.
                if (xmlGanglinie != null && !listGLDefinitionen.ContainsKey(ganglinienName))
                {
                    listGLDefinitionen.Add(ganglinienName, xmlGanglinie);
                }
                // Each entry carries its definition node in Tag; GanglinienTypItem_Click reads the
                // key from Text and the node from Tag.
                foreach (KeyValuePair<String, XmlNode> item in this.listGLDefinitionen)
                {
                    ToolStripMenuItem mnuGLTyp = new ToolStripMenuItem();
                    mnuGLTyp.Name = item.Key;
                    mnuGLTyp.Text = item.Key;
                    mnuGLTyp.Tag = item.Value;
                    mnuGLTyp.Click += GanglinienTypItem_Click;
                    if (item.Key.Equals(ganglinienName))
                    {
                        mnuGLTyp.Checked = true;
                        keyGL = item.Key;
                    }
                    else
                    {
                        mnuGLTyp.Checked = false;
                    }

                    btnGLTyp.DropDownItems.Add(mnuGLTyp);
                }

                // Shows the starting curve; an InvalidOperationException thrown for a single data
                // row is not caught here and leaves the constructor.
                DisplayGanglinie(new KeyValuePair<string, XmlNode>(keyGL, xmlGanglinie), dbManager);

                btnZoom.Enabled = true;
                mnuZoom.Enabled = true;
            }
            else
            {
                // Elements of unknown type get no dropdown and no zoom, and the curve is shown
                // with a null key, so its title gets no "::" suffix.
                btnGLTyp.Enabled = false;
                btnZoom.Enabled = false;
                mnuZoom.Enabled = false;
                DisplayGanglinie(new KeyValuePair<string, XmlNode>(null, xmlGanglinie), dbManager);
            }


            // mnuInfo becomes visible only when at least one info definition applies; its text is
            // the first definition's DisplayName.
            if (m_InfoNodes != null && m_InfoNodes.Count > 0)
            {
                mnuInfo.Visible = true;
                mnuInfo.Text = m_InfoNodes[0].Node.SelectSingleNode("@DisplayName").Value;
            }

            if (xmlGanglinie != null)
            {
                XmlNode beschreibungXMLNode = xmlGanglinie.SelectSingleNode("Beschreibung");
                if (beschreibungXMLNode != null)
                {
                    beschreibung = beschreibungXMLNode.InnerText;
                }
            }
            // The info button needs a Beschreibung text from the definition; the same text serves
            // as its tooltip.
            btnInfo.Enabled = !string.IsNullOrEmpty(beschreibung);
            toolTip1.SetToolTip(btnInfo, beschreibung);

            if (UcManager == null)
            {
                SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
            }

            // Applies the font and line thickness from the settings to every series created so
            // far, replacing the stroke width of 1 set when the series were built.
            ApplySettings();
        }

        /// <summary>
        /// Sets the scrollbar thickness and scales the arrow-button fonts to half of it, e.g. 14 px
        /// gives a 7-pixel font.
        /// </summary>
        private void SetRangeSliderWidth(Control scrollbar, int width)
        {
            scrollbar.Width = width;

            foreach (Control control in scrollbar.Controls)
            {
                if (control is Button b)
                {
                    b.Font = new Font(b.Font.FontFamily, width * 0.5f, b.Font.Style, GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// Same as SetRangeSliderWidth for the horizontal bar: a 14 px height gives 7-pixel button
        /// fonts.
        /// </summary>
        private void SetRangeSliderHeight(Control scrollbar, int height)
        {
            scrollbar.Height = height;

            foreach (Control control in scrollbar.Controls)
            {
                if (control is Button b)
                {
                    b.Font = new Font(b.Font.FontFamily, height * 0.5f, b.Font.Style, GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// Builds the whole chart for one curve: loads or reuses its tables, sets the title, axes
        /// and chart type, rewrites cumulative values, computes the y range, replaces all series
        /// with one per table, adds constant lines and cursors, and resets the scaling. Any series
        /// inserted earlier is dropped here, because the series collection and _tags are cleared.
        /// </summary>
        private void DisplayGanglinie(KeyValuePair<String, XmlNode> ganglinie, DatenbankManager db)
        {
            currentGanglinie = ganglinie;
            btnGleitenderMittelwert.Visible = false;
            btnGleitenderMittelwert.Enabled = false;

            c1Chart1.Visible = true;
            istSumme = false;
            istVolumen = false;
            istSekunde = false;
            xIstZahl = false;
            reduziereAnzGanglinien = 0;
            // On the constructor's first call currentTables comes from the caller and this block
            // is skipped; GanglinienTypItem_Click sets it to null, so a new selection loads
            // through the cache.
            if (currentTables == null || currentTables.Count < 1)
            {
                currentTables = new List<System.Data.DataTable>();
                // Cache hit: the table already holds rewritten cumulative values, so
                // isTabelleNeuGeladen is set to false to stop them being summed again.
                String keyDataSet = GetTabellenKennung(ganglinie);
                System.Data.DataTable dt;
                if (!auswahlisten.ContainsKey(keyDataSet))
                {
                    // The wait cursor covers the database read; it is set back only on success,
                    // since nothing here catches an exception.
                    ViewerManager.Manager.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    dt = datenbank.DB.GetDataTableWithDateTime(GetSQLString(ganglinie));
                    dt.TableName += GetTabellenKennung(ganglinie);
                    ViewerManager.Manager.Cursor = System.Windows.Forms.Cursors.Default;
                    auswahlisten.Add(keyDataSet, dt);
                    isTabelleNeuGeladen = true;
                }
                else
                {
                    dt = auswahlisten[keyDataSet];
                    isTabelleNeuGeladen = false;
                }
                this.currentTables.Add(dt);

                // Curves whose definition has an SQL2 node get a second table, cached under the
                // "_SQL2" key; any failure is swallowed and the curve is shown with its first
                // table only.
                if (currentGanglinie.Value.SelectSingleNode("SQL2") != null)
                {
                    string keyDataSet2 = GetTabellenKennungSQL2(ganglinie);
                    try
                    {
                        var dt2 = new DataTable();

                        if (!auswahlisten.ContainsKey(keyDataSet2))
                        {
                            ViewerManager.Manager.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                            dt2.Load(datenbank.DB.ReadSelect(GetSQL2String(ganglinie)));
                            dt2.TableName += GetTabellenKennungSQL2(ganglinie);
                            ViewerManager.Manager.Cursor = System.Windows.Forms.Cursors.Default;

                            auswahlisten.Add(keyDataSet2, dt2);
                        }
                        else
                        {
                            dt2 = auswahlisten[keyDataSet2];
                        }
                        this.currentTables.Add(dt2);
                    }
                    catch
                    {
                    }
                }
            }

            // Title rule: an explicit header wins, and a trailing "..." is replaced by " -
            // element", e.g. "Wasserstand..." with element "S12" gives "Wasserstand - S12".
            // Without a header the title is the curve's display name plus the element, or the
            // table name when there is no definition.
            String customName = "";
            // Titel zusammensetzen
            if (headerText != null)
            {
                this.Text = headerText;
                if (this.Text.EndsWith("..."))
                {
                    this.Text = this.Text.Substring(0, this.Text.Length - 3) + " - " + elementName;
                }
            }
            else
            {
                if (ganglinie.Value != null)
                {
                    this.Text = ganglinie.Value.Attributes["DisplayName"].Value + " - " + elementName;
                }
                else
                {
                    this.Text = currentTables[0].TableName;
                }
                // The variable part after "::" in the key extends both the window title and the
                // series label, e.g. "S12::A".
                customName = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
            }
            elementLabel = elementName;
            if (customName.Length > 0)
            {
                this.Text += " - " + customName;
                elementLabel += "::" + customName;
            }

            // An empty first table hides the chart and ends the method before any axis or series
            // is touched.
            if ((currentTables.Count > 0 && currentTables[0] == null) || currentTables[0].Rows.Count == 0)
            {
                c1Chart1.Visible = false;
                return;
            }

            // Dots in table names are replaced by dashes, and an underscore is appended while the
            // name clashes, e.g. two tables "A.1" become "A-1" and "A-1_".
            var seenNames = new HashSet<string>();
            foreach (DataTable dat in currentTables)
            {
                if (dat.TableName.Contains('.'))
                {
                    dat.TableName = dat.TableName.Replace(".", "-");
                    while (seenNames.Contains(dat.TableName))
                        dat.TableName += "_";
                }

                seenNames.Add(dat.TableName);
            }

            // With an SQL2 table there are two series for a single curve; AnzahlGanglinien
            // subtracts the extra one.
            if (currentTables.Count > 1)
            {
                reduziereAnzGanglinien = currentTables.Count - 1;
            }

            simulationsbeginn = datenbank.Simulationsbeginn;

            // Axis nodes from the definition replace any axis nodes passed to the constructor.
            if (currentGanglinie.Value != null)
            {
                xAchse = currentGanglinie.Value.SelectSingleNode("XAchse");
                yAchse = currentGanglinie.Value.SelectSingleNode("YAchse");
            }
            if (xAchse != null)
            {
                c1Chart1.AxisX.Title = Achsenbeschriftung(xAchse);
                // An IsLogarithmic attribute of "true" switches the axis to base 10 with one minor
                // tick per decade and a minor grid.
                if (xAchse.Attributes["IsLogarithmic"]?.InnerText == "true")
                {
                    c1Chart1.AxisX.LogBase = 10;
                    c1Chart1.AxisX.MinorUnit = 1;
                    c1Chart1.AxisX.SetMinorGrid(true);
                }
            }
            if (yAchse != null)
            {
                c1Chart1.AxisY.Title = Achsenbeschriftung(yAchse);

                // Restarts the unit map with the main table and the y title that was just set.
                dictUnits.Clear();
                dictUnits.Add(currentTables[0].TableName, c1Chart1.AxisY.Title);

                if (yAchse.Attributes["IsLogarithmic"]?.InnerText == "true")
                {
                    c1Chart1.AxisY.LogBase = 10;
                    c1Chart1.AxisY.MinorUnit = 1;
                    c1Chart1.AxisY.SetMinorGrid(true);
                }
            }

            // The captions carry the axis titles; DoInsertSameEineDb copies them onto tables from
            // other databases, and they are what the table window shows.
            this.currentTables[0].Columns[0].Caption = c1Chart1.AxisY.Title;
            this.currentTables[0].Columns[1].Caption = c1Chart1.AxisX.Title;

            bool hatKeinenChart = false;

            // SqlChartType lets the database choose the chart type: its SQL is run with the
            // element name for "@1", and the integer result is looked up among the Wertezuordnung
            // Value attributes. E.g. a result of 3 and an entry Value="3" ChartType="Step" give a
            // step chart.
            XmlNode sqlChartType = null;
            if (ganglinie.Value != null)
            {
                sqlChartType = ganglinie.Value.SelectSingleNode("SqlChartType");
            }
            if (sqlChartType != null)
            {
                try
                {
                    string sql = sqlChartType.SelectSingleNode("SQL").InnerText;
                    sql = sql.Replace("@1", elementName.Replace("'", "''"));
                    Object sqlResult = datenbank.DB.ReadSingleValue(sql);
                    int sqlResultInt = -1;
                    // A result that is null or not an integer leaves the chart type as the
                    // designer set it, a line chart.
                    if (sqlResult is not null && Int32.TryParse(sqlResult.ToString(), out sqlResultInt))
                    {
                        String chartType = "";

                        foreach (XmlNode additionalValueChartSettingsNode in
                            sqlChartType.SelectNodes("DictionaryValueChartType/Wertezuordnung"))
                        {
                            if (sqlResultInt.ToString().Equals(
                                    additionalValueChartSettingsNode.Attributes["Value"].Value))
                            {
                                chartType = additionalValueChartSettingsNode.Attributes["ChartType"].Value;
                                break;
                            }
                        }

                        switch (chartType)
                        {
                            case "Step":
                                c1Chart1.ChartType = C1.Chart.ChartType.Step;
                                break;
                            case "StepSymbol":
                                c1Chart1.ChartType = C1.Chart.ChartType.StepSymbols;
                                // Step symbols are the one chart type that may show a single row,
                                // so this flag lifts the single-row check below.
                                hatKeinenChart = true;
                                break;
                            case "Double":
                                c1Chart1.ChartType = C1.Chart.ChartType.Line;
                                break;
                            case "DoubleLog":
                                c1Chart1.ChartType = C1.Chart.ChartType.LineSymbols;
                                break;
                            // "KeinChart" hides the chart and skips everything after it, including
                            // the series setup.
                            case "KeinChart":
                                c1Chart1.Visible = false;
                                return;
                            default:
                                c1Chart1.ChartType = C1.Chart.ChartType.Line;
                                break;
                        }

                        // Any type other than StepSymbol with just one row hides the chart without
                        // an exception.
                        if (chartType != "StepSymbol" && currentTables[0].Rows.Count == 1)
                        {
                            c1Chart1.Visible = false;
                            return;
                        }
                    }

                }
                catch (Exception e)
                {
                    Logger.Log.Message(e);
                }
            }

            // A single row without step symbols counts as no data. GanglinienTypItem_Click catches
            // this exception and shows its message; from the constructor it propagates to the
            // caller.
            if (!hatKeinenChart && currentTables[0].Rows.Count == 1)
            {
                throw new InvalidOperationException(Resources.KeineDaten);
            }

            // "Double" and "DoubleLog" give a numeric x axis; "DoubleLog" also switches to a
            // base-10 axis with symbols.
            if (xAchse != null)
            {
                XmlNode xAchseTyp = xAchse.SelectSingleNode("@Typ");
                if (xAchseTyp != null && xAchseTyp.Value == "Double")
                    xIstZahl = true;

                if (xAchseTyp != null && xAchseTyp.Value == "DoubleLog")
                {
                    xIstZahl = true;
                    c1Chart1.AxisX.MinorUnit = 1;
                    c1Chart1.AxisX.LogBase = 10;
                    c1Chart1.ChartType = C1.Chart.ChartType.LineSymbols;
                    c1Chart1.AxisX.SetMinorGrid(true);
                }

            }
            // y-axis type: "Rain" draws a reversed step chart, "Sum" makes values a running total,
            // and the two volume types turn on accumulation through HelperClass, per second or per
            // minute.
            if (yAchse != null)
            {
                XmlNode yAchseTyp = yAchse.SelectSingleNode("@Typ");
                if (yAchseTyp != null)
                {
                    if (yAchseTyp.Value == "Rain")
                    {
                        c1Chart1.ChartType = C1.Chart.ChartType.Step;
                        c1Chart1.AxisY.Reversed = true;
                    }
                    if (yAchseTyp.Value == "Sum")
                    {
                        istSumme = true;
                    }
                    if (yAchseTyp.Value == "VolumenSekunde")
                    {
                        istVolumen = true;
                        istSekunde = true;
                    }
                    if (yAchseTyp.Value == "VolumenMinute")
                    {
                        istVolumen = true;
                        istSekunde = false;
                    }
                }
            }
            double sum = 0;
            object xMinimum;
            object xMaximum;

            // find min and max value of x-axis, set axis title, set axis ticks steps
            if (!xIstZahl)
            {
                // Time x axis: the minimum and maximum come from the first table only, and the
                // cumulative rewriting changes column 0 in place.
                DateTime min = EvdaniaDateTimeConverter.ToDateTime(currentTables[0].Rows[0][1]);
                DateTime max = min;
                DataRow oldRow = null;
                double oldRowSum = 0;

                foreach (DataRow table in currentTables[0].Rows)
                {
                    DateTime tmp = EvdaniaDateTimeConverter.ToDateTime(table[1]);
                    if (tmp > max) max = tmp;
                    if (tmp < min) min = tmp;

                    // Running total in row order, e.g. values 2, 3, 5 become 2, 5, 10; it is
                    // skipped for cached tables, which already hold totals.
                    if (istSumme && isTabelleNeuGeladen)
                    {
                        sum = sum + (double)table[0];
                        table[0] = sum;
                    }

                    // The first row gets the starting sum 0; each later row gets the sum returned
                    // by KumuliereZeitschrittwerte from the previous row, its raw value and the
                    // current row. oldRowSum keeps the raw value, because column 0 is overwritten.
                    if (istVolumen && isTabelleNeuGeladen)
                    {
                        if (oldRow != null)
                        {
                            sum = HelperClass.KumuliereZeitschrittwerte(istSekunde, sum, oldRow, oldRowSum, table, true);
                        }

                        oldRowSum = (double)table[0];
                        table[0] = sum;
                        oldRow = table;
                    }
                }
                TimeSpan timeSpan = max.Subtract(min);

                // A range longer than one day adds the day and month to the axis labels; otherwise
                // only the time is shown.
                if (timeSpan.TotalDays > 1)
                {
                    c1Chart1.AxisX.Format = "dd.MM. HH:mm ";
                }
                else
                {
                    c1Chart1.AxisX.Format = "HH:mm";
                }
                xMinimum = min;
                xMaximum = max;
            }
            else
            {
                // Numeric x axis: the minimum and maximum cover every table, and for "Sum" each
                // table starts its own running total at 0.
                double min = (double)currentTables[0].Rows[0][1];
                double max = min;

                foreach (DataTable table in currentTables)
                {
                    sum = 0;
                    foreach (DataRow row in table.Rows)
                    {
                        double tmp = (double)row[1];
                        if (tmp > max) max = tmp;
                        if (tmp < min) min = tmp;

                        // isTabelleNeuGeladen
                        // Das A und O... damit die Tabellen nur einen Wert hinzubekommen, wenn diese auch neu geladen wurden.
                        // Sonst werden ansonsten die Werte immer wieder aufaddiert, wenn auf den Button geklickt wird...
                        if (istSumme && isTabelleNeuGeladen)
                        {
                            sum = sum + (double)row[0];
                            row[0] = sum;
                        }
                    }
                }

                xMinimum = min;
                xMaximum = max;
                c1Chart1.AxisX.Format = "0.###";
            }
            // The y range comes from the first table sorted by column 0 in descending order:
            // maxScale is the first value, and minScale is found by walking back from the last row
            // to the first parsable value. E.g. sorted 4, 1, null gives 4 and 1. If sorting fails,
            // both stay null.
            double? minScale = null;
            double? maxScale = null;


            IEnumerable<DataRow> sorted = null;
            try
            {
                sorted = currentTables[0].Select("", currentTables[0].Columns[0].ColumnName + " desc");
            }
            catch (Exception)
            {
            }
            if (sorted != null && sorted.Any())
            {
                if (DBNull.Value != sorted.First()[0])
                {
                    maxScale = Convert.ToDouble(sorted.First()[0]);
                }

                double tmp = double.NaN;
                if (maxScale.HasValue)
                {
                    tmp = maxScale.Value;
                }

                bool lastSeen = false;
                int counter = 1;

                do
                {
                    if (double.TryParse(sorted.ElementAt(sorted.Count() - (counter++))[0].ToString().Trim(), out tmp)) lastSeen = true;
                } while (!lastSeen && counter < sorted.Count());

                if (tmp != double.NaN) minScale = tmp;
            }

            // A flat curve would have no y range, so ±0.001 is added, e.g. a constant 5 gives an
            // axis from 4.999 to 5.001.
            if (minScale.HasValue && maxScale.HasValue && maxScale.Value == minScale.Value)
            {
                c1Chart1.AxisY.Max = maxScale.Value + 0.001;
                c1Chart1.AxisY.Min = minScale.Value - 0.001;
            }

            // The tables go into the DataSet only when the first one is not there yet, which
            // avoids the DataSet's duplicate-name exception.
            if (!dataset.Tables.Contains(currentTables[0].TableName))
            {
                foreach (DataTable currentTable in this.currentTables)
                {
                    dataset.Tables.Add(currentTable);
                }
            }
            // Rebuilds from scratch: all tags and series are dropped, including constants,
            // cursors' data and inserted series.
            _tags.Clear();
            c1Chart1.Series.Clear();

            int zaehler = 0;
            foreach (DataTable currentTable in this.currentTables)
            {
                C1.Win.Chart.Series seriesN = new C1.Win.Chart.Series();
                seriesN.Style.StrokeWidth = 1;
                seriesN.Style.StrokeColor = _QualitativeColors.GetNextColor();
                seriesN.Name = elementLabel;


                // The first series takes the element label, later ones get a counter, e.g. "S12"
                // and "S12 (2)".
                if (zaehler++ > 0)
                {
                    seriesN.Name += " (" + zaehler.ToString() + ")";
                }

                // The tag records table name, dropdown key, InternerName, element and database;
                // mnuInsertSame_Click and the moving-average check depend on these values.
                var tag = new UcShowGraph_Tag(currentTable.TableName, ganglinie.Key, ganglinie.Value?.Attributes?["InternerName"]?.Value, elementName, elementtypNr, db);
                _tags[seriesN] = tag;

                BindSeriesToTable(seriesN, currentTable);
                c1Chart1.Series.Add(seriesN);
            }
            // Cursors work only on a time axis; AddCursor casts the minimum and maximum to
            // DateTime.
            if (!xIstZahl)
                AddCursor(xMinimum, xMaximum);

            // Each Konstante node becomes a horizontal line: its @Abfrage runs with the element
            // name for "@1", and a non-null result is drawn from the x minimum to the x maximum.
            // The cast requires the database to return a double.
            if (currentGanglinie.Value != null)
            {
                XmlNodeList zusaetzlicheLinien = currentGanglinie.Value.SelectNodes("Konstante");
                if (mitKonstanten && zusaetzlicheLinien != null)
                {
                    listXmlKonstanten = zusaetzlicheLinien;
                }
                else
                {
                    listXmlKonstanten = null;
                }
                // Konstante Linien
                if (listXmlKonstanten != null)
                {
                    foreach (XmlNode node in listXmlKonstanten)
                    {
                        string sql = node.SelectSingleNode("@Abfrage").Value;
                        if (elementName.Length > 0)
                        {
                            sql = sql.Replace("@1", elementName.Replace("'", "''"));
                        }

                        Object sqlErg = datenbank.DB.ReadSingleValue(sql);
                        if (sqlErg != null)
                        {
                            C1.Win.Chart.Series linie = new C1.Win.Chart.Series { ChartType = C1.Chart.ChartType.Line };

                            List<KeyValuePair<Object, double>> newData = new List<KeyValuePair<object, double>>();
                            newData.Add(new KeyValuePair<object, double>(xMinimum, (double)sqlErg));
                            newData.Add(new KeyValuePair<object, double>(xMaximum, (double)sqlErg));

                            linie.BindingX = "Key";
                            linie.Binding = "Value";
                            linie.DataSource = newData;

                            var tag = new UcShowGraph_Tag(null, null, Tag_Konstante);
                            _tags[linie] = tag;

                            linie.Name = node.SelectSingleNode("@Bezeichnung").Value;

                            // Widens the y axis to include the constant. E.g. a minimum of 2 and a
                            // constant of 1 give 0.999, but never a value above minScale; the
                            // maximum is handled the same way upward.
                            if (c1Chart1.AxisY.Min > (double)sqlErg)
                            {
                                double newMin = (double)sqlErg - 0.001;
                                if (minScale.HasValue && newMin > minScale.Value)
                                    newMin = minScale.Value;
                                c1Chart1.AxisY.Min = newMin;
                            }
                            if (c1Chart1.AxisY.Max < (double)sqlErg)
                            {
                                double newMax = (double)sqlErg + 0.001;
                                if (maxScale.HasValue && newMax < maxScale.Value)
                                    newMax = maxScale.Value;
                                c1Chart1.AxisY.Max = newMax;
                            }

                            c1Chart1.Series.Add(linie);
                        }
                    }
                }
            }

            // Updates the delete controls and series names and shows or hides the moving-average
            // button.
            CheckSeriesCount();

            if (_chartWrapperWithScalingEvents == null)
            {
                _chartWrapperWithScalingEvents = new ChartWrapperWithScalingEvents(c1Chart1);
            }
            // Without a maximum the scale falls back to minScale + 1; Reset then applies the range
            // to the chart through the wrapper.
            skalierung = new DiagramScale(xIstZahl, xMinimum, xMaximum, minScale, maxScale ?? (minScale + 1), _chartWrapperWithScalingEvents);
            this.skalierung.Reset();

            // Applies the current checkbox state again, since the chart was rebuilt.
            ToggleStateScrollbar(cboxScrollbar.Checked);
            SetCaption();
            // Numeric charts show raw x values in the tooltip; time charts show a full date and
            // time.
            c1Chart1.ToolTip.Content = xIstZahl ? "{seriesName}\nx = {x}\ny = {y}" : "{seriesName}\nx = {x:dd.MM.yyyy HH:mm}\ny = {y}";
            UpdateCursor();
        }
        /// <summary>
        /// Shows and enables the moving-average button only when at least one series qualifies as a
        /// source.
        /// </summary>
        private void AktualisiereGleitenderMittelwertButton()
        {
            var linien = GetMittelwertQuellserien();
            bool sichtbarkeit = linien.Any();
            btnGleitenderMittelwert.Visible = sichtbarkeit;
            btnGleitenderMittelwert.Enabled = sichtbarkeit;
        }
        /// <summary>
        /// A source series must have a tag with an empty StringTag (so constants, time lines,
        /// measurements and averages are excluded), a curve type that GleitenderMittelwert
        /// supports, and a bound DataTable with at least two columns and one row.
        /// </summary>
        private List<C1.Win.Chart.Series> GetMittelwertQuellserien()
        {
            return c1Chart1.Series.Where(serie => _tags.TryGetValue(serie, out var tag)
                && string.IsNullOrEmpty(tag.StringTag) 
                && GleitenderMittelwert.IstUnterstuetzterGanglinientyp(tag.GanglinienTypInternerName)
                && serie.DataSource is DataTable dt
                && dt.Columns.Count >= 2
                && dt.Rows.Count > 0).ToList();
        }
        /// <summary>
        /// The dialog is a WPF window; WindowInteropHelper makes the WinForms form its owner so
        /// that it stays on top of the form. ShowDialog returns true only on confirmation, and the
        /// window width is in minutes.
        /// </summary>
        private void btnGleitenderMittelwert_Click(object sender, EventArgs e)
        {
            GleitenderMittelwertDialog dialog = new GleitenderMittelwertDialog();
            Form form = FindForm();
            if (form is not null)
            {
                var helper = new System.Windows.Interop.WindowInteropHelper(dialog);
                helper.Owner = form.Handle;
            }
            if (dialog.ShowDialog() == true)
            {
                GleitendenMittelwertEinfuegen(dialog.ViewModel.Fensterweite);
            }
        }
        /// <summary>
        /// Adds one new averaged series for each source series; existing averages are never
        /// sources, so averages are not averaged again.
        /// </summary>
        private void GleitendenMittelwertEinfuegen(double fensterweiteMinuten)
        {
            var quellserien = GetMittelwertQuellserien();
            if (quellserien.Count == 0)
                return;
            foreach (var serie in quellserien)
            {
                // Tabelle sammeln
                DataTable quelltabelle = (DataTable)serie.DataSource;
                // DBNull values become null, so gaps reach GleitenderMittelwert.Berechnen as
                // missing values rather than zeros.
                List<KeyValuePair<DateTime, double?>> quelldaten = new(quelltabelle.Rows.Count);
                foreach (DataRow zeile in quelltabelle.Rows)
                {
                    var zeit = EvdaniaDateTimeConverter.ToDateTime(zeile[1]);
                    var wert = zeile.IsNull(0) ? (double?)null : Convert.ToDouble(zeile[0]);
                    quelldaten.Add(new(zeit, wert));
                }

                // gleitenden Mittelwert berechnen
                IReadOnlyList<KeyValuePair<DateTime, double?>> mittelwertdaten = GleitenderMittelwert.Berechnen(quelldaten, TimeSpan.FromMinutes(fensterweiteMinuten));

                // neue Tabelle erstellen, damit die geclusterte Darstellung wie erwartet funktioniert
                DataTable neueTabelle = new DataTable();
                // The new table keeps the source's column names and captions but forces double and
                // DateTime types, in the y-then-x order that BindSeriesToTable expects.
                DataColumn yspalte = neueTabelle.Columns.Add(quelltabelle.Columns[0].ColumnName, typeof(double));
                DataColumn xspalte = neueTabelle.Columns.Add(quelltabelle.Columns[1].ColumnName, typeof(DateTime));
                yspalte.Caption = quelltabelle.Columns[0].Caption;
                xspalte.Caption = quelltabelle.Columns[1].Caption;
                foreach (KeyValuePair<DateTime, double?> messung in mittelwertdaten)
                {
                    var newRow = neueTabelle.NewRow();
                    // Results are rounded to three decimals, e.g. 1.23456 becomes 1.235; null
                    // results stay DBNull.
                    newRow[0] = messung.Value is null ? DBNull.Value : Math.Round(messung.Value.Value, 3);
                    newRow[1] = messung.Key;
                    neueTabelle.Rows.Add(newRow);
                }

                // Tabelle zum DataSet hinzufügen
                string tableName;
                // Tries "MovingAverage_n" with the shared counter until the DataSet has no table
                // of that name, so executeDelete can later remove exactly this table.
                do
                {
                    tableName = "MovingAverage_" + CounterIntern++;
                }
                while (dataset.Tables.Contains(tableName));
                neueTabelle.TableName = tableName;
                dataset.Tables.Add(neueTabelle);

                // Serie erstellen und an Tabelle binden
                C1.Win.Chart.Series neueSerie = new C1.Win.Chart.Series();
                neueSerie.Style.StrokeWidth = 1;
                neueSerie.Style.StrokeColor = _QualitativeColors.GetNextColor();
                string quellserienname = serie.Name ?? quelltabelle.TableName;
                // The legend name comes from a resource format filled with the source series name,
                // or its table name, and the window width.
                neueSerie.Name = string.Format(CultureInfo.CurrentCulture, Resources.ResourceManager.GetString("GleitenderMittelwertSerienname", Resources.Culture), quellserienname, fensterweiteMinuten);
                // Uses the source's y axis, so the average is drawn against the same unit as its
                // source.
                neueSerie.AxisY = serie.AxisY;
                BindSeriesToTable(neueSerie, neueTabelle);

                // Tag mit Zusatzinformationen erstellen
                var tag = new UcShowGraph_Tag(tableName, datenbank, Tag_GleitenderMittelwert);
                _tags[neueSerie] = tag;

                c1Chart1.Series.Add(neueSerie);
            }

            // Updates the x format, delete controls and legend names, then the zoom extent and
            // cursors for the added series.
            SetAxisXAnnoFormat();
            CheckSeriesCount();
            _zoomHelper?.SetFullExtent();
            UpdateCursor();
        }

        /// <summary>
        /// Creates the cursor helpers again for each display; min and max must be boxed DateTime
        /// values, which holds because DisplayGanglinie calls this only for a time x axis.
        /// </summary>
        private void AddCursor(object min, object max)
        {
            if (_chartWrapperWithScalingEvents == null)
            {
                _chartWrapperWithScalingEvents = new ChartWrapperWithScalingEvents(c1Chart1);
            }
            _showGraphCursors = new UCShowGraph_Cursors(_chartWrapperWithScalingEvents, _tags, this);
            _showGraphCursorMenuItems = new UCShowGraph_Cursors_MenuItems(_showGraphCursors, statusDropDownCursorSerie, statusLabelCursor1Aktiv, statusLabelCursor2Aktiv);
            _showGraphCursorMenuItems.CreateMenuItems();
            _showGraphCursorText = new UCShowGraph_CursorText(Chart, _tags, (DateTime)min, (DateTime)max, dataset);
        }

        /// <summary>
        /// Every table in this control follows the same layout: column 1 is the x value, column 0
        /// the y value.
        /// </summary>
        private void BindSeriesToTable(C1.Win.Chart.Series series, DataTable table)
        {
            series.BindingX = table.Columns[1].ColumnName;
            series.Binding = table.Columns[0].ColumnName;

            series.DataSource = table;
        }

        /// <summary>
        /// Builds an axis title: the text comes from the SQLDisplayName query or the DisplayName
        /// attribute, and a unit in brackets comes from UnitReference, else Unit, else the SQLUnit
        /// query. E.g. DisplayName "Abfluss" with Unit "l/s" gives "Abfluss [l/s]", which GetUnit
        /// later reads back.
        /// </summary>
        private String Achsenbeschriftung(XmlNode achseXml)
        {
            string text = "";

            if (achseXml != null)
            {

                XmlNode xAchse = achseXml.SelectSingleNode("SQLDisplayName");
                if (xAchse != null)
                {
                    try
                    {
                        // These title queries run against the viewer's active database rather than
                        // this window's database; a failure is logged and the text stays empty.
                        Object o = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSingleValue(xAchse.InnerText.Replace("@1", elementName.Replace("'", "''")));
                        text = string.Format("{0}", o);
                    }
                    // tritt auf wenn element nicht gefunden wird
                    catch (Exception e)
                    {
                        Logger.Log.Message(e.Message);
                    }
                }
                else
                {
                    text = achseXml.SelectSingleNode("@DisplayName").Value;
                }

                XmlNode tmpXMLNode = achseXml.SelectSingleNode("@UnitReference");
                if (tmpXMLNode != null)
                {
                    UnitReference reference = datenbank.CurrentMode.GetUnitReference(tmpXMLNode.Value);

                    if (reference != null)
                    {
                        text += string.Format(" [{0}]", reference.Text);
                    }
                }
                else
                {
                    tmpXMLNode = achseXml.SelectSingleNode("@Unit");
                    if (tmpXMLNode != null)
                    {
                        text += string.Format(" [{0}]", tmpXMLNode.Value);
                    }
                    else
                    {
                        XmlNode unit = achseXml.SelectSingleNode("SQLUnit");
                        if (unit != null)
                        {
                            try
                            {
                                Object o = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSingleValue(unit.InnerText.Replace("@1", elementName.Replace("'", "''")));
                                text += string.Format(" [{0}]", o);
                            }
                            // tritt auf wenn element nicht gefunden wird
                            catch (Exception e)
                            {
                                Logger.Log.Message(e.Message);
                            }
                        }
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// The cursor series are added only for the export and removed afterwards, so the saved
        /// image shows them without changing the chart.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            // save chart
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                _showGraphCursors?.AddCursorSeriesForSaving();
                using (Stream stream = new FileStream(saveFileDialog1.FileName, FileMode.Create))
                {
                    // Only a file name ending in lowercase ".jpg" is written as JPEG; every other
                    // name, including the dialog's default "wmf" extension, is written as EMF.
                    if (saveFileDialog1.FileName.EndsWith(".jpg"))
                        c1Chart1.SaveImage(stream, ImageFormat.Jpg, c1Chart1.Width, c1Chart1.Height);
                    else
                        c1Chart1.SaveImage(stream, ImageFormat.Emf, c1Chart1.Width, c1Chart1.Height);
                }
                _showGraphCursors?.RemoveCursorSeries();
            }
        }

        /// <summary>
        /// Applies the font and line thickness from the settings to the chart and to every current
        /// series; any error is logged and the remaining settings are skipped.
        /// </summary>
        public void ApplySettings()
        {
            try
            {
                Font font = new Font(ViewerManager.Settings.Diagramme.FontName, ViewerManager.Settings.Diagramme.FontSize, (FontStyle)ViewerManager.Settings.Diagramme.FontStyle);
                int thickness = ViewerManager.Settings.Diagramme.LineThickness;
                c1Chart1.Font = font;

                foreach (C1.Win.Chart.Series currentTable in c1Chart1.Series)
                {
                    currentTable.Style.StrokeWidth = thickness;
                }
            }
            catch (Exception e)
            {
                Logger.Log.Message(e.Message);
            }
        }

        /// <summary>
        /// Like saving, the cursor series are shown only while the image is made; the image size is
        /// the user-defined clipboard size when the settings ask for it, otherwise the chart's own
        /// size.
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            _showGraphCursors?.AddCursorSeriesForSaving();

            if (ViewerManager.Settings.Diagramme.UserDefinedClipboardSize)
            {
                c1Chart1.SaveImage(ViewerManager.Settings.Diagramme.WidthCopyClipboard, ViewerManager.Settings.Diagramme.HeightCopyClipboard);
            }
            else
            {
                c1Chart1.SaveImage(c1Chart1.Width, c1Chart1.Height);
            }

            _showGraphCursors?.RemoveCursorSeries();
        }

        /// <summary>
        /// Replaces the static list with one entry per current table. The table reference is
        /// stored, not a copy; mnuInsert_Click copies it when inserting. regen records whether this
        /// is a step chart, which later decides the direction of a new axis.
        /// </summary>
        private void mnuRemember_Click(object sender, EventArgs e)
        {
            merken = new List<Remember>();
            foreach (DataTable currentTable in this.currentTables)
            {
                Remember buf = new Remember();
                buf.datenbank = datenbank;
                buf.tabelle = currentTable;
                buf.label = this.elementLabel;
                buf.unit = c1Chart1.AxisY.Title;
                buf.regen = c1Chart1.ChartType == C1.Chart.ChartType.Step;
                buf.simulationsbeginn = simulationsbeginn;
                buf.elementName = elementName;
                buf.elementTypNr = elementtypNr;
                buf.ganglinienTypName = currentGanglinie.Key;
                buf.ganglinienTypInternerName = currentGanglinie.Value?.Attributes?["InternerName"]?.Value;
                merken.Add(buf);
            }
        }
        /// <summary>
        /// Returns the text between the first "[" and the last "]", e.g. "Q [l/s]" gives "l/s";
        /// without brackets the result is empty, so all unit-less titles count as the same unit.
        /// </summary>
        private string GetUnit(string text)
        {
            Match m = Regex.Match(text, @"\[(.*)\]");
            if (m.Success)
            {
                return m.Groups[1].Value;
            }

            return String.Empty;
        }
        /// <summary>
        /// Drops the last five characters, removes spaces and turns dots into underscores, e.g.
        /// "Netz 2.abcd" gives "Netz2". The text must have at least five characters.
        /// </summary>
        private string GetTableName(string text)
        {
            return text.Substring(0, text.Length - 5).Replace(" ", "").Replace(".", "_");
        }

        /// <summary>
        /// Inserts every remembered table as a copy under a new name. Each copy gets its own
        /// right-hand axis when no series and not the main axis already shows its unit; otherwise
        /// it shares that axis and widens the scaling. merken must not be null here; the insert
        /// controls are enabled only when it is not null.
        /// </summary>
        private void mnuInsert_Click(object sender, EventArgs e)
        {
            // Both limits start at 0, so the collected range always includes 0, e.g. values from 3
            // to 7 give min 0 and max 7.001.
            double max = 0;
            double min = 0;
            List<C1.Win.Chart.Axis> newAxis = new List<C1.Win.Chart.Axis>();
            foreach (Remember buf in merken)
            {
                // find new name for data table
                string name;
                // The name is the remembered table's name plus the shared counter, tried until the
                // DataSet has no such table.
                do
                {
                    name = buf.tabelle.TableName + "_" + CounterIntern++;
                } while (dataset.Tables.Contains(name));

                // copy datatable
                DataTable dt = buf.tabelle.Copy();

                try
                {
                    // find min and max value
                    DataRow[] sorted = dt.Select("", dt.Columns[0].ColumnName + " desc");

                    if (sorted.Any())
                    {
                        max = Math.Max(max, Convert.ToDouble(sorted.First()[0]) + 0.001);
                        min = Math.Min(min, Convert.ToDouble(sorted.ElementAt(sorted.Count() - 1)[0]));
                    }

                }
                catch (Exception)
                {

                }

                // move time to fit new timeline
                bool ueberlagert = false;
                // With time overlay on, the copy's times are shifted so its simulation start lines
                // up with this window's start.
                if (cbZeitUeberlagern.Checked)
                {
                    ueberlagert = StartzeitpunktUeberlagern(dt, buf.simulationsbeginn, simulationsbeginn);
                }

                // set datatable name
                dt.TableName = name;

                dataset.Tables.Add(dt);

                C1.Win.Chart.Series tmp = new C1.Win.Chart.Series();
                tmp.Style.StrokeWidth = 1;
                // The newline separates label and unit in the legend, and it stops
                // CheckSeriesCount from appending this window's y title.
                tmp.Name = buf.label + "\n" + buf.unit;

                if (ueberlagert)
                {
                    tmp.Name += string.Format(Resources.GanglinienStartzeitpunktVerschoben, buf.simulationsbeginn.ToString());
                }

                BindSeriesToTable(tmp, dt);

                string newUnit = GetUnit(buf.unit);
                // Looks for a series whose own axis shows the same unit; a series drawn on the
                // main axis has no AxisY of its own and is not found here.
                C1.Win.Chart.Series serieMitEinheit = c1Chart1.Series.FirstOrDefault(s => s != null && s.AxisY != null &&
                    !String.IsNullOrEmpty(s.AxisY.Title) && GetUnit(s.AxisY.Title) == newUnit);

                // if unit cant be found in already created new axis nor on the main axis
                if (serieMitEinheit == null && newUnit != GetUnit(c1Chart1.AxisY.Title))
                {
                    // New right-hand axis for an unknown unit; its direction follows regen, so a
                    // remembered rain chart keeps its reversed axis.
                    tmp.AxisY = new C1.Win.Chart.Axis()
                    {
                        AxisLine = true,
                        Title = buf.unit,
                        Reversed = buf.regen,
                        Position = C1.Chart.Position.Right
                    };
                    tmp.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
                    tmp.AxisY.Style.StrokeWidth = 2;
                    tmp.AxisY.MinorTickMarks = C1.Chart.TickMark.Outside;
                    tmp.AxisY.MajorTickMarks = C1.Chart.TickMark.Outside;
                    newAxis.Add(tmp.AxisY);
                }
                else
                {
                    // A shared unit either reuses that series' axis or, when the unit matches the
                    // main axis, leaves AxisY unset so the main axis applies; the scaling then
                    // grows to include the table.
                    if (serieMitEinheit != null)
                    {
                        tmp.AxisY = serieMitEinheit.AxisY;
                    }
                    dictUnits.Add(name, buf.unit);
                    SetSkalierung(dt);
                }

                UcShowGraph_Tag tag = new UcShowGraph_Tag(name, buf.ganglinienTypName, buf.ganglinienTypInternerName
                    , buf.elementName, buf.elementTypNr, buf.datenbank);
                _tags[tmp] = tag;
                c1Chart1.Series.Add(tmp);

                SetAxisXAnnoFormat();
                CheckSeriesCount();
            }
            setFunctionsEnabled();

            // prüfe ob die geplotteten Ganglinien die gleiche achsenausrichtung haben
            // ansonsten verdoppel die Achsenlänge und füge neue anfänge und enden ein,
            // um eine gleiche Grafik zu erstellen
            foreach (var achse in newAxis)
            {
                // For the first added axis whose direction differs from the main axis: that axis'
                // maximum becomes twice the collected range, and the main axis' maximum grows by
                // its own range. E.g. a main axis 0..10 becomes 0..20, and inserted values 0..5
                // give a maximum of 10.002.
                if (c1Chart1.AxisY.Reversed != achse.Reversed && !String.IsNullOrEmpty(achse.Title) && !verdoppelt)
                {
                    if (achse.Reversed)
                    {

                        // 2 * (ganglinie a - ganglinie b)
                        achse.Max = 2 * (max - min);
                        c1Chart1.AxisY.Max += c1Chart1.AxisY.Max - c1Chart1.AxisY.Min;
                    }
                    else
                    {
                        achse.Max = 2 * (max - min);
                        c1Chart1.AxisY.Max += c1Chart1.AxisY.Max - c1Chart1.AxisY.Min;
                    }
                    verdoppelt = true;
                }
            }

            // Requires the zoom helper created in UcShowGraph_Load.
            _zoomHelper.SetFullExtent();
            UpdateCursor();
        }

        private void mnuAktion_DropDownOpening(object sender, EventArgs e)
        {
            setFunctionsEnabled();
        }

        /// <summary>
        /// Recomputes which insert actions are possible; it runs whenever the action menu opens,
        /// the mouse enters the toolbar, after inserts and deletes, and on Load, so the clipboard
        /// and database checks stay current.
        /// </summary>
        private void setFunctionsEnabled()
        {
            if (merken != null)
            {
                mnuInsert.Enabled = true;
                btnEinfügen.Enabled = true;
            }
            else
            {
                mnuInsert.Enabled = false;
                btnEinfügen.Enabled = false;
            }

            // Clipboard insert needs CSV-format data; mnuInsertClipboard_Click also expects a
            // semicolon separator.
            if (Clipboard.ContainsData(DataFormats.CommaSeparatedValue))
            {
                mnuInsertClipboard.Enabled = true;
                btnEinfügenZwischenabl.Enabled = true;
            }
            else
            {
                mnuInsertClipboard.Enabled = false;
                btnEinfügenZwischenabl.Enabled = false;
            }

            // The measurement item is enabled when the definition's SQLMessdaten query returns
            // rows for this element; this method only ever enables it. The query runs each time
            // the method does.
            if (currentGanglinie.Value != null)
            {
                XmlNode sqlMessdaten = currentGanglinie.Value.SelectSingleNode("SQLMessdaten");
                if (sqlMessdaten != null)
                {
                    String s = sqlMessdaten.InnerText;
                    s = s.Replace("@1", elementName.Replace("'", "''"));
                    using (DbDataReader messdatenReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(s))
                    {
                        if (messdatenReader.HasRows)
                        {
                            this.messdatenEinfügenToolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }

            // Inserting the same curve needs more than one open database and fewer counted curves
            // than databases, e.g. two databases and two curves disable it.
            if (currentGanglinie.Value != null && ViewerManager.Manager.DatenbankListe.Count > 1 && AnzahlGanglinien < ViewerManager.Manager.DatenbankListe.Count)
            {
                mnuInsertSame.Enabled = true;
                btnInsertSame.Enabled = true;
            }
            else
            {
                mnuInsertSame.Enabled = false;
                btnInsertSame.Enabled = false;
            }

            // Time overlay is offered only when some insert is possible and either the remembered
            // curves include a simulation start different from this window's, or insert-same is
            // possible.
            bool v = mnuInsert.Enabled || mnuInsertClipboard.Enabled || mnuInsertSame.Enabled;
            bool enableZeitShift = false;
            if (v && (merken != null))
            {
                List<DateTime> beginne = new List<DateTime>();
                beginne.Add(simulationsbeginn);
                foreach (UcShowGraph.Remember item in merken)
                {
                    if (!beginne.Contains(item.simulationsbeginn))
                    {
                        beginne.Add(item.simulationsbeginn);
                    }
                }
                if (beginne.Count > 1)
                {
                    enableZeitShift = true;
                }
            }
            if(!enableZeitShift && this.mnuInsertSame.Enabled)
            {
                enableZeitShift = true;
            }
            bool visible = v & enableZeitShift;
            cbZeitUeberlagern.Enabled = visible;
            mnuZeitUeberlagern.Enabled = visible;
        }

        /// <summary>
        /// Counts the real curves: all series minus untagged ones, clipboard tables ("Data" names),
        /// constants, moving averages, measurements and the extra SQL2 tables. E.g. main curve, one
        /// constant and one curve from another database give 3 - 1 = 2.
        /// </summary>
        private int AnzahlGanglinien
        {
            get
            {
                int zahl = c1Chart1.Series.Count;

                // Zusätzliche Linien, die vom System eingetragen worden sind, wie aktuelle Linie, Konstanten, Messdaten usw
                foreach (C1.Win.Chart.Series item in c1Chart1.Series)
                {
                    if (!_tags.ContainsKey(item)) zahl--;
                    else if (GetTableName(item)?.StartsWith("Data") == true) zahl--;
                    else if (GetStringTag(item)?.Equals(Tag_Konstante) == true) zahl--;
                    else if (GetStringTag(item)?.Equals(Tag_GleitenderMittelwert) == true) zahl--;
                    else if (GetStringTag(item)?.Equals(Tag_Messdaten) == true) zahl--;
                }

                zahl -= reduziereAnzGanglinien;

                return zahl;
            }
        }

        /// <summary>
        /// Pastes a semicolon-separated table from the clipboard. The header line names the y
        /// column first and the x column second, while every data line is read as date first, then
        /// value. Any read error shows the Zwischenablage message and adds nothing.
        /// </summary>
        private void mnuInsertClipboard_Click(object sender, EventArgs e)
        {
            DataTable dt;
            String name;
            C1.Win.Chart.Series tmp;

            try
            {
                // Read data from Clipboard
                CSVReaderMitException input = new CSVReaderMitException(Clipboard.GetData(DataFormats.CommaSeparatedValue) as MemoryStream);
                input.Separator = Evdania.IO.BaseCSVReader.SeparatorType.Semicolon;
                dt = new DataTable();
                string columnNameY = input.ReadString();
                string columnNameX = input.ReadString();
                // first line is title
                input.NextLine();

                // add all headers
                dt.Columns.Add(columnNameY, typeof(double));
                dt.Columns.Add(columnNameX, typeof(DateTime));

                // reading data in columns
                while (!input.EndOfStream)
                {
                    DateTime dat = input.ReadDateTime();
                    double val = input.ReadDouble();
                    DataRow datenzeile = dt.NewRow();
                    datenzeile[0] = val;
                    datenzeile[1] = dat;
                    dt.Rows.Add(datenzeile);
                    input.NextLine();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.Zwischenablage);
                return;
            }

            // get new table name
            do
            {
                // "Data_" table names are what AnzahlGanglinien uses to leave clipboard series out
                // of the curve count.
                name = "Data_" + CounterIntern++;
            } while (dataset.Tables.Contains(name));

            dt.TableName = name;

            dataset.Tables.Add(dt);

            tmp = new C1.Win.Chart.Series();
            tmp.Style.StrokeWidth = 1;
            // The legend number comes from its own static counter, independent of the table name,
            // so the first paste is "Data_1".
            tmp.Name = "Data_" + (++CounterDataClipbrd);


            var tag = new UcShowGraph_Tag(name, null, null);
            _tags[tmp] = tag;

            BindSeriesToTable(tmp, dt);
            c1Chart1.Series.Add(tmp);

            // Widens the scaling so the pasted values and times are inside the visible range.
            SetSkalierung(dt);

            SetAxisXAnnoFormat();
            CheckSeriesCount();
            setFunctionsEnabled();

            _zoomHelper.SetFullExtent();
            UpdateCursor();
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.GanglinienWeiterverwenden);
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            executeDelete();
            setFunctionsEnabled();
        }

        /// <summary>
        /// Removes the series that is selected in the chart. The _tags entry and the DataSet table
        /// are also removed for moving-average series only; for all other series both stay.
        /// </summary>
        private void executeDelete()
        {
            if (c1Chart1.SelectedSeries != null)
            {
                C1.Win.Chart.Series series = c1Chart1.SelectedSeries;
                // The tag must be read before removal; afterwards the table name is still needed
                // to drop the average's table.
                bool istGleitenderMittelwert = GetStringTag(series) != null && GetStringTag(series).Equals(Tag_GleitenderMittelwert);
                string tableName = istGleitenderMittelwert ? GetTableName(series) : null;
                // The selection is cleared before the series is removed from the collection.
                c1Chart1.SelectedSeries = null;
                c1Chart1.Series.Remove(series);

                if (istGleitenderMittelwert)
                {
                    _tags.Remove(series);
                    // zugehörige Tabelle im gleitenden Mittelwert entfernen
                    if (!String.IsNullOrEmpty(tableName) && dataset.Tables.Contains(tableName))
                    {
                        dataset.Tables.Remove(tableName);
                    }
                }
                CheckSeriesCount();
                UpdateCursor();
            }

            // SetAxisXAnnoFormat calls First() on the series collection, which throws once no
            // series is left; the empty catch absorbs that.
            try
            {
                SetAxisXAnnoFormat();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Deleting needs at least two series, so the last series can never be deleted. With two or
        /// more, every name without a newline gets "\n" plus the y title, e.g. "S12" becomes
        /// "S12\nWasserstand [m]".
        /// </summary>
        private void CheckSeriesCount()
        {
            // enable or disable delete item
            if (c1Chart1.Series.Count <= 1)
            {
                mnuDelete.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
            {
                mnuDelete.Enabled = true;
                btnDelete.Enabled = true;
                // set name
                string title = c1Chart1.AxisY.Title;
                foreach (var item in c1Chart1.Series)
                {
                    if (item.Name == null)
                    {
                        item.Name = title;
                    }
                    else if (!item.Name.Contains('\n'))
                    {
                        item.Name += "\n" + title;
                    }
                }
            }
            AktualisiereGleitenderMittelwertButton();
        }

        /// <summary>
        /// Shows the selected series as a table, or the only series when the curve has a single
        /// table. The table name comes from the tag, with the string tag as fallback, so a constant
        /// line gives "KonstanteLinie" and a message instead of a table.
        /// </summary>
        private void mnuTable_Click(object sender, EventArgs e)
        {
            C1.Win.Chart.Series dt = c1Chart1.SelectedSeries;
            if (dt == null && currentTables.Count == 1)
            {
                dt = c1Chart1.Series[0];
            }
            if (dt != null)
            {
                String tableName;
                if (string.IsNullOrEmpty(GetTableName(dt)))
                {
                    tableName = GetStringTag(dt);
                }
                else
                {
                    tableName = GetTableName(dt);
                }

                // If user clicks on a curve, that was supplied with a datatable, show table
                if (!string.IsNullOrEmpty(tableName) && dataset.Tables.Contains(tableName))
                {
                    // Time tables are converted with readable times; numeric tables are copied as
                    // they are, so editing in the table window never changes the bound data.
                    DataTable copy = xIstZahl ? dataset.Tables[tableName].Copy() : GetDateTimeFormattedDataTable(dataset.Tables[tableName]);
                    string currentTableName = dt.Name.Replace('\n', ' ');
                    new FrmShowTable(copy, this.Text + " (" + currentTableName + ")", "").Show();
                }
                else if (String.Equals(tableName, Tag_Konstante, StringComparison.Ordinal))
                {
                    MessageBox.Show(Resources.GanglinieKeineKonstantenTabelle);
                }
            }
            else
            {
                MessageBox.Show(Resources.GanglinieSelektieren);
            }
        }

        /// <summary>
        /// Wandelt aus der bestehenden Tabelle eine neue Tabelle. 
        /// Statt des int-Wert für die zeit wir ein DateTime in die Tabelle geschrieben, damit in Excel die Zeit als Zeit angezeigt wird.
        /// </summary>
        /// <param name="source">Die ursprüngliche Tabelle mit int-Werten für die Zeit.</param>
        /// <returns>Die angepaßte Tabelle mit Zeitwerten.</returns>
        private DataTable GetDateTimeFormattedDataTable(DataTable source)
        {
            // Column 0 keeps its type; column 1 is forced to DateTime, and each x value is
            // converted with EvdaniaDateTimeConverter.
            DataTable copy = new DataTable();
            copy.Columns.Add(source.Columns[0].ColumnName, source.Columns[0].DataType);
            copy.Columns.Add(source.Columns[1].ColumnName, typeof(DateTime));

            foreach (DataRow row in source.Rows)
            {
                DateTime date = EvdaniaDateTimeConverter.ToDateTime(row[1]);

                DataRow newRow = copy.NewRow();
                newRow[0] = row[0];
                newRow[1] = date;

                copy.Rows.Add(newRow);
            }

            return copy;
        }

        /// <summary>
        /// Adds the current curve from every other open database. It first renames this curve's own
        /// series after their database, then looks up the curve with the same InternerName in each
        /// database's mode and inserts it. Measurement databases are handled last, with a time
        /// window taken from the others.
        /// </summary>
        private void mnuInsertSame_Click(object sender, EventArgs e)
        {
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;

            List<DatenbankManager> OwnDatenbankenGesetzt = new List<DatenbankManager>();
            Dictionary<DatenbankManager, int> indices = new Dictionary<DatenbankManager, int>();
            // Collects the databases already shown for this element and curve type so they are
            // skipped, and renames untagged-string series to their database base name with a
            // per-database index, e.g. "Netz" and "Netz (1)".
            foreach (C1.Win.Chart.Series item in c1Chart1.Series)
            {
                if (String.IsNullOrEmpty(GetTableName(item))) continue;

                _tags.TryGetValue(item, out var tag);

                if (tag != null)
                {
                    if (tag.ElementName == elementName && tag.ElementTypNr == elementtypNr && tag.GanglinienTypName == currentGanglinie.Key)
                    {
                        if (tag.DatenbankManager != null && !OwnDatenbankenGesetzt.Contains(tag.DatenbankManager))
                        {
                            OwnDatenbankenGesetzt.Add(tag.DatenbankManager);
                        }
                    }

                    // Schritt eins, die Namen der bestehenden Ganglinien von den Variablennamen in DB-Namen konvertieren
                    if (String.IsNullOrEmpty(tag.StringTag) && tag.DatenbankManager != null)
                    {
                        item.Name = GetTableName(tag.DatenbankManager.Basename);

                        if (!indices.ContainsKey(tag.DatenbankManager)) indices.Add(tag.DatenbankManager, 0);
                        if (indices[tag.DatenbankManager] > 0)
                        {
                            item.Name += " (" + indices[tag.DatenbankManager] + ")";
                        }
                        indices[tag.DatenbankManager] += 1;
                    }
                }
            }

            // Für die Messdatenganglinie z.B. benötigt man den Zeitraum.
            DateTime dtAnfang = DateTime.MaxValue;
            // dtAnfang becomes the earliest simulation start among the non-measurement databases
            // and dtEnde the latest inserted time; together they bound the measurement query.
            DateTime dtEnde = DateTime.MinValue;
            List<DatenbankManager> messdatenDBen = new List<DatenbankManager>();

            string dbProgramNameBefore = String.Empty;
            string sql = String.Empty;
            string messdatenSql = String.Empty;

            foreach (DatenbankManager dbManager in ViewerManager.Manager.datenbankListe)
            {
                // except own datenbank
                bool ownDb = dbManager.Dateiname.Equals(dbPfadDateiname);
                // or the originating dbs (the ones we have inserted graphs from, they have been inserted already)
                bool isSameDb = OwnDatenbankenGesetzt.Contains(dbManager);
                // Skips this window's own database and databases already represented in the chart.
                if (ownDb || isSameDb)
                {
                    continue;
                }

                // Databases whose program name is "MESSDATEN" or "EXTRAN" count as measurement
                // sources and are deferred.
                bool istMessdaten = dbManager.CurrentMode.Programmname.Equals("MESSDATEN")
                                    || dbManager.CurrentMode.Programmname.Equals("EXTRAN");

                if (!istMessdaten)
                {
                    if (dbManager.Simulationsbeginn < dtAnfang)
                    {
                        dtAnfang = dbManager.Simulationsbeginn;
                    }
                }

                // The SQL is looked up again only when the program name differs from the previous
                // database's, so consecutive databases of the same program reuse it.
                if (dbProgramNameBefore != dbManager.CurrentMode.Programmname)
                {
                    sql = String.Empty;
                    XmlNodeList glNodeList = dbManager.CurrentMode.XmlGanglinien;
                    if (glNodeList != null)
                    {
                        foreach (XmlNode targetGLNode in glNodeList)
                        {
                            // Matching is by InternerName between this window's definition and the
                            // target mode's curve definitions.
                            String sourceGL = currentGanglinie.Value.Attributes["InternerName"].Value;
                            String targetGL = targetGLNode.Attributes["InternerName"].Value;

                            if (sourceGL.Equals(targetGL))
                            {
                                // Gleiche Ganglinie in der Targetdatenbank gefunden (z.B. Hauptsammler)
                                sql = GetSQLString(new KeyValuePair<string, XmlNode>(currentGanglinie.Key, targetGLNode));
                                if (!istMessdaten)
                                {
                                    break;
                                }

                                // For a measurement database the same SQL is also kept as the
                                // measurement query.
                                messdatenSql = sql;
                                break;
                            }
                        }
                    }

                    dbProgramNameBefore = dbManager.CurrentMode.Programmname;
                }
                // A database without a matching curve is skipped.
                if (String.IsNullOrEmpty(sql))
                {
                    continue;
                }

                if (!istMessdaten)
                {
                    // DoInsertSameEineDb returns the latest inserted time, or DateTime.MinValue
                    // when the query returned no rows; the message is shown only for a time x
                    // axis.
                    DateTime tmp = DoInsertSameEineDb(sql, dbManager);
                    if (!xIstZahl && (tmp == DateTime.MinValue))
                    {
                        MessageBox.Show(Resources.KeineDaten);
                    }
                    if (tmp > dtEnde)
                    {
                        dtEnde = tmp;
                    }
                }
                else
                {
                    // Messdaten soll nicht gleich eingefügt werden (aufgrund der sonstigen enormen Ressourcennutzung)
                    messdatenDBen.Add(dbManager);
                }
            }

            // Without any inserted time, the end of the window falls back to the largest x value
            // of the first series, converted from its OLE Automation date value.
            if (dtEnde == DateTime.MinValue)
            {
                double[] xWerte = c1Chart1.Series[0].GetValues(1);
                if (xWerte != null && xWerte.Any())
                    dtEnde = DateTime.FromOADate(xWerte.Max());
            }

            // When no measurement SQL has been found yet, the curve is looked up by InternerName
            // among the Netzansicht Knoten diagrams, then the Kanten diagrams, and its SQL2 is
            // filled with "@3" and "@4" from the time window. Once found, the query is reused for
            // later measurement databases.
            foreach (DatenbankManager dbManager in messdatenDBen)
            {
                if (String.IsNullOrEmpty(messdatenSql))
                {
                    String tmpMessdaten;
                    String tmpMessdatenSQLTabelle = currentGanglinie.Value.Attributes["InternerName"].Value;
                    XmlNode tmpMessdatenSQLGanglinie = null;
                    XmlNode tmpMessdatenViewdef = dbManager.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
                    bool tmpBIstKnoten = false;
                    foreach (XmlNode node in tmpMessdatenViewdef.SelectNodes("Knoten/Diagramm"))
                    {
                        string innererName = node.SelectSingleNode("@InternerName").Value;
                        if (innererName.Equals(tmpMessdatenSQLTabelle))
                        {
                            tmpMessdatenSQLGanglinie = dbManager.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", innererName));
                            tmpBIstKnoten = true;
                            break;
                        }
                    }
                    if (!tmpBIstKnoten)
                    {
                        foreach (XmlNode node in tmpMessdatenViewdef.SelectNodes("Kanten/Diagramm"))
                        {
                            string innererName = node.SelectSingleNode("@InternerName").Value;
                            if (innererName.Equals(tmpMessdatenSQLTabelle))
                            {
                                tmpMessdatenSQLGanglinie = dbManager.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", innererName));
                                break;
                            }
                        }
                    }
                    if (tmpMessdatenSQLGanglinie != null)
                    {
                        tmpMessdaten = GetSQLStringMessdaten(new KeyValuePair<string, XmlNode>("", tmpMessdatenSQLGanglinie), dtAnfang, dtEnde);
                        messdatenSql = tmpMessdaten;
                    }
                }
                if (!String.IsNullOrEmpty(messdatenSql) && (DoInsertSameEineDb(messdatenSql, dbManager) == DateTime.MinValue))
                {
                    MessageBox.Show(Resources.KeineDaten);
                }
            }

            // Damit evtl. eine Darstellung des Titels in der Exportdatei von gleitender Ganglinie realisiert werden kann
            c1Chart1.Header.Content = this.Text;
            setFunctionsEnabled();
            _zoomHelper.SetFullExtent();

            ViewerManager.Manager.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Reads only the first row of the query: column 0 names the series, and column 4 holds a
        /// blob that ZeitreiheDO decodes into times and nullable values. Points outside the first
        /// series' time range are dropped, and nothing is added when no row or no point remains.
        /// </summary>
        private void DoInsertMessdaten(String sql, DatenbankManager db)
        {
            DataTable dt = new DataTable();
            DataColumn X = dt.Columns.Add("X", typeof(double));
            // Binding goes by position, not by name: column 1 "Y" holds the times and is bound to
            // x, and column 0 "X" holds the values and is bound to y.
            DataColumn Y = dt.Columns.Add("Y", typeof(DateTime));

            using (DbDataReader mdReader = db.DB.ReadSelect(sql))
            {
                if (mdReader == null || !mdReader.Read())
                {
                    return;
                }
                String MeasurementDescEN = mdReader.GetString(0);
                mdReader.GetInt32(1);
                EvdaniaDateTimeConverter.GetDateTimeEvdania(mdReader, 2);
                EvdaniaDateTimeConverter.GetDateTimeEvdania(mdReader, 3);

                List<EvdaniaKeyValuePair<DateTime, double?>> messdaten = ZeitreiheDO.ConvertByteArrayToDataSeries(mdReader.GetValue(4) as byte[]);
                DateTime berichtStart = DateTime.FromOADate(c1Chart1.Series[0].GetValues(1).Min());
                DateTime berichtEnde = DateTime.FromOADate(c1Chart1.Series[0].GetValues(1).Max());

                messdaten = messdaten.Where(kvp => kvp.Key >= berichtStart && kvp.Key <= berichtEnde).ToList();

                if (messdaten.Any())
                {
                    foreach (var messung in messdaten)
                    {
                        DataRow row = dt.NewRow();
                        row[Y] = messung.Key;
                        // A null measurement leaves the value cell as DBNull, so the point is a
                        // gap rather than zero.
                        if (messung.Value != null) row[X] = (double)messung.Value;
                        dt.Rows.Add(row);
                    }
                }
                else return;

                C1.Win.Chart.Series seriesN = new C1.Win.Chart.Series();
                seriesN.Style.StrokeWidth = 1;
                seriesN.Name = MeasurementDescEN;

                BindSeriesToTable(seriesN, dt);
                c1Chart1.Series.Add(seriesN);

                SetSkalierung(dt);

                UcShowGraph_Tag tag = new UcShowGraph_Tag(null, null, Tag_Messdaten);
                _tags[seriesN] = tag;

                SetAxisXAnnoFormat();
                CheckSeriesCount();
                UpdateCursor();
            }
        }

        /// <summary>
        /// Finds the table's y minimum and maximum and extends the current x limits by its times.
        /// The "as double?" cast skips DBNull and every non-double value. For a numeric x axis the
        /// current limits are passed on unchanged.
        /// </summary>
        private void SetSkalierung(DataTable dt)
        {
            double? maxValue = null;
            double? minValue = null;

            var newMaxX = c1Chart1.AxisX.Max;
            var newMinX = c1Chart1.AxisX.Min;

            foreach (DataRow row in dt.Rows)
            {
                var rowYValue = row[0] as double?;

                if (!maxValue.HasValue) maxValue = rowYValue;
                else if (rowYValue.HasValue) maxValue = Math.Max(maxValue.Value, rowYValue.Value);

                if (!minValue.HasValue) minValue = rowYValue;
                else if (rowYValue.HasValue) minValue = Math.Min(minValue.Value, rowYValue.Value);

                if (!xIstZahl)
                {
                    var rowXValue = ((DateTime)row[1]).ToOADate();
                    if (rowXValue > newMaxX)
                        newMaxX = rowXValue;

                    if (rowXValue < newMinX)
                        newMinX = rowXValue;
                }
            }
            SetSkalierung(maxValue, minValue, newMaxX, newMinX);
        }

        /// <summary>
        /// The y range only grows: the new limits are merged with the scale's current data range,
        /// e.g. a current 0..10 and a table -2..5 give -2..10. The x limits are replaced, and Reset
        /// applies the result when any value was given.
        /// </summary>
        private void SetSkalierung(double? maxValue, double? minValue, double? maxXValue, double? minXValue)
        {
            double actualMin = xIstZahl ? skalierung.ScaleDouble.RangeY.MinData : skalierung.ScaleDateTime.RangeY.MinData;
            double actualMax = xIstZahl ? skalierung.ScaleDouble.RangeY.MaxData : skalierung.ScaleDateTime.RangeY.MaxData;

            if (minValue.HasValue) { skalierung.YMin = Math.Min(minValue.Value, actualMin); }
            if (maxValue.HasValue) { skalierung.YMax = Math.Max(maxValue.Value, actualMax); }
            if (maxXValue.HasValue) { skalierung.XMax = maxXValue.Value; }
            if (minXValue.HasValue) { skalierung.XMin = minXValue.Value; }

            if (minValue.HasValue || maxValue.HasValue || maxXValue.HasValue || minXValue.HasValue) skalierung.Reset();
        }

        /// <summary>
        /// Decodes a blob that starts with an Int32 row count. The layout follows from the total
        /// length: 17 bytes per row plus 4 means time, presence flag and value; 16 per row plus 8
        /// means time and value, with double.MinValue as missing; anything else means time and
        /// value, with negatives as missing.
        /// </summary>
        private List<EvdaniaKeyValuePair<DateTime, double?>> ConvertByteArrayToSeries(byte[] byteArray)
        {
            MemoryStream inputStream = new(byteArray);
            BinaryReader binaryReader = new BinaryReader(inputStream);
            long iLength = inputStream.Length;
            List<EvdaniaKeyValuePair<DateTime, double?>> result = new List<EvdaniaKeyValuePair<DateTime, double?>>();

            int iAnzahlDatenzeilen = binaryReader.ReadInt32();
            int iLayout = 0;
            if (iLength == ((17 * iAnzahlDatenzeilen) + 4))
            {
                iLayout = 1;
            }
            else if (iLength == ((16 * iAnzahlDatenzeilen) + 8))
            {
                iLayout = 2;
            }
            else
            {
                iLayout = 0;
            }
            // With four rows both length formulas give 72 bytes, so a trailing Int32 equal to the
            // count decides for the second layout; the stream position is restored afterwards.
            if (iAnzahlDatenzeilen == 4 && iLayout == 1)
            {
                long posBevorSpringen = inputStream.Position;
                inputStream.Position = iLength - 4L;
                if (binaryReader.ReadInt32() == iAnzahlDatenzeilen)
                {
                    iLayout = 2;
                }
                inputStream.Position = posBevorSpringen;
            }

            for (int i = 0; i < iAnzahlDatenzeilen; i++)
            {
                switch (iLayout)
                {
                    case 0:
                        {
                            EvdaniaKeyValuePair<DateTime, double?> zw = new EvdaniaKeyValuePair<DateTime, double?>(DateTime.FromBinary(binaryReader.ReadInt64()),
                                binaryReader.ReadDouble());
                            if ((zw.Value != null) && (zw.Value < 0d))
                            {
                                zw.Value = null;
                            }
                            result.Add(zw);
                            break;
                        }
                    case 1:
                        {
                            DateTime dt = DateTime.FromBinary(binaryReader.ReadInt64());
                            bool hatWert = binaryReader.ReadBoolean();
                            double zw = binaryReader.ReadDouble();
                            EvdaniaKeyValuePair<DateTime, double?> zwKvp = new EvdaniaKeyValuePair<DateTime, double?>(dt, hatWert ? zw : (double?)null);
                            result.Add(zwKvp);
                            break;
                        }
                    case 2:
                        {
                            DateTime dt = DateTime.FromBinary(binaryReader.ReadInt64());
                            double zwDouble = binaryReader.ReadDouble();
                            double? zw = zwDouble != double.MinValue ? zwDouble : (double?)null;
                            EvdaniaKeyValuePair<DateTime, double?> zwKvp = new EvdaniaKeyValuePair<DateTime, double?>(dt, zw);
                            result.Add(zwKvp);
                            break;
                        }
                }
            }

            binaryReader.Close();
            return result;
        }
        /// <summary>
        /// Inserts one query result from another database and returns its latest time after any
        /// shift, or DateTime.MinValue when the query returned no rows. Values are summed or
        /// accumulated like in DisplayGanglinie, DBNull rows are left out of the range, and the y
        /// axis grows to include the result.
        /// </summary>
        private DateTime DoInsertSameEineDb(String sql, DatenbankManager db)
        {
            DateTime maxDateTime = DateTime.MinValue;
            DataTable newTable = db.DB.GetDataTableWithDateTime(sql);
            if (newTable.Rows.Count == 0) return maxDateTime;
            bool ueberlagert = false;
            double max = double.MinValue;
            double min = double.MaxValue;
            // The shift happens before the loop, so maxDateTime and the axis limits see the
            // shifted times.
            if (cbZeitUeberlagern.Checked)
            {
                ueberlagert = StartzeitpunktUeberlagern(newTable, db.Simulationsbeginn, simulationsbeginn);
            }
            // The name is the database's base name with five characters cut off, plus the shared
            // counter; if it already exists, nothing is added and MinValue is returned.
            newTable.TableName = GetTableName(db.Basename) + "_" + CounterIntern++;
            if (!dataset.Tables.Contains(newTable.TableName))
            {
                if (!xIstZahl)
                {
                    double sum = 0;
                    DataRow oldRow = null;
                    double oldRowSum = 0;
                    foreach (DataRow table in newTable.Rows)
                    {
                        DateTime tmp = EvdaniaDateTimeConverter.ToDateTime(table[1]);
                        if (tmp > maxDateTime) maxDateTime = tmp;
                        if (table[0] != DBNull.Value)
                        {
                            double valueY = Convert.ToDouble(table[0]);
                            double valueYKorrigiert = valueY;

                            if (istSumme)
                            {
                                sum += valueY;
                                valueYKorrigiert = sum;
                            }

                            if (istVolumen)
                            {
                                if (oldRow != null)
                                {
                                    sum = HelperClass.KumuliereZeitschrittwerte(istSekunde, sum, oldRow, oldRowSum, table, true);
                                }

                                oldRowSum = valueY;
                                valueYKorrigiert = sum;
                                oldRow = table;
                            }
                            table[0] = valueYKorrigiert;

                            // The maximum gets 0.001 added, so a flat inserted curve still widens
                            // the axis slightly.
                            max = Math.Max(max, valueYKorrigiert + 0.001);
                            min = Math.Min(min, valueYKorrigiert);
                        }
                    }
                }
                else
                {
                    // A numeric x axis supports only the running sum; volume accumulation applies
                    // only to time axes.
                    if (istSumme)
                    {
                        double sum = 0;

                        foreach (DataRow table in newTable.Rows)
                        {
                            if (table[0] != DBNull.Value)
                            {
                                sum = sum + (double)table[0];
                                table[0] = sum;

                                max = Math.Max(max, sum);
                                min = Math.Min(min, sum);
                            }
                        }
                    }
                    else
                    {
                        foreach (DataRow table in newTable.Rows)
                        {
                            if (table[0] != DBNull.Value)
                            {
                                double act = (double)table[0];
                                max = Math.Max(max, act);
                                min = Math.Min(min, act);
                            }
                        }
                    }
                }

                dataset.Tables.Add(newTable);

                // Copies the captions from the DataSet's first table, so the table window shows
                // the same column headings.
                newTable.Columns[0].Caption = dataset.Tables[0].Columns[0].Caption;
                newTable.Columns[1].Caption = dataset.Tables[0].Columns[1].Caption;


                C1.Win.Chart.Series seriesN = new C1.Win.Chart.Series();
                seriesN.Style.StrokeWidth = 1;
                seriesN.Style.StrokeColor = _QualitativeColors.GetNextColor();

                seriesN.Name = GetTableName(db.Basename);

                if (ueberlagert)
                {
                    seriesN.Name += string.Format(Resources.GanglinienStartzeitpunktVerschoben, db.Simulationsbeginn.ToString());
                }

                BindSeriesToTable(seriesN, newTable);

                UcShowGraph_Tag tag = new UcShowGraph_Tag(newTable.TableName, currentGanglinie.Key, currentGanglinie.Value?.Attributes?["InternerName"]?.Value
                    , elementName, elementtypNr, db);
                _tags[seriesN] = tag;
                if (c1Chart1.AxisY.Max != double.NaN && c1Chart1.AxisY.Max < max)
                {
                    c1Chart1.AxisY.Max = max;
                }
                if (c1Chart1.AxisY.Min != double.NaN && c1Chart1.AxisY.Min > min)
                {
                    c1Chart1.AxisY.Min = min;
                }

                dictUnits.Add(newTable.TableName, c1Chart1.AxisY.Title);
                c1Chart1.Series.Add(seriesN);
                SetSkalierung(newTable);
                SetAxisXAnnoFormat();
                CheckSeriesCount();
                UpdateCursor();
            }
            return maxDateTime;
        }

        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            setFunctionsEnabled();
        }

        private void mnuScrollbar_Click(object sender, EventArgs e)
        {
            ToggleStateScrollbar(mnuScrollbar.Checked);
        }

        private void cboxScrollbar_CheckedChanged(object sender, EventArgs e)
        {
            ToggleStateScrollbar(cboxScrollbar.Checked);
        }

        /// <summary>
        /// Shows or hides both range scrollbars and keeps the checkbox and the menu item in step.
        /// Before the first render the bars do not exist, and the call does nothing. Hidden bars
        /// also get zero thickness, so they take no layout space.
        /// </summary>
        private void ToggleStateScrollbar(bool isChecked)
        {
            if (_horizontalScrollbar == null || _verticalScrollbar == null)
                return;

            cboxScrollbar.Checked = isChecked;
            mnuScrollbar.Checked = isChecked;

            _horizontalScrollbar.Visible = _verticalScrollbar.Visible = isChecked;
            _horizontalScrollbar.Height = isChecked ? 14 : 0;
            _verticalScrollbar.Width = isChecked ? 14 : 0;

            if (isChecked)
            {
                // Cursors are redrawn while the horizontal range moves only while the bars are
                // shown; the handler is detached when they are hidden.
                _horizontalScrollbar.ValueChanged += _horizontalScrollbar_ValueChanged;
            }
            else
            {
                _horizontalScrollbar.ValueChanged -= _horizontalScrollbar_ValueChanged;
            }

            _showGraphCursors?.RefreshCursors();
        }

        private void _horizontalScrollbar_ValueChanged(object sender, EventArgs e)
        {
            _showGraphCursors?.RefreshCursors();
        }

        /// <summary>
        /// Delete removes the selected series only while deleting is allowed, so the last series
        /// stays; every key is also passed on to the cursors.
        /// </summary>
        public void c1Chart1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete && mnuDelete.Enabled)
            {
                executeDelete();
            }
            _showGraphCursors?._chart_KeyUp(sender, e);
        }

        public void _KeyDown(object sender, KeyEventArgs e)
        {
            _showGraphCursors?._chart_KeyDown(sender, e);
        }

        private void _KeyPress(object sender, KeyPressEventArgs e)
        {
            _showGraphCursors?._chart_KeyPress(sender, e);
        }

        /// <summary>
        /// These three properties hand out the handlers as IKeyEventsHandler requires.
        /// </summary>
        public KeyEventHandler KeyUpEventHandler
        {
            get { return c1Chart1_KeyUp; }
        }

        public KeyEventHandler KeyDownEventHandler
        {
            get { return _KeyDown; }
        }

        public KeyPressEventHandler KeyPressEventHandler
        {
            get { return _KeyPress; }
        }

        /// <summary>
        /// Write-only switch passed on to the cursors; before AddCursor has run it has no effect.
        /// </summary>
        public bool IsGips
        {
            set
            {
                if (_showGraphCursors != null)
                {
                    _showGraphCursors.IsGips = value;
                }
            }
        }

        /// <summary>
        /// Zeitverschiebung der X-Achsenwerte
        /// </summary>
        /// <param name="copyTable">Tabelle der Ganglinie, welche die Ergänzung des Zeitpunktes überlagert bekommt </param>
        /// <param name="simulationsBeginnGemerkteGL">Simulationsbeginn zur Ganglinie-copyTable</param>
        /// <param name="simulationsBeginnZielGL">Simulationsbeginn zur Ganglinie, auf die copyTable zugreift</param>
        private bool StartzeitpunktUeberlagern(DataTable copyTable, DateTime simulationsBeginnGemerkteGL, DateTime simulationsBeginnZielGL)
        {
            // Shifts every x time by the difference of the two simulation starts. E.g. if the
            // remembered start is two days before this window's start, the difference is minus two
            // days, so every time moves two days later and keeps its offset from the start.
            if (!cbZeitUeberlagern.Checked) return false;

            bool wurdeUeberlagert = false;

            if (simulationsBeginnGemerkteGL != simulationsBeginnZielGL)
            {
                wurdeUeberlagert = true;

                TimeSpan ts = simulationsBeginnGemerkteGL - simulationsBeginnZielGL;
                for (int i = 0; i < copyTable.Rows.Count; i++)
                {
                    DateTime dtTemp = EvdaniaDateTimeConverter.ToDateTime(copyTable.Rows[i][1]);
                    DateTime dtShift = dtTemp - ts;
                    copyTable.Rows[i][1] = dtShift;
                }
            }

            return wurdeUeberlagert;
        }

        private void cbZeitUeberlagern_CheckedChanged(object sender, EventArgs e)
        {
            ToggleStateZeitUeberlagern(cbZeitUeberlagern.Checked);
        }

        private void mnuZeitUeberlagern_Click(object sender, EventArgs e)
        {
            ToggleStateZeitUeberlagern(mnuZeitUeberlagern.Checked);
        }

        /// <summary>
        /// Keeps the checkbox and the menu item in step; the overlay is read from cbZeitUeberlagern
        /// when inserting.
        /// </summary>
        private void ToggleStateZeitUeberlagern(bool isChecked)
        {
            mnuZeitUeberlagern.Checked = isChecked;
            cbZeitUeberlagern.Checked = isChecked;
        }

        /// <summary>
        /// Switches to another curve type: the clicked entry becomes the only checked one, the
        /// scrollbars are hidden, the current tables leave the DataSet and DisplayGanglinie loads
        /// the new curve, from the cache when it was shown before. A single-row result hides the
        /// chart and shows the exception message.
        /// </summary>
        private void GanglinienTypItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem))
            {
                return;
            }
            indexNaechsteNutzbareFarbe = 0;
            // A closed database cannot be queried, so the switch stops before anything is changed.
            if (this.datenbank.DB == null)
            {
                MessageBox.Show(Resources.DatenbankGeschlossen);
                return;
            }

            foreach (ToolStripMenuItem item in btnGLTyp.DropDownItems)
            {
                item.Checked = false;
            }

            ((ToolStripMenuItem)sender).Checked = true;

            ToggleStateScrollbar(false);

            foreach (DataTable table in currentTables)
            {
                if (dataset.Tables.Contains(table.TableName))
                {
                    dataset.Tables.Remove(table);
                }
            }

            currentTables = null;

            String key = ((ToolStripMenuItem)sender).Text;
            XmlNode xmlTabelle = ((ToolStripMenuItem)sender).Tag as XmlNode;
            if (xmlTabelle != null)
            {
                try
                {
                    DisplayGanglinie(new KeyValuePair<string, XmlNode>(key, xmlTabelle), datenbank);
                }
                catch (InvalidOperationException ex)
                {
                    c1Chart1.Visible = false;
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private String GetSQLString(KeyValuePair<String, XmlNode> ganglinie)
        {
            String result = ganglinie.Value.SelectSingleNode("SQL").InnerText;
            result = result.Replace("@1", elementName.Replace("'", "''"));
            if (result.Contains("@2") && ganglinie.Key != null && ganglinie.Key.Contains("::"))
            {
                string extension = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
                if (extension.Length > 0)
                {
                    result = result.Replace("@2", extension);
                }
            }
            return result;
        }

        private String GetSQLStringMessdaten(KeyValuePair<String, XmlNode> ganglinie, DateTime? start, DateTime? ende)
        {
            String result = ganglinie.Value.SelectSingleNode("SQL2").InnerText;
            result = result.Replace("@1", elementName.Replace("'", "''"));
            if (result.Contains("@2") && ganglinie.Key.Contains("::"))
            {
                string extension = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
                if (extension.Length > 0)
                {
                    result = result.Replace("@2", extension);
                }
            }

            if (result.Contains("@3")) result = result.Replace("@3", start.ToString());
            if (result.Contains("@4")) result = result.Replace("@4", ende.ToString());
            return result;
        }

        /// <summary>
        /// Returns an empty string when the definition has no SQL2 node.
        /// </summary>
        private String GetSQL2String(KeyValuePair<String, XmlNode> ganglinie)
        {
            if (ganglinie.Value.SelectSingleNode("SQL2") != null)
            {
                String result = ganglinie.Value.SelectSingleNode("SQL2").InnerText;
                result = result.Replace("@1", elementName.Replace("'", "''"));
                if (result.Contains("@2") && ganglinie.Key.Contains("::"))
                {
                    string extension = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
                    if (extension.Length > 0)
                    {
                        result = result.Replace("@2", extension);
                    }
                }
                return result;
            }
            return String.Empty;
        }

        private String GetTabellenKennung(KeyValuePair<String, XmlNode> ganglinie)
        {
            String result = ganglinie.Value.Attributes["InternerName"].Value;

            // exakt die Dropdown-Namen, um die SQLAbfrage wegen der Variablen so oft wie möglich zu vermeiden (z.B. Breite:"12.10")
            if (ganglinie.Key != null && ganglinie.Value.SelectSingleNode("SQL").InnerText.Contains("@2")
                && ganglinie.Key.Contains("::"))
                result += GetStringNachDoppelDoppelpunkt(ganglinie.Key);

            return result;
        }

        /// <summary>
        /// A fixed suffix keeps the SQL2 result apart from the main result in the cache.
        /// </summary>
        private String GetTabellenKennungSQL2(KeyValuePair<String, XmlNode> ganglinie)
        {
            String result = ganglinie.Value.Attributes["InternerName"].Value;
            result += "_SQL2";
            return result;
        }

        /// <summary>
        /// Returns the part after "::" only for exactly two non-empty parts: "A::B" gives "B",
        /// while "A::B::C" and "::B" give an empty string.
        /// </summary>
        private static String GetStringNachDoppelDoppelpunkt(string glNameMitErweiterung)
        {
            String result = "";

            if (glNameMitErweiterung != null && glNameMitErweiterung.Length > 0 && glNameMitErweiterung.Contains("::"))
            {
                string[] split = glNameMitErweiterung.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length == 2)
                {
                    result = split[1];
                }
            }

            return result;
        }

        /// <summary>
        /// Picks the x label format from the first series' x range in days: more than one day shows
        /// only dates, otherwise date and time, e.g. a range of 0.5 days gives "dd.MM.yyyy HH:mm".
        /// </summary>
        private void SetAxisXAnnoFormat()
        {
            if (!xIstZahl && c1Chart1.Series.First().GetValues(1) != null)
            {
                double max = c1Chart1.Series.First().GetValues(1).Max();
                double min = c1Chart1.Series.First().GetValues(1).Min();
                TimeSpan timeSpan = TimeSpan.FromDays(max - min);

                if (timeSpan.TotalDays > 1)
                {
                    c1Chart1.AxisX.Format = "dd.MM.yyyy";
                }
                else
                {
                    c1Chart1.AxisX.Format = "dd.MM.yyyy HH:mm";
                }
            }
        }

        /// <summary>
        /// The zoom helper needs the created chart, so it is made here rather than in the
        /// constructor; all handlers that call it without a null check depend on this.
        /// </summary>
        private void UcShowGraph_Load(object sender, EventArgs e)
        {
            _zoomHelper = new FlexChartZoomHelper(c1Chart1);
            _zoomHelper.ZoomToFullExtent();

            menuStrip1.Visible = true;

            // Places the two checkboxes over the toolbar, 2 px to the right and 4 px below its
            // top.
            cboxScrollbar.Location = new Point(cboxScrollbar.Location.X + 2, toolStrip1.Location.Y + 4);
            cbZeitUeberlagern.Location = new Point(cbZeitUeberlagern.Location.X + 2, toolStrip1.Location.Y + 4);

            // Zoom to the element is offered only when the viewer has a network view to search in.
            this.netzansichtOwner = ViewerManager.Manager.GetSucheInNetzansicht();
            this.btnZoom.Visible = this.netzansichtOwner != null;
            this.mnuZoom.Visible = this.netzansichtOwner != null;

            setFunctionsEnabled();
            _zoomHelper.SetFullExtent();

            // Hides the editing controls for the viewer-free program, after the enable logic above
            // has run.
            SetViewerFreeItems();

        }

        /// <summary>
        /// Passes node or edge to the network view, or null when the type is unknown, together with
        /// the element name.
        /// </summary>
        private void mnuZoom_Click(object sender, EventArgs e)
        {
            Viewer.TypTabelleObjekttyp? element = null;
            if( isKnoten == true )
                element = Viewer.TypTabelleObjekttyp.Knoten;
            if( isKnoten == false)
                element = Viewer.TypTabelleObjekttyp.Kante;

            ZoomToName.Zoom(this.netzansichtOwner, element, this.elementName);
        }

        private IEvdaniaSucheInNetzansicht netzansichtOwner;
        /// <summary>
        /// x-axis limits saved when an animation starts; AnimationBeendet restores them.
        /// </summary>
        private double? xMin;
        private double? xMax;

        /// <summary>
        /// Restores the saved x limits, clears them for the next animation and removes the
        /// current-time line; the loop stops at the first match, since changing the collection
        /// inside foreach would throw.
        /// </summary>
        public void AnimationBeendet()
        {
            if (xMin.HasValue)
                c1Chart1.AxisX.Min = xMin.Value;
            if (xMax.HasValue)
                c1Chart1.AxisX.Max = xMax.Value;
            xMin = null;
            xMax = null;
            foreach (C1.Win.Chart.Series item in c1Chart1.Series)
            {
                if (GetStringTag(item) == Tag_CurrentTime)
                {
                    c1Chart1.Series.Remove(item);
                    UpdateCursor();
                    break;
                }
            }
        }

        /// <summary>
        /// Draws or moves a vertical line at the current animation time. The first call saves the x
        /// limits; an existing line keeps its y values and gets the new time; a new line runs from
        /// the y minimum to the y maximum. A numeric x axis is ignored.
        /// </summary>
        public void Animation(DateTime dtMin, DateTime dtMax, DateTime dtAktuell)
        {
            if (xIstZahl) return;
            if (!xMin.HasValue)
            {
                xMin = c1Chart1.AxisX.Min;
                xMax = c1Chart1.AxisX.Max;
            }
            bool vorhanden = false;
            foreach (C1.Win.Chart.Series item in c1Chart1.Series)
            {
                if (GetStringTag(item) == Tag_CurrentTime)
                {
                    List<KeyValuePair<Object, double>> wholeData = (List<KeyValuePair<Object, double>>)item.DataSource;
                    List<KeyValuePair<Object, double>> newData = new List<KeyValuePair<object, double>>();

                    foreach (KeyValuePair<Object, double> wert in wholeData)
                    {
                        newData.Add(new KeyValuePair<object, double>(dtAktuell, wert.Value));
                    }


                    item.DataSource = newData;
                    vorhanden = true;
                    break;
                }
            }
            if (!vorhanden)
            {
                C1.Win.Chart.Series linie = new C1.Win.Chart.Series();
                linie.Style.StrokeWidth = 2;

                List<KeyValuePair<Object, double>> newData = new List<KeyValuePair<object, double>>();

                newData.Add(new KeyValuePair<object, double>(dtAktuell, c1Chart1.AxisY.Min));
                newData.Add(new KeyValuePair<object, double>(dtAktuell, c1Chart1.AxisY.Max));

                linie.BindingX = "Key";
                linie.Binding = "Value";
                linie.DataSource = newData;

                var tag = new UcShowGraph_Tag(null, null, Tag_CurrentTime);
                _tags[linie] = tag;

                c1Chart1.Series.Add(linie);
                UpdateCursor();
            }
        }

        private void mnuInfo_Click(object sender, EventArgs e)
        {
            // Shows the first applicable info definition for this element; without any the click
            // does nothing.
            if (m_InfoNodes != null && m_InfoNodes.Count > 0)
                datenbank.ShowInfoDialog(elementName, m_InfoNodes[0].Node);
        }

        private void mnuSkalierung_Click(object sender, EventArgs e)
        {
            // The dialog works on the shared DiagramScale and the chart wrapper, so its changes
            // apply to the chart directly.
            new FrmSkalierungDiagramm(_chartWrapperWithScalingEvents) { Skalierung = skalierung }.ShowDialog();
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            FrmTabelleBeschreibung frmTabelleBeschreibung = new FrmTabelleBeschreibung(this.Text, beschreibung);
            frmTabelleBeschreibung.Show();
        }

        /// <summary>
        /// Both lookups return null for untagged series, which callers treat as "no table" or "no
        /// marker".
        /// </summary>
        private string GetTableName(C1.Win.Chart.Series series)
        {
            if (!_tags.ContainsKey(series)) return null;
            return _tags[series].TableName;
        }

        private string GetStringTag(C1.Win.Chart.Series series)
        {
            if (!_tags.ContainsKey(series)) return null;
            return _tags[series].StringTag;
        }

        private void messdatenEinfügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DatenbankManager db = ViewerManager.Manager.AktuelleDatenbank;

            string messdatenSql = String.Empty;
            string messdatenSQLTabelle = currentGanglinie.Value.Attributes["InternerName"].Value;
            XmlNode messdatenSQLGanglinie = null;
            XmlNode messdatenViewdef = db.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
            bool bIstKnoten = false;
            foreach (XmlNode node in messdatenViewdef.SelectNodes("Knoten/Diagramm"))
            {
                string innererName = node.SelectSingleNode("@InternerName").Value;
                if (innererName.Equals(messdatenSQLTabelle))
                {
                    messdatenSQLGanglinie = db.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", innererName));
                    bIstKnoten = true;
                    break;
                }
            }
            if (!bIstKnoten)
            {
                foreach (XmlNode node in messdatenViewdef.SelectNodes("Kanten/Diagramm"))
                {
                    string innererName = node.SelectSingleNode("@InternerName").Value;
                    if (innererName.Equals(messdatenSQLTabelle))
                    {
                        messdatenSQLGanglinie = db.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", innererName));
                        break;
                    }
                }
            }
            if (messdatenSQLGanglinie != null)
            {
                // A matching definition must have an SQLMessdaten node; an empty query text
                // inserts nothing.
                messdatenSql = messdatenSQLGanglinie.SelectSingleNode("SQLMessdaten").InnerText;
            }
            if (!String.IsNullOrEmpty(messdatenSql))
            {
                messdatenSql = messdatenSql.Replace("@1", elementName.Replace("'", "''"));
                DoInsertMessdaten(messdatenSql, db);
            }

            c1Chart1.Header.Content = this.Text;
            ViewerManager.Manager.Cursor = Cursors.Default;
        }
        private void btnZoomExtent_Click(object sender, EventArgs e)
        {
            _zoomHelper?.ZoomToFullExtent();
        }
        /// <summary>
        /// Cursors exist only for time x axes, so the call is skipped otherwise.
        /// </summary>
        private void UpdateCursor()
        {
            _showGraphCursors?.RefreshCursors();
        }
        /// <summary>
        /// Passes both cursor times and the chosen text position to the cursor text helper; the
        /// return value is always empty.
        /// </summary>
        public string SetCursorStatusLabels(DateTime? dateTime1, DateTime? dateTime2)
        {
            if (_showGraphCursorText == null || _showGraphCursorMenuItems == null) return String.Empty;

            _showGraphCursorText.Set(dateTime1, dateTime2, _showGraphCursorMenuItems.TextPosition);
            return String.Empty;
        }

        /// <summary>
        /// These two lookups give null when no cursor text helper exists, for example for a numeric
        /// x axis.
        /// </summary>
        public DateTime? GetSeriesMaximumForCursor(C1.Win.Chart.Series series)
        {
            DateTime? dateTime = null;
            _showGraphCursorText?.GetSeriesMax(series, out dateTime);
            return dateTime;
        }

        public DateTime? GetSeriesMinimumForCursor(C1.Win.Chart.Series series)
        {
            DateTime? dateTime = null;
            _showGraphCursorText?.GetSeriesMin(series, out dateTime);
            return dateTime;
        }


        /// <summary>
        /// After a series is picked in the status dropdown, focus goes to the chart in Gips mode
        /// and otherwise to the parent, so the keys reach the right handler.
        /// </summary>
        private void statusDropDownCursorSerie_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (_showGraphCursors == null) return;
            if (_showGraphCursors.IsGips)
            {
                Chart.Focus();
                return;
            }
            Parent.Focus();
        }

        /// <summary>
        /// Clicking the chart gives it the focus, so its key events, including Delete, reach this
        /// control.
        /// </summary>
        void c1Chart1_Click(object sender, EventArgs e)
        {
            Chart.Focus();
        }

        /// <summary>
        /// setzt diese Methode die HiddenItems und DisabledItems die für die Viewer-free Anwendung ausgeblendet werden sollen
        /// </summary>
        private void SetViewerFreeItems()
        {
            // In the viewer-free program the action menu, all three checkboxes and every toolbar
            // item except info, curve type and help are hidden.
            if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.ViewerFree)
            {
                this.mnuAktion.Visible = this.cboxScrollbar.Visible = this.cbZeitUeberlagern.Visible = this.cbDesignMode.Visible = false;

                foreach (ToolStripItem item in toolStrip1.Items)
                {
                    if (item != this.btnInfo && item != this.btnGLTyp && item != this.btnHelp)
                    {
                        item.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// One remembered table with the context needed to insert it elsewhere: the source
        /// database, label and unit, the step flag, the simulation start for the time overlay, and
        /// the element and curve identity for the new series' tag.
        /// </summary>
        private class Remember
        {
            public DatenbankManager datenbank;
            public DataTable tabelle;
            public string label;
            public string unit;
            public bool regen;
            public DateTime simulationsbeginn;
            public string elementName;
            public int? elementTypNr;
            public string ganglinienTypName;
            public string ganglinienTypInternerName;
        }

    }
}
