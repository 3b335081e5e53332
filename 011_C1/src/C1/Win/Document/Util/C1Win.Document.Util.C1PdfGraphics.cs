/*
 * Routes PDF drawing through a C1.Win.Pdf.C1PdfDocument for cases the base graphics handles
 * differently. Images of type C1Image are decoded with System.Drawing and drawn directly into the
 * PDF. Path and rectangle clip regions become point arrays, are mapped through the current Matrix,
 * and are sent to the PDF's ClipPath. RTF drawing is passed on to RtfDrawHelper.
 */
using System;

#pragma warning disable 1591

namespace C1.Win.Document.Util
{
    /// <summary>
    /// Implements operations to draw shapes, text, and images on a PDF document.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class C1PdfGraphics : C1.Document.Util.C1PdfGraphics
    {
        /// <summary>
        /// The same document passed to the base constructor, kept with its concrete type so the
        /// System.Drawing-based DrawImage and ClipPath overloads can be called.
        /// </summary>
        private C1.Win.Pdf.C1PdfDocument m_pdf;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1PdfGraphics"/> class for the specified PDF document.
        /// </summary>
        /// <param name="pdf">The PDF document.</param>
        [CLSCompliant(false)]
        public C1PdfGraphics(C1.Win.Pdf.C1PdfDocument pdf) : base(pdf)
        {
            m_pdf = pdf;
        }

        /// <summary>
        /// Only C1Image instances take the direct path; any other INativeImage is drawn by the base
        /// class.
        /// </summary>
        protected override void InternalDrawImage(C1.Document.Util.INativeImage image, Interop.Rect dstRect)
        {
            var img = image as C1Image;
            if (img != null)
            {
                // The PDF draw is bracketed by BeginTransform/EndTransform so the current
                // transform applies to the image placed at dstRect.
                BeginTransform();
                // The decoded System.Drawing.Image is disposed as soon as the PDF draw call
                // returns.
                using (var sysImg = System.Drawing.Image.FromStream(img.Data))
                {
                    m_pdf.DrawImage(sysImg, dstRect.ToRectangleF());
                }
                EndTransform();
            }
            else
                base.InternalDrawImage(image, dstRect);
        }

        /// <summary>
        /// Clip regions that are neither PathClipRegion nor RectClipRegion fall through both
        /// branches and set no clip.
        /// </summary>
        protected override void InternalSetClip(C1.Document.Util.IClipRegion clipRegion)
        {
            if (clipRegion is C1.Document.Util.C1PdfGraphics.PathClipRegion)
            {
                var region = ((C1.Document.Util.C1PdfGraphics.PathClipRegion)clipRegion).Path;

                // Copies the path points into System.Drawing.PointF, since that is the point type
                // ClipPath accepts.
                var src = new System.Drawing.PointF[region.Points.Length];
                for (int i = 0; i < src.Length; i++)
                {
                    var ptf = region.Points[i];
                    src[i] = new System.Drawing.PointF(ptf.X, ptf.Y);
                }

                // The transform is skipped for the identity matrix, which would leave the points
                // unchanged anyway.
                if (Matrix != System.Numerics.Matrix3x2.Identity)
                {
                    // Matrix3x2 elements map to the GDI+ matrix order m11, m12, m21, m22, dx, dy,
                    // so M31/M32 supply the translation.
                    using (var m = new System.Drawing.Drawing2D.Matrix(Matrix.M11, Matrix.M12, Matrix.M21, Matrix.M22, Matrix.M31, Matrix.M32))
                        m.TransformPoints(src);
                }

                m_pdf.ClipPath(src, region.Types);
            }
            else if (clipRegion is C1.Document.Util.C1PdfGraphics.RectClipRegion)
            {
                var rect = ((C1.Document.Util.C1PdfGraphics.RectClipRegion)clipRegion).Bounds;
                // One path-type entry per point in the array below.
                var types = new byte[] { 0x00, 0x01, 0x01, 0x01, 0x81 };
                // Five points trace the rectangle clockwise from the top-left corner and back to
                // it, so the last point closes the outline.
                var points = new System.Drawing.PointF[]
                {
                    rect.TopLeft.ToPointF(),
                    rect.TopRight.ToPointF(),
                    rect.BottomRight.ToPointF(),
                    rect.BottomLeft.ToPointF(),
                    rect.TopLeft.ToPointF()
                };

                if (Matrix != System.Numerics.Matrix3x2.Identity)
                {
                    using (var m = new System.Drawing.Drawing2D.Matrix(Matrix.M11, Matrix.M12, Matrix.M21, Matrix.M22, Matrix.M31, Matrix.M32))
                        m.TransformPoints(points);
                }

                m_pdf.ClipPath(points, types);
            }
        }

        /// <summary>
        /// Returns a new C1Image built from a C1Image argument; any other image kind is handled by
        /// the base class.
        /// </summary>
        [CLSCompliant(false)]
        protected override C1.Document.Util.INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image)
        {
            var img = image as C1Image;
            if (img != null)
            {
                return new C1Image(img);
            }
            return base.InternalCreateImage(image);
        }

        /// <summary>
        /// measurementGraphics must be a System.Drawing.Graphics or null; any other type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, Interop.Rect bounds, bool detectUrls, System.Drawing.Color backColor)
        {
            RtfDrawHelper.DrawRtfImage(this, (System.Drawing.Graphics)measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, backColor);
        }
    }
}
