using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using C1.Zip;
using CommunityToolkit.Mvvm.Messaging;
using HE_Viewer.MapElements;
using HEManagerInterface;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Controls;
using Evdania.HE_Viewer.Controls;
using Evdania.IO;
using Evdania.ProgramManagement;
using Evdania.Viewer.Core.Gis;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Report;
using Evdania.Viewer.Core.Viewer;
using Evdania.Viewer.ManagerInterface;
using System.ComponentModel;

namespace Evdania.Viewer.Core
{
	/// <summary>
	/// EvdaniaViewer Datenbankzugriffsklasse inkl. Zugriffsmethoden auf DB des aktiven Treeview-Node
	/// </summary>
	public class DatenbankManager : IDisposable, IDatenbankManager, IViewerDatenbankManager
	{
		private DirectDatabase datenbank;
		private List<ViewModus> modi;
		private Dictionary<string, NamedColoredLayer> m_DictKantenFarbe;
		private Dictionary<string, NamedColoredLayer> m_DictKnotenFarbe;
		private Dictionary<string, NamedColoredLayer> m_DictEinzelflaechenFarbe;
		private Dictionary<string, NamedColoredLayer> m_DictEinzugsflaechenFarbe;
		private Dictionary<string, NamedColoredLayer> m_dictStrassenablaeufeFarbe;
		private ViewModus currentMode;
		private bool isOpen;
		private bool changedSettings;
		private DarstellungEinstellungen darstellungEinst;
		private bool noSaveView;

		/// <summary>string PathConfigfiles
		/// getter/setter where the XSD and config files are located</summary>
		public static string PathConfigfiles { get => ConfigFile.PathConfigfiles; set => ConfigFile.PathConfigfiles = value; }

		/// <summary>
		/// Liefert die Viewmodi
		/// </summary>
		public List<ViewModus> ViewModi { get => modi; }

		/// <summary>
		/// Farb-Informationen der Links für die Netzansicht
		/// </summary>
		public Dictionary<string, NamedColoredLayer> DictKantenFarbe
		{
			get { return m_DictKantenFarbe; }
		}
		/// <summary>
		/// Farb-Informationen der Knoten für die Netzansicht
		/// </summary>
		public Dictionary<string, NamedColoredLayer> DictKnotenFarbe
		{
			get { return m_DictKnotenFarbe; }
		}
		/// <summary>
		/// Farb-Informationen der Einzelflaechen für die Netzansicht
		/// </summary>
		public Dictionary<string, NamedColoredLayer> DictEinzelflaechenFarbe
		{
			get { return m_DictEinzelflaechenFarbe; }
		}
		/// <summary>
		/// Farb-Informationen der Einzugsflaechen für die Netzansicht
		/// </summary>
		public Dictionary<string, NamedColoredLayer> DictEinzugsflaechenFarbe
		{
			get { return m_DictEinzugsflaechenFarbe; }
		}
		/// <summary>
		/// Farb-Informationen der Strassenabläufe für die Netzansicht
		/// </summary>
		public Dictionary<string, NamedColoredLayer> DictStrassenablaeufeFarbe
		{
			get { return m_dictStrassenablaeufeFarbe; }
		}
		/// <summary>
		/// True, falls Farb-Informationen für die Netzansicht vorliegen
		/// </summary>
		public bool HatNetzObjekteMitColor
		{
			get
			{
				return DictKantenFarbe.Count > 0
					|| DictKnotenFarbe.Count > 0
					|| DictEinzelflaechenFarbe.Count > 0
					|| DictEinzugsflaechenFarbe.Count > 0
					|| DictStrassenablaeufeFarbe.Count > 0;
			}
		}
		/// <summary>
		/// True, falls der Button btnEinfaerbungenAnzeigen aktiviert wurde.
		/// </summary>
		public bool IsBtnEinfaerbungenAnzeigenOn { get; set; }

		/// <summary>
		/// True, falls die Tabellen bereits geöffnet wurden
		/// </summary>
		public bool TablesAlreadyOpen
        {
			get { return tablesAlreadyOpen; }
			set { tablesAlreadyOpen = value; }
        }

		private bool tablesAlreadyOpen = false;

		/// <summary>
		/// Liefert die Programmnamen aller Viewmodi
		/// </summary>
		public List<string> ListProduktnamen
		{
			get
			{
				List<string> produktnamen = new List<string>();
				foreach (ViewModus mode in modi)
				{
					produktnamen.Add(mode.Programmname);
				}
				return produktnamen;
			}
		}

		/// <summary>
		/// True, falls allowMessageBox gesetzt ist,
		/// d.h., es wird das Anzeigen von Messageboxen,
		/// sowohl in DLL als auch beim Laden der DB, erlaubt.
		/// </summary>
		private bool allowMessageBox = true;

		private string favordViewModus = "EXTRAN";
		private DatenbankManager.EnumFehlerstatus m_Fehlerstatus;

		private FrmSelectGraph graphDialog;
		private FrmSelectGraphsForReport graphsForReport;
		private FrmSQL sqlDialog;
		private Evdania.Gui.Controls.Projekteinstellung projEinst;
		private Evdania.Gui.Controls.Projekteinstellung projEinstLaengsschnitt;
		private string relPathLaengsschnittdatei;
		private ReportEinstellung reportEinst;
		private IGoDocumentWrapper darstellung;
		private bool isNetzGelesen;

		#region SetExtrasMenu

		private ToolStripMenuItem mnuExtras;
		private ToolStripMenuItem mnuTools;
		private ToolStripMenuItem mnuArchivInput;
		private ToolStripMenuItem mnuArchivOutput;
		private ToolStripMenuItem mnuArchivAll;
		private ToolStripMenuItem mnuImport;
		private ToolStripMenuItem mnuImporte;
		private ToolStripMenuItem mnuExport;
		private ToolStripButton btnReport;
		#endregion

		private UcTreeView ucTreeView1;
		/// <summary>
		/// Dieser Ucmanager ist der UcManager, der alle diese Fenstern (mit einer Konstruktor ohne IUcManager) öffnet.
		/// Der HashSet wird von vielen anderen UcManagern (wie UcBasis, UcWpfMessageBoxService, a.s.o.) gefüllt.
		/// </summary>

		public HashSet<IUcManager> fensterListe = new HashSet<IUcManager>();

		/// <summary>
		/// Zur Liste aller zu schließenden Windows Forms
		/// </summary>
		public List<Form> alleForms = new List<Form>();

		/// <summary>
		/// Zur Liste aller zu schließenden UserControls
		/// </summary>
		public List<UserControl> alleControls = new List<UserControl>();

		private string lblDateityp = "";
		private string lblDateidatum = "";
		private string basename = "";
		private string dateiname = "";
		private FrmStatus status;
		private Dictionary<string, TableInfo> uebersicht = new Dictionary<string, TableInfo>();
		private DateTime simulationsbeginn;
		private DateTime simulationsende;
		private TimeSpan berichtszeitschritt;
		private bool knotenlabelsVisible;
		private bool kantenlabelsVisible;
		private bool koordinaten0Ignoriert;
		private bool m_IsEinfaerbungTempOff;
		private bool noGUI;

		/// <summary>
		/// Gibt den DB-Aktuellen Viewmodus zurück
		/// </summary>
		public ViewModus CurrentMode
		{
			get
			{
				return currentMode;
			}
		}

		/// <summary>
		/// Aktuell gewählte Gruppe
		/// </summary>
		public string GruppenFilter { get; set; }


		/// <summary>
		/// Aktuell gewählte Gruppe invers?
		/// </summary>
		public bool GruppeInvers { get; set; }
		#region IDatenbankmanager
		/// <summary>
		/// Zugriff auf ADO.NET-Datenbank
		/// </summary>
		public DirectDatabase DB
		{
			get
			{
				return datenbank;
			}
		}

		/// <summary>
		/// Zugriff auf ADO.NET-Datenbank
		/// </summary>
		public IDirectDatabase IDB
		{
			get
			{
				if (datenbank != null)
				{
					return datenbank;
				}

				return null;
			}
		}
		#endregion

		/// <summary>
		/// Liefert die Studiendatei
		/// </summary>
		public string LblDateityp
		{
			get
			{
				return lblDateityp;
			}
		}

		/// <summary>
		/// Liefert das Studiendatum
		/// </summary>
		public string LblDateidatum
		{
			get
			{
				return lblDateidatum;
			}
		}

		/// <summary>
		/// Liefert true, wenn der aktuelle ViewModus Ganglinien hat
		/// </summary>
		public bool HatGanglinien
		{
			get { return currentMode != null && currentMode.XmlGanglinien != null; }
		}

		/// <summary>
		/// Liefert true, wenn der aktuelle ViewModus einen Laengsschnitt hat
		/// </summary>
		public bool HatLaengsschnitt
		{
			get
			{
				if (currentMode == null || currentMode.Config == null)
				{
					return false;
				}

				return currentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt") != null;
			}
		}

