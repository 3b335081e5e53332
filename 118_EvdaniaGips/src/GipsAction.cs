/*
 * Base for an edit of one drawing entity that can be confirmed, run or cancelled, with the map and
 * object id fixed at construction. Subclasses supply Execute, Cancel and the question and title
 * texts. By default AskForExecute shows the question in an OK/Cancel box, and CanExecute allows
 * execution.
 */
using Evdania.Gips.Properties;
using Teigha.DatabaseServices;

namespace Evdania.Gips
{
    public abstract class GipsAction
    {
        private GipsMap gipsMap;
        private ObjectId objectId;

        public GipsAction(GipsMap gipsMap, ObjectId objectId)
        {
            this.gipsMap = gipsMap;
            this.objectId = objectId;
        }

        public abstract void Cancel();

        public virtual bool CanExecute()
        {
            return true;
        }

        public abstract void Execute();

        public virtual bool AskForExecute()
        {
            return AskQuestion(GetQuestion());
        }

        public abstract string GetQuestion();

        public abstract string GetTitle();

        public ObjectId ObjectId => objectId;

        public GipsMap Drawing => gipsMap;

        /// <summary>
        /// Only the OK button gives true; Cancel or closing the box gives false.
        /// </summary>
        public bool AskQuestion(string question)
        {
            var execute = false;
            if (System.Windows.Forms.MessageBox.Show(question, Resources.MessageTitle,
                System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                execute = true;

            return execute;
        }

        /// <summary>
        /// Writes one log line made of a fixed German prefix, the method name and the message.
        /// </summary>
        public static void LogError(string method, string message)
        {
            Evdania.IO.Logger.Log.Message("Fehler in Methode " + method + ": " + message);
        }
    }
}
