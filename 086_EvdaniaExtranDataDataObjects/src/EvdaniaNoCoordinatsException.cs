/*
 * Defines the exception type used to signal missing coordinates; it carries only a message.
 */
namespace Evdania.Extran.Data.DataObjects
{
    using System;

    public class EvdaniaNoCoordinatsException : Exception
    {
        public EvdaniaNoCoordinatsException(string message) : base(message)
        {
        }
    }
}
