namespace Evdania.Gips
{
    /// <summary>
    /// Values mirror the host's command result codes and are compared numerically, so they must not
    /// be renumbered.
    /// </summary>
    internal enum AcadStatusType
    {
        /// <summary>
        /// Waiting for user input.
        /// </summary>
        StatusPrompting = -1,
        /// <summary>
        /// Command completed normally.
        /// </summary>
        StatusRTNORM = 5100,
        /// <summary>
        /// An input error occurred.
        /// </summary>
        StatusRTERROR = -5001,
        /// <summary>
        /// An input was canceled.
        /// </summary>
        StatusRTCAN = -5002,
        /// <summary>
        /// The application had no input to process.
        /// </summary>
        StatusRTNONE = 5000,
        /// <summary>
        /// An input was rejected.
        /// </summary>
        StatusRTREJ = -5003,
        /// <summary>
        /// A keyword was entered.
        /// </summary>
        StatusRTKWORD = -5005,
        /// <summary>
        /// Modeless command completed normally.
        /// </summary>
        StatusMODELESS = 5027,

    }
}
