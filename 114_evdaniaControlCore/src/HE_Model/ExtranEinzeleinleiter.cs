/*
 * A point element with coordinates only; it adds nothing to ExtranPunktElement.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranEinzeleinleiter : ExtranPunktElement
{
}
