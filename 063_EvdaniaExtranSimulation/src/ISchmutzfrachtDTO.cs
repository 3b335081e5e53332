/*
 * Exposes ten get-only double totals for one Schmutzfracht: inflow and outflow masses,
 * Anfangsmasse, Restmasse, Ueberstaumasse, retained and reacted amounts, and a Massenfehler.
 * Callers can read them but cannot change them.
 */
namespace Evdania.Extran.Simulation
{
    public interface ISchmutzfrachtDTO : INetzobjektDTO
    {
        double Trockenwetterzuflussmasse { get; }
        double ExterneZuflussmasse { get; }
        double Oberflaechenabflussmasse { get; }
        double Gesamtabflussmasse { get; }
        double Restmasse { get; }
        double Anfangsmasse { get; }
        double Massenfehler { get; }
        double Ueberstaumasse { get; }
        double FrachtZurueckgehalten { get; }
        double Reagiert { get; }
    }
}
