namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// Indicates which kind of balance entry is referring to. This is also used when writing to results file
    /// </summary>
    public enum EBalanceType
    {
        /// <summary>
        /// Indicates that the value was stored before the simulation has started and the value is valid for the whole simulation time.
        /// </summary>
        RUSBAL_INITIAL,
        /// <summary>
        /// Indicates that the value is an input value that is persistent until simulation end.
        /// </summary>
        RUSBAL_IN,
        /// <summary>
        /// Indicates the value left the model and is not available anymore.
        /// </summary>
        RUSBAL_OUT,
        /// <summary>
        /// Indicates that the value $STORE has to be written and is valid at the end of the simulation $TIME.
        /// </summary>
        RUSBAL_STORE,

        /// <summary>
        /// Not described by any shown member; no entry is documented as using it.
        /// </summary>
        RUSBAL_UNKNOWN,
    }
}
