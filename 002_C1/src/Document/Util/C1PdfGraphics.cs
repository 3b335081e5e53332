/*
 * Turns document drawing calls into output on a C1PdfDocument: fill, stroke, image, clip, link and
 * bookmark requests from the C1ExportGraphics base are forwarded to the PDF object, and most
 * drawing calls sit inside a BeginTransform/EndTransform pair so the current Matrix applies only
 * while that call draws. Shapes are built in a PdfPath through a PdfPathSink, which stores each
 * point with a type byte and turns elliptical arcs into cubic Bézier pieces. Clip regions only
 * hold a path or rectangle; their points are transformed here before ClipPath, and
 * InternalRemoveClip ends a clip with ClipStop. Images are wrapped in GcImageWrapper and cached by
 * source object until Dispose releases them.
 */
using C1.Document;
using C1.Interop;
using C1.Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using C1.Util;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Imaging;
using System.Linq;
using System.Numerics;
using Point = C1.Interop.Point;
using Size = C1.Interop.Size;

namespace C1.Document.Util
{
    /// <summary>
    /// Every drawing call writes into m_pdf, which also holds the active transform, so the
    /// Begin/EndTransform pair inside each drawing method is what limits Matrix to that one call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1PdfGraphics : C1ExportGraphics
    {
        #region ** fields
        private const double k = 0.0174532925199433d;
        private const double l = 6.28318530717959d;
        [CLSCompliant(false)]
        protected internal C1PdfDocument m_pdf;
        /// <summary>
        /// Keyed by the source image object, so drawing the same image again returns the same
        /// wrapper; entries are kept until Dispose.
        /// </summary>
        private Dictionary<object, INativeImage> m_cachedImages;

        #endregion

        #region ** initialize and disposing
        [CLSCompliant(false)]
        public C1PdfGraphics(C1PdfDocument pdf) : base(null)
        {
            this.m_cachedImages = new Dictionary<object, INativeImage>();
            this.m_pdf = pdf;
            // This layout and each one from CreateTextLayout write into the same PDF document as
            // the graphics object.
            this.m_TextLayout = new PdfTextLayout(this.m_pdf);
        }

        /// <summary>
        /// Copies the pattern without its leading zero entries: {0, 0, 3, 2} becomes {3, 2}, while
        /// a zero after the first non-zero entry is kept, so {3, 0, 2} stays as it is; null stays
        /// null.
        /// </summary>
        private static float[] ConvertDashPattern(float[] pattern)
        {
            if (pattern == null)
                return null;

            List<float> ptrn = new List<float>();
            for (int i = 0; i < pattern.Length; i++)
            {
                // Only zeros seen before any value has been added are skipped.
                if (ptrn.Count == 0 && pattern[i] == 0)
                    continue;
                ptrn.Add((float)pattern[i]);
            }
            return ptrn.ToArray();
        }

        /// <summary>
        /// Maps the named dash styles one to one; any other value, such as DashStyle.None, throws
        /// NotSupportedException. A PenStyle built from a non-empty pattern has None but also a
        /// DashPattern, so the drawing methods take their Custom branch and never reach this
        /// method.
        /// </summary>
        private static GrapeCity.Documents.Drawing.DashStyle ConvertDashStyle(DashStyle style)
        {
            switch (style)
            {
                case DashStyle.Dash:
                    return GrapeCity.Documents.Drawing.DashStyle.Dash;
                case DashStyle.DashDot:
                    return GrapeCity.Documents.Drawing.DashStyle.DashDot;
                case DashStyle.DashDotDot:
                    return GrapeCity.Documents.Drawing.DashStyle.DashDotDot;
                case DashStyle.Dot:
                    return GrapeCity.Documents.Drawing.DashStyle.Dot;
                case DashStyle.Solid:
                    return GrapeCity.Documents.Drawing.DashStyle.Solid;
                default:
                    throw new NotSupportedException();
            }
        }

        public override C1TextLayout CreateTextLayout()
        {
            return new PdfTextLayout(m_pdf);
        }

        /// <summary>
        /// The base is disposed first, then every cached wrapper drops its image reference, so a
        /// wrapper still held elsewhere reports size 0 by 0 and draws nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // dispose cached images
                foreach (var item in this.m_cachedImages)
                {
                    // Only GcImageWrapper entries hold an image to release; other INativeImage
                    // values in the cache are left as they are.
                    var img = item.Value as GcImageWrapper;
                    if (img != null)
                    {
                        img.ReleaseImage();
                    }
                }
                this.m_cachedImages.Clear();
            }
        }
        #endregion

        #region ** internal drawing

        /// <summary>
        /// For a C1SolidBrush, fills the path with its points and type bytes, passing true to
        /// FillPath exactly when the path's FillMode is Winding.
        /// </summary>
        protected override void InternalFillPath(C1Brush brush, IPath path)
        {
            BeginTransform();
            if (brush is C1SolidBrush)
            {
                // The cast requires the path to come from CreatePath; any other IPath type throws
                // InvalidCastException.
                var pth = (PdfPath)path;
                m_pdf.FillPath(((C1SolidBrush)brush).Color, pth.Points, pth.Types, pth.FillMode == FillMode.Winding);
            }
            EndTransform();
        }

        /// <summary>
        /// A solid brush maps straight to a PDF ellipse fill; any other brush is drawn as an image
        /// clipped to an ellipse outline.
        /// </summary>
        protected override void InternalFillEllipse(C1Brush brush, Rect bounds)
        {
            BeginTransform();
            if (brush is C1SolidBrush) // solid brush use native PDF ellipse support.
            {
                m_pdf.FillEllipse(((C1SolidBrush)brush).Color, (float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
            }
            else // all other brushes use clip path...
            {
                using (PdfPath path = new PdfPath())
                {
                    using (var sink = path.Open())
                    {
                        // The figure starts at the left middle point of the bounds, and four
                        // quarter arcs join the 0, 90, 180, 270 and 360 degree marks around the
                        // ellipse.
                        sink.BeginFigure(new Point(bounds.Left, bounds.Top + bounds.Height / 2), FigureBegin.Filled);
                        sink.AddArc(EllipsePartShape.GetArcSegment(bounds, 0f, 90f));
                        sink.AddArc(EllipsePartShape.GetArcSegment(bounds, 90f, 180f));
                        sink.AddArc(EllipsePartShape.GetArcSegment(bounds, 180f, 270f));
                        sink.AddArc(EllipsePartShape.GetArcSegment(bounds, 270f, 360f));
                        sink.EndFigure(FigureEnd.Closed);
                        // The clip is set before the brush image is drawn so only the part inside
                        // the ellipse shows.
                        m_pdf.ClipPath(path.Points, path.Types);
                        // ClipStop sits in finally so the clip is ended even if building or
                        // drawing the brush image throws.
                        try
                        {
                            // The brush image is requested at 96 by 96 dpi and at the size of the
                            // bounds, then stretched into the same bounds.
                            using (var img = GetBrushImage(brush, new Point(96d, 96.0d), new Size(bounds.Width, bounds.Height)))
                            {
                                DrawImage(img, bounds, bounds, ImageAlign.Default);
                            }
                        }
                        finally
                        {
                            m_pdf.ClipStop();
                        }
                    }
                }
            }
            EndTransform();
        }

        /// <summary>
        /// A solid brush fills the rectangle directly; any other brush renders to an image the size
        /// of the bounds, which covers the rectangle.
        /// </summary>
        protected override void InternalFillRectangle(C1Brush brush, Rect bounds)
        {
            BeginTransform();
            if (brush is C1SolidBrush) // solid brush use native PDF rectangle support.
                m_pdf.FillRectangle(((C1SolidBrush)brush).Color, (float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
            else // all other brushes draw the brush image...
            {
                using (var img = GetBrushImage(brush, new Point(96d, 96.0d), new Size(bounds.Width, bounds.Height)))
                {
                    DrawImage(img, bounds, bounds, ImageAlign.Default);
                }
            }
            EndTransform();
        }

        /// <summary>
        /// Builds a pen from the colour and width: a custom dash pattern wins over DashStyle when
        /// one is set, otherwise the named style is converted.
        /// </summary>
        protected override void InternalDrawLine(double x1, double y1, double x2, double y2, Color lineColor, double lineWidth, PenStyle penStyle)
        {
            BeginTransform();
            GrapeCity.Documents.Drawing.Pen pen = new GrapeCity.Documents.Drawing.Pen(lineColor, (float)lineWidth);
            if (penStyle.DashPattern != null)
            {
                pen.DashStyle = GrapeCity.Documents.Drawing.DashStyle.Custom;
                // Unlike InternalDrawPath, this passes the pattern on as given, leading zeros
                // included.
                pen.DashPattern = penStyle.DashPattern;
            }
            else
            {
                pen.DashStyle = ConvertDashStyle(penStyle.DashStyle);
            }

            m_pdf.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
            EndTransform();
        }

        /// <summary>
        /// Same pen rules as InternalDrawLine; the rectangle handed to the PDF comes from
        /// ToUnscaledRectangle in the base class.
        /// </summary>
        protected override void InternalDrawEllipse(Rect bounds, Color color, double lineWidth, PenStyle penStyle)
        {
            BeginTransform();
            GrapeCity.Documents.Drawing.Pen pen = new GrapeCity.Documents.Drawing.Pen(color, (float)lineWidth);
            if (penStyle.DashPattern != null)
            {
                pen.DashStyle = GrapeCity.Documents.Drawing.DashStyle.Custom;
                pen.DashPattern = penStyle.DashPattern;
            }
            else
            {
                pen.DashStyle = ConvertDashStyle(penStyle.DashStyle);
            }

            m_pdf.DrawEllipse(pen, ToUnscaledRectangle(bounds));
            EndTransform();
        }

        /// <summary>
        /// Same pen rules as InternalDrawLine, stroking the rectangle from ToUnscaledRectangle.
        /// </summary>
        protected override void InternalDrawRectangle(Rect bounds, Color color, double lineWidth, PenStyle penStyle)
        {
            BeginTransform();
            GrapeCity.Documents.Drawing.Pen pen = new GrapeCity.Documents.Drawing.Pen(color, (float)lineWidth);
            if (penStyle.DashPattern != null)
            {
                pen.DashStyle = GrapeCity.Documents.Drawing.DashStyle.Custom;
                pen.DashPattern = penStyle.DashPattern;
            }
            else
            {
                pen.DashStyle = ConvertDashStyle(penStyle.DashStyle);
            }

            m_pdf.DrawRectangle(pen, ToUnscaledRectangle(bounds));
            EndTransform();
        }

        /// <summary>
        /// Strokes a PdfPath; this is the one stroke method that passes a custom pattern through
        /// ConvertDashPattern first, dropping its leading zeros.
        /// </summary>
        protected override void InternalDrawPath(IPath path, Color color, double lineWidth, PenStyle penStyle)
        {
            BeginTransform();
            GrapeCity.Documents.Drawing.Pen pen = new GrapeCity.Documents.Drawing.Pen(color, (float)lineWidth);
            if (penStyle.DashPattern != null)
            {
                pen.DashStyle = GrapeCity.Documents.Drawing.DashStyle.Custom;
                pen.DashPattern = ConvertDashPattern(penStyle.DashPattern);
            }
            else
            {
                pen.DashStyle = ConvertDashStyle(penStyle.DashStyle);
            }

            // Only paths made by CreatePath can be cast here; other IPath types throw.
            PdfPath pdfPath = (PdfPath)path;

            m_pdf.DrawPath(pen, pdfPath.Points, pdfPath.Types, false);
            EndTransform();
        }

        /// <summary>
        /// Pushes Matrix to the PDF only when it is not the identity, so untransformed drawing
        /// makes no SetTransform call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void BeginTransform()
        {
            if (Matrix != Matrix3x2.Identity)
            {
                m_pdf.SetTransform(Matrix);
            }
        }

        /// <summary>
        /// Puts the PDF back to identity after a transformed call; it tests Matrix again, so Matrix
        /// must not change between BeginTransform and EndTransform or the reset can be skipped.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void EndTransform()
        {
            if (Matrix != Matrix3x2.Identity)
            {
                m_pdf.SetTransform(Matrix3x2.Identity);
            }
        }

        /// <summary>
        /// Clips are set outside the Begin/EndTransform pair, so the points are transformed by hand
        /// here instead of through SetTransform.
        /// </summary>
        protected override void InternalSetClip(IClipRegion clipRegion)
        {
            if (clipRegion is PathClipRegion)
            {
                var path = ((PathClipRegion)clipRegion).Path;

                // Builds the PointF array point by point from the path's Points copy.
                PointF[] pts = new PointF[path.Points.Length];
                for (var i = 0; i < pts.Length; i++)
                {
                    var pt = path.Points[i];
                    pts[i] = new PointF(pt.X, pt.Y);
                }

                // if there is a transform, apply it here
                if (this.Matrix != Matrix3x2.Identity)
                {
                    pts = this.TransformPoints(pts);
                }

                m_pdf.ClipPath(pts, path.Types);
            }
            else
            {
                if (clipRegion is RectClipRegion)
                {
                    var rect = ((RectClipRegion)clipRegion).Bounds;
                    // Outlines the rectangle as five points, the last repeating the first; the
                    // type bytes follow the PdfPath scheme, where 0 starts a figure as BeginFigure
                    // writes it, 1 is a line point as AddLine writes it, and 0x81 is a line point
                    // with the closing flag that PdfPath.Close sets.
                    byte[] PathType = new byte[] { 0, 1, 1, 1, 0x81 };
                    PointF[] Path = new PointF[5];
                    Path[0] = rect.TopLeft.ToPointF();
                    Path[1] = rect.TopRight.ToPointF();
                    Path[2] = rect.BottomRight.ToPointF();
                    Path[3] = rect.BottomLeft.ToPointF();
                    Path[4] = rect.TopLeft.ToPointF();

                    // if there is a transform, apply it here
                    if (this.Matrix != Matrix3x2.Identity)
                    {
                        Path = this.TransformPoints(Path);
                    }

                    // Region types other than PathClipRegion and RectClipRegion set no clip at
                    // all.
                    m_pdf.ClipPath(Path, PathType);
                }
            }
        }

        /// <summary>
        /// Applies the current Matrix to each point and returns a new array of the same length and
        /// order.
        /// </summary>
        private PointF[] TransformPoints(PointF[] points)
        {
            List<PointF> res = new List<PointF>();
            foreach (var p in points)
                res.Add(GrapeCity.Documents.Drawing.Extensions.Transform(this.Matrix, p));

            return res.ToArray();
        }

        /// <summary>
        /// Calls ClipStop whatever region is passed, so removals must match InternalSetClip calls
        /// in number.
        /// </summary>
        protected override void InternalRemoveClip(IClipRegion clipRegion)
        {
            m_pdf.ClipStop();
        }

        protected override void InternalDrawImage(INativeImage image, Rect dstRect)
        {
            // The cast means only images made by InternalCreateImage can be drawn here.
            BeginTransform();
            ((PdfImageBase)image).DrawTo(this.m_pdf, dstRect);
            EndTransform();
        }
        /// <summary>
        /// Returns the cached wrapper when this image object was seen before; a null image, or one
        /// Utils.ToImage cannot convert, returns null and is not cached.
        /// </summary>
        [CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image)
        {
            if (image != null && this.m_cachedImages.ContainsKey(image))
                return this.m_cachedImages[image];
            GrapeCity.Documents.Drawing.Image img = (image == null) ? null : Utils.ToImage(image);
            if (img == null)
                return null;
            GcImageWrapper imgData = new GcImageWrapper(img);
            // Keyed by the original IImage, not the converted image, so a repeat lookup with the
            // same object hits the cache.
            this.m_cachedImages.Add(image, imgData);


            return imgData;
        }

        /// <summary>
        /// Same caching as the IImage overload, keyed by the GcBitmap object.
        /// </summary>
        [CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GcBitmap image)
        {
            if (this.m_cachedImages.ContainsKey(image))
                return this.m_cachedImages[image];
            GcImageWrapper imgData = new GcImageWrapper((image == null) ? null : Utils.ToImage(image));
            this.m_cachedImages.Add(image, imgData);


            return imgData;
        }

        /// <summary>
        /// Draws the markup at the top-left of rect, clipped to rect, with no transform applied
        /// here.
        /// </summary>
        internal void DrawSvgAt(string markup, RectangleF rect)
        {
            m_pdf.DrawSvg(markup, rect, C1.Util.ContentAlignment.TopLeft, C1.Util.ImageSizeMode.Clip);
        }
        #endregion

        #region ** abstract implementation

        /// <summary>
        /// Glyph runs are not supported by this class and always throw.
        /// </summary>
        public override void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount, IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr charMap, Color foreColor, IC1TextRangeBase format, C1TextLayout textLayout, string text)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fills with a plain colour under the current transform, using the same fill-mode rule as
        /// InternalFillPath.
        /// </summary>
        public override void FillPath(Color color, IPath path)
        {
            BeginTransform();
            var pth = (PdfPath)path;
            m_pdf.FillPath(color, pth.Points, pth.Types, pth.FillMode == FillMode.Winding);
            EndTransform();
        }

        /// <summary>
        /// The region only keeps the path; points are read and transformed when InternalSetClip
        /// applies it.
        /// </summary>
        public override IClipRegion CreateClipRegion(IPath graphicsPath)
        {
            return new PathClipRegion(graphicsPath);
        }

        public override IClipRegion CreateClipRegion(Rect bounds)
        {
            return new RectClipRegion(bounds);
        }
        public override IPath CreatePath()
        {
            return new PdfPath();
        }

        public override void FillEllipse(Color color, Rect bounds)
        {
            BeginTransform();
            m_pdf.FillEllipse(color, (float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
            EndTransform();
        }

        public override void FillRectangle(Color color, Rect bounds)
        {
            BeginTransform();
            m_pdf.FillRectangle(color, (float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
            EndTransform();
        }

        /// <summary>
        /// Registers a named target over the scaled bounds so hyperlinks built by WriteHyperlink
        /// can point at it.
        /// </summary>
        public override void WriteBookmark(string bookmark, Rect bounds)
        {
            m_pdf.AddTarget(bookmark, ScaleRectangle(bounds));
        }

        /// <summary>
        /// Internal bookmark targets become links to "#name", for example "#intro"; a file target
        /// only becomes a link when it has no Directory and its Command contains "open" in any
        /// letter case, with the file name used as it is.
        /// </summary>
        public override void WriteHyperlink(C1Hyperlink hyperlink, Rect bounds)
        {
            var target = hyperlink.LinkTarget as C1LinkTarget;
            if (target != null)
            {
                string bookmark = target.Bookmark;
                // A target with a null bookmark writes no link.
                if (bookmark != null)
                    m_pdf.AddLink(string.Format("#{0}", bookmark), ScaleRectangle(bounds));
            }
            else
            {
                var fileTarget = hyperlink.LinkTarget as C1LinkTargetFile;
                if (fileTarget != null)
                {
                    string fileName = fileTarget.FileName;
                    if (fileTarget.Directory == null && fileTarget.Command.ToLower().Contains("open"))
                        m_pdf.AddLink(fileName, ScaleRectangle(bounds));
                }
            }
        }

        /// <summary>
        /// Hands the RTF text, back colour and bounds to the PDF with a null font, so the
        /// formatting comes from the RTF itself.
        /// </summary>
        public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, Color backColor)
        {
            m_pdf.DrawStringRtf(rtf, (C1.Util.Font)null, backColor, bounds.ToRectangleF(), 0f);
        }

        /// <summary>
        /// Holds the path for InternalSetClip; the path is not copied, so changes to it before the
        /// clip is applied are seen.
        /// </summary>
        public class PathClipRegion : IClipRegion
        {
            private IPath m_path;

            public PathClipRegion(IPath path)
            {
                m_path = path;
            }

            public PdfPath Path
            {
                get
                {
                    // Throws InvalidCastException if the stored path is not a PdfPath.
                    return (PdfPath)m_path;
                }
            }

            public void Dispose()
            {
                // no resources to dispose.
            }
        }

        /// <summary>
        /// Holds the bounds for InternalSetClip to outline as a closed five-point figure.
        /// </summary>
        public class RectClipRegion : IClipRegion
        {
            private Rect m_bounds;

            public RectClipRegion(Rect bounds)
            {
                m_bounds = bounds;
            }

            public Rect Bounds
            {
                get
                {
                    return m_bounds;
                }
            }

            /// <summary>
            /// Disposing resets the bounds to Rect.Empty.
            /// </summary>
            public void Dispose()
            {
                if (m_bounds != Rect.Empty)
                    m_bounds = Rect.Empty;
            }
        }

        /// <summary>
        /// Keeps points and type bytes in two parallel lists, always the same length since Add
        /// appends to both; Types and Points return new copies on each read.
        /// </summary>
        public class PdfPath : IPath
        {
            #region Constructors
            public PdfPath()
            {
                this.m_points = new List<Point>();
                this.m_types = new List<byte>();
            }
            #endregion

            #region Fields

            private List<Point> m_points;
            private List<byte> m_types;

            #endregion

            #region IDispose
            public void Dispose()
            {
                this.m_points.Clear();
                this.m_types.Clear();
            }
            #endregion

            #region C1.Interop.IPath

            public byte[] Types
            {
                get
                {
                    return this.m_types.ToArray();
                }
            }

            /// <summary>
            /// Set by PdfPathSink.SetFillMode and read by the fill methods to choose the fill rule.
            /// </summary>
            public FillMode FillMode { get; internal set; }


            /// <summary>
            /// Converts each stored point to PointF in order, so index i here matches index i in
            /// Types.
            /// </summary>
            public PointF[] Points
            {
                get
                {
                    PointF[] res = new PointF[this.m_points.Count];
                    for (int i = 0; i < res.Length; i++)
                        res[i] = this.m_points[i].ToPointF();
                    return res;
                }
            }
            #endregion

            #region Internal Properties
            /// <summary>
            /// Set by each BeginFigure; with several figures the last one decides.
            /// </summary>
            public bool Fill { get; internal set; }
            #endregion

            #region Internal Interface
            public IPathSink Open()
            {
                return new PdfPathSink(this);
            }

            /// <summary>
            /// Takes the min and max of every point after matrix.Transform; points (0,0) and (10,5)
            /// under identity give Rect(0, 0, 10, 5). Control points count too, so curves can give
            /// a box larger than the drawn outline.
            /// </summary>
            public Rect GetBounds(C1.Interop.Matrix matrix)
            {
                double left, top, right, bottom;
                left = top = double.MaxValue;
                right = bottom = double.MinValue;

                foreach (var _p in this.m_points)
                {
                    var p = matrix.Transform(_p);

                    left = Math.Min(left, p.X);
                    top = Math.Min(top, p.Y);
                    right = Math.Max(right, p.X);
                    bottom = Math.Max(bottom, p.Y);
                }

                return new Rect(left, top, right - left, bottom - top);
            }
            #endregion

            #region Internal Modifing
            public int Count
            {
                get
                {
                    return this.m_points.Count;
                }
            }
            /// <summary>
            /// The only way points enter the path; keeping Add as the single entry point keeps the
            /// two lists aligned.
            /// </summary>
            public void Add(Point pt, byte type)
            {
                this.m_points.Add(pt);
                this.m_types.Add(type);
            }

            /// <summary>
            /// With more than two entries, sets the high bit on the last type: 1 becomes 0x81 and 3
            /// becomes 0x83; any other last type, such as a quadratic 2, is left unchanged, and
            /// startPt is not read.
            /// </summary>
            public void Close(Point startPt)
            {
                if (this.m_types.Count > 2)
                {
                    var idx = this.m_types.Count - 1;
                    if (this.m_types[idx] == 1)
                        this.m_types[idx] = 0x81;
                    else if (this.m_types[idx] == 3)
                        this.m_types[idx] = 0x83;
                }
            }
            #endregion
        }

        /// <summary>
        /// Writes figures into its owner PdfPath; m_lastPoint is the current pen position, which
        /// AddArc needs as the arc's start.
        /// </summary>
        private class PdfPathSink : IPathSink
        {
            #region Constructors
            public PdfPathSink(PdfPath owner)
            {
                this.m_Owner = owner;
            }
            #endregion

            #region Fields

            private PdfPath m_Owner;
            private Point m_startPoint;
            private Point m_lastPoint;
            /// <summary>
            /// The type byte of the point being added: 0 at a figure start, 1 for lines, 2 for
            /// quadratic points, 3 for cubic points.
            /// </summary>
            private byte type;
            #endregion

            #region Fill & clip

            public void SetFillMode(FillMode mode)
            {
                this.m_Owner.FillMode = mode;
            }

            #endregion

            #region New figure and figure ending

            /// <summary>
            /// Copies the point, writes it with type 0, and makes it both the figure start and the
            /// current position.
            /// </summary>
            public void BeginFigure(Point pt, FigureBegin fb)
            {
                var n = new Point(pt.X, pt.Y);
                type = 0;
                this.m_startPoint = this.m_lastPoint = n;
                this.m_Owner.Add(n, type);
                this.m_Owner.Fill = fb == FigureBegin.Filled;
            }

            /// <summary>
            /// Closed calls the owner's Close to flag the last point; both Closed and Unclosed
            /// reset type to 0.
            /// </summary>
            public void EndFigure(FigureEnd fe)
            {
                if (fe == FigureEnd.Unclosed)
                    type = 0;
                else if (fe == FigureEnd.Closed)
                {
                    this.m_Owner.Close(this.m_startPoint);
                    type = 0;
                }
            }
            #endregion

            #region Geometry

            /// <summary>
            /// Returns the angle from vector (x, y) to vector (u, v) in the range 0 to under 2π:
            /// Angle(1, 0, 0, 1) gives π/2, while Angle(0, 1, 1, 0) gives 2π - π/2 = 3π/2.
            /// </summary>
            private static double Angle(double x, double y, double u, double v)
            {
                double start = Math.Atan2(y, x);
                double end = Math.Atan2(v, u);

                if (end >= start)
                    return end - start;
                else
                    return (2.0 * Math.PI - (start - end));
            }

            /// <summary>
            /// Converts an elliptical arc from the current position to seg.Point into cubic Bézier
            /// pieces, each spanning at most 90 degrees, and adds three points of type 3 per piece.
            /// </summary>
            public void AddArc(ArcSegment seg)
            {
                var p = this.m_lastPoint;
                var pt = seg.Point;
                var sz = seg.Size;
                double w = sz.Width;
                double h = sz.Height;

                // An arc ending where it starts adds nothing.
                if (p == pt)
                    return;
                // With both radii zero, the arc is added as a straight line point of type 1.
                if (w == 0d && h == 0d)
                {
                    this.m_Owner.Add(pt, 1);
                    return;
                }

                // a10 and a11 are half the start-to-end offset rotated by minus the rotation
                // angle, which puts the chord in the ellipse's own axes.
                double sin_th = Math.Sin(seg.RotationAngle * k);
                double cos_th = Math.Cos(seg.RotationAngle * k);
                double a10 = (cos_th * (p.X - pt.X) / 2.0 + sin_th * (p.Y - pt.Y) / 2.0);
                double a11 = (-sin_th * (p.X - pt.X) / 2.0 + cos_th * (p.Y - pt.Y) / 2.0);
                double delta = w * w * h * h - w * w * a11 * a11 - h * h * a10 * a10;

                float rx = (float)w;
                float ry = (float)h;

                // A negative delta means the radii are too small to reach the end point, so both
                // are scaled by s, the square root of a10²/w² + a11²/h², and delta is set to 0 so
                // the centre falls on the chord's midpoint. Otherwise delta becomes the signed
                // centre offset factor, negative for large clockwise or small counterclockwise
                // arcs, which picks which of the two possible centres is used.
                if (delta < 0d)
                {
                    float s = (float)Math.Sqrt(1.0 - delta / (w * w * h * h));
                    rx *= s;
                    ry *= s;
                    delta = 0d;
                }
                else
                    delta = ((seg.ArcSize == ArcSize.Large && seg.SweepDirection == SweepDirection.Clockwise) || (seg.ArcSize == ArcSize.Small && seg.SweepDirection == SweepDirection.CounterClockwise) ? -1.0 : 1.0) * Math.Sqrt(delta / (w * w * a11 * a11 + h * h * a10 * a10));

                double m0, m1;
                double cx, cy;
                double start_angle, sweep_angle;

                // m0 and m1 are the centre offset in rotated axes; rotating back and adding the
                // chord midpoint gives the centre cx, cy.
                m0 = delta * rx * a11 / ry;
                m1 = -delta * ry * a10 / rx;
                cx = cos_th * m0 - sin_th * m1 + (p.X + pt.X) / 2.0;
                cy = sin_th * m0 + cos_th * m1 + (p.Y + pt.Y) / 2.0;
                // Both angles are measured on the unit circle after dividing by the radii: the
                // start from the x axis, the sweep from the start vector to the end vector.
                start_angle = Angle(1.0, 0.0, (a10 - m0) / rx, (a11 - m1) / ry);
                sweep_angle = Angle((a10 - m0) / rx, (a11 - m1) / ry,
                                    (-a10 - m0) / rx, (-a11 - m1) / ry);

                // Angle always returns a non-negative value, so a counterclockwise arc takes 2π
                // off a positive sweep, giving the negative direction.
                if ((seg.SweepDirection == SweepDirection.CounterClockwise) && (sweep_angle > 0))
                    sweep_angle -= 2.0 * Math.PI;
                else if ((seg.SweepDirection == SweepDirection.Clockwise) && (sweep_angle < 0))
                    sweep_angle += 2.0 * Math.PI;

                // A sweep of π splits into 2 pieces of π/2; any sweep up to π/2 gives one piece.
                int num_sect = (int)(Math.Ceiling(Math.Abs(sweep_angle / (Math.PI / 2.0))));

                double delta_sweep = sweep_angle / num_sect;

                // The control point distance factor for one piece; for π/2 it is 8/3 × sin²(π/8) /
                // sin(π/4), about 0.5523 of the radius.
                double delta_t = 8.0 / 3.0 * Math.Sin(delta_sweep / 4) * Math.Sin(delta_sweep / 4) /
                                             Math.Sin(delta_sweep / 2);

                double startRadians = start_angle;
                double lastx = p.X, lasty = p.Y;

                for (int i = 0; i < num_sect; i++)
                {
                    // sin_th1 and sin_th2 hold cosines and cos_th1 and cos_th2 hold sines of the
                    // piece's angles, and the formulas below use them in that sense.
                    double sin_th1 = Math.Cos(startRadians);
                    double cos_th1 = Math.Sin(startRadians);
                    double endRadians = (startRadians + delta_sweep);
                    double sin_th2 = Math.Cos(endRadians);
                    double cos_th2 = Math.Sin(endRadians);

                    double end_x = cos_th * rx * sin_th2 - sin_th * ry * cos_th2 + cx;
                    double end_y = sin_th * rx * sin_th2 + cos_th * ry * cos_th2 + cy;

                    double dx1 = delta_t * (-cos_th * rx * cos_th1 - sin_th * ry * sin_th1);
                    double dy1 = delta_t * (-sin_th * rx * cos_th1 + cos_th * ry * sin_th1);

                    double dx2 = delta_t * (cos_th * rx * cos_th2 + sin_th * ry * sin_th2);
                    double dy2 = delta_t * (sin_th * rx * cos_th2 - cos_th * ry * sin_th2);

                    this.type = 3;

                    // Writes the two control points and then the piece's end point; each piece
                    // starts from the previous end, stored at float precision.
                    this.m_Owner.Add(new Point((float)(lastx + dx1), (float)(lasty + dy1)), type);
                    this.m_Owner.Add(new Point((float)(end_x + dx2), (float)(end_y + dy2)), type);
                    this.m_Owner.Add(new Point((float)end_x, (float)end_y), type);


                    // Resets type to the line value after the piece; it is the field later sink
                    // calls read and set again.
                    this.type = 1;

                    startRadians = endRadians;
                    lastx = (float)end_x;
                    lasty = (float)end_y;
                }

                // The final end point becomes the current position for the next segment.
                this.m_lastPoint = new Point(lastx, lasty);
            }

            /// <summary>
            /// Adds a single line point with type 1 and moves the current position to it.
            /// </summary>
            public void AddLine(Point pt)
            {
                this.type = 1;
                this.m_Owner.Add(pt, type);
                this.m_lastPoint = pt;
            }

            /// <summary>
            /// Adds both control points and the end point, all with type 3, and moves the current
            /// position to the end point.
            /// </summary>
            public void AddBeizer(Point a, Point b, Point c)
            {
                this.type = 3;
                this.m_Owner.Add(a, type);
                this.m_Owner.Add(b, type);
                this.m_Owner.Add(c, type);

                this.m_lastPoint = c;
            }

            /// <summary>
            /// Adds the control point and the end point with type 2; the end point becomes the
            /// current position.
            /// </summary>
            public void AddQuadraticBeizer(Point p1, Point p2)
            {
                this.type = 2;
                this.m_Owner.Add(p1, type);
                this.m_Owner.Add(p2, type);

                this.m_lastPoint = p2;
            }

            /// <summary>
            /// Same as EndFigure with Closed, except the type field is not reset.
            /// </summary>
            public void Close()
            {
                this.m_Owner.Close(this.m_startPoint);
            }

            public void Dispose()
            {
            }
            #endregion
        }

        /// <summary>
        /// Base for images this class creates; InternalDrawImage casts to it so it can call DrawTo
        /// with the target document.
        /// </summary>
        private abstract class PdfImageBase : INativeImage
        {
            public abstract Size GetSize();

            public abstract void Dispose();

            public abstract void DrawTo(C1PdfDocument pdf, Rect dstRect);
        }

        private class GcImageWrapper : PdfImageBase
        {

            #region Constructors
            public GcImageWrapper(GrapeCity.Documents.Drawing.Image image)
            {
                this.m_image = image;
                // Reads Width and Height here, so a null image throws at construction rather than
                // at draw time.
                this.m_size = new Size(m_image.Width, m_image.Height);
            }
            #endregion

            #region Fields

            private Size m_size;
            private GrapeCity.Documents.Drawing.Image m_image;
            #endregion
            /// <summary>
            /// Drops the image reference used by GetSize and DrawTo; called from
            /// C1PdfGraphics.Dispose.
            /// </summary>
            internal void ReleaseImage()
            {
                this.m_image = null;
            }
            #region C1.Interop.INativeImage
            /// <summary>
            /// Scales the pixel size to 96 dpi: a 200 by 100 pixel image at 192 dpi gives 100 by
            /// 50, rounded to four decimals; a released image reports 0 by 0.
            /// </summary>
            public override Size GetSize()
            {
                if (this.m_image == null)
                    return new Size(0, 0);

                float dpiWidth = this.m_image.HorizontalResolution;
                float dpiHeight = this.m_image.VerticalResolution;

                double width = m_size.Width;
                double height = m_size.Height;

                // A zero resolution is treated as 96 dpi so the division stays finite and the size
                // stays unscaled.
                if (dpiWidth == 0)
                    dpiWidth = 96;
                if (dpiHeight == 0)
                    dpiHeight = 96;

                double dWidth = Math.Round(width * 96 / dpiWidth, 4);
                double dHeight = Math.Round(height * 96 / dpiHeight, 4);

                return new Size(dWidth, dHeight);
            }
            #endregion

            #region IDispose
            public override void Dispose()
            {
                //nothing to do.
            }
            #endregion

            /// <summary>
            /// Draws the image into dstRect using the same rectangle for both bounds arguments; a
            /// released image draws nothing.
            /// </summary>
            public override void DrawTo(C1PdfDocument pdf, Rect dstRect)
            {
                var bounds = dstRect.ToRectangleF();
                if (this.m_image != null)
                    pdf.DrawImage(this.m_image, bounds, bounds);
            }
        }

        #endregion
    }
}
