/*
 * Batch of text removals whose question and title are the single action's own texts when it holds
 * exactly one action, and plural resource texts otherwise.
 */
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    public class RemoveTextsBatchAction : GipsBatchAction
    {
        public RemoveTextsBatchAction(GipsMap gipsMap) : base(gipsMap)
        {
        }

        public override string GetQuestion()
        {
            var message = GetActionText(false);
            // The action count is format argument 0, so 3 removals give the text with 3.
            if (message == null) message = string.Format(Resources.removeTextsQuestion, CountActions);
            return message;
        }

        public override string GetTitle()
        {
            var message = GetActionText(true);
            if (message == null) message = Resources.removeTextTitle;
            return message;
        }
    }
}
