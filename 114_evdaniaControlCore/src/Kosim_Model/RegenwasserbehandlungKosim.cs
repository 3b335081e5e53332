/*
 * Subclass of BauwerkKosim adding nothing; KosimModel keeps these in RegenwasserbehandlungListe.
 */
namespace evdania.Control.Core.Kosim_Model;

public class RegenwasserbehandlungKosim : BauwerkKosim
{
}
