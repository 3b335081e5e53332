/*
 * Pairs a Stoff with a Konzentration and a Zeitmuster, which is given as a string rather than an
 * IZeitmuster.
 */
namespace Evdania.Extran.Simulation
{
    public interface IStoffElement
    {
        string Stoff { get; set; }
        double Konzentration { get; set; }
        string Zeitmuster { get; set; }
    }
}
