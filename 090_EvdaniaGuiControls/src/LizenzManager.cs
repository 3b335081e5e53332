/*
 * Keeps the program-wide license state in one lazily created instance. On first access of
 * Instance, Init reads the static ITWHPROGRAMM to pick the program name and license file type,
 * then finds the license path under the common application data folder or through a liclocation
 * redirect file, and loads it. One of the ValidateLicence overloads must then run: it checks the
 * file name, prepares the license, validates module codes and fills the flags read through the
 * properties. The assistant process can also be started. On exit code 0 the file is released, Init
 * runs again and validation repeats.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Evdania.IO;
using Microsoft.WindowsAPICodePack.Dialogs;

using Evdania.Gui.Controls.Properties;


namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Klasse die die Lizenzierung im ganzen Programm managed.
    /// </summary>
    public sealed class LizenzManager : IDisposable
    {
        /// <summary>
        /// Chooses the license file class, file name and program name used by Init and Validate, so
        /// it has to be assigned before Instance is first read.
        /// </summary>
        public static EvdaniaProgram ITWHPROGRAMM;

        /// <summary>
        /// Das verarbeitete Lizenzfile.
        /// </summary>
        private LizenzDatei m_LicFile;

        /// <summary>
        /// Abgelaufene Demoversion? Einmalige Pruefung.
        /// </summary>
        private bool m_bIsDemoExpired = false;

        /// <summary>
        /// Schullizenz?
        /// </summary>
        private bool m_bIsSchullizenz = false;

        /// <summary>
        /// Pruefmodus eingeschaltet?
        /// </summary>
        private bool m_bIsPrueflizenz = false;

        /// <summary>
        /// Debugmodus? (keine Lizenz notwendig)
        /// </summary>
        private bool m_bIsDebug = false;

        /// <summary>
        /// 2D Lizenz? (default == false)
        /// </summary>
        private bool m_bIs2D = false;

        /// <summary>
        /// Gibt es eine Elementenzahlbesschraenkung?
        /// </summary>
        private bool m_bIsCountLimited = false;

        /// <summary>
        /// Anzahl der maximal moeglichen Elemente.
        /// </summary>
        private int m_iElementLimit = 0;

        /// <summary>
        /// Langzeitberechnung (Abschluss der 4er Codes oder Kosim Langzeit).
        /// </summary>
        private bool m_bIsLangzeit = false;

        /// <summary>
        /// Gips Advanced Lizenz
        /// </summary>
        private bool m_bIsGipsAdv = false;

        /// <summary>
        /// Gibt es eine alte Gips Lizenz?
        /// </summary>
        private bool m_bIsGipsOldLic = false;

        /// <summary>
        /// Gips OpenInterface
        /// </summary>
        private bool m_bIsGipsOi = false;

        /// <summary>
        /// Berechnungslizenz liegt vor
        /// </summary>
        private bool m_bIsBerechnungsLizenz = false;

        /// <summary>
        /// Demolimit
        /// </summary>
        public static int DEMOLIMIT = 80;

        /// <summary>
        /// Demolimit -> abweichend von DEMOLIMIT
        /// </summary>
        public const int DEMOLIMITHOEHENMODELL = 1500;

        /// <summary>
        /// Lizenzassistent.
        /// </summary>
        private const string m_strLizenzAssiName = "FenbeFen.exe";
        public const string RECHNERLIZENZMODUL = "G1000";

        /// <summary>
        /// Das Lizenzfile.
        /// W7 OS.
        /// </summary>
        private string m_strLicFileName;

        /// <summary>
        /// Der Firmenname.
        /// EVDANIA.
        /// </summary>
        private string m_strFirma;

        /// <summary>
        /// Der Programmname.
        /// HWSTEM.
        /// </summary>
        private string m_strProgram;

        /// <summary>
        /// Version des Programms.
        /// </summary>
        private static Version m_version;

        private static LizenzManager instance = null;
        /// <summary>
        /// Creation in Instance is serialised on this lock, so concurrent first callers get the
        /// same instance and Init runs once.
        /// </summary>
        private static readonly object lockObject = new object();

        /// <summary>
        /// Set only when PrepareLicence fails in Validate, holding the same formatted problem text
        /// that is logged.
        /// </summary>
        public string LastMessage { get; private set; }
        
        /// <summary>
        /// Assigning this before first access of Instance overrides the assembly version, because
        /// Init only falls back to the assembly version when it is null. Its Major.Minor forms the
        /// last folder of the license path; for example version 4.1 gives a folder named 4.1.
        /// </summary>
        public static Version PROGRAMVERSION
        {
            get { return m_version; }
            set { m_version = value; }
        }

        /// <summary>
        /// Maps each program to the license file name Validate expects. A file whose name differs,
        /// compared ignoring case, puts the program in demo mode. Programs not listed throw
        /// NotImplementedException.
        /// </summary>
        public static string DemoLicFileName(EvdaniaProgram ITWHPROGRAMM)
        {
            switch (ITWHPROGRAMM)
            {
                case EvdaniaProgram.HystemExtran:
                    return LizenzDateiHe.LicFile;
                case EvdaniaProgram.Gips:
                    return LizenzDateiGi.LicFile;
                case EvdaniaProgram.Fog:
                    return LizenzDateiFo.LicFile;
                case EvdaniaProgram.Kosim:
                    return LizenzDateiKo.LicFile;
                case EvdaniaProgram.ViewerFree:
                    return "free.lic";
                default:
                    throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Lizenzdatei wenn Demomodus.
        /// W7 DEMO.
        /// </summary>
        private bool m_bIsDemo = true;

        /// <summary>
        /// Liclocation.
        /// liclocation.
        /// </summary>
        private string m_strLicLocFileName = "liclocation";

        /// <summary>
        /// Das verwendete Lizenzfile.
        /// C:\Documents And Settings\All User\EVDANIA\W7 OS\OS 4.1.lic
        /// </summary>
        string m_strLicFile = String.Empty;

        /// <summary>
        /// Filled in Validate as the I9001/TLI value, " - ", then the customer name; it stays null
        /// until a validation gets past PrepareLicence.
        /// </summary>
        private string m_strKunde;

        /// <summary>
        /// Konstruktor versteckt.
        /// </summary>
        private LizenzManager()
        {
        }

        public string Kunde
        {
            get { return m_strKunde; }
        }

        /// <summary>
        /// Ist der Dem modus eingeschaltet?
        /// </summary>
        public bool IsDemo
        {
            get
            {
                // The debug flag overrides the stored demo state, so debug mode is never reported
                // as demo.
                if (m_bIsDebug == true)
                    return false;
                return m_bIsDemo;
            }
            set { m_bIsDemo = value; }
        }

        public bool Is2D
        {
            get
            {
                // Outside debug mode this is only set by Validate when it is called with
                // validate2D true.
                if (m_bIsDebug == true)
                    return true;
                return m_bIs2D;
            }
        }

        public bool IsLangzeit
        {
            // The order of checks decides the result. Debug gives false first, then Gips always
            // gives true even in demo, then demo gives false, and only then does the M0100 result
            // count.
            get
            {
                if (m_bIsDebug == true)
                    return false;
                if (ITWHPROGRAMM == EvdaniaProgram.Gips)
                    return true;
                if (m_bIsDemo == true)
                    return false;
                return m_bIsLangzeit;
            }
        }

        /// <summary>
        /// True only when module M0400 passes for a program other than Gips; Gips sets it back to
        /// false.
        /// </summary>
        public bool IsBerechnungsLizenz
        {
            get
            {
                return m_bIsBerechnungsLizenz;
            }
        }

        /// <summary>
        /// Also true in demo mode and after a failed PrepareLicence, not only with module M0200.
        /// </summary>
        public bool IsGipsAdvanced
        {
            get { return m_bIsGipsAdv; }
        }

        /// <summary>
        /// Only assigned for Gips, where demo mode makes it true. It stays false for every other
        /// program.
        /// </summary>
        public bool IsGipsOi
        {
            get { return m_bIsGipsOi; }
        }

        /// <summary>
        /// Init catches its own exceptions. A failed load therefore still returns a manager, with
        /// no license file and demo mode set, instead of throwing here.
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

        /// <summary>
        /// Company and program names must be set before GetFullPath is used, because both are
        /// folders in the path. A liclocation file in the data folder redirects to the path on its
        /// first line. Otherwise the default path is used, copying the file from the install folder
        /// when it is absent. ViewerFree skips the path lookup, so its file object gets whatever
        /// m_strLicFile already holds, empty on the first run.
        /// </summary>
        void Init()
        {
            try
            {
                String strExeName = AppDomain.CurrentDomain.FriendlyName.ToLower();
                strExeName = strExeName.Substring(0, strExeName.Length - 4);
                
                switch (ITWHPROGRAMM)
                {
                    case EvdaniaProgram.HystemExtran:
                        m_strProgram = LizenzDateiHe.ProgramName;
                        m_strLicFileName = LizenzDateiHe.LicFile;
                        break;
                    case EvdaniaProgram.Gips:
                        m_strProgram = LizenzDateiGi.ProgramName;
                        m_strLicFileName = LizenzDateiGi.LicFile;
                        break;
                    case EvdaniaProgram.Fog:
                        m_strProgram = LizenzDateiFo.ProgramName;
                        m_strLicFileName = LizenzDateiFo.LicFile;
                        break;
                    case EvdaniaProgram.Kosim:
                        m_strProgram = LizenzDateiKo.ProgramName;
                        m_strLicFileName = LizenzDateiKo.LicFile;
                        break;
                    case EvdaniaProgram.ViewerFree:
                        m_strProgram = LizenzDateiViewerFree.ProgramName;
                        m_strLicFileName = LizenzDateiViewerFree.LicFile;
                        break;
                }


                if (m_version == null)
                {
                    m_version = Assembly.GetAssembly(typeof(LizenzManager)).GetName().Version;
                }

                foreach (Attribute att in Assembly.GetAssembly(typeof(LizenzManager)).GetCustomAttributes(true))
                {
                    if (att is AssemblyCompanyAttribute)
                    {
                        m_strFirma = ((AssemblyCompanyAttribute)att).Company;
                    }
                }
                // An empty company would drop a folder from every license path, so this aborts
                // into the catch block.
                if (string.IsNullOrEmpty(m_strFirma))
                {
                    throw new Exception("Der Firmenname konnte nicht ermittelt werden.");
                }

                // Welche Lizenzdatei?  
                if (ITWHPROGRAMM != EvdaniaProgram.ViewerFree)
                {
                    string strLicLoc = GetFullPath(m_strLicLocFileName);
                    if (File.Exists(strLicLoc))
                    {
                        // Lizenz wurde woanders gesucht.
                        m_strLicFile = GetLicFileFromLicLocFile(strLicLoc);
                    }
                    else
                    {
                        // Default-Lizenzpfad
                        m_strLicFile = GetFullPath(m_strLicFileName);
                        // The copy only happens when neither a redirect nor the default file
                        // exists. CopyLicFileFromAppDir throws if the install folder lacks the
                        // file as well, which ends Init in the catch block.
                        if (!File.Exists(m_strLicFile))
                        {
                            CopyLicFileFromAppDir();
                        }
                    }
                }

                // Verarbeitung des Lizenzfiles.
                switch (ITWHPROGRAMM)
                {
                    case EvdaniaProgram.HystemExtran:
                        m_LicFile = new LizenzDateiHe(m_strLicFile);
                        break;
                    case EvdaniaProgram.Gips:
                        m_LicFile = new LizenzDateiGi(m_strLicFile);
                        break;
                    case EvdaniaProgram.Fog:
                        m_LicFile = new LizenzDateiFo(m_strLicFile);
                        break;
                    case EvdaniaProgram.Kosim:
                        m_LicFile = new LizenzDateiKo(m_strLicFile);
                        break;
                    case EvdaniaProgram.ViewerFree:
                        m_LicFile = new LizenzDateiViewerFree(m_strLicFile);
                        break;
                }

                // A zero-size file is kept but not initialised, so Validate can offer to restore
                // it through the assistant. ViewerFree is exempt and is always initialised.
                if (ITWHPROGRAMM != EvdaniaProgram.ViewerFree && m_LicFile.HasZeroSize())
                {
                    return;
                }

                m_LicFile.Init();

            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                // The inner try keeps a failing message box from escaping Init, so the fallback
                // below still runs.
                try
                {
                    MessageBox.Show(string.Format(Properties.Resources.NeuInstallationErforderlich,
                        ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));
                }
                catch (Exception)
                {
                }
                // With a null file, Validate returns straight away in demo mode, ShowLizenzViewer
                // does nothing and IsLangAllowed returns false.
                m_LicFile = null;
                m_bIsDemo = true;
            }
        }

        /// <summary>
        /// Languages missing from GetSprachModulCode throw there, and a null license file throws on
        /// Validate. Both are caught and logged, and the method returns false.
        /// </summary>
        public bool IsLangAllowed(ESprache sprache)
        {
            try
            {
                string strModul = this.GetSprachModulCode(sprache);
                ELicProtRetVals ret = m_LicFile.Validate(strModul);
                return ret == ELicProtRetVals.lpLicencePassed;
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
            return false;
        }

         public bool IsViewerFree
        {
            get { return ITWHPROGRAMM == EvdaniaProgram.ViewerFree; }
        }


         /// <summary>
         /// Languages are tried in ascending order of their underlying enum value. If none
         /// validates, German is still returned, even though it is not licensed.
         /// </summary>
         public Evdania.Gui.Controls.ESprache GetFirstLicencedLang()
        {
            var qResult = Enum.GetValues(typeof(ESprache)).Cast<Evdania.Gui.Controls.ESprache>();
            foreach (ESprache item in  qResult)
            {
                bool xResult = this.IsLangAllowed(item);
                if (xResult)
                    return item;
            }
            return ESprache.german;
        }

        /// <remarks> B 0841 </remarks>
        private string GetSprachModulCode(ESprache sprache)
        {
            switch (sprache)
            {
                case ESprache.german:
                    return "R0000"; 

                case ESprache.english:
                    return "R0001"; 

                case ESprache.chinese:
                    return "R0003"; 

                default:
                    throw new Exception("Language not supported");
            }
        }
        
        public bool IsSchullizenz
        {
            get { return m_bIsSchullizenz; }
        }

        public bool IsPrueflizenz
        {
            get { return m_bIsPrueflizenz; }
        }

        /// <summary>
        /// Liegt eine abgelaufene Demo Lizenz vor?
        /// </summary>
        public bool IsDemoExpired
        {
            get
            {
                return m_bIsDemoExpired;
            }
        }

        /// <summary>
        /// Prueft gegen das default Demolimit.
        /// </summary>
        public bool IsDemoLimitExceeded(int iCount)
        {
            // The comparison is strictly greater: with DEMOLIMIT at 80, 80 elements pass and 81
            // exceed. DEMOLIMIT is a writable static, so the limit can change at runtime.
            if (iCount > DEMOLIMIT)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prueft gegen ein abweichendes Demolimit.
        /// </summary>
        public bool IsDemoLimitExceededHoehenmodell(int iCount)
        {
            // Same rule with the fixed 1500: 1500 passes and 1501 exceeds.
            if (iCount > DEMOLIMITHOEHENMODELL)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prueft ob die Menge der Elementen das Limit überschreiten.
        /// </summary>
        /// <remarks> B 0793 </remarks>
        public bool IsElementLimitExceeded(int iCount)
        {
            // Zero and negative counts never exceed. Without an M0001 value the limit stays 0, so
            // any positive count reports exceeded unless IsCountLimited is checked first.
            if (iCount <= 0)
            {
                return false;
            }
            if (iCount > m_iElementLimit)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gibt es eine Elementzahlbeschraenkung.
        /// </summary>
        public bool IsCountLimited
        {
            get { return m_bIsCountLimited; }
        }

        /// <summary>
        /// Anzahl der max. erlaubten Elemente.
        /// Wird nur auf true wenn IsCountLimited TRUE ist ist.
        /// </summary>
        /// <remarks> B 0793 </remarks>
        public int ElementLimit
        {
            get { return m_iElementLimit; }
        }

        /// <summary>
        /// Kopiert files aus dem Installationspfad wenn sie vorhanden sind.
        /// </summary>
        private void CopyLicFileFromAppDir()
        {
            // The source is the install folder under the same file name. The target folder is
            // created first because File.Copy does not create it. Passing overwrite false makes
            // the copy throw if the target already exists.
            string strFile = Path.Combine(HelperClassGeneral.StartupPath, this.m_strLicFileName);

            if (File.Exists(strFile) == false)
            {
                throw new System.IO.FileNotFoundException(String.Format("File {0} doesn't exist.", strFile));
            }
            System.IO.Directory.CreateDirectory(GetFullPath(string.Empty));
            File.Copy(strFile, m_strLicFile, false);
        }

        /// <summary>
        /// Inhalt des liclocation files.
        /// </summary>
        private string GetLicFileFromLicLocFile(string strFile)
        {
            using (TextReader tr = new StreamReader(strFile))
            {
                // Only the first line is taken as the license path; an empty redirect file yields
                // null.
                return tr.ReadLine();
            }
        }

        /// <summary>
        /// Pfad zu All User\Anwendungsdaten.
        /// </summary>
        private string GetFullPath(string strFile)
        {
            // Builds CommonApplicationData, company, program and Major.Minor as nested folders,
            // for example ending in 4.1 for version 4.1. An empty argument returns the folder
            // itself, which CopyLicFileFromAppDir needs for CreateDirectory.
            string strAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                Path.DirectorySeparatorChar +
                this.m_strFirma +
                Path.DirectorySeparatorChar +
                this.m_strProgram +
                Path.DirectorySeparatorChar +
                m_version.Major.ToString() + "." + m_version.Minor.ToString();


            if (strFile == String.Empty)
            {
                return strAppDataPath;
            }
            return Path.Combine(strAppDataPath, strFile);

        }

        public void ReValidateLicence()
        {
            // Skips the assistant question but still shows message boxes and checks long-term
            // calculation; 2D is not checked.
            Validate(null, false, true, true, false);
        }

        public void ValidateLicence(bool bShowLicAssiQuestion, bool bShowMessageBox = true, bool bValidateLZ = true, bool validate2D = false)
        {
            Validate(null, bShowLicAssiQuestion, bShowMessageBox, bValidateLZ, validate2D);
        }

        public void ValidateLicence(EventHandler evtExit = null)
        {
            // Asks about the assistant and shows messages. When evtExit is given, an assistant
            // started from the demo question runs without blocking and reports through evtExit.
            Validate(evtExit, true, true, true, false);
        }

        /// <summary>
        /// Checks run in order, and each return stops the rest. ViewerFree is always licensed, a
        /// null file means demo, a zero-size file may be restored through the assistant, and a
        /// wrong file name means demo. PrepareLicence must pass, then D1000 decides demo mode. Only
        /// after that are customer, element limit, school and test flags and the program-specific
        /// modules read. Flags are not cleared at the start, so a flag that no branch assigns keeps
        /// its earlier value; for example m_bIsCountLimited, once true, stays true.
        /// </summary>
        private void Validate(EventHandler evtExit, bool bShowLicAssiQuestion, bool bShowMessageBox = true, bool bValidateLZ = true, bool validate2D= false)
        {
            // Tauche Lizenzdatei auf falls das Viewer Free Programm aufgerufen wird
            // dann ist die Lizenzdatei auf alle Fälle vorhanden
            if (ITWHPROGRAMM == EvdaniaProgram.ViewerFree)
            {
                m_bIsDemo = false;
                m_bIsDemoExpired = false;
                return;
            }

            if (m_LicFile == null)
            {
                m_bIsDemo = true;
                Evdania.IO.Logger.Log.Message("Licfile is null setting program to DEMO");
                return;
            }

            #region Lizenzdatei ist nicht ordentlich

            // After the assistant restores the file the size is checked again. If it is still
            // empty, or the user declined, the call returns with the demo state it already had,
            // which is demo initially.
            if (m_LicFile.HasZeroSize())
            {
                if (bShowMessageBox == true)
                {
                    //Message sagt aus das .lic File fehlt oder falsch ist.
                    //JA -> Lizenzassistent muss aufgerufen werden
                    //JA-> Nach dem wieder zurückehren-> tauscht den pfad 
                    //NEIN -> Programm wird im Demomode gestartet
                    if (!LizenzAssistent.RestoreLizenzOrGetNew(this.m_LicFile))
                        return;
                    else if (m_LicFile.HasZeroSize())
                        return;
                }
                else
                {
                    Console.WriteLine(Properties.Resources.LizenzDefektOderNichtVorhanden);
                    Evdania.IO.Logger.Log.Message(Properties.Resources.LizenzDefektOderNichtVorhanden);
                    return;
                }

            }

            #endregion Lizenzdatei ist nicht ordentlich

            #region Lizenzdatei mit falschem Namen

            string strFileName = Path.GetFileName(this.m_strLicFile);

            // A file that validates but carries another name, for example one reached through a
            // liclocation redirect, still falls back to demo.
            if (string.Compare(strFileName, DemoLicFileName(ITWHPROGRAMM), true) != 0)
            {
                if (bShowMessageBox)
                {
                    LizenzAssistent.ShowLizenzUngueltigFalscherName(DemoLicFileName(ITWHPROGRAMM), strFileName, this.m_strProgram);
                }
                else
                {
                    Evdania.IO.Logger.Log.Message(string.Format(Properties.Resources.NameLizenzdateiUngueltigLang,
                        strFileName, this.m_strProgram));
                }
                m_bIsDemo = true;
                return;
            }

            #endregion Lizenzdatei mit falschem Namen

            #region Lizenzdatei ist OK  

            m_LicFile.SetCheckSysdateChanged(true);
            m_LicFile.SetOpenShareMode(1);
            ELicProtRetVals ret = m_LicFile.PrepareLicence();

            // Initiales Prüfen der Lizenz
            if (ret != ELicProtRetVals.lpLicencePassed)
            {

                string strProblem = String.Format(Properties.Resources.LizenzProbleme, m_LicFile.GetErrorMessage(ret));
                LastMessage = strProblem;
                Evdania.IO.Logger.Log.Message(strProblem);

                if (bShowMessageBox)
                {
                    if (ret == ELicProtRetVals.lpInvalidInstCode)
                    {
                        LizenzAssistent.ShowHwCodeUngueltig(this.m_LicFile);
                    }
                    else
                    {
                        MessageBox.Show(strProblem, Evdania.Gui.Controls.Properties.Resources.LizenzManager, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                m_bIsDemo = true;
                m_bIsGipsAdv = true; 
                m_bIsDemoExpired = true;

                if (bShowMessageBox)
                {
                    MessageBox.Show(strProblem, Evdania.Gui.Controls.Properties.Resources.LizenzManager, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }

            // Ist die demolizenz gültig?
            ret = m_LicFile.Validate("D1000");
            // The D1000 result decides licensed or demo, and every outcome except passed leaves
            // demo on. The assistant branch returns without reading further flags, because a
            // successful assistant run validates again.
            switch (ret)
            {
                case ELicProtRetVals.lpLicencePassed:
                    int iD1000rd = m_LicFile.RemainingDays("D1000");
                    m_bIsDemo = false;
                    // Warns only while between 0 and 14 days remain: 3 days warns, while 20 days
                    // or a negative value does not.
                    if (bShowMessageBox && iD1000rd > -1 && iD1000rd < 15)
                    {
                        LizenzAssistent.ShowLicenceExpiresSoon(this.m_LicFile, iD1000rd);
                    }
                    break;
                case ELicProtRetVals.lpLicenceDemoMode:
                    if (bShowLicAssiQuestion && MessageBox.Show(Properties.Resources.DemoFrageStartenLizenzassistent,
                        Properties.Resources.Lizenzstatus, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (evtExit == null)
                            this.StartAssistent();
                        else
                            this.StartAssistent(evtExit);
                        return;
                    }
                    else
                    {
                        m_bIsDemo = true;
                    }
                    break;
                case ELicProtRetVals.lpTooManyModuleUser:
                    Evdania.IO.Logger.Log.Message(Properties.Resources.KeinFreienLizenzen);

                    if (bShowMessageBox)
                    {
                        // For a local license a task dialog can release it; cancelling that dialog
                        // shows the no-free-licenses warning instead.
                        if (this.m_LicFile.IsNetzLizenz() == false)
                        {
                            // Eine Lizenz wurde in der Registry gefunden. Wenn diese auf den betreffenden Server zeigt muss
                            // sie entfernt werden, worauf man versuchen koennte eine neue Lizenz zu holen
                            TaskDialogResult result = LizenzAssistent.FreeLocalLizenz(this.m_LicFile);

                            if (result == TaskDialogResult.Cancel)
                            {
                                MessageBox.Show(Properties.Resources.KeinFreienLizenzen, Properties.Resources.Lizenzstatus, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            LizenzAssistent.ShowUsedNetLic(this.m_LicFile);
                        }
                    }

                    m_bIsDemo = true;
                    break;
                case ELicProtRetVals.lpLicTampered:
                    Evdania.IO.Logger.Log.Message(Properties.Resources.LizenzManipuliert);
                    if (bShowMessageBox)
                    {
                        MessageBox.Show(Properties.Resources.LizenzManipuliert, Properties.Resources.Lizenzstatus, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    m_bIsDemo = true;
                    m_bIsDemoExpired = true;
                    break;
                case ELicProtRetVals.lpInvalidLicFile:
                    Evdania.IO.Logger.Log.Message(Properties.Resources.LizenzUngueltig);
                    if (bShowMessageBox)
                    {
                        LizenzAssistent.ShowHwCodeUngueltig(this.m_LicFile);
                    }
                    m_bIsDemo = true;
                    m_bIsDemoExpired = true;
                    break;
                case ELicProtRetVals.lpLicenceExpired:
                    Evdania.IO.Logger.Log.Message(Properties.Resources.LizenzAbgelaufen);
                    if (bShowMessageBox)
                    {
                        MessageBox.Show(Properties.Resources.LizenzAbgelaufen, Properties.Resources.Lizenzstatus, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    m_bIsDemo = true;
                    m_bIsDemoExpired = true;
                    break;
                case ELicProtRetVals.lpNoLicFileAccess:
                    Evdania.IO.Logger.Log.Message(Properties.Resources.FehlendeDateiBerechtigungen);
                    if (bShowMessageBox)
                    {
                        LizenzAssistent.FehlendeDateiBerechtigungen(this.m_LicFile);
                    }
                    m_bIsDemo = true;
                    m_bIsDemoExpired = true;
                    break;
                default:
                    Evdania.IO.Logger.Log.Message("Unknown RetVal " + ret.ToString() + " switching to DEMO");
                    Evdania.IO.Logger.Log.Message(this.m_LicFile.GetErrorMessage(ret));
                    m_bIsDemo = true;
                    break;
            }

            // Welche Lizenz liegt vor?
            if (m_bIsDemo)
            {
                // Only demo runs check M0002. This overwrites m_bIsDemoExpired, so the expired
                // flag set by the switch above is replaced by the M0002 result.
                ValidateDemoExpired();
            }

            m_strKunde = this.m_LicFile.GetVal("I9001", "TLI") + " - " + this.m_LicFile.GetCustomer();
            // TryParse writes 0 when the value is missing or not numeric, which leaves counting
            // unlimited. For example "500" gives a limit of 500 and IsCountLimited true.
            Int32.TryParse(this.m_LicFile.GetVal("M0001", "TLI"), out m_iElementLimit);
            if (m_iElementLimit > 0)
            {
                m_bIsCountLimited = true;
            }
            ValidateSchullizenz();
            ValidatePrueflizenz();

            // Lizenzcode für Langzeitberechnung.
            if (ITWHPROGRAMM == EvdaniaProgram.Gips)
            {
                // Gips always gets long-term calculation and never the calculation-only flag. It
                // reads Advanced and OI and returns early, so neither the M0400 calculation check
                // nor the 2D check runs. The same codes M0200 and M0400 mean 2D and calculation
                // license for the other programs.
                m_bIsLangzeit = true;
                m_bIsBerechnungsLizenz = false;
                ValidateGipsAdvLizenz();
                ValidateGipsOiLizenz();
                return;
            }
            else if (ITWHPROGRAMM == EvdaniaProgram.Fog)
            {
                // Fog gets long-term calculation without a module check, whatever bValidateLZ
                // says.
                m_bIsLangzeit = true;
            }
            else
            {
                if (bValidateLZ)
                {
                    ValidateLangzeitLizenz();
                }
            }

            // Runs for every program except Gips and ViewerFree, including in demo mode.
            this.ValidateNurBerechnungslizenz();

            if (validate2D)
                Validate2DLizenz();

            #endregion Lizenzdatei ist OK
        }

        /// <summary>
        /// Prüft ob die Schule-Lizenz vorhanden ist.
        /// return bool
        /// </summary>
        private void ValidateSchullizenz()
        {
            // An exception from Validate is logged and leaves m_bIsSchullizenz at its previous
            // value.
            try
            {
                ELicProtRetVals eLicProtRetVals = m_LicFile.Validate("M0300");
                m_bIsSchullizenz = eLicProtRetVals == ELicProtRetVals.lpLicencePassed;
            }
            catch (Exception exc)
            {
                Evdania.IO.Logger.Log.Message(exc);
            }
        }

        /// <summary>
        /// Prüft ob die Prueflizenz vorhanden ist.
        /// </summary>
        private void ValidatePrueflizenz()
        {
            // Same pattern as the school license with module M0500; on an exception the test flag
            // is left unchanged.
            try
            {
                ELicProtRetVals eLicProtRetVals = m_LicFile.Validate("M0500");
                m_bIsPrueflizenz = eLicProtRetVals == ELicProtRetVals.lpLicencePassed;
            }
            catch (Exception exc)
            {
                Evdania.IO.Logger.Log.Message(exc);
            }
        }

        /// <summary>
        /// Eine Validierung der Advanced Lizenz.
        /// </summary>
        private void ValidateGipsAdvLizenz()
        {
            // Demo mode enables Advanced instead of disabling it; only a licensed install depends
            // on module M0200.
            if (m_bIsDemo == true)
            {
                m_bIsGipsAdv = true;
                return;
            }

            ELicProtRetVals eLicProtRetVals = m_LicFile.Validate("M0200");
            m_bIsGipsAdv = eLicProtRetVals == ELicProtRetVals.lpLicencePassed;
        }

        private void ValidateGipsOiLizenz()
        {
            // As with Advanced, demo mode enables OI; a licensed install needs module M0400.
            if (m_bIsDemo == true)
            {
                m_bIsGipsOi = true;
                return;
            }
            ELicProtRetVals eLicProtRetVals = m_LicFile.Validate("M0400");
            m_bIsGipsOi = eLicProtRetVals == ELicProtRetVals.lpLicencePassed;
        }

        /// <summary>
        /// Used for programs other than Gips and Fog. When bValidateLZ is false it is skipped and
        /// the previous flag stays.
        /// </summary>
        private void ValidateLangzeitLizenz()
        {
            // Lizenzcode für Langzeitberechnung.
            ELicProtRetVals eLicProtRetVals = m_LicFile.Validate("M0100");
            m_bIsLangzeit = eLicProtRetVals == ELicProtRetVals.lpLicencePassed;
        }

        private void Validate2DLizenz()
        {
            // 2D Lizenzcode HWSTEM.
            ELicProtRetVals eLicProtRetVals = m_LicFile.Validate("M0200");
            m_bIs2D = eLicProtRetVals == ELicProtRetVals.lpLicencePassed;
        }

        private void ValidateNurBerechnungslizenz()
        {
            ELicProtRetVals eLicProtRetVals = m_LicFile.Validate("M0400");
            m_bIsBerechnungsLizenz = eLicProtRetVals == ELicProtRetVals.lpLicencePassed;
        }

        /// <summary>
        /// Clears the flag first, then sets it only for an expired or tampered M0002 result. Unlike
        /// Validate it does not check for a null license file, so it needs a loaded file.
        /// </summary>
        public void ValidateDemoExpired()
        {
            m_bIsDemoExpired = false;
            ELicProtRetVals eLicProtRetVals = m_LicFile.Validate("M0002");
            if (eLicProtRetVals == ELicProtRetVals.lpLicenceExpired || eLicProtRetVals == ELicProtRetVals.lpLicTampered)
            {
                m_bIsDemoExpired = true;
                Evdania.IO.Logger.Log.Message(Properties.Resources.LizenzDemoAbgelaufen);
            }
        }

        /// <summary>
        /// Prepares the assistant process without starting it. The path comes from the license
        /// file, and the working directory is this assembly's folder, or the assistant's own folder
        /// for Kosim. Arguments are PKey, the quoted config file path and the current language,
        /// then each extra arg preceded by a space. Errors are shown and give false.
        /// </summary>
        private bool StartAssistentPre(string[] args = null)
        {
            try
            {
                string strPathName = m_LicFile.GetLizenzAssiPath(m_strLizenzAssiName);

                Evdania.IO.Logger.Log.Message(strPathName);

                process = new Process();
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = strPathName;

                // working directory durch LastBin path bestimmen
                string strWD =
                    Path.GetDirectoryName(Assembly.GetAssembly(typeof(LizenzManager)).Location);

                // für Kosim nicht den AppDir nehmen sondern die Lizenz!
                if (m_LicFile is LizenzDateiKo)
                {
                    strWD = Path.GetDirectoryName(strPathName);
                }

                process.StartInfo.WorkingDirectory = strWD;

                process.StartInfo.Arguments = m_LicFile.PKey + " \"" + m_LicFile.LizenzAssiConfigFile + "\" " + HelperClassGeneral.CurrentLanguage;

                if (args != null)
                {
                    foreach (string item in args)
                    {
                        process.StartInfo.Arguments += " " + item;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// (Ex)Traktion der Lizenzassistenten-Startfunktionalität
        /// Die bereits vorhandenen Overloads StartAssistent(string[] args = null) 
        /// und StartAssistent(EventHandler evtExit) haben nun beide einen Aufruf der
        /// Member-Methode StartAssistentPre(string[] args = null) in sich.
        /// Der booleshce Rückgabewert dieser Methode repräsentiert sozusagen den Erfolg
        /// des Vorabarbeitschrittes.
        /// </summary>
        /// <param name="args"></param>
        /// <returns>true == ok, false == nok</returns>
        public bool StartAssistent(string[] args = null)
        {
            try
            {
                // Blocks until the assistant exits. On exit code 0 the license is released, Init
                // reloads it and Validate runs again with message boxes but without the assistant
                // question, so validation cannot start the assistant again from here.
                if (this.StartAssistentPre(args) == false)
                    return false;

                process.Start();
                process.WaitForExit();

                if (process.ExitCode == 0)
                {
                    // Reinit the lic file
                    Evdania.IO.Logger.Log.Message("Reinit Licence"); 
                    m_LicFile.QuitLicence(false);
                    this.Init();
                    this.Validate(null, false, true, true);
                }
                return process.ExitCode == 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Does not block. The exit handler and callback are stored in fields, so only one pending
        /// callback is held at a time. If preparation fails, evtExit is called straight away with
        /// Ok false, so evtExit must not be null.
        /// </summary>
        public void StartAssistent(EventHandler evtExit)
        {
            try
            {
                if (this.StartAssistentPre() == false)
                {
                    LizenzManagerExitEventArgs eEA = new LizenzManagerExitEventArgs();
                    eEA.Ok = false; // Über den EventArgs übergeben
                    evtExit(this, eEA);
                }
                else 
                {

                    process.EnableRaisingEvents = true;
                    process.Exited += new EventHandler(Process_Exited);
                    this.evtExit =      evtExit;
                    process.Start();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Process.Exited with no SynchronizingObject is raised on a thread-pool thread. The
        /// re-initialisation, any message boxes from Validate and evtExit therefore run off the UI
        /// thread, and the callback must marshal its own UI work.
        /// </summary>
        private void Process_Exited(object sender, EventArgs e)
        {
            if (process.ExitCode == 0)
            {
                // Reinit the lic file
                Evdania.IO.Logger.Log.Message("Reinit Licence"); 
                m_LicFile.QuitLicence(false);
                this.Init();
                this.Validate(null, false, true, true);
            }

            // Über den EventArgs übergeben
            LizenzManagerExitEventArgs eEA = new LizenzManagerExitEventArgs();
            // Ok mirrors exit code 0, and ExitCode passes the raw value on.
            eEA.Ok = process.ExitCode == 0;
            eEA.ExitCode = process.ExitCode;

            evtExit(this, eEA);
        }

        /// <summary>
        /// Set by StartAssistentPre and replaced on every assistant start; Process_Exited reads
        /// whichever process was started last.
        /// </summary>
        private Process process;

        private System.EventHandler evtExit;

        public void ShowLizenzViewer()
        {
            if (m_LicFile == null)
                return;

            m_LicFile.ShowLicViewer();
        }

        /// <summary>
        /// Releases the license, passing true only when not in demo. It returns false when there is
        /// no file or the release throws, and the exception is swallowed.
        /// </summary>
        public bool QuitLicence()
        {
            try
            {
                if (m_LicFile != null)
                {
                    m_LicFile.QuitLicence(!this.m_bIsDemo);
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// The finalizer releases as well. After Dispose the file is null, so this later call
        /// simply returns false.
        /// </summary>
        ~LizenzManager()
        {
            this.QuitLicence();
        }

        /// <summary>
        /// Meldungstext für die kostenpflichtige Berechnungslizenz.
        /// </summary>
        public string BerechnungsLizenzMeldungText
        {
            get { return Properties.Resources.BerechnungsLizenz; }
        }

        /// <summary>
        /// Always releases with false, unlike QuitLicence. The instance stays cached in Instance
        /// with a null file, so later validations fall back to demo.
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
