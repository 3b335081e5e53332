using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Gips.Interface;
using Evdania.Business.Framework;
using Evdania.ExtranInterfaceEnums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjectsEnums;
using Evdania.Extran.Database;
using Evdania.Gips.Acad;
using Evdania.Gips.Core.Interface;
using Evdania.Gips.Core.Interface.Konstanten;
using Evdania.Gips.HydrZustandsklassifizierung;
using Evdania.Gips.UI;
using Evdania.Gips.UI.FormAnsichtFenster;
using Evdania.Gips.UI.FormMassstab;
using Evdania.Gips.UI.FormRauheit;
using Evdania.Gips.UI.FormRegenschreiber;
using Evdania.Gips.UI.Wizards;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf;
using Evdania.Gui.Wpf.Wizards;
using Evdania.HE_Editor.Core;
using Evdania.ISYLtg;
using Evdania.IO.Logger;
using Evdania.ProgramManagement;
using Evdania.Viewer.ManagerInterface;
using Evdania.Gips.Draw;
using Evdania.Gips.Map;
using NetTopologySuite.Geometries;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Exception = System.Exception;
using MessageBox = System.Windows.Forms.MessageBox;
using Path=System.IO.Path;
#if !BRX_APP
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;
#endif

namespace Evdania.Gips
{
    public class GipsProject
    {
        #region Fields

        public IViewerManagerEx viewerManager;
// ReSharper disable once InconsistentNaming
        private UCResult ucResult;
        private readonly List<string> _allowedResultTypes3Farbplan = new List<string> { "EXTRAN" };
        private bool bSetTreeViewControl = true;
        private readonly Timer _inhibitImmediateLSUpdateTimer = new Timer { Interval = 100 };

        private ProjectResults projectResults;
        private EinstellungenGipsProjektAllgemein _einstellungenAllgemein;

        public ExtranSystem Daten;
        private GipsMap netz;

        private GipsLaengsschnitt laengsSchnitt;

        private const string NewObjectSuffix = "_Neu";

