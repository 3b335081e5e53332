/*
 * Command-line tool that upgrades or converts database files named by path patterns. Main sets the
 * language and logging, checks the framework, then picks the program identity and version and
 * validates the licence, returning early with an exit code on failure. It then reads the target
 * switches and a saveas value, expands every other argument into files, and hands each file with
 * its source and target kind to Updater.Update. The licence is released in the finally block on
 * every exit from the outer try, including the early returns.
 */
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.IO;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Idbf_Update
{
	class Program
	{
        /// <summary>
        /// Assigned once licence validation starts; read again in the finally block of Main.
        /// </summary>
        private static Evdania.ProgramManagement.LizenzManager LicMan;

        /// <summary>
        /// Splits an argument into folder and file-name pattern, so wildcards work only in the last
        /// segment; "*.idbf" gives folder "", which becomes ".", and pattern "*.idbf", listing the
        /// matches in the working directory.
        /// </summary>
        private static string[] ExpandFilePath(string arg)
        {
            string path = Path.GetDirectoryName(arg);
            if(path.Length == 0)
            {
                path = ".";
            }
            string pattern = Path.GetFileName(arg);
            return Directory.GetFiles(path, pattern);
        }

        private static int Main(string[] args)
        {
            HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, String.Empty, true);
            // The lower-cased executable name without extension also names the log file, so
            // "Tool.exe" logs to "tool.log".
            string filename = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName.ToLower());
            Logger.AddConsole();
            Logger.AddFile(filename + ".log");
            Console.WriteLine(filename);
            if (!KleineTools.IsFrameworkVersionInstalled("4.0"))
            {
                Console.WriteLine(Properties.Resources.Framework);
                return 1;
            }
            try
            {
                // Identity and version default to this assembly. They are replaced only when
                // gips.exe sits beside the executable and HE-Editor.exe does not; the version then
                // comes from the product major and minor parts of gips.exe.
                Evdania.ProgramManagement.LizenzManager.ITWHPROGRAMM = Evdania.ProgramManagement.EvdaniaProgram.HystemExtran;
                Evdania.ProgramManagement.LizenzManager.PROGRAMVERSION = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                try
                {
                    HelperClassBase.StartupPath = AppDomain.CurrentDomain.BaseDirectory;
                    var pgips = Path.Combine(HelperClassBase.StartupPath, "gips.exe");
                    var peditor = Path.Combine(HelperClassBase.StartupPath, "HE-Editor.exe");
                    if(File.Exists(pgips) && !File.Exists(peditor))
                    {
                        // gips
                        Evdania.ProgramManagement.LizenzManager.ITWHPROGRAMM = Evdania.ProgramManagement.EvdaniaProgram.Gips;
                        var fver = FileVersionInfo.GetVersionInfo(pgips);
                        Evdania.ProgramManagement.LizenzManager.PROGRAMVERSION = new Version(fver.ProductMajorPart, fver.ProductMinorPart);
                    }
                    LicMan = Evdania.ProgramManagement.LizenzManager.Instance;
                    // The third argument is true for every identity except Gips.
                    LicMan.ValidateLicence(false, null, Evdania.ProgramManagement.LizenzManager.ITWHPROGRAMM != Evdania.ProgramManagement.EvdaniaProgram.Gips, false);
                    // Exit code 12 for demo or Berechnungs licences and 11 if initialisation
                    // throws; the finally block still runs for these returns.
                    if (LicMan.IsDemo)
                    {
                        Logger.Log.Message(Properties.Resources.Demoversion);
                        return 12;
                    }
                    else if (LicMan.IsBerechnungsLizenz)
                    {
                        Logger.Log.Message(LicMan.BerechnungsLizenzMeldungText);
                        return 12;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(Properties.Resources.FehlerLizenzInitialisierung);
                    Logger.Log.Message(ex);
                    return 11;
                }

                // Options take a "/" or "-" prefix with ":" before a value. When several target
                // switches are given, the later check wins, so firebird3 beats firebird, which
                // beats sqlite.
                ArgParser ap = new ArgParser(args, "/-", ':');
                SwitchTo ziel = SwitchTo.None;
                if (ap.Exists("sqlite"))
                {
                    ziel = SwitchTo.Sqlite;
                }

                if (ap.Exists("firebird"))
                {
                    ziel = SwitchTo.Firebird2;
                }

                if (ap.Exists("firebird3"))
                {
                    ziel = SwitchTo.Firebird3;
                }

                string saveas = ap["saveas"].Value;

                // Every argument that is not one of these switches is treated as a path pattern;
                // "-reverse" is skipped here without being read anywhere else in Main.
                foreach (var arg in args)
                {
                    var sw = arg.StartsWith("/") ? "-" + arg.Substring(1) : arg;
                    if (sw == "-sqlite" || sw == "-firebird" || sw == "-firebird3" || sw == "-reverse" || sw.StartsWith("-saveas"))
                    {
                        continue;
                    }
                    var files = ExpandFilePath(arg);
                    if(files == null || !files.Any())
                    {
                        Console.WriteLine(string.Format(Properties.Resources.UngueltigerPfad, arg));
                        continue;
                    }
                    foreach (var database in files)
                    {
                        Console.WriteLine(database);
                        try
                        {
                            var quelle = SwitchTo.Sqlite;
                            // The source is Firebird2 only for the exact lower-case ".idbf"
                            // extension, and Sqlite otherwise.
                            if (Path.GetExtension(database) == ".idbf")
                            {
                                quelle = SwitchTo.Firebird2;
                            }
                            // ziel is declared outside the loops, so once a Firebird file sets it
                            // to Sqlite, every later file in the run also gets Sqlite as its
                            // target.
                            if(ziel == SwitchTo.None && quelle != SwitchTo.Sqlite)
                            {
                                ziel = SwitchTo.Sqlite;
                            }
                            Updater.Update(database, ziel, quelle, saveas);
                        }
                        catch (System.Exception ex)
                        {
                            // A failing file only prints its message, and the loop moves on to the
                            // next file.
                            Console.WriteLine(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            finally
            {
                LicMan.QuitLicence();
            }
            // 0 is also returned when the outer catch has logged an exception.
            return 0;
        }
    }
}
