namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Dreieck and Trapez also exist in EProfiltyp with other values; don't cast between them.
    /// </summary>
    public enum EWehr
    {
        Querwehr = 0,
        Seitenwehr = 1,
        Dreieck = 2,
        Trapez = 3,
        /// <summary> Weitere Wehrarten: Wehr mit Aufsatzplatte und Schütz. </summary>
        APWEHR = 4,
        Schuetz = 5,
    }
}
