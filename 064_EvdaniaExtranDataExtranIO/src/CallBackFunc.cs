/*
 * Declares three callback signatures sharing an int first argument and int result, differing only
 * in the second parameter's type.
 */
using System;

namespace Evdania.Extran.Data.ExtranIO
{
    public delegate int CallBackSimInt(int kennung, int param);
    public delegate int CallBackSimDouble(int kennung, double param);
    public delegate int CallBackSimChar(int kennung, String param);
}
