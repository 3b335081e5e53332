/*
 * Has one value, undefiniert, which is 0 and so the default.
 */
namespace Evdania.Extran.Data.ExtranIO
{
    public enum TypMaxUeberlauf
    {
        undefiniert = 0
    }

}
