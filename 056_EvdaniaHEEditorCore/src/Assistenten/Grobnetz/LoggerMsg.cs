using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    /// <summary>
    /// Klasse, um Meldungen später gesammelt anzeigen zu können.
    /// </summary>
    public class LoggerMsg
    {
        /// <summary>
        /// Stays null until the first message and again after Clear; a set keeps each exact text
        /// only once.
        /// </summary>
        private static HashSet<string> messages;

        /// <summary>
        /// Fügt eine Meldung hinzu.
        /// Sollte genau die Meldung schon vorhanden sein, dann wird die Meldung nur einmal angezeigt.
        /// </summary>
        /// <param name="strMessage"></param>
        public static void WriteLine(string strMessage)
        {
            if (null == messages)
                messages = new HashSet<string>();

            // Repeated identical messages are kept once.
            if (!messages.Contains(strMessage))
            {
                messages.Add(strMessage);
            }
        }

        /// <summary>
        /// Zeigt alle gesammelten Meldungen an.
        /// Hat das Form alle Meldungen erhalten, wird es in einem SingleInstance-Modus angezeigt.
        /// D.h.: Wird die Methode erneut aufgerufen, dann wird das Fenster nur nach vorne geholt und 
        /// es werden alle Meldungen neu gesetzt.
        /// </summary>
        public static void Show(System.Drawing.Icon icon)
        {
            Evdania.HE_Editor.Core.Assistenten.Grobnetz.FrmInfoLog frmLog = new Evdania.HE_Editor.Core.Assistenten.Grobnetz.FrmInfoLog();
            frmLog.Icon = icon;
            StringBuilder sbMessage = new StringBuilder();
            // When no message was written since the last Clear, the set is null and the form
            // stays empty.
            if (null != messages)
            foreach (string strMsg in messages)
            {
                sbMessage.AppendLine(strMsg);
            }
            frmLog.Content(sbMessage);
            // Shown modally; the call blocks until the user closes the form.
            frmLog.ShowDialog();
        }

        /// <summary>
        /// Löscht die gesammelten Meldungen.
        /// </summary>
        public static void Clear()
        {
            // Setting to null lets the next WriteLine start a new set.
            messages = null;
        }

        public static bool HasMessages()
        {
            return (messages != null && messages.Count > 0);
        }
    }
}
