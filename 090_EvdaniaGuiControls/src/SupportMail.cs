using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Evdania.Basestructures;
using Evdania.IO;
using Evdania.ProgramManagement;
using Evdania.Util.Core;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Mail schreiben mit aktueller Protokolldatei im Anhang aus MapTools Assembly heraus
    /// </summary>
    public class SupportMail
    {

        /// <summary>
        /// Erzeugt das SupportMailAssembly verwendet dann die statische
        /// Information aus dem <see cref="Evdania.Util.Core.ProgramInfo"/>.
        /// 
        /// Optional kann hier beim Einrichten des Supportmail für die ProzessInfo ein Assembly 
        /// gesetzt werden, welches dann statt MapTools.Gui.Controls.SupportMail verwendet wird.
        /// Das ist nützlich, wenn die DLL von einem Programm im speziellen kanalisierungsprogramm genutzt wird. 
        /// <see cref="Evdania.Util.Core.ProgramInfo"/>
        /// </summary>
        /// <param name="assembly"></param>
        public SupportMail(Assembly assembly = null)
        {
            // ProgramInfo.Assembly is static, so a non-null assembly here changes what every later
            // ProgramInfo read returns. Passing null keeps whatever assembly is already set.
            if (assembly!= null)
            {
                ProgramInfo.Assembly = assembly;
            }
        }


        /// <summary>
        /// Startet das Email Programm mit den angegebenen Programmdaten und den vorhandenen Log-Dateien im Anhang.
        /// </summary>
        /// <param name="mailAdresse">Empfängeradresse</param>
        public void Start(string mailAdresse, Evdania.Util.Core.Enums.E_Produkt EvdaniaProdukt, string programmname, string version)
        {
            // Logs are looked up only in LocalApplicationData\<CompanyName>. If that folder is
            // missing, nothing is started at all, not even a mail without attachments.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), HelperClassGeneral.CompanyName);
            if (!string.IsNullOrWhiteSpace(path) && Directory.Exists(path))
            {
                // The order of this list is the order in which the log paths are passed to the
                // mail helper.
                List<string> files = new[] { "HE-Editor.log", "HE-Simulation.log", "HE-Viewer.log", "extran.log", "littlequery.log", "he-update.log", "he-import.log", "he-export.log", "he-viewerfree.log" }.ToList();

                // For GIPS its own log goes first; every other product gets it last.
                if (EvdaniaProdukt == Evdania.Util.Core.Enums.E_Produkt.Gips)
                {
                    files.Insert(0, "GIPS8.log");
                }
                else
                {
                    files.Add("GIPS8.log");
                }

                List<string> existingFiles = new List<string>();

                foreach (var file in files)
                {
                    if (string.IsNullOrWhiteSpace(file))
                    {
                        continue;
                    }

                    // Files that do not exist at this moment are skipped, so the helper receives
                    // only paths that were present.
                    string combinedPath = path.TrimEnd('\\') + "\\" + file;
                    if (File.Exists(combinedPath))
                    {
                        existingFiles.Add(combinedPath);
                    }
                }

                string[] logfilePfade = existingFiles.ToArray();


                //---------------------------------------------------------------------------------
                // existing Arguments
                // 1. mailTo in "
                // 2. Programm Name
                // 3. ProgramVersion 
                // 4. produc ID
                // 5. Kunde
                // 6. user ID (leer)
                // 7. Sprache
                // 8. Logfiles in "
                //---------------------------------------------------------------------------------

                StringBuilder commandLine = new StringBuilder();
                // Every value is wrapped in quotes and followed by a space. The helper reads them
                // by position, so inserting or dropping one shifts every later argument.
                commandLine.Append(@"""" + EscapeArgument(mailAdresse) + @""" ");
                commandLine.Append(@"""" + EscapeArgument(programmname) + @""" ");
                commandLine.Append(@"""" + EscapeArgument(version) + @""" ");
                // Einfügen von welches Programm ist es
                commandLine.Append(@"""" + Convert.ToInt32(EvdaniaProdukt) + @""" ");
                // Einfügen des Kunden
                commandLine.Append(@"""" + EscapeArgument(Convert.ToString(LizenzManager.Instance.Kunde)) + @""" ");
                // Nutzernamen, wird jetzt durch "" ersetzt, damit kommt das Email gleich ans Team.
                commandLine.Append(@""""" ");
                // Sprachkennzahl
                commandLine.Append(@"""" + HelperClassBase.CurrentLanguage + @""" ");

                // Log paths come last because their count varies, from none up to the full list.
                foreach (var file in logfilePfade)
                {
                    commandLine.Append(@"""" + EscapeArgument(file) + @""" ");
                }

                try
                {
                    ProcessStartInfo psi = new ProcessStartInfo();
                    // The helper is looked for next to the assembly that contains SupportMail, not
                    // next to the one set in ProgramInfo.Assembly.
                    var maptoolsPath = Path.GetDirectoryName(typeof(SupportMail).Assembly.Location);
                    psi.FileName = System.IO.Path.Combine(maptoolsPath, "Evdania.Email.exe");
                    psi.Arguments = commandLine.ToString();
                    Process.Start(psi);
                }
                catch (Exception ex)
                {
                    // A missing helper or a failed start is only logged; the caller gets no
                    // signal.
                    Logger.Log.Message(ex);
                }
            }
        }

        /// <summary>
        /// Diese Methode startet das Email Programm mit Anhang wo die Log-Datei abgestellt ist.
        /// </summary>
        /// <param name="mailAdresse"> Support Mailadresse.</param>
        /// <param name="EvdaniaProdukt"> Kennung des Programmes Enum.</param>
        public void Start(string mailAdresse = "support@vendor.example", Evdania.Util.Core.Enums.E_Produkt EvdaniaProdukt = Evdania.Util.Core.Enums.E_Produkt.HystemExtran)
        {
            // Logfile Name
            string programmname = ProgramInfo.ProductName;

            // Selbst wenn wir mit assembly Zugreifen kann es trotzdem sein das wir einen Productnamen haben wollen dabei die versionID von EXE und nicht activex verwenden.
            string version = ProgramInfo.FileVersion.ProductVersion;

            Start(mailAdresse, EvdaniaProdukt, programmname, version);
        }

        private static string EscapeArgument(string value)
        {
            // Null and empty become an empty string, which still yields a quoted "" argument and
            // keeps the positions intact.
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // Quotes are removed rather than escaped. Trailing backslashes are dropped, because a
            // backslash before the closing quote would escape that quote when the command line is
            // split. Example: C:\Logs\ becomes C:\Logs.
            return value.Replace("\"", string.Empty).TrimEnd('\\');
        }
    }

}
