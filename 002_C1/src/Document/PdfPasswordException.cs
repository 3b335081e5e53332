using System;

namespace C1.Document
{
    /// <summary>
    /// Represents the exception that is thrown when password error occurs while processing PDF document.
    /// </summary>
    public class PdfPasswordException : Exception
    {
        /// <summary>
        /// Initializes new instance of the <see cref="PdfPasswordException"/> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">
        /// Exception that caused this <see cref="PdfPasswordException"/>
        /// to be thrown. If there is no such exception,
        /// the <b>null</b> value is passed.
        /// </param>
        public PdfPasswordException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
