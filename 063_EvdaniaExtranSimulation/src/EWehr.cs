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
        Rechteckwehr = Querwehr, Trapezwehr = Trapez,
        // Names 084 uses (SWMM weir kinds, Extran net file and HE6 weir kinds)
        Queranstroemung = Querwehr, Transverse = Querwehr, Leistenueberfall = Querwehr, QRechteckfoermig = Querwehr,
        Seitenanstroemung = Seitenwehr, Seitenueberfall = Seitenwehr, SeitlicherLeistenueberfall = Seitenwehr,
        Dreieckswehr = Dreieck, VnotchTriangel = Dreieck,
        TrapezoidalPlanum = Trapez, QTrapezfoermig = Trapez,
        // Names the ISYBAU XML import and export (054) use
        Wehr = Querwehr, Ueberlauf = Seitenwehr
    }
}
