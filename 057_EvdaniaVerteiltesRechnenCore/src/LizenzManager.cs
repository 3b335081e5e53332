/*
 * Holds one shared license checker that finds the license file, loads it and reports whether the
 * program is licensed. The first read of Instance runs Init, which picks the file path, copies a
 * bundled file into place if needed and loads it into a LizenzDatei. Validate then turns the
 * file's results into IsLicenced and Kunde. StartAssistent runs an external tool and, when the
 * tool succeeds, repeats Init and Validate.
 */
using System.Diagnostics;
using System.Reflection;
using Evdania.VerteiltesRechnen.Core.Properties;

namespace Evdania.VerteiltesRechnen.Core;

public sealed class LizenzManager : IDisposable
{
    /// <summary>
    /// Created lazily by Instance and never reset, so after Dispose the same object is returned,
    /// now without a license file.
    /// </summary>
    private static LizenzManager instance = null;
    private LizenzDatei? m_LicFile = null;
    private static readonly object lockObject = new();
    private const string m_strLizenzAssiName = "FenbeFen.exe";

    private string m_strKunde;
    /// <summary>
    /// Set true only when both preparation and validation pass; every other outcome in Validate
    /// sets it false.
    /// </summary>
    private bool m_bIsLicenced = false;

    public bool IsLicenced
    {
        get { return m_bIsLicenced; }
    }

    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("VerteiltesRechnen");

    private string m_strLicLocFileName = "liclocation";
    /// <summary>
    /// Filled with the assembly's major and minor version, e.g. version 2.3 gives VrService23.lic.
    /// </summary>
    private string m_strLicFileNameTempl = "VrService{0}{1}.lic";
    private string m_strLicFileName = "";
    private string m_strLicFile = String.Empty;
    private string m_strFirma = "evdania";
    private string m_strProgram = "VR-Service";

    // Prevent instantiation from outside.
    private LizenzManager()
    {
    }
    
    public string Kunde
    { 
        get { return m_strKunde; }
    }

    public static LizenzManager Instance
    {
        get
        {            
            // The lock makes construction and Init run once, even when several threads read
            // Instance at the same time.
            lock (lockObject)
            {
                if (instance == null)
                {
                    instance = new LizenzManager();
                    instance.Init();
                }
                
                return instance;
            }
        }
    }

