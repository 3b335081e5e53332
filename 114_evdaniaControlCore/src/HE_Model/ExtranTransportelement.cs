/*
 * Joins two ExtranSchachtelement ends, Oben and Unten, both by name string and by object
 * reference, and adds start and end coordinates. Nothing here keeps the names and the references
 * in step.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranTransportelement : ExtranElement
{
    public string SchachtObenName { get; set; }
    public string SchachtUntenName { get; set; }

    public ExtranSchachtelement SchachtOben { get; set; }


    public ExtranSchachtelement SchachtUnten { get; set; }


    public double XKoordinateStart { get; set; }

    public double YKoordinateStart { get; set; }

    public double XKoordinateEnde { get; set; }

    public double YKoordinateEnde { get; set; }
}
