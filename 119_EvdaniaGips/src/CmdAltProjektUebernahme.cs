/*
 * Migrates a legacy project in two steps that share the stored file paths. DoMdbImport renames the
 * database and drawing to "_GIPS-ALT" names, makes sure the output directory exists and converts
 * the renamed database into an idbf file next to the model database path. If the conversion fails,
 * both files are moved back to their original names. DoDwgImport then imports areas from whatever
 * drawing path the instance holds, so calling it after DoMdbImport reads the renamed drawing.
 */
using Autodesk.AutoCAD.Runtime;
using Evdania.HE_Editor.Core;
using Evdania.IO.Exceptions;
using System;
using System.IO;
using System.Windows.Forms;

namespace Evdania.Gips
{
	/// <summary>
	/// Class for migration of pre Gips 7 projects.
	/// </summary>
	///
	/// <remarks>
	/// Renames the legacy files to *_GIPS-ALT.
	/// Converts the mdb file into an idbf file.
	/// </remarks>
	///
	internal class CmdAltProjektUebernahme
	{
		public static readonly string ModellDatabaseOutputPathSuffix = "";

		/// <summary>
		/// Suffix für den Ausgabe-Dateinamen.
		/// </summary>
		public static readonly string ModellDatabaseOutputFileNameSuffix = "_GIPS7";

		/// <summary>
		/// Original paths are kept so a failed conversion can move both files back.
		/// </summary>
		private readonly string _mdbFilePathOrg;

		private readonly string _dwgFilePathOrg;

		/// <summary>
		/// DoMdbImport overwrites this and the drawing path with the renamed paths.
		/// </summary>
		private string _mdbFilePath = "";

		private string _dwgFilePath = "";

		private readonly string _modellDatabaseFilePath = "";

		private readonly string _idbfFilePath = "";

		public CmdAltProjektUebernahme(string mdbFilePath, string dwgFilePath, string modellDatabaseFilePath)
		{
			_mdbFilePath = mdbFilePath;
			_dwgFilePath = dwgFilePath;
			_mdbFilePathOrg = mdbFilePath;
			_dwgFilePathOrg = dwgFilePath;
			_modellDatabaseFilePath = modellDatabaseFilePath;
			// Cuts four characters and keeps the dot, e.g. "C:\P\x.idbm" becomes "C:\P\x.idbf".
			_idbfFilePath = modellDatabaseFilePath.Substring(0, modellDatabaseFilePath.Length - 4) + "idbf";
		}


