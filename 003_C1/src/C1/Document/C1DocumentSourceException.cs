using System;

#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#endif

namespace C1.Document
{
	/// <summary>
	/// The exception that is thrown when an invalid operation occurs
	/// in <see cref="C1DocumentSource"/>.
	/// </summary>
	public class C1DocumentSourceException : Exception
	{
		/// <summary>
		/// Initalizes new instance of <see cref="C1DocumentSourceException"/> class.
		/// </summary>
		/// <param name="format">Exception message format string.</param>
		/// <param name="args">Format string args.</param>
		public C1DocumentSourceException(string format, params object[] args)
			: this(string.Format(format, args))
		{ }

		/// <summary>
		/// Initalizes new instance of <see cref="C1DocumentSourceException"/> class.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public C1DocumentSourceException(string message): base(message)
		{ }
	}
}
