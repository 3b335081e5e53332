/*
 * Read-only error report: ErrorLevel severity, numeric code and message text.
 */
namespace Evdania.Extran.Simulation
{
    public interface IErrorDTO
    {
        ErrorLevel Level { get; }
        long Number { get; }
        string Message { get; }
    }
}
