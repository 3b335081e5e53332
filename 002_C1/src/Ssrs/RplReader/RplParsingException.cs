using System;

namespace C1.Ssrs.RplReader
{
    /// <summary>
    /// Ошибка разбора RPL-потока
    /// </summary>
    [Serializable]
    public class RplParsingException : ReaderException
    {
        /// <summary>
        /// Создать пустую ошибку разбора
        /// </summary>
        public RplParsingException()
            : base("Invalid RPL stream")
        {
        }

        /// <summary>
        /// Создать ошибку разбора с указанным содержимым
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        public RplParsingException(string message)
            : base(message)
        {

        }
        /// <summary>
        /// The message is a format string filled from args, so a stray '{' in it throws a
        /// FormatException.
        /// </summary>
        public RplParsingException(string message, params object[] args):base(string.Format(message,args))
        {

        }
    }
}
