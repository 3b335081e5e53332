/*
 * Schachtelement subclass adding Deckelhoehe alongside the inherited Sohlhoehe and Gelaendehoehe.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranSchacht : ExtranSchachtelement
{
    public double Deckelhoehe { get; set; }
}
