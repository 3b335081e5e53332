/*
 * Ways a Drosselabfluss value is given, numbered explicitly 0 to 3.
 */
namespace Evdania.Extran.Data.ExtranIO
{
    public enum TypDrosselabfluss
    {
        LiterProSekunde = 0,
        LiterProSekundeHa = 1,
        gesteuertDurch = 2,
        CSBZulaufkonzentration = 3
    }
}
