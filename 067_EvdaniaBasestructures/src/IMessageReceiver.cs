using System;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Empfänger der Meldungen und Rückfragen von EvdaniaSystem und Lizenzverwaltung; das Programm setzt den
    /// passenden (Konsole oder Meldungsfenster).
    /// </summary>
    public interface IMessageReceiver
    {
        void ShowErrorMessage(string message);

        void ShowWarningMessage(string message);

        void ShowInfoMessage(string message);

        /// <summary>true für Ja</summary>
        bool ShowQuestionMessage(string message);

        /// <summary>true für OK</summary>
        bool ShowOkCancelMessage(string message);
    }

    /// <summary>
    /// Schreibt die Meldungen auf die Konsole; eine Rückfrage liest die Antwort (j/y bestätigt) von der
    /// Standardeingabe, ohne Eingabe gilt sie als bestätigt.
    /// </summary>
    public class ConsoleMessageReceiver : IMessageReceiver
    {
        public void ShowErrorMessage(string message)
        {
            Console.Error.WriteLine("Fehler: " + message);
        }

        public void ShowWarningMessage(string message)
        {
            Console.WriteLine("Warnung: " + message);
        }

        public void ShowInfoMessage(string message)
        {
            Console.WriteLine(message);
        }

        public bool ShowQuestionMessage(string message)
        {
            return Ask(message + " (j/n)");
        }

        public bool ShowOkCancelMessage(string message)
        {
            return Ask(message + " (j/n)");
        }

        private static bool Ask(string message)
        {
            Console.WriteLine(message);
            string answer = Console.In.ReadLine();
            return answer == null || answer.Trim().StartsWith("j", StringComparison.OrdinalIgnoreCase)
                                  || answer.Trim().StartsWith("y", StringComparison.OrdinalIgnoreCase);
        }
    }
}
