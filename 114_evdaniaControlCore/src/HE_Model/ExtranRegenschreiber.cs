/*
 * Carries its own X and Y coordinates directly rather than through ExtranPunktElement.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranRegenschreiber : ExtranElement
{
    public double XKoordinate { get; set; }
    public double YKoordinate { get; set; }
}
