using Microsoft.WindowsAPICodePack.Dialogs;
using System.IO;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace FenbeFen
{
	/// <summary>
	/// CheckLizenz enthält die Eigenschaften, die beim Aufruf der Methode
	/// CheckLizenz zurückgegeben wird
	/// </summary>
	public class CheckStatus
	{
		/// <summary>
		/// Eigenschaften und Methoden für den Umgang mit der normierten
		/// CheckStatus-Struktur, die im Lizensierungsprozess zum Einsatz
		/// kommt.
		/// </summary>
		private string m_Lizenzpfad;
		private EStatus m_Status;
		private string m_ErrorMessage;
		private string m_Lizenzdatei;
		private string m_LizenzdateiDemo;
		private string m_NameLizenzdatei;
		private string m_ProgrammBezeichnung;
		private string m_ProgrammVersion;

		/// <summary>
		/// Der Status des Lizensierungsvorgangs: 
		/// </summary>
		public enum EStatus
		{
			/// <summary>
			/// Die Lizenzdatei ist fehlerhaft. In diesem Fall sollte nicht mit
			/// dem abgefragten Programm gearbeitet werden.
			/// </summary>
			LizenzFehlerhaft,

			/// <summary>
			/// Die Lizensierungsangaben sind fehlerhaft. In diesem Fall sollte
			/// nicht mit dem abgefragten Programm gearbeitet werden.
			/// </summary>
			LicLocationFehlerhaft,

			/// <summary>
			/// Es ist eine Demolizenz vorhanden.
			/// </summary>
			DemoLizenz,

			/// <summary>
			/// Es wurden nur die Voraussetzungen für eine Netzlizenz geschaffen.
			/// Beim nächsten Start sollte die Lizenzdatei vorhanden sein.
			/// </summary>
			NetzLizenzAngefordert,

			/// <summary>
			/// Es wurden nur die Voraussetzungen für eine Einzellizenz geschaffen.
			/// Beim nächsten Start sollte die Lizenzdatei vorhanden sein.
			/// </summary>
			EinzelLizenzAngefordert,

			/// <summary>
			/// Es ist eine Netzlizenz vorhanden.
			/// </summary>
			NetzLizenzvorhanden,

			/// <summary>
			/// Es ist eine Einzellizenz vorhanden.
			/// </summary>
			EinzelLizenzVorhanden,

			/// <summary>
			/// The Systemdatum has been manipulated.
			/// </summary>
			SystemdatumManipuliert,

			/// <summary>
			/// Option Nur Zurücksetzen has to return some status otherwise exceptionhandling blows up
			/// </summary>
			NurZuruecksetzen,

			/// <summary>
			/// Es ist keine Lizenz vorhanden.
			/// </summary>
			KeineLizenzvorhanden,
		}

		///
		/// <summary>
		/// <para>Initialisiert die Klasse CheckLizenz. </para></summary>
		///
		public CheckStatus()
		{
		}

		/// <summary>
		/// Der zu prüfende Lizenzpfad
		/// </summary>
		public string Lizenzpfad
		{
			get
			{
				return m_Lizenzpfad;
			}
			set
			{
				m_Lizenzpfad = value;
			}
		}

		/// <summary>
		/// Der Status laut CheckStatus.EStatus
		/// </summary>
		public EStatus Status
		{
			get
			{
				return m_Status;
			}
			set
			{
				m_Status = value;
			}
		}

		/// <summary>
		/// Gibt gegebenenfalls die Fehlermeldung wieder, die bei der Prüfung
		/// der Lizenzdatei und den begleitenden Maßnahmen aufgetreten ist.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return m_ErrorMessage;
			}
			set
			{
				m_ErrorMessage = value;
			}
		}

		/// <summary>
		/// Der Name der zu testenden Lizenzdatei.
		/// </summary>
		public string Lizenzdatei
		{
			get
			{
				return m_Lizenzdatei;
			}
			set
			{
				m_Lizenzdatei = value;
			}
		}

		public string LizenzdateiDemo
		{
			get
			{
				return m_LizenzdateiDemo;
			}
			set
			{
				m_LizenzdateiDemo = value;
			}
		}

		public string NameLizenzdatei
		{
			get
			{
				return m_NameLizenzdatei;
			}
			set
			{
				m_NameLizenzdatei = value;
			}
		}

		public string ProgrammBezeichnung
		{
			get
			{
				return m_ProgrammBezeichnung;
			}
			set
			{
				m_ProgrammBezeichnung = value;
			}
		}

		public string ProgrammVersion
		{
			get
			{
				return m_ProgrammVersion;
			}
			set
			{
				m_ProgrammVersion = value;
			}
		}

		/// <summary>
		/// Erstellt die Datei liclocation und schreibt da Verzeichnis hinein, in dem sich
		/// die Lizenzdatei befindet.
		/// </summary>
		/// <param name="lizenzdatei"></param>
		/// <param name="anforderung"></param>
		/// <returns></returns>
		public string WriteLicLocation(string lizenzdatei, bool anforderung)
		{
			// m_Lizenzpfad must end in a path separator. Refresh sets it with a trailing
			// backslash.
			string strFilePath = m_Lizenzpfad + @"liclocation";
			m_Lizenzdatei = lizenzdatei;
			string strLizenzDateiCurrentUser;
			string strLizenzDateiCurrentUserDemo;

			using (StreamWriter licLocationWriter = new(strFilePath))
			{
				// The first line of liclocation is the full path of the licence file. Refresh and
				// ReadNetzwerkDirectory read only that line.
				licLocationWriter.WriteLine(lizenzdatei);
				if (anforderung)
				{
					m_Status = EStatus.NetzLizenzAngefordert;
				}
			}

			//-- Der Benutzer sollte sich auf jeden Fall eine Demolizenz sichern
			strLizenzDateiCurrentUser = Program.State.Lizenzpfad + NameLizenzdatei;
			// The .demo copy is made only once and is never overwritten. It is the source for
			// every later reset.
			strLizenzDateiCurrentUserDemo = strLizenzDateiCurrentUser + ".demo";
			if (File.Exists(strLizenzDateiCurrentUser) && !File.Exists(strLizenzDateiCurrentUserDemo))
			{
				File.Copy(strLizenzDateiCurrentUser, strLizenzDateiCurrentUserDemo);
			}

			//-- Wenn die Datei doch nicht vorhanden ist, kann die liclocation-Datei eigentlich nicht vollständig
			//-- gelöscht werden, weil dann keine Einplatzlizenz mehr verwendet werden kann
			if (!File.Exists(strLizenzDateiCurrentUserDemo))
			{
				//-- Technische Konsistenz wiederherstellen
				DeleteLicLocation();
				//-- Dem Anwender mitteilen
				return string.Format(Properties.Resources.DemolizenzVerschwunden, strLizenzDateiCurrentUserDemo);
			}

			//--<Änderung wegen IQU-248>
			if (!File.Exists(lizenzdatei))
			{
				// The target network file is seeded from the demo copy only if it does not exist
				// yet.
				File.Copy(strLizenzDateiCurrentUserDemo, lizenzdatei);
			}
			//--</Änderung wegen IQU-248>

			//-- Aktuelle Lizenzdatei als old sichern
			if (File.Exists(strLizenzDateiCurrentUser))
			{
				// The .old copy is overwritten on each call.
				File.Copy(strLizenzDateiCurrentUser, strLizenzDateiCurrentUser + ".old", true);
			}

			return "";
		}

		/// <summary>
		/// Löscht die Datei liclocation aus dem Einzelplatzverzeichnis
		/// </summary>
		/// <returns></returns>
		public string DeleteLicLocation()
		{
			string strFilePath = m_Lizenzpfad + @"liclocation";
			string strLizenzDateiDemo;

			if (File.Exists(strFilePath))
			{
				File.Delete(strFilePath);
			}

			//-- Prüfen, ob im Einzelplatzverzeichnis eine Lizenzdatei vorhanden ist
			m_Lizenzdatei = m_Lizenzpfad + NameLizenzdatei;
			// After liclocation is removed, the local file is the active licence. If it is missing
			// it is recreated from the demo copy.
			if (!File.Exists(m_Lizenzdatei))
			{
				//-- if not: dann vorhandene Demolizenz verwenden
				strLizenzDateiDemo = Program.State.Lizenzpfad + NameLizenzdatei + ".demo";
				if (!File.Exists(strLizenzDateiDemo))
				{
					return string.Format(Properties.Resources.DemolizenzVerschwunden, strLizenzDateiDemo);
				}
				File.Copy(strLizenzDateiDemo, m_Lizenzdatei);
			}
			return "";
		}

		/// <summary>
		/// Kopiert die Demolizenz über die Lizenzdatei, um die
		/// Lizenz zurückzusetzen
		/// </summary>
		/// <returns></returns>
		public string ResetLizenzdatei()
		{
			//-- Aktuelle Lizenzdatei zurücksetzen
			string demoFile = Program.State.Lizenzpfad + NameLizenzdatei + ".demo";
			if (!File.Exists(demoFile))
			{
				return string.Format(Properties.Resources.DemolizenzVerschwunden, demoFile);
			}
			try
			{
				File.Copy(demoFile, m_Lizenzdatei, true);
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
			return "";
		}

		/// <summary>
		/// Schreibt die Datei lizenzanforderung
		/// </summary>
		public void WriteAnforderung()
		{
			string strFilePath = m_Lizenzpfad + @"lizenzanforderung";

			// Creates an empty file. Refresh checks only that it exists, never its contents.
			using (File.CreateText(strFilePath)) { }
		}

		/// <summary>
		/// Entfernt die Datei lizenzanforderung
		/// </summary>
		public void ClearAnforderung()
		{
			string strFilePath = m_Lizenzpfad + @"lizenzanforderung";
			if (File.Exists(strFilePath))
			{
				File.Delete(strFilePath);
			}
		}

		/// <summary>
		/// Stellt sicher, dass sich innerhalb der Verzeichnisse für die Lizenzdateien eine
		/// gültige Lizenzdatei befindet, die den Namen "lizenz.key" hat.
		/// </summary>
		/// <param name="lizenzdatei"></param>
		/// <returns></returns>
		public string LizenzdateiVerwenden(string lizenzdatei)
		{
			// Lizenzdatei umbenennen
			if (File.Exists(m_Lizenzdatei))
			{
				try
				{
					File.Copy(m_Lizenzdatei, m_Lizenzdatei + ".old", true);
				}
				catch
				{
					// fettgeschrieben ignorieren
				}
			}

			//-- Wenn nur auf sich selbst kopiert wird, ist auch keine weitere Bearbeitung notwendig
			if (string.Compare(lizenzdatei, m_Lizenzdatei, true) == 0)
			{
				return Properties.Resources.KopierenDateiAufSichSelbst;
			}

			// The copy happens before the check. If the check fails, the target is already
			// replaced and the previous file survives only as .old.
			File.Copy(lizenzdatei, m_Lizenzdatei, true);
			Lizenz lic = new();
			LizenzStatus licStatus = lic.CheckLizenzstatus(m_Lizenzdatei);
			if (!licStatus.CodeOk)
			{
				return string.Format(Properties.Resources.CodeUngueltig, m_Lizenzdatei);
			}
			//-- In jedem Fall auch bak sichern
			string _lizenzDateibak = m_Lizenzdatei + ".bak";
			try
			{
				File.Copy(lizenzdatei, _lizenzDateibak, true);
			}
			catch
			{
				// fettgeschrieben ignorieren
			}
			//--
			return string.Empty;
		}

		/// <summary>
		/// Liest die Datei liclocation ein und stellt fest, in welchem Verzeichnis (i.d.R.) auf
		/// dem Netzwerk sich die Lizenzdatei befindet
		/// </summary>
		/// <returns></returns>
		public string ReadNetzwerkDirectory()
		{
			string strFilePath = m_Lizenzpfad + @"liclocation";
			string strLicLocationDir = "";

			if (File.Exists(strFilePath))
			{
				using StreamReader licLocationReader = new(strFilePath);
				string fileName = licLocationReader.ReadLine();
				if (fileName == null || fileName.Length == 0)
				{
					return strLicLocationDir;
				}
				FileInfo fi = new(fileName);
				strLicLocationDir = fi.DirectoryName;
			}
			return strLicLocationDir;
		}

		/// <summary>
		/// Prüft, ob die Datei liclocation vorhanden ist
		/// </summary>
		/// <returns></returns>
		public bool ExistLicLocation() => File.Exists(m_Lizenzpfad + @"liclocation");

		/// <summary>
		/// Prüft den Status innerhalb des Lizensierungsprozesses und setzt außerdem
		///	die Eigenschaft m_Status
		/// </summary>
		/// <returns></returns>
		public void Refresh()
		{
			Lizenz lizenz = new();
			bool netzlizenz = false;

			m_ErrorMessage = "";
			// Example: ProgrammBezeichnung "X" and ProgrammVersion "2" give
			// CommonApplicationData\Evdania\X\2\.
			m_Lizenzpfad = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Evdania\" + ProgrammBezeichnung + @"\" + ProgrammVersion + @"\";

			//-- liclocation-Datei öffnen, prüfen ob gelesen werden kann
			string strFilePath = m_Lizenzpfad + @"liclocation";
			// If liclocation exists, network mode is on, and the licence path is taken from its
			// first line instead of the local folder.
			if (File.Exists(strFilePath))
			{
				netzlizenz = true;
				m_Lizenzdatei = "";
				using (StreamReader licLocationReader = new(strFilePath))
				{
					m_Lizenzdatei = licLocationReader.ReadLine();
					if (m_Lizenzdatei == null || m_Lizenzdatei.Length == 0)
					{
						m_Status = EStatus.LicLocationFehlerhaft;
						return;
					}
				}
			}
			else
			{
				m_Lizenzdatei = m_Lizenzpfad + NameLizenzdatei;
			}

			// A pending request wins over any existing licence file, so the licence file is not
			// checked while the request file exists.
			if (File.Exists(m_Lizenzpfad + @"lizenzanforderung"))
			{
				if (netzlizenz)
				{
					m_Status = EStatus.NetzLizenzAngefordert;
				}
				else
				{
					m_Status = EStatus.EinzelLizenzAngefordert;
				}
			}
			else
			{
				if (File.Exists(m_Lizenzdatei))
				{
					if (netzlizenz)
					{
						string filename = Path.GetFileName(m_Lizenzdatei);
						// In network mode the file must carry the configured name, compared
						// case-insensitively. Otherwise the status is demo and a dialog is shown.
						if (string.Compare(filename, Program.configreader.NameLizenzdatei, true) != 0)
						{
							m_Status = EStatus.DemoLizenz;
							ShowWrongFileName(filename);
						}
						else
						{
							m_Status = EStatus.NetzLizenzvorhanden;
						}
					}
					else
					{
						m_Status = EStatus.EinzelLizenzVorhanden;
					}

					// The code check runs last and can override any status set above, including
					// the wrong-name result.
					LizenzStatus licStatus = lizenz.CheckLizenzstatus(m_Lizenzdatei);
					if (!licStatus.CodeOk)
					{
						m_Status = EStatus.LizenzFehlerhaft;
					}
					else if (licStatus.Demo)
					{
						m_Status = EStatus.DemoLizenz;
					}
				}
				else
				{
					m_Status = EStatus.LizenzFehlerhaft;
				}
			}
		}

		const int UNIVERSAL_NAME_INFO_LEVEL = 0x00000001;
		const int REMOTE_NAME_INFO_LEVEL = 0x00000002;
		const int ERROR_MORE_DATA = 234;
		const int NOERROR = 0;

		[DllImport("mpr.dll")]
		[return: MarshalAs(UnmanagedType.U4)]
		static extern int WNetGetUniversalName(string lpLocalPath, [MarshalAs(UnmanagedType.U4)] int dwInfoLevel, IntPtr lpBuffer, [MarshalAs(UnmanagedType.U4)] ref int lpBufferSize);

		/// <summary>
		/// Given a local path, either a drive letter path, or a UNC path,
		/// returns the full UNC path or null if an invalid local directory
		/// was specified.
		/// </summary>
		/// <param name="localPath">Path to evaluate.</param>
		/// <param name="isDirectory">Last term is a directory, not a file.</param>
		/// <returns>UNC path or null if invalid path specified.</returns>
		///
		internal static string GetUniversalName(string localPath, bool isDirectory)
		{
			string retVal = null;
			IntPtr buf = IntPtr.Zero;
			// Matches paths that start with two backslashes. An existing UNC path is returned
			// unchanged without calling the API.
			Regex regEx = new("^\\\\\\\\.+\\\\");
			if (regEx.IsMatch(localPath))
			{
				if (isDirectory && Directory.Exists(localPath) || !isDirectory && File.Exists(localPath))
				{
					return (localPath);
				}
			}
			try
			{
				int bufSize = 0;

				//-- Das Ergebnis muss ERROR_MORE_DATA sein
				int nErr = WNetGetUniversalName(localPath, UNIVERSAL_NAME_INFO_LEVEL, (IntPtr)IntPtr.Size, ref bufSize);
				if (nErr != ERROR_MORE_DATA)
				{
					throw new System.ComponentModel.Win32Exception(nErr);
				}

				buf = Marshal.AllocCoTaskMem(bufSize);

				//-- Jetzt weiß der Marshaller, wie viel Platz er braucht
				nErr = WNetGetUniversalName(localPath, UNIVERSAL_NAME_INFO_LEVEL, buf, ref bufSize);
				if (nErr != NOERROR)
				{
					throw new System.ComponentModel.Win32Exception(nErr);
				}

				//-- Das zurückgegebene Array seziert sich wie folgt:
				//--		IntPtr		string lpUniversal
				//--		string		lpUniversalStr
				retVal = Marshal.PtrToStringAnsi(new IntPtr(buf.ToInt64() + IntPtr.Size));

				//-- un fertig.
			}
			finally
			{
				// FreeCoTaskMem on IntPtr.Zero does nothing, so this is correct even if allocation
				// never happened.
				Marshal.FreeCoTaskMem(buf);
			}

			return (retVal);
		}

		/// <summary>
		/// Falsche Lizenzdatei in Demo-Lizenz verwendet: falschen Namen anzeigen
		/// und Führung zur korrekten Datei anbieten.
		/// </summary>
		/// <param name="strPuerFileName"></param>
		internal static void ShowWrongFileName(string strPuerFileName)
		{
			// Non-modal choices: Cancel, or a link that opens the FAQ address from the settings
			// through the shell and closes the dialog.
			var td = new TaskDialog
			{
				StandardButtons = TaskDialogStandardButtons.Cancel,
				Icon = TaskDialogStandardIcon.Error,
				InstructionText = Properties.Resources.FalscherNameLizenzdatei,
				Caption = string.Format(Properties.Resources.LizenzierungProgName, Program.configreader.ProgrammBezeichnung, Program.configreader.ProgrammVersion),
				Text = string.Format(Properties.Resources.NameLizenzdateiUngueltigDemoversion, Program.configreader.NameLizenzdatei, strPuerFileName)
			};
			var tdCm = new TaskDialogCommandLink("cmdZeigeFAQ", Properties.Resources.ButtonTextFAQ)
			{
				Instruction = Properties.Resources.OpenFAQLizenz
			};
			tdCm.Click += (sender, args) =>
			{
				Process.Start(new ProcessStartInfo(Properties.Settings.Default.LinkHilfeFAQ) { UseShellExecute = true });
				td.Close();
			};
			td.Controls.Add(tdCm);
			td.Cancelable = true;
			td.Show();
		}
	}

	internal class ConfigReader
	{

		#region Properties

		private string m_filename;

		/// <summary>
		/// XML Objekt des Dokuments
		/// </summary>
		private System.Xml.XmlDocument m_XmlDocument;

		/// <summary>
		/// Namespacemanager
		/// </summary>
		private System.Xml.XmlNamespaceManager m_NsManager;

		private string m_NameLizenzdatei;

		private string m_ProgrammBezeichnung;

		private string m_ProgrammVersion;

		private bool m_NurEinzelplatz;

		private bool m_ResetImmerZulassen;

		private bool m_AktivierungZulassen;

		public bool m_Debugmeldungen;

		private string m_lizenzURL;

		#endregion

		#region Methods

		public ConfigReader()
		{
		}

		private static string CompleteFileName(string strFileName)
		{
			// A name without a backslash is resolved next to the executing assembly.
			if (strFileName.Contains("\\"))
			{
				return strFileName;
			}
			else
			{
				return Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), strFileName);
			}
		}

		public ConfigReader(string filename)
		{

			m_filename = CompleteFileName(filename);

			//-- wegen unbestätigtem kyrillischen Müll
			const string targetNS = "http://www.tempuri.org";
			const string prefix = "def";

			var readerSettings = new System.Xml.XmlReaderSettings();
			var schema = new System.Xml.Schema.XmlSchema();
			schema.SourceUri = targetNS;
			schema.Namespaces.Add(prefix, targetNS);
			readerSettings.Schemas.Add(schema);

			readerSettings.ValidationType = System.Xml.ValidationType.None;

			using (var reader = System.Xml.XmlReader.Create(m_filename, readerSettings))
			{
				m_XmlDocument = new System.Xml.XmlDocument();
				m_NsManager = new System.Xml.XmlNamespaceManager(this.m_XmlDocument.NameTable);
				m_NsManager.AddNamespace(prefix, targetNS);
				m_XmlDocument.Schemas.Add(schema);
				m_XmlDocument.Load(reader);
				// All elements must be in the tempuri namespace bound to "def". If the root
				// element is missing, root is null and the first lookup throws.
				System.Xml.XmlNode root = this.m_XmlDocument.SelectSingleNode("/def:configuration/def:FenbeFen", m_NsManager);
				// --Programmbezeichnung
				System.Xml.XmlNode node = root.SelectSingleNode("./def:Programmbezeichnung", m_NsManager);
				if (node != null)
				{
					this.ProgrammBezeichnung = node.InnerText;
				}
				else
				{
					throw new System.Exception("Configuration file incomplete please reinstall program");
				}
				// --NameLizenzdatei
				node = root.SelectSingleNode("./def:NameLizenzdatei", m_NsManager);
				if (node != null)
				{
					this.NameLizenzdatei = node.InnerText;
				}
				else
				{
					throw new System.Exception("Configuration file incomplete please reinstall program");
				}
				// --ProgrammVersion
				node = root.SelectSingleNode("./def:ProgrammVersion", m_NsManager);
				if (node != null)
				{
					this.ProgrammVersion = node.InnerText;
				}
				else
				{
					throw new System.Exception("Configuration file incomplete please reinstall program");
				}
				// --NurEinzelplatz
				node = root.SelectSingleNode("./def:NurEinzelplatz", m_NsManager);
				if (node != null)
				{
					// bool.Parse accepts only "true" or "false", ignoring case and surrounding
					// whitespace. Any other text throws FormatException.
					this.NurEinzelplatz = bool.Parse(node.InnerText);
				}
				else
				{
					throw new System.Exception("Configuration file incomplete please reinstall program");
				}
				// --ResetImmerZulassen
				node = root.SelectSingleNode("./def:ResetImmerZulassen", m_NsManager);
				if (node != null)
				{
					this.ResetImmerZulassen = bool.Parse(node.InnerText);
				}
				else
				{
					throw new System.Exception("Configuration file incomplete please reinstall program");
				}
				// --AktivierungZulassen
				node = root.SelectSingleNode("./def:AktivierungZulassen", m_NsManager);
				if (node != null)
				{
					this.AktivierungZulassen = bool.Parse(node.InnerText);
				}
				else
				{
					throw new System.Exception("Configuration file incomplete please reinstall program");
				}
				// --Debugmeldungen
				node = root.SelectSingleNode("./def:Debugmeldungen", m_NsManager);
				if (node != null)
				{
					this.Debugmeldungen = bool.Parse(node.InnerText);
				}
				else
				{
					throw new System.Exception("Configuration file incomplete please reinstall program");
				}
				// --LizenzURL
				node = root.SelectSingleNode("./def:LizenzURL", m_NsManager);
				if (node != null)
				{
					this.LizenzURL = node.InnerText;
				}
				else
				{
					// LizenzURL is the only optional element. When it is missing, the application
					// setting is used.
					this.LizenzURL = Properties.Settings.Default.LizenzURL;
				}
			}
		}
		#endregion

		#region Accessors

		public string NameLizenzdatei
		{
			get
			{
				return m_NameLizenzdatei;
			}
			set
			{
				m_NameLizenzdatei = value;
			}
		}

		public string ProgrammBezeichnung
		{
			get
			{
				return m_ProgrammBezeichnung;
			}
			set
			{
				m_ProgrammBezeichnung = value;
			}
		}

		public string ProgrammVersion
		{
			get
			{
				return m_ProgrammVersion;
			}
			set
			{
				m_ProgrammVersion = value;
			}
		}

		public bool NurEinzelplatz
		{
			get
			{
				return m_NurEinzelplatz;
			}
			set
			{
				m_NurEinzelplatz = value;
			}
		}

		public bool ResetImmerZulassen
		{
			get
			{
				return m_ResetImmerZulassen;
			}
			set
			{
				m_ResetImmerZulassen = value;
			}
		}

		public bool AktivierungZulassen
		{
			get
			{
				return m_AktivierungZulassen;
			}
			set
			{
				m_AktivierungZulassen = value;
			}
		}

		public bool Debugmeldungen
		{
			get
			{
				return m_Debugmeldungen;
			}
			set
			{
				m_Debugmeldungen = value;
			}
		}

		public string LizenzURL
		{
			get
			{
				return m_lizenzURL;
			}
			set
			{
				m_lizenzURL = value;
			}
		}

		#endregion
	}
}
