/*
 * Subclass of KosimElement with no added members, kept in SchachtListe.
 */
namespace evdania.Control.Core.Kosim_Model;

public class SchachtKosim : KosimElement
{
}
