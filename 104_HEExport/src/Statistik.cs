/*
 * Collects database files and passes them to Maximalauswertung, which builds a statistic or a
 * comparison result in a destination database. Run scans a directory tree for files with a given
 * extension whose program info names EXTRAN or EXTRAN_2D. RunCompare instead takes two existing
 * files and uses the Differenz function, and both paths then call DoAuswertung. One private
 * instance is kept in a static field, and every call overwrites its settings.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Evdania.Extran.Database;
using Evdania.Extran.Gui;
using Evdania.Viewer;
using HE_Export.Properties;

namespace HE_Export
{
	public class Statistik
	{
		/// <summary>
		/// Created on the first Run or RunCompare call and kept afterwards, so HasRun reports only
		/// that such a call happened, not that it succeeded.
		/// </summary>
		private static Statistik stat = null;

		public static bool HasRun
		{
			get { return stat != null; }
		}

		public static void RunCompare ( string compareDestination, string compareA, string compareB, string kommentar )
		{
			if ( stat == null )
			{
				stat = new Statistik ( );
			}
			// The directory is left empty in compare mode, because the file list comes from
			// PrepareCompare and not from a scan.
			stat.directory = string.Empty;
			stat.extension = ".idbr";
			stat.database = compareDestination;
			stat.funktion = Vergleichsfunktion.Differenz;
			stat.progName = "EXTRAN";
			stat.kommentar = kommentar;
			if ( stat.PrepareCompare ( compareA, compareB ) )
			{
				stat.DoAuswertung ( );
			}
		}

		public static void Run ( string directory, string extension, string progName, string database, Vergleichsfunktion funktion, string kommentar )
		{
			if ( stat == null )
			{
				stat = new Statistik ( );
			}
			stat.directory = directory;
			// A null or empty extension falls back to .idbr, and an empty program name falls back
			// to EXTRAN.
			if ( string.IsNullOrEmpty ( extension ) )
			{
				stat.extension = ".idbr";
			}
			else
			{
				stat.extension = extension;
			}
			stat.database = database;
			stat.funktion = funktion;
			stat.kommentar = kommentar;
			if ( string.IsNullOrEmpty ( progName ) )
			{
				stat.progName = "EXTRAN";
			}
			else
			{
				stat.progName = progName;
			}
			stat.Run ( );
		}

		private Statistik ( )
		{ }

		private string directory;
		private string extension;
		private string database;
		private string progName;
		private string kommentar;
		private Vergleichsfunktion funktion;
		private Maximalauswertung auswertung;
		private List<string> listDBFiles;
		private DirectDatabase directDB;

		private void DoAuswertung ( )
		{
			// Auswertung anhand der in listDBFiles gespeicherten Datebanken
			try
			{
				auswertung = new Maximalauswertung ( );
				// If Start returns false the loop is skipped, and each true from NextFile prints
				// one X as progress.
				if ( auswertung.Start ( database, progName, kommentar, listDBFiles, funktion ) )
				{
					Console.WriteLine ( );
					while ( auswertung.NextFile ( ) )
					{
						Console.Write ( "X" );
					}
					Console.WriteLine ( );
					Console.WriteLine ( Resources.ResultErzeugt, database );
				}
			}
			catch ( Exception e )
			{
				Console.WriteLine ( e.Message );
			}
		}

		private void Run ( )
		{
			// Normalizes the extension, e.g. 'IDBR' becomes '.idbr', because
			// FillListDBFilesFromFolder compares it exactly with FileInfo.Extension.
			if ( !extension.StartsWith ( "." ) )
			{
				extension = "." + extension;
			}
			extension = extension.ToLower ( );
			progName = progName.ToUpper ( );
			// After upper-casing, only EXTRAN and EXTRAN_2D are accepted.
			if ( progName != "EXTRAN" && progName != "EXTRAN_2D" )
			{
				Console.WriteLine ( Resources.StatProg );
				return;
			}

			if ( stat.PrepareStatistic ( ) )
			{
				this.DoAuswertung ( );
			}
		}

		/// <summary>
		/// Both paths must exist, and Maximalauswertung receives them in the order a, then b.
		/// </summary>
		private bool PrepareCompare ( string a, string b )
		{
			if ( !File.Exists ( a ) )
			{
				Console.WriteLine ( Resources.IdbfNotExist, a );
				return false;
			}

			if ( !File.Exists ( b ) )
			{
				Console.WriteLine ( Resources.IdbfNotExist, b );
				return false;
			}

			this.listDBFiles = new List<String> ( );
			this.listDBFiles.Add ( a );
			this.listDBFiles.Add ( b );
			return true;
		}

		private bool PrepareStatistic ( )
		{
			bool result = true;
			if ( string.IsNullOrEmpty ( directory ) )
			{
				Console.WriteLine ( Resources.StatDirMissing );
				return false;
			}
			string path = directory.Trim ( );
			// A directory made only of whitespace fails without a message.
			if ( path.Length < 1 )
			{
				return false;
			}
			if ( !Directory.Exists ( path ) )
			{
				Console.WriteLine ( Resources.StatDirWrong, directory );
				return false;
			}

			listDBFiles = new List<string> ( );

			DirectoryInfo di = new DirectoryInfo ( path );
			directDB = new DirectDatabase ( );
			// A failure during the scan ends it, but the files found so far stay in the list, and
			// the method still returns true, even with an empty list.
			try
			{
				this.FillListDBFilesFromFolder ( di );
			}
			catch ( Exception )
			{
				// soll unbemerkt...
			}
			return result;
		}

		/// <summary>
		/// Works depth-first, checking the files of a folder before its subfolders. A file is
		/// listed when its extension matches and any of its program infos names progName. Files
		/// that can't be opened are skipped, and the shared directDB is closed after every attempt.
		/// </summary>
		private void FillListDBFilesFromFolder ( DirectoryInfo directory )
		{
			var files = directory.GetFiles ( );
			for ( int i = 0; i < files.Length; i++ )
			{
				if ( files [ i ].Extension.Equals ( this.extension ) )
				{
					try
					{
						this.directDB.Open ( files [ i ].FullName );
						foreach ( var p in directDB.GetProgInfos ( ) )
						{
							if ( p.Programm.Equals ( this.progName ) )
							{
								this.listDBFiles.Add ( files [ i ].FullName );
								break;
							}
						}
						continue;
					}
					catch ( Exception )
					{
						continue;
					}
					finally
					{
						directDB.Close ( );
					}
				}
			}

			var ordner = directory.GetDirectories ( );
			if ( ordner != null && ordner.Length != 0 )
			{
				for ( int a = 0; a < ordner.Length; a++ )
				{
					FillListDBFilesFromFolder ( ordner [ a ] );
				}
			}
		}
	}
}
