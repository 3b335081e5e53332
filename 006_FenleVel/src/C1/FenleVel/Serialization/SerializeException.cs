/*
 * Exception for serialization failures; its two internal constructors pass the log and message,
 * plus an optional inner exception, straight to the base.
 */
namespace C1.FenleVel.Serialization
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// An exception for serialization failure.
	/// </summary>
	public class SerializeException : SerializeExceptionBase
	{
		internal SerializeException(List<string> log, string message)
			: base(log, message)
		{
		}

		internal SerializeException(List<string> log, string message, Exception ex)
			: base(log, message, ex)
		{
		}
	}
}
