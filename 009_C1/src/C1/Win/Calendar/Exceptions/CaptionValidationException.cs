using System;

namespace C1.Win.Calendar.Exceptions
{
    /// <summary>
    /// The validity check during the appearance change action of one of the elements 
    /// has failed.
    /// </summary>
    /// <remarks>
    /// Note that not only its own parameters and properties, 
    /// but also the properties of parent elements are validated.
    /// </remarks>
    public class CaptionValidationException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="msg">Error message.</param>
        public CaptionValidationException(string msg)
            : base(Localization.Strings.Errors.CaptionValidationError + msg)
        {
        }
    }
}
