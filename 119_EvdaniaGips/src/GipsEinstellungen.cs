/*
 * Keeps one settings object in a static field. The first read of Settings loads it from the XML
 * file under the editor's local app data path, or builds defaults when none loads, and Save writes
 * that object back to the same path.
 */
using System.IO;
using System.Xml.Serialization;

using Evdania.HE_Editor.Core;

namespace Evdania.Gips
{
    /// <summary>
    /// Hilfsklasse zum Laden und Speichern der Einstellungen.
    /// </summary>
    internal class GipsEinstellungen
    {
        static EinstellungenType settings = null;

        internal static EinstellungenType Settings
        {
            get 
            {
                if (settings == null)
                {
                    settings = Load();
                }
                // Load returns null only for a missing file; a file that fails to parse throws
                // instead.
                if (settings == null)
                {
                    settings = new EinstellungenType();
                }

                return settings; 
            }
        }

        private static EinstellungenType Load()
        {
            FileInfo file = new FileInfo(Path);
            if (file.Exists)
            {
                return EinstellungenType.LoadFromFile(file.FullName);
            }

            return null;
        }

        /// <summary>
        /// Read Settings first, which fills the shared field.
        /// </summary>
        static internal bool Save()
        {
            settings.SaveToFile(Path);
            return true;
        }

        internal static string Path
        {
            get { return EditorManager.Manager.LocalAppDataPath + @"\GipsEinstellungen.xml"; }
        }
    }
}
