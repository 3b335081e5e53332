using System.Runtime.InteropServices;

namespace Evdania.Acad
{
    /// <summary>
    /// Win32 RECT, as GetClientRect fills it: edges in pixels.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// Win32 POINT, as ClientToScreen converts it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }
}
