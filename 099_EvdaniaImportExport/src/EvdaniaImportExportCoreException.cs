/*
 * Exception for import errors that can carry the number of the offending input line; the
 * message-only constructor leaves LineNumber at 0.
 */
using System;

namespace Evdania.ImportExport
{
    public class EvdaniaImportExportCoreException : Exception
    {
        public long LineNumber
        {
            get;
            private set;
        }

        public EvdaniaImportExportCoreException(string msg)
            : base(msg)
        {

        }

        public EvdaniaImportExportCoreException(string msg, long lineNumber)
            : base(msg)
        {
            LineNumber = lineNumber;
        }

    }
}
