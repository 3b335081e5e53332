/*
 * Decides whether the running program is licensed or in demo mode, and which optional modules it
 * may use. The Instance getter builds the singleton and runs Init. Init picks the licence file
 * name and data folder from the static ITWHPROGRAMM, resolves the licence file path and creates
 * the matching LizenzDatei. A ValidateLicence overload then runs Validate, which prepares the
 * licence, checks the base module and fills the demo, limit and module flags that the properties
 * report. StartAssistent launches an external assistant process; on exit code 0 it re-runs Init
 * and Validate. QuitLicence or Dispose releases the licence at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

using Evdania.Basestructures;
using Evdania.IO;
using Evdania.IO.Logger;
using Evdania.ProgramManagement.Properties;
using Microsoft.Win32;
using System.Diagnostics;

namespace Evdania.ProgramManagement
{
    /// <summary>
    /// Reached only through Instance, since the constructor is private. Dispose calls QuitLicence
    /// on the licence file with false. The finalizer calls QuitLicence, which passes the inverse of
    /// the demo flag.
    /// </summary>
    public sealed class LizenzManager : IDisposable
    {
        #region private Variablen
        /// <summary>
        /// Created lazily under lockObject by the Instance getter.
        /// </summary>
        private static LizenzManager instance = null;
        private static readonly object lockObject = new object();

        /// <summary>
        /// Demo cap used by IsDemoLimitExceeded: a count of 80 still passes and 81 exceeds. Unlike
        /// DEMOLIMITHOEHENMODELL it is a mutable static, so any assignment changes the cap for
        /// every caller.
        /// </summary>
        static public int DEMOLIMIT = 80;
        public const int DEMOLIMITHOEHENMODELL = 1500;

        public static String Version;

        /// <summary>
        /// Set only when PrepareLicence fails in Validate, to the formatted error text; later
        /// successful validations do not clear it.
        /// </summary>
        public string LastMessage { get; private set; }

        /// <summary>
        /// Created by CreateLicFile in Init. It is null when Init failed or after Dispose; Validate
        /// treats that as demo, and ShowLizenzViewer and QuitLicence skip it.
        /// </summary>
        private LizenzDatei m_LicFile;

        private bool m_bIsDemoExpired;
        /// <summary>
        /// These flags stay false until Validate fills them. Validate does not reset them at its
        /// start, so a later run only overwrites the ones its path reaches.
        /// </summary>
        private bool m_bIsSchullizenz, m_bIsPrueflizenz, m_bIsDebug, m_bIs2D, m_bIsCountLimited;
        private int m_iElementLimit;
        private bool m_bIsLangzeit, m_bIsGipsAdv;

        private int m_iElementLimitFogPro;
        private int m_iZellLimitFogpro;
        private bool m_bFogProErweitert;
        private bool m_bIsGipsOldLic;
        private bool m_bIsGipsOi;
        private bool m_bIsBerechnungsLizenz;

        /// <summary>
        /// Executable name handed to the licence file's GetLizenzAssiPath to find the assistant for
        /// StartAssistentPre.
        /// </summary>
        private const string m_strLizenzAssiName = "FenbeFen.exe";

        // Moduls
        public const string RECHNERLIZENZMODUL = "G1000";
        public const string LANGZEITMODUL = "M0100";

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before the first Instance access, because Init and CreateLicFile switch on
        /// it. An unlisted value leaves no usable licence file, and Init ends in its error path.
        /// </summary>
        public static EvdaniaProgram ITWHPROGRAMM { get; set; }


        /// <summary>
        /// Drops the singleton reference; the next Instance access builds a new manager and runs
        /// Init again, including the path lookup and licence file creation.
        /// </summary>
        public static void SetInstanceNull()
        {
            instance = null;
        }


        private static Version m_version;
        /// <summary>
        /// Version used for the data folder in GetFullPath. If it is null when Init runs, Init
        /// fills it from this assembly's version. For FogPro, Init always replaces it with
        /// LizenzDateiFogPro.VersionFogModule.
        /// </summary>
        public static Version PROGRAMVERSION
        {
            get
            {
                return m_version;
            }
            set
            {
                m_version = value;
            }
        }

        private string m_strKunde;
        
        /// <summary>
        /// Expected licence file name per program; Validate compares it, ignoring case, to the
        /// resolved file's name. HystemExtran and ViewerSrv share one name, and any other program
        /// value throws NotImplementedException.
        /// </summary>
        public static string DemoLicFileName(EvdaniaProgram ITWHPROGRAMM)
        {
            switch (ITWHPROGRAMM)
            {
                case EvdaniaProgram.HystemExtran:
                case EvdaniaProgram.ViewerSrv:
                    return LizenzDateiHe.LicFile;
                case EvdaniaProgram.Gips:
                    return LizenzDateiGi.LicFile;
                case EvdaniaProgram.Kosim:
                    return LizenzDateiKo.LicFile;
                case EvdaniaProgram.ViewerFree:
                    return LizenzDateiViewerFree.LicFile;
                case EvdaniaProgram.FogPro:
                    return LizenzDateiFogPro.LicFile;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Defaults to console output. Instance calls Init right after construction, so any error
        /// Init reports on the first access goes to this default receiver before a caller can
        /// replace it.
        /// </summary>
        public IMessageReceiver MessageReceiver { get; set; } = new ConsoleMessageReceiver();

        #endregion


        private LizenzManager()
        {
        }


        public string Kunde
        {
            get { return m_strKunde; }
        }

        #region IsDemo

        private bool m_bIsDemo = true;
        /// <summary>
        /// Starts true, so a manager whose Validate never ran, or returned early, reports demo. A
        /// set debug flag overrides the stored value and reports false.
        /// </summary>
        public bool IsDemo
        {
            get
            {
                if (m_bIsDebug)
                {
                    return false;
                }
                else
                {
                    return m_bIsDemo;
                }
            }
            set { m_bIsDemo = value; }
        }
        #endregion

        #region Is2D

        /// <summary>
        /// Filled only by Validate2DLizenz, when Validate is called with validate2D; the debug flag
        /// forces true.
        /// </summary>
        public bool Is2D
        {
            get
            {
                if (m_bIsDebug)
                {
                    return true;
                }
                else
                {
                    return m_bIs2D;
                }
            }
        }
        #endregion

        #region IsLangzeit

        /// <summary>
        /// Checked in order: debug gives false; then Gips and both viewer programs give true
        /// regardless of licence; then demo gives false; otherwise the module result stored by
        /// Validate.
        /// </summary>
        public bool IsLangzeit
        {
            get
            {
                if (m_bIsDebug)
                {
                    return false;
                }

                if (ITWHPROGRAMM == EvdaniaProgram.Gips ||
                    ITWHPROGRAMM == EvdaniaProgram.ViewerFree ||
                    ITWHPROGRAMM == EvdaniaProgram.ViewerSrv)
                {
                    return true;
                }

                if (m_bIsDemo)
                {
                    return false;
                }

                return m_bIsLangzeit;
            }
        }
        #endregion

        #region IsBerechnungsLizenz

        public bool IsBerechnungsLizenz
        {
            get { return m_bIsBerechnungsLizenz; }
        }
        #endregion

        #region IsGipsAdvanced

        public bool IsGipsAdvanced
        {
            get { return m_bIsGipsAdv; }
        }
        #endregion

        #region IsGipsOi

        public bool IsGipsOi
        {
            get { return m_bIsGipsOi; }
        }
        #endregion

        #region Instance

        /// <summary>
        /// The lock is taken on every access and Init runs inside it, so concurrent first callers
        /// wait until the licence file is resolved, and only one manager is built.
        /// </summary>
        public static LizenzManager Instance
        {
            get
            {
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
        #endregion

        /// <summary>
        /// Maps the program to its LizenzDatei subclass over the path resolved in Init; returns
        /// null for unlisted programs.
        /// </summary>
        private LizenzDatei CreateLicFile()
        {
            LizenzDatei lic = null;

            switch (ITWHPROGRAMM)
            {
                case EvdaniaProgram.HystemExtran:
                case EvdaniaProgram.ViewerSrv:
                    lic = new LizenzDateiHe(m_strLicFile);
                    break;
                case EvdaniaProgram.Gips:
                    lic = new LizenzDateiGi(m_strLicFile);
                    break;
                case EvdaniaProgram.Kosim:
                    lic = new LizenzDateiKo(m_strLicFile);
                    break;
                case EvdaniaProgram.ViewerFree:
                    lic = new LizenzDateiViewerFree(m_strLicFile);
                    break;
                case EvdaniaProgram.FogPro:
                    lic = new LizenzDateiFogPro(m_strLicFile);
                    break;
            }

            return lic;
        }

        #region Init
        /// <summary>
        /// Name of an optional redirect file in the data folder; its first line holds the path of
        /// the licence file to use.
        /// </summary>
        private string m_strLicLocFileName = "liclocation";
        private string m_strLicFileName;
        private string m_strLicFile = string.Empty;
        private string m_strFirma;
        private string m_strProgram;

        /// <summary>
        /// Order matters: GetFullPath builds paths from m_strFirma, m_strProgram and m_version, so
        /// all three must be set before any path is resolved. Every failure, including a licence
        /// file missing from the application folder, ends in the catch, which leaves the manager in
        /// demo mode with no licence file.
        /// </summary>
        private void Init()
        {
            try
            {
                String strCopyFile;

                // Sets the program folder name and the expected licence file name. FogPro also
                // pins the version from its module, so its data folder follows that version
                // instead of the assembly's.
                switch(ITWHPROGRAMM)
                {
                    case EvdaniaProgram.HystemExtran:
                    case EvdaniaProgram.ViewerSrv:
                        m_strProgram = LizenzDateiHe.ProgramName;
                        m_strLicFileName = LizenzDateiHe.LicFile;
                        break;
                    case EvdaniaProgram.Gips:
                        m_strProgram = LizenzDateiGi.ProgramName;
                        m_strLicFileName = LizenzDateiGi.LicFile;
                        break;
                    case EvdaniaProgram.Kosim:
                        m_strProgram = LizenzDateiKo.ProgramName;
                        m_strLicFileName = LizenzDateiKo.LicFile;
                        break;
                    case EvdaniaProgram.ViewerFree:
                        m_strProgram = LizenzDateiViewerFree.ProgramName;
                        m_strLicFileName = LizenzDateiViewerFree.LicFile;
                        break;
                    case EvdaniaProgram.FogPro:
                        m_strProgram = LizenzDateiFogPro.ProgramName;
                        m_strLicFileName = LizenzDateiFogPro.LicFile;
                        m_version = LizenzDateiFogPro.VersionFogModule;
                        break;
                }

                // Keeps a PROGRAMVERSION set by the caller; only a null one falls back to this
                // assembly's version.
                if (m_version == null)
                {
                    m_version = Assembly.GetAssembly(typeof(LizenzManager)).GetName().Version;
                }

                // If several company attributes are found, the last one wins. Without one, the
                // exception below sends Init to its demo fallback.
                foreach (var attribute in Assembly.GetAssembly(typeof(LizenzManager)).GetCustomAttributes(true))
                {
                    if (attribute is AssemblyCompanyAttribute)
                    {
                        m_strFirma = (attribute as AssemblyCompanyAttribute).Company;
                    }
                }

                if (String.IsNullOrEmpty(m_strFirma))
                {
                    throw new Exception("Der Firmenname konnte nicht ermittelt werden.");
                }

                // A redirect file takes precedence; the default path is then neither checked nor
                // seeded from the application folder.
                strCopyFile = GetFullPath(m_strLicLocFileName);
                if (File.Exists(strCopyFile))
                {
                    m_strLicFile = GetLicFileFromLicLocFile(strCopyFile);
                }
                else
                {
                    // Default location is the data folder plus the program's licence file name,
                    // seeded from the application folder when absent.
                    m_strLicFile = GetFullPath(m_strLicFileName);
                    if (!File.Exists(m_strLicFile))
                    {
                        CopyLicFileFromAppDir();
                    }
                }

                m_LicFile = CreateLicFile();
                // An empty licence file is kept but not initialised, so Validate can still hand it
                // to the assistant's RestoreLizenzOrGetNew.
                if (m_LicFile.HasZeroSize())
                {
                    return;
                }
                m_LicFile.Init();
            }
            catch (Exception e)
            {
                // Any failure above lands here: it is logged, a reinstall message is shown, and
                // the manager falls back to demo with no licence file.
                Evdania.IO.Logger.Log.Message(e);
                // Inner guard so that a failing message receiver cannot throw out of Init and
                // through the Instance getter.
                try
                {
                    MessageReceiver.ShowErrorMessage(String.Format(Resources.NeuInstallationErforderlich));
                }
                catch (Exception) { }
                m_LicFile = null;
                m_bIsDemo = true;
            }
        }

        #endregion

        #region IsLangAllowed

        /// <summary>
        /// Asks the licence for the language's module code. An unsupported language throws in
        /// GetSprachModulCode, and a null licence file throws on access; both end as false.
        /// </summary>
        public bool IsLangAllowed(ESprache sprache)
        {
            try
            {
                string strLang = GetSprachModulCode(sprache);
                return (m_LicFile.Validate(strLang) == ELicProtRetVals.lpLicencePassed);
            }
            catch (Exception e)
            {
                Evdania.IO.Logger.Log.Message(e);
                return false;
            }
        }

        public bool IsViewerFree => ITWHPROGRAMM == EvdaniaProgram.ViewerFree;

        /// <summary>
        /// Walks ESprache in declaration order and returns the first licensed language, falling
        /// back to Deutsch when none passes.
        /// </summary>
        public ESprache GetFirstLicencedLang()
        {
            foreach (ESprache sprache in Enum.GetValues(typeof(Evdania.Basestructures.ESprache)).Cast<ESprache>())
            {
                if (IsLangAllowed(sprache))
                {
                    return sprache;
                }
            }

            return ESprache.Deutsch;
        }

        /// <summary>
        /// Only Deutsch and Englisch have module codes; other values throw, which IsLangAllowed
        /// turns into false.
        /// </summary>
        private string GetSprachModulCode(ESprache sprache)
        {
            switch (sprache)
            {
                case ESprache.Deutsch:
                    return "R0000";
                case ESprache.Englisch:
                    return "R0001";
            }

            throw new Exception("Language not supported");
        }
        #endregion

        #region IsSchullizenz

        public bool IsSchullizenz
        {
            get { return m_bIsSchullizenz; }
        }
        #endregion

        #region IsPrueflizenz

        public bool IsPrueflizenz
        {
            get { return m_bIsPrueflizenz; }
        }
        #endregion

        #region IsDemoExpired

        public bool IsDemoExpired
        {
            get { return m_bIsDemoExpired; }
        }
        #endregion

        #region DemoLimits

        /// <summary>
        /// Strictly greater: with DEMOLIMIT at 80, a count of 80 returns false and 81 returns true.
        /// </summary>
        public bool IsDemoLimitExceeded(int iCount)
        {
            if (iCount > DEMOLIMIT)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same rule with the fixed 1500: a count of 1500 is allowed and 1501 exceeds.
        /// </summary>
        public bool IsDemoLimitExceededHoehenmodell(int iCount)
        {
            if (iCount > DEMOLIMITHOEHENMODELL)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Elementlimits

        public bool IsElementLimitExceeded(int iCount)
        {
            if (iCount <= 0)
            {   // 0 wird als nicht validitierter count akzeptiert
                return false;
            }

            // Compared against the limit read in Validate. When no limit was read, the limit is 0,
            // so any positive count returns true here; IsCountLimited is the flag that tells the
            // two cases apart.
            if (iCount > m_iElementLimit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Set true by Validate when a positive element limit was read; Validate never sets it back
        /// to false.
        /// </summary>
        public bool IsCountLimited
        {
            get { return m_bIsCountLimited; }
        }

        /// <summary>
        /// Stays 0 unless Validate ran for FogPro and the licence value parsed as a number.
        /// </summary>
        public int ElementLimitFogPro
        {
            get
            {
                return m_iElementLimitFogPro;
            }
        }


        public int ZellLimitFogPro
        {
            get
            {
                return m_iZellLimitFogpro;
            }
        }

        public bool FogProErweitert
        {
            get
            {
                return m_bFogProErweitert;
            }
        }
        public int ElementLimit
        {
            get { return m_iElementLimit; }
        }
        #endregion

        #region Paths

        /// <summary>
        /// Seeds the data folder with the licence file shipped next to the program. A missing
        /// source throws, which Init catches and turns into demo mode.
        /// </summary>
        private void CopyLicFileFromAppDir()
        {
            string path = Path.Combine(HelperClassBase.StartupPath, m_strLicFileName);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(String.Format("File {0} doesn't exist.", path));
            }

            // GetFullPath with an empty name returns the folder itself; CreateDirectory does
            // nothing when the folder already exists.
            Directory.CreateDirectory(GetFullPath(String.Empty));
            // No overwrite: an existing target would make File.Copy throw, but Init calls this
            // only after finding the target absent.
            File.Copy(path, m_strLicFile, false);
        }

        /// <summary>
        /// Returns the redirect file's first line as the licence path; an empty redirect file gives
        /// null.
        /// </summary>
        private string GetLicFileFromLicLocFile(string strFile)
        {
            using (TextReader reader = new StreamReader(strFile))
            {
                return reader.ReadLine();
            }
        }

        private string GetFullPath(string strFile)
        {
            string strPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + m_strFirma + @"\" + m_strProgram + @"\" + m_version.Major.ToString() + "." + m_version.Minor.ToString();
            if (strFile == string.Empty)
            {
                return strPath;
            }
            return Path.Combine(strPath, strFile);
        }
        #endregion


        /// <summary>
        /// Re-runs validation without the demo question, with the Langzeit check on and the 2D
        /// check off.
        /// </summary>
        public void ReValidateLicence(ILizenzAssistent lizenzAssistent)
        {
            Validate(null, false, lizenzAssistent, true, false);
        }

        /// <summary>
        /// Validates without an exit handler, so an accepted demo question starts the assistant
        /// synchronously.
        /// </summary>
        public void ValidateLicence(bool bShowLicAssiQuestion, ILizenzAssistent lizenzAssistent = null, bool bValidateLZ = true, bool validate2D = false)
        {
            Validate(null, bShowLicAssiQuestion, lizenzAssistent, bValidateLZ, validate2D);
        }

        /// <summary>
        /// Always asks the demo question. With a non-null evtExit, an accepted question starts the
        /// assistant asynchronously, and Validate returns before the process ends.
        /// </summary>
        public void ValidateLicence(ILizenzAssistent lizenzAssistent, EventHandler evtExit = null)
        {
            Validate(evtExit, true, lizenzAssistent);
        }

        /// <summary>
        /// Steps run in order: early exits for ViewerSrv, a missing or empty licence and a wrong
        /// file name; one PrepareLicence; the base module check that decides demo; demo expiry;
        /// customer and element limit; then program-specific modules. An early return leaves
        /// untouched every flag that its own path does not set.
        /// </summary>
        private void Validate(EventHandler evtExit, bool bShowLicAssiQuestion, ILizenzAssistent lizenzAssistent, bool bValidateLZ = true, bool validate2D = false)
        {
            // ViewerSrv needs no licence file: it is treated as licensed with Langzeit before any
            // file check.
            if (ITWHPROGRAMM == EvdaniaProgram.ViewerSrv)
            {
                m_bIsDemo = false;
                m_bIsLangzeit = true;
                return;
            }

            // Init failed, so there is nothing to validate.
            if (m_LicFile == null)
            {
                m_bIsDemo = true;
                Logger.Log.Message("Licfile is null setting program to DEMO");
                return;
            }

            // Empty file: the assistant may restore or replace it in place. If it declines, or the
            // file is still empty, Validate returns without changing the demo flags.
            if (m_LicFile.HasZeroSize())
            {
                if (lizenzAssistent != null)
                {
                    if (!lizenzAssistent.RestoreLizenzOrGetNew(m_LicFile))
                    {
                        return;
                    }
                    if (m_LicFile.HasZeroSize())
                    {
                        return;
                    }
                }
                else
                {

                    Console.WriteLine(Resources.LizenzDefektOderNichtVorhanden);
                    Logger.Log.Message(Resources.LizenzDefektOderNichtVorhanden);
                    m_bIsDemo = true;
                    m_bIsDemoExpired = true;
                    return;
                }
            }

            // Only the file name part is compared, ignoring case, so a redirect to another folder
            // passes as long as the name matches DemoLicFileName.
            string checkCompleteLicName = Path.GetFileName(m_strLicFile);
            if (string.Compare(checkCompleteLicName, DemoLicFileName(ITWHPROGRAMM), true) != 0)
            {
                if (lizenzAssistent != null)
                {
                    lizenzAssistent.ShowLizenzUngueltigFalscherName(DemoLicFileName(ITWHPROGRAMM), checkCompleteLicName, m_strProgram);
                }
                else
                {
                    Logger.Log.Message(String.Format(Resources.NameLizenzdateiUngueltigLang, checkCompleteLicName, m_strProgram));
                }

                m_bIsDemo = true;
                return;
            }

            // The share mode is set only before the first PrepareLicence of this manager. Init
            // does not reset the flag, so the licence file recreated after the assistant runs is
            // prepared without it.
            if (!_alreadyPrepared)
                m_LicFile.SetOpenShareMode(1);
            ELicProtRetVals iLicReturn = m_LicFile.PrepareLicence();
            _alreadyPrepared = true;
            // A failed preparation ends validation. The message is kept in LastMessage and logged,
            // an invalid installation code gets the assistant's hardware-code dialog, and the
            // manager is left in expired demo mode.
            if (iLicReturn != ELicProtRetVals.lpLicencePassed)
            {
                string strMessage = String.Format(Resources.LizenzProbleme, m_LicFile.GetErrorMessage(iLicReturn));
                LastMessage = strMessage;
                Logger.Log.Message(strMessage);

                if (lizenzAssistent != null)
                {
                    if (iLicReturn == ELicProtRetVals.lpInvalidInstCode)
                    {
                        lizenzAssistent.ShowHwCodeUngueltig(m_LicFile);
                    }
                    else
                    {
                        MessageReceiver.ShowErrorMessage(strMessage);
                    }
                }
                m_bIsDemo = true;
                m_bIsGipsAdv = true;
                m_bIsDemoExpired = true;
                MessageReceiver.ShowErrorMessage(strMessage);
                return;
            }

            // The base module decides demo versus licensed, and every non-passing result maps to
            // demo. Some cases also set the expired flag, but ValidateDemoExpired runs afterwards
            // for every demo result and recomputes that flag.
            iLicReturn = m_LicFile.Validate("D1000");
            switch (iLicReturn)
            {
                case ELicProtRetVals.lpLicencePassed:
                    int remainingDays = m_LicFile.RemainingDays("D1000");
                    m_bIsDemo = false;
                    // Warns only for 0 to 14 remaining days: 14 warns, 15 does not, and -1 never
                    // does.
                    if (lizenzAssistent != null && (remainingDays > -1 && remainingDays < 15))
                    {
                        lizenzAssistent.ShowLicenceExpiresSoon(m_LicFile, remainingDays);
                    }
                    break;
                case ELicProtRetVals.lpLicenceDemoMode:
                    // When the user accepts, the assistant takes over and Validate returns at
                    // once. The rest of this method then runs only through the Validate call made
                    // after a successful synchronous assistant run, or from Process_Exited.
                    if (bShowLicAssiQuestion)
                    {
                        string strDemoMeldung = GetDemoMeldung(ITWHPROGRAMM);
                        if (MessageReceiver.ShowQuestionMessage(strDemoMeldung))
                        {
                            if (evtExit == null)
                            {
                                StartAssistent(lizenzAssistent);
                            }
                            else
                            {
                                StartAssistent(lizenzAssistent, evtExit);
                            }
                            return;
                        }
                    }

                    m_bIsDemo = true;
                    break;
                // With an assistant, a local licence gets a chance to free a seat, and a network
                // licence shows who holds its seats. Either way the program continues as demo.
                case ELicProtRetVals.lpTooManyModuleUser:
                    Logger.Log.Message(Resources.KeinFreienLizenzen);
                    if (lizenzAssistent != null)
                    {
                        if (!m_LicFile.IsNetzLizenz())
                        {
                            if (!lizenzAssistent.FreeLocalLizenz(m_LicFile))
                            {
                                MessageReceiver.ShowWarningMessage(Resources.KeinFreienLizenzen);
                            }
                        }
                        else
                        {
                            lizenzAssistent.ShowUsedNetLic(m_LicFile);
                        }
                    }
                    m_bIsDemo = true;
                    break;
                case ELicProtRetVals.lpLicTampered:
                    Logger.Log.Message(Resources.LizenzManipuliert);
                    MessageReceiver.ShowWarningMessage(Resources.LizenzManipuliert);
                    m_bIsDemo = true;
                    m_bIsDemoExpired = true;
                    break;
                case ELicProtRetVals.lpInvalidLicFile:
                    Logger.Log.Message(Resources.LizenzUngueltig);
                    if (lizenzAssistent != null)
                    {
                        lizenzAssistent.ShowHwCodeUngueltig(m_LicFile);
                    }
                    m_bIsDemo = true;
                    m_bIsDemoExpired = true;
                    break;
                case ELicProtRetVals.lpLicenceExpired:
                    Logger.Log.Message(Resources.LizenzAbgelaufen);
                    MessageReceiver.ShowWarningMessage(Resources.LizenzAbgelaufen);
                    m_bIsDemo = true;
                    m_bIsDemoExpired = true;
                    break;
                case ELicProtRetVals.lpNoLicFileAccess:
                    Logger.Log.Message(Resources.FehlendeDateiBerechtigungen);
                    if (lizenzAssistent != null)
                    {
                        lizenzAssistent.FehlendeDateiBerechtigungen(m_LicFile);
                    }
                    m_bIsDemo = true;
                    m_bIsDemoExpired = true;
                    break;
                default:
                    Logger.Log.Message("Unknown RetVal " + iLicReturn.ToString() + " switching to DEMO");
                    Logger.Log.Message(m_LicFile.GetErrorMessage(iLicReturn));
                    m_bIsDemo = true;
                    break;
            }

            // Every demo outcome, including a declined demo question, recomputes the expiry flag,
            // replacing any value set in the switch above.
            if (m_bIsDemo)
            {
                ValidateDemoExpired();
            }

            // Kunde joins a licence value and the customer name with a hyphen. This and the steps
            // below also run in demo mode.
            m_strKunde = m_LicFile.GetVal("I9001", "TLI") + " - " + m_LicFile.GetCustomer();
            // A missing or non-numeric value parses to 0, which leaves m_bIsCountLimited as it
            // was.
            Int32.TryParse(m_LicFile.GetVal("M0001", "TLI"), out m_iElementLimit);
            if (m_iElementLimit > 0)
            {
                m_bIsCountLimited = true;
            }

            ValidateSchullizenz();
            ValidatePrueflizenz();

            // For Gips, the Langzeit and calculation flags are fixed rather than read, and a demo
            // grants both Gips modules.
            if (ITWHPROGRAMM == EvdaniaProgram.Gips)
            {
                m_bIsLangzeit = true;
                m_bIsBerechnungsLizenz = false;
                ValidateGipsAdvLizenz();
                ValidateGipsOiLizenz();
            }
            else
            {
                if (ITWHPROGRAMM == EvdaniaProgram.FogPro)
                {
                    int iElementLimit;
                    // Parsed into locals, so an unreadable value keeps the limit from an earlier
                    // run instead of resetting it to 0.
                    if (Int32.TryParse(m_LicFile.GetVal("M0002", "TLI"), out iElementLimit))
                    {
                        m_iElementLimitFogPro = iElementLimit;
                    }

                    int iZellLimit;
                    if (Int32.TryParse(m_LicFile.GetVal("M0003", "TLI"), out iZellLimit))
                    {
                        m_iZellLimitFogpro = iZellLimit;
                    }

                    ELicProtRetVals iRetValFogProErweitert = m_LicFile.Validate("M0004");
                    if (iRetValFogProErweitert == ELicProtRetVals.lpLicencePassed)
                    {
                        m_bFogProErweitert = true;
                    }
                    else
                    {
                        m_bFogProErweitert = false;
                    }
                }
                else
                {
                    // The Langzeit and 2D modules are checked only when the caller asks for them;
                    // the calculation-only module is always checked.
                    if (bValidateLZ)
                    {
                        ValidateLangzeitLizenz();
                    }
                    ValidateNurBerechnungslizenz();
                    if (validate2D)
                    {
                        Validate2DLizenz();
                    }
                }
            }
        }

        /// <summary>
        /// HystemExtran and Kosim share one question, ViewerFree has its own, and every other
        /// program gets the default text.
        /// </summary>
        private string GetDemoMeldung(EvdaniaProgram ITWHPROGRAMM)
        {
            switch (ITWHPROGRAMM)
            {
                case EvdaniaProgram.HystemExtran:
                case EvdaniaProgram.Kosim:
                    return Resources.DemoFrageStartenLizenzassistent;
                case EvdaniaProgram.ViewerFree:
                    return Resources.DemoFrageStartenLizenzassistentViewerFree;
                default:
                    return Resources.DemoFrageStartenLizenzassistentDefault;
            }
        }

        /// <summary>
        /// Exceptions are logged and leave the flag at its previous value.
        /// </summary>
        private void ValidateSchullizenz()
        {
            try
            {
                ELicProtRetVals iRetVal = m_LicFile.Validate("M0300");
                m_bIsSchullizenz = iRetVal == ELicProtRetVals.lpLicencePassed;
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
            }
        }

        private void ValidatePrueflizenz()
        {
            try
            {
                ELicProtRetVals iRetVal = m_LicFile.Validate("M0500");
                m_bIsPrueflizenz = iRetVal == ELicProtRetVals.lpLicencePassed;
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
            }
        }

        /// <summary>
        /// In demo mode the module is granted. Otherwise it follows module M0200, the same code
        /// Validate2DLizenz checks for other programs.
        /// </summary>
        private void ValidateGipsAdvLizenz()
        {
            if (m_bIsDemo)
            {
                m_bIsGipsAdv = true;
                return;
            }

            ELicProtRetVals iRetVal = m_LicFile.Validate("M0200");
            m_bIsGipsAdv = iRetVal == ELicProtRetVals.lpLicencePassed;
        }

        private void ValidateGipsOiLizenz()
        {
            if (m_bIsDemo)
            {
                m_bIsGipsOi = true;
                return;
            }
            ELicProtRetVals iRetVal = m_LicFile.Validate("M0400");
            m_bIsGipsOi = iRetVal == ELicProtRetVals.lpLicencePassed;
        }

        private void ValidateLangzeitLizenz()
        {
            ELicProtRetVals iRetVal = m_LicFile.Validate(LANGZEITMODUL);
            m_bIsLangzeit = iRetVal == ELicProtRetVals.lpLicencePassed;
        }

        /// <summary>
        /// Shares its module code with ValidateGipsAdvLizenz; which flag receives the result
        /// depends on the program branch in Validate.
        /// </summary>
        private void Validate2DLizenz()
        {
            ELicProtRetVals iRetVal = m_LicFile.Validate("M0200");
            m_bIs2D = iRetVal == ELicProtRetVals.lpLicencePassed;
        }

        /// <summary>
        /// Same module code as ValidateGipsOiLizenz, used here for programs outside the Gips and
        /// FogPro branches.
        /// </summary>
        private void ValidateNurBerechnungslizenz()
        {
            ELicProtRetVals iRetVal = m_LicFile.Validate("M0400");
            m_bIsBerechnungsLizenz = iRetVal == ELicProtRetVals.lpLicencePassed;
        }

        /// <summary>
        /// Public, but it needs a licence file: a null m_LicFile throws. Only an expired or
        /// tampered result marks the demo expired; every other result clears the flag.
        /// </summary>
        public void ValidateDemoExpired()
        {
            m_bIsDemoExpired = false;
            ELicProtRetVals iRetVal = m_LicFile.Validate("M0002");
            if (iRetVal == ELicProtRetVals.lpLicenceExpired || iRetVal == ELicProtRetVals.lpLicTampered)
            {
                m_bIsDemoExpired = true;
                Logger.Log.Message(Resources.LizenzDemoAbgelaufen);
            }
        }

        /// <summary>
        /// Survives Init, so it stays true after the assistant recreates the licence file.
        /// </summary>
        private bool _alreadyPrepared = false;

        /// <summary>
        /// Handler kept for Process_Exited by the asynchronous StartAssistent.
        /// </summary>
        EventHandler evtExit;

        /// <summary>
        /// Prepared by StartAssistentPre and read back by both StartAssistent overloads and
        /// Process_Exited; each new preparation replaces it.
        /// </summary>
        Process process;

        /// <summary>
        /// Only configures the assistant process without starting it. Any error, such as a failed
        /// path lookup, is shown and reported as false.
        /// </summary>
        private bool StartAssistentPre(string[] args = null)
        {
            try
            {
                string path = m_LicFile.GetLizenzAssiPath(m_strLizenzAssiName);
                Logger.Log.Message(path);
                process = new Process();
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = path;
                string directoryName = Path.GetDirectoryName(Assembly.GetAssembly(typeof(LizenzManager)).Location);
                // For LizenzDateiKo the assistant runs from its own folder; for other licence
                // files, from this assembly's folder.
                if (m_LicFile is LizenzDateiKo)
                {
                    directoryName = Path.GetDirectoryName(path);
                }
                process.StartInfo.WorkingDirectory = directoryName;
                // Argument order: the licence's PKey, the quoted config file, the current
                // language, then each extra argument, separated by a space and not quoted.
                process.StartInfo.Arguments = m_LicFile.PKey + " \"" + m_LicFile.LizenzAssiConfigFile + "\" " + HelperClassBase.CurrentLanguage;
                if (args != null)
                {
                    foreach (string arg in args)
                    {
                        process.StartInfo.Arguments += " " + arg;
                    }
                }
            }
            catch (Exception e)
            {
                MessageReceiver.ShowErrorMessage(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Blocks until the assistant exits and returns true only for exit code 0. Code 0 also
        /// quits the current licence, re-runs Init and validates again without the demo question,
        /// so the call cannot loop back here.
        /// </summary>
        public bool StartAssistent(ILizenzAssistent lizenzAssistent, string[] args = null)
        {
            try
            {
                if (ITWHPROGRAMM != EvdaniaProgram.FogPro)
                {
                    if (!StartAssistentPre(args))
                    {
                        return false;
                    }
                    process.Start();
                    process.WaitForExit();
                    if (process.ExitCode == 0)
                    {
                        Logger.Log.Message("Reinit Licence");
                        m_LicFile.QuitLicence(false);
                        Init();
                        Validate(null, false, lizenzAssistent);
                    }
                    return process.ExitCode == 0;
                }
                else
                {
                    // FogPro locates its assistant through the registry-based
                    // StarterLizenzAssistent, where -1 means the assistant could not be started;
                    // only 0 counts as success.
                    StarterLizenzAssistent lic = new StarterLizenzAssistent(m_LicFile as LizenzDateiFogPro);
                    int iRet = lic.StartWithReturnValue();
                    if (iRet == 0)
                    {
                        Logger.Log.Message("Reinit Licence");
                        m_LicFile.QuitLicence(false);
                        Init();
                        Validate(null, false, lizenzAssistent);
                    }
                    return  iRet == 0;
                }
            }
            catch (Exception e)
            {
                MessageReceiver.ShowErrorMessage(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns as soon as the assistant starts; the outcome arrives later through evtExit,
        /// raised by Process_Exited. If preparation fails, evtExit is raised at once with Ok false.
        /// </summary>
        public void StartAssistent(ILizenzAssistent lizenzAssistent, EventHandler evtExit)
        {
            try
            {
                if (!StartAssistentPre())
                {
                    LizenzManagerExitEventArgs args = new LizenzManagerExitEventArgs() { Ok = false };
                    evtExit(this, args);
                }
                else
                {
                    // Exited fires only with EnableRaisingEvents set. The handler and evtExit are
                    // stored before Start, so both are in place when the process ends.
                    process.EnableRaisingEvents = true;
                    process.Exited += Process_Exited;
                    this.evtExit = evtExit;
                    process.Start();
                }
            }
            catch (Exception e)
            {
                MessageReceiver.ShowErrorMessage(e.Message);
            }
        }

        /// <summary>
        /// Same reinitialisation as the blocking StartAssistent, but it validates without an
        /// assistant, then reports the exit code, with Ok true for 0, to the stored handler. With
        /// no SynchronizingObject set, Process raises Exited on a thread-pool thread, so this runs
        /// off the caller's thread.
        /// </summary>
        private void Process_Exited(object sender, EventArgs e)
        {
            if (process.ExitCode == 0)
            {
                Logger.Log.Message("Reinit Licence");
                m_LicFile.QuitLicence(false);
                Init();
                Validate(null, false, null);
            }
            LizenzManagerExitEventArgs args = new LizenzManagerExitEventArgs();
            args.Ok = process.ExitCode == 0;
            args.ExitCode = process.ExitCode;
            evtExit(this, args);
        }

        /// <summary>
        /// Does nothing when Init left no licence file.
        /// </summary>
        public void ShowLizenzViewer()
        {
            if (m_LicFile == null)
            {
                return;
            }
            m_LicFile.ShowLicViewer();
        }

        /// <summary>
        /// Releases the licence, passing whether it ran as licensed. Returns true when a licence
        /// file existed and the call did not throw; any error is swallowed and gives false.
        /// </summary>
        public bool QuitLicence()
        {
            try
            {
                if (m_LicFile != null)
                {
                    m_LicFile.QuitLicence(!m_bIsDemo);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Runs QuitLicence at finalization; after Dispose the licence file is null, so this does
        /// nothing.
        /// </summary>
        ~LizenzManager()
        {
            QuitLicence();
        }

        public string BerechnungsLizenzMeldungText
        {
            get { return Resources.BerechnungsLizenz; }
        }

        /// <summary>
        /// Forwards only when a licence file exists.
        /// </summary>
        public void ReleaseCom()
        {
            if (m_LicFile != null)
            {
                m_LicFile.ReleaseCom();
            }
        }

        /// <summary>
        /// Quits with false whatever the demo state and clears the licence file, so later
        /// QuitLicence calls return false.
        /// </summary>
        public void Dispose()
        {
            if (m_LicFile != null)
            {
                m_LicFile.QuitLicence(false);
                m_LicFile = null;
            }
        }
    }
}
