using System.Security.Cryptography;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using System.Security.Policy;

namespace Evdania.HE2D.ExtranCouplingModule
{
    /// <summary>
    /// Represents struct for storing the coupling times
    /// </summary>
    internal struct ExchangeTimes
    {
        /// <summary>
        /// Interval between data exchanges of the sewer-network and surface-flow models; the time
        /// step is stored in dt_integrate.
        /// </summary>
        public double dt_exchange;
        public double dt_integrate;
        /// <summary>
        /// Starts at the struct default of zero.
        /// </summary>
        public double t_exchangeTm1; // time of the last exchange
    }
}
