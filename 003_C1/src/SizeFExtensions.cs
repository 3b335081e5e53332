/*
 * Pass-through helpers that return a SizeF or nullable SizeF unchanged, so conversions can call
 * Identity before casting; inlining lets the JIT remove the call.
 */
using System.Drawing;
using System.Numerics;
using System.Runtime.CompilerServices;

internal static class SizeFExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.SizeF Identity(this System.Drawing.SizeF value)
    {
        return value;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.SizeF? NullableIdentity(this System.Drawing.SizeF? value)
    {
        return value;
    }
}
