/*
 * Transport element adding only an integer Schiebertyp code.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranSchieber : ExtranTransportelement
{
    public int Schiebertyp { get; set; }
}
