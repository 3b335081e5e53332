namespace Evdania.Gips
{
    /// <summary>
    /// Die Klasse für das Löschen von mehreren Texten
    /// </summary>
    public class RemoveTextsBatchAction : GipsBatchAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveTextsBatchAction"/> class.
        /// </summary>
        /// <param name="gipsMap">des Plans.</param>
        public RemoveTextsBatchAction(GipsMap gipsMap)
            : base(gipsMap)
        {
        }

        public override string GetQuestion()
        {
            // Text from the base batch takes precedence. The count-based question is used only
            // when that text is null.
            string result = GetActionText(false);
            if (result == null)
            {
                // CountActions fills the placeholder in the resource string, so the question shows
                // the number of collected actions.
                result = string.Format(Properties.Resources.removeTextsQuestion, CountActions);
            }
            return result;
        }

        public override string GetTitle()
        {
            string result = GetActionText(true);
            if (result == null)
            {
                result = Properties.Resources.removeTextTitle;
            }
            return result;
        }
    }
}
