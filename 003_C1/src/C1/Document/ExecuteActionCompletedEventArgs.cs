using System;

#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#else
using AsyncCompletedEventArgs = System.ComponentModel.AsyncCompletedEventArgs;
#endif

namespace C1.Document
{
	/// <summary>
	/// Provides data for the <see cref="C1DocumentSource.ExecuteActionAsync(C1.Document.C1DocumentAction, int)"/> events.
	/// </summary>
	public class ExecuteActionCompletedEventArgs : AsyncCompletedEventArgs
	{
		private C1BookmarkPosition _position;
		private C1DocumentAction _action;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExecuteActionCompletedEventArgs"/> class.
		/// </summary>
		/// <param name="action">Executed document action.</param>
		/// <param name="position">New position after action execution.</param>
		/// <param name="error">A <see cref="System.Exception"/>,if an error occurred in the actions invoke progress.</param>
		/// <param name="cancelled">A value indicating whether the asynchronous operation has been canceled.
		/// True if the operation was canceled. In this case ExecuteActionCompleted events occurs instead ExecuteActionAsyncCompleted.</param>
		public ExecuteActionCompletedEventArgs(C1DocumentAction action, C1BookmarkPosition position, Exception error, bool cancelled)
			: base(error, cancelled, null)
		{
			_position = position;
			_action = action;
		}

		/// <summary>
		/// New position after action execution.
		/// </summary>
		public C1BookmarkPosition Position
		{
			get
			{
				RaiseExceptionIfNecessary();
				return _position;
			}
		}

		/// <summary>
		/// Executed document action.
		/// </summary>
		public C1DocumentAction Action
		{
			get
			{
				return _action;
			}
		}
	}
}
