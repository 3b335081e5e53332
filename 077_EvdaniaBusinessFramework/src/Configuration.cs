/*
 * Loads the program configuration once into static state. A private constructor runs when the
 * static field me is initialized. It copies the shipped ProgramConfig.xml from the startup folder
 * into a per-version folder under the common application data folder when needed, then loads it
 * into Cfg. On failure it falls back to an empty ProgramConfig and stores the error text in
 * Fehlermeldung. Save writes Cfg back to the same file and throws any error.
 */
using System;
using System.IO;
using Evdania.Basestructures;

namespace Evdania.Business.Framework
{
    public class ConfigurationLoadInfo 
    {
        public static string StartupPath = AssemblyHelper.GetAssemblyDirectory();
        /// <summary>
        /// Fixed product metadata; ProductVersion is separate from the assembly version used for
        /// the folder name.
        /// </summary>
        public static Version ProductVersion = new Version(7,3,0);
        public static String CompanyName = "evdania";
        public static String ProductName = "HE-Editor";
    }
    /// <summary>
    /// Verwaltet die Programmkonfiguration von Hystem-EXTRAN
    /// </summary>
    public class Configuration 
    {
        /// <summary>
        /// Die Programmkonfiguration
        /// </summary>
        public static ProgramConfig? Cfg;
        static string? datei;
        /// <summary>
        /// Wird gesetzt, wenn ein Fehler beim Einlesen der Konfigurations-Datei auftritt.
        /// </summary>
        public static String? Fehlermeldung;
        Configuration() // Singleton-Konstruktor
        {
            FileInfo defaultFile = new FileInfo(ConfigurationLoadInfo.StartupPath + "\\ProgramConfig.xml");
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version!;
            // The folder depends on major.minor only. For example, 7.3 goes to
            // …\evdania\HYSTEM-EXTRAN\7.3\, so every patch of one version shares a config.
            string userDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                  + "\\" + ConfigurationLoadInfo.CompanyName + "\\HYSTEM-EXTRAN\\" + version.Major.ToString() + "." + version.Minor.ToString() + "\\";

            if (!Directory.Exists(userDataDir))
            {
                Directory.CreateDirectory(userDataDir);
            }


            datei = userDataDir + "ProgramConfig.xml";
            FileInfo userDataFile = new FileInfo(datei);

            // The shipped file replaces the user copy when no copy exists or the shipped one is
            // newer, so edits in the user copy are overwritten once a newer default is installed.
            // A failed copy is ignored, and loading then reads whatever file is at datei.
            if (!userDataFile.Exists || defaultFile.LastWriteTime > userDataFile.LastWriteTime)
            {
                try
                {
                    File.Copy(ConfigurationLoadInfo.StartupPath + "\\ProgramConfig.xml", datei, true);
                }
                catch (Exception)
                {
                }
            }

            Exception? exc = null;



            ProgramConfig.LoadFromFile(datei, out Cfg, out exc);

            #region Fehlerbehandlung
            if (exc != null)
            {
                Cfg = new ProgramConfig();
                Fehlermeldung = exc.Message;
                if (exc.InnerException != null)
                {
                    Fehlermeldung = Fehlermeldung + "\t" + exc.InnerException.Message;
                }
            }
            #endregion
        }

        public static void Save()
        {
            Exception? exc = null;
            // datei is set only by the constructor, which has already run by the time Save reads
            // the static field Cfg.
            Cfg!.SaveToFile(datei!, out exc);
            if (exc != null)
                throw exc;
        }

        private static Configuration me = new Configuration();
    }
}
