/*
 * Transport element carrying one extra integer code, GSTyp, which defaults to zero.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranGrundSeitenAuslass : ExtranTransportelement
{
    public int GSTyp { get; set; }
}
