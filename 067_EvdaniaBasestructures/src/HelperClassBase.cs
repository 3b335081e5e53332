using System;
using System.IO;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Program-wide values and helpers shared by all parts; HelperClassGeneral in
    /// Evdania.Gui.Controls builds on it.
    /// </summary>
    public class HelperClassBase
    {
        /// <summary>
        /// The program folder; the programs set it at start.
        /// </summary>
        public static string StartupPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Language tag of the user interface, "de" or "en".
        /// </summary>
        public static string CurrentLanguage { get; set; } = Sprache2LanguageTag(ESprache.Deutsch);

        /// <summary>
        /// Internal and customer variants are switched on by an environment variable of the same
        /// name set to "1".
        /// </summary>
        public static bool HE7intern() => IsSet("HE7intern");

        public static bool He8Warschau() => IsSet("He8Warschau");

        public static bool He8Beltario() => IsSet("He8Beltario");

        public static bool HE8SaveVariante() => IsSet("HE8SaveVariante");

        public static bool GIPS8Intern() => IsSet("GIPS8Intern");

        private static bool IsSet(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return value != null && value.Trim() == "1";
        }

        public static string Sprache2LanguageTag(ESprache sprache)
        {
            return sprache == ESprache.Englisch ? "en" : "de";
        }

        /// <summary>
        /// "en", "en-US" and other English tags give Englisch; every other tag gives Deutsch.
        /// </summary>
        public static ESprache LanguageTag2Sprache(string languageTag)
        {
            if (languageTag != null && languageTag.StartsWith("en", StringComparison.OrdinalIgnoreCase))
                return ESprache.Englisch;
            return ESprache.Deutsch;
        }

        /// <summary>
        /// The path relative to the folder basePath, such as ".\sub\file" or "..\file". Paths on
        /// different drives have no relative form: the result is then empty.
        /// </summary>
        public static string MakePathRelWinAPI(string path, string basePath)
        {
            char sep = Path.DirectorySeparatorChar;
            string from = Path.GetFullPath(basePath).TrimEnd(sep) + sep;
            string to = Path.GetFullPath(path);
            if (!string.Equals(Path.GetPathRoot(from), Path.GetPathRoot(to), StringComparison.OrdinalIgnoreCase))
                return string.Empty;
            string relative = Uri.UnescapeDataString(new Uri(from).MakeRelativeUri(new Uri(to)).ToString()).Replace('/', sep);
            return relative.StartsWith("..") ? relative : "." + sep + relative;
        }
    }
}
