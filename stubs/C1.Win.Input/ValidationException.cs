// Stand-in for the outside C1.Win.Input component (not served), continued: the exception of a value
// that failed its validation, with the message the callers give.
using System;

namespace C1.Win.Input
{
    public class ValidationException : ApplicationException
    {
        public ValidationException(string message) : base(message) { }
    }
}
