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
        /// Internal and customer variants of the programs: nothing in the tree selects one, so the
        /// standard product is built and every flag is off.
        /// </summary>
        public static bool HE7intern() => false;

        public static bool He8Warschau() => false;

        public static bool He8Beltario() => false;

        public static bool HE8SaveVariante() => false;

        public static bool GIPS8Intern() => false;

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
