/*
 * Builds chart data for a section along the chain of links and nodes named in the definition,
 * looking each one up by name in the system. ReadData fills four X/Y tables: two rows per link for
 * the Sohle and Profil lines, and one station per node for the Schacht and Gelaende tables.
 * GetLaengsschnittData calls ReadData on first use or on forced reload and keeps the result.
 * YMinValue and YMaxValue are set only while ReadData runs, so they hold usable values only after
 * data has been requested. Most other members return fixed values or pass through the definition's
 * lists.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evdania.HE_Editor
{
    public class LaengsschnittLauncher : IEvdaniaLaengssschnittLauncher
    {

        EvdaniaSystem evdaniaSytem;
        IEvdaniaLaengsschnittNetzansicht netzansicht;
        Evdania.Gui.Controls.TypLaengsschnitt lsDefinition;
        /// <summary>
        /// Null until the first GetLaengsschnittData call, then replaced by each ReadData run.
        /// </summary>
        private DataSet dataset;
        /// <summary>
        /// Reset to the opposite extremes on each ReadData and narrowed only by nodes that are
        /// found. If no node resolves, they stay at double.MaxValue and double.MinValue.
        /// </summary>
        private double yMin;
        private double yMax;

        public LaengsschnittLauncher(Evdania.Gui.Controls.TypLaengsschnitt laengsschnittDef, EvdaniaSystem extranSystem, IEvdaniaLaengsschnittNetzansicht netzansicht)
        {
            this.evdaniaSytem = extranSystem;
            this.netzansicht = netzansicht;
            this.lsDefinition = laengsschnittDef;
        }

        /// <summary>
        /// Builds a new DataSet each time, so rows from an earlier read never pile up.
        /// </summary>
        void ReadData()
        {
            dataset = new DataSet();

            //sohl-daten        
            DataTable dtable = new DataTable("Sohle");
            dtable.Columns.Add("X", typeof(double));
            dtable.Columns.Add("Y", typeof(double));
            dataset.Tables.Add(dtable);

            dtable = new DataTable("Profil");
            dtable.Columns.Add("X", typeof(double));
            dtable.Columns.Add("Y", typeof(double));
            dataset.Tables.Add(dtable);

            dtable = new DataTable("Gelaende");
            dtable.Columns.Add("X", typeof(double));
            dtable.Columns.Add("Y", typeof(double));
            dataset.Tables.Add(dtable);

            // Y takes the node's Gelaendehoehe and Y1 its Sohlhoehe, giving each station a
            // vertical span.
            dtable = new DataTable("Schacht");
            dtable.Columns.Add("X", typeof(double));
            dtable.Columns.Add("Y", typeof(double));
            dtable.Columns.Add("Y1", typeof(double));
            dataset.Tables.Add(dtable);

            double xDist = 0;
            yMin = double.MaxValue;
            yMax = double.MinValue ;

            // Holds the running distance at the start of each listed link plus the final end
            // distance, so entry i is the station of node i.
            var xDists = new List<double>();
            foreach (var linkname in lsDefinition.Kantenliste)
            {
                var link = evdaniaSytem.GetByName<KanteDO>(linkname);
                xDists.Add(xDist);
                // Links not found still add their station but no length, so later nodes keep
                // their stations.
                if (link != null)
                {
                    double length;
                    double additionalHeight;
                    // A RohrDO's ProfilHoehe is divided by 1000. For example, 800 gives an added
                    // height of 0.8, and a missing value gives 0.
                    if (link is RohrDO)
                    {
                        var rohr = link as RohrDO;
                        length = rohr.Laenge;
                        additionalHeight = 0;
                        if (rohr.GetProfilHoehe().HasValue)
                        {
                            additionalHeight = rohr.GetProfilHoehe().Value / 1000;
                        }
                    }
                    else
                    {
                        // Links that are not RohrDO get a fixed drawn length of 50. The added
                        // height is Geometrie1 for a KanteProfilDO and 1 otherwise.
                        length = 50;
                        additionalHeight = 0;
                        if (link is KanteProfilDO)
                        {
                            additionalHeight = (link as KanteProfilDO).Geometrie1;
                        }
                        else
                        {
                            additionalHeight = 1;
                        }
                    }

                    double tempY0;
                    double tempY1;

                    // The direction decides which end's level is placed at the link's start
                    // station, so the line follows list order whatever the link's own orientation.
                    var isLinkInFliessrichtung = HelperClassLaengsschnitt.TryGetIsKanteMitFliessrichtung(linkname, lsDefinition.Knotenliste, lsDefinition.Kantenliste, netzansicht);

                    // When the link runs in flow direction, the start takes the upper ("Oben")
                    // level and the end the lower one; the else branch swaps them. A WehrDO is
                    // flat either way, with Schwellenhoehe at both ends.
                    if (isLinkInFliessrichtung)                
                    {
                        if (link is WehrDO)
                        {
                            tempY0 = (link as WehrDO).Schwellenhoehe;
                            tempY1 = (link as WehrDO).Schwellenhoehe;
                        }
                        else if (link is KanteProfilDO)
                        {
                            tempY0 = (link as KanteProfilDO).SohlhoeheOben;
                            tempY1 = (link as KanteProfilDO).SohlhoeheUnten;
                        }
                        else
                        {
                            tempY0 = link.SchachtObenRef.Sohlhoehe;
                            tempY1 = link.SchachtUntenRef.Sohlhoehe;
                        }
                    }
                    else 
                    {
                        if (link is WehrDO)
                        {
                            tempY0 = (link as WehrDO).Schwellenhoehe;
                            tempY1 = (link as WehrDO).Schwellenhoehe;
                        }
                        else if (link is KanteProfilDO)
                        {
                            tempY0 = (link as KanteProfilDO).SohlhoeheUnten;
                            tempY1 = (link as KanteProfilDO).SohlhoeheOben;
                        }
                        else
                        {
                            tempY0 = link.SchachtUntenRef.Sohlhoehe;
                            tempY1 = link.SchachtObenRef.Sohlhoehe;
                        }
                    }

                    // Each found link adds a start and an end row. For example, xDist 100, length
                    // 40, levels 12.5/12.3 and added height 0.8 give Sohle rows (100, 12.5) and
                    // (140, 12.3), and Profil rows (100, 13.3) and (140, 13.1).
                    DataRow drow = dataset.Tables["Sohle"].NewRow();
                    drow[0] = (object)xDist;
                    drow[1] = (object)(tempY0);
                    dataset.Tables["Sohle"].Rows.Add(drow);
                    drow = dataset.Tables["Sohle"].NewRow();
                    drow[0] = (object)(xDist + length);
                    drow[1] = (object)(tempY1);
                    dataset.Tables["Sohle"].Rows.Add(drow);

                    drow = dataset.Tables["Profil"].NewRow();
                    drow[0] = (object)xDist;
                    drow[1] = (object)(tempY0 + additionalHeight);
                    dataset.Tables["Profil"].Rows.Add(drow);
                    drow = dataset.Tables["Profil"].NewRow();
                    drow[0] = (object)(xDist + length);
                    drow[1] = (object)(tempY1 + additionalHeight);
                    dataset.Tables["Profil"].Rows.Add(drow);

                    xDist += length;                    
                }
                               
            }

            // This closing station gives xDists one entry more than Kantenliste.
            xDists.Add(xDist);
            // The counter also advances for nodes that are not found, so each later node keeps its
            // positional station.
            int counter = 0;

            // Nodes are matched to stations by position, so the node list must have one more entry
            // than the listed links; a longer node list throws on xDists.
            foreach (var nodename in lsDefinition.Knotenliste)
            {
                var node = evdaniaSytem.GetByName<KnotenDO>(nodename);
                if (node != null)
                {
                    var sohlHoehe = node.Sohlhoehe;
                    var gelaendeHoehe = node.Gelaendehoehe;
                    DataRow drow = dataset.Tables["Schacht"].NewRow();
                    drow[0] = (object)xDists[counter];
                    drow[1] = (object)gelaendeHoehe;
                    drow[2] = (object)sohlHoehe;
                    dataset.Tables["Schacht"].Rows.Add(drow);

                    // The range comes only from node levels: the lowest Sohlhoehe and the highest
                    // Gelaendehoehe. Link levels and profile tops do not widen it.
                    yMin = Math.Min(sohlHoehe, yMin);
                    yMax = Math.Max(gelaendeHoehe, yMax);

                    drow = dataset.Tables["Gelaende"].NewRow();
                    drow[0] = (object)xDists[counter];
                    drow[1] = (object)gelaendeHoehe;
                    dataset.Tables["Gelaende"].Rows.Add(drow);
                }
                counter++;
            }
        }

        /// <summary>
        /// With no name set, the title is built from the first and last node names, and First
        /// throws on an empty Knotenliste.
        /// </summary>
        public string GetLaengsschnittTitle()
        {
            if (string.IsNullOrEmpty(lsDefinition.Name))
            {
                return Properties.Resources.Laengsschnitt + ": " + (lsDefinition.Knotenliste.First() + " - " + lsDefinition.Knotenliste.Last());
            }

            return lsDefinition.Name;
        }

        /// <summary>
        /// Returns 1 when the system and its ModelDatabase are present, otherwise 0.
        /// </summary>
        public int GetDatenbankListeCount()
        {
            int count = 0;
            if (evdaniaSytem != null && evdaniaSytem.ModelDatabase != null)
            {
                count = 1;
            }
          

            return count;
        }

        public string GetNameWasserstandsTabelle()
        {
            return "";
        }

        public string FlagWasserstandPrefix
        {
            get { return ""; }
        }

        public string TextXAchse
        {
            get { return Properties.Resources.Laengsschnitt_TextXAchse; }
        }

        public string TextYAchse
        {
            get { return Properties.Resources.Laengsschnitt_TextYAchse; }
        }

        public double YMinValue
        {
            get { return yMin; }
        }

        public double YMaxValue
        {
            get { return yMax; }
        }


        public List<string> ListeNodes
        {
            get { return lsDefinition.Knotenliste; }
        }

        public List<string> ListeLinks
        {
            get { return lsDefinition.Kantenliste; }
        }

        /// <summary>
        /// Returns the cached instance itself, so a caller's changes to it stay until the next
        /// reload.
        /// </summary>
        public DataSet GetLaengsschnittData(bool forceReload)
        {
            if (dataset == null || forceReload)
            {
                ReadData();
            }

            return dataset;
        }

        /// <summary>
        /// Always returns false and removes nothing.
        /// </summary>
        public bool TryRemoveDatenreihe(string dataSerieName)
        {
            return false;
        }

        public bool IsFunctionInsertSameAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Refresh is the only capability reported as available; it matches the forceReload path of
        /// GetLaengsschnittData.
        /// </summary>
        public bool IsFunctionRefreshAvailable
        {
            get { return true; }
        }

        public bool IsFunctionDeleteAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Leaves laengsschnittData untouched and reports 0.
        /// </summary>
        public int ReadInsertSameData(ref DataSet laengsschnittData, string databasePath, string programName)
        {
            return 0;
        }

        /// <summary>
        /// Returns the same object passed to the constructor.
        /// </summary>
        public IEvdaniaLaengsschnittNetzansicht GetLaengsschnittNetzansichtObj()
        {
            return netzansicht;
        }
    }
}
