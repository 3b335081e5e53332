using System;

namespace Evdania.HE2D.RisoSurfModuleSharp
{
    /// <summary>
    /// Exceptions from core engine.
    /// </summary>
    public class RisoSurfCoreException : Exception
    {
        /// <summary>
        /// Construct with a message.
        /// </summary>
        public RisoSurfCoreException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
