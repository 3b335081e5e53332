/*
 * Subclass of KosimElement with no added members.
 */
namespace evdania.Control.Core.Kosim_Model;

public class EinzeleinleiterKosim : KosimElement
{
}
