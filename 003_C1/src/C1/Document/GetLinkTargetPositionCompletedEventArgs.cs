using System;

#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#else
using AsyncCompletedEventArgs = System.ComponentModel.AsyncCompletedEventArgs;
#endif
#if DOCUMENT_BUILD
using SerializableAttribute = System.SerializableAttribute;
#endif

namespace C1.Document
{
	/// <summary>
	/// Provides data for the GetLinkTargetPositionCompleted events.
	/// </summary>
	public class GetLinkTargetPositionCompletedEventArgs : AsyncCompletedEventArgs
	{
		private C1LinkTargetBase linkTarget;
		private C1BookmarkPosition position;

		/// <summary>
		/// Initializes a new instance of the <see cref="GetLinkTargetPositionCompletedEventArgs"/> class.
		/// </summary>
		/// <param name="linkTarget">The requested C1.Document.C1LinkTargetBase.</param>
		/// <param name="position">The corresponding C1.Document.C1BookmarkPosition.</param>
		/// <param name="error">A <see cref="System.Exception"/>,if an error occurred in the asynchronous method you called.</param>
		/// <param name="cancelled">A value indicating whether the asynchronous operation has been canceled.
		/// True if the operation was canceled. In this case GetLinkTargetPositionCompleted event occurs instead GetLinkTargetPositionAsyncCompleted.</param>
		public GetLinkTargetPositionCompletedEventArgs(C1LinkTargetBase linkTarget, C1BookmarkPosition position, Exception error, bool cancelled)
			: base(error, cancelled, null)
		{
			this.linkTarget = linkTarget;
			this.position = position;
		}

		/// <summary>
		/// The requested C1.Document.C1LinkTargetBase.
		/// </summary>
		public C1LinkTargetBase LinkTarget {
			get {
				return linkTarget;
			}
		}

		/// <summary>
		/// The corresponding C1.Document.C1BookmarkPosition.
		/// </summary>
		public C1BookmarkPosition Position {
			get {
				RaiseExceptionIfNecessary();
				return position;
			}
		}
	}
}
