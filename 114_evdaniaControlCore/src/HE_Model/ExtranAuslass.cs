/*
 * Declares a subclass of ExtranSchachtelement that adds no members of its own.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranAuslass : ExtranSchachtelement
{
}
