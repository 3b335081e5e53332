/*
 * Subclass of BauwerkKosim adding nothing; KosimModel keeps these in RegenrueckhaltebeckenListe.
 */
namespace evdania.Control.Core.Kosim_Model;

public class RegenrueckhaltebeckenKosim : BauwerkKosim
{
}
