/*
 * Builds locations below the machine-wide common application data folder, laid out as
 * Company.Name, ProductName, then Major.Minor, with a Log subfolder and a Settings subfolder.
 * Every getter recomputes its path from ProgramInfo on each call and only returns a string;
 * nothing is created or checked on disk.
 */
using System;

namespace Evdania.Util.Core
{
    public static class SpecialPath
    {
        private static string LogSubDir = "Log";
        private static string LogExtention = ".log";
        /// <summary>
        /// Appended after a name, so program bar gets the settings file bar.log4net.config.
        /// </summary>
        private static string LogSettingsExtention = ".log4net.config";

        private static string DefaultLogSettingsFileName = "default";
        private static string SettingsSubDir = "Settings";

        /// <summary>
        /// Gemeinsames Anwendungsdatenverzeichnis des Herstellers: CommonApplicationData\{Company.Name}.
        /// </summary>
        public static string CommonApplicationDataDir
        {
            get
            {
                return System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Company.Name);
            }
        }

        public static string ProgramDataDir
        {
            get
            {
                // MajorMinor gives each major.minor release its own data folder, shared by its
                // patch and build releases; Path.Combine skips an empty ProductName, dropping that
                // level.
                return System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Company.Name, ProgramInfo.ProductName, ProgramInfo.MajorMinor);
            }
        }

        public static string ProgramLogDir
        {
            get
            {
                return System.IO.Path.Combine(SpecialPath.ProgramDataDir, LogSubDir);
            }
        }

        public static string ProgramLogFile
        {
            get
            {
                return System.IO.Path.Combine(SpecialPath.ProgramLogDir, ProgramInfo.ProgramName + LogExtention);
            }
        }

        /// <summary>
        /// Same Log folder as ProgramLogFile but named after the product, so all programs with one
        /// ProductName map to the same path.
        /// </summary>
        public static string ProductLogFile
        {
            get
            {
                return System.IO.Path.Combine(SpecialPath.ProgramLogDir, ProgramInfo.ProductName + LogExtention);
            }
        }

        public static string ProgramSettingsDir
        {
            get
            {
                return System.IO.Path.Combine(SpecialPath.ProgramDataDir, SettingsSubDir);
            }
        }

        public static string ProgramLogSettingsFile
        {
            get
            {
                return System.IO.Path.Combine(SpecialPath.ProgramSettingsDir, ProgramInfo.ProgramName + LogSettingsExtention);
            }
        }

        public static string ProgramLogDefaultSettingsFile
        {
            get
            {
                // This name does not depend on the program, so every program of the product gets
                // the same path.
                return System.IO.Path.Combine(SpecialPath.ProgramSettingsDir, DefaultLogSettingsFileName + LogSettingsExtention);
            }
        }
    }
}
