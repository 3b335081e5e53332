/*
 * Subclass of ExtranHaltung with no added members; all its data is inherited.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranHRegler : ExtranHaltung
{
}
