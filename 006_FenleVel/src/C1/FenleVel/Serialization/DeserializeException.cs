namespace C1.FenleVel.Serialization
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// An exception for deserialization failure.
	/// </summary>
	public class DeserializeException : SerializeExceptionBase
	{
		/// <summary>
		/// -1 means the position is unknown; the message-only constructor always uses it.
		/// </summary>
		private int _lineNumber = -1;
		private int _linePosition = -1;

		internal DeserializeException(List<string> log, string message)
			: this(log, -1, -1, message)
		{
		}

		internal DeserializeException(List<string> log, int lineNumber, int linePosition, string message)
			: base(log, message)
		{
			_lineNumber = lineNumber;
			_linePosition = linePosition;
		}

		internal DeserializeException(List<string> log, int lineNumber, int linePosition, string message, Exception ex)
			: base(log, message, ex)
		{
			_lineNumber = lineNumber;
			_linePosition = linePosition;
		}

		/// <summary>
		/// Gets number of line where error occur. Could be -1 if not available.
		/// </summary>
		public int LineNumber
		{
			get { return _lineNumber; }
		}

		/// <summary>
		/// Gets number of character in line where error occur. Could be -1 if not available.
		/// </summary>
		public int LinePosition
		{
			get { return _linePosition; }
		}
	}
}
