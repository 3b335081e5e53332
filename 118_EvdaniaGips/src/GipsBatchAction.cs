/*
 * Groups several actions into one that executes, cancels and describes them together, and it
 * carries no entity of its own (ObjectId.Null). Subclasses add actions and can use helpers to find
 * or replace held actions that target the same entity id. When exactly one action is held, the
 * text helper returns that action's own title or question.
 */
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Evdania.ProgramManagement;

namespace Evdania.Gips
{
    public abstract class GipsBatchAction : GipsAction
    {
        private List<GipsAction> listActions = new List<GipsAction>();

        public GipsBatchAction(GipsMap gipsMap) : base(gipsMap, ObjectId.Null)
        {
        }

        public override void Cancel()
        {
            foreach (var action in listActions) action.Cancel();
        }

        public override bool CanExecute()
        {
            // An empty batch cannot execute.
            return CountActions > 0;
        }

        public override void Execute()
        {
            // Only batches of more than 50 actions show the wait indicator, and the finally block
            // ends it even when an action throws.
            bool hasActions = listActions.Count > 50;
            if (hasActions) GipsManager.Manager.StartWaitThread();
            try
            {
                foreach (var action in listActions) action.Execute();
            }
            finally
            {
                if (hasActions) GipsManager.Manager.EndWaitThread();
            }
        }

        public virtual void AddAction(GipsAction action)
        {
            listActions.Add(action);
        }

        protected string GetActionText(bool title)
        {
            string message = null;
            // Gives null for zero or several actions, so callers fall back to a generic text.
            if (CountActions == 1) message = title ? listActions[0].GetTitle() : listActions[0].GetQuestion();
            return message;
        }

        protected GipsAction GetFirstRelatedAction(GipsAction action)
        {
            GipsAction retAction = null;
            var oid = action.ObjectId;
            // Matches by entity id only and returns the earliest added match, or null.
            var list = listActions.Where(act => act.ObjectId == oid).ToList();
            if (list != null && list.Count > 0) retAction = list[0];
            return retAction;
        }

        protected void ReplaceRelatedActions(GipsAction action)
        {
            // Drops every held action for the same entity before appending, so the new one runs
            // last and is the only action for that id.
            listActions.RemoveAll(act => act.ObjectId == action.ObjectId);
            AddAction(action);
        }

        protected int CountActions => listActions.Count;
    }
}
