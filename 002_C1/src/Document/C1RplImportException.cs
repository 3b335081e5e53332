using System.Drawing.Design;

namespace C1.Document
{
    /// <summary>
    /// Represents import error.
    /// </summary>
    public class C1RplImportException : C1DocumentSourceException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="C1RplImportException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public C1RplImportException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1RplImportException"/> class.
        /// </summary>
        /// <param name="format">The format string</param>
        /// <param name="args">The format arguments</param>
        public C1RplImportException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }
    }
}
