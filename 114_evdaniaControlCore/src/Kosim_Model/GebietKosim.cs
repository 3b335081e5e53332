/*
 * Defines GebietKosim, a KosimElement subclass adding only an empty parameterless constructor.
 */
namespace evdania.Control.Core.Kosim_Model
{
    public class GebietKosim : KosimElement
    {
        public GebietKosim()
        {
        }
    }
}
