using System;

#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#else
using AsyncCompletedEventArgs = System.ComponentModel.AsyncCompletedEventArgs;
#endif
using C1.Document.Export;

namespace C1.Document
{
	/// <summary>
	/// Provides data for the <see cref="C1DocumentSource.ExportAsync(C1.Document.Export.ExportFilter, int, int)"/> events.
	/// </summary>
	public class ExportCompletedEventArgs : AsyncCompletedEventArgs
	{
		private ExportFilter exporter;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportCompletedEventArgs"/> class.
		/// </summary>
		/// <param name="exporter">C1.Document.Export.ExportFilter parameter for the exporting.</param>
		/// <param name="error">A <see cref="System.Exception"/>,if an error occurred in the actions invoke progress.</param>
		/// <param name="cancelled">A value indicating whether the asynchronous operation has been canceled.
		/// True if the operation was canceled. In this case ExportCompleted events occurs instead ExportAsyncCompleted.</param>
		public ExportCompletedEventArgs(ExportFilter exporter, Exception error, bool cancelled)
			: base(error, cancelled, null)
		{
			this.exporter = exporter;
		}

		/// <summary>
		/// C1.Document.Export.ExportFilter parameter for the exporting.
		/// </summary>
		public ExportFilter Exporter
		{
			get
			{
				return exporter;
			}
		}
	}
}
