namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// Services the coupling engine offers to modules: the shared table and balance recording.
    /// </summary>
    public interface ICouplingEngine
    {
        /// <summary>
        /// Returns the exchange table
        /// </summary>
        IExchangeTable ExchangeTable { get; }

        /// <summary>
        /// Registers a value as input that is not changing until end of simulation.
        /// This entry is written to the balance with balance type RUSBAL_INITIAL
        /// </summary>
        /// <param name="name">Name of the entry</param>
        /// <param name="comment">Some additional comment</param>
        /// <param name="type">Type of the entry for saving this entry to the resultfile</param>
        /// <param name="value">Booking value, e.g in m³</param>
        void AnnounceBalanceEntry(string name, string comment, EBalanceType type, double value);

    }
}
