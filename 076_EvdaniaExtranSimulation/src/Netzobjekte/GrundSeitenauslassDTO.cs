/*
 * Wraps a native link by id; everything else comes from LinkDTO.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class GrundSeitenauslassDTO : LinkDTO, IGrundSeitenauslassDTO
    {
        public GrundSeitenauslassDTO(int id_)
        {
            id = id_;
        }
    }
}
