/*
 * Transport element adding only an integer Wehrtyp code, which defaults to zero.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranWehr : ExtranTransportelement
{
    public int Wehrtyp { get; set; }
}
