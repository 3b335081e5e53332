/*
 * Declares another parameterless exception type that carries no message or extra data.
 */
using System;

namespace Evdania.HE_Editor.Core
{
    class EelZuordnungWrongInputException : Exception
    {
        public EelZuordnungWrongInputException()
        {
        }
    }
}
