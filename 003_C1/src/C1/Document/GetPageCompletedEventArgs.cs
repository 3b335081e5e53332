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
	/// Provides data for the GetPageCompleted events.
	/// </summary>
	public class GetPageCompletedEventArgs : AsyncCompletedEventArgs
	{
		private int pageIndex;
		private C1Page page;

		/// <summary>
		/// Initializes a new instance of the <see cref="GetPageCompletedEventArgs"/> class.
		/// </summary>
		/// <param name="pageIndex">Index of the requested C1.Document.C1Page.</param>
		/// <param name="page">The requested C1.Document.C1Page.</param>
		/// <param name="error">A <see cref="System.Exception"/>,if an error occurred in the asynchronous method you called.</param>
		/// <param name="cancelled">A value indicating whether the asynchronous operation has been canceled.
		/// True if the operation was canceled. In this case GetPageCompleted event occurs instead GetPageAsyncCompleted.</param>
		public GetPageCompletedEventArgs(int pageIndex, C1Page page, Exception error, bool cancelled)
			: base(error, cancelled, null)
		{
			this.pageIndex = pageIndex;
			this.page = page;
		}

		/// <summary>
		/// Index of the requested C1.Document.C1Page.
		/// </summary>
		public int PageIndex
		{
			get
			{
				return pageIndex;
			}
		}

		/// <summary>
		/// The requested C1.Document.C1Page.
		/// </summary>
		public C1Page Page
		{
			get
			{
				RaiseExceptionIfNecessary();
				return this.page;
			}
		}
	}
}
