/*
 * Wraps a native link by id; everything else comes from LinkDTO.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class DrosselDTO : LinkDTO, IDrosselDTO
    {
        public DrosselDTO(int id_)
        {
            id = id_;
        }
    }
}