    private void Init()
    {
        try
        {
            // LicFile
            Version ver = Assembly.GetAssembly(GetType())?.GetName().Version;            
            m_strLicFileName = String.Format(m_strLicFileNameTempl, ver.Major, ver.Minor);
            
            string strModuleName = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName.ToLower());

            // Wenn 'liclocation' vorhanden, liefert den Pfad zur dortigen *.lic
            string strFullFileNameLicLoc = GetFullPath(m_strLicLocFileName);
            // A redirect file wins over the default location; its first line is used as the full
            // license path, and nothing is copied in that case.
            if (File.Exists(strFullFileNameLicLoc))
            {
                m_strLicFile = GetLicFileFromLicLocFile(strFullFileNameLicLoc);
            }
            else
            {
                m_strLicFile = GetFullPath(m_strLicFileName);
                if (!File.Exists(m_strLicFile))
                {
                    // Runs only when the versioned default file is missing; a missing bundled copy
                    // throws FileNotFoundException, which the catch below logs.
                    CopyLicFileFromAppDir();
                }
            }
            
            m_LicFile = new LizenzDatei(m_strLicFile);
            m_LicFile.Init();
        }
        catch (Exception ex)
        {
            log.Error(ex);
            // Without a license file, Validate returns at once and IsLicenced keeps its previous
            // value.
            m_LicFile = null; // Lizenz kann somit nicht geprüft werden
        }        
    }
    
    /// <summary>
    /// Copies the license file stored beside the executing assembly into the per-machine license
    /// folder, creating the folder first; overwrite is off, but this is only reached when the
    /// target is absent.
    /// </summary>
    private void CopyLicFileFromAppDir()
    {
        // Lizenzdatei im Installationsverzeichnis (ProgramFiles) suchen
        string licFileFromApp = Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, m_strLicFileName);

        // Existiert Lizenzdatei im Installationsverzeichnis?
        if (!File.Exists(licFileFromApp))
            throw new FileNotFoundException(String.Format("File {0} doesn't exist.", licFileFromApp));

        // Lizenzverzeichnis anlegen (falls noch nicht vorhanden)
        Directory.CreateDirectory(GetFullPath(String.Empty));

        // Quelle: Lizenz im Installationsverzeichnis
        // Ziel:   im Lizenzverzeichnis - liefert m_strLicFile
        File.Copy(licFileFromApp, m_strLicFile, false);
    }

    private string GetLicFileFromLicLocFile(string strFile)
    {
        // Reads only the first line, and its text is used as the license path as it stands.
        using (TextReader tr = new StreamReader(strFile))
        {
            return tr.ReadLine();
        }
    }

    /// <summary>
    /// Builds CommonApplicationData plus the company folder, the program folder and major.minor,
    /// e.g. a folder ending in 2.3; an empty argument returns that folder itself, and any other
    /// name is appended to it.
    /// </summary>
    private string GetFullPath(string strFile)
    {
        var version = Assembly.GetExecutingAssembly().GetName().Version;
        string fullPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + m_strFirma + "\\" + m_strProgram + "\\" + version.Major + "." + version.Minor;
        if (strFile == String.Empty)
            return fullPath;
        else
            return Path.Combine(fullPath, strFile);
    }

    /// <summary>
    /// Both public entry points run the same full check.
    /// </summary>
    public void ReValidateLicence()
    {
        Validate();
    }

    public void ValidateLicence()
    {
        Validate();
    }

    private void Validate()
    {
        if (m_LicFile == null)
        {
            return;
        }

        m_LicFile.SetCheckSysdateChanged(true);

        ELicProtRetVals licRet;
        // If preparation fails, its message is logged and the method returns before Kunde is
        // updated.
        licRet = m_LicFile.PrepareLicence();
        if (licRet != ELicProtRetVals.lpLicencePassed)
        {
            log.Error(m_LicFile.GetErrorMessage(licRet));
            m_bIsLicenced = false;
            return;
        }
        else
        {
            // Each result other than a pass logs its own resource message; unknown codes are
            // logged together with the code and the file name.
            licRet = m_LicFile.Validate("D1000");
            switch (licRet)
            {
                case ELicProtRetVals.lpLicencePassed: m_bIsLicenced = true; break;
                case ELicProtRetVals.lpLicenceDemoMode:
                    log.Warn(Resources.licDemo);
                    m_bIsLicenced = false;
                    break;
                case ELicProtRetVals.lpTooManyModuleUser:
                    log.Warn(Resources.licNoFree);
                    m_bIsLicenced = false;
                    break;
                case ELicProtRetVals.lpLicTampered:
                    log.Warn(Resources.licManipuliert);
                    m_bIsLicenced = false;
                    break;
                case ELicProtRetVals.lpInvalidLicFile:
                    log.Warn(Resources.licInvalid);
                    m_bIsLicenced = false;
                    break;
                case ELicProtRetVals.lpLicenceExpired:
                    log.Warn(Resources.licAbgelaufen);
                    m_bIsLicenced = false;
                    break;
                default:
                    log.WarnFormat(Resources.licUnknownError, licRet, m_LicFile.Datei);
                    m_bIsLicenced = false;
                    break;
            }
        }
        // Reached after every result of the second check, so Kunde is refreshed even when the
        // license is rejected.
        m_strKunde = m_LicFile.GetVal("I9001", "TLI") + " - " + m_LicFile.GetCustomer();
    }

    public bool StartAssistent()
    {
        try
        {
            string exe = Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, m_strLizenzAssiName);
            Process p = new Process();
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.FileName = exe;
            // The tool gets the key, its config file and the UI culture, separated by spaces; if
            // Init left no license file, this line throws and the method returns false.
            p.StartInfo.Arguments = m_LicFile.PKey + " " + m_LicFile.LizenzAssiConfigFile + " " + System.Threading.Thread.CurrentThread.CurrentUICulture;
            p.Start();
            p.WaitForExit();
            // Exit code 0 means a new license file was written: the old one is released before
            // Init reloads it, and Validate then refreshes IsLicenced.
            if (p.ExitCode == 0)
            { // Neue Lizenzdatei wurde geschrieben - neu einlesen
                m_LicFile.QuitLicence();
                Init();
                Validate();
            }
            return p.ExitCode == 0 ? true : false; // <> 0 --> Cancel
        }
        catch (Exception ex)
        {
            log.Error(ex);
            return false;
        }
    }

    public void ShowLizenzViewer()
    {
        if (m_LicFile == null)
            return;

        m_LicFile.ShowLicViewer();
    }

    /// <summary>
    /// Exceptions raised while releasing the license are swallowed.
    /// </summary>
    public void QuitLicence()
    {
        try
        {
            if (m_LicFile != null)
                m_LicFile.QuitLicence();
        }
        catch
        {
        }
    }

    public void Dispose()
    {
        // After this, Validate, ShowLizenzViewer and QuitLicence do nothing on the shared
        // instance.
        if (m_LicFile != null){
            m_LicFile.QuitLicence();
            m_LicFile = null;
        }
    }


}
