/*
 * Four severity levels, Fatal down to Info, reported through IErrorDTO.Level.
 */
namespace Evdania.Extran.Simulation
{
    public enum ErrorLevel
    {
        Fatal,
        Fehler,
        Warnung,
        Info
    }
}
