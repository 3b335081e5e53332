/*
 * Exception type the launcher throws for configuration and file lookup errors; Main shows the
 * message of any exception raised while Config is constructed.
 */
using System;
using System.Runtime.Serialization;

namespace Gips.Start
{
    /// <summary>
    /// Custom exception type for adding custom member
    /// </summary>
    [Serializable]
    public class GipsStartException : Exception
    {
        public GipsStartException(string strMessage)
            : base(strMessage)
        { }

        public GipsStartException()
        { }

        protected GipsStartException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
