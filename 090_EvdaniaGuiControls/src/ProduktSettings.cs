/*
 * Keeps the application's user settings as name/value string pairs in an XML file and exposes them
 * through one lazily created shared instance. The first access to Instance builds the object and
 * runs Init. Init copies a template config file from the assembly's folder into a per-user,
 * per-version folder if no copy exists there yet, then loads it. GetWert and SetWert read and
 * write entries in the loaded list, and Save writes the whole list back to that same per-user
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;


namespace Evdania.Gui.Controls
{
    #region ProduktSettings

    /// <summary>
    /// Dispose saves and clears the shared instance, so the next Instance access builds a fresh
    /// object and reads the file again.
    /// </summary>
    public class ProduktSettings : IDisposable
    {
        #region Static

        /// <summary>
        /// These three static values form the per-user folder path in Init, so any change must
        /// happen before the first Instance access to take effect.
        /// </summary>
        public static String PRODUCT = "HYSTEM-EXTRAN";
        public static String FIRMA = "evdania";
        /// <summary>
        /// When left null, Init fills this from the executing assembly's version, and only its
        /// major and minor parts are used in the path.
        /// </summary>
        public static Version VERSION = null;

        private static ProduktSettings instance = null;
        private static readonly object lockObject = new object();

        /// <summary>
        /// The singleton Instance of the ProduktSettings
        /// </summary>
        public static ProduktSettings Instance
        {
            get
            {
                // Creation and Init both run under the lock, so concurrent first calls see a
                // single, fully initialised instance.
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        instance = new ProduktSettings();
                        // Init shows any exception in a message box instead of throwing, so the
                        // instance is returned even if loading failed.
                        instance.Init();
                   }
                    return instance;
                }
            }
        }
        #endregion

        #region Konstruktor

        private ProduktSettings()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Init replaces this with the object produced by LoadFromFile; if an exception occurs
        /// before that, it stays the empty SettingConfig created first.
        /// </summary>
        private SettingConfig config; // die Konfiguartion

        public SettingConfig Config
        {
            get { return config; }
        }

        #endregion


        #region Methoden

        #region Initialisierung

        /// <summary>
        /// This is the per-user file path set by Init and used by Save; it stays null until Init
        /// reaches that step.
        /// </summary>
        private string m_strFile;

        private void Init()
        {
            try
            {
                if (config == null)
                {
                    config = new SettingConfig();
                }

                // zuerst das Installationsverzeichnis bestimmen
                string strconfigFilename = "UserSettings.config.xml";
                // This template sits in the "config" subfolder next to the assembly and is copied
                // only when the user file is missing.
                string strlocalDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\config\\" + strconfigFilename;

                if (VERSION == null)
                {
                    VERSION = Assembly.GetExecutingAssembly().GetName().Version;
                }

                // For example, a version of 3.2.x.y gives
                // LocalApplicationData\evdania\HYSTEM-EXTRAN\3.2, so each major.minor release
                // keeps its own settings file.
                string strDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), FIRMA, PRODUCT, VERSION.Major + "." + VERSION.Minor);
                m_strFile = Path.Combine(strDir, strconfigFilename);
                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                
                // wenn nicht vorhand, dann hier initialisieren
                if (!File.Exists(m_strFile)) {
                    // An existing user file is never overwritten, so later template changes do not
                    // reach users who already have a copy.
                    File.Copy(strlocalDir, m_strFile);
                }

                SettingConfig.LoadFromFile(m_strFile, out config);
            }
            catch (Exception ex)
            {
				MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Produkt-Properties

        public ESprache Sprache
        {
            get
            {
                int res;
                // The language is stored as its integer value. A missing key adds and saves "0",
                // and text that does not parse falls back to Deutsch.
                if (int.TryParse(GetWert("Sprache", "0"), out res))
                    return (ESprache)res;
                return ESprache.Deutsch;
            }
            set
            {
                SetWert("Sprache", ((int)value).ToString());
            }
        }

        /// <summary>
        /// Die Schriftart für die Benutzeroberfläche,
        /// bei chinesischer Systemsprache etwas kleiner
        /// </summary>
        public Font MainApplicationFont
        {
            get
            {
                // Fonts and Language dependencies
                Font fontdefault = new Font("Microsoft Sans Serif", 8.25f);
                Font fontzh = new Font("Microsoft Sans Serif", 8);
                // The installed UI culture, not the current one, decides the font. A new Font is
                // created on each read.
                bool languageIsZh = CultureInfo.InstalledUICulture.Name.ToLower ().StartsWith ("zh");
                if (languageIsZh)
                    return fontzh;
                else
                    return fontdefault;
            }
        }

        public void DetectFirstStartLang()
        {
            // This branch runs only when the stored value parses as true; a missing key is added
            // with the text of false and so skips it.
            if (FirstStart)
            {
                FirstStart = false;
                Save(); // but don't communicate to server

                // Etwas fuer deutsche Firmen:
                // Wenn Betriebssystemsprache nicht Deutsch, dann die Sprache auf Englisch setzen!
                if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName != "de")
                {
                    Sprache = ESprache.Englisch;
                    Save();
                }
            }
        }

        private bool FirstStart
        {
            set
            {
                SetWert("ErsterStart", value.ToString());
            }
            get
            {
                bool res;
                // An unparsable value leaves res false.
                bool.TryParse(GetWert("ErsterStart", false.ToString()), out res);
                return res;
            }
        }
        #endregion

        #region UIDialog

        public string GetWert(string key, string strDefault)
        {
            if (config.Settings == null) {
                config.Settings = new List<SettingType>();
            }

            // Names are compared with an exact, case-sensitive culture comparison. The first match
            // wins, so duplicate names after it are ignored.
            foreach (var item in config.Settings)
            {
                if (item.Name.CompareTo(key) == 0)
                {
                    return item.Wert;
                }
            }
            SettingType st = new SettingType();
            st.Name = key;
            st.Wert = strDefault;
            config.Settings.Add(st);
            // A missing key is added with the default and written to disk at once, so reading a
            // setting can change the file.
            Save();

            return strDefault;
        }

        public void SetWert(string strKey, string strWert)
        {
            if (config.Settings == null)
            {
                config.Settings = new List<SettingType>();
            }

            foreach (var item in config.Settings)
            {
                if (item.Name.CompareTo(strKey) == 0)
                {
                    // An existing entry is changed only in memory and returns without saving;
                    // callers such as DetectFirstStartLang call Save themselves to persist it.
                    item.Wert = strWert;
                    return;
                }
            }
            SettingType st = new SettingType();
            st.Name = strKey;
            st.Wert = strWert;
            config.Settings.Add(st);
            // Only a newly added key triggers an immediate Save.
            Save();
        }

        #endregion

        public void Save()
        {
            try
            {
                if (config != null)
                {
                    config.SaveToFile(m_strFile);
                }
            }
            catch (Exception ex)
            {
				MessageBox.Show(ex.Message);
            }
        }

        public void Dispose()
        {
            Save();
            config = null;
            instance = null;
        }

        #endregion
    }
    #endregion
}
