/*
 * Replays metafile drawing records onto an IRendering target so that EMF content is reproduced as
 * vector drawing calls. Each overridden Emf* callback takes the pen, brush and clip state held by
 * the base converter and maps it to stroke, fill or font settings on the rendering. It then issues
 * one drawing call, wrapped in a Clipper that pushes the active clip and pops it again. Render
 * stores the string-clipping flag and transform, then hands control to the base Render, which
 * fires the callbacks. Bitmap records have their own branches: on a C1PdfDocument target, a
 * monochrome AND/PAINT bitmap is held back and paired as a mask with the next bitmap of the same
 * size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing.Imaging;
using C1.Pdf;
using System.Drawing.Drawing2D;
using C1.Excel;
using System.ComponentModel;
using C1.Util;
using GrapeCity.Documents.Imaging;

namespace C1.Win.Pdf
{
    /// <summary>
    /// Defines a base metafile converter class.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class MetafileConverter : MetafileConverterBase
    {
        /// <summary>
        /// Target of every stroke, fill, clip and draw call; Clipper reaches it through the
        /// Rendering property.
        /// </summary>
        private IRendering _rendering;
        private float[] _xform;
        /// <summary>
        /// While non-empty, the first StretchDIBits record whose destination intersects this
        /// rectangle is dropped and the rectangle is cleared, so at most one image is skipped per
        /// assignment.
        /// </summary>
        private RectangleF _rcSkipImage;
        /// <summary>
        /// Passed to DrawPath as the close flag for Bezier polylines.
        /// </summary>
        protected bool _closeFigure;
        /// <summary>
        /// Monochrome bitmap held between two StretchDIBits records when the target is a
        /// C1PdfDocument; it is consumed and cleared after the next bitmap is drawn.
        /// </summary>
        private PdfImageDIB _mask;

        /// <summary>
        /// Initializes a new instance of the <see cref="MetafileConverter"/> class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MetafileConverter(IRendering rendering, float xf, float yf)
        {
            // xf and yf go through the overridden setters, so they are stored raw; every later
            // read multiplies them by _pageScale.
            _rendering = rendering;
            XFactor = xf;
            YFactor = yf;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the Rendering for the MetafileConverter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IRendering Rendering
        {
            get { return _rendering; }
            internal set { _rendering = value; }
        }

        /// <summary>
        /// Gets or sets the rectangle of the image to skip.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RectangleF SkipImageRect
        {
            get { return _rcSkipImage; }
            set { _rcSkipImage = value; }
        }
        #endregion //Properties

        #region Public methods
        #region Internal
        internal void Render(Metafile meta, bool clipAllStrings, float[] xform)
        {
            // Defaults to parsing EMF+ records as well as plain EMF.
            Render(meta, clipAllStrings, xform, true);
        }

        internal void Render(Metafile meta, bool clipAllStrings, float[] xform, bool parseEmfPlus)
        {
            // Both fields must be set before the base Render runs, because the record callbacks
            // read them during that call.
            _clipAllStrings = clipAllStrings;
            _xform = xform;
            Render(meta, parseEmfPlus);
        }
        #endregion
        #endregion //Public methods

        #region Protected methods
        protected void SetFont(Font font, Color foreColor)
        {
            // A size factor of 1 keeps the font size unchanged, and the text color travels on the
            // font object because SetFont takes no separate color.
            XLFont xlf = (XLFont)C1PdfDocument.ToFont(font, 1f);
            xlf.Color = foreColor;
            Rendering.SetFont(xlf);
        }

        protected void SetPen(System.Drawing.Pen pen)
        {
            if (pen == null) return;

            // The stroke color is set even for a fully transparent pen; the pattern and thickness
            // are only updated when alpha is above zero, so such a pen keeps the previous ones.
            Rendering.SetStroke(pen.Color);
            if (pen.Color.A > 0)
            {
                // Reading DashPattern throws for solid pens, so an exception resets the stroke
                // to a solid pattern.
                try
                {
                    if (pen.DashPattern != null)
                    {
                        double[] pattern = new double[pen.DashPattern.Length];
                        for (int i = 0; i < pen.DashPattern.Length; i++)
                            pattern[i] = pen.DashPattern[i];

                        Rendering.SetStrokePattern(pattern);
                    }
                }
                catch (Exception) { Rendering.SetStrokePattern(new double[0]); }
                // Pen width is scaled by 1440/1920 = 0.75 and floored at 0.1: a width of 4 gives
                // 3, while 0.1 gives 0.075, which is raised to 0.1.
                double width = Math.Max(0.1, pen.Width * 1440f / 1920f);

                Rendering.SetStrokeThickness(width);
            }
        }

        protected void SetPenOnly(System.Drawing.Pen pen)
        {
            SetPen(pen);
            // A transparent fill makes the following shape call draw only its outline.
            Rendering.SetFill(Color.Transparent);
        }

        protected void SetFill(System.Drawing.Brush brush)
        {
            Rendering.SetFill(C1PdfDocument.ToColor(brush));
        }

        protected void SetFillOnly(System.Drawing.Brush brush)
        {
            Rendering.SetFill(C1PdfDocument.ToColor(brush));
            // A transparent stroke makes the following shape call draw only its interior.
            Rendering.SetStroke(Color.Transparent);
        }

        internal void PushClipPath(PointF[] points)
        {
            // Builds GDI+ path type bytes: 0 (start) for the first point, 1 (line) for middle
            // points, and 1|128 (line that closes the subpath) for the last; a triangle gives {0,
            // 1, 129}.
            byte[] clipTypes = new byte[points.Length];
            double[] xs = new double[points.Length];
            double[] ys = new double[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                xs[i] = points[i].X;
                ys[i] = points[i].Y;
                if (i == points.Length - 1)
                    clipTypes[i] = 1 | 128;
                else if (i > 0)
                    clipTypes[i] = 1;
            }
            Rendering.PushClipPath(xs, ys, clipTypes);
        }

        #endregion //Protected methods

        #region Protected properties
        protected override float XFactor
        {
            // The page scale is applied on each read, so a later change to _pageScale takes effect
            // without resetting the factor; xf 2 with page scale 0.5 reads as 1.
            get { return _xFactor * _pageScale; }
            set { _xFactor = value; }
        }

        protected override float YFactor
        {
            get { return _yFactor * _pageScale; }
            set { _yFactor = value; }
        }
        #endregion //Protected properties

        #region DllImport

        /// <summary>
        /// Selects how StretchDIBits resamples the DIB on the device context it is called with.
        /// </summary>
        [DllImport("GDI32.DLL")]
        public static extern int SetStretchBltMode(IntPtr hdc, int iStretchMode);

        /// <summary>
        /// Copies DIB bits onto a device context, applying the record's raster operation.
        /// </summary>
        [DllImport("GDI32.DLL")]
        public static extern int StretchDIBits(
          IntPtr hdc, int XDest, int YDest, int nDestWidth, int nDestHeight, int XSrc,
          int YSrc, int nSrcWidth, int nSrcHeight, IntPtr lpBits, IntPtr lpBitsInfo,
          uint iUsage, int dwRop);
        #endregion //DllImport

        #region EMF methods
        /// <summary>
        /// Raw factors set by the constructor; callers read them only through XFactor and YFactor,
        /// which add the page scale.
        /// </summary>
        float _xFactor = 1f;
        float _yFactor = 1f;

        protected override void EmfStretchDIBBits(BinaryReader br, IntPtr data,
            RectangleF rcImage, RectangleF rcClip, int dwRop, int offBmiSrc, int cbBmiSrc, int offBitsSrc, 
            int cbBitsSrc)
        {
            // Intersection with the skip rectangle drops this one image and consumes the skip
            // request.
            if (!_rcSkipImage.IsEmpty && _rcSkipImage.IntersectsWith(rcImage))
            {
                _rcSkipImage = RectangleF.Empty;
                return;
            }

            // The reader's stream is cast to MemoryStream, and the record offsets index into this
            // copied buffer.
            byte[] mas = ((MemoryStream)br.BaseStream).ToArray();
            PdfImageDIB pdfImg = new PdfImageDIB(br, mas, offBmiSrc, cbBmiSrc, offBitsSrc, cbBitsSrc);
            // An invalid PdfImageDIB falls back to decoding the bitmap another way instead of
            // embedding the DIB directly.
            if (!pdfImg.IsValid)
            {
                var bi = pdfImg._bmi;
                int width = bi.Width;
                int height = bi.Height;
                // Without mask pairing in this branch, 1-bit AND/PAINT bitmaps are simply dropped.
                if (bi.BitCount == 1)
                {
                    if (dwRop == SRCAND || dwRop == SRCPAINT)
                        return;
                }

                // A 32-bit SRCCOPY bitmap is copied into a 96-dpi GcBitmap, and a clip is pushed
                // only when the clip differs from the image rectangle.
                if (dwRop == SRCCOPY && bi.BitCount == 32)
                {
                    var bm = new GcBitmap(width, height, false, 96f, 96f, false);
                    pdfImg.SetBitmap(bm);
                    var gcImg = SvgRendering.ToImage(bm);
                    if (!rcClip.IsEmpty && rcClip != rcImage)
                    {
                        Rendering.PushClipRect(rcClip.X, rcClip.Y, rcClip.Width, rcClip.Height);
                        Rendering.DrawImage(gcImg, rcImage.X, rcImage.Y, rcImage.Width, rcImage.Height);
                        Rendering.PopClip();
                    }
                    else
                    {
                        Rendering.DrawImage(gcImg, rcImage.X, rcImage.Y, rcImage.Width, rcImage.Height);
                    }
                    return;
                }

                // The offsets are shifted by 8 to address the data pointer; both the header and
                // the bits ranges must fit in the buffer, or the record is ignored rather than
                // read out of bounds.
                if (!IsInRange(offBmiSrc - 8, cbBmiSrc, mas.Length) ||
                    !IsInRange(offBitsSrc - 8, cbBitsSrc, mas.Length))
                    return;

                // GDI paints the DIB at 1:1 onto a bitmap of the header's size using the record's
                // raster operation; the result is then scaled into rcImage.
                Bitmap bmp = new Bitmap(width, height);
                var graph = Graphics.FromImage(bmp);
                try
                {
                    var hdc = graph.GetHdc();
                    SetStretchBltMode(hdc, _stretchBltMode);
                    // Pointers into the record are the data address plus each offset, less the
                    // same 8 used in the range check above.
                    StretchDIBits(hdc, 0, 0, width, height, 0, 0, width, height, (IntPtr)(data.ToInt64() + offBitsSrc - 8), (IntPtr)(data.ToInt64() + offBmiSrc - 8), 0, dwRop);
                    // The device context must be released before the Graphics object is disposed
                    // in the finally block.
                    graph.ReleaseHdc(hdc);
                }
                finally
                {
                    graph?.Dispose();
                }

                Rendering.DrawImage(C1PdfDocument.ToImage(bmp), rcImage.X, rcImage.Y,
                    rcImage.Width, rcImage.Height);
                return;
            }

            // Only a C1PdfDocument target supports mask pairing and embedding the DIB directly.
            var c1pdfDoc = Rendering as C1PdfDocument;
            if (c1pdfDoc != null)
            {
                // The first monochrome AND/PAINT bitmap is kept as a pending mask instead of being
                // drawn.
                if (_mask == null && pdfImg.IsMonochrome)
                {
                    if (dwRop == SRCAND || dwRop == SRCPAINT)
                    {
                        _mask = pdfImg;
                        return;
                    }
                }

                // With no mask pending, AND/PAINT bitmaps that are one pixel wide or high are
                // dropped.
                if (_mask == null)
                {
                    if (pdfImg._bmi.biWidth == 1 || pdfImg._bmi.biHeight == 1)
                    {
                        if (dwRop == SRCAND || dwRop == SRCPAINT)
                            return;
                    }

                }

                // Pairing needs equal sizes. For SRCINVERT or SRCAND the mask is added to the
                // document and attached, with the flag true only for SRCAND; a monochrome SRCPAINT
                // image is replaced by the mask itself.
                if (_mask != null && pdfImg.Size == _mask.Size)
                {
                    if (dwRop == SRCINVERT || dwRop == SRCAND)
                    {
                        _mask.IsMask = true;
                        var imgIdx = c1pdfDoc.AddImage(_mask);
                        pdfImg.SetMask((PdfImageDIB)c1pdfDoc.GetImageByIndex(imgIdx), dwRop == SRCAND);
                    }

                    if (dwRop == SRCPAINT && pdfImg.IsMonochrome)
                        pdfImg = _mask;
                }

                // A negative width or height means the destination is mirrored, so the matching
                // flip flags are set on the image.
                if (rcImage.Height < 0)
                {
                    pdfImg._vertRotate = true;
                }
                if (rcImage.Width < 0)
                {
                    pdfImg._horzRotate = true;
                }

                if (pdfImg.Mask is PdfImageDIB)
                {
                    var mask = (PdfImageDIB)pdfImg.Mask;
                    if (pdfImg._horzRotate || pdfImg._vertRotate)
                    {
                        // The mask gets the image's flip flags on a clone, so the mask instance
                        // already added to the document is left unchanged while staying aligned
                        // with the flipped image.
                        var nmask = mask.Clone();
                        nmask._vertRotate = pdfImg._vertRotate;
                        nmask._horzRotate = pdfImg._horzRotate;
                        pdfImg.Mask = nmask;
                    }
                }

                c1pdfDoc.DrawImage(pdfImg, rcImage, rcClip);

                // The pending mask is cleared after every draw, so it pairs only with the bitmap
                // that directly follows it, even when their sizes differ.
                _mask = null;
                return;
            }

            // Other targets draw the decoded bitmap, clipped only when a clip rectangle is given.
            var bitmap = pdfImg.GetBitmap();
            if (rcClip.IsEmpty)
            {
                EmfDrawImage(rcImage, bitmap, GraphicsUnit.Pixel);
            }
            else
            {
                Rendering.PushClipRect(rcClip.X, rcClip.Y, rcClip.Width, rcClip.Height);
                EmfDrawImage(rcImage, bitmap, GraphicsUnit.Pixel);
                Rendering.PopClip();
            }
        }

        private static bool IsInRange(int offset, int count, int length)
        {
            // The sum is done in long so that int overflow cannot pass the check: offset
            // 2,000,000,000 plus count 500,000,000 would wrap negative as an int.
            return offset >= 0 && count >= 0 && (long)offset + count <= length;
        }

        protected override void EmfFillRectangle(RectangleF rc)
        {
            // Rectangle fills use only the brush, so no outline is stroked.
            using (new Clipper(this))
            {
                SetFillOnly(_brush);
                Rendering.DrawRect(rc.X, rc.Y, rc.Width, rc.Height);
            }
        }

        protected override void EmfDrawLine(PointF pt1, PointF pt2)
        {
            using (new Clipper(this))
            {
                // A line only needs the stroke; the fill state is left as it was.
                SetPen(_pen);
                Rendering.DrawLine(pt1.X, pt1.Y, pt2.X, pt2.Y);
            }
        }

        protected override void EmfDrawRectangle(RectangleF rc)
        {
            using (new Clipper(this))
            {

                // The outline is stroked with the current pen and the interior is filled with the
                // current brush.
                SetPen(_pen);
                SetFill(_brush);
                Rendering.DrawRect(rc.X, rc.Y, rc.Width, rc.Height);
            }
        }

        protected override void EmfDrawEllipse(RectangleF rc)
        {
            using (new Clipper(this))
            {

                SetPen(_pen);
                SetFill(_brush);
                Rendering.DrawEllipse(rc.X, rc.Y, rc.Width, rc.Height);
            }
        }


        protected override void EmfDrawRoundRectangle(RectangleF rc, SizeF corner)
        {
            using (new Clipper(this))
            {

                SetPen(_pen);
                SetFill(_brush);
                Rendering.DrawRoundRect(rc.X, rc.Y, rc.Width, rc.Height, corner.Width, corner.Height);
            }
        }

        protected override void EmfPieArc(RectangleF rc, float startAngle, float sweepAngle,
            bool pie, bool fill)
        {
            // The bounding rectangle becomes a center and radii; rc (10, 20, 100, 50) gives a
            // center of (60, 45) and radii of 50 and 25.
            float semiWidth = rc.Width / 2f;
            float semiHeight = rc.Height / 2f;
            float cx = rc.X + semiWidth;
            float cy = rc.Y + semiHeight;

            using (new Clipper(this))
            {

                SetPen(_pen);
                // A pie gets a brush fill as well as the stroke; an arc is only stroked, and the
                // fill setting is left as it was.
                if (pie)
                {
                    SetFill(_brush);
                    Rendering.DrawPieSegment(cx, cy, semiWidth, semiHeight, startAngle, sweepAngle);
                }
                else
                {
                    Rendering.DrawArc(cx, cy, semiWidth, semiHeight, startAngle, sweepAngle);
                }
            }
        }

        protected override void EmfPieArc(RectangleF rc, PointF ptlStart, PointF ptlEnd,
            bool pie, bool fill)
        {
            float semiWidth = rc.Width / 2f;
            float semiHeight = rc.Height / 2f;
            float cx = rc.X + semiWidth;
            float cy = rc.Y + semiHeight;

            //PDF angles start from 3 o'clock position and proceed counter-clockwise.
            //Thus, sa = 0 if ptlStart is at 3 o'clock of the ellipse
            float k = semiHeight > 0f ? semiHeight / semiWidth : 1;
            // Scaling dx by k = semiHeight / semiWidth maps the ellipse onto a circle before
            // atan2, so radial points give their ellipse angle; on a circle, a point at (cx + r,
            // cy) gives 0.
            float a1 = (float)Math.Atan2(ptlStart.Y - cy, k * (ptlStart.X - cx));
            float a2 = (float)Math.Atan2(ptlEnd.Y - cy, k * (ptlEnd.X - cx));
            // Rounding to 4 decimals keeps tiny float differences from turning an almost-equal
            // pair into a near-360 sweep.
            float sa = (float)Math.Round(a1 * 180f / Math.PI, 4);
            float ea = (float)Math.Round(a2 * 180f / Math.PI, 4);
            // ea is shifted by whole turns to set the sweep sign. Counter-clockwise, sa 90 and ea
            // 0 give ea 360, a sweep of 270; clockwise, sa 0 and ea 90 give ea -270, a sweep of
            // -270.
            if (_clockWiseArcs)
            {
                while (ea > sa)
                    ea -= 360;
            }
            else
            {
                while (ea < sa)
                    ea += 360;
            }
            // Identical start and end points mean a full ellipse, so the sweep is forced to 360
            // instead of 0.
            if (ptlStart.X == ptlEnd.X && ptlStart.Y == ptlEnd.Y) ea = sa + 360;
            EmfPieArc(rc, sa, ea - sa, pie, fill);
        }

        static void SetPoints(PointF[] points, out double[] xs, out double[] ys)
        {
            // Splits the points into parallel coordinate arrays in the form the rendering calls
            // take.
            xs = new double[points.Length];
            ys = new double[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                xs[i] = points[i].X;
                ys[i] = points[i].Y;
            }
        }

        protected override void EmfPolygon(System.Drawing.PointF[] points, bool close)
        {
            double[] xs, ys;
            SetPoints(points, out xs, out ys);
            using (new Clipper(this))
            {
                SetPen(_pen);
                // A closed polygon is stroked and filled; an open one is drawn as a polyline with
                // the fill state left as it was.
                if (close)
                {
                    SetFill(_brush);
                    Rendering.DrawPolygon(xs, ys);
                }
                else
                {
                    Rendering.DrawLines(xs, ys);
                }
            }
        }

        protected override void EmfPolyPolygon(PointF[][] points, bool close)
        {
            using (new Clipper(this))
            {
            int n = points.GetLength(0);
            
            // clipped collects polygons that lie inside another polygon; clippedPolyIdxs records
            // their indexes so they are not drawn with the brush.
            List<PointF[]> clipped = new List<PointF[]>();
            List<int> clippedPolyIdxs = new List<int>();
            for (int i = 0; i < n; i++)
            {
                PointF[] pts = points[i];
                // Each closed polygon is compared with every later one, and whichever lies inside
                // the other becomes a hole.
                if (close)
                {
                    // Clipping/masking algorithm for GDI+ PolyPolygon with PolyPolygonModeAlternate
                    for (int j = i + 1; j < n; j++)
                    {
                        if (clippedPolyIdxs.Contains(j))
                            continue;

                        if (ClipRegion.IsInside(pts, points[j]))
                        {
                            clipped.Add(points[j]);
                            clippedPolyIdxs.Add(j);
                        }
                        else if (ClipRegion.IsInside(points[j], pts))
                        {
                            clipped.Add(pts);
                            clippedPolyIdxs.Add(i);
                        }
                    }

                    // Only polygons not marked as holes are filled with the brush here.
                    if (!clippedPolyIdxs.Contains(i))
                    {
                        SetPen(_pen);
                        SetFill(_brush);
                        double[] xs, ys;
                        SetPoints(pts, out xs, out ys);
                        Rendering.DrawPolygon(xs, ys);
                    }
                }
                else
                {
                    // Open figures are stroked with a transparent fill, each as its own polyline.
                    SetPenOnly(_pen);
                    double[] xs, ys;
                    SetPoints(pts, out xs, out ys);
                    Rendering.DrawLines(xs, ys);
                }
            }

            // Holes are painted afterwards in the background brush color, covering the filled area
            // beneath them to imitate alternate-mode filling.
            for (int i = 0; i < clipped.Count; i++)
            {
                Rendering.SetFill(_bkBrush.Color);
                double[] xs, ys;
                SetPoints(clipped[i], out xs, out ys);
                Rendering.DrawPolygon(xs, ys);
            }
            }
        }

        protected override void EmfPolyBezier(System.Drawing.PointF[] points)
        {
            // Bezier input is one start point plus three points per curve; 7 points make 2 curves,
            // while 5 points are rejected.
            if (points.Length < 4 || points.Length % 3 != 1)
                throw new InvalidOperationException("DrawBeziers requires a vector with 3n+1 points (n>=1).");

            // The first type stays 0 (start), and each following point is marked 3 (Bezier).
            byte[] clipTypes = new byte[points.Length];
            for (int i = 1; i < clipTypes.Length; i++)
                clipTypes[i] = 3;

            using (new Clipper(this))
            {
                SetPenOnly(_pen);
                double[] xs, ys;
                SetPoints(points, out xs, out ys);
                Rendering.DrawPath(xs, ys, clipTypes, _closeFigure);
            }
        }

        protected override void EmfPath(GraphicsPath path, bool close)
        {
            using (new Clipper(this))
            {
                // Closed paths are stroked and then given the brush fill; open paths are stroked
                // only.
                SetPenOnly(_pen);
                if (close)
                    SetFill(_brush);

                PointF[] points = path.PathPoints;
                // The path types are already GDI+ bytes and are passed on to DrawPath unchanged.
                byte[] types = path.PathTypes;

                double[] xs, ys;
                SetPoints(points, out xs, out ys);

                Rendering.DrawPath(xs, ys, types, close);
            }
        }

        protected override void EmfDrawString(string text, Font font, System.Drawing.Brush brush, RectangleF rc,
            StringFormat sf, float widthCoeff)
        {
            using (new Clipper(this))
            {

                SetFont(font, C1PdfDocument.ToColor(brush));
                // RectangleF.IsEmpty is true when the width or height is zero or less; the text is
                // then drawn at the rectangle's origin without a layout box.
                if (rc.IsEmpty)
                {
                    Rendering.DrawString(
                        text,
                        rc.X,
                        rc.Y);
                }
                else
                {
                    // Near alignment leaves Init in place; only Center and Far are mapped.
                    TextAlignType hAlign = TextAlignType.Init;
                    switch (sf.Alignment)
                    {
                        case StringAlignment.Center:
                            hAlign = TextAlignType.Center;
                            break;
                        case StringAlignment.Far:
                            hAlign = TextAlignType.Far;
                            break;
                    }
                    TextAlignType vAlign = TextAlignType.Init;
                    switch (sf.LineAlignment)
                    {
                        case StringAlignment.Center:
                            vAlign = TextAlignType.Center;
                            break;
                        case StringAlignment.Far:
                            vAlign = TextAlignType.Far;
                            break;
                    }
                    Rendering.DrawString(
                        text,
                        rc.X,
                        rc.Y,
                        rc.Width,
                        rc.Height,
                        (byte)hAlign,
                        (byte)vAlign);
                }
            }
        }

        /// <summary>
        /// Pushes the owner's current clip on construction and pops it on Dispose, so each drawing
        /// call is clipped without changing the clip stack for later records.
        /// </summary>
        internal class Clipper : IDisposable
        {
            private IRendering _rendering;

            internal Clipper(MetafileConverter owner)
            {
                // With an empty clip region nothing is pushed, and _rendering stays null so that
                // Dispose pops nothing; this keeps pushes and pops balanced.
                if (owner._clipRegion.IsEmpty)
                    return;

                _rendering = owner.Rendering;

                RectangleF clip = owner._clipRect;
                // A clip rectangle is used when one is set; otherwise the region's outline is
                // pushed as a closed clip path.
                if (clip != RectangleF.Empty)
                {
                    _rendering.PushClipRect(clip.X, clip.Y, clip.Width, clip.Height);
                }
                else
                {
                    owner.PushClipPath(owner._clipRegion.GetPoints());
                }
            }
            void IDisposable.Dispose()
            {
                _rendering?.PopClip();
            }
        }
        #endregion //EMF methods
    }
}
