/*
 * Converts geometry values from the PDF text-map and drawing library types into the C1 interop
 * types: hit-test results become caret coordinates, arc segments become native canvas arcs, and
 * Matrix3x2 becomes the interop matrix. The PointF, SizeF, RectangleF and Color helpers return
 * their argument unchanged. As a result, calls such as Point.ToPointF() in this file reduce to
 * passing the value through when the source already exposes a System.Drawing type.
 * AggressiveInlining asks the JIT to remove even that call.
 */
using C1.Drawing;
using C1.Interop;
using GrapeCity.Documents.Color;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Pdf;
using GrapeCity.Documents.Pdf.TextMap;
using System.Drawing;
using System.Numerics;
using NativeCanvasArcSegment = C1.Document.Util.ArcSegment;
using NativeColor = System.Drawing.Color;
using NativeMatrix = C1.Interop.Matrix;

internal static class HitTestExtensions
{
    public static C1.Document.C1CaretCoords ToCaretCoords(this GrapeCity.Documents.Pdf.TextMap.HitTestInfo hitTestInfo)
    {
        // A trailing caret position takes the C and D corners of the hit bounds, and a leading one
        // takes the B and A corners. The order of the two points passed to the caret constructor
        // also differs between the two cases.
        if (hitTestInfo.Pos.IsTrailing)
            return new C1.Document.C1CaretCoords(hitTestInfo.Bounds.C.ToPointF(), hitTestInfo.Bounds.D.ToPointF());
        else
            return new C1.Document.C1CaretCoords(hitTestInfo.Bounds.B.ToPointF(), hitTestInfo.Bounds.A.ToPointF());
    }
}

internal static class ArcSegmentExtensions
{
    public static NativeCanvasArcSegment ToC1ArcSegment(this GrapeCity.Documents.Drawing.ArcSegment arcSegment)
    {
        // Copies all five arc properties one to one, and only Point and Size go through conversion
        // helpers.
        return new NativeCanvasArcSegment
        {
            ArcSize = arcSegment.ArcSize,
            Point = arcSegment.Point.ToPointF(),
            RotationAngle = arcSegment.RotationAngle,
            Size = arcSegment.Size.ToSizeF(),
            SweepDirection = arcSegment.SweepDirection,
        };
    }
}

internal static class PointFExtensions
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.PointF ToPointF(this System.Drawing.PointF point) => point;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.PointF? ToNullablePointF(this System.Drawing.PointF? point) => point;
}

internal static class SizeFExtensions
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.SizeF ToSizeF(this System.Drawing.SizeF size) => size;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.SizeF? ToNullableSizeF(this System.Drawing.SizeF? size) => size;
}

internal static class RectangleFExtensions
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.RectangleF ToRectangleF(this System.Drawing.RectangleF rect) => rect;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.RectangleF? ToNullableRectangleF(this System.Drawing.RectangleF? rect) => rect;
}

internal static class ColorExtensions
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.Color ToColor(System.Drawing.Color color) => color;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.Color ToColorValue(this System.Drawing.Color color) => color;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static System.Drawing.Color? ToNullableColor(this System.Drawing.Color? color) => color;
}

internal static class Matrix3x2Extensions
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static NativeMatrix ToC1Matrix(this System.Numerics.Matrix3x2 matrix) => new NativeMatrix(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.M31, matrix.M32);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static NativeMatrix? ToNullableC1Matrix(this System.Numerics.Matrix3x2? matrix) => matrix.HasValue ? matrix.Value.ToC1Matrix() : default(NativeMatrix?);
}
