/*
 * Subclass of BauwerkKosim adding nothing; KosimModel keeps these in KlaeranlageListe.
 */
namespace evdania.Control.Core.Kosim_Model;

public class KlaeranlageKosim : BauwerkKosim
{
}
