/*
 * Subclass of ExtranSchachtelement with no added members; it differs only by type.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranSpeicherschacht : ExtranSchachtelement
{
}
