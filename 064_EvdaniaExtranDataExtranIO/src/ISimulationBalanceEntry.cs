/*
 * A simulation balance item: display name, unit and numeric value.
 */
namespace Evdania.Extran.Data.ExtranIO
{
    public interface ISimulationBalanceEntry
    {
        string DisplayName { get; }

        string Unit { get; }

        double Value { get; }
    }
}
