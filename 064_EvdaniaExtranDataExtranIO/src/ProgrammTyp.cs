/*
 * Program type codes, numbered explicitly: Extran 0, Hystem 1, Zebev 2.
 */
namespace Evdania.Extran.Data.ExtranIO
{
    public enum ProgrammTyp
    {
        Extran = 0,
        Hystem = 1,
        Zebev = 2
    }
}
