/*
 * Collects child actions so they can be confirmed and run as one action, forwarding Cancel and
 * Execute to each child in the order they were added. It passes ObjectId.Null to the base because
 * a batch stands for no single element. Subclasses use GetFirstRelatedAction and
 * ReplaceRelatedActions to look up or swap entries that share an object id with a given action.
 */
#region Using Directives
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using System.Linq;
#endregion

namespace Evdania.Gips
{
    public abstract class GipsBatchAction : GipsAction
    {
        private List<GipsAction> listActions = new List<GipsAction>();

        public GipsBatchAction(GipsMap gipsMap)
            : base(gipsMap, ObjectId.Null)
        {
        }

        /// <summary>
        /// Returns text only when the batch holds exactly one action, taking that child's title or
        /// question. With zero or several actions it returns null, and the caller has to supply its
        /// own text.
        /// </summary>
        protected string GetActionText(bool title)
        {
            string text = null;
            if (CountActions == 1)
            {
                if (title)
                {
                    text = listActions[0].GetTitle();
                }
                else
                {
                    text = listActions[0].GetQuestion();
                }
            }
            return text;
        }

        public override void Cancel()
        {
            // Reset all actions...
            foreach (GipsAction action in listActions)
            {
                action.Cancel();
            }
        }

        public override bool CanExecute()
        {
            return CountActions > 0;
        }

        public override void Execute()
        {
            // A wait indicator is used only from 51 actions upward. The finally block ends it even
            // if a child Execute throws, which also stops the remaining children.
            bool runWaitThread = listActions.Count > 50;

            if (runWaitThread)
            {
                GipsManager.Manager.StartWaitThread();
            }

            try
            {
                foreach (GipsAction action in listActions)
                {
                    action.Execute();
                }
            }
            finally
            {
                if (runWaitThread)
                {
                    GipsManager.Manager.EndWaitThread();
                }
            }
        }

        /// <summary>
        /// Matches children by ObjectId equality and returns the earliest added match, or null when
        /// none matches.
        /// </summary>
        protected GipsAction GetFirstRelatedAction(GipsAction action)
        {

            GipsAction result = null;
            var lookingId = action.ObjectId;

            var findings = listActions.Where((act) => { return (act.ObjectId == lookingId); }).ToList();

            if ((findings != null) && (findings.Count > 0))
            {
                result = findings[0];
            }

            return result;
        }

        /// <summary>
        /// Every action with the same object id is removed before the new one is appended, so the
        /// replacement moves to the end of the execution order.
        /// </summary>
        protected void ReplaceRelatedActions(GipsAction action)
        {
            listActions.RemoveAll((act) => { return (act.ObjectId == action.ObjectId); });
            AddAction(action);
        }

        public virtual void AddAction(GipsAction action)
        {
            listActions.Add(action);
        }

        protected int CountActions
        {
            get
            {
                return listActions.Count;
            }
        }
    }
}
