/*
 * Draws a longitudinal section of a sewer network into a FlexChart and lets the user inspect it,
 * export it and compare it with data from other databases. A launcher supplies node and edge name
 * lists and a DataSet. ShowLaengsschnitt turns the "Schacht" table into vertical range bars, the
 * "Sohle" and "Profil" tables into edge lines, and any other table with double X and Y columns
 * into line series. Positions for hit testing (allePositionen) are built lazily from the same
 * DataSet on the first click and are rebuilt after a refresh. Clicks on them show an HTML tooltip,
 * or pan an external network view and move a marker. Series added from other databases are tracked
 * apart from the base series, so only those can be selected and deleted.
 */
#region Using-Direktiven

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Chart;
using C1.Win.Chart;
using C1.Win.SuperTooltip;
using HEManagerInterface;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.Gui.Controls.Properties;
using Evdania.Util.Core;
using Axis = C1.Win.Chart.Axis;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using MessageBox = System.Windows.MessageBox;
using Point = System.Drawing.Point;
using PointCollection = System.Windows.Media.PointCollection;
using PointF = System.Drawing.PointF;
using Series = C1.Win.Chart.Series;

#endregion

namespace Evdania.Gui.Controls
{
    public class UcShowLaengsschnitt : UcBasis
    {
        #region Delegates / Fields / Properties

        /// <summary>
        /// Source of everything shown: title, DataSet, axis texts and limits, feature flags,
        /// database count and removal of added series. It is set once in the constructor and used
        /// without null checks.
        /// </summary>
        private IEvdaniaLaengssschnittLauncher lsLauncher = null;
        /// <summary>
        /// Node names in chart order. CreateAllePositionen pairs the i-th name with the i-th row of
        /// the "Schacht" table, so its count must not exceed that table's row count.
        /// </summary>
        private List<string> listeKnoten;
        /// <summary>
        /// Edge names in chart order. The i-th name is paired with the i-th "Transportelement" row
        /// and with manhole X values i and i+1, so there must be at least one more manhole row than
        /// edges.
        /// </summary>
        private List<string> listeKanten;
        /// <summary>
        /// Current data. ShowLaengsschnitt replaces it from the launcher, and btnInsertSame passes
        /// it by ref so the launcher can add tables.
        /// </summary>
        DataSet dataset = null;
        /// <summary>
        /// Secondary Y axis that carries the manhole range series. Its Min and Max are copied from
        /// the primary axis after each load or insert, so the bars line up with the edge lines.
        /// </summary>
        Axis _axisY2 = null;
        /// <summary>
        /// Holds at most one row, the marker for the edge last picked in select-and-pan mode. It is
        /// created once and kept across reloads.
        /// </summary>
        private DataTable _selectionTable = null;
        /// <summary>
        /// Scatter series bound to _selectionTable. It is created once and added back to the chart
        /// after every chart.Series.Clear in ShowLaengsschnitt.
        /// </summary>
        private Series _selectionSeries = null;
        /// <summary>
        /// Set by refresh so that the next click rebuilds allePositionen from the reloaded DataSet
        /// instead of using stale ranges.
        /// </summary>
        private bool _regenPositions = false;
        /// <summary>
        /// Replaced on every ShowLaengsschnitt, so the full extent it records always matches the
        /// data just loaded.
        /// </summary>
        private FlexChartZoomHelper _zoomHelper;
        /// <summary>
        /// Row type for the invisible label series. Its Label property is what the DataLabel
        /// content "{Label}" resolves to.
        /// </summary>
        private class LabelProperties
        {
            public LabelProperties(string label, double x, double y)
            {
                Label = label;
                X = x;
                Y = y;
            }
            public string Label { get; }
            public double X { get; }
            public double Y { get; }
        }

        /// <summary>
        /// Hands out successive colors for water-level series. It is reset on each full reload so
        /// the color order starts again.
        /// </summary>
        private QualtitaveColorPalette _QualitativeColors;
        static readonly System.Drawing.Color NormalManholeColor = System.Drawing.Color.FromArgb(0x66, 0x66, 0x66);
        static readonly System.Drawing.Color StorageManholeColor = System.Drawing.Color.FromArgb(0xd2, 0x87, 0xd2);
        static readonly System.Drawing.Color OutletManholeColor = System.Drawing.Color.FromArgb(0xff, 0xc7, 0x8c);
        static readonly System.Drawing.Color NormalEdgeColor = NormalManholeColor;
        static readonly System.Drawing.Color SpecialEdgeColor = System.Drawing.Color.LightCoral;
        /// <summary>
        /// ElementtypNr codes: on manhole rows 1 and 2 mark the two special manhole kinds. On edge
        /// rows 0 marks a regular pipe, and every other code is drawn with SpecialEdgeColor.
        /// </summary>
        private const int ElementtypSpeicherschacht = 1;
        private const int ElementtypAuslass = 2;
        private const int ElementtypHaltung = 0;

        /// <summary>
        /// Pixel widths. Special manholes and the selection marker use double the normal manhole
        /// width so they stand out.
        /// </summary>
        private const int ManholeStrokeWidth = 5;
        private const int SpecialManholeStrokeWidth = 10;
        private const int EdgeStrokeWidth = 1;

        private string databaseName;
        private string databaseBaseName;
        private string programName;
        /// <summary>
        /// Series added through btnInsertSame. Only members of this set can be selected, deleted or
        /// removed from the launcher, and its being empty switches chart selection off.
        /// </summary>
        private readonly HashSet<Series> _additionalWassertandSeries = new HashSet<Series>();
        /// <summary>
        /// Reads the toggle button's checked state; it decides whether a left click selects and
        /// pans and whether the marker series is visible.
        /// </summary>
        private bool IsSelectAndPan => btnTogglePanInNetzansicht.Checked;

        /// <summary>
        /// Created in code rather than by the designer. The constructor inserts it into the action
        /// menu at index 2, after save and copy.
        /// </summary>
        private readonly ToolStripMenuItem mnuExportLaengsschnittUndNetzansicht =
            new ToolStripMenuItem(Resources.ResourceManager.GetString("LaengsschnittUndNetzansichtExportieren"));

        /// <summary>
        /// Dictionary for TableName -> Series mapping.
        /// </summary>
        private readonly Dictionary<string, ISeries> _seriesByTableName = new Dictionary<string, ISeries>();

        /// <summary>
        /// Dictionary for Series -> TableName mapping.
        /// </summary>
        private readonly Dictionary<ISeries, string> _tableNameBySeries = new Dictionary<ISeries, string>();

        /// <summary>
        /// Height reference system passed to each LsPosition. It supplies the unit name in
        /// tooltips, so it must be set before the first click builds positions.
        /// </summary>
        public EHbs HBS { get; set; }

        /// <summary>
        /// Optional bridge to the network view: panning to an edge, exporting the path bitmap and
        /// cross-section geometry. When null, those features silently do nothing.
        /// </summary>
        public ILaengsschnittExtensionMethods ExtensionMethods { get; set; }

        /// <summary>
        /// Gibt die Knotennamenliste wieder
        /// </summary>
        public List<string> ListeKnoten
        {
            get { return listeKnoten; }
        }

        /// <summary>
        /// Gibt die Kantennamenliste wieder
        /// </summary>
        public List<string> ListeKanten
        {
            get { return listeKanten; }
        }

        /// <summary>
        /// Gibt den Namen des Laengsschnittes wieder (identisch zum Fenstertitel)
        /// </summary>
        public string LaengsschnittName
        {
            get { return Text; }
        }
        #endregion

        #region Konstruktoren
        /// <summary>
        /// The launcher is queried at once for node and edge lists and feature flags, so it must be
        /// fully set up before the control is built. Visibility of insert, refresh and delete is
        /// fixed here; their enabled state changes later.
        /// </summary>
        public UcShowLaengsschnitt(IDockPageContainer dockPageContainer, IEvdaniaLaengssschnittLauncher laengsschnittLauncher, FileInfo databaseFileInfo, string programName) : base(dockPageContainer)
        {
            InitializeComponent();

            mnuExportLaengsschnittUndNetzansicht.Click += mnuExportLaengsschnittUndNetzansicht_Click;
            // Index 2 puts the combined export after the designer's save and copy items and before
            // the insert item.
            mnuAktion.DropDownItems.Insert(2, mnuExportLaengsschnittUndNetzansicht);

            _QualitativeColors = new QualtitaveColorPalette();
            // Starts in series selection mode; CheckSeriesCount later switches to None while no
            // added series exist.
            chart.SelectionMode = ChartSelectionMode.Series;
            chart.SetEvdaniaStandardChartOptions(true, true);
            chart.SelectionStyle.StrokeWidth = 2;

            // The launcher's list objects are kept by reference rather than copied.
            lsLauncher = laengsschnittLauncher;

            listeKnoten = lsLauncher.ListeNodes;
            listeKanten = lsLauncher.ListeLinks;

            databaseName = databaseFileInfo.FullName;
            databaseBaseName = databaseFileInfo.Name;
            this.programName = programName;

            lblDateiname.Text = databaseBaseName;
            mnuInsertSame.Visible = lsLauncher.IsFunctionInsertSameAvailable;
            btnInsertSame.Visible = lsLauncher.IsFunctionInsertSameAvailable;
            mnuRefresh.Visible = lsLauncher.IsFunctionRefreshAvailable;
            btnRefresh.Visible = lsLauncher.IsFunctionRefreshAvailable;
            btnDelete.Visible = lsLauncher.IsFunctionDeleteAvailable;
            mnuDelete.Visible = lsLauncher.IsFunctionDeleteAvailable;
        }

