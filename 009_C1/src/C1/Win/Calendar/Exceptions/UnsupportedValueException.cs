using System;

namespace C1.Win.Calendar.Exceptions
{
    /// <summary>
    /// Setting of an unsupported value is attempted.
    /// </summary>
    public class UnsupportedValueException<T>: Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">An unsuppored value.</param>
        /// <param name="msg">Message.</param>
        public UnsupportedValueException(T value, string msg)
            : base(msg)
        {
            // Kept so a handler can inspect the rejected value; it may be null or default for T.
            this.value = value;
        }

        /// <summary>
        /// An unsupported value.
        /// </summary>
        public T Value
        {
            get
            {
                return this.value;
            }
        }

        private T value;
    }
}
