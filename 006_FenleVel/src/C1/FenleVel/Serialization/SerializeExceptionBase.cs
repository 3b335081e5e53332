namespace C1.FenleVel.Serialization
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Base class for serialization exceptions.
	/// </summary>
	public abstract class SerializeExceptionBase : Exception
	{
		/// <summary>
		/// The log is stored by reference, not copied, so later additions by the caller show up
		/// through Log. It may be null.
		/// </summary>
		private List<string> _log;

		internal SerializeExceptionBase(List<string> log, string message)
			: base(message)
		{
			_log = log;
		}

		internal SerializeExceptionBase(List<string> log, string message, Exception ex)
			: base(message, ex)
		{
			_log = log;
		}

		/// <summary>
		/// Gets log messages gathered during serialization.
		/// </summary>
		public List<string> Log
		{
			get { return _log; }
		}
	}
}