        /// <summary>
        /// Forwards the delegate unchanged to the base class SetCustomUcManager.
        /// </summary>
        public void DoSetCustromUcManager(GetUcManager deleg)
        {
            SetCustomUcManager(deleg);
        }
        #endregion

        #region Methoden

        /// <summary>
        /// The title comes from the launcher and serves as LaengsschnittName and as the default
        /// file name. The chart is hidden when there are no edges, but data is still loaded.
        /// </summary>
        private void UcShowLaengsschnitt_Load(object sender, EventArgs e)
        {
            Text = lsLauncher.GetLaengsschnittTitle();
            SetCaption();
            menuStrip1.Visible = true;

            if (listeKanten.Count == 0)
            {
                chart.Visible = false;
            }
            ShowLaengsschnitt(false);
        }

        /// <summary>
        /// minimumSohle is a field that is reset to double.MaxValue here, so each reload computes
        /// its floor from the current data only.
        /// </summary>
        private void CheckSohlhoehen()
        {
            // Worked example: Y1 values 102.5, 101.8 and double.MaxValue give a minimum of 101.8,
            // so minimumSohle becomes 100.8 and the MaxValue row is set to 100.8. With no rows at
            // all, or only MaxValue rows, the minimum stays MaxValue and -100 is used.
            minimumSohle = double.MaxValue;
            DataTable table = dataset.Tables["Schacht"];
            foreach (DataRow row in table.Rows)
            {
                double y1 = (double)row["Y1"];
                if (y1 < minimumSohle)
                {
                    minimumSohle = y1;
                }
            }

            if (minimumSohle == double.MaxValue)
            {
                minimumSohle = -100;
            }
            else
            {
                // One unit below the lowest real invert, so placeholder bars reach just below
                // every real manhole.
                minimumSohle -= 1;
            }

            // Rows whose Y1 is double.MaxValue carry no invert. They get the floor value, and
            // LsPosition.Anzeige later shows an invert equal to minimumSohle as n/a.
            foreach (DataRow row in table.Rows)
            {
                double y1 = (double)row["Y1"];
                if (y1 == double.MaxValue)
                {
                    row["Y1"] = minimumSohle;
                }
            }
        }

        /// <summary>
        /// Zeichnen des Laengsschnittes
        /// </summary>
        /// <param name="forceReload">wird der Laengsschnitt neu eingelesen?</param>
        public void ShowLaengsschnitt(bool forceReload)
        {
            // A new zoom helper is created and zoomed to full extent before the series are
            // rebuilt. SetFullExtent at the end records the new data range.
            _zoomHelper = new FlexChartZoomHelper(chart);
            _zoomHelper.ZoomToFullExtent();

            _QualitativeColors?.Reset();
            // forceReload is passed on unchanged; only the refresh button passes true.
            dataset = lsLauncher.GetLaengsschnittData(forceReload);
            // Must run before series are built, so the manhole bars never bind to double.MaxValue.
            CheckSohlhoehen();

            // Clears every series, including the designer's placeholder and any added ones. The
            // two lookup maps and the added set are cleared with them, so none keeps series the
            // chart no longer has.
            chart.Series.Clear();
            _additionalWassertandSeries.Clear();
            _seriesByTableName.Clear();
            _tableNameBySeries.Clear();
            chart.BindingX = "X";
            // Highest Y over edge and XY tables; manhole rows do not take part. It raises the axis
            // maximum only when above the launcher's YMaxValue.
            double maxY1 = double.MinValue;
            foreach (DataTable tab in dataset.Tables)
            {
                // Table names are compared exactly and case-sensitively.
                if (tab.TableName.Equals("Schacht"))
                {
                    // A fresh secondary axis is made for each "Schacht" table. Its limits are
                    // copied from the primary axis near the end of this method.
                    Axis axisY2 = new Axis() { AxisLine = true, Position = Position.Left };
                    _axisY2 = axisY2;

                    // Rows are split into three tables by element type, so each kind of manhole
                    // gets its own color and width in its own series.
                    DataTable tableNormal =
                        CreateFilteredManholeTable(tab, (row) => ((int)row["ElementtypNr"] is not ElementtypSpeicherschacht and
                            not ElementtypAuslass));
                    DataTable tableStorage =
                        CreateFilteredManholeTable(tab, (row) => ((int)row["ElementtypNr"] is ElementtypSpeicherschacht));
                    DataTable tableOutlet =
                        CreateFilteredManholeTable(tab, (row) => ((int)row["ElementtypNr"] is ElementtypAuslass));

                    Series seriesNormal = CreateManholeSeries(tableNormal, axisY2, NormalManholeColor);
                    Series seriesStorage = CreateManholeSeries(tableStorage, axisY2, StorageManholeColor);
                    seriesStorage.Style.StrokeWidth = SpecialManholeStrokeWidth;
                    Series seriesOutlet = CreateManholeSeries(tableOutlet, axisY2, OutletManholeColor);
                    seriesOutlet.Style.StrokeWidth = SpecialManholeStrokeWidth;
                    // The first non-empty series, in the order normal, storage, outlet, is
                    // recorded as the one that stands for the "Schacht" table in the lookup maps.
                    Series seriesRefering = null;

                    if (tableNormal.Rows.Count > 0)
                    {
                        chart.Series.Add(seriesNormal);
                        seriesRefering = seriesNormal;
                    }
                    if (tableStorage.Rows.Count > 0)
                    {
                        chart.Series.Add(seriesStorage);
                        seriesRefering ??= seriesStorage;
                    }
                    if (tableOutlet.Rows.Count > 0)
                    {
                        chart.Series.Add(seriesOutlet);
                        seriesRefering ??= seriesOutlet;
                    }

                    if (seriesRefering != null)
                    {
                        _seriesByTableName[tab.TableName] = seriesRefering;
                        _tableNameBySeries[seriesRefering] = tab.TableName;
                    }

                    // Labels use the whole manhole table, so every manhole gets a name whatever
                    // its type.
                    AddManholeLabels(tab);
                }
                else if (tab.TableName.Equals("Sohle") || tab.TableName.Equals("Profil"))
                {
                    // Both tables hold one element per row, so CreateEdgeGeometryTable can split
                    // the geometry by the type in the matching element row.
                    DataTable transportableTab = dataset.Tables["Transportelement"];

                    // Throws InvalidOperationException if this table does not have exactly two
                    // rows per "Transportelement" row.
                    DataTable tableNormal = CreateEdgeGeometryTable(tab, transportableTab, (row) => (int)row["ElementtypNr"] == ElementtypHaltung);
                    DataTable tableSpecial = CreateEdgeGeometryTable(tab, transportableTab, (row) => (int)row["ElementtypNr"] != ElementtypHaltung);

                    Series seriesNormal = CreateEdgeSeries(tableNormal, NormalEdgeColor);
                    Series seriesSpecial = CreateEdgeSeries(tableSpecial, SpecialEdgeColor);
                    Series seriesRefering = null;

                    if (tableNormal.Rows.Count > 0)
                    {
                        chart.Series.Add(seriesNormal);
                        seriesRefering = seriesNormal;
                    }
                    if (tableSpecial.Rows.Count > 0)
                    {
                        chart.Series.Add(seriesSpecial);
                        seriesRefering ??= seriesSpecial;
                    }

                    if (seriesRefering != null)
                    {
                        _seriesByTableName[tab.TableName] = seriesRefering;
                        _tableNameBySeries[seriesRefering] = tab.TableName;
                    }

                    double? maxNullable = GetMax(tab, "Y");
                    if (maxNullable.HasValue)
                    {
                        maxY1 = Math.Max(maxY1, maxNullable.Value);
                    }
                }
                else if (ContainsXY(tab))
                {
                    //XYData etc.

                    Series series = new Series() { DataSource = tab, ChartType = ChartType.XYPlot, BindingX = "X", Binding = "Y" };
                    series.Style.StrokeColor = Color.DarkGreen;
                    series.Style.StrokeWidth = EdgeStrokeWidth;
                    // The "Wasserstand_" prefix is dropped from the series name. Example:
                    // "Wasserstand_Lauf1" is named "Lauf1".
                    if (tab.TableName.StartsWith("Wasserstand_"))
                    {
                        series.Name = tab.TableName.Remove(0, "Wasserstand_".Length);
                    }
                    chart.Series.Add(series);
                    _seriesByTableName[tab.TableName] = series;
                    _tableNameBySeries[series] = tab.TableName;

                    // The color depends on the table name. Tables with the launcher's flag prefix
                    // get the next palette color, tables named with "ObereHoehe" get a dashed
                    // manhole-grey line, and all others green. The DarkGreen set above is always
                    // replaced.
                    if (!string.IsNullOrEmpty(lsLauncher.FlagWasserstandPrefix) &&
                        tab.TableName.StartsWith(lsLauncher.FlagWasserstandPrefix))
                    {
                        series.Style.StrokeColor = _QualitativeColors.GetNextColor();
                    }
                    else if (tab.TableName.Contains("ObereHoehe"))
                    {
                        series.Style.StrokeDashPattern = new float[] { 8, 8 };
                        series.Style.StrokeColor = NormalEdgeColor;
                    }
                    else
                    {
                        series.Style.StrokeColor = Color.Green;
                    }

                    double? maxNullable = GetMax(tab, "Y");
                    if (maxNullable.HasValue)
                    {
                        maxY1 = Math.Max(maxY1, maxNullable.Value);
                    }
                }
            }

            // Added last, so the marker is drawn above all data series.
            AddSelectionSeries();

            chart.AxisX.Title = lsLauncher.TextXAchse;
            chart.AxisY.Title = lsLauncher.TextYAchse;

            // Y limits combine the launcher's fixed range with the data. Example: YMaxValue 105
            // and highest water level 107.3 give an axis maximum of 107.3.
            if (double.IsNaN(maxY1))
            {
                maxY1 = lsLauncher.YMaxValue;
            }
            chart.AxisY.Min = lsLauncher.YMinValue;
            chart.AxisY.Max = Math.Max(lsLauncher.YMaxValue, maxY1);

            if (_axisY2 != null)
            {
                // The secondary axis copies the primary limits, and the zoom helper gets it so
                // zooming moves both axes together.
                _axisY2.Min = chart.AxisY.Min;
                _axisY2.Max = chart.AxisY.Max;
                _zoomHelper.AxisY2 = _axisY2;
            }

            // Buttons and selection mode are updated only after the series exist, because both
            // depend on the added series and the selection.
            SetFunctionsEnabled();
            CheckSeriesCount();
            _zoomHelper.SetFullExtent();
        }

