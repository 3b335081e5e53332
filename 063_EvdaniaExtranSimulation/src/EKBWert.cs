namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Prandtl_Colebrook is zero and is therefore the value of an unset field.
    /// </summary>
    public enum EKBWert
    {
        Prandtl_Colebrook,
        Manning_Strickler,
        // Names 084 uses (Extran net file, ISYBAU and HE6 imports)
        Prandtl_Colebrock_Standard = Prandtl_Colebrook, Prandtlkolebrook = Prandtl_Colebrook,
        ManningStrickler = Manning_Strickler, Kst = Manning_Strickler,
        /// <summary>Ansatz und Beiwert bleiben wie vorhanden (Extran-Netzdatei).</summary>
        vorh = 2
    }
}
