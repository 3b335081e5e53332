/*
 * Builds the DataSets that a longitudinal-section view draws from a path of edges and nodes in the
 * model. The constructor gathers what the reads need: the configuration, the run assignments, an
 * optional crossing finder and an optional background path. GetLaengsschnittData and
 * GetLaengsschnittDataHintergrund then fill the tables on first use or on a forced reload.
 * ReadModelData walks the edge list at a running distance and writes rows to tblHaltungen,
 * tblKanaele and tblAnschluesse, widening yMin and yMax as nodes are read. For the main path only,
 * ReadResultData adds the result tables through LaengsschnittResultDBReader, whose callbacks share
 * the rechenlauf and _keysAlreadyProcessed fields.
 */
using Gips.Interface;
using Evdania.Acad.Std;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Viewer.ManagerInterface;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Evdania.Gips
{
    public class GipsLaengsschnittLauncher : IEvdaniaLaengssschnittLauncher
    {
        private EvdaniaSystem evdaniaSytem;
        private IEvdaniaLaengsschnittNetzansicht netzansicht;
        /// <summary>
        /// Main path of the view. Its Kantenliste also feeds every result query, CalcKumulT and the
        /// filter in ReadAnschluesse that keeps path edges out of the connection table.
        /// </summary>
        private TypLaengsschnitt lsDefinition;
        /// <summary>
        /// Background path set up by InitHintergrundlaengsschnittDefinition. It stays null when the
        /// section names no background definition or the name resolves to nothing, and
        /// GetLaengsschnittDataHintergrund then returns null.
        /// </summary>
        private TypLaengsschnitt lsDefinitionHintergrund;
        private readonly IViewerManagerEx _viewerManager;
        private DataSet dataset;
        private DataSet datasetHintergrundLaengsschnitt;
        /// <summary>
        /// Height range reported through YMinValue and YMaxValue: the lowest node Sohlhoehe and the
        /// highest node Gelaendehoehe seen by ReadKnoten. ReadModelData resets it only before the
        /// main path is read.
        /// </summary>
        private double yMin;
        private double yMax;
        /// <summary>
        /// Run id written into every result row. SetRechenlauf sets it before each query, and the
        /// row callbacks and CalcKumulT read it. Its value therefore only has meaning while a
        /// LaengsschnittResultDBReader is executing.
        /// </summary>
        private int rechenlauf;
        /// <summary>
        /// Maps each run object to the short id stored in IdRechenlauf. It stays null when Init
        /// cannot find the section by id, and ReadResultData then skips all result tables.
        /// </summary>
        private Dictionary<GipsRechenlaufDO, short> dictRechenlaufZuordnungen;
        /// <summary>
        /// Created in Init only when the section has ShowCrossings set. While it is null, no
        /// crossing pipes are searched or written.
        /// </summary>
        private GipsCrossingKantenFinder crossingKantenFinder = null;
        private GipsLaengsschnittConfigurationDO _lsConfiguration;
        /// <summary>
        /// Runs that have already received an id in the current query batch. Several runs can share
        /// one Rechenlauf name, and this list lets them receive their ids one after another. Each
        /// result-reading method starts a new list.
        /// </summary>
        private List<GipsRechenlaufDO> _keysAlreadyProcessed;

        /// <summary>
        /// Order matters here. Init must set up the run assignments and the crossing finder before
        /// any data is read. _lsConfiguration is the first GipsLaengsschnittConfigurationDO, so
        /// First throws when none exists. No data is read in the constructor; reading waits for the
        /// first GetLaengsschnittData call.
        /// </summary>
        public GipsLaengsschnittLauncher(int id, TypLaengsschnitt laengsschnittDef, EvdaniaSystem extranSystem,
                                         IEvdaniaLaengsschnittNetzansicht netzansicht, 
                                         IViewerManagerEx viewerInterface)
        {
            evdaniaSytem = extranSystem;
            this.netzansicht = netzansicht;
            this.lsDefinition = laengsschnittDef;
            this._viewerManager = viewerInterface;
            this._lsConfiguration = evdaniaSytem.GetEnum<GipsLaengsschnittConfigurationDO>().First();
            this.Init(id);
            InitHintergrundlaengsschnittDefinition(id);
        }

        /// <summary>
        /// Looks up the background path by the name stored on the section with this id. An empty
        /// name, or a name that matches no section, leaves lsDefinitionHintergrund null. The edge
        /// and node lists are copied with ToList, so the background definition has its own list
        /// instances. Its Name is never set.
        /// </summary>
        private void InitHintergrundlaengsschnittDefinition(int id)
        {
            var gipsLaengschnitt = evdaniaSytem.GetById<GipsLaengsschnittDO>(id);
            string nameHintergrund = gipsLaengschnitt.HintergrundLSDefinition;
            if (string.IsNullOrEmpty(nameHintergrund))
            {
                return;
            }
            else
            {
                var hintergrundGipsLaengsschnitt = evdaniaSytem.GetByName<GipsLaengsschnittDO>(nameHintergrund);
                if (hintergrundGipsLaengsschnitt == null)
                {
                    return;
                }
                else
                {
                    this.lsDefinitionHintergrund = new TypLaengsschnitt();
                    lsDefinitionHintergrund.Kantenliste = hintergrundGipsLaengsschnitt.Pfad.Kantenliste.ToList();
                    lsDefinitionHintergrund.Knotenliste = hintergrundGipsLaengsschnitt.Pfad.Knotenliste.ToList();
                }
            }
        }

        /// <summary>
        /// Replaces the main DataSet with a new one, so a reload drops all earlier tables. Model
        /// data is read first, because CreateResultTables adds its tables to this same dataset
        /// field.
        /// </summary>
        private void ReadData()
        {
            this.dataset = new DataSet();
            this.ReadModelData(this.dataset, lsDefinition);
            this.ReadResultData();
        }


        /// <summary>
        /// Reads only model data for the background path and passes the hintergrund flag, so yMin
        /// and yMax are not reset. Background nodes still go through ReadKnoten and can widen the
        /// range. Without background edges, nothing is assigned and the field keeps its earlier
        /// value.
        /// </summary>
        private void ReadDataHintergrundLaengsschnitt()
        {
            if (this.lsDefinitionHintergrund?.Kantenliste?.Count > 0)
            {
                this.datasetHintergrundLaengsschnitt = new DataSet();
                this.ReadModelData(this.datasetHintergrundLaengsschnitt, lsDefinitionHintergrund, true);
            }
        }

        #region Implementierung IEvdaniaLaengssschnittLauncher

        /// <summary>
        /// Returns the definition's Name when it is set. Otherwise the title is built from the
        /// first and last node: nodes S1, S2, S3 give the resource text followed by ": S1 - S3". An
        /// unnamed definition with an empty node list makes First throw.
        /// </summary>
        public string GetLaengsschnittTitle()
        {
            if (string.IsNullOrEmpty(lsDefinition.Name))
            {
                return Evdania.Gips.Properties.Resources.Laengsschnitt + ": " + this.lsDefinition.Knotenliste.First() + " - " +
                    this.lsDefinition.Knotenliste.Last();
            }
            else
            {
                return lsDefinition.Name;
            }
        }

        /// <summary>
        /// Reports one database when the system and its model database are present, and zero
        /// otherwise.
        /// </summary>
        public int GetDatenbankListeCount()
        {
            int ret = 0;
            if (this.evdaniaSytem != null && this.evdaniaSytem.ModelDatabase != null)
            {
                ret = 1;
            }
            return ret;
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
            get
            {
                return "X";
            }
        }

        public string TextYAchse
        {
            get
            {
                return "Y";
            }
        }

        /// <summary>
        /// Holds a meaningful value only after GetLaengsschnittData has read the model. Before
        /// that, the field still has its default of 0.
        /// </summary>
        public double YMinValue
        {
            get { return this.yMin; }
        }

        public double YMaxValue
        {
            get { return yMax; }
        }

        /// <summary>
        /// Returns the definition's own list, not a copy. A caller that changes it also changes the
        /// path used by the next reload.
        /// </summary>
        public List<string> ListeNodes
        {
            get { return this.lsDefinition.Knotenliste; }
        }

        public List<string> ListeLinks
        {
            get { return this.lsDefinition.Kantenliste; }
        }

        /// <summary>
        /// Reads lazily. The first call, or any call with forceReload, rebuilds the whole DataSet;
        /// every other call returns the cached object. A GipsLaengsschnittStammdatenException
        /// thrown by ReadKnoten for missing node heights reaches the caller from here.
        /// </summary>
        public DataSet GetLaengsschnittData(bool forceReload)
        {
            if (this.dataset == null || forceReload)
            {
                this.ReadData();
            }

            return this.dataset;
        }

        /// <summary>
        /// Uses the same caching as GetLaengsschnittData, applied to the background path. It
        /// returns null as long as no background definition with edges exists.
        /// </summary>
        public DataSet GetLaengsschnittDataHintergrund(bool forceReload)
        {
            if (this.datasetHintergrundLaengsschnitt == null || forceReload)
            {
                this.ReadDataHintergrundLaengsschnitt();
            }

            return this.datasetHintergrundLaengsschnitt;
        }

        public bool TryRemoveDatenreihe(string dataSerieName)
        {
            return false;
        }

        public bool IsFunctionInsertSameAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Of the optional view functions, only refresh is reported as available. Insert-same and
        /// delete report false.
        /// </summary>
        public bool IsFunctionRefreshAvailable
        {
            get { return true; }
        }

        public bool IsFunctionDeleteAvailable
        {
            get { return false; }
        }

        public int ReadInsertSameData(ref DataSet laengsschnittData, string databasePath, string programName)
        {
            return 0;
        }

        public IEvdaniaLaengsschnittNetzansicht GetLaengsschnittNetzansichtObj()
        {
            return this.netzansicht;
        }

        #endregion Implementierung IEvdaniaLaengssschnittLauncher

        /// <summary>
        /// Distance an edge adds along the section. For a RohrDO with UseSimulationLength set, this
        /// is Laenge. Otherwise it is BerechneteLaenge when present and Laenge when not. Every
        /// other edge kind, such as a pump or weir, adds the fixed SonderbauwerkLaenge from the
        /// configuration; with a value of 5, each such edge advances the section by 5.
        /// </summary>
        private double GetKanteLength(KanteDO kante)
        {
            var rohr = kante as RohrDO;
            if (rohr != null)
            {
                if (this._lsConfiguration.UseSimulationLength)
                {
                    return rohr.Laenge;
                }

                if (rohr.BerechneteLaenge.HasValue)
                {
                    return rohr.BerechneteLaenge.Value;
                }
                else
                {
                    return rohr.Laenge;
                }
            }
            else
            {
                return this._lsConfiguration.SonderbauwerkLaenge;
            }
        }

        /// <summary>
        /// Works in two passes. Edges are read first, so the distance list is complete before nodes
        /// are placed on it. An edge name that resolves to nothing still adds a distance entry but
        /// no length, which keeps node i at entry i. Callers must pass a DataSet that does not yet
        /// hold the model tables.
        /// </summary>
        private void ReadModelData(DataSet ds, TypLaengsschnitt laenggschnitt, bool hintergrund = false)
        {
            this.CreateModelTables(ds);
            double entfernung = 0;
            // Only the main read starts the range afresh. A background read keeps extending the
            // range left by the main path.
            if (!hintergrund)
            {
                this.yMin = double.MaxValue;
                this.yMax = double.MinValue;
            }
            // Holds one start distance per edge in the definition, plus the end distance added
            // after the loop. Node i is placed at entry i. Example: edge lengths 40 and 25 give 0,
            // 40 and 65 for three nodes.
            List<double> entfernungListKnoten = new List<double>();
            foreach (string kantenName in laenggschnitt.Kantenliste)
            {
                KanteDO kante = this.evdaniaSytem.GetByName<KanteDO>(kantenName);
                entfernungListKnoten.Add(entfernung);
                if (kante != null)
                {
                    double kanteLaenge = GetKanteLength(kante);

                    // The flag from HelperClassLaengsschnitt decides, in ReadKante and
                    // ReadKreuzendeHaltungen, whether the edge's upper and lower ends are swapped.
                    // It is worked out from the definition's node and edge order and the network
                    // view.
                    bool mitFliessrichtung = HelperClassLaengsschnitt.TryGetIsKanteMitFliessrichtung(kantenName, laenggschnitt.Knotenliste, laenggschnitt.Kantenliste, netzansicht);
                    this.ReadKante(ds, kante, entfernung, mitFliessrichtung, kanteLaenge);
                    // Crossings are looked up only when Init created a finder, and only for RohrDO
                    // edges.
                    if (this.crossingKantenFinder != null)
                    {
                        var rohr = kante as RohrDO;
                        if (rohr != null)
                        {
                            this.ReadKreuzendeHaltungen(ds, rohr, mitFliessrichtung);
                        }
                    }

                    // The running distance advances only for edges found in the model, using the
                    // same length that was written into the row.
                    entfernung += kanteLaenge;
                }
            }
            entfernungListKnoten.Add(entfernung);

            // Each node's neighbours are looked up by name, so ReadKnoten can find the edges
            // toward the previous and the next node. The first node has no previous neighbour and
            // the last has no next one. A node missing from the model is skipped but keeps its
            // distance entry.
            for (int i = 0; i < laenggschnitt.Knotenliste.Count; i++)
            {
                KnotenDO knoten = this.evdaniaSytem.GetByName<KnotenDO>(laenggschnitt.Knotenliste[i]);
                KnotenDO letzterKnoten = null;
                if (i - 1 >= 0)
                {
                    letzterKnoten = this.evdaniaSytem.GetByName<KnotenDO>(laenggschnitt.Knotenliste[i - 1]);
                }

                KnotenDO naechsterKnoten = null;
                if (i + 1 < laenggschnitt.Knotenliste.Count)
                {
                    naechsterKnoten = this.evdaniaSytem.GetByName<KnotenDO>(laenggschnitt.Knotenliste[i + 1]);
                }

                if (knoten != null)
                {
                    this.ReadKnoten(ds, knoten, letzterKnoten, naechsterKnoten, entfernungListKnoten[i]);
                    // Side connections are read after the node row, and only for nodes found in
                    // the model.
                    ReadAnschluesse(ds, knoten);
                }
            }
        }

        /// <summary>
        /// Column order is part of the contract. ReadKante and ReadKnoten write indexes 0 to 3 as
        /// Id, Element, Nr and Kantenentfernung, so new columns must go after these four. Adding a
        /// table whose name already exists in a DataSet throws, so every call needs a fresh
        /// DataSet, which both read methods create.
        /// </summary>
        private void CreateModelTables(DataSet dbLaengschnitt)
        {
            DataTable table = new DataTable(EGipsLaengsschnittTables.tblHaltungen.ToString());
            table.Columns.Add(EGipsLaengsschnittColumns.Id.ToString(), typeof(Int32));
            table.Columns.Add(EGipsLaengsschnittColumns.Element.ToString(), typeof(string));
            table.Columns.Add(EGipsLaengsschnittColumns.Nr.ToString(), typeof(Int16));
            table.Columns.Add(EGipsLaengsschnittColumns.Kantenentfernung.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Haltungslaenge.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Hoehenlage.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Deckelhoehenlage.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Rauhigkeit.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.FBNeuDN.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.FBNeuStrasse.ToString(), typeof(string));
            table.Columns.Add(EGipsLaengsschnittColumns.FBNeuSchacht.ToString(), typeof(string));
            table.Columns.Add(EGipsLaengsschnittColumns.FBNeuRelevant.ToString(), typeof(string));
            table.Columns.Add(EGipsLaengsschnittColumns.FBNeu.ToString(), typeof(string));
            table.Columns.Add(EGipsLaengsschnittColumns.FBNeuStraßeRelevant.ToString(), typeof(string));
            table.Columns.Add(EGipsLaengsschnittColumns.Profilhoehe.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.GeschwindigkeitVollfuellung.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.AbflussVollfuellung.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Wanddicke.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.MitFliessrichtung.ToString(), typeof(Boolean));
            table.Columns.Add(EGipsLaengsschnittColumns.Farbe_ID.ToString(), typeof(Int16));// 53
            table.Columns.Add(EGipsLaengsschnittColumns.Farbe.ToString(), typeof(Int32));
            table.Columns.Add(EGipsLaengsschnittColumns.Farbe_Schraffur_ID.ToString(), typeof(Int16));
            table.Columns.Add(EGipsLaengsschnittColumns.RohrSohleVon.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.RohrSohleNach.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Geschwindigkeit_trocken.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Abfluss_trocken.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.FBNeuPlan.ToString(), typeof(String));
            table.Columns.Add(EGipsLaengsschnittColumns.FBNeuMaterial.ToString(), typeof(String));
            table.Columns.Add(EGipsLaengsschnittColumns.Kommentar.ToString(), typeof(String));
            table.Columns.Add(EGipsLaengsschnittColumns.Wanddicke_mm.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.UeberdeckungVon.ToString(), typeof(double));
            table.Columns.Add(EGipsLaengsschnittColumns.RohrscheitelInnenVon.ToString(), typeof(double));
            table.Columns.Add(EGipsLaengsschnittColumns.RohroberkanteAussenVon.ToString(), typeof(double));
            table.Columns.Add(EGipsLaengsschnittColumns.UeberdeckungNach.ToString(), typeof(double));
            table.Columns.Add(EGipsLaengsschnittColumns.RohrscheitelInnenNach.ToString(), typeof(double));
            table.Columns.Add(EGipsLaengsschnittColumns.RohroberkanteAussenNach.ToString(), typeof(double));
            dbLaengschnitt.Tables.Add(table);

            
            // Node rows are stored in the table named tblKanaele. The two KanteOben and KanteUnten
            // coordinate pairs receive, for each node, a point in the direction of the previous
            // and the next node.
            DataTable tblKnoten = new DataTable(EGipsLaengsschnittTables.tblKanaele.ToString());
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Id.ToString(), typeof(Int32));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Element.ToString(), typeof(string));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Nr.ToString(), typeof(Int16));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Kantenentfernung.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Deckelhoehe.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Gelaendehoehe.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.AbstandurkanteZurKanalDecke.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Sohlhoehe.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Einbautiefe.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.EinbautiefeDeckel.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Bildschachtdurchmesser.ToString(), typeof(Double)); // 42
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Farbe_ID.ToString(), typeof(Int16));// 53
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Farbe.ToString(), typeof(Int32));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.Farbe_Schraffur_ID.ToString(), typeof(Int16));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.XPosition.ToString(), typeof(Double));// 43
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.YPosition.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.XPositionKanteOben.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.YPositionKanteOben.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.XPositionKanteUnten.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.YPositionKanteUnten.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.DruckdichterDeckel.ToString(), typeof(Boolean));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.HochpunktRelativeEntfernung.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.HochpunktAbsoluteEntfernung.ToString(), typeof(Double));
            tblKnoten.Columns.Add(EGipsLaengsschnittColumns.HochpunktRelativeHoehe.ToString(), typeof(Double));
            dbLaengschnitt.Tables.Add(tblKnoten);

            // Side connections and crossing pipes share this table. Refid holds the id of the node
            // or path edge they belong to. Rows from ReadAnschluesse fill XPosition and YPosition,
            // while rows from ReadKreuzendeHaltungen fill Kantenentfernung instead.
            DataTable tblAnschluesse = new DataTable(EGipsLaengsschnittTables.tblAnschluesse.ToString());
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Id.ToString(), typeof(Int32));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Element.ToString(), typeof(string));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Nr.ToString(), typeof(Int16));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.ProfiltypKuerzel.ToString(), typeof(string));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Profilhoehe.ToString(), typeof(Double));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Profilbreite.ToString(), typeof(Double));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Sohlhoehe.ToString(), typeof(Double));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.XPosition.ToString(), typeof(Double));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.YPosition.ToString(), typeof(Double));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Kantenentfernung.ToString(), typeof(Double));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Farbe_ID.ToString(), typeof(Int16));// 53
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Farbe.ToString(), typeof(Int32));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Farbe_Schraffur_ID.ToString(), typeof(Int16));
            tblAnschluesse.Columns.Add(EGipsLaengsschnittColumns.Refid.ToString(), typeof(Int32));
            dbLaengschnitt.Tables.Add(tblAnschluesse);
        }

        /// <summary>
        /// Writes one tblHaltungen row for a path edge placed at the distance entfernung. The
        /// heights at both ends are taken first, swapped when the path runs against the edge. Then
        /// come depths, profile and slope columns that differ for pipes and other edges, and
        /// finally colour and bottom columns. laenge is the GetKanteLength value also used for the
        /// running distance.
        /// </summary>
        private void ReadKante(
            DataSet ds, KanteDO kante, double entfernung, bool mitFliessRichtung, double laenge)
        {
            DataRow rowHaltung = ds.Tables[EGipsLaengsschnittTables.tblHaltungen.ToString()].NewRow();
            rowHaltung[0] = kante.Id;
            rowHaltung[1] = kante.Name;
            rowHaltung[2] = kante.GipsNo;
            rowHaltung[3] = entfernung;
            // The comment is cut to at most 25 characters; shorter texts are kept whole.
            if (!string.IsNullOrEmpty(kante.Kommentar))
            {
                rowHaltung[EGipsLaengsschnittColumns.Kommentar.ToString()] = kante.Kommentar.Substring(0, Math.Min(kante.Kommentar.Length, 25));
            }
            rowHaltung[EGipsLaengsschnittColumns.Haltungslaenge.ToString()] = laenge;

            double sohlhoeheOben;
            double sohlhoeheUnten;
            double geländehöheOben;
            double geländehöheUnten;
            double? deckelhoeheOben = null;
            double? deckelhoeheUnten = null;
            // When mitFliessRichtung is false, the else branch swaps every upper and lower value.
            // The row's "Oben" values then come from SchachtUntenRef. Profiled edges use their own
            // SohlhoeheOr0 values, while other edges use the shaft bottoms.
            if (mitFliessRichtung)
            {
                if (kante is KanteProfilDO)
                {
                    sohlhoeheOben = ((KanteProfilDO)kante as KanteProfilDO).SohlhoeheObenOr0;
                    sohlhoeheUnten = ((KanteProfilDO)kante as KanteProfilDO).SohlhoeheUntenOr0;
                }
                else if (kante is DrosselDO)
                {
                    var drossel = kante as DrosselDO;
                    // For a DrosselDO, the bottom at each end is that shaft's Sohlhoehe plus the
                    // throttle's Sohlabstand. For example, a shaft at 98.0 with Sohlabstand 0.2
                    // gives 98.2.
                    sohlhoeheOben = kante.SchachtObenRef.Sohlhoehe + drossel.Sohlabstand;
                    sohlhoeheUnten = kante.SchachtUntenRef.Sohlhoehe + drossel.Sohlabstand;
                }
                else
                {
                    sohlhoeheOben = kante.SchachtObenRef.Sohlhoehe;
                    sohlhoeheUnten = kante.SchachtUntenRef.Sohlhoehe;
                }
                geländehöheOben = kante.SchachtObenRef.Gelaendehoehe;
                geländehöheUnten = kante.SchachtUntenRef.Gelaendehoehe;
                deckelhoeheOben = kante.SchachtObenRef.GetDeckelhoehe();
                deckelhoeheUnten = kante.SchachtUntenRef.GetDeckelhoehe();
            }
            else
            {
                if (kante is KanteProfilDO)
                {
                    sohlhoeheOben = ((KanteProfilDO)kante as KanteProfilDO).SohlhoeheUntenOr0;
                    sohlhoeheUnten = ((KanteProfilDO)kante as KanteProfilDO).SohlhoeheObenOr0;
                }
                else if (kante is DrosselDO)
                {
                    var drossel = kante as DrosselDO;
                    sohlhoeheOben = kante.SchachtUntenRef.Sohlhoehe + drossel.Sohlabstand;
                    sohlhoeheUnten = kante.SchachtObenRef.Sohlhoehe + drossel.Sohlabstand;
                }
                else
                {
                    sohlhoeheOben = kante.SchachtUntenRef.Sohlhoehe;
                    sohlhoeheUnten = kante.SchachtObenRef.Sohlhoehe;
                }
                geländehöheOben = kante.SchachtUntenRef.Gelaendehoehe;
                geländehöheUnten = kante.SchachtObenRef.Gelaendehoehe;
                deckelhoeheOben = kante.SchachtUntenRef.GetDeckelhoehe();
                deckelhoeheUnten = kante.SchachtObenRef.GetDeckelhoehe();
            }

            // Hoehenlage
            double hoehenlage = 0;
            // Averages the depth of the bottom below ground at both ends. Example: ground heights
            // 100.0 and 99.0 with bottoms 98.0 and 96.5 give (2.0 + 2.5) / 2 = 2.25.
            if (geländehöheOben > geländehöheUnten)
            {
                hoehenlage = ((geländehöheUnten - sohlhoeheUnten) + (geländehöheOben - sohlhoeheOben)) / 2;
            }
            else
            {
                hoehenlage = ((geländehöheOben - sohlhoeheOben) + (geländehöheUnten - sohlhoeheUnten)) / 2;

            }

            rowHaltung[EGipsLaengsschnittColumns.Hoehenlage.ToString()] = hoehenlage;

            // Deckelhoehenlage
            double deckelhohenlage = hoehenlage;
            // Starts from the ground-based depth and replaces it only when both ends have a cover
            // height. It then becomes the mean depth of the bottom below the covers, using the
            // same swapped ends.
            if (deckelhoeheOben.HasValue && deckelhoeheUnten.HasValue)
            {
                deckelhohenlage = ((deckelhoeheOben.Value - sohlhoeheOben) + (deckelhoeheUnten.Value - sohlhoeheUnten)) / 2;
            }

            rowHaltung[EGipsLaengsschnittColumns.Deckelhoehenlage.ToString()] = deckelhohenlage;

            double profilhoehe = 0;
            RohrDO rohr = kante as RohrDO;
            // Pipes take their profile texts, slope, hydraulic and cover values from the pipe
            // object. Every other edge goes to the else branch, where the values are derived from
            // the end heights or left as DBNull.
            if (rohr != null)
            {
                if (rohr.Wanddicke.HasValue)
                {
                    rowHaltung[EGipsLaengsschnittColumns.Wanddicke_mm.ToString()] = rohr.Wanddicke.Value ;
                }
                // GetProfilHoeheMM returns millimetres. The value is divided by 1000 only after
                // the profile texts have used the millimetre figures.
                if (((KanteProfilDO)rohr).GetProfilHoeheMM().HasValue)
                {
                    profilhoehe = ((KanteProfilDO)rohr).GetProfilHoeheMM().Value;
                }

                double profilbreite = 0;
                if (((KanteProfilDO)rohr).GetProfilBreite().HasValue)
                {
                    profilbreite =  ((KanteProfilDO)rohr).GetProfilBreiteMM().Value;
                }

                // Profilausdruck Plan
                rowHaltung[EGipsLaengsschnittColumns.FBNeuSchacht.ToString()] = GetGipsProfilbeschreibung(rohr, profilhoehe, profilbreite);

                // Profilausdruck
                rowHaltung[EGipsLaengsschnittColumns.FBNeu.ToString()] = GetGipsProfilbeschreibung(rohr, profilbreite, profilhoehe);

                // Outer dimensions default to 0 when unset, so the outer-dimension texts then
                // print zeros. A circular pipe without an outer height shows its abbreviation
                // followed by 0.
                double dickAussen = 0;
                if (rohr.AussenmassHoehe.HasValue)
                {
                    dickAussen = rohr.AussenmassHoehe.Value;
                }

                double breitAussen = 0;
                if (rohr.AussenmassBreite.HasValue)
                {
                    breitAussen = rohr.AussenmassBreite.Value;
                }

                // Profilausdruck nach typ Außenmaße
                rowHaltung[EGipsLaengsschnittColumns.FBNeuRelevant.ToString()] = GetGipsProfilbeschreibung(rohr, dickAussen, breitAussen);

                // The same two values are passed in the opposite order from FBNeuRelevant, as
                // FBNeuSchacht and FBNeu do above. For a circular profile only the first argument
                // is printed, so one column shows the height and the other the width.
                rowHaltung[EGipsLaengsschnittColumns.FBNeuStraßeRelevant.ToString()] = GetGipsProfilbeschreibung(rohr, breitAussen, dickAussen);

                // From here on Profilhoehe is in metres; for example, 300 mm becomes 0.3.
                profilhoehe = profilhoehe / 1000;

                // For pipes, Rauhigkeit holds the pipe's Gefaelle times ten and FBNeuDN holds
                // Gefaelle itself. The non-pipe branch fills these two columns from CalcGefaelle
                // instead.
                rowHaltung[EGipsLaengsschnittColumns.Rauhigkeit.ToString()] = rohr.Gefaelle * 10;
                // Slope in percent from the pipe's own Oben and Unten bottoms and its Laenge, not
                // from the swapped values, so it ignores mitFliessRichtung. The text shows 100 /
                // delta: a 0.5 fall over 50 gives delta 1.0 and "1:100". Equal bottoms give delta
                // 0 and an infinite ratio.
                double delta = (((KanteProfilDO)rohr).SohlhoeheObenOr0 - ((KanteProfilDO)rohr).SohlhoeheUntenOr0) / rohr.Laenge * 100;
                rowHaltung[EGipsLaengsschnittColumns.FBNeuStrasse.ToString()] = "1:" + (1 / delta * 100).ToString("0");
                rowHaltung[EGipsLaengsschnittColumns.FBNeuDN.ToString()] = rohr.Gefaelle;
                // Missing full-flow velocity and discharge are stored as DBNull rather than 0.
                if (rohr.GeschwindigkeitVollfuellung.HasValue)
                {
                    double geschw_vollfull = (double)rohr.GeschwindigkeitVollfuellung.Value;
                    rowHaltung[EGipsLaengsschnittColumns.GeschwindigkeitVollfuellung.ToString()] = geschw_vollfull;
                }
                else
                {
                    rowHaltung[EGipsLaengsschnittColumns.GeschwindigkeitVollfuellung.ToString()] = DBNull.Value;
                }
                if (rohr.DurchflussVollfuellung.HasValue)
                {
                    rowHaltung[EGipsLaengsschnittColumns.AbflussVollfuellung.ToString()] = (double)rohr.DurchflussVollfuellung.Value;
                }
                else
                {
                    rowHaltung[EGipsLaengsschnittColumns.AbflussVollfuellung.ToString()] = DBNull.Value; 
                }
                // The Wanddicke column receives RauhigkeitAnzeigeMM, while the pipe's Wanddicke
                // value goes into Wanddicke_mm above.
                rowHaltung[EGipsLaengsschnittColumns.Wanddicke.ToString()] = rohr.RauhigkeitAnzeigeMM;

                // The dry-weather columns of tblHaltungen are fixed at 0 for pipes. Per-run
                // dry-weather values are kept in tblTrockenResults.
                rowHaltung[EGipsLaengsschnittColumns.Geschwindigkeit_trocken.ToString()] =  0;
                rowHaltung[EGipsLaengsschnittColumns.Abfluss_trocken.ToString()] = 0;
                rowHaltung[EGipsLaengsschnittColumns.FBNeuPlan.ToString()] = rohr.Strasse;
                rowHaltung[EGipsLaengsschnittColumns.FBNeuMaterial.ToString()] = rohr.Materialart;
                // Each getter is called once with mitFliessRichtung and once with its negation.
                // This way the Von and Nach columns follow the same end swap as the heights.
                rowHaltung[EGipsLaengsschnittColumns.UeberdeckungVon.ToString()] = rohr.GetUeberdeckungsHoehe(mitFliessRichtung);
                rowHaltung[EGipsLaengsschnittColumns.UeberdeckungNach.ToString()] = rohr.GetUeberdeckungsHoehe(!mitFliessRichtung);

                rowHaltung[EGipsLaengsschnittColumns.RohrscheitelInnenVon.ToString()] = rohr.GetRohrscheitelInnen(mitFliessRichtung);
                rowHaltung[EGipsLaengsschnittColumns.RohrscheitelInnenNach.ToString()] = rohr.GetRohrscheitelInnen(!mitFliessRichtung);

                rowHaltung[EGipsLaengsschnittColumns.RohroberkanteAussenVon.ToString()] = rohr.GetRohroberkanteAussen(mitFliessRichtung);
                rowHaltung[EGipsLaengsschnittColumns.RohroberkanteAussenNach.ToString()] = rohr.GetRohroberkanteAussen(!mitFliessRichtung);
            }
            else
            {
                // Other profiled edges use Geometrie1 as their height. Their text multiplies it by
                // 1000, while the Profilhoehe column keeps the value unscaled. Edges without a
                // profile get 1.0 and "-" texts.
                if (kante is KanteProfilDO)
                {
                    profilhoehe =((KanteProfilDO)kante as KanteProfilDO).Geometrie1;
                    rowHaltung[EGipsLaengsschnittColumns.FBNeuSchacht.ToString()] = String.Format("{0} {1}", KanteProfilDO.ProfilKuerzel(((KanteProfilDO)kante as KanteProfilDO).Profiltyp, true), profilhoehe*1000);
                    var profilbreite = ((KanteProfilDO)kante as KanteProfilDO).GetProfilBreiteMM();
                    rowHaltung[EGipsLaengsschnittColumns.FBNeu.ToString()] = String.Format("{0} {1}", KanteProfilDO.ProfilKuerzel(((KanteProfilDO)kante as KanteProfilDO).Profiltyp, true), profilbreite);
                }
                else
                {
                    profilhoehe = 1.0;
                    rowHaltung[EGipsLaengsschnittColumns.FBNeuSchacht.ToString()] = "-";
                    rowHaltung[EGipsLaengsschnittColumns.FBNeu.ToString()] = "-";
                }

                rowHaltung[EGipsLaengsschnittColumns.FBNeuRelevant.ToString()] = "-";
                rowHaltung[EGipsLaengsschnittColumns.FBNeuStraßeRelevant.ToString()] = "-";

                // Uses the end bottoms after the direction swap and the length from
                // GetKanteLength. With 100.0 and 99.5 over 50, Rauhigkeit is 1.0, the text is
                // "1:100" and FBNeuDN is 0.1. A length of 0 gives slope 0, which makes the ratio
                // infinite.
                rowHaltung[EGipsLaengsschnittColumns.Rauhigkeit.ToString()] = this.CalcGefaelle(sohlhoeheOben, sohlhoeheUnten, laenge);
                double delta = this.CalcGefaelle(sohlhoeheOben, sohlhoeheUnten, laenge);
                rowHaltung[EGipsLaengsschnittColumns.FBNeuStrasse.ToString()] = "1:" + (1 / delta * 100).ToString("0");
                rowHaltung[EGipsLaengsschnittColumns.FBNeuDN.ToString()] = this.CalcGefaelle(sohlhoeheOben, sohlhoeheUnten, laenge) / 10;
                rowHaltung[EGipsLaengsschnittColumns.GeschwindigkeitVollfuellung.ToString()] = DBNull.Value;
                rowHaltung[EGipsLaengsschnittColumns.AbflussVollfuellung.ToString()] = DBNull.Value;
                rowHaltung[EGipsLaengsschnittColumns.Wanddicke.ToString()] = DBNull.Value;
                rowHaltung[EGipsLaengsschnittColumns.Geschwindigkeit_trocken.ToString()] = DBNull.Value;
                rowHaltung[EGipsLaengsschnittColumns.Abfluss_trocken.ToString()] = DBNull.Value;
                rowHaltung[EGipsLaengsschnittColumns.FBNeuPlan.ToString()] = "";
                rowHaltung[EGipsLaengsschnittColumns.UeberdeckungVon.ToString()] = DBNull.Value;
                rowHaltung[EGipsLaengsschnittColumns.UeberdeckungNach.ToString()] = DBNull.Value;

                rowHaltung[EGipsLaengsschnittColumns.RohrscheitelInnenVon.ToString()] = DBNull.Value;
                rowHaltung[EGipsLaengsschnittColumns.RohrscheitelInnenNach.ToString()] = DBNull.Value;

                rowHaltung[EGipsLaengsschnittColumns.RohroberkanteAussenVon.ToString()] = DBNull.Value;
                rowHaltung[EGipsLaengsschnittColumns.RohroberkanteAussenNach.ToString()] = DBNull.Value;
            }

            // Written after both branches: metres for pipes, Geometrie1 for other profiled edges
            // and 1.0 for all remaining edges.
            rowHaltung[EGipsLaengsschnittColumns.Profilhoehe.ToString()] = profilhoehe;

            rowHaltung[EGipsLaengsschnittColumns.MitFliessrichtung.ToString()] = mitFliessRichtung;

            // Edge colours follow the same rules as nodes and connections; GetColorValues explains
            // how the three values are chosen.
            GetColorValues(kante, this._lsConfiguration, out var colorIndex, out var color, out var farbeSchraff);
            SetRowColorValues(rowHaltung, colorIndex, color, farbeSchraff);

            // GetRohrSohle is called with the flag and with its negation, so RohrSohleVon and
            // RohrSohleNach follow the same end order as the other swapped columns.
            rowHaltung[EGipsLaengsschnittColumns.RohrSohleVon.ToString()] = kante.GetRohrSohle(mitFliessRichtung);
            rowHaltung[EGipsLaengsschnittColumns.RohrSohleNach.ToString()] = kante.GetRohrSohle(!mitFliessRichtung);

            // The row is added only at the very end. If any step above throws, tblHaltungen does
            // not receive it.
            ds.Tables[EGipsLaengsschnittTables.tblHaltungen.ToString()].Rows.Add(rowHaltung);
        }

        /// <summary>
        /// Writes one tblKanaele row per node at its section distance. It also widens the height
        /// range and stores plan coordinates of the node and of the points toward its path
        /// neighbours. letzterKnoten and naechsterKnoten are null at the path ends.
        /// </summary>
        private void ReadKnoten(DataSet ds, KnotenDO knoten, KnotenDO letzterKnoten,
                                KnotenDO naechsterKnoten, double entfernung)
        {
            // A missing bottom or ground height stops the whole read with
            // GipsLaengsschnittStammdatenException, which names the node and the missing value.
            // Rows added before that point stay in the DataSet that ReadData has already stored in
            // the dataset field.
            if (!knoten.Sohlhoehe0.HasValue)
            {
                throw new GipsLaengsschnittStammdatenException(knoten.Name, Evdania.Gips.Properties.Resources.Sohlhoehe);
            }
            double sohlhoehe = knoten.Sohlhoehe;

            if (!knoten.Gelaendehoehe0.HasValue)
            {
                throw new GipsLaengsschnittStammdatenException(knoten.Name, Evdania.Gips.Properties.Resources.Gelaendehoehe);
            }
            double gelaendehoehe = knoten.Gelaendehoehe;

            // Example: nodes with bottoms 97.2 and 96.8 and ground heights 101.0 and 100.5 leave
            // yMin at 96.8 and yMax at 101.0. The range is widened before the cover-height check
            // below can throw.
            this.yMin = Math.Min(sohlhoehe, yMin);
            this.yMax = Math.Max(gelaendehoehe, yMax);

            DataRow rowKnoten = ds.Tables[EGipsLaengsschnittTables.tblKanaele.ToString()].NewRow();

            rowKnoten[0] = knoten.Id;
            rowKnoten[1] = knoten.Name;
            rowKnoten[2] = knoten.GipsNo;
            rowKnoten[3] = entfernung;
            rowKnoten[EGipsLaengsschnittColumns.Gelaendehoehe.ToString()] = gelaendehoehe;

            // Only SchachtDO nodes must have a cover height, and for them both cover columns get
            // Deckelhoehe. All other nodes use the ground height in both columns.
            if (knoten is SchachtDO)
            {
                SchachtDO schacht = knoten as SchachtDO;
                rowKnoten[EGipsLaengsschnittColumns.DruckdichterDeckel.ToString()] = schacht.DruckdichterDeckel;

                if (!schacht.Deckelhoehe0.HasValue)
                {
                    throw new GipsLaengsschnittStammdatenException(knoten.Name, Evdania.Gips.Properties.Resources.Deckelhoehe);
                }

                double deckelHoehe = schacht.Deckelhoehe;
                rowKnoten[EGipsLaengsschnittColumns.Deckelhoehe.ToString()] = deckelHoehe;
                rowKnoten[EGipsLaengsschnittColumns.AbstandurkanteZurKanalDecke.ToString()] = deckelHoehe;
            }
            else
            {
                rowKnoten[EGipsLaengsschnittColumns.Deckelhoehe.ToString()] = gelaendehoehe;
                rowKnoten[EGipsLaengsschnittColumns.AbstandurkanteZurKanalDecke.ToString()] = gelaendehoehe;
            }
            rowKnoten[EGipsLaengsschnittColumns.Sohlhoehe.ToString()] = sohlhoehe;

            rowKnoten[EGipsLaengsschnittColumns.Einbautiefe.ToString()] = knoten.Einbautiefe;

            // Optional depth and diameter values are written as DBNull when they are absent.
            var einbautiefeDeckel = knoten.GetEinbautiefeDeckel();
            if (einbautiefeDeckel.HasValue)
                rowKnoten[EGipsLaengsschnittColumns.EinbautiefeDeckel.ToString()] = einbautiefeDeckel.Value;
            else
                rowKnoten[EGipsLaengsschnittColumns.EinbautiefeDeckel.ToString()] = DBNull.Value;

            var schachtDurchmesser = GetSchachtDurchmesser(knoten);
            if (schachtDurchmesser.HasValue)
                rowKnoten[EGipsLaengsschnittColumns.Bildschachtdurchmesser.ToString()] = schachtDurchmesser.Value;
            else
                rowKnoten[EGipsLaengsschnittColumns.Bildschachtdurchmesser.ToString()] = DBNull.Value;

            rowKnoten[EGipsLaengsschnittColumns.XPosition.ToString()] = knoten.XKoordinate;
            rowKnoten[EGipsLaengsschnittColumns.YPosition.ToString()] = knoten.YKoordinate;

            // Finds the edge that joins this node and the previous path node, in either
            // orientation. When none is found, for example at the first node, the KanteOben
            // columns stay empty.
            KanteDO kanteOben = knoten.ListRefs.OfType<KanteDO>().FirstOrDefault(kante => 
                                        kante.SchachtUntenRef == knoten && kante.SchachtObenRef == letzterKnoten ||
                                        kante.SchachtUntenRef == letzterKnoten && kante.SchachtObenRef == knoten);
            if (kanteOben != null)
            {
                // For a kinked edge with more than two points, the direction point is the
                // coordinate GetNTeKoordinateFromSchacht returns for index 1 from this node.
                // Otherwise it is the neighbour node itself, so a straight edge to a previous node
                // at (10, 20) writes 10 and 20.
                if (kanteOben.IsHaltungMitKnick && kanteOben.Geometry != null && kanteOben.Geometry.Coordinates.Length > 2)
                {
                    rowKnoten[EGipsLaengsschnittColumns.XPositionKanteOben.ToString()] =
                        kanteOben.GetNTeKoordinateFromSchacht(knoten, 1).X;
                    rowKnoten[EGipsLaengsschnittColumns.YPositionKanteOben.ToString()] =
                        kanteOben.GetNTeKoordinateFromSchacht(knoten, 1).Y;
                }
                else
                {
                    rowKnoten[EGipsLaengsschnittColumns.XPositionKanteOben.ToString()] = letzterKnoten.XKoordinate;
                    rowKnoten[EGipsLaengsschnittColumns.YPositionKanteOben.ToString()] = letzterKnoten.YKoordinate;
                }
            }

            // Same lookup for the edge toward the next path node. The KanteUnten columns stay
            // empty at the last node or when no joining edge exists.
            KanteDO kanteUnten = knoten.ListRefs.OfType<KanteDO>().FirstOrDefault(kante => 
                                        kante.SchachtUntenRef == knoten && kante.SchachtObenRef == naechsterKnoten ||
                                        kante.SchachtUntenRef == naechsterKnoten && kante.SchachtObenRef == knoten);
            if (kanteUnten != null)
            {
                if (kanteUnten.IsHaltungMitKnick && kanteUnten.Geometry != null && kanteUnten.Geometry.Coordinates.Length > 2)
                {
                    rowKnoten[EGipsLaengsschnittColumns.XPositionKanteUnten.ToString()] = kanteUnten.GetNTeKoordinateFromSchacht(knoten, 1).X;
                    rowKnoten[EGipsLaengsschnittColumns.YPositionKanteUnten.ToString()] = kanteUnten.GetNTeKoordinateFromSchacht(knoten, 1).Y;
                }
                else
                {
                    rowKnoten[EGipsLaengsschnittColumns.XPositionKanteUnten.ToString()] = naechsterKnoten.XKoordinate;
                    rowKnoten[EGipsLaengsschnittColumns.YPositionKanteUnten.ToString()] = naechsterKnoten.YKoordinate;
                }
            }

            // Node colours come from the node or its configuration, depending on UseColoringNodes.
            GetColorValues(knoten, this._lsConfiguration, out var colorIndex, out var color, out var farbeSchraff);
            SetRowColorValues(rowKnoten, colorIndex, color, farbeSchraff);

            ds.Tables[EGipsLaengsschnittTables.tblKanaele.ToString()].Rows.Add(rowKnoten);
        }


        /// <summary>
        /// Adds a tblAnschluesse row for each pipe that crosses the given path pipe. It runs only
        /// when a crossing finder exists and the finder reports crossings.
        /// </summary>
        private void ReadKreuzendeHaltungen(DataSet ds, RohrDO kante, bool fliessrichtung)
        {
            if (this.crossingKantenFinder == null)
            {
                return;
            }

            var crossingInfos = new List<GipsCrossingKantenFinder.CrossingInfo>();
            // The finder receives the same length that advanced the section and fills
            // crossingInfos. When it returns false, no crossing rows are written.
            if (!crossingKantenFinder.FindCrossings(kante, this.GetKanteLength(kante), crossingInfos))
            {
                return;
            }

            foreach (var crossingInfo in crossingInfos)
            {
                // Each crossing edge is loaded by LaengsschnittHaltungId. Only those that are
                // RohrDO are written, and any other result of the lookup is skipped.
                RohrDO crossingRohr = this.evdaniaSytem.GetById<KanteDO>(crossingInfo.LaengsschnittHaltungId) as RohrDO;
                if (crossingRohr != null)
                {
                    double entfernung = crossingInfo.LaengeBisSchnittpunkt;
                    // Against the path direction, the distance is measured from the other end of
                    // the geometry. With a geometry length of 60 and a crossing at 15, the row
                    // gets 45.
                    if (!fliessrichtung)
                    {
                        entfernung = kante.Geometry.Length - entfernung;
                    }

                    double rohrSohle = crossingInfo.HoeheBeiSchnittpunkt;


                    // The row's Refid is the path pipe's id and it has no plan position.
                    // Kantenentfernung is the distance within that pipe, not along the whole
                    // section, and HoeheBeiSchnittpunkt becomes its bottom height.
                    ReadHaltung(ds, crossingRohr, kante.Id, rohrSohle, null, null, entfernung);
                }

            }
        }

        /// <summary>
        /// Writes a tblAnschluesse row for every pipe at this node that is not part of the main
        /// path. Each row holds its bottom height and a plan point toward its other end, so the
        /// view can show side connections at the node.
        /// </summary>
        private void ReadAnschluesse(DataSet ds, KnotenDO knoten)
        {
            foreach (var kante in knoten.ListRefs.OfType<KanteDO>())
            {
                // The check always uses lsDefinition, even while the background path is being
                // read.
                if (lsDefinition.Kantenliste.Contains(kante.Name))
                {
                    continue;
                }

                KnotenDO andererKnoten = null;
                bool mitFliessrichtung = false;

                // The flag is true when this node is the edge's upper shaft. An edge that has the
                // node at neither end gets no other node and is skipped below.
                if (kante.SchachtObenRef == knoten)
                {
                    mitFliessrichtung = true;
                    andererKnoten = kante.SchachtUntenRef;
                }
                else if (kante.SchachtUntenRef == knoten)
                {
                    andererKnoten = kante.SchachtObenRef;
                }

                double? anderenKnotenX = andererKnoten?.XKoordinate;
                double? anderenKnotenY = andererKnoten?.YKoordinate;
                if (andererKnoten != null)
                {
                    // A kinked edge points toward its first interior coordinate from this node
                    // instead of toward the far node, as in ReadKnoten.
                    if (kante.IsHaltungMitKnick && 
                        kante.Geometry != null && 
                        kante.Geometry.Coordinates.Length > 2)
                    {
                        Coordinate pkt1 = kante.GetNTeKoordinateFromSchacht(knoten, 1);
                        anderenKnotenX = pkt1.X;
                        anderenKnotenY = pkt1.Y;
                    }

                    // Only pipes become connection rows; other edge kinds at the node are ignored.
                    if (kante is RohrDO)
                    {
                        ReadHaltung(ds, (RohrDO)kante, knoten.Id,
                            ((KanteDO)kante).GetRohrSohle(mitFliessrichtung),
                            anderenKnotenX, anderenKnotenY, null);
                    }
                }
            }
        }

        /// <summary>
        /// Fills one tblAnschluesse row for a pipe. It serves both ReadAnschluesse, which passes a
        /// plan position and no distance, and ReadKreuzendeHaltungen, which passes a distance and
        /// no position. A null argument is stored as DBNull.
        /// </summary>
        private void ReadHaltung(DataSet ds, RohrDO rohr, int refid, double rohrsohle, double? xPos, double? yPos, double? entfernung)
        {
            DataRow rowHaltung = ds.Tables[EGipsLaengsschnittTables.tblAnschluesse.ToString()].NewRow();
            rowHaltung[EGipsLaengsschnittColumns.Id.ToString()] = rohr.Id;
            rowHaltung[EGipsLaengsschnittColumns.Element.ToString()] = rohr.Name;
            rowHaltung[EGipsLaengsschnittColumns.Nr.ToString()] = rohr.GipsNo;
            double profilhoehe = 0;
            string profilbreite = "-";
            // Profilhoehe is stored in millimetres here, unlike tblHaltungen, and defaults to 0.
            // The variable profilbreite ends up holding the profile abbreviation, which goes into
            // ProfiltypKuerzel.
            if (((KanteProfilDO)rohr).GetProfilHoeheMM().HasValue)
            {
                profilhoehe = ((KanteProfilDO)rohr).GetProfilHoeheMM().Value;
            }
            profilbreite = KanteProfilDO.ProfilKuerzel(((KanteProfilDO)rohr).Profiltyp, true);
            rowHaltung[EGipsLaengsschnittColumns.ProfiltypKuerzel.ToString()] = profilbreite;
            rowHaltung[EGipsLaengsschnittColumns.Profilhoehe.ToString()] = profilhoehe;
            // Profilbreite is first taken from GetProfilBreite. When an outer width exists, it is
            // replaced by AussenmassBreite / 1000, so 500 becomes 0.5.
            if (((KanteProfilDO)rohr).GetProfilBreite().HasValue)
            {
                rowHaltung[EGipsLaengsschnittColumns.Profilbreite.ToString()] = ((KanteProfilDO)rohr).GetProfilBreite().Value;
            }

            if (rohr.AussenmassBreite.HasValue)
            {
                rowHaltung[EGipsLaengsschnittColumns.Profilbreite.ToString()] = rohr.AussenmassBreite.Value / 1000;
            }
            rowHaltung[EGipsLaengsschnittColumns.Sohlhoehe.ToString()] = rohrsohle;
            if (xPos.HasValue)
            {
                rowHaltung[EGipsLaengsschnittColumns.XPosition.ToString()] = xPos.Value;
            }
            else
            {
                rowHaltung[EGipsLaengsschnittColumns.XPosition.ToString()] = DBNull.Value;
            }

            if (yPos.HasValue)
            {
                rowHaltung[EGipsLaengsschnittColumns.YPosition.ToString()] = yPos.Value;
            }
            else
            {
                rowHaltung[EGipsLaengsschnittColumns.YPosition.ToString()] = DBNull.Value;
            }

            if (entfernung.HasValue)
            {
                rowHaltung[EGipsLaengsschnittColumns.Kantenentfernung.ToString()] = entfernung.Value;
            }
            else
            {
                rowHaltung[EGipsLaengsschnittColumns.Kantenentfernung.ToString()] = DBNull.Value;
            }
            rowHaltung[EGipsLaengsschnittColumns.Refid.ToString()] = refid;

            short? colorIndex;
            int? color;
            short? farbeSchraff;
            // Connection rows are coloured as pipes, so UseColoringPipes and the regulator
            // exclusion in GetColorValues apply.
            GetColorValues(rohr, this._lsConfiguration, out colorIndex, out color, out farbeSchraff);
            SetRowColorValues(rowHaltung, colorIndex, color, farbeSchraff);

            ds.Tables[EGipsLaengsschnittTables.tblAnschluesse.ToString()].Rows.Add(rowHaltung);
        }

        /// <summary>
        /// Result tables are read only when run assignments exist and a viewer manager was passed.
        /// They go into the main DataSet only, never the background one.
        /// </summary>
        private void ReadResultData()
        {
            if (this.dictRechenlaufZuordnungen == null || this._viewerManager == null)
            {
                return;
            }

            this.CreateResultTables();

            // ReadRohrResults runs first and is the only one that fills tblTrockenResults. The
            // other three append to tblWasserstaende, each for runs with one GanglinienTyp value:
            // 2, 1 and 0 in call order.
            this.ReadRohrResults();
            this.ReadTrocken();
            this.ReadWasserstaende();
            this.ReadWasserstaendeUndTrocken();
        }

        /// <summary>
        /// Adds the result tables to the dataset field, so ReadData must have created it first.
        /// CalcKumulT matches edges through the Element and IdRechenlauf columns of
        /// tblTrockenResults.
        /// </summary>
        private void CreateResultTables()
        {
            DataTable table = new DataTable(EGipsLaengsschnittTables.tblWasserstaende.ToString());
            table.Columns.Add(EGipsLaengsschnittColumns.Id.ToString(), typeof(Int32));
            table.Columns.Add(EGipsLaengsschnittColumns.IdRechenlauf.ToString(), typeof(Int32));
            table.Columns.Add(EGipsLaengsschnittColumns.WasserstandOben.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.WasserstandUnten.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.WasserstandRelativOben.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.WasserstandRelativUnten.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Element.ToString(), typeof(string));
            table.Columns.Add(EGipsLaengsschnittColumns.TrockenRelativOben.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.TrockenRelativUnten.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.TrockenWasserstandOben.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.TrockenWasserstandUnten.ToString(), typeof(Double));
            this.dataset.Tables.Add(table);

            table = new DataTable(EGipsLaengsschnittTables.tblTrockenResults.ToString());
            table.Columns.Add(EGipsLaengsschnittColumns.Id.ToString(), typeof(Int32));
            table.Columns.Add(EGipsLaengsschnittColumns.IdRechenlauf.ToString(), typeof(Int32));
            table.Columns.Add(EGipsLaengsschnittColumns.Geschwindigkeit.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Abfluss.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Geschwindigkeit_trocken.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Abfluss_trocken.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Element.ToString(), typeof(string));
            table.Columns.Add(EGipsLaengsschnittColumns.Abfluss_KumuliertSim.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Abfluss_KumuliertTrocken.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Fliesszeit.ToString(), typeof(Double));
            table.Columns.Add(EGipsLaengsschnittColumns.Fliesszeit_trocken.ToString(), typeof(Double));
            this.dataset.Tables.Add(table);
        }

        /// <summary>
        /// Queries the maximum results joined to the dry-weather view by edge name. The left join
        /// keeps edges without dry-weather rows; their trocken columns come back as NULL and are
        /// reported by the row callback. Only runs with GanglinienTyp 2 are queried.
        /// </summary>
        private void ReadTrocken()
        {
            string sqlStatement = @"select id, lau.wasserstandoben, lau.wasserstandunten,
                                            lau.relativoben, lau.relativunten,  lau.kante,
                                                twh.relativoben, twh.relativunten, twh.wasserstandoben, 
                                                twh.wasserstandunten " +
                                        "from lau_max_el lau " +
                                         "left join TROCKENWETTERWERTHALTUNGEN_EXT2 twh on twh.name = lau.kante " +
                                        "where kante in (" + CreateSQLInString(this.lsDefinition.Kantenliste) + ")";

            // Each batch resets the shared run id and the list of processed runs before the reader
            // starts, so SetRechenlauf assigns ids from scratch for this batch.
            this.rechenlauf = 0;
            List<GipsRechenlaufDO> rechenlaeufe = this.GetRechenlauefe();
            LaengsschnittResultDBReader dbReader = new LaengsschnittResultDBReader(this.dataset.Tables[EGipsLaengsschnittTables.tblWasserstaende.ToString()]);
            this._keysAlreadyProcessed = new List<GipsRechenlaufDO>();
            // The reader calls SetRechenlauf with a run name before each query and the row
            // callback with each result row. The callback adds the row to the table itself.
            dbReader.onRowRead += this.ReadTrocken;
            dbReader.beforeQueryTable += this.SetRechenlauf;
            dbReader.ExecuteQueries(
                rechenlaeufe.Where(r => r.GanglinienTyp == 2).Select(r => r.Rechenlauf).ToList(),
                sqlStatement);
        }

        /// <summary>
        /// Runs the same query as ReadTrocken for runs with GanglinienTyp 0. Its callback also
        /// stores the maximum water levels.
        /// </summary>
        private void ReadWasserstaendeUndTrocken()
        {
            string sqlStatement = @"select id, lau.wasserstandoben, lau.wasserstandunten,
                                            lau.relativoben, lau.relativunten,  lau.kante,
                                                twh.relativoben, twh.relativunten, twh.wasserstandoben,
                                                twh.wasserstandunten " +
                                        "from lau_max_el lau " +
                                         "left join TROCKENWETTERWERTHALTUNGEN_EXT2 twh on twh.name = lau.kante " +
                                        "where kante in (" + CreateSQLInString(this.lsDefinition.Kantenliste) + ")";

            this.rechenlauf = 0;
            List<GipsRechenlaufDO> rechenlaeufe = this.GetRechenlauefe();
            LaengsschnittResultDBReader dbReader = new LaengsschnittResultDBReader(this.dataset.Tables[EGipsLaengsschnittTables.tblWasserstaende.ToString()]);
            this._keysAlreadyProcessed = new List<GipsRechenlaufDO>();
            dbReader.onRowRead += this.ReadWasserstandUndTrocken;
            dbReader.beforeQueryTable += this.SetRechenlauf;
            dbReader.ExecuteQueries(
                rechenlaeufe.Where(r => r.GanglinienTyp == 0)
                .Select(r => r.Rechenlauf).ToList(),
                sqlStatement);
        }

        /// <summary>
        /// Reads only the maximum water levels, without the dry-weather join, for runs with
        /// GanglinienTyp 1.
        /// </summary>
        private void ReadWasserstaende()
        {
            string sqlStatement = @"select id, lau.wasserstandoben, lau.wasserstandunten,
                                           lau.relativoben, lau.relativunten,  lau.kante from lau_max_el lau " +
                                        "where kante in (" + CreateSQLInString(this.lsDefinition.Kantenliste) + ")";

            this.rechenlauf = 0;
            List<GipsRechenlaufDO> rechenlaeufe = this.GetRechenlauefe();
            LaengsschnittResultDBReader dbReader = new LaengsschnittResultDBReader(this.dataset.Tables[EGipsLaengsschnittTables.tblWasserstaende.ToString()]);
            this._keysAlreadyProcessed = new List<GipsRechenlaufDO>();
            dbReader.onRowRead += this.ReadWasserstand;
            dbReader.beforeQueryTable += this.SetRechenlauf;
            dbReader.ExecuteQueries(
                rechenlaeufe.Where(r => r.GanglinienTyp == 1)
                    .Select(r => r.Rechenlauf).ToList(),
                sqlStatement);
        }

        /// <summary>
        /// Joins the maximum results to a union of every edge table. Pumps, weirs, gates and
        /// outlets contribute 0 for length and velocities. The flow time is length divided by
        /// velocity, and NULLIF with COALESCE turns a zero velocity into 0: Laenge 50 at velocity 2
        /// gives 25.
        /// </summary>
        private void ReadRohrResults()
        {
            string sqlStatement = @"SELECT Kanten.Id, Kanten.Name, LAU_MAX_EL.Geschwindigkeit GeschwindigkeitMax, " + Environment.NewLine +
                                     "LAU_MAX_EL.Durchfluss DurchflussMax, Kanten.GeschwindigkeitTrocken GeschwindigkeitTrocken, " + Environment.NewLine +
                                     "Kanten.DurchflussTrocken DurchflussTrocken, " + Environment.NewLine +
                                     "COALESCE(Kanten.Laenge / nullif(Kanten.GESCHWINDIGKEITVOLLFUELLUNG, 0), 0) FliesszeitVoll, " + Environment.NewLine +
                                     "COALESCE(Kanten.Laenge / nullif(Kanten.GESCHWINDIGKEITTROCKEN, 0), 0) FliesszeitTrocken " +
                                     "FROM LAU_MAX_EL JOIN (SELECT Id, Name, Laenge Laenge, DurchflussTrocken, GeschwindigkeitTrocken GeschwindigkeitTrocken, "+Environment.NewLine +
                                          "GeschwindigkeitVollfuellung GeschwindigkeitVollfuellung  FROM Rohr "+ Environment.NewLine +
                                     "UNION SELECT Id, Name, Laenge Laenge, DurchflussTrocken, GeschwindigkeitTrocken GeschwindigkeitTrocken, "+ Environment.NewLine +
                                          "GeschwindigkeitVollfuellung GeschwindigkeitVollfuellung  FROM QRegler "+ Environment.NewLine +
                                     "UNION SELECT Id, Name, Laenge Laenge, DurchflussTrocken, GeschwindigkeitTrocken GeschwindigkeitTrocken, "+ Environment.NewLine +
                                          "GeschwindigkeitVollfuellung GeschwindigkeitVollfuellung  FROM HRegler "+ Environment.NewLine +
                                     "UNION SELECT Id, Name, 0 Laenge, DurchflussTrocken, 0 GeschwindigkeitTrocken, 0 GeschwindigkeitVollfuellung  FROM Pumpe "+ Environment.NewLine +
                                     "UNION SELECT Id, Name, 0 Laenge, DurchflussTrocken, 0 GeschwindigkeitTrocken, 0 GeschwindigkeitVollfuellung "+ Environment.NewLine +
                                          "FROM Wehr "+ Environment.NewLine +
                                     "UNION SELECT Id, Name, 0 Laenge, DurchflussTrocken, 0 GeschwindigkeitTrocken, 0 GeschwindigkeitVollfuellung  FROM Schieber "+ Environment.NewLine +
                                     "UNION SELECT Id, Name, 0 Laenge, DurchflussTrocken, 0 GeschwindigkeitTrocken, 0 GeschwindigkeitVollfuellung  FROM GrundSeitenauslass) Kanten "+ Environment.NewLine +
                                     "ON Kanten.Name = LAU_MAX_EL.Kante WHERE Kanten.Name IN (" + CreateSQLInString(this.lsDefinition.Kantenliste) + ")";

            this.rechenlauf = 0;
            List<GipsRechenlaufDO> rechenlaeufe = this.GetRechenlauefe();
            LaengsschnittResultDBReader dbReader = new LaengsschnittResultDBReader(this.dataset.Tables[EGipsLaengsschnittTables.tblTrockenResults.ToString()]);
            this._keysAlreadyProcessed = new List<GipsRechenlaufDO>();
            dbReader.onRowRead += this.ReadRohrResult;
            dbReader.beforeQueryTable += this.SetRechenlauf;
            // After each run's query, CalcKumulT adds the cumulative flow times for the rows of
            // that run.
            dbReader.aftereQueryTable += this.CalcKumulT;
            // This batch queries every run, whatever its GanglinienTyp.
            dbReader.ExecuteQueries(rechenlaeufe.Select(r => r.Rechenlauf).ToList(), sqlStatement);
        }

        /// <summary>
        /// Sums the absolute flow times along the section in Kantenliste order, not in row order.
        /// Only rows of the current rechenlauf are touched, found by comparing their IdRechenlauf
        /// text with the run id. Example: edges K1 and K2 with Fliesszeit 10 and -5 receive
        /// cumulative values 10 and 15.
        /// </summary>
        private void CalcKumulT(DataTable targetTable)
        {
            double sumFliesszeitSim = 0.0;
            double sumFliesszeitTrocken = 0.0;

            foreach (string kante in this.lsDefinition.Kantenliste)
            {
                foreach (DataRow row in targetTable.Rows)
                {
                    String rowRechenlauf = null;
                    RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.IdRechenlauf.ToString(), ref rowRechenlauf);
                    if (rowRechenlauf != rechenlauf.ToString())
                    {
                        continue;
                    }

                    String rowKante = "";
                    RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Element.ToString(), ref rowKante);
                    if (kante != rowKante)
                    {
                        continue;
                    }

                    double fliesszeitSim = 0.0, fliesszeitTrocken = 0.0;
                    RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Fliesszeit.ToString(), ref fliesszeitSim);

                    RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Fliesszeit_trocken.ToString(), ref fliesszeitTrocken);

                    sumFliesszeitSim += Math.Abs(fliesszeitSim);
                    // kum_T länge wird hier bestimmt
                    // hier erfolgt eine aufsumierung --> in der Spalte EGipsLaengsschnittColumns.Abfluss_KumuliertSim
                    // werden alle absoluten (Math.Abs) Fliesszeiten aufsummiert
                    RowAccessor.WriteValue(row, EGipsLaengsschnittColumns.Abfluss_KumuliertSim.ToString(), sumFliesszeitSim);
                    sumFliesszeitTrocken += Math.Abs(fliesszeitTrocken);
                    RowAccessor.WriteValue(row, EGipsLaengsschnittColumns.Abfluss_KumuliertTrocken.ToString(), sumFliesszeitTrocken);
                }
            }
        }

        /// <summary>
        /// Gives the shared run id the value of the first run with this name that has not been
        /// handled in the current batch. Example: two runs named "R" with ids 1 and 2 give 1 at the
        /// first query of "R" and 2 at the second. When all matching runs are already handled,
        /// rechenlauf keeps its previous value.
        /// </summary>
        private void SetRechenlauf(string fileName)
        {
            GipsRechenlaufDO[] keys = this.dictRechenlaufZuordnungen.Keys.Where(k => k.Rechenlauf == fileName).ToArray();
            for (int i = 0; i < keys.Count(); i++)
            {
                if (!this._keysAlreadyProcessed.Contains(keys[i]))
                {
                    this._keysAlreadyProcessed.Add(keys[i]);
                    this.rechenlauf = this.dictRechenlaufZuordnungen[keys[i]];
                    return;
                }
            }
        }

        private List<GipsRechenlaufDO> GetRechenlauefe()
        {
            return this.dictRechenlaufZuordnungen.Select(kvp => kvp.Key).ToList();
        }

        /// <summary>
        /// Column indexes follow the ReadRohrResults select list: 0 Id, 1 Name, 2 and 3 maximum
        /// velocity and flow, 4 and 5 dry-weather velocity and flow, 6 and 7 flow times. Any read
        /// error, such as a NULL value in a GetDouble call, is traced, and the row is dropped
        /// because Rows.Add is inside the try.
        /// </summary>
        private void ReadRohrResult(DbDataReader reader, DataRow target)
        {
            try
            {
                target[EGipsLaengsschnittColumns.Id.ToString()] = reader.GetInt32(0);
                target[EGipsLaengsschnittColumns.Element.ToString()] = reader.GetString(1);
                target[EGipsLaengsschnittColumns.IdRechenlauf.ToString()] = this.rechenlauf;
                target[EGipsLaengsschnittColumns.Geschwindigkeit.ToString()] = reader.GetDouble(2);
                target[EGipsLaengsschnittColumns.Abfluss.ToString()] = reader.GetDouble(3);

                target[EGipsLaengsschnittColumns.Geschwindigkeit_trocken.ToString()] = reader.GetDouble(4);
                target[EGipsLaengsschnittColumns.Abfluss_trocken.ToString()] = reader.GetDouble(5);
                target[EGipsLaengsschnittColumns.Fliesszeit.ToString()] = reader.GetDouble(6);
                target[EGipsLaengsschnittColumns.Fliesszeit_trocken.ToString()] = reader.GetDouble(7);

                this.dataset.Tables[EGipsLaengsschnittTables.tblTrockenResults.ToString()].Rows.Add(target);
            }
            catch (Exception ex)
            {
                OutputHelper.TraceError("ReadResultRohrRow", ex.Message);
            }

        }

        /// <summary>
        /// Stores only the id, run, element and the four dry-weather values, at indexes 6 to 9 of
        /// the ReadTrocken query. A missing dry-weather value leaves its column empty and is logged
        /// as information, but the row is still added.
        /// </summary>
        private void ReadTrocken(DbDataReader reader, DataRow target)
        {

            // [id, tk_relativ_oben, tk_relativ_unten, tk_wasser_oben, tk_wasser_unten]

            bool ergebnisFehlt = false;
            string name = "";
            try
            {
                target[EGipsLaengsschnittColumns.Id.ToString()] = reader.GetInt32(0);
                target[EGipsLaengsschnittColumns.IdRechenlauf.ToString()] = this.rechenlauf;
                target[EGipsLaengsschnittColumns.Element.ToString()] = reader.GetString(5);
                name = (string)target[EGipsLaengsschnittColumns.Element.ToString()];
                if (!reader.IsDBNull(6))
                {
                    target[EGipsLaengsschnittColumns.TrockenRelativOben.ToString()] = reader.GetDouble(6);
                }
                else
                {
                    ergebnisFehlt = true;
                }
                if (!reader.IsDBNull(7))
                {
                    target[EGipsLaengsschnittColumns.TrockenRelativUnten.ToString()] = reader.GetDouble(7);
                }
                else
                {
                    ergebnisFehlt = true;
                }

                if (!reader.IsDBNull(8))
                {
                    target[EGipsLaengsschnittColumns.TrockenWasserstandOben.ToString()] = reader.GetDouble(8);
                }
                else
                {
                    ergebnisFehlt = true;
                }

                if (!reader.IsDBNull(9))
                {
                    target[EGipsLaengsschnittColumns.TrockenWasserstandUnten.ToString()] = reader.GetDouble(9);
                }
                else
                {
                    ergebnisFehlt = true;
                }

                this.dataset.Tables[EGipsLaengsschnittTables.tblWasserstaende.ToString()].Rows.Add(target);
            }
            catch (Exception ex)
            {
                OutputHelper.TraceError("ReadResultSchachtRow", ex.Message);
            }
            finally
            {
                // This runs even after an exception, so one element can be traced both as an error
                // and as missing dry-weather results.
                if (ergebnisFehlt)
                {
                    OutputHelper.TraceInfo("ReadResultSchachtRow", String.Format("Trockenwetterergebnisse für Element {0} in Rechenlauf {1} nicht verfügbar. Ggf. Views regenerieren?", name, rechenlauf));
                }
            }
        }

        /// <summary>
        /// The water levels at indexes 1 to 4 are read without a NULL check, so a NULL there throws
        /// and the row is not added. Missing dry-weather values only leave their columns empty and
        /// trigger the information message.
        /// </summary>
        private void ReadWasserstandUndTrocken(DbDataReader reader, DataRow target)
        {
            // [id, tk_relativ_oben, tk_relativ_unten, tk_wasser_oben, tk_wasser_unten]
            bool ergebnisFehlt = false;
            string name = "";
            try
            {
                target[EGipsLaengsschnittColumns.Id.ToString()] = reader.GetInt32(0);
                target[EGipsLaengsschnittColumns.IdRechenlauf.ToString()] = this.rechenlauf;
                target[EGipsLaengsschnittColumns.WasserstandOben.ToString()] = reader.GetDouble(1);
                target[EGipsLaengsschnittColumns.WasserstandUnten.ToString()] = reader.GetDouble(2);
                target[EGipsLaengsschnittColumns.WasserstandRelativOben.ToString()] = reader.GetDouble(3);
                target[EGipsLaengsschnittColumns.WasserstandRelativUnten.ToString()] = reader.GetDouble(4);
                target[EGipsLaengsschnittColumns.Element.ToString()] = reader.GetString(5);
                name = (string) target[EGipsLaengsschnittColumns.Element.ToString()];
                if (!reader.IsDBNull(6))
                {
                    target[EGipsLaengsschnittColumns.TrockenRelativOben.ToString()] = reader.GetDouble(6);
                }
                else
                {
                    ergebnisFehlt = true;
                }
                if (!reader.IsDBNull(7))
                {
                    target[EGipsLaengsschnittColumns.TrockenRelativUnten.ToString()] = reader.GetDouble(7);
                }
                else
                {
                    ergebnisFehlt = true;
                }

                if (!reader.IsDBNull(8))
                {
                    target[EGipsLaengsschnittColumns.TrockenWasserstandOben.ToString()] = reader.GetDouble(8);
                }
                else
                {
                    ergebnisFehlt = true;
                }

                if (!reader.IsDBNull(9))
                {
                    target[EGipsLaengsschnittColumns.TrockenWasserstandUnten.ToString()] = reader.GetDouble(9);
                }
                else
                {
                    ergebnisFehlt = true;
                }

                this.dataset.Tables[EGipsLaengsschnittTables.tblWasserstaende.ToString()].Rows.Add(target);
            }
            catch (Exception ex)
            {
                OutputHelper.TraceError("ReadResultSchachtRow", ex.Message);
            }
            finally
            {
                if (ergebnisFehlt)
                {
                    OutputHelper.TraceInfo("ReadResultSchachtRow", String.Format("Trockenwetterergebnisse für Element {0} in Rechenlauf {1} nicht verfügbar. Ggf. Views regenerieren?", name, rechenlauf));
                }
            }
        }
        /// <summary>
        /// Reads the first six columns of the ReadWasserstaende query into one tblWasserstaende
        /// row. A read error is traced and the row is skipped.
        /// </summary>
        private void ReadWasserstand(DbDataReader reader, DataRow target)
        {
            try
            {
                target[EGipsLaengsschnittColumns.Id.ToString()] = reader.GetInt32(0);
                target[EGipsLaengsschnittColumns.IdRechenlauf.ToString()] = this.rechenlauf;
                target[EGipsLaengsschnittColumns.WasserstandOben.ToString()] = reader.GetDouble(1);
                target[EGipsLaengsschnittColumns.WasserstandUnten.ToString()] = reader.GetDouble(2);
                target[EGipsLaengsschnittColumns.WasserstandRelativOben.ToString()] = reader.GetDouble(3);
                target[EGipsLaengsschnittColumns.WasserstandRelativUnten.ToString()] = reader.GetDouble(4);
                target[EGipsLaengsschnittColumns.Element.ToString()] = reader.GetString(5);
                this.dataset.Tables[EGipsLaengsschnittTables.tblWasserstaende.ToString()].Rows.Add(target);
            }
            catch (Exception ex)
            {
                OutputHelper.TraceError("ReadResultSchachtRow", ex.Message);
            }
        }


        /// <summary>
        /// Builds the comma-separated list of quoted names for SQL IN clauses and doubles any
        /// single quote inside a name. Names A and O'B give 'A' ,'O''B'. A null name produces an
        /// empty quoted entry.
        /// </summary>
        private static string CreateSQLInString(List<string> lstNames)
        {
            StringBuilder sb = new StringBuilder();
            bool first = true;
            foreach (string name in lstNames)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    sb.Append(" ,");
                }
                sb.Append("'");
                sb.Append(name?.Replace("'", "''"));
                sb.Append("'");
            }
            return sb.ToString();
        }

        private static double CalculateSohlhoeheBeimSchnittpunkt(KanteDO kreuzendeKante, double laengeBisSchnittpunkt, bool mitFliessrichtung)
        {
            double unten = 0;
            double delta = 0;
            if (!mitFliessrichtung)
            {
                unten = kreuzendeKante.GetRohrSohle(false);
                delta = kreuzendeKante.GetRohrSohle(true) - unten;
            }
            else
            {
                unten = kreuzendeKante.GetRohrSohle(true);
                delta = kreuzendeKante.GetRohrSohle(false) - unten;
            }

            return (laengeBisSchnittpunkt / (kreuzendeKante.Geometry.Length)) * delta + unten;
        }


        /// <summary>
        /// Berechnet den Länge Abstand von Kanten-Anfangspunkt und Schnittpunkt mit der Kreuzungslinie.
        /// </summary>
        private static double CalculateLaengeBisSchnittpunkt(KanteDO kante, bool fliessrichtung, Autodesk.AutoCAD.Geometry.Point2d point)
        {
            var vec1 = CreateVector(kante, fliessrichtung);
            var vec2 = new Autodesk.AutoCAD.Geometry.Vector2d(point.X, point.Y);

            return (vec1 - vec2).Length;
        }

        private static Autodesk.AutoCAD.Geometry.Vector2d CreateVector(KanteDO kante, bool oben)
        {
            Autodesk.AutoCAD.Geometry.Vector2d vec1;
            if (oben)
            {
                vec1 = new Autodesk.AutoCAD.Geometry.Vector2d(kante.SchachtObenRef.XKoordinate.Value, kante.SchachtObenRef.YKoordinate.Value);
            }
            else
            {
                vec1 = new Autodesk.AutoCAD.Geometry.Vector2d(kante.SchachtUntenRef.XKoordinate.Value, kante.SchachtUntenRef.YKoordinate.Value);
            }

            return vec1;
        }

        /// <summary>
        /// Slope in percent, rounded to two decimals. A length of 0 or less gives 0 instead of
        /// dividing; 0.5 fall over 50 gives 1.0.
        /// </summary>
        private double CalcGefaelle(double sohlhoeheOben, double sohlhoeheUnten, double laenge)
        {
            double ret = 0;
            if (laenge > 0)
            {
                ret = (sohlhoeheOben - sohlhoeheUnten) / laenge * 100;
            }
            return Math.Round(ret, 2);
        }

        /// <summary>
        /// Loads the section once to get its run assignments and crossing setting. An unknown id
        /// leaves both fields null, which turns off result reading and crossings.
        /// </summary>
        private void Init(int id)
        {
            var laengsschnitt = this.evdaniaSytem.GetById<GipsLaengsschnittDO>(id);
            if (laengsschnitt != null)
            {
                this.dictRechenlaufZuordnungen = laengsschnitt.CreateRechenlaufZuordnungen();
                if (laengsschnitt.ShowCrossings)
                {
                    this.crossingKantenFinder = new GipsCrossingKantenFinder(this.evdaniaSytem);
                }
            }
        }

        /// <summary>
        /// Returns the configuration's ColorIndex. When that index is 256 and a layer is named, it
        /// uses the layer's ColorIndex instead; if the layer cannot be found, 256 is kept. A null
        /// configuration gives null.
        /// </summary>
        private static short? GetColor(IGipsObjectConfiguration config, EvdaniaSystem evdaniaSystem)
        {
            short? color = null;
            if (config != null)
            {
                color = config.ColorIndex;
                if (color == 256 && !string.IsNullOrEmpty(config.Layer)) // ByLayer
                {
                    var layer = evdaniaSystem.GetByName<GipsLayerDO>(config.Layer);
                    if (layer != null)
                    {
                        color = layer.ColorIndex;
                    }
                }
            }

            return color;
        }

        /// <summary>
        /// farbeSchraff always comes from the object's configuration, when it has one. The object's
        /// own colour index and colour are used only if the matching coloring option is set;
        /// otherwise colorIndex repeats farbeSchraff and color stays null.
        /// </summary>
        private static void GetColorValues(ModellObjektDO modellObjekt, GipsLaengsschnittConfigurationDO configuration, 
                                           out short? colorIndex, out int? color, out short? farbeSchraff)
        {
            colorIndex = null;
            color = null;
            farbeSchraff = null;

            var gipsObjectExt = modellObjekt as IGipsObjectExt;
            if (gipsObjectExt != null)
            {
                farbeSchraff = GetColor(gipsObjectExt.GipsObjectExt_ConfigurationObj, modellObjekt.EvdaniaSystem);
            }

            // The && operators bind tighter than ||. The test therefore means: nodes with
            // UseColoringNodes, or pipes other than HReglerDO and QReglerDO with UseColoringPipes.
            if (configuration.UseColoringNodes && modellObjekt is KnotenDO ||
                configuration.UseColoringPipes && modellObjekt is RohrDO && 
                    !(modellObjekt is HReglerDO) && !(modellObjekt is QReglerDO) )
            {
                colorIndex = modellObjekt.ColorIndex;
                color = modellObjekt.Color;
            }
            else
            {
                colorIndex = farbeSchraff;
            }
        }

        /// <summary>
        /// Every model table has all three colour columns, so this works for edge, node and
        /// connection rows alike. Null values are stored as DBNull.
        /// </summary>
        private static void SetRowColorValues(DataRow row, short? colorIndex, int? color, short? farbeSchraff)
        {
            if (colorIndex.HasValue)
            {
                row[EGipsLaengsschnittColumns.Farbe_ID.ToString()] = colorIndex.Value;
            }
            else
            {
                row[EGipsLaengsschnittColumns.Farbe_ID.ToString()] = DBNull.Value;
            }

            if (color.HasValue)
            {
                row[EGipsLaengsschnittColumns.Farbe.ToString()] = color.Value;
            }
            else
            {
                row[EGipsLaengsschnittColumns.Farbe.ToString()] = DBNull.Value;
            }
            if (farbeSchraff.HasValue)
            {
                row[EGipsLaengsschnittColumns.Farbe_Schraffur_ID.ToString()] = farbeSchraff.Value;
            }
            else
            {
                row[EGipsLaengsschnittColumns.Farbe_Schraffur_ID.ToString()] = DBNull.Value;
            }
        }

        /// <summary>
        /// A circular profile prints its abbreviation and the first value. Any other profile prints
        /// both values in brackets, first then second. All numbers are rounded to whole numbers, so
        /// 300 and 500 give "(300/500)".
        /// </summary>
        private static string GetGipsProfilbeschreibung(RohrDO rohr, double hoehe, double breite)
        {

            string ret;
            EProfiltyp typ = ((KanteProfilDO)rohr).Profiltyp;
            if (typ == EProfiltyp.Kreis)
            {
                ret = $"{KanteProfilDO.ProfilKuerzel(typ, true)} {hoehe:0}";
            }
            else
            {
                ret = $"{KanteProfilDO.ProfilKuerzel(typ, true)} ({hoehe:0}/{breite:0})";
            }

            return ret;
        }

        /// <summary>
        /// Returns the SchachtDO Durchmesser converted from millimetres, so 1000 becomes 1.0, or
        /// null when it is unset. Speicherschacht, Versickerungselement and Auslass nodes get a
        /// fixed 1. Any other node kind gets null.
        /// </summary>
        private static double? GetSchachtDurchmesser(KnotenDO knoten)
        {
            double? schachtDurchmesser = null;
            if (knoten is SchachtDO)
            {
                int? durchmesser = ((SchachtDO)knoten as SchachtDO).Durchmesser;
                schachtDurchmesser = durchmesser.HasValue ? ((double)durchmesser.GetValueOrDefault()) / 1000 : (double?)null;
            }
            else if (knoten is SpeicherschachtDO)
            {
                schachtDurchmesser = 1;
            }
            else if (knoten is VersickerungselementDO)
            {
                schachtDurchmesser = 1;
            }
            else if (knoten is AuslassDO)
            {
                schachtDurchmesser = 1;
            }

            return schachtDurchmesser;
        }
    }
}
