/*
 * Converts a System.Numerics Matrix3x2 into the C1 interop matrix, and a nullable matrix into a
 * nullable C1 matrix that stays null when the input is null.
 */
using System.Runtime.CompilerServices;
using System.Numerics;

// ReSharper disable once CheckNamespace
internal static class Matrix3x2Extensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static C1.Interop.Matrix ToMatrix(this Matrix3x2 matrix)
    {
        // Elements are passed row by row: M11, M12, M21, M22, then the translation row M31, M32.
        return new C1.Interop.Matrix(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.M31, matrix.M32);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static C1.Interop.Matrix? ToNullableMatrix(this Matrix3x2? matrix)
    {
        if (matrix == null) return null;
        return ToMatrix(matrix.Value);
    }
}
