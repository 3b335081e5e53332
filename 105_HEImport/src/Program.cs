using System;
using System.IO;
using System.Reflection;
using HE_Import.Properties;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Basestructures;
using Evdania.ProgramManagement;

namespace HE_Import
{
  /// <summary>
  /// Exit codes: 0 for success or help, 1 when the framework is missing, 11 when licence setup
  /// fails, 12 for a demo or calculation-only licence, 99 for an unhandled exception.
  /// </summary>
  class Program
  {
    // HE-Import /idbm:IDBF.idbm /mdb:HD7.mdb /net:IDBF.net

    private static LizenzManager LicMan;

    /// <summary>
    /// The language is set before any resource string is read, so every message comes out in the
    /// configured language.
    /// </summary>
    static int Main(string[] args)
    {
      // Muss hier gesetzt werden, da es noch nicht von der Anwendung gesetzt wurde und im Frmeworkkern benötigt wird
      HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, string.Empty, true);
      // The log file name comes from the executable name, so a renamed tool writes its own log.
      string filename = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName.ToLower());
      Logger.AddConsole();
      Logger.AddFile(filename + ".log");

      if (KleineTools.IsFrameworkVersionInstalled("4.0") == false)
      {
        Console.WriteLine(Resources.Framework);
        return 1;
      }

      // Options start with "/" or "-" and carry their value after ":", for example
      // /idbm:IDBF.idbm.
      ArgParser aps = new ArgParser(args, "/-", ':');
      if (aps.Exists("?") || aps.Exists("help"))
      {
        Console.WriteLine(Resources.Help);
        return 0;
      }

      try
      {
        try
        {
          // die Basisklassen benötigen das Programmverzeichnis. Da in der Testumgebung der HE-Import gestartet wird, muss das Programmverzeichnis stimmen,
          // damit die dll (Interop) von Access gefunden wird
          HelperClassBase.StartupPath = AppDomain.CurrentDomain.BaseDirectory;

          // Lizenzkomponente starten
          LicMan = LizenzManager.Instance;
          // Any exception here ends with code 11, but the outer finally still runs QuitLicence.
          LicMan.ValidateLicence(false, null, true, false);

          if (LicMan.IsDemo)
          {
            // Demoversion
            Logger.Log.Message(Resources.Demoversion);
            // A demo licence stops the run before anything is opened.
            return 12;
          }

          if (LicMan.IsBerechnungsLizenz)
          {
            //HE-RE2D => stand-alone nicht verfügbar
            Logger.Log.Message(LicMan.BerechnungsLizenzMeldungText);
            return 12;
          }
        }
        catch (Exception e)
        {
          Logger.Log.Message(Resources.FehlerLizenzInitialisierung);
          Logger.Log.Message(e);
          return 11;
        }

        Console.WriteLine("HE-Import " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3));

        Import import = new Import();

        // Idbf in das Importiert werden soll
        import.Idbm = aps["idbm"].Value;

        // Netzdatenbank
        import.NetzNET = aps["net"].Value;
        import.NetzMDB = aps["mdb"].Value;

        // ISYBAU
        import.Isybau2006 = aps["isybau2006"].Value;
        import.Isybau2013 = aps["isybau2013"].Value;
        import.Isybau2017 = aps["isybau2017"].Value;
        import.Isybau2024 = aps["isybau2024"].Value;

        // Sonderprofile
        import.Sonderprofile = aps["son"].Value;

        // Regenreihen
        import.RegenMD = aps["regenmd"].Value;
        import.RegenUVF = aps["regenuvf"].Value;
        import.RainName = aps["regenreihe"].Value;

        // Kostra
        import.Kostra = aps["kostra"].Value;
        import.KostraName = aps["kostraname"].Value;

        // UVF Parameter
        import.UVFSum = aps.Exists("uvfsum");
        
        // IDBF
        import.IdbmNet = aps["idbmnet"].Value;
        import.IdbmParam = aps["idbmparam"].Value;

        // Parameter KBS
        int sourceKBS;
        // A missing or non-numeric code leaves the property null, which counts as no coordinate
        // system given.
        if (int.TryParse((aps["quellkbs"].Value), out sourceKBS))
        {
          import.QuellKBSEPSG = sourceKBS;
        }

        // Zielparameter KBS
        int targetKBS;
        if (int.TryParse((aps["zielkbs"].Value), out targetKBS))
        {
          import.ZielKBSEPSG = targetKBS;
        }

        // Start reports its own errors on the console; only exceptions that escape it end up here
        // with code 99.
        try
        {
          import.Start();
        }
        catch (Exception e)
        {
          Logger.Log.Message(e);
          return 99;
        }
      }
      catch (Exception ex)
      {
        Logger.Log.Message(ex);
        return 99;
      }
      finally
      {
        // Runs on every path inside the outer try, including the early returns with 11 and 12.
        LicMan.QuitLicence();
      }

      return 0;
    }
  }
}
