using System;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Receives the messages a library wants shown to the user (043 LizenzManager, 077 EvdaniaSystem,
    /// 073 IHEConnect). The program hands in its own receiver; without one the console receiver is used.
    /// Belongs in 067 (namespace Evdania.Basestructures); it stands here until 067 holds it.
    /// </summary>
    public interface IMessageReceiver
    {
        void ShowErrorMessage(string message);
        void ShowWarningMessage(string message);
        void ShowInfoMessage(string message);
        bool ShowQuestionMessage(string message);
        bool ShowOkCancelMessage(string message);
    }

    /// <summary>
    /// Writes the messages to the console. A question is answered from the console's input: "j" or "y"
    /// is yes; anything else, or no input at all, is no.
    /// </summary>
    public class ConsoleMessageReceiver : IMessageReceiver
    {
        public void ShowErrorMessage(string message)
        {
            Console.Error.WriteLine(message);
        }

        public void ShowWarningMessage(string message)
        {
            Console.WriteLine(message);
        }

        public void ShowInfoMessage(string message)
        {
            Console.WriteLine(message);
        }

        public bool ShowQuestionMessage(string message)
        {
            Console.WriteLine(message);
            string answer = Console.In.ReadLine();
            return answer != null && (answer.Trim().StartsWith("j", StringComparison.OrdinalIgnoreCase) || answer.Trim().StartsWith("y", StringComparison.OrdinalIgnoreCase));
        }

        public bool ShowOkCancelMessage(string message)
        {
            return ShowQuestionMessage(message);
        }
    }
}
