namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// No member has value 0, so a default-initialized field holds an unnamed value.
    /// </summary>
    public enum EGrundSeitenauslass
    {
        /// <summary>
        /// Seitenauslass
        /// </summary>
        Seitenauslass = 1,
        /// <summary>
        /// Grundauslass
        /// </summary>
        Grundauslass = 2,
        // Names the ISYBAU XML import and export (054) use
        Strang = 3, GrundauslassLamellenschieber = 4
    }
}
