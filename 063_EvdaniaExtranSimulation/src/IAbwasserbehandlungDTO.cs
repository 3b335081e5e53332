/*
 * Adds a read-only retained load to the common network-object DTO members.
 */
namespace Evdania.Extran.Simulation
{
    public interface IAbwasserbehandlungDTO: INetzobjektDTO
    {
        double FrachtZurueckgehalten { get;}
    }
}