		public bool DoDwgImport(GipsProject projekt)
		{
			var cmdAltProjektFlaechenuebernahme = new CmdAltProjektFlaechenuebernahme();
			try
			{
				// The document stays locked for the whole area import.
				using (Drawing.MdiActiveDocument.LockDocument())
				{
					cmdAltProjektFlaechenuebernahme.Do(projekt, _dwgFilePath);
				}

				// Do catches its own exceptions, so true only means no exception reached this
				// method.
				return true;
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
		}


		/// <summary>
		///     Do Convert from MDB to DWG.
		/// </summary>
		public bool DoMdbImport()
		{
			bool linkFehler;
			try
			{
				// The out arguments write the renamed paths back into the fields used by the later
				// steps.
				RenameLegacyProjectFiles(_mdbFilePath, _dwgFilePath, out _mdbFilePath, out _dwgFilePath);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(Properties.Resources.FehlerBeimUmbenennenDerAltprojektDateien + "\n" + ex.Message);
				return false;
			}

			if (!CreateConvertOutputDirectory())
			{
				MessageBox.Show(Properties.Resources.ApImportCouldNotCreateDestDirectory);
				return false;
			}


			if (!ConvertMdb2Idbf.Convert(_mdbFilePath, _idbfFilePath, false,
				    out linkFehler))
			{
				if (linkFehler)
				{
					MessageBox.Show(Properties.Resources.ApMdbImportInstalliert);
				}
				else
				{
					MessageBox.Show(Properties.Resources.ApImportUnknownErrorInMdbImport);
				}

				// Wieder umbenennen und Workflow abbrechen
				try
				{
					// Rollback after a failed conversion; if moving back fails, the error is only
					// logged and false is still returned.
					File.Move(_mdbFilePath, _mdbFilePathOrg);
					File.Move(_dwgFilePath, _dwgFilePathOrg);
				}
				catch (System.Exception ex)
				{
					Evdania.IO.Logger.Log.Message("MdbImport: Fehler beim Verschieben von der Sicherungsdateien.");
					Evdania.IO.Logger.Log.Message(ex);
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Create output directory.
		/// </summary>
		/// <returns>True, if no exception was thrown.</returns>
		private bool CreateConvertOutputDirectory()
		{
			// The directory is everything before the last backslash, e.g. "C:\P\x.idbm" gives
			// "C:\P".
			if (Directory.Exists(
					_modellDatabaseFilePath.Substring(0, _modellDatabaseFilePath.LastIndexOf('\\'))))
			{
				return true;
			}

			try
			{
				Directory.CreateDirectory(
					_modellDatabaseFilePath
						.Substring(0, _modellDatabaseFilePath.LastIndexOf('\\')));
			}
			catch (System.Exception)
			{
				return false;
			}

			return true;
		}

		internal static void RenameLegacyProjectFiles(string mdbFilePath, string dwgFilePath,
			out string oMdbFilePath, out string oDwgFilePath)
		{
			// Files
			var mdbFileOrigin = mdbFilePath;
			// Both files must be renamed before conversion, which reads the renamed database path.
			oMdbFilePath = GetNewPath(mdbFilePath, "mdb");

			var dwgFileOrigin = dwgFilePath;
			oDwgFilePath = GetNewPath(dwgFilePath, "dwg");

			// rename files
			File.Move(mdbFileOrigin, oMdbFilePath);
			// If the drawing move fails, the database file is moved back before the error is
			// passed on.
			try
			{
				File.Move(dwgFileOrigin, oDwgFilePath);
			}
			catch
			{
				// Puts the database file back so a failed drawing move leaves both files under
				// their original names.
				File.Move(oMdbFilePath, mdbFileOrigin);
				throw;
			}
		}

		internal static string GetModellDatabasePath(string mdbFilePath)
		{
			// Cuts three characters and keeps the dot, e.g. "x.mdb" becomes "x.idbm".
			return mdbFilePath.Substring(0, mdbFilePath.Length - 3) + "idbm";
		}

		internal static string GetDwgPath(string mdbFilePath)
		{
			return mdbFilePath.Substring(0, mdbFilePath.Length - 3) + "dwg";
		}

		internal static string GetNewPath(string mdbFilePath, string ext)
		{
			// Cuts the dot and extension, e.g. "C:\P\x.mdb" with "dwg" becomes
			// "C:\P\x_GIPS-ALT.dwg".
			return mdbFilePath.Substring(0, mdbFilePath.Length - 4) + "_GIPS-ALT." + ext;
		}


		/// <summary>
		///     Displays a dialog for importing the gips data base directory
		/// </summary>
		internal static bool ShowMdbPicker(out string mdbFilePath, out string dwgFilePath)
		{
			var mdbFileOpenDialog = new OpenFileDialog()
			{
				Filter = Properties.Resources.ApImportMdbFileTypeFilter,
				Title = Properties.Resources.ApImportOpenGips45Project
			};


			// Both outputs are empty when the dialog is cancelled.
			mdbFilePath = dwgFilePath = "";

			if (mdbFileOpenDialog.ShowDialog() != DialogResult.OK)
			{
				return false;
			}

			mdbFilePath = mdbFileOpenDialog.FileName;
			// The drawing is expected beside the database with the same base name.
			dwgFilePath = GetDwgPath(mdbFilePath);
			return true;
		}
	}
}
