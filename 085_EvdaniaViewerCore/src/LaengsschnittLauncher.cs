/*
 * Builds and serves the data behind a longitudinal section chart for a chain of network edges and
 * nodes. ReadData runs the SQL templates from the current mode's Laengsschnitt configuration once
 * per edge and per node. It turns the results into X/Y tables in a DataSet, where X is the
 * cumulative distance along the section, and it runs lazily from GetLaengsschnittData or the Y
 * range properties. ReadInsertSameData adds one extra water level table per other open database,
 * and TryRemoveDatenreihe takes such a series out again. SetzeAktuellerWasserstand overwrites the
 * current database's water levels from an animation, and datenbankPfade records which databases
 * already contribute a series.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    public class LaengsschnittLauncher : IEvdaniaLaengssschnittLauncher
    {
        /// <summary>
        /// These act as markers for "not read yet": yMin starts at double.MaxValue and yMax at
        /// double.MinValue. YMinValue and YMaxValue call ReadData while they still hold these
        /// values.
        /// </summary>
        private double yMin = double.MaxValue;
        private double yMax = double.MinValue;
        TypLaengsschnitt lsDefinition;
        XmlNode nodeLaengsschnitt;
        /// <summary>
        /// Holds the file names of the databases whose water levels are already in the chart.
        /// ReadInsertSameData skips any database listed here, and TryRemoveDatenreihe drops entries
        /// again.
        /// </summary>
        HashSet<string> datenbankPfade = new HashSet<string>();
        DataSet dataset;
        /// <summary>
        /// Name of the current database's water level table: the prefix followed by the internal
        /// table name that the helper derives from the database base name.
        /// </summary>
        string Wasserstand;
        private string WasserstandPrefix = "Wasserstand_";
        /// <summary>
        /// Runs parallel to gefundeneKanten: entry k tells whether found edge k is traversed in
        /// flow direction. Both lists are rebuilt by ReadData and handed to the animation in
        /// SetzeAktuellerWasserstand.
        /// </summary>
        List<bool> InFließrichtung;
        List<string> gefundeneKanten = new List<string>();

        public LaengsschnittLauncher(TypLaengsschnitt laengsschnittDef)
        {
            // The constructor fails with InvalidOperationException when the current mode's
            // configuration has no Laengsschnitt node, so the other members can rely on
            // nodeLaengsschnitt being set.
            this.nodeLaengsschnitt = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt");
            if (nodeLaengsschnitt == null)
                throw new InvalidOperationException();

            this.lsDefinition = laengsschnittDef;
            // Registering the current database here keeps ReadInsertSameData from adding it a
            // second time as an extra series.
            datenbankPfade.Add(ViewerManager.Manager.AktuelleDatenbank.Dateiname);
            this.Wasserstand = WasserstandPrefix + HelperClassLaengsschnitt.GetTableNameIntern(ViewerManager.Manager.AktuelleDatenbank.Basename);
        }

        #region AktuelleDaten

        /// <summary>
        /// Overwrites the Y values of the current water level table in place. ReadData must have
        /// run first, because dataset, gefundeneKanten and InFließrichtung come from it.
        /// </summary>
        public void SetzeAktuellerWasserstand(Animation animation)
        {
            List<AnimationLaengsschnitt> werte = animation.GetLaengsschnittData(gefundeneKanten, InFließrichtung);

            int i = 0;
            var zeit = dataset.Tables[Wasserstand];
            // Rows come in pairs per found edge, upper end first and then lower end, so entry k of
            // werte maps to rows 2k and 2k+1. The index i advances even when a value is missing;
            // that row keeps its old Y, and later entries stay aligned.
            foreach (var wert in werte)
            {
                if (wert.oben.HasValue)
                {
                    zeit.Rows[i][1] = wert.oben.Value;
                }
                i++;

                if (wert.unten.HasValue)
                {
                    zeit.Rows[i][1] = wert.unten.Value;
                }
                i++;
            }
        }

        /// <summary>
        /// Rebuilds the whole DataSet from the current database. Seven tables are created empty,
        /// then filled in two passes, first over edges and then over nodes. The node pass places
        /// each node using the cumulative distances collected by the edge pass.
        /// </summary>
        private void ReadData()
        {
            string sqlKante = nodeLaengsschnitt.SelectSingleNode("SQLKante").InnerText;
            string sqlKnoten = nodeLaengsschnitt.SelectSingleNode("SQLKnoten").InnerText;
            // SQLParameter is optional: the null-conditional yields null when the element is
            // absent, and the per-edge parameter query is then skipped.
            string sqlKantenParameter = nodeLaengsschnitt.SelectSingleNode("SQLParameter")?.InnerText;

            dataset = new DataSet();
            InFließrichtung = new List<bool>();
            gefundeneKanten = new List<string>();

            // Sohle, Profil, ObereHoehe and the water level table are X/Y series; X is the
            // distance from the section start and Y is a height.
            DataTable table = new DataTable("Sohle");
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            dataset.Tables.Add(table);

            table = new DataTable("Profil");
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            dataset.Tables.Add(table);

            table = new DataTable("ObereHoehe");
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            dataset.Tables.Add(table);

            table = new DataTable(Wasserstand);
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            dataset.Tables.Add(table);

            // Gets one row per found node: X distance, the Y and Y1 heights, the element type, two
            // optional depth values stored in Deckel and Gelaende, and the node name.
            table = new DataTable("Schacht");
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            table.Columns.Add("Y1", typeof(double));
            table.Columns.Add("ElementtypNr", typeof(int));
            table.Columns.Add("Deckel", typeof(double));
            table.Columns.Add("Gelaende", typeof(double));
            table.Columns.Add("Name", typeof(string));
            dataset.Tables.Add(table);

            #region Transportelement

            // Gets one row per found edge, holding its geometry plus the optional hydraulic and
            // area figures read in the try block below.
            table = new DataTable("Transportelement");
            table.Columns.Add("IsInFliessrichtung", typeof(bool));
            table.Columns.Add("IsResult", typeof(double));
            table.Columns.Add("Laenge", typeof(double));
            table.Columns.Add("SohleOben", typeof(double));
            table.Columns.Add("SohleUnten", typeof(double));
            table.Columns.Add("Profilhoehe", typeof(double));
            table.Columns.Add("ElementtypNr", typeof(int));
            table.Columns.Add("DURCHFLUSSTROCKEN", typeof(double));
            table.Columns.Add("GESCHWINDIGKEITTROCKEN", typeof(double));
            table.Columns.Add("DURCHFLUSSVOLLFUELLUNG", typeof(double));
            table.Columns.Add("GESCHWINDIGKEITVOLLFUELLUNG", typeof(double));
            table.Columns.Add("BEFESTIGTEFLAECHE", typeof(double));
            table.Columns.Add("UNBEFESTIGTEFLAECHE", typeof(double));
            table.Columns.Add("GESAMTFLAECHE", typeof(double));
            table.Columns.Add("QT", typeof(double));
            table.Columns.Add("DECKELOBEN", typeof(double));
            table.Columns.Add("DECKELUNTEN", typeof(double));
            table.Columns.Add("Profilbreite", typeof(double));
            table.Columns.Add("Profiltyp", typeof(int));
            dataset.Tables.Add(table);

            #endregion

            // Holds optional per-edge result values. Each row carries DbName, so
            // TryRemoveDatenreihe can delete all rows of one database together.
            table = new DataTable("Parameter");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Parameter", typeof(string));
            table.Columns.Add("Q", typeof(double));
            table.Columns.Add("v", typeof(double));
            table.Columns.Add("WasserstandOben", typeof(double));
            table.Columns.Add("WasserstandUnten", typeof(double));
            table.Columns.Add("DbName", typeof(string));
            dataset.Tables.Add(table);

            double entfernung;

            // LAENGSSCHNITT
            {
                // entfernung is the running distance along the section. entfernungKnoten receives
                // the start distance of every found edge plus the final end, so edges of 40 and 25
                // give [0, 40, 65].
                entfernung = 0.0;
                List<double> entfernungKnoten = new List<double>();

                foreach (var kante in lsDefinition.Kantenliste)
                {
                    // An edge that the query does not return is skipped entirely: it adds no rows,
                    // no flow flag and no distance.
                    string sql = sqlKante.Replace("@1", kante.Replace("'", "''"));
                    System.Data.Common.DbDataReader dr = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql);
                    if (dr.Read())
                    {
                        entfernungKnoten.Add(entfernung);
                        gefundeneKanten.Add(kante);

                        // Columns read from the edge query are: 3 length, 4 profile height, 5 and
                        // 6 the two bottom heights, 7 and 8 the two water levels, 9 element type,
                        // and 10 onward optional details.
                        double laengeKante = (double)dr.GetDouble(3);
                        double profilhoehe = (double)dr.GetDouble(4);

                        double sohleoben;
                        double sohleunten;
                        double wasserstandoben;
                        double wasserstandunten;

                        bool anderePositionProfilDef = true;
                        // When the edge runs against the section direction, columns 5/6 and 7/8
                        // are swapped, so "oben" always belongs to the start of the edge as drawn.
                        // Example: an edge with bottoms 12.0 (column 5) and 11.5 (column 6)
                        // traversed backwards is drawn from 11.5 to 12.0.
                        if (HelperClassLaengsschnitt.TryGetIsKanteMitFliessrichtung(kante, lsDefinition.Knotenliste, lsDefinition.Kantenliste, ViewerManager.Manager.LaengsschnittNetzansicht))
                        {
                            this.InFließrichtung.Add(true);
                            sohleoben = (double)dr.GetDouble(5);
                            sohleunten = (double)dr.GetDouble(6);
                            // A missing water level falls back to the bottom height at the same
                            // end, so the water line then lies on the bottom line.
                            if (dr.IsDBNull(7))
                                wasserstandoben = sohleoben;
                            else
                                wasserstandoben = dr.GetDouble(7);
                            if (dr.IsDBNull(8))
                                wasserstandunten = sohleunten;
                            else
                                wasserstandunten = dr.GetDouble(8);
                        }
                        else
                        {
                            InFließrichtung.Add(false);
                            anderePositionProfilDef = false;
                            sohleoben = (double)dr.GetDouble(6);
                            sohleunten = (double)dr.GetDouble(5);
                            if (dr.IsDBNull(8))
                                wasserstandoben = sohleoben;
                            else
                                wasserstandoben = dr.GetDouble(8);
                            if (dr.IsDBNull(7))
                                wasserstandunten = sohleunten;
                            else
                                wasserstandunten = dr.GetDouble(7);
                        }
                        int elementtypNr = dr.GetInt32(9);


                        DataRow row;

                        // Sohle
                        row = dataset.Tables["Sohle"].NewRow();
                        // Each edge adds two points per series, at entfernung and at entfernung
                        // plus its length. Adjacent edges therefore share an X value, which shows
                        // up as a vertical step wherever their heights differ.
                        row[0] = entfernung;
                        row[1] = sohleoben;
                        dataset.Tables["Sohle"].Rows.Add(row);
                        row = dataset.Tables["Sohle"].NewRow();
                        row[0] = entfernung + laengeKante;
                        row[1] = sohleunten;
                        dataset.Tables["Sohle"].Rows.Add(row);

                        // Profil
                        row = dataset.Tables["Profil"].NewRow();
                        row[0] = entfernung;
                        // The crown line is the bottom plus the profile height at each end; for
                        // example, bottom 11.5 plus height 0.8 gives 12.3.
                        row[1] = sohleoben + profilhoehe;
                        dataset.Tables["Profil"].Rows.Add(row);
                        row = dataset.Tables["Profil"].NewRow();
                        row[0] = entfernung + laengeKante;
                        row[1] = sohleunten + profilhoehe;
                        dataset.Tables["Profil"].Rows.Add(row);

                        // Wasserstand
                        row = dataset.Tables[Wasserstand].NewRow();
                        row[0] = entfernung;
                        row[1] = wasserstandoben;
                        dataset.Tables[Wasserstand].Rows.Add(row);
                        row = dataset.Tables[Wasserstand].NewRow();
                        row[0] = entfernung + laengeKante;
                        row[1] = wasserstandunten;
                        dataset.Tables[Wasserstand].Rows.Add(row);


                        // Details abfragen
                        #region Transport

                        row = dataset.Tables["Transportelement"].NewRow();
                        // Stores the same flow direction flag that was pushed to InFließrichtung
                        // above for this edge.
                        row["IsInFliessrichtung"] = anderePositionProfilDef;
                        row["IsResult"] = true;

                        row["Laenge"] = laengeKante;
                        row["SohleOben"] = sohleoben;
                        row["SohleUnten"] = sohleunten;
                        row["Profilhoehe"] = profilhoehe;
                        row["ElementtypNr"] = elementtypNr;

                        // The query may return fewer columns. Reading a missing column throws
                        // IndexOutOfRangeException, which ends the detail block: columns already
                        // set keep their values, and every later one stays DBNull.
                        try
                        {
                            row["DURCHFLUSSTROCKEN"] = dr.GetDouble(10);
                            row["GESCHWINDIGKEITTROCKEN"] = dr.GetDouble(11);
                            row["DURCHFLUSSVOLLFUELLUNG"] = dr.GetDouble(12);
                            row["GESCHWINDIGKEITVOLLFUELLUNG"] = dr.GetDouble(13);

                            row["BEFESTIGTEFLAECHE"] = dr.GetDouble(14);
                            row["UNBEFESTIGTEFLAECHE"] = dr.GetDouble(15);
                            row["GESAMTFLAECHE"] = dr.GetDouble(16);

                            row["QT"] = dr.GetDouble(17);

                            // Columns 18 to 21 all target DECKELOBEN, and 22 to 25 all target
                            // DECKELUNTEN, so the last non-null column in each group is the one
                            // kept.
                            if (!dr.IsDBNull(18))
                                row["DECKELOBEN"] = dr.GetDouble(18);
                            if (!dr.IsDBNull(19))
                                row["DECKELOBEN"] = dr.GetDouble(19);
                            if (!dr.IsDBNull(20))
                                row["DECKELOBEN"] = dr.GetDouble(20);
                            if (!dr.IsDBNull(21))
                                row["DECKELOBEN"] = dr.GetDouble(21);

                            if (!dr.IsDBNull(22))
                                row["DECKELUNTEN"] = dr.GetDouble(22);
                            if (!dr.IsDBNull(23))
                                row["DECKELUNTEN"] = dr.GetDouble(23);
                            if (!dr.IsDBNull(24))
                                row["DECKELUNTEN"] = dr.GetDouble(24);
                            if (!dr.IsDBNull(25))
                                row["DECKELUNTEN"] = dr.GetDouble(25);


                            if (!dr.IsDBNull(26))
                                row["Profilbreite"] = dr.GetDouble(26);
                            if (!dr.IsDBNull(27))
                                row["Profiltyp"] = dr.GetDouble(27);
                        }
                        catch (IndexOutOfRangeException) { }

                        dataset.Tables["Transportelement"].Rows.Add(row);
                        #endregion


                        // The distance advances only after all rows are written, so the next found
                        // edge starts exactly where this one ended.
                        entfernung += laengeKante;

                        // Kantenparameter abfragen
                        if (!String.IsNullOrEmpty(sqlKantenParameter))
                        {
                            // At most one parameter row is added per edge, taken from the first
                            // result row. DbName is the database base name without extension.
                            sql = sqlKantenParameter.Replace("@1", kante.Replace("'", "''"));
                            System.Data.Common.DbDataReader drParameter = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql);
                            if (drParameter.Read())
                            {
                                row = dataset.Tables["Parameter"].NewRow();
                                row["Name"] = kante;
                                row["Q"] = drParameter.GetDouble(0);
                                row["v"] = drParameter.GetDouble(1);
                                row["WasserstandOben"] = drParameter.GetDouble(2);
                                row["WasserstandUnten"] = drParameter.GetDouble(3);
                                row["Parameter"] = drParameter.GetString(4);
                                row["DbName"] = Path.GetFileNameWithoutExtension(ViewerManager.Manager.AktuelleDatenbank.DB.Basename);
                                dataset.Tables["Parameter"].Rows.Add(row);
                            }
                        }
                    }
                    dr.Close();
                }
                // Adds the closing end point, so a node after the last found edge is placed at the
                // section's total length.
                entfernungKnoten.Add(entfernung);

                // Die Schächte an die Kanten bringen
                int i = 0;
                // The counter i runs over every node in the definition, while entfernungKnoten
                // only has one entry per found edge plus one. Node i is therefore placed at the
                // start of the i-th found edge.
                foreach (var knoten in lsDefinition.Knotenliste)
                {
                    string sql = sqlKnoten.Replace("@1", knoten.Replace("'", "''"));
                    System.Data.Common.DbDataReader dr = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql);
                    if (dr.Read())
                    {
                        // Columns read are: 0 name, 1 and 2 the two heights, 3 element type, and 4
                        // and 5 optional depths. In the depths, double.MaxValue means no value and
                        // is stored as DBNull.
                        double deckel = (double)dr.GetDouble(1);
                        double gelaende = (double)dr.GetDouble(2);

                        DataRow row = dataset.Tables["Schacht"].NewRow();
                        row[0] = entfernungKnoten[i];
                        row[1] = gelaende;
                        row[2] = deckel;
                        row[3] = dr.GetInt32(3);
                        double tiefeBisSchachtsohle = dr.GetDouble(4);
                        if (tiefeBisSchachtsohle == double.MaxValue)
                            row[4] = DBNull.Value;
                        else
                        {
                            row[4] = tiefeBisSchachtsohle;
                        }

                        double tiefeBisDeckled = dr.GetDouble(5);

                        if(tiefeBisDeckled == double.MaxValue)
                            row[5] = DBNull.Value;
                        else
                        {
                            row[5] = tiefeBisDeckled;

                        }
                        row[6] = dr.GetString(0);
                        dataset.Tables["Schacht"].Rows.Add(row);

                        // The Y range is widened by the Y1 value (deckel) for the minimum and by
                        // the Y value (gelaende) for the maximum. Nodes the query does not return
                        // leave the range unchanged.
                        yMin = Math.Min(deckel, yMin);
                        yMax = Math.Max(gelaende, yMax);

                        // ObereHoehe traces the node Y value at each node position, with one point
                        // per found node.
                        row = dataset.Tables["ObereHoehe"].NewRow();
                        row[0] = entfernungKnoten[i];
                        row[1] = gelaende;
                        dataset.Tables["ObereHoehe"].Rows.Add(row);
                    }
                    dr.Close();
                    i++;
                }
            }
        }

        #endregion

        #region IEvdaniaLaengssschnittLauncher Member

        /// <summary>
        /// Uses the definition's name when it is set; otherwise the title is built as "DisplayName:
        /// first node - last node" from the configuration attribute.
        /// </summary>
        public String GetLaengsschnittTitle()
        {
            if (String.IsNullOrEmpty(lsDefinition.Name))
                return nodeLaengsschnitt.SelectSingleNode("@DisplayName").Value + ": " + lsDefinition.Knotenliste.First() + " - " + lsDefinition.Knotenliste.Last();
            return lsDefinition.Name;
        }

        public Int32 GetDatenbankListeCount()
        {
            return ViewerManager.Manager.DatenbankListe.Count;
        }
        /// <summary>
        /// Both list properties return the definition's own list instances, so changes made through
        /// them change the definition.
        /// </summary>
        public List<String> ListeNodes
        {
            get
            {
                return lsDefinition.Knotenliste;
            }
        }

        public List<String> ListeLinks
        {
            get
            {
                return lsDefinition.Kantenliste;
            }
        }

        /// <summary>
        /// Reads the data on the first call or when forceReload is set; otherwise it returns the
        /// same DataSet instance as before.
        /// </summary>
        public System.Data.DataSet GetLaengsschnittData(bool forceReload)
        {
            if (dataset == null || forceReload)
                ReadData();
            return dataset;
        }

        public string GetNameWasserstandsTabelle()
        {
            return Wasserstand;
        }

        /// <summary>
        /// Liefert den bei der Erstellung von Wasserstandstabellen verwendeten Präfix zurück.
        /// </summary>
        public string FlagWasserstandPrefix
        {
            get { return WasserstandPrefix; }
        }

        /// <summary>
        /// The axis captions come from the XAchse and YAchse attributes of the Laengsschnitt node.
        /// </summary>
        public String TextXAchse
        {
            get
            {
                if (nodeLaengsschnitt != null)
                    return nodeLaengsschnitt.SelectSingleNode("@XAchse").Value;

                return "";
            }
        }

        public String TextYAchse
        {
            get
            {
                if (nodeLaengsschnitt != null)
                    return nodeLaengsschnitt.SelectSingleNode("@YAchse").Value;

                return "";
            }
        }

        public double YMinValue
        {
            get
            {
                // Triggers ReadData while the marker value is still set. If no node is found, the
                // marker stays, and every later access reads the data again.
                if (yMin == double.MaxValue)
                    ReadData();

                return yMin;
            }
        }

        public double YMaxValue
        {
            get
            {
                if (yMax == double.MinValue)
                    ReadData();

                return yMax;
            }
        }

        /// <summary>
        /// Removes a series added by ReadInsertSameData: its database path, its water level table
        /// and its parameter rows. Any exception is logged and reported as false, and steps
        /// finished before the exception stay done.
        /// </summary>
        public bool TryRemoveDatenreihe(string dataSerieName)
        {
            bool success = true;

            try
            {
                // Entferne die Datenbankpfade bzw. den Datenbanknamen aus der Datenbankpfadliste
                var pathToRemove = String.Empty;
                // Matching is by substring; when several paths match, the last one enumerated is
                // the one removed.
                foreach (var path in datenbankPfade)
                {
                    if (path.Contains(dataSerieName))
                    {
                        pathToRemove = path;
                    }
                }

                if (!String.IsNullOrEmpty(pathToRemove))
                {
                    datenbankPfade.Remove(pathToRemove);
                }

                // Entferne die Datenreihe aus dem Längsschnittdiagramm
                String tableName = WasserstandPrefix + dataSerieName;
                // The table name is rebuilt as the prefix plus dataSerieName, so the caller passes
                // the name without the prefix.
                dataset.Tables.Remove(tableName);

                // Entferne die Parameter für die Wasserstände wenn alle Wasserstände einer Datenbank entfernt werden
                foreach (var row in dataset.Tables["Parameter"].Select("DbName = '" + dataSerieName.Replace("'", "''") + "'"))
                {
                    // Rows are selected by an exact DbName match, with single quotes doubled for
                    // the filter expression.
                    dataset.Tables["Parameter"].Rows.Remove(row);
                }
            }
            catch (Exception ex)
            {
                success = false;
                Evdania.IO.Logger.Log.Message(ex);
            }

            return success;
        }


        /// <summary>
        /// These capability flags are fixed: adding series from other databases and deleting them
        /// are offered, refreshing is not.
        /// </summary>
        public bool IsFunctionInsertSameAvailable
        {
            get
            {
                return true;
            }
        }

        public bool IsFunctionRefreshAvailable
        {
            get
            {
                return false;
            }
        }

        public bool IsFunctionDeleteAvailable
        {
            get
            {
                return true;
            }
        }


        #endregion

        #region IEvdaniaLaengsschnittLauncher Member

        /// <summary>
        /// Adds one water level table to laengsschnittData for each open database that is not yet
        /// shown and has a Laengsschnitt configuration for programName. It returns how many were
        /// added, and shows all validation warnings together in one message box at the end.
        /// </summary>
        public int ReadInsertSameData(ref DataSet laengsschnittData, string databasePath, string programName)
        {
            int erg = 0;
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;
            StringBuilder validateLSDefMessage = new StringBuilder();

            foreach (DatenbankManager db in ViewerManager.Manager.DatenbankListe)
            {
                // Prüfe, ob die Datenbank bereits mit der ausgewählten Programminstanz verwendet wird
                if (!datenbankPfade.Contains(db.Dateiname))
                {
                    XmlDocument config = null;

                    // The configuration comes from the current mode when its program matches;
                    // otherwise it comes from the first view mode with that program name.
                    if (db.CurrentMode.Programmname.Equals(programName))
                    {
                        config = db.CurrentMode.Config;
                    }
                    else
                    {
                        foreach (ViewModus viewModus in db.ViewModi)
                        {
                            if (viewModus.Programmname.Equals(programName))
                            {
                                config = viewModus.Config;
                                break;
                            }
                        }
                    }

                    // Only the presence of the matched configuration's Laengsschnitt node is
                    // checked. The queries below use the SQL templates of this launcher's own
                    // configuration, run against db.
                    if (config != null && config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt") != null)
                    {
                        // Datenbanknamen hinzufügen, der den neue Datenbank später repräsentiert
                        datenbankPfade.Add(db.Dateiname);

                        // Basisname der neue Tabelle zusammensetzen
                        String neueTabellenName = WasserstandPrefix + HelperClassLaengsschnitt.GetTableNameIntern(db.Basename);

                        // Sollte die Tabelle bereits existieren mit Index nach hinten anhängen
                        int index = 1;
                        // Each suffix is appended to the base name rather than to the previous
                        // candidate. For example, if Wasserstand_A exists, Wasserstand_A_1 is
                        // tried, then Wasserstand_A_2.
                        while (laengsschnittData.Tables.Contains(neueTabellenName))
                        {
                            neueTabellenName = WasserstandPrefix + HelperClassLaengsschnitt.GetTableNameIntern(db.Basename) + "_" + index.ToString();
                            index += 1;
                        }

                        if (!laengsschnittData.Tables.Contains(neueTabellenName))
                        {
                            // Validation only collects a warning text; the series is still built
                            // for this database.
                            var message = ValidateLaengsschnittDef(db);
                            if (!String.IsNullOrEmpty(message))
                            {
                                if (validateLSDefMessage.Length > 0)
                                    validateLSDefMessage.Append("\n\n");
                                validateLSDefMessage.Append(message);
                            }

                            DataTable table = new DataTable(neueTabellenName);
                            table.Columns.Add("X", typeof(double));
                            table.Columns.Add("Y", typeof(double));
                            laengsschnittData.Tables.Add(table);

                            double entfernung = 0;

                            // The X axis follows this launcher's edge list, so every database's
                            // series shares the same distance scale as the main section.
                            foreach (var kante in lsDefinition.Kantenliste)
                            {
                                string sql = nodeLaengsschnitt.SelectSingleNode("SQLKante").InnerText.Replace("@1", kante.Replace("'", "''"));
                                System.Data.Common.DbDataReader dr = db.DB.ReadSelect(sql);

                                double laengeKante = 0.0;
                                if (dr.Read())
                                {
                                    laengeKante = (double)dr.GetDouble(3);

                                    double sohleoben;
                                    double sohleunten;
                                    double wasserstandoben;
                                    double wasserstandunten;
                                    // Uses the same flow-direction swap of columns 5/6 and 7/8 as
                                    // ReadData, so the points line up with the main water level
                                    // series.
                                    if (HelperClassLaengsschnitt.TryGetIsKanteMitFliessrichtung(kante, lsDefinition.Knotenliste, lsDefinition.Kantenliste, ViewerManager.Manager.LaengsschnittNetzansicht))
                                    {
                                        sohleoben = (double)dr.GetDouble(5);
                                        sohleunten = (double)dr.GetDouble(6);
                                        if (dr.IsDBNull(7))
                                            wasserstandoben = sohleoben;
                                        else
                                            wasserstandoben = dr.GetDouble(7);
                                        if (dr.IsDBNull(8))
                                            wasserstandunten = sohleunten;
                                        else
                                            wasserstandunten = dr.GetDouble(8);
                                    }
                                    else
                                    {
                                        sohleoben = (double)dr.GetDouble(6);
                                        sohleunten = (double)dr.GetDouble(5);
                                        if (dr.IsDBNull(8))
                                            wasserstandoben = sohleoben;
                                        else
                                            wasserstandoben = dr.GetDouble(8);
                                        if (dr.IsDBNull(7))
                                            wasserstandunten = sohleunten;
                                        else
                                            wasserstandunten = dr.GetDouble(7);
                                    }
                                    AddLaengsschnittRow(table, entfernung, laengeKante, wasserstandoben, wasserstandunten);

                                    // Neue Datenbank abfragen
                                    string sqlParameter = nodeLaengsschnitt.SelectSingleNode("SQLParameter")?.InnerText;
                                    // Parameter rows go into the launcher's own dataset, tagged
                                    // with db's base name, which is the value TryRemoveDatenreihe
                                    // filters on.
                                    System.Data.Common.DbDataReader drParameter = String.IsNullOrEmpty(sqlParameter) ? null : db.DB.ReadSelect(sqlParameter.Replace("@1", kante.Replace("'", "''")));
                                    if (drParameter != null && drParameter.Read())
                                    {
                                        DataRow row = dataset.Tables["Parameter"].NewRow();
                                        row["Name"] = kante;
                                        row["Q"] = drParameter.GetDouble(0);
                                        row["v"] = drParameter.GetDouble(1);
                                        row["WasserstandOben"] = drParameter.GetDouble(2);
                                        row["WasserstandUnten"] = drParameter.GetDouble(3);
                                        row["Parameter"] = drParameter.GetString(4);
                                        row["DbName"] = Path.GetFileNameWithoutExtension(db.Basename);
                                        dataset.Tables["Parameter"].Rows.Add(row);
                                    }
                                }
                                else
                                {
                                    // An edge missing in db takes its length from the current
                                    // database, so later points stay aligned, and both its points
                                    // get DBNull, leaving a gap. Example: with lengths 40, a
                                    // missing 25, and 30, the third edge still starts at 65.
                                    laengeKante = GetExistingLength(sql);
                                    AddLaengsschnittRow(table, entfernung, laengeKante, null, null);
                                }

                                entfernung += laengeKante;
                            }
                            // Counts the databases whose series was added; this count is the
                            // return value.
                            erg += 1;
                        }
                    }
                }
            }
            ViewerManager.Manager.Cursor = Cursors.Default;

            if (validateLSDefMessage.Length > 0)
                MessageBox.Show(validateLSDefMessage.ToString(), Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // erg = Anzahl der ausgewerteten Datenbanken
            return erg;
        }

        /// <summary>
        /// Appends the two points of one edge: the start at entfernung and the end at entfernung
        /// plus laenge. A null water level becomes DBNull.
        /// </summary>
        private void AddLaengsschnittRow(DataTable table, double entfernung, double laenge, double? wasserOben, double? wasserUnten)
        {
            DataRow row = table.NewRow();
            row[0] = entfernung;
            row[1] = wasserOben.HasValue ? wasserOben.Value : DBNull.Value;
            table.Rows.Add(row);

            row = table.NewRow();
            row[0] = entfernung + laenge;
            row[1] = wasserUnten.HasValue ? wasserUnten.Value : DBNull.Value;
            table.Rows.Add(row);
        }

        private double GetExistingLength(string sql)
        {
            // Reruns the edge query against the current database and returns its length column.
            // When no row comes back it returns 0.0, so the distance does not advance.
            System.Data.Common.DbDataReader dr = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql);
            if (dr.Read())
            {
                return dr.GetDouble(3);
            }

            return 0.0;
        }
        #endregion

        #region Validation

        /// <summary>
        /// Vergleicht die vorhandnen Elemente mit den vorgegebenen Elementen, 
        /// die in einem Längsschnitt auftauchen sollen und gibt eine Warnung aus.
        /// </summary>
        private string ValidateLaengsschnittDef(DatenbankManager db)
        {
            // Runs each edge query and each node query against db and records the names that
            // return no row. The helper turns both lists into text, and an empty result from it
            // leaves the message empty.
            string message = "";

            List<string> missingElements = new List<string>();
            List<string> missingLinks = new List<string>();

            if (lsDefinition != null)
            {
                foreach (var link in lsDefinition.Kantenliste)
                {
                    XmlNode sqlKanteNode = nodeLaengsschnitt.SelectSingleNode("SQLKante");
                    if (sqlKanteNode != null)
                    {
                        string sql = sqlKanteNode.InnerText.Replace("@1", link.Replace("'", "''"));

                        System.Data.Common.DbDataReader dr = db.DB.ReadSelect(sql);
                        if (!dr.Read())
                        {
                            missingLinks.Add(link);
                        }
                    }
                }

                foreach (var knoten in lsDefinition.Knotenliste)
                {
                    XmlNode sqlKnotenNode = nodeLaengsschnitt.SelectSingleNode("SQLKnoten");
                    if (sqlKnotenNode != null)
                    {
                        string sql = sqlKnotenNode.InnerText.Replace("@1", knoten.Replace("'", "''"));
                        System.Data.Common.DbDataReader dr = db.DB.ReadSelect(sql);
                        if (!dr.Read())
                        {
                            missingElements.Add(knoten);
                        }
                    }
                }
            }

            string tmp = HelperClassLaengsschnitt.CreateMessage_InvalidLaengsschnittDef(missingElements, missingLinks, Resources.LS_NetzelementeNichtGefundenInDB);
            if (!String.IsNullOrEmpty(tmp))
            {
                // The database base name heads the message, so combined warnings show which
                // database each one belongs to.
                message = db.Basename + "\n" + tmp;
            }

            return message;

        }
        #endregion

        public IEvdaniaLaengsschnittNetzansicht GetLaengsschnittNetzansichtObj()
        {
            // Returns the manager's shared network view object rather than one held by this
            // launcher.
            return ViewerManager.Manager.LaengsschnittNetzansicht;
        }
    }
}
