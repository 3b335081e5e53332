namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// One entry of the water balance as recorded for a module.
    /// </summary>
    public interface IBalanceEntry
    {
        /// <summary>
        /// Module that saved the determined balance value
        /// </summary>
        string ModuleName { get; }

        /// <summary>
        /// Balance type shows if the related balance value has to be written to resultfile
        /// </summary>
        EBalanceType BalanceType { get; }

        /// <summary>
        /// Some additional comment that shows up in the balance entry
        /// </summary>
        string Comment { get; }

        /// <summary>
        /// Value of the balance, e.g. in m³
        /// </summary>
        double Value { get; }
    }
}
