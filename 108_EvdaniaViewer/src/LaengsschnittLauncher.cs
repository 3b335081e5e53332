/*
 * Supplies a longitudinal section chart with its data, built from the configured Laengsschnitt
 * node and the edge and node lists of a section definition. It queries the current database edge
 * by edge and then node by node, and fills a DataSet with point series. Edges are laid end to end
 * along a running X distance, and those distances are reused to place the node rows, so the edge
 * pass must run before the node pass. The dataset and the Y extremes are read lazily and cached in
 * fields. ReadInsertSameData adds one water level series from each other open database whose
 * matching configuration defines a section, using this launcher's edge query and direction rule.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Evdania.IO;
using Evdania.Gui.Controls;
using System.Linq;

namespace Evdania.Viewer
{
    public class LaengsschnittLauncher : IEvdaniaLaengssschnittLauncher
    {
        #region Eigenschaften/Attribute
        /// <summary>
        /// MaxValue and MinValue act as "not yet read" markers that YMinValue and YMaxValue test to
        /// trigger ReadData. ReadData never resets them, so after a forced reload they hold the
        /// extremes over all reads so far.
        /// </summary>
        private double yMin = double.MaxValue;
        private double yMax = double.MinValue;
        TypLaengsschnitt lsDefinition;
        XmlNode nodeLaengsschnitt;
        DataSet dataset;
        /// <summary>
        /// The water level series is named with this prefix plus an internal table name per
        /// database, so the series from several databases can sit side by side in one DataSet.
        /// </summary>
        string WasserstandPrefix = "Wasserstand_";
        string Wasserstand;
        #endregion

        public LaengsschnittLauncher(TypLaengsschnitt laengsschnittDef)
        {
            // Every later query text, axis label and title attribute is read from this node, so a
            // mode without it is rejected at construction with InvalidOperationException.
            this.nodeLaengsschnitt = Program.MainForm.aktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt");
            if (this.nodeLaengsschnitt == null)
                throw new InvalidOperationException();
            this.lsDefinition = laengsschnittDef;
            this.Wasserstand = WasserstandPrefix + HelperClassLaengsschnitt.GetTableNameIntern(Program.MainForm.aktuelleDatenbank.Basename);

            // GetLaengsschnittTitle needs both lsDefinition and nodeLaengsschnitt, so the menu
            // entry can only be added after both are set.
            Program.MainForm.mnuFensterLaengsschnitte.DropDownItems.Add(GetLaengsschnittTitle());
        }

        private void ReadData()
        {
            string sqlLinie = nodeLaengsschnitt.SelectSingleNode("SQLKante").InnerText;
            string sqlKnoten = nodeLaengsschnitt.SelectSingleNode("SQLKnoten").InnerText;

            this.dataset = new DataSet();
            DataTable table = new DataTable("Sohle");
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            this.dataset.Tables.Add(table);
            table = new DataTable("Profil");
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            this.dataset.Tables.Add(table);
            table = new DataTable("Gelaende");
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            this.dataset.Tables.Add(table);
            table = new DataTable(this.Wasserstand);
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            this.dataset.Tables.Add(table);
            table = new DataTable("Schacht");
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            table.Columns.Add("Y1", typeof(double));
            this.dataset.Tables.Add(table);
            double x = 0;
            // Holds the start X of each edge that returned a row, plus the final end added after
            // the loop; node i is later placed at xPos[i]. Example: edges 10 and 20 long give xPos
            // = [0, 10, 30] for three nodes.
            List<double> xPos = new List<double>();
            foreach (string strKante in lsDefinition.Kantenliste)
            {
                string sql = sqlLinie.Replace("@1", strKante);
                System.Data.Common.DbDataReader reader = Program.MainForm.aktuelleDatenbank.DB.ReadSelect(sql);
                    // An edge whose query returns no row adds no points and does not advance x.
                    if (reader.Read())
                    {
                        xPos.Add(x);
                        // Column 3 is the edge length and column 4 an offset added to both end
                        // heights to form the Profil line. Columns 5 and 6 are the two end
                        // heights, and columns 7 and 8 are the matching water levels.
                        double len = reader.GetDouble(3);
                        double h1 = reader.GetDouble(4);
                        // When the edge runs in flow direction relative to the node order, the
                        // column 5 end is placed at x and the column 6 end at x + len. Otherwise
                        // the ends are swapped, so every series reads in node order.
                        if (HelperClassLaengsschnitt.TryGetIsKanteMitFliessrichtung(strKante, lsDefinition.Knotenliste, lsDefinition.Kantenliste, (IEvdaniaLaengsschnittNetzansicht)Program.MainForm.Netzansicht))
                        {
                            double h2 = reader.GetDouble(5);

                            double h3 = reader.GetDouble(6);
                            double wh;
                            // A null water level falls back to the Sohle height of the same end,
                            // which gives zero water depth there.
                            if (reader.IsDBNull(7))
                                wh = h2;
                            else
                                wh = reader.GetDouble(7);

                            double wh2;
                            if (reader.IsDBNull(8))
                                wh2 = h3;
                            else
                                wh2 = reader.GetDouble(8);

                            DataRow row = this.dataset.Tables["Sohle"].NewRow();
                            row[0] = x;
                            row[1] = h2;
                            this.dataset.Tables["Sohle"].Rows.Add(row);

                            row = this.dataset.Tables["Sohle"].NewRow();
                            row[0] = x + len;
                            row[1] = h3;
                            this.dataset.Tables["Sohle"].Rows.Add(row);


                            row = this.dataset.Tables["Profil"].NewRow();
                            row[0] = x;
                            row[1] = h2 + h1;
                            this.dataset.Tables["Profil"].Rows.Add(row);

                            row = this.dataset.Tables["Profil"].NewRow();
                            row[0] = x + len;
                            row[1] = h3 + h1;
                            this.dataset.Tables["Profil"].Rows.Add(row);

                            row = this.dataset.Tables[this.Wasserstand].NewRow();
                            row[0] = x;
                            row[1] = wh;
                            this.dataset.Tables[this.Wasserstand].Rows.Add(row);

                            row = this.dataset.Tables[this.Wasserstand].NewRow();
                            row[0] = x + len;
                            row[1] = wh2;
                            this.dataset.Tables[this.Wasserstand].Rows.Add(row);
                        }
                        else
                        {
                            double h2 = reader.GetDouble(5);

                            double h3 = reader.GetDouble(6);
                            double wh;
                            // On a reversed edge, column 8 belongs to the start at x and column 7
                            // to the end, mirroring the Sohle points below. Example: h2 = 100.5,
                            // h3 = 100.2, len = 40 at x = 0 give the Sohle points (0, 100.2) and
                            // (40, 100.5).
                            if (reader.IsDBNull(8))
                                wh = h3;
                            else
                                wh = reader.GetDouble(8);

                            double wh2;
                            if (reader.IsDBNull(7))
                                wh2 = h2;
                            else
                                wh2 = reader.GetDouble(7);

                            DataRow row = this.dataset.Tables["Sohle"].NewRow();
                            row[0] = x;
                            row[1] = h3;
                            this.dataset.Tables["Sohle"].Rows.Add(row);

                            row = this.dataset.Tables["Sohle"].NewRow();
                            row[0] = x + len;
                            row[1] = h2;
                            this.dataset.Tables["Sohle"].Rows.Add(row);


                            row = this.dataset.Tables["Profil"].NewRow();
                            row[0] = x;
                            row[1] = h3 + h1;
                            this.dataset.Tables["Profil"].Rows.Add(row);

                            row = this.dataset.Tables["Profil"].NewRow();
                            row[0] = x + len;
                            row[1] = h2 + h1;
                            this.dataset.Tables["Profil"].Rows.Add(row);

                            row = this.dataset.Tables[this.Wasserstand].NewRow();
                            row[0] = x;
                            row[1] = wh;
                            this.dataset.Tables[this.Wasserstand].Rows.Add(row);

                            row = this.dataset.Tables[this.Wasserstand].NewRow();
                            row[0] = x + len;
                            row[1] = wh2;
                            this.dataset.Tables[this.Wasserstand].Rows.Add(row);
                        }
                        // Letzte Position der Kante aufaddieren
                        x += len;
                    }
                    reader.Close();
            }
            // Position des letzten Schachts ergänzen
            xPos.Add(x);

            // Zweiter Verlauf über Knoten
            int pos = 0;
            // The node pass advances pos for every node, even when the query returns no row, so
            // node i always takes xPos[i].
            foreach (string strKnoten in lsDefinition.Knotenliste)
            {
                string sql = sqlKnoten.Replace("@1", strKnoten);
                System.Data.Common.DbDataReader reader = Program.MainForm.aktuelleDatenbank.DB.ReadSelect(sql);
                if (reader.Read())
                {
                    // Column 1 is the Schacht bottom height and column 2 the ground height; the
                    // Schacht row keeps both, while Gelaende keeps only the ground height.
                    double h1 = reader.GetDouble(1);
                    double hg = reader.GetDouble(2);

                    DataRow row = this.dataset.Tables["Schacht"].NewRow();
                    row[0] = xPos[pos];
                    row[1] = hg;
                    row[2] = h1;
                    this.dataset.Tables["Schacht"].Rows.Add(row);

                    // Ermittelt die minimalen und maximalen Rand-Werte.
                    this.yMin = Math.Min(h1, this.yMin);
                    // The Y extremes come only from node rows (lowest bottom, highest ground);
                    // edge heights and water levels do not widen them.
                    this.yMax = Math.Max(hg, this.yMax);

                    row = this.dataset.Tables["Gelaende"].NewRow();
                    row[0] = xPos[pos];
                    row[1] = hg;
                    this.dataset.Tables["Gelaende"].Rows.Add(row);
                }
                reader.Close();
                pos++;
            }
        }

        public string GetLaengsschnittTitle()
        {
            // Without a name of its own, the title is the configured DisplayName plus the first
            // and last node, e.g. "Name: N1 - N9". First and Last throw on an empty node list.
            if (String.IsNullOrEmpty(((TypFenster)lsDefinition).Name))
                return nodeLaengsschnitt.SelectSingleNode("@DisplayName").Value + ": " + lsDefinition.Knotenliste.First() + " - " + lsDefinition.Knotenliste.Last();

            return ((TypFenster)lsDefinition).Name;
        }

        public int GetDatenbankListeCount()
        {
            // Returns the number of databases in the main form's list.
            return Program.MainForm.datenbankListe.Count;
        }

        public List<string> ListeNodes { get { return lsDefinition.Knotenliste; } }
        public List<string> ListeLinks { get { return lsDefinition.Kantenliste; } }

        /// <summary>
        /// Reads only on the first call or when forced; otherwise the cached dataset is returned,
        /// together with any removals made through TryRemoveDatenreihe.
        /// </summary>
        public System.Data.DataSet GetLaengsschnittData(bool forceReload)
        {
            if (this.dataset == null || forceReload)
                this.ReadData();
            return this.dataset;
        }

        public String GetNameWasserstandsTabelle()
        {
            return this.Wasserstand;
        }
        public String FlagWasserstandPrefix
        {
            get
            {
                return this.WasserstandPrefix;
            }
        }

        public string TextXAchse { get { return nodeLaengsschnitt == null ? "" : nodeLaengsschnitt.SelectSingleNode("@XAchse").Value; } }
        public string TextYAchse { get { return nodeLaengsschnitt == null ? "" : nodeLaengsschnitt.SelectSingleNode("@YAchse").Value; } }

        public double YMinValue
        {
            get
            {
                // If no node returned a row, the marker stays in place, and every access reads all
                // data again.
                if (this.yMin == double.MaxValue)
                    this.ReadData();
                return yMin;
            }
        }
        public double YMaxValue
        {
            get
            {
                // Works the same way as YMinValue, using the MinValue marker.
                if (this.yMax == double.MinValue)
                    this.ReadData();
                return yMax;
            }
        }

        /// <summary>
        /// Any exception, such as a name missing from the collection or no dataset read yet, is
        /// logged and reported as false.
        /// </summary>
        public bool TryRemoveDatenreihe(string dataSerieName)
        {
            bool ret = true;
            try
            {
                this.dataset.Tables.Remove(dataSerieName);
            }
            catch (Exception ex)
            {
                ret = false;
                Logger.Log.Message(ex);
            }
            return ret;
        }

        /// <summary>
        /// Capability flags: inserting the same section from other databases and removing a series
        /// are supported, refresh is not.
        /// </summary>
        public bool IsFunctionInsertSameAvailable => true;
        public bool IsFunctionRefreshAvailable => false;
        public bool IsFunctionDeleteAvailable => true;

        /// <summary>
        /// Adds one water level table per qualifying other database to laengsschnittData and
        /// returns how many tables were added.
        /// </summary>
        public int ReadInsertSameData(ref DataSet laengsschnittData, string databasePath, string programName)
        {
            int nCountInserted = 0;

            // Cursor auf Warten setzen.
            Program.MainForm.Cursor = Cursors.WaitCursor;

            foreach (Datenbank datenbank in Program.MainForm.datenbankListe)
            {
                // The database at databasePath is skipped; the comparison is an exact,
                // case-sensitive string match.
                if (!datenbank.Dateiname.Equals(databasePath))
                {
                    XmlDocument xmlConfig = null;
                    // The active mode is used when its program name matches; otherwise the first
                    // view mode with that program name is used. With no match, xmlConfig stays
                    // null and the database is skipped.
                    if (datenbank.CurrentMode.Programmname.Equals(programName))
                    {
                        xmlConfig = datenbank.CurrentMode.Config;
                    }
                    else
                    {
                        foreach (ViewModus viewmodus in datenbank.ViewModi)
                        {
                            if (viewmodus.Programmname.Equals(programName))
                            {
                                xmlConfig = viewmodus.Config;
                                break;
                            }
                        }
                    }
                    // The section must be defined in the other database's config, but the edge
                    // query itself comes from this launcher's own config node and runs against the
                    // other database.
                    if (xmlConfig != null && xmlConfig.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt") != null)
                    {
                        string WasserstandTableName = this.WasserstandPrefix + HelperClassLaengsschnitt.GetTableNameIntern(datenbank.Basename);

                        // An existing table of that name is left untouched and not counted, so
                        // repeated calls add each database at most once.
                        if (!laengsschnittData.Tables.Contains(WasserstandTableName))
                        {
                            DataTable table = new DataTable(WasserstandTableName);
                            table.Columns.Add("X", typeof(double));
                            table.Columns.Add("Y", typeof(double));
                            laengsschnittData.Tables.Add(table);

                            double x = 0;
                            foreach (string strKante in lsDefinition.Kantenliste)
                            {
                                string sql = nodeLaengsschnitt.SelectSingleNode("SQLKante").InnerText.Replace("@1", strKante);
                                System.Data.Common.DbDataReader reader = datenbank.DB.ReadSelect(sql);
                                if (reader.Read())
                                {
                                    double len = reader.GetDouble(3);
                                    // The direction is decided from this definition and the main
                                    // form's network view, not from the other database, so the
                                    // orientation matches the main series.
                                    if (HelperClassLaengsschnitt.TryGetIsKanteMitFliessrichtung(strKante, lsDefinition.Knotenliste, lsDefinition.Kantenliste, (IEvdaniaLaengsschnittNetzansicht)Program.MainForm.Netzansicht))
                                    {
                                        double h2 = reader.GetDouble(5);

                                        double h3 = reader.GetDouble(6);
                                        double wh;
                                        if (reader.IsDBNull(7))
                                            wh = h2;
                                        else
                                            wh = reader.GetDouble(7);

                                        double wh2;
                                        if (reader.IsDBNull(8))
                                            wh2 = h3;
                                        else
                                            wh2 = reader.GetDouble(8);

                                        DataRow row = laengsschnittData.Tables[WasserstandTableName].NewRow();
                                        row[0] = x;
                                        row[1] = wh;
                                        laengsschnittData.Tables[WasserstandTableName].Rows.Add(row);

                                        row = laengsschnittData.Tables[WasserstandTableName].NewRow();
                                        row[0] = x + len;
                                        row[1] = wh2;
                                        laengsschnittData.Tables[WasserstandTableName].Rows.Add(row);
                                    }
                                    else
                                    {
                                        double h2 = reader.GetDouble(5);

                                        double h3 = reader.GetDouble(6);
                                        double wh;
                                        if (reader.IsDBNull(8))
                                            wh = h3;
                                        else
                                            wh = reader.GetDouble(8);

                                        double wh2;
                                        if (reader.IsDBNull(7))
                                            wh2 = h2;
                                        else
                                            wh2 = reader.GetDouble(7);

                                        DataRow row = laengsschnittData.Tables[WasserstandTableName].NewRow();
                                        row[0] = x;
                                        row[1] = wh;
                                        laengsschnittData.Tables[WasserstandTableName].Rows.Add(row);

                                        row = laengsschnittData.Tables[WasserstandTableName].NewRow();
                                        row[0] = x + len;
                                        row[1] = wh2;
                                        laengsschnittData.Tables[WasserstandTableName].Rows.Add(row);
                                    }

                                    // Letzte Position der Kante aufaddieren
                                    x += len;
                                }
                                reader.Close();
                            }
                            // Counted per added table, even when none of its edges returned a row.
                            nCountInserted++;
                        }
                    }
                }
            }
            Program.MainForm.Cursor = Cursors.Default;
            return nCountInserted;
        }

        public IEvdaniaLaengsschnittNetzansicht GetLaengsschnittNetzansichtObj()
        {
            return Program.MainForm.Netzansicht;
        }

    }
}
