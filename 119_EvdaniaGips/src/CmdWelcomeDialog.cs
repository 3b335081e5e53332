/*
 * Launches a separate welcome-dialog executable from the folder of this assembly and ends it
 * again. Show checks the user's dismissable-dialog setting unless forced, and closes any earlier
 * instance before starting a new one. The started process and its id are kept in static members,
 * so all instances share the one window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;

namespace Evdania.Gips
{
    public class CmdWelcomeDialog
    {
        public const string WelcomeDialogTitle = "WelcomeDialog";

        private const string EditorEinstellungenFileName = "EditorEinstellungen.config.xml";

        private const string exeFileName = "Evdania.WelcomeDialog.exe";

        /// <summary>
        /// Static, so Close on any instance can end the process started by another.
        /// </summary>
        private static Process process;

        private static int ProcessId { get; set; }

        public CmdWelcomeDialog(string language, bool isVollVersion)
        {
        }

        public void Show(bool force = false)
        {
            var anzeigen = false;
            if (!force)
            {
                var ent = EditorManager.Manager.Einstellungen.AbschaltbarerDialog.Find(ent => ent.Title == WelcomeDialogTitle);
                // When no setting entry has this title, the dialog is shown by default.
                anzeigen = ent?.Anzeigen ?? true;
            }

            if (anzeigen || force)
            {
                // Ends any window still running before starting a new one, so at most one is
                // tracked.
                Close();
                var assemblyLocation = Assembly.GetAssembly(typeof(CmdWelcomeDialog)).Location;
                var currentDir = new FileInfo(assemblyLocation).DirectoryName;
                var path = Path.Combine(currentDir, exeFileName);

                try
                {
                    process = new Process();
                    process.StartInfo.FileName = path;
                    try
                    {
                        string eeFP = this.GetEditorEinstellungenPath();
                        // The settings file path is quoted so that paths containing spaces arrive
                        // as one argument; if getting the path fails, the process starts with no
                        // arguments.
                        process.StartInfo.Arguments = "Gips \"" + eeFP + "\"";
                    }
                    catch (Exception)
                    {
                    }
                    process.Start();
                    // A nonzero id tells Close that a process was started.
                    ProcessId = process.Id;
                }
                catch (Exception ex)
                {
                }
            }
        }

        private string GetEditorEinstellungenPath()
        {
            // When the file does not exist it is written first, from the current settings or from
            // a new default object, so the dialog always receives an existing file.
            string eeFilePath = Path.Combine(EditorManager.Manager.LocalAppDataPath, EditorEinstellungenFileName);

            if (!File.Exists(eeFilePath))
            {
                (EditorManager.Manager.Einstellungen ?? new EditorEinstellungen()).SaveToFile(eeFilePath, out _);
            }
            return eeFilePath;
        }

        public void Close()
        {
            if (ProcessId != 0)
            {
                try
                {
                    // The started process object is used so only that window is ended; errors are swallowed below.
                    var p = process;
                    if (p != null && !p.HasExited)
                    {
                        p.Kill();
                    }
                }
                catch (Exception ex)
                {
                }
                // Reset even if ending the process failed, so a later Close does nothing.
                ProcessId = 0;
            }
        }
    }
}
