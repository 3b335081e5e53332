// Missing from the first commit: the editor core's helper class (Evdania.HE_Editor.Core.HelperClass), written
// from its callers; only the members they use. The example-file helpers (103's main window and settings page) are
// written after GIPS's in 119: the installation's example folder copied into the user's documents.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public static class HelperClass
    {
        /// <summary>
        /// The net view's defaults of the editor: the values its settings hold under "Default" + name.
        /// </summary>
        public static ProduktabhaengigeEinstellung GetDefaultNetzansichtSettingsStructur()
        {
            return ProduktabhaengigeEinstellung.GetDefaults(Properties.Settings.Default);
        }

        /// <summary>
        /// Ordner der Beispieldaten in der Installation
        /// </summary>
        public static string GetDirectoryInstallExampleFiles()
        {
            return Path.Combine(HelperClassBase.StartupPath ?? "", "Beispiele");
        }

        /// <summary>
        /// Ordner der Beispieldaten in den Dokumenten des Benutzers
        /// </summary>
        public static string GetDirectoryUserExampleFiles()
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                EditorManager.ProductName + " " + ver.Major + "." + ver.Minor);
        }

        /// <summary>
        /// kopiert die Beispieldaten in den Benutzerordner, wenn dieser noch nicht existiert (oder immer, wenn
        /// <paramref name="ignoreExisting"/> gesetzt ist)
        /// </summary>
        public static void CopyExampleFilesOnce(bool ignoreExisting)
        {
            CopyExampleFilesOnce(null, ignoreExisting);
        }

        public static void CopyExampleFilesOnce(Form owner, bool ignoreExisting)
        {
            try
            {
                string install = GetDirectoryInstallExampleFiles();
                string user = GetDirectoryUserExampleFiles();
                if (!Directory.Exists(install) || (Directory.Exists(user) && !ignoreExisting))
                {
                    return;
                }
                CopyDirectory(install, user);
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, "Funktion CopyExampleFilesOnce(..)  : " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// löscht die Beispieldaten im Benutzerordner
        /// </summary>
        public static void DeleteExampleFilesInUserDirectory()
        {
            string user = GetDirectoryUserExampleFiles();
            if (Directory.Exists(user))
            {
                Directory.Delete(user, true);
            }
        }

        public static void CopyDirectory(string quelle, string ziel)
        {
            Directory.CreateDirectory(ziel);
            foreach (string datei in Directory.GetFiles(quelle))
            {
                File.Copy(datei, Path.Combine(ziel, Path.GetFileName(datei)), true);
            }
            foreach (string ordner in Directory.GetDirectories(quelle))
            {
                CopyDirectory(ordner, Path.Combine(ziel, Path.GetFileName(ordner)));
            }
        }

        /// <summary>
        /// Die Zeichenketten der Liste ohne die, die mit einer anderen der Liste beginnen (die kürzeste jedes Anfangs bleibt).
        /// </summary>
        public static System.Collections.Generic.List<string> RemoveStringsWithPrefixes(System.Collections.Generic.List<string> liste)
        {
            return liste.FindAll(s => !liste.Exists(anfang => anfang.Length < s.Length && s.StartsWith(anfang, StringComparison.Ordinal)));
        }
    }
}
