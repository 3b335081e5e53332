using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Die Meldung, die der Validator eben eingetragen hat.
    /// </summary>
    public class ValidationFailedEventArgs : EventArgs
    {
        public ValidationFailedEventArgs(ValidateResult result)
        {
            Result = result;
        }

        public ValidateResult Result { get; private set; }
    }
}
