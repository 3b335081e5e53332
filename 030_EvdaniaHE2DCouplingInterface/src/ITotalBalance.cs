using System.Collections.Generic;

namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// The whole balance of a run, enumerable entry by entry.
    /// </summary>
    public interface ITotalBalance : IEnumerable<IBalanceEntry>
    {
        /// <summary>
        /// Resets the complete balance. This should be done when initializing the module
        /// </summary>
        void ResetAll();

        /// <summary>
        /// Registers a new balance entry
        /// </summary>
        /// <param name="type">Balance type shows if the related balance value has to be written to resultfile. It is also used as an identifier.</param>
        /// <param name="value">Value of the balance, e.g. in m³</param>
        void RegisterEntry(string name, string comment, EBalanceType type, double value);
    }
}