        /// <summary>
        /// The same table and series objects are reused on each reload, so an existing marker row
        /// stays in place. Visibility is only taken from the toggle when the series is first
        /// created.
        /// </summary>
        private void AddSelectionSeries()
        {
            if (_selectionTable == null)
            {
                _selectionTable = CreateSelectionTable();
            }

            if (_selectionSeries == null)
            {
                _selectionSeries = new Series()
                {
                    DataSource = _selectionTable,
                    ChartType = ChartType.Scatter,
                    BindingX = "X",
                    Binding = "Y",
                    Visibility = IsSelectAndPan ? SeriesVisibility.Visible : SeriesVisibility.Hidden,
                };
                _selectionSeries.SymbolSize = SpecialManholeStrokeWidth;
                _selectionSeries.SymbolStyle.StrokeColor = Color.Turquoise;
                _selectionSeries.SymbolStyle.FillColor = Color.Turquoise;
            }

            chart.Series.Add(_selectionSeries);
        }

        /// <summary>
        /// Schema of the marker table. X and Y are bound by the series, and Name holds the picked
        /// edge's name.
        /// </summary>
        private DataTable CreateSelectionTable()
        {
            return new DataTable()
            {
                Columns =
                {
                    { "X", typeof(double) },
                    { "Y", typeof(double) },
                    { "Name", typeof(string) }
                }
            };
        }

        /// <summary>
        /// Points are transparent, so only the text shows. Labels are turned 90 degrees and hidden
        /// where they would overlap. The settings dialog later switches the angle of every labelled
        /// series.
        /// </summary>
        private void AddManholeLabels(DataTable manholeTable)
        {
            //add labels
            Series seriesLabels = new Series
            {
                ChartType = ChartType.Scatter,
                BindingX = "X",
                Binding = "Y",
                DataSource = GetLabels(manholeTable)
            };
            // The stroke and fill of the label points are both set to transparent in one
            // statement.
            seriesLabels.Style.StrokeColor = seriesLabels.Style.FillColor = Color.Transparent;
            Series s1 = seriesLabels;
            s1.DataLabel = new DataLabel
            {
                Content = "{Label}",
                Position = LabelPosition.Right,
                Angle = 90,
                Overlapping = LabelOverlapping.Hide
            };
            chart.Series.Add(seriesLabels);
        }

        /// <summary>
        /// Every label uses the same height, 10 percent of the span below the highest Y or Y1.
        /// Example: values from 100 to 110 give a label height of 109. Without any value an empty
        /// list is returned and no label is drawn.
        /// </summary>
        private List<LabelProperties> GetLabels(DataTable manholeTable)
        {
            var labels = new List<LabelProperties>();
            double maxLable = double.MinValue;
            double minLabel = double.MaxValue;
            foreach (DataRow r in manholeTable.Rows)
            {
                // The casts need Y and Y1 values of type double; a DBNull value does not cast to
                // double? and throws.
                double? y = (double?)r["Y"];
                if (y.HasValue)
                {
                    minLabel = Math.Min(minLabel, y.Value);
                    maxLable = Math.Max(maxLable, y.Value);
                }

                double? y1 = (double?)r["Y1"];
                if (y1.HasValue)
                {
                    minLabel = Math.Min(minLabel, y1.Value);
                    maxLable = Math.Max(maxLable, y1.Value);
                }
            }

            if (maxLable == double.MinValue)
            {
                //no data
                return labels;
            }

            double textY = maxLable - 0.1 * (maxLable - minLabel);
            foreach (DataRow r in manholeTable.Rows)
            {
                // One label per manhole row at that manhole's X, with Name and X required to be
                // non-null.
                string name = (string)r["Name"];
                double x = (double)r["X"];

                labels.Add(new LabelProperties(name, x, textY));
            }

            return labels;
        }

        /// <summary>
        /// Clone copies only the schema; ImportRow then copies each matching row, so the source
        /// table is left unchanged.
        /// </summary>
        private DataTable CreateFilteredManholeTable(DataTable manholeTable, Func<DataRow, bool> predicate)
        {
            DataTable tableNormal = manholeTable.Clone();
            foreach (DataRow row in manholeTable.Rows)
            {
                if (predicate(row))
                {
                    tableNormal.ImportRow(row);
                }
            }
            return tableNormal;
        }

        /// <summary>
        /// Geometry rows 2i and 2i+1 are the start and end of element i. Example: three elements
        /// give six rows, and if only element 1 matches, rows 2 and 3 are copied, followed by a NaN
        /// row.
        /// </summary>
        private DataTable CreateEdgeGeometryTable(DataTable geometryTable, DataTable transportElementTable, Func<DataRow, bool> predicate)
        {
            // Checks the one-to-two row pairing before any index is used.
            if (geometryTable.Rows.Count != transportElementTable.Rows.Count * 2)
            {
                throw new InvalidOperationException();
            }

            DataTable tableNormal = geometryTable.Clone();
            for (int i = 0; i < transportElementTable.Rows.Count; i++)
            {
                if (predicate(transportElementTable.Rows[i]))
                {
                    // Import the correct geometry rows for the current element
                    int startIndex = i * 2;
                    tableNormal.ImportRow(geometryTable.Rows[startIndex]);   // Element start
                    tableNormal.ImportRow(geometryTable.Rows[startIndex + 1]); // Element end

                    // Add a separating row (NaN values to break the line)
                    DataRow separatorRow = tableNormal.NewRow();
                    // A NaN X and Y row stops the line series from joining this element's end to
                    // the next copied element's start.
                    separatorRow["X"] = double.NaN;
                    separatorRow["Y"] = double.NaN;
                    tableNormal.Rows.Add(separatorRow);
                }
            }

            return tableNormal;
        }



        /// <summary>
        /// creates a series from a datatable
        /// </summary>
        /// <param name="manholeTable">Daten des Schachtes</param>
        /// <param name="axisY">2. Achse der Y-Achse</param>
        private Series CreateManholeSeries(DataTable manholeTable, Axis axisY, System.Drawing.Color strokeColor)
        {
            Series series = new Series
            {
                ChartType = ChartType.Range,
                BindingX = "X",
                Binding = "Y,Y1",
                DataSource = manholeTable,
                AxisY = axisY,
            };
            series.SymbolSize = 0;
            series.Style.StrokeWidth = ManholeStrokeWidth;
            series.Style.StrokeColor = strokeColor;

            return series;
        }

        /// <summary>
        /// Builds a line series from X and Y in the given color, one pixel wide.
        /// </summary>
        private Series CreateEdgeSeries(DataTable geometryTable, System.Drawing.Color strokeColor)
        {
            Series series = new Series() { DataSource = geometryTable, ChartType = ChartType.XYPlot, BindingX = "X", Binding = "Y" };
            series.Style.StrokeColor = strokeColor;
            series.Style.StrokeWidth = EdgeStrokeWidth;

            return series;
        }

