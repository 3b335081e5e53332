/*
 * Declares an exception that carries only a caller-supplied message, which is passed unchanged to
 * the base Exception.
 */
namespace Evdania.Extran.Data.DataObjects
{
    using System;

    public class EvdaniaLaengsschnittKanteException : Exception
    {
        public EvdaniaLaengsschnittKanteException(string message) : base (message)
        {
        }
    }
}
