namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// Kind of location where modules exchange water.
    /// </summary>
    public enum EExchangeNodeType
    {
        Manhole,
        Outlet,
        Inlet,

        /// <summary>
        /// Further name of Inlet, as the surface module (135) reads it from its native part.
        /// </summary>
    }
}
