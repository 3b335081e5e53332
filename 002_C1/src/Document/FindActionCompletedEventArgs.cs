using System;
using System.ComponentModel;

namespace C1.Document
{
    /// <summary>
    /// Provides data for the <see cref="C1TextSearchManager.FindActionCompleted"/> event.
    /// </summary>
    public class FindActionCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Action tells a handler whether Start, Next or Previous completed.
        /// </summary>
        private C1FindTextAction action;

        private C1FoundPosition position;

        /// <summary>
        /// Initializes a new instance of the <see cref="FindActionCompletedEventArgs"/> class.
        /// </summary>
        public FindActionCompletedEventArgs(C1FindTextAction action, C1FoundPosition position, Exception error, bool cancelled) : base(error, cancelled, null)
        {
            this.action = action;
            this.position = position;
        }

        /// <summary>
        /// Gets the action.
        /// </summary>
        public C1FindTextAction Action { get { return action; } }

        /// <summary>
        /// Gets the found position.
        /// </summary>
        public C1FoundPosition Position
        {
            get
            {
                // When the search failed or was cancelled, reading the position throws, as
                // AsyncCompletedEventArgs does. It does not return a null that would look like
                // "nothing found".
                RaiseExceptionIfNecessary();
                return position;
            }
        }
    }
}
