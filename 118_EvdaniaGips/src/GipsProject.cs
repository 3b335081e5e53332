/*
 * Manages one GIPS network project inside the CAD host. It holds the ExtranSystem model data
 * (Daten), the 2D network drawing (netz), a cached longitudinal-section drawing and the result
 * databases reached through the viewer manager. Open, NewFromDb and CreateNew load the model
 * database through EditorManager, open or build the drawing, set Condition to Open and then call
 * OpenResultDatabases, which binds the result tab. Close and CloseWithoutSaving take these steps
 * apart again and set Condition back to Closed. In between, the command methods let the user
 * place, edit, select, redraw, move labels on and delete model objects, and changes reach the
 * drawing through Netz.UpdateEntity or UpdateEntities. The two file dialogs are static, so every
 * GipsProject instance shares them and each method rewrites their settings before use.
 */
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;

using Gips.Interface;

using HEManagerInterface;

using Evdania.Acad;
using Evdania.Acad_BRX;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.Gips.Acad;
using Evdania.Gips.ExtBrx;
using Evdania.Gips.HydrZustandsklassifizierung;
using Evdania.Gips.LangzeitThemenplan;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Gui.Wpf.BrgControls;
using Evdania.HE_Editor;
using Evdania.HE_Editor.Core;
using Evdania.Gips.Acad.Commands;
using Evdania.IO;
using Evdania.ISYLtg;
using Evdania.ProgramManagement;
using Evdania.Viewer.ManagerInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    /// <summary>
    /// GIPS Projekt
    /// </summary>
    public class GipsProject
    {
        #region private: Felder

        /// <summary>
        /// ViewerManager
        /// </summary>
        public IViewerManagerEx viewerManager;

        /// <summary>
        /// 	Tab-Template von GipsManager
        /// </summary>
        private UCResult ucResult;

        /// <summary>
        /// Speicherung Ergebnisdatenbanken mit den jeweiligen Property-Werten:
        /// </summary>
        private ProjectResults projectResults;

        /// <summary>
        /// Einstellungen Allgemein: Konvertierung, etc.
        /// </summary>
        private EinstellungenGipsProjektAllgemein _einstellungenAllgemein;

        /// <summary>
        /// 	Extran System
        /// </summary>
        public ExtranSystem Daten;

        /// <summary>
        /// 	GIPS 2D-Netzansicht
        /// </summary>
        private GipsMap netz;

        /// <summary>
        /// 	Objektkonfiguration
        /// </summary>
        private MapObjectConfigManager _mapObjectConfigManager;

        /// <summary>
        /// 	Flächen
        /// </summary>
        private EinzelFlaechenManager _flaechenManager;

        /// <summary>
        /// Einzugsflächen
        /// </summary>
        private EinzugsflaechenManager _einzugsflaechenManager;

        /// <summary>
        /// Cached GipsProjektVersion. The Version property builds it on the first access while
        /// Daten is set and returns the same instance afterwards; nothing in this class resets it
        /// when Daten is replaced.
        /// </summary>
        private GipsProjektVersion _GipsProjektVersion = null;

        /// <summary>
        /// 	Der Zustand des Projekts
        /// </summary>
        private ECondition condition;

        /// <summary>
        /// 	Wird für die gemeinsame Verwendung für Öffnen und Speichern des Projekts verwendet
        /// </summary>
        private static OpenFileDialog openFileDialog;

        /// <summary>
        /// 	Wird für die gemeinsame Verwendung für Öffnen und Speichern des Projekts verwendet
        /// </summary>
        private static SaveFileDialog saveFileDialog;

        /// <summary>
        /// Längsschnitt zwischengespeichert
        /// </summary>
        private GipsLaengsschnitt laengsSchnitt;

        /// <summary>
        /// Ob das TreeView-Control des Ergebnistabs noch gesetzt werden muss
        /// </summary>
        private bool bSetTreeViewControl = true;

        #endregion private: Felder

        #region public: Enumeratoren

        /// <summary>
        /// Project lifecycle state. The constructor starts in Closed, and the open paths switch to
        /// Open only after the model database and the drawing are ready. Close, CloseWithoutSaving
        /// and OpenResultDatabases do their work only when Condition is Open.
        /// </summary>
        public enum ECondition
        {
            NotOk,
            Open,
            Closed
        }

        #endregion

        #region public: Methoden

        #region Properties 

        /// <summary>
        /// Holt die letzten Ergebnisse-Informationen
        /// </summary>
        public ProjectResults ProjektResults
        {
            // Stays null until OpenResultDatabases runs with an open project and either finds
            // result files or is called with bForce set; callers reading it before that get null.
            get
            {
                return projectResults;
            }
        }

        /// <summary>
        /// Open and NewFromDb set this flag to whether the model's RohrDO count is above
        /// EinstellungenAllgemein.BigProject. With a limit of 2000, for example, a model with 2500
        /// pipes counts as big and one with exactly 2000 does not.
        /// </summary>
        public bool IsBigProject { get; set; }

        /// <summary>
        /// Einstelllungen GipsProjekt Allgemein (Konvertierung etc.)
        /// </summary>
        public EinstellungenGipsProjektAllgemein EinstellungenAllgemein
        {
            get
            {
                // Built from whatever Daten holds at the first access and then kept; if it is
                // first read before data is loaded, that instance is still the one returned after
                // Daten is assigned.
                if (_einstellungenAllgemein == null)
                {
                    _einstellungenAllgemein = new EinstellungenGipsProjektAllgemein(Daten);
                }
                return _einstellungenAllgemein;
            }
        }

        /// <summary>
        /// holt die 2D-Ansicht
        /// </summary>
        public GipsMap Netz
        {
            get
            {
                return netz;
            }
        }

        /// <summary>
        ///     Holt den Objektkonfigurationsmanager
        /// </summary>
        internal MapObjectConfigManager ObjectConfigManager
        {
            get
            {
                return _mapObjectConfigManager;
            }
        }

        /// <summary>
        ///     einzelne Flächenverwaltung
        /// </summary>
        internal EinzelFlaechenManager FlaechenManager
        {
            get
            {
                return _flaechenManager;
            }
        }

        /// <summary>
        ///     einzelne Einzugsflächenverwaltung
        /// </summary>
        internal EinzugsflaechenManager EinzugsflaechenManager
        {
            get
            {
                return _einzugsflaechenManager;
            }
        }

        /// <summary>
        ///     Holt die GIPS-Datenbank-Version
        /// </summary>
        public GipsProjektVersion Version
        {
            get
            {
                // With no model data there is no version, so callers must handle a null result.
                if (Daten == null)
                {
                    return null;
                }
                if (_GipsProjektVersion == null)
                {
                    _GipsProjektVersion = new GipsProjektVersion(Daten);
                }
                return _GipsProjektVersion;
            }
        }

        #endregion //Properties  

        /// <summary>
        /// Plain read/write access with no transition checks; the open and close methods set the
        /// value themselves.
        /// </summary>
        public GipsProject.ECondition Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        /// <summary>
        /// Result types for which Open3FarbplanDialog proceeds. IsActiveResultOfType compares them
        /// against the active database's ActiveResultType, which carries no function suffix.
        /// </summary>
        private readonly List<string> _allowedResultTypes3Farbplan = new List<string> { "EXTRAN" };

        /// <summary>
        /// 	Konstruktor für nicht geöffnetes Projekt
        /// </summary>
        public GipsProject(IViewerManagerEx viewerManager)
        {
            // A new project starts Closed with no Daten and no map. The result tab is taken from
            // the manager now; OpenResultDatabases fetches it again if it was null here.
            Condition = ECondition.Closed;
            this.viewerManager = viewerManager;
            this.ucResult = GipsManager.Manager.getResultTab();

            // The three managers receive a back reference to this project, so they can reach Daten
            // and Netz through it once these are assigned.
            _mapObjectConfigManager = new MapObjectConfigManager(this);
            _flaechenManager = new EinzelFlaechenManager(this);
            _einzugsflaechenManager = new EinzugsflaechenManager(this);
        }

        /// <summary>
        /// 	Destruktor für Classe Project
        /// </summary>
        ~GipsProject()
        {
        }

        /// <summary>
        /// 	Dispose-Methode für Classe Project
        /// </summary>
        public virtual void Dispose()
        {
        }

        public void Check()
        {
        }

        public void Close()
        {
            // Runs only while data is loaded and the project is Open, so a second call after a
            // completed close does nothing.
            if (Daten != null && Condition == ECondition.Open)
            {
                // Weil bei änderung der Position des Elementes die Freistellung immer nachgezogen wird
                if (Versions.IsBRX)
                {
                    GipsMapPreviewDelay.ResetSELECTIONPREVIEW();
                }

                // The error timer is stopped before teardown and is not restarted here; Open,
                // NewFromDb and CreateNew start it again. The wait indicator covers the whole
                // close.
                GipsManager.Manager.TimerFehler.Stop();
                GipsManager.Manager.StartWaitThread();

                // The drawing reactor is detached from the map first, then the result databases
                // are closed, then the model database, and the map itself last.
                GipsDrawingReactor.Instance.DisconnectMap(netz);
                if (viewerManager != null)
                {
                    viewerManager.CloseAllDatabases();
                    if (ucResult != null)
                    {
                        // Clearing the result name and type list leaves the result tab without
                        // entries that refer to the closed result databases.
                        ucResult.ResultName = "";
                        ucResult.ComboResultType.Items.Clear();
                    }
                }

                // Close passes no flag to EditorManager.CloseDatabase and false to netz.Close;
                // CloseWithoutSaving passes true to both.
                EditorManager.Manager.CloseDatabase();
                if (netz != null)
                {
                    netz.Close(false);
                    netz.Dispose();
                    // netz is set to null so that the next CreateNetworkMap or OpenNetworkMap
                    // builds a new GipsMap.
                    netz = null;
                }
                Condition = ECondition.Closed;

                // Aktualisierung Editor
                try
                {
                    // MdiActiveDocument is null when no document is active, so the write can
                    // throw; the empty catch lets the close finish anyway.
                    Drawing.MdiActiveDocument.Editor.WriteMessage("\n" + Resources.GipsProjektGeschlossen);
                }
                catch (Exception) { }

                // Toolbars are added again with false once the project is Closed.
                // CloseWithoutSaving skips both this step and the selection-preview reset that
                // follows.
                GipsManager.Manager.GuiIntegration.AddToolbars(false);

                GipsManager.Manager.EndWaitThread();

                // Reset und Löschen der Infobox aller aktiven Dokumente nach dem schließen des Projektes
                if (Versions.IsBRX)
                {
                    GipsMapPreviewDelay.ResetSELECTIONPREVIEW();
                }
            }
        }

        public Document GetOtherDocument()
        {
            // Returns the first open document that is neither the network drawing nor the cached
            // longitudinal-section drawing, or null when there is none. netz must be set, because
            // its AcadDatabase is read for every document in the loop.
            foreach (object doc in Bricscad.ApplicationServices.Application.DocumentManager)
            {
                if (doc is Document &&
                    (doc as Document).Database != netz.AcadDatabase)
                {
                    // Without a cached section only the map drawing is excluded; with one, its
                    // drawing is excluded as well.
                    if (laengsSchnitt == null ||
                            (laengsSchnitt != null && (doc as Document).Database != laengsSchnitt.AcadDatabase))
                    {
                        return doc as Document;
                    }

                }
            }

            return null;
        }

        public void CloseWithoutSaving()
        {
            try
            {
                // Same teardown order as Close, but both the model database and the map are closed
                // with true, and any exception is logged and reported with a message box instead
                // of leaving the method.
                if (Daten != null && Condition == ECondition.Open)
                {
                    GipsManager.Manager.TimerFehler.Stop();
                    GipsManager.Manager.StartWaitThread();

                    GipsDrawingReactor.Instance.DisconnectMap(netz);
                    if (viewerManager != null)
                    {
                        viewerManager.CloseAllDatabases();
                        if (ucResult != null)
                        {
                            ucResult.ResultName = "";
                            ucResult.ComboResultType.Items.Clear();
                        }
                    }

                    EditorManager.Manager.CloseDatabase(true);
                    if (netz != null)
                    {
                        netz.Close(true);
                        netz.Dispose();
                        netz = null;
                    }
                    Condition = ECondition.Closed;

                    // Aktualisierung Editor
                    try
                    {
                        Drawing.MdiActiveDocument.Editor.WriteMessage("\n" + Resources.GipsProjektGeschlossen);
                    }
                    catch (Exception) { }
                    GipsManager.Manager.EndWaitThread();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// 	ruft das Netzansichtsfenster auf
        /// </summary>
        public void CreateNetworkMap()
        {
            try
            {
                // The first call creates and builds the map. Later calls keep the existing
                // GipsMap, mark it CreatedNotCompared and run Comparison so the drawing is checked
                // against the data instead of being rebuilt.
                if (netz == null)
                {
                    netz = new GipsMap(this);
                    netz.Create();
                }
                else
                {
                    netz.Condition = Drawing.ECondition.CreatedNotCompared;
                    netz.Comparison();
                }
                // Vorbereiten Zwischenspeicherung:
                GipsDrawingReactor.Instance.SetMap(netz);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// Aktualisiert eine bestimmte Objektklasse, genauer: es werden die Inhalte der zugehörigen Zeichnungselemente ausgelesen, 
        /// der entsprechenden Konfiguration zugeordnet, und alle Objekte im Zeichnungsbereich auf diesen Stand gebracht. 
        /// Die zur Objektklasse gehörenden Inhalte der AutoCAD-Datenbank MÜSSEN geladen sein.  
        /// </summary>
        /// <param name="typ"></param>
        public void RefreshObjectType(Type typ)
        {

            // For the three area-like types the stored polygon geometries are checked and, where
            // needed, split before any drawing happens, so the loop below draws the checked
            // geometry. Other types skip this step.
            if (typ == typeof(FlaecheDO))
            {

                MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlaecheDO>(Daten);
            }

            else if (typ == typeof(GipsEinzugsflaecheDO))
            {
                // bei diesem Objekt werden zusätzlich auch die Flächengeometrien geprüft+aktualisiert
                MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<GipsEinzugsflaecheDO>(Daten);
            }

            else if (typ == typeof(FlurstueckDO))
            {

                MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlurstueckDO>(Daten);
            }

            // in Basis-DB vorhandene Objekte durchgehen und entsprechend Konfig darstellen

            List<IBusinessEntity> vorhandeneElemente = Daten.GetList(typ.Name, true);

            // Each entity of the requested type is redrawn on its own. Entities that are not
            // EvdaniaObjektDO are skipped. A failure is logged together with the object's display
            // name and shown in a message box, and the loop goes on with the next entity, so one
            // broken object does not stop the refresh but can produce one message per failure.
            foreach (IBusinessEntity ent in vorhandeneElemente)
            {

                try
                {
                    EvdaniaObjektDO evdaniaObj = ent as EvdaniaObjektDO;
                    if (evdaniaObj != null)
                    {
                        Netz.UpdateEntity(evdaniaObj, true, true);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    Logger.Log.Message("Error: " + ObjektName(ent as EvdaniaObjektDO));
                    MessageBox.Show(Resources.ExceptionAufgetreten);
                }

            }
        }

        public void UpdateNetworkMap(bool all)
        {
            try
            {
                // Without a map, the map is created and drawn from scratch, bound to the reactor,
                // and the method returns; the configuration updates, the wait indicator and the
                // redraw logic below are skipped on this path.
                if (netz == null)
                {
                    netz = new GipsMap(this);
                    netz.Create();
                    GipsDrawingReactor.Instance.SetMap(netz);
                    return;
                }

                // From here the wait indicator runs. SetMap and EndWaitThread at the end stand
                // outside the try, so they run both after success and after a caught exception.
                GipsManager.Manager.StartWaitThread();
                // Standardkonfigurationen anlegen
                ObjectConfigManager.CreateStandardConfigs();
                // update Konfigurationen
                ObjectConfigManager.UpdateConfigs();

                // Partial update: collect every object that has a GipsNo other than -1 and whose
                // Redraw flag is set. Only pipes (RohrDO) are counted toward the limit; nodes and
                // other flagged objects are collected but not counted.
                if (!all)
                {
                    // prüfen, ob viele Elemente geupdated werden müssen
                    // -> Abfrage, Zeichnung Neuzeichnen
                    // Update einzelner Strecken -> Knoten hängen dran
                    List<EvdaniaObjektDO> lstUpdateElements = new List<EvdaniaObjektDO>();
                    int iCountRohr = 0;
                    foreach (KeyValuePair<int, IBusinessEntity> kvp in Daten.EntityList)
                    {
                        EvdaniaObjektDO evdaniaObj = kvp.Value as EvdaniaObjektDO;
                        if (evdaniaObj != null && evdaniaObj.GipsNo != -1 && evdaniaObj.Redraw)
                        {
                            lstUpdateElements.Add(evdaniaObj);
                            if (evdaniaObj is RohrDO)
                            {
                                iCountRohr++;
                            }
                        }
                    }

                    // Too many flagged pipes switch to a full redraw. If ElementsForUpdate were
                    // 500, for example, 501 flagged pipes would set all to true and trigger
                    // Neuzeichnen below, while 500 would be drawn through UpdateEntities with the
                    // collected list.
                    if (iCountRohr > GipsManager.ElementsForUpdate)
                    {
                        all = true;
                    }
                    else
                    {
                        Netz.UpdateEntities(lstUpdateElements, true);
                    }
                }

                // A full redraw first marks the map CreatedNotCompared. When Neuzeichnen returns
                // false a different message is shown instead of the completion message.
                if (all)
                {
                    // Update Zeichnung neu zeichnen
                    netz.Condition = Drawing.ECondition.CreatedNotCompared;
                    if (netz.Neuzeichnen())
                    {
                        MessageBox.Show(Resources.ZeichnungsUpdateBeendet, "GIPS");
                    }
                    else
                    {
                        MessageBox.Show(Resources.NetzansichtAktualisierenDurchfuehren, "GIPS");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
            // SetMap runs again so the reactor holds the current map after every path except the
            // early return above, which binds it itself.
            GipsDrawingReactor.Instance.SetMap(netz);
            GipsManager.Manager.EndWaitThread();
        }

        /// <summary>
        /// Öffnet das Netzansichtsfenster
        /// </summary>
        /// <returns></returns>
        public bool OpenNetworkMap()
        {
            // bRet starts as true, so with no data the method reports success without opening
            // anything. It turns false when the map fails to open or an exception is caught.
            bool bRet = true;
            try
            {
                if (Daten == null)
                {
                    return bRet;
                }

                // A map left from earlier is reused. A new GipsMap is opened with Open here, not
                // built with Create as in CreateNetworkMap.
                if (netz == null)
                {
                    netz = new GipsMap(this);
                }
                if (!netz.Open())
                {
                    bRet = false;
                    MessageBox.Show(Resources.FehlerBeimOeffnenDesNetzplans);
                }
                // This block also runs after a failed Open, since netz is still set: the reactor
                // is bound, every GipsLayerDO is validated and the symbol names are loaded.
                if (Daten != null && netz != null)         // Datenbank bzw. Netzansicht sind da
                {
                    GipsDrawingReactor.Instance.SetMap(netz);

                    foreach (GipsLayerDO layer in Daten.GetEnum<GipsLayerDO>())
                    {
                        layer.Validate();
                    }
                    Netz.LoadSymbolNames();
                }

                if (Versions.IsBRX)
                {
                    // The view cube setting is changed only on BRX builds reporting Bc15 or later;
                    // other hosts and older builds leave NAVVCUBEDISPLAY as it was.
                    if (Versions.GetBcVersion() >= Versions.BcVersion.Bc15)
                    {
                        // Anzeigen des View Cube ausblenden
                        Bricscad.ApplicationServices.Application.SetSystemVariable("NAVVCUBEDISPLAY", 0);
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }

            return bRet;
        }

        /// <summary>
        /// Bei Horizont Projektauswahl über die EvdaniaOffice
        /// </summary>
        public bool NewFromDb()
        {
            // Passing null makes withDialog false in the overload, so the file dialog is shown.
            return NewFromDb(null);
        }

        private string OpenFileFilter_IdbmIdbfAlle
        {
            get
            {
                // Builds a two-entry filter: database files with either extension, then all files.
                // With resource texts X and Y the result is X (*.idbm;*.idbf)|*.idbm;*.idbf|Y
                // (*.*)|*.*.
                string ext_idbm = "idbm";
                string ext_idbf = "idbf";
                string OpenFileFilter = $"{Properties.Resources.EvdaniaDatenbanken} (*.{ext_idbm};*.{ext_idbf})|*.{ext_idbm};*.{ext_idbf}|{Properties.Resources.AlleDateien} (*.*)|*.*";

                return OpenFileFilter;
            }
        }

        public bool NewFromDb(string filePath)
        {
            // withDialog is true when a path is passed. In that case the path is written into the
            // dialog's FileName and ShowDialog is skipped below, so the dialog actually appears
            // only when filePath is null, empty or blank.
            bool withDialog = !String.IsNullOrWhiteSpace(filePath);

            bool bRet = false;
            try
            {
                if (!CheckDrawingForOpening())
                {
                    return false;
                }

                // bei diesem Projektmode ist immer der STandard-Extension
                if (openFileDialog == null)
                {
                    // The dialog is static and shared with OpenDialog and the result tab's load
                    // button, so DefaultExt, Filter, FilterIndex, FileName and Title are all
                    // rewritten before each use.
                    openFileDialog = new OpenFileDialog();
                }
                string ext_idbm = "idbm";
                openFileDialog.DefaultExt = ext_idbm;
                openFileDialog.Filter = OpenFileFilter_IdbmIdbfAlle;

                openFileDialog.FilterIndex = 0;
                openFileDialog.FileName = withDialog ? filePath : "";
                openFileDialog.Title = Resources.NeuesProjektAusDatenbank;

                // Because of the short-circuit, ShowDialog runs only when no path was passed; a
                // passed path is used as if the user had confirmed it.
                if (withDialog || openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    GipsManager.Manager.StartWaitThread();
                    // NewFromDb and Open pass false as the second argument; CreateNew passes true.
                    if (EditorManager.Manager.OpenDatabase(openFileDialog.FileName, false))
                    {
                        Daten = EditorManager.Manager.ExtranSystem as ExtranSystem;

                        // When splitting is enabled and the data contains area geometries that
                        // need splitting, the user is warned. No is the default button; answering
                        // No closes the database again, ends the wait indicator and returns false
                        // before any map is created.
                        if (Daten != null && MultiPolygonUsage.Split)
                        {
                            if (MultiPolygonUsage.FlaechenGeometrienSplitNecessary(Daten))
                            {
                                if (MessageBox.Show(Resources.Meldung_DonutPolygone, "GIPS", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    EditorManager.Manager.CloseDatabase();
                                    GipsManager.Manager.EndWaitThread();
                                    return false;
                                }
                            }
                        }

                        if (Daten != null)
                        {
                            // The big-project flag and the check for existing object
                            // configurations run only when the model was obtained as an
                            // ExtranSystem.
                            IsBigProject = Daten.GetCount<RohrDO>() > EinstellungenAllgemein.BigProject;
                            CheckNewFromDbVorhandeneKonfiguration();
                        }
                        // Every FlaecheDO loses its polyline handle and its polygonal flag before
                        // the map is created, so no area keeps a handle when the new drawing is
                        // built.
                        CorrectFlaechenNewFromDb(Daten);
                        CreateNetworkMap();
                        // Condition must be Open before OpenResultDatabases, which returns
                        // immediately otherwise; the same order is used in Open and CreateNew.
                        Condition = ECondition.Open;
                        OpenResultDatabases(true);

                        Version.SetLastOpenedGipsVersion();

                        GipsManager.Manager.ShowPalette();

                        bRet = true;
                    }
                    GipsManager.Manager.EndWaitThread();
                }
                // The error timer is started after every attempt that reaches this line, including
                // a cancelled dialog or a database that failed to open.
                GipsManager.Manager.TimerFehler.Start();
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                // filePath is logged as passed, so when the dialog was used the log shows no file
                // name.
                Logger.Log.Message("bei Objekt: " + filePath);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
            return bRet;
        }

        /// <summary>
        /// Wenn es schon GipsObjectConfigurationDO in der Datenbank gibt und den Nutzer fragen, ob die aus der Datenbank geladen werden soll oder die 
        /// Standard-Objektkonfigurationen geladen werden 
        /// </summary>
        private void CheckNewFromDbVorhandeneKonfiguration()
        {
            // No question is asked when the database holds no configurations or when none of them
            // has a standard name for its object type.
            List<GipsObjectConfigurationDO> vorhandeneKonfigs = Daten.GetList<GipsObjectConfigurationDO>();
            bool bHaveGipsStandardKonfigs = false;

            if (vorhandeneKonfigs == null)
            {
                return;
            }
            if (vorhandeneKonfigs.Count == 0)
            {
                return;
            }

            foreach (GipsObjectConfigurationDO obKonfig in vorhandeneKonfigs)
            {
                if (ObjectConfigManager.IsStandardConfigName(obKonfig.Objekttyp, obKonfig.Name))
                {
                    bHaveGipsStandardKonfigs = true;
                    break;
                }
            }

            // Answering Yes deletes every standard-named configuration with its label
            // configurations and detaches the objects that used them; No keeps all configurations
            // as they are.
            if (bHaveGipsStandardKonfigs)
            {
                if (MessageBox.Show(Resources.CheckNewFromDbVorhandeneKonfigurationFrage, "GIPS", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    List<String> lstKonfigNamenZeichnen = new List<string>();
                    // The loops run backwards so the indices not yet visited stay valid if a
                    // Delete call also removes the entry from the list being walked.
                    for (int i = vorhandeneKonfigs.Count - 1; i >= 0; i--)
                    {
                        GipsObjectConfigurationDO obKonfig = vorhandeneKonfigs[i];
                        // Löschen der Gips-Standardkonfigurationen und den LabelKonfigs der STandardobjektkonfigs
                        if (ObjectConfigManager.IsStandardConfigName(obKonfig.Objekttyp, obKonfig.Name))
                        {
                            BindingList<GipsLabelConfigurationDO> vorhandeneLabelKonfigs = obKonfig.ListLabelConfigurationDO;
                            for (int j = vorhandeneLabelKonfigs.Count - 1; j >= 0; j--)
                            {
                                Daten.Delete(vorhandeneLabelKonfigs[j]);
                            }
                            // The names are collected because the objects are matched by
                            // configuration name below, after the configuration objects have been
                            // deleted.
                            lstKonfigNamenZeichnen.Add(obKonfig.Name);
                            Daten.Delete(obKonfig);
                        }
                    }

                    // GIPS-Standardkonfigurationen wurden gelöscht
                    // Objekte mit den GIPS-Konfigurationen entkoppeln
                    foreach (KeyValuePair<int, IBusinessEntity> kvp in Daten.EntityList)
                    {
                        // Both the configuration reference and its id are cleared, leaving the
                        // object without any configuration.
                        IGipsObjectExt mItem = kvp.Value as IGipsObjectExt;
                        if (mItem != null)
                        {
                            if (lstKonfigNamenZeichnen.Contains(mItem.GipsObjectExt_Configuration))
                            {
                                mItem.GipsObjectExt_ConfigurationObj = null;
                                mItem.GipsObjectExt_ConfigurationId = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     wird unser HydrInfoToolStripButton für das Hydraulischer Langzeitthemenplan angeklickt, dann wird sie einmal aufgerufen:
        /// </summary>
        public void ShowLangzeitThemenplan(bool showUeberstau)
        {
            // The theme container is initialised from the model before the launcher runs and saved
            // back to Daten afterwards, so its state after the run ends up in the model.
            LzThemenContainer.Init(Daten);
            LzDatenbindung.ViewerManager = viewerManager;
            LzThemenplanLauncher thema = new LzThemenplanLauncher(this);

            // The flag chooses between the Ueberstau and the Einstau variant of the long-term
            // theme plan.
            if (showUeberstau)
            {
                thema.GoUeberstau();
            }
            else
            {
                thema.GoEinstau();
            }

            LzThemenContainer.Save(Daten);
        }

        /// <summary>
        /// Neuzeichnen des kompletten Projektes
        /// </summary>
        public void RedrawAll()
        {
            // Needs a map; the user can cancel at the OK/Cancel prompt. The completion message
            // appears only when Neuzeichnen returns true; a false result ends the wait indicator
            // without any message.
            if (Netz == null)
            {
                return;
            }
            if (MessageBox.Show(Resources.RedrawAll_DasProjektWirdNeuGezeichnet, "GIPS", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                GipsManager.Manager.StartWaitThread();

                bool ok = Netz.Neuzeichnen();
                // The reactor is bound to the map again after the redraw.
                GipsDrawingReactor.Instance.SetMap(Netz);

                GipsManager.Manager.EndWaitThread();

                if (ok)
                {
                    MessageBox.Show(Resources.RedrawAll_NeuzeichnenDesProjektsBeendet, "GIPS");
                }
            }
        }
        /// <summary>
        ///     wird unser HydrInfoToolStripButton für die LangzeitInfo angeklickt, dann wird sie einmal aufgerufen:
        /// </summary>
        public void ShowLangzeitInfo()
        {
            // Only the info view is launched; unlike ShowLangzeitThemenplan, the theme container
            // is neither initialised nor saved here.
            LzThemenplanLauncher lang = new LzThemenplanLauncher(this);

            lang.GoInfo();
        }

        public void ShowHydrInfo()
        {
            // Delegates to the static classification command and passes this project.
            CmdHydrZustKlassifizierung.GoInfo(this);
        }

        /// <summary>
        /// 	Zeigt den Öffnungs-Dialog an, vorbelegt mit dem übergebenen fileName.
        /// 	Es wird der Name der Datei idbm oder idbf geliefert.
        /// </summary>
        /// <returns>
        /// 	Den Datenbankname
        /// </returns>
        private string OpenDialog(string fileName)
        {
            string dbm = null;

            // bei diesem Projektmode ist immer der STandard-Extension
            if (openFileDialog == null)
            {
                openFileDialog = new OpenFileDialog();
            }
            string drawing_ext = "dwg";
            openFileDialog.DefaultExt = drawing_ext;
            // The filter lists drawings first, then the database filter, then all files, so the
            // dialog opens on the drawing entry.
            openFileDialog.Filter = Resources.Zeichnungsdateien + $" (*.{drawing_ext})|*.{drawing_ext}|" + OpenFileFilter_IdbmIdbfAlle;
            openFileDialog.FilterIndex = 0;
            openFileDialog.FileName = "";
            openFileDialog.Title = Resources.GipsProjektOeffnen;
            // The name and folder are preset only when the suggested file exists; otherwise the
            // name stays empty and InitialDirectory keeps the value from the previous use of the
            // shared dialog.
            if (!string.IsNullOrEmpty(fileName))
            {
                FileInfo fi = new FileInfo(fileName);
                if (fi.Exists)
                {
                    openFileDialog.FileName = fi.Name;
                    openFileDialog.InitialDirectory = fi.DirectoryName;
                }
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    dbm = openFileDialog.FileName;
                    // Choosing a drawing maps to its database, .idbm preferred and .idbf if that
                    // does not exist. The extension test is case-sensitive. Cancelling returns
                    // null.
                    if (dbm.EndsWith(".dwg"))
                    {
                        dbm = dbm.Replace(".dwg", ".idbm");
                    }
                    // When no .idbm exists the name is switched to .idbf without checking that
                    // file; Open tests whether the resulting database file exists.
                    FileInfo fi = new FileInfo(dbm);

                    if (fi.Exists == false)
                    {
                        dbm = dbm.Replace(".idbm", ".idbf");
                    }
                }
                catch (Exception ex)
                {
                    // An error while mapping the name is shown, and dbm keeps the value it had
                    // reached at that point.
                    MessageBox.Show(ex.Message);
                }
            }
            return dbm;
        }

        /// <summary>
        /// 	überprüft ob die Zeichnung (dwg) zum Schreiben geöffnet werden kann.
        /// </summary>
        /// <param name="dwgFile"> </param>
        /// <param name="meldungAnzeigen">
        /// 	ob zusätzlich die Meldungen angezeigt werden sollen
        /// </param>
        /// <returns>
        /// 	ob die Zeichnung geöffnet werden kann
        /// </returns>
        private bool CheckDwgWritable(FileInfo dwgFile, bool meldungAnzeigen)
        {
            // The read-only notice is shown regardless of meldungAnzeigen, and the write probe
            // still runs afterwards; for a read-only file it fails and leads to the non-IO message
            // when meldungAnzeigen is set.
            if (dwgFile.IsReadOnly)
            {
                MessageBox.Show(Resources.ZeichnungIstSchreibgeschuetzt, "GIPS");
            }

            try
            {
                // FileInfo.OpenWrite opens with FileMode.OpenOrCreate, write access and no
                // sharing, and does not truncate, so the probe leaves the drawing's content
                // unchanged but fails while another process holds the file.
                Stream s = dwgFile.OpenWrite();
                s.Close();
                return true;
            }
            catch (Exception ex)
            {
                if (meldungAnzeigen)
                {
                    // An IOException, such as a sharing violation, gets the in-use message;
                    // anything else, such as denied access, gets the general
                    // cannot-open-for-writing message.
                    if (ex is IOException)
                    {
                        MessageBox.Show(Resources.ZeichnungVonAnderemProgrammVerwendet, "GIPS");
                    }
                    else
                    {
                        MessageBox.Show(Resources.ZeichnungKannNichtZumSchreibenGeoeffnetWerden, "GIPS");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Created on the first call to UpdateValidatorMultipartDonutFlaechen and reused for the
        /// lifetime of this project object.
        /// </summary>
        private GipsMultipartDonutValidatorDO MultipartDonutValidatorDo { get; set; }

        /// <summary>
        /// 	Öffnet das Projekt. Mit withDialog wird der Dialog aufgerufen. (GIPS: Projektordner|dname.idbm)
        /// </summary>
        /// <returns>
        /// 	true bei erfolgreicher Operation ansonsten false
        /// </returns>
        public bool Open(string fileName, bool withDialog, bool withMessages)
        {
            bool bRet = false;

            if (!CheckDrawingForOpening())
            {
                return false;
            }

            string dbm = fileName;
            // With withDialog the user picks a drawing or database and OpenDialog maps it to a
            // database name; without it the database name is derived from fileName by swapping the
            // extension.
            if (withDialog)
            {
                dbm = OpenDialog(fileName);
            }
            else
            {
                // fileName must contain a dot, otherwise LastIndexOf gives -1 and Substring
                // throws. Example: D:\Netz\Ost.dwg gives D:\Netz\Ost.idbm, or D:\Netz\Ost.idbf
                // when the .idbm is missing; if neither exists the user is told and false is
                // returned.
                dbm = fileName.Substring(0, fileName.LastIndexOf(".")) + ".idbm";
                if (!File.Exists(dbm))
                {
                    dbm = fileName.Substring(0, fileName.LastIndexOf(".")) + ".idbf";
                    if (!File.Exists(dbm))
                    {
                        MessageBox.Show(String.Format(Resources.DatenbankdateiNichtGefunden, dbm));
                        return false;
                    }
                }
            }

            bool drawingWritable = false;
            // An empty or null dbm comes from a cancelled dialog; then nothing is opened, no
            // message appears and false is returned.
            if (!string.IsNullOrEmpty(dbm))
            {
                // The drawing is looked up beside the database with the same base name, so
                // Ost.idbf pairs with Ost.dwg.
                string dwg = dbm.Substring(0, dbm.LastIndexOf(".")) + ".dwg";
                FileInfo dwgFile = new FileInfo(dwg);

                // When the drawing file does not exist, drawingWritable stays false and the
                // drawing branch at the end reports it.
                if (dwgFile.Exists == true)
                {
                    drawingWritable = CheckDwgWritable(dwgFile, true);

                    // A writable drawing in a format the host cannot read aborts the open before
                    // the database is touched; the reason is shown and logged.
                    if (drawingWritable && !Drawing.IsCompatibleDrawing(dwg))
                    {
                        MessageBox.Show(Resources.ZeichnungNeueresFormat);
                        Logger.Log.Message(Resources.ZeichnungNeueresFormat);
                        return false;
                    }
                }

                bool isFileDbExisting = File.Exists(dbm);

                // Loading needs both an existing database file and a drawing that passed the write
                // probe.
                if (drawingWritable && isFileDbExisting)
                {
                    try
                    {
                        GipsManager.Manager.StartWaitThread();

                        // OpenDatabase loads the model into EditorManager, and Daten is taken from
                        // its ExtranSystem.
                        if (EditorManager.Manager.OpenDatabase(dbm, false))
                        {
                            Daten = EditorManager.Manager.ExtranSystem as ExtranSystem;

                            // If opening converted the database, the drawing is first copied
                            // beside itself: Ost.dwg is copied to Ost.dwg.bak, because
                            // Path.ChangeExtension replaces only the last extension. File.Copy
                            // does not overwrite, so an existing backup makes the copy fail, which
                            // is only logged.
                            if (Daten != null && Daten.DbHasBeenConverted)
                            {
                                try
                                {
                                    File.Copy(dwg, Path.ChangeExtension(dwg, ".dwg.bak"));
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Message(ex);
                                }
                            }

                            // The project variable InitFlaechentypByGips sets a static switch on
                            // FlaecheDO that affects all areas; only the exact text True turns it
                            // on, and a missing variable turns it off.
                            FlaecheDO.InitFlaechtypByGips = (Daten.GetVariable("InitFlaechentypByGips") ?? "").ToString() == "True";

                            if (Daten != null)
                            {
                                IsBigProject = Daten.GetCount<RohrDO>() > EinstellungenAllgemein.BigProject;
                            }

                            // This static flag is raised before the map is opened.
                            FlurstueckInfoLayerOffSpecial.WasOpenAction = true;

                            // Condition becomes Open and the result databases are bound only when
                            // the map has opened; otherwise false is returned with Condition
                            // unchanged.
                            if (OpenNetworkMap())
                            {
                                Condition = ECondition.Open;
                                OpenResultDatabases(true);

                                Version.SetLastOpenedGipsVersion();

                                bRet = true;
                            }
                            else
                            {
                                bRet = false;
                            }
                        }

                        // EndWaitThread is called on both the normal path and the exception path.
                        GipsManager.Manager.EndWaitThread();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Logger.Log.Message(ex);
                        GipsManager.Manager.EndWaitThread();
                    }

                    // The error timer is started after every load attempt, successful or not.
                    GipsManager.Manager.TimerFehler.Start();
                }
                else if (!isFileDbExisting)
                {
                    // A missing database is reported before a non-writable drawing; both messages
                    // appear only with withMessages.
                    if (withMessages)
                    {
                        MessageBox.Show(Resources.ProjektdatenbankExistiertNicht + "\n( " + dbm + ")", "GIPS");
                    }
                }
                else if (!drawingWritable)
                {
                    // This branch covers both a missing drawing and a drawing that exists but
                    // failed the write probe.
                    if (withMessages)
                    {
                        MessageBox.Show(Resources.ProjektzeichnungExistiertNicht + "\n( " + dwg + ")", "GIPS");
                    }
                }
                // The project tab of the palette is shown after every attempt with a non-empty
                // database name.
                GipsManager.Manager.ShowPalette_ProjectTab();
            }
            return bRet;
        }

        /// <summary>
        /// Intialisieren des Validators und der Kollektion wenn Objektflächen importiert wurden oder wenn im Abgleichendialog Elemente gelöscht wurden
        /// </summary>
        public void UpdateValidatorMultipartDonutFlaechen()
        {
            // The validator is created and added to Daten only once, and MapArea receives the same
            // instance through its static property; each call then validates it again.
            if (MultipartDonutValidatorDo == null)
            {
                MultipartDonutValidatorDo = new GipsMultipartDonutValidatorDO();
                Daten.AddNew(MultipartDonutValidatorDo);
                MapArea.MultipartDonutValidator = MultipartDonutValidatorDo;
            }
            MultipartDonutValidatorDo.Validate();
        }

        private bool UpdateMeldung(string datenbank)
        {
            // Only the version number is read, through a separate DirectDatabase that is closed
            // again before any dialog is shown.
            DirectDatabase db = new DirectDatabase();
            db.Open(datenbank);
            try
            {
                int dbVersion = db.DBVersion;
                db.Close();

                // Einlaufbauwerke erhalten eine GipsNo
                // zusätzliche Umwandlung für neue Flächen
                if (dbVersion < 900)
                {
                    // For versions below 900 the user must confirm the conversion notice;
                    // cancelling returns false. An error while reading the version is logged and
                    // treated as confirmed, so the method returns true.
                    if (new FrmKonvertierungHinweis().ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message("Updatemeldung.Fehler beim Lesen der Version.");
                Logger.Log.Message(ex);
            }
            return true;
        }

        /// <summary>
        /// 	Erstellt ein neues Projekt. Die Zeichnung wird erstellt, falls diese Datei nicht exisitiert.
        /// </summary>
        /// <returns>
        /// 	true bei erfolgreicher Operation ansonsten false
        /// </returns>
        public bool CreateNew()
        {
            if (!CheckDrawingForOpening())
            {
                return false;
            }

            if (saveFileDialog == null)
            {
                // The save dialog is static and shared with SaveAs, so its settings are rewritten
                // here.
                saveFileDialog = new SaveFileDialog();
            }
            string ext_idbm = "idbm";
            saveFileDialog.DefaultExt = ext_idbm;
            // A new project offers only the .idbm extension, while the open filter also lists
            // .idbf.
            saveFileDialog.Filter = $"{Resources.EvdaniaDatenbanken} (*.{ext_idbm})|*.{ext_idbm}|{Resources.AlleDateien} (*.*)|*.*";
            saveFileDialog.FilterIndex = 0;

            saveFileDialog.FileName = "";
            saveFileDialog.Title = Resources.NeuesGipsProjekt;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // CreateNew passes true as the second argument, where Open and NewFromDb pass
                    // false.
                    if (EditorManager.Manager.OpenDatabase(saveFileDialog.FileName, true))
                    {
                        Daten = EditorManager.Manager.ExtranSystem as ExtranSystem;

                        // After the map is opened the project is set Open, the result databases
                        // are bound and the whole drawing is rebuilt from the data with
                        // Neuzeichnen.
                        OpenNetworkMap();
                        Condition = ECondition.Open;
                        OpenResultDatabases(true);

                        Netz.Neuzeichnen();

                        Version.SetLastOpenedGipsVersion();
                        GipsManager.Manager.TimerFehler.Start();

                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    Logger.Log.Message("bei Objekt: " + saveFileDialog.FileName);
                    MessageBox.Show(Resources.ExceptionAufgetreten);
                }
            }
            // false covers a cancelled dialog, a database that did not open and any exception.
            return false;
        }

        /// <summary>
        /// Öffnet ein Längsschnitt zu der uebergebenen Id
        /// </summary>
        /// <param name="id">Id des Längsschnitts</param>
        public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion)
        {
            // Needs a map. One cached GipsLaengsschnitt is reused for every id:
            // InitLaengsschnittData loads the chosen section into it, and its document is
            // activated only when showing it succeeded.
            if (Netz == null)
            {
                return;
            }

            if (laengsSchnitt == null)
            {
                laengsSchnitt = new GipsLaengsschnitt(this);
            }

            if (laengsSchnitt.InitLaengsschnittData(id))
            {
                IEvdaniaLaengssschnittLauncher launcher = new GipsLaengsschnittLauncher(id, laengsschnittDefintion, Daten, Netz, viewerManager);

                if (laengsSchnitt.ShowLaengsschnitt(launcher))
                {
                    laengsSchnitt.SetDocumentActive();
                }
            }
        }

        /// <summary>
        /// Exportiert die uebergebenen Längsschnitt als dwg Dateien 
        /// </summary>
        /// <param name="laengsschnitte">Liste der Längsschnitte</param>
        /// <param name="exportPath">Exportpfad, netz und Dateiname werden an den Pfad angehängt</param>
        /// <returns>true wenn kein Fehler in Exception</returns>
        public bool ExportLaengsschnitte(List<string> laengsschnitte, string exportPath)
        {
            if (Netz == null)
            {
                return false;
            }

            // Each selected section gets its own temporary GipsLaengsschnitt whose drawing path is
            // redirected into exportPath, so the cached interactive section is left as it is.
            List<string> dwgPaths = new List<string>();

            // Sections are matched by Name against the given list; names without a matching
            // section are skipped without notice.
            foreach (GipsLaengsschnittDO ls in Daten.GetLinkedList<GipsLaengsschnittDO>().Where(ls => laengsschnitte.Contains(ls.Name)))
            {
                GipsLaengsschnitt tmpLs = new GipsLaengsschnitt(this);

                tmpLs.OverrideDwgPath(exportPath);

                // The definition is copied from the stored path's edge and node lists, the same
                // way the update timer rebuilds it.
                TypLaengsschnitt laengsschnittDefintion =
                new TypLaengsschnitt
                {
                    Kantenliste = ls.Pfad.Kantenliste.ToList(),
                    Knotenliste = ls.Pfad.Knotenliste.ToList(),
                };


                if (tmpLs.InitLaengsschnittData(ls.Id))
                {
                    IEvdaniaLaengssschnittLauncher launcher = new GipsLaengsschnittLauncher(ls.Id, laengsschnittDefintion, Daten, Netz, viewerManager);

                    tmpLs.CreateLSForExport(launcher);

                    // The backup name is derived by replacing .dwg with .bak, so an export path
                    // Ost_LS1.dwg puts Ost_LS1.bak on the delete list.
                    dwgPaths.Add(tmpLs.DwgPath.Replace(".dwg", ".bak"));
                }
            }
            try
            {
                // File.Delete does not throw for a missing file, but any other failure stops the
                // remaining deletions and is only logged.
                dwgPaths.ForEach(File.Delete);
            }
            catch (Exception)
            {
                Logger.Log.Message(Resources.GipsProjekt_LaengsschnittExport_KonnteBackupDateiNichtLoeschen);
            }

            // true is returned whenever a map exists, even when no section matched.
            return true;
        }

        /// <summary>
        /// Holt das zwischengespeicherte Längsschnitt
        /// </summary>
        public GipsLaengsschnitt LaengsSchnitt
        {
            get
            {
                return laengsSchnitt;
            }
        }

        #endregion //public: Methoden

        #region private: Methoden

        /// <summary>
        /// Prüft, ob die Zeichnung geöffnet werden kann.
        /// </summary>
        private bool CheckDrawingForOpening()
        {
            return true;
        }

        /// <summary>
        /// Gibt die zugehörige Zeichnung des aktiven Documents zurueck
        /// </summary>
        /// <returns></returns>
        private Drawing GetActiveDrawing()
        {
            // The network map takes precedence; the longitudinal-section drawing is returned only
            // when it is the active document. null, when neither is active, makes Objectdialog do
            // nothing.
            if (Netz != null)
            {
                if (Netz.IsActiveDocument())
                {
                    return Netz;
                }
                else if (LaengsSchnitt != null)
                {
                    if (LaengsSchnitt.IsActiveDocument())
                    {
                        return LaengsSchnitt;
                    }
                }
            }
            else if (LaengsSchnitt != null)
            {
                if (LaengsSchnitt.IsActiveDocument())
                {
                    return LaengsSchnitt;
                }
            }
            return null;
        }

        /// <summary>
        /// 	Speichert das Project
        /// </summary>
        public void Save()
        {
            try
            {
                // The map's KennungNeu is copied into Daten before the model database is written,
                // so the database is saved with the map's current identifier.
                if (Netz != null)
                {
                    if (Netz.Kennung != null)
                    {
                        Daten.GipsKennung = Netz.Kennung.KennungNeu;
                    }
                }
                // The model database is written before the drawing, with the error timer stopped
                // around both writes.
                GipsManager.Manager.TimerFehler.Stop();
                if (Daten != null)
                {
                    Daten.SaveModelDatabase();
                }
                if (Netz != null)
                {
                    Netz.Save();
                }
                GipsManager.Manager.TimerFehler.Start();
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// 	Speichert das Projekt unter einem anderen Namen
        /// </summary>
        public void SaveAs()
        {
            // The error timer stays stopped while the dialog is open and is started at the end,
            // also after a cancelled dialog.
            GipsManager.Manager.TimerFehler.Stop();
            if (saveFileDialog == null)
            {
                saveFileDialog = new SaveFileDialog();
            }
            string dbExt = "idbm";
            saveFileDialog.DefaultExt = dbExt;
            saveFileDialog.Filter = Resources.EvdaniaDatenbanken + $" (*.{dbExt})|*.{dbExt}|{Resources.AlleDateien} (*.*)|*.*";
            saveFileDialog.FilterIndex = 0;

            // The suggestion cuts the last five characters (the dot and the four-letter extension)
            // from the current base name and appends an underscore and the Kopie resource text.
            // netz.idbm, and equally netz.idbf, becomes netz_ plus that text plus .idbm.
            saveFileDialog.FileName = saveFileDialog.FileName =
                $"{Daten.ModelDatabase.Basename.Substring(0, Daten.ModelDatabase.Basename.Length - dbExt.Length - 1)}_{Resources.Kopie}.{dbExt}";
            saveFileDialog.Title = Resources.GipsProjektSpeichernUnter;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string neueDb = saveFileDialog.FileName;

                // Choosing the file that is already open, compared by full path, runs a plain Save
                // and returns.
                if (new FileInfo(neueDb).FullName == new FileInfo(Daten.ModelDatabaseName).FullName) //exactly the same file
                {
                    Save();
                    return;
                }

                try
                {
                    if (Daten != null)
                    {
                        GipsManager.Manager.TimerFehler.Stop();

                        // The switch runs in this order: close the old model database, release its
                        // lock, mark all entities as created, create the new database at the
                        // chosen path and lock it. EditorManager then saves, and the recent-file
                        // list is updated with the new name.
                        Daten.CloseModelDatabase();
                        Daten.ReleaseDatabaseLock();
                        Daten.SetAllCreated();
                        Daten.CreateModelDatabase(neueDb, "");
                        Daten.SetDatabaseLock();

                        EditorManager.Manager.SaveDB();
                        GipsManager.Manager.UpdateLastUsedFiles(neueDb);
                        GipsManager.Manager.SetLastFiles();

                        GipsManager.Manager.TimerFehler.Start();
                    }
                    // The drawing is saved under its new name after the database switch.
                    if (Netz != null)
                    {
                        Netz.SaveAs();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    Logger.Log.Message("bei Objekt: " + neueDb);
                    MessageBox.Show("Eine Exception ist aufgetreten, s. Logfile.");
                }

                if (Versions.IsBRX)
                {
                    if (Versions.GetBcVersion() >= Versions.BcVersion.Bc15)
                    {
                        // Anzeigen des View Cube ausblenden
                        Bricscad.ApplicationServices.Application.SetSystemVariable("NAVVCUBEDISPLAY", 0);
                    }
                }
            }
            GipsManager.Manager.TimerFehler.Start();
        }

        /// <summary>
        /// 	Zeigt den Objekt Dialog
        /// </summary>
        public void Objectdialog()
        {
            // Undefined lets the user pick an object of any type.
            Objectdialog(Gips7Classes.Undefined);
        }

        private bool CheckObjectDialogGipsLightLimitation(BusinessEntity ent)
        {
            // Null and non-EvdaniaObjektDO entities pass. Without the advanced licence only
            // IsyAbwassertechnischeAnlageDO is blocked.
            if (!(ent is EvdaniaObjektDO))
            {
                return true;
            }
            if (LizenzManager.Instance.IsGipsAdvanced)
            {
                return true;
            }
            else
            {
                if (ent is IsyAbwassertechnischeAnlageDO)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 	Zeigt den Objekt Dialog
        /// </summary>
        /// <param name="gipsObjektklasse">
        /// 	Gibt den Typ an, dass der Dialog öffnent (normal des gleiche Objekttyp), Übergeben wird Undefined falls in den Normalmodus
        /// </param>
        public void Objectdialog(Gips7Classes gipsObjektklasse)
        {
            // The active map or section drawing is brought to the front when another document is
            // current.
            Drawing drawing = GetActiveDrawing();
            if (drawing != null)
            {
                if (drawing.GetDocument() != Drawing.MdiActiveDocument)
                {
                    Drawing.MdiActiveDocument = drawing.GetDocument();
                }


                // id stays -1 when the picked element carries no database id; the object is then
                // looked up by its name key.
                int id = -1;
                string key = "";
                byte metricAreaInfo;
                try
                {
                    if (drawing.GetObjectByUser(gipsObjektklasse, out key, out id, out metricAreaInfo, ""))
                    {
                        BusinessEntity ent = null;
                        if (id != -1)
                        {
                            ent = Daten.GetById<BusinessEntity>(id); // Suche nach ID
                        }
                        else
                        {
                            ent = Daten.GetByName<EvdaniaObjektDO>(key); // Suche nach Name
                        }

                        // A null ent passes this check and then opens nothing below.
                        if (!CheckObjectDialogGipsLightLimitation(ent)) // Checken ob "GipsLight" laeuft um die Operation zu beschraenken
                        {
                            MessageBox.Show(Resources.BefehlNVInGipsLight);
                            return;
                        }
                        
                        #region InTab

                        if (ent != null)
                        {
                            // Symbol names are loaded again before the dialog is opened.
                            Netz.LoadSymbolNames();

                            IFrmObjektDialog dlg = ent.ShowDialog() as IFrmObjektDialog;
                            // For an object with GipsNo 5 picked with metricAreaInfo 3, the dialog
                            // opens on its third tab (index 2); in every other case it opens on
                            // its default tab.
                            if ((ent is EvdaniaObjektDO) &&
                                (ent as EvdaniaObjektDO).GipsNo == 5 &&
                                metricAreaInfo == 3 &&
                                dlg != null && dlg.MainTab != null)
                            {
                                dlg.MainTab.SelectedIndex = 2;
                            }
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    Logger.Log.Message("bei Objekt: " + ObjektTypDisplayName(gipsObjektklasse) + " " + key + " Id:" + id.ToString());
                    MessageBox.Show(Resources.ExceptionAufgetreten);
                }
            }
        }

        /// <summary>
        /// 	Zeigt den Objekt Dialog
        /// </summary>
        /// <param name="typ">
        /// 	Flächentyp
        /// </param>
        public void Objectdialog(EFlaechentyp typ)
        {
            Drawing drawing = GetActiveDrawing();
            if (drawing != null)
            {
                int id = -1;
                string key = "";
                byte metricAreaInfo = 0;
                try
                {
                    // The prompt names the area type, and the pick is limited to that type's
                    // layer. Only the id is used for the lookup; a pick without an id, or an
                    // entity that is not a FlaecheDO, opens nothing.
                    Drawing.MdiActiveDocument.Editor.WriteMessage("\n" + Resources.Xauswaehlen, EinzelFlaechenManager.DisplayName(typ));
                    if (drawing.GetObjectByUser(Gips7Classes.Flaeche, out key, out id, out metricAreaInfo, EinzelFlaechenManager.LayerName(typ)))
                    {
                        FlaecheDO ent = null;
                        if (id != -1)
                        {
                            ent = Daten.GetById<BusinessEntity>(id) as FlaecheDO;
                        }
                        if (ent != null)
                        {
                            ent.ShowDialog();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    Logger.Log.Message("bei Objekt: " + EinzelFlaechenManager.DisplayName(typ) + " " + key + " Id:" + id.ToString());
                    MessageBox.Show(Resources.ExceptionAufgetreten);
                }
            }
        }

        /// <summary>
        /// Erzeugt einen eindeutigen Namen für ein neues Objekt
        /// </summary>
        /// <param name="newObject"></param>
        /// <returns></returns>
        private string CreateUniqueName(EvdaniaObjektDO newObject)
        {
            string uniqueObjektTyName;

            // Edges are named after their upper node, parcels by a prefixed counter with collision
            // search, and all other objects by type prefix, class count and the _Neu suffix.
            if (newObject is KanteDO)
            {
                uniqueObjektTyName = CreateUniqueNameKantenDO(newObject as KanteDO);
            }
            else if (newObject is FlurstueckDO)
            {
                uniqueObjektTyName = CreateUniqueNameFlaecheAgg(newObject as FlurstueckDO);

            }
            else
            {
                uniqueObjektTyName = CreateUniqueKnotenAndOthersName(newObject);
            }
            return uniqueObjektTyName;
        }

        private string CreateUniqueNameFlaecheAgg(FlurstueckDO newObject)
        {
            // Präfix je Typ:
            //- "FFL_"
            //- "FBG_"
            string prefix = "F";
            // Prefix FFL is used for area aggregates, FBG for built-up aggregates and a plain F
            // for other parcel types; the number starts at the current count of objects of the new
            // object's class.
            if (newObject.Typ == EFlurstueckTyp.FlaechenAggregat)
            {
                prefix = "FFL";
            }
            else if (newObject.Typ == EFlurstueckTyp.FlaechenAggregatBebaut)
            {
                prefix = "FBG";
            }
            string ID = prefix + "_" + Daten.GetList(newObject.GetType().Name).Count.ToString();

            int AbkurzzeichenZaehler = 0;
            int loopCounter = 0;
            // The first pass repeats the same count and later passes count upward. With 12 parcels
            // and FFL_12 and FFL_13 taken, the result is FFL_14. Uniqueness is checked only among
            // FlurstueckDO names, and this loop stops after at most 100001 passes.
            while (Daten.GetByName<FlurstueckDO>(ID) != null && AbkurzzeichenZaehler <= 100000)
            {
                ID = prefix + "_" + (Daten.GetList(newObject.GetType().Name).Count + AbkurzzeichenZaehler++).ToString();
            }

            // Falls der Name weiterhin vergeben ist, mit Buchstaben weitersuchen
            if (Daten.GetByName<FlurstueckDO>(ID) != null)
            {
                // If the name is still taken, letter-prefixed numbers are tried: FFL_A0, FFL_A1
                // and so on, up to about a million per letter, then B0 onward through Z.
                loopCounter = 0;
                string[] AbkKlein = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                for (int i = 0; Daten.GetByName<FlurstueckDO>(ID) != null && i < AbkKlein.Length; i++)
                {
                    loopCounter = 0;
                    while (Daten.GetByName<FlurstueckDO>(ID) != null && loopCounter <= 1000000)
                    {
                        ID = prefix + "_" + AbkKlein[i] + (loopCounter++).ToString();
                    }
                }
            }

            // The last candidate tried is returned.
            return ID;
        }

        private string CreateUniqueNameKantenDO(KanteDO newObject)
        {
            string[] AbkKlein = new[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
            // The base name is the upper node's name, or empty when there is no upper node.
            string HaltungName = newObject.SchachtObenRef != null
                ? newObject.SchachtObenRef.Name
                : "";

            // beim Anlegen eines neuen Rohres muss dem Namen zu Beginn nichts hinzugefügt werden
            string prefix = newObject.GetType() != typeof(RohrDO)
                ? GetKantenNamePrefix(newObject)
                : "";

            // Pipes use the node name bare, other edge types get their prefix first: a pump whose
            // display name starts with P and whose upper node is S12 starts as P_S12, a pipe from
            // S12 starts as S12.
            string uniqueName = prefix + HaltungName;

            // With no upper node and no prefix, the default new-object name from the resources is
            // used.
            if (String.IsNullOrWhiteSpace(uniqueName))
            {
                uniqueName = Resources.NameNeuesObjekt;
            }

            // Name auf Duplikate prüfen, evtl. Anhängen weitere Ziffern/ Buchstaben 
            string checkedUniqueName = uniqueName;

            int index = 0;
            // Duplicates are checked against KanteDO names only. Letters A to Z are appended
            // first, giving S12A, S12B and so on; from the 27th try on the index itself is
            // appended, giving S1226, S1227. The digit series (name0, name1, ...) is used instead
            // only when the upper node's own name equals the default-name resource.
            while (CheckNameIsDuplicateWithinKanten(checkedUniqueName))
            {
                if (HaltungName == Resources.NameNeuesObjekt)
                {
                    checkedUniqueName = uniqueName + index.ToString();
                }       
                else
                {
                    if (index < AbkKlein.Length)
                    {
                        checkedUniqueName = uniqueName + AbkKlein[index];
                    }
                    else
                    {
                        checkedUniqueName = uniqueName + index.ToString();
                    }
                }
                index++;
            }

            return checkedUniqueName;
        }

        private bool CheckNameIsDuplicateWithinKanten(string name)
        {
            return Daten.GetByName<KanteDO>(name) != null;
        }

        private string CreateUniqueKnotenAndOthersName(EvdaniaObjektDO newObject)
        {
            string prefix = GetPrefixForOtherElements(newObject);
            // No duplicate check happens here: the name is the prefix, the current count of the
            // class and _Neu, so 41 shafts whose display name starts with S give S41_Neu.
            return prefix + Daten.GetList(newObject.GetType().Name).Count.ToString() + NewObjectSuffix;
        }

        private string GetKantenNamePrefix(KanteDO kante)
        {
            // Schieber gets SCH_; every other edge type gets the first letter of its display name
            // and an underscore. GetDisplayName must not be empty, or Substring throws.
            if (kante is SchieberDO)
                return "SCH_";

            return kante.GetDisplayName().Substring(0, 1) + "_";
        }

        private string GetPrefixForOtherElements(EvdaniaObjektDO newObject)
        {
            // Speicherschacht gets SP, every other type the first letter of its display name,
            // without an underscore.
            if (newObject is SpeicherschachtDO)
                return "SP";

            return newObject.GetDisplayName().Substring(0, 1);
        }

        /// <summary>
        /// Appended by CreateUniqueKnotenAndOthersName to generated names.
        /// </summary>
        const string NewObjectSuffix = "_Neu";

        /// <summary>
        /// 	erzeugt ein neues Objekt
        /// </summary>
        /// <returns>
        /// 	das Objekt
        /// </returns>
        private EvdaniaObjektDO ObjectMitVorbelegung(Gips7Classes gipsObjektklasse)
        {
            EvdaniaObjektDO objekt = null;

            EvdaniaObjektDO evdaniaObjekt = null;
            // Bauwerk, Notiz and Pauschalflaeche objects are always created empty; every other
            // class copies the last object created of that class when GipsLastObjects holds one.
            if (gipsObjektklasse != Gips7Classes.Bauwerk &&
                gipsObjektklasse != Gips7Classes.Notiz &&
                gipsObjektklasse != Gips7Classes.Pauschalflaeche &&
                Daten.GipsLastObjects.TryGetValue(gipsObjektklasse, out evdaniaObjekt))
            {
                // Das zuletzt angelegte Objekt des Objekttyps wird als Vorbelegung verwendet
                objekt = evdaniaObjekt.CopyRaw(gipsObjektklasse.ToString()) as EvdaniaObjektDO;

                // Copied ISY objects get new, empty geometry data; copied ISY lines also lose
                // their connection data, length and both invert levels.
                if (objekt is IsyAbwassertechnischeAnlageDO)
                {
                    IsyAbwassertechnischeAnlageDO stammObjekt = objekt as IsyAbwassertechnischeAnlageDO;
                    stammObjekt.Geometriedaten = new IsyGeometriedaten();
                    if (stammObjekt is IsyLeitungDO)
                    {
                        IsyLeitungDO leitung = stammObjekt as IsyLeitungDO;
                        leitung.ResetAnschlussdaten();
                        leitung.Laenge = null;
                        leitung.SohlhoeheAblauf = null;
                        leitung.SohlhoeheZulauf = null;
                    }
                }
            }
            else
            {
                // Neues Objekt ohne Vorbelegung
                objekt = ExtranSystem.CreateEntityRaw(gipsObjektklasse.ToString()) as EvdaniaObjektDO;
                // Objects created without a template get the model assigned here; copies are not
                // touched on this line.
                objekt.EvdaniaSystem = Daten;
            }
            if (objekt != null)
            {
                // With Redraw false the new object is not collected by the partial update in
                // UpdateNetworkMap.
                objekt.Redraw = false;
            }

            if (objekt is IProjectableGeometry)
            {
                // The Geometry property is looked up by name and cleared through reflection; a
                // type without such a property is left unchanged because of the null-conditional
                // call.
                objekt.GetType().GetProperty("Geometry")?.SetValue(objekt, null);  // the new clone must have its own pointer
            }

            return objekt;
        }

        /// <summary>
        /// Legt ein neues Objekt an und lässt den Benutzer es platzieren.
        /// </summary>
        /// <param name="gipsObjektklasse"></param>
        /// <returns></returns>

        public EvdaniaObjektDO NewObject(Gips7Classes gipsObjektklasse, EvdaniaObjektDO objekt = null)
        {
            EvdaniaObjektDO ret = null;
            try
            {

                // An object passed by the caller is used as it is; otherwise one is created,
                // possibly prefilled from the last object of the class.
                if (objekt != null)
                {
                    ret = objekt;
                }
                else
                {
                    ret = ObjectMitVorbelegung(gipsObjektklasse);
                }


                if (ret == null)
                {
                    return null;
                }
                // Objekt wird in der Netzansicht ignoriert, da das Objekt sonst gleich gezeichnet wird
                Netz.ListIgnoredObjects.Add(ret);

                // Parcels and flat-rate areas are drawn as a new polyline when the setting asks
                // for it; all other objects, and these two without the setting, go through the
                // preselection prompts.
                if ((ret is FlurstueckDO || ret is PauschalflaecheDO) &&
                    GipsEinstellungen.Settings.Einstellungsdialog.CreatePolylineOnNewFlaeche)
                {
                    NewAreaObjectDrawnByUser(ret); //=> Polylineneingabe...
                }
                else if (NewObjectPreselectionByUser(ret) == false)
                {
                    // A failed preselection ends the command with null only if the user confirms
                    // cancelling; otherwise the object is created with whatever was entered.
                    if (new Selection(Netz).Abbrechen())
                    {
                        return null;
                    }
                }

                Netz.LoadSymbolNames();

                // The object is added to the model before CreateUniqueName runs.
                Daten.AddNew(ret);

                if (ret is IsyAbwassertechnischeAnlageDO)
                {
                    (ret as IsyAbwassertechnischeAnlageDO).SetGeometry();
                }


                // Notes keep the name they already have.
                if (gipsObjektklasse != Gips7Classes.Notiz)
                {

                    ret.Name = CreateUniqueName(ret);
                }

                // setze die Standardkonfiguration bei neuem Objekt als Konfiguration
                var conf = ObjectConfigManager.GetStandardConfig(ret) as GipsObjectConfigurationDO;
                // The standard configuration is assigned only when ObjectConfigManager returns one
                // for this object; the cast assumes the new object implements IGipsObjectExt.
                if (conf != null)
                {
                    (ret as IGipsObjectExt).GipsObjectExt_ConfigurationObj = conf;
                }

                ret.IsCopy = true;

                // wenn DEM oder DSM vorhanden ist und die Objekt verfuegeb,  dann Informationen aus dem DEM oder DSM holen.
                if (ret is KnotenDO &&
                    GipsManager.Manager.HoehenmodellManager != null &&
                    GipsManager.Manager.HoehenmodellManager.IsDEMLoaded())
                {
                    // With a loaded elevation model, the ground level and, for shafts, the cover
                    // level are taken from the model at the node's position, each only when its
                    // setting is on; no height at that point leaves both unchanged. The
                    // coordinates must be set by now, since they are cast from nullable values.
                    KnotenDO knoten = ret as KnotenDO;
                    double? hoehe = GipsManager.Manager.HoehenmodellManager.Hoehenmodell.GetHoehe((double)knoten.XKoordinate, (double)knoten.YKoordinate);
                    if (hoehe.HasValue)
                    {
                        if (GipsEinstellungen.Settings.Einstellungsdialog.GHausDEM)
                        {
                            knoten.Gelaendehoehe = hoehe.Value;
                        }
                        if (GipsEinstellungen.Settings.Einstellungsdialog.DHausDEM)
                        {
                            if (knoten is SchachtDO)
                            {
                                ((SchachtDO)knoten).Deckelhoehe = hoehe.Value; // deckelhoehe
                            }
                        }
                    }
                }

                // Flat-rate areas are drawn and accepted at once and taken off the ignore list;
                // other new objects remain in ListIgnoredObjects at this point.
                if (ret is PauschalflaecheDO)
                {
                    Netz.CreateNewMapElement(ret, true);
                    ret.Accept();
                    Netz.ListIgnoredObjects.Remove(ret);
                    GipsManager.Manager.AddJustCreatedObject(ret);
                }

                ret.ShowDialog();
            }
            catch (PolylineJigCancelException)
            {
                // do nothing, user just aborted this operation
            }
            catch (PolylineNotClosedException ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.GipsProjekt_NewObjectFlaechentyp_PolylineNotClosed, "GIPS");
            }
            catch (PolylineCheckerException pEx)
            {
                Logger.Log.Message(pEx);
                MessageBox.Show(pEx.Message, "GIPS");
            }
            catch (Exception ex)
            {
                // On an unexpected error the object is taken off the ignore list, the error is
                // only logged, and ret is still returned to the caller.
                Logger.Log.Message(ex);
                if (ret != null)
                {
                    if (Netz.ListIgnoredObjects.Contains(ret))
                    {
                        Netz.ListIgnoredObjects.Remove(ret);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Flächentyp der jeweiligen Flächen einfügen. (Länderabhängig, Klasse in EinzelFlaechen.cs)
        /// </summary>
        /// <param name="typ"></param>
        public void NewObject(EFlaechentyp typ)
        {
            try
            {
                // The map document is made active before the user is asked for the area.
                Drawing.MdiActiveDocument = Netz.GetDocument();
                FlaecheDO ret = new FlaecheDO();

                if (!GipsEinstellungen.Settings.Einstellungsdialog.CreatePolylineOnNewFlaeche)
                {
                    NewObjectPreselectionByUser(ret);
                }
                else
                {
                    NewAreaObjectDrawnByUser(ret);
                }

                using (Netz.GetDocument().LockDocument()) // muss gelockt werden, da neues Record in DB angelegt wird
                {
                    // Fields are set in this order: comment and GIPS area type first, then
                    // SetFlaechentypByGips runs on that type, then the slope class defaults to 15
                    // or more, then the name is set, and only then the area is added to the model.
                    ret.Kommentar = EinzelFlaechenManager.DisplayName(typ);
                    ret.GipsFlaechentyp = typ;
                    ret.SetFlaechentypByGips();
                    ret.Neigungsklasse = ENeigungsklasse.grosser_gleich15;
                    EinzelFlaechenManager.SetFlaechenName(ret, true);
                    Daten.AddNew(ret);
                }
                ret.ShowDialog();
            }
            catch (PolylineJigCancelException)
            {
                // do nothing, user just aborted this operation
            }
            catch (PolylineNotClosedException ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.GipsProjekt_NewObjectFlaechentyp_PolylineNotClosed, "GIPS");
            }
            catch (PolylineCheckerException pEx)
            {
                Logger.Log.Message(pEx);
                MessageBox.Show(pEx.Message, "GIPS");
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// 	Neue Fläche einfuegen durch die Objektklasse
        /// </summary>
        /// <param name="typ">
        /// </param>
        public void NewObject(EFlurstueckTyp typ)
        {
            // Typ is set before NewObject so the naming picks the matching prefix (FFL, FBG or F);
            // the sub-areas are reinitialised after NewObject returns.
            FlurstueckDO flurstueck = new FlurstueckDO();
            flurstueck.Typ = typ;
            NewObject(Gips7Classes.Flaechenagg, flurstueck);
            flurstueck.ReInitTeilflaechen();
        }

        /// <summary>
        /// 	Einzugsflächen einfuegen durch die Objektklasse
        /// </summary>
        /// <param name="typ">
        /// </param>
        public void NewObject(EGipsEinzugsflaechenTyp typ)
        {
            try
            {
                Drawing.MdiActiveDocument = Netz.GetDocument();
                GipsEinzugsflaecheDO ret = new GipsEinzugsflaecheDO();

                // Exactly one of three flags is set; it decides the layer used when the polyline
                // is picked or checked.
                switch (typ)
                {
                    case EGipsEinzugsflaechenTyp.EinzugsflaecheTw:
                        ret.IsTwEinzugsflaeche = true;
                        break;
                    case EGipsEinzugsflaechenTyp.HaltungsEinzugsflaeche:
                        ret.IsHaltungsflaeche = true;
                        break;
                    case EGipsEinzugsflaechenTyp.EinzugsflaecheRW:
                        ret.IsEinzugsflaeche = true;
                        break;
                }

                if (!GipsEinstellungen.Settings.Einstellungsdialog.CreatePolylineOnNewFlaeche)
                {
                    NewObjectPreselectionByUser(ret);
                }
                else
                {
                    // A cancelled polyline is caught here, so ret.Handle stays null and the method
                    // ends without adding anything.
                    try
                    {
                        NewAreaObjectDrawnByUser(ret);
                    }
                    catch (PolylineJigCancelException)
                    {
                        // do nothing, user just aborted this operation
                    }
                }


                if (ret.Handle != null)
                {
                    using (Netz.GetDocument().LockDocument()) // muss gelockt werden, da neues Record in DB angelegt wird
                    {
                        ret.EvdaniaSystem = Daten;
                        ret.Kommentar = EinzugsflaechenManager.DisplayName(typ);
                        ret.SetTyp(typ);

                        // Since Handle is set at this point, the name becomes the handle as
                        // decimal text, for example 4711.
                        ret.Name = ret.Handle != null ? ret.Handle.ToString() : CreateUniqueName(ret);
                        //Vorab: Gleichheitsprüfung
                        if (Daten.CheckUniqueHandle<GipsEinzugsflaecheDO>(ret.Handle) > 0 || Daten.CheckUniqueHandle<FlaecheDO>(ret.Handle) > 0)
                        {
                            // A polyline already used by another catchment or area is rejected
                            // before the object joins the model.
                            MessageBox.Show(Resources.PolylinieWirdVerwendet);
                            return;
                        }

                        // Validate runs first to try to resolve LayerRef; if it is still null, the
                        // user decides below.
                        if (ret.LayerRef == null)
                        {
                            ((BaseEntity)ret).Validate();
                        }

                        // falls der Layer nicht gefunden wird: Standardlayer verwenden oder eigenen Layer anlegen
                        if (ret.LayerRef == null)
                        {

                            // eigenen Layernamen übernehmen falls es vorhanden ist
                            string eigenerLayerName = ret.Layer;

                            // The standard layer of the type is proposed; answering No creates a
                            // GIPS layer with the polyline's own layer name and keeps that name
                            // instead.
                            ret.Layer = EinzugsflaechenManager.GetStandardLayer(typ);

                            string messagebox1 = eigenerLayerName + ": " + Resources.StandardlayerVerwendenFrage
                                    + " (" + ret.Layer + " )";

                            if (MessageBox.Show(messagebox1, "GIPS", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                EinzugsflaechenManager.CreateGipsLayer(eigenerLayerName);
                                ret.Layer = eigenerLayerName;
                            }
                        }

                        string und = "";
                        // A problem with the assigned Haltung is shown but does not stop the
                        // creation.
                        if (!ret.CheckHaltung(ret.Haltung, ref und))
                        {
                            MessageBox.Show(und);
                        }

                        // Validate runs again once the object is part of the model.
                        Daten.AddNew(ret);
                        ((BaseEntity)ret).Validate();
                    }

                    ret.ShowDialog();
                }
            }
            catch (PolylineNotClosedException ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.GipsProjekt_NewObjectFlaechentyp_PolylineNotClosed, "GIPS");
            }
            catch (PolylineCheckerException pEx)
            {
                Logger.Log.Message(pEx);
                MessageBox.Show(pEx.Message, "GIPS");
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
        }

        public void NewSchachtMitAbstand<T>() where T : KnotenDO, new()
        {
            Selection sel = new Selection(netz);

            // The base node is picked first; no pick ends the command with a message.
            KnotenDO nok = sel.GetKnotenByUser(Resources.GipsProjectNewSchachtMitAbstandBitteSchachtAuswaehlen);
            if (nok == null)
            {
                MessageBox.Show(Resources.GipsProjectNewSchachtMitAbstandKeinSchachtGewaehlt);
                return;
            }



            Document doc = Drawing.MdiActiveDocument;

            PromptDoubleOptions pdo = new PromptDoubleOptions(String.Format(Resources.GipsProjectNewSchachtMitAbstandBitteEntfernungEingeben, BaseEntity.GetDisplayName<T>()));
            // The prompt accepts only a positive, non-zero distance; any other prompt status ends
            // the command.
            pdo.AllowZero = false;
            pdo.AllowNegative = false;
            PromptDoubleResult resAbstand = doc.Editor.GetDouble(pdo);
            if (resAbstand.Status != PromptStatus.OK)
            {
                //Operation abbrechen
                return;
            }
            double abstand = resAbstand.Value;

            Point2d pStart = new Point2d((double)nok.XKoordinate, (double)nok.YKoordinate);

            PromptPointOptions po = new PromptPointOptions(Resources.GipsProjectNewSchachtMitAbstandBitteRichtungWaehlen)
            {
                UseBasePoint = true
            };
            // With a base point set, the point prompt measures the direction from the picked node.
            po.BasePoint = new Point3d(pStart.X, pStart.Y, 0);
            PromptPointResult res = doc.Editor.GetPoint(po);
            if (res.Status != PromptStatus.OK)
            {
                // Operation abbrechen
                return;
            }

            // The direction vector is scaled to unit length and then to the distance. Example:
            // node at (100,100), picked point (103,104): vector (3,4) has length 5, distance 10
            // gives (6,8), so the new node is placed at (106,108).
            Vector2d direction = (pStart.GetVectorTo(new Point2d(res.Value.X, res.Value.Y)));
            direction = direction.DivideBy(direction.Length).MultiplyBy(abstand);


            Point2d pEnd = pStart.TransformBy(Matrix2d.Displacement(direction));

            // The picked node is copied with CopyRaw using T's full type name; a null result ends
            // the command.
            KnotenDO next = nok.CopyRaw(typeof(T).ToString()) as KnotenDO;
            if (next == null)
            {
                return;
            }

            next.XKoordinate = pEnd.X;
            next.YKoordinate = pEnd.Y;

            Daten.AddNew(next);

            // The name is generated after AddNew with the prefix, count and _Neu pattern, without
            // a duplicate check.
            next.Name = CreateUniqueKnotenAndOthersName(next);

            Netz.UpdateEntity(next, false, true);

            // ShowModeless is set on the manager before the dialog is opened.
            GipsManager.Manager.ShowModeless = true;
            next.ShowDialog();
        }

        /// <summary>
        /// Two imports of the same host function under different entry point names;
        /// ResultGraphDialog calls the first and falls back to the second when the first entry
        /// point is not found.
        /// </summary>
        [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto, EntryPoint = "?acedPostCommand@@YAHPEB_W@Z")]
        static extern int acedPostCommand(string strExpr);

        [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto, EntryPoint = "?acedPostCommand@@YA_NPEB_W@Z")]
        static extern int acedPostCommand2017(string strExpr);

        /// <summary>
        /// Betrifft das Kommando NV, hier wird erstmal ein Polylinie gezeichnet  
        /// </summary>
        /// <param name="obj">Eine Objekt des Typs EvdaniaObjektDO in diesem Fall erstellt</param>
        public void NewAreaObjectDrawnByUser(EvdaniaObjektDO obj)
        {
            // Objects that are not IFlaeche are left unchanged.
            IFlaeche flaecheObject = obj as IFlaeche;
            if (flaecheObject == null)
            {
                return;
            }
            SelectionFlaeche sel = new SelectionFlaeche(Netz);
            ObjectId oId = ObjectId.Null;
            // The jig lets the user draw the polyline. A null id means it was cancelled: flat-rate
            // areas return silently, all other types throw PolylineJigCancelException, which the
            // NewObject methods catch.
            oId = PolylineJig.RunPolylineJig(true);
            if (oId.IsNull)
            {
                if (obj is PauschalflaecheDO)
                {
                    return;
                }
                throw new PolylineJigCancelException();
            }
            double area = 0.0;

            // bei Einzugsflaechen wird noch der Layer auf Überlappungen geprüft
            GipsEinzugsflaecheDO efl = obj as GipsEinzugsflaecheDO;
            if (efl != null)
            {
                // The catchment layer follows the flags: Haltungsflaeche first, then the TW
                // catchment, otherwise the plain catchment layer.
                string layer = "GIPS_EINZUGSFLAECHE";
                if (efl.IsHaltungsflaeche)
                {
                    layer = "GIPS_HALTUNGSFLAECHE";
                }
                else if (efl.IsTwEinzugsflaeche)
                {
                    layer = "GIPS_EINZUGSFLAECHE_TW";
                }
                string message;
                // The overlap check can hand back a different id; a null id means the polyline was
                // rejected, and the message, when present, becomes the exception text.
                oId = sel.CheckCorrectUeberlappungenPolyline(layer, ref area, out message, oId);
                // Areas are turned into hectares by dividing by 10000, so 25000 becomes 2.5.
                area = area / 10000;
                if (oId.IsNull)
                {
                    if (string.IsNullOrEmpty(message))
                    {
                        throw new PolylineCheckerException();
                    }
                    else
                    {
                        throw new PolylineCheckerException(message);
                    }
                }
            }
            else
            {
                area = (double)DBTools.QueryAcadEntityProperty(oId, oId.Database, "Area") / 10000;     //Fläche in Ha angeben
            }

            List<PointF> points = new List<PointF>();
            double zEle;
            long? handle;

            bool closed;
            string layerName;
            NetTopologySuite.Geometries.MultiPolygon geom;
            // PolylineInfo supplies the closure state, the layer name and the geometry used below.
            PolylineChecker.PolylineInfo(oId, out points, out zEle, out handle, out closed, out layerName, out geom);
            if (!closed)
            {
                // An open polyline, or one that fails CheckPolyline, throws before anything is
                // assigned to the object.
                throw new PolylineNotClosedException();
            }
            if (!PolylineChecker.CheckPolyline(Netz.GetDocument(), oId))
            {
                throw new PolylineCheckerException();
            }

            if (oId.IsValid)
            {
                // The polyline handle links the object to its drawing entity; parcels keep their
                // own size, every other area type gets the computed hectares.
                flaecheObject.Handle = oId.Handle.Value;

                if (!(obj is FlurstueckDO))
                {
                    flaecheObject.Groesse = area;   //Fläche in Ha angeben
                }

                flaecheObject.Geometry = geom;

                FlaecheDO flDo = flaecheObject as FlaecheDO;
                if (flDo != null)
                {
                    flDo.IstPolygonalflaeche = true;
                }
                GipsEinzugsflaecheDO einzDo = flaecheObject as GipsEinzugsflaecheDO;
                if (einzDo != null)
                {
                    einzDo.Layer = layerName;
                    // Catchments take the polyline's layer and are asked for their Haltung inside
                    // this block; FlaecheDO and FlurstueckDO objects are asked after it.
                    einzDo.HaltungRef = sel.GetHaltungByUser(allowBrowse: true);
                }
            }

            if (flaecheObject is FlaecheDO || flaecheObject is FlurstueckDO)
            {
                flaecheObject.HaltungRef = sel.GetHaltungByUser(allowBrowse: true);
            }
        }

        private bool GetKoordinateByUser(IPunctualGeometry punctualGeometry, Selection selection)
        {
            // Koordinaten müssen zu Beginn leer sein:
            punctualGeometry.XKoordinate = punctualGeometry.YKoordinate = null;

            // The coordinates are cleared first, so a cancelled pick leaves the object without a
            // position and false is returned.
            double? x = null; double? y = null;
            if (selection.GetKoordinateByUser(ref x, ref y))
            {
                punctualGeometry.XKoordinate = x;
                punctualGeometry.YKoordinate = y;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stellt die Vorauswählen für ein neues Objekt zusammen. 
        /// z.B. bei schächte, aussengebiete hier wird die Position erfragt wo es hinkommt, bei Notiz der Elemente usw
        /// </summary>
        public bool NewObjectPreselectionByUser(EvdaniaObjektDO ent)
        {
            bool ret = true;
            // A return inside this lambda ends only the lambda, and the method returns the current ret.
            // Exceptions propagate to the caller.
            ResourceSwitcher.Use(() =>
            {
                SelectionFlaeche sel = new SelectionFlaeche(Netz);
                // The class is derived from GipsNo; an object without a matching class throws, and
                // the exception reaches the caller.
                Gips7Classes? gipsClass = GipsObjekttyp.ToGips7Classes(ent.GipsNo);
                if (!gipsClass.HasValue)
                {
                    throw new Exception(Resources.FehlendeGipsNoBeiTyp + " " + ent.GetType().ToString());
                }

                IPunctualGeometry punctualGeometry;
                BauwerkDO bauwerk;
                RegenschreiberDO regenschreiber;
                EinzeleinleiterDO einzeleinleiter;
                RegenwasserbehandlungDO regenwasserbehandlung;
                NotizDO notiz;
                IsyStammKnotenTypeDO isyStammKnotenDO;
                IsyLeitungDO isyLeitung;

                switch (gipsClass.Value)
                {
                    case Gips7Classes.SchachtDO:
                    case Gips7Classes.Auslass:
                    case Gips7Classes.Speicherschacht:
                    case Gips7Classes.Einlaufbauwerk:
                        punctualGeometry = ent as IPunctualGeometry;
                        if (punctualGeometry == null) break;

                        // For these four classes a cancelled coordinate pick makes the whole
                        // method return false; the other point-like cases further down ignore the
                        // pick result.
                        ret = GetKoordinateByUser(punctualGeometry, sel);
                        break;

                    case Gips7Classes.Bauwerk:
                        bauwerk = ent as BauwerkDO;
                        if (bauwerk == null) break;
                        ret = GetKoordinateByUser(bauwerk, sel);
                        break;

                    case Gips7Classes.Rohr:
                    case Gips7Classes.Stutzen:
                    case Gips7Classes.Haltungsanfang:
                    case Gips7Classes.Schlauch:
                    case Gips7Classes.ToterSchlauch:
                    case Gips7Classes.Schieber:
                    case Gips7Classes.Streichwehr:
                    case Gips7Classes.Pumpe:
                        // Edges ask for the upper node, then for the lower one; either can end up
                        // null when the user picks nothing.
                        if (!(ent is KanteDO)) break;
                        KanteDO k = ent as KanteDO;
                        k.SchachtObenRef = sel.GetKnotenByUser(Resources.BitteOberesSchachtelementWaehlen);
                        k.SchachtUntenRef = sel.GetKnotenByUser(Resources.BitteUnteresSchachtelementWaehlen);

                        // ggf. default Sohlhohen vergeben:
                        if (ent is RohrDO && k.SchachtObenRef != null && k.SchachtUntenRef != null)
                        {
                            ((ent as RohrDO)).SetSohlhoeheLaenge();

                            // Only when both nodes are set: SetSohlhoeheLaenge runs, and then each
                            // end whose node has no Sohlhoehe0 gets an invert level of 0.0.
                            if (k.SchachtObenRef.Sohlhoehe0 == null)
                            {
                                (ent as RohrDO).SohlhoeheOben = 0.0;
                            }
                            if (k.SchachtUntenRef.Sohlhoehe0 == null)
                            {
                                (ent as RohrDO).SohlhoeheUnten = 0.0;
                            }
                        }

                        break;

                    case Gips7Classes.Einzugsflaeche:
                    case Gips7Classes.Flaeche:
                    case Gips7Classes.Flaechenagg:
                        // korrekte Geometrieübereinstimmung

                        IFlaeche EFlaeche = ent as IFlaeche;
                        // A non-IFlaeche object ends the lambda here while ret stays true.
                        if (EFlaeche == null)
                        {
                            return;
                        }

                        double area;
                        ObjectId entId = ObjectId.Null;
                        string message = null;
                        //Einzugsflächen selektieren
                        if (ent is GipsEinzugsflaecheDO)
                        {
                            if ((ent as GipsEinzugsflaecheDO).IsHaltungsflaeche)
                            {
                                entId = sel.GetPolylineByUserOnLayer("GIPS_HALTUNGSFLAECHE", out area, out message);
                            }
                            else if ((ent as GipsEinzugsflaecheDO).IsTwEinzugsflaeche)
                            {
                                entId = sel.GetPolylineByUserOnLayer("GIPS_EINZUGSFLAECHE_TW", out area, out message);
                            }
                            else
                            {
                                entId = sel.GetPolylineByUserOnLayer("GIPS_EINZUGSFLAECHE", out area, out message);
                            }
                        }
                        else
                        {
                            // Plain areas and parcels accept any free polyline.
                            entId = sel.GetFreePolylineByUserSelection(sel, out area, true);
                        }

                        // Only a null id together with a message aborts with false; a null id
                        // without a message goes on to PolylineInfo.
                        if (entId == ObjectId.Null && !string.IsNullOrEmpty(message))
                        {
                            MessageBox.Show(message + "\n" + Resources.AktionWirdAbgebrochen, "GIPS");
                            ret = false;
                            return;
                        }

                        List<PointF> points = new List<PointF>();
                        double zElevation;
                        long? handle;
                        bool closed;
                        string layerName;
                        NetTopologySuite.Geometries.MultiPolygon geom;

                        // PolylineInfo returning false throws with the MPolygon message; an open
                        // or failing polyline throws its own exception type.
                        if (PolylineChecker.PolylineInfo(entId, out points, out zElevation, out handle, out closed, out layerName, out geom))
                        {
                            if (!closed)
                            {
                                throw new PolylineNotClosedException();
                            }
                            if (!PolylineChecker.CheckPolyline(Netz.GetDocument(), entId))
                            {
                                throw new PolylineCheckerException();
                            }
                        }
                        else
                        {
                            throw new PolylineCheckerException(Resources.PolylineCheckerExceptionMitMPolygon);
                        }
                        if (entId.IsValid)
                        {
                            long? tmpHandle = (entId.Handle.Value);

                            // A handle already used by a flat-rate area, catchment or area only
                            // triggers a warning that names the other object; the handle is
                            // assigned anyway.
                            if (Daten.CheckUniqueHandle<PauschalflaecheDO>(tmpHandle) > 0 ||
                                Daten.CheckUniqueHandle<GipsEinzugsflaecheDO>(tmpHandle) > 0 ||
                                   Daten.CheckUniqueHandle<FlaecheDO>(tmpHandle) > 0)
                            {
                                MessageBox.Show(Resources.DoppelteVerwendungVonPolylinie
                                                                        + " ( " + ObjektName(Daten.GetObjectByHandle<IGipsObjectExt>((long)tmpHandle) as EvdaniaObjektDO)
                                                                        + ")", "GIPS");
                            }

                            EFlaeche.Handle = tmpHandle;

                            if (ent is FlaecheDO)
                            {
                                (ent as FlaecheDO).IstPolygonalflaeche = true;
                            }

                            if (!(ent is FlurstueckDO))
                            {
                                // Hectares again: an area of 1500 gives 0.15.
                                EFlaeche.Groesse = area /  10000.0;   //Fläche in Ha angeben
                            }

                            EFlaeche.Geometry = geom;
                        }
                        // Every area-like object in this case is asked for its Haltung, whether or
                        // not the id was valid.
                        EFlaeche.HaltungRef = sel.GetHaltungByUser(allowBrowse: true);

                        GipsEinzugsflaecheDO gipsEzfl = ent as GipsEinzugsflaecheDO;
                        if (gipsEzfl != null)
                        {
                            // layerName is the layer reported by PolylineInfo for the chosen
                            // polyline.
                            gipsEzfl.Layer = layerName;
                        }
                        break;

                    case Gips7Classes.Pauschalflaeche:

                        IFlaeche pauschFlaeche = ent as IFlaeche;
                        if (pauschFlaeche == null)
                        {
                            return;
                        }

                        double pauschFlaecheArea;
                        ObjectId pauschFlaechenOid = ObjectId.Null;

                        // Flat-rate areas accept any free polyline; a null id leaves the object
                        // unchanged and ret true, and no Haltung is asked for.
                        pauschFlaechenOid = sel.GetFreePolylineByUserSelection(sel, out pauschFlaecheArea, true);

                        if (pauschFlaechenOid != ObjectId.Null)
                        {
                            List<PointF> pauschFlaechenPoints = new List<PointF>();


                            if (PolylineChecker.PolylineInfo(pauschFlaechenOid, out pauschFlaechenPoints,
                                                            out zElevation,
                                                            out handle,
                                                            out closed,
                                                            out layerName,
                                                            out geom))
                            {
                                if (!closed)
                                {
                                    throw new PolylineNotClosedException();
                                }
                                if (!PolylineChecker.CheckPolyline(Netz.GetDocument(), pauschFlaechenOid))
                                {
                                    throw new PolylineCheckerException();
                                }
                            }
                            else
                            {
                                throw new PolylineCheckerException(Resources.PolylineCheckerExceptionMitMPolygon);
                            }

                            if (pauschFlaechenOid.IsValid)
                            {
                                long? tmpHandle = (pauschFlaechenOid.Handle.Value);

                                // Same duplicate warning as for the other areas; the handle is
                                // still assigned.
                                if (Daten.CheckUniqueHandle<PauschalflaecheDO>(tmpHandle) > 0 ||
                                    Daten.CheckUniqueHandle<GipsEinzugsflaecheDO>(tmpHandle) > 0 ||
                                       Daten.CheckUniqueHandle<FlaecheDO>(tmpHandle) > 0)
                                {
                                    MessageBox.Show(Resources.DoppelteVerwendungVonPolylinie
                                                                            + " ( " + ObjektName(Daten.GetObjectByHandle<IGipsObjectExt>((long)tmpHandle) as EvdaniaObjektDO)
                                                                            + ")", "GIPS");
                                }


                                pauschFlaeche.Handle = tmpHandle;

                                pauschFlaeche.Groesse = pauschFlaecheArea / 10000.0;   //Fläche in Ha angeben

                                pauschFlaeche.Geometry = geom;
                            }
                        }
                        break;

                    case Gips7Classes.Regenschreiber:
                        regenschreiber = ent as RegenschreiberDO;
                        if (regenschreiber == null) break;
                        // For rain gauges, single dischargers, treatment objects and notes the
                        // pick result is ignored, so a cancelled pick leaves them without
                        // coordinates while ret stays true.
                        GetKoordinateByUser(regenschreiber, sel);
                        break;

                    case Gips7Classes.Einzeleinleiter:
                        einzeleinleiter = ent as EinzeleinleiterDO;
                        if (einzeleinleiter == null) break;
                        GetKoordinateByUser(einzeleinleiter, sel);
                        // The discharger is then linked to a pipe the user picks or browses for.
                        einzeleinleiter.RohrRef = sel.GetHaltungByUser(allowBrowse: true);
                        break;

                    case Gips7Classes.RegenwasserbehandlungDO:
                        regenwasserbehandlung = ent as RegenwasserbehandlungDO;
                        if (regenwasserbehandlung == null) break;
                        GetKoordinateByUser(regenwasserbehandlung, sel);
                        regenwasserbehandlung.HaltungRef = sel.GetHaltungByUser(allowBrowse: true);
                        break;

                    case Gips7Classes.Aussengebiet:
                        if (!(ent is AussengebietDO)) break;
                        // Aussengebiet an Knoten hängen
                        KnotenDO knot = null;
                        // The prompt repeats until the user picks nothing or a Schacht,
                        // Speicherschacht or Auslass; other node types are asked again.
                        do
                        {
                            knot = sel.GetKnotenByUser(Resources.BitteEinSchachtelementWaehlen);
                        } while (knot != null && !(knot is SchachtDO || knot is SpeicherschachtDO || knot is AuslassDO));

                        (ent as AussengebietDO).SchachtRef = knot;
                        break;

                    case Gips7Classes.Notiz:
                        notiz = ent as NotizDO;
                        if (notiz == null) break;
                        GetKoordinateByUser(notiz, sel);

                        // zugehöriges Objekt der Notiz auswählen, die Koordinaten bleiben erhalten
                        {
                            // Only the first of the picked objects becomes the note's element, and
                            // the coordinates saved here are written back after the object pick.
                            double? x = notiz.XKoordinate;
                            double? y = notiz.YKoordinate;

                            List<EvdaniaObjektDO> objekte = sel.GetObjectsByUser<EvdaniaObjektDO>(abbrechenOption: true);
                            if (objekte != null && objekte.Count > 0)
                            {
                                notiz.ElementRef = objekte[0];
                            }
                            notiz.XKoordinate = x;
                            notiz.YKoordinate = y;
                        }
                        break;

                    case Gips7Classes.ISYHaltung:
                    case Gips7Classes.ISYSchacht:
                        isyStammKnotenDO = ent as IsyStammKnotenTypeDO;
                        if (isyStammKnotenDO == null)
                        {
                            break;
                        }
                        // Old coordinates are cleared before the pick, so a cancelled pick leaves
                        // the node unplaced.
                        isyStammKnotenDO.Rechts = isyStammKnotenDO.Hoch = null;
                        double? x1 = null, y1 = null, z1 = null;
                        if (!sel.GetKoordinateByUser(ref x1, ref y1, ref z1))
                        {
                            break;
                        }

                        // A height within 0.0001 of zero counts as no height: a picked z of 0 is
                        // stored as null, while 52.3 is kept.
                        isyStammKnotenDO.SetCoordinates(x1, y1,
                                                        System.Math.Abs((double)z1) > 0.0001
                                                            ? z1
                                                            : null);
                        break;
                    case Gips7Classes.ISYLeitung:
                        isyLeitung = ent as IsyLeitungDO;
                        if (isyLeitung != null)
                        {
                            // The inflow node is picked first, then the outflow node; standard
                            // values are set afterwards.
                            isyLeitung.KnotenZulaufRef = sel.GetIsyKnotenByUser();
                            isyLeitung.KnotenAblaufRef = sel.GetIsyKnotenByUser();
                            isyLeitung.SetStandardValues();
                        }
                        break;
                }
            });
            return ret;
        }

        /// <summary>
        /// Ändert die GEometrie der angegebenen Kante
        /// </summary>
        /// <param name="kante">Kante bei der die Geometrie geändert werden soll</param>
        /// <returns>true, wenn erfolgreich</returns>
        public bool UserChangeGeometry(KanteDO kante)
        {
            bool ret = true;


            Netz.SetFocusToDrawing();
            Selection sel = new Selection(netz);
            // The current geometry reference is kept to decide at the end whether a redraw is
            // needed.
            NetTopologySuite.Geometries.LineString sourceRohrGeom = kante.Geometry;

            // Both end nodes with complete coordinates are required; otherwise false is returned
            // before any dialog appears.
            if (kante.SchachtObenRef == null || kante.SchachtUntenRef == null)
            {
                return false;
            }
            if (!kante.SchachtObenRef.XKoordinate.HasValue || !kante.SchachtObenRef.YKoordinate.HasValue
                || !kante.SchachtUntenRef.XKoordinate.HasValue || !kante.SchachtUntenRef.YKoordinate.HasValue)
            {
                return false;
            }

            FrmGeknickterVerlauf frmDlg = new FrmGeknickterVerlauf();
            if (Bricscad.ApplicationServices.Application.ShowModalDialog(frmDlg) != DialogResult.OK)
            {
                return false;
            }

            // Deleting clears the geometry and calls UpdateGeometry; for pipes the computed
            // length, when present, is written to Laenge. No redraw is started on this path.
            if (frmDlg.Auswahl == FrmGeknickterVerlauf.EAuswahl.GeometrieLoeschen)
            {
                kante.Geometry = null;
                kante.UpdateGeometry();

                // Schreibe die berechnete Länge in die Kante
                if (kante is RohrDO)
                {
                    if ((kante as RohrDO).BerechneteLaenge.HasValue)
                    {
                        (kante as RohrDO).Laenge =
                            (double)(kante as RohrDO).BerechneteLaenge;
                    }
                }
                return true;
            }

            Point2d pal = new Point2d((double)kante.SchachtObenRef.XKoordinate, (double)kante.SchachtObenRef.YKoordinate);
            Point2d pal2 = new Point2d((double)kante.SchachtUntenRef.XKoordinate, (double)kante.SchachtUntenRef.YKoordinate);

            bool sohleUnvollstaendig;


            // The user builds the polyline between the two node positions in the chosen mode;
            // sohleUnvollstaendig makes the method return false without changing the edge.
            Polyline tmpLeitungPolyline = sel.GetKantePolyline(pal, pal2, frmDlg.Auswahl, out sohleUnvollstaendig);

            // Falls Graphische Sohle unvollständig (mind. ein Schacht liegt nicht auf der Leitung)
            if (sohleUnvollstaendig)
            {
                return false;
            }

            if (tmpLeitungPolyline != null)
            {
                Acad2DotSpatial.SetPolyline(kante, tmpLeitungPolyline);
            }

            // The map is redrawn only when the geometry object changed, compared by reference.
            if (sourceRohrGeom != kante.Geometry)
            {
                Netz.UpdateEntity(kante, true, true);
            }

            return ret;
        }

        /// <summary>
        /// Ändert die GEometrie der angegebenen Leitung
        /// </summary>
        /// <param name="leitung">Leitung bei der die Geometrie geändert werden soll</param>
        /// <returns>true, wenn erfolgreich</returns>
        public bool UserChangeGeometry(IsyLeitungDO leitung)
        {
            bool ret = true;


            Netz.SetFocusToDrawing();
            Selection sel = new Selection(netz);
            NetTopologySuite.Geometries.LineString sourceRohrGeom = leitung.Geometry;

            // Same flow as for edges, using the ISY node coordinates Rechts and Hoch. Deleting
            // only clears the geometry, with no length update and no redraw, while a newly built
            // line is always redrawn.
            if (leitung.KnotenZulaufRef == null || leitung.KnotenAblaufRef == null)
            {
                return false;
            }
            if (!leitung.KnotenZulaufRef.Rechts.HasValue || !leitung.KnotenZulaufRef.Hoch.HasValue
                || !leitung.KnotenAblaufRef.Rechts.HasValue || !leitung.KnotenAblaufRef.Hoch.HasValue)
            {
                return false;
            }

            FrmGeknickterVerlauf frmDlg = new FrmGeknickterVerlauf();
            if (Bricscad.ApplicationServices.Application.ShowModalDialog(frmDlg) != DialogResult.OK)
            {
                return false;
            }

            if (frmDlg.Auswahl == FrmGeknickterVerlauf.EAuswahl.GeometrieLoeschen)
            {
                leitung.Geometry = null;

                return true;
            }

            Point2d pal = new Point2d((double)leitung.KnotenZulaufRef.Rechts, (double)leitung.KnotenZulaufRef.Hoch);
            Point2d pal2 = new Point2d((double)leitung.KnotenAblaufRef.Rechts, (double)leitung.KnotenAblaufRef.Hoch);

            bool sohleUnvollstaendig;

            NetTopologySuite.Geometries.LineString tmpLeitungPolyline = sel.GetLeitungPolyline(pal, pal2, frmDlg.Auswahl, out sohleUnvollstaendig);

            // Falls Graphische Sohle unvollständig (mind. ein Schacht liegt nicht auf der Leitung)
            if (sohleUnvollstaendig)
            {
                return false;
            }
            // The geometry is replaced only when the returned line is a different object.
            if (tmpLeitungPolyline != sourceRohrGeom)
            {
                leitung.Geometry = tmpLeitungPolyline;
            }
            Netz.UpdateEntity(leitung, true, true);

            return ret;
        }

        /// <summary>
        /// Löscht den freistellenden Text
        /// </summary>
        public void ClearFreistellung()
        {
            short soid;
            int id;
            string key;
            // Works only while the map is the active document; the picked object's id is looked
            // up, and an object without Freistellungen gets a message that names it.
            if (Netz.IsActiveDocument() && Netz.GetObjectByUser(out soid, out key, out id))
            {
                EvdaniaObjektDO objekt = Daten.GetById<EvdaniaObjektDO>(id);
                if (objekt != null)
                {
                    if (objekt.HasFreistellungen())
                    {
                        objekt.RemoveFreistellungen();
                        Netz.UpdateEntity(objekt, false, true);
                    }
                    else
                    {
                        MessageBox.Show(
                                string.Format(Resources.objectHasNoTextToClear, ToString(objekt)),
                                Gips.Properties.Resources.MessageTitle);
                    }
                }
            }
        }

        /// <summary>
        /// Verschiebt den freistellenden Text
        /// </summary>
        public void MoveFreistellungen()
        {
            // The map selection is cleared before the pick.
            Netz.NetzansichtClearSelection();
            if (Netz.IsActiveDocument())
            {
                try
                {
                    Drawing.SelectParams selParams = new Drawing.SelectParams();
                    if (Netz.GetObjectByUser(selParams))
                    {
                        ModellObjektDO modellObjekt = null;
                        // Selektionsobjekt
                        using (Transaction tr = Netz.AcadDatabase.TransactionManager.StartTransaction())
                        {

                            // The main object and its database entity are opened for read,
                            // including erased objects through the third argument.
                            Entity mainEnt = tr.GetObject(selParams.oidMainObject, OpenMode.ForRead, true) as Entity;
                            Entity dbEnt = tr.GetObject(selParams.oidDbObject, OpenMode.ForRead, true) as Entity;
                            if (mainEnt != null && dbEnt != null)
                            {
                                Extents3d? srcExt = dbEnt.Bounds;
                                if (srcExt != null)
                                {
                                    // alles im bounding rechteck
                                    modellObjekt = Daten.GetById<ModellObjektDO>(selParams.id);

                                    if (modellObjekt != null)
                                    {
                                        // The drag base is the centre of the entity's bounds:
                                        // bounds from (10,20) to (30,60) give (20,40,0).
                                        Point3d ptBase = new Point3d(
                                                ((Extents3d)srcExt).MinPoint.X + (((Extents3d)srcExt).MaxPoint.X - ((Extents3d)srcExt).MinPoint.X) / 2,
                                                ((Extents3d)srcExt).MinPoint.Y + (((Extents3d)srcExt).MaxPoint.Y - ((Extents3d)srcExt).MinPoint.Y) / 2,
                                                0
                                            );

                                        // The text ids come from the main entity's XData;
                                        // GetOidsToMove decides which of them move.
                                        List<ObjectId> alleTexte = GipsXData.GetTextIds(mainEnt);


                                        if (alleTexte != null)
                                        {
                                            Vector3d pvD = new Vector3d();
                                            List<ObjectId> idsToMove = GetOidsToMove(Netz.AcadDatabase, modellObjekt, alleTexte);
                                            // DragSelectedObject returns the displacement in pvD;
                                            // only when it succeeds are the Freistellungen rebuilt
                                            // from the moved texts.
                                            if (Netz.DragSelectedObject(ptBase,
                                                                            idsToMove,
                                                                            ref pvD))
                                            {
                                                List<short> labelNrs = new List<short>();
                                                // The infobox label number, when the configuration
                                                // has one, is passed to the generator in labelNrs.
                                                short? labelNr = MapLineConfig.GetInfoboxLabelNr(((IGipsObjectExt)modellObjekt).GipsObjectExt_ConfigurationObj);

                                                if (labelNr.HasValue)
                                                {
                                                    labelNrs.Add((short)labelNr);
                                                }

                                                GipsFreistellungen freistellung = GipsFreistellungenGenerator.CreateForUpdate(Netz.AcadDatabase,
                                                                                                        alleTexte,
                                                                                                        modellObjekt,
                                                                                                        pvD,
                                                                                                        labelNrs);

                                                modellObjekt.UpdateFreistellungenBeschriftungsNr(freistellung);
                                            }
                                        }
                                    }
                                }
                            }
                            // The transaction is committed even when nothing moved; the map
                            // updates the object after the commit whenever one was found.
                            tr.Commit();
                            if (modellObjekt != null)
                            {
                                Netz.UpdateEntity(modellObjekt, false, true);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Drawing.ShowError(null, ex);
                }
            }
        }

        private List<ObjectId> GetOidsToMove(Database database, ModellObjektDO modellObjekt, List<ObjectId> lstTextOids)
        {
            List<ObjectId> returnValue = null;
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                // Line objects with an additional number: only DBText labels for which
                // GetLabelNummer succeeds, whose label number is at most 250 and differs from the
                // infobox label, move. With infobox label 3, labels 1, 3 and 251 leave only 1.
                // Without an additional number every text moves.
                if (GipsObjekttyp.IsLine((Gips7Classes)modellObjekt.GipsNo))
                {
                    byte zusatznummer;
                    short? infoboxLabelNr = MapLineConfig.GetInfoboxLabelNr((modellObjekt as IGipsObjectExt).GipsObjectExt_ConfigurationObj);

                    if (MapAcadElement.GetZusatzNummer(modellObjekt, out zusatznummer))
                    {
                        returnValue = new List<ObjectId>();
                        foreach (ObjectId oid in lstTextOids)
                        {
                            DBText label = trans.GetObject(oid, OpenMode.ForRead, true) as DBText;
                            if (label != null)
                            {
                                short labelNummer = 0;
                                byte textZusatznummer = 0;
                                if (GipsXData.GetLabelNummer(label, zusatznummer, ref labelNummer, ref textZusatznummer) && labelNummer <= 250)
                                {
                                    if (infoboxLabelNr == null || (short)infoboxLabelNr != labelNummer)
                                    {
                                        returnValue.Add(oid);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        returnValue = lstTextOids;
                    }
                }
                else if ((int)Gips7Classes.ISYSchacht == modellObjekt.GipsNo)
                {
                    // ISY shafts move only the DBText and MText entities of the list; all other
                    // object types move every text.
                    List<ObjectId> modifiedOids = new List<ObjectId>();
                    foreach (ObjectId oid in lstTextOids)
                    {
                        DBObject dbObject = trans.GetObject(oid, OpenMode.ForRead, true);
                        if (dbObject is DBText || dbObject is MText)
                        {
                            modifiedOids.Add(oid);
                        }
                    }
                    returnValue = modifiedOids;
                }
                else
                {
                    returnValue = lstTextOids;
                }
                trans.Commit();
            }
            return returnValue;
        }

        /// <summary>
        /// Öffnet den Längsschnittdialog
        /// </summary>
        public void OpenLaengsSchnittDialog()
        {
            if (Netz != null)
            {
                EditorManager.Manager.ShowWpfDialog<GipsLaengsschnittDO>();
            }
        }

        /// <summary>
        /// Öffnet den 3FarbplanAssistent.
        /// </summary>
        public void Open3FarbplanDialog()
        {
            // Needs the map as active document and an active result database whose type is EXTRAN;
            // the wizard works on the EditorManager model and the viewer manager.
            if (Netz == null || !Netz.IsActiveDocument())
            {
                return;
            }

            String activeResultType = GetActiveResultType();
            if (String.IsNullOrWhiteSpace(activeResultType) || !IsActiveResultOfType(_allowedResultTypes3Farbplan))
            {
                MessageBox.Show(Resources.GipsProject3FarbplanNurEXTRANErgebnisse);
                return;
            }

            try
            {
                var frmDreifarbplanAssistent = new FrmDreifarbplanAssistent((ExtranSystem)EditorManager.Manager.ExtranSystem, viewerManager);
                EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmDreifarbplanAssistent);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// Öffnet den GipsMassstabs Dialog
        /// </summary>
        public void OpenGipsMassstab()
        {
            try
            {
                EditorManager.Manager.ShowObjectDialog("GipsMassstabDO");
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// Öffnet das entsprechende Konfigurationsfenster
        /// </summary>
        /// <param name="objektklasse"></param>
        public void OpenConfigDialog(Gips7Classes objektklasse, object entity = null)
        {
            // Symbol names are loaded before any configuration dialog. The dialog type depends on
            // whether the class is a line, point or area type, and its list is filtered to
            // configurations of that class; a class that is none of these opens nothing.
            Netz.LoadSymbolNames();
            try
            {
                if (GipsObjekttyp.IsLine(objektklasse))
                {
                    // The entity preselects a configuration only when it has the matching
                    // configuration type; otherwise the as cast passes null.
                    EditorManager.Manager.ShowWpfDialog<GipsLineConfigurationDO>(entity as GipsLineConfigurationDO, ent => ent.Objekttyp == objektklasse);
                }
                else if (GipsObjekttyp.IsPoint(objektklasse))
                {
                    EditorManager.Manager.ShowWpfDialog<GipsPointConfigurationDO>(entity as GipsPointConfigurationDO, ent => ent.Objekttyp == objektklasse);
                }
                else if (GipsObjekttyp.IsArea(objektklasse))
                {
                    EditorManager.Manager.ShowWpfDialog<GipsAreaConfigurationDO>(entity as GipsAreaConfigurationDO, ent => ent.Objekttyp == objektklasse);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                Logger.Log.Message("bei Objekt: " + ObjektTypDisplayName(objektklasse));
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
        }

        public void GipsObjectConfiguration_Closed(IEnumerable<EvdaniaObjektDO> configs, IEnumerable<EvdaniaObjektDO> deletedConfigs)
        {
            // Only GipsObjectConfigurationDO entries count. Nothing happens when no changed
            // configuration is passed and deletedConfigs is null.
            List<GipsObjectConfigurationDO> gipsConfigs = configs.OfType<GipsObjectConfigurationDO>().ToList();
            List<GipsObjectConfigurationDO> gipsDeletedConfigs = deletedConfigs != null
                                                                     ? deletedConfigs.OfType<GipsObjectConfigurationDO>().ToList()
                                                                     : null;
            if (gipsConfigs.Count == 0 &&
                gipsDeletedConfigs == null)
            {
                return;
            }
            var neuzeichnen = false;
            if (gipsConfigs.Count > 0)
            {
                foreach (GipsObjectConfigurationDO conf in gipsConfigs)
                {
                    // neuzeichnen becomes true if any changed configuration has its Neuzeichnen
                    // flag set.
                    neuzeichnen = neuzeichnen || conf.Neuzeichnen;
                }
            }

            if (neuzeichnen || gipsDeletedConfigs?.Count > 0)
            {
                MessageBox.Show(Resources.ZeichnungWirdUpgedated, "GIPS");
                if (neuzeichnen)
                {
                    // Once any flag is set, every changed configuration is redrawn, not only the
                    // flagged ones.
                    foreach (GipsObjectConfigurationDO config in gipsConfigs)
                    {
                        KonfigNeuzeichnen(config);
                    }
                }
                if (gipsDeletedConfigs?.Count > 0)
                {
                    List<EvdaniaObjektDO> mObjectsToUpdate = new List<EvdaniaObjektDO>();
                    foreach (GipsObjectConfigurationDO delConf in gipsDeletedConfigs)
                    {
                        // Objects using a deleted configuration, matched by reference, are
                        // detached, collected and redrawn together in one UpdateEntities call.
                        foreach (KeyValuePair<int, IBusinessEntity> kvp in Daten.EntityList)
                        {
                            IGipsObjectExt mItem = kvp.Value as IGipsObjectExt;
                            if (mItem != null)
                            {
                                if (mItem.GipsObjectExt_ConfigurationObj == delConf)
                                {
                                    mItem.GipsObjectExt_ConfigurationObj = null;
                                    mItem.GipsObjectExt_ConfigurationId = null;
                                    mObjectsToUpdate.Add(mItem as EvdaniaObjektDO);
                                }
                            }
                        }
                    }

                    Netz.UpdateEntities(mObjectsToUpdate, true);
                }
                MessageBox.Show(Resources.ZeichnungsUpdateBeendet, "GIPS");
            }
        }

        /// <summary>
        /// Öffnet das Fenster zum Ein- und Ausschalten der Layer
        /// </summary>
        /// <param name="objektklasse"></param>
        public void OpenLayerDialog(Gips7Classes objektklasse)
        {
            Netz.LoadSymbolNames();
            try
            {
                // The layer form is set to the object class before it is shown through the window
                // list.
                FrmLayerEinAus frm = new FrmLayerEinAus(this);
                frm.SetObjekttyp(objektklasse);

                EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frm);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                Logger.Log.Message("bei Objekt: " + ObjektTypDisplayName(objektklasse));
                MessageBox.Show(Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// Löscht den freistellenden Text der ausgewählten Objekte
        /// </summary>
        public void ClearSelectedFreistellungen()
        {
            if (Netz.IsActiveDocument())
            {
                // Only selected objects that have Freistellungen are passed on; a selection whose
                // objects have none gets the selected-objects notice from ClearFreistellungen, and
                // an empty selection gets its own message.
                List<EvdaniaObjektDO> selektierteObjekte = Netz.GetListeSelektiert<EvdaniaObjektDO>();
                if (selektierteObjekte != null && selektierteObjekte.Count > 0)
                {
                    ClearFreistellungen(false,
                                        selektierteObjekte.Where(obj => obj.HasFreistellungen()).ToList()
                                        );
                }
                else
                {
                    MessageBox.Show(Resources.noObjectsSelected, Resources.MessageTitle, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Löscht den freistellenden Text aller Objekte
        /// </summary>
        public void ClearAllFreistellungen()
        {
            if (Netz.IsActiveDocument())
            {
                // Every object in the model that has Freistellungen is passed, with alle set.
                ClearFreistellungen(true,
                                    Daten.GetList<EvdaniaObjektDO>(obj => obj.HasFreistellungen()));
            }
        }

        private void ClearFreistellungen(bool alle, List<EvdaniaObjektDO> listElementeMitFreistellungen)
        {
            if (listElementeMitFreistellungen != null &&
                listElementeMitFreistellungen.Count > 0)
            {
                string message = null;


                // The question depends on count and scope: a single object is named; several are
                // counted, with wording for all objects or for the selection.
                if (listElementeMitFreistellungen.Count == 1)
                {
                    message = String.Format(Resources.clearTextFromObjectQuestion, ToString(listElementeMitFreistellungen[0]));
                }
                else if (alle)
                {
                    message = String.Format(Resources.clearTextsFromAllObjectsQuestion, listElementeMitFreistellungen.Count);
                }
                else
                {
                    message = String.Format(Resources.clearTextsFromSelectedObjectsQuestion, listElementeMitFreistellungen.Count);
                }

                if (MessageBox.Show(
                        message,
                        Resources.MessageTitle,
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // After Yes the texts are removed from every listed object, and the map
                    // updates them in one call.
                    foreach (EvdaniaObjektDO objekt in listElementeMitFreistellungen)
                    {
                        objekt.RemoveFreistellungen();
                    }

                    Netz.UpdateEntities(listElementeMitFreistellungen, true);
                }
            }
            else
            {
                string meldung = null;
                if (alle)
                {
                    meldung = Resources.noObjectHasTextToClear;
                }
                else
                {
                    meldung = Resources.selectedObjectsHaveNoTextsToClear;

                }
                MessageBox.Show(
                        meldung,
                        Resources.MessageTitle,
                        MessageBoxButtons.OK);
            }
        }




        /// <summary>
        /// stellt die Ganglinien bereit
        /// </summary>
        public void ResultGraphDialog(out bool notFound)
        {
            // notFound is set only when a pick succeeded but no curve could be shown and the
            // notice was confirmed; every other exit leaves it false, which ends the retry loop in
            // ResultTab_SingleGraph.
            notFound = false;
            if (viewerManager == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(viewerManager.ActiveDatabase))
            {
                return;
            }

            if (Netz != null && Netz.IsActiveDocument())
            {
                // Kommandozeile muss zuerst aktiv sein!
                Netz.SetFocusAutoCAD();

                // Another running command is cancelled first, unless it is this result-graph
                // command itself, compared in lower case.
                if (!String.IsNullOrEmpty(Drawing.MdiActiveDocument.CommandInProgress) &&
                    !Drawing.MdiActiveDocument.CommandInProgress.ToLower().Contains("gips_resultgraph"))
                {
                    try
                    {
                        try
                        {
                            // The first import is called; if its entry point is missing, the
                            // second one is called. Any other failure writes a message naming the
                            // running command and ends the method.
                            acedPostCommand("CANCELCMD");
                        }
                        catch (EntryPointNotFoundException)
                        {
                            acedPostCommand2017("CANCELCMD");
                        }
                    }
                    catch (Exception)
                    {
                        Drawing.MdiActiveDocument.Editor.WriteMessage(Resources.BefehlBeenden
                                                                      + " "
                                                                      + Drawing.MdiActiveDocument.CommandInProgress + ".");
                        return;
                    }
                }

                short soid;
                int id;
                string key;
                // The class id returned by the pick decides the element type for the curve lookup.
                if (Netz.GetObjectByUser(out soid, out key, out id))
                {
                    if (!string.IsNullOrEmpty(viewerManager.ActiveDatabase))
                    {
                        if (!(string.IsNullOrEmpty(viewerManager.ActiveResultType)))
                        {
                            // Haltung serves both for Rohr and for every class id that the switch
                            // does not list.
                            ElementType eType = ElementType.Haltung;
                            switch (soid)
                            {
                                case (short)Gips7Classes.Knoten:
                                case (short)Gips7Classes.SchachtDO:
                                    eType = ElementType.Schacht;
                                    break;
                                case (short)Gips7Classes.Auslass:
                                    eType = ElementType.Auslass;
                                    break;
                                case (short)Gips7Classes.Speicherschacht:
                                    eType = ElementType.Speicher;
                                    break;
                                case (short)Gips7Classes.Einlaufbauwerk:
                                    eType = ElementType.Einlaufbauwerk;
                                    break;
                                case (short)Gips7Classes.Rohr:
                                    eType = ElementType.Haltung;
                                    break;
                                case (short)Gips7Classes.Stutzen:
                                    eType = ElementType.Stutzen;
                                    break;
                                case (short)Gips7Classes.Haltungsanfang:
                                    eType = ElementType.HaltungAnfang;
                                    break;
                                case (short)Gips7Classes.Schlauch:
                                    eType = ElementType.Schlauch;
                                    break;
                                case (short)Gips7Classes.ToterSchlauch:
                                    eType = ElementType.ToterSchlauch;
                                    break;
                                case (short)Gips7Classes.Schieber:
                                    eType = ElementType.Schieber;
                                    break;
                                case (short)Gips7Classes.Streichwehr:
                                    eType = ElementType.Wehr;
                                    break;
                                case (short)Gips7Classes.Pumpe:
                                    eType = ElementType.Pumpe;
                                    break;
                                case (short)Gips7Classes.Aussengebiet:
                                    eType = ElementType.AussengebietHe7;
                                    break;
                            }

                            // Curve names are listed for the element type and the active result
                            // type; the first name is the one shown.
                            System.Collections.Generic.List<String> ganglinien = viewerManager.GetCurveList(eType, viewerManager.ActiveResultType);
                            if (ganglinien != null && ganglinien.Count > 0)
                            {
                                var mGanglinienViewer = new GipsMapPreviewDelay();
                                mGanglinienViewer.Frm_Load(null, null);
                                try
                                {
                                    // key from the pick identifies the element whose curve is
                                    // shown in the active database.
                                    Control ctrl = viewerManager.ShowCurve(key, eType, null, ganglinien[0], viewerManager.ActiveDatabase, GipsManager.Manager.getFormUcManager());

                                    if (ctrl != null)
                                    {
                                        // A returned control means the curve is shown and the
                                        // method ends; a null control falls through to the
                                        // no-curve notice below.
                                        Drawing.MdiActiveDocument.Editor.WriteMessage(Resources.GanglinieWirdAngezeigt);
                                        return;

                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log.Message(ex);
                                    MessageBox.Show(ex.Message);
                                    return;
                                }

                            }

                            // keine Ganglinie gefunden
                            Drawing.MdiActiveDocument.Editor.WriteMessage(Resources.GanglinieNichtVorhanden);
                            if (MessageBox.Show(Resources.GanglinieEsLiegenKeineErgebnisseVor, "GIPS", MessageBoxButtons.OK) == DialogResult.OK)
                            {
                                notFound = true;

                            }
                            return;


                        }
                    }
                }
            }

        }

        /// <summary>
        /// 	zeichnet die Objekte der Konfiguration neu.
        /// </summary>
        /// <param name="config"></param>
        public void KonfigNeuzeichnen(GipsObjectConfigurationDO config)
        {
            // All layers are created before redrawing, even without a map. A configuration with
            // errors is redrawn only after the user confirms, and failures are only logged.
            ObjectConfigManager.CreateAllLayer();
            try
            {
                if (Netz != null)
                {
                    if (config.HasErrors)
                    {
                        if (MessageBox.Show(String.Format(Resources.GipsProjekt_KonfigurationXNeuzeichnenTrotzFehlerFrage, config.Name), "GIPS",
                                            MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            Netz.KonfigNeuzeichnen(config);
                        }
                    }
                    else
                    {
                        Netz.KonfigNeuzeichnen(config);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
        }

        /// <summary>
        ///     Zoomt auf den gesamten Bereich der gegebenen Zeichnung.
        /// </summary>
        public void ZoomNet()
        {
            if (Netz != null)
            {
                // The map document is made current first; the zoom then runs on whichever document
                // is active.
                Drawing.MdiActiveDocument = Netz.GetDocument();
            }
            // Without mitFlaechen the box covers nodes, ISY nodes and parcels only.
            Extents3d extents = GetGeomExtents();

            // The window is widened by 5 units on every side and formatted with en-US so decimals
            // use a dot. Extents (100,200,0)-(300,400,0) give _zoom _w 95,195,0 305,405,0 with a
            // trailing space that ends the command.
            string command = string.Format(
                new System.Globalization.CultureInfo("en-US").NumberFormat,
                "_zoom _w {0},{1},{2} {3},{4},{5} ", extents.MinPoint.X - 5, extents.MinPoint.Y - 5, extents.MinPoint.Z,
                extents.MaxPoint.X + 5, extents.MaxPoint.Y + 5, extents.MaxPoint.Z);

            // The last argument echoes the queued command on the command line.
            Drawing.MdiActiveDocument.SendStringToExecute(command, false, false, true);
        }

        /// <summary>
        /// Holt die Kantenextents
        /// </summary>
        /// <returns>Extends des Projekts</returns>
        public Extents3d GetGeomExtents(bool mitFlaechen = false)
        {
            // Starts from a default Extents3d, which is what the method returns when no coordinate
            // passes the filter.
            Extents3d ext = new Extents3d();
            foreach (KnotenDO knoten in Daten.GetEnum<KnotenDO>())
            {
                AddToExtents(ref ext, knoten.XKoordinate, knoten.YKoordinate);
            }

            foreach (IsyStammKnotenTypeDO knoten in Daten.GetEnum<IsyStammKnotenTypeDO>())
            {
                AddToExtents(ref ext, knoten.Rechts, knoten.Hoch);
            }

            foreach (FlurstueckDO gf in Daten.GetEnum<FlurstueckDO>())
            {
                if (gf.GetGeometry() != null)
                {
                    AddToExtents(ref ext, gf.GetGeometry());
                }
            }

            // mitFlaechen also adds the areas and catchments to the box.
            if (mitFlaechen)
            {
                foreach (FlaecheDO flaeche in Daten.GetEnum<FlaecheDO>())
                {
                    if (flaeche.GetGeometry() != null)
                    {
                        AddToExtents(ref ext, flaeche.GetGeometry());
                    }
                }

                foreach (GipsEinzugsflaecheDO flaeche in Daten.GetEnum<GipsEinzugsflaecheDO>())
                {
                    if (flaeche.GetGeometry() != null)
                    {
                        AddToExtents(ref ext, flaeche.GetGeometry());
                    }
                }
            }

            return ext;
        }

        private void AddToExtents(ref Extents3d extents, double? xWert, double? yWert)
        {
            // A point is added only when both values exist, both differ from zero by more than
            // 0.000001 and both lie strictly between double.MinValue and double.MaxValue, which
            // also excludes infinities and NaN. (0, 512.3) and (12.5, null) are skipped.
            if (xWert.HasValue && yWert.HasValue)
            {
                double x = (double)xWert;
                double y = (double)yWert;
                if (Math.Abs(x) > 0.000001 && x < double.MaxValue && x > double.MinValue &&
                    Math.Abs(y) > 0.000001 && y < double.MaxValue && y > double.MinValue)
                {
                    extents.AddPoint(new Point3d(x, y, 0));
                }
            }
        }

        /// <summary>
        /// Erweitert Bounding Box  
        /// </summary>
        /// <param name="extents">Bounding Box der erweitert werden soll</param>
        /// <param name="geometry">Geometrie für die Erweiterung</param>
        private void AddToExtents(ref Extents3d extents, NetTopologySuite.Geometries.Geometry geometry)
        {
            // An empty geometry adds nothing.
            if (geometry.Coordinates.Length == 0)
            {
                return;
            }

            // Only the two corners of the geometry's own bounding box are added, each through the
            // filter above: a parcel spanning x 0 to 50 and y 10 to 20 adds only (50,20), because
            // the corner (0,10) has x at zero.
            double? xMax = geometry.GetOrdinates(NetTopologySuite.Geometries.Ordinate.X).Max();
            double? yMax = geometry.GetOrdinates(NetTopologySuite.Geometries.Ordinate.Y).Max();
            double? xMin = geometry.GetOrdinates(NetTopologySuite.Geometries.Ordinate.X).Min();
            double? yMin = geometry.GetOrdinates(NetTopologySuite.Geometries.Ordinate.Y).Min();

            AddToExtents(ref extents, xMin, yMin);
            AddToExtents(ref extents, xMax, yMax);
        }

        /// <summary>
        /// 	Löscht ein Objekt
        /// </summary>
        public void DeleteObject()
        {
            if (Netz == null)
            {
                return;
            }

            // The three delete overloads need a map and hand the work to CmdDeleteObject: Go for
            // the general case, Go_DeleteOneOf for one object class or one area type.
            var mLoeschDialog = new CmdDeleteObject(this);
            mLoeschDialog.Go();
        }

        public void DeleteObject(Gips7Classes objektklasse)
        {
            if (Netz == null)
            {
                return;
            }

            var mLoeschDialog = new CmdDeleteObject(this);
            mLoeschDialog.Go_DeleteOneOf(objektklasse);
        }

        public void DeleteObject(EFlaechentyp typ)
        {
            if (Netz == null)
            {
                return;
            }

            var mLoeschDialog = new CmdDeleteObject(this);
            mLoeschDialog.Go_DeleteOneOf(typ);
        }

        public bool IsSingleNodeSelected
        {
            get
            {
                // The selection queries need a map in a created state, neither NotCreated nor
                // Undefined; the same guard is repeated in the methods that follow.
                return (Netz != null &&
                        Netz.Condition != Drawing.ECondition.NotCreated &&
                        Netz.Condition != Drawing.ECondition.Undefined &&
                        Netz.GetIsSingleNodeSelected());
            }
        }

        public bool AssignSelectedPolyLine(SonderprofilDO profil)
        {
            return (Netz != null &&
                    Netz.Condition != Drawing.ECondition.NotCreated &&
                    Netz.Condition != Drawing.ECondition.Undefined &&
                    Netz.AssignSelectedPolyLine(profil));
        }

        public EvdaniaObjektDO GetSelectedNode()
        {
            if (Netz != null &&
                    Netz.Condition != Drawing.ECondition.NotCreated &&
                    Netz.Condition != Drawing.ECondition.Undefined)
            {
                // SelectedNode yields only an id; the entity is returned only when it is a
                // KnotenDO.
                int? idPointF = Netz.SelectedNode;

                if (idPointF != null)
                {
                    BusinessEntity businessEntity = Daten.GetById<BusinessEntity>((int)idPointF);
                    if (businessEntity is KnotenDO)
                    {
                        return businessEntity as EvdaniaObjektDO;
                    }
                }
            }
            return null;
        }

        public bool IsSingleLinkSelected<T>()
        {
            return (Netz != null &&
                    Netz.Condition != Drawing.ECondition.NotCreated &&
                    Netz.Condition != Drawing.ECondition.Undefined &&
                    Netz.GetIsSingleLinkSelected<T>());
        }

        public bool IsSingleIsyLinkSelected<T>()
        {
            return (Netz != null &&
                    Netz.Condition != Drawing.ECondition.NotCreated &&
                    Netz.Condition != Drawing.ECondition.Undefined &&
                    Netz.GetIsSingleIsyLinkSelected<T>());
        }

        public bool IsSingleIsyNodeSelected<T>()
        {
            return (Netz != null &&
                    Netz.Condition != Drawing.ECondition.NotCreated &&
                    Netz.Condition != Drawing.ECondition.Undefined &&
                    Netz.GetIsSingleIsyNodeSelected<T>());
        }

        public EvdaniaObjektDO GetSelectedLink()
        {

            if (Netz != null &&
                    Netz.Condition != Drawing.ECondition.NotCreated &&
                    Netz.Condition != Drawing.ECondition.Undefined)
            {
                // SelectedLink is used first, SelectedElement as fallback; only edges and
                // treatment objects are returned.
                int? id = Netz.SelectedLink ?? Netz.SelectedElement;

                if (id != null)
                {
                    BusinessEntity businessEntity = Daten.GetById<BusinessEntity>((int)id);
                    if (businessEntity is KanteDO || businessEntity is RegenwasserbehandlungDO)
                    {
                        return businessEntity as EvdaniaObjektDO;
                    }
                }
            }
            return null;
        }

        public EvdaniaObjektDO GetSelectedElement<T>() where T : EvdaniaObjektDO
        {
            if (Netz != null &&
                    Netz.Condition != Drawing.ECondition.NotCreated &&
                    Netz.Condition != Drawing.ECondition.Undefined)
            {
                string nr = "";
                // A pending SelectedElement of type T is consumed: it is cleared and returned, so
                // a second call goes on to the selection query.
                int? id = Netz.SelectedElement;
                if (id != null)
                {
                    BusinessEntity businessEntity = Daten.GetById<BusinessEntity>((int)id);
                    if (businessEntity is T)
                    {
                        Netz.SelectedElement = null;

                        return businessEntity as EvdaniaObjektDO;
                    }
                }


                // Otherwise the map checks for a single selected object of type T without
                // restriction; nr stays empty.
                if (Netz.GetIsSingleSelected<T>(out id, Selection.SelectionType.KeineEinschraenkung, nr))
                {
                    if (id != null)
                    {
                        BusinessEntity businessEntity = Daten.GetById<BusinessEntity>((int)id);
                        if (businessEntity is T)
                        {
                            return businessEntity as EvdaniaObjektDO;
                        }
                    }
                }

            }
            return null;
        }

        public EvdaniaObjektDO GetSelectedIsyLink()
        {
            if (Netz != null &&
                    Netz.Condition != Drawing.ECondition.NotCreated &&
                    Netz.Condition != Drawing.ECondition.Undefined)
            {
                int? id = Netz.SelectedIsyLink;
                if (id != null)
                {
                    // The entity is returned through an as cast, so anything that is not an
                    // EvdaniaObjektDO gives null.
                    return (Daten.GetById<BusinessEntity>((int)id) as EvdaniaObjektDO);
                }
            }
            return null;
        }

        public IsyStammKnotenTypeDO GetSelectedIsyNode()
        {
            if (Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.Undefined)
            {
                int? id = Netz.SelectedIsyNode;
                if (id != null)
                {
                    BusinessEntity ent = Daten.GetById<BusinessEntity>((int)id);
                    // For HE node types the ISY shaft with the same name is looked up first, then
                    // FindKnotenHE with the node's id; any other entity is returned only if it is
                    // an ISY node.
                    if (ent is SchachtDO || ent is AuslassDO || ent is SpeicherschachtDO)
                    {
                        IsySchachtDO val = Daten.GetByName<IsySchachtDO>(ent.Name);
                        if (val == null)
                        {
                            val = CStammdatenType.FindKnotenHE(Daten, (int)ent.Id, (byte)0) as IsySchachtDO;
                        }

                        return val;
                    }
                    else
                    {
                        return (ent as IsyStammKnotenTypeDO);
                    }
                }
            }
            return null;
        }

        public void GetCoords(EventHandler evtHdl, Form parentForm, double? xCoordStart, double? yCoordStart)
        {
            if (Netz == null)
            {
                return;
            }
            if (Netz.Condition == Drawing.ECondition.NotCreated)
            {
                return;
            }
            // Forwarded to the map unless it is missing or NotCreated; Undefined is let through
            // here, unlike in the selection helpers.
            Netz.GetCoords(evtHdl, parentForm, xCoordStart, yCoordStart);
        }

        public void DoZoomToObj(string objName, string objTyp, int objId)
        {
            if (Netz == null)
            {
                return;
            }
            if (Netz.Condition == Drawing.ECondition.NotCreated || Netz.Condition == Drawing.ECondition.Undefined)
            {
                return;
            }

            if (Daten == null)
            {
                return;
            }

            // The id lookup counts only when the name matches as well; otherwise the first object
            // with that name whose Objektart or class name equals objTyp is used, and the user is
            // told that the ids differ.
            BusinessEntity ent = Daten.GetById<BusinessEntity>(objId) as EvdaniaObjektDO;
            if (ent != null)
            {
                if (ent.Name != objName)
                {
                    ent = null;
                }
            }

            if (ent == null)
            {
                ent = Daten.GetByName(objName).Find(delegate (IBusinessEntity e)
                    {
                        return e is BusinessEntity &&
                            ((e as BusinessEntity).Objektart == objTyp || (e as BusinessEntity).GetClassName() == objTyp);

                    }) as BusinessEntity;
                if (ent != null)
                {
                    MessageBox.Show(Resources.ZoomToObjUnerschiedlicheId);
                }
            }

            if (ent != null)
            {
                // The zoom targets the entity's drawing handle; an entity whose Objektart and
                // class name both differ from objTyp is not zoomed to.
                if (ent.Objektart == objTyp)
                {
                    Netz.DoZoomToObj((ent as EvdaniaObjektDO).Handle);
                }
                else if (ent.GetClassName() == objTyp)
                {
                    Netz.DoZoomToObj((ent as EvdaniaObjektDO).Handle);
                }
            }
        }

        public void ReadElementColors(Dictionary<int, Color> dictFarbenKnoten, Dictionary<int, Color> dictFarbenKanten, Dictionary<int, Color> dictFarbenFlaechen)
        {
            if (Daten == null)
            {
                return;
            }
            // The three dictionaries are emptied and refilled from every model object that has a
            // Color.
            dictFarbenKnoten.Clear();
            dictFarbenKanten.Clear();
            dictFarbenFlaechen.Clear();

            foreach (ModellObjektDO modellObjekt in Daten.GetEnum<ModellObjektDO>(e => e.Color != null))
            {
                Dictionary<int, Color> dict = null;
                if (modellObjekt is KnotenDO)
                {
                    dict = dictFarbenKnoten;
                }
                else if (modellObjekt is KanteDO)
                {
                    dict = dictFarbenKanten;
                }
                else if (modellObjekt is IFlaeche)
                {
                    dict = dictFarbenFlaechen;
                }

                if (dict != null)
                {
                    // An existing ColorIndex is the key, and only the first colour seen for an
                    // index is kept.
                    if (modellObjekt.ColorIndex != null)
                    {
                        if (!dict.ContainsKey((int)modellObjekt.ColorIndex))
                        {
                            dict.Add((int)modellObjekt.ColorIndex, Color.FromArgb((int)modellObjekt.Color));
                        }
                    }
                    else if (modellObjekt.Color != null)
                    {
                        // Without an index, GetAutoCADColor computes one for the colour and it is
                        // written back to the object, so reading colours also changes model data.
                        Color autoCADColor = Color.FromArgb((int)modellObjekt.Color);
                        short index = Drawing.GetAutoCADColor(autoCADColor).ColorIndex;
                        modellObjekt.ColorIndex = index;
                        if (!dict.ContainsKey((int)index))
                        {
                            dict.Add((int)index, autoCADColor);
                        }
                    }
                }
            }
        }

        public List<EvdaniaObjektDO> GetDependentObjects(EvdaniaObjektDO entity, string property)
        {
            List<EvdaniaObjektDO> list = new List<EvdaniaObjektDO>();

            // Nodes yield every edge starting or ending at them, the area objects referenced by
            // links of exact type RohrDO in ListRefs, and the ISY lines connected to ISY shafts
            // that reference the node.
            if (entity is KnotenDO)
            {
                foreach (KanteDO kante in Daten.GetList<KanteDO>(ent => ent != null && (ent.SchachtObenRef == entity || ent.SchachtUntenRef == entity)))
                {
                    list.Add(kante);
                }
                foreach (IBusinessEntity link in entity.ListRefs)
                {
                    if (link.GetType() == typeof(RohrDO))
                    {
                        foreach (IBusinessEntity entref in link.ListRefs)
                        {
                            if (entref is IFlaeche)
                            {
                                list.Add(entref as EvdaniaObjektDO);
                            }
                        }
                    }

                    List<IsySchachtDO> listIsySchacht = Daten.GetList<IsySchachtDO>(ent => ent.SchachtRef == entity);
                    if (listIsySchacht?.Count > 0)
                    {
                        list.AddRange(Daten.GetList<IsyLeitungDO>(ent => listIsySchacht.Contains(ent.KnotenZulaufRef) ||
                                                                       listIsySchacht.Contains(ent.KnotenAblaufRef)));
                    }
                }
            }
            else if ((entity is KanteDO))
            {
                // Only an exact RohrDO contributes its referenced areas; other edge types give an
                // empty list.
                if (entity.GetType() == typeof(RohrDO))
                {
                    foreach (IBusinessEntity link in entity.ListRefs)
                    {
                        if (link is IFlaeche)
                        {
                            list.Add(link as EvdaniaObjektDO);
                        }
                    }
                }
            }
            else if (entity is EinzeleinleiterDO)
            {
                EinzeleinleiterDO einleitung = entity as EinzeleinleiterDO;
                // Single dischargers depend on their parent pipe only for the ZuflussModell and
                // GipsObjectExt_Redraw properties.
                if (property.Equals("ZuflussModell") || property.Equals("GipsObjectExt_Redraw"))
                {
                    RohrDO parent = einleitung.GetGipsDependency();
                    if (parent != null)
                    {
                        list.Add(parent);
                    }
                }
            }
            else if (entity is RegenwasserbehandlungDO)
            {
                RegenwasserbehandlungDO regwasser = entity as RegenwasserbehandlungDO;
                // Treatment objects return their referenced FlaecheDO objects when the property
                // name ends with Geometry.
                if (property.EndsWith("Geometry"))
                {
                    regwasser.ListRefs.ForEach(delegate (IBusinessEntity ent)
                        {
                            if (ent is FlaecheDO)
                            {
                                list.Add(ent as EvdaniaObjektDO);
                            }
                        });
                }
            }
            else if (entity is BauwerkDO)
            {
                BauwerkDO bauwerk = entity as BauwerkDO;
                // A Bauwerk whose property name starts with Geometry returns the BauwerkRef of
                // every predecessor/successor record that points to it. property must not be null
                // in these last three cases.
                if (bauwerk != null && property.StartsWith("Geometry"))
                {
                    IEnumerable<BauwerkDO> nachVorgGeoL_Bw =
                        bauwerk.EvdaniaSystem.GetList<BauwerkVorgaengerNachfolgerDO>(ent => ent.BauwerkVorgaengerNachfolgerRef == bauwerk)
                        .Select(bw => bw.BauwerkRef);
                    list.AddRange(nachVorgGeoL_Bw);
                }
            }
            return list;
        }

        /// <summary>
        /// Holt alle Ergebnisdatenbanken aus den Parametersätzen
        /// </summary>
        /// <returns></returns>
        public List<string> GetResultDbsFromParametersatz(bool whichExists)
        {
            // null means there are no calculation runs; an empty list means runs exist but, with
            // whichExists, none of their result files is present.
            var rechenlaufe = Daten.GetEnum<RechenlaufBasisDO>();
            List<string> ret = null;
            if (rechenlaufe.Count() != 0)
            {
                ret = new List<string>();
                foreach (var item in rechenlaufe)
                {
                    string dbName = Daten.CreateReportDatabaseName(item.ErgebnisAusgabedatei);

                    // With whichExists only existing files are kept, each once; without it every
                    // run's name is added, duplicates included.
                    if (whichExists)
                    {
                        if (File.Exists(dbName) && !ret.Contains(dbName))
                        {
                            ret.Add(dbName);
                        }
                    }
                    else
                    {
                        ret.Add(dbName);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// öffnet die Ergebnisdatenbanken
        /// </summary>
        public void OpenResultDatabases(bool bForce)
        {
            ResourceSwitcher.Use(() =>
            {
                // Flag setzt den Ergebnistab im Projekt
                if (viewerManager != null)
                    viewerManager.SucheInNetzansicht = GipsManager.Manager;

                // The search link above is set even when these guards return early.
                if (Condition != ECondition.Open)
                {
                    return;
                }
                if (Daten == null)
                {
                    return;
                }
                if (viewerManager == null)
                {
                    return;
                }

                bool hasBeenConverted = false;
                List<string> mExistingResultPaths = GetResultDbsFromParametersatz(true);
                // Runs exist but none of their result files is present: for each expected name, an
                // .idbf file with the same base name is converted to SQLite when SQLite is the
                // default database type, then its report database is closed.
                if (mExistingResultPaths != null && mExistingResultPaths.Count == 0)
                {
                    mExistingResultPaths = GetResultDbsFromParametersatz(false);
                    foreach (string resPath in mExistingResultPaths)
                    {
                        string fileIdbf = Path.ChangeExtension(resPath, "idbf");

                        if (File.Exists(fileIdbf))
                        {
                            ExtranSystem mSystem = new ExtranSystem();
                            mSystem.IsGips = true;

                            if (DirectDatabase.DefaultDbManagerType == Extran.Database.EnumDbManagerType.Sqlite)
                            {
                                hasBeenConverted = mSystem.UpdateToSqliteIfFirebird(fileIdbf, true, false, true);
                            }

                            if (hasBeenConverted)
                            {
                                mSystem.CloseReportDatabase();
                            }
                        }
                    }
                }

                // The list is read again so converted files now count as existing.
                mExistingResultPaths = GetResultDbsFromParametersatz(true);
                // bForce binds the tab even when there are no result files.
                if (mExistingResultPaths != null || bForce)
                {
                    if (projectResults == null)
                    {
                        projectResults = new ProjectResults();
                    }
                    // The tree view and icon are bound once per project object;
                    // bSetTreeViewControl is never set back to true in this class.
                    if (bSetTreeViewControl)
                    {
                        if (ucResult == null)
                        {
                            GipsManager.Manager.ShowPalette_ResultTab();
                            ucResult = GipsManager.Manager.getResultTab();
                        }

                        // InitResultTab is registered as the tab's init method.
                        ucResult.InitMethod = InitResultTab;

                        IUcTreeView ctrl = ucResult.TreeViewResultInterf;
                        viewerManager.SetTreeViewControl(ctrl, false, " ", true, true, true);
                        viewerManager.Icon = EditorManager.Manager.Icon;
                        bSetTreeViewControl = false;

                    }
                    if (mExistingResultPaths != null)
                    {
                        // The viewer opens all files at once; then each is activated and
                        // registered by OpenResultDatabase, which leaves the last successfully
                        // registered one active.
                        viewerManager.OpenDatabase(mExistingResultPaths);

                        foreach (string filename in mExistingResultPaths)
                        {
                            OpenResultDatabase(filename);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// öffnet die Ergebnisdatenbank und fügt sie in projectResults hinzu
        /// </summary>
        /// <param name="db"></param>
        private ProjectResult OpenResultDatabase(string db)
        {
            try
            {
                // The database must be made active before its result types can be read.
                if (viewerManager.SetActiveDatabase(db))
                {
                    ProjectResult projectResult = new ProjectResult { DatabaseName = db };

                    List<string> resultTypeList = viewerManager.GetResultTypeList();

                    // Typen für die Ergebnisanzeige: EXTRAN wird an den Anfang gestellt
                    if (resultTypeList.Contains("EXTRAN"))
                    {
                        // EXTRAN is moved to the front: [A, EXTRAN, B] becomes [EXTRAN, A, B].
                        resultTypeList.Remove("EXTRAN");
                        resultTypeList.Insert(0, "EXTRAN");
                    }
                    // A database without result types is not registered and yields null.
                    if (resultTypeList != null && resultTypeList.Count > 0)
                    {
                        projectResult.ResultTypes = resultTypeList;
                        try
                        {
                            // A failure reading the result function only leaves the function
                            // fields empty; the result is still registered.
                            projectResult.ResultFunction = viewerManager.GetResultFunction();
                            projectResult.ResultFunctionKuerzel = viewerManager.GetResultFunctionKuerzel();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Message(ex);
                        }

                        // dann liste in projectResult
                        projectResults.Add(projectResult);

                        // The first type, EXTRAN when present, becomes the active result type.
                        viewerManager.SetActiveResultType(resultTypeList[0]);

                        return projectResult;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any exception above also ends here with null, and nothing is logged.
            return null;
        }

        /// <summary>
        /// 	Initialisiert das ResultTab
        /// </summary>
        public void InitResultTab()
        {
            // A database with EXTRAN results is activated first if one exists; the tab then shows
            // the active database, preselecting EXTRAN when available.
            if (projectResults != null && projectResults.Count > 0)
            {
                ProjectResult tmpResult = projectResults.Find(delegate (ProjectResult result) { return result.ResultTypes.Contains("EXTRAN"); });
                if (tmpResult != null)
                {
                    viewerManager.SetActiveDatabase(tmpResult.DatabaseName);
                }
                viewerManager.IsGips = true;

                if (!string.IsNullOrEmpty(viewerManager.ActiveDatabase))
                {
                    ProjectResult result = projectResults.GetByDatabaseName(viewerManager.ActiveDatabase);
                    // GetByDatabaseName must find the active database, as result is used without a
                    // null check.
                    SetResultTab(result, result.ResultTypes.Contains("EXTRAN") ? "EXTRAN" : result.ResultTypes[0]);
                }
            }

            // Event-Handler an Subprojekttab-Schaltflaechen

            if (ucResult != null)
            {
                // The seven tab handlers are attached on every call to this method.
                ucResult.Init(new EventHandler(ResultTab_comboResultType_SelectedIndexChanged),
                              new EventHandler(ResultTab_btnLoad_Click),
                              new EventHandler(ResultTab_cmnuFileClose_Click),
                              new EventHandler(ResultTab_treeViewControl_AfterSelect),
                              new EventHandler(ResultTab_btnShowSelectGraph_Click),
                              new EventHandler(ResultTab_btnReportManager_Click),
                              new EventHandler(ResultTab_btnSingleGraph_Click));

            }
        }

        private void SetResultTab(ProjectResult result, string resulttype)
        {
            if (ucResult != null)
            {
                // The combo entry is the type followed by the function suffix, for example EXTRAN
                // with suffix -xyz gives EXTRAN-xyz; the combo is enabled only when there is more
                // than one type.
                ucResult.ResultName = result.Name;
                ucResult.ResultNameTooltip = result.DatabaseName;
                ucResult.SetResultTypes(result.ResultTypes, result.ResultFunctionKuerzel);
                ucResult.ComboResultType.SelectedItem = resulttype + result.ResultFunctionKuerzel;
                ucResult.ComboResultType.Enabled = result.ResultTypes.Count > 1;
                viewerManager.SetActiveDatabase(result.DatabaseName);
                viewerManager.SetActiveResultType(resulttype);
            }
        }

        private void ResultTab_comboResultType_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The text is cut at the first hyphen, so EXTRAN-xyz selects EXTRAN; choosing the type
            // that is already active does nothing.
            string resultType = ucResult.ComboResultType.SelectedItem.ToString().Split('-')[0];
            if (resultType == viewerManager.ActiveResultType)
            {
                return;
            }

            viewerManager.SetActiveResultType(resultType);
        }

        private void ResultTab_btnLoad_Click(object sender, EventArgs e)
        {
            // idbr and idbf files are offered; a file already registered under the same name is
            // ignored.
            viewerManager.IsGips = true;

            ResourceSwitcher.Use(() =>
            {
                if (openFileDialog == null)
                {
                    openFileDialog = new OpenFileDialog();
                }
                string r = "idbr";
                string f = "idbf";
                openFileDialog.DefaultExt = r;
                openFileDialog.Filter = Resources.EvdaniaDatenbanken + $" (*.{r};*.{f})|*.{r};*.{f}|" + Resources.AlleDateien + " (*.*)|*.*";

                openFileDialog.FilterIndex = 0;
                openFileDialog.FileName = "";
                openFileDialog.Title = Resources.ErgebnisdatenbankOeffnen;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {

                    string fileName = openFileDialog.FileName;

                    try
                    {
                        if (projectResults.Any(ent => ent.DatabaseName == fileName))
                        {
                            return;
                        }

                        // An .idbf file is converted first and the .idbr with the same base name
                        // is opened instead; when no conversion happened, nothing is opened.
                        if (fileName.EndsWith(".idbf"))
                        {
                            ExtranSystem mSystem = new ExtranSystem();
                            mSystem.IsGips = true;

                            bool hasBeenConverted = mSystem.UpdateToSqliteIfFirebird(fileName, true, false, true);
                            mSystem.CloseReportDatabase();

                            if (!hasBeenConverted)
                            {
                                return;
                            }

                            // Konvertiert -> idbr wird aktiviert
                            fileName = Path.ChangeExtension(fileName, "idbr");
                        }

                        List<string> lstName = new List<string>();
                        lstName.Add(fileName);

                        // The viewer opens the file, OpenResultDatabase activates and registers
                        // it, and the tab switches to its first result type.
                        if (viewerManager.OpenDatabase(lstName))
                        {
                            ProjectResult result = OpenResultDatabase(fileName);

                            if (result != null)
                            {
                                SetResultTab(result, result.ResultTypes[0]);
                                projectResults.Add(result);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            });
        }

        private void ResultTab_cmnuFileClose_Click(object sender, EventArgs e)
        {
            // Results whose databases the viewer no longer lists are dropped, then the tab is
            // refreshed from the active database.
            ProjektResults.RemoveUnused(viewerManager.DatabaseList);

            ResultTab_treeViewControl_AfterSelect(sender, e);
        }

        private void ResultTab_treeViewControl_AfterSelect(object sender, EventArgs e)
        {
            if (viewerManager == null)
            {
                return;
            }

            // The tab follows the viewer's active database; when that database is not a registered
            // project result, the tab is emptied.
            ProjectResult result = projectResults.GetByDatabaseName(viewerManager.ActiveDatabase);
            if (result != null)
            {
                ucResult.ResultName = result.Name;

                // immer Funktion vom Ergebnis zum Auswahlmenu übergeben
                ucResult.SetResultTypes(result.ResultTypes, result.ResultFunctionKuerzel);
                ucResult.ComboResultType.SelectedItem = viewerManager.ActiveResultType + viewerManager.GetResultFunctionKuerzel();
                ucResult.ComboResultType.Enabled = result.ResultTypes.Count > 1;
            }
            else
            {
                // Notlösung falls an anderer Stelle auf die Datenbank Referenziert wird:
                ucResult.ComboResultType.Items.Clear();
                ucResult.ResultName = "";
            }
        }

        private void ResultTab_btnShowSelectGraph_Click(object sender, EventArgs e)
        {
            ResourceSwitcher.Use(() =>
            {
                // The curve manager needs an active result database whose active type is EXTRAN.
                if (string.IsNullOrEmpty(viewerManager.ActiveDatabase))
                {
                    //Meldung= Ganglinienanzeige benoetigt Ergebnisdatenbank
                    MessageBox.Show(Resources.GanglinienanzeigeBenoetigtErgebnisdatenbank);
                    return;
                }

                if (viewerManager != null && !viewerManager.ActiveResultType.Equals("EXTRAN"))
                {
                    MessageBox.Show(Resources.GanglinienanzeigeNurFuerExtranErgebnis);
                    return;
                }
                // The method group getFormUcManager is passed, not its result.
                viewerManager.ShowCurveManager(GipsManager.Manager.getFormUcManager);
            });
        }

        private void ResultTab_btnReportManager_Click(object sender, EventArgs e)
        {
            ResourceSwitcher.Use(() =>
            {
                if (!string.IsNullOrEmpty(viewerManager.ActiveDatabase))
                {
                    viewerManager.ShowReportAssistant();
                }
            });
        }

        /// <summary>
        /// Zeigt die Ganglinie eines vom Benutzer gewählten Objekts
        /// </summary>
        public void ResultTab_SingleGraph()
        {
            ResourceSwitcher.Use(() =>
            {
                if (string.IsNullOrEmpty(viewerManager.ActiveDatabase))
                {
                    //Meldung= Ganglinienanzeige benoetigt Ergebnisdatenbank
                    MessageBox.Show(Resources.GanglinienanzeigeBenoetigtErgebnisdatenbank);
                    return;
                }

                if (viewerManager != null && !viewerManager.ActiveResultType.Equals("EXTRAN"))
                {
                    MessageBox.Show(Resources.GanglinienanzeigeNurFuerExtranErgebnis);
                    return;
                }

                // The pick-and-show dialog repeats while it reports notFound, that is, while no
                // curve was found and the notice was confirmed; FocusKeeper wraps all rounds.
                using (new FocusKeeper())
                {
                    // solange keine Ganglinie gefunden wird, erneut ein Objekt auswählen lassen
                    bool notFound = true;
                    while (notFound)
                    {
                        ResultGraphDialog(out notFound);
                    }
                }
            });
        }

        private void ResultTab_btnSingleGraph_Click(object sender, EventArgs e)
        {
            // The command text is queued with a trailing space that completes it like Enter, so it
            // runs later through the host's command processing.
            Drawing.MdiActiveDocument.SendStringToExecute("gips_resultgraph ", false, false, false);
        }

        /// <summary>
        /// Holt die aktuellen Ergebniseigenschaften:
        /// </summary>
        /// <returns></returns>
        public string GetActiveResultType()
        {
            // Returns an empty string without an active database; otherwise the active type with
            // the database's function suffix appended.
            ResultDatabase resultDatabase = GetActiveResultDatabase();
            if (resultDatabase == null)
            {
                return "";
            }
            return resultDatabase.ActiveResultType + ((DirectDatabase)resultDatabase.DataBase).GetFunctionKuerzel();
        }

        /// <summary>
        /// Liefert die Aktuelle Ergebnisdatenbank aus
        /// </summary>
        /// <returns>Aktuelle Ergebnisdatenbank</returns>
        public ResultDatabase GetActiveResultDatabase()
        {
            if (!string.IsNullOrEmpty(viewerManager.ActiveDatabase))
            {
                // First throws when the active database name is missing from ResultDatabaseList,
                // so the two must stay in step.
                return (ResultDatabase)viewerManager.ResultDatabaseList.First(rdb => rdb.Dateiname == viewerManager.ActiveDatabase);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Prüft, ob die geöffnete Ergebnisdatenbank von einem erlaubten Datenbanktyp ist
        /// </summary>
        /// <param name="allowedTypes">Erlaubte Datenbanktypen</param>
        /// <returns>Flag, ob die geöffnete Ergebnisdatenbank von einem erlaubten Datenbanktyp ist</returns>
        public bool IsActiveResultOfType(List<String> allowedTypes)
        {
            // Compares only ActiveResultType, without the function suffix, against the allowed
            // names.
            if (viewerManager.ResultDatabaseList.Count == 0)
            {
                return false;
            }

            ResultDatabase db = GetActiveResultDatabase();
            if (db == null)
            {
                return false;
            }

            return allowedTypes.Contains(db.ActiveResultType);
        }

        /// <summary>
        /// Wandelt eine Polylinie in eine Auswahl um
        /// </summary>
        public void ConvertPolyline2Selection()
        {
            // Both polyline conversions need data and a map whose state is not Undefined; Netz
            // must not be null here, since its Condition is read.
            if (Daten != null &&
                Netz.Condition != Drawing.ECondition.Undefined)
            {
                Evdania.Gips.Acad.Commands.CmdPolySelect.Go();
            }
        }

        /// <summary>
        /// Wandelt Polylinien in Flaechen um
        /// </summary>
        public void ConvertPolyline2Areas()
        {
            if (Daten != null &&
                Netz.Condition != Drawing.ECondition.Undefined)
            {
                // When another document is active the map document is made current; a map without
                // a document ends the command.
                if (Drawing.MdiActiveDocument.Database != Netz.AcadDatabase)
                {
                    Document doc = Netz.GetDocument();
                    if (doc == null)
                    {
                        return;
                    }
                    Drawing.MdiActiveDocument = doc;
                }
                var dlg = new FrmFlaechenUebernahme();
                var uebernahme = new Flaechenuebernahme(this);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // A dialog confirmed without an area type does nothing.
                    if (dlg.Typ != null)
                    {
                        uebernahme.ConvertPolyline2Areas(dlg.ChosenLayer, (EFlaechentyp)dlg.Typ, dlg.NurValideFlaechen,
                                                         true);
                    }
                }
            }
        }

        /// <summary>
        /// zeigt das Objekt als String
        /// </summary>
        /// <param name="evdaniaObject"></param>
        /// <returns></returns>
        private string ToString(EvdaniaObjektDO evdaniaObject)
        {
            string str = null;
            // Pipes and shafts get a resource word, everything else the fixed word Objekt,
            // followed by a space and the name, for example Objekt N7.
            if (evdaniaObject is RohrDO)
            {
                str = Resources.rohr;
            }
            else if (evdaniaObject is SchachtDO)
            {
                str = Resources.schacht;
            }
            else
            {
                str = "Objekt";
            }
            str += " ";
            str += evdaniaObject.Name;
            return str;
        }

        /// <summary>
        /// Gibt ein bestimmtes EvdaniaObjektDo aus der Datenbank zurück
        /// </summary>
        /// <returns></returns>
        public T GetElement<T>(int id) where T : EvdaniaObjektDO
        {
            return Daten.GetById<T>(id);
        }

        /// <summary>
        ///     Anzeigename eines Objekts aus Objekttyp und Name
        /// </summary>
        /// <param name="obj">
        /// </param>
        /// <returns>
        /// </returns>
        public static string ObjektName(EvdaniaObjektDO obj)
        {
            // null gives an empty string; otherwise the class display name and the object name,
            // separated by a space.
            if (obj == null)
            {
                return "";
            }

            Gips7Classes objTyp = (Gips7Classes)obj.GipsNo;
            return string.Format("{0} {1}", ObjektTypDisplayName(objTyp), obj.Name);
        }

        /// <summary>
        ///     Anzeigename eines Objekttyps
        /// </summary>
        /// <param name="objekttyp">
        /// </param>
        /// <returns>
        /// </returns>
        public static string ObjektTypDisplayName(Gips7Classes objekttyp)
        {
            // The resource key is the enum name plus _ClassName, for example Rohr_ClassName.
            return EvdaniaObjektDO.GetResourceString(objekttyp.ToString() + "_ClassName");
        }

        /// <summary>
        ///     interner (deutscher) Name eines Objekttyps.
        /// </summary>
        /// <param name="objekttyp">
        /// </param>
        /// <returns>
        /// </returns>
        public static string ObjektTypName(Gips7Classes objekttyp)
        {
            // The same key, read with the de-DE culture to get the internal German name.
            return EvdaniaObjektDO.GetResourceString(
                objekttyp.ToString() + "_ClassName", new System.Globalization.CultureInfo("de-DE"));
        }

        public void CloseLaengsschnitt(int id)
        {
            // Only the cache is cleared, and only when the cached section has the given id.
            if (LaengsSchnitt != null)
            {
                if (LaengsSchnitt.Laengsschnitt.Id == id)
                {
                    laengsSchnitt = null;
                }
            }
        }
        public void UpdateLaengsschnitt(int id, string propertyName)
        {
            // Changes are debounced: each relevant change restarts the 100 ms timer, so a burst of
            // changes leads to one refresh after the last one. Removing the handler before adding
            // it keeps exactly one subscription.
            if (LaengsSchnitt != null && LaengsSchnitt.GetDocument() != null)
            {
                if (LaengsSchnitt.NeedsRefresh(id, propertyName))
                {
                    _inhibitImmediateLSUpdateTimer.Tick -= InhibitImmediateLsUpdateTimerOnTick;
                    _inhibitImmediateLSUpdateTimer.Stop();
                    _inhibitImmediateLSUpdateTimer.Tick += InhibitImmediateLsUpdateTimerOnTick;
                    _inhibitImmediateLSUpdateTimer.Start();
                }
            }
        }
        /// <summary>
        /// Windows Forms timer with a 100 ms interval; its Tick runs on the UI thread.
        /// </summary>
        private readonly Timer _inhibitImmediateLSUpdateTimer = new Timer { Interval = 100 };

        private void InhibitImmediateLsUpdateTimerOnTick(object sender, EventArgs e)
        {
            // The timer is stopped first so the refresh runs once; the definition is rebuilt from
            // the stored path lists and shown through a new launcher. The cached section must
            // still be set when the tick fires.
            _inhibitImmediateLSUpdateTimer.Stop();
            TypLaengsschnitt laengsschnittDefintion = new TypLaengsschnitt();
            laengsschnittDefintion.Kantenliste = LaengsSchnitt.Laengsschnitt.Pfad.Kantenliste.ToList();
            laengsschnittDefintion.Knotenliste = LaengsSchnitt.Laengsschnitt.Pfad.Knotenliste.ToList();

            IEvdaniaLaengssschnittLauncher launcher = new GipsLaengsschnittLauncher(LaengsSchnitt.Laengsschnitt.Id, laengsschnittDefintion, Daten, Netz, viewerManager);
            laengsSchnitt.ShowLaengsschnitt(launcher);
        }

        /// <summary>
        /// Exportiert Freistellungen
        /// </summary>
        public void ExportFreistellungen()
        {
            // A local save dialog is used here, not the shared static one; it defaults to .csv and
            // asks before overwriting.
            if (CheckExtranSystem(true))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Title = Resources.ExportFreistellungen,
                    Filter = Resources.FilterFreistellungen,
                    OverwritePrompt = true,
                    CheckFileExists = false,
                    DefaultExt = "csv",
                    FileName = ""
                };
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // When the model has errors the user must confirm; answering No skips the
                        // export without a message.
                        if (ExportBeiFehlerhaftenDaten())
                        {
                            ExtranIOManager iOManager = new ExtranIOManager();
                            iOManager.ExtranSystem = Daten;

                            iOManager.Export.Freistellungen(saveFileDialog.FileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Message(ex);
                        MessageBox.Show(string.Format(Resources.FehlerBeiExport, ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Importiert Freistellungen
        /// </summary>
        public void ImportFreistellungen()
        {
            // A local open dialog that accepts only an existing file.
            if (CheckExtranSystem(false))
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = true;
                openFileDialog.Filter = Resources.FilterFreistellungen;
                openFileDialog.Title = Resources.ImportFreistellungen;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        ExtranIOManager iOManager = new ExtranIOManager();
                        iOManager.ExtranSystem = Daten;

                        iOManager.Import.Freistellungen(openFileDialog.FileName);

                        // After the import the whole model is validated; the message mentions
                        // errors when the validator counts any, and it always ends with the
                        // drawing-update note.
                        Daten.ValidateClassAll();

                        string message = Resources.ImportFreistellungenBeendet;
                        if (Daten.Validator.Anzahl > 0)
                        {
                            message += " " + Resources.MeldungenFehler;
                            message += " " + Resources.FehlerImMeldungsfenster;
                        }
                        message += " " + Resources.ZeichnungWirdUpgedated;
                        MessageBox.Show(message);
                    }
                    catch (EvdaniaImportException e)
                    {
                        Logger.Log.Message(e);
                        MessageBox.Show(e.Message);
                    }
                    catch (EvdaniaIoException iOe)
                    {
                        Logger.Log.Message(iOe);
                        MessageBox.Show(iOe.Message);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Message(ex);
                        MessageBox.Show(ex.Message);
                    }
                    // The database view is refreshed after every import attempt, failed or not,
                    // when a main window exists.
                    if (EditorManager.MainWindow != null)
                    {
                        EditorManager.MainWindow.UpdateDatabaseAnsicht(false);
                        MessageBox.Show(Resources.ZeichnungsUpdateBeendet, "GIPS");
                    }
                }
            }
        }


        private bool ExportBeiFehlerhaftenDaten()
        {
            bool ergebnis = true;
            if (Daten.HasErrors)
            {
                if (MessageBox.Show(Resources.ExportFehlerhafteDaten, string.Empty, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    ergebnis = false;
                }
            }
            return ergebnis;
        }


        private bool CheckExtranSystem(bool export)
        {
            // Reports missing data with the export or import wording, depending on the flag.
            bool result = true;
            if (Daten == null)
            {
                MessageBox.Show(String.Format(export ? Resources.FehlerBeiExport : Resources.FehlerBeiImport, Resources.KeineDateiGeoeffnet));
                result = false;
            }
            return result;
        }


        private void CorrectFlaechenNewFromDb(ExtranSystem system)
        {
            List<FlaecheDO> flaechen = system.GetList<FlaecheDO>();
            foreach (FlaecheDO flaeche in flaechen)
            {
                flaeche.Handle = null;
                flaeche.IstPolygonalflaeche = false;
            }
        }


        public void ImportIsyLtg()
        {
            List<IsyAbwassertechnischeAnlageDO> list = null;

            try
            {
                // The import dialog returns the imported objects; a failure leaves list null and
                // skips the drawing update.
                FormImportLtg dlg = new FormImportLtg(Daten, 1)
                {
                    Icon = EditorManager.Manager.Icon
                };
                dlg.ShowDialog();
                list = dlg.ListeObjekte;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            // Only a non-null list is drawn, in one UpdateEntities call under the wait indicator.
            if (list != null)
            {
                GipsManager.Manager.StartWaitThread();
                Netz.UpdateEntities(list, true);
                GipsManager.Manager.EndWaitThread();

                MessageBox.Show(Resources.ZeichnungWurdeUpgedated);
            }
        }

        public void ExportIsyLtg(EIsybauFormat format)
        {
            FormExportLtg dlg = new FormExportLtg(Daten, 1, format) { Icon = EditorManager.Manager.Icon };
            dlg.ShowDialog();
        }

        public void Export3d()
        {
            // The form itself supplies the export options. The export runs when all elements are
            // chosen or at least one object is selected; with OpenDrawing the exported file is
            // opened, zoomed to its extents and switched to perspective view.
            using (FrmExport3d frmExport3d = new FrmExport3d(this))
            {
                IExport3dOptions optionen = frmExport3d;
                if (frmExport3d.ShowDialog() == DialogResult.OK)
                {
                    if (optionen.Elementauswahl == EExport3dElementauswahl.All || optionen.Objects?.Count > 0)
                    {
                        var cmdExport3d = new CmdExport3d(this, optionen);

                        cmdExport3d.Export();

                        // open drawing and set to 3d view
                        if (optionen.OpenDrawing)
                        {
                            Document doc3d = GipsDocument.Open(optionen.ExportFile, false);
                            // Both commands are queued with a trailing space that completes each
                            // command.
                            doc3d.SendStringToExecute("_zoom _e ", false, true, true);
                            doc3d.SendStringToExecute("_perspective 1 ", false, true, true);
                        }

                        MessageBox.Show(Resources.ExportAbgeschlossen);
                    }
                }
            }


        }

        #endregion //private: Methoden
    }
}
