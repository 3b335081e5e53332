/*
 * Exception type for cryptographic failures, providing the three usual Exception constructors.
 */
using System;

internal class CryptoException : Exception
{
	public CryptoException()
	{
	}

	public CryptoException(string message)
		: base(message)
	{
	}

	public CryptoException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
