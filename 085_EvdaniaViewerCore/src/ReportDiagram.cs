/*
 * Builds the chart images for a hydrograph report section and adds them to the render tree.
 * CreateDiagramm first gets the variable rows, either from the report's own list or from a query.
 * For each row it reads constants and loads one or two series queries through HoleDatenGanglinien,
 * which also queries the comparison database when one is set. It then computes the axis ranges,
 * cumulates volume values where needed and adds constant lines. Each row yields a Diagramm entry,
 * and an entry with a null chart marks a row without data. A second pass applies common scaling
 * from spans gathered over all rows, renders each chart to a PNG bitmap and places it in the
 * section and the outline.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.Viewer.Core.Report;
using Evdania.IO.Logger;
using C1.FenleVel;
using C1.Win.Chart;
using Evdania.Gui.Controls.C1Extensions;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Holds the report, the view mode and the two databases for one section build; CreateDiagramm
    /// is the entry point and the other methods are helpers it calls.
    /// </summary>
    public class ReportDiagram
    {
        /// <summary>
        /// One constant read for a variable row; wert stays 0 when the query result can't be
        /// converted to double, and ausgabe is the finished text shown above the chart.
        /// </summary>
        private class Konstante
        {
            public string Bezeichnung;
            public double wert;
            public string ausgabe;
            public bool linieZeichnen;
        }

        #region EigneneClasse Diagramm

		/// <summary>
		/// Result for one variable row: a chart null means no data was found, minY/maxY are the
		/// row's own y range, and minX/maxX are filled only by the seven-argument constructor used
		/// for numeric x axes.
		/// </summary>
		private class Diagramm
		{
			public FlexChart chart;
			public List<Konstante> listeKonstanten;
			public string title;

			public double minY;
			public double maxY;
			public double minX;
			public double maxX;

            public bool istProfil;

			/// <summary>
			/// Tolerates a null chart through the null-conditional call, because
			/// HoleDatenGanglinien creates placeholder entries without a chart; minX and maxX stay
			/// 0 here.
			/// </summary>
			public Diagramm(string title, FlexChart c, List<Konstante> l, double w1, double w2)
			{
				chart = c;
                chart?.SetEvdaniaStandardChartOptions(true, true);
				listeKonstanten = l;
				this.title = title;
				minY = w1;
				maxY = w2;
			}

			/// <summary>
			/// Used only for numeric x axes and always with a real chart, so the chart is
			/// dereferenced directly.
			/// </summary>
			public Diagramm(string title, FlexChart c, List<Konstante> l, double w1, double w2, double minx, double maxx)
			{
				chart = c;
                chart.SetEvdaniaStandardChartOptions(true, true);
				listeKonstanten = l;
				this.title = title;
				minY = w1;
				maxY = w2;
				minX = minx;
				maxX = maxx;
			}
		}
        #endregion

        #region Felder

		Bericht bericht;
		ViewModus viewModus;
		/// <summary>
		/// db supplies the main data and constants; dbVergleich is the optional comparison
		/// database.
		/// </summary>
		DirectDatabase db;
		DirectDatabase dbVergleich;
		private static System.Drawing.Font FontStandard = new System.Drawing.Font("Arial", 7.0F);
		/// <summary>
		/// Reset to 0 for every variable row in CreateDiagramm.
		/// </summary>
		int indexNaechsteNutzbareFarbe;

		/// <summary>
		/// A report counts as a comparison report exactly when a second database was supplied.
		/// </summary>
		bool isVergleichsbericht
		{
			get { return dbVergleich != null; }
		}

        #endregion

		/// <summary>
		/// dbVergleich may be null, which turns off every comparison query in HoleDatenGanglinien.
		/// </summary>
		public ReportDiagram(Bericht bericht, ViewModus viewModus, DirectDatabase db, DirectDatabase dbVergleich)
		{
			this.bericht = bericht;
            this.viewModus = viewModus;
			this.db = db;
			this.dbVergleich = dbVergleich;
		}

        /// <summary>
        /// Builds "DisplayName [unit]"; a unit reference from the view mode takes precedence over
        /// the plain Unit, and a null axis gives an empty string; e.g. DisplayName "Level" with
        /// Unit "m" gives "Level [m]".
        /// </summary>
        private string Achsenbeschriftung(TypDiagrammAchse achse)
        {
            string achsenbeschriftung = "";
            if (achse != null)
            {
                achsenbeschriftung = achse.DisplayName;
                if (achse.UnitReference != null)
                {
                    UnitReference unit = viewModus.GetUnitReference(achse.UnitReference);
                    achsenbeschriftung += String.Format(" [{0}]", unit.Text);
                }
                else if (achse.Unit != null)
                {
                    achsenbeschriftung += String.Format(" [{0}]", achse.Unit);
                }
            }

            return achsenbeschriftung;
        }


		/// <summary>
		/// Erstellung von Ganglinien
		/// </summary>
		public bool CreateDiagramm(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, OutlineNode outline)
		{
			// The section item is expected to be a hydrograph definition; its x and y axis
			// definitions drive the axis handling below.
			TypGanglinie ganglinie = aktuellerAbschnitt.Item as TypGanglinie;
			TypDiagrammAchse xAchse = ganglinie.XAchse;
			TypDiagrammAchse yAchse = ganglinie.YAchse;

			DataTable varTable = new DataTable();
			string name = ganglinie.DisplayName;
            bool xAchseWerte = false;
            bool profilDarstellung = false;

            // The axis type is compared by its enum name: "Double" and "Profilbreite" give a
            // numeric x axis, and any other type is treated as a date/time axis; "Profilbreite"
            // also selects the square profile chart and the width transformation in
            // HoleDatenEinerGanglinie.
            if (xAchse.Typ.ToString().Equals("Double"))
            {
                xAchseWerte = true;
            }

            if (xAchse.Typ.ToString().Equals("Profilbreite"))
            {
                xAchseWerte = true;
                profilDarstellung = true;
            }

            // Variable rows come from one of two sources: the report's own list, filtered to this
            // section, or the SQL of variable number "1"; only column 0 of each row is used later
            // as the @1 value and as the chart title.
            if (bericht.MitEigenerGanglinienliste)
            {
                // With a null list, varTable stays an empty table without columns, which leads to
                // the "no diagrams" text below.
                if (bericht.ListeEigeneGanglinien != null )
                {
                    // wir benötigen nur 1 Spalte
                    DataColumn tempCol = new DataColumn();
                    tempCol.DataType = System.Type.GetType("System.String");
                    tempCol.ColumnName = "Name";
                    varTable.Columns.Add(tempCol);

                    foreach (TypDiagrammausgabe ganglinienDefinition in bericht.ListeEigeneGanglinien)
                    {
                        // Only definitions whose section name equals this section's name become
                        // rows, each holding its Name.
                        if (ganglinienDefinition.Abschnittsname.Equals(aktuellerAbschnitt.Name))
                        {
                            DataRow valueRow = varTable.NewRow();
                            valueRow["Name"] = ganglinienDefinition.Name;
                            varTable.Rows.Add(valueRow);
                        }
                    }
                }
            }
            else
            {
                string sql = string.Empty;
                // Takes the first variable numbered "1"; its Item holds XML nodes and the first
                // node's inner text is the SQL. When none matches, sql stays empty.
                foreach (TypGanglinieVariable variable in ganglinie.Variable)
                {
                    if (variable.Nummer.Equals("1"))
                    {
                        sql = (variable.Item as XmlNode[])[0].InnerText;
                        break;
                    }
                }

                // In a subsection, @1 in the variable query is replaced by the subsection's
                // variable before it runs.
                if (aktuellerAbschnitt.Unterabschnitt &&
                    !String.IsNullOrEmpty(aktuellerAbschnitt.UnterabschnittVariable))
                {
                    sql = sql.Replace("@1", aktuellerAbschnitt.UnterabschnittVariable);
                }

                varTable = Bericht.GetVordefinierteVariablen(sql, db);
            }

            // A null result from the variable query ends the section without any output.
            if (varTable == null)
            {
	            return false;
            }

            List<Diagramm> listeDiagramme = new List<Diagramm>();

			// Min- und Maxangaben der Diagramme forhandent?
			double globalMinY = double.MinValue;
			// globalMinY collects the largest y span and minX the largest numeric x span over all
			// rows; both start at double.MinValue so that the first Math.Max takes the first span.
			double minX = double.MinValue;

            // With no variable rows, a bold "no diagrams" text naming the section is added and
            // false is returned.
            if (varTable.Rows.Count < 1)
            {
                // keine Ganglinie vorhanden
                RenderText text = new RenderText();
                text.Text = String.Format(Properties.Resources.KeineDiagramme, aktuellerAbschnitt.Bezeichnung);
                text.Style.FontBold = true;
                abschnitt.Children.Add(text);
                
	            return false;
            }

            // Ganglinde(n)
            foreach (DataRow varRow in varTable.Rows)
            {
                // Reset for every variable row, so each chart starts from the same index.
                indexNaechsteNutzbareFarbe = 0;
                // Konstanten
                List<Konstante> listeKonstanten = new List<Konstante>();
                // Each constant query has @1 replaced by the row's first column, with single
                // quotes doubled for the SQL literal (A'1 becomes A''1); a null result skips that
                // constant.
                if (ganglinie.Konstante.Count > 0)
                {
                    foreach (TypGanglinieKonstante konst in ganglinie.Konstante)
                    {
                        string tempVariable = varRow[0].ToString();
                        tempVariable = tempVariable.Replace("'", "''");
                        string sql = konst.Abfrage.Replace("@1", tempVariable);
                        object val = db.ReadSingleValue(sql);
                        if (val != null)
                        {
                            Konstante konstante = new Konstante();
                            konstante.Bezeichnung = konst.Bezeichnung;
                            // The query result is converted to double. A value that cannot be
                            // converted (e.g. a date or text) is shown as text only, without a line.
                            try
                            {
                                konstante.wert = Convert.ToDouble(val);
                                konstante.linieZeichnen = konst.LinieZeichnen;
                            }
                            catch (Exception)
                            {
                                konstante.linieZeichnen = false;
                            }
                            // Added before ausgabe is set; the list holds the same object, so the
                            // text assigned further down is still seen by the rendering loop.
                            listeKonstanten.Add(konstante);
                            
                            string ausgabe = "";

                            string formatSprintf = ""; // ist für ToString einzufügen: wert.ToString(formatSprintf)
                            
                            UnitReference unit = null;
                            if (konst.UnitReference != null)
                            {
                                unit = viewModus.GetUnitReference(konst.UnitReference);
                            }

                            // Only a boxed double gets number formatting; values of other types,
                            // including other numeric types, are shown through plain ToString.
                            if (val is double) // eine Dezimalzahl
                            {
                                // Decimal places come from the unit reference when one is
                                // resolved, otherwise from the constant definition.
                                int decimalPlaces = 0;
                                if (unit != null)
                                {
                                    decimalPlaces = unit.Nachkommastellen;
                                }
                                else
                                {
                                    decimalPlaces = konst.Nachkommastellen;
                                }
                                
                                if (decimalPlaces > 0)
                                {
                                    // PadRight on an empty string produces the zeros, e.g. 3
                                    // places give "#,0.000"; separators follow the current
                                    // culture.
                                    formatSprintf = "#,0." + String.Empty.PadRight(decimalPlaces, '0');
                                }
                                else
                                {
                                    formatSprintf = "#,0";
                                }
                                double value = (double)val;
                                ausgabe = value.ToString(formatSprintf);
                            }
                            else // ein Datum, Zeichenkette o.ä.
                            {
                                ausgabe = val.ToString();
                            }

                            // Final text is "Bezeichnung: value", followed by the unit text or
                            // plain unit when present.
                            ausgabe = konst.Bezeichnung + ": " + ausgabe;
                            
                            if (unit != null)
                            {
                                ausgabe += " " + unit.Text;
                            }
                            else
                            {
                                if (konst.Unit != null && konst.Unit.Length > 0)
                                {
                                    ausgabe += " " + konst.Unit;
                                }
                            }

                            konstante.ausgabe = ausgabe;
                        }
                    }
                }
                
                // Diagramm erstellen
                FlexChart chart = new FlexChart
                {
                    SmoothingMode = ChartSmoothingMode.AntiAlias,
                    BackColor = Color.White,
                    Palette = C1.Chart.Palette.Dark,
                    Font = FontStandard
                };

				// Inside tick marks and a legend on top; the x title is set now, but the y title
				// only after the data is loaded.
				chart.AxisY.AxisLine = true;
				chart.AxisY.MajorTickMarks = C1.Chart.TickMark.Inside;
				chart.AxisY.MinorTickMarks = C1.Chart.TickMark.Inside;
				chart.Legend.Position = C1.Chart.Position.Top;
                chart.AxisX.Title = Achsenbeschriftung(xAchse);

                // Collects one table per added series in the same order as chart.Series, which
                // lets the volume step rebind chart.Series[i] to dataset.Tables[i].
                DataSet dataset = new DataSet();


                // Zusatzabfragen für Ganglinien
                string abfrage = aktuellerAbschnitt.Abfrage;
                // First query uses counter 1, giving table names T1 and TVgl1; false means the
                // main table had at most one row and a null-chart placeholder was added instead.
                bool istGanglinieDefiniert = HoleDatenGanglinien(ganglinie, name, listeDiagramme, varRow, listeKonstanten, ref chart, abfrage, dataset, 1);
                // Set after loading because HoleDatenEinerGanglinie may overwrite the y axis name
                // and unit from a component's y axis node.
                chart.AxisY.Title = Achsenbeschriftung(yAchse);

				if (istGanglinieDefiniert)
                {
	                // z.B. Wenn für die Kanten Sohlunter- und Deckelüberdeckung aufgetragen werden sollen
	                try
	                {
	                    // An optional second query adds further series to the same chart; a
	                    // DisplayName on it replaces the series header and drops the " (2)"
	                    // suffix, and any exception is only logged.
	                    if (aktuellerAbschnitt.Abfrage2 != null && aktuellerAbschnitt.Abfrage2.Value != null)
		                {
			                string abfrage2 = aktuellerAbschnitt.Abfrage2.Value;
                            string name2 = name;
                            bool showCount = true;

                            if (!String.IsNullOrEmpty(aktuellerAbschnitt.Abfrage2.DisplayName))
                            {
                                name2 = aktuellerAbschnitt.Abfrage2.DisplayName;
                                showCount = false;
                            }
			                HoleDatenGanglinien(ganglinie, name2, listeDiagramme, varRow, listeKonstanten, ref chart, abfrage2, dataset, 2, showCount);
		                }
	                }
	                catch (Exception ex)
	                {
		                Log.Message(ex);
	                }

					// Line is the default; the chart-type query below may change only the first
					// series, and later the second one.
					chart.ChartType = C1.Chart.ChartType.Line;
					if (ganglinie.SqlChartType != null && ganglinie.SqlChartType.SQL != null)
					{
                        try
                        {
                            string sqlChartType = ganglinie.SqlChartType.SQL;
                            // The query result is parsed as an integer and matched against the
                            // dictionary entries; the matching entry's ChartType name selects
                            // Step, StepSymbol or Line, and no match leaves stepOption empty,
                            // which falls to Line.
                            sqlChartType = sqlChartType.Replace("@1", varRow[0].ToString().Replace("'", "''"));
                            object value = db.ReadSingleValue(sqlChartType);
                            int intC1ChartType = -1;
                            if (value != null)
                            {
                                if (
                                    Int32.TryParse(value.ToString(), out intC1ChartType))
                                {
                                    string stepOption = "";
                                    foreach (TypDictionaryValueChartTypeWertezuordnung item in ganglinie.SqlChartType.DictionaryValueChartType)
                                    {
                                        if (intC1ChartType.Equals(item.Value))
                                        {
                                            var type = item.ChartType;
                                            stepOption = type.ToString();
                                            break;
                                        }
                                    }

                                    switch (stepOption)
                                    {
                                        case "Step":
                                        {
                                            chart.Series[0].ChartType = C1.Chart.ChartType.Step;
                                            break;
                                        }
                                        case "StepSymbol":
                                        {
                                            chart.Series[0].ChartType = C1.Chart.ChartType.StepSymbols;
                                            chart.Series[0].SymbolStyle.StrokeWidth = 5;
                                            chart.Series[0].SymbolMarker = C1.Chart.SymbolMarker.Dot;
                                            
                                            // A second series, from the comparison database or the
                                            // second query, gets the wide stroke but no marker.
                                            if (chart.Series.Count > 1)
                                            {
                                                chart.Series[1].SymbolStyle.StrokeWidth = 5;
                                                chart.Series[1].SymbolMarker = C1.Chart.SymbolMarker.None;
                                            }
                                            break;
                                        }
                                        default:
                                        {
                                            chart.Series[0].ChartType = C1.Chart.ChartType.Line;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
					    catch (Exception ex)
					    {
					        Log.Message(ex);
                        }
	                }

                    // Bereich berechnen
                    if (dataset.Tables.Count >= 1) // es müssen mindestens Daten erfasst worden sein
                    {
                        double yMin;
                        double yMax;
                        object xMin;
                        object xMax;
                        if (xAchseWerte)
                        {
                            // For numeric axes, column 1 holds x and column 0 holds y, so yMin and
                            // yMax here hold the smallest and largest x over all tables.
                            yMin = (double)dataset.Tables[0].Rows[0][1];
                            yMax = yMin;
                            foreach (DataTable table in dataset.Tables)
                            {
                                foreach (DataRow row in table.Rows)
                                {
                                    double d = (double)row[1];
                                    if (d > yMax)
                                    {
                                        yMax = d;
                                    }
                                    if (d < yMin)
                                    {
                                        yMin = d;
                                    }
                                }
                            }
                            
                            // e.g. x from 2 to 10 gives a span of 8, and minX becomes the larger
                            // of its previous value and 8.
                            minX = Math.Max(minX, yMax - yMin);
                            xMin = yMin;
                            xMax = yMax;
                        }
                        else
                        {
                            // For date axes, the x extremes come from column 1 converted to
                            // DateTime over all tables.
                            DateTime xxMin = EvdaniaDateTimeConverter.ToDateTime(dataset.Tables[0].Rows[0][1]);
                            DateTime xxMax = xxMin;
                            
                            foreach (DataTable table in dataset.Tables)
                            {
                                foreach (DataRow row in table.Rows)
                                {
                                    DateTime d = EvdaniaDateTimeConverter.ToDateTime(row[1]);
                                    if (d > xxMax)
                                    {
                                        xxMax = d;
                                    }

                                    if (d < xxMin)
                                    {
                                        xxMin = d;
                                    }
                                }
                            }

                            TimeSpan span = xxMax - xxMin;

                            xMin = xxMin;
                            xMax = xxMax;
                            // More than one day shows dates, otherwise times; e.g. 06:00 to 18:00
                            // on one day is 0.5 days and gives "HH:mm".
                            if (span.TotalDays > 1)
                            {
                                chart.AxisX.Format = "dd.MM.yyyy";
                            }
                            else
                            {
                                chart.AxisX.Format = "HH:mm";
                            }
                        }

	                    // A y axis type whose name starts with "Volumen" switches to cumulation,
	                    // and one ending in "Sekunde" is passed to the helper as per-second.
	                    bool istVolumenPro = false;
	                    bool istVolumenProSekunde = false;
	                    var value = ganglinie.YAchse?.Typ;
	                    if (value != null && value.ToString().StartsWith("Volumen"))
	                    {
		                    istVolumenPro = true;
		                    value = ganglinie.YAchse.Typ;
		                    if (value.ToString().EndsWith("Sekunde"))
		                    {
			                    istVolumenProSekunde = true;
		                    }
	                    }
						// Local y range over column 0 of all tables, skipping DBNull; after
						// cumulation it is taken from the cumulated values.
						double yMaxLocal = double.MinValue;
                        double yMinLocal = double.MaxValue;

						for (int i = 0; i < dataset.Tables.Count; i++)
						{
							DataTable table = dataset.Tables[i];
							DataRow former = null;
							double volumen = 0.0;
							double recentFormerTime = 0.0;
							foreach (DataRow row in table.Rows)
							{
								if (istVolumenPro) // Volumen-Werte kummulieren
								{
									if (former != null)
									{
										// Receives the previous row and that row's original
										// column-0 value, since the previous row has already been
										// overwritten with the running total.
										volumen = HelperClass.KumuliereZeitschrittwerte(istVolumenProSekunde, volumen, former, recentFormerTime, row, true);
									}

									// Read before the overwrite on the next line, so the next step
									// still sees this row's original value; the first row always
									// gets 0.
									recentFormerTime = (double)row[0];
									row[0] = volumen;
									former = row;
								}
			                
								if (row[0] != DBNull.Value)
								{
									if (yMaxLocal < (double)row[0])
									{
										yMaxLocal = (double)row[0];
									}
									if (yMinLocal > (double)row[0])
									{
										yMinLocal = (double)row[0];
									}
								}
							}

							// The series lists were copied from the table before the values were
							// overwritten, so the series must be rebound to show the cumulated
							// values.
							if (istVolumenPro)
							{
								// Serien an die aufbereitete Tabelle mit Volumenwerten anpassen.
								BindSeriesToTable(chart.Series[i], dataset.Tables[i], xAchseWerte);
							}
						}
						
						if (yAchse != null)
						{
							value = yAchse.Typ;
							// Rain gets a closing row with value 0 at the largest x in each table,
							// step drawing and a reversed y axis.
							if (value.ToString() == "Rain")
							{
								foreach (DataTable table in dataset.Tables)
								{
									DataRow newRow = table.NewRow();
									newRow[0] = 0.0;
									newRow[1] = xMax;
									table.Rows.Add(newRow);
								}
								chart.ChartType = C1.Chart.ChartType.Step;
								chart.AxisY.Reversed = true;
								{
                                    // Null-Linie setzen, sonst verschwinden Graphen aus dem Diagramm -> Kleinerskalierungsproblem?
                                    Series s = new Series();
                                    s.BindingX = "Key";
                                    s.Binding = "Value";
                                    if (xAchseWerte)
						            {
                                        s.DataSource = GetKonstanteLinie<double>(xMin, xMax, 0.0);
                                    }
                                    else
                                    {
                                        s.DataSource = GetKonstanteLinie<DateTime>(xMin, xMax, 0.0);
									}
									chart.Series.Add(s);
									// e.g. a local maximum of 4.0 gives an axis maximum of 4.4.
									chart.AxisY.Max = yMaxLocal * 1.1;
								}
							}
						}

                        foreach (Konstante konstante in listeKonstanten)
                        {
                        	// Each line spans xMin to xMax and extends the local y range, so
                        	// common scaling keeps it visible.
                        	if (konstante.linieZeichnen)
	                        {
                        		// Konstantenserie erstellen
		                        Series constantSeries = new Series();
		                        constantSeries.BindingX = "Key";
		                        constantSeries.Binding = "Value";
		                        if (xAchseWerte)
		                        {
			                        List<KeyValuePair<double, double>> list = GetKonstanteLinie<double>(xMin, xMax, konstante.wert);
			                        constantSeries.DataSource = list;
		                        }
		                        else
		                        {
			                        List<KeyValuePair<DateTime, double>> list = GetKonstanteLinie<DateTime>(xMin, xMax, konstante.wert);
			                        constantSeries.DataSource = list;
		                        }
		                        constantSeries.Name = konstante.Bezeichnung;
		                        yMaxLocal = Math.Max(yMaxLocal, konstante.wert);
		                        yMinLocal = Math.Min(yMinLocal, konstante.wert);
		                        chart.Series.Add(constantSeries);
	                        }
                        }
                      
                                                
						// A positive MaxOffset sets the axis maximum to the local maximum plus the
						// offset and replaces the rain value set above.
						if (yAchse != null && yAchse.MaxOffset > 0)
						{
							chart.AxisY.Max = yMaxLocal + yAchse.MaxOffset;
						}

                        // e.g. earlier spans of 3.5 and a span of 5 in this row leave 5.
                        globalMinY = Math.Max(globalMinY, yMaxLocal - yMinLocal);
                                               
                        Diagramm diagramm;
                        if (xAchseWerte)
                        {
                            // xMin and xMax hold boxed doubles on numeric axes, so the casts
                            // match.
                            diagramm = new Diagramm(varRow[0].ToString(), chart, listeKonstanten, yMinLocal, yMaxLocal, (double) xMin, (double) xMax);
                        }
                        else
                        {
	                        diagramm = new Diagramm(varRow[0].ToString(), chart, listeKonstanten, yMinLocal, yMaxLocal);
                        }
						diagramm.istProfil = profilDarstellung;
                        listeDiagramme.Add(diagramm);
                    }
                }
			}
            
            // eigentliches Erstellen
            foreach (Diagramm diagramm in listeDiagramme)
            {
                // Placeholder entries from rows without data are skipped.
                if (diagramm.chart != null) // ==null ==> es wurden keine Daten für das Diagramm gefunden
                {
	                RenderArea renderArea = new RenderArea();
	                // Constants and image stay together on one page.
	                renderArea.SplitVertBehavior = SplitBehaviorEnum.Never;
	                renderArea.Style.Font = FontStandard;

	                // Each constant's text is right-aligned above the chart, in the order the
	                // constants were read.
	                if (ganglinie.Konstante.Count > 0)
	                {
		                foreach (Konstante konstante in diagramm.listeKonstanten)
		                {
			                RenderText renderKonstante = new RenderText();
			                renderKonstante.Style.TextAlignHorz = AlignHorzEnum.Right;
			                renderKonstante.Text = konstante.ausgabe;
			                renderArea.Children.Add(renderKonstante);
		                }
	                }

	                // Every chart keeps its own lower y bound but gets the same span, the largest
	                // over all rows plus 0.5; e.g. minY 2 and span 5 give 2 to 7.5.
	                if (bericht.GemeinsameSkalierung)
	                {
						diagramm.chart.AxisY.Min = diagramm.minY;
						diagramm.chart.AxisY.Max = diagramm.minY + globalMinY + 0.5; // Puffer unten hinzugefügt
						// minX changes only on numeric axes, so date axes keep their own x range;
						// numeric axes get 0.2 of padding on each side.
						if (minX != double.MinValue)
						{
							diagramm.chart.AxisX.Min = diagramm.minX - 0.2;
							diagramm.chart.AxisX.Max = diagramm.minX + minX + 0.2; // Puffer unten hinzugefügt
						}

					}
                    
		            // Profile charts are square at 640×640; all others are 640×350.
		            Size chartSize;
					if (diagramm.istProfil)
					{
						chartSize = new Size(640, 640);
					}
		            else
		            {
			            chartSize = new Size(640, 350);
		            }
					diagramm.chart.Width = chartSize.Width;
					diagramm.chart.Height = chartSize.Height;

                    // Die folgenden Anweisungen geben erscheinen überflüssig, sind aber dennoch sinnvoll.
                    // Ein Problem im Zusammenhang mit der Skalierung der Diagramme tritt auf, wenn die
                    // Striche an den Achsenenden angezeigt werden
                    int multiple = 3;
					// Rendered at three times the size with scaled strokes and fonts; at 300 dpi,
					// 1920 px prints as wide as 640 px at 100 dpi.
					chartSize.Width = chartSize.Width * multiple;
					chartSize.Height = chartSize.Height * multiple;
					foreach (Series s in diagramm.chart.Series)
					{
						s.Style.StrokeWidth *= multiple;
						s.SymbolStyle.StrokeWidth *= multiple;
					}
					diagramm.chart.AxisX.Style.StrokeWidth *= multiple;
					diagramm.chart.AxisY.Style.StrokeWidth *= multiple;
						
					// 8 × 3 gives 24 pt for axis and legend text.
					Font font = new Font("Arial", 8 * multiple);
					diagramm.chart.AxisX.Style.Font = font;
					diagramm.chart.AxisY.Style.Font = font;
					diagramm.chart.Legend.Style.Font = font;
					// Ende der überflüssig erscheinenden Anweisungen

					MemoryStream mstr = new MemoryStream();
					// A Bitmap built from a stream needs that stream to stay open while the bitmap
					// is in use.
					diagramm.chart.SaveImage(mstr, C1.Win.Chart.ImageFormat.Png, chartSize.Width, chartSize.Height);
					var imageFromStream = new System.Drawing.Bitmap(mstr);
					imageFromStream.SetResolution(100 * multiple, 100 * multiple);
					
					RenderImage renderImage = new RenderImage(imageFromStream);
					// Leaves 10 mm of space below each image.
					renderImage.Style.Spacing.Bottom = new Unit("10mm");

					// The outline entry uses the variable row's title and points to the image.
					outline.Children.Add(diagramm.title, renderImage);
					renderArea.Children.Add(renderImage);
					abschnitt.Children.Add(renderArea);
                }
            }

            // Empty variable tables already returned false above, so this returns true even when
            // every row turned out to be a placeholder.
            return (varTable.Rows.Count > 0);
		}

        /// <summary>
        /// Two points, (min, c) and (max, c), form a horizontal line; min and max must be boxed
        /// values of exactly T for the unboxing casts.
        /// </summary>
        private List<KeyValuePair<T, double>> GetKonstanteLinie<T>(object min, object max, double constValue)
		{
	        List<KeyValuePair<T, double>> list = new List<KeyValuePair<T, double>>();
	        list.Add(new KeyValuePair<T, double>((T)min, constValue));
	        list.Add(new KeyValuePair<T, double>((T)max, constValue));
	        return list;
        }

        /// <summary>
        /// Gibt true zurück, wenn Datensätze für das Diagramm ermittelt werden konnten
        /// </summary>
        /// <param name="ganglinie"></param>
        /// <param name="header"></param>
        /// <param name="listeDiagramme"></param>
        /// <param name="varRow"></param>
        /// <param name="listeKonstanten"></param>
        /// <param name="chart"></param>
        /// <param name="abfrage"></param>
        /// <param name="dataset"></param>
        /// <param name="counterAbfrage"></param>
        /// <param name="showCount"></param>
        /// <returns></returns>
        private bool HoleDatenGanglinien(TypGanglinie ganglinie, 
            string header, 
            List<Diagramm> listeDiagramme, 
            DataRow varRow, 
            List<Konstante> listeKonstanten,
            ref FlexChart chart, 
            string abfrage, 
            DataSet dataset, 
            int counterAbfrage,
            bool showCount = true)
        {

            // Table names include the counter so both queries' tables can share one DataSet, which
            // rejects duplicate names.
            bool istGanglinieDefiniert = false;
            string tablename = "T" + counterAbfrage.ToString();
            string tableNameVergleich = "TVgl" + counterAbfrage.ToString();
            string typ = ganglinie.XAchse.Typ.ToString();
            bool xIsDouble = typ == "Double" || typ == "Profilbreite";
            // The main table is always loaded; the comparison table counts only when it has at
            // least one row.
            DataTable table = HoleDatenEinerGanglinie(ganglinie, varRow, abfrage, db, tablename);
            // Zusätzlich die Vergleichsdatenbank abfragen, wenn es sich um einen Vergleichsbericht handelt.
            DataTable tableVergleich = null;
            bool istGanglinieInVergleichDefiniert = false;
            if (isVergleichsbericht)
            {
                tableVergleich = HoleDatenEinerGanglinie(ganglinie, varRow, abfrage, dbVergleich, tableNameVergleich);
                if (tableVergleich != null && tableVergleich.Rows.Count > 0)
                {
                    istGanglinieInVergleichDefiniert = true;
                }
            }

            // One row or fewer draws no line: a null-chart placeholder is added, and the
            // comparison data is not used.
            if (table.Rows.Count <= 1)
            {
                listeDiagramme.Add(new Diagramm(varRow[0].ToString(), null, listeKonstanten, 0, 0));
                istGanglinieDefiniert = false;
            }
            else
            {
                istGanglinieDefiniert = true;
            }

            if (istGanglinieDefiniert)
            {
                Series series = new Series();
                series.ChartType = C1.Chart.ChartType.Line;

                dataset.Tables.Add(table);

                // An empty variable gives just the header; otherwise e.g. "Flow - P1", and with
                // counter 2 and showCount "Flow - P1 (2)".
                if (String.IsNullOrWhiteSpace(varRow[0].ToString()))
                {
                    series.Name = header;
                }
                else
                {
                    series.Name = header + " - " + varRow[0]?.ToString();
                }

                // Zusätzlicher Abschnitt für mehre Ganglinien
                if (counterAbfrage > 1 & showCount)
                {
                    series.Name += " (" + counterAbfrage.ToString() + ")";
                }

                BindSeriesToTable(series, table, xIsDouble);

                chart.Series.Add(series);
                
                // The comparison table is added right after its series' main table, so the table
                // order keeps matching the series order.
                if (istGanglinieInVergleichDefiniert)
                {
		                Series vSeries = new Series();
		                vSeries.ChartType = C1.Chart.ChartType.Line;

		                dataset.Tables.Add(tableVergleich);
		                // Named after the comparison database; the counter suffix is added here
		                // whenever the counter is above 1, whatever showCount says.
		                vSeries.Name = dbVergleich.Basename;
		                if (counterAbfrage > 1)
		                {
			                vSeries.Name += " (" + counterAbfrage.ToString() + ")";
		                }
		                BindSeriesToTable(vSeries, tableVergleich, xIsDouble);
		                chart.Series.Add(vSeries);
	                }
            }

            return istGanglinieDefiniert;
        }

        /// <summary>
        /// Binds column 1 as the x key and column 0 as the y value; "Key" and "Value" are the
        /// KeyValuePair property names.
        /// </summary>
        private void BindSeriesToTable(Series series, DataTable table, bool xIsDouble)
        {
            if (xIsDouble)
            {
                series.DataSource = GetListFromTable<double>(table, 1, 0);
            }
            else
            {
                series.DataSource = GetListFromTable(table, 1, 0);
            }
            series.BindingX = "Key";
            series.Binding = "Value";
        }

        /// <summary>
        /// Gibt die erste Zeitreihe einer Tabelle als Liste von Schlüssel-Wert-Paaren zurück.
        /// </summary>
        /// <param name="table">Datentabelle mit einem Zeitpunktfeld.</param>
        /// <param name="colX"> Schlüssel aus Spalte x</param>
        /// <param name="colY"> Wert aus Spalte y</param>
        /// <returns></returns>
        private List<KeyValuePair<T, double?>> GetListFromTable<T>(DataTable table, int colX, int colY)
        {
            // A DBNull y becomes null and leaves a gap; x is unboxed to T, so the column type must
            // be exactly T, and y must be a boxed double.
            List<KeyValuePair<T, double?>> list = new List<KeyValuePair<T, double?>>();

            foreach (DataRow row in table.Rows)
            {
                object value = row[colY];
                double? d = value is DBNull ? default(double?) : (double?)value; ;
                list.Add(new KeyValuePair<T, double?>((T)row[colX], d));
            }

            return list;
        }

        /// <summary>
        /// Gibt die erste Zeitreihe einer Tabelle als Liste von Schlüssel-Wert-Paaren zurück.
        /// </summary>
        /// <param name="table">Datentabelle mit einem Zeitpunktfeld.</param>
        /// <param name="colX"> Schlüssel aus Spalte x</param>
        /// <param name="colY"> Wert aus Spalte y</param>
        /// <returns></returns>
        private List<KeyValuePair<DateTime, double?>> GetListFromTable(DataTable table, int colX, int colY)
        {
            // Like the generic version, but x values go through EvdaniaDateTimeConverter instead
            // of a direct cast.
            List<KeyValuePair<DateTime, double?>> list = new List<KeyValuePair<DateTime, double?>>();

            foreach (DataRow row in table.Rows)
            {
                object value = row[colY];
                double? d = value is DBNull ? default(double?) : (double?)value; ;
                list.Add(new KeyValuePair<DateTime, double?>(EvdaniaDateTimeConverter.ToDateTime(row[colX]), d));
            }

            return list;
        }

        /// <summary>
        /// Erstellung einer Ganglinie gemäß Berichtsdefinition. Für Ganglinien wird eine Sortierung nach x-Achse immer automatisch anhand des Konzepts vorgenommen.
        /// </summary>
        /// <param name="ganglinie">Definition der Ganglinie im Berichtskonzept</param>
        /// <param name="varRow">Zeilendatensatz aus Ergebnistabelle der ersten Berichtsabfrage</param>
        /// <param name="abfrage">Berichtsabfragestring (übergeben wurden werden, um gegebenenfalls Zeit-Interval-Einschränkungen eingefügt werden können)</param>
        /// <param name="database">Datenbankverbindung</param>
        /// <param name="tabellenname">Tabellenname für DataTable-Objekte</param>
        /// <returns></returns>
        private DataTable HoleDatenEinerGanglinie(TypGanglinie ganglinie, DataRow varRow, string abfrage, DirectDatabase database, string tabellenname)
        {
            /***********************************************************
             * Hinweis:                                                *
             * sortieren kann hier nicht direkt im SQL-Abfragestring   *
             * vorgenommen werden, da hier für die Analysezeitpunkte   *
             * Sortierung nach x-Achse gefragt ist (ohne Angabe von x) *
             ***********************************************************/
            DataTable table = new DataTable();
            // A component supplies the data only when an assembly is set and the query is empty;
            // otherwise the query path below runs.
            if (ganglinie.Assembly != null && String.IsNullOrEmpty(abfrage))
            {
                // The component is looked up by assembly and class name.
                IExtras extra = ExtraFabrik.GetInterface<IExtras>(ganglinie.Assembly, ganglinie.Klasse);

                DateTime? minDate = default(DateTime?);
                DateTime? maxDate = default(DateTime?);
                // Each row of the period query gives a start in column 0 and an end in column 1;
                // the earliest start and latest end are kept, and with no rows both stay null.
                if (ganglinie.NurSimulationszeitraum != null)
                {
                    using(DbDataReader reader = database.ReadSelect(ganglinie.NurSimulationszeitraum))
                    {
                        while (reader.Read())
                        {
                            DateTime d1 = reader.GetDateTimeEvdania(0);
                            if (!minDate.HasValue || d1 < minDate)
                            {
                                minDate = d1;
                            }
                            DateTime d2 = reader.GetDateTimeEvdania(1);
                            if (!maxDate.HasValue || d2 > maxDate)
                            {
                                maxDate = d2;
                            }
                        }
                    }
                
                }

                try
                {
                    // The component builds the table for the variable value and period; its y axis
                    // node then overwrites DisplayName, Unit and UnitReference of the definition.
                    table = extra.GetTable(database, varRow[0].ToString(), minDate, maxDate);
                    table.TableName = tabellenname;

                    var yNode = extra.GetYAchse(null);
                    if (yNode != null)
                    {
                        XmlNode node = yNode.SelectSingleNode("@DisplayName");
                        if (!string.IsNullOrEmpty(node?.Value))
                        {
                            ganglinie.YAchse.DisplayName = node.Value;
                        }
                        node = yNode.SelectSingleNode("@Unit");
                        if (!string.IsNullOrEmpty(node?.Value))
                        {
                            ganglinie.YAchse.Unit = node.Value;
                        }
                        node = yNode.SelectSingleNode("@UnitReference");
                        if (!string.IsNullOrEmpty(node?.Value))
                        {
                            ganglinie.YAchse.UnitReference = node?.Value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On any failure the error is logged and shown with the database name; when
                    // GetTable itself failed, the empty table created above is returned and
                    // treated as no data.
                    Log.Message(ex);
                    MessageBox.Show(
                        String.Format(Properties.Resources.KeineOberflaechenwelle + "\n\n", database.Basename) +
                                    ex.Message, Properties.Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            else
            {
                // @1 is replaced by the variable value with quotes doubled; the reader's result
                // becomes a table named tabellenname.
                abfrage = abfrage.Replace("@1", varRow[0].ToString().Replace("'", "''"));
                DbDataReader reader = database.ReadSelect(abfrage);
                table = new DataTable();
                table.TableName = tabellenname;
                table.Load(reader);
                reader.Close();


                // For profiles, column 0 holds a height and column 1 a full width; the table is
                // rebuilt as a closed outline symmetric around breite.
                if (ganglinie.XAchse.Typ.ToString().Equals("Profilbreite"))
                {
                    DataTable newTable = new DataTable();
                    newTable.Columns.Add(new DataColumn(table.Columns[0].ColumnName, table.Columns[0].DataType));
                    newTable.Columns.Add(new DataColumn(table.Columns[1].ColumnName, table.Columns[1].DataType));
                    newTable.TableName = table.TableName;

                    double maxHalbBreite = double.MinValue;
                    double minHalbBreite = double.MaxValue;
                    double maxY = Double.MinValue;
                    double minY = Double.MaxValue;
                    foreach (DataRow row in table.Rows)
                    {
                        if (row[1] != DBNull.Value)
                        {
                            double halbbreite = (double) row[1];
                            if (halbbreite > maxHalbBreite)
                            {
                                maxHalbBreite = halbbreite;
                            }

                            if (halbbreite < minHalbBreite)
                            {
                                minHalbBreite = halbbreite;
                            }
                        }

                        if (row[0] != DBNull.Value)
                        {
                            double tempY = (double)row[0];
                            if (tempY > maxY)
                            {
                                maxY = tempY;
                            }
                            if (tempY < minY)
                            {
                                minY = tempY;
                            }
                        }

                    }

                    // breite is half the difference between the largest and smallest width, the
                    // centre of the outline.
                    double breite = (maxHalbBreite - minHalbBreite) / 2;
                    
                    // Workaround gegen die Doppelpunktdarstellung von Linien
                    int countRows = table.Rows.Count;
                    // With more than two rows, the last two widths are swapped when the
                    // penultimate row is (0, 0) and the last row is (0, maximum width); the first
                    // two widths are swapped when both rows share a height and the second width is
                    // 0.
                    if (countRows > 2)
                    {
                        double debugBreite1 = (double)table.Rows[countRows - 2][1];
                        double debugBreite2 = (double)table.Rows[countRows - 1][1];
                        double debugYWert1 = (double)table.Rows[countRows - 2][0];
                        double debugYWert2 = (double)table.Rows[countRows - 1][0];
                        if (debugBreite1 == 0 && debugYWert1 == 0 && debugBreite2 == maxHalbBreite && debugYWert2 == 0)
                        {
                            table.Rows[countRows - 2][1] = debugBreite2;
                            table.Rows[countRows - 1][1] = debugBreite1;
                        }
                        debugBreite1 = (double)table.Rows[0][1];
                        debugBreite2 = (double)table.Rows[1][1];
                        debugYWert1 = (double)table.Rows[0][0];
                        debugYWert2 = (double)table.Rows[1][0];
                        if (debugYWert1 == debugYWert2 && debugBreite2 == 0)
                        {
                            table.Rows[0][1] = debugBreite2;
                            table.Rows[1][1] = debugBreite1;
                        }
                    }

                    // First pass, in query order: x = breite − width/2 is the left edge; e.g.
                    // widths 0, 2, 4 give breite 2 and x values 2, 1, 0.
                    foreach (DataRow row in table.Rows)
                    {
                        DataRow newRow = newTable.NewRow();
                        newRow[0] = row[0];
                        double valueRow = (double) row[1];
                        newRow[1] = breite - (valueRow/ 2);
                        newTable.Rows.Add(newRow);
                    }
                    
                    // Second pass, in reverse order: x = breite + width/2 is the right edge; the
                    // same example gives 4, 3, 2, so the outline climbs the left side and returns
                    // down the right.
                    for (int i = countRows-1; i >= 0; i--)
                    {
                        DataRow row = table.Rows[i];
                        DataRow newRow = newTable.NewRow();
                        newRow[0] = row[0];
                        double valueRow = (double)row[1];
                        newRow[1] = breite + (valueRow / 2);
                        newTable.Rows.Add(newRow);
                    }
                    
                    // The new table keeps the original table name and column types.
                    table = newTable;
                }
            }

            return table;
        }
    }
}
