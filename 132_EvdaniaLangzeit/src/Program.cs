/*
 * This is the command-line entry point. It sets the language and logging, prints the version and
 * validates the licence. It then copies the idbm, result, lzpar, okpar and setstandard options
 * into a ResultManager, checks them and runs it. Each outcome becomes one of the exit codes listed
 * on Main. Help and a missing framework end early with 0, before the licence is checked.
 */
using System;
using System.IO;

using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.IO.Logger;
using Evdania.Langzeit.Properties;
using Evdania.ProgramManagement;

namespace Evdania.Langzeit;

internal class Program
{
    private static ArgParser commandLineParser;

    private static LizenzManager LicMan;

    /// <summary>
    /// Programm LzResult for result file creation
    /// 
    /// 0: OK
    /// 
    /// Errorcodes:
    ///  2: exception
    /// 11: LizenzManagerInitialisierung
    /// 21: --idbm missing
    /// 22: --result missing
    /// 23: --lzpar and --okpar missing
    /// 24: idbm does not exist
    /// 25: result (file) parameter wrong
    /// 41: model database with errors
    /// 42: lzpar not found
    /// 43: okpar not found
    /// 44: lzpar check failed
    /// 45: okpar evaluation with invalid data
    /// 50: okpar result missing
    /// 51: lzpar created but with error log
    /// </summary>
    private static int Main(string[] args)
    {
        HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, string.Empty, true);

        // The log file is named after the lowercased executable name without its extension. For
        // example, "LzResult.exe" gives "lzresult.log".
        string programNoExt = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName.ToLower());
        // default: combined logging and printing to Console
        Logger.AddConsole();
        Logger.AddFile(programNoExt + ".log");

        Console.TreatControlCAsInput = false;

        commandLineParser = new ArgParser(args, "/-", ':');

        // Output is mandatory for this utility. LzResult prints version in any case.
        Console.WriteLine(AppDomain.CurrentDomain.FriendlyName + "   " +
                          System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
        Console.WriteLine();

        // A missing framework is reported but still exits with 0, not an error code.
        if (!KleineTools.IsFrameworkVersionInstalled("4.0")) //.NET 4.0 Check
        {
            Console.WriteLine(Resources.Framework);
            return 0;
        }

        if (commandLineParser.Exists("?") || commandLineParser.Exists("help"))
        {
            Console.WriteLine(Resources.Help);
            return 0;
        }

        // Starting with fromservice negates the first argument passed to ValidateLicence.
        bool fromService = commandLineParser.Exists("fromservice");
        try
        {
            HelperClassBase.StartupPath = AppDomain.CurrentDomain.BaseDirectory;
            LicMan = LizenzManager.Instance;
            LicMan.ValidateLicence(!fromService, null, true,
                false);
            if (LicMan.IsDemo)
            {
                Logger.Log.Message(Resources.Demoversion);
            }
        }
        catch (Exception)
        {
            // Any exception from licence setup ends the run with code 11. A demo licence is only
            // logged and the run continues.
            Logger.Log.Message(Resources.FehlerLizenzInitialisierung);
            return 11;
        }

        ResultManager reportManager = new();
        // The values are read without checking, and missing options are caught by the checks
        // below.
        reportManager.ModellIdbm = commandLineParser["idbm"].Value;
        reportManager.ResultIdbf = commandLineParser["result"].Value;
        reportManager.LangzeitParameter = commandLineParser["lzpar"].Value;
        reportManager.OtterKoenigerParameter = commandLineParser["okpar"].Value;
        reportManager.SetStandard = commandLineParser.Exists("setstandard");

        // When several options are missing, each check overwrites result, so the last failing
        // check sets the code. For example, missing both idbm and result gives 22.
        bool parameterOk = true;
        int result = 0;
        if (string.IsNullOrEmpty(reportManager.ModellIdbm))
        {
            Console.WriteLine(Resources.NoModelIdbf);
            parameterOk = false;
            result = 21;
        }

        if (string.IsNullOrEmpty(reportManager.ResultIdbf))
        {
            Console.WriteLine(Resources.NoResultIdbf);
            parameterOk = false;
            result = 22;
        }

        // Only one of lzpar and okpar is needed. Code 23 applies only when both are empty.
        if (string.IsNullOrEmpty(reportManager.LangzeitParameter) &&
            string.IsNullOrEmpty(reportManager.OtterKoenigerParameter))
        {
            Console.WriteLine(Resources.NoLzPar);
            parameterOk = false;
            result = 23;
        }

        // The file-existence and extension checks run only when all required options are present.
        if (parameterOk && !File.Exists(reportManager.ModellIdbm))
        {
            Console.WriteLine(Resources.ModelIdbfNotExist, reportManager.ModellIdbm);
            parameterOk = false;
            result = 24;
        }

        // The comparison is case-insensitive through ToLower, so "OUT.IDBM" is also rejected.
        if (parameterOk && reportManager.ResultIdbf.ToLower().EndsWith(".idbm"))
        {
            Console.WriteLine(Resources.ErgebnisWrongExtension);
            parameterOk = false;
            result = 25;
        }

        if (parameterOk)
        {
            try
            {
                int val = reportManager.Run();
                // Run returns 0 or a positive code, and only a positive value replaces result.
                if (val > 0)
                {
                    result = val;
                }
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
                Console.WriteLine(e.Message);
                // Any exception escaping Run is logged, its text is printed and the exit code
                // becomes 2.
                result = 2;
            }
        }

        // The manager's Message is printed even on success, for example the evaluation messages
        // that come with code 51.
        if (!string.IsNullOrEmpty(reportManager.Message))
        {
            Console.WriteLine(reportManager.Message);
        }

        if (result != 0)
        {
            // Only failing runs write their exit code to the log.
            Logger.Log.Message($"LZ-Result exit code: {result}");
        }

        return result;
    }
}
