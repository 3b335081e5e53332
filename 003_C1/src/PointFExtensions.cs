/*
 * Pass-through helpers that return a PointF or nullable PointF unchanged, so conversion code can
 * call Identity before every cast; inlining removes the call.
 */
using System.Runtime.CompilerServices;

internal static class PointFExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.PointF Identity(this System.Drawing.PointF value)
    {
        return value;
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.PointF? NullableIdentity(this System.Drawing.PointF? value)
    {
        return value;
    }
}
