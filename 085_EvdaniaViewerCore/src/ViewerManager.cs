/*
 * Coordinates a result viewer from one shared instance: it keeps the list of open database
 * managers and which one is active, and opens, activates and closes them. It forwards GUI actions
 * to a main form when one is set, and otherwise falls back to local fields or a delegate. The
 * shared instance comes from GetInstance or from the first constructor call, and LoadSettings must
 * run before code that reads the static Settings. Switching the active database saves the outgoing
 * map view, notifies the GUI and reapplies network coloring. Windows, tables and curve controls
 * are tracked both globally and per database so they can be closed together, and element types are
 * mapped to numbers and table names that filter curve definitions in XML configuration.
 */
using C1.Win.Command;
using C1.Win.SuperTooltip;
using C1.Win.TrueDBGrid;
using HEManagerInterface;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gui.Controls;
using Evdania.HE_Viewer.Controls;
using Evdania.IO;
using Evdania.Util.CompanyData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer.Core
{
	public class ViewerManager : Evdania.Viewer.ManagerInterface.IViewerManagerEx, Evdania.Viewer.ManagerInterface.IViewerManager, Evdania.Gui.Controls.IFesteEinstellungenCreator
	{
		#region public properties

		/// <summary>
		/// Computed once from the entry assembly's full name and cached in isHEViewerStarted. A
		/// null entry assembly counts as false. The server prefix checked in IsHeViewerSrvStarted
		/// begins with the first prefix tested here, so a server process is true for both
		/// properties.
		/// </summary>
		public bool IsHeViewerStarted
		{
			get
			{
				if (!isHEViewerStarted.HasValue)
				{
					Assembly a = Assembly.GetEntryAssembly();
					if (a is not null && (a.FullName.StartsWith("HE-Viewer") || a.FullName.StartsWith("KOSIM-Viewer")))
					{
						isHEViewerStarted = true;
					}
					else
					{
						isHEViewerStarted = false;
					}
				}

				return isHEViewerStarted.Value;
			}
		}

		/// <summary>
		/// Cached the same way as IsHeViewerStarted, but only one name prefix is accepted here.
		/// </summary>
		public bool IsHeViewerSrvStarted
		{
			get
			{
				if (!isHEViewerSrvStarted.HasValue)
				{
					Assembly a = Assembly.GetEntryAssembly();
					if (a is not null && a.FullName.StartsWith("HE-ViewerSrv"))
					{
						isHEViewerSrvStarted = true;
					}
					else
					{
						isHEViewerSrvStarted = false;
					}
				}

				return isHEViewerSrvStarted.Value;
			}
		}

		/// <summary>
		/// Reads and writes the static Einstellungen.SaveDirectory. Changing it moves the folder
		/// that LoadSettings creates and reads the settings file from.
		/// </summary>
		public string SaveDirectoryEinstellungen
		{
			get
			{
				return Einstellungen.SaveDirectory;
			}
			set
			{
				Einstellungen.SaveDirectory = value;
			}
		}

		public string CommonAppDataPath { get; set; }

		/// <summary>
		/// Many members below forward to this form when it is set and use local fallbacks, a
		/// delegate or an exception when it is null, so setting it changes their behavior.
		/// </summary>
		public IFrmViewerMain MainForm
		{
			get
			{
				return mainForm;
			}
			set
			{
				mainForm = value;
			}
		}

		public bool IsKosimViewer { get; set; }

		public bool IsGips { get; set; }

        #endregion

        #region public properties extension

        /// <summary>
        /// Builds a new list on each call, holding file names in the order the databases were
        /// opened.
        /// </summary>
        public List<string> DatabaseList
		{
			get
			{
				List<string> resList = new List<string>();
				foreach (DatenbankManager db in datenbankListe)
				{
					resList.Add(db.Dateiname);
				}

				return resList;
			}
		}

		/// <summary>
		/// Builds a fresh ResultDatabase wrapper for every open manager on each access, so changes
		/// to the returned objects do not reach the managers.
		/// </summary>
		public List<ResultDatabase> ResultDatabases
		{
			get
			{
				List<ResultDatabase> resList = new List<ResultDatabase>();
				foreach (DatenbankManager db in datenbankListe)
				{
					ResultDatabase resDb = GetResultDatabase(db);
					resList.Add(resDb);
				}

				return resList;
			}
		}

		public List<ResultConfig> ResultConfigs
		{
			get
			{
				List<ResultConfig> resList = new List<ResultConfig>();
				// A temporary manager with no tree view, used only for this loop. Message boxes
				// are turned off so reading the configurations cannot show a dialog.
				DatenbankManager dbMan = new DatenbankManager(null);
				dbMan.AllowMessageBox = false;
                // Nine program names. Each one yields one ResultConfig in this order.
                string[] allConfigs = "EXTRAN;HYSTEM;LZ-HE-EINZEL;LZ-HE-SERIE;HE-Modell;EXTRAN_2D;LZ-ZEBEV;MESSDATEN;ZEBEV".Split(';');
				string ids = "";
				foreach (var programName in allConfigs)
				{
					// A new ViewModus for each name keeps one configuration's data from carrying
					// into the next.
					ViewModus view = new ViewModus();
					view.Programmname = programName;
					view.Programmversion = GetVersion();
					if (ids.Length > 0)
					{
						ids += " / ";
					}
					ConfigFile.ReadConfig(null, view, programName);
					ids += programName;
					ResultConfig rcfg = new ResultConfig(view.Config, view.Programmname, view.InvisibleKlassen);
					resList.Add(rcfg);
				}

				return resList;
			}
		}

		/// <summary>
		/// Goes through ResultConfigs, so every access re-reads all nine configurations.
		/// </summary>
		public List<IResultConfig> ResultConfigList
		{
			get
			{
				return ResultConfigs.Cast<IResultConfig>().ToList();
			}
		}

		public List<IResultDatabase> ResultDatabaseList
		{
			get
			{
				return ResultDatabases.ToList<IResultDatabase>();
			}
		}
		#endregion

		#region internal properties extension

		/// <summary>
		/// Copies the manager's connection, product names, view modes (as ResultConfig), file name
		/// and active result type into a new ResultDatabase.
		/// </summary>
		public ResultDatabase GetResultDatabase(DatenbankManager dbMan)
		{
			ResultDatabase rb = new ResultDatabase();
			rb.DataBase = dbMan.DB;
			dbMan.ListProduktnamen.ForEach(pn => rb.Produktnamen.Add(pn));
			foreach (ViewModus vm in dbMan.ViewModi)
			{
				ResultConfig rc = new ResultConfig(vm.Config, vm.Programmname, vm.InvisibleKlassen);
				rb.ResultConfigs.Add(rc);
			}

			rb.Dateiname = dbMan.Dateiname;
			rb.ActiveResultType = dbMan.ActiveResultType;
			return rb;
		}
		
		public UcTreeView UcTreeView
		{
			get
			{
				return ucTreeView;
			}
		}

		#endregion

		#region public functions

		public TreeView GetTreeView()
		{
			return ucTreeView.treeViewControl;
		}

		/// <summary>
		/// The argument is cast with as, so only a UcTreeView is kept. After the flags are copied,
		/// the control gets a back-reference to this manager.
		/// </summary>
		public void SetTreeViewControl(Evdania.Viewer.ManagerInterface.IUcTreeView uc_TreeView, bool isInterneDarstellung, string prefixActiveDbNode, bool isContextMenuItemInfo, bool isContextMenuItemCloseDb, bool isChangeActDbAllowed)
		{
			ucTreeView = uc_TreeView as UcTreeView;
			this.ucTreeView.IsInterneDarstellung = isInterneDarstellung;
			this.ucTreeView.PrefixActiveDbNode = prefixActiveDbNode;
			this.ucTreeView.IsContextMenuItemInfo = isContextMenuItemInfo;
			this.ucTreeView.IsContextMenuItemCloseDb = isContextMenuItemCloseDb;
			this.ucTreeView.IsChangeActiveDbAllowed = isChangeActDbAllowed;
			this.ucTreeView.ViewerManager = this;
		}

		public DatenbankManager AktuelleDatenbank
		{
			get
			{
				return aktuelleDatenbank;
			}
		}

		/// <summary>
		/// Returns an empty string rather than null when no manager is active, so callers can test
		/// it with string.IsNullOrEmpty.
		/// </summary>
		public string ActiveDatabase
		{
			get
			{
				if (aktuelleDatenbank is not null)
				{
					return aktuelleDatenbank.Dateiname;
				}
				else
				{
					return "";
				}
			}
		}

		/// <summary>
		/// The shared instance, or null until GetInstance or the constructor has run once.
		/// </summary>
		public static ViewerManager Manager
		{
			get
			{
				if (manager is not null)
				{
					return manager;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Both arguments are used only on the first call. Later calls return the existing instance
		/// unchanged.
		/// </summary>
		public static ViewerManager GetInstance(string ConfigPath, string logfile)
		{
			if (manager is null)
			{
				manager = new ViewerManager(ConfigPath, logfile);
			}

			return manager;
		}

		#endregion

		#region internal fields

		/// <summary>
		/// Open databases in opening order. This class adds a manager only after its Open
		/// succeeded, and it checks the file name first, so names in the list stay unique.
		/// </summary>
		internal List<DatenbankManager> datenbankListe = new List<DatenbankManager>();
		#endregion

		#region private fields

		private bool? isHEViewerStarted = null;

		private bool? isHEViewerSrvStarted = null;

		private string logFile = null;
		/// <summary>
		/// Static settings filled only by LoadSettings. GetEinstellungenGanglinien passes it on, so
		/// it is null until LoadSettings has run.
		/// </summary>
		public static Einstellungen Settings;
		/// <summary>
		/// All registered windows across databases. The set ignores a second AddWindow of the same
		/// window.
		/// </summary>
		private readonly HashSet<IUcManager> alleFenster = new();
		
		/// <summary>
		/// Holds the cursor only while no main form exists. Otherwise the Cursor property goes to
		/// the form.
		/// </summary>
		private System.Windows.Forms.Cursor cursor = Cursors.Default;

		private IFrmViewerMain mainForm = null;

		internal UcTreeView ucTreeView = null;

		private DatenbankManager aktuelleDatenbank = null;
		private static ViewerManager manager = null;

		private Evdania.Gis.Interfaces.IMapProperties evdaniaMap;

		/// <summary>
		/// Notified with the active file name when no main form is set, see SetzeAktuelleDatenbank.
		/// </summary>
		private Evdania.Viewer.ManagerInterface.SetGuiForActiveDatabase setGuiForActiveDatabase;
		#endregion

		#region public constructors

		/// <summary>
		/// Only the first instance becomes the shared manager and sets the log file, the static
		/// config path, the length-section helper and IsKosimViewer. A later instance built
		/// directly skips all of this and keeps default fields.
		/// </summary>
		public ViewerManager(string configPath, string logfile)
		{
			if (manager is null)
			{
				logFile = logfile;
				manager = this;
				if (logfile is not null)
				{
					Evdania.IO.Logger.Logger.AddFile(logFile);
				}

				// Static on DatenbankManager, so it applies to every manager. LoadSettings also
				// reads the version-upgrade defaults from this folder.
				DatenbankManager.PathConfigfiles = configPath;
				laengsschnittHelper = new LaengsschnittHelper();
				IsKosimViewer = false;
			}
		}

		#endregion

		#region public
		public C1.Win.SuperTooltip.C1SuperTooltip TooltipMap { get; set; }
		#endregion

		#region public functions extension

		public void LoadSettings()
		{
			Exception e = null;
			// Created so that the move and load below have a target folder.
			if (!Directory.Exists(Einstellungen.SaveDirectory))
			{
				Directory.CreateDirectory(Einstellungen.SaveDirectory);
			}

			// One-time migration: the settings file is moved from the old folder only when the new
			// folder has none, so an existing new file is never overwritten.
			if (!File.Exists(Einstellungen.SaveDirectory + @"\Einstellungen.config.xml") && File.Exists(Einstellungen.SaveDirectoryOld + @"\Einstellungen.config.xml"))
			{
				File.Move(Einstellungen.SaveDirectoryOld + @"\Einstellungen.config.xml", Einstellungen.SaveDirectory + @"\Einstellungen.config.xml");
			}

			// A load error comes back through e and is only logged, so startup goes on with
			// whatever Settings holds.
			Einstellungen.LoadFromFile(Einstellungen.SaveDirectory + @"\Einstellungen.config.xml", out Settings, out e);
			if (e is not null)
			{
				Logger.Log.Message(e);
			}

			string last = Evdania.Viewer.Core.Properties.Settings.Default.LastUsedVersion;
			string current = GetVersion();
			// Beim Update einer lokalen Installation..
			if (HelperClassGeneral.GetIsLastUsedProgramVersionOlder(last, current))
			{
				// Copies only the window-layout parts from the defaults in the config folder. All
				// other user settings stay as loaded.
				Einstellungen settings = null;
				Einstellungen.LoadFromFile(DatenbankManager.PathConfigfiles + @"\Einstellungen.config.xml", out settings, out e);
				if (settings is not null)
				{
					Settings.Fenster = settings.Fenster;
					Settings.FrmViewerMain = settings.FrmViewerMain;
					Settings.Tabellenfenster = settings.Tabellenfenster;
				}
			}

			// Only stored in memory here. It is persisted when Properties.Settings.Default.Save
			// runs, as CloseAllDatabases does.
			Evdania.Viewer.Core.Properties.Settings.Default.LastUsedVersion = GetVersion();
		}

		public string GetVersion()
		{
			// Gives "Name, Version" from the executing assembly. If Version is null, the ?.
			// operator yields null and the text ends after the comma and space.
			return Assembly.GetExecutingAssembly().GetName().Name + ", " + Assembly.GetExecutingAssembly().GetName().Version?.ToString();
		}

		/// <summary>
		/// Returns true at once if the name is already active. Otherwise it scans the open list for
		/// an exact, case-sensitive name match and activates the first hit through
		/// SetzeAktuelleDatenbank.
		/// </summary>
		public bool SetActiveDatabase(string database)
		{
			bool resultBool = true;
			if (database is not null)
			{
				if (aktuelleDatenbank is not null)
				{
					if (database.Equals(aktuelleDatenbank.Dateiname))
					{
						return true;
					}
				}
			}

			bool isSet = false;
			foreach (DatenbankManager db in datenbankListe)
			{
				if (db.Dateiname.Equals(database))
				{
					isSet = true;
					SetzeAktuelleDatenbank(db);
					break;
				}
			}

			if (isSet && ucTreeView is not null)
			{
				ucTreeView.MarkActiveDatabase();
			}
			else
			{
				resultBool = false;
			}

			return resultBool;
		}

		/// <summary>
		/// Returns a new empty list when no manager is active, so callers never receive null.
		/// </summary>
		public List<string> GetResultTypeList()
		{
			List<string> resList = new List<string>();
			if (this.aktuelleDatenbank is not null)
			{
				resList = this.aktuelleDatenbank.ResultTypeList;
			}

			return resList;
		}

		public string GetResultFunction()
		{
			if (this.aktuelleDatenbank is not null)
			{
				return this.aktuelleDatenbank.ResultFunction;
			}
			else
			{
				return null;
			}
		}

		public string GetResultFunctionKuerzel()
		{
			if (this.aktuelleDatenbank is not null)
			{
				return this.aktuelleDatenbank.ResultFunctionKuerzel;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns null, not an empty dictionary, when nothing is open. Dictionary.Add relies on
		/// the file names in the list being unique.
		/// </summary>
		public Dictionary<string, List<string>> ResultTypeLists
		{
			get
			{
				if (datenbankListe.Count == 0)
				{
					return null;
				}

				Dictionary<string, List<string>> resDict = new Dictionary<string, List<string>>();
				foreach (DatenbankManager db in datenbankListe)
				{
					resDict.Add(db.Dateiname, db.ResultTypeList);
				}

				return resDict;
			}
		}

		public string ActiveResultType
		{
			get
			{
				if (aktuelleDatenbank is not null)
				{
					return aktuelleDatenbank.ActiveResultType;
				}
				else
				{
					return "";
				}
			}
		}

		/// <summary>
		/// The result only says whether an active file name exists. The product is still forwarded
		/// to any active manager.
		/// </summary>
		public bool SetActiveResultType(string Produktname)
		{
			bool resultBool = true;
			if (string.IsNullOrEmpty(ActiveDatabase))
			{
				resultBool = false;
			}

			if (aktuelleDatenbank is not null)
			{
				aktuelleDatenbank.SetProdukt(Produktname);
			}

			return resultBool;
		}

		/// <summary>
		/// Exact string comparison, so the same file under a different spelling or path form is not
		/// found.
		/// </summary>
		private DatenbankManager GetDatenbankManager(string dbName)
		{
			foreach (DatenbankManager db in datenbankListe)
			{
				if (db.Dateiname == dbName)
				{
					return db;
				}
			}

			return null;
		}

		/// <summary>
		/// Each path is matched against the first open manager with the same name. The matched
		/// managers are then removed from the list and closed.
		/// </summary>
		public void CloseDatabase(List<string> listDatabases)
		{
			var sb = new StringBuilder();
			sb.Append($"CloseDatabase(List<string> listDatabases)\n");
			List<DatenbankManager> listToClose = new List<DatenbankManager>();
			foreach (string db in listDatabases)
			{
				FileInfo fi = new FileInfo(db);
				if (fi is null || !File.Exists(fi.FullName))
				{
					sb.Append($"ERROR invalid path: {db}\n");
				}

				bool isClosable = false;
				foreach (DatenbankManager dbm in datenbankListe)
				{
					if (dbm.Dateiname.Equals(db))
					{
						isClosable = true;
						listToClose.Add(dbm);
						break;
					}
				}

				if (!isClosable)
				{
					sb.Append($"ERROR Db is not open: {db}\n");
				}
			}

			if (listToClose.Count > 0)
			{
				foreach (var dbToClose in listToClose)
				{
					// Clearing the field before Close makes the SetzeAktuelleDatenbank call below
					// skip saving the view of a manager that is already closed.
					if (aktuelleDatenbank is not null && dbToClose.Dateiname.Equals(aktuelleDatenbank.Dateiname))
					{
						aktuelleDatenbank = null;
					}

					datenbankListe.Remove(dbToClose);
					dbToClose.Close();
					sb.Append($"{dbToClose.Dateiname}\n");
				}
			}

			// Runs even when nothing matched, so the active database is always reset to the
			// placeholder after this call.
			SetzeAktuelleDatenbank(null);
			GC.Collect();
		}

		/// <summary>
		/// Snapshots the names first, because CloseDatabase removes entries from datenbankListe. It
		/// then saves the application settings, including LastUsedVersion.
		/// </summary>
		public void CloseAllDatabases()
		{
			List<string> dbPathList = new List<string>();
			foreach (DatenbankManager db in datenbankListe)
			{
				dbPathList.Add(db.Dateiname);
			}

			CloseDatabase(dbPathList);
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Opens the paths in order. Each one that opens or was already open becomes active, so the
		/// last such entry ends up active.
		/// </summary>
		public bool OpenDatabase(List<string> listDatabases)
		{
			bool resultBool = true;
			if (listDatabases is null)
			{
				return false;
			}

			foreach (string db in listDatabases)
			{
				OpenDatabase(db);
			}

			return resultBool;
		}

		/// <summary>
		/// Strips the folder and, for the two listed extensions, the extension as well. For
		/// example, a path to model.idbm gives "model", while run.db keeps "run.db". The check is
		/// case-sensitive, so ".IDBM" stays.
		/// </summary>
		public string GetTreeViewName(string fileName)
		{
			string tvn = new FileInfo(fileName).Name;
			if (fileName.EndsWith(".idbr") || fileName.EndsWith(".idbm"))
			{
				tvn = Path.ChangeExtension(tvn, null);
			}

			return tvn;
		}

		/// <summary>
		/// Returns a manager in every case. Callers must check IsOpen, because a failed open
		/// returns a manager that was never added to the list.
		/// </summary>
		public DatenbankManager OpenDatabase(string db)
		{
			// A null path activates a placeholder manager and returns it.
			if (db is null)
			{
				SetzeKeineAktuelleDatenbank();
				return this.aktuelleDatenbank;
			}

			// An already open file is only activated, not opened again.
			DatenbankManager retDb = GetDatenbankManager(db);
			if (retDb is not null)
			{
				this.SetActiveDatabase(db);
				return retDb;
			}

			ExtranSystem ExtranSys = new Evdania.Extran.Data.DataObjects.ExtranSystem();

			bool resBool = true;
			bool upgradedBaseData = false;
			// Only when SQLite is the default and this is not the KOSIM mode. The result decides
			// whether opening goes on and, when true, turns message boxes off for the new manager.
			if (DirectDatabase.DefaultDbManagerType == EnumDbManagerType.Sqlite && !IsKosimViewer)
			{
				// neue SQLite-Datei aus Firebird-Datei anlegen (falls noetig)
				upgradedBaseData = resBool = ExtranSys.UpdateToSqliteIfFirebird(db, true, false, true);
			}

			if (!resBool)
			{
				SetzeKeineAktuelleDatenbank();
				return this.aktuelleDatenbank;
			}

			// If the path does not exist, a sibling with the same base name is tried, first .idbm
			// and then .idbr. For example, a missing model.dat next to an existing model.idbm
			// opens model.idbm.
			if (!System.IO.File.Exists(db))
			{
				if (System.IO.File.Exists(Path.ChangeExtension(db, "idbm")))
				{
					db = Path.ChangeExtension(db, "idbm");
				}
				else if (System.IO.File.Exists(Path.ChangeExtension(db, "idbr")))
				{
					db = Path.ChangeExtension(db, "idbr");
				}
			}

			// The name may have changed above, so the open list is checked again to avoid a second
			// manager for the same file.
			retDb = GetDatenbankManager(db);
			if (retDb is not null)
			{
				this.SetActiveDatabase(db);
				return retDb;
			}

			DatenbankManager nDb = new DatenbankManager(ucTreeView);
			// messagebox von Modell-in-Modell-Datenbanken unterdruecken 
			nDb.AllowMessageBox = !upgradedBaseData;
			nDb.Open(db);
			if (!nDb.IsOpen)
			{
				return nDb;
			}

			// The manager is added before activation, because SetActiveDatabase only finds
			// managers that are in the list.
			this.datenbankListe.Add(nDb);
			this.SetActiveDatabase(db);
			// Selects the top-level tree node whose tag holds the manager with the now active file
			// name.
			if (this.aktuelleDatenbank is not null && this.aktuelleDatenbank.Basename.Length > 0)
			{
				if (ucTreeView is not null)
				{
					foreach (TreeNode node in ucTreeView.treeViewControl.Nodes)
					{
						IDatenbankManager tviewDMan = NodeTag.GetTag(node).DbManager;
						if (tviewDMan is not null)
						{
						    if (tviewDMan.Dateiname.Equals(this.aktuelleDatenbank.Dateiname))
						    {
						        ucTreeView.treeViewControl.SelectedNode = node;
						        break;
						    }
						}
					}
				}
			}

			// Standard coloring is applied only when a main form exists.
			if (mainForm is not null)
			{
				Evdania.Viewer.Core.Coloring.NetzEinfaerben.StandardEinfaerbung();
			}

			return nDb;
		}

		/// <summary>
		/// Opens a manager on null and makes it active. It is not added to datenbankListe, so it
		/// never shows up in DatabaseList or CloseAllDatabases.
		/// </summary>
		private void SetzeKeineAktuelleDatenbank()
		{
			DatenbankManager db = new DatenbankManager(ucTreeView);
			db.Open(null); // damit das Menu etc korrekt deaktiviert werden
			SetzeAktuelleDatenbank(db);
		}

		/// <summary>
		/// Throws NotImplementedException when no main form is set.
		/// </summary>
		public void SetProduktSelected(string produktname)
		{
			if (mainForm is not null)
			{
				mainForm.SetProduktSelected(produktname);
			}
			else
			{
				throw new NotImplementedException("mainForm.SetProduktSelected(produktname);");
			}
		}

		/// <summary>
		/// Removes the active manager from the list, switches to the placeholder and closes the old
		/// manager last. Because the field still holds it when SetzeAktuelleDatenbank runs, its map
		/// view is saved while it is still open.
		/// </summary>
		public void FileClose()
		{
			// Aktuelle Datenbank aus der Liste entfernen
			datenbankListe.Remove(this.AktuelleDatenbank);
			DatenbankManager dbMan = this.AktuelleDatenbank;
			SetzeAktuelleDatenbank(null);
			if (IsHeViewerStarted)
			{
				// Only in a process whose entry assembly passed the IsHeViewerStarted prefix
				// check.
				ViewManager?.ClearContent();
			}

			dbMan.Close();
			GC.Collect();
		}

		public List<DatenbankManager> DatenbankListe
		{
			get
			{
				return datenbankListe;
			}
		}

		/// <summary>
		/// Write-only. Used by SetzeAktuelleDatenbank only when no main form is set.
		/// </summary>
		public Evdania.Viewer.ManagerInterface.SetGuiForActiveDatabase DelegateSetGuiForActiveDatabase
		{
			set
			{
				this.setGuiForActiveDatabase = value;
			}
		}

		/// <summary>
		/// Central switch of the active database. Passing null recurses through OpenDatabase(null)
		/// into SetzeKeineAktuelleDatenbank, which sets the placeholder. The field therefore ends
		/// up holding the placeholder, while the main form is called first with the placeholder and
		/// then with null.
		/// </summary>
		internal void SetzeAktuelleDatenbank(DatenbankManager db)
		{
			if (mainForm is not null)
			{
				// Stores the outgoing database's coloring-button state and map view so they can be
				// restored later.
				if (this.AktuelleDatenbank is not null)
				{
					if (mainForm.MapAnsicht is not null)
					{
						this.AktuelleDatenbank.IsBtnEinfaerbungenAnzeigenOn = mainForm.IsBtnEinfaerbungenAnzeugenOn;
						this.AktuelleDatenbank.SaveView(mainForm.MapAnsicht);
					}
				}

				// Re-selecting the current database only refreshes the error label and skips the
				// rest of the switch.
				if (db is not null && this.AktuelleDatenbank == db)
				{
					mainForm.UpdateLabelFehlerStatus();
					return;
				}
			}

			aktuelleDatenbank = db;
			if (aktuelleDatenbank is null)
			{
				UcShowGraph.setGemerkteGanglinieNull();
				OpenDatabase((string)null);
			}

			// A main form takes precedence. Otherwise the delegate receives the file name, or an
			// empty string for null.
			if (mainForm is not null)
			{
				mainForm.SetzeAktuelleDatenbank(db);
			}
			else if (this.setGuiForActiveDatabase is not null)
			{
				if (db is not null)
				{
					this.setGuiForActiveDatabase(db.Dateiname);
				}
				else
				{
					this.setGuiForActiveDatabase("");
				}
			}

			// Color dictionaries are pushed to the view manager and the button state is restored
			// only for databases that have colored network objects.
			if (db is not null && db.HatNetzObjekteMitColor)
			{
				ViewManager?.Einfaerben(db.DictKnotenFarbe, db.DictKantenFarbe, db.DictEinzelflaechenFarbe, db.DictEinzugsflaechenFarbe, db.DictStrassenablaeufeFarbe, true);
				ViewManager?.Einfaerben();
				mainForm?.ToggleShowEinfaerbungen(db.IsBtnEinfaerbungenAnzeigenOn, true);
			}
		}

		/// <summary>
		/// Null when no main form is set.
		/// </summary>
		public Evdania.Viewer.ManagerInterface.IGoViewNetzansicht Netzansicht
		{
			get
			{
				if (mainForm is not null)
				{
					return mainForm.Netzansicht;
				}
				return null;
			}
		}

		/// <summary>
		/// Direct casts: an object that lacks the interface throws InvalidCastException, while null
		/// passes through as null.
		/// </summary>
		internal Evdania.Gui.Controls.IEvdaniaLaengsschnittNetzansicht LaengsschnittNetzansicht
		{
		    get
		    {
		        // fuer Kosim sind Netzansicht und ViewManager das gleiche Objekt
		        if (IsKosimViewer)
		        {
		            return (Evdania.Gui.Controls.IEvdaniaLaengsschnittNetzansicht)Netzansicht;
                }

		        return (Evdania.Gui.Controls.IEvdaniaLaengsschnittNetzansicht)ViewManager;
		    }
		}

		/// <summary>
		/// Registers the window globally, and also with its database's manager when that database
		/// is open. The per-database list is checked with Contains so it holds no duplicates.
		/// </summary>
		public void AddWindow(IUcManager f)
		{
			DatenbankManager dbMan = GetDatenbankManager(f.Database);
			if (dbMan is not null)
			{
				if (!dbMan.fensterListe.Contains(f))
				{
					dbMan.fensterListe.Add(f);
				}
			}

			alleFenster.Add(f);
		}

		/// <summary>
		/// List.Remove removes only the first occurrence from the per-database list. An unknown
		/// database is ignored.
		/// </summary>
		public void RemoveWindow(IUcManager f)
		{
			DatenbankManager dbMan = this.GetDatenbankManager(f.Database);
			if (dbMan is not null)
			{
				dbMan.fensterListe.Remove(f);
			}

			alleFenster.Remove(f);
		}

		/// <summary>
		/// Returns the live set, so changes by the caller affect this manager's tracking.
		/// </summary>
		public HashSet<IUcManager> GetFensterliste()
		{
			return alleFenster;
		}

		/// <summary>
		/// Closes every globally tracked window, then every window and form held per database, and
		/// finally clears all the lists.
		/// </summary>
		public void CloseAllWindows()
		{
			// Iterates over copies, so the enumeration stays valid if Close removes a window from
			// these collections.
			List<IUcManager> allOpenWindows = new List<IUcManager>(alleFenster);
			allOpenWindows.ForEach(delegate (IUcManager f)
			{
				if (f is not null)
				{
					f.Close();
				}
			});

            foreach (DatenbankManager db in datenbankListe)
			{
				List<IUcManager> dbWindows = new List<IUcManager>(db.fensterListe);
                dbWindows.ForEach(delegate (IUcManager f)
                {
	                if (f is not null)
	                {
		                f.Close();
	                }
                });
                
                db.fensterListe.Clear();
                // Takes the front entry, closes it unless it is null or disposed, and removes it,
                // until the list is empty.
                while (db.alleForms.Count > 0)
                {
	                if (db.alleForms[0] is not null && !db.alleForms[0].IsDisposed)
	                {
		                db.alleForms[0].Close();
	                }

	                db.alleForms.RemoveAt(0);
                }
			}

			alleFenster.Clear();
		}

		/// <summary>
		/// Goes to the main form when one exists. Otherwise the value is kept in the local field.
		/// </summary>
		public System.Windows.Forms.Cursor Cursor
		{
			get
			{
				if (mainForm is not null)
				{
					return mainForm.Cursor;
				}
				return this.cursor;
			}
			set
			{
				if (mainForm is not null)
				{
					mainForm.Cursor = value;
				}
				else
				{
					this.cursor = value;
				}
			}
		}

		/// <summary>
		/// The setter always writes the local field, but the getter prefers the main form's icon,
		/// so a set value only shows when no main form exists.
		/// </summary>
		public System.Drawing.Icon Icon
		{
			get
			{
				if (mainForm is not null)
				{
					return (System.Drawing.Icon)mainForm.WindowIcon;
				}

				return icon;
			}
			set
			{
				icon = value;
			}
		}

		/// <summary>
		/// Passes the same most-recently-used list to both menu variants. Without a main form
		/// nothing happens.
		/// </summary>
		public void SetLastFiles()
		{
			if (mainForm is not null)
			{
				mainForm.SetLastFiles(Properties.Settings.Default.MRU);
				mainForm.SetLastFilesv2(Properties.Settings.Default.MRU);
			}
		}

		private Evdania.Viewer.ManagerInterface.ILaengsschnitthelper laengsschnittHelper = null;

		/// <summary>
		/// Activates the main form if present, otherwise the separately assigned Form, otherwise
		/// nothing.
		/// </summary>
		internal void ActivateMainForm()
		{
			if (mainForm is not null)
			{
				mainForm.Activate();
				return;
			}
			if (form is not null)
			{
				form.Activate();
			}
		}

		private System.Drawing.Icon icon = null;

		private Form form = null;

		/// <summary>
		/// Dialog fields that are created on first use and reused by the Show methods below.
		/// </summary>
		private FrmMassenauswertg dialogMassenauswertung = null;

		private FrmMaximalauswertg dialogMaximalauswertung = null;

		private FrmModelvergleich _dialogModellvergleich = null;

		private IEvdaniaSucheInNetzansicht _sucheInNetzansicht = null;

		/// <summary>
		/// Prefers the main form's underlying form. The setter only matters when no main form is
		/// set.
		/// </summary>
		public Form Form
		{
			get
			{
				if (mainForm is not null)
				{
					return (Form)mainForm.GetForm();
				}
				return this.form;
			}
			set
			{
				this.form = value;
			}
		}

		/// <summary>
		/// Throws NotImplementedException when no main form is set. DockBottom behaves the same
		/// way.
		/// </summary>
		internal C1.Win.Command.C1DockingTab DockTabVorlage
		{
			get
			{
				if (mainForm is not null)
				{
					return mainForm.DockTabVorlage;
				}

				throw new System.NotImplementedException("mainForm.DockTabVorlage");
			}
		}

		internal C1.Win.Command.C1CommandDock DockBottom
		{
			get
			{
				if (mainForm is not null)
				{
					return mainForm.DockBottom;
				}

				throw new System.NotImplementedException("mainForm.DockBottom");
			}
		}

		/// <summary>
		/// Defaults to true when no main form is set.
		/// </summary>
		public bool IsGLmitKonstanten
		{
			get
			{
				if (mainForm is not null)
				{
					return mainForm.IsGLmitKonstanten;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Throws NotImplementedException when no main form is set. IsZoomToolOn behaves the same
		/// way.
		/// </summary>
		internal void Toggle0KoordsIgnoreChecked(bool isChecked)
		{
			if (mainForm is not null)
			{
				mainForm.Toggle0KoordsIgnoreChecked(isChecked);
			}
			else
			{
				throw new NotImplementedException(" mainForm.Toggle0KoordsIgnoreChecked(isChecked)");
			}
		}

		public bool IsZoomToolOn
		{
			get
			{
				if (mainForm is not null)
				{
					return mainForm.IsZoomToolOn;
				}
				else
				{
					throw new System.NotImplementedException("mainForm.IsZoomToolOn");
				}
			}
		}

		/// <summary>
		/// Silently ignored without a main form. SetInfoText behaves the same way.
		/// </summary>
		public void SetLabelAnzahlText(string text)
		{
			if (mainForm is not null)
			{
				mainForm.SetLabelAnzahlText(text);
			}
		}

		public void SetInfoText(string text)
		{
			if (mainForm is not null)
			{
				mainForm.SetInfoText(text);
			}
		}

		public void ShowIDBFInfoDialog()
		{
		}

		/// <summary>
		/// Falls back to the active database and returns false if there is none. The result is true
		/// after the dialog closes normally, whatever the user chose, and false only if an
		/// exception was caught.
		/// </summary>
		public bool ShowReportAssistant(DatenbankManager datenbank, ViewModus viewModus = null)
		{
			DatenbankManager dbMan = datenbank ?? this.AktuelleDatenbank;
			if (dbMan is null)
			{
				return false;
			}

			bool sofortErstellen = true;
			// The report form gets the manager, so report settings are created beforehand when
			// missing.
			if (dbMan.Reporteinstellungen is null)
			{
				dbMan.Reporteinstellungen = new ReportEinstellung();
			}

			try
			{
				FrmReportManager rm = new FrmReportManager(dbMan, viewModus);
				rm.ShowDialog();
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
				Logger.Log.Message(ex);
				sofortErstellen = false;
			}

			return sofortErstellen;
		}

		public bool ShowReportAssistant()
		{
			return this.ShowReportAssistant(null, null);
		}
		
		/// <summary>
		/// Returns null when the database is not open. The control is built by the database's
		/// manager and added to its window list.
		/// </summary>
		public UserControl ShowTable(string tableName, string Db, string titel, bool table, IUcManager ucManager)
		{
			DatenbankManager dbMan = GetDatenbankManager(Db);
			// True only for a supplied ucManager that is not an IUcManagerCore. In that case the
			// control is created in custom-form mode.
			bool use = ucManager is not null && !(ucManager is IUcManagerCore);

			if (dbMan is not null)
			{
				SelectionTabelleNetz sel = null;
				// A selection link to the network view is set up only when a view exists. The view
				// manager is left out in the KOSIM mode.
				if (Netzansicht is not null)
				{
					sel = new SelectionTabelleNetz(Netzansicht, this.IsKosimViewer ? null : this.ViewManager);
				}

				UcShowTable rc;
				// The usage mode is a static default read when the control is built, so it is
				// switched just around that creation and then restored.
				eUcUse ucUseOld = Evdania.Gui.Controls.UcBasis.ucUseStandard;
				
				if (use)
				{
					Evdania.Gui.Controls.UcBasis.ucUseStandard = eUcUse.CUSTOM_FORM;
				}

				rc = dbMan.ShowTable(tableName, titel, (table ? "Tabelle" : "Ansicht"), sel);

				if (use)
				{
					Evdania.Gui.Controls.UcBasis.ucUseStandard = ucUseOld;
				}

				if (rc is not null)
				{
					rc.Database = Db;
					rc.PlaceUserControl();
					// The supplied ucManager is attached only if the control did not pick one up
					// itself, and its caption is then refreshed.
					if (rc.UcManager is null)
					{
						if (ucManager is not null)
						{
							rc.UcManager = ucManager;
						}

						if (ucManager is not null)
						{
							ucManager.SetCaption();
						}
					}
				}

				dbMan.fensterListe.Add(rc);
				return rc;
			}

			return null;
		}

		/// <summary>
		/// Returns null when the database is not open, no curve list fits the element type, no
		/// definition has the given internal name, or the first data table is empty.
		/// </summary>
		public UserControl ShowCurve(string elementName, Evdania.Viewer.ManagerInterface.ElementType elementType, string variable2Name, string curve, string Db, IUcManager ucManager)
		{
			DatenbankManager dbMan = GetDatenbankManager(Db);
			bool use = ucManager is not null && !(ucManager is IUcManagerCore);

			if (dbMan is not null)
			{
				List<XmlNode> ganglinienListe;
				int elementNummer = -1;
				bool? isKnoten = true;
				string tabelle;
				ElementType2ElementtypNummer(elementType, out elementNummer, out isKnoten, out tabelle);
				// Node and edge types use separate diagram lists. A null flag means the AG type,
				// which has its own list.
				if (isKnoten.HasValue)
				{
					ganglinienListe = isKnoten.Value ? dbMan.GetListeAllerKnotenDiagramme() : dbMan.GetListeAllerKantenDiagramme();
				}
				else
				{
					if (elementType == Evdania.Viewer.ManagerInterface.ElementType.AG)
					{
						ganglinienListe = dbMan.GetListeAllerAgDiagramme();
					}
					else
					{
						ganglinienListe = null;
					}
				}

				if (ganglinienListe is null)
				{
					return null;
				}

				XmlNode XmlSelectedGraph = null;

				foreach (XmlNode gNode in ganglinienListe)
				{
					// Curve definitions are matched by their InternerName attribute, and the first
					// match wins.
					if (gNode.Attributes.GetNamedItem("InternerName").InnerText.Equals(curve))
					{
						XmlSelectedGraph = gNode;
						break;
					}
				}

				if (XmlSelectedGraph == null)
				{
					return null;
				}

				List<DataTable> kgTables = FrmSelectGraph.ReadGanglinienTables(XmlSelectedGraph, elementName, null);
				if (kgTables.Count == 0)
				{
					return null;
				}

				if (kgTables[0].Rows.Count == 0)
				{
					return null;
				}

				// Same static mode switch around construction as in ShowTable.
				eUcUse ucUseOld = Evdania.Gui.Controls.UcBasis.ucUseStandard;
				
				if (use)
				{
					Evdania.Gui.Controls.UcBasis.ucUseStandard = eUcUse.CUSTOM_FORM;
				}

				UcShowGraph dc = new UcShowGraph(kgTables, elementName, null, dbMan.Basename, false, XmlSelectedGraph, elementNummer, dbMan);
				
				if (use)
				{
					Evdania.Gui.Controls.UcBasis.ucUseStandard = ucUseOld;
				}

				if (dc.UcManager == null)
				{
					dc.UcManager = ucManager;
				}

				dc.PlaceUserControl();

				if (ucManager is not null)
				{
					ucManager.SetCaption();
				}

				return dc;
			}

			return null;
		}

		/// <summary>
		/// Reads the diagram definitions from a temporary manager loaded with the configuration of
		/// resultType, not from an open database. An unknown element type or an empty result type
		/// gives an empty list.
		/// </summary>
		public List<string> GetCurveList(Evdania.Viewer.ManagerInterface.ElementType elementtyp, string resultType)
		{
			List<string> m_Curves = new List<string>();
			int elementNummer = -1;
			bool? isKnoten = true;
			string tabelle;
			this.ElementType2ElementtypNummer(elementtyp, out elementNummer, out isKnoten, out tabelle);

			if (elementNummer == -1)
			{
				return m_Curves;
			}

			if (string.IsNullOrEmpty(resultType))
			{
				return m_Curves;
			}

			ViewModus viewmode = new ViewModus();

			DatenbankManager dm_tmp = new DatenbankManager(null);
			dm_tmp.ReadConfig(viewmode, resultType);
			List<XmlNode> diagrammListe = null;

			if (isKnoten.HasValue)
			{
				diagrammListe = dm_tmp.GetListeAllerDiagramme(viewmode, (bool)isKnoten);
			}
			else
			{
				if (elementtyp == Evdania.Viewer.ManagerInterface.ElementType.AG)
				{
					diagrammListe = dm_tmp.GetListeAllerAgDiagramme();
				}
			}

			// A definition is kept if its ElementtypNummer equals the element number, or if its
			// ElementtypNummerAusnahme differs from it, or, when neither attribute exists, if it
			// has a FilterElementtyp child for the table. For a Wehr (1, WEHR): number "1" is kept
			// and "0" dropped, exception "1" is dropped and "2" kept.
			foreach (XmlNode ganglinie in diagrammListe)
			{
				XmlNode elemNum = ganglinie.Attributes.GetNamedItem("ElementtypNummer");
				if (elemNum is not null)
				{
					if (elemNum.InnerText.Equals(elementNummer.ToString()))
					{
						m_Curves.Add(ganglinie.Attributes.GetNamedItem("InternerName").InnerText);
					}
				}
				else
				{
					elemNum = ganglinie.Attributes.GetNamedItem("ElementtypNummerAusnahme");
					if (elemNum is not null)
					{
						if (!elemNum.InnerText.Equals(elementNummer.ToString()))
						{
							m_Curves.Add(ganglinie.Attributes.GetNamedItem("InternerName").InnerText);
						}
					}
					else
					{
						XmlNode elemTabNum = ganglinie.SelectSingleNode(string.Format("FilterElementtyp[@Elementtyptabelle=\"{0}\"]", tabelle));
						if (elemTabNum is not null)
						{
							m_Curves.Add(ganglinie.Attributes.GetNamedItem("InternerName").InnerText);
						}
					}
				}
			}

			return m_Curves;
		}

		/// <summary>
		/// False when no database is active. Otherwise the result of the manager's curve dialog.
		/// </summary>
		public bool ShowCurveManager(GetUcManager ucManagerDelegate)
		{
			return aktuelleDatenbank is not null && aktuelleDatenbank.ShowGanglinien(ucManagerDelegate);
		}

		/// <summary>
		/// Numbers restart for each group, so 0 means Rohr among edges, Knoten among nodes and AG
		/// among area types. The bool says which diagram list applies, with null for AG.
		/// </summary>
		private void ElementType2ElementtypNummer(Evdania.Viewer.ManagerInterface.ElementType elementtyp, out int nummer, out bool? IsKnoten, out string tabelle)
		{
			switch (elementtyp)
			{
				case Evdania.Viewer.ManagerInterface.ElementType.Rohr:
					nummer = 0;
					IsKnoten = false;
					tabelle = "ROHR";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Wehr:
					nummer = 1;
					IsKnoten = false;
					tabelle = "WEHR";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Pumpe:
					nummer = 2;
					IsKnoten = false;
					tabelle = "PUMPE";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Grundseitenauslass:
					nummer = 3;
					IsKnoten = false;
					tabelle = "GRUNDSEITENAUSLASS";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Schieber:
					nummer = 4;
					IsKnoten = false;
					tabelle = "SCHIEBER";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Qregler:
					nummer = 5;
					IsKnoten = false;
					tabelle = "QREGLER";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Hregler:
					nummer = 6;
					IsKnoten = false;
					tabelle = "HREGLER";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Drossel:
					nummer = 7;
					IsKnoten = false;
					tabelle = "DROSSEL";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Knoten:
					nummer = 0;
					IsKnoten = true;
					tabelle = "SCHACHT";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Speicherschacht:
					nummer = 1;
					IsKnoten = true;
					tabelle = "SPEICHERSCHACHT";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Auslass:
					nummer = 2;
					IsKnoten = true;
					tabelle = "AUSLASS";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.Versickerungselement:
					nummer = 3;
					IsKnoten = true;
					tabelle = "VERSICKERUNGSELEMENT";
					break;

				case Evdania.Viewer.ManagerInterface.ElementType.AG:
					nummer = 0;
					IsKnoten = null;
					tabelle = "AUSSENGEBIET";
					break;

				// Unknown types get -1, which GetCurveList treats as no curves.
				default:
					nummer = -1;
					IsKnoten = false;
					tabelle = null;
					break;
			}
		}

		/// <summary>
		/// Same node/edge split as ElementType2ElementtypNummer, but AG and any unlisted type throw
		/// NotImplementedException.
		/// </summary>
		private bool IsKnoten(Evdania.Viewer.ManagerInterface.ElementType elementtyp)
		{
			switch (elementtyp)									  
			{
				case Evdania.Viewer.ManagerInterface.ElementType.Rohr:
					return false;
				case Evdania.Viewer.ManagerInterface.ElementType.Wehr:
					return false;
				case Evdania.Viewer.ManagerInterface.ElementType.Pumpe:
					return false;
				case Evdania.Viewer.ManagerInterface.ElementType.Grundseitenauslass:
					return false;
				case Evdania.Viewer.ManagerInterface.ElementType.Schieber:
					return false;
				case Evdania.Viewer.ManagerInterface.ElementType.Qregler:
					return false;
				case Evdania.Viewer.ManagerInterface.ElementType.Hregler:
					return false;
				case Evdania.Viewer.ManagerInterface.ElementType.Drossel:
					return false;

				case Evdania.Viewer.ManagerInterface.ElementType.Knoten:
					return true;
				case Evdania.Viewer.ManagerInterface.ElementType.Speicherschacht:
					return true;
				case Evdania.Viewer.ManagerInterface.ElementType.Auslass:
					return true;
				case Evdania.Viewer.ManagerInterface.ElementType.Versickerungselement:
					return true;

				default:
					throw new NotImplementedException("UnknownElementType");
			}
		}

		/// <summary>
		/// Keeps a single dialog instance and brings it to the front.
		/// </summary>
		public void ShowMassDataAnalysis()
		{
			if (dialogMassenauswertung is null)
            {
				dialogMassenauswertung = new FrmMassenauswertg();
            }

            // A dialog closed by the user is disposed, so Show throws ObjectDisposedException and
            // a new instance replaces it.
            try
            {
                dialogMassenauswertung.Show();
            }
            catch (ObjectDisposedException)
            {
                dialogMassenauswertung = new FrmMassenauswertg();
                dialogMassenauswertung.Show();
            }
			
			// Restores a minimized dialog so Activate makes it visible.
			if (dialogMassenauswertung.WindowState == FormWindowState.Minimized)
			{
				dialogMassenauswertung.WindowState = FormWindowState.Normal;
			}

            dialogMassenauswertung.Activate();
		}

		/// <summary>
		/// Same reuse and restore pattern as ShowMassDataAnalysis, for the maximum dialog.
		/// </summary>
		public void ShowMaximumDataAnalysis()
		{
            if (dialogMaximalauswertung is null)
            {
                dialogMaximalauswertung = new FrmMaximalauswertg();
            }

            try
            {
                dialogMaximalauswertung.Show();
            }
            catch (ObjectDisposedException)
            {
                dialogMaximalauswertung = new FrmMaximalauswertg();
                dialogMaximalauswertung.Show();
            }

            if (dialogMaximalauswertung.WindowState == FormWindowState.Minimized)
            {
                dialogMaximalauswertung.WindowState = FormWindowState.Normal;
            }

            dialogMaximalauswertung.Activate();
		}

		/// <summary>
		/// Creates a new modal dialog on each call, with the current icon.
		/// </summary>
		public void ShowErgebnisvergleich()
        {
            var FrmErgebnisvergleich = new FrmErgebnisvergleich();
            FrmErgebnisvergleich.Icon = this.Icon;
            FrmErgebnisvergleich.ShowDialog();
        }

		/// <summary>
		/// Shows a comparison of tableName between dbManager and dbVergleich. It returns false when
		/// a master-detail entry has no MergeBy or when the shown table has no records. An empty
		/// window is closed again.
		/// </summary>
		public bool OpenVergleichstabelle(ViewModus viewmode, DatenbankManager dbManager, 
			DatenbankManager dbVergleich, string tableName, string displayName, 
			Dictionary<String, bool> colsVisibility, 
			Dictionary<String, int> colsIndex,
			XmlNode xmlNodeName, bool isTable, string gruppe, bool gruppeIgnorieren, bool ignoreNull,
			Func<string, bool> isDepProperty, bool onlyShowChangedColumns)
		{
			bool openOk = true;
			// Comparison mode fixed to short output of deviations only.
			ReportDiffAnzeigeModus anzeigemodus = new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.NurAbweichungenKurz);
			TableVergleichWrapper otw = new TableVergleichWrapper(dbVergleich, anzeigemodus, null,
				false, colsVisibility, colsIndex,
				anzeigemodus.ToString(), gruppe, gruppeIgnorieren, ignoreNull);
			// Looks for a master-detail definition of the table in the view configuration. If one
			// exists, it decides which path below runs.
			string MasterDetailKnoten = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", tableName);
			XmlNode xmlMasterDetail = viewmode.Config.SelectSingleNode(MasterDetailKnoten);

			if (xmlMasterDetail is not null)
			{
				XmlNode master = xmlMasterDetail.SelectSingleNode("Master");
				XmlNode detail = xmlMasterDetail.SelectSingleNode("Detail");

				// Master-detail tables are shown only when the detail has a non-empty MergeBy.
				// Otherwise nothing opens.
				XmlNode mergeBy = detail.SelectSingleNode("@MergeBy");
				if ((mergeBy is not null) && (!string.IsNullOrEmpty(mergeBy.Value)))
				{
					// The merged table is built in the database from the master and detail
					// attributes and handed to the form as a reader.
					DbDataReader mergedTable = dbManager.DB.GetMasterDetailTable(master.SelectSingleNode("@Tabelle").Value,
						master.SelectSingleNode("@JoinBy").Value,
						detail.SelectSingleNode("@Tabelle").Value, detail.SelectSingleNode("@JoinBy").Value,
						detail.SelectSingleNode("@MergeBy").Value, detail.SelectSingleNode("@MergeView").Value,
						detail.SelectSingleNode("@MergeKey").Value).CreateDataReader();

					FrmShowTableVergleich tableView = new FrmShowTableVergleich(dbManager, otw, mergedTable, tableName, displayName, viewmode, "MasterDetail", string.Empty)
					{ OnlyShowChangedColumns = onlyShowChangedColumns };
					tableView.Show();

					if (!tableView.HasRecords())
					{
						tableView.Close();
						openOk = false;
					}
				}
				else
				{
					openOk = false;
				}
			}
			else
			{
				FrmShowTableVergleich tableView = new FrmShowTableVergleich(dbManager, otw, tableName, displayName, viewmode, (isTable ? "Tabelle" : "Ansicht"), string.Empty, isDepProperty)
			    { OnlyShowChangedColumns = onlyShowChangedColumns };
				// Registered in the manager's form list so that CloseAllWindows also closes it.
				dbManager.alleForms.Add(tableView);
				tableView.TableManager.SetConfigData(viewmode.Config, xmlNodeName);
				tableView.NurStammdaten = true;
                tableView.MitUntertabelle = true;
				tableView.Show();
				if (!tableView.HasRecords())
				{
					tableView.Close();
					openOk = false;
				}
			}

			return openOk;
		}

		/// <summary>
		/// Reuses the dialog until it is disposed. The icon is set only when a new dialog is
		/// created.
		/// </summary>
		public void ShowModelvergleich()
		{
			if (_dialogModellvergleich == null || _dialogModellvergleich.IsDisposed)
			{
				_dialogModellvergleich = new FrmModelvergleich(this);
                _dialogModellvergleich.Icon = Icon;
            }

            _dialogModellvergleich.Show();
		}

		/// <summary>
		/// Null when neither a stored object nor the main form implements the interface.
		/// </summary>
		internal IEvdaniaSucheInNetzansicht GetSucheInNetzansicht()
		{
			return this.SucheInNetzansicht as IEvdaniaSucheInNetzansicht;
		}

		/// <summary>
		/// The getter falls back to the main form when nothing usable was stored.
		/// </summary>
		public object SucheInNetzansicht
		{
			get
			{
				// A value assigned to the setter that does not implement
				// IEvdaniaSucheInNetzansicht is stored as null.
				if (_sucheInNetzansicht == null && MainForm != null)
					return MainForm;

				return _sucheInNetzansicht;
			}
			set
			{
				_sucheInNetzansicht = value as IEvdaniaSucheInNetzansicht;
			}
		}

		// wird null bei KOSIM

		public Evdania.Viewer.ManagerInterface.IViewerView ViewManager {get;set;}
		

		/// <summary>
		/// Set only in the constructor of the first instance.
		/// </summary>
		public Evdania.Viewer.ManagerInterface.ILaengsschnitthelper LaengsschnittHelper
		{
			get
			{
				return laengsschnittHelper;
			}
		}

		/// <summary>
		/// Both factories build their values from the application's default settings object.
		/// </summary>
		public FesteProduktabhaengeEinstellung CreateFesteEinstellung()
	    {
		    return new FesteProduktabhaengeEinstellung(Properties.Settings.Default);
	    }

	    public ProduktabhaengigeEinstellung CreateProduktabhaengigeEinstellung()
	    {
		    return ProduktabhaengigeEinstellung.GetDefaults(Properties.Settings.Default);
	    }

	    /// <summary>
	    /// Uses the static Settings, so LoadSettings must have run first. It also gets the live
	    /// list of open databases.
	    /// </summary>
	    public UserControl GetEinstellungenGanglinien()
	    {
		    return new UcEinstellungenDiagramm(Settings, HelperClassGeneral.ProductName, DatenbankListe, true);
	    }

	    #endregion
    }

}
