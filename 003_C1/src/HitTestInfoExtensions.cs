/*
 * Turns a text hit-test result into C1 caret coordinates by taking one edge of the hit bounds,
 * chosen by whether the position is trailing.
 */
using GrapeCity.Documents.Pdf.TextMap;
// ReSharper disable once CheckNamespace
internal static class HitTestInfoExtensions
{
    public static C1.Document.C1CaretCoords ToCaretCoords(this HitTestInfo hitTestInfo)
    {
        // A trailing position uses corners C then D; any other position uses B then A, in that
        // argument order.
        if (hitTestInfo.Pos.IsTrailing)
        {
            return new C1.Document.C1CaretCoords((C1.Interop.Point)hitTestInfo.Bounds.C.Identity(), (C1.Interop.Point)hitTestInfo.Bounds.D.Identity());
        }
        return new C1.Document.C1CaretCoords((C1.Interop.Point)hitTestInfo.Bounds.B.Identity(), (C1.Interop.Point)hitTestInfo.Bounds.A.Identity());
    }
}
