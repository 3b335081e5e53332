/*
 * Pass-through helpers that return a RectangleF or nullable RectangleF unchanged, giving
 * conversion code a uniform call; inlining lets the JIT remove it.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

internal static class RectangleFExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.RectangleF Identity(this System.Drawing.RectangleF value)
    {
        return value;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.RectangleF? NullableIdentity(this System.Drawing.RectangleF? value)
    {
        return value;
    }
}