        /// <summary>
        /// checks if a table has columns containing X and Y values
        /// </summary>
        /// <param name="table">Die zu prüfende Tabelle</param>
        /// <returns>Flag, ob die Tabelle X und Y Spalten besitzt</returns>
        private bool ContainsXY(DataTable table)
        {
            bool containsX = false;
            bool containsY = false;
            foreach (DataColumn col in table.Columns)
            {
                if (col.DataType == typeof(double))
                {
                    if (col.ColumnName.Equals("X"))
                    {
                        containsX = true;
                    }
                    else if (col.ColumnName.Equals("Y"))
                    {
                        containsY = true;
                    }
                }
            }
            return containsX && containsY;
        }

        /// <summary>
        /// returns the maximum value of a numeric column in a table
        /// </summary>
        /// <param name="table">Tabelle, in welcher das Maximum ermittelt werden sollen</param>
        /// <param name="colName">Name der Spalte, in welcher das Maximum ermittelt werden soll</param>
        /// <returns>das Maximum</returns>
        private double? GetMax(DataTable table, string colName)
        {
            double? max = null;
            foreach (DataRow row in table.Rows)
            {
                double? value = row[colName] as double?;
                if (value.HasValue && !max.HasValue)
                {
                    max = value;
                }
                if (value.HasValue)
                {
                    max = Math.Max(max.Value, value.Value);
                }
            }

            return max;
        }

        /// <summary>
        /// returns a list of values of a data table column
        /// </summary>
        /// <param name="table">Datatable, in welchem Werten gelesen werden sollen</param>
        /// <param name="colName">Name der Spalte, in der die Werte gelesen werden sollen</param>
        /// <returns>Liste der Werte in der Datentabelle und der Spalte für die x-Achse</returns>
        private List<double> GetColData(DataTable table, string colName)
        {
            List<double> data = new List<double>();
            foreach (DataRow row in table.Rows)
            {
                double value = (double)row[colName];
                data.Add(value);
            }

            return data;
        }
        #endregion

