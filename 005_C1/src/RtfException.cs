using System;

/// <summary>
/// Exception raised while processing RTF content, carrying the related context object.
/// </summary>
internal class RtfException : Exception
{
	/// <summary>
	/// Object the failure relates to, kept so a handler can inspect it. May be null.
	/// </summary>
	public object Context;

	public RtfException(string message, object context) : base(message)
	{
		Context = context;
	}
}