		/// <summary>
		/// Liefert eine DB Kurzinfo (z.B: EZG, Titel). ModellName wird im HeComOutput verwendet.
		/// </summary>
		/// <returns></returns>
		public string GetDBKurzinfo()
		{
			if (currentMode == null || currentMode.Config == null)
			{
				return null;
			}

			XmlNode projektstatusNode = currentMode.Config.SelectSingleNode("/Viewdefinition/DBKurzinfo");

			string projektstatus = null;
			if (projektstatusNode != null && projektstatusNode.Attributes["SQL-Abfrage"] != null)
			{
				string sql = projektstatusNode.Attributes["SQL-Abfrage"].Value;
				try
				{
					string stat = datenbank.ReadSingleValue(sql).ToString();
					if (projektstatusNode.Attributes["Enum"] != null)
					{
						string xpath = string.Format("/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar", projektstatusNode.Attributes["Enum"].Value);
						XmlNodeList xmlNodePar = null;
						if (currentMode != null && currentMode.Config != null)
						{
							xmlNodePar = currentMode.Config.SelectNodes(xpath);
						}

						if (xmlNodePar != null)
						{
							foreach (XmlNode xwert in xmlNodePar)
							{
								if (xwert.Attributes["Wert"].Value.Equals(stat))
								{
									projektstatus = xwert.Attributes["DisplayName"].Value;
									break;
								}
							}
						}
					}
					if (string.IsNullOrEmpty(projektstatus))
					{
						projektstatus = stat;
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Message("SQL expression: " + sql + "  -  " + ex);
				}
			}

			return projektstatus;
		}


		/// <summary>
		/// Liefert den DB Basenamen
		/// </summary>
		public string Basename
		{
			get
			{
				return basename;
			}
		}

		/// <summary>
		/// Liefert den DB Dateinamen
		/// </summary>
		public string Dateiname
		{
			get
			{
				return dateiname;
			}
		}

		/// <summary>
		/// Liefert den für den TreeView notwendigen, unverwechselbaren TreeView-DB-Namen (Dateiname)
		/// </summary>
		public string TreeViewName
		{
			get
			{
				return ViewerManager.Manager.GetTreeViewName(Dateiname);
			}
		}

		/// <summary>
		/// Liefert eine Hashtable mit Instanzen der Klasse TableInfo
		/// </summary>
		public Dictionary<string, TableInfo> Uebersicht
		{
			get
			{
				return uebersicht;
			}
		}

		#region Aktueller Produktname

		/// <summary>
		/// Liefert eine Liste der Programmnamen aus der ViewModus-Liste
		/// </summary>
		public List<string> ResultTypeList
		{
			get
			{
				List<string> retVal = null;

				if (modi != null)
				{
					retVal = new List<string>();
					foreach (var mode in modi)
					{
						if (mode.Programmname != null)
						{
							retVal.Add(mode.Programmname);
						}
					}
				}

				return retVal;
			}
		}

		/// <summary>
		/// Prüft, ob der als String übergebene Produktname in der DB-Liste existiert
		/// </summary>
		/// <param name="testType">Produktname zum testen</param>
		/// <returns>true, wenn der testType in der DB-Liste existiert, sonst false.</returns>
		public bool HasResultType(string testType)
		{
			if (modi != null)
			{
				foreach (ViewModus mode in modi)
				{
					if (mode.Programmname == testType)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Liefert aus der DB-Infotabelle die Funktion als String
		/// </summary>
		public string ResultFunction
		{
			get
			{
				if (datenbank != null)
				{
					return datenbank.GetFunction();
				}

				return null;
			}
		}

		/// <summary>
		/// Liefert aus der DB-Infotabelle die Funktion als Kürzel-String
		/// </summary>
		public string ResultFunctionKuerzel
		{
			get
			{
				if (datenbank != null)
				{
					return datenbank.GetFunctionKuerzel();
				}

				return null;
			}
		}
		/// <summary>
		/// Liefert den aktiven Produktnamen
		/// </summary>
		public string ActiveResultType
		{
			get
			{
				return currentMode.Programmname;
			}
		}

		#endregion

		/// <summary>
		/// erzeugt eine Instanz der Datenbankklasse ohne Oberfläche
		/// </summary>
		public DatenbankManager()
		{
			noGUI = true;

			m_DictKantenFarbe = new Dictionary<string, NamedColoredLayer>();
			m_DictKnotenFarbe = new Dictionary<string, NamedColoredLayer>();
			m_DictEinzelflaechenFarbe = new Dictionary<string, NamedColoredLayer>();
			m_DictEinzugsflaechenFarbe = new Dictionary<string, NamedColoredLayer>();
			m_dictStrassenablaeufeFarbe = new Dictionary<string, NamedColoredLayer>();
		}

		/// <summary>
		/// erzeugt eine Instanz der Datenbankklasse
		/// </summary>
		/// <param name="treeViewControl">TreeView, in dem die Datenbank dargestellt wird</param>
		public DatenbankManager(UcTreeView treeViewControl)
		{
			ucTreeView1 = treeViewControl;

			if (ViewerManager.Manager.Netzansicht != null)
			{
				darstellung = ViewerManager.Manager.Netzansicht.GetNewDocument();
			}

			m_DictKantenFarbe = new Dictionary<string, NamedColoredLayer>();
			m_DictKnotenFarbe = new Dictionary<string, NamedColoredLayer>();
			m_DictEinzelflaechenFarbe = new Dictionary<string, NamedColoredLayer>();
			m_DictEinzugsflaechenFarbe = new Dictionary<string, NamedColoredLayer>();
			m_dictStrassenablaeufeFarbe = new Dictionary<string, NamedColoredLayer>();
		}

		/// <summary>
		/// Setzt den Datenbankbestandteil des LZ-/KOSIM-HE8-TMR-Menüs
		/// </summary>
		/// <param name="mnuFileImport"></param>
		/// <param name="mnuFileExport"></param>
		/// <param name="mnuInput"></param>
		/// <param name="mnuOutput"></param>
		/// <param name="mnuAll"></param>
		public void SetFileSubmenus(ToolStripMenuItem mnuFileImport, ToolStripMenuItem mnuFileExport,
			ToolStripMenuItem mnuInput, ToolStripMenuItem mnuOutput, ToolStripMenuItem mnuAll)
		{
			mnuArchivAll = mnuAll;
			mnuArchivInput = mnuInput;
			mnuArchivOutput = mnuOutput;
			mnuImport = mnuFileImport;
			mnuExport = mnuFileExport;
			SetFileSubmenus();
		}

		/// <summary>
		/// Setzt den Importbestandteil des KOSIM-V2-Menüs
		/// </summary>
		/// <param name="mnuImportV2"></param>
		public void SetFileSubmenusImportV2(ToolStripMenuItem mnuImportV2)
		{
			mnuImporte = mnuImportV2;

			if (currentMode.Config != null)
			{
				foreach (XmlNode addon in currentMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"Import\"]"))
				{
					if (Check_HideForExternalUse(addon))
					{
						continue;
					}
					XmlNode invisibleNode = addon.SelectSingleNode("@InvisibleKlasse");
					if (invisibleNode == null || string.IsNullOrEmpty(invisibleNode.Value) || !currentMode.IsInVisible(invisibleNode.Value))
					{
						string assembly = addon.SelectSingleNode("@Assembly").Value;

						if (ExtraFabrik.ExistAssembly(assembly))
						{
							ToolStripMenuItem item = new ToolStripMenuItem(addon.SelectSingleNode("@DisplayName").Value);
							item.Click += item_ClickImport;
							mnuImporte.DropDownItems.Add(item);
						}
					}
				}
			}
			// The import menu is enabled only when it holds more than one entry.
			mnuImporte.Enabled = mnuImporte.DropDownItems.Count > 1;
		}

		private void SetFileSubmenus()
		{
			if (mnuArchivAll == null || mnuArchivInput == null || mnuArchivOutput == null || mnuImport == null || mnuExport == null)
			{
				return;
			}

			mnuImport.DropDownItems.Clear();
			mnuExport.DropDownItems.Clear();

			if (currentMode != null)
			{
				#region Archivierung

				if (currentMode.ArchivInput.Count > 0)
				{
					mnuArchivInput.Enabled = true;
				}

				if (currentMode.ArchivOutput.Count > 0)
				{
					mnuArchivOutput.Enabled = true;
				}

				// "Archive all" is enabled only when both input and output archiving are enabled.
				// Those two are only ever switched on here, never off, while a mode is set.
				mnuArchivAll.Enabled = mnuArchivInput.Enabled && mnuArchivOutput.Enabled;
				#endregion

				#region Import/Export

				if (currentMode.Config != null)
				{
					#region Import
					foreach (XmlNode addon in currentMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"Import\"]"))
					{
						if (Check_HideForExternalUse(addon))
						{
							continue;
						}
						XmlNode invisibleNode = addon.SelectSingleNode("@InvisibleKlasse");
						if (invisibleNode == null || string.IsNullOrEmpty(invisibleNode.Value) || !currentMode.IsInVisible(invisibleNode.Value))
						{

							string assembly = addon.SelectSingleNode("@Assembly").Value;

							if (ExtraFabrik.ExistAssembly(assembly))
							{
								ToolStripMenuItem item = new ToolStripMenuItem(addon.SelectSingleNode("@DisplayName").Value);
								item.Click += item_ClickImport;
								mnuImport.DropDownItems.Add(item);
							}
						}
					}
					#endregion
					#region Export
					foreach (XmlNode addon in currentMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"Export\"]"))
					{
						if (Check_HideForExternalUse(addon))
						{
							continue;
						}

						XmlNode invisibleNode = addon.SelectSingleNode("@InvisibleKlasse");
						if (invisibleNode == null || string.IsNullOrEmpty(invisibleNode.Value) || !currentMode.IsInVisible(invisibleNode.Value))
						{
							string assembly = addon.SelectSingleNode("@Assembly").Value;
							if (ExtraFabrik.ExistAssembly(assembly))
							{
								ToolStripMenuItem item = new ToolStripMenuItem(addon.SelectSingleNode("@DisplayName").Value);
								item.Click += item_ClickExport;
								mnuExport.DropDownItems.Add(item);
							}
						}
					}
					#endregion
				}
				#endregion

			}
			else
			{
				mnuArchivAll.Enabled = false;
				mnuArchivInput.Enabled = false;
				mnuArchivOutput.Enabled = false;
			}

			mnuImport.Enabled = mnuImport.DropDownItems.Count > 0;
			mnuExport.Enabled = mnuExport.DropDownItems.Count > 0;
		}

		/// <summary>
		/// Archiviert die Eingabe- und/oder Ausgabedateien des aktuellen Viewmodus in eine ZIP-Datei
		/// </summary>
		/// <param name="was">Art der zu archivierenden Dateien</param>
		public void DoArchive(ArchiveEnum was)
		{
			IEnumerable<string> dateien = null;
			switch (was)
			{
				case ArchiveEnum.Input:
					dateien = new List<string>(currentMode.ArchivInput);
					break;
				case ArchiveEnum.Output:
					dateien = new List<string>(currentMode.ArchivOutput);
					break;
				case ArchiveEnum.All:
					dateien = new List<string>(currentMode.ArchivInput);
					// For "All", input and output lists are merged with Union, so a file listed in
					// both is archived only once.
					dateien = dateien.Union(currentMode.ArchivOutput);
					break;
			}

			try
			{
				FileInfo dbInfo = new FileInfo(dateiname);
				string extension = dbInfo.Extension;
				string verzeichnis = dbInfo.DirectoryName + "\\";
				// The ZIP name is built from the lower-cased database file name with its extension
				// removed. For example, "model.idbf" becomes "model.idbf.zip" and then
				// "model.zip".
				string zipName = dbInfo.Name.ToLower() + ".zip";
				zipName = zipName.Replace(extension, string.Empty);

				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Title = Resources.Archivierung;
				dlg.Filter = "ZIP|*.zip";
				dlg.InitialDirectory = verzeichnis;
				dlg.FileName = zipName;
				dlg.OverwritePrompt = true;
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				zipName = dlg.FileName;

				using (C1ZipFile zip = new C1ZipFile())
				{
					zip.Create(zipName);
					zip.OpenBatch();
					string altesVerzeichnis = Environment.CurrentDirectory;
					try
					{
						// The current directory is switched to the database directory so that
						// relative paths resolve there. The finally block restores it even if
						// adding an entry fails.
						Environment.CurrentDirectory = verzeichnis;
						string datenDir1 = (string)datenbank.ReadSingleValue("SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'DatenDir1'");
						string datenDir2 = (string)datenbank.ReadSingleValue("SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'DatenDir2'");

						foreach (string datei in dateien)
						{
							// Empty entries in the archive lists are ignored.
							if (datei.Length == 0)
							{
								continue;
							}

							// Each archive path is resolved in a fixed order: relative to the
							// database directory, then by bare file name, then below DatenDir1,
							// then below DatenDir2. A file found nowhere is skipped without a
							// message.
							string pfad = datei.Replace(verzeichnis, string.Empty);
							FileInfo dateiInfo = new FileInfo(pfad);
							if (!dateiInfo.Exists)
							{
								pfad = dateiInfo.Name;
								dateiInfo = new FileInfo(pfad);
							}
							if (!dateiInfo.Exists && datenDir1 != null)
							{
								dateiInfo = new FileInfo(datenDir1 + "\\" + pfad);
							}
							if (!dateiInfo.Exists && datenDir2 != null)
							{
								dateiInfo = new FileInfo(datenDir2 + "\\" + pfad);
							}
							if (dateiInfo.Exists)
							{
								// The entry is added with a path depth equal to the number of
								// backslashes in the full path. For example, "C:\proj\out\a.dat"
								// has 3 backslashes, so the depth is 3.
								string ohneTrenner = dateiInfo.FullName.Replace("\\", string.Empty);
								int pfadTiefe = dateiInfo.FullName.Length - ohneTrenner.Length;
								zip.Entries.Add(dateiInfo.FullName, pfadTiefe);
							}
						}

						// Output and full archives also include the database file. The connection
						// is closed while the file is added to the ZIP and reopened afterwards
						// with the same file name.
						if (was != ArchiveEnum.Input)
						{
							datenbank.Close();
							zip.Entries.Add(dateiname);
							datenbank.Open(dateiname);
						}
					}
					finally
					{
						zip.CloseBatch();
						Environment.CurrentDirectory = altesVerzeichnis;
					}
				}

				MessageBox.Show(string.Format(Resources.ArchivAngelegt, zipName), Resources.Archivierung);
			}
			catch (Exception ex)
			{
				Logger.Log.Message(ex);
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Liest die Konfiguration für den Viewmodus ein
		/// </summary>
		/// <param name="modus">Viewmodus</param>
		/// <param name="progname">Programmname</param>
		public void ReadConfig(ViewModus modus, string progname)
		{
			ConfigFile.ReadConfig(datenbank, modus, progname);
			if (currentMode == null)
			{
				currentMode = modus;
			}
		}

		/// <summary>
		/// Öffnet eine Datenbank
		/// </summary>
		/// <param name="db">Datenbankdatei</param>
		public void Open(string db)
		{
			try
			{
				Close();
				if(ViewerManager.Manager != null && ViewerManager.Manager.IsKosimViewer)
				{
					datenbank = new DirectDatabase(EnumDbManagerType.Sqlite);
				}
				else
				{
					datenbank = new DirectDatabase();
				}


				datenbank.AllowNew = false;
				if (!noGUI)
				{
					sqlDialog = new FrmSQL();
				}

				modi = new List<ViewModus>();

				if (db != null)
				{
					if (ViewerManager.Manager != null)
					{
						ViewerManager.Manager.Cursor = Cursors.WaitCursor;
					}
					if (!noGUI)
					{
						status = new FrmStatus();
						if (ViewerManager.Manager != null && ViewerManager.Manager.Icon != null)
						{
							status.Icon = ViewerManager.Manager.Icon;
						}
						status.MitFortschrittsanzeige = false;
						status.Ueberschrift = Resources.StatusUeberschrift;
						status.Show();
						status.Abschnitt = Resources.StatusDatenbankOeffnen;
					}

					datenbank.Open(db);

					// Wenn ProfileEditor oder Viewer geöffnet sind, Meldung ausgeben und false liefern, false bewirkt, dass der FileDB-Dialog nochmal aufgeht
					if (!CheckHeViewrFree.CheckWithMessage(datenbank, noGUI))
					{
						datenbank.Close();
						datenbank = null;
						Close();
						return;
					}

					isOpen = true;
					dateiname = db;

					FileInfo info = new FileInfo(db);
					basename = info.Name;

					currentMode = null;

					#region ggf leere Metatabellen vorhanden
					if (datenbank.GetHasNoModelData())
					{
						throw new EvdaniaDatabaseException(Resources.LZNoModelOutput);
					}
					#endregion ggf leere Metatabellen vorhanden

					List<EvdaniaProgInfo> infoList = datenbank.GetProgInfos();
					if (infoList.Count == 0)
					{
						throw new EvdaniaDatabaseException(string.Format(Resources.KeineProginfosInIdbf,datenbank.DatabaseName));
					}
					// Only the first program info decides the long-term licence check. For an
					// "LZ-" database without that licence, the database is closed and db is set to
					// null, so the rest of the open sequence is skipped.
					if (infoList.First().Programm.StartsWith("LZ-") && !LizenzManager.Instance.IsLangzeit)
                    {
						(new FrmLangzeitWerbung(true)).ShowDialog();
						this.Close();
						lblDateityp = "";
						db = null;
					}

					if (db != null)
					{
						string txtDBs = "";
						foreach (EvdaniaProgInfo info2 in infoList)
						{
							ViewModus modus = new ViewModus();
							modus.Programmname = info2.Programm;
							modus.Programmversion = info2.Version;
							modi.Add(modus);
							if (txtDBs.Length > 0)
							{
								txtDBs += " / ";
							}

							ReadConfig(modus, info2.Programm);
							// Only the mode named in favordViewModus becomes current here. If no
							// program matches it, currentMode stays null and the "unknown file
							// format" message below is shown.
							if (modus.Programmname == favordViewModus)
							{
								currentMode = modus;
							}

							txtDBs += info2.Programm;

							// The mode is added and its config read before this version check
							// throws, so the catch block closes the database again.
							if (info2.DBVersion == 1)
							{
								throw new EvdaniaDatabaseException(Resources.Datenbank6_7);
							}
						}

						// TreeView-Knoten der ausgewählten Datenbank hinzufügen
						if (!noGUI && ucTreeView1 != null)
						{
							ucTreeView1.AddDBNodeToTreeView(this);
						}

						#region Update KOSIM
						bool updated = false;
						if (currentMode != null && currentMode.Config != null)
						{
							// Only the first visible Update add-on is considered. The loop breaks
							// after it whether or not its interface could be created.
							foreach (XmlNode addOnUpdate in currentMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"Update\"]"))
							{
								if (Check_HideForExternalUse(addOnUpdate))
								{
									continue;
								}

								string updateAssembly = addOnUpdate.SelectSingleNode("@Assembly").Value;
								string updateKlasse = addOnUpdate.SelectSingleNode("@Klasse").Value;

								IUpdateDB updater = ExtraFabrik.GetInterface<IUpdateDB>(updateAssembly, updateKlasse);
								if (updater == null)
								{
									break;
								}
								updater.AllowMessageBox = allowMessageBox;

								updated = updater.Update(datenbank);
								break;
							}
						}

						// After an update the program versions may have changed, so existing modes
						// are refreshed by program name. No new modes are added here.
						if (updated)
						{
							infoList = datenbank.GetProgInfos();

							foreach (EvdaniaProgInfo progInfo in infoList)
							{
								ViewModus modus = modi.Find(e => e.Programmname.Equals(progInfo.Programm));
								if (modus != null)
								{
									modus.Programmversion = progInfo.Version;
								}
							}
						}

						#endregion

						lblDateityp = txtDBs;

						CreateViews();
						if (ViewerManager.Manager != null)
						{
							ViewerManager.Manager.Cursor = Cursors.Default;
						}

						LizenzManager lm = LizenzManager.Instance;
						if (lm.IsDemo)
						{
							if (lm.IsDemoExpired)
							{
								Close();
								lblDateityp = "";
								MessageBox.Show(Resources.DemoAbgelaufen);
								db = null;
							}
							else if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.Kosim)
							{
								int anzahlNetzelemente = 0;

								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("FLAECHEBESTAND");
								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("MISCHWASSERBAUWERKBESTAND");
								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("REGENWASSERNUTZUNGBESTAND");
								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("RIGOLEBESTAND");
								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("REGENWASSERBEHANDLUNGBESTAND");
								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("REGENRUECKHALTEBECKENBESTAND");
								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("VERZWEIGUNGBESTAND");
								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("EINZELEINLEITERBESTAND");
								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("TRANSPORTBESTAND");
								anzahlNetzelemente += datenbank.GetRowCountFromSelectCount("MULDEBESTAND");

								if (lm.IsDemoLimitExceeded(anzahlNetzelemente))
								{
									Close();
									lblDateityp = "";
									MessageBox.Show(string.Format(Resources.DemoVersionkosim, LizenzManager.DEMOLIMIT));
									db = null;
								}
							}
							else
							{
								int anzahlHaltungen = datenbank.GetRowCountFromSelectCount("ROHR");
								int anzahlSchaechte = datenbank.GetRowCountFromSelectCount("SCHACHT");
								if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.ViewerFree && lm.IsDemo)
								{
									// Viewer 8 free - blockieren
									Close();
									lblDateityp = "";
									MessageBox.Show(Resources.ViewerFreeDatenbankOeffnenNichtOhneLizenz);
									db = null;
								}
								else if (lm.IsDemoLimitExceeded(anzahlHaltungen) || lm.IsDemoLimitExceeded(anzahlSchaechte))
								{
									Close();
									lblDateityp = "";
									MessageBox.Show(string.Format(Resources.DemoVersion, LizenzManager.DEMOLIMIT));
									db = null;
								}
							}
						}

						// Berechnungslizenz fehlt, kann aber gebraucht werden
						if (lm.IsBerechnungsLizenz)
						{
							Close();
							if (allowMessageBox)
							{
								MessageBox.Show(lm.BerechnungsLizenzMeldungText);
							}
							db = null;
						}
					}
				}

				// With no program info at all, a single default mode with the "Default" config is
				// added, so modi is never empty after Open.
				if (modi.Count == 0)
				{
					ViewModus modus = new ViewModus();
					modi.Add(modus);
					ReadConfig(modus, "Default");
				}

				if (currentMode == null && modi.Count > 0)
				{
					MessageBox.Show(string.Format(Resources.UnbekanntesDateiformat, modi[0].Programmname));
				}

				if (db != null)
				{
					if (ViewerManager.Manager != null)
					{
						ViewerManager.Manager.Cursor = Cursors.WaitCursor;
					}
					if (!noGUI)
					{
						status.Abschnitt = Resources.StatusTreeAnlegen;
					}
					FileInfo info = new FileInfo(db);
					lblDateidatum = string.Format(Resources.Dateidatum, info.LastWriteTime.ToString());
					if (Evdania.Viewer.Core.Properties.Settings.Default.MRU == null)
					{
						Evdania.Viewer.Core.Properties.Settings.Default.MRU = new StringCollection();
					}

					// Most-recently-used list: a new file is inserted at the top and the list is
					// trimmed to MaxMRU. For example, with MaxMRU 4 the fifth entry is removed. A
					// known file is moved to the top instead.
					if (db.Length > 0)
					{
						if (!Evdania.Viewer.Core.Properties.Settings.Default.MRU.Contains(db))
						{
							Evdania.Viewer.Core.Properties.Settings.Default.MRU.Insert(0, db);
							if (Evdania.Viewer.Core.Properties.Settings.Default.MRU.Count > Evdania.Viewer.Core.Properties.Settings.Default.MaxMRU)
							{
								Evdania.Viewer.Core.Properties.Settings.Default.MRU.RemoveAt(Evdania.Viewer.Core.Properties.Settings.Default.MaxMRU);
							}
						}
						else
						{
							Evdania.Viewer.Core.Properties.Settings.Default.MRU.Remove(db);
							Evdania.Viewer.Core.Properties.Settings.Default.MRU.Insert(0, db);
						}

						if (ViewerManager.Manager != null)
						{
							ViewerManager.Manager.SetLastFiles();
						}
					}

					if (currentMode != null && currentMode.Config != null)
					{

						object ignoriereKoordinaten = null;

						#region Simulationsbeginn
						XmlNode xnode = currentMode.Config.SelectSingleNode("/Viewdefinition/Simulationsbeginn/SQL");
						if (xnode != null)
						{
							string erg = "";
							using DbDataReader r = datenbank.ReadSelect(xnode.InnerText);
							while (r.Read())
							{
								erg = r.GetString(0);
							}
							r.Close();
							// If the text cannot be parsed as a date, the start falls back to
							// DateTime's default value. An empty result leaves the previous value
							// unchanged.
							if (!string.IsNullOrEmpty(erg) && !DateTime.TryParse(erg, out simulationsbeginn))
							{
								simulationsbeginn = new DateTime();
							}
						}
						#endregion

						#region Simulationsende
						xnode = currentMode.Config.SelectSingleNode("/Viewdefinition/Simulationsende/SQL");
						if (xnode != null)
						{
							string erg = "";
							using DbDataReader r = datenbank.ReadSelect(xnode.InnerText);
							if (r != null)
							{
								while (r.Read())
								{
									erg = r.GetString(0);
								}
								r.Close();
							}
							if (!string.IsNullOrEmpty(erg) && !DateTime.TryParse(erg, out simulationsende))
							{
								simulationsende = new DateTime();
							}
						}
						#endregion

						#region Berichtszeitschritt
						xnode = currentMode.Config.SelectSingleNode("/Viewdefinition/Berichtszeitschritt/SQL");
						if (xnode != null)
						{
							double erg = 1.0;
							using DbDataReader r = datenbank.ReadSelect(xnode.InnerText);
							if (r != null)
							{
								while (r.Read())
								{
									erg = r.GetDouble(0);
								}
								r.Close();
							}
							// The configured value is read as minutes, and the last row wins. For
							// example, 5.0 gives a step of 00:05:00. With no rows, the default 1.0
							// gives one minute.
							berichtszeitschritt = TimeSpan.FromMinutes(erg);
						}
						#endregion

						ignoriereKoordinaten = datenbank.ReadSingleValue("SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = '0Koordinate'");

						if (ignoriereKoordinaten != null && ViewerManager.Manager != null && ViewerManager.Manager.Netzansicht != null)
						{
							// The stored text must be "True" or "False", because bool.Parse throws
							// on anything else and the catch block then closes the database.
							ViewerManager.Manager.Netzansicht.Ignoriere0Koordinaten = bool.Parse((string)ignoriereKoordinaten);
							ViewerManager.Manager.ViewManager.Ignoriere0Koordinaten = bool.Parse((string)ignoriereKoordinaten);
						}
					}
				}
			}
			catch (Exception e)
			{
				Close();
				db = null;
				// EvdaniaDatabaseException carries a user message and is only shown. Any other
				// exception is also written to the log.
				if (e is not EvdaniaDatabaseException)
				{
					Logger.Log.Message(e);
				}

				if(ViewerManager.Manager != null)
                {
					ViewerManager.Manager.ActivateMainForm();
				}

				MessageBox.Show(e.Message);
			}
			finally
			{
				// The status form is closed on every path, including early returns and exceptions.
				if (status != null)
				{
					status.Close();
					status = null;
				}

				if (ViewerManager.Manager != null)
				{
					ViewerManager.Manager.Cursor = Cursors.Default;
				}
			}
		}

