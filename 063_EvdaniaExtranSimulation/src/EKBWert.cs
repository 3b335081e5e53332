namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Prandtl_Colebrook is zero and is therefore the value of an unset field.
    /// </summary>
    public enum EKBWert
    {
        Prandtl_Colebrook,
        Manning_Strickler,
        /// <summary>Ansatz und Beiwert bleiben wie vorhanden (Extran-Netzdatei).</summary>
        vorh = 2
    }
}
