using System;
using GrapeCity.Documents.Pdf;

namespace C1.Document
{
    /// <summary>
    /// The exception that is thrown when a password-related error occurs while 
    /// loading an encrypted PDF.
    /// </summary>
    public class PdfPasswordException : System.Exception
    {
        /// <summary>
        /// Keeps the library's own password exception as the inner exception.
        /// </summary>
        public PdfPasswordException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
