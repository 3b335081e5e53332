/*
 * Base type for a confirmed edit on one drawing element. It keeps the map and AutoCAD object id it
 * was created with and offers a yes/no dialog for confirmation. Subclasses supply the question,
 * title, execution and rollback. The base enforces no order between CanExecute, AskForExecute,
 * Execute and Cancel.
 */
#region Using Directives
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.IO;
using Evdania.Gips.Properties;
#endregion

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

        public virtual bool CanExecute()
        {
            return true;
        }

        /// <summary>
        /// The default confirmation shows the title from GetTitle as the dialog text, not
        /// GetQuestion; subclasses that want the question text must override this.
        /// </summary>
        public virtual bool AskForExecute()
        {
            return AskQuestion(GetTitle());
        }

        public ObjectId ObjectId
        {
            get
            {
                return objectId;
            }
        }

        public GipsMap Drawing
        {
            get
            {
                return gipsMap;
            }
        }

        /// <summary>
        /// Returns true only when the user picks Yes.
        /// </summary>
        public bool AskQuestion(string question)
        {
            bool answer = false;

            DialogResult result = MessageBox.Show(question, Evdania.Gips.Properties.Resources.MessageTitle, MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                answer = true;
            }

            return answer;
        }

        public static void LogError(string method, string message)
        {
            Logger.Log.Message("Fehler in Methode " + method + ": " + message);
        }

        public abstract string GetQuestion();

        public abstract string GetTitle();

        public abstract void Execute();

        public abstract void Cancel();
    }
}
