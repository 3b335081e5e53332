/*
 * Point element adding two heights, Sohlhoehe and Gelaendehoehe, both defaulting to zero.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranSchachtelement : ExtranPunktElement
{
    public double Sohlhoehe { get; set; }
    public double Gelaendehoehe { get; set; }
}
