/*
 * Adds X and Y coordinates to ExtranElement for elements placed at one point.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranPunktElement : ExtranElement
{
    public double XKoordinate { get; set; }
    public double YKoordinate { get; set; }
}
