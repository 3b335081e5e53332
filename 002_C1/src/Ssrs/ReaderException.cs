namespace C1.Ssrs
{
	using System;

	/// <summary>
	/// A RPL reader exception.
	/// </summary>
	public class ReaderException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderException"/> class.
		/// </summary>
		public ReaderException()
		: base("Invalid stream")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderException"/> class with specified message.
		/// </summary>
		/// <param name="message">Message text.</param>
		public ReaderException(string message)
		: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderException"/> class with specified message.
		/// </summary>
		/// <param name="message">Message format string.</param>
		/// <param name="args">A object array containing zero or more objects to format.</param>
		public ReaderException(string message, params object[] args)
		: base(string.Format(message, args))
		{
		}
	}
}
