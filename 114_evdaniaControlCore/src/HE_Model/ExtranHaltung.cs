/*
 * Transport element adding an integer Profiltyp and a double Aenderungsmass, both defaulting to
 * zero.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranHaltung : ExtranTransportelement
{
    public int Profiltyp { get; set; }
    public double Aenderungsmass { get; set; }
}
