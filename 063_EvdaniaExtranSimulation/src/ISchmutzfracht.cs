/*
 * Named Schmutzfracht record with an Abklingfaktor, a Grundwasserkonzentration and a
 * Trockenwetterkonzentration.
 */
namespace Evdania.Extran.Simulation
{
    public interface ISchmutzfracht
    {
        string Name { get; set; }
        double Abklingfaktor { get; set; }
        double Grundwasserkonzentration { get; set; }
        double Trockenwetterkonzentration { get; set; }
    }
}
