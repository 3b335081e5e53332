namespace Evdania.Viewer.He
{
	using System;
	using System.Collections.Generic;
	using System.IO;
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

			var aName = AppDomain.CurrentDomain.FriendlyName.ToLower();
			// Assumes the domain name ends in a four-character extension, e.g. "he-viewer.exe"
			// gives "he-viewer" and the log file "he-viewer.log"; a shorter name throws here.
			aName = aName.Substring(0, aName.Length - 4); // remove .exe
			logFile = aName + ".log";
			viewerManager = ViewerManager.GetInstance(DatenbankManager.PathConfigfiles, logFile);

			Application.ThreadException += Application_ThreadException;
			var services = new StartServices();
			// The first argument is the pipe or temp file; every later argument that names an
			// existing file is a database. With one or no argument the list stays null.
			string pipeOrTempFile = (args.Length == 0) ? null : args[0];
			if (args.Length > 1)
			{
				Datenbanken = new List<string>();
				for (int i = 1; i < args.Length; i++)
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
				services.Start(pipeOrTempFile);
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
			// Blocks until the main window closes; the services are shut down only afterwards.
			Application.Run(new FrmViewerMain(viewerManager, Datenbanken, new Importdefinition()));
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
