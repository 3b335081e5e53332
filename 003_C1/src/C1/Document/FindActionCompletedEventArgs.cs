using System;
using System.ComponentModel;

namespace C1.Document
{
    /// <summary>
    /// Provides data for the <see cref="C1TextSearchManager.FindActionCompleted"/> event.
    /// </summary>
    public class FindActionCompletedEventArgs : AsyncCompletedEventArgs
    {
        private C1FindTextAction _action;
        private C1FoundPosition _position;

        /// <summary>
        /// Instantiate the new instance of <see cref="FindActionCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="action"> Operation type that has been completed. </param>
        /// <param name="position"> The new <see cref="C1FoundPosition"/> if the find operation has been completed successfully. </param>
        /// <param name="error"> Any error that occurred during the execution of the operation. </param>
        /// <param name="cancelled"> true if the operation was canceled; false otherwise. </param>
        public FindActionCompletedEventArgs(C1FindTextAction action, C1FoundPosition position, Exception error, bool cancelled)
            : base(error, cancelled, null)
        {
            _action = action;
            _position = position;
        }

        /// <summary>
        /// Gets actually completed operation type.
        /// </summary>
        public C1FindTextAction Action
        {
            get { return _action; }
        }

        /// <summary>
        /// Gets the new <see cref="C1FoundPosition"/> if the find operation has been completed successfully.
        /// </summary>
        public C1FoundPosition Position
        {
            get 
            { 
                // As in AsyncCompletedEventArgs, this throws when the operation failed
                // (TargetInvocationException wrapping Error) or was cancelled
                // (InvalidOperationException). Check Error and Cancelled before reading Position.
                RaiseExceptionIfNecessary();
                return _position; 
            }
        }
    }
}