		#region CreateViews
		/// <summary>
		/// Creates configured indexes first, then views, for every mode that has a config, not only
		/// the current one. Errors on a single index or view are shown and skipped.
		/// </summary>
		private void CreateViews()
		{
			if (currentMode == null)
			{
				return;
			}

			foreach (ViewModus modus in modi)
			{
				if (modus.Config != null)
				{
					if (!noGUI)
					{
						status.MitFortschrittsanzeige = true;
						status.Abschnitt = Resources.StatusIndexAnlegen;
					}
					XmlNodeList nodes = modus.Config.SelectNodes("Viewdefinition/Index");
					if (nodes != null && nodes.Count > 0)
					{
						int menge = nodes.Count;
						int index = 0;

						foreach (XmlNode viewNode in nodes)
						{
							if (!noGUI)
							{
								status.SetFortschritt(index++, menge);
							}
							XmlNode name = viewNode.SelectSingleNode("@Name");
							// Index and view names are upper-cased before they reach the database.
							string indexname = name.Value.ToUpper();
							string tabelle = viewNode.SelectSingleNode("@Tabelle").Value;
							string spalten = viewNode.SelectSingleNode("@Spalten").Value;

							XmlNode isPrimaryKeyNode = viewNode.SelectSingleNode("@IsPrimaryKey");
							bool isPrimaryKey = isPrimaryKeyNode != null && bool.Parse(isPrimaryKeyNode.Value);

							XmlNode doIndexReset = viewNode.SelectSingleNode("@DoIndexReset");

							// With DoIndexReset="true", the index is dropped before it is created
							// again.
							if (doIndexReset != null && bool.Parse(doIndexReset.Value))
							{
								try
								{
									datenbank.DeleteIndex(indexname, tabelle, spalten, isPrimaryKey);
								}
								catch (Exception e)
								{
									MessageBox.Show(e.Message, name.Value);
								}
							}

							try
							{
								datenbank.CreateIndex(indexname, tabelle, spalten, isPrimaryKey);
							}
							catch (Exception e)
							{
								MessageBox.Show(e.Message, name.Value);
							}
						}
					}

					if (!noGUI)
					{
						status.Abschnitt = Resources.StatusViewsAnlegen;
					}
					nodes = modus.Config.SelectNodes("/Viewdefinition/Ansicht");
					int count = nodes.Count;
					int i = 0;

					List<string> adHocViews = new List<string>();
					foreach (XmlNode viewNode in nodes)
					{
						if (!noGUI)
						{
							status.SetFortschritt(i++, count);
						}
						XmlNode xmlName = viewNode.SelectSingleNode("@Name");
						XmlNode xmlAdHoc = viewNode.SelectSingleNode("@AdHoc");
						// Views marked AdHoc="true" are not created in the database. Their SQL is
						// run directly when the table is shown.
						if (xmlAdHoc == null || xmlAdHoc.Value.ToLower() != "true")
						{
							string sql = SqlHelper.GetSuitableSqlStatement(viewNode.SelectNodes("SQL"), this.datenbank.DbManagerType);
							try
							{
								datenbank.CreateView(xmlName.Value.ToUpper(), sql);
								adHocViews.Add(xmlName.Value.ToUpper());
							}
							catch (Exception e)
							{
								MessageBox.Show(e.Message, xmlName.Value);
							}
						}
					}

					// The row counts below run only after the created views have been committed.
					datenbank.Commit();
					foreach (string view in adHocViews)
					{
						datenbank.RowCountTable(view);
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Liefert true, wenn die Datenbank geöffnet ist.
		/// </summary>
		public bool IsOpen
		{
			get
			{
				return isOpen;
			}
		}

		/// <summary>
		/// Gibt eine Beschreibung zu einer Tabelle
		/// </summary>
		/// <param name="tabelle">Name der Tabelle</param>
		/// <returns>Beschreibung der Tabelle als String</returns>
		public string GetTableDescription(string tabelle)
		{
			if (currentMode == null || currentMode.Config == null)
			{
				return "";
			}
			StringBuilder beschreibung = new StringBuilder();
			beschreibung.AppendLine(tabelle);
			beschreibung.AppendLine("===============");
			beschreibung.AppendLine();

			string xpath = string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]/Beschreibung", tabelle);
			XmlNode xnode = currentMode.Config.SelectSingleNode(xpath);

			if (xnode == null)
			{
				xpath = string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]/Beschreibung", tabelle);
				xnode = currentMode.Config.SelectSingleNode(xpath);
				if (xnode == null)
				{
					return beschreibung.ToString();
				}
			}

			beschreibung.AppendLine(xnode.InnerText);


			return beschreibung.ToString();
		}
		#region ShowGanglinien
		/// <summary>
		/// Schaltet die Ganglinien sichtbar - falls verfügbar
		/// </summary>
		/// <returns></returns>
		public bool ShowGanglinien(GetUcManager ucManagerDelegate)
		{
			if (noGUI)
			{
				return false;
			}

			if (currentMode.XmlGanglinien == null)
			{
				return false;
			}

			if (graphDialog == null)
			{
				graphDialog = new FrmSelectGraph(currentMode.XmlGanglinien, ucManagerDelegate);
			}

			graphDialog.Show();
			if (graphDialog.WindowState == FormWindowState.Minimized)
			{
				graphDialog.WindowState = FormWindowState.Normal;
			}

			graphDialog.Activate();
			return true;
		}

		/// <summary>
		/// Zeigt den Auswahldialog für die benötigten Ganglinien für die Reports 
		/// </summary>
		/// <returns></returns>
		public DialogResult ShowGanglinienForReport(Bericht bericht, XmlDocument docConfigFile)
		{
			if (noGUI)
			{
				return DialogResult.None;
			}

			graphsForReport = new FrmSelectGraphsForReport(bericht, docConfigFile);
			return graphsForReport.ShowDialog();
		}
		#endregion ShowGanglinien

		#region ShowInfoDialog
		/// <summary>
		/// Zeigt das Infodialog
		/// </summary>
		/// <param name="elementName">Name des aktuellen Elements</param>
		/// <param name="xmlInfoNode">XmlNode des Elements</param>
		public void ShowInfoDialog(string elementName, XmlNode xmlInfoNode)
		{
			string viewName = xmlInfoNode.SelectSingleNode("@Name").Value;

			// XSD-Datei einlesen
			Viewdefinition xsd = null;
			Exception exc = null;

			string sql;
			string title;

			StringBuilder sqlBuilder = new StringBuilder();

			if (Viewdefinition.LoadFromFile(xmlInfoNode.BaseURI.Replace("file:///", ""), out xsd, out exc))
			{
				TypAnsicht view = xsd.Ansicht.Where(p => p.Name.Equals(viewName)).First();

				bool isFirstColumn = true;
				sqlBuilder.Append("SELECT ");

				foreach (var column in view.Spalte)
				{
					// Columns whose InvisibleKlasse is hidden in the current mode are left out of
					// the SELECT.
					if (CurrentMode.IsInVisible(column.InvisibleKlasse))
					{
						continue;
					}

					if (!isFirstColumn)
					{
						sqlBuilder.Append(", ");
					}
					else
					{
						isFirstColumn = false;
					}

					sqlBuilder.Append(column.Name);
				}

				sqlBuilder.Append(" FROM " + viewName + " WHERE NAME = '" + elementName.Replace("'", "''") + "'");

				sql = sqlBuilder.ToString();
			}
			else
			{
				sql = "SELECT * FROM " + viewName + " WHERE NAME = '" + elementName.Replace("'", "''") + "'";
			}

			title = xmlInfoNode.SelectSingleNode("@DisplayName").Value + " - " + elementName;

			try
			{
				DbDataReader reader = DB.ReadSelect(sql);

				UcShowTable dlg = new UcShowTable(this, reader, viewName, title, CurrentMode, "Ansicht", Basename);
				dlg.PlaceUserControl();
				fensterListe.Add(dlg);
			}
			catch (Exception x)
			{
				// Only errors about a deleted view are reported and logged. Any other error is
				// ignored here.
				if (x.Message.Contains("View") && x.Message.Contains("deleted"))
				{
					MessageBox.Show(string.Format(Resources.ViewDeleted, xmlInfoNode.SelectSingleNode("@DisplayName").Value), Resources.Information);
					Logger.Log.Message(x);
				}
			}
		}
		#endregion ShowInfoDialog

		#region ShowTable
		/// <summary>
		/// Ansicht oder Tabelle aus ConfigFile anzeigen
		/// </summary>
		/// <param name="name">Name der Ansicht</param>
		/// <param name="titel">Titel des Dialogs</param>
		/// <param name="was">Art der Anzeige ('Ansicht' oder 'Tabelle')</param>
		/// <param name="selection">Auswahl in der Netzansicht oder null</param>
		public UcShowTable ShowTable(string name, string titel, string was, SelectionTabelleNetz selection)
		{
			if (noGUI)
			{
				return null;
			}

			if (uebersicht.ContainsKey(name) == false)
			{
				return null;
			}

			TableInfo info = uebersicht[name];
			UcShowTable dialog = info.Dialog as UcShowTable;

			if (selection != null)
			{
				selection.ViewModus = currentMode;
				selection.Tabelle = name;
				selection.TabelleAnsicht = was;
			}

			if (dialog != null)
			{
				// Dialogs in external use, or ones flagged for refresh, are closed and rebuilt
				// instead of being reused.
				if (dialog.UcUse == eUcUse.CUSTOM_FORM || dialog.RefreshTable)
				{
					dialog.Close();
					dialog = null;
				}
			}

			if (dialog == null)
			{
				bool isDataSet = false;

				string xpath = string.Format("/Viewdefinition/{0}[@Name=\"{1}\"]", was, name);
				XmlNode xnode;
				if (currentMode != null && currentMode.Config != null)
				{
					xnode = currentMode.Config.SelectSingleNode(xpath);
					// If no Ansicht or MasterDetail has this name, the MasterDetail lookup is
					// repeated by InternerName.
					if (xnode == null && (was == "Ansicht" || was == "MasterDetail"))
					{
						xpath = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", name);
						xnode = currentMode.Config.SelectSingleNode(xpath);
						if (xnode != null)
						{
							XmlNode master = xnode.SelectSingleNode("Master");
							XmlNode detail = xnode.SelectSingleNode("Detail");
							try
							{
								XmlNode mergeBy = detail.SelectSingleNode("@MergeBy");
								// A non-empty MergeBy on the detail gives a merged reader-based
								// table. Otherwise a master/detail DataSet hierarchy is shown.
								if (mergeBy != null  && !string.IsNullOrEmpty(mergeBy.Value))
								{
									DbDataReader reader = DB.GetMasterDetailTable(master.SelectSingleNode("@Tabelle").Value, master.SelectSingleNode("@JoinBy").Value,
										detail.SelectSingleNode("@Tabelle").Value, detail.SelectSingleNode("@JoinBy").Value,detail.SelectSingleNode("@MergeBy").Value,detail.SelectSingleNode("@MergeView").Value,detail.SelectSingleNode("@MergeKey").Value).CreateDataReader();
									dialog = new UcShowTable(this, reader, name, titel, currentMode, was, Basename);
									isDataSet = true;
								}
								else
								{
									DataSet ds = DB.GetHierarchieDataset(master.SelectSingleNode("@Tabelle").Value, master.SelectSingleNode("@JoinBy").Value,
										detail.SelectSingleNode("@Tabelle").Value, detail.SelectSingleNode("@JoinBy").Value);
									ds.DataSetName = name;
									dialog = new UcShowTable(Basename, ds, currentMode, this, titel);
									dialog.TableText = name;
									dialog.Table.TableName = name;
									isDataSet = true;
								}
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex.Message, titel);
								return null;
							}
						} // DataSet Hierarchie
					} // Art == Ansicht ?
				} // xmlConfig != null ?

				// TableAdapter oder DataReader - bei AdHoc-Sichten ist ein DataReader als Ergebnis einzusetzen
				if (!isDataSet)
				{
					bool isAdHoc = false;

					string sqlError = string.Empty;

					// Fuer AdHoc-Sichten den Zeilenfilter generieren, wenn dieser vorhanden ist.
					if (was == "Ansicht")
					{
						XmlNode view = null;
						if (currentMode.Config != null)
						{
							view = currentMode.Config.SelectSingleNode(xpath);
						}

						XmlNode adHocNode = null;
						if (view != null)
						{
							adHocNode = view.SelectSingleNode("@AdHoc");
						}
						if (adHocNode != null && adHocNode.Value.ToLower() == "true")
						{
							sqlError = SqlHelper.GetSuitableSqlStatement(view.SelectNodes("SQL"), this.datenbank.DbManagerType);
							isAdHoc = true;
						}
					}
					if (isAdHoc)
					{
						dialog = new UcShowTable(this, name, titel, currentMode, was, Basename, sqlError);
					}
					else
					{
						dialog = new UcShowTable(this, name, titel, currentMode, was, Basename);
					}
				}
				dialog.Selection = selection;
				info.Dialog = dialog;
				dialog.PlaceUserControl();
			}
			else
			{
				try
				{
					dialog.PlaceUserControl();
				}
				catch (Exception)
				{
					dialog = new UcShowTable(this, name, titel, currentMode, was, Basename);
					dialog.Selection = selection;
					info.Dialog = dialog;
					dialog.PlaceUserControl();
				}
			}

			return dialog;
		}
		#endregion ShowTable

		#region ShowSqlDialog
		/// <summary>
		/// Zeigt den SQL-Eingabedialog
		/// </summary>
		public void ShowSqlDialog()
		{
			if (noGUI)
			{
				return;
			}

			sqlDialog.Show();
		}
		#endregion ShowSqlDialog

		#region ShowSqlResult
		/// <summary>
		/// Zeigt das Ergebnis einer SQL-Abfrage an.
		/// </summary>
		/// <param name="reader">DatenReader für SQL-Abfrage</param>
		public void ShowSqlResult(DbDataReader reader)
		{
			if (noGUI)
			{
				return;
			}

			if (reader == null)
			{
				return;
			}
			if (reader.FieldCount == 0)
			{
				return;
			}

			UcShowTable dialog = new UcShowTable(reader, basename, false);

			TableInfo info = new TableInfo();
			info.Name = dialog.TableText;
			info.Anzahl = 0;
			info.Dialog = dialog;
			// SQL results are registered only once per table text. A second result with the same
			// name keeps the first TableInfo entry.
			if (!uebersicht.ContainsKey(info.Name))
			{
				uebersicht.Add(info.Name, info);
			}

			dialog.PlaceUserControl();
		}
		#endregion ShowSqlResult

		#region CloseAllWindows
		/// <summary>
		/// Schließt alle Fenster und setzt die Ganglinienknöpfe zurück.
		/// </summary>
		public void CloseAllWindows()
		{
			if (noGUI)
			{
				return;
			}

			#region alle geöffneten IUcManager schliessen
			// A copy is iterated because closing a manager can change fensterListe.
			List<IUcManager> fensterListeCopy = fensterListe.Where(p => p != null).ToList();
			foreach (IUcManager ucM in fensterListeCopy)
			{
				// Die IUcManager, die ich mit dem Konstruktor UcManager() geöffnet habe, müssen neu und richtig generiert werden.
				ucM.Close();
			}

			// Both lists are always emptied, even if an entry is null or already disposed.
			while (alleForms.Count > 0)
			{
				if (alleForms[0] != null && !alleForms[0].IsDisposed)
				{
					alleForms[0].Close();
				}

				alleForms.RemoveAt(0);
			}

			while (alleControls.Count > 0)
			{
				if (alleControls[0] != null && !alleControls[0].IsDisposed)
				{
					// Among the registered controls, only UcShowLaengsschnitt instances are closed
					// explicitly.
					if (alleControls[0] is UcShowLaengsschnitt control)
					{
						control.Close();
					}
				}

				alleControls.RemoveAt(0);
			}
			#endregion
		}
		#endregion CloseAllWindows

		#region Close
		/// <summary>
		/// Schließt die Datenbank, entfernt den DB-Node aus dem Tree und bereinigt Fenster und interne Listen.
		/// </summary>
		public void Close()
		{
			if (isOpen)
			{
				// geladene DB aus TreeView entfernen
				if (!noGUI && ucTreeView1 != null)
				{
					ucTreeView1.RemoveDBNodeFromTreeView(this);
				}

                foreach (var item in uebersicht)
                {
					if (item.Value.Dialog is UcShowTable dialog)
					{
						dialog.Close();
					}
				}
				
				uebersicht.Clear();

				datenbank.Close();
				datenbank = null;
				
				if (graphDialog != null)
				{
					graphDialog.Close();
					graphDialog = null;
				}

				if (!noGUI)
				{
					sqlDialog.Close();
				}
					
				sqlDialog = null;

				if (darstellung != null)
				{
					darstellung.Clear();
				}
			}
			// isOpen is reset even when the database was not open, so Close can be called
			// repeatedly.
			isOpen = false;
		}
#endregion Close

		#region SetExtrasMenu
		/// <summary>
		/// Setzt die zusätzlichen Extras im Menu
		/// </summary>
		/// <param name="menu">Menu, das verändert werden soll</param>
		/// <param name="btnReports">Report-Button, der bei entsprechender Konfiguration aktiviert wird</param>
		public void SetExtrasMenu(ToolStripMenuItem menu, ToolStripButton btnReports)
		{
			if (noGUI)
			{
				return;
			}

			if (menu == null | btnReports == null)
			{
				return;
			}

			mnuExtras = menu;
			btnReport = btnReports;

			btnReports.Enabled = false;
			menu.DropDownItems.Clear();

			if (currentMode != null && currentMode.Config != null)
			{
				btnReports.Enabled = currentMode.Config.SelectNodes("/Viewdefinition/Bericht").Count > 0;
			}


			if (menu.DropDownItems.Count > 0)
			{
				menu.Visible = true;
			}
			else
			{
				menu.Visible = false;
			}
		}
		#endregion SetExtrasMenu

		#region SetToolsMenu
		/// <summary>
		/// Setzt die zusätzlichen Tools im Menu
		/// </summary>
		/// <param name="menu">Menu, das verändert werden soll</param>
		public void SetToolsMenu(ToolStripMenuItem menu)
		{
			if (noGUI)
			{
				return;
			}

			if (menu == null)
			{
				return;
			}

			mnuTools = menu;

			menu.DropDownItems.Clear();
			if (currentMode != null && currentMode.Config != null)
			{
				foreach (XmlNode addon in currentMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"Tools\"]"))
				{
					if (Check_HideForExternalUse(addon))
					{
						continue;
					}

					XmlNode invisibleNode = addon.SelectSingleNode("@InvisibleKlasse");
					if (invisibleNode == null || string.IsNullOrEmpty(invisibleNode.Value) || !currentMode.IsInVisible(invisibleNode.Value))
					{
						string assembly = addon.SelectSingleNode("@Assembly").Value;
						if (ExtraFabrik.ExistAssembly(assembly))
						{
							ToolStripMenuItem item = new ToolStripMenuItem(addon.SelectSingleNode("@DisplayName").Value);
							item.Click += itemTools_Click;
							menu.DropDownItems.Add(item);
						}
					}
				}
			}


			if (menu.DropDownItems.Count > 0)
			{
				menu.Enabled = true;
			}
			else
			{
				menu.Enabled = false;
			}


		}
		#endregion SetToolsMenu

