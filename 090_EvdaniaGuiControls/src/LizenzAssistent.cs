using System;
using Evdania.ProgramManagement;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// The licence dialogs that LizenzManager shows when the licence file is missing, names another
    /// program, has an invalid hardware code, expires soon, has no free licence or cannot be written.
    /// Where the dialog offers it, the licence assistant is started through LizenzManager.
    /// </summary>
    public static class LizenzAssistent
    {
        private const string Modul = "D1000";

        /// <summary>
        /// The licence file is missing or empty: offers the licence assistant. True when it ran and
        /// ended with success.
        /// </summary>
        public static bool RestoreLizenzOrGetNew(LizenzDatei lizenzDatei)
        {
            TaskDialogResult result = Show("Die Lizenzdatei fehlt oder ist beschädigt.",
                "Mit dem Lizenzassistenten kann eine Lizenz wiederhergestellt oder neu angefordert werden. "
                + "Ohne Lizenz startet das Programm im Demomodus.", "Lizenzassistent starten");
            return result == TaskDialogResult.Ok && LizenzManager.Instance.StartAssistent(new LizenzAssistentImplementation());
        }

        public static void ShowLizenzUngueltigFalscherName(string strErforderlicherName, string falscherName, string strProgname)
        {
            Show("Die Lizenzdatei passt nicht zu " + strProgname + ".",
                string.Format("Erforderlich ist die Lizenzdatei {0}, gefunden wurde {1}. Das Programm startet im Demomodus.",
                    strErforderlicherName, falscherName), null);
        }

        /// <summary>
        /// The licence is bound to another computer: offers the licence assistant.
        /// </summary>
        public static void ShowHwCodeUngueltig(LizenzDatei licfile)
        {
            if (Show("Die Lizenz gilt nicht für diesen Rechner.",
                    "Der Hardwarecode der Lizenz passt nicht zu diesem Rechner. Mit dem Lizenzassistenten kann die Lizenz neu angefordert werden.",
                    "Lizenzassistent starten") == TaskDialogResult.Ok)
                LizenzManager.Instance.StartAssistent(new LizenzAssistentImplementation());
        }

        public static void ShowLicenceExpiresSoon(LizenzDatei licfile, int days)
        {
            Show("Die Lizenz läuft bald ab.",
                string.Format("Die Lizenz von {0} läuft in {1} Tagen ab.", licfile.GetCustomer(), days), null);
        }

        /// <summary>
        /// No free licence: offers to free the licence this computer holds. Cancel when the user
        /// declines.
        /// </summary>
        public static TaskDialogResult FreeLocalLizenz(LizenzDatei licfile)
        {
            TaskDialogResult result = Show("Es ist keine freie Lizenz verfügbar.",
                "Die Lizenz ist noch als belegt eingetragen. Sie kann freigegeben und danach neu belegt werden.",
                "Lokale Lizenz freigeben");
            if (result == TaskDialogResult.Ok)
                licfile.RemoveAllentries(Modul);
            return result;
        }

        /// <summary>
        /// Shows who holds the network licences.
        /// </summary>
        public static void ShowUsedNetLic(LizenzDatei licfile)
        {
            Show("Alle Netzwerklizenzen sind belegt.",
                "Belegt von:" + Environment.NewLine
                + licfile.GetEntriesOfModule(Modul, true, Environment.NewLine), null);
        }

        public static void FehlendeDateiBerechtigungen(LizenzDatei licfile)
        {
            Show("Auf die Lizenzdatei kann nicht zugegriffen werden.",
                "Für den Lizenzordner fehlen die Schreibrechte. Bitte wenden Sie sich an Ihren Administrator.", null);
        }

        /// <summary>
        /// Copies the temporary (demo) licence shipped beside the program into the program's licence folder
        /// (CommonApplicationData\company\program\Major.Minor, where LizenzManager looks), unless one is there.
        /// Without a shipped file nothing is copied; a failed copy throws (the caller shows it and ends).
        /// </summary>
        public static void CopyTemp(string programm, string lizenzDateiname)
        {
            string quelle = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, lizenzDateiname);
            if (!System.IO.File.Exists(quelle))
                return;
            Version version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
            string ordner = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + System.Windows.Forms.Application.CompanyName + @"\" + programm + @"\" + version.Major + "." + version.Minor;
            string ziel = System.IO.Path.Combine(ordner, lizenzDateiname);
            if (System.IO.File.Exists(ziel))
                return;
            System.IO.Directory.CreateDirectory(ordner);
            System.IO.File.Copy(quelle, ziel, false);
        }

        /// <summary>
        /// Shows a licence message; with a command link, choosing it gives Ok, closing gives Cancel.
        /// </summary>
        private static TaskDialogResult Show(string instruction, string text, string commandLink)
        {
            using (TaskDialog dialog = new TaskDialog())
            {
                dialog.Caption = "Lizenzstatus";
                dialog.InstructionText = instruction;
                dialog.Text = text;
                dialog.Icon = TaskDialogStandardIcon.Error;
                dialog.Cancelable = true;
                dialog.StandardButtons = TaskDialogStandardButtons.Cancel;
                TaskDialogResult result = TaskDialogResult.Cancel;
                if (commandLink != null)
                {
                    TaskDialogCommandLink link = new TaskDialogCommandLink("link", commandLink);
                    link.Click += (s, e) => { result = TaskDialogResult.Ok; dialog.Close(); };
                    dialog.Controls.Add(link);
                }
                dialog.Show();
                return result;
            }
        }
    }
}
