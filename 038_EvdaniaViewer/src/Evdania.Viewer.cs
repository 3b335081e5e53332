/*
 * Declares the plug-in contracts that the viewer uses for import, export, database update,
 * analyses and table extras, along with the data types they pass. It also provides a factory that
 * creates implementations by class name at run time. ExtraFabrik first finds the assembly, either
 * already loaded or loaded from this library's folder. It then has that assembly create the named
 * class and casts the result to the requested interface.
 */
using Evdania.Extran.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Evdania.Viewer
{
	public interface IAccessorHbs
	{
		void SetHBS(int hbs, DirectDatabase datenbank);
		int? GetHBS(DirectDatabase datenbank);
	}

	public interface IAccessorKbs
	{
		void SetKBS(int authorityCode, DirectDatabase datenbank);
		int? GetKBS(DirectDatabase datenbank);
	}

	public interface ICloseAndWork
	{
		void Run(string databasePath);
	}

	public interface IExport
	{
		bool SimpleExport(DirectDatabase datenbank);
	}

	public interface IExtras
	{
		DataTable GetTable(DirectDatabase datenbank);

		DataTable GetTable(DirectDatabase datenbank, string was, DateTime? von, DateTime? bis);

		XmlNode GetYAchse(XmlNode achse);
	}

	public interface IIconHelper
	{
		void SetIcon(object icon);
	}

	public interface IImport
	{
		string ImportInNewDB();

		string ImportInNewDB(Importdefinition definition);

		EImportMode ImportMode { get; }

		bool SimpleImport(DirectDatabase datenbank);

		object Icon { set; }
	}

	public interface IMaximalauswertung
	{
		bool Start(string newFile, string program, string kommentar, List<string> files, Vergleichsfunktion funktion);

		bool NextFile();
	}

	public interface IModellvergleichPropertyCheck
	{
		bool IsDependantProperty(string tableName, string propertyName);
	}

	public interface ISimpleExtras
	{
		void DoWork();
	}

	public interface IUpdateDB
	{
		bool Update(DirectDatabase datenbank);

		bool AllowMessageBox
		{
			get;
			set;
		}
	}

	public enum EImportTyp
	{
		None,
		ExtranMDB,
		ExtranEXTPAR,
		ExtranCSV,
		HystemHYSPAR,
		HystemMDB,
		NetzDatei,
		NetzMDB,
		NetzIsybau,
		ZebevMDB,
		ZebevZEBPAR,
		Messdaten,
	}

	/// <summary>
	/// A plain field container that callers pass to IImport.ImportInNewDB(Importdefinition);
	/// nothing here validates or fills its fields.
	/// </summary>
	public class Importdefinition
	{
		public string Dateiname;
		public string Parametersatz;
		public string Datenbank;
		public string Projektbezeichnung;
		public EImportTyp Typ;
		public bool closeWhenDone;
		public string Feldtrennzeichen;
	}

	public enum EImportMode
	{
		Simple,

		InNewDb,

		// Import into a new database from a given definition (file, database, parameter set)
		ImportNewDBWithParameters,
	}

	public enum Vergleichsfunktion
	{
		Maximum,
		Minimum,
		Differenz,
		Summe,
		OTTKOE,

		// The maximum with the substance loads (071's maximum analysis tells it apart)
		MaximumStoff,

		// The maxima of an EXTRAN run per return period (071's return-period export marks its databases with it)
		ExtranMax
	}

	public class ExtraFabrik
	{
		/// <summary>
		/// A missing class (CreateInstance returns null), a class that does not implement T, and a
		/// throwing constructor all end as default(T), so callers must check for null; errors from
		/// GetDll are not caught.
		/// </summary>
		public static T GetInterface<T>(string dllName, string klassenName)
		{
			Assembly asm = GetDll(dllName);

			T instance = default(T);

			try
			{
				instance = (T)asm.CreateInstance(klassenName);
			}
			catch
			{
				instance = default(T);
			}

			return instance;
		}

		public static T GetInterface<T>(string dllName, string klassenName, object[] constructorArgs)
		{
			Assembly asm = GetDll(dllName);

			T instance = default(T);

			try
			{
				// The class name is matched ignoring case, and the types of constructorArgs select
				// which constructor runs.
				instance = (T)asm.CreateInstance(klassenName, true, BindingFlags.Default, null, constructorArgs, null, null);
			}
			catch
			{
				instance = default(T);
			}

			return instance;
		}

		private static Assembly GetDll(string dllName)
		{
			Assembly asm = null;

			// Matching is exact string equality with FullName (name, version, culture, key token),
			// so a bare file name such as "X.dll" never matches here.
			foreach (Assembly test in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (test.FullName == dllName)
				{
					asm = test;
					break;
				}
			}

			if (asm == null)
			{
				// Fallback when no loaded assembly's FullName matches: the file is loaded from the
				// folder holding this library, so dllName must be a file name here.
				asm = Assembly.LoadFrom(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, dllName));
			}

			return asm;
		}

		/// <summary>
		/// Checks only the library's folder, not loaded assemblies, so a full assembly name that
		/// GetDll would resolve from memory still yields false here.
		/// </summary>
		public static bool ExistAssembly(string dllName)
		{
			return File.Exists(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, dllName));
		}
	}
}
