namespace Evdania.Extran.Database
{
    /// <summary>
    /// Action resulting from a database exception
    /// </summary>
    internal enum EExceptionAction
    {
        /// <summary>
        /// Returned by HandleException when the exception needs no dedicated handling.
        /// </summary>
        NoSpecialException = 0,
        OpenTempDatabase = 1,
        CannnotOpen = 2,
        NewerVersion = 3,
        InvalidDatabase = 4,
    }
}
