/*
 * Transport element whose only addition is the integer Pumpentyp code.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranPumpe : ExtranTransportelement
{
    public int Pumpentyp { get; set; }
}
