/*
 * Document-source exception whose message is given directly or built from a format string and
 * arguments.
 */
using C1.Document.Serialization;

namespace C1.Document
{
    public class C1RplImportException : C1DocumentSourceException
    {
        public C1RplImportException(string message) : base(message)
        {
        }

        public C1RplImportException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }
    }
}
