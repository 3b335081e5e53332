/*
 * Converts a legacy GIPS project made of an .mdb database and a drawing with the same base name.
 * ShowMdbPicker gets the .mdb path and derives the drawing path from it. DoMdbImport renames both
 * files to _GIPS-ALT backups, makes sure the output directory exists, and converts the .mdb to an
 * .idbf beside the model database; if conversion fails, it moves the files back. Because the
 * rename updates _dwgFilePath, a DoDwgImport call made afterwards reads the renamed drawing and
 * passes it to CmdAltProjektFlaechenuebernahme.
 */
using System;
using Bricscad.ApplicationServices;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Evdania.IO.Logger;

namespace Evdania.Gips
{
    internal class CmdAltProjektUebernahme
    {
        public static readonly string ModellDatabaseOutputPathSuffix = "";
        public static readonly string ModellDatabaseOutputFileNameSuffix = "_GIPS7";

        /// <summary>
        /// The paths as passed in, kept so DoMdbImport can move the renamed files back after a
        /// failed conversion.
        /// </summary>
        private readonly string _mdbFilePathOrg;

        private readonly string _dwgFilePathOrg;

        /// <summary>
        /// The current paths; DoMdbImport replaces them with the _GIPS-ALT names.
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

            // Drops the last four characters and appends idbf, so proj.idbm becomes proj.idbf;
            // this relies on a four-character extension.
            _idbfFilePath = modellDatabaseFilePath.Substring(0, modellDatabaseFilePath.Length - 4) + "idbf";
        }

        public bool DoDwgImport(GipsProject projekt)
        {
            var cmdProjektflaechenuebernahme = new CmdAltProjektFlaechenuebernahme();

            try
            {
                using (Drawing.MdiActiveDocument.LockDocument())
                {
                    // The third argument is deleteSourceLayersAndRemainingEntities, and beQuiet
                    // stays false; Do handles its own errors, so this catch sees only exceptions
                    // that Do lets through.
                    cmdProjektflaechenuebernahme.Do(projekt, _dwgFilePath, true);
                }
                return true;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return false;
            }
        }

        public bool DoMdbImport()
        {
            bool isInstalled;

            // rename project before converting it
            try
            {
                // The out arguments write the new names straight into the fields, so the
                // conversion below and a later DoDwgImport use the renamed files.
                RenameLegacyProjectFiles(_mdbFilePath, _dwgFilePath, out _mdbFilePath, out _dwgFilePath);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.FehlerBeimUmbenennenDerAltprojektDateien + "\n"+ e.Message);
                return false;
            }

            if (!CreateConvertOutputDirectory())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ApImportCouldNotCreateDestDirectory);
                return false;
            }

            // isInstalled only decides which error message is shown.
            if (!ConvertMdb2Idbf.Convert(_mdbFilePath, _idbfFilePath, false, out isInstalled))
            {
                if (isInstalled)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.ApMdbImportInstalliert);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.ApImportUnknownErrorInMdbImport);
                }

                // rename project back to inital
                try
                {
                    // Undoes the rename with the original paths; a failure here is only logged,
                    // and the method still returns false.
                    System.IO.File.Move(_mdbFilePath, _mdbFilePathOrg);
                    System.IO.File.Move(_dwgFilePath, _dwgFilePathOrg);
                }
                catch (Exception e)
                {
                    Logger.Log.Message("MdbImport: Fehler beim Verschieben von der Sicherungsdateien.");
                    Logger.Log.Message(e);
                }

                return false;
            }

            return true;
        }

        private bool CreateConvertOutputDirectory()
        {
            // The directory part is everything before the last backslash; CreateDirectory also
            // creates any missing parent folders.
            if (
                System.IO.Directory.Exists(_modellDatabaseFilePath.Substring(0, _modellDatabaseFilePath.LastIndexOf('\\'))))
            {
                return true;
            }

            try
            {
                System.IO.Directory.CreateDirectory(
                    _modellDatabaseFilePath.Substring(0, _modellDatabaseFilePath.LastIndexOf('\\')));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        internal static void RenameLegacyProjectFiles(string mdbFilePath, string dwgFilePath, out string oMdbFilePath, out string oDwgFilePath)
        {
            string mdbFilePathOld = mdbFilePath;
            // Both new names are worked out before any file moves, and the .mdb moves first.
            oMdbFilePath = GetNewPath(mdbFilePath, "mdb");
            string dwgFilePathOld = dwgFilePath;
            oDwgFilePath = GetNewPath(dwgFilePath, "dwg");
            // If the second move fails, the .mdb file is moved back before the error is passed on.
            System.IO.File.Move(mdbFilePathOld, oMdbFilePath);
            try
            {
                System.IO.File.Move(dwgFilePathOld, oDwgFilePath);
            }
            catch
            {
                System.IO.File.Move(oMdbFilePath, mdbFilePathOld);
                throw;
            }
        }

        internal static string GetModellDatabasePath(string mdbFilePath)
        {
            // Swaps a three-character extension, so proj.mdb becomes proj.idbm.
            return mdbFilePath.Substring(0, mdbFilePath.Length - 3) + "idbm";
        }

        internal static string GetDwgPath(string mdbFilePath)
        {
            // Same rule: proj.mdb becomes proj.dwg, the drawing assumed to sit next to the
            // database.
            return mdbFilePath.Substring(0, mdbFilePath.Length - 3) + "dwg";
        }

        internal static string GetNewPath(string mdbFilePath, string ext)
        {
            // Removes the dot and a three-letter extension, then appends the suffix and ext, so
            // proj.dwg with dwg gives proj_GIPS-ALT.dwg.
            return (mdbFilePath.Substring(0, mdbFilePath.Length - 4) + "_GIPS-ALT." + ext);
        }

        internal static bool ShowMdbPicker(out string mdbFilePath, out string dwgFilePath)
        {
            var ofdMdb = new System.Windows.Forms.OpenFileDialog
            {
                Filter = Properties.Resources.ApImportMdbFileTypeFilter,
                Title = Properties.Resources.ApImportOpenGips45Project
            };

            // Outputs are cleared first, so a cancelled dialog returns false with empty paths.
            mdbFilePath = "";
            dwgFilePath = "";

            // Show the Dialog.
            if (ofdMdb.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            mdbFilePath = ofdMdb.FileName;
            dwgFilePath = GetDwgPath(mdbFilePath);
            return true;
        }
    }
}
