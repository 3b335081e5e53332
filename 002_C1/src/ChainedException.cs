using System;

/// <summary>
/// Represents exception thrown when any error occurred.
/// </summary>
internal class ChainedException : Exception
{
    public ChainedException()
    {
    }

    public ChainedException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// Keeps the causing exception in InnerException so the original failure is preserved.
    /// </summary>
    public ChainedException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
