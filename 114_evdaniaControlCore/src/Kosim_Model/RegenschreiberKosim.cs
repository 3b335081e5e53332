/*
 * Subclass of KosimElement with no added members, kept in RegenschreiberListe.
 */
namespace evdania.Control.Core.Kosim_Model;

public class RegenschreiberKosim : KosimElement
{
}
