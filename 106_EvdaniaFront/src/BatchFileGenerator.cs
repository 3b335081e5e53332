/*
 * Writes a Windows batch file that starts one simulation executable against a model database.
 * GenerateBatchFile picks the command from the SimParameter flags. It builds the database argument
 * from GetRelativpfad, which uses RemoveFile to turn file paths into folder paths. The relative
 * path is computed while the batch file is open, so the file exists and its name gets stripped. A
 * message box reports either success or the exception message.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Evdania.Gui.Controls;

namespace Evdania.Front
{
    internal class BatchFileGenerator
    {
        public static void GenerateBatchFile(IWin32Window parent, SimParameter SimPar)
        {
            // Executables use absolute paths in the startup folder; only the database path is made
            // relative.
            var appPath = Application.StartupPath + @"\";
            var cWarte = string.Empty;
            if (SimPar.Warte)
            {
                cWarte = " -waitonexit";
            }

            try
            {
                // Overwrites any existing file (append is false) in the system default code page;
                // creating the file here lets RemoveFile treat the batch path as a file.
                using (TextWriter tw = new StreamWriter(SimPar.Batchdatei, false, Encoding.Default))
                {
                    tw.WriteLine("@ECHO OFF");
                    // Other start types, or ModellDb with none of the four flags set, leave a file
                    // holding only the ECHO line.
                    if (SimPar.SimulationStartTyp == SimStartTyp.ModellDb)
                    {
                        // Only the first set flag in this order produces a command; Rechenlauf
                        // passes both the Hystem and Extran parameters to hystem.exe.
                        if (SimPar.Rechenlauf)
                        {
                             tw.WriteLine("\"" + Path.Combine(appPath, "hystem.exe")
                                               + "\" \"-idbf:"
                                               + GetRelativpfad(SimPar.Batchdatei, SimPar.GetProjectDirectory())
                                               + SimPar.ModelldatenbankFileName
                                               + "\" \"-hyspar:"
                                               + SimPar.HystemParameter
                                               + "\" \"-extpar:"
                                               + SimPar.ExtranParameter
                                               + "\" " + cWarte);
                        }
                        else if (SimPar.RunHys)
                        {
                            tw.WriteLine("\"" + Path.Combine(appPath, "hystem.exe")
                                              + "\" \"-idbf:" + GetRelativpfad(SimPar.Batchdatei,
                                                                               SimPar.GetProjectDirectory())
                                              + SimPar.ModelldatenbankFileName + "\" \"-hyspar:"
                                              + SimPar.HystemParameter + "\" " + cWarte);
                        }
                        else if (SimPar.RunExt)
                        {
                            tw.WriteLine("\"" + Path.Combine(appPath, "extran.exe")
                                              + "\" \"-idbf:"
                                              + GetRelativpfad(SimPar.Batchdatei, SimPar.GetProjectDirectory())
                                              + SimPar.ModelldatenbankFileName + "\" \"-extpar:"
                                              + SimPar.ExtranParameter + "\" " + cWarte);
                        }
                        else if (SimPar.RunZeb)
                        {
                            tw.WriteLine("\"" + Path.Combine(appPath, "zebev.exe")
                                              + "\" \"-idbf:"
                                              + GetRelativpfad(SimPar.Batchdatei, SimPar.GetProjectDirectory())
                                              + SimPar.ModelldatenbankFileName
                                              + "\" \"-zebpar:"
                                              + SimPar.ZebevParameter + "\" " + cWarte);
                        }
                    }
                }

                MessageBox.Show(parent, string.Format(Properties.Resources.BatchDateiErstellt, SimPar.Batchdatei));
            }
            catch (Exception e)
            {
                MessageBox.Show(parent, e.Message);
            }
        }

        /// <summary>
        /// Returns strPathTo's folder relative to strPathFrom's folder, starting with .\ and ending
        /// in a backslash so a file name can follow. Example: from C:\p\b\run.bat to C:\p\m gives
        /// [C:,p,b] and [C:,p,m]; they differ at index 2, so one ..\ is added and m\ appended,
        /// giving .\..\m\.
        /// </summary>
        private static string GetRelativpfad(string strPathFrom, string strPathTo)
        {
            int cValueTo;
            var strRelativePathTo = @".\";
            var iLastIdxEqual = 0;
            var blnNextNotEqual = false;

            // Paths on different drives have no relative form, so the absolute folder is returned.
            if (Path.GetPathRoot(strPathFrom) != Path.GetPathRoot(strPathTo))
            {
                return RemoveFile(strPathTo);
            }

            string[] astrPathTo = RemoveFile(strPathTo).Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
            string[] astrPathFrom = RemoveFile(strPathFrom).Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

            //Gleiches abschneiden
            for (int i = 0; i < astrPathFrom.Length; i++)
            {
                // Indices past the target's length are skipped, so iLastIdxEqual stays at the last
                // shared index when one path is a prefix of the other.
                if (i < astrPathTo.Length)
                {
                    iLastIdxEqual = i;
                    if (!astrPathFrom[i].Equals(astrPathTo[i]))
                    {
                        blnNextNotEqual = true;
                        break;
                    }
                }
            }

            if (blnNextNotEqual)
            {
                for (int i = iLastIdxEqual; i < astrPathFrom.Length; i++)
                {
                    strRelativePathTo += @"..\";
                }
                cValueTo = iLastIdxEqual;
            }
            else
            {
                // No mismatch means one path contains the other: from [C:,p,b,c] to [C:,p] gives
                // .\..\..\, while from [C:,p] to [C:,p,m] gives .\m\.
                if (astrPathTo.Length < astrPathFrom.Length)
                {
                    int count = astrPathFrom.Length - astrPathTo.Length;
                    for (int i = 0; i < count; i++)
                    {
                        strRelativePathTo += @"..\";
                    }
                }
                cValueTo = iLastIdxEqual + 1;
            }

            //Verzeichnisse hinzufügen
            for (int i = cValueTo; i < astrPathTo.Length; i++)
            {
                strRelativePathTo += astrPathTo[i] + @"\";
            }

            return strRelativePathTo;
        }

        private static string RemoveFile(string strPath)
        {
            // Only an existing file is trimmed at its last backslash, which is dropped too;
            // folders and missing paths pass through.
            if (File.Exists(strPath))
            {
                int idx = strPath.LastIndexOf(@"\");
                return strPath.Remove(idx);
            }
            return strPath;
        }
    }
}