		#region SetProduktAuswahl
		// Entfernt die MAX-Postfixe oder DIFF aus dem ToolTrip-Anzeigestring in der ProduktAuswahl
		private string StripProduktExtension(string produkt)
		{
			// The display suffixes are stripped to recover the program name. For example,
			// "EXTRAN-MAX" gives "EXTRAN", "X-OTTKOE" gives "X" and "X-DIFF" gives "X". The checks
			// run in sequence, so "X-DIFF-MAX" also gives "X".
			if (produkt.EndsWith("-MAX") || produkt.EndsWith("-MIN") || produkt.EndsWith("-SUM"))
			{
				produkt = produkt.Substring(0, produkt.Length - 4);
			}
			if (produkt.EndsWith("-OTTKOE"))
			{
				produkt = produkt.Substring(0, produkt.Length - 7);
			}
			if (produkt.EndsWith("-DIFF"))
			{
				produkt = produkt.Substring(0, produkt.Length - 5);
			}
			return produkt;
		}
		/// <summary>
		/// Setzt die Produktauswahl ins angegebene Menu
		/// </summary>
		/// <param name="cb">ComboBox, deren Menüpunkt verändert werden soll</param>
		public void SetProduktAuswahl(ToolStripComboBox cb)
		{
			if (noGUI)
			{
				return;
			}

			cb.Items.Clear();

			if (modi != null)
			{
				foreach (ViewModus mode in modi)
				{
					if (mode.Programmname != null)
					{
						// Each entry is the program name followed by the function abbreviation.
						// SetProdukt strips the suffix again to find the mode.
						string progName = mode.Programmname + ResultFunctionKuerzel;
						cb.Items.Add(progName);
					}
				}

				// The combo box is enabled only when there is more than one mode to choose from.
				cb.Enabled = cb.Items.Count > 1;

				if (cb.Items.Count > 0)
				{
					// The current mode is preselected only if its plain name is among the items.
					// Otherwise the first item is selected.
					if (currentMode != null && currentMode.Programmname != null && cb.Items.Contains(currentMode.Programmname))
					{
						string test;
						foreach (string item in cb.Items)
						{
							test = StripProduktExtension(item);
							if (test.Equals(currentMode.Programmname))
							{
								cb.SelectedItem = item;
								break;
							}
						}
					}
					else
					{
						cb.SelectedIndex = 0;
					}
				}
			}
			else
			{
				cb.Enabled = false;
			}
		}