        [DllImport("accore.dll", EntryPoint = "?acedPostCommand@@YAHPEB_W@Z", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern int acedPostCommand(string strExpr);

        [DllImport("accore.dll", EntryPoint = "?acedPostCommand@@YA_NPEB_W@Z", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern int acedPostCommand2017(string strExpr);

        #region Manager

        private MapObjectConfigManager _mapObjectConfigManager;

        internal MapObjectConfigManager ObjectConfigManager => _mapObjectConfigManager;

        private EinzelFlaechenManager _flaechenManager;
        internal EinzelFlaechenManager FlaechenManager => _flaechenManager;

        private EinzugsflaechenManager _einzugsflaechenManager;
        internal EinzugsflaechenManager EinzugsflaechenManager => _einzugsflaechenManager;

        #endregion

        #region dynamic data

        public ProjectResults ProjektResults => projectResults;

        private GipsProjektVersion _GipsProjektVersion;
        public bool IsBigProject { get; set; }

        public EinstellungenGipsProjektAllgemein EinstellungenAllgemein
        {
            get
            {
                if (_einstellungenAllgemein == null)
                {
                    _einstellungenAllgemein = new EinstellungenGipsProjektAllgemein(Daten);
                }
                return _einstellungenAllgemein;
            }
        }

        public GipsMap Netz => netz;

        /// <summary>
        /// Get data manager
        /// </summary>
        public GipsProjektVersion Version
        {
            get
            {
                if (Daten == null)
                {
                    return null;
                }
                return _GipsProjektVersion ?? (_GipsProjektVersion = new GipsProjektVersion(Daten));
            }
        }

        /// <summary>
        /// Current condition of the project
        /// </summary>
        private ECondition condition;

        public ECondition Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        public enum ECondition
        {
            NotOk,
            Open,
            Closed
        } ;

        #endregion

        #region static dialog stuff

        private static OpenFileDialog openFileDialog;

        private static SaveFileDialog saveFileDialog;

        #endregion

        #endregion

        public GipsProject(IViewerManagerEx viewerManager)
        {
            Condition = ECondition.Closed;

            this.viewerManager = viewerManager;

            //ResultTab ist ein statisches Control und wird nur einmal erzeugt
            ucResult = GipsManager.Manager.getResultTab();

            _mapObjectConfigManager = new MapObjectConfigManager(this);

            _flaechenManager = new EinzelFlaechenManager(this);
            _einzugsflaechenManager = new EinzugsflaechenManager(this);
        }

        ~GipsProject()
        {
        }

        public virtual void Dispose()
        {
        }

        public void Check()
        {
        }

        #region Close Project

        /// <summary>
        /// Close project and dispose all reference object
        /// </summary>
        public void Close()
        {
            if (Daten != null && Condition == ECondition.Open)
            {
                if (Versions.IsBRX)
                    GipsMapPreviewDelay.ResetSELECTIONPREVIEW(); 
                GipsManager.Manager.TimerFehler.Stop();

                GipsManager.Manager.StartWaitThread();

                GipsDrawingReactor.Instance.DisconnectMap(netz);

                // CloseAllDatabases triggert viewerobsolete und führt ggf. zum Aufruf von GipsProject.Close()/CloseWithoutSafety()
                // z.B. bei Auswahl von "Laden Knoten" oder ähnlichem, wenn Abfrage zum Speichern kommt
                if (viewerManager != null)
                {
                    viewerManager.CloseAllDatabases();

                    if (ucResult != null)
                    {
                        ucResult.ResultName = "";
                        ucResult.ComboResultType.Items.Clear();
                    }
                }

                EditorManager.Manager.CloseDatabase();

                if (netz != null)
                {
                    netz.Close(false);
                    netz.Dispose();
                    netz = null;
                }

                Condition = ECondition.Closed;

                try
                {
                    Drawing.MdiActiveDocument.Editor.WriteMessage("\n" + Properties.Resources.GipsProjektGeschlossen);
                }
                catch (Exception)
                {
                    ;
                }

                GipsManager.Manager.EndWaitThread();
                if (Versions.IsBRX)
                    GipsMapPreviewDelay.ResetSELECTIONPREVIEW();
            }
        }

        #endregion

        #region OtherDocument

        public Document GetOtherDocument()
        {
            foreach (var doc in Application.DocumentManager)
            {
                if (!(doc is Document))
                    continue;
                var tiledDoc = doc as Document;
                if (tiledDoc.Database != netz.AcadDatabase)
                {
                    if (laengsSchnitt != null && tiledDoc.Database == laengsSchnitt.AcadDatabase)
                        continue;
                    return tiledDoc;
                }
            }
            return null;
        }

        #endregion

        #region CloseAllActions

        /// <summary>
        /// Close project without saving background map
        /// </summary>
        public void CloseWithoutSaving()
        {
            try
            {
                if (Daten == null || Condition != ECondition.Open)
                    return;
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
                    netz.Close(true);

                netz.Dispose();
                netz = null;

                Condition = ECondition.Closed;

                try
                {
                    Drawing.MdiActiveDocument.Editor.WriteMessage("\n" + Properties.Resources.GipsProjektGeschlossen);
                }
                catch (Exception)
                {
                    ;
                }
                GipsManager.Manager.EndWaitThread();
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                    MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
         }

        #endregion

        #region network map drawing

        /// <summary>
        /// Create a new network map
        /// </summary>
        public void CreateNetworkMap()
        {
            try
            {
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
                GipsDrawingReactor.Instance.SetMap(netz);
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                    MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// Update all elements of the given type in the network map
        /// </summary>
        public void RefreshObjectType(System.Type typ)
        {
            if (typ == typeof(FlaecheDO))
            {
                MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlaecheDO>(Daten);
            }
            else if (typ == typeof(GipsEinzugsflaecheDO))
            {
                MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<GipsEinzugsflaecheDO>(Daten);
            }
            else if (typ == typeof(FlurstueckDO))
            {
                MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlurstueckDO>(Daten);
            }
            IList list = Daten.GetList(typ.Name, true);
            foreach (var item in list)
            {
                try
                {
                    EvdaniaObjektDO evdaniaObject = item as EvdaniaObjektDO;
                    if (evdaniaObject != null)
                        Netz.UpdateEntity(evdaniaObject, true);
                }
                catch (Exception ex)
                {
                    Log.Message(ex);
                    Log.Message("Error: " + ObjektName(item as EvdaniaObjektDO));
                    MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
                }
            }
        }

        /// <summary>
        /// Update the complete network map with all elements type map element (point, line, area)
        /// </summary>
        public void UpdateNetworkMap(bool all)
        {
            //die Reihenfolge ist wichtig:
            //erstens, sobald ein Objekt nicht funktioniert, geht der ganze Try in die Catch - Klausel.
            //zweitens muss ein nachfolgendes Objekt die aktualisierten Flaechen bereits zur Verfügung haben
            try
            {
                if (netz == null)
                {
                    netz = new GipsMap(this);
                    netz.Create();
                    GipsDrawingReactor.Instance.SetMap(netz);
                    return;
                }

                GipsManager.Manager.StartWaitThread();

                ObjectConfigManager.CreateStandardConfigs();
                ObjectConfigManager.UpdateConfigs();

                // wenn überhaupt nicht alles neu gezeichnet werden muss,
                // allenfalls die redraw-gesetzten raus suchen
                if (!all)
                {
                    var redrawnElements = new List<EvdaniaObjektDO>();
                    int rohrcount = 0;
                    foreach (var pElement in Daten.EntityList)
                    {
                        EvdaniaObjektDO element = pElement.Value as EvdaniaObjektDO;
                        if (element == null) continue;
                        if (element.GipsNo == -1 || !element.Redraw) continue;
                        redrawnElements.Add(element);
                        if (element is RohrDO)
                            rohrcount++;
                    }
                    if (rohrcount > GipsManager.ElementsForUpdate) // Unterschwelle
                        all = true; // einfachheitshalber neu zeichnen
                    else
                        Netz.UpdateEntities(redrawnElements, false, true);

                }
                if (all)
                {
                    netz.Condition = Drawing.ECondition.CreatedNotCompared;
                    if (!netz.Neuzeichnen())
                        MessageBox.Show(Properties.Resources.NetzansichtAktualisierenDurchfuehren, "GIPS");
                    else
                        MessageBox.Show(Properties.Resources.ZeichnungsUpdateBeendet, "GIPS");
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                    MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
            GipsDrawingReactor.Instance.SetMap(netz);
            GipsManager.Manager.EndWaitThread();
        }

        public bool OpenNetworkMap()
        {
            bool ret = true;
            try
            {
                if (Daten == null)
                {
                    return ret;
                }
                if (netz == null)
                {
                    netz = new GipsMap(this);
                }

                if (!netz.Open())
                {
                    MessageBox.Show(Properties.Resources.FehlerBeimOeffnenDesNetzplans);
                    ret = false;
                }

                if (Daten != null && netz != null)
                {
                    GipsDrawingReactor.Instance.SetMap(netz);
                    foreach (var layerDo in Daten.GetEnum<GipsLayerDO>())
                    {
                        layerDo.Validate();
                    }
                    Netz.LoadSymbolNames();
                }

                // ausbügeln, was der BricsCad an Einstellungen vornimmt
                if (Versions.IsBRX)
                {
                    if (Versions.GetBcVersion() >= EBcVersion.V21)
                    {
                        Application.SetSystemVariable("NAVVCUBEDISPLAY", 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
                ret = false;
            }
            return ret;
        }

        #endregion

        #region Open Project

        /// <summary>
        /// Open gips projekt and display network map. 
        /// Select file with dialog
        /// </summary>
        public bool NewFromDb()
        {
            return NewFromDb(null);
        }

        private string OpenFileFilter_IdbmIdbfAlle
        {
            get
            {
                string idbm = "idbm";
                string idbf = "idbf";
                return $"{Properties.Resources.EvdaniaDatenbanken} (*.{idbm};*.{idbf})|*.{idbm};*.{idbf}|{Properties.Resources.AlleDateien} (*.*)|*.*";
            }
        }
        public bool NewFromDb(string filePath)
        {
            var useParameterFilePath = !string.IsNullOrWhiteSpace(filePath);
            bool ret = false;
            try
            {
                if (!CheckDrawingForOpening()) { return false; }

                if (openFileDialog == null)
                {
                    openFileDialog = new OpenFileDialog();
                }
                string ext = "idbm";
                openFileDialog.DefaultExt = ext;
                openFileDialog.Filter = OpenFileFilter_IdbmIdbfAlle;
                openFileDialog.FilterIndex = 0;
                openFileDialog.FileName = useParameterFilePath ? filePath : "";
                openFileDialog.Title = Properties.Resources.NeuesProjektAusDatenbank;
            
                if (useParameterFilePath || openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    GipsManager.Manager.StartWaitThread();

                    if (EditorManager.Manager.OpenDatabase(openFileDialog.FileName, false))
                    {
                        Daten = EditorManager.Manager.ExtranSystem as ExtranSystem;

                        if (Daten != null)
                        {
                            if (MultiPolygonUsage.Split)
                            {
                                if (MultiPolygonUsage.FlaechenGeometrienSplitNecessary(Daten, false))
                                {
                                    var result =
                                        MessageBox.Show(Properties.Resources.Meldung_DonutPolygone,
                                            "GIPS",
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2);
                                    if (result == DialogResult.Cancel)
                                    {
                                        EditorManager.Manager.CloseDatabase();
                                        GipsManager.Manager.EndWaitThread();
                                        return false;
                                    }
                                }
                            }
                        }
                        if (Daten != null)
                        {
                            if (Daten.GetCount<RohrDO>() > EinstellungenAllgemein.BigProject)
                                IsBigProject = true;
                            else
                                IsBigProject = false;

                            CheckNewFromDbVorhandeneKonfiguration();
                        }
                        
                        CorrectFlaechenNewFromDb(Daten);
                        CreateNetworkMap();
                        Condition = ECondition.Open;
                        OpenResultDatabases(true);
                        Version.SetLastOpenedGipsVersion();
                        
                        GipsManager.Manager.ShowPalette();

                        ret = true;
                    }
                    GipsManager.Manager.EndWaitThread();
                }
                GipsManager.Manager.TimerFehler.Start();
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                Log.Message("bei Objekt: " + filePath);
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
            return ret;
        }

        private void CheckNewFromDbVorhandeneKonfiguration()
        {
            var standardconfigsFromOpenedDb = Daten.GetList<GipsObjectConfigurationDO>();
            bool configErkannt = false;

            if (standardconfigsFromOpenedDb == null)
                return;
            if (standardconfigsFromOpenedDb.Count == 0)
                return;

            foreach (var configFromDb in standardconfigsFromOpenedDb)
            {
                if (ObjectConfigManager.IsStandardConfigName(configFromDb.Objekttyp, configFromDb.Name))
                {
                    configErkannt = true;
                    break;
                }
            }

            if (!configErkannt)
                return;

            if (MessageBox.Show(Properties.Resources.CheckNewFromDbVorhandeneKonfigurationFrage, "GIPS", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                List<string> deletedConfigNames = new List<string>();

                // Standardkonfigurationen samt ihrer Beschriftungskonfigurationen löschen
                for (int i = standardconfigsFromOpenedDb.Count - 1; i >= 0; i--)
                {
                    var config = standardconfigsFromOpenedDb[i];
                    if (!ObjectConfigManager.IsStandardConfigName(config.Objekttyp, config.Name))
                        continue;
                    var infoBoxConfigs = config.ListLabelConfigurationDO;
                    for (int j = infoBoxConfigs.Count - 1; j >= 0; j--)
                    {
                        Daten.Delete(infoBoxConfigs[j]);
                    }
                    deletedConfigNames.Add(config.Name);
                    Daten.Delete(config);
                }

                // unveränderliche standardkonfiguration in den Objekten setzen
                foreach (var pEntity in Daten.EntityList)
                {
                    IGipsObjectExt extendedObject = pEntity.Value as IGipsObjectExt;
                    if (extendedObject == null)
                        continue;
                    if (deletedConfigNames.Contains(extendedObject.GipsObjectExt_Configuration))
                    {
                        extendedObject.GipsObjectExt_ConfigurationObj = null;
                        extendedObject.GipsObjectExt_ConfigurationId = default(int?);
                    }
                }
            }
        }

        public void ShowLangzeitThemenplan(bool showUeberstau)
        {
            //die container erstellen und in der idbm-Projektdatei speichern
            LangzeitThemenplan.LzThemenContainer.Init(Daten);

            //Viewer als Datenquelle setzen
            LangzeitThemenplan.LzDatenbindung.ViewerManager = viewerManager;

            // Fenster starten
            var aThemenplanLauncher = new LangzeitThemenplan.LzThemenplanLauncher(this);

            if (showUeberstau)
                aThemenplanLauncher.GoUeberstau();
            else
                aThemenplanLauncher.GoEinstau();

            LangzeitThemenplan.LzThemenContainer.Save(Daten);
        }

        /// <summary>
        /// Loescht die Netzansicht und Zeichnet alle Objekte neu.
        /// </summary>
        public void RedrawAll()
        {
            if (Netz == null || MessageBox.Show(Properties.Resources.RedrawAll_DasProjektWirdNeuGezeichnet, "GIPS", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            GipsManager.Manager.StartWaitThread();

            var boolOk = Netz.Neuzeichnen();
            GipsDrawingReactor.Instance.SetMap(Netz);

            GipsManager.Manager.EndWaitThread();

            // notwendig, da ansonsten die Anzeige noch nicht aktualisiert und man nicht sieht dass es tatsächlich passiert ist
            if (boolOk)
                MessageBox.Show(Properties.Resources.RedrawAll_NeuzeichnenDesProjektsBeendet, "GIPS");
        }

        public void ShowLangzeitInfo()
        {
            LangzeitThemenplan.LzThemenplanLauncher aThemenplanLauncher = new LangzeitThemenplan.LzThemenplanLauncher(this);
            aThemenplanLauncher.GoInfo();
        }

        public void ShowHydrInfo()
        {
            CmdHydrZustKlassifizierung.GoInfo(this);
        }

        private string OpenDialog(string fileName)
        {
            string ret = null;
            if (openFileDialog == null)
            {
                openFileDialog = new OpenFileDialog();
            }
            var ext = "dwg";
            openFileDialog.DefaultExt = ext;
            openFileDialog.Filter = $@"{Properties.Resources.Zeichnungsdateien} (*.{ext})|*.{ext}|{OpenFileFilter_IdbmIdbfAlle}";
            openFileDialog.FilterIndex = 0;
            openFileDialog.FileName = "";
            openFileDialog.Title = Properties.Resources.GipsProjektOeffnen;
            if (!String.IsNullOrEmpty(fileName))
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
                    ret = openFileDialog.FileName;
                    if (ret.EndsWith(".dwg"))
                    {
                        ret = ret.Replace(".dwg", ".idbm");
                    }
                    if (!new FileInfo(ret).Exists)
                    {
                        ret = ret.Replace(".idbm", ".idbf");
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            return ret;
        }
        /// <summary>
        /// Prüft, ob die Zeichnung zum Schreiben geöffnet werden kann
        /// </summary>
        /// <param name="meldungAnzeigen">Meldung anzeigen, wenn die Zeichnung nicht geschrieben werden kann</param>
        /// <returns></returns>
        private bool CheckDwgWritable(System.IO.FileInfo dwgFile, bool meldungAnzeigen)
        {
            if (dwgFile.IsReadOnly)
            {
                MessageBox.Show(Properties.Resources.ZeichnungIstSchreibgeschuetzt, "GIPS");
            }

            try
            {
                using (dwgFile.OpenWrite())
                    ;
                return true;
            }
            catch (Exception ex)
            {
                if (meldungAnzeigen)
                {
                    if (ex is IOException)
                    {
                        // kann von einem früher gestarteten GIPS oder einem anderen Prozess benutzt werden
                        MessageBox.Show(Properties.Resources.ZeichnungVonAnderemProgrammVerwendet, "GIPS");
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.ZeichnungKannNichtZumSchreibenGeoeffnetWerden, "GIPS");
                    }
                }
                return false;
            }
        }

        private GipsMultipartDonutValidatorDO MultipartDonutValidatorDo { get; set; }
        
        public void UpdateValidatorMultipartDonutFlaechen()
        {
            if (MultipartDonutValidatorDo == null)
            {
                MultipartDonutValidatorDo = new GipsMultipartDonutValidatorDO();
                Daten.AddNew(MultipartDonutValidatorDo);
                MapArea.MultipartDonutValidator = MultipartDonutValidatorDo;
            }
            MultipartDonutValidatorDo.Validate();
        }

        /// <summary>
        /// Open gips projekt and display network map. 
        /// Select file from file system
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="withDialog">open project only with selected file without dialog</param>
        public bool Open(string fileName, bool withDialog, bool withMessages)
        {
            bool ret = false;
            if (!CheckDrawingForOpening()) { return false; }
            var myFileName = fileName;
            if (withDialog)
            {
                myFileName = OpenDialog(fileName);

            }
            else
            {
                myFileName = fileName.Substring(0, fileName.LastIndexOf(".")) + ".idbm";
                if (!File.Exists(myFileName))
                {
                    myFileName = fileName.Substring(0, fileName.LastIndexOf(".")) + ".idbf";
                    if (!File.Exists(myFileName))
                    {
                        MessageBox.Show(string.Format(Properties.Resources.DatenbankdateiNichtGefunden, myFileName));
                        return false;
                    }
                }
            }


            bool canWriteDwg = false;
            if (!String.IsNullOrEmpty(myFileName))
            {
                var sDwgFile = myFileName.Substring(0, myFileName.LastIndexOf(".")) + ".dwg";
                var fi = new FileInfo(sDwgFile);
                if (fi.Exists)
                {
                    canWriteDwg = CheckDwgWritable(fi, true);
                    if (canWriteDwg)
                    {
                        if (!Drawing.IsCompatibleDrawing(sDwgFile))
                        {
                            MessageBox.Show(Properties.Resources.ZeichnungNeueresFormat);
                            Log.Message(Properties.Resources.ZeichnungNeueresFormat);
                            return false;
                        }
                    }
                }
                var exPr = File.Exists(myFileName);

                if (canWriteDwg && exPr)

                {
                    try
                    {
                        GipsManager.Manager.StartWaitThread();
                        if (EditorManager.Manager.OpenDatabase(myFileName, false))
                        {
                            // die Daten müssen hier immer als ExtranSystem gecastet werden
                            // Das ISystem wird wie als Datenmanager benutzt.
                            // Deswegen darf es in die Gips NET Dlls nicht referenziert werden.
                            Daten = EditorManager.Manager.ExtranSystem as ExtranSystem;

                            if (Daten != null && Daten.DbHasBeenConverted)
                            {
                                try
                                {
                                    File.Copy(sDwgFile, Path.ChangeExtension(sDwgFile, ".dwg.bak"));
                                }
                                catch (Exception ex)
                                {
                                    Log.Message(ex);
                                }
                            }
                            FlaecheDO.InitFlaechtypByGips = Daten.GetVariable("InitFlaechentypByGips")?.ToString() == "True";

                            if (Daten != null)
                            {
                                if (Daten.GetCount<RohrDO>() > EinstellungenAllgemein.BigProject)
                                    IsBigProject = true;
                                else
                                    IsBigProject = false;
                            }

                            // Sicherstellen, dass nach erfolgreichem open
                            // Layer Flurstuecke_Info_klein_HY und Flurstuecke_Info_groß_HY abgeschaltet sind
                            FlurstueckInfoLayerOffSpecial.WasOpenAction = true;
                            if (OpenNetworkMap())
                            {
                                Condition = ECondition.Open;
                                OpenResultDatabases(true);
                                Version.SetLastOpenedGipsVersion();


                                ret = true;
                            }
                            else
                            {
                                ret = false;
                            }
                        }


                        GipsManager.Manager.EndWaitThread();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Log.Message(ex);
                        GipsManager.Manager.EndWaitThread();
                    }
                    GipsManager.Manager.TimerFehler.Start();
                }
                else
                {
                    if (!exPr)
                    {
                        if (withMessages)
                            MessageBox.Show(Properties.Resources.ProjektdatenbankExistiertNicht + "\n( " + myFileName + ")", "GIPS");
                    }
                    else if (!canWriteDwg)
                    {
                        if (withMessages)
                            MessageBox.Show(Properties.Resources.ProjektzeichnungExistiertNicht + "\n( " + sDwgFile + ")", "GIPS");
                    }
                }

                GipsManager.Manager.ShowPalette_ProjectTab();

            }
            return ret;
        }


        private bool UpdateMeldung(string datenbank)
        {
            var accessDatabase = new DirectDatabase();
            accessDatabase.Open(datenbank);
            try
            {
                var version = accessDatabase.DBVersion;
                accessDatabase.Close();

                if (version < 900)
                {
                    if (new FrmKonvertierungHinweis().ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Message("Updatemeldung.Fehler beim Lesen der Version.");
                Log.Message(ex);
            }
            return true;
        }

        #endregion

        #region Create Project

        public bool CreateNew()
        {
            if (!CheckDrawingForOpening()) { return false; }

            if (saveFileDialog == null)
            {
                saveFileDialog = new SaveFileDialog();
            }
            string ext = "idbm";
            saveFileDialog.DefaultExt = ext;
            saveFileDialog.Filter = $@"{Properties.Resources.EvdaniaDatenbanken} (*.{ext})|*.{ext}|{Properties.Resources.AlleDateien} (*.*)|*.*";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.FileName = "";
            saveFileDialog.Title = Properties.Resources.NeuesGipsProjekt;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (EditorManager.Manager.OpenDatabase(saveFileDialog.FileName, true))
                    {
                        Daten = EditorManager.Manager.ExtranSystem as ExtranSystem;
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
                    Log.Message(ex);
                    Log.Message("bei Objekt: " + saveFileDialog.FileName);
                    MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
                }
            }
            return false;
        }

        #endregion



        #region Laengsschnitt

        public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion)
        {
            if (Netz == null) return;

            if (laengsSchnitt == null)
            {
                laengsSchnitt = new GipsLaengsschnitt(this);
            }

            if (laengsSchnitt.InitLaengsschnittData(id))
            {
                IEvdaniaLaengssschnittLauncher laengsschnittLauncher =
                    new GipsLaengsschnittLauncher(id, laengsschnittDefintion, Daten, Netz, viewerManager);
                if (laengsSchnitt.ShowLaengsschnitt(laengsschnittLauncher))
                {
                    laengsSchnitt.SetDocumentActive();
                }
            }
        }

        public bool ExportLaengsschnitte(List<string> laengsschnitte, string exportPath)
        {
            if (Netz == null) return false;
            
            var laengsschnittBackupFiles = new List<string>();
            var matches = Daten.GetLinkedList<GipsLaengsschnittDO>().Where(ls => laengsschnitte.Contains(ls.Name));
            foreach (var match in matches)
            {
                var laengsschnitt = new GipsLaengsschnitt(this);
                laengsschnitt.OverrideDwgPath(exportPath);
                var tsl = new Gui.Controls.TypLaengsschnitt { Kantenliste = match.Pfad.Kantenliste.ToList(), Knotenliste = match.Pfad.Knotenliste.ToList() };
                if (laengsschnitt.InitLaengsschnittData(match.Id))
                {
                    var aLaengsschnittLauncher = new GipsLaengsschnittLauncher(match.Id, tsl, Daten, Netz, viewerManager);
                    laengsschnitt.CreateLSForExport(aLaengsschnittLauncher);
                    laengsschnittBackupFiles.Add(laengsschnitt.DwgPath.Replace(".dwg", ".bak"));
                }
            }
            
            try
            {
                laengsschnittBackupFiles.ForEach(File.Delete);
            }
            catch (Exception)
            {
                Log.Message(Properties.Resources.GipsProjekt_LaengsschnittExport_KonnteBackupDateiNichtLoeschen);
            }
            return true;
        }
        public GipsLaengsschnitt LaengsSchnitt => laengsSchnitt;

        #endregion

        #region Save Project

        private bool CheckDrawingForOpening()
        {
            return true;
        }

        private Drawing GetActiveDrawing()
        {
            if (Netz != null)
            {
                if (Netz.IsActiveDocument())
                {
                    return Netz;
                }

                if (LaengsSchnitt != null && LaengsSchnitt.IsActiveDocument())
                {
                    return LaengsSchnitt;
                }
            }
            else if (LaengsSchnitt != null && LaengsSchnitt.IsActiveDocument())
            {
                return LaengsSchnitt;
            }
            
            return null;
        }

        /// <summary>
        /// Save database and map 
        /// </summary>
        public void Save()
        {
            try
            {
                if (Netz != null && Netz.Kennung != null)
                    Daten.GipsKennung = Netz.Kennung.KennungNeu;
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
                Log.Message(ex);
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
        }

        #endregion

        #region With AutoCad

        /// <summary>
        /// Speichert alle elemente unter einem neuen Namen
        /// </summary>
        public void SaveAs()
        {
            GipsManager.Manager.TimerFehler.Stop();

            if (saveFileDialog == null)
            {
                saveFileDialog = new SaveFileDialog();
            }
            string ext = "idbm";
            saveFileDialog.DefaultExt = ext;
            saveFileDialog.Filter = $@"{Properties.Resources.EvdaniaDatenbanken} (*.{ext})|*.{ext}|{Properties.Resources.AlleDateien} (*.*)|*.*";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.FileName = saveFileDialog.FileName = $"{Daten.ModelDatabase.Basename.Substring(0, Daten.ModelDatabase.Basename.Length - ext.Length - 1)}_{Properties.Resources.Kopie}.{ext}";
            saveFileDialog.Title = Properties.Resources.GipsProjektSpeichernUnter;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName;
                if (new System.IO.FileInfo(fileName).FullName == new System.IO.FileInfo(Daten.ModelDatabaseName).FullName)
                {
                    Save();
                    return;
                }

                try
                {
                    if (Daten != null)
                    {
                        GipsManager.Manager.TimerFehler.Stop();
                        Daten.CloseModelDatabase();
                        Daten.ReleaseDatabaseLock();
                        Daten.SetAllCreated();
                        Daten.CreateModelDatabase(fileName, "");
                        Daten.SetDatabaseLock();
                        EditorManager.Manager.SaveDB();
                        
                        GipsManager.Manager.UpdateLastUsedFiles(fileName);
                        GipsManager.Manager.SetLastFiles();
                        GipsManager.Manager.TimerFehler.Start();
                    }
                    if (Netz!= null)
                    {
                        Netz.SaveAs();
                    }
                }
                catch (Exception ex)
                {
                    Log.Message(ex);
                    Log.Message("bei Objekt: " + fileName);
                    MessageBox.Show("Eine Exception ist aufgetreten, s. Logfile.");
                }

                if (Versions.IsBRX)
                {
                    if (Versions.GetBcVersion() >= EBcVersion.V21)
                    {
                        Application.SetSystemVariable("NAVVCUBEDISPLAY", 0);
                    }
                }
            }
            GipsManager.Manager.TimerFehler.Start();
        }

        #endregion

        #region Object Dialog

        public void Objectdialog()
        {
            Objectdialog(Gips7Classes.undefined);
        }

        private bool CheckObjectDialogGipsLightLimitation(BusinessEntity ent)
        {
            if (!(ent is EvdaniaObjektDO))
                return true;
            if (LizenzManager.Instance.IsGipsAdvanced)
                return true;
            return !(ent is IsyAbwassertechnischeAnlageDO);
        }

        /// <summary>
        /// Display object dialog for selected object
        /// </summary>
        public void Objectdialog(Gips7Classes gipsObjektklasse)
        {
            Drawing currentDrawing = GetActiveDrawing();

            if (currentDrawing != null && currentDrawing.GetDocument() != Drawing.MdiActiveDocument)
            {
                Drawing.MdiActiveDocument = currentDrawing.GetDocument();
            }

            if (currentDrawing != null)
            {
                int selectedId = -1;
                string selectedObjectName = "";
                try
                {
                    byte dialogType;
                    if (currentDrawing.GetObjectByUser(gipsObjektklasse, out selectedObjectName, out selectedId, out dialogType, ""))
                    {
                        BusinessEntity ent = null;
                        if (selectedId != -1)
                        {
                            ent = Daten.GetById<BusinessEntity>(selectedId);
                        }
                        else
                        {
                            // Zugriff über Id scheitert bei Rohr und Knoten, da die Id selbst vergeben wird
                            ent = Daten.GetByName<EvdaniaObjektDO>(selectedObjectName);
                        }
                        if (!CheckObjectDialogGipsLightLimitation(ent))
                        {
                            MessageBox.Show(Properties.Resources.BefehlNVInGipsLight);
                            return;
                        }
                        if (ent != null)
                        {
                            Netz.LoadSymbolNames();
                            var dlg = ent.ShowDialog() as IFrmObjektDialog;
                            if (ent is EvdaniaObjektDO && 
                                (ent as EvdaniaObjektDO).GipsNo == 5 && 
                                dialogType == 3 && 
                                dlg != null && 
                                dlg.MainTab != null)
                            {
                                dlg.MainTab.SelectedIndex = 2;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Message(ex);
                    Log.Message("bei Objekt: " + ObjektTypDisplayName(gipsObjektklasse) + " " + selectedObjectName + " Id:" + selectedId);
                    MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
                }
            }
        }

        public void Objectdialog(EFlaechentyp typ)
        {
            Drawing currentDrawing = GetActiveDrawing();

            if (currentDrawing != null)
            {
                int selectedId = -1;
                string selectedObjectName = "";
                byte dialogType = 0;
                try
                {
                    Drawing.MdiActiveDocument.Editor.WriteMessage("\n" + Properties.Resources.Xauswaehlen, 
                        EinzelFlaechenManager.DisplayName(typ));

                    if (currentDrawing.GetObjectByUser(Gips7Classes.FlaecheDO, out selectedObjectName, out selectedId, out dialogType, EinzelFlaechenManager.LayerName(typ)))
                    {
                        FlaecheDO flaeche = null;
                        if (selectedId != -1)
                        {
                            flaeche = Daten.GetById<BusinessEntity>(selectedId) as FlaecheDO;
                        }
                        if (flaeche != null)
                        {
                            flaeche.ShowDialog();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Message(ex);
                    Log.Message("bei Objekt: " + EinzelFlaechenManager.DisplayName(typ) + " " + selectedObjectName + " Id:" + selectedId);
                    MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
                }
            }
        }

        #endregion

        #region Update freien Dialog
        
        private string CreateUniqueName(EvdaniaObjektDO newObject)
        {
            string prefix;
            if (newObject is KanteDO)
            {
                prefix = CreateUniqueNameKantenDO(newObject as KanteDO);
            }
            else if (newObject is FlurstueckDO)
            {
                prefix = CreateUniqueNameFlaecheAgg(newObject as FlurstueckDO);
            }
            else
            {
                prefix = CreateUniqueKnotenAndOthersName(newObject);
            }
            return prefix;
        }

        /// <summary>
        /// Erstellt einen eindeutigen Namen für Pauschal- und andere Flurstuecksflächen. Für Einzelflächen <see cref="EinzelFlaechenManager.CreateUniqueEinzelflaechenName"/>. 
        /// </summary>
        /// <param name="newObject"></param>
        /// <returns></returns>
        private string CreateUniqueNameFlaecheAgg(FlurstueckDO newObject)
        {
            var prefix = "F";
            if (newObject.Typ == EFlurstueckTyp.Einzelflaechen)
                prefix = "FFL";
            else if (newObject.Typ == EFlurstueckTyp.Befestigungsgrad)
                prefix = "FBG";

            String name = prefix + "_" + Daten.GetList(newObject.GetType().Name).Count;
            int zaehler = 0;
            while (Daten.GetByName<FlurstueckDO>(name) != null && zaehler <= 100000)
            {
                name = prefix + "_" + (Daten.GetList(newObject.GetType().Name).Count + zaehler++);
            }
            const string abcdefg = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            for (int buchstabe = 0; Daten.GetByName<FlurstueckDO>(name) != null && buchstabe < abcdefg.Length; buchstabe++)
            {
                zaehler = 0;
                while (Daten.GetByName<FlurstueckDO>(name) != null && zaehler <= 1000000)
                    name = prefix + "_" + abcdefg[buchstabe] + (zaehler++);
            }

            return name;
        }

/// <summary>
        /// Erstellt einen eindeutigen Namen aus den Refs des DO. 
        /// </summary>
        /// <param name="newObject"></param>
        /// <returns></returns>
        private string CreateUniqueNameKantenDO(KanteDO newObject)
        {
            const string V = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // oberer Schacht hat Vorrang bei der Bildung des Namens
            string name = newObject.SchachtObenRef != null ? newObject.SchachtObenRef.Name : "";

            string prefixByType=""; // typreferenz default rohr
            if (newObject.GetType() != typeof(RohrDO))
                prefixByType = GetKantenNamePrefix(newObject);

            string prefix = prefixByType + name;

            if (String.IsNullOrWhiteSpace(prefix))
                prefix = Properties.Resources.NameNeuesObjekt;
            string result = prefix;
            int buchstabe = 0;
            while (CheckNameIsDuplicateWithinKanten(result))
            {
                if (name == Properties.Resources.NameNeuesObjekt)
                {
                    result = prefix + buchstabe;
                }
                else
                {
                    if (buchstabe < V.Length)
                    {
                        result = prefix + V[buchstabe];
                    }
                    else
                    {
                        result = prefix + buchstabe;
                    }
                }
                buchstabe++;
            }
            return result;
        }

        private bool CheckNameIsDuplicateWithinKanten(string name)
        {
            return Daten.GetByName<KanteDO>(name) != null;
        }

        private string CreateUniqueKnotenAndOthersName(EvdaniaObjektDO newObject)
        {
            return GetPrefixForOtherElements(newObject) + Daten.GetList(newObject.GetType().Name).Count + NewObjectSuffix;
        }

        /// <summary>
        /// Liefert das Namenspräfix für eine Kante
        /// </summary>
        /// <param name="kante"></param>
        private string GetKantenNamePrefix(KanteDO kante)
        {
            if (kante is SchieberDO)
            {
                return "SCH_";
            }
            return kante.GetDisplayName().Substring(0, 1) + "_";
        }

        private string GetPrefixForOtherElements(EvdaniaObjektDO newObject)
        {
            if (newObject is SpeicherschachtDO)
                return "SP";
            return newObject.GetDisplayName().Substring(0, 1);
        }

        #endregion Update freien Dialog

        /// <summary>
        /// Erzeugt bei bestimmten Objekten Default- bzw. aktuell verwendete Werte im gewünschten Objekt
        /// </summary>
        /// <param name="gipsObjektklasse"></param>
        /// <returns></returns>
        private EvdaniaObjektDO ObjectMitVorbelegung(Gips7Classes gipsObjektklasse)
        {
            EvdaniaObjektDO ret;
            if (gipsObjektklasse == Gips7Classes.SchaechteUebergreifendeDaten || gipsObjektklasse == Gips7Classes.RohrDO)
            {
                ret = null;
            }
            else if (Daten.GipsLastObjects.TryGetValue(gipsObjektklasse, out var lastObject))
            {
                ret = lastObject.CopyRaw(gipsObjektklasse.ToString()) as EvdaniaObjektDO;
                if (ret is IsyAbwassertechnischeAnlageDO abwassertechnischeAnlageDO0)
                {
                    abwassertechnischeAnlageDO0.Geometriedaten = new IsyGeometriedaten();
                    if (ret is IsyLeitungDO isyPipeDO)
                    {
                        isyPipeDO.ResetAnschlussdaten();
                        isyPipeDO.Laenge = null;
                        isyPipeDO.SohlhoeheAblauf = null;
                        isyPipeDO.SohlhoeheZulauf = null;
                    }
                }
            }
            else
            {
                ret = ExtranSystem.CreateEntityRaw(gipsObjektklasse.ToString()) as EvdaniaObjektDO;
                ret.EvdaniaSystem = Daten;
            }
            if (ret != null)
                ret.Redraw = false;
            if (ret is IProjectableGeometry)
                ret.GetType().GetProperty("Geometry")?.SetValue(ret, null);

            return ret;
        }

        /// <summary>
        /// Create a new Object and open the dialog. 
        /// </summary>
        /// <param name="gipsObjektklasse"></param>
        /// <param name="objekt"></param>
        public EvdaniaObjektDO NewObject(Gips7Classes gipsObjektklasse, EvdaniaObjektDO objekt = null)
        {
            EvdaniaObjektDO newObject = null;
            try
            {
                if (objekt != null)
                {
                    newObject = objekt;
                }
                else
                {
                    newObject = ObjectMitVorbelegung(gipsObjektklasse);
                }

                if (newObject == null)
                {
                    return null;
                }
                Netz.ListIgnoredObjects.Add(newObject);

                if ((newObject is FlurstueckDO || newObject is PauschalflaecheDO) &&
                    GipsEinstellungen.Settings.Einstellungsdialog.CreatePolylineOnNewFlaeche)
                {
                    NewAreaObjectDrawnByUser(newObject);
                }
                else if (!NewObjectPreselectionByUser(newObject))
                {
                    bool abbrechen = new Selection(Netz).Abbrechen();
                    if (abbrechen)
                    {
                        return null;
                    }
                }

                Netz.LoadSymbolNames();

                // das neue Objekte in die Liste bzw. den Baum hängen
                Daten.AddNew(newObject);

                // tw Abscheider & Flotationsanlage
                if (newObject is IsyAbwassertechnischeAnlageDO abwassertechnischeAnlageDO)
                {
                    abwassertechnischeAnlageDO.SetGeometry();
                }

                if (gipsObjektklasse != Gips7Classes.NotizDO)
                {
                    newObject.Name = CreateUniqueName(newObject);
                }
               
                // Standardkonfiguration zuweisen
                GipsObjectConfigurationDO standardGipsObjectConfigurationDO = ObjectConfigManager.GetStandardConfig(newObject) as GipsObjectConfigurationDO;
                if (standardGipsObjectConfigurationDO != null)
                {
                    (newObject as IGipsObjectExt).GipsObjectExt_ConfigurationObj =
                        standardGipsObjectConfigurationDO;
                }
                    newObject.IsCopy = true;

                // Höhen und DEM
                if (newObject is KnotenDO && GipsManager.Manager.HoehenmodellManager != null &&
                    GipsManager.Manager.HoehenmodellManager.IsDEMLoaded())
                {
                    var knotenObject = newObject as KnotenDO;
                    var geoDEM = GipsManager.Manager.HoehenmodellManager.Hoehenmodell.GetHoehe(knotenObject.XKoordinate.Value, knotenObject.YKoordinate.Value);
                    if (geoDEM.HasValue)
                    {
                        if (GipsEinstellungen.Settings.Einstellungsdialog.GHausDEM)
                        {
                            knotenObject.Gelaendehoehe = geoDEM.Value;
                        }
                        if (GipsEinstellungen.Settings.Einstellungsdialog.DHausDEM && knotenObject is SchachtDO)
                        {
                            ((SchachtDO)knotenObject).Deckelhoehe = geoDEM.Value;
                        }
                    }
                }

                // Pauschalfläche muss am Anfang gezeichnet werden, um Dialog für die Dateneingabe neu zeichnen zu können
                if (newObject is PauschalflaecheDO)
                {
                    Netz.CreateNewMapElement(newObject, true);
                    newObject.Accept(); // => sonst keine ObjektExtId
                    Netz.ListIgnoredObjects.Remove(newObject);
                    GipsManager.Manager.AddJustCreatedObject(newObject);
                }
                newObject.ShowDialog();
           }
            catch (PolylineJigCancelException)
            {
                // etwa wenn im PolylineJig die Zeichnung geschlossen wurde, nicht als Exception melden.
            }
            catch (PolylineNotClosedException ex)
            {
                Log.Message(ex);
                MessageBox.Show(Properties.Resources.GipsProjekt_NewObjectFlaechentyp_PolylineNotClosed, "GIPS");
            }
            catch (PolylineCheckerException ex)
            {
                Log.Message(ex);
                MessageBox.Show(ex.Message, "GIPS");
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                if (newObject != null && Netz.ListIgnoredObjects.Contains(newObject))
                {
                    Netz.ListIgnoredObjects.Remove(newObject);
                }
            }
            return newObject;
        }

        public void NewObject(EFlaechentyp typ)
        {
            try
            {
                Drawing.MdiActiveDocument = Netz.GetDocument();
                //Extran-Object wird erzeugt und einem Polylineobjekt zugeordnet. nachher wird Fläche erst in die DB eingetragen
                //damit falls die Obejkterzeugung fehlschlägt keine Fläche ohne Polylienobjekt eingetragen wird.
                FlaecheDO newObject = new FlaecheDO();

                if (!GipsEinstellungen.Settings.Einstellungsdialog.CreatePolylineOnNewFlaeche)
                {
                    NewObjectPreselectionByUser(newObject);
                }
                else
                {
                    NewAreaObjectDrawnByUser(newObject);
                }

                using (Netz.GetDocument().LockDocument())
                {
                    newObject.Kommentar = EinzelFlaechenManager.DisplayName(typ);
                    newObject.GipsFlaechentyp = typ;
                    newObject.SetFlaechentypByGips();
                    newObject.Neigungsklasse = ENeigungsklasse.Gross;
                    EinzelFlaechenManager.SetFlaechenName(newObject, true);
                    Daten.AddNew(newObject);
                }
                newObject.ShowDialog();
            }
            catch (PolylineJigCancelException)
            {
                ;
            }
            catch (PolylineNotClosedException ex)
            {
                Log.Message(ex);
                MessageBox.Show(Properties.Resources.GipsProjekt_NewObjectFlaechentyp_PolylineNotClosed, "GIPS");
            }
            catch (PolylineCheckerException ex)
            {
                Log.Message(ex);
                MessageBox.Show(ex.Message, "GIPS");
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
        }

        public void NewObject(EFlurstueckTyp typ)
        {
            FlurstueckDO newObject = new FlurstueckDO { Typ = typ };
            NewObject(Gips7Classes.FlurstueckDO, newObject);
            newObject.ReInitTeilflaechen();
        }

        /// <summary>
        /// Create a new Object of elementtype einzugsfläche and open dialog.
        /// </summary>
        public void NewObject(EGipsEinzugsflaechenTyp typ)
        {
            try
            {
                Drawing.MdiActiveDocument = Netz.GetDocument();

                GipsEinzugsflaecheDO newObject = new GipsEinzugsflaecheDO();
                switch (typ)
                {
                    case EGipsEinzugsflaechenTyp.TreatmentFacility:
                        newObject.IsTwEinzugsflaeche = true;
                        break;
                    case EGipsEinzugsflaechenTyp.Section:
                        newObject.IsHaltungsflaeche = true;
                        break;
                    case EGipsEinzugsflaechenTyp.CatchmentArea:
                        newObject.IsEinzugsflaeche = true;
                        break;
                }
                if (!GipsEinstellungen.Settings.Einstellungsdialog.CreatePolylineOnNewFlaeche)
                {
                    NewObjectPreselectionByUser(newObject);
                }
                else
                {
                    try
                    {
                        NewAreaObjectDrawnByUser(newObject);
                    }
                    catch (PolylineJigCancelException)
                    {
                        return;
                    }
                }

                if (!newObject.Handle.HasValue)
                    // weder NewAreaObjectDrawnByUser oder NewObjectPreselectionByUser benutzt haben newObject.Handle gesetzt
                    return;

                using (Netz.GetDocument().LockDocument())
                {
                    newObject.EvdaniaSystem = Daten;
                    newObject.Kommentar = EinzugsflaechenManager.DisplayName(typ);
                    newObject.SetTyp(typ);

                    newObject.Name = newObject.Handle.HasValue ? newObject.Handle.Value.ToString() : CreateUniqueName(newObject);
                    if (Daten.CheckUniqueHandle<GipsEinzugsflaecheDO>(newObject.Handle) > 0 || Daten.CheckUniqueHandle<FlaecheDO>(newObject.Handle) > 0)
                    {
                        MessageBox.Show(Properties.Resources.PolylinieWirdVerwendet);
                        return;
                    }
                        
                    if (newObject.LayerRef == null)
                    {
                        newObject.Validate();
                    }
                    if (newObject.LayerRef == null)
                    {
                        string originalcontent = newObject.Layer;

                        // NewObject wird nur aufgerufen, wenn die Fläche neu von der Karte bestimmt wird, daher ist es
                        // niemals sinnvoll den alten Layer anzusetzen!!!
                        newObject.Layer = EinzugsflaechenManager.GetStandardLayer(typ);
                        // sonst den Layer der Polylinie als Gips-Layer anlegen und verwenden
                        if (MessageBox.Show(originalcontent +": " + Properties.Resources.StandardlayerVerwendenFrage + " (" + newObject.Layer + " )", "GIPS", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            EinzugsflaechenManager.CreateGipsLayer(originalcontent);
                            newObject.Layer = originalcontent;
                        }
                    }

                    //Hydr.Haltung muss gesetzt werden. --Bezeichnung und Layer muss mit der Einzugsfläche übereinstimmen
                    String contextMessage = "";
                    if (!newObject.CheckHaltung(newObject.Haltung, ref contextMessage))
                    {
                        MessageBox.Show(contextMessage); 
                    }
                    Daten.AddNew(newObject);
                    newObject.Validate();
                }
                newObject.ShowDialog();
            }
            catch (PolylineNotClosedException ex)
            {
                Log.Message(ex);
                MessageBox.Show(Properties.Resources.GipsProjekt_NewObjectFlaechentyp_PolylineNotClosed, "GIPS");
            }
            catch (PolylineCheckerException ex)
            {
                Log.Message(ex);
                MessageBox.Show(ex.Message, "GIPS");
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }

        }

        public void NewSchachtMitAbstand<T>() where T : KnotenDO, new()
        {
            Selection selection = new Selection(netz);
            KnotenDO selectedSchacht = selection.GetKnotenByUser(Properties.Resources.GipsProjectNewSchachtMitAbstandBitteSchachtAuswaehlen);
            if(selectedSchacht == null)
            {
                MessageBox.Show(Properties.Resources.GipsProjectNewSchachtMitAbstandKeinSchachtGewaehlt);
                return;
            }
            Document doc = Drawing.MdiActiveDocument;
            PromptDoubleOptions promptDoubleOptions = 
                new PromptDoubleOptions(string.Format(Properties.Resources.GipsProjectNewSchachtMitAbstandBitteEntfernungEingeben, BusinessEntity.GetDisplayName<T>()))
                    {AllowZero = false, AllowNegative = false};
            PromptDoubleResult promptDoubleResult = doc.Editor.GetDouble(promptDoubleOptions);
            if(promptDoubleResult.Status != PromptStatus.OK)
            {
                return;
            }
            double distanceToNewSchacht = promptDoubleResult.Value;
            Point2d schachtMittelpunkt = new Point2d(selectedSchacht.XKoordinate.Value, selectedSchacht.YKoordinate.Value);
            PromptPointOptions promptPointOptions = 
                new PromptPointOptions(Properties.Resources.GipsProjectNewSchachtMitAbstandBitteRichtungWaehlen)
                    {UseBasePoint = true, BasePoint = new Point3d(schachtMittelpunkt.X, schachtMittelpunkt.Y, 0)};
            PromptPointResult promptPointResult = doc.Editor.GetPoint(promptPointOptions);
            if(promptPointResult.Status != PromptStatus.OK)
            {
                return;
            }
            Vector2d direction = schachtMittelpunkt.GetVectorTo(new Point2d(promptPointResult.Value.X, promptPointResult.Value.Y));
            direction = direction.DivideBy(direction.Length);
            direction = direction.MultiplyBy(distanceToNewSchacht);
            Point2d newSchachtMittelpunkt = schachtMittelpunkt.TransformBy(Matrix2d.Displacement(direction));

            KnotenDO newSchacht = selectedSchacht.CopyRaw(typeof(T).ToString()) as KnotenDO;
            if (newSchacht == null)
                return;
            newSchacht.XKoordinate = newSchachtMittelpunkt.X;
            newSchacht.YKoordinate = newSchachtMittelpunkt.Y;
            Daten.AddNew(newSchacht);            
            newSchacht.Name = CreateUniqueKnotenAndOthersName(newSchacht);
            Netz.UpdateEntity(newSchacht);
            GipsManager.Manager.ShowModeless = true;
            newSchacht.ShowDialog();
        }

        /// <summary>
        /// Create a new Object of element type fläche and open dialog.
        /// </summary>
        public void NewAreaObjectDrawnByUser(EvdaniaObjektDO obj)
        {
            if (!(obj is IFlaeche flaeche))
            {
                return;
            }
            SelectionFlaeche selection = new SelectionFlaeche(Netz);
            Autodesk.AutoCAD.DatabaseServices.ObjectId outId = ObjectId.Null;
            {
                outId = PolylineJig.RunPolylineJig(true);
                if (outId.IsNull)
                {
                    if (obj is PauschalflaecheDO)
                        return;
                    throw new PolylineJigCancelException();
                }
            }

            double befestigung = 0;

            GipsEinzugsflaecheDO einzugsflaecheDO = obj as GipsEinzugsflaecheDO;
            if (einzugsflaecheDO != null)
            {
                var einzugsflaechenLayer = einzugsflaecheDO.IsHaltungsflaeche
                    ? "GIPS_HALTUNGSFLAECHE"
                    : (einzugsflaecheDO.IsTwEinzugsflaeche ? "GIPS_EINZUGSFLAECHE_TW" : "GIPS_EINZUGSFLAECHE");
                string message;
                outId = selection.CheckCorrectUeberlappungenPolyline(einzugsflaechenLayer, ref befestigung, out message, outId);
                befestigung /= 10000d;
                if (outId.IsNull)
                {
                    if (string.IsNullOrEmpty(message))
                        throw new PolylineCheckerException();
                    else
                        throw new PolylineCheckerException(message); 
                }
            }
            else
            {
                befestigung = (double)Evdania.Acad.DBTools.QueryAcadEntityProperty(outId, outId.Database, "Area") / 10000d;//in m2
            }


            // alle werte sind im Polyline neu auszurechnen, 
            // 1. weil der Benutzer die Polyline manipuliert haben könnte
            // oder  2. weil bereits für Flächen der PolyEditparameter aktiv war
            // siehe angabe für method: PolylineChecker
            List<PointF> points = new List<PointF>();
            double polyEditParameter;
            long? polyfucHandle;
            bool closedPolyline;
            string gipsflachenlayer;
            NetTopologySuite.Geometries.MultiPolygon geometry;
            PolylineChecker.PolylineInfo(outId, out points, out polyEditParameter, out polyfucHandle, out closedPolyline, out gipsflachenlayer, out geometry);
            if (!closedPolyline) 
            {
                throw new PolylineNotClosedException(); 
            }

            if (!PolylineChecker.CheckPolyline(Netz.GetDocument(), outId))
            {
                throw new PolylineCheckerException();
            }

            if(outId.IsValid)
            {
                flaeche.Handle = outId.Handle.Value;
                // Flurstuecke haben keine eigene Fläche
                if (!(obj is FlurstueckDO))
                {
                    flaeche.Groesse = befestigung;
                }
                flaeche.Geometry = geometry;
                FlaecheDO flaecheDO = flaeche as FlaecheDO;
                if (flaecheDO != null)
                {
                    flaecheDO.IstPolygonalflaeche = true;
                }

                if (einzugsflaecheDO != null)
                {
                    einzugsflaecheDO.Layer = gipsflachenlayer;
                    einzugsflaecheDO.HaltungRef = selection.GetHaltungByUser("", true);
                }
            }

            if (flaeche is FlaecheDO || flaeche is FlurstueckDO)
            {
                flaeche.HaltungRef = selection.GetHaltungByUser("", true);
            }
        }

        /// <summary>
        /// Benutzereingabe Koordinate in PunctualGeom schreiben
        /// </summary>
        /// <param name="punctualGeometry"></param>
        /// <param name="selection"></param>
        /// <returns>true, wenn der Benutzer eine Koordinate eingegeben hat</returns>
        private bool GetKoordinateByUser(IPunctualGeometry punctualGeometry, Selection selection)
        {
            punctualGeometry.XKoordinate = punctualGeometry.YKoordinate = null;
            double? x = null, y = null;
            if (selection.GetKoordinateByUser(ref x, ref y, ""))
            {
                punctualGeometry.XKoordinate = x;
                punctualGeometry.YKoordinate = y;
                return true;
            }
            return false;
        }

        public bool NewObjectPreselectionByUser(EvdaniaObjektDO ent)
        {
            bool ret = true;
            ResourceSwitcher.Use(() =>
            {
               SelectionFlaeche selection = new SelectionFlaeche(Netz);

                Gips7Classes? gipsObjektklasseNullable = GipsObjekttyp.ToGips7Classes(ent.GipsNo);
                if (!gipsObjektklasseNullable.HasValue)
                {
                    throw new Exception(Properties.Resources.FehlendeGipsNoBeiTyp + " " + ent.GetType().ToString());
                }
                switch (gipsObjektklasseNullable.Value)
                {
                    case Gips7Classes.SchachtDO:
                    case Gips7Classes.AuslassDO:
                    case Gips7Classes.SpeicherschachtDO:
                    case Gips7Classes.VersickerungselementDO:
                        {
                            IPunctualGeometry punctualGeometry = ent as IPunctualGeometry;
                            if (punctualGeometry != null)
                            {
                                ret = GetKoordinateByUser(punctualGeometry, selection);
                            }
                        }
                        break;
                    case Gips7Classes.BauwerksKnoten:
                        {
                            BauwerkDO bauwerk = ent as BauwerkDO;
                            if (bauwerk != null)
                            {
                                ret = GetKoordinateByUser(bauwerk, selection);
                            }
                        }
                        break;
                    case Gips7Classes.Pruefbauwerk:
                    case Gips7Classes.RohrDO:
                    case Gips7Classes.SonstigeKante:
                    case Gips7Classes.PumpeDO:
                    case Gips7Classes.SchieberDO:
                    case Gips7Classes.Becken:
                        if (ent is KanteDO)
                        {
                            KanteDO kante = ent as KanteDO;
                            kante.SchachtObenRef = selection.GetKnotenByUser(Properties.Resources.BitteOberesSchachtelementWaehlen);
                            kante.SchachtUntenRef = selection.GetKnotenByUser(Properties.Resources.BitteUnteresSchachtelementWaehlen);

                            if (ent is RohrDO && kante.SchachtObenRef != null && kante.SchachtUntenRef != null)
                            {
                                (ent as RohrDO).SetSohlhoeheLaenge();
                                if (kante.SchachtObenRef != null && !kante.SchachtObenRef.Sohlhoehe0.HasValue)
                                {
                                    (ent as RohrDO).SohlhoeheOben = 0;
                                }
                                if (kante.SchachtUntenRef != null && !kante.SchachtUntenRef.Sohlhoehe0.HasValue)
                                {
                                    (ent as RohrDO).SohlhoeheUnten = 0;
                                }
                            }
                        }
                        break;
                    case Gips7Classes.FlaecheDO:
                    case Gips7Classes.PauschalflaecheDO:
                    case Gips7Classes.FlurstueckDO:
                        IFlaeche p = ent as IFlaeche;
                        if (p != null)
                        {
                            double outBefestigung;
                            ObjectId outId = ObjectId.Null;
                            string layer = null;
                            GipsEinzugsflaecheDO einzugsflaecheDO = ent as GipsEinzugsflaecheDO;
                            if (einzugsflaecheDO != null)
                            {
                                if (einzugsflaecheDO.IsHaltungsflaeche)
                                {
                                    outId = selection.GetPolylineByUserOnLayer("GIPS_HALTUNGSFLAECHE", out outBefestigung, out layer);
                                }
                                else if (einzugsflaecheDO.IsTwEinzugsflaeche)
                                {
                                    outId = selection.GetPolylineByUserOnLayer("GIPS_EINZUGSFLAECHE_TW", out outBefestigung, out layer);
                                }
                                else
                                {
                                    outId = selection.GetPolylineByUserOnLayer("GIPS_EINZUGSFLAECHE", out outBefestigung, out layer);
                                }
                            }
                            else
                            {
                                outId = selection.GetFreePolylineByUserSelection(selection, out outBefestigung, true);
                            }

                            if (outId == ObjectId.Null)
                            {
                                if (!String.IsNullOrEmpty(layer))
                                {
                                    MessageBox.Show(layer + "\n" + Properties.Resources.AktionWirdAbgebrochen, "GIPS");
                                    return;
                                }
                            }

                            // alle werte sind im Polyline neu auszurechnen, 
                            // 1. weil der Benutzer die Polyline manipuliert haben könnte
                            // oder  2. weil bereits für Flächen der PolyEditparameter aktiv war
                            // siehe angabe für method: PolylineChecker
                            List<PointF> points;
                            double polyEditParameter;
                            long? polyfucHandle;
                            bool closedPolyline;
                            string gipsFlaechenlayer;
                            NetTopologySuite.Geometries.MultiPolygon geometry;
                            if (PolylineChecker.PolylineInfo(outId, out points, out polyEditParameter, out polyfucHandle, out closedPolyline, out gipsFlaechenlayer, out geometry))
                            {
                                if (!closedPolyline)
                                {
                                    throw new PolylineNotClosedException();
                                }
                                if (!PolylineChecker.CheckPolyline(Netz.GetDocument(), outId))
                                {
                                    throw new PolylineCheckerException();
                                }
                            }
                            else
                            {
                                throw new PolylineCheckerException(Properties.Resources.PolylineCheckerExceptionMitMPolygon);
                            }

                            if (outId.IsValid)
                            {
                                if (Daten.CheckUniqueHandle<PauschalflaecheDO>(outId.Handle.Value) > 0 ||
                                    Daten.CheckUniqueHandle<GipsEinzugsflaecheDO>(outId.Handle.Value) > 0 ||
                                    Daten.CheckUniqueHandle<FlaecheDO>(outId.Handle.Value) > 0)
                                {
                                    MessageBox.Show(
                                        Properties.Resources.DoppelteVerwendungVonPolylinie + " ( " +
                                        ObjektName(Daten.GetObjectByHandle<IGipsObjectExt>(outId.Handle.Value) as EvdaniaObjektDO) + ")",
                                        "GIPS");
                                }

                                p.Handle = outId.Handle.Value;

                                if (!(ent is FlurstueckDO))
                                {
                                    p.Groesse = outBefestigung / 10000;
                                }

                                p.Geometry = geometry;

                                if (ent is FlaecheDO)
                                {
                                    ((FlaecheDO)ent).IstPolygonalflaeche = true;

                                }

                                GipsEinzugsflaecheDO gipsEinzugsflaecheDO = ent as GipsEinzugsflaecheDO;
                                if (gipsEinzugsflaecheDO != null)
                                {

                                    gipsEinzugsflaecheDO.Layer = layer;
                                }
                            }

                            if ((ent is FlaecheDO || ent is FlurstueckDO))
                            {
                                p.HaltungRef = selection.GetHaltungByUser("", true);
                            }
                        }
                        break;
                    case Gips7Classes.RegenschreiberDO:
                        {
                            RegenschreiberDO regenschreiber = ent as RegenschreiberDO;
                            if (regenschreiber != null)
                            {
                                GetKoordinateByUser(regenschreiber, selection);
                            }
                        }
                        break;
                    case Gips7Classes.EinzeleinleiterDO:
                        {
                            EinzeleinleiterDO einzeleinleiter = ent as EinzeleinleiterDO;
                            if (einzeleinleiter != null)
                            {
                                GetKoordinateByUser(einzeleinleiter, selection);
                                einzeleinleiter.RohrRef = selection.GetHaltungByUser(null);
                            }
                        }
                        break;
                    case Gips7Classes.RegenwasserbehandlungDO:
                        {
                            RegenwasserbehandlungDO reg = ent as RegenwasserbehandlungDO;
                            if (reg != null)
                            {
                                GetKoordinateByUser(reg, selection);
                                reg.HaltungRef = selection.GetHaltungByUser(null);
                            }
                        }
                        break;
                    case Gips7Classes.AussengebietDO:
                        {
                            AussengebietDO ausgebiet = ent as AussengebietDO;
                            if (ausgebiet != null)
                            {
                                KnotenDO schacht = null;
                                do
                                {
                                    schacht =
                                        selection.GetKnotenByUser(Properties.Resources
                                            .BitteEinSchachtelementWaehlen);
                                } while (schacht != null &&
                                         !(schacht is SchachtDO || schacht is SpeicherschachtDO ||
                                           schacht is AuslassDO));
                                ausgebiet.SchachtRef = schacht;
                            }
                        }
                        break;
                    case Gips7Classes.NotizDO:
                        {
                            NotizDO notiz = ent as NotizDO;
                            if (GetKoordinateByUser(notiz, selection))
                            {
                                var xKoordinate = notiz.XKoordinate;
                                var yKoordinate = notiz.YKoordinate;
                                var element = selection.GetObjectsByUser<EvdaniaObjektDO>(
                                  immediateReturn: true);
                                if (element?.Count > 0)
                                {
                                    notiz.ElementRef = element[0] as EvdaniaObjektDO;
                                }

                                notiz.XKoordinate = xKoordinate;
                                notiz.YKoordinate = yKoordinate;
                            }
                        }
                        break;
                    case Gips7Classes.IsyStammHaltung:
                        {
                            if (!(ent is IsyStammKanteTypeDO stammHaltung))
                            {
                                break;
                            }
                            stammHaltung.KnotenZulaufRef = selection.GetIsyKnotenByUser();
                            stammHaltung.KnotenAblaufRef = selection.GetIsyKnotenByUser();
                            stammHaltung.SetStandardValues();
                        }
                        break;
                    case Gips7Classes.IsyKnotenOehr:
                        {
                            break;
                        }
                    case Gips7Classes.IsyStammKnoten:
                    case Gips7Classes.IsyStammSchacht:
                        {
                            IsyStammKnotenTypeDO isyKnoten = ent as IsyStammKnotenTypeDO;
                            if (isyKnoten != null)
                            {
                                double? xCoord = null;
                                double? yCoord = null;
                                double? z;
                                z = null;
                                if (selection.GetKoordinateByUser(ref xCoord, ref yCoord, ref z, ""))
                                {
                                    isyKnoten.SetCoordinates(xCoord, yCoord, Math.Abs(z.Value) > 0.0001 ? z : null);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        break;

                    case Gips7Classes.IsyLeitungDO:
                    case Gips7Classes.IsyKante:
                        {
                            IsyLeitungDO aIsyLeitung = ent as IsyLeitungDO;
                            if (aIsyLeitung != null)
                            {
                                aIsyLeitung.KnotenZulaufRef = selection.GetIsyKnotenByUser();
                                aIsyLeitung.KnotenAblaufRef = selection.GetIsyKnotenByUser();
                                aIsyLeitung.SetStandardValues();
                            }
                        }
                        break;
                }
            });
            return ret;
        }

        public bool UserChangeGeometry(KanteDO kante)
        {
            bool ret = true;
            Netz.SetFocusToDrawing();
            Selection selection = new Selection(netz);

            LineString lineString = kante.Geometry;
            if (kante.SchachtObenRef == null || kante.SchachtUntenRef == null)
            {
                return false;
            }
            if (!kante.SchachtObenRef.XKoordinate.HasValue ||
                !kante.SchachtObenRef.YKoordinate.HasValue ||
                !kante.SchachtUntenRef.XKoordinate.HasValue ||
                !kante.SchachtUntenRef.YKoordinate.HasValue)
            {
                return false;
            }
            var dlgpline = new FrmGeknickterVerlauf();
            var result = Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(dlgpline);
            if (result != DialogResult.OK)
            {
                return false;
            }

            if (dlgpline.Auswahl == FrmGeknickterVerlauf.EAuswahl.GeometrieLoeschen)
            {
                kante.Geometry = null;
                kante.UpdateGeometry();
                if (kante is RohrDO)
                {
                    if ((kante as RohrDO).BerechneteLaenge.HasValue)
                    {
                        (kante as RohrDO).Laenge = (kante as RohrDO).BerechneteLaenge.Value;
                    }
                }

                return true;
            }

            Point2d ptSchachtOben = new Point2d(kante.SchachtObenRef.XKoordinate.Value, kante.SchachtObenRef.YKoordinate.Value);
            Point2d ptSchachtUnten = new Point2d(kante.SchachtUntenRef.XKoordinate.Value, kante.SchachtUntenRef.YKoordinate.Value);

            bool outAbbrechen;
            Polyline polyline = selection.GetKantePolyline(ptSchachtOben, ptSchachtUnten, dlgpline.Auswahl, out outAbbrechen);
            if (outAbbrechen) { return false; }
            {
                if (polyline != null)
                {
                    Acad2DotSpatial.SetPolyline(kante, polyline);
                }
            }

            if (lineString != kante.Geometry)
            {
                Netz.UpdateEntity(kante, true);
            }

            return ret;
        }


        public bool UserChangeGeometry(IsyLeitungDO leitung)
        {
            bool ret = true;
            Netz.SetFocusToDrawing();
            Selection selection = new Selection(netz);

            LineString lineString = leitung.Geometry;
            if (leitung.KnotenZulaufRef == null || leitung.KnotenAblaufRef == null)
            {
                return false;
            }
            if (!leitung.KnotenZulaufRef.Rechts.HasValue || !leitung.KnotenZulaufRef.Hoch.HasValue || !leitung.KnotenAblaufRef.Rechts.HasValue || !leitung.KnotenAblaufRef.Hoch.HasValue)
            {
                return false;
            }
            FrmGeknickterVerlauf dlgpline = new FrmGeknickterVerlauf();
            var result = Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(dlgpline);
            if (result != DialogResult.OK)
            {
                return false;
            }

            if (dlgpline.Auswahl == FrmGeknickterVerlauf.EAuswahl.GeometrieLoeschen)
            {
                leitung.Geometry = null;
                return true;
            }
            else
            {
                Point2d ptSchachtOben = new Point2d(leitung.KnotenZulaufRef.Rechts.Value, leitung.KnotenZulaufRef.Hoch.Value);
                Point2d ptSchachtUnten = new Point2d(leitung.KnotenAblaufRef.Rechts.Value, leitung.KnotenAblaufRef.Hoch.Value);

                bool outAbbrechen;

                var geometry =
                    selection.GetLeitungPolyline(ptSchachtOben, ptSchachtUnten, dlgpline.Auswahl, out outAbbrechen);
                if (outAbbrechen)
                {
                    return false;
                }

                if (geometry != leitung.Geometry)
                {
                    leitung.Geometry = geometry;
                }
            }
            Netz.UpdateEntity(leitung, true);

            return ret;
        }

        public void ClearFreistellung()
        {
            short outType;
            int Id;
            string outName;
            if (Netz.IsActiveDocument() && Netz.GetObjectByUser(out outType, out outName, out Id))
            {
                EvdaniaObjektDO modellObjekt = Daten.GetById<EvdaniaObjektDO>(Id);
                if (modellObjekt != null)
                {
                    if (modellObjekt.HasFreistellungen())
                    {
                        modellObjekt.RemoveFreistellungen();
                        Netz.UpdateEntity(modellObjekt);
                    }
                    else
                    {
                        MessageBox.Show(
                            string.Format(Properties.Resources.objectHasNoTextToClear,
                                ToString(modellObjekt)),
                            Properties.Resources.MessageTitle);
                    }
                }

            }
        }

        /// <summary>
        /// Freistellung verschieben
        /// </summary>
        public void MoveFreistellungen()
        {
            Netz.NetzansichtClearSelection();

            if (Netz.IsActiveDocument())
            {
                try
                {
                    Drawing.SelectParams selectParam = new Drawing.SelectParams();
                    if (Netz.GetObjectByUser(selectParam))
                    {
                        ModellObjektDO modellObjekt = null;

                        using (Transaction transObjects = Netz.AcadDatabase.TransactionManager.StartTransaction())
                        {
                            Entity entity = transObjects.GetObject(selectParam.oidMainObject, OpenMode.ForRead, true) as Entity;
                            Entity entityDbObject = transObjects.GetObject(selectParam.oidDbObject, OpenMode.ForRead, true) as Entity;

                            if(entity != null && entityDbObject != null)
                            {
                                Extents3d? extentsDbObject = entityDbObject.Bounds;
                                if(extentsDbObject != null)
                                {
                                    modellObjekt = Daten.GetById<ModellObjektDO>(selectParam.id);
                                    if(modellObjekt != null)
                                    {
                                        Point3d oldFreistellungenPoint = new Point3d((extentsDbObject.Value.MinPoint.X + extentsDbObject.Value.MaxPoint.X) / 2, (extentsDbObject.Value.MinPoint.Y + extentsDbObject.Value.MaxPoint.Y) / 2, 0);
                                        List<ObjectId> lstTextOids = GipsXData.GetTextIds(entity);
                                        if (lstTextOids != null)
                                        {
                                            Vector3d moveVector = new Vector3d();

                                            List<ObjectId> lstOids = GetOidsToMove(Netz.AcadDatabase, modellObjekt, lstTextOids);

                                            if (Netz.DragSelectedObject(oldFreistellungenPoint, lstOids, ref moveVector))
                                            {
                                                List<short> listBeschriftungenNrToExclude = new List<short>();
                                                short? beschriftungsNr = MapLineConfig.GetInfoboxLabelNr((modellObjekt as IGipsObjectExt).GipsObjectExt_ConfigurationObj);
                                                if (beschriftungsNr.HasValue)
                                                    listBeschriftungenNrToExclude.Add(beschriftungsNr.Value);

                                                GipsFreistellungen freistellungenForAssign = GipsFreistellungenGenerator.CreateForUpdate(Netz.AcadDatabase, lstTextOids, modellObjekt, moveVector, listBeschriftungenNrToExclude);
                                                modellObjekt.UpdateFreistellungenBeschriftungsNr(freistellungenForAssign);
                                            }
                                        }
                                    }
                                }
                            }
                            transObjects.Commit();

                            if (modellObjekt != null)
                            {
                                Netz.UpdateEntity(modellObjekt);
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

        /// <summary>
        /// Ermittelt eine Liste der Ids, die bewegt (freigestellt) werden sollen
        /// </summary>
        /// <param name="database"></param>
        /// <param name="modellObjekt"></param>
        /// <param name="lstTextOids"></param>
        /// <returns></returns>
        private List<ObjectId> GetOidsToMove(Database database, ModellObjektDO modellObjekt, List<ObjectId> lstTextOids)
        {
            List<ObjectId> listRet = null;

            using (Transaction trans = database.TransactionManager.StartTransaction())
            {

                if (GipsObjekttyp.IsLine((Gips7Classes)(int)modellObjekt.GipsNo))
                {
                    byte zn;
                    short? beschrNrToMove = 
                        (modellObjekt as IGipsObjectExt).GipsObjectExt_ConfigurationObj.GetBeschriftungsNrLabelTyp(GipsLabelConfigurationType.Main);
                    if (MapAcadElement.GetZusatzNummer(modellObjekt, out zn))
                    {
                        listRet = new List<ObjectId>();

                        foreach (var oid in lstTextOids)
                        {
                            DBText dbtxt = trans.GetObject(oid, OpenMode.ForRead) as DBText;
                            if (dbtxt != null)
                            {
                                short elementNr = 0;
                                byte zusatznummerDummy = 0;
                                if (GipsXData.GetLabelNummer(dbtxt, zn, ref elementNr, ref zusatznummerDummy))
                                {
                                    if (elementNr <= 250)
                                    {
                                        if (!(beschrNrToMove != null && beschrNrToMove.Value == elementNr))
                                        {
                                            listRet.Add(oid);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        listRet = lstTextOids;
                    }
                }
                else if (modellObjekt.GipsNo == (int)Gips7Classes.Beschriftung)
                {
                    List<ObjectId> listObjIdToMove = new List<ObjectId>();
                    foreach (var oid in lstTextOids)
                    {
                        DBObject dbo = trans.GetObject(oid, OpenMode.ForRead);
                        if (dbo is DBText || dbo is MText)
                        {
                            listObjIdToMove.Add(oid);
                        }
                    }

                    listRet = listObjIdToMove;
                }
                else
                {
                    listRet = lstTextOids;
                }

                trans.Commit();
            }

            return listRet;
        }

        /// <summary>
        /// Start dialog for editing laengsschnitt
        /// </summary>
        public void OpenLaengsSchnittDialog()
        {
            if (Netz != null)
            {
                EditorManager.Manager.ShowWpfDialog<GipsLaengsschnittDO>(null, null);
            }
        }

        /// <summary>
        /// Start dialog for 3Farbplan assistant
        /// </summary>
        public void Open3FarbplanDialog()
        {
            if(Netz == null || !Netz.IsActiveDocument())
            {
                return;
            }
            string resultType = GetActiveResultType();
            if (string.IsNullOrWhiteSpace(resultType) || !_allowedResultTypes3Farbplan.Contains(resultType))
            {
                MessageBox.Show(Properties.Resources.GipsProject3FarbplanNurEXTRANErgebnisse);
                return;
            }
            try
            {
                FrmDreifarbplanAssistent dreifarbplanAssistent = 
                    new FrmDreifarbplanAssistent(EditorManager.Manager.ExtranSystem as ExtranSystem, viewerManager);
                EditorManager.Manager.fensterListe.ShowFensterlistenDialog(dreifarbplanAssistent);
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
        }
        
        public void OpenGipsMassstab()
        {
            try
            {
                EditorManager.Manager.ShowObjectDialog("GipsMassstabDO");
            }
            catch (Exception e)
            {
                Log.Message(e);
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// Start dialog for edit config
        /// </summary>
        public void OpenConfigDialog(Gips7Classes objektklasse, object entity = null)
        {
            Netz.LoadSymbolNames();
            try
            {

                if (GipsObjekttyp.IsLine(objektklasse))
                {
                    EditorManager.Manager.ShowWpfDialog<GipsLineConfigurationDO>(entity as GipsLineConfigurationDO, 
                        ent =>
                        {
                            return ent.Objekttyp == objektklasse;
                        });
                }
                else if (GipsObjekttyp.IsPoint(objektklasse))
                {
                    EditorManager.Manager.ShowWpfDialog<GipsPointConfigurationDO>(entity as GipsPointConfigurationDO,
                        ent =>
                        {
                            return ent.Objekttyp == objektklasse;
                        });
                }
                else if (GipsObjekttyp.IsArea(objektklasse))
                {
                    EditorManager.Manager.ShowWpfDialog<GipsAreaConfigurationDO>(entity as GipsAreaConfigurationDO,
                        ent =>
                        {
                            return ent.Objekttyp == objektklasse;
                        });
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                Log.Message("bei Objekt: " + ObjektTypDisplayName(objektklasse));
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// Reaktion auf Closed-Event aus Fenster GipsObjectConfigurations => falls Konfigurationselement geändert entsprechende Elemente neu zeichnen.
        /// </summary>
        /// <param name="configs">geänderte Konfigurationen</param>
        /// <param name="deletedConfigs">gelöschte Konfigurationen</param>
        public void GipsObjectConfiguration_Closed(IEnumerable<EvdaniaObjektDO> configs, IEnumerable<EvdaniaObjektDO> deletedConfigs)
        {
            var configList = configs.OfType<GipsObjectConfigurationDO>().ToList();
            var deletedConfigList = deletedConfigs?.OfType<GipsObjectConfigurationDO>().ToList();
            if (configList.Count == 0 && deletedConfigList == null)
            {
                return;
            }

            bool muessenNeuGezeichnetWerden = false;
            if (configList.Count > 0)
                foreach (var config in configList)
                {
                    muessenNeuGezeichnetWerden = muessenNeuGezeichnetWerden || config.Neuzeichnen;
                }
            
            if (muessenNeuGezeichnetWerden || deletedConfigList?.Count > 0)
            {
                MessageBox.Show(Properties.Resources.ZeichnungWirdUpgedated, "GIPS");
                if (muessenNeuGezeichnetWerden)
                {
                    foreach (var config in configList)
                    {
                        KonfigNeuzeichnen(config);
                    }
                }

                if (deletedConfigList?.Count > 0)
                {
                    List<EvdaniaObjektDO> updates = new List<EvdaniaObjektDO>();
                    foreach (var config in deletedConfigList)
                    {
                        foreach (var pEntity in Daten.EntityList)
                        {
                            IGipsObjectExt extendedObject = pEntity.Value as IGipsObjectExt;
                            if (extendedObject == null)
                                continue;
                            if (extendedObject.GipsObjectExt_ConfigurationObj == config)
                            {
                                extendedObject.GipsObjectExt_ConfigurationObj = null;
                                extendedObject.GipsObjectExt_ConfigurationId = default(int?);
                                updates.Add(extendedObject as EvdaniaObjektDO);
                            }
                        }
                        
                    }
                    Netz.UpdateEntities(updates, true);
                }

                MessageBox.Show(Properties.Resources.ZeichnungsUpdateBeendet, "GIPS");
            }
        }

        /// <summary>
        /// Start dialog for edit layer
        /// </summary>
        public void OpenLayerDialog(Gips7Classes objektklasse)
        {
            Netz.LoadSymbolNames();
            try
            {
                FrmLayerEinAus dlg = new FrmLayerEinAus(this);
                dlg.SetObjekttyp(objektklasse);
                EditorManager.Manager.fensterListe.ShowFensterlistenDialog(dlg);
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                Log.Message("bei Objekt: " + ObjektTypDisplayName(objektklasse));
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
            }
        }

        /// <summary>
        /// Löscht den Freistellungstext auf selektierten Objekten. Alle anderen werden ignoriert.
        /// </summary>
        public void ClearSelectedFreistellungen()
        {
            if (Netz.IsActiveDocument())
            {
                var elements = Netz.GetListeSelektiert<EvdaniaObjektDO>();
                if (elements != null && elements.Count > 0)
                {
                    ClearFreistellungen(false, 
                         elements.Where(obj => obj.HasFreistellungen()).ToList());
                }
                else
                {
                    MessageBox.Show(Properties.Resources.noObjectsSelected, Properties.Resources.MessageTitle,
                        MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Löscht den Freistellungstext auf allen Objekten, die Freistellungen haben
        /// </summary>
        public void ClearAllFreistellungen()
        {
            if (Netz.IsActiveDocument())
            {
                ClearFreistellungen(true, Daten.GetList<EvdaniaObjektDO>(obj => obj.HasFreistellungen()));
            }
        }
        /// <summary>
        /// Löscht alle, oder die selektierten, Freistellungstexte auf Objekten.
        /// </summary>
        private void ClearFreistellungen(bool alle, List<EvdaniaObjektDO> listElementeMitFreistellungen)
        {
            if (listElementeMitFreistellungen != null && listElementeMitFreistellungen.Count > 0)
            {
                string msgMainText = null;
                if (listElementeMitFreistellungen.Count == 1)
                {
                    msgMainText = string.Format(Properties.Resources.clearTextFromObjectQuestion,
                            ToString(listElementeMitFreistellungen[0]));
                }
                else
                {
                    if (alle)
                    {
                        msgMainText = string.Format(Properties.Resources.clearTextsFromAllObjectsQuestion,
                            listElementeMitFreistellungen.Count);
                    }
                    else
                    {
                        msgMainText = string.Format(Properties.Resources.clearTextsFromSelectedObjectsQuestion,
                            listElementeMitFreistellungen.Count);
                    }
                }
                
                if (MessageBox.Show(
                    msgMainText,
                    Properties.Resources.MessageTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (var modellobjekt in listElementeMitFreistellungen)
                    {
                        modellobjekt.RemoveFreistellungen();
                    }
                    Netz.UpdateEntities(listElementeMitFreistellungen, true);
                }
            }
            else
            {
                string msg = null;
                if (alle)
                {
                    msg = Properties.Resources.noObjectHasTextToClear;
                }
                else
                {
                    msg = Properties.Resources.selectedObjectsHaveNoTextsToClear;
                }
                MessageBox.Show(msg,
                    Properties.Resources.MessageTitle, MessageBoxButtons.OK);
            }
        }

        #region Ganglinien

        public void ResultGraphDialog(out bool notFound)
        {
            notFound = false;

            if (viewerManager == null)
            {
                return;
            }
            if (String.IsNullOrEmpty(viewerManager.ActiveDatabase))
            {
                return;
            }

            if (Netz != null && Netz.IsActiveDocument())
            {
                Netz.SetFocusAutoCAD();

                if (!string.IsNullOrEmpty(Drawing.MdiActiveDocument.CommandInProgress) &&
                    !Drawing.MdiActiveDocument.CommandInProgress.ToLower().Contains("gips_resultgraph"))
                {
                    try
                    {
                        try
                        {
                            acedPostCommand("CANCELCMD");
                        }
                        catch (EntryPointNotFoundException)
                        {
                            acedPostCommand2017("CANCELCMD");
                        }
                    }
                    catch (Exception)
                    {
                        Drawing.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.BefehlBeenden + " " +
                                                        Drawing.MdiActiveDocument.CommandInProgress + ".");
                        return;
                    }
                }
                short outType;
                int ID;
                string outName;
                if (Netz.GetObjectByUser(out outType, out outName, out ID))
                {
                    if (String.IsNullOrEmpty(viewerManager.ActiveDatabase))
                    {
                        return;
                    }
                    if (String.IsNullOrEmpty(viewerManager.ActiveResultType))
                    {
                        return;
                    }

                    ElementType ganglinienTyp = ElementType.Spitzenabflusszeitpunkte;
                    switch (outType)
                    {
                        case 0: //global::Gips.Interface.GipsObjekttyp.SchachtSpeicherschachtNr = 0:
                            ganglinienTyp = ElementType.Speicherzeitraeume;
                            break;
                        case 1: //global::Gips.Interface.GipsObjekttyp.SchachtNr = 1:
                            ganglinienTyp = ElementType.Speicherzeitraeume;
                            break;
                        case 2: //global::Gips.Interface.GipsObjekttyp.AuslassNr = 2:
                            ganglinienTyp = ElementType.Durchflusszeitreihen;
                            break;
                        case 3: //global::Gips.Interface.GipsObjekttyp.PruefbauwerkNr = 3:
                            ganglinienTyp = ElementType.Pruefbauwerk;
                            break;
                        case 23:
                            ganglinienTyp = ElementType.Wasserhaushaltgroessen;
                            break;
                        case 5: //global::Gips.Interface.GipsObjekttyp.HaltungNr = 5:
                            ganglinienTyp = ElementType.Spitzenabflusszeitpunkte;
                            break;
                        case 6: // global::Gips.Interface.GipsObjekttyp.BeckenNr = 6:
                            ganglinienTyp = ElementType.Hydrographen;
                            break;
                        case 7: //global::Gips.Interface.GipsObjekttyp.SchieberNr = 7:
                            ganglinienTyp = ElementType.Level;
                            break;
                        case 8: //global::Gips.Interface.GipsObjekttyp.PumpeNr = 8:
                            ganglinienTyp = ElementType.Volumen;
                            break;
                        case 9: //global::Gips.Interface.GipsObjekttyp.EinzelflaecheNr = 9:
                            ganglinienTyp = ElementType.Zusatzhydrograph;
                            break;
                        case 10: //global::Gips.Interface.GipsObjekttyp.EinzugsflaecheNr = 10:
                            ganglinienTyp = ElementType.Niederschlag;
                            break;
                        case 11: //global::Gips.Interface.GipsObjekttyp.FlaecheNr = 11:
                            ganglinienTyp = ElementType.Abfluesse;
                            break;
                        case 12: //global::Gips.Interface.GipsObjekttyp.RegenschreiberNr = 12:
                            ganglinienTyp = ElementType.GEV;
                            break;
                        case 16: //global::Gips.Interface.GipsObjekttyp.AussengebietNr = 16:
                            ganglinienTyp = ElementType.AussengebietGanglinie;
                            break;
                    }
                    List<string> outList = viewerManager.GetCurveList(ganglinienTyp, viewerManager.ActiveResultType);
                    if (outList != null && outList.Count > 0)
                    {
                        try
                        {
                            if (viewerManager.ShowCurve(outName, ganglinienTyp, null, outList[0],
                                    viewerManager.ActiveDatabase, GipsManager.Manager.getFormUcManager()) != null)
                            {
                                Drawing.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.GanglinieWirdAngezeigt);
                                return;
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Message(e);
                            MessageBox.Show(e.Message);
                            return;
                        }
                    }
                    Drawing.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.GanglinieNichtVorhanden);
                    if (MessageBox.Show(
                                Properties.Resources.GanglinieEsLiegenKeineErgebnisseVor, "GIPS", MessageBoxButtons.OK) ==
                        DialogResult.OK)
                    {
                        notFound = true;
                    }
                }
            }
        }

        #endregion

        #region Konfiguration

        public void KonfigNeuzeichnen(GipsObjectConfigurationDO config)
        {
            ObjectConfigManager.CreateAllLayer();
            try
            {
                if (Netz != null)
                {
                    if (config.HasErrors)
                    {
                        if (MessageBox.Show(string.Format(Properties.Resources.GipsProjekt_KonfigurationXNeuzeichnenTrotzFehlerFrage, config.Name), "GIPS",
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
                Log.Message(ex);
            }
        }

        #endregion

        #region Zoom

        public void ZoomNet()
        {
            if (Netz != null)
            {
                Drawing.MdiActiveDocument = Netz.GetDocument();
            }
            Extents3d outExt = GetGeomExtents();

            string code = string.Format(CultureInfo.GetCultureInfo("en-US").NumberFormat, "_zoom _w {0},{1},{2} {3},{4},{5} ",
                outExt.MinPoint.X - 5, outExt.MinPoint.Y - 5, outExt.MinPoint.Z,
                outExt.MaxPoint.X + 5, outExt.MaxPoint.Y + 5, outExt.MaxPoint.Z);

            Drawing.MdiActiveDocument.SendStringToExecute(code, false, false, true);
        }

        public Extents3d GetGeomExtents(bool mitFlaechen = false)
        {
            Extents3d outExt = new Extents3d();
            foreach (KnotenDO knotenDO in Daten.GetEnum<KnotenDO>())
            {
                AddToExtents(ref outExt, knotenDO.XKoordinate, knotenDO.YKoordinate);
            }
            foreach (IsyStammKnotenTypeDO knotenDO in Daten.GetEnum<IsyStammKnotenTypeDO>())
            {
                AddToExtents(ref outExt, knotenDO.Rechts, knotenDO.Hoch);
            }
            foreach (FlurstueckDO flurstueckDO in Daten.GetEnum<FlurstueckDO>())
            {
                if (flurstueckDO.GetGeometry() != null)
                {
                    AddToExtents(ref outExt, flurstueckDO.GetGeometry());
                }
            }
            if (mitFlaechen)
            {
                foreach (FlaecheDO flaecheDO in Daten.GetEnum<FlaecheDO>())
                {
                    if (flaecheDO.GetGeometry() != null)
                    {
                        AddToExtents(ref outExt, flaecheDO.GetGeometry());
                    }
                }
                foreach (GipsEinzugsflaecheDO einzugsflaecheDO in Daten.GetEnum<GipsEinzugsflaecheDO>())
                {
                    if (einzugsflaecheDO.GetGeometry() != null)
                    {
                        AddToExtents(ref outExt, einzugsflaecheDO.GetGeometry());
                    }
                }
            }
            return outExt;
        }

        private void AddToExtents(ref Extents3d extents, double? xWert, double? yWert)
        {
            if(xWert.HasValue && yWert.HasValue)
            {
                double x = xWert.Value;
                double y = yWert.Value;
                if(Math.Abs(x) > 0.000001 && x < double.MaxValue && x > double.MinValue 
                    && Math.Abs(y) > 0.000001 && y < double.MaxValue && y > double.MinValue)
                    extents.AddPoint(new Point3d(x, y, 0));
            }
        }

        private void AddToExtents(ref Extents3d extents, Geometry geometry)
        {
            if (geometry.Coordinates.Length == 0)
            {
                return;
            }
            double? xMax = geometry.GetOrdinates(Ordinate.X).Max();
            double? yMax = geometry.GetOrdinates(Ordinate.Y).Max();

            double? xMin = geometry.GetOrdinates(Ordinate.X).Min();
            double? yMin = geometry.GetOrdinates(Ordinate.Y).Min();

            AddToExtents(ref extents, xMin, yMin);
            AddToExtents(ref extents, xMax, yMax);
        }

        #endregion

        #region ON/OFF

        public void DeleteObject()
        {
            if (Netz == null)
            {
                return;
            }

            CmdDeleteObject cmdDeleteObject = new CmdDeleteObject(this);
            cmdDeleteObject.Go();

        }


        public void DeleteObject(Gips7Classes objektklasse)
        {
            if (Netz == null)
            {
                return;
            }
            CmdDeleteObject cmdDeleteObject = new CmdDeleteObject(this);
            cmdDeleteObject.Go_DeleteOneOf(objektklasse);
        }

        public void DeleteObject(EFlaechentyp typ)
        {
            if (Netz == null)
            {
                return;
            }
            CmdDeleteObject cmdDeleteObject = new CmdDeleteObject(this);
            cmdDeleteObject.Go_DeleteOneOf(typ);
        }

        public bool IsSingleNodeSelected => Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk && Netz.GetIsSingleNodeSelected();

        public bool AssignSelectedPolyLine(SonderprofilDO profil)
        {
            return (Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk && Netz.AssignSelectedPolyLine(profil));
        }

        public EvdaniaObjektDO GetSelectedNode()
        {
            if (Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk)
            {
                BusinessEntity ent;
                int? index = Netz.SelectedNode;
                if (index != null && (ent = Daten.GetById<BusinessEntity>(index.Value)) is KnotenDO)
                {
                    return ent as EvdaniaObjektDO;
                }
            }
            return null;
        }

        public bool IsSingleLinkSelected<T> ()
        {
            return Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk && Netz.GetIsSingleLinkSelected<T>();
        }

        public bool IsSingleIsyLinkSelected<T>()
        {
            return Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk && Netz.GetIsSingleIsyLinkSelected<T>();
        }

        public bool IsSingleIsyNodeSelected<T>()
        {
            return Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk && Netz.GetIsSingleIsyNodeSelected<T>();
        }


        /// <summary>
        /// Return Hydr.Haltung if single objekt selected
        /// </summary>
        /// <returns></returns>
        public EvdaniaObjektDO GetSelectedLink()
        {
            if (Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk)
            {
                int? index = Netz.SelectedLink;
                if (index == null) { index = Netz.SelectedElement; }
                BusinessEntity ent;

                if (index != null && (ent = Daten.GetById<BusinessEntity>(index.Value)) is KanteDO or RegenwasserbehandlungDO)
                {
                    return ent as EvdaniaObjektDO;
                }
            }
            return null;
        }

        public EvdaniaObjektDO GetSelectedElement<T>() where T:EvdaniaObjektDO
        {
            if (Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk)
            {
                string objektart = "";
                BusinessEntity ent;
                if (Netz.SelectedElement != null)
                {
                    int? index = Netz.SelectedElement;
                    if (index != null && (ent = Daten.GetById<BusinessEntity>(index.Value)) is T)
                    {
                        Netz.SelectedElement = null;
                        return ent as EvdaniaObjektDO;
                    }
                }
                int? Id;
                if (Netz.GetIsSingleSelected<T>(out Id, Selection.SelectionType.KeineEinschraenkung, objektart) &&
                    Id != null && (ent = Daten.GetById<BusinessEntity>(Id.Value)) is T)
                {
                    return ent as EvdaniaObjektDO;
                }
            }
            return null;
        }

        /// <summary>
        /// Return Hydr.Haltung if single objekt selected
        /// </summary>
        /// <returns></returns>
        public EvdaniaObjektDO GetSelectedIsyLink()
        {
            if (Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk)
            {
                int? index = Netz.SelectedIsyLink;
                if (index != null)
                {
                    return Daten.GetById<BusinessEntity>(index.Value) as EvdaniaObjektDO;
                }
            }
            return null;
        }

        /// <summary>
        /// Gibt den selektierten ISYBAU-Knoten zurück.
        /// </summary>
        /// <returns></returns>
        public IsyStammKnotenTypeDO GetSelectedIsyNode()
        {
            if (Netz != null && Netz.Condition != Drawing.ECondition.NotCreated && Netz.Condition != Drawing.ECondition.NotOk)
            {
                int? index = Netz.SelectedIsyNode;
                if (index != null)
                {
                    BusinessEntity ent = Daten.GetById<BusinessEntity>(index.Value);
                    if (ent is SchachtDO || ent is AuslassDO || ent is SpeicherschachtDO)
                    {
                        IsySchachtDO aIsySchacht = Daten.GetByName<IsySchachtDO>(ent.Name);
                        if (aIsySchacht == null)
                        {
                            aIsySchacht = CStammdatenType.FindKnotenHE(Daten, ent.Id, 0) as IsySchachtDO;
                        }
                        return aIsySchacht;
                    }
                    return ent as IsyStammKnotenTypeDO;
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
            Netz.GetCoords(evtHdl, parentForm, xCoordStart, yCoordStart);
        }

        public void DoZoomToObj(string objName, string objTyp, int objId)
        {
            if (Netz == null)
            {
                return;
            }
            if (Netz.Condition == Drawing.ECondition.NotCreated || Netz.Condition == Drawing.ECondition.NotOk)
            {
                return;
            }
            if (Daten == null)
            {
                return;
            }
            BusinessEntity ent;
            if ((ent = Daten.GetById<BusinessEntity>(objId) as EvdaniaObjektDO) != null)
            {
                if (ent.Name != objName)
                    ent = null;
            }
            if (ent == null)
            {
                ent = Daten.GetByName(objName).Find(delegate(IBusinessEntity ent1)
                {
                    return ent1 is BusinessEntity && ((ent1 as BusinessEntity).Objektart == objTyp || (ent1 as BusinessEntity).GetClassName() == objTyp);
                }) as BusinessEntity;
                if (ent != null)
                {
                    MessageBox.Show(Properties.Resources.ZoomToObjUnerschiedlicheId);
                }
            }
            if (ent != null)
            {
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

        public void ReadElementColors(System.Collections.Generic.Dictionary<int, System.Drawing.Color> dictFarbenKnoten, System.Collections.Generic.Dictionary<int, System.Drawing.Color> dictFarbenKanten,
            System.Collections.Generic.Dictionary<int, System.Drawing.Color> dictFarbenFlaechen)
        {
            if (Daten == null)
            {
                return;
            }
            dictFarbenKnoten.Clear();
            dictFarbenKanten.Clear();
            dictFarbenFlaechen.Clear();
            foreach (var e in Daten.GetEnum<ModellObjektDO>(e=> e.Color.HasValue))
            {
                System.Collections.Generic.Dictionary<int, System.Drawing.Color> dict = null;
                if (e is KnotenDO)
                {
                    dict = dictFarbenKnoten;
                }
                else if (e is KanteDO)
                {
                    dict = dictFarbenKanten;
                }
                else if (e is IFlaeche)
                {
                    dict = dictFarbenFlaechen;
                }
                if (dict != null)
                {
                    if (e.ColorIndex != null)
                    {
                        if (!dict.ContainsKey(e.ColorIndex.Value))
                        {
                            dict.Add(e.ColorIndex.Value, System.Drawing.Color.FromArgb(e.Color.Value));
                        }
                    }
                    else
                    {
                        if (e.Color.HasValue)
                        {
                            System.Drawing.Color evdaniaColor = System.Drawing.Color.FromArgb(e.Color.Value);
                            var color = Drawing.GetAutoCADColor(evdaniaColor);
                            short colorIndex = color.ColorIndex;
                            e.ColorIndex = colorIndex;
                            if (!dict.ContainsKey(colorIndex))
                            {
                                dict.Add(colorIndex, evdaniaColor);
                            }
                        }
                    }
                }
            }
        }

        public List<EvdaniaObjektDO> GetDependentObjects(EvdaniaObjektDO entity, string property = "")
        {
            List<EvdaniaObjektDO> list = new List<EvdaniaObjektDO>();
            if (entity is KnotenDO)
            {
                list.AddRange(Daten.GetList<KanteDO>(ent => ent != null && (ent.SchachtObenRef == entity || ent.SchachtUntenRef == entity)));

                foreach (IBusinessEntity function in entity.ListRefs)
                {
                    if (function.GetType() == typeof(RohrDO))
                    {
                        foreach (IBusinessEntity area in function.ListRefs)
                        {
                            if (area is IFlaeche)
                                list.Add(area as EvdaniaObjektDO);
                        }
                    }
                    System.Collections.Generic.List<IsySchachtDO> listIsySchacht = Daten.GetList<IsySchachtDO>(ent => ent.SchachtRef == entity);
                    if (listIsySchacht?.Count > 0)
                    {
                        list.AddRange(Daten.GetList<IsyLeitungDO>(ent => listIsySchacht.Contains(ent.KnotenZulaufRef) ||
                                                                         listIsySchacht.Contains(ent.KnotenAblaufRef)));
                    }
                    
                }
            }
            else if (entity is KanteDO)
            {
                if (entity.GetType() == typeof(RohrDO))
                {
                    foreach (IBusinessEntity area in entity.ListRefs)
                    {
                        if (area is IFlaeche)
                            list.Add(area as EvdaniaObjektDO);
                    }
                }
            }
            else
            {
                EinzeleinleiterDO einleiterDO = entity as EinzeleinleiterDO;
                if (einleiterDO != null)
                {
                    if (property.Equals("ZuflussModell") || property.Equals("GipsObjectExt_Redraw"))
                    {
                        RohrDO rohrDO = einleiterDO.GetGipsDependency();
                        if (rohrDO != null)
                            list.Add(rohrDO);
                    }
                }
                else
                { 
                RegenwasserbehandlungDO regenwasserbehandlungDO = entity as RegenwasserbehandlungDO;
                    if (regenwasserbehandlungDO != null)
                    {
                        if (property.EndsWith("Geometry"))
                        {
                            regenwasserbehandlungDO.ListRefs.ForEach(
                                    ent =>
                                    {
                                        if (ent is FlaecheDO)
                                            list.Add(ent as EvdaniaObjektDO);
                                    });
                        }
                    }
                    else
                    {
                        BauwerkDO bauwerk = entity as BauwerkDO;
                        if (bauwerk != null)
                        {
                            if (property.StartsWith("Geometry"))
                            {
                            var boesArr = bauwerk.EvdaniaSystem.GetList<BauwerkVorgaengerNachfolgerDO>(ent =>
                                ent.BauwerkVorgaengerNachfolgerRef == bauwerk).Select(bw => bw.BauwerkRef);
                            list.AddRange(boesArr);
                            }
                        }
                    }
                }
            }
            return list;
        }

        public List<string> GetResultDbsFromParametersatz(bool whichExists)
        {
            var rechenlaeufe = Daten.GetEnum<RechenlaufBasisDO>();
            List<string> resultsDb = null;
            if (rechenlaeufe.Count() != 0)
            {
                resultsDb = new List<string>();
                foreach (var rechenlaufBasis in rechenlaeufe)
                {
                    var db = Daten.CreateReportDatabaseName(rechenlaufBasis.ErgebnisAusgabedatei);
                    if (!whichExists || (File.Exists(db) && !resultsDb.Contains(db)))
                        resultsDb.Add(db);
                }
            }

            return resultsDb;
        }

        /// <summary>
        /// Prüft, ob die Zeichnung überhaupt Ergebnisdatenbanken in den Projektzeichnungsdaten eingetragen hat und wenn ja, ob diese vorhanden sind
        /// Die Datenbanken werden im Ergebnismanager geöffnet, Die Ergebnistypen werden im ResultTab angezeigt.
        /// </summary>
        /// <param name="bForce"> bei Wiederherstellen True </param>
        public void OpenResultDatabases(bool bForce)
        {
           ResourceSwitcher.Use(()=>
        {
            if (viewerManager != null)
                viewerManager.SucheInNetzansicht = GipsManager.Manager;
            if (Condition != ECondition.Open)
            { return; }
            if (Daten == null)
            { return; }
            if (viewerManager == null)
            { return; }

            // ab 2020 Umwandlung von Access *.idbf in SQLite *.idbr ---------------------------------------------------
            List<string> dbList = GetResultDbsFromParametersatz(true);

            if (dbList != null && dbList.Count == 0)
            {
                dbList = GetResultDbsFromParametersatz(false);  // also mit allen Ergebnissen/DBf-Reste

                foreach (string sFileDB in dbList)
                {
                    bool bStatus = false;
                    string sAccDB = Path.ChangeExtension(sFileDB, "idbf");
                    if (File.Exists(sAccDB))
                    {
                        var tmpDaten = new ExtranSystem();
                        tmpDaten.IsGips = true;
                        if (DirectDatabase.DefaultDbManagerType == EnumDbManagerType.Sqlite)
                        {
                            bStatus = tmpDaten.UpdateToSqliteIfFirebird(sAccDB, true, false, true);
                        }
                        
                        if (bStatus)
                            tmpDaten.CloseReportDatabase();
                    }
                }
            }
            // ---------------------------------------------------

            List<string> inList = GetResultDbsFromParametersatz(true);
            if ((inList != null) | bForce)
            {
                //eine Liste wird neu erzeugt, aber nie gelöscht
                if (projectResults == null)
                {
                    projectResults = new ProjectResults();
                }

                if (bSetTreeViewControl)
                {
                    //ResultTab ist ein statisches Control und wird nur einmal erzeugt
                    if (ucResult == null)
                    {
                        GipsManager.Manager.ShowPalette_ResultTab();
                        ucResult = GipsManager.Manager.getResultTab();
                    }

                    //falls ResultTab neu angezeigt wird, muss es vor dem ucTreeView von Ergebnismanager informiert werden
                    ucResult.InitMethod = InitResultTab;

                    //Das ucTreeView wird in Ergebnismanager neu erstellt
                    IUcTreeView objUcTreeView = ucResult.TreeViewResultInterf;

                    viewerManager.SetTreeViewControl(objUcTreeView, false, " ", true, true, true);
                    viewerManager.Icon = EditorManager.Manager.Icon;
                    bSetTreeViewControl = false;
                }
                //Neue Ergebnisdatenbanken werden ans ResultTab angehängt
                if (inList != null)
                {
                    viewerManager.OpenDatabase(inList);

                    foreach (string db in inList)
                    {
                        OpenResultDatabase(db);
                    }
                }
            }
        });
        }       

        private ProjectResult OpenResultDatabase(string db)
        {
            try
            {
                if (viewerManager.SetActiveDatabase(db))
                {
                    ProjectResult result = new ProjectResult {DatabaseName = db};

                    List<string> typeList = viewerManager.GetResultTypeList();
                    if (null != typeList && typeList.Contains("EXTRAN"))
                    {
                        typeList.Remove("EXTRAN");
                        typeList.Insert(0, "EXTRAN");
                    }

                    if (typeList != null && typeList.Count > 0)
                    {

                        result.ResultTypes = typeList;

                        try
                        {
                            result.ResultFunction = viewerManager.GetResultFunction();
                            result.ResultFunctionKuerzel = viewerManager.GetResultFunctionKuerzel();
                        }
                        catch (Exception exc)
                        {
                            Log.Message(exc);
                        }

                        projectResults.Add(result);

                        viewerManager.SetActiveResultType(typeList[0]);
                        return result;
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        #endregion

        #region ResultTab

        public void InitResultTab()
        {
            if (projectResults != null && projectResults.Count > 0)
            {
                ProjectResult resultContainsExtranType = 
                    projectResults.Find(result => result.ResultTypes.Contains("EXTRAN"));

                if (resultContainsExtranType != null)
                {
                    viewerManager.SetActiveDatabase(resultContainsExtranType.DatabaseName);
                }
                viewerManager.IsGips = true;

                if (!string.IsNullOrEmpty(viewerManager.ActiveDatabase))
                {
                    ProjectResult projectResult = projectResults.GetByDatabaseName(viewerManager.ActiveDatabase);

                    var resultType = projectResult.ResultTypes.Contains("EXTRAN") ? "EXTRAN" : projectResult.ResultTypes[0]; //by default give EXTRAN if available

                    SetResultTab(projectResult, resultType);
                }
            }
            if (ucResult != null)
            {
                ucResult.Init(
                    ResultTab_comboResultType_SelectedIndexChanged, 
                    ResultTab_btnLoad_Click,
                    ResultTab_cmnuFileClose_Click, 
                    ResultTab_treeViewControl_AfterSelect,
                    ResultTab_btnShowSelectGraph_Click,
                    ResultTab_btnReportManager_Click,
                    ResultTab_btnSingleGraph_Click);
            }
        }

        /// <summary>
        /// Set the resultname in ResultTab and initialize data for ResultTab
        /// </summary>
        private void SetResultTab(ProjectResult result, string resulttype)
        {
            if (ucResult == null) return;

            ucResult.ResultName = result.Name;
            ucResult.ResultNameTooltip = result.DatabaseName;

            ucResult.SetResultTypes(result.ResultTypes, result.ResultFunctionKuerzel);

            ucResult.ComboResultType.SelectedItem = resulttype + result.ResultFunctionKuerzel;

            ucResult.ComboResultType.Enabled = result.ResultTypes.Count > 1;

            viewerManager.SetActiveDatabase(result.DatabaseName);
            viewerManager.SetActiveResultType(resulttype);
        }


        private void ResultTab_comboResultType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedResultType = ucResult.ComboResultType.SelectedItem.ToString().Split('-')[0];
            if (selectedResultType == viewerManager.ActiveResultType) return;
            viewerManager.SetActiveResultType(selectedResultType);
        }

        private void ResultTab_btnLoad_Click(object sender, EventArgs e)
        {

            viewerManager.IsGips = true;
            ResourceSwitcher.Use(() =>
            {
                if (openFileDialog == null)
                {
                    openFileDialog = new OpenFileDialog();
                }
                string ext = "idbr";
                string extAccess = "idbf";
                openFileDialog.DefaultExt = ext;
                openFileDialog.Filter = $@"{Properties.Resources.EvdaniaDatenbanken} (*.{ext};*.{extAccess})|*.{ext};*.{extAccess}|{Properties.Resources.AlleDateien} (*.*)|*.*";
                openFileDialog.FilterIndex = 0;
                openFileDialog.FileName = "";
                openFileDialog.Title = Properties.Resources.ErgebnisdatenbankOeffnen;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var fileName = openFileDialog.FileName;
                    try
                    {
                        if (projectResults.Any(ent => ent.DatabaseName == fileName))
                            return;
                        if (fileName.EndsWith(".idbf"))
                        {
                            var tmpDaten = new ExtranSystem();
                            tmpDaten.IsGips = true;
                            var bStatus = tmpDaten.UpdateToSqliteIfFirebird(fileName, true, false, true);
                            tmpDaten.CloseReportDatabase();
                            if (!bStatus)
                                return;
                            fileName = Path.ChangeExtension(fileName, "idbr");
                        }
                        List<string> inList = new List<string> { fileName };
                        if (viewerManager.OpenDatabase(inList))
                        {
                            var res = OpenResultDatabase(fileName);
                            if (res != null)
                            {
                                SetResultTab(res, res.ResultTypes[0]);
                                projectResults.Add(res);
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
            ProjektResults.RemoveUnused(viewerManager.DatabaseList);
            ResultTab_treeViewControl_AfterSelect(sender, e);
        }

        private void ResultTab_treeViewControl_AfterSelect(object sender, EventArgs e)
        {
            if (viewerManager == null)
            {
                return;
            }
            var projectResult = projectResults.GetByDatabaseName(viewerManager.ActiveDatabase);
            if (projectResult != null)
            {
                ucResult.ResultName = projectResult.Name;
                ucResult.SetResultTypes(projectResult.ResultTypes, projectResult.ResultFunctionKuerzel);
                ucResult.ComboResultType.SelectedItem = viewerManager.ActiveResultType + viewerManager.GetResultFunctionKuerzel();
                ucResult.ComboResultType.Enabled = projectResult.ResultTypes.Count > 1;
            }
            else
            {
                ucResult.ComboResultType.Items.Clear();
                ucResult.ResultName = "";
            }
        }

        private void ResultTab_btnShowSelectGraph_Click(object sender, EventArgs e)
        {
           ResourceSwitcher.Use(() =>
            {
                if (string.IsNullOrEmpty(viewerManager.ActiveDatabase))
                {
                    MessageBox.Show(Properties.Resources.GanglinienanzeigeBenoetigtErgebnisdatenbank);
                    return;
                }
                if (viewerManager != null && !(viewerManager.ActiveResultType.Equals("EXTRAN")))
                {
                    MessageBox.Show(Properties.Resources.GanglinienanzeigeNurFuerExtranErgebnis);
                    return;
                }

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
        /// Acadbefehl GIPS_Resultgraph ausführen
        /// </summary>
        public void ResultTab_SingleGraph()
        {
            ResourceSwitcher.Use(() =>
            {
                if (string.IsNullOrEmpty(viewerManager.ActiveDatabase))
                {
                    MessageBox.Show(Properties.Resources.GanglinienanzeigeBenoetigtErgebnisdatenbank);
                    return;
                }
                if (viewerManager != null && !(viewerManager.ActiveResultType.Equals("EXTRAN")))
                {
                    MessageBox.Show(Properties.Resources.GanglinienanzeigeNurFuerExtranErgebnis);
                    return;
                }

                using (new Evdania.Acad.FocusKeeper())
                {
                    bool retry = true;
                    while (retry)
                    {
                        ResultGraphDialog(out retry);
                    }
                }
            });
        }

        private void ResultTab_btnSingleGraph_Click(object sender, EventArgs e)
        {
            Drawing.MdiActiveDocument.SendStringToExecute("gips_resultgraph ", false, false, false);
        }

        #endregion

        #region Ergebnisdatenbanken

        public string GetActiveResultType()
        {
            var resultDb = GetActiveResultDatabase();
            if (resultDb == null)
            {
                return "";
            }
            return resultDb.ActiveResultType + (resultDb.DataBase as DirectDatabase)?.GetFunctionKuerzel();
        }

        public ResultDatabase GetActiveResultDatabase()
        {
            if (!string.IsNullOrEmpty(viewerManager.ActiveDatabase))
            {
                return viewerManager.ResultDatabaseList.First(rdb => rdb.Dateiname == viewerManager.ActiveDatabase) as ResultDatabase;
            }
            return null;
        }

        public bool IsActiveResultOfType(List<string> allowedTypes)
        {
            if (viewerManager.ResultDatabaseList.Count == 0)
            {
                return false;
            }
            ResultDatabase resultDb = GetActiveResultDatabase();
            if (resultDb == null)
            {
                return false;
            }
            return allowedTypes.Contains(resultDb.ActiveResultType);
        }

        #endregion

        #region Polyline converter

        public void ConvertPolyline2Selection()
        {
            if (Daten != null && Netz.Condition != Drawing.ECondition.NotOk)
            {
                CmdPolySelect.Go();
            }
        }

        public void ConvertPolyline2Areas()
        {
            if (Daten != null && Netz.Condition != Drawing.ECondition.NotOk)
            {
                if (Drawing.MdiActiveDocument.Database != Netz.AcadDatabase)
                {
                    Document doc = Netz.GetDocument();
                    if (doc == null)
                    {
                        return;
                    }
                    Drawing.MdiActiveDocument = doc;
                }
                FrmFlaechenUebernahme dlg = new FrmFlaechenUebernahme();
                Flaechenuebernahme flaechenuebernahme = new Flaechenuebernahme(this);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.Typ != null)
                    {
                        flaechenuebernahme.ConvertPolyline2Areas(dlg.ChosenLayer, dlg.Typ.Value, (dlg.NurValideFlaechen), true);
                    }
                }
            }
        }

        #endregion

        #region Static functions

        private string ToString(EvdaniaObjektDO evdaniaObject)
        {
            string typeDisplayName=null;
            if (evdaniaObject is RohrDO)
            {
                typeDisplayName = Properties.Resources.rohr;
            }
            else if (evdaniaObject is SchachtDO)
            {
                typeDisplayName = Properties.Resources.schacht;
            }
            else
            {
                typeDisplayName = "Objekt";
            }
            typeDisplayName += " ";
            typeDisplayName += evdaniaObject.Name;
            return typeDisplayName;
        }

        public T GetElement<T>(int id) where T:EvdaniaObjektDO
        {
            return Daten.GetById<T>(id);
        }
        #region Objektnamen

        public static string ObjektName(EvdaniaObjektDO obj)
        {
            if (obj == null)
            {
                return "";
            }
            Gips7Classes gipsNo = (Gips7Classes)obj.GipsNo;
            return string.Format("{0} {1}", ObjektTypDisplayName(gipsNo), obj.Name);
        }

        public static string ObjektTypDisplayName(Gips7Classes objekttyp)
        {
            return EvdaniaObjektDO.GetResourceString(objekttyp.ToString() + "_" + "ClassName");
        }

        public static string ObjektTypName(Gips7Classes objekttyp)
        {
            return EvdaniaObjektDO.GetResourceString(objekttyp.ToString() + "_" + "ClassName", new CultureInfo("de-DE"));
        }
        #endregion
        #endregion

        public void CloseLaengsschnitt(int id)
        {
            if (LaengsSchnitt != null &&
                LaengsSchnitt.Laengsschnitt.Id == id)
            {
                laengsSchnitt = null;
            }
        }

        public void UpdateLaengsschnitt(int id, string propertyName)
        {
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

        private void InhibitImmediateLsUpdateTimerOnTick(object sender, EventArgs e)
        {
            _inhibitImmediateLSUpdateTimer.Stop();
            TypLaengsschnitt tsl = new TypLaengsschnitt();
            tsl.Kantenliste = LaengsSchnitt.Laengsschnitt.Pfad.Kantenliste.ToList();
            tsl.Knotenliste = LaengsSchnitt.Laengsschnitt.Pfad.Knotenliste.ToList();
            IEvdaniaLaengssschnittLauncher laengsschnittLauncher =
                new GipsLaengsschnittLauncher(LaengsSchnitt.Laengsschnitt.Id, tsl, Daten, Netz, viewerManager);
            laengsSchnitt.ShowLaengsschnitt(laengsschnittLauncher);
        }

        // The BricsCAD twin's (118) export and import of exemptions, which the AutoCAD copy lacked.
        /// <summary>
        /// Exportiert Freistellungen
        /// </summary>
        public void ExportFreistellungen()
        {
            if (CheckExtranSystem(true))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Title = Properties.Resources.ExportFreistellungen,
                    Filter = Properties.Resources.FilterFreistellungen,
                    OverwritePrompt = true,
                    CheckFileExists = false,
                    DefaultExt = "csv",
                    FileName = ""
                };
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // With errors in the data, the user decides whether to export anyway.
                        if (ExportBeiFehlerhaftenDaten())
                        {
                            Evdania.Extran.Data.ExtranIO.ExtranIOManager iOManager = new Evdania.Extran.Data.ExtranIO.ExtranIOManager();
                            iOManager.ExtranSystem = Daten;

                            iOManager.Export.Freistellungen(saveFileDialog.FileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Message(ex);
                        MessageBox.Show(string.Format(Properties.Resources.FehlerBeiExport, ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Importiert Freistellungen
        /// </summary>
        public void ImportFreistellungen()
        {
            if (CheckExtranSystem(false))
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = true;
                openFileDialog.Filter = Properties.Resources.FilterFreistellungen;
                openFileDialog.Title = Properties.Resources.ImportFreistellungen;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        Evdania.Extran.Data.ExtranIO.ExtranIOManager iOManager = new Evdania.Extran.Data.ExtranIO.ExtranIOManager();
                        iOManager.ExtranSystem = Daten;

                        iOManager.Import.Freistellungen(openFileDialog.FileName);

                        Daten.ValidateClassAll();

                        string message = Properties.Resources.ImportFreistellungenBeendet;
                        // Messages from the validation after the import extend the final notice.
                        if (Daten.Validator.Anzahl > 0)
                        {
                            message += " " + Properties.Resources.MeldungenFehler;
                            message += " " + Properties.Resources.FehlerImMeldungsfenster;
                        }
                        message += " " + Properties.Resources.ZeichnungWirdUpgedated;
                        MessageBox.Show(message);
                    }
                    catch (Evdania.Extran.Data.Net.EvdaniaImportException e)
                    {
                        Logger.Log.Message(e);
                        MessageBox.Show(e.Message);
                    }
                    catch (Evdania.IO.EvdaniaIoException iOe)
                    {
                        Logger.Log.Message(iOe);
                        MessageBox.Show(iOe.Message);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Message(ex);
                        MessageBox.Show(ex.Message);
                    }
                    // The view is refreshed even after a failed import.
                    if (EditorManager.MainWindow != null)
                    {
                        EditorManager.MainWindow.UpdateDatabaseAnsicht(false);
                        MessageBox.Show(Properties.Resources.ZeichnungsUpdateBeendet, "GIPS");
                    }
                }
            }
        }

        #region ExtranSystem Current/Check funktions

        private bool ExportBeiFehlerhaftenDaten()
        {
            bool test = true;
            if (Daten.HasErrors)
            {
                if (MessageBox.Show(Properties.Resources.ExportFehlerhafteDaten, String.Empty, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    test = false;
                }
            }
            return test;
        }

        private bool CheckExtranSystem(bool export)
        {
            bool test = true;
            if (Daten == null)
            {
                MessageBox.Show(String.Format(export ? Properties.Resources.FehlerBeiExport : Properties.Resources.FehlerBeiImport, Properties.Resources.KeineDateiGeoeffnet));
                test = false;
            }
            return test;
        }

        private void CorrectFlaechenNewFromDb(ExtranSystem system)
        {
            var flaechen = system.GetList<FlaecheDO>();
            foreach (var flaecheDo in flaechen)
            {
                // entferne eventuell falsche verweise auf eine Polyline
                flaecheDo.Handle = null;
                flaecheDo.IstPolygonalflaeche = false;
            }
        }

        public void ImportIsyLtg()
        {
            Form dlg = new FormImportLtg(Daten, 1);
            dlg.Icon = EditorManager.Manager.Icon;
            dlg.ShowDialog();
        }

        public void ExportIsyLtg(EIsybauFormat format)
        {
            Form dlg = new FormExportLtg(Daten, 1, format);
            dlg.Icon = EditorManager.Manager.Icon;
            dlg.ShowDialog();
        }
        #endregion ExtranSystem Current/Check funktions


        public void Export3d()
        {
            using (FrmExport3d dlg = new FrmExport3d(this))
            {
                var dlgResults = dlg.ShowDialog();
                if (dlgResults != DialogResult.OK)
                    return;

                if (dlg.Elementauswahl == EExport3dElementauswahl.All
                    || dlg.Objects?.Count > 0)
                {
                    var cmd = new CmdExport3d(this, dlg);
                    cmd.Export();
                    
                    if (dlg.OpenDrawing)
                    {
                        var doc = GipsDocument.Open(dlg.ExportFile, false);
                        doc.SendStringToExecute("_zoom _e ", true, true, true);
                        doc.SendStringToExecute("_perspective 1 ", true, true, true);
                    }

                    MessageBox.Show(Properties.Resources.ExportAbgeschlossen);
                }

            }
        }
    }
}
