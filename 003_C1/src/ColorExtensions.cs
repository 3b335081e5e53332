/*
 * Pass-through helpers that return a System.Drawing.Color or nullable Color unchanged, giving
 * conversion code a uniform method to call; the inlining hint lets the JIT drop the call entirely.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

internal static class ColorExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.Color Identity(System.Drawing.Color value)
    {
        return value;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.Color ColorIdentity(this System.Drawing.Color value)
    {
        return value;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.Color? NullableColorIdentity(this System.Drawing.Color? value)
    {
        return value;
    }
}
