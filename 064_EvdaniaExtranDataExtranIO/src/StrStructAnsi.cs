/*
 * Native interop layout: inline 255-byte ANSI buffer (up to 254 characters), then an int.
 */
using System.Runtime.InteropServices;

namespace Evdania.Extran.Data.ExtranIO
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct StrStructAnsi
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=255)]
        public string buffer;
        public int size;
    }
}
