namespace C1.FenleVel.Serialization
{
	using System;

	/// <summary>
	/// An exception that is thrown when serializable resource is bad or incorrectly structured.
	/// </summary>
	public class ZipStructureException : Exception
	{
		/// <summary>
		/// The constructor is internal, so only this assembly raises it; the inner exception holds
		/// the underlying failure.
		/// </summary>
		internal ZipStructureException(string message, Exception ex)
			: base(message, ex)
		{
		}
	}
}
