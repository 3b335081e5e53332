/*
 * Converts an Extran mdb file to the idbf format by running two external programs from the
 * ImportMdb installation directory, which is read from the 32-bit view of the local-machine
 * registry. When no directory is registered, the user is told. An installer next to the
 * application is then run if present, and the registry is read again. Convert runs the updater on
 * the source file and then the importer with source, target and options. Success is taken from the
 * importer's exit code. Errors are shown in message boxes and reported as false rather than
 * thrown.
 */
using Evdania.Basestructures;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Wandelt Daten einer ExtranMdb Datei in das ExtranIDBF-Format um
    /// </summary>
    public class ConvertMdb2Idbf
    {
        /// <summary>
        /// Wandelt Daten einer ExtranMdb Datei in das ExtranIDBF-Format um
        /// </summary>
        /// <param name="mdbFilePath">Pfad und Name der ExtranMdb-Datei</param>
        /// <param name="idbfFilePath">Pfad und Name der ExtranIDBF-Datei</param>
        /// <param name="importMdbInstalliert">Gibt zurück, ob alles installiert ist und die Konvertierung durchlaufen werden konnte</param>
        /// <returns>Gibt zurück, ob die Konvertierung erfolgreich durchlaufen werden konnte</returns>
        public static bool Convert(string mdbFilePath, string idbfFilePath, bool onlyExportMarked, out bool importMdbInstalliert)
        {
            // When no directory is found, even after the offered installation, the out flag is
            // false and no program is started.
            string pfad = GetOrInstallMdbImporter();
            importMdbInstalliert = !string.IsNullOrEmpty(pfad);
            if (!importMdbInstalliert)
            {
                return false;
            }
            try
            {
                // The updater is started in the registered directory and receives only the source
                // path.
                string file = Path.Combine(pfad, "He6MdbUpdater.exe");
                // The path is passed in quotes, so a path that contains spaces reaches the
                // updater as a single argument.
                System.Diagnostics.Process p = new System.Diagnostics.Process
                {
                    StartInfo =
                    {
                        UseShellExecute = false,
                        FileName = file,
                        Arguments = "\"" + mdbFilePath + "\""
                    }
                };
                p.Start();
                // The updater must finish before the importer starts. Its exit code is not
                // checked.
                p.WaitForExit();

                file = Path.Combine(pfad, "Extran.ImportMdb.exe");
                System.Diagnostics.Process p2 = new System.Diagnostics.Process
                {
                    StartInfo =
                    {
                        UseShellExecute = false,
                        FileName = file
                    },
                };

                StringBuilder sb = new StringBuilder();
                // Example: source x.mdb, target y.idbf and onlyExportMarked true produce
                // -source:"x.mdb" -dest:"y.idbf" -option:0 -onlyexportmarked followed by a
                // trailing space.
                sb.AppendFormat("-source:\"{0}\" ", mdbFilePath);
                sb.AppendFormat("-dest:\"{0}\" ", idbfFilePath);
                sb.AppendFormat("-option:{0} ", 0);

                if (onlyExportMarked)
                {
                    sb.Append("-onlyexportmarked ");
                }

                p2.StartInfo.Arguments = sb.ToString();
                p2.Start();
                p2.WaitForExit();

                // Any non-zero exit code from the importer counts as failure.
                return p2.ExitCode == 0;
            }
            catch (Exception ex)
            {
                // Failures when starting either program, such as a missing executable, end up here
                // and are reported as false.
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        
        /// <summary>
        /// Sucht den Installationspfad des ImportMdb-Programms und liefert den Pfad zurück
        /// </summary>
        /// <returns>Der Installationspfad</returns>
        private static string GetOrInstallMdbImporter()
        {
            String path = GetMdbImporterPath();
            try
            {
                // The installer is offered only when no directory is registered. The notice has
                // just an OK button.
                if (string.IsNullOrEmpty(path) && (MessageBox.Show(Properties.Resources.ImportMdbInstallierenFrage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK))
                {
                    String p = Path.Combine(HelperClassBase.StartupPath, "evdania ImportMdb 7.9.msi");
                    if (!string.IsNullOrEmpty(p))
                    {
                        // If the installer file is not next to the application, nothing is
                        // installed and the registry read below returns null again.
                        if (File.Exists(p))
                        {
                            System.Diagnostics.ProcessStartInfo pStartInfo = new System.Diagnostics.ProcessStartInfo
                            {
                                FileName = p,
                                UseShellExecute = true
                            };
                            System.Diagnostics.Process p2 = System.Diagnostics.Process.Start(pStartInfo);
                            // Waiting for the installer ensures the registry is read again only
                            // after the installation has finished.
                            p2?.WaitForExit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // The registry is read again so that a directory written by the installer is picked
            // up.
            return GetMdbImporterPath();
        }
        
        private static string GetMdbImporterPath()
        {
            try
            {
                string strSubKey = "Software\\Evdania GmbH\\ImportMdb\\7.9";
                // The 32-bit view is opened explicitly, so the same key is found from a 32-bit or
                // a 64-bit process.
                Microsoft.Win32.RegistryKey view32Bit = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);

                Microsoft.Win32.RegistryKey rk = view32Bit.OpenSubKey(strSubKey);
                // Returns null when the key is missing or the Directory value is missing or empty.
                // Exceptions are shown to the user and also lead to null.
                if (rk is not null)
                {
                    string pfad = rk.GetValue("Directory") as string;
                    rk.Close();

                    if (!string.IsNullOrEmpty(pfad))
                    {
                        return pfad;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return null;
        }
    }
}