		/// <summary>
		/// Setzt das aktuelle Produkt
		/// </summary>
		/// <param name="produkt">Bezeichnung des Produktes</param>
		public void SetProdukt(string produkt)
		{
			// MAX entfernen
			produkt = StripProduktExtension(produkt);

			foreach (ViewModus mode in modi)
			{
				if (mode.Programmname != null && mode.Programmname == produkt)
				{
					ViewerManager.Manager.Cursor = Cursors.WaitCursor;
					currentMode = mode;
					SetExtrasMenu(mnuExtras, btnReport);
					SetToolsMenu(mnuTools);
					SetFileSubmenus();
					// DisplayTables replaces uebersicht with the table list of the newly selected
					// mode.
					ucTreeView1.DisplayTables(this, currentMode, out uebersicht);

					if (currentMode.Config != null)
					{
						currentMode.XmlGanglinien = currentMode.Config.SelectNodes("/Viewdefinition/Ganglinie");
						if (currentMode.XmlGanglinien.Count == 0)
						{
							// XmlGanglinien is set to null when there are no entries, so
							// HatGanglinien reflects it.
							currentMode.XmlGanglinien = null;
						}
					}

					ViewerManager.Manager.Cursor = Cursors.Default;
					break;
				}
			}
		}
		#endregion SetProduktAuswahl

		/// <summary>
		/// Führt den Import auf die bereits initialisierte DB aus.
		/// </summary>
		/// <param name="import">Importdefinition</param>
		public void Import(Importdefinition import)
		{
            XmlNodeList nodeList = currentMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"Import\"]");
			if (nodeList != null && nodeList.Count > 0)
			{
				// Only the first Import add-on is used. If it is marked internal, nothing is
				// imported.
				XmlNode impNode = nodeList[0];
				if (Check_HideForExternalUse(impNode))
				{
					return;
				}

				string assembly = impNode.SelectSingleNode("@Assembly").Value;
				string klasse = impNode.SelectSingleNode("@Klasse").Value;

				try
				{
					string res = ExtraFabrik.GetInterface<IImport>(assembly, klasse).ImportInNewDB(import);

					if (res.Length > 0)
					{
						List<string> db = new List<string>();
						db.Add(res);

						ViewerManager.Manager.OpenDatabase(db);

						if (ucTreeView1.treeViewControl.Nodes.Count == 0)
						{
							return;
						}

						ucTreeView1.treeViewControl.SelectedNode = ucTreeView1.treeViewControl.Nodes[ucTreeView1.treeViewControl.Nodes.Count - 1];
					}
				}
				catch (Exception e)
				{
					Logger.Log.Message(e);
					MessageBox.Show(e.Message);
				}
			}
		}

