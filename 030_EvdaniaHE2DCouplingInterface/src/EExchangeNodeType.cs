namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// Kind of location where modules exchange water.
    /// </summary>
    public enum EExchangeNodeType
    {
        Manhole,
        Outlet,
        Inlet
    }
}
