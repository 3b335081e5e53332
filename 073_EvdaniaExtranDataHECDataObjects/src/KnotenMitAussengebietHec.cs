namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Beschreibt den HEC- Klar- und Mischwasserknoten inkl. Aussengebietszuordnung
    /// </summary>
    public abstract class KnotenMitAussengebietHec : KnotenStrasseHec
    {
    }
}