		#region Menüpunkteventhandler für Import und Export
		private void item_ClickImport(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item != null)
			{
				// The add-on is looked up by its menu text, so for duplicate DisplayName values
				// the first node wins.
				string xpath = string.Format("/Viewdefinition/AddOn[@DisplayName=\"{0}\"]", item.Text);
				XmlNode addonNode = currentMode.Config.SelectSingleNode(xpath);

				string assembly = addonNode.SelectSingleNode("@Assembly").Value;
				string klasse = addonNode.SelectSingleNode("@Klasse").Value;

				try
				{
					IImport import = ExtraFabrik.GetInterface<IImport>(assembly, klasse);
					import.Icon = ViewerManager.Manager.Icon;

					if (import.ImportMode == EImportMode.InNewDb)
					{
						string res = import.ImportInNewDB();

						if (res != null && res.Length > 0)
						{

							// If the import wrote into the file that is currently open, that file
							// is closed first so it can be reopened.
							if (res.Equals(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseName))
							{
								ViewerManager.Manager.FileClose();
							}

							List<string> db = new List<string>();
							db.Add(res);
							ViewerManager.Manager.OpenDatabase(db);

							if (ucTreeView1.treeViewControl.Nodes.Count == 0)
							{
								return;
							}

							// The newly opened database is assumed to be the last tree node.
							ucTreeView1.treeViewControl.SelectedNode = ucTreeView1.treeViewControl.Nodes[ucTreeView1.treeViewControl.Nodes.Count - 1];

							if (ViewerManager.Manager.AktuelleDatenbank.DB.RowCountTable("MELDUNGEN") > 0)
							{
								ViewerManager.Manager.AktuelleDatenbank.ShowTable("MELDUNGEN", Resources.Fehlermeldungen, "Tabelle", null);
							}

						}
					}
					else if (import.ImportMode == EImportMode.Simple)
					{
						import.SimpleImport(DB);
						ViewerManager.Manager.MainForm.SetGruppenfilter();

						DatenbankManager db = ViewerManager.Manager.AktuelleDatenbank; 
						db.SetProdukt(db.ActiveResultType);
						ViewerManager.Manager.SetzeAktuelleDatenbank(this);

					}
				}
				catch (Exception ex)
				{
					Logger.Log.Message(ex);
					MessageBox.Show(ex.Message);
				}
			}
		}


		private void item_ClickExport(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item != null)
			{
				string xpath = string.Format("/Viewdefinition/AddOn[@DisplayName=\"{0}\"]", item.Text);
				XmlNode addonNode = currentMode.Config.SelectSingleNode(xpath);

				string assembly = addonNode.SelectSingleNode("@Assembly").Value;
				string klasse = addonNode.SelectSingleNode("@Klasse").Value;

				try
				{
					IExport export = ExtraFabrik.GetInterface<IExport>(assembly, klasse);

					// Export ausführen
					if (export.SimpleExport(datenbank))
					{
						MessageBox.Show(Resources.Fertig);
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Message(ex);
					MessageBox.Show(ex.Message);
				}
			}
		}
		#endregion Menüpunkteventhandler für Import und Export

		#region Externe Assemblies laden und Aufrufen
		/// <summary>
		/// Zeigt einen externen Dialog an, in welchem der ADO-Table Links gemappt wird.
		/// In allen 'externen' Dlg'en werden die Parent Fenster-Eigenschaften und Icon-Eigenschaften auf entsprechende Werte gesetzt.
		/// der Parent der 'externen' UcBasis-Dlg'en kann auf Form oder EvdaNiaForm-type gestezt werden.
		/// </summary>
		/// <param name="bezeichnung"></param>
		public void ShowExternal(string bezeichnung)
		{
			IUcManager ucM = null;
			if (ViewerManager.Manager.UcTreeView.UcManagerDelegate != null)
			{
				ucM = ViewerManager.Manager.UcTreeView.UcManagerDelegate();
			}

			bool isExterneDB = ucM != null && !(ucM is IUcManagerCore);

			XmlNode addonNode = currentMode.Config.SelectSingleNode(string.Format("/Viewdefinition/AddOn[@DisplayName=\"{0}\"]", bezeichnung));
			
			string addonAssembly = addonNode.SelectSingleNode("@Assembly").Value;
			string addonKlasse = addonNode.SelectSingleNode("@Klasse").Value;

			try
			{
				SetIcon(addonAssembly);
					
				IExtras iextras = ExtraFabrik.GetInterface<IExtras>(addonAssembly, addonKlasse);
				DataTable tbl = iextras.GetTable(datenbank);
				if (tbl != null)
				{
					List<DataTable> tblList = new List<DataTable>();
					tblList.Add(tbl);
					XmlNode yAchsenNode = iextras.GetYAchse(addonNode.SelectSingleNode("YAchse"));
					// The static default use mode is switched to CUSTOM_FORM only while the graph
					// is constructed, then restored for later dialogs.
					eUcUse ucUseVorher = UcBasis.ucUseStandard;
					if (isExterneDB)
					{
						UcBasis.ucUseStandard = eUcUse.CUSTOM_FORM;
					}
					UcShowGraph dlg = new UcShowGraph(tblList, bezeichnung, tbl.TableName, tbl.TableName, 
						addonNode.SelectSingleNode("XAchse"),  yAchsenNode,
						basename, ViewerManager.Manager.IsGLmitKonstanten, null, -1, this);

					if (isExterneDB)
					{
						UcBasis.ucUseStandard = ucUseVorher;
					}

					if (dlg.UcManager == null)
					{
						dlg.UcManager = ucM;
					}

					dlg.PlaceUserControl();
					
					dlg.SetCaption();
				}
			}
			catch (Exception e)
			{
				Logger.Log.Message(e);
				MessageBox.Show(e.Message);
			}
		}
		#endregion Externe Assemblies laden und Aufrufen

		private static void SetIcon(string assembly)
        {
			if(ViewerManager.Manager.Icon == null)
            {
				return;
            }

			try
			{
				IIconHelper iconHelper = ExtraFabrik.GetInterface<IIconHelper>(assembly, "Evdania.Extran.Gui.IconHelper");
				if (iconHelper != null)
				{
					iconHelper.SetIcon(ViewerManager.Manager.Icon);
				}
			}
			catch (System.Exception e)
			{
				Logger.Log.Message(e);
			}
		}

		#region Ganglinien
		/// <summary>
		/// Zeigt das Diagramm an
		/// </summary>
		/// <param name="bezeichnung"></param>
		public void ShowDiagram(string bezeichnung)
		{
			IUcManager ucM = null;
			if (ViewerManager.Manager.UcTreeView.UcManagerDelegate != null)
			{
				ucM = ViewerManager.Manager.UcTreeView.UcManagerDelegate();
			}

			bool isExterneDB = ucM != null && !(ucM is IUcManagerCore);

			try
			{
				using (new WaitCursorHelper())
				{
					XmlNode addonNode = currentMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Ganglinie[@DisplayName=\"{0}\"]", bezeichnung));

					string sql = addonNode.SelectSingleNode("SQL").InnerText;

					DataTable tbl = ViewerManager.Manager.AktuelleDatenbank.DB.GetDataTableWithDateTime(sql);

					List<DataTable> tblList = new List<DataTable>();
					tblList.Add(tbl);

					eUcUse ucUseVorher = UcBasis.ucUseStandard;
					if (isExterneDB)
					{
						UcBasis.ucUseStandard = eUcUse.CUSTOM_FORM;
					}

					UcShowGraph dlg = new UcShowGraph(tblList, bezeichnung, string.Empty, ViewerManager.Manager.AktuelleDatenbank.Basename,
						ViewerManager.Manager.IsGLmitKonstanten, addonNode, -1, this);

					if (isExterneDB)
					{
						UcBasis.ucUseStandard = ucUseVorher;
					}

					if (dlg.UcManager == null)
					{
						dlg.UcManager = ucM;
					}

					dlg.PlaceUserControl();
					dlg.SetCaption();
				}
			}
			catch (Exception e)
			{
				Logger.Log.Message(e);
				MessageBox.Show(e.Message);
			}

		}
		#endregion Ganglinien

		#region Menüpunkteventhandler für Tools
		private void itemTools_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item != null)
			{
				string xpath = string.Format("/Viewdefinition/AddOn[@DisplayName=\"{0}\"]", item.Text);
				XmlNode addonNode = currentMode.Config.SelectSingleNode(xpath);

				string assembly = addonNode.SelectSingleNode("@Assembly").Value;
				string klasse = addonNode.SelectSingleNode("@Klasse").Value;

				try
				{
					// Tools are tried as ISimpleExtras, then IExport, then ICloseAndWork. The
					// first interface that the add-on provides is used.
					ISimpleExtras simpleExtras = ExtraFabrik.GetInterface<ISimpleExtras>(assembly, klasse);
					if (simpleExtras != null)
					{
						simpleExtras.DoWork();
					}
					else
					{
						IExport export = ExtraFabrik.GetInterface<IExport>(assembly, klasse);
						if (export != null)
						{
							export.SimpleExport(datenbank);
						}
						else
						{
							ICloseAndWork cw = ExtraFabrik.GetInterface<ICloseAndWork>(assembly, klasse);
							if (cw != null)
							{
								// The file is closed before the tool runs on it, and it is not
								// reopened here.
								ViewerManager.Manager.FileClose();
								cw.Run(Dateiname);

							}
							else
							{
								MessageBox.Show(string.Format(Resources.ExternNotFound, klasse, assembly));
							}
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log.Message(ex);
					MessageBox.Show(ex.Message);
				}
			}
		}
#endregion Menüpunkteventhandler für Tools

		/// <summary>
		/// Setzt ein Flag falls momentan im Tool-Infofile die entsprechenden Einstellungen gemacht werden
		/// </summary>
		public void SetSettingsChanged()
        {
			changedSettings = true;
        }

		/// <summary>
		/// Setzt die Netzansichtsvorlage als aktive Vorlage,
		/// falls diese in der Tabelle DARSTELLUNGSPROFIL existiert. 
		/// </summary>
		/// <param name="name">Where-Bedingung für die Tabelle DARSTELLUNGSPROFIL.</param>
		/// <returns></returns>
		public bool TrySetActivePresentationProfile(string name)
		{
			// name is inserted as a raw WHERE clause, so callers must pass a complete,
			// already-quoted condition.
			string xsql = "SELECT INHALT FROM DARSTELLUNGSPROFIL WHERE " + name;
			string einsql = "SELECT KNOTENSIZEEINGEFAERBT FROM DARSTELLUNGSPROFIL WHERE " + name;
			string eelsql = "SELECT KANTEWIDTHEINGEFAERBT FROM DARSTELLUNGSPROFIL WHERE " + name;
			bool isSuccess = true;
			try
			{
				char[] c = BLOBConverter.Blob2CharArray((byte[])DB.ReadSingleValue(xsql));

				// A missing profile only clears the success flag. The following new string(c) then
				// throws, and the catch block returns false.
				if(c == null)
                {
					isSuccess = false;
                }

				string vorlage = new string(c);

				if(string.IsNullOrEmpty(vorlage))
                {
					isSuccess = false;
				}

				// A missing size or width falls back to the fixed settings of the view manager.
				double knoteneingefaerbt = DB.ReadSingleValue(einsql) == null ? ViewerManager.Manager.ViewManager.FesteEinstellungen.KnotenSizeEingefaerbt : (double)DB.ReadSingleValue(einsql);
				double kanteneingefaerbt = DB.ReadSingleValue(eelsql) == null ? ViewerManager.Manager.ViewManager.FesteEinstellungen.KanteWidthEingefaerbt : (double)DB.ReadSingleValue(eelsql);

				ViewerManager.Manager.ViewManager.SetLayerDefinition(vorlage);
				ViewerManager.Manager.ViewManager.SetEinfaerbeEinstellungen(knoteneingefaerbt, kanteneingefaerbt);
			}
			catch (Exception e)
			{
				isSuccess = false;
				Evdania.IO.Logger.Log.Message(e);
			}
			return isSuccess;
		}

		/// <summary>
		/// Setzt die Netzansichtsvorlage als aktive Vorlage,
		/// falls diese als Standarddarstellungsprofil im Programm-Hauptmenü existiert. 
		/// </summary>
		/// <param name="name">Name des Standarddarstellungsprofil des Programm-Hauptmenü.</param>
		/// <returns></returns>
		public bool TrySetStandardPresentationProfile(string name)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				ViewerManager.Manager.ViewManager.SetStandardLayerDefinition(name);
			}
			catch (Exception e)
			{
				Evdania.IO.Logger.Log.Message(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Stellt das Netz neu dar
		/// </summary>
		/// <param name="erzwingeNeuzeichnen">Neuzeichnung erzwingen</param>
		/// <param name="returnToLastZoomScaleState">Springt zur letzten alten Zoomstufe. Wird vor allem für den Regenschreiber benötigt.</param>
		/// <param name="darstellungsprofil">Das auszuwählende Darstellungsprofil. null, falls kein Prodil geladen werden soll.</param>
		/// <param name="darstellungsprofilFallbackOccured">Hierüber kann zurückgemeldet werden, ob und welcher Fallback bei der Definition der Datenbasierten Darstellung zur Anwendung kam.</param>
		/// <returns></returns>
		public bool AktualisiereNetzdarstellung(bool erzwingeNeuzeichnen, bool returnToLastZoomScaleState, bool keepEELState, DarstellungsprofilKennung darstellungsprofil, out bool darstellungsprofilFallbackOccured)
		{
			// Zeichne neu
			darstellungsprofilFallbackOccured = false;
			if (erzwingeNeuzeichnen)
			{
				isNetzGelesen = false;
				darstellungEinst.isViewSaved = false;
			}

			// A pending settings change forces a redraw once and keeps the single-discharge state;
			// the flag is reset immediately.
			if (changedSettings)
			{
				changedSettings = false;
				erzwingeNeuzeichnen = true;
				keepEELState = true;
				returnToLastZoomScaleState = false;
			}

			if (ViewerManager.Manager.Netzansicht != null)
			{
				// For KOSIM, the map is not regenerated and no profile is applied; only
				// ShowNetzansicht runs.
				if (ViewerManager.Manager.ViewManager != null && ViewerManager.Manager.ActiveResultType != "KOSIM")
				{
					// Layer events are suspended while the map is rebuilt and resumed before the
					// view is saved.
					ViewerManager.Manager.ViewManager.IgnoreLayerEvents();

					SetKBSFromDB(); 
					SetHBSFromDB();

					MapViewGenerator.Clear();
					MapViewGenerator.Generate(ViewerManager.Manager.Netzansicht.Einstellungen, darstellungEinst, ViewerManager.Manager.Netzansicht.FesteEinstellungen);
					MapViewGenerator.FillWithModelElemens(ViewerManager.Manager.Netzansicht.Einstellungen, darstellungEinst, ViewerManager.Manager.Netzansicht.FesteEinstellungen);

					// Jetzt läge eine neue, für die darzustellende Datenbank typischer Grundansicht vor.
					if (DB.IsOpen && darstellungsprofil != null)
					{
						if (darstellungsprofil.IsStandardDarstellungsprofil)
						{
							TrySetStandardPresentationProfile(darstellungsprofil.Name);
						}
						else
                        {
							// Single quotes in the profile name are doubled for the SQL literal.
							// For example, "A'B" becomes "NAME = 'A''B'".
							string whereClause = "NAME = '" + darstellungsprofil.Name?.Replace("'", "''") + "'";
							// If the named profile cannot be applied, the "Standard" profile is
							// used and the fallback is reported to the caller.
							if (!TrySetActivePresentationProfile(whereClause))
							{
								TrySetStandardPresentationProfile("Standard");
								darstellungsprofilFallbackOccured = true;
							}
						}
					}

					ViewerManager.Manager.ViewManager.ListenToLayerEvents();
					SaveView(ViewerManager.Manager.ViewManager.Map);
				}


				return ViewerManager.Manager.Netzansicht.ShowNetzansicht(darstellung, erzwingeNeuzeichnen, darstellungEinst, ref isNetzGelesen, returnToLastZoomScaleState, keepEELState);
			}

			return true;
		}

		/// <summary>
		/// Holt sich aus der Datenbank die KBS und setzt diese
		/// </summary>
		private void SetKBSFromDB()
		{
			ViewerManager.Manager.ViewManager.KBSAuthorityCode = GetKBS();
		}

		/// <summary>
		/// Holt sich aus der Datenbank die HBS und setzt diese
		/// </summary>
		private void SetHBSFromDB()
		{
			ViewerManager.Manager.ViewManager.HBS = GetHBS();
		}

		/// <summary>
		/// Das Netz wird erst nach Verlassen der Registerkarte "Knoten/Kanten" neu dargestellt. Siehe #16824
		/// </summary>
		public bool NoSaveView
		{
			get { return noSaveView; }
			set { noSaveView = value; }
		}

		/// <summary>
		/// Speichert die aktuelle Position und Größe der Karteansicht
		/// </summary>
		/// <param name="map"></param>
		public void SaveView(IMapProperties map)
		{
			// While NoSaveView is set, the stored extent and position stay unchanged.
			if (noSaveView)
			{
				return;
			}

			darstellungEinst.docScale = map.ExtentWidth;
			darstellungEinst.docHeight = map.ExtentHeight;
			darstellungEinst.docPosX = map.X;
			darstellungEinst.docPosY = map.Y;

			darstellungEinst.isViewSaved = true;
		}

		#region getListeAll
		/// <summary>
		/// Liefert eine Liste aller Knotennamen
		/// </summary>
		/// <returns>Liste aller Knotennamen</returns>
		public List<string> getListeAllerKnoten()
		{
			List<string> listeAllerKnoten = new List<string>();

			if (currentMode.Config != null)
			{
				XmlNode sqlNode = currentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht").SelectSingleNode("Knoten/SQL");
				using DbDataReader dataReader = datenbank.ReadSelect(sqlNode.InnerText);
				while (dataReader.Read())
				{
					// Knotenname an der 3. Stelle des ReadSelect
					listeAllerKnoten.Add(dataReader.GetString(2));
				}
			}

			return listeAllerKnoten;
		}

		/// <summary>
		/// Liefert eine Liste aller Kanten
		/// </summary>
		/// <returns>Liste aller Kanten</returns>
		public List<string> getListeAllerKanten()
		{
			List<string> listeAllerKanten = new List<string>();

			if (currentMode.Config != null)
			{
				XmlNode sqlNode = currentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht").SelectSingleNode("Kanten/SQL");
				using DbDataReader dataReader = datenbank.ReadSelect(sqlNode.InnerText);
				while (dataReader.Read())
				{
					// Kantenname an der 3. Stelle des ReadSelect
					listeAllerKanten.Add(dataReader.GetString(2));
				}
			}

			return listeAllerKanten;
		}

		/// <summary>
		/// Liefert eine List aller Diagramne ("Knoten"/"Kanten"), die für den Viewmodus benötigt werden.
		/// Im Wesendlichen muss eine Zuordnung zur Ganglinienbeschreibung anhand des "InternerName" hergestellt werden,
		/// da im <Netzansicht>-Eintrag selbst keine Beschreibung für die Anmeldung des Diagramm-Buttons vorliegt.
		/// </summary>
		/// <param name="viewModus">der Viewmodus, aus dem <Netzansicht> bzw. <Viewdefninition> geholt werden</param>
		/// <param name="IsKnoten">Knoten oder Kante?</param>
		/// <returns></returns>
		public List<XmlNode> GetListeAllerDiagramme(ViewModus viewModus, bool IsKnoten)
		{
			List<XmlNode> myList = new List<XmlNode>();
			XmlNode nodeNetzansicht = viewModus.Config.SelectSingleNode("/Viewdefinition/Netzansicht");

			string xpath = IsKnoten ? "Knoten/Diagramm" : "Kanten/Diagramm";

			foreach (XmlNode node in nodeNetzansicht.SelectNodes(xpath))
			{
				XmlNode internerNameNode = node.SelectSingleNode("@InternerName");
				if (internerNameNode != null)
				{
					string internerName = internerNameNode.Value;
					XmlNode nodeGL = viewModus.Config.SelectSingleNode(string.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", internerName));

					if (nodeGL != null)
					{
						myList.Add(nodeGL);
					}
				}
			}
			return myList;
		}

		/// <summary>
		/// Liefert eine List aller Diagramme für "Knoten", die für den Viewmodus benötigt werden.
		/// Im Wesendlichen muss eine Zuordnung zur Ganglinienbeschreibung anhand des "InternerName" hergestellt werden,
		/// da im <Netzansicht>-Eintrag selbst kein Beschreibung für die Anmeldung des Diagramm-Buttons vorliegt.
		/// </summary>
		/// <returns></returns>
		public List<XmlNode> GetListeAllerKnotenDiagramme()
		{
			return GetListeAllerDiagrammeVomTyp("Knoten");
		}


		/// <summary>
		/// Liefert eine List aller Diagramne für "Kanten", die für den Viewmodus benötigt werden.
		/// Im Wesendlichen muss eine Zuordnung zur Ganglinienbeschreibung anhand des "InternerName" hergestellt werden,
		/// da im <Netzansicht>-Eintrag selbst kein Beschreibung für die Anmeldung des Diagramm-Buttons vorliegt.
		/// </summary>
		/// <returns></returns>
		public List<XmlNode> GetListeAllerKantenDiagramme()
		{
			return GetListeAllerDiagrammeVomTyp("Kanten");
		}

		/// <summary>
		/// Liefert eine List aller Diagramse für "Regenwasserbehandlung", die für den Viewmodus benötigt werden.
		/// Im Wesendlichen muss eine Zuordnung zur Ganglinienbeschreibung anhand des "InternerName" hergestellt werden,
		/// da im <Netzansicht>-Eintrag selbst kein Beschreibung für die Anmeldung des Diagramm-Buttons vorliegt.
		/// </summary>
		/// <returns></returns>
		public List<XmlNode> GetListeAllerRwbDiagramme()
		{
			return GetListeAllerDiagrammeVomTyp("Regenwasserbehandlung");
		}

		/// <summary>
		/// Liefert eine List aller Diagramse für "Aussengebiet", die für den Viewmodus benötigt werden.
		/// Im Wesendlichen muss eine Zuordnung zur Ganglinienbeschreibung anhand des "InternerName" hergestellt werden,
		/// da im <Netzansicht>-Eintrag selbst kein Beschreibung für die Anmeldung des Diagramm-Buttons vorliegt.
		/// </summary>
		/// <returns></returns>
		public List<XmlNode> GetListeAllerAgDiagramme()
		{
			return GetListeAllerDiagrammeVomTyp("Aussengebiet");
		}

		/// <summary>
		/// Liefert eine List aller Diagramme des angegebenen Typs
		/// </summary>
		/// <param name="typ">Typ der Netzobjekte</param>
		public List<XmlNode> GetListeAllerDiagrammeVomTyp(string typ)
		{
			List<XmlNode> myList = new List<XmlNode>();
			XmlNode nodeNetzansicht = currentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
			XmlNodeList Diagrammelist = nodeNetzansicht.SelectNodes(typ + "/Diagramm");
			foreach (XmlNode node in Diagrammelist)
			{
				XmlNode internerNameNode = node.SelectSingleNode("@InternerName");
				if (internerNameNode != null)
				{
					string internerName = internerNameNode.Value;
					// Entries marked HE7intern="true" are listed only in internal or He8Warschau
					// builds. The same rule is applied again to the matching Ganglinie.
					if (!(node.SelectSingleNode("@HE7intern") != null && node.SelectSingleNode("@HE7intern").Value == "true") || HelperClassBase.HE7intern() || HelperClassBase.He8Warschau())
					{
						// HE7intern gilt für Ganglinie UND Diagramm
						XmlNode nodeGL = currentMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", internerName));
						if (nodeGL != null)
						{
							if (!(nodeGL.SelectSingleNode("@HE7intern") != null && nodeGL.SelectSingleNode("@HE7intern").Value == "true") || HelperClassBase.HE7intern() || HelperClassBase.He8Warschau())
							{
								myList.Add(nodeGL);
							}
						}
					}

				}
			}
			return myList;
		}

		private List<MenuInfoNode> GetListOfInfoNodes(string infoTag)
		{
			List<MenuInfoNode> myList = new List<MenuInfoNode>();
			XmlNode nodeNetzansicht = currentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
			XmlNodeList Infolist = nodeNetzansicht.SelectNodes(infoTag + "/Info");
			foreach (XmlNode node in Infolist)
			{
				XmlNode anshichtName = node.SelectSingleNode("@Ansicht");
				if (anshichtName != null)
				{
					string viewName = anshichtName.Value;
					int ElementTyp = -1;
					if (node.SelectSingleNode("@ElementtypNummer") != null)
					{
						// ElementtypNummer must be an integer. A missing attribute gives -1.
						ElementTyp = int.Parse(node.SelectSingleNode("@ElementtypNummer").Value);
					}

					XmlNode viewNode = currentMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", viewName));
					// Info entries whose Ansicht has no matching view definition are dropped.
					if (viewNode != null)
					{
						myList.Add(new MenuInfoNode(ElementTyp, viewNode, node));
					}
				}
			}
			return myList;
		}
		/// <summary>
		/// Liefert eine List aller Infos für Kanten
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerKantenInfos()
		{
			return GetListOfInfoNodes("Kanten");
		}
		/// <summary>
		/// Liefert eine List aller Infos für Knoten
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerKnotenInfos()
		{
			return GetListOfInfoNodes("Knoten");
		}

		/// <summary>
		/// Liefert eine List aller Infos für Einzeleinleiter
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerEELInfos()
		{
			return GetListOfInfoNodes("Einzeleinleiter");
		}

		/// <summary>
		/// Liefert eine List aller Infos für Aussengebiete
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerAGebietInfos()
		{
			return GetListOfInfoNodes("Aussengebiet");
		}

		/// <summary>
		/// Liefert eine List aller Infos für Strassenabläufe
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerStrassenablaufInfos()
		{
			return GetListOfInfoNodes("Strassenablauf");
		}

		/// <summary>
		/// Liefert eine List aller Infos für Regenwasserbehandlung
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerRwbInfos()
		{
			return GetListOfInfoNodes("Regenwasserbehandlung");
		}

		/// <summary>
		/// Liefert eine List aller Infos für Bauwerke
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerBwInfos()
		{
			return GetListOfInfoNodes("Bauwerk");
		}
		/// <summary>
		/// Liefert eine List aller Infos für Notiz
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerNotizInfos()
		{
			return GetListOfInfoNodes("Notiz");
		}
		/// <summary>
		/// Liefert eine List aller Infos für Regenschreiber
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerRegenschreiberInfos()
		{
			return GetListOfInfoNodes("Regenschreiber");
		}
		/// <summary>
		/// Liefert eine List aller Infos für Pauschalflaeche
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerPauschalflaechenInfos()
		{
			return GetListOfInfoNodes("Pauschalflaeche");
		}
		/// <summary>
		/// Liefert eine List aller Infos für Einzelflaeche
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerEinzelflaechenInfos()
		{
			return GetListOfInfoNodes("Einzelflaeche");
		}
		/// <summary>
		/// Liefert eine List aller Infos für Einzugsflaeche
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerEinzugsflaechenInfos()
		{
			return GetListOfInfoNodes("Einzugsflaeche");
		}
		/// <summary>
		/// Liefert eine List aller Infos für Flurstueck
		/// </summary>
		/// <returns></returns>
		public List<MenuInfoNode> GetListeAllerFlurstueckInfos()
		{
			return GetListOfInfoNodes("Flurstueck");
		}
		#endregion

		#region IDisposable-Member

		/// <summary>
		/// Schließt die gesamte DB und entfernt sie dann aus der aktuellenTreeView
		/// </summary>
		public void Dispose()
		{
			Close();
		}

		#endregion

		/// <summary>
		/// True, falls das Anzeigen von Messageboxen erlaubt ist.
		/// </summary>
		public bool AllowMessageBox
        {
			get { return allowMessageBox; }
			set {allowMessageBox = value ;} 
        }

		/// <summary>
		/// Returns true for nodes marked InternalUse="true", except in internal builds, where
		/// nothing is hidden. Any other InternalUse value makes bool.Parse throw.
		/// </summary>
		private bool Check_HideForExternalUse(XmlNode xmlNode)
		{
			if (Basestructures.HelperClassBase.HE7intern())
			{
				return false;
			}
			bool HideForExternalUse = false;
			XmlNode intern = xmlNode.SelectSingleNode("@InternalUse");
			if (intern != null)
			{
				if (bool.Parse(intern.Value))
				{
					HideForExternalUse = true;
				}
			}
			return HideForExternalUse;
		}
        #region Ddatenbankbasiert IKbsAccessor 
		private IAccessorKbs KbsAccessor
		{
			get
			{
				// The accessor is taken from the first SetKBS add-on and then cached. While it is
				// null, the lookup is repeated on every access.
				if(_kbsAccessor == null)
				{
					if (currentMode?.Config != null)
					{
						foreach (XmlNode addOnUpdate in currentMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"SetKBS\"]"))
						{
							string kbsZugriffAssembly = addOnUpdate.SelectSingleNode("@Assembly").Value;
							string kbsZugriffKlasse = addOnUpdate.SelectSingleNode("@Klasse").Value;

							_kbsAccessor = ExtraFabrik.GetInterface<IAccessorKbs>(kbsZugriffAssembly, kbsZugriffKlasse);
							break; 
						}
					}
				}

				return _kbsAccessor;
			}
		}

		/// <summary>
		/// Setzt wenn die KbsAccessor verfügbar ist die KBS anhand einer datenbank-basierten Logik
		/// in die HE-Datenbank.
		/// </summary>
		/// <param name="authorityCode">Die KBS</param>
		public void SetKBS(int authorityCode)
		{
			KbsAccessor?.SetKBS(authorityCode, datenbank);
		}

		/// <summary>
		/// Bezieht wenn die KbsAccessor verfügbar ist die KBS anhand einer datenbank-basierten Logik
		/// in die HE-Datenbank.
		/// </summary>
		public int? GetKBS()
		{
			return KbsAccessor?.GetKBS(datenbank);
		}
		private IAccessorKbs _kbsAccessor;
        #endregion

        #region Ddatenbankbasiert IHbsAccessor 
        private IAccessorHbs HbsAccessor
		{
			get
			{
				if (_hbsAccessor == null)
				{
					if (currentMode?.Config != null)
					{
						foreach (XmlNode addOnUpdate in currentMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"SetHBS\"]"))
						{
							string kbsZugriffAssembly = addOnUpdate.SelectSingleNode("@Assembly").Value;
							string kbsZugriffKlasse = addOnUpdate.SelectSingleNode("@Klasse").Value;

							_hbsAccessor = ExtraFabrik.GetInterface<IAccessorHbs>(kbsZugriffAssembly, kbsZugriffKlasse);
							break;
						}
					}
				}

				return _hbsAccessor;
			}
		}
		private IAccessorHbs _hbsAccessor;

		/// <summary>
		/// Setzt wenn die HbsAccessor verfügbar ist die HBS anhand einer datenbank-basierten Logik
		/// in die HE-Datenbank.
		/// </summary>
		/// <param name="authorityCode">Die HBS</param>
		public void SetHBS(int authorityCode)
		{
			HbsAccessor?.SetHBS(authorityCode, datenbank);
		}

		/// <summary>
		/// Bezieht wenn die HbsAccessor verfügbar ist die HBS anhand einer datenbank-basierten Logik
		/// in die HE-Datenbank.
		/// </summary>
		public EHbs GetHBS()
		{
			var hbs = HbsAccessor?.GetHBS(datenbank);
            // A missing accessor or a null result maps to EHbs.undefiniert.
            return hbs == null ? EHbs.undefiniert : (EHbs)hbs.Value;
		}

		#endregion

		/// <summary>
		/// Art der zu archivierenden Dateien
		/// </summary>
		public enum ArchiveEnum
		{
			Input, Output, All
		};

		public enum EnumFehlerstatus
		{
			Unbekannt,Ohne, OK, Warnung, Fehler
		};

		private void ErmittleFehlerstatus()
		{
			if (DB == null || DB.IsOpen ==false)
			{
				m_Fehlerstatus = DatenbankManager.EnumFehlerstatus.Unbekannt;
				return;
			}
			
			int anzahl = -1;
			try
			{
				anzahl = DB.RowCountTable("MELDUNGEN");
			}
			catch
			{
			}

			// -1 remains only if counting MELDUNGEN failed, and that is reported as "Ohne". An
			// empty table is reported as OK.
			if (anzahl == -1)
			{
				m_Fehlerstatus = DatenbankManager.EnumFehlerstatus.Ohne;

				return;
			}

			if (anzahl == 0)
			{
				m_Fehlerstatus = DatenbankManager.EnumFehlerstatus.OK;

				return;
			}

			int anzahlfehler;
			try
			{
				// Messages with TYP greater than 1 count as errors. If all messages have TYP 1 or
				// lower, the status is Warnung.
				anzahlfehler = Convert.ToInt32(DB.ReadSingleValue("SELECT COUNT(*) FROM MELDUNGEN WHERE TYP > 1"));

				if (anzahlfehler > 0)
				{
					m_Fehlerstatus = DatenbankManager.EnumFehlerstatus.Fehler;
				}
				else
				{
					m_Fehlerstatus = DatenbankManager.EnumFehlerstatus.Warnung;
				}
			}
			catch
			{
				m_Fehlerstatus = DatenbankManager.EnumFehlerstatus.Ohne;
			}

			return;
		}

		public DatenbankManager.EnumFehlerstatus Fehlerstatus
		{
			get
			{
				// The status is computed on first access and then cached. It is computed again
				// only while it is still Unbekannt.
				if(m_Fehlerstatus == DatenbankManager.EnumFehlerstatus.Unbekannt)
					ErmittleFehlerstatus();
				return m_Fehlerstatus;
			}
		}

		/// <summary>
		/// Zugriff auf die Projekteinstellungen
		/// </summary>
		public Evdania.Gui.Controls.Projekteinstellung Projekteinstellungen
        {
			get { return projEinst; }
			set { projEinst = value; }
        }

		/// <summary>
		/// Zugriff auf die Projekteinstellungen des Laengsschnitts
		/// </summary>
		public Evdania.Gui.Controls.Projekteinstellung ProjEinstLaengsschnitt
        {
			get { return projEinstLaengsschnitt; }
			set { projEinstLaengsschnitt = value; }
        }

		/// <summary>
		/// Zugriff auf den aktuellen Laengsschnittdateinamen
		/// </summary>
		public string RelPathLaengsschnittdatei
        {
			get { return relPathLaengsschnittdatei; }
			set { relPathLaengsschnittdatei = value; }
        }

		/// <summary>
		/// Zugriff auf die Reporteinstellungen
		/// </summary>
		public ReportEinstellung Reporteinstellungen
        {
			get { return reportEinst; }
			set { reportEinst = value; }
        }

		public DateTime Simulationsbeginn
        {
			get { return simulationsbeginn; }
        }

		public DateTime Simulationsende
        {
			get { return simulationsende; }
        }

		public TimeSpan Berichtszeitschritt
        {
			get { return berichtszeitschritt; }
        }

		public bool KnotenLabelsVisible
		{
			get { return knotenlabelsVisible; }
			set
			{
				if (knotenlabelsVisible != value)
				{
					knotenlabelsVisible = value;
				}
			}
		}

		public bool KantenLabelsVisible
        {
			get { return kantenlabelsVisible; }
			set
			{
				if (kantenlabelsVisible != value)
				{
					kantenlabelsVisible = value;
				}
			}
		}

		/// <summary>
		/// Sollen die Koordinaten 0 bei der Wasserspiegellängsschnitten ignoriert werden?
		/// </summary>
		public bool Koordinaten0Ignoriert
        {
			get { return koordinaten0Ignoriert; }
			set
			{
				if (koordinaten0Ignoriert != value)
				{
					koordinaten0Ignoriert = value;
				}
			}
		}

		/// <summary>
		/// Wenn der Viewer offen ist, wird nur m_IsEinfaerbungTempOff ausgewertet.
		/// </summary>
		public bool IsEinfaerbungTempOff
        {
			get
			{
				// When the viewer is not started, colouring always counts as temporarily off, and
				// the setter ignores the value.
				return ViewerManager.Manager.IsHeViewerStarted
					? m_IsEinfaerbungTempOff 
					: true;
			}
			set
            {
				if (ViewerManager.Manager.IsHeViewerStarted)
				{
					m_IsEinfaerbungTempOff = value;
				}
			}
		}
	}
}
