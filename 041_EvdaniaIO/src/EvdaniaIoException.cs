using System;

namespace Evdania.IO
{
    /// <summary>
    /// Error while reading or writing a file. The readers pass the row and column of the bad
    /// value, and both are added to the message.
    /// </summary>
    public class EvdaniaIoException : Exception
    {
        public EvdaniaIoException(string message) : base(message) { }

        public EvdaniaIoException(string message, long row, long column)
            : base(String.Format("{0} (Zeile {1}, Spalte {2})", message, row, column))
        {
        }
    }
}
