namespace C1.Win.RibbonPreview
{
    /// <summary>
    /// Represents the user event data for a RibbonPreviewAction event.
    /// </summary>
    /// <remarks>
    /// A <see cref="C1RibbonPreview"/> raises this event when user requests a task associated with a <see cref="RibbonPreviewAction"/> such as copying preview text, finding and highlighting a text, changing mouse or view mode, etc.
    /// </remarks>
    public class UserRibbonPreviewActionEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Inherits Cancel from CancelEventArgs, so a handler can set Cancel to stop the requested
        /// action; the action itself is fixed at construction and has no setter.
        /// </summary>
        private RibbonPreviewAction _action;

        /// <summary>
        /// Initializes a new default instance of the <see cref="UserRibbonPreviewActionEventArgs"/> class.
        /// </summary>
        public UserRibbonPreviewActionEventArgs(RibbonPreviewAction action) : base()
        {
            _action = action;
        }
        /// <summary>
        /// Gets the requested action.
        /// </summary>
        public RibbonPreviewAction Action
        {
            get
            {
                return _action;
            }
        }
    }
}
