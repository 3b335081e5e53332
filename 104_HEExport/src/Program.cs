/*
 * Entry point of the console export tool. It sets the language, logs to the console and to a file
 * named after the executable, checks the framework, shows help, validates the licence, then copies
 * each named argument into an Export and calls Start. Exit codes are 0 for success or help, 1 for
 * a missing framework or an exception from Start, 11 for a licence start-up error and 12 for a
 * demo or calculation licence. The finally block quits the licence on every path after the help
 * check.
 */
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.ProgramManagement;
using Evdania.Viewer.Core;
using System;
using System.IO;

namespace HE_Export
{
    /// <summary>
    /// Startet die Exporte.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// Kept static so the finally block in Main can release the licence after any return.
        /// </summary>
        private static LizenzManager LicMan;

        /// <summary>
        /// Übernimmt die Parameter und startet die Ausgabe
        /// </summary>
        /// <param name="args">Parameter für die Ausgabe</param>
        /// <returns>Fehlerfreie Ausführung: 0 sonst Fehlercode</returns>
        private static int Main(string[] args)
        {
            HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, string.Empty, true);

            // For example, an executable "HE_Export.exe" gives "he_export" and the log file
            // "he_export.log".
            string progname = System.IO.Path.GetFileNameWithoutExtension(System.AppDomain.CurrentDomain.FriendlyName.ToLower());

            Logger.AddConsole();
            Logger.AddFile(progname + ".log");

            // Exits with 1 before any licence is requested.
            if (!KleineTools.IsFrameworkVersionInstalled("4.0"))
            {
                Console.WriteLine(Properties.Resources.Framework);
                return 1;
            }

            ArgParser argParser = new ArgParser(args);

            // Help is shown for ? or help, or when no arguments are given at all, and counts as
            // success.
            if (argParser.Exists("?") || argParser.Exists("help") || args.Length == 0)
            {
                Console.WriteLine(Properties.Resources.Help);
                return 0;
            }

            try
            {
                try
                {
                    HelperClassBase.StartupPath = AppDomain.CurrentDomain.BaseDirectory;

                    LicMan = LizenzManager.Instance;
                    LicMan.ValidateLicence(false, null, true, false);
                    // A demo licence and a calculation-only licence both end the run with code 12
                    // without exporting.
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
                    // Any exception during licence start-up is logged and mapped to code 11.
                    Logger.Log.Message(Properties.Resources.FehlerLizenzInitialisierung);
                    Logger.Log.Message(ex);
                    return 11;
                }

                Export export = new Export();
                // Each option is copied by name, and Start treats an empty value as not requested.
                // The flags below are checked only for presence, and noheader is inverted into
                // WithHeader.
                export.Database = argParser["datenbank"].Value;
                export.NetzNET = argParser["net"].Value;
                export.NetzMDB = argParser["mdb"].Value;
                export.NetzIsybau96 = argParser["netzisybau96"].Value;
                export.NetzIsybau2006 = argParser["netzisybau2006"].Value;
                export.NetzIsybau2013 = argParser["netzisybau2013"].Value;
                export.NetzIsybau2017 = argParser["netzisybau2017"].Value;
                export.IsybauEY = argParser["isybauey"].Value;
                export.Isybau2006 = argParser["isybau2006"].Value;
                export.Isybau2013 = argParser["isybau2013"].Value;
                export.Isybau2017 = argParser["isybau2017"].Value;
                export.CsvResult = argParser["csv"].Value;
                export.ZebevCsv = argParser["zebevcsv"].Value;
                export.SerDateiname = argParser["ser"].Value;
                export.Welle = argParser["welle"].Value;
                export.WelleIdbf = argParser["welleidbr"].Value;
                export.ExtranLau = argParser["extranlau"].Value;
                export.ZebevLau = argParser["zebevlau"].Value;
                export.HystemCsv = argParser["hystemcsv"].Value;
                export.LzHylCsv = argParser["lzhylcsv"].Value;
                export.LzHB = argParser["lzhb"].Value;
                export.LzAuswertung = argParser["lzauswertung"].Value;
                export.RegenMD = argParser["regenmd"].Value;
                export.RegenUVF = argParser["regenuvf"].Value;
                export.Regenreihe = argParser["regenreihe"].Value;
                export.Sonderprofile = argParser["son"].Value;
                export.Swmm = argParser["swmm"].Value;
                export.Options = argParser["options"].Value;
                export.MassEvaluation = argParser["massevaluation"].Value;
                export.SQL = argParser["sql"].Value;
                export.SQLFile = argParser["sqlfile"].Value;
                export.SqlCsv = argParser["sqlcsv"].Value;
                export.StatMin = argParser["statmin"].Value;
                export.StatMax = argParser["statmax"].Value;
                export.StatDir = argParser["statdir"].Value;
                export.StatSum = argParser["statsum"].Value;
                export.StatProg = argParser["statprog"].Value;
                export.StatExtension = argParser["statextension"].Value;
                export.CompareDbA = argParser["compareA"].Value;
                export.CompareDbB = argParser["compareB"].Value;
                export.CompareDestination = argParser["compare"].Value;
                export.Report = argParser["report"].Value;
                export.PDF = argParser["pdf"].Value;
                export.OhneStammdaten = argParser.Exists("ohnestammdaten");
                export.Append = argParser.Exists("append");
                export.WithHeader = !argParser.Exists("noheader");
                export.NoEmptyRecordset = argParser.Exists("noempty");
                export.mitGanglinien = argParser.Exists("mitGanglinien");
                export.Kommentar = argParser["kommentar"].Value;

                try
                {
                    // Exceptions from Start, such as a missing database file, are logged and give
                    // code 1. The finally block still runs.
                    export.Start();
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    return 1;
                }
            }
            finally
            {
                // Runs on every return after the help check, including codes 11, 12 and 1.
                LicMan.QuitLicence();
            }

            // Also returned when exports were skipped with an "only for" message, because those do
            // not throw.
            return 0;
        }
    }
}
