using System.Windows.Forms;
using Evdania.Basestructures;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Zeigt die Meldungen von EvdaniaSystem und Lizenzverwaltung in Meldungsfenstern (Programme mit Oberfläche).
    /// </summary>
    public class MessageBoxMessageReceiver : IMessageReceiver
    {
        public void ShowErrorMessage(string message)
        {
            MessageBox.Show(message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowWarningMessage(string message)
        {
            MessageBox.Show(message, "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowInfoMessage(string message)
        {
            MessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public bool ShowQuestionMessage(string message)
        {
            return MessageBox.Show(message, "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public bool ShowOkCancelMessage(string message)
        {
            return MessageBox.Show(message, "Frage", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }
    }
}
