/*
 * Named IRegel record that holds a double Prioritaet and its string Inhalt.
 */
namespace Evdania.Extran.Simulation
{
    public interface IRegel
    {
        string Name { get; set; }
        double Prioritaet { get; set; }
        string Inhalt { get; set; }
    }
}
