/*
 * Plots query results from a database as curves in a C1Chart and lets the user combine curves from
 * several sources in one chart. The constructor decides whether the first table belongs to a node
 * or an edge diagram. It fills the btnGLTyp drop-down with the matching curve definitions and
 * calls DisplayGanglinie. DisplayGanglinie loads or reuses cached tables from auswahlisten, may
 * turn values into running totals, adds each table to the shared DataSet and binds one series to
 * it through the table name kept in the series Tag. Extra curves come from the static merken list
 * (filled by mnuRemember in any instance), from CSV clipboard data or from other open databases.
 * Delete, table view and tooltips all find a curve's table again through that Tag, and
 * setFunctionsEnabled plus CheckSeriesCount keep menus and buttons in step with the series count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using C1.Zip;
using C1.Win.C1Chart;
using Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Viewer.Properties;

namespace Evdania.Viewer
{
	public partial class UcShowGraph : UcDockPage
	{
		/// <summary>
		/// Snapshot of one plotted table, stored in the static merken list so that another chart
		/// window can insert it. It keeps the table reference itself; mnuInsert makes the copy.
		/// </summary>
		private class Remember
		{
			public DataTable tabelle;
			public string label;
			public string unit;
			/// <summary>
			/// True when the source chart group was drawn as a Step chart; mnuInsert then draws the
			/// inserted curve as steps on a reversed second Y axis.
			/// </summary>
			public bool regen;
			/// <summary>
			/// Start time of the source database, used by StartzeitpunktUeberlagern to shift the
			/// inserted times onto this chart's start.
			/// </summary>
			public DateTime simulationsbeginn;
		}

		#region Member
		//interner Tag für die Konstantenlinie
		private const string Tag_Konstante = "KonstanteLinie";
		/// <summary>
		/// Shared by all instances and never reset; it supplies the numeric suffix that keeps
		/// inserted table names unique within a DataSet.
		/// </summary>
		private static int CounterIntern;
		/// <summary>
		/// Separate counter for the visible labels of clipboard curves ("Data_1", "Data_2" and so
		/// on), so a label number need not match its table number.
		/// </summary>
		private static int CounterDataClipbrd;
		/// <summary>
		/// Shared by every chart window. Null means nothing has been remembered, which keeps the
		/// insert command disabled.
		/// </summary>
		private static List<Remember> merken;
		/// <summary>
		/// First entry is the main curve. A second entry can come from the SQL2 query or from the
		/// caller's list. Set to null on a curve-type switch so that DisplayGanglinie loads again.
		/// </summary>
		private List<DataTable> currentTables;
		private string elementName;
		private string elementLabel;
		private int elementtypNr;
		/// <summary>
		/// Chart data source. Every plotted table lives here under the name stored in its series
		/// Tag and used as the DataField prefix.
		/// </summary>
		private DataSet dataset;
		/// <summary>
		/// Entry removed from the main form's window menu when UcShowGraph_FormClosing runs.
		/// </summary>
		private System.Windows.Forms.ToolStripItem windowMenuItem;
		/// <summary>
		/// Key is the display label, possibly with "::" and a variable-2 value; value is the XML
		/// curve definition that the SQL, axes and constants come from.
		/// </summary>
		private KeyValuePair<string, XmlNode> currentGanglinie;
		private XmlNodeList listXmlKonstanten;
		private bool istSumme = false;
		private bool istVolumen = false;
		private bool istSekunde = false;
		private bool xIstZahl = false;
		private bool mitKonstanten;
		private DateTime simulationsbeginn;
		/// <summary>
		/// File name of this chart's own database; mnuInsertSame skips the list entry with this
		/// name.
		/// </summary>
		private string dbPfadDateiname;
		private Dictionary<string, XmlNode> listGLDefinitionen;
		private Datenbank datenbank;
		//Listen mit bereits Abgefragten DataBanken
		private Dictionary<String, DataTable> auswahlisten;
		/// <summary>
		/// Axis definitions from the constructor; DisplayGanglinie overwrites them whenever a curve
		/// definition is present.
		/// </summary>
		XmlNode xAchse = null;
		XmlNode yAchse = null;
		/// <summary>
		/// Running totals are written into the rows in place, and cached tables are reused. This
		/// flag therefore lets summing happen only for a freshly loaded table, so that cached
		/// values are not summed a second time.
		/// </summary>
		private bool isTabelleNeuGeladen;
		private string headerText;
		/// <summary>
		/// Number of tables beyond the first one shown for the main curve; AnzahlGanglinien
		/// subtracts it so the extra tables do not count as separate curves.
		/// </summary>
		private int reduziereAnzGanglinien;
		/// <summary>
		/// Set once the Y and Y2 ranges have been stretched for a reversed/unreversed axis pair, so
		/// repeated inserts do not stretch them again.
		/// </summary>
		private bool verdoppelt;
		#endregion

		/// <summary>
		/// Clears the remembered curves for all chart windows; each window's insert command turns
		/// off on its next setFunctionsEnabled.
		/// </summary>
		public static void setGemerkteGanglinieNull()
		{
			merken = null;
		}

		/// <summary>
		/// setzt die Eigenschaften der Scrollbar des Achsen
		/// </summary>
		/// <param name="bar"></param>
		private void SetScrollbar(AxisScrollBar bar)
		{
			// Configures one axis scrollbar with zoom presets 1, 0.5, 0.2 and 0.1 labelled as
			// ratios, and resets it to scale 1, the full axis range.
			bar.Appearance = ScrollBarAppearanceEnum.XP;
			bar.Alignment = StringAlignment.Center;
			bar.ScaleMenuItems.Clear();
			bar.ScaleMenuItems.Add(1d, "1:1");
			bar.ScaleMenuItems.Add(0.5, "1:2");
			bar.ScaleMenuItems.Add(0.2, "1:5");
			bar.ScaleMenuItems.Add(0.1, "1:10");
			bar.Scale = 1;
		}

		/// <summary>
		/// Convenience overload that passes no header and no axis definitions, so DisplayGanglinie
		/// takes the title and axes from the curve definition.
		/// </summary>
		public UcShowGraph(Datenbank datenbank, List<DataTable> tables, string elementName, string variable2Name, string dateiname, bool mitKonstanten, XmlNode xmlGanglinie, int elementTypNummer) : this(datenbank, tables, null, elementName, variable2Name, null, null, dateiname, mitKonstanten, xmlGanglinie, elementTypNummer)
		{
		}

		/// <summary>
		/// Builds the menus and draws the first curve. The datenbank argument is dereferenced, so
		/// it must be set whenever tables are passed.
		/// </summary>
		public UcShowGraph(Datenbank datenbank, List<DataTable> tables, string header, string elementName, string variable2Name, XmlNode xAchse, XmlNode yAchse, string dateiname, bool mitKonstanten, XmlNode xmlGanglinie, int elementTypNummer) : base(Program.MainForm)
		{
			InitializeComponent();

			// With no tables the control stays as the designer built it, with no series and no
			// type menu.
			if (tables == null || tables.Count == 0)
			{
				return;
			}
			currentTables = tables;
			// Marks the passed tables as fresh, so the first DisplayGanglinie may turn them into
			// running totals.
			isTabelleNeuGeladen = true;

			this.datenbank = datenbank;

			//Dateiname anzeigen
			lblDateiname.Text = dateiname;
			dbPfadDateiname = datenbank.Dateiname;

			//Elementname setzen
			this.elementName = elementName;
			// Elementtypnummer setzen
			elementtypNr = elementTypNummer;

			this.mitKonstanten = mitKonstanten;

			//Achseneigenschaften setzen
			this.xAchse = xAchse;
			this.yAchse = yAchse;
			headerText = header;

			//Listen für Auswahldiagramme
			auswahlisten = new Dictionary<string, DataTable>();

			dataset = new DataSet();

			//zuerst check, ob es knotenbezogenes oder kantenbezogenes Ganglinien sind

			bool? istKnotenGlItem = null;
			// Looks up the view definition by the first table's name to learn its object type. If
			// no definition matches, or its Objekttyp is neither "Knoten" nor "Kante",
			// istKnotenGlItem stays null and the type menu is disabled.
			XmlNode xmlDiagrammItem = this.datenbank.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", tables[0].TableName));
			if (xmlDiagrammItem != null)
			{
				if (xmlDiagrammItem.Attributes["Objekttyp"].Value != null)
				{
					if (xmlDiagrammItem.Attributes["Objekttyp"].Value.Equals("Knoten"))
					{
						istKnotenGlItem = true;
					}
					else if (xmlDiagrammItem.Attributes["Objekttyp"].Value.Equals("Kante"))
					{
						istKnotenGlItem = false;
					}
				}
			}

			//wenn GLItem bestimmbar, dann die GL-Definitionen einholen
			if (istKnotenGlItem != null)
			{
				List<XmlNode> xmlDgListe = null;
				if (istKnotenGlItem == true)
				{
					xmlDgListe = datenbank.GetListeAllerKnotenDiagramme();
				}
				else if (istKnotenGlItem == false)
				{
					xmlDgListe = datenbank.GetListeAllerKantenDiagramme();
				}

				listGLDefinitionen = new Dictionary<string, XmlNode>();

				foreach (var xmlDg in xmlDgListe)
				{
					XmlNode abVersion = xmlDg.SelectSingleNode("@AbVersion");
					// Keeps a definition when it has no AbVersion or when the current program
					// version compares greater than or equal to it.
					if (abVersion == null || datenbank.CurrentMode.Programmversion.CompareTo(abVersion.Value) >= 0)
					{
						int intValueGlTypId;

						// A definition whose ElementtypNummer parses and differs from this
						// element's type is skipped. An elementtypNr of -1 accepts every type, and
						// an unparsable number keeps the definition.
						var xmlGlTypId = xmlDg.SelectSingleNode("@ElementtypNummer");
						if (xmlGlTypId != null)
						{
							if (int.TryParse(xmlGlTypId.Value, out intValueGlTypId))
							{
								if (elementtypNr != -1 && elementtypNr != intValueGlTypId)
								{
									continue;
								}
							}
						}

						string glDisplayName = xmlDg.Attributes["DisplayName"].Value;

						// A definition whose SQL contains @2 is expanded into one entry per row of
						// its variable-2 query. For example, DisplayName "Level" with rows "A" and
						// "B" gives "Level::A" and "Level::B".
						if (xmlDg.SelectSingleNode("SQL").InnerText.Contains("@2"))
						{
							XmlNode xmlVa2 = xmlDg.SelectSingleNode(String.Format("Variable[@Nummer=\"{0}\"]", 2));

							if (xmlVa2 != null)
							{
								String va2Name = xmlVa2.SelectSingleNode("Select").InnerText;

								try
								{
									DataTable return2Data;
									
									// Caches by query text, so a selection query shared by several
									// definitions runs only once.
									if (!auswahlisten.ContainsKey(va2Name))
									{
										return2Data = new DataTable();
										return2Data.Load(datenbank.DB.ReadSelect(va2Name));
										// The key is null here, so GetTabellenKennung appends
										// nothing and the table name gets the plain InternerName.
										return2Data.TableName += GetTabellenKennung(new KeyValuePair<string, XmlNode>(null, xmlDg));
										auswahlisten.Add(va2Name, return2Data);
									}
									else
									{
										return2Data = auswahlisten[va2Name];
									}

									if (return2Data.Rows.Count > 0)
									{
										foreach (DataRow item in return2Data.Rows)
										{
											String opt = glDisplayName + "::" + item[0].ToString();
											// If Add throws on a repeated key, the catch below
											// logs it and the remaining rows of this definition
											// are not added.
											listGLDefinitionen.Add(opt, xmlDg);	// nur zum Vorbelegen der FormListe
										}
									}
								}
								catch (Exception ex)
								{
									Logger.Log.Message(ex);
								}
							}
						}
						else
						{
							listGLDefinitionen.Add(glDisplayName, xmlDg);	// nur zum Vorbelegen der FormListe
                        }
					}
				}

				// falls die GanglinienDefinition nicht in der ermittelten Liste enthalten ist,
				// wird die Ganglinien-Definition aus dem Viewer-Diagramm vorne dran gehangen
				if (xmlGanglinie != null && !listGLDefinitionen.ContainsValue(xmlGanglinie))
				{
					listGLDefinitionen.Add(xmlGanglinie.Attributes["DisplayName"].Value, xmlGanglinie);
				}

				// btnGLTyp vorbelegen
				string selectedItem = String.Empty;
				string itemSearchString = xmlGanglinie.Attributes["DisplayName"].Value;
				// Builds the label to preselect, for example "Level" plus variable 2 "A" gives
				// "Level::A".
				if (variable2Name != null && variable2Name.Length > 0)
				{
					itemSearchString += "::" + variable2Name;
				}

				// Each item carries its XML definition in Tag for GanglinienTypItem_Click. If no
				// label matches, selectedItem stays empty and the curve is drawn without a
				// variable-2 value.
				foreach (var label in listGLDefinitionen)
				{
					ToolStripMenuItem newItem = new ToolStripMenuItem();
					newItem.Name = label.Key;
					newItem.Text = label.Key;
					newItem.Tag = label.Value;
					newItem.Click += GanglinienTypItem_Click;
					if (label.Key.Equals(itemSearchString))
					{
						newItem.Checked = true;
						selectedItem = label.Key;
					}
					else
					{
						newItem.Checked = false;
					}
					btnGLTyp.DropDownItems.Add(newItem);
				}

				// Ganglinie darstellen
				DisplayGanglinie(new KeyValuePair<string, XmlNode>(selectedItem, xmlGanglinie));
			}
			else
			{
				// Without a known object type there is nothing to switch to. The null key keeps
				// GetTabellenKennung from appending a variable value.
				btnGLTyp.Enabled = false;
				// Ganglinie darstellen
				DisplayGanglinie(new KeyValuePair<string, XmlNode>(null, xmlGanglinie));
			}
		}

		/// <summary>
		/// Builds the chart for one curve definition: loads or reuses tables, sets titles, converts
		/// values and binds series. It also adds constant lines and then refreshes command states
		/// and scrollbars.
		/// </summary>
		private void DisplayGanglinie(KeyValuePair<string, XmlNode> ganglinie)
		{
			currentGanglinie = ganglinie;
			c1Chart1.Visible = true;
			c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
			istSumme = false;
			istVolumen = false;
			istSekunde = false;
			xIstZahl = false;
			reduziereAnzGanglinien = 0;

			// Ganglinientabelle

			if (currentTables == null || currentTables.Count < 1)
			{
				// Only reached after a type switch or when no tables were passed; then the tables
				// come from the cache or from the database.
				currentTables = new List<DataTable>();

				// The cache key is InternerName plus the variable-2 value, so each variant of a @2
				// definition is cached separately.
				String cacheKey = GetTabellenKennung(ganglinie);
				DataTable data = new DataTable();

				if (!auswahlisten.ContainsKey(cacheKey))
				{
					// The wait cursor is shown on the main form for the duration of the blocking
					// query.
					Program.MainForm.Cursor = Cursors.WaitCursor;
					data.Load(datenbank.DB.ReadSelect(GetSQLString(ganglinie)));
					data.TableName += GetTabellenKennung(ganglinie);
					Program.MainForm.Cursor = Cursors.Default;
					auswahlisten.Add(cacheKey, data);
					// A cache hit leaves this flag false, so the running-total pass below does not
					// touch the already converted rows.
					isTabelleNeuGeladen = true;
				}
				else
				{
					data = auswahlisten[cacheKey];
					isTabelleNeuGeladen = false;
				}

				currentTables.Add(data);

				// Messdatenganglinie (wenn angegeben)
				var xmlSql2 = currentGanglinie.Value.SelectSingleNode("SQL2");
				// An optional second query adds a second table to the same curve. Any failure is
				// swallowed so that the main curve is still drawn.
				if (xmlSql2 != null)
				{
					String cacheKeySql2 = GetTabellenKennungSQL2(ganglinie);
					try
					{
						DataTable data2 = new DataTable();
						if (!auswahlisten.ContainsKey(cacheKeySql2))
						{
							Program.MainForm.Cursor = Cursors.WaitCursor;
							data2.Load(datenbank.DB.ReadSelect(GetSQL2String(ganglinie)));
							data2.TableName += GetTabellenKennungSQL2(ganglinie);
							Program.MainForm.Cursor = Cursors.Default;
							auswahlisten.Add(cacheKeySql2, data2);
						}
						else
						{
							data2 = auswahlisten[cacheKeySql2];
						}
	
						currentTables.Add(data2);
					}
					catch
					{ 
					}
				}
			}
			

			//Labels vergeben--------------------------------------------------------
			String optionalerTitelVariabel2 = "";		
			if (headerText != null)
			{
				// Unterscheidung Auswahldiagramme und Knoten-Diagramme
				if (elementName.Contains("-")) 
				{
					// Only a name with exactly one hyphen is split. For example, "K12-3" becomes
					// element "K12" plus title suffix "3". The field is overwritten, so later
					// queries use "K12".
					String[] eNameNeu = elementName.Split('-');
					if (eNameNeu.Length == 2)
					{
						elementName = eNameNeu[0];
						optionalerTitelVariabel2 = eNameNeu[1];
					}
				}	

				Text = headerText;
				// A header ending in "..." gets the element name instead. For example, "Level..."
				// becomes "Level - K12".
				if (Text.EndsWith("..."))
				{
					Text = Text.Substring(0, Text.Length - 3) + " - " + elementName;
				}
			}
			else
			{
				if (ganglinie.Value != null)
				{
					Text = ganglinie.Value.Attributes["DisplayName"].Value +" - "+ elementName;
				}
				else
				{
					Text = currentTables[0].TableName;
				}
				optionalerTitelVariabel2 = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
			}

			elementLabel = elementName;
            // The variable-2 value goes into the window title and into the series label, for
            // example "K12::A".
            if (optionalerTitelVariabel2.Length > 0)
			{
				Text = Text + " - " + optionalerTitelVariabel2;
				elementLabel = elementLabel + "::" + optionalerTitelVariabel2;
			}
			//------------------------------------------------------

			if ((currentTables.Count > 0 && currentTables[0] == null) || currentTables[0].Rows.Count == 0)
			{
				c1Chart1.Visible = false;
				return;
			}

			if (currentTables.Count > 1)
			{
				reduziereAnzGanglinien = currentTables.Count - 1;
			}

			// Simulationsbeginn definieren
			simulationsbeginn = datenbank.Simulationsbeginn;

			// Tabellen dem Dataset hinzufügen
			if (!dataset.Tables.Contains(currentTables[0].TableName))
			{
				foreach (var table in currentTables)
				{
					dataset.Tables.Add(table);
				}
			}

            // Series selection stays off here; CheckSeriesCount turns it on once more than one
            // series exists.
            c1Chart1.ChartGroups[0].ChartData.HighLight.Activation = HighlightActivationEnum.None;
			c1Chart1.ChartGroups[0].ChartData.HighLight.PlotElement = PlotElementEnum.Series;

			c1Chart1.ChartArea.AxisX.AutoMax = true;
			c1Chart1.ChartArea.AxisX.AutoMin = true;
			c1Chart1.ChartArea.AxisY.AutoMax = true;
			c1Chart1.ChartArea.AxisY.AutoMin = true;
			c1Chart1.ChartArea.AxisY2.AutoMax = true;
			c1Chart1.ChartArea.AxisY2.AutoMin = true;
			SetScrollbar(c1Chart1.ChartArea.AxisX.ScrollBar);
			SetScrollbar(c1Chart1.ChartArea.AxisY.ScrollBar);
			SetScrollbar(c1Chart1.ChartArea.AxisY2.ScrollBar);

			// Serie aus Chartgruppe entfernen, wenn eine existiert. Sonst erzeuge neue Serie
			ChartDataSeriesCollection series = c1Chart1.ChartGroups[0].ChartData.SeriesList;
			// Clears only the first chart group; inserted curves on the second axis group stay.
			series.Clear();

			int tableCounter = 0;
			foreach (DataTable tableItem in currentTables)
			{
				ChartDataSeries newItem = series.AddNewSeries();
				// Ganglinie:
				newItem.Label = elementLabel;
				// Compares the old counter value. The first series gets the plain label, and the
				// second gets " (2)" because the counter is already 2 when appended.
				if (tableCounter++ > 0)
				{
					newItem.Label += " (" + tableCounter + ")";
				}
				newItem.LegendEntry = true;
				newItem.DataLabel.Visible = false;
				newItem.SymbolStyle.Size = 0;
				newItem.SymbolStyle.Shape = SymbolShapeEnum.None;
				// The Tag links the series to its DataSet table. Delete, the table view and
				// tooltips look the table up by this name.
				newItem.Tag = tableItem.TableName;
			}

			// Achsenbeschriftung und Größen setzen
			if (currentGanglinie.Value != null)
			{
				// Axis definitions from the curve definition win over those passed to the
				// constructor.
				xAchse = currentGanglinie.Value.SelectSingleNode("XAchse");
				yAchse = currentGanglinie.Value.SelectSingleNode("YAchse");
			}

			if (xAchse != null)
			{
				c1Chart1.ChartArea.AxisX.Text = Achsenbeschriftung(xAchse);
			}

			if (yAchse != null)
			{
				c1Chart1.ChartArea.AxisY.Text = Achsenbeschriftung(yAchse);
			}

			XmlNode zusatzGLDefinition = null;
			if (ganglinie.Value != null)
			{
				zusatzGLDefinition = ganglinie.Value.SelectSingleNode("SqlChartType");
			}

			// An optional query, with @1 replaced by the element name, returns a number.
			// Wertezuordnung maps that number to a chart type. "Step" draws steps. Any other
			// mapping, or no match, draws a plain XY plot. Failures are logged and leave the type
			// unchanged.
			if (zusatzGLDefinition != null)
			{
				try
				{
					string zusatzSql = zusatzGLDefinition.SelectSingleNode("SQL").InnerText;
					zusatzSql = zusatzSql.Replace("@1", elementName);
					Object glTypZahl = datenbank.DB.ReadSingleValue(zusatzSql);

					int resultChartType;
					if (glTypZahl != null && int.TryParse(glTypZahl.ToString(), out resultChartType))
					{
						String resultChartTypeString = "";
						XmlNodeList listWerteZuordnung = zusatzGLDefinition.SelectNodes("DictionaryValueChartType/Wertezuordnung");
						foreach (XmlNode wertZuordnung in listWerteZuordnung)
						{
							if (resultChartType.ToString().Equals(wertZuordnung.Attributes["Value"].Value))
							{
								resultChartTypeString = wertZuordnung.Attributes["ChartType"].Value;
								break;
							}
						}

						switch (resultChartTypeString)
						{
							case "Step": // Stufenganglinie
								c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
								break;
							case "Double": // Ganglinie
							default: // falls wir ein Unbekanntes Signal bekommen
								c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
								break;
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Message(ex);
				}
			}
			
			// nachschauen, ob die x-Achse eine Zahl ist oder ein Datum (für Weg-Ganglinie wichtig)
			if (xAchse != null)
			{
				// An x axis of type "Double" means distance values instead of dates, which changes
				// range scanning, summing and label format below.
				XmlNode typeNode = xAchse.SelectSingleNode("@Typ");
				if (typeNode != null && typeNode.Value == "Double")
				{
					xIstZahl = true;
				}
			}

			// Ist aktuelle Ganglinie vom Typ "regen" oder "Kummulatte hoch" oder "Volumenstrom" oder "VolumenstromKummulativ"?
			if (yAchse != null)
			{
				XmlNode typeNode = yAchse.SelectSingleNode("@Typ");
				if (typeNode != null)
				{
					// Rain is drawn as steps hanging from the top, which overrides any chart type
					// chosen above.
					if (typeNode.Value == "Rain") // in der Viewerkonfiguration steht immer noch "Rain"!
					{
						c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
						c1Chart1.ChartArea.AxisY.Reversed = true;
					}
					if (typeNode.Value == "Sum")
					{
						istSumme = true;
					}
					// Both volume types switch on time-based summing; istSekunde tells
					// HelperClass.KumuliereZeitschrittwerte whether the rates are per second or
					// per minute.
					if (typeNode.Value == "VolumenSekunde")
					{
						istVolumen = true;
						istSekunde = true;
					}
					if (typeNode.Value == "VolumenMinute")
					{
						istVolumen = true;
						istSekunde = false;
					}
				}
			}

			// Für Volumenstrom/ Regenintensität wird der Ausdruck aufsummeriert.
			// Die Tabelle muss dabei die zeitlich richtige Reihenfolge haben.
			double hoch;
			// Initalsummenwert :
			hoch = 0;
			object xStart;
			object xEnde;
			// Date axis: only the first table is scanned and converted. Column 1 must hold
			// DateTime and column 0 double, or the casts throw.
			if (!xIstZahl) // die x-Achse ist ein Datum
			{
				DateTime startDate = (DateTime)currentTables[0].Rows[0][1];
				DateTime endDate = startDate;
				DataRow vorherigeZeile = null;
				double wertVorherigerZeit = 0;
				foreach (DataRow row in currentTables[0].Rows)
				{
					DateTime rowValueDateTime = (DateTime)row[1];

					if (rowValueDateTime > endDate)
					{
						endDate = rowValueDateTime;
					}
					if (rowValueDateTime < startDate)
					{
						startDate = rowValueDateTime;
					}
					// Turns values into a running total in place. For example, 1, 2, 3 becomes 1,
					// 3, 6. Rows must be in time order for this to be meaningful.
					if (istSumme && isTabelleNeuGeladen)
					{
						hoch += (double)row[0];
						row[0] = hoch;
					}
					if (istVolumen && isTabelleNeuGeladen) // Volumenstrom zur Minute aufsummieren
					{
						// The first row has no predecessor and keeps a total of 0. Later rows add
						// the step from the previous row via the helper.
						if (vorherigeZeile != null)
						{
							hoch = HelperClass.KumuliereZeitschrittwerte(istSekunde, hoch, vorherigeZeile, wertVorherigerZeit, row, true);
						}

						// The raw value is saved before the row is overwritten with the total,
						// because the next step needs the original rate and not the cumulated one.
						wertVorherigerZeit = (double)row[0];
						row[0] = hoch;

						vorherigeZeile = row;
					}
				}

				// anhand der zeitspanne der Ganglinien muss das AnnoFormat der ChartDataSeries angepasst werden.
				// Diese brauch man für die Achsenfestlegung
				TimeSpan zeitspanne = endDate - startDate;
				// Days counts whole days, so a span of 36 hours gives 1 and keeps the time-only
				// format. Two days or more switch to date and time.
				if (zeitspanne.Days > 1)
				{
					c1Chart1.ChartArea.AxisX.AnnoFormat = FormatEnum.DefaultDateTime;
				}
				else
				{
					c1Chart1.ChartArea.AxisX.AnnoFormat = FormatEnum.DefaultTime;
				}

				xStart = startDate;
				xEnde = endDate;
			}
			else // die xAchse ist eine Zahl (Weg)
			{
				// Distance axis: every table is scanned for the common range, and each table gets
				// its own running total starting from 0.
				double startPege = (double)currentTables[0].Rows[0][1];
				var endePege = startPege;
				foreach (DataTable table in currentTables)
				{
					hoch = 0;
					foreach (DataRow row in table.Rows)
					{
						double xWert = (double)row[1];
						if (xWert > endePege)
						{
							endePege = xWert;
						}
						if (xWert < startPege)
						{
							startPege = xWert;
						}
						if (istSumme && isTabelleNeuGeladen)
						{
							hoch += (double)row[0];
							row[0] = hoch;
						}
					}
				}

				xStart = startPege;
				xEnde = endePege;
				c1Chart1.ChartArea.AxisX.AnnoFormat = FormatEnum.GeneralNumber;
			}
			
			// Minimum und Maximum aus Tabelle holen

			Double maxWert = 0;
			DataRow[] minMaxRows = null;
			try
			{
				// Sorting the first table by its value column in descending order puts the maximum
				// first; the catch covers a value column that cannot be sorted.
				minMaxRows = currentTables[0].Select("", currentTables[0].Columns[0].ColumnName + " desc");
			}
			catch (Exception)
			{
				// Tabelle enhält keine Wertespalte mit doubles
			}
			if (minMaxRows != null && minMaxRows.Count() > 0)
			{
				maxWert = ((double)minMaxRows[0][0]);
				Double minWert = maxWert;
				bool dbNull = true;
				int position = 1;
				// Searches from the end of the sorted rows for the smallest value that parses,
				// skipping empty values, and stops at the first hit or after all rows.
				do
				{
					String value = minMaxRows[minMaxRows.Count() - position++][0].ToString();
					if (double.TryParse(value.Trim(), out minWert))
					{
						dbNull = false;
					}
				}
				while (dbNull && position <= minMaxRows.Count());

				// A flat curve would give the Y axis no height, so it gets a fixed band. For
				// example, all values 5 give an axis from 4.999 to 5.001.
				if (maxWert == minWert)
				{
					c1Chart1.ChartArea.AxisY.AutoMin = false;
					c1Chart1.ChartArea.AxisY.AutoMax = false;
					c1Chart1.ChartArea.AxisY.Max = maxWert + 0.001;
					c1Chart1.ChartArea.AxisY.Min = minWert - 0.001;
				}
			}

			// jeder Tabelle eine Serie zuordnen
			c1Chart1.DataSource = dataset;
			foreach (ChartDataSeries item in series)
			{
				DataTable tabItem = null;
				foreach (DataTable dtItem in currentTables)
				{
					if (dtItem.TableName.Equals(item.Tag))
					{
						tabItem = dtItem;
						break;
					}
				}
				// DataField uses the "Table.Column" form against the DataSet; X binds to column 1
				// and Y to column 0.
				item.X.DataField = ((String)item.Tag) + "." + tabItem.Columns[1].ColumnName;
				item.Y.DataField = ((String)item.Tag) + "." + tabItem.Columns[0].ColumnName;
			}

			// Ggf. Konstante eintragen
			if (currentGanglinie.Value != null)
			{
				// Constant lines are drawn only when the caller asked for them and the definition
				// has Konstante elements.
				XmlNodeList tmpKostantenliste = currentGanglinie.Value.SelectNodes("Konstante");
				if (mitKonstanten && tmpKostantenliste != null)
				{
					listXmlKonstanten = tmpKostantenliste;
				}
				else
				{
					listXmlKonstanten = null;
				}

				if (listXmlKonstanten != null)
				{
					foreach (XmlNode konst in listXmlKonstanten)
					{
						// The @Abfrage query, with @1 replaced by the element name, must return a
						// double; it becomes a horizontal line from the first to the last x value.
						string selectSql = konst.SelectSingleNode("@Abfrage").Value;
						if (elementName.Length > 0)
						{
							selectSql = selectSql.Replace("@1", elementName);
						}
						var skalar = datenbank.DB.ReadSingleValue(selectSql);
						if (skalar != null)
						{
							var k_series = series.AddNewSeries();
							k_series.SymbolStyle.Shape = SymbolShapeEnum.None;
							k_series.X.Add(xStart);
							k_series.X.Add(xEnde);
							k_series.Y.Add((double)skalar);
							k_series.Y.Add((double)skalar);
							// This tag keeps constants out of the curve count and out of DataSet
							// removal, and makes the table view show a message for them.
							k_series.Tag = Tag_Konstante;
							k_series.Label = konst.SelectSingleNode("@Bezeichnung").Value;
						}
					}
				}
			}

			// Refreshes delete and selection state, then reapplies the scrollbar setting so its
			// range follows the new axes.
			CheckSeriesCount();

			// falls in der letzten Ganglinie die Scrollbar aktiviert war, passiert das hier auch für neue Diagramme....
			ToggleStateScrollbar(cboxScrollbar.Checked);

			// Statuszeile aktualisieren
			SetCaption();
		}

		/// <summary>
		/// Builds an axis title as "DisplayName [Unit]". For example, "Flow" with unit "m3/s" gives
		/// "Flow [m3/s]". GetUnit later reads the bracket part back to compare axes.
		/// </summary>
		private string Achsenbeschriftung(XmlNode achseXml)
		{
			string returnString = "";
			if (achseXml != null)
			{
				returnString = achseXml.SelectSingleNode("@DisplayName").Value;
				XmlNode unit = achseXml.SelectSingleNode("@Unit");
				if (unit != null)
				{
					returnString += String.Format(" [{0}]", unit.Value);
				}
			}

			return returnString;
		}

		/// <summary>
		/// Names ending in ".jpg" (case-sensitive) are saved as JPEG; every other name is saved as
		/// WMF, the dialog's default extension.
		/// </summary>
		private void mnuSave_Click(object sender, EventArgs e)
		{
			DialogResult result = saveFileDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				if (saveFileDialog1.FileName.EndsWith(".jpg"))
				{
					c1Chart1.SaveImage(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
				else
				{
					c1Chart1.SaveImage(
						saveFileDialog1.FileName,
						System.Drawing.Imaging.ImageFormat.Wmf);
				}
			}
		}

		/// <summary>
		/// The second argument keeps the bitmap on the clipboard after the application exits.
		/// </summary>
		private void mnuCopy_Click(object sender, EventArgs e)
		{
			Image bitmap = c1Chart1.GetImage(System.Drawing.Imaging.ImageFormat.Bmp);
			Clipboard.SetDataObject(bitmap, true);
		}

		/// <summary>
		/// Replaces the shared list with one entry per table of the current curve. The unit is the
		/// full Y axis title, and steps count as rain.
		/// </summary>
		private void mnuRemember_Click(object sender, EventArgs e)
		{
			merken = new List<Remember>();
			Remember remember;
			foreach (DataTable table in currentTables)
			{
				remember = new Remember();
				remember.tabelle = table;
				remember.label = elementLabel;
				remember.unit = c1Chart1.ChartArea.AxisY.Text;
				remember.regen = c1Chart1.ChartGroups[0].ChartType == Chart2DTypeEnum.Step;
				remember.simulationsbeginn = simulationsbeginn;
				merken.Add(remember);
			}
		}

		/// <summary>
		/// Greedy match from the first "[" to the last "]". "Flow [m3/s]" gives "m3/s", and a title
		/// without brackets gives an empty string.
		/// </summary>
		private string GetUnit(string text)
		{
			Match baseMatch = Regex.Match(text, @"\[(.*)\]");
			if (baseMatch.Success)
			{
				return baseMatch.Groups[1].Value;
			}

			return string.Empty;
		}

		/// <summary>
		/// Drops the last five characters, removes spaces and turns dots into underscores. For
		/// example, "Run 1.v2.idbf" gives "Run1_v2". Text shorter than five characters makes
		/// Substring throw.
		/// </summary>
		private string GetTableName(string text)
		{
			string overwriteTableName = text.Substring(0, text.Length - 5);
			overwriteTableName = overwriteTableName.Replace(" ", "");
			overwriteTableName = overwriteTableName.Replace(".", "_");
			return overwriteTableName;
		}

		/// <summary>
		/// Inserts every remembered table as a new series. The command is enabled only while merken
		/// is set, so the loop runs over a non-null list.
		/// </summary>
		private void mnuInsert_Click(object sender, EventArgs e)
		{
			ChartGroup cGroup = c1Chart1.ChartGroups[0];

			foreach (Remember merke in merken)
			{
				// For example, with the counter at 3 the first try is "Level_3"; if that name
				// exists, "Level_4" is tried, and so on.
				string tableName = merke.tabelle.TableName + "_" + CounterIntern++;
				while (dataset.Tables.Contains(tableName))
				{
					tableName = merke.tabelle.TableName + "_" + CounterIntern++;
				}

				// Tabelle kopieren, damit das Original unverändert bleibt
				DataTable copyTable = merke.tabelle.Copy();

				bool zeitUeberlagert = false;
				if (cbZeitUeberlagern.Checked)
				{
					// Shifting happens on the copy, before it is added, so the original remembered
					// table keeps its times.
					zeitUeberlagert = StartzeitpunktUeberlagern(copyTable, merke.simulationsbeginn, simulationsbeginn);
				}

				copyTable.TableName = tableName;
				dataset.Tables.Add(copyTable);

				bool weitereAchse = false;
				// A different unit goes onto the second Y axis when that axis is still free, or
				// when its unit matches. Otherwise the curve stays in the first group.
				if (GetUnit(merke.unit) != GetUnit(c1Chart1.ChartArea.AxisY.Text))
				{
					if (String.IsNullOrEmpty(c1Chart1.ChartArea.AxisY2.Text))
					{
						c1Chart1.ChartArea.AxisY2.Text = merke.unit;
						c1Chart1.ChartArea.AxisY2.Font = c1Chart1.ChartArea.AxisY.Font;
						c1Chart1.ChartArea.AxisY2.ForeColor = c1Chart1.ChartArea.AxisY.ForeColor;
						cGroup = c1Chart1.ChartGroups[1];
						if (merke.regen)
						{
							cGroup.ChartType = Chart2DTypeEnum.Step;
							c1Chart1.ChartArea.AxisY2.Reversed = true;
						}
						else
						{
							cGroup.ChartType = Chart2DTypeEnum.XYPlot;
						}

						cGroup.Use3D = false;
						cGroup.Stacked = false;
						cGroup.ChartData.HighLight.Activation = HighlightActivationEnum.SeriesSelect;
						cGroup.ChartData.HighLight.PlotElement = PlotElementEnum.Series;

						weitereAchse = true;
					}
					else if (GetUnit(merke.unit) == GetUnit(c1Chart1.ChartArea.AxisY2.Text))
					{
						cGroup = c1Chart1.ChartGroups[1];
						weitereAchse = true;
					}
				}

				ChartDataSeriesCollection series = cGroup.ChartData.SeriesList;
				ChartDataSeries newItem = series.AddNewSeries();

				if (weitereAchse)
				{
					// Curves on the second axis carry their unit on a second label line;
					// CheckSeriesCount skips labels that already contain a newline.
					newItem.Label = merke.label + "\n" + merke.unit;
				}
				else
				{
					newItem.Label = merke.label;
				}

				if (zeitUeberlagert)
				{
					newItem.Label += String.Format(Resources.GanglinienStartzeitpunktVerschoben, merke.simulationsbeginn.ToString());
				}

				newItem.LegendEntry = true;
				newItem.DataLabel.Visible = false;
				newItem.SymbolStyle.Size = 0;
				newItem.X.DataField = copyTable.TableName + "." + copyTable.Columns[1].ColumnName;
				newItem.Y.DataField = copyTable.TableName + "." + copyTable.Columns[0].ColumnName;
				newItem.Tag = copyTable.TableName;

				SetAxisXAnnoFormat();
			
				CheckSeriesCount();
			}
			//Erkennung und Toggeln der Kontrollfunktionen zum Einfügem der Zeitreihen
			setFunctionsEnabled();
			// Bemaßung der Skalierung bei doppelten Achse in der Grope[0]
			if (c1Chart1.ChartArea.AxisY.Reversed != c1Chart1.ChartArea.AxisY2.Reversed && !String.IsNullOrEmpty(c1Chart1.ChartArea.AxisY2.Text) && !verdoppelt)
			{
				c1Chart1.ChartArea.AxisY2.Max = c1Chart1.ChartArea.AxisY2.Max + (c1Chart1.ChartArea.AxisY2.Max - c1Chart1.ChartArea.AxisY2.Min);
				c1Chart1.ChartArea.AxisY.Max = (c1Chart1.ChartArea.AxisY.Max + (c1Chart1.ChartArea.AxisY.Max - c1Chart1.ChartArea.AxisY.Min));
				verdoppelt = true;
			}
		}

		/// <summary>
		/// Removes this window's entry from the main form's window menu.
		/// </summary>
		private void UcShowGraph_FormClosing(object sender, FormClosingEventArgs e)
		{
			Program.MainForm.mnuFensterGanglinien.DropDownItems.Remove(windowMenuItem);
		}

		private void mnuAktion_DropDownOpening(object sender, EventArgs e)
		{
			setFunctionsEnabled();
		}

		/// <summary>
		/// Recomputes which insert commands are available. It runs when the menu opens, when the
		/// mouse enters the tool strip, and after each change.
		/// </summary>
		void setFunctionsEnabled()
		{
			// Einfügen
			if (merken != null)
			{
				// Insert is available exactly while some window has remembered curves.
				mnuInsert.Enabled = true;
				btnEinfügen.Enabled = true;
			}
			else
			{
				mnuInsert.Enabled = false;
				btnEinfügen.Enabled = false;
			}

			// Einfügen aus Zwischenablage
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

			// Einfügen weitere Datenbanken
			if (currentGanglinie.Value != null
				&& Program.MainForm.datenbankListe.Count > 1
				&& this.AnzahlGanglinien < Program.MainForm.datenbankListe.Count)
			{
				// For example, with three databases open and two curves shown, inserting the same
				// curve from another database is still possible.
				mnuInsertSame.Enabled = true;
				btnInsertSame.Enabled = true;
			}
			else
			{
				mnuInsertSame.Enabled = false;
				btnInsertSame.Enabled = false;
			}

			// Zeit überlagern
			var anySearchFnc = mnuInsert.Enabled || mnuInsertClipboard.Enabled || mnuInsertSame.Enabled;
			var hasMoreThanOneTime = false;
			// es soll nur angezeigt werden wenn es was hinzuzufügen gäbe und zwar mehr als eines zur aktuellen Zeit
			if (anySearchFnc && merken != null)
			{
				List<DateTime> times = new List<DateTime>();
				times.Add(simulationsbeginn);
				foreach (Remember item in merken)
				{
					if (!times.Contains(item.simulationsbeginn))
					{
						times.Add(item.simulationsbeginn);
					}
				}
				if (times.Count > 1)
				{
					hasMoreThanOneTime = true;
				}
			}
			cbZeitUeberlagern.Enabled = hasMoreThanOneTime;
		}

		/// <summary>
		/// Counts curves as all series in both groups, minus untagged ones, clipboard tables (tags
		/// starting with "Data") and constants. reduziereAnzGanglinien is subtracted once for each
		/// group in the collection.
		/// </summary>
		private int AnzahlGanglinien
		{
			get
			{
				int anz = c1Chart1.ChartGroups[0].ChartData.SeriesList.Count + c1Chart1.ChartGroups[1].ChartData.SeriesList.Count;

				foreach (ChartGroup group in c1Chart1.ChartGroups.ChartGroupsCollection)
				{
					foreach (ChartDataSeries series in group.ChartData.SeriesList)
					{
						if (series.Tag == null ||
							series.Tag.ToString().StartsWith("Data") ||
							series.Tag.Equals(Tag_Konstante))
						{
							anz--;
						}
					}
					anz -= reduziereAnzGanglinien;
				}
				return anz;
			}
		}

		/// <summary>
		/// Expects semicolon-separated CSV. The header line gives two titles: the first names the
		/// double value column and the second the date column. Each data line then carries the date
		/// first and the value second.
		/// </summary>
		private void mnuInsertClipboard_Click(object sender, EventArgs e)
		{
			DataTable copyTable;

			try
			{
				object daten = Clipboard.GetData(DataFormats.CommaSeparatedValue);

				CSVReaderMitException reader = new CSVReaderMitException(daten as MemoryStream);
				reader.Separator = CSVReaderMitException.SeparatorType.Semicolon;

				copyTable = new DataTable();
				String x_title = reader.ReadString();
				String y_Title = reader.ReadString();
				reader.NextLine();

				copyTable.Columns.Add(x_title, typeof(double));
				copyTable.Columns.Add(y_Title, typeof(DateTime));

				while (!reader.EndOfStream)
				{
					DateTime x = reader.ReadDateTime();
					double y = reader.ReadDouble();

					DataRow row = copyTable.NewRow();
					row[0] = y;
					row[1] = x;
					copyTable.Rows.Add(row);

					reader.NextLine();
				}
			}
			catch (Exception) // z.B., falls Zwischenablage andere Daten enthält
			{
				MessageBox.Show(Resources.Zwischenablage);
				return;
			}

			ChartDataSeriesCollection series = c1Chart1.ChartGroups[0].ChartData.SeriesList;

			String tableName;
			// The table name starts with "Data", which AnzahlGanglinien uses to leave clipboard
			// curves out of the curve count.
			tableName = "Data_" + CounterIntern++;
			while (dataset.Tables.Contains(tableName))
			{
				tableName = "Data_" + CounterIntern++;
			}
			copyTable.TableName = tableName;
			dataset.Tables.Add(copyTable);
			ChartDataSeries newItem = series.AddNewSeries();

			newItem.TooltipText = "{#YVAL}";
			newItem.Label = "Data_" + ++CounterDataClipbrd;
			newItem.LegendEntry = true;
			newItem.DataLabel.Visible = false;
			newItem.SymbolStyle.Size = 0;
			newItem.Tag = tableName;
			newItem.X.DataField = tableName + "." + copyTable.Columns[1].ColumnName;
			newItem.Y.DataField = tableName + "." + copyTable.Columns[0].ColumnName;

			SetAxisXAnnoFormat();

			CheckSeriesCount();
			//Erkennung und Toggeln der Kontrollfunktionen zum Einfügem der Zeitreihen
			setFunctionsEnabled();
		}

		private void mnuHelp_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.GanglinienWeiterverwenden);
		}

		/// <summary>
		/// Ermittelt die Tooltips gemäß den aktuell geltenden Achseneinstellungen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void c1Chart1_ShowTooltip(object sender, C1.Win.C1Chart.ShowTooltipEventArgs e)
		{
			// Converts the mouse position into data coordinates of the series' group and shows the
			// last row at or before that x value. That matches the step-wise reading of the data.
			if (sender is C1.Win.C1Chart.ChartDataSeries)
			{
				C1.Win.C1Chart.ChartDataSeries serie = (C1.Win.C1Chart.ChartDataSeries)sender;
				Point mousePosition = Control.MousePosition;
				mousePosition = c1Chart1.PointToClient(mousePosition);

				double xValue = 0;
				double yValue = 0;
				if (serie.Group.CoordToDataCoord(mousePosition.X, mousePosition.Y, ref xValue, ref yValue))
				{
					// The chart keeps dates as OLE automation days, so the x coordinate converts
					// straight to a DateTime.
					DateTime tooltipDate = DateTime.FromOADate(xValue);
					DataTable tableItem = null;
					foreach (DataTable dtItem in dataset.Tables)
					{
						if (dtItem.TableName.Equals(serie.Tag.ToString()))
						{
							tableItem = dtItem;
							break;
						}
					}
					if (tableItem != null)
					{
						// If the row lookup fails, or no table matches the tag (as for constants),
						// the raw coordinates are shown instead.
						try
						{
							if (this.c1Chart1.ChartArea.AxisX.AnnoFormat == FormatEnum.GeneralNumber)
							{
								DataRow[] rows = tableItem.Select(tableItem.Columns[1].ColumnName + "<=" + xValue.ToString(), tableItem.Columns[1].ColumnName + " desc");
								if (rows != null && rows.Count() > 0)
								{
									yValue = (double)rows[0][0];
									xValue = (double)rows[0][1];
								}
							}
							else
							{
								DataRow[] rows = tableItem.Select(tableItem.Columns[1].ColumnName + "<='" + tooltipDate.ToString() + "'", tableItem.Columns[1].ColumnName + " desc");
								if (rows != null && rows.Count() > 0)
								{
									yValue = (double)rows[0][0];
									tooltipDate = (DateTime)rows[0][1];
								}
							}
						}
						catch (Exception)
						{
						}
					}

					string strYValue;
					// Values below 0.01, negatives included, get up to four decimals and others
					// two. For example, 0.0012 stays "0.0012" and 12.3456 gives "12.35".
					if (yValue < 0.01)
					{
						strYValue = string.Format("{0:0.####}", yValue);
					}
					else
					{
						strYValue = string.Format("{0:0.##}", yValue);
					}

					if (this.c1Chart1.ChartArea.AxisX.AnnoFormat == FormatEnum.GeneralNumber)
					{
						e.TooltipText = string.Format("{0}\nx = {1:0.##}\ny = {2}", serie.Label, xValue, strYValue);
					}
					else
					{
						e.TooltipText = string.Format("{0}\nx = {1}\ny = {2}", serie.Label, tooltipDate, strYValue);
					}
				}
				else
				{
					e.TooltipText = "";
				}
			}
		}

		private void mnuDelete_Click(object sender, EventArgs e)
		{
			executeDelete();
			setFunctionsEnabled();
		}

		/// <summary>
		/// Deletes the highlighted series of the first group that has a selection, together with
		/// its DataSet table unless it is a constant line, then recomputes the x label format.
		/// </summary>
		private void executeDelete()
		{
			foreach (ChartGroup group in c1Chart1.ChartGroups.ChartGroupsCollection)
			{
				ChartData data = group.ChartData;
				if (data.HighLight.SeriesIndex >= 0)
				{
					if (data.SeriesList.Count > data.HighLight.SeriesIndex)
					{
						if (data.SeriesList[data.HighLight.SeriesIndex].Tag != null && !data.SeriesList[data.HighLight.SeriesIndex].Tag.Equals(Tag_Konstante))
						{
							dataset.Tables.Remove(data.SeriesList[data.HighLight.SeriesIndex].Tag.ToString());
						}

						data.SeriesList.Remove(data.SeriesList[data.HighLight.SeriesIndex]);
					}
					CheckSeriesCount();
					break;
				}
			}
			try
			{
				SetAxisXAnnoFormat();
			}
			catch
			{
			}
		}

		/// <summary>
		/// With one series or fewer left, delete and series selection are turned off, so the last
		/// curve can never be deleted.
		/// </summary>
		private void CheckSeriesCount()
		{
			if (c1Chart1.ChartGroups[0].ChartData.SeriesList.Count + c1Chart1.ChartGroups[1].ChartData.SeriesList.Count <= 1)
			{
				mnuDelete.Enabled = false;
				c1Chart1.ChartGroups[0].ChartData.HighLight.Activation = HighlightActivationEnum.None;
				c1Chart1.ChartGroups[1].ChartData.HighLight.Activation = HighlightActivationEnum.None;
				btnDelete.Enabled = false;
			}
			else
			{
				mnuDelete.Enabled = true;
				c1Chart1.ChartGroups[0].ChartData.HighLight.Activation = HighlightActivationEnum.SeriesSelect;
				c1Chart1.ChartGroups[1].ChartData.HighLight.Activation = HighlightActivationEnum.SeriesSelect;
				btnDelete.Enabled = true;
			}

			// Eigenschaften Unit der Längsachse bei eingefügten Ganglinien in der Legende setzen.
			if (c1Chart1.ChartGroups[0].ChartData.SeriesList.Count >= 1 && c1Chart1.ChartGroups[1].ChartData.SeriesList.Count >= 1)
			{
				foreach (ChartGroup group in c1Chart1.ChartGroups.ChartGroupsCollection)
				{
					string etag = c1Chart1.ChartArea.AxisY.Text;
					if (group == c1Chart1.ChartGroups.Group1)
					{
						etag = c1Chart1.ChartArea.AxisY2.Text;
					}
					foreach (ChartDataSeries item in group.ChartData.SeriesList)
					{
						if (item.Label == null)
						{
							item.Label = etag;
							continue;
						}

						if (!item.Label.Contains('\n'))
						{
							item.Label += "\n" + etag;
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows a copy of the selected curve's table in a separate window, so edits there do not
		/// change the chart.
		/// </summary>
		private void mnuTable_Click(object sender, EventArgs e)
		{
			ChartDataSeries series = null;
			foreach (ChartGroup group in c1Chart1.ChartGroups.ChartGroupsCollection)
			{
				ChartData data = group.ChartData;
				if (data.HighLight.SeriesIndex >= 0 && data.HighLight.SeriesIndex < data.SeriesList.Count)
				{
					series = data.SeriesList[data.HighLight.SeriesIndex];
					break;
				}
			}

			// With no selection, the first series counts as chosen only when the curve consists of
			// a single table.
			if (series == null && currentTables.Count == 1)
			{
				// die erste Serie ist automatisch die angeklickte
				series = c1Chart1.ChartGroups[0].ChartData.SeriesList[0];
			}

			if (series != null)
			{
				string tableKey = (String)series.Tag;
				if (dataset.Tables.Contains(tableKey))
				{
					DataTable copy = dataset.Tables[tableKey].Copy();
					FrmShowTable frmShowTable = new FrmShowTable(copy, this.Text + " (" + series.Label + ")", "");
					frmShowTable.Show();
				}
				else
				{
					if (tableKey.Equals(Tag_Konstante))
					{
						MessageBox.Show(Resources.GanglinieKeineKonstantenTabelle);
					}
				}
			}
			else
			{
				MessageBox.Show(Resources.GanglinieSelektieren);
			}
		}

		/// <summary>
		/// Adds the same curve from every other open database. Simulation databases are queried at
		/// once. Measurement databases ("MESSDATEN") are queried afterwards for the time window
		/// spanned by the simulations.
		/// </summary>
		private void mnuInsertSame_Click(object sender, EventArgs e)
		{
			Program.MainForm.Cursor = Cursors.WaitCursor;
			int _i = 0;
			// Existing curves are relabelled with this database's name so they can be told apart
			// from the inserted ones.
			foreach (ChartDataSeries item in c1Chart1.ChartGroups[0].ChartData.SeriesList)
			{
				if (!((String)item.Tag).Equals(Tag_Konstante))
				{
					item.Label = GetTableName(lblDateiname.Text);
					if (_i++ > 0)
					{
						item.Label += " (" + _i + ")";
					}
				}
			}

			// abhängig von ganglinieArt nach der Ganglinienkonfiguration aus der Datenbank suchen
			DateTime fruehesterSimulationsbeginn = DateTime.MaxValue;
			// Collects the latest end time returned by DoInsertSameEineDb; it becomes the upper
			// bound of the measurement query.
			DateTime weitereSimulationsbeginn = DateTime.MinValue;
			List<Datenbank> messdatenListe = new List<Datenbank>();

			string previousProg = "";
			string previousSql = "";
			string previousSqlNichtZahlen = "";
			
			foreach (Datenbank db in Program.MainForm.datenbankListe)
			{
				if (!db.Dateiname.Equals(dbPfadDateiname))
				{
					bool istMessdaten = db.CurrentMode.Programmname.Equals("MESSDATEN");

					if (!istMessdaten && db.Simulationsbeginn < fruehesterSimulationsbeginn)
					{
						fruehesterSimulationsbeginn = db.Simulationsbeginn;
					}

					// The definition lookup is redone only when the program name differs from the
					// database just before it. Consecutive databases of the same program reuse the
					// SQL found.
					if (previousProg != db.CurrentMode.Programmname)
					{
						previousSql = "";
						XmlNodeList xmlgangliniem = db.CurrentMode.XmlGanglinien;
						foreach (XmlNode xmlganglinie in xmlgangliniem)
						{
							String glInterneNameAktuell = currentGanglinie.Value.Attributes["InternerName"].Value;
							String glInterneNameAbfrage = xmlganglinie.Attributes["InternerName"].Value;
							if (glInterneNameAktuell.Equals(glInterneNameAbfrage))
							{
								// The empty key leaves any @2 placeholder in the SQL unreplaced.
								previousSql = GetSQLString(new KeyValuePair<string, XmlNode>("", xmlganglinie));
								if (!istMessdaten)
								{
									break;
								}
								previousSqlNichtZahlen = previousSql;
								break;
							}
						}

						previousProg = db.CurrentMode.Programmname;
					}

					if (!String.IsNullOrEmpty(previousSql))
					{
						if (!istMessdaten)
						{
							DateTime simulationbegin = DoInsertSameEineDb(previousSql, db);
							if (simulationbegin > weitereSimulationsbeginn)
							{
								weitereSimulationsbeginn = simulationbegin;
							}
						}
						else		// Messdaten-Datenbanken merken, sie werden danach für den Zeitraum der Simulationen abgefragt
						{
							messdatenListe.Add(db);
						}
					}
				}
			}
			// Without any inserted simulation, the upper bound falls back to the chart's largest x
			// value, read as OLE days.
			if (weitereSimulationsbeginn == DateTime.MinValue)
			{
				weitereSimulationsbeginn = DateTime.FromOADate(c1Chart1.ChartGroups[0].ChartData.MaxX);
			}

			foreach (Datenbank db in messdatenListe)
			{
				// Without SQL from the curve list, the measurement definition is searched by
				// InternerName under the node diagrams first and then under the edge diagrams. Its
				// SQL2 gets the time window as @3 and @4.
				if (String.IsNullOrEmpty(previousSqlNichtZahlen))
				{
					string glInterneName = currentGanglinie.Value.Attributes["InternerName"].Value;
					XmlNode messGanglinie = null;
					XmlNode diagrammnetz = db.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
					bool istgefunden = false;
					foreach (XmlNode diagnodeKnoten in diagrammnetz.SelectNodes("Knoten/Diagramm"))
					{
						String glInterneNameAbfrage = diagnodeKnoten.SelectSingleNode("@InternerName").Value;
						if (glInterneNameAbfrage.Equals(glInterneName))
						{
							messGanglinie = db.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", glInterneNameAbfrage));
							istgefunden = true;
							break;
						}
					}

					if (!istgefunden)
					{
						foreach (XmlNode diagnodeKante in diagrammnetz.SelectNodes("Kanten/Diagramm"))
						{
							String glInterneNameAbfrage = diagnodeKante.SelectSingleNode("@InternerName").Value;

							if (glInterneNameAbfrage.Equals(glInterneName))
							{
								messGanglinie = db.CurrentMode.Config.SelectSingleNode(String.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", glInterneNameAbfrage));
								break;
							}
						}
					}

					if (messGanglinie != null)
					{
						previousSqlNichtZahlen = this.GetSQLStringMessdaten(new KeyValuePair<string, XmlNode>("", messGanglinie), fruehesterSimulationsbeginn, weitereSimulationsbeginn);
					}
				}

				if (!String.IsNullOrEmpty(previousSqlNichtZahlen))
				{
					DoInsertSameEineDb(previousSqlNichtZahlen, db);
				}
			}

			// Titlebar des Fensters aktualisieren
			c1Chart1.Header.Visible = true;
			c1Chart1.Header.Text = this.Text;
			//Erkennung und Toggeln der Kontrollfunktionen zum Einfügem der Zeitreihen
			setFunctionsEnabled();

			Program.MainForm.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Loads one database's curve as a new series and returns the latest time in it, or
		/// MinValue for an empty result or a distance axis.
		/// </summary>
		private DateTime DoInsertSameEineDb(string sql, Datenbank db)
		{
			DateTime maxZeitEndeSimulation = DateTime.MinValue;
			DataTable copyTable = new DataTable();
			copyTable.Load(db.DB.ReadSelect(sql));

			if (copyTable.Rows.Count == 0)
			{
				return maxZeitEndeSimulation;
			}

			bool zeitUeberlagert = false;
			if (cbZeitUeberlagern.Checked)
			{
				// Shifting comes before the scan below, so the returned end time is already on
				// this chart's time base.
				zeitUeberlagert = StartzeitpunktUeberlagern(copyTable, db.Simulationsbeginn, simulationsbeginn);
			}

			ChartDataSeriesCollection series = c1Chart1.ChartGroups[0].ChartData.SeriesList;
			copyTable.TableName = GetTableName(db.Basename) + "_" + CounterIntern++;

			
			// The rows are always fresh here, so summing runs without the isTabelleNeuGeladen
			// check used in DisplayGanglinie.
			if (!dataset.Tables.Contains(copyTable.TableName))
			{
				double hoch;
				
				if (this.xIstZahl == false)
				{
					hoch = 0;
					DataRow vorherigeZeile = null;
					double wertVorherigerZeit = 0;

					foreach (DataRow row in copyTable.Rows)
					{
						DateTime simTime = (DateTime)row[1];
						if (simTime > maxZeitEndeSimulation)
						{
							maxZeitEndeSimulation = simTime;
						}

						if (istSumme)
						{
							hoch += (double)row[0];
							row[0] = hoch;
						}

						if (istVolumen)
						{
							if (vorherigeZeile != null)
							{
								hoch = HelperClass.KumuliereZeitschrittwerte(istSekunde, hoch, vorherigeZeile, wertVorherigerZeit, row, true);
							}

							wertVorherigerZeit = (double)row[0];
							row[0] = hoch;

							vorherigeZeile = row;
						}
					}
				}
				else
				{
					if (istSumme)
					{
						hoch = 0;
						foreach (DataRow row in copyTable.Rows)
						{
							if (istSumme)
							{
								hoch += (double)row[0];
								row[0] = hoch;
							}
						}
					}  
				}
				

				dataset.Tables.Add(copyTable);

				ChartDataSeries newItem = series.AddNewSeries();
				newItem.Label = GetTableName(db.Basename);
				if (zeitUeberlagert)
				{
					newItem.Label += String.Format(Resources.GanglinienStartzeitpunktVerschoben, db.Simulationsbeginn.ToString());
				}
				newItem.LegendEntry = true;
				newItem.DataLabel.Visible = false;
				newItem.SymbolStyle.Size = 0;
				newItem.X.DataField = copyTable.TableName + "." + copyTable.Columns[1].ColumnName;
				newItem.Y.DataField = copyTable.TableName + "." + copyTable.Columns[0].ColumnName;
				newItem.Tag = copyTable.TableName;

				SetAxisXAnnoFormat();

				CheckSeriesCount();
			}

			return maxZeitEndeSimulation;
		}

		/// <summary>
		/// Ändern der Toollisten, Prüfung ob eine Funktion für Ausführungen freigegeben ist
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStrip1_MouseEnter(object sender, EventArgs e)
		{
			// click auf das Chart löscht die selektion, vorher ob was in der Zwischenablage ist merken!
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
		/// Keeps the menu item and checkbox in step. Setting Checked raises CheckedChanged only on
		/// a real change, so the call back into this method does not repeat.
		/// </summary>
		private void ToggleStateScrollbar(bool isChecked)
		{
			cboxScrollbar.Checked = isChecked;
			mnuScrollbar.Checked = isChecked;

			if (isChecked)
			{
				// Copies the current axis ranges into the scrollbars so that scrolling covers the
				// full data range after a redraw.
				c1Chart1.ChartArea.AxisX.ScrollBar.Max = c1Chart1.ChartArea.AxisX.Max;
				c1Chart1.ChartArea.AxisX.ScrollBar.Min = c1Chart1.ChartArea.AxisX.Min;
				c1Chart1.ChartArea.AxisY.ScrollBar.Max = c1Chart1.ChartArea.AxisY.Max;
				c1Chart1.ChartArea.AxisY.ScrollBar.Min = c1Chart1.ChartArea.AxisY.Min;
				c1Chart1.ChartArea.AxisY2.ScrollBar.Max = c1Chart1.ChartArea.AxisY2.Max;
				c1Chart1.ChartArea.AxisY2.ScrollBar.Min = c1Chart1.ChartArea.AxisY2.Min;
			}

			c1Chart1.ChartArea.AxisX.ScrollBar.Visible = mnuScrollbar.Checked;
			c1Chart1.ChartArea.AxisY.ScrollBar.Visible = mnuScrollbar.Checked;
			// zweite Längsachse (Y2) wird nur bei Verwendung angezeigt
			if (!String.IsNullOrEmpty(c1Chart1.ChartArea.AxisY2.Text)) 
			{
				// The second Y scrollbar is touched only when a second axis title exists.
				c1Chart1.ChartArea.AxisY2.ScrollBar.Visible = isChecked;
			}
		}

		private void c1Chart1_KeyUp(object sender, KeyEventArgs e)
		{
			// Deletes the selected curve; menu states follow on the next menu opening or tool
			// strip mouse-enter.
			if (e.KeyData == Keys.Delete)
			{
				executeDelete();
			}
		}

		/// <summary>
		/// Shifts every time in column 1 by the difference of the two start times. For example, a
		/// source starting six hours after the target moves all its rows six hours earlier. Returns
		/// true only when a shift happened.
		/// </summary>
		private bool StartzeitpunktUeberlagern(DataTable copyTable, DateTime simulationsBeginnGemerkteGL, DateTime simulationsBeginnZielGL)
		{
			if (!cbZeitUeberlagern.Checked)
			{
				return false;
			}

			bool zeitUeberlagert = false;
			if (simulationsBeginnGemerkteGL != simulationsBeginnZielGL)
			{
				zeitUeberlagert = true;
				TimeSpan offset = simulationsBeginnGemerkteGL - simulationsBeginnZielGL;

				for (int i = 0; i < copyTable.Rows.Count; i++)
				{
					DateTime old = (DateTime)copyTable.Rows[i][1];
					DateTime newTime = old - offset;
					copyTable.Rows[i][1] = newTime;
				}
			}

			return zeitUeberlagert;
		}

		private void cbZeitUeberlagern_CheckedChanged(object sender, EventArgs e)
		{
			ToggleStateZeitUeberlagern(cbZeitUeberlagern.Checked);
		}

		private void mnuZeitUeberlagern_Click(object sender, EventArgs e)
		{
			ToggleStateZeitUeberlagern(mnuZeitUeberlagern.Checked);
		}

		private void ToggleStateZeitUeberlagern(bool isChecked)
		{
			mnuZeitUeberlagern.Checked = isChecked;
			cbZeitUeberlagern.Checked = isChecked;
		}

		/// <summary>
		/// Switches the chart to another curve definition. It checks the clicked item, removes the
		/// current tables from the DataSet (they stay cached) and clears currentTables, so
		/// DisplayGanglinie fetches the new data.
		/// </summary>
		private void GanglinienTypItem_Click(object sender, EventArgs e)
		{
			if (!(sender is ToolStripMenuItem))
			{
				return;
			}

			// alle aktuell ausgewählten Items deselektieren(nur zur Sicherheit, uns ist nur eine Auswahl erlaubt)
			foreach (ToolStripMenuItem item in btnGLTyp.DropDownItems)
			{
				item.Checked = false;
			}
			((ToolStripMenuItem)sender).Checked = true;

			ToggleStateScrollbar(false);

			foreach (var table in currentTables)
			{
				if (dataset.Tables.Contains(table.TableName))
				{
					dataset.Tables.Remove(table);
				}
			}
			currentTables = null;

			string selectedLabel = ((ToolStripMenuItem)sender).Text;

			if (((ToolStripMenuItem)sender).Tag is XmlNode)
			{
				var selectedXml = ((ToolStripMenuItem)sender).Tag as XmlNode;
				DisplayGanglinie(new KeyValuePair<string, XmlNode>(selectedLabel, selectedXml));
			}
		}

		private string GetSQLString(KeyValuePair<string, XmlNode> ganglinie)
		{
			string selectSql = ganglinie.Value.SelectSingleNode("SQL").InnerText;

			selectSql = selectSql.Replace("@1", elementName);
			if (selectSql.Contains("@2"))
			{
				if (ganglinie.Key.Contains("::"))
				{
					String value = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
					if (value.Length > 0)
					{
						selectSql = selectSql.Replace("@2", value);
					}
				}
			}

			return selectSql;
		}

		/// <summary>
		/// Sql-Abfrage für die Kombination Gl mit Messdaten im HE-Viewer aus den Gangliniekonfigmodes holen
		/// </summary>
		/// <param name="ganglinie"></param>
		/// <param name="start"></param>
		/// <param name="ende"></param>
		/// <returns></returns>
		private string GetSQLStringMessdaten(KeyValuePair<string, XmlNode> ganglinie, DateTime? start, DateTime? ende)
		{
			string selectSql = ganglinie.Value.SelectSingleNode("SQL2").InnerText;

			selectSql = selectSql.Replace("@1", elementName);
			if (selectSql.Contains("@2"))
			{
				if (ganglinie.Key.Contains("::"))
				{
					String value = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
					if (value.Length > 0)
					{
						selectSql = selectSql.Replace("@2", value);
					}
				}
			}
			if (selectSql.Contains("@3"))
			{
				selectSql = selectSql.Replace("@3", start.ToString());
			}
			if (selectSql.Contains("@4"))
			{
				selectSql = selectSql.Replace("@4", ende.ToString());
			}
			
			return selectSql;
		}

		/// <summary>
		/// Returns an empty string when the definition has no SQL2.
		/// </summary>
		private string GetSQL2String(KeyValuePair<string, XmlNode> ganglinie)
		{
			if ((ganglinie.Value.SelectSingleNode("SQL2")) != null)
			{
				String selectSql = ganglinie.Value.SelectSingleNode("SQL2").InnerText;

				selectSql = selectSql.Replace("@1", elementName);
				if (selectSql.Contains("@2"))
				{
					if (ganglinie.Key.Contains("::"))
					{
						String value = GetStringNachDoppelDoppelpunkt(ganglinie.Key);
						if (value.Length > 0)
						{
							selectSql = selectSql.Replace("@2", value);
						}
					}
				}

				return selectSql;
			}
			return string.Empty;
		}

		private string GetTabellenKennung(KeyValuePair<string, XmlNode> ganglinie)
		{
			String returnValue = ganglinie.Value.Attributes["InternerName"].Value;

			if (ganglinie.Key != null)
			{
				String zusatzAbfrage = ganglinie.Value.SelectSingleNode("SQL").InnerText;
				if (zusatzAbfrage.Contains("@2"))
				{
					if (ganglinie.Key.Contains("::"))
					{
						returnValue += GetStringNachDoppelDoppelpunkt(ganglinie.Key);
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Uses only InternerName plus "_SQL2", so different variable-2 values of one definition
		/// share this cache entry.
		/// </summary>
		private string GetTabellenKennungSQL2(KeyValuePair<string, XmlNode> ganglinie)
		{
			String returnValue = ganglinie.Value.Attributes["InternerName"].Value + "_SQL2";

			return returnValue;
		}

		/// <summary>
		/// Returns the part after "::" only when splitting yields exactly two non-empty parts.
		/// "Level::A" gives "A", while "::A" and "a::b::c" give an empty string.
		/// </summary>
		private static string GetStringNachDoppelDoppelpunkt(string glNameMitErweiterung)
		{
			String returnValue = "";

			if(glNameMitErweiterung != null && glNameMitErweiterung.Length>0)
			{
				if (glNameMitErweiterung.Contains("::"))
				{
					String[] sarray = glNameMitErweiterung.Split(new String[]{"::"}, StringSplitOptions.RemoveEmptyEntries);
					if(sarray.Length==2)
					{
						returnValue = sarray[1];
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Die Bestimmung der Anzeigeart für die Achsbeschriftung der X-Achse (Datum oder Zahl)
		/// </summary>
		private void SetAxisXAnnoFormat()
		{
			if (xIstZahl == false)
			{
				var yspan = c1Chart1.ChartGroups[0].ChartData.MaxX - c1Chart1.ChartGroups[0].ChartData.MinX;
				TimeSpan timeSpan = TimeSpan.FromDays(yspan);
				if (timeSpan.Days > 1)
				{
					c1Chart1.ChartArea.AxisX.AnnoFormat = FormatEnum.DefaultDateTime;
				}
				else
				{
					c1Chart1.ChartArea.AxisX.AnnoFormat = FormatEnum.DefaultTime;
				}
			}
		}

		/// <summary>
		/// Applies the user's menu visibility setting, aligns both checkboxes vertically with the
		/// tool strip, and sets the initial command states.
		/// </summary>
		private void UcShowGraph_Load(object sender, EventArgs e)
		{
			menuStrip1.Visible = Program.Settings.FrmViewerMain.ShowMenueAktion;

			// Zeitüberlagern-Checkboxes präzise positionieren
			cboxScrollbar.Location = new Point(cboxScrollbar.Location.X, toolStrip1.Location.Y + 4);
			cbZeitUeberlagern.Location = new Point(cbZeitUeberlagern.Location.X, toolStrip1.Location.Y + 4);			
			
			//Erkennung und Toggeln der Kontrollfunktionen zum Einfügem der Zeitreihen
			setFunctionsEnabled();
		}
	}
}
