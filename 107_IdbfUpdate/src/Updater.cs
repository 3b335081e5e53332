/*
 * Carries out one job per database file: it checks the path, then copies a model database to a new
 * file, converts between storage kinds and upgrades, or only upgrades. Update builds an instance
 * holding the file and options, and Run picks the path: a SaveAs name wins, and no target means
 * upgrade only. Convert reports whether the file was a model database, which decides whether
 * Upgrade follows.
 */
using System;
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.IO;
using Evdania.Viewer.Core;

namespace Idbf_Update
{
	/// <summary>
	/// Storage kind used for both source and target; None as the target means no conversion.
	/// </summary>
	public enum SwitchTo
	{
		None,
		Sqlite,
		Firebird3,
		Firebird2
	}

	public class Updater
	{
		#region Eigenschaften

		private string Database { get; set; }
		private SwitchTo Switch2Ziel { get; set; }
		private SwitchTo Switch2Quelle { get; set; }
		private string SaveAs { get; set; }

		#endregion

		#region Methoden

		public static void Update(string database, SwitchTo ziel, SwitchTo quelle, string saveAs)
		{
			new Updater
			{
				Database = database,
				Switch2Ziel = ziel,
				Switch2Quelle = quelle,
				SaveAs = saveAs
			}.Run();
        }
         
		private void Run()
		{
			if (string.IsNullOrEmpty(Database))
			{
				throw new Exception(Properties.Resources.EmptyFilename);
			}
			if (!File.Exists(Database))
			{
				throw new Exception(string.Format(Properties.Resources.FileNotFound, Database));
			}
			if (!string.IsNullOrEmpty(SaveAs))
			{
				RunSaveAs();
				return;
			}
			if (Switch2Ziel == SwitchTo.None)
			{
				Upgrade();
				return;
			}
			bool isModelDatabase;
			Convert(out isModelDatabase);
			// After conversion the original file may be gone; Database then switches to a sibling
			// with the same base name, trying .idbm before .idbr, so "a.idbf" becomes "a.idbm".
			if (!File.Exists(Database))
			{
				var gluescheib = Path.ChangeExtension(Database, ".idbm");
				var schemamap = Path.ChangeExtension(Database, ".idbr");
				if (File.Exists(gluescheib))
				{
					Database = gluescheib;
				}
				else if (File.Exists(schemamap))
				{
					Database = schemamap;
				}
			}
			// Model databases are not upgraded after conversion; if Convert threw, the flag stays
			// false and Upgrade still runs.
			if (!isModelDatabase)
			{
				Upgrade();
			}
		}

		private void RunSaveAs()
		{
			Console.WriteLine("SaveAs");
			// This is a plain string comparison, so two spellings of the same path are not caught.
			if(Database == SaveAs)
			{
				Console.WriteLine(Properties.Resources.GleicherDateiname);
				return;
			}
			EvdaniaSystem exsim = new ExtranSystem();
			// The source is loaded, closed and unlocked, all of its content is marked as created,
			// and then it is written into a newly created database at SaveAs.
			exsim.LoadModelDatabase(Database, false, true);
			exsim.CloseModelDatabase();
			exsim.ReleaseDatabaseLock();
			exsim.SetAllCreated();
			exsim.CreateModelDatabase(SaveAs, "");
			exsim.SaveModelDatabase();
			exsim.CloseModelDatabase();
			exsim.Close();
		}

		private void Upgrade()
		{
			using (EvdaniaSystem its = new ExtranSystem())
			{
				// Sqlite model databases are refreshed by opening them and filling from them, and
				// they skip the DatenbankManager path.
				if (its.IsModelDatabase(Database, EnumDbManagerType.Sqlite))
				{
					its.OpenModelDatabase(Database, false, false);
					its.FillFromModelDatabase(null);
					its.CloseModelDatabase();
					return;
				}
			}
			Console.WriteLine("Upgrade");
			var dbm = new DatenbankManager();
			dbm.AllowMessageBox = false;
			dbm.Open(Database);
			// A mode without a Config prints KeinUpdate with the program name.
			if( dbm.CurrentMode != null && dbm.CurrentMode.Config == null)
			{
				Console.WriteLine(Properties.Resources.KeinUpdate, dbm.CurrentMode.Programmname);
			}
			dbm.Close();
		}

		private void Convert(out bool isModelDatabase)
		{
			isModelDatabase = false;
			Console.WriteLine("Convert to " + Switch2Ziel.ToString());
			// Defaults to Firebird as source and Sqlite as target; any enum value without a case
			// below keeps its default.
			EnumDbManagerType quelle = EnumDbManagerType.Firebird, ziel = EnumDbManagerType.Sqlite;
			switch (Switch2Ziel)
			{
				case SwitchTo.Sqlite:
					ziel = EnumDbManagerType.Sqlite;
					break;
				case SwitchTo.Firebird2:
					ziel = EnumDbManagerType.Firebird;
					break;
			}
			switch (Switch2Quelle)
			{
				case SwitchTo.Sqlite:
					quelle = EnumDbManagerType.Sqlite;
					break;
				case SwitchTo.Firebird2:
					quelle = EnumDbManagerType.Firebird;
					break;
			}
			try
			{
				EvdaniaSystem its = new ExtranSystem();
				its.ConvertDatabase(Database, quelle, ziel, out isModelDatabase);
			}
			catch (System.Exception ex)
			{
				Logger.Log.Message(ex);
			}
		}
		#endregion
	}
}
