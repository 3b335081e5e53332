namespace Evdania.Viewer.He
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using Evdania.Basestructures;
	using Evdania.Business.Framework;
	using Evdania.Gui.Controls;
	using Evdania.IO;
	using Evdania.ProgramManagement;
	using Evdania.Viewer.Core;
	using Evdania.ViewerSrv;

	/// <summary>
	/// Starten der Anwendung
	/// </summary>
	internal static class Program
	{
		private static List<string> Datenbanken;

		private static string logFile;

		private static ViewerManager viewerManager;

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			var lizenzManager = LizenzManager.Instance;
			var messageReceiver = new MessageBoxMessageReceiver();
			EvdaniaSystem.MessageReceiver = messageReceiver;
			lizenzManager.MessageReceiver = messageReceiver;
			ProduktSettings.Instance.DetectFirstStartLang();
			HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, Properties.Settings.Default.HelpFile, true);

			// For non dev machines
			HelperClassBase.StartupPath = Application.StartupPath;

			var aName = AppDomain.CurrentDomain.FriendlyName;
			// Assumes the domain name ends in a four-character extension, e.g. "HE-Viewer.exe"
			// gives "HE-Viewer" and the log file "HE-Viewer.log" in the user's data folder, where the
			// problem report (SupportMail) looks for it; a shorter name throws here.
			aName = aName.Substring(0, aName.Length - 4); // remove .exe
			logFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.CompanyName, aName + ".log");
			Directory.CreateDirectory(Path.GetDirectoryName(logFile));
			viewerManager = ViewerManager.GetInstance(DatenbankManager.PathConfigfiles, logFile);

			Application.ThreadException += Application_ThreadException;
			var services = new StartServices();
			// A client of the viewer service names its pipe or temp file first, then the databases; the HE programs
			// name a database alone (a result, model or parameter database, as the map's extensions) or none, and the
			// viewer then starts without the service. Every later argument that names an existing file is a database;
			// with no database argument the list stays null.
			bool mitPipe = args.Length > 0 && !new[] { ".idbf", ".idbm", ".idbr" }.Contains(Path.GetExtension(args[0]).ToLowerInvariant());
			string pipeOrTempFile = mitPipe ? args[0] : null;
			int ersteDatenbank = mitPipe ? 1 : 0;
			if (args.Length > ersteDatenbank)
			{
				Datenbanken = new List<string>();
				for (int i = ersteDatenbank; i < args.Length; i++)
				{
					if (File.Exists(args[i]))
					{
						Datenbanken.Add(args[i]);
					}
				}
			}

			Logger.Log.Message("Start with pipeOrTempFile = " + pipeOrTempFile);
			try
			{
				if (mitPipe)
				{
					services.Start(pipeOrTempFile);
				}
			}
			catch (Exception e)
			{
				Logger.Log.Message(e);
				// If the services cannot start, the program ends after logging, with no message
				// shown.
				return;
			}

			HelperClassGeneral.ProductName = Application.ProductName;
			HelperClassGeneral.CompanyName = Application.CompanyName;
			HelperClassGeneral.ProductVersion = Assembly.GetExecutingAssembly().GetName().Version;

			try
			{
				string localAppPath = HelperClassGeneral.GetLocalApplicationPath();
				if (!Directory.Exists(localAppPath))
				{
					Directory.CreateDirectory(localAppPath);
				}

				// Copied only when missing, so a user's own logo and settings survive later
				// starts.
				if (File.Exists(localAppPath + Path.DirectorySeparatorChar + @"logo.png") == false)
				{
					File.Copy(Application.StartupPath + Path.DirectorySeparatorChar + "logo.png", localAppPath + Path.DirectorySeparatorChar + "logo.png");
				}
				
				var zipFilePath = localAppPath + Path.DirectorySeparatorChar + "Einstellungen.config.xml";
				if (!File.Exists(zipFilePath))
				{
					File.Copy(DatenbankManager.PathConfigfiles + Path.DirectorySeparatorChar + "Einstellungen.config.xml", zipFilePath);
				}

				viewerManager.SaveDirectoryEinstellungen = localAppPath;
				viewerManager.LoadSettings();
			}
			catch (Exception ex)
			{
				Logger.Log.Message(ex);
				MessageBox.Show(ex.Message);
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Evdania.ProgramManagement.LizenzManager.ITWHPROGRAMM = Evdania.ProgramManagement.EvdaniaProgram.HystemExtran;
			var hauptfenster = new FrmViewerMain(viewerManager, Datenbanken, new Importdefinition());
			// The service's window calls (tables, curves, the curve selection, the start databases) go to this window.
			HeViewerSrvImpl.functions = new ViewerDienstFunktionen(hauptfenster, Datenbanken);
			// Blocks until the main window closes; the services are shut down only afterwards.
			Application.Run(hauptfenster);
			services.Shutdown();
		}


		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			MessageBox.Show(e.Exception.Message, "Unexpected Error");
			Logger.Log.Message(e.Exception);

			// Any unhandled exception on the UI thread ends the application.
			Application.Exit();
		}
	}
}
