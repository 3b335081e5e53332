/*
 * Result codes: 1 means ok, 0 id not found, negatives failures.
 */
namespace Evdania.Extran.Data.ExtranIO
{
    public enum NSFehlerWert
    {
        ok = 1,
        idNotFound = 0,
        failed = -1,
        wrongorder = -2,
        aftersim = -3
    }
}
