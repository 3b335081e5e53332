using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Threading;

using Evdania.Viewer.Core;
using Evdania.Viewer.Properties;

using Evdania.Gui.Controls;

using Evdania.IO;
using Evdania.IO.Logger;


namespace Evdania.Viewer {
	internal static class Program {
		static private string logFile;

		private static List<string> Datenbanken = null;

		private static FrmViewerMain MainForm;
		private static ViewerManager viewerManager;

		/*import := für den automatischen Import von Projekten*/
		private static Importdefinition import = new Importdefinition();

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main( string[] args ) {
			HelperClassGeneral.DetectAndSetGuiLanguage( Settings.Default.HelpFile );

			HelperClassGeneral.StartupPath = Application.StartupPath;

			string strAppStammName = AppDomain.CurrentDomain.FriendlyName.ToLower();
			// Drops the last four characters, meant for the ".exe" extension, so "viewer.exe"
			// gives "viewer" and the log becomes "viewer.log". A friendly name shorter than four
			// characters would make Substring throw.
			strAppStammName = strAppStammName.Substring( 0, strAppStammName.Length - 4 );

			logFile = strAppStammName + ".log";

			// Created before the handler is registered and the arguments are parsed, because
			// LoadSettings later needs this instance.
			viewerManager = ViewerManager.GetInstance( DatenbankManager.PathConfigfiles, logFile );

			// Uebergabe des eigenen Threadexception-Handlers
			// als Standard-Handler der Application
			Application.ThreadException += new ThreadExceptionEventHandler( Application_ThreadException );

			ArgParser allArgs = new ArgParser( args, "/-", ':' );

			if ( allArgs.SimpleArgs.Count > 0 ) {
				// auch die Uebergabe eines Datenbanknamens ist zulaessig: dies MUSS das erste Argument sein
				Datenbanken = new List<string>(allArgs.SimpleArgs);
			}

			/*
			(import-Argumente werden ausgewertet)
			*/
			if ( allArgs.Exists("projektname") ) {
				import.Projektbezeichnung = allArgs["projektname"].Value;
			}
			// Must be evaluated before extpar, hyspar and zebpar, which check for egtMDB to decide
			// whether they are a parameter set.
			if ( allArgs.Exists("mdb") ) {
				import.Dateiname = allArgs["mdb"].Value;
				import.Typ = EImportTyp.egtMDB;
				if ( string.IsNullOrEmpty(import.Projektbezeichnung) ) {
					import.Projektbezeichnung = Path.GetFileNameWithoutExtension(import.Dateiname);
				}
			}
			if ( allArgs.Exists("extpar") ) {
				// Only a plain mdb import seen earlier can be combined with a parameter set; then
				// the value becomes the parameter set and the type is upgraded to the combined
				// kind. Otherwise it replaces the import file and type.
				if ( import.Typ == EImportTyp.egtMDB ) {
					/*
					(Parametersatz kann mit einer mdb-Datei kombiniert sein, Name muss bekannt sein)
					*/
					import.Parametersatz = allArgs["extpar"].Value;
					import.Typ = EImportTyp.egtMDB_PS;
				}
				else {
					import.Dateiname = allArgs["extpar"].Value;
					import.Typ = EImportTyp.egtEXT;
					if ( string.IsNullOrEmpty(import.Projektbezeichnung) ) {
						// Derives the project name from the folder holding the file:
						// "C:\Netze\Nord\a.par" gives "Nord". A relative path is first resolved
						// against the current directory.
						string foo = Path.GetDirectoryName( Path.GetFullPath (import.Dateiname) );
						import.Projektbezeichnung = foo.Substring( foo.LastIndexOf('\\') + 1 );
					}
				}
			}
			if ( allArgs.Exists("db") ) {
				import.Datenbank = allArgs["db"].Value;
			}
			if ( allArgs.Exists("hyspar") ) {
				if ( import.Typ == EImportTyp.egtMDB ) {
					/*
					(Parametersatz kann mit einer mdb-Datei kombiniert sein, Name muss bekannt sein)
					*/
					import.Parametersatz = allArgs["hyspar"].Value;
					import.Typ = EImportTyp.egtMDB_HYSPARFILE;
				}
				else {
					import.Dateiname = allArgs["hyspar"].Value;
					import.Typ = EImportTyp.egtHYSPARFILE;
					if ( string.IsNullOrEmpty(import.Projektbezeichnung) ) {
						string foo = Path.GetDirectoryName( Path.GetFullPath (import.Dateiname) );
						import.Projektbezeichnung = foo.Substring( foo.LastIndexOf('\\') + 1 );
					}
				}
			}
			if ( allArgs.Exists("zebpar") ) {
				if ( import.Typ == EImportTyp.egtMDB ) {
					/*
					(Parametersatz kann mit einer mdb-Datei kombiniert sein, Name muss bekannt sein)
					*/
					import.Parametersatz = allArgs["zebpar"].Value;
					import.Typ = EImportTyp.egtMDB_ZEBPARFILE;
				}
				else {
					import.Dateiname = allArgs["zebpar"].Value;
					import.Typ = EImportTyp.egtZEBPARFILE;
					if ( string.IsNullOrEmpty(import.Projektbezeichnung) ) {
						string foo = Path.GetDirectoryName( Path.GetFullPath (import.Dateiname) );
						import.Projektbezeichnung = foo.Substring( foo.LastIndexOf('\\') + 1 );
					}
				}
			}
			// Tested last, so a net argument overrides any file name and type chosen by the
			// switches above.
			if ( allArgs.Exists("net") ) {
				import.Dateiname = allArgs["net"].Value;
				import.Typ = EImportTyp.egtNET;
				if ( string.IsNullOrEmpty(import.Projektbezeichnung) ) {
					string foo = Path.GetDirectoryName( Path.GetFullPath (import.Dateiname) );
					import.Projektbezeichnung = foo.Substring( foo.LastIndexOf('\\') + 1 );
				}
			}
			if ( allArgs.Exists("close") ) {
				import.closeWhenDone = true;
			}
			/*
			(Ende import-Argumente)
			*/

			// Checking Framework version in use and advising the user
			// if the version in use is not the required one.
			if ( !KleineTools.IsFrameworkVersionInstalled( "4.0" ) ) {
				// Runs before settings are touched, so nothing is copied on an unsupported
				// runtime.
				MessageBox.Show( Resources.Framework );
				Logger.Log.Message( Resources.Framework );
				return;
			}

			string fileUser = Application.CommonAppDataPath + "\\Einstellungen.config.xml";

			try {
				// Defaults are copied into shared app data only when missing, so settings edited
				// there are never overwritten. A failed copy or settings load ends the program
				// before any window opens.
				if ( !File.Exists( Application.CommonAppDataPath + "\\logo.png" ) ) {
					File.Copy( Application.StartupPath+"\\logo.png", Application.CommonAppDataPath + "\\logo.png" );
				}

				if ( !File.Exists( fileUser ) ) {
					File.Copy( DatenbankManager.PathConfigfiles + "\\Einstellungen.config.xml", fileUser );
				}

				viewerManager.LoadSettings();
			}
			catch ( Exception error ) {
				Logger.Log.Message( error );
				MessageBox.Show( error.Message );
				return;
			}

			// Instanziierung des neuen Hauptfensters.
			Application.EnableVisualStyles();
			// Both calls must come before the first window is created; Windows Forms throws
			// otherwise.
			Application.SetCompatibleTextRenderingDefault(false);

			Northwoods.Go.GoView.VersionName = "GODIAGRAM_LICENSE_KEY_PLACEHOLDER";
			HelperClassGeneral.ProductName = Application.ProductName;
			HelperClassGeneral.CompanyName = Application.CompanyName;
			HelperClassGeneral.ProductVersion = Assembly.GetExecutingAssembly().GetName().Version;

			Application.Run( new FrmViewerMain( viewerManager, Datenbanken, import ) );
		}

		/// <summary>
		/// Allgemeiner-Anwendungs-Exceptionhandler - Struktur-Exceptions u.Ä. im selben Thread 
		/// wie die Anwendung - Exceptions in anderen Threads löst der Threadexceptionhandler
		/// </summary>
		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
			// Any unhandled exception on the UI thread ends the application after showing and
			// logging it.
			MessageBox.Show(e.Exception.Message, "Unexpected Error");
			Logger.Log.Message(e.Exception);
			Application.Exit();
		}
	}
}