        #region Ereignishandler
        /// <summary>
        /// Sichern des Längsschnittes als Bilddatei
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            // Defaults the file name to the title.
            if (!string.IsNullOrEmpty(LaengsschnittName))
            {
                saveFileDialog1.FileName = LaengsschnittName;
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create);
                // The format depends only on the file name: a name ending in ".jpg" gets a JPEG,
                // any other name an SVG. The chart's current on-screen size is used.
                if (saveFileDialog1.FileName.EndsWith(".jpg"))
                {
                    chart.SaveImage(fs, C1.Win.Chart.ImageFormat.Jpg, chart.Width, chart.Height);
                }
                else
                {
                    chart.SaveImage(fs, C1.Win.Chart.ImageFormat.Svg, chart.Width, chart.Height);
                }
            }
        }

        /// <summary>
        /// Kopieren des Längsschnittes in die Zwischenablage
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            chart.SaveImage(chart.Width, chart.Height);
        }

        /// <summary>
        /// Does nothing without ExtensionMethods, if the dialog is cancelled, or if the network
        /// bitmap comes back null. Otherwise the network path image and a chart image are merged
        /// and saved.
        /// </summary>
        private async void mnuExportLaengsschnittUndNetzansicht_Click(object? sender, EventArgs e)
        {
            if (ExtensionMethods == null)
            {
                return;
            }

            using (var saveDialog = new SaveFileDialog())
            {
                saveDialog.DefaultExt = "png";
                saveDialog.FileName = LaengsschnittName;
                // Because of this filter and the case-insensitive ".jpg" check below, a JPEG is
                // written only for that extension and PNG otherwise.
                saveDialog.Filter = "PNG-Datei|*.png|JPEG-Datei|*.jpg";
                if (saveDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                using Bitmap? networkBitmap = await ExtensionMethods.ExportNetzansichtPfadBitmap(listeKnoten, listeKanten);
                if (networkBitmap == null)
                {
                    return;
                }

                using Bitmap longitudinalSectionBitmap = CreateLaengsschnittExportBitmap();
                using Bitmap exportBitmap = LaengsschnittBildExportComposer.Compose(networkBitmap, longitudinalSectionBitmap);

                if (saveDialog.FileName.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase))
                {
                    exportBitmap.Save(saveDialog.FileName, ImageFormat.Jpeg);
                }
                else
                {
                    exportBitmap.Save(saveDialog.FileName, ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// Renders the chart as a PNG at the size the composer reserves for it, not at the
        /// on-screen size.
        /// </summary>
        private Bitmap CreateLaengsschnittExportBitmap()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                chart.SaveImage(stream, C1.Win.Chart.ImageFormat.Png, LaengsschnittBildExportComposer.ChartBounds.Width, LaengsschnittBildExportComposer.ChartBounds.Height);

                // Rewinds the stream so the Bitmap reads the PNG from its start.
                stream.Position = 0;
                // Bitmap immer neu laden, wegen Dateihandle!
                using (Bitmap bitmap = new Bitmap(stream))
                {
                    // Returns a copy, so the result does not depend on the MemoryStream that is
                    // disposed on return.
                    return new Bitmap(bitmap);
                }
            }
        }

        /// <summary>
        /// Opens the help topic on reusing longitudinal sections.
        /// </summary>
        private void mnuHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.LaengsschnitteWeiterverwenden);
        }

        /// <summary>
        /// Asks the launcher to add matching tables from another database into dataset. New XY
        /// tables become extra series, and cached positions get fresh pipe parameters.
        /// </summary>
        private void btnInsertSame_Click(object sender, EventArgs e)
        {
            if (!lsLauncher.IsFunctionInsertSameAvailable)
            {
                return;
            }

            // The launcher may change or replace dataset; a count of 0 means nothing was added and
            // the chart is left unchanged.
            int availableDatasetCount = lsLauncher.ReadInsertSameData(ref dataset, databaseName, programName);

            if (availableDatasetCount == 0)
            {
                return;
            }

            // Starts from the current axis maximum, so adding data never shrinks the Y range.
            double maxWSpsh = chart.AxisY.Max;

            // Positions may already be cached from an earlier click, so their parameter lists are
            // refreshed from the new "Parameter" table. Positions built later load it themselves.
            if (allePositionen != null && dataset.Tables.Contains("Parameter"))
            {
                foreach (LsPosition lsPos in allePositionen)
                {
                    lsPos.Rohr.Parameters.Clear();
                    lsPos.Rohr.Parameters.AddRange(GetRohrParameters(lsPos.Name));
                }
            }

            foreach (DataTable table in dataset.Tables)
            {
                if (ContainsXY(table))
                {
                    // A table already mapped to a shown series is not added again.
                    SeriesCollection alleSeiten = chart.Series;
                    bool isSerieVorhanden = true;
                    foreach (Series series in alleSeiten)
                    {
                        if (_tableNameBySeries.ContainsKey(series) && _tableNameBySeries[series] == table.TableName)
                        {
                            isSerieVorhanden = false;
                            break;
                        }
                    }

                    if (isSerieVorhanden)
                    {
                        Series oldSeriesLower = chart.Series[1];
                        if (_tableNameBySeries.ContainsKey(oldSeriesLower) && _tableNameBySeries[oldSeriesLower] == table.TableName)
                        {
                            isSerieVorhanden = false;
                            break;
                        }
                    }

                    if (isSerieVorhanden)
                    {
                        Series series = new Series() { ChartType = ChartType.XYPlot };
                        series.Style.StrokeColor = _QualitativeColors.GetNextColor();
                        series.Style.StrokeWidth = EdgeStrokeWidth;
                        series.BindingX = "X";
                        series.Binding = "Y";
                        series.DataSource = table;
                        if (table.TableName.StartsWith("Wasserstand_"))
                        {
                            series.Name = table.TableName.Remove(0, "Wasserstand_".Length);
                        }

                        // Series with a name already used by an added series are skipped. Example:
                        // a second "Lauf1" from another database is not added.
                        bool isAdded = true;
                        foreach (var item in _additionalWassertandSeries)
                        {
                            if (item.Name == series.Name)
                            {
                                isAdded = false;
                            }
                        }

                        if (isAdded)
                        {
                            chart.Series.Add(series);
                            _additionalWassertandSeries.Add(series);
                            // Only added series raise maxWSpsh, so skipped duplicates do not
                            // change the axis.
                            double? maxNullable = GetMax(table, "Y");
                            if (maxNullable.HasValue)
                            {
                                maxWSpsh = Math.Max(maxWSpsh, maxNullable.Value);
                            }
                        }
                    }
                }
            }

            // Both axes get the same limits, so manhole bars stay in line with the new lines.
            double maxY1 = Math.Max(lsLauncher.YMaxValue, maxWSpsh);
            if (_axisY2 != null)
            {
                _axisY2.Min = lsLauncher.YMinValue;
                _axisY2.Max = maxY1;
            }
            chart.AxisY.Min = lsLauncher.YMinValue;
            chart.AxisY.Max = maxY1;

            CheckSeriesCount();
        }

        /// <summary>
        /// Insert is possible only when the launcher reports more than one database. Delete needs
        /// the feature flag and a selected series from the added set, so base series can never be
        /// deleted.
        /// </summary>
        private void SetFunctionsEnabled()
        {
            if (lsLauncher.GetDatenbankListeCount() > 1)
            {
                mnuInsertSame.Enabled = true;
                btnInsertSame.Enabled = true;
            }
            else
            {
                mnuInsertSame.Enabled = false;
                btnInsertSame.Enabled = false;
            }
            bool deleteIsEnabled = lsLauncher.IsFunctionDeleteAvailable
                                   && chart.SelectedSeries != null
                                   && _additionalWassertandSeries.Contains(chart.SelectedSeries);
            
            btnDelete.Enabled = deleteIsEnabled;
            mnuDelete.Enabled = deleteIsEnabled;
        }

        /// <summary>
        /// The menu and toolbar states are refreshed when the menu opens and when the mouse enters
        /// the toolbar, so they follow the current selection.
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
        /// The Delete key works only while the delete button is enabled, so it follows the same
        /// rules as the button.
        /// </summary>
        private void chart_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete && btnDelete.Enabled)
            {
                ExecuteDelete();
            }
        }

        /// <summary>
        /// Only clicks inside the plot area count. The right button shows the tooltip; the left
        /// button selects and pans only in select-and-pan mode.
        /// </summary>
        private void chart_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Left)
            {
                HitTestInfo? hti = chart.HitTest(e.Location);
                if (hti?.ChartElement == ChartElement.PlotArea)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        ShowTooltipForMousePosition(e.X, e.Y);
                    }
                    else if(e.Button == MouseButtons.Left && IsSelectAndPan)
                    {
                        SelectAndPan(e.X, e.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the zoom to the extent recorded by the last ShowLaengsschnitt.
        /// </summary>
        private void btnFullExtent_Click(object sender, EventArgs e)
        {
            _zoomHelper?.ZoomToFullExtent();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            CheckSeriesCount();
            ExecuteDelete();
        }

        /// <summary>
        /// Marks positions stale before reloading, so the next click rebuilds them from the newly
        /// read data.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            _regenPositions = true;
            ShowLaengsschnitt(true);
        }

        /// <summary>
        /// Removes the selected added series from the chart and the added set, and asks the
        /// launcher to drop the data series with that name.
        /// </summary>
        private void ExecuteDelete()
        {
            if (chart.SelectedSeries != null && _additionalWassertandSeries.Contains(chart.SelectedSeries))
            {
                chart.Series.Remove(chart.SelectedSeries);
                _additionalWassertandSeries.Remove(chart.SelectedSeries);
                lsLauncher.TryRemoveDatenreihe(chart.SelectedSeries.Name);
                CheckSeriesCount();
            }
        }

        /// <summary>
        /// With no added series, chart selection is turned off so base series cannot be picked.
        /// Button states are then updated to match.
        /// </summary>
        private void CheckSeriesCount()
        {
            if (!_additionalWassertandSeries.Any())
            {
                chart.SelectionMode = ChartSelectionMode.None;
            }
            else
            {
                chart.SelectionMode = ChartSelectionMode.Series;
            }
            SetFunctionsEnabled();
        }

        /// <summary>
        /// Gives callers the launcher passed to the constructor.
        /// </summary>
        public IEvdaniaLaengssschnittLauncher GetLauncher()
        {
            return lsLauncher;
        }

        #endregion

        /// <summary>
        /// Manhole data for the tooltip. Sohlhoehe equal to minimumSohle stands for a placeholder
        /// invert; the two nullable heights are null when the row had DBNull.
        /// </summary>
        class LsSchacht
        {
            public double Sohlhoehe;
            public double? Gelaendehoehe;
            public double? Deckelhoehe;
        }

        /// <summary>
        /// Pipe or special-edge data for the tooltip. Heights and widths are in metres, and the MM
        /// properties convert them to whole millimetres by truncation.
        /// </summary>
        class LsRohr
        {
            private double sohleOben;
            private double sohleUnten;
            private double profilhoehe;
            private double laenge;

            public LsRohr()
            {
                Parameters = new List<Parameter>();
            }
            public double SohleOben { get => sohleOben; set => sohleOben = value; }
            public double SohleUnten { get => sohleUnten; set => sohleUnten = value; }
            public double Profilhoehe { get => profilhoehe; set => profilhoehe = value; }
            public int ProfilhoeheMM => (int)(Profilhoehe * 1000);

            public int ProfilbreiteMM => (int)(Profilbreite * 1000);
            public double Profilbreite { get; set; }
            public int Profiltyp { get; set; }
            /// <summary>
            /// Turns the numeric profile type into a short text through ProfileHelper.
            /// </summary>
            public string ProfiltypString => ProfileHelper.Kuerzel(Profiltyp);
            public double Laenge { get => laenge; set => laenge = value; }
            public bool IsInFliessrichtung { get; set; }
            public bool IsResult { get; set; }
            public double Qt { get; set; }
            public double Qtw { get; set; }
            public double Vtw { get; set; }
            public double Qv { get; set; }
            public double Vv { get; set; }
            public double Au { get; set; }
            public double Ab { get; set; }
            public double Ag { get; set; }
            public double DeckelOben { get; set; }
            public double DeckelUnten { get; set; }
            public List<Parameter> Parameters { get; private set; }
        }

        /// <summary>
        /// One parameter set's maximum flow, velocity and upper and lower water levels for an edge,
        /// read from the "Parameter" table.
        /// </summary>
        public class Parameter
        {
            public string Name { get; set; }
            public string Parametersatz { get; set; }
            public double Qmax { get; set; }
            public double Vmax { get; set; }
            public double HmaxUnten { get; set; }
            public double HmaxOben { get; set; }
        }

        /// <summary>
        /// One clickable X interval of the chart, a manhole or an edge, with the data shown in its
        /// tooltip. Von and Bis are in chart X units.
        /// </summary>
        class LsPosition
        {
            public double Von;
            public double Bis;

            public string Name;
            public bool IstKnoten;
            public int ElementtypNr;

            public LsSchacht Schacht;
            public LsRohr Rohr;
            public EHbs HBS { get; set; }

            public LsPosition()
            {
                Schacht = new LsSchacht();
                Rohr = new LsRohr();
            }

            /// <summary>
            /// Both ends are included, so a click exactly on a boundary hits this position.
            /// </summary>
            public bool Treffer(double x)
            {
                return x >= Von && x <= Bis;
            }

            /// <summary>
            /// Formats a value with two decimals and its unit, or "n/a" when null. Each line ends
            /// with an HTML break for the tooltip.
            /// </summary>
            private string GetToolTipText(string text, string unit, double? value)
            {
                if (value.HasValue)
                {
                    return $"{text}: {value.Value:N2} {unit} <br>";
                }

                return $"{text}: n/a<br>";
            }

            /// <summary>
            /// Maps the type code to a localized name; nodes know codes 0 to 2, edges 0 to 7. Any
            /// other code gives an empty string.
            /// </summary>
            public string GetElementTyp()
            {
                if (IstKnoten)
                {
                    switch (ElementtypNr)
                    {
                        case 0: return Resources.Schacht;
                        case 1: return Resources.Speicherschacht;
                        case 2: return Resources.Auslass;
                    }
                }
                else
                {
                    switch (ElementtypNr)
                    {
                        case 0: return Resources.Haltung;
                        case 1: return Resources.Wehr;
                        case 2: return Resources.Pumpe;
                        case 3: return Resources.GsSeitenauslass;
                        case 4: return Resources.Schieber;
                        case 5: return Resources.QRegler;
                        case 6: return Resources.HRegler;
                        case 7: return Resources.Drossel;
                    }
                }

                return string.Empty;
            }

            /// <summary>
            /// Builds an HTML table for the super tooltip. The left cell holds the data lines, and
            /// a right cell with the cross-section image is added only when imageTag is not empty.
            /// </summary>
            public string Anzeige(double minimumSohle, string imageTag)
            {
                string hbsName = HBS.GetUserFriendlyName();
                string elementTyp = GetElementTyp();

                StringBuilder result = new StringBuilder();

                result.Append("<table>");
                result.Append("<tr>");
                result.Append("<td>");
                result.Append(elementTyp + " <b>" + Name + "</b>");
                result.Append("</td>");
                if (!string.IsNullOrEmpty(imageTag))
                {
                    result.Append("<td>");
                    result.Append("<b>" + Resources.Profilquerschnitt + "</b>");
                    result.Append("</td>");
                }
                result.Append("</tr>");
                result.Append("<tr>");
                result.Append("<td>");
                if (IstKnoten)
                {
                    switch (ElementtypNr)
                    {
                        case 0:
                            result.Append(GetToolTipText(Resources.Gelaende, hbsName, Schacht.Gelaendehoehe));
                            result.Append(GetToolTipText(Resources.Deckel, hbsName, Schacht.Deckelhoehe));
                            break;
                        case 1:
                            result.Append(GetToolTipText(Resources.Gelaende, hbsName, Schacht.Gelaendehoehe));
                            break;
                        case 2:
                            result.Append(GetToolTipText(Resources.Gelaende, hbsName, Schacht.Gelaendehoehe));
                            break;
                    }

                    // An invert equal to minimumSohle is the floor placed by CheckSohlhoehen, so
                    // "n/a" is shown instead of a number.
                    if (Schacht.Sohlhoehe == minimumSohle)
                    {
                        result.Append(GetToolTipText(Resources.Sohle, hbsName, null));
                    }
                    else
                    {
                        result.Append(GetToolTipText(Resources.Sohle, hbsName, Schacht.Sohlhoehe));
                    }
                }
                else
                {
                    // Codes 0, 5 and 6 have a profile to describe. Profile type 1 is shown as DN
                    // height in millimetres; other types as short name, height and width. Example:
                    // 0.3 m gives "DN 300".
                    if (ElementtypNr == 0 || ElementtypNr == 5 || ElementtypNr == 6)
                    {
                        if (Rohr.Profiltyp == 1)
                        {
                            result.AppendFormat("{0}: DN {1} <br>", Resources.Dimension, (int)(Rohr.Profilhoehe * 1000));
                        }
                        else
                        {
                            result.AppendFormat("{0}: {1} {2}/{3} <br>", Resources.Dimension, Rohr.ProfiltypString, (int)(Rohr.Profilhoehe * 1000), (int)(Rohr.Profilbreite * 1000));
                        }
                    }
                    result.AppendFormat("{0} [m]: {1:#.00} <br>", Resources.Laenge, Rohr.Laenge);
                    result.AppendFormat("{0} [{1}]: {2:0.00} | {3:0.00} <br>", Resources.DeckelOundU, hbsName, Rohr.DeckelOben, Rohr.DeckelUnten);
                    // Invert heights are listed as upper then lower when the edge runs in flow
                    // direction, and in swapped order otherwise.
                    if (Rohr.IsInFliessrichtung)
                    {
                        result.AppendFormat("{0} [{1}]: {2:0.00} | {3:0.00} <br>", Resources.Sohle_oben_unten, hbsName, Rohr.SohleOben, Rohr.SohleUnten);
                    }
                    else
                    {
                        result.AppendFormat("{0} [{1}]: {2:0.00} | {3:0.00} <br>", Resources.Sohle_oben_unten, hbsName, Rohr.SohleUnten, Rohr.SohleOben);
                    }
                    // For codes 1 and 4 the profile height is shown as the opening width.
                    if (ElementtypNr == 1 || ElementtypNr == 4)
                    {
                        result.AppendFormat("{0} [m]: {1:#.00} <br>", Resources.Oeffnungsweite, Rohr.Profilhoehe);
                    }
                    if (ElementtypNr == 0)
                    {
                        result.AppendFormat("{0} [ha]: {1:0.0000} | {2:0.0000} <br>", Resources.A_Abef_Aunbef, Rohr.Ag, Rohr.Ab);
                        // Qt is multiplied by 1000 to give the value in l/s.
                        result.AppendFormat("Q T [l/s]: {0:0.000} <br>", Rohr.Qt * 1000);
                        result.AppendFormat("{0} [m³/s]: {1:0.000} <br>", Resources.Q_voll, Rohr.Qv);
                        result.AppendFormat("{0} [m/s]: {1:0.000} <br><br>", Resources.v_voll, Rohr.Vv);
                        if (Rohr.IsResult)
                        {
                            result.AppendFormat("{0} [m³/s]: {1:0.000} <br>", Resources.Q_TW, Rohr.Qtw);
                            result.AppendFormat("{0} [m/s]: {1:0.000} <br>", Resources.v_TW, Rohr.Vtw);
                        }
                    }

                    // One block per parameter set, in the order GetRohrParameters returned them.
                    foreach (Parameter param in Rohr.Parameters)
                    {
                        result.Append($"<br>{Resources.Parametersatz}<b> {param.Parametersatz} </b><br>");
                        result.Append($"{Resources.Qmax} [m³/s]: {param.Qmax:0.000} <br>");
                        result.Append($"{Resources.vmax} [m/s]: {param.Vmax:0.000} <br>");
                        result.Append($"{Resources.HmaxOundU} [{hbsName}]: {param.HmaxOben:0.00} | {param.HmaxUnten:0.00} <br>");
                    }
                }
                result.Append("</td>");

                if (!string.IsNullOrEmpty(imageTag))
                {
                    result.Append("<td>");
                    result.Append(imageTag);
                    result.Append("</td>");
                }

                result.Append("</tr>");
                result.Append("</table>");


                return result.ToString();
            }

        }

        /// <summary>
        /// Floor invert set by CheckSohlhoehen and passed to Anzeige to recognise placeholder
        /// inverts.
        /// </summary>
        private double minimumSohle = double.MaxValue;
        /// <summary>
        /// Liste aller Gesamtpositionen im Längsschnitt
        /// </summary>
        List<LsPosition> allePositionen;

        /// <summary>
        /// Needs dataset with "Schacht" and "Transportelement" tables whose row order matches
        /// listeKnoten and listeKanten. Row i of each table is paired with name i.
        /// </summary>
        void CreateAllePositionen()
        {
            allePositionen = new List<LsPosition>();

            int i = 0;
            DataTable tableManhole = dataset.Tables["Schacht"];
            double maxX = (double)(GetMax(tableManhole, "X") ?? 0);
            List<double> colDataX = GetColData(tableManhole, "X");
            List<double> colDataY1 = GetColData(tableManhole, "Y1");
            // Hit radius around each manhole: a 400th of the section length, at least 1, rounded
            // to a whole number. Example: maxX 1000 gives 2.5, which Math.Round takes to 2 (ties
            // go to the even number); maxX 200 gives 1.
            double radius = Math.Round(Math.Max(1, maxX / 400), 0);

            DataTable tableSchacht = dataset.Tables["Schacht"];
            foreach (string knotenName in listeKnoten)
            {
                DataRow row = tableSchacht.Rows[i];
                LsPosition pos = new LsPosition();
                pos.HBS = HBS;
                pos.Name = knotenName;
                pos.IstKnoten = true;
                double x = colDataX[i];
                // A manhole covers its X plus or minus the radius.
                pos.Von = x - radius;
                pos.Bis = x + radius;
                pos.Schacht.Sohlhoehe = colDataY1[i];
                if (!(row["Gelaende"] is DBNull))
                {
                    pos.Schacht.Gelaendehoehe = (double)row["Gelaende"];
                }

                pos.ElementtypNr = Convert.ToInt32(row["ElementtypNr"]);

                if (!(row["Deckel"] is DBNull))
                {
                    pos.Schacht.Deckelhoehe = (double)row["Deckel"];
                }
                allePositionen.Add(pos);

                i++;
            }

            i = 0;
            DataTable tableTransport = dataset.Tables["Transportelement"];
            foreach (string kantenName in listeKanten)
            {
                DataRow row = tableTransport.Rows[i];
                LsPosition pos = new LsPosition();
                pos.HBS = HBS;
                pos.Name = kantenName;
                pos.IstKnoten = false;
                // An edge covers the gap between its two manholes' hit zones. Example: manholes at
                // 0 and 20 with radius 2 give 2 to 18.
                pos.Von = colDataX[i] + radius;
                pos.Bis = colDataX[i + 1] - radius;
                // If the gap is shorter than the radius, the edge takes the full span between the
                // two manholes. Example: manholes at 0 and 3 with radius 2 give 0 to 3. The
                // manholes still win at their ends because nodes come first.
                if (pos.Bis - pos.Von < radius) // zu kurz, keine Lücke zwischen Schächten
                {
                    pos.Von = colDataX[i];
                    pos.Bis = colDataX[i + 1];
                }
                pos.Rohr.Laenge = (double)row["Laenge"];
                pos.Rohr.SohleOben = (double)row["SohleOben"];
                pos.Rohr.SohleUnten = (double)row["SohleUnten"]; ;
                pos.Rohr.Profilhoehe = (double)row["Profilhoehe"];
                pos.ElementtypNr = Convert.ToInt32(row["ElementtypNr"]);

                // Optional columns are read only when present and non-null. Otherwise the LsRohr
                // defaults of false or 0 stay.
                if (tableTransport.Columns.Contains(nameof(LsRohr.IsInFliessrichtung)))
                {
                    pos.Rohr.IsInFliessrichtung = Convert.ToBoolean(row[nameof(LsRohr.IsInFliessrichtung)]);
                }

                if (tableTransport.Columns.Contains(nameof(LsRohr.IsResult)))
                {
                    pos.Rohr.IsResult = Convert.ToBoolean(row[nameof(LsRohr.IsResult)]);
                }

                if (tableTransport.Columns.Contains("DURCHFLUSSTROCKEN") && !row.IsNull("DURCHFLUSSTROCKEN"))
                {
                    pos.Rohr.Qtw = (double)row["DURCHFLUSSTROCKEN"];
                }

                if (tableTransport.Columns.Contains("GESCHWINDIGKEITTROCKEN") && !row.IsNull("GESCHWINDIGKEITTROCKEN"))
                {
                    pos.Rohr.Vtw = (double)row["GESCHWINDIGKEITTROCKEN"];
                }

                if (tableTransport.Columns.Contains("DURCHFLUSSVOLLFUELLUNG") && !row.IsNull("DURCHFLUSSVOLLFUELLUNG"))
                {
                    pos.Rohr.Qv = (double)row["DURCHFLUSSVOLLFUELLUNG"];
                }

                if (tableTransport.Columns.Contains("GESCHWINDIGKEITVOLLFUELLUNG") && !row.IsNull("GESCHWINDIGKEITVOLLFUELLUNG"))
                {
                    pos.Rohr.Vv = (double)row["GESCHWINDIGKEITVOLLFUELLUNG"];
                }

                if (tableTransport.Columns.Contains("BEFESTIGTEFLAECHE") && !row.IsNull("BEFESTIGTEFLAECHE"))
                {
                    pos.Rohr.Ab = (double)row["BEFESTIGTEFLAECHE"];
                }

                if (tableTransport.Columns.Contains("UNBEFESTIGTEFLAECHE") && !row.IsNull("UNBEFESTIGTEFLAECHE"))
                {
                    pos.Rohr.Au = (double)row["UNBEFESTIGTEFLAECHE"];
                }

                if (tableTransport.Columns.Contains("GESAMTFLAECHE") && !row.IsNull("GESAMTFLAECHE"))
                {
                    pos.Rohr.Ag = (double)row["GESAMTFLAECHE"];
                }

                if (tableTransport.Columns.Contains("QT") && !row.IsNull("QT"))
                {
                    pos.Rohr.Qt = (double)row["QT"];
                }

                if (tableTransport.Columns.Contains("DECKELOBEN") && !row.IsNull("DECKELOBEN"))
                {
                    pos.Rohr.DeckelOben = (double)row["DECKELOBEN"];
                }

                if (tableTransport.Columns.Contains("DECKELUNTEN") && !row.IsNull("DECKELUNTEN"))
                {
                    pos.Rohr.DeckelUnten = (double)row["DECKELUNTEN"];
                }

                if (tableTransport.Columns.Contains("PROFILBREITE") && !row.IsNull("PROFILBREITE"))
                {
                    pos.Rohr.Profilbreite = (double)row["PROFILBREITE"];
                }

                if (tableTransport.Columns.Contains("PROFILTYP") && !row.IsNull("PROFILTYP"))
                {
                    pos.Rohr.Profiltyp = (int)row["PROFILTYP"];
                }

                allePositionen.Add(pos);

                // Parameters are read only when the DataSet has a "Parameter" table.
                if (dataset.Tables.Contains("Parameter"))
                {
                    pos.Rohr.Parameters.Clear();
                    pos.Rohr.Parameters.AddRange(GetRohrParameters(kantenName));
                }
                i++;
            }
        }

        /// <summary>
        /// Lazy: rows are read only as the result is enumerated. Single quotes in the name are
        /// doubled so the DataTable.Select filter stays one string literal.
        /// </summary>
        private IEnumerable<Parameter> GetRohrParameters(string rohrName)
        {
            DataRow[] rows = dataset.Tables["Parameter"].Select("Name='" + rohrName?.Replace("'", "''") + "'");

            foreach (DataRow row in rows)
            {
                Parameter param = new Parameter();
                param.Name = rohrName;
                param.Parametersatz = (string)row["Parameter"];
                param.Qmax = (double)row["Q"];
                param.Vmax = (double)row["v"];
                param.HmaxOben = (double)row["WasserstandOben"];
                param.HmaxUnten = (double)row["WasserstandUnten"];
                yield return param;
            }
        }

        /// <summary>
        /// Converts the click to data X, finds the first position containing it, and shows its HTML
        /// for 20 seconds. A miss shows an empty tooltip.
        /// </summary>
        private void ShowTooltipForMousePosition(int mouseX, int mouseY)
        {
            PointF punkt = chart.PointToData(new PointF(mouseX, mouseY));
            double x = punkt.X;

            // Builds the positions on first use or after a refresh, so the ranges match the
            // current data.
            if (allePositionen == null || _regenPositions)
            {
                CreateAllePositionen();
                _regenPositions = false;
            }

            StringBuilder text = new StringBuilder();
            LsPosition? treffer = allePositionen.FirstOrDefault(p => p.Treffer(x));
            if (treffer != null)
            {
                string? imageTag = GetImageTag(treffer);
                text.AppendLine(treffer.Anzeige(minimumSohle, imageTag));
            }

            c1SuperTooltip1.Show(text.ToString(), chart, mouseX, mouseY, 20000);
        }

        /// <summary>
        /// Returns an HTML img tag with the cross-section as an inline base64 PNG. Only edges of
        /// type 0, 5 or 6 get one, and only when ExtensionMethods is set.
        /// </summary>
        private string GetImageTag(LsPosition treffer)
        {
            if (!treffer.IstKnoten && ExtensionMethods != null)
            {
                bool extractObjectPoints = treffer.ElementtypNr == 0 ||
                    treffer.ElementtypNr == 5 ||
                    treffer.ElementtypNr == 6;

                if (extractObjectPoints)
                {
                    // Any failure while getting or drawing the cross-section gives null, so the
                    // tooltip is shown without an image.
                    try
                    {
                        PointCollection points = ExtensionMethods.GetCrossSection(treffer.Name);
                        bool showPointLines = ExtensionMethods.IsOpenCrossSection(treffer.Name);
                        Bitmap image = ProfileHelper.CrossSectionImage((EProfiltyp)treffer.Rohr.Profiltyp, points, showPointLines, treffer.Rohr.ProfiltypString, treffer.Rohr.ProfilhoeheMM.ToString(), treffer.Rohr.ProfilbreiteMM.ToString(), true);
                        string base64 = Base64Convert.FromBitmap(image, ImageFormat.Png);
                        return $"<img src='data:image/png;base64,{base64}' width='{image.Width}' height='{image.Height}'/>";
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only edges are considered, so clicks on a manhole zone do nothing. A hit pans the
        /// network view to that edge and moves the marker.
        /// </summary>
        private void SelectAndPan(int mouseX, int mouseY)
        {
            PointF dataPoint = chart.PointToData(new PointF(mouseX, mouseY));
            double x = dataPoint.X;

            if (allePositionen == null || _regenPositions)
            {
                CreateAllePositionen();
                _regenPositions = false;
            }

            LsPosition? treffer = allePositionen.FirstOrDefault(p => !p.IstKnoten && p.Treffer(x));
            if (treffer != null)
            {
                PanNetzansichtTo(treffer);
                UpdateSelection(treffer);
            }
        }

        /// <summary>
        /// Nothing happens when ExtensionMethods is null.
        /// </summary>
        private void PanNetzansichtTo(LsPosition position)
        {
            string name = position.Name;
            ExtensionMethods?.PanToKante(name);
        }

        /// <summary>
        /// The marker sits at the middle of the edge's range, half a profile height above the mean
        /// invert. Example: inverts 100.2 and 99.8 with height 0.5 give Y 100.25.
        /// </summary>
        private void UpdateSelection(LsPosition position)
        {
            double x = (position.Von + position.Bis) / 2;
            double y = (position.Rohr.SohleOben + position.Rohr.SohleUnten) / 2 + position.Rohr.Profilhoehe/2;

            // Old rows are cleared first, so only one marker is ever shown.
            _selectionTable.Rows.Clear();
            DataRow row = _selectionTable.NewRow();
            row["X"] = x;
            row["Y"] = y;
            row["Name"] = position.Name;
            _selectionTable.Rows.Add(row);
        }

        private void c1SuperTooltip1_LinkClicked(object sender, C1SuperLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// The label direction applies to every series with a DataLabel: 0 degrees when horizontal,
        /// 90 otherwise. Nothing changes when the dialog is cancelled or the value is the same.
        /// </summary>
        private void mnuEinstellungen_Click(object sender, EventArgs e)
        {
            FrmLaengsschnittEinstellungen dlg = new FrmLaengsschnittEinstellungen();
            dlg.AusrichtungHorizontal = labelAusrichtungHorizontal;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (labelAusrichtungHorizontal != dlg.AusrichtungHorizontal)
                {
                    labelAusrichtungHorizontal = dlg.AusrichtungHorizontal;
                    foreach (Series serie in chart.Series)
                    {
                        if (serie.DataLabel != null)
                        {
                            serie.DataLabel.Angle = labelAusrichtungHorizontal ? 0 : 90;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches the 90 degree angle set in AddManholeLabels, so the dialog opens showing
        /// vertical labels.
        /// </summary>
        private bool labelAusrichtungHorizontal = false;

        /// <summary>
        /// Marker visibility follows the button state. Switching the mode off also removes the
        /// marker row, so it does not come back when switched on again.
        /// </summary>
        private void btnTogglePanInNetzansicht_Click(object sender, EventArgs e)
        {
            _selectionSeries.Visibility = IsSelectAndPan ? SeriesVisibility.Visible : SeriesVisibility.Hidden;
            if (!IsSelectAndPan)
            {
                // erase selection
                _selectionTable.Rows.Clear();
            }
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Holds components such as the super tooltip so Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuAktion;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private C1.Win.Chart.FlexChart chart;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSpeichern;
        private System.Windows.Forms.ToolStripButton btnKopieren;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripButton btnInsertSame;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertSame;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private C1.Win.SuperTooltip.C1SuperTooltip c1SuperTooltip1;
        private System.Windows.Forms.ToolStripMenuItem mnuEinstellungen;
        private System.Windows.Forms.ToolStripButton btnFullExtent;
        private System.Windows.Forms.ToolStripButton btnTogglePanInNetzansicht;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Only container-owned components are disposed here; base.Dispose is always called
            // after them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, toolbar, chart and tooltip and wires their events. Save, copy, insert,
        /// delete and refresh share handlers between menu items and buttons. The placeholder range
        /// series added here is removed by the first ShowLaengsschnitt.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcShowLaengsschnitt));
            C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuAktion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertSame = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
            this.chart = new C1.Win.Chart.FlexChart();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSpeichern = new System.Windows.Forms.ToolStripButton();
            this.btnKopieren = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnInsertSame = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnFullExtent = new System.Windows.Forms.ToolStripButton();
            this.btnTogglePanInNetzansicht = new System.Windows.Forms.ToolStripButton();
            this.c1SuperTooltip1 = new C1.Win.SuperTooltip.C1SuperTooltip(this.components);
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateiname});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblDateiname
            // 
            this.lblDateiname.Name = "lblDateiname";
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAktion});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnuAktion
            // 
            this.mnuAktion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave,
            this.mnuCopy,
            this.mnuInsertSame,
            this.mnuDelete,
            this.mnuRefresh,
            this.mnuEinstellungen});
            this.mnuAktion.Name = "mnuAktion";
            resources.ApplyResources(this.mnuAktion, "mnuAktion");
            this.mnuAktion.DropDownOpening += new System.EventHandler(this.mnuAktion_DropDownOpening);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            resources.ApplyResources(this.mnuSave, "mnuSave");
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuInsertSame
            // 
            this.mnuInsertSame.Name = "mnuInsertSame";
            resources.ApplyResources(this.mnuInsertSame, "mnuInsertSame");
            this.mnuInsertSame.Click += new System.EventHandler(this.btnInsertSame_Click);
            // 
            // mnuDelete
            // 
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Name = "mnuRefresh";
            resources.ApplyResources(this.mnuRefresh, "mnuRefresh");
            this.mnuRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // mnuEinstellungen
            // 
            this.mnuEinstellungen.Name = "mnuEinstellungen";
            resources.ApplyResources(this.mnuEinstellungen, "mnuEinstellungen");
            this.mnuEinstellungen.Click += new System.EventHandler(this.mnuEinstellungen_Click);
            // 
            // chart
            // 
            this.chart.AnimationLoad.Direction = C1.Chart.AnimationDirection.Y;
            this.chart.AnimationLoad.Duration = 400;
            this.chart.AnimationLoad.Easing = C1.Chart.Easing.Linear;
            this.chart.AnimationLoad.Type = C1.Chart.AnimationType.All;
            this.chart.AnimationSettings = C1.Chart.AnimationSettings.None;
            this.chart.AnimationUpdate.Duration = 400;
            this.chart.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
            this.chart.AnimationUpdate.Type = C1.Chart.AnimationType.All;
            this.chart.AxisX.AxisLine = true;
            this.chart.AxisX.Chart = this.chart;
            this.chart.AxisX.DataSource = null;
            this.chart.AxisX.Formatter = null;
            this.chart.AxisX.GroupProvider = null;
            this.chart.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.chart.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chart.AxisX.GroupVisibilityLevel = 0;
            this.chart.AxisX.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.chart.AxisX.PlotAreaName = null;
            this.chart.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.chart.AxisX.Style.StrokeWidth = 2F;
            this.chart.AxisX.TimeUnit = C1.Chart.TimeUnits.Day;
            this.chart.AxisY.AxisLine = true;
            this.chart.AxisY.Chart = this.chart;
            this.chart.AxisY.DataSource = null;
            this.chart.AxisY.Formatter = null;
            this.chart.AxisY.GroupProvider = null;
            this.chart.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.chart.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chart.AxisY.GroupVisibilityLevel = 0;
            this.chart.AxisY.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.chart.AxisY.PlotAreaName = null;
            this.chart.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.chart.AxisY.Style.StrokeWidth = 2F;
            this.chart.AxisY.TimeUnit = C1.Chart.TimeUnits.Day;
            this.chart.BackColor = System.Drawing.Color.White;
            this.chart.DataLabel.Angle = 0;
            this.chart.DataLabel.Border = false;
            this.chart.DataLabel.ConnectingLine = false;
            this.chart.DataLabel.Content = null;
            this.chart.DataLabel.ContentOptions = C1.Chart.ContentOptions.WordWrap;
            this.chart.DataLabel.MaxAutoLabels = 100;
            this.chart.DataLabel.MaxLines = 0;
            this.chart.DataLabel.MaxWidth = 0;
            this.chart.DataLabel.Offset = 0;
            this.chart.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Show;
            this.chart.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.OutsidePlotArea;
            this.chart.DataLabel.Position = C1.Chart.LabelPosition.None;
            resources.ApplyResources(this.chart, "chart");
            this.chart.Legend.ItemMaxWidth = 0;
            this.chart.Legend.Orientation = C1.Chart.Orientation.Auto;
            this.chart.Legend.Position = C1.Chart.Position.Right;
            this.chart.Legend.Reversed = false;
            this.chart.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.chart.Legend.TextWrapping = C1.Chart.TextWrapping.None;
            this.chart.Legend.Title = null;
            this.chart.Name = "chart";
            this.chart.Options.Chart = this.chart;
            elementSize1.SizeType = C1.Chart.ElementSizeType.Percentage;
            elementSize1.Value = 70D;
            this.chart.Options.ClusterSize = elementSize1;
            this.chart.PlotMargin = new System.Windows.Forms.Padding(0);
            this.chart.SelectedSeries = null;
            this.chart.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            series1.ChartType = C1.Chart.ChartType.Range;
            series1.DataLabel = null;
            series1.StackingGroup = -1;
            series1.Style.FillColor = System.Drawing.Color.OrangeRed;
            series1.Style.StrokeColor = System.Drawing.Color.OrangeRed;
            series1.Style.StrokeWidth = 5F;
            series1.SymbolSize = 0;
            series1.Tooltip = null;
            this.chart.Series.Add(series1);
            this.chart.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.HighQuality;
            this.chart.ToolTip.Active = false;
            this.chart.ToolTip.AutoPopDelay = 50000;
            this.chart.ToolTip.Content = "";
            this.chart.ToolTip.InitialDelay = 500;
            this.chart.ToolTip.ReshowDelay = 100;
            this.chart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chart_KeyUp);
            this.chart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart_MouseDown);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "wmf";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSpeichern,
            this.btnKopieren,
            this.btnHelp,
            this.btnInsertSame,
            this.btnDelete,
            this.btnRefresh,
            this.btnFullExtent,
            this.btnTogglePanInNetzansicht});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // btnSpeichern
            // 
            this.btnSpeichern.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnSpeichern, "btnSpeichern");
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // btnKopieren
            // 
            this.btnKopieren.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnKopieren, "btnKopieren");
            this.btnKopieren.Name = "btnKopieren";
            this.btnKopieren.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // btnInsertSame
            // 
            this.btnInsertSame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnInsertSame, "btnInsertSame");
            this.btnInsertSame.Name = "btnInsertSame";
            this.btnInsertSame.Click += new System.EventHandler(this.btnInsertSame_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnFullExtent
            // 
            this.btnFullExtent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFullExtent, "btnFullExtent");
            this.btnFullExtent.Name = "btnFullExtent";
            this.btnFullExtent.Click += new System.EventHandler(this.btnFullExtent_Click);
            // 
            // btnTogglePanInNetzansicht
            // 
            this.btnTogglePanInNetzansicht.CheckOnClick = true;
            this.btnTogglePanInNetzansicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnTogglePanInNetzansicht, "btnTogglePanInNetzansicht");
            this.btnTogglePanInNetzansicht.Name = "btnTogglePanInNetzansicht";
            this.btnTogglePanInNetzansicht.Click += new System.EventHandler(this.btnTogglePanInNetzansicht_Click);
            // 
            // c1SuperTooltip1
            // 
            this.c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.c1SuperTooltip1.HitTestVisible = true;
            this.c1SuperTooltip1.IsBalloon = true;
            this.c1SuperTooltip1.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            this.c1SuperTooltip1.LinkClicked += new C1.Win.SuperTooltip.C1SuperLabelLinkClickedEventHandler(this.c1SuperTooltip1_LinkClicked);
            // 
            // UcShowLaengsschnitt
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chart);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "UcShowLaengsschnitt";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UcShowLaengsschnitt_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
