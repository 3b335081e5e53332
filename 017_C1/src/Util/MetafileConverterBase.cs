/*
 * Turns an EMF or EMF+ metafile into calls on abstract drawing methods that a subclass implements
 * to paint its own target. Render picks a reference device context, converts input to plain EMF
 * when needed, and has GDI+ enumerate the records into MetafileCallback, whose per-record handlers
 * read each record through a BinaryReader. The handlers share mutable state: current pen, brush
 * and fonts, the clip region and clip stack, the EMF+ object table, the GDI handle table, the
 * world transforms and the current point. Many handlers install a temporary pen or brush, call the
 * abstract method, then restore the previous one. Every coordinate goes through ConvertPoint,
 * which maps record units to points using the reference DC, the metafile resolution and the
 * subclass's XFactor and YFactor.
 */
namespace C1.Util
{
#pragma warning disable 1591
    //
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.ComponentModel;
    //
    using Graphics = System.Drawing.Graphics;
    //
    /// <summary>
    /// Abstract base class to render a Metafile.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract partial class MetafileConverterBase : IDisposable
    {
        #region EMF records
        /// <summary>
        /// Text output option bits as they appear in text records; the handlers test and combine
        /// them bitwise with fuOptions, so they must keep these values.
        /// </summary>
        protected const int ETO_OPAQUE = 0x0002;
        protected const int ETO_CLIPPED = 0x0004;
        protected const int ETO_NO_RECT = 0x0100;
        protected const int ETO_SMALL_CHARS = 0x0200;
        protected const int ETO_PDY = 0x2000;
        protected const int ETO_GLYPH_INDEX = 0x0010;
        protected const int ETO_RTLREADING = 0x0080;
        protected const int ETO_NUMERICSLOCAL = 0x0400;
        protected const int ETO_NUMERICSLATIN = 0x0800;
        protected const int ETO_IGNORELANGUAGE = 0x1000;

        /// <summary>
        /// Background modes; ReadBrush gives a fully transparent brush when the brush record's
        /// first field equals TRANSPARENT.
        /// </summary>
        protected const int TRANSPARENT = 1;
        protected const int OPAQUE = 2;

        /// <summary>
        /// Text alignment values overlap bitwise (TA_BASELINE contains the TA_BOTTOM bit, TA_CENTER
        /// contains the TA_RIGHT bit), so they must be tested with masks. The text handlers test
        /// only TA_UPDATECP, which makes text start at the current point.
        /// </summary>
        protected const int TA_LEFT = 0;
        protected const int TA_TOP = 0;
        protected const int TA_UPDATECP = 1;
        protected const int TA_RIGHT = 2;
        protected const int TA_CENTER = 6;
        protected const int TA_BOTTOM = 8;
        protected const int TA_BASELINE = 24;

        /// <summary>
        /// Pen styles live in the low nibble of the style word and are selected with PS_STYLE_MASK;
        /// PS_NULL gives a transparent pen and PS_USERSTYLE a custom dash pattern in CreatePen.
        /// </summary>
        protected const int PS_SOLID = 0;
        protected const int PS_DASH = 1;
        protected const int PS_DOT = 2;
        protected const int PS_DASHDOT = 3;
        protected const int PS_DASHDOTDOT = 4;
        protected const int PS_NULL = 5;
        protected const int PS_USERSTYLE = 7;
        protected const int PS_STYLE_MASK = 0xf;

        protected const int BS_NULL = 1;

        /// <summary>
        /// End caps occupy the third nibble of the pen style word and are isolated with
        /// PS_ENDCAP_MASK; round is zero, so a style with no cap bits gets round caps.
        /// </summary>
        protected const int PS_ENDCAP_ROUND = 0x00000000;
        protected const int PS_ENDCAP_SQUARE = 0x00000100;
        protected const int PS_ENDCAP_FLAT = 0x00000200;
        protected const int PS_ENDCAP_MASK = 0x00000F00;

        /// <summary>
        /// Joins occupy the fourth nibble; round is again zero, so a style with no join bits gets
        /// round joins.
        /// </summary>
        protected const int PS_JOIN_ROUND = 0x00000000;
        protected const int PS_JOIN_BEVEL = 0x00001000;
        protected const int PS_JOIN_MITER = 0x00002000;
        protected const int PS_JOIN_MASK = 0x0000F000;

        protected const int PS_COSMETIC = 0x00000000;
        protected const int PS_GEOMETRIC = 0x00010000;
        protected const int PS_TYPE_MASK = 0x000F0000;

        /// <summary>
        /// Weight threshold for bold in MetaFont: a weight of 700 or 800 makes the font bold, 400
        /// does not.
        /// </summary>
        protected const int FW_BOLD = 700;

        /// <summary>
        /// Graphics modes: Render puts the reference DC into GM_ADVANCED, and each text record
        /// carries the mode it was written in, which selects the clipping branch the text handlers
        /// take.
        /// </summary>
        protected const int GM_COMPATIBLE = 1;
        protected const int GM_ADVANCED = 2;

        protected const int AD_COUNTERCLOCKWISE = 1;
        protected const int AD_CLOCKWISE = 2;

        protected const int ALTERNATE = 1;
        protected const int WINDING = 2;

        /// <summary>
        /// Raster operation codes that can arrive with bitmap records as dwRop and are passed
        /// through to EmfStretchDIBBits.
        /// </summary>
        protected const int SRCCOPY = 0x00CC0020; // dest = source                   
        protected const int SRCPAINT = 0x00EE0086; // dest = source OR dest
        protected const int SRCAND = 0x008800C6; // dest = source AND dest   
        protected const int SRCINVERT = 0x00660046; // dest = source XOR dest   
        protected const int SRCERASE = 0x00440328; // dest = source AND (NOT dest )
        protected const int NOTSRCCOPY = 0x00330008; // dest = (NOT source)             
        protected const int NOTSRCERASE = 0x001100A6; // dest = (NOT src) AND (NOT dest) 
        protected const int MERGECOPY = 0x00C000CA; // dest = (source AND pattern)     
        protected const int MERGEPAINT = 0x00BB0226; // dest = (NOT source) OR dest     
        protected const int PATCOPY = 0x00F00021; // dest = pattern                  
        protected const int PATPAINT = 0x00FB0A09; // dest = DPSnoo                   
        protected const int PATINVERT = 0x005A0049; // dest = pattern XOR dest         
        protected const int DSTINVERT = 0x00550009; // dest = (NOT dest)               
        protected const int BLACKNESS = 0x00000042; // dest = BLACK                    
        protected const int WHITENESS = 0x00FF0062; // dest = WHITE                    
        #endregion

        /// <summary>
        /// Maps GDI object handles from the records to the pens, brushes and fonts created for
        /// them. It is recreated at the start of each render and cleared at the end; EmfFillRgn
        /// looks brushes up here when the stock-object bit of the handle is clear.
        /// </summary>
        private Dictionary<int, object> _gdiHandles;
        /// <summary>
        /// Clip rectangles saved by SaveDC records and around image draws, so the previous clip can
        /// be put back afterwards; created on first use.
        /// </summary>
        private Stack<RectangleF> _clipStack;
        /// <summary>
        /// Resolution in pixels per inch, used to turn device pixels into points (72 per inch). It
        /// comes from the metafile, falls back to 96 when zero, and an EMF+ header record replaces
        /// it.
        /// </summary>
        private PointF _dpi;
        /// <summary>
        /// The metafile actually enumerated, either the input itself or a plain EMF redrawn from
        /// it.
        /// </summary>
        private Metafile _meta;
        /// <summary>
        /// Six-float world transform from the last SetWorldTransform record; ConvertPoint applies
        /// it manually only when the reference DC is not in advanced graphics mode.
        /// </summary>
        private float[] _xform;
        /// <summary>
        /// Holds _xform values saved by SaveDC records so RestoreDC can pop them in step with
        /// _clipStack.
        /// </summary>
        private Stack<float[]> _xformStack;
        private EmfPlusRecordType _previousRecord;
        /// <summary>
        /// EMF+ objects (brushes, pens, paths, regions, images, fonts, string formats, image
        /// attributes, line caps) keyed by their 8-bit object id; storing a new object under an id
        /// drops the old entry first.
        /// </summary>
        private Dictionary<int, object> _table;
        /// <summary>
        /// Values taken from the EMF+ header record: the signature word, whether the version word
        /// had its top bit set, and whether the header flags mark a dual file.
        /// </summary>
        private uint _plusSignature;
        private bool _videoContext;
        private bool _dualMode;
        /// <summary>
        /// EMF+ world transform that ConvertPoint applies to every point before unit conversion;
        /// null means identity. Save and Restore records push and pop clones of it.
        /// </summary>
        private Matrix _transform;

        /// <summary>
        /// Scale factor for the page.
        /// </summary>
        protected float _pageScale;
        /// <summary>
        /// Unit in which EMF+ coordinates are read; ConvertUnits scales by it. It starts as Pixel,
        /// and the EMF+ header resets it to value 0, which is GraphicsUnit.World.
        /// </summary>
        private GraphicsUnit _pageUnit;
        /// <summary>
        /// EMF+ font picked by driver-string records and the default for string records that name
        /// no valid font id.
        /// </summary>
        private Font _font;
        private object _obj;
        /// <summary>
        /// Transforms pushed by EMF+ Save records and popped by Restore records; a null entry
        /// stands for an identity transform.
        /// </summary>
        private Stack<Matrix> _transformStack;
        /// <summary>
        /// Rendering settings captured from EMF+ state records, starting from the constructor's
        /// defaults.
        /// </summary>
        private int _textContrast;
        private PointF _renderingOrigin;
        private PixelOffsetMode _pixelOffsetMode;
        private TextRenderingHint _textRenderingHint;
        private InterpolationMode _interpolationMode;
        private CompositingMode _compositingMode;
        private CompositingQuality _compositingQuality;
        private SmoothingMode _smoothingMode;
        private bool _antiAlias;
        /// <summary>
        /// When true, text drawn in advanced graphics mode is clipped against the current clip
        /// rectangle or clip region even if the record does not request clipping.
        /// </summary>
        protected bool _clipAllStrings;
        /// <summary>
        /// Current clip as a ClipRegion; EMF+ clip records combine into it, and _clipRect reads and
        /// writes it as a single rectangle.
        /// </summary>
        protected ClipRegion _clipRegion;
        /// <summary>
        /// Optional reference DC a subclass can set; when non-null, Render and ConvertToEmf use it
        /// instead of creating a temporary one.
        /// </summary>
        protected ReferenceDC _refDC;
        /// <summary>
        /// Current GDI font; text records are skipped while it is null.
        /// </summary>
        protected MetaFont _metaFont;
        /// <summary>
        /// Current pen and brush that the abstract drawing methods read. Callers set _pen to null
        /// for fill-only records and _brush to a transparent brush for outline-only records.
        /// </summary>
        protected Pen _pen;
        protected Brush _brush;
        /// <summary>
        /// GDI text alignment flags; SaveDC writes them into the reference DC and RestoreDC reads
        /// them back.
        /// </summary>
        protected int _textAlign;
        /// <summary>
        /// Text color and background brushes; the background brush fills the text box when a text
        /// record carries ETO_OPAQUE.
        /// </summary>
        protected SolidBrush _textBrush;
        protected SolidBrush _bkBrush;
        /// <summary>
        /// Current point: "To" variants of polylines and Beziers start from it and move it to their
        /// last point, TA_UPDATECP text is placed at it, and relative EMF+ point lists are offsets
        /// from it.
        /// </summary>
        protected PointF _currPoint;
        /// <summary>
        /// Stretch mode and arc direction set by records; Render resets arcs to clockwise at the
        /// start.
        /// </summary>
        protected int _stretchBltMode;
        protected bool _clockWiseArcs;

        // static system objects
        static Dictionary<int, object> _sysObjects;

        /// <summary>
        /// Handle of the reference DC, set only while Render runs and zero otherwise. Mapping and
        /// transform records are applied to it so that LPtoDP in ConvertPoint reproduces them.
        /// </summary>
        private IntPtr _hdcXform;

        #region virtual methods
        /// <summary>
        /// Extra scale supplied by the subclass; ConvertPoint and ReadDeviceRect multiply every
        /// coordinate by it after converting pixels to points.
        /// </summary>
        protected abstract float XFactor { get; set; }
        protected abstract float YFactor { get; set; }

        /// <summary>
        /// Drawing primitives the subclass implements. They receive coordinates already in points
        /// and draw with the current _pen and _brush, which the calling handler has set just before
        /// the call.
        /// </summary>
        protected abstract void EmfSetFillMode(FillMode mode);
        protected abstract void EmfPathCommand(EmfPlusRecordType recordType);
        protected abstract void EmfGdiComment(RectangleF rc, string comment);

        /// <summary>
        /// pt is the text position, rc the record's bounds, rcl the clip rectangle (empty when
        /// none), lpdx the per-character advances or null, and pscl a clip outline or null;
        /// fOptions says whether clipping applies.
        /// </summary>
        protected abstract void EmfExtTextOut(PointF pt, RectangleF rc, RectangleF rcl, string text, int fOptions, int[] lpdx, PointF[] pscl);
        protected abstract void EmfStretchDIBBits(BinaryReader br, IntPtr data, RectangleF rcImage, RectangleF rcClip, int dwRop, int offBmiSrc, int cbBmiSrc, int offBitsSrc, int cbBitsSrc);
        protected abstract void EmfFillRectangle(RectangleF rc);
        protected abstract void EmfDrawLine(PointF pt1, PointF pt2);
        protected abstract void EmfDrawRectangle(RectangleF rc);
        protected abstract void EmfDrawEllipse(RectangleF rc);
        protected abstract void EmfDrawRoundRectangle(RectangleF rc, SizeF corner);
        /// <summary>
        /// Two arc forms: one from start and sweep angles (EMF+ records), one from radial start and
        /// end points (GDI records); pie adds the radii and fill selects filling over outlining.
        /// </summary>
        protected abstract void EmfPieArc(RectangleF rc, float startAngle, float sweepAngle, bool pie, bool fill);
        protected abstract void EmfPieArc(RectangleF rc, PointF ptlStart, PointF ptlEnd, bool pie, bool fill);
        protected abstract void EmfPolygon(PointF[] points, bool close);
        protected abstract void EmfPolyPolygon(PointF[][] points, bool close);
        protected abstract void EmfPolyBezier(PointF[] points);
        protected abstract void EmfPath(GraphicsPath path, bool close);
        protected abstract void EmfDrawImage(RectangleF rc, Image img, GraphicsUnit unit);
        protected abstract void EmfDrawString(string text, Font font, Brush brush, RectangleF rc, StringFormat sf, float widthCoeff);
        #endregion

        #region GDI32.DLL
        /// <summary>
        /// GDI functions applied to the reference DC, so the mapping mode, window and viewport
        /// settings and world transforms in the records give the same device coordinates that GDI
        /// would compute.
        /// </summary>
        [DllImport("GDI32.DLL")]
        static extern IntPtr SaveDC(IntPtr hdc);

        [DllImport("GDI32.DLL")]
        static extern IntPtr RestoreDC(IntPtr hdc, int nSavedDC);

        [DllImport("GDI32.DLL")]
        static extern int GetTextAlign(IntPtr hdc);

        [DllImport("GDI32.DLL")]
        static extern int GetTextColor(IntPtr hdc);

        [DllImport("GDI32.DLL")]
        static extern int GetBkColor(IntPtr hdc);

        [DllImport("GDI32.DLL")]
        static extern int SetTextAlign(IntPtr hdc, int ta);

        [DllImport("GDI32.DLL")]
        static extern int SetTextColor(IntPtr hdc, int color);

        [DllImport("GDI32.DLL")]
        static extern int SetBkColor(IntPtr hdc, int color);

        [DllImport("GDI32.DLL")]
        static extern IntPtr SetWorldTransform(IntPtr hdc, float[] xform);

        [DllImport("GDI32.DLL")]
        static extern IntPtr ModifyWorldTransform(IntPtr hdc, float[] xform, int iMode);

        [DllImport("GDI32.DLL")]
        static extern IntPtr SetGraphicsMode(IntPtr hdc, int iMode);

        [DllImport("GDI32.DLL")]
        static extern int GetGraphicsMode(IntPtr hdc);

        [DllImport("GDI32.DLL")]
        static extern IntPtr ScaleViewportExtEx(IntPtr hdc, int nXnum, int nXdenom, int nYnum, int nYdenom, IntPtr lpZero);

        [DllImport("GDI32.DLL")]
        static extern IntPtr ScaleWindowExtEx(IntPtr hdc, int nXnum, int nXdenom, int nYnum, int nYdenom, IntPtr lpZero);

        [DllImport("GDI32.DLL")]
        static extern IntPtr SetViewportExtEx(IntPtr hdc, int nX, int nY, IntPtr lpZero);

        [DllImport("GDI32.DLL")]
        static extern IntPtr SetWindowExtEx(IntPtr hdc, int nX, int nY, IntPtr lpZero);

        [DllImport("GDI32.DLL")]
        static extern IntPtr SetViewportOrgEx(IntPtr hdc, int nX, int nY, IntPtr lpZero);

        [DllImport("GDI32.DLL")]
        static extern IntPtr SetWindowOrgEx(IntPtr hdc, int nX, int nY, IntPtr lpZero);

        [DllImport("GDI32.DLL")]
        static extern IntPtr SetMapMode(IntPtr hdc, int nMapMode);

        /// <summary>
        /// Converts the point in place from logical to device units using the DC's current mapping
        /// and world transform.
        /// </summary>
        [DllImport("GDI32.DLL")]
        static extern IntPtr LPtoDP(IntPtr hdc, ref Point lpPoint, int nCount);

        /// <summary>
        /// Managed copy of the native LOGFONT layout, filled field by field in MetaFont and passed
        /// to Font.FromLogFont; field order and sizes must match the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal class LOGFONT
        {
            internal int lfHeight;
            internal int lfWidth;
            internal int lfEscapement;
            internal int lfOrientation;
            internal int lfWeight;
            internal byte lfItalic;
            internal byte lfUnderline;
            internal byte lfStrikeOut;
            internal byte lfCharSet;
            internal byte lfOutPrecision;
            internal byte lfClipPrecision;
            internal byte lfQuality;
            internal byte lfPitchAndFamily;
            /// <summary>
            /// The face name is marshalled as a fixed buffer of LF_FACESIZE (32) characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
            internal string lfFaceName;
            internal const int LF_FACESIZE = 32;
        }
        #endregion

        /// <summary>
        /// Creates an instance of the <see cref="MetafileConverterBase"/> class.
        /// </summary>
        protected MetafileConverterBase()
        {
            // Strings are not force-clipped unless a subclass turns this on; the clip starts
            // empty, which means no clipping.
            _clipAllStrings = false;
            _clipRegion = new ClipRegion();

            // Default text contrast until an EMF+ SetTextContrast record sets another value.
            _textContrast = 1000;
            _renderingOrigin = new System.Drawing.Point(0, 0);
            _pixelOffsetMode = PixelOffsetMode.None;
            _textRenderingHint = TextRenderingHint.SystemDefault;
            _interpolationMode = InterpolationMode.Default;
            _compositingMode = CompositingMode.SourceCopy;
            _compositingQuality = CompositingQuality.Default;
            _smoothingMode = SmoothingMode.Default;

            // Pixel leaves coordinates unscaled in ConvertUnits until a header or page transform
            // record changes the unit.
            _pageUnit = GraphicsUnit.Pixel;
            _pageScale = 1f;
        }

        /// <summary>
        /// Brushes are disposed only when their color is not a known color, which leaves shared
        /// stock brushes such as Brushes.Black and Brushes.Transparent alone; both fields are
        /// cleared either way.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (_brush != null)
            {
                if (_brush is SolidBrush)
                    if (!((SolidBrush)_brush).Color.IsKnownColor)
                        _brush.Dispose();
                _brush = null;
            }

            if (_bkBrush != null)
            {
                if (_bkBrush is SolidBrush)
                    if (!((SolidBrush)_bkBrush).Color.IsKnownColor)
                        _bkBrush.Dispose();
                _bkBrush = null;
            }

            // Fonts flagged as system fonts are not disposed.
            if (_font != null && !_font.IsSystemFont)
            {
                _font.Dispose();
                _font = null;
            }

            if (_metaFont != null && _metaFont.Font != null && _metaFont.Font.IsSystemFont)
            {
                _metaFont.Font.Dispose();
                _metaFont = null;
            }
        }

        /// <summary>
        /// Renders metafile.
        /// </summary>
        public void Render(Metafile meta)
        {
            // EMF+ records are parsed by default, so EMF+ files are enumerated as they are rather
            // than redrawn into plain EMF first.
            Render(meta, true);
        }

        /// <summary>
        /// Renders metafile.
        /// </summary>
        public void Render(Metafile meta, bool parseEmfPlus)
        {
            // A reference DC supplied by the subclass is reused; otherwise a temporary one lives
            // only for this render and is disposed by the using block.
            if (_refDC != null)
            {
                Render(meta, _refDC, parseEmfPlus);
                return;
            }

            using (ReferenceDC rdc = new ReferenceDC(false))
            {
                Render(meta, rdc, parseEmfPlus);
            }
        }

        /// <summary>
        /// Resets per-render state, records the resolution, converts the metafile when needed,
        /// switches the reference DC to advanced mode and enumerates the records into
        /// MetafileCallback; the handle field and object tables are cleared whatever happens.
        /// </summary>
        void Render(Metafile meta, ReferenceDC refDC, bool parseEmfPlus)
        {
            // Locking on the type object lets only one render run at a time in the process, across
            // all instances of this class and its subclasses.
            lock (typeof(MetafileConverterBase))
            {
                // prepare GDI handle dictionary
                _gdiHandles = new Dictionary<int, object>();
                // Each render starts with black text, a transparent background, a transparent fill
                // brush and a transparent pen, so records before the first object selection draw
                // nothing visible.
                _textBrush = (SolidBrush)Brushes.Black;
                _bkBrush = (SolidBrush)Brushes.Transparent;
                _clockWiseArcs = true;
                _transformStack = new Stack<Matrix>();

                // A fresh EMF+ object table keeps ids from a previous render from resolving to
                // stale objects.
                _table = new Dictionary<int, object>();
                _brush = (SolidBrush)Brushes.Transparent;
                _pen = Pens.Transparent;

                // Store the resolution in Units of pixels/inch
                _dpi = PointF.Empty;
                // A failure reading the resolution is rethrown as ApplicationException carrying
                // the original message.
                try
                {
                    _dpi = new PointF(meta.HorizontalResolution, meta.VerticalResolution);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("Cannot get metafile resolution: " + ex.Message);
                }
                // Zero resolution falls back to 96 dpi so the 72/dpi scaling in ConvertPoint and
                // ReadDeviceRect never divides by zero.
                if (_dpi.X == 0)
                    _dpi.X = 96;
                if (_dpi.Y == 0)
                    _dpi.Y = 96;

                // Conversion must happen before enumeration: WMF input, or EMF+ input when
                // parseEmfPlus is false, is redrawn into a plain EMF first.
                _meta = ConvertToEmf(meta, parseEmfPlus);
                // From here until the finally block, _hdcXform refers to the reference DC;
                // advanced mode lets SetWorldTransform records take effect on it.
                _hdcXform = refDC.Hdc;
                SetGraphicsMode(_hdcXform, GM_ADVANCED);
                try
                {
                    // EnumerateMetafile needs a Graphics to drive it; a 1x1 bitmap supplies one,
                    // and each record is handed to MetafileCallback.
                    using (Bitmap bmp = new Bitmap(1, 1))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.EnumerateMetafile(_meta, PointF.Empty, MetafileCallback);
                        }
                    }
                }
                finally
                {
                    // Runs even when a handler throws, so the DC handle does not linger in the
                    // field and objects do not carry into the next render.
                    _hdcXform = IntPtr.Zero;
                    _gdiHandles.Clear();
                    _table.Clear();
                }
            }
        }

        /// <summary>
        /// Static form that always uses a fresh reference DC; a plain EMF is returned unchanged,
        /// anything else is redrawn.
        /// </summary>
        internal static Metafile ConvertToEmf(Metafile meta)
        {
            using (ReferenceDC rdc = new ReferenceDC(false))
            {
                return ConvertToEmf(meta, rdc);
            }
        }

        /// <summary>
        /// Plain EMF is returned as is, and so are EMF+ only and dual files when parseEmfPlus is
        /// true; every other type, including EMF+ when parsing is off, is redrawn into a plain EMF.
        /// </summary>
        Metafile ConvertToEmf(Metafile meta, bool parseEmfPlus)
        {
            MetafileType mfType = meta.GetMetafileHeader().Type;
            if (mfType == MetafileType.Emf)
                return meta;
            if (parseEmfPlus && (mfType == MetafileType.EmfPlusOnly || mfType == MetafileType.EmfPlusDual))
                return meta;

            if (_refDC != null)
                return ConvertToEmf(meta, _refDC);
            using (ReferenceDC rdc = new ReferenceDC(false))
            {
                return ConvertToEmf(meta, rdc);
            }
        }

        /// <summary>
        /// Creates an EmfOnly metafile framed in points from the source's pixel size and
        /// resolution, then draws the source into it, so GDI+ records it again as plain GDI
        /// records. Example: 960 by 480 pixels at 96 dpi gives a 720 by 360 point frame.
        /// </summary>
        static Metafile ConvertToEmf(Metafile meta, ReferenceDC refDC)
        {
            MetafileType mfType = meta.GetMetafileHeader().Type;
            if (mfType != MetafileType.Emf)
            {
                SizeF imgSize = GetImageSizeInPoints(meta);
                RectangleF rc = new RectangleF(PointF.Empty, imgSize);
                Metafile emfMeta = new Metafile(refDC.Hdc, rc, MetafileFrameUnit.Point, EmfType.EmfOnly);

                using (Graphics g = Graphics.FromImage(emfMeta))
                {
                    // The draw rectangle uses the source's Size rather than the point size
                    // computed above.
                    rc = new RectangleF(PointF.Empty, meta.Size);
                    g.DrawImage(meta, rc);
                }

                // The caller receives the new metafile; the input metafile is not disposed here.
                meta = emfMeta;
            }
            return meta;
        }

        /// <summary>
        /// Rectangle view of the clip: reading gives the region's single scan rectangle, or empty
        /// when the region is absent or made of several rectangles; writing replaces the whole
        /// region, and RectangleF.Empty clears it.
        /// </summary>
        protected RectangleF _clipRect
        {
            get { return _clipRegion.Rectangle; }
            set { _clipRegion.Replace(value); }
        }

        /// <summary>
        /// Informs that Graphics object has this font already
        /// </summary>
        public void SetKnownFont(Font font)
        {
        }

        /// <summary>
        /// Sets the unit used by ConvertUnits; a later EMF+ header or page transform record
        /// overwrites it.
        /// </summary>
        public void SetPageUnit(GraphicsUnit unit)
        {
            _pageUnit = unit;
        }

        /// <summary>
        /// Gets the size of the specified image in points
        /// </summary>
        internal static SizeF GetImageSizeInPoints(Image img)
        {
            float dpiX = img.HorizontalResolution;
            float dpiY = img.VerticalResolution;
            if (dpiX == 0)
                dpiX = 96;
            if (dpiY == 0)
                dpiY = 96;

            float cx = (float)Math.Round(img.Width * 72.0f / dpiX, 4);
            float cy = (float)Math.Round(img.Height * 72.0f / dpiY, 4);
            return new SizeF(cx, cy);
        }

        /// <summary>
        /// virtual method for those who wants handling own custom records
        /// </summary>
        protected virtual bool CustomCallback(BinaryReader br, EmfPlusRecordType recordType, int flags)
        {
            return false;
        }

        /// <summary>
        /// Moves drawing point
        /// </summary>
        protected virtual void EmfMoveTo(PointF pt)
        {
        }

        /// <summary>
        /// The offsets are raw floats applied to the clip region as they are, without going through
        /// ConvertPoint as coordinates read by ReadPointF do.
        /// </summary>
        void EmfPlusOffsetClip(BinaryReader br)
        {
            float dx = br.ReadSingle();
            float dy = br.ReadSingle();
            _clipRegion.Translate(dx, dy);
        }

        void EmfPlusResetClip()
        {
            _clipRegion.Reset();
        }

        /// <summary>
        /// Bits 8 to 11 of flags give the combine mode and the low byte the path's object id.
        /// Example: flags 0x0103 gives mode 1 (Intersect) with path 3. An id not in the table
        /// leaves the clip unchanged.
        /// </summary>
        void EmfPlusSetClipPath(int flags)
        {
            CombineMode cm = (CombineMode)((flags & 0xf00) >> 8);
            int objId = (flags & 0xff);
            if (_table.ContainsKey(objId))
            {
                GraphicsPath path = _table[objId] as GraphicsPath;
                switch (cm)
                {
                    case CombineMode.Replace:
                        _clipRegion.Replace(path);
                        break;
                    case CombineMode.Union:
                        _clipRegion.Union(path);
                        break;
                    case CombineMode.Intersect:
                        _clipRegion.Intersect(path);
                        break;
                    case CombineMode.Xor:
                        _clipRegion.Xor(path);
                        break;
                    case CombineMode.Exclude:
                        _clipRegion.Exclude(path);
                        break;
                    // Complement goes to ClipRegion.Add, which applies Region.Complement once a
                    // clip exists.
                    case CombineMode.Complement:
                        _clipRegion.Add(path);
                        break;
                }
            }
        }

        /// <summary>
        /// Same combine-mode decoding as the path variant, but the rectangle is read from the
        /// record body through ReadRectangleF, so it is converted like any other coordinate.
        /// </summary>
        void EmfPlusSetClipRect(int flags, BinaryReader br)
        {
            CombineMode cm = (CombineMode)((flags & 0xf00) >> 8);
            RectangleF rectNew = ReadRectangleF(br);
            GraphicsPath path = new GraphicsPath();
            switch (cm)
            {
                case CombineMode.Replace:
                    _clipRegion.Replace(rectNew);
                    break;
                case CombineMode.Union:
                    _clipRegion.Union(rectNew);
                    break;
                case CombineMode.Intersect:
                    _clipRegion.Intersect(rectNew);
                    break;
                case CombineMode.Exclude:
                    _clipRegion.Exclude(rectNew);
                    break;
                case CombineMode.Complement:
                    _clipRegion.Add(rectNew);
                    break;
                case CombineMode.Xor:
                    _clipRegion.Xor(rectNew);
                    break;
            }
        }

        /// <summary>
        /// Same decoding as the path variant with a Region object; with Replace, an object that is
        /// not a Region makes the cast null and clears the clip.
        /// </summary>
        void EmfPlusSetClipRegion(int flags)
        {
            CombineMode cm = (CombineMode)((flags & 0xf00) >> 8);
            int objId = (flags & 0xff);
            if (_table.ContainsKey(objId))
            {
                Region region = _table[objId] as Region;
                switch (cm)
                {
                    case CombineMode.Replace:
                        _clipRegion.Replace(region);
                        break;
                    case CombineMode.Union:
                        _clipRegion.Union(region);
                        break;
                    case CombineMode.Intersect:
                        _clipRegion.Intersect(region);
                        break;
                    case CombineMode.Xor:
                        _clipRegion.Xor(region);
                        break;
                    case CombineMode.Exclude:
                        _clipRegion.Exclude(region);
                        break;
                    case CombineMode.Complement:
                        _clipRegion.Add(region);
                        break;
                }
            }
        }

        void EmfPlusComment(BinaryReader br)
        {
        }

        void EmfPlusGetDC()
        {
        }

        /// <summary>
        /// Bit 15 of flags sets _dualMode. Fields follow in order: signature, version (whose top
        /// bit sets _videoContext), then horizontal and vertical dpi, which replace the metafile
        /// resolution for all later conversions.
        /// </summary>
        void EmfPlusHeader(int flags, BinaryReader br)
        {
            _dualMode = (flags & 0x8000) != 0;

            // check EMF + signature
            _plusSignature = br.ReadUInt32();

            uint emfVersion = br.ReadUInt32();
            _videoContext = (emfVersion & 0x80000000) != 0;

            int hres = br.ReadInt32();
            int vres = br.ReadInt32();

            _dpi = new PointF(hres, vres);
            // The page unit becomes value 0, GraphicsUnit.World, which ConvertUnits scales by
            // dpi/96.
            _pageUnit = (GraphicsUnit)0;
        }

        /// <summary>
        /// Outline records share one pattern: save _brush and _pen, install a transparent brush and
        /// the pen whose id is in the low byte of flags, draw, then restore both. An id not in the
        /// table keeps the current pen.
        /// </summary>
        void EmfPlusDrawArc(int flags, BinaryReader br)
        {
            // Bit 14 (0x4000) selects compressed 16-bit coordinates; otherwise floats are read.
            bool emf = (flags & 0x4000) != 0;
            Brush oldBrash = _brush;
            _brush = new SolidBrush(Color.Transparent);
            Pen oldPen = _pen;
            int penId = (flags & 0xff);
            if (_table.ContainsKey(penId))
                _pen = _table[penId] as Pen;
            float startAngle = br.ReadSingle();
            float sweepAngle = br.ReadSingle();
            RectangleF rc = RectangleF.Empty;
            if (emf)
                rc = ReadRectangleS(br);
            else
                rc = ReadRectangleF(br);
            EmfPieArc(rc, startAngle, sweepAngle, false, false);
            _brush = oldBrash;
            _pen = oldPen;
        }

        /// <summary>
        /// Reads a point count and the points, then hands them all to EmfPolyBezier as one Bezier
        /// list.
        /// </summary>
        void EmfPlusDrawBeziers(int flags, BinaryReader br)
        {
            bool emf = (flags & 0x4000) != 0;
            // Bit 8 (0x100) selects relative points, each a pair of signed bytes added to
            // _currPoint; it is tested before bit 14, so it wins when both are set.
            bool emfC = (flags & 0x100) != 0;
            Brush oldBrash = _brush;
            _brush = new SolidBrush(Color.Transparent);
            Pen oldPen = _pen;
            int penId = (flags & 0xff);
            if (_table.ContainsKey(penId))
                _pen = _table[penId] as Pen;

            int coordCnt = br.ReadInt32();
            List<PointF> pts = new List<PointF>();
            for (int i = 0; i < coordCnt; ++i)
            {
                if (emfC)
                    pts.Add(PointF.Add(_currPoint, ReadSizeByte(br)));
                else if (emf)
                    pts.Add(ReadPointShort(br));
                else
                    pts.Add(ReadPointF(br));
            }
            PointF[] ptf = pts.ToArray();
            EmfPolyBezier(ptf);
            _brush = oldBrash;
            _pen = oldPen;
        }

        /// <summary>
        /// Reads tension and points like the Bezier record, appends the first point again to close
        /// the figure, and draws without filling.
        /// </summary>
        void EmfPlusDrawClosedCurve(int flags, BinaryReader br)
        {
            bool emf = (flags & 0x4000) != 0;
            bool emfC = (flags & 0x100) != 0;
            Brush oldBrash = _brush;
            _brush = new SolidBrush(Color.Transparent);
            Pen oldPen = _pen;
            int penId = (flags & 0xff);
            if (_table.ContainsKey(penId))
                _pen = _table[penId] as Pen;

            float tension = br.ReadSingle();
            int coordCnt = br.ReadInt32();
            List<PointF> pts = new List<PointF>();
            for (int i = 0; i < coordCnt; ++i)
            {
                if (emfC)
                    pts.Add(PointF.Add(_currPoint, ReadSizeByte(br)));
                else if (emf)
                    pts.Add(ReadPointShort(br));
                else
                    pts.Add(ReadPointF(br));
            }
            if (pts.Count > 0)
                pts.Add(pts[0]);
            PointF[] ptf = pts.ToArray();
            // Beziers are used only with non-zero tension and a closed count of the form 3n+1 (4,
            // 7, 10...). Example: 6 input points become 7 and are drawn as Beziers; 5 become 6 and
            // fall back to a polyline.
            if (tension == 0 || pts.Count < 4 || pts.Count % 3 != 1)
                EmfPolygon(ptf, false);
            else
                EmfPolyBezier(ptf);
            _brush = oldBrash;
            _pen = oldPen;
        }

        /// <summary>
        /// Reads tension, a starting offset, a limit and the points, then copies points from the
        /// offset until the copied count plus one reaches the limit. Example: offset 1, limit 4 and
        /// six points copy points 1, 2 and 3.
        /// </summary>
        void EmfPlusDrawCurve(int flags, BinaryReader br)
        {
            bool emf = (flags & 0x4000) != 0;
            Brush oldBrash = _brush;
            _brush = new SolidBrush(Color.Transparent);
            Pen oldPen = _pen;
            int penId = (flags & 0xff);
            if (_table.ContainsKey(penId))
                _pen = _table[penId] as Pen;

            float tension = br.ReadSingle();
            int offset = br.ReadInt32();
            int numSegs = br.ReadInt32(); //Not exacly the number of segment just has to be grater then 1
            int n = br.ReadInt32();
            List<PointF> pts = new List<PointF>();
            for (int i = 0; i < n; ++i)
            {
                if (emf)
                    pts.Add(ReadPointShort(br));
                else
                    pts.Add(ReadPointF(br));
            }
            List<PointF> segment = new List<PointF>();
            for (int i = offset; i < n; ++i)
            {
                segment.Add(pts[i]);
                if ((segment.Count + 1) >= numSegs)
                    break;
            }
            PointF[] ptf = segment.ToArray();
            // The same 3n+1 rule as closed curves chooses between Beziers and a polyline; the
            // three points of the example above give a polyline.
            if (tension == 0 || ptf.Length < 4 || ptf.Length % 3 != 1)
                EmfPolygon(ptf, false);
            else
                EmfPolyBezier(ptf);
            _brush = oldBrash;
            _pen = oldPen;
        }

        /// <summary>
        /// Font id in the low byte selects the EMF+ font; bit 15 means an inline ARGB color follows
        /// instead of a brush id. Glyph codes become characters of the string and positions are
        /// read, then the text is measured and sent to EmfExtTextOut at the rendering origin.
        /// </summary>
        void EmfPlusDrawDriverString(int flags, BinaryReader br)
        {
            bool useColor = (flags & 0x8000) != 0;

            // set font
            int fontId = (flags & 0xff);
            if (_table.ContainsKey(fontId))
                _font = _table[fontId] as Font;

            Brush oldBrush = _brush;
            if (useColor)
            {
                _brush = new SolidBrush(ReadColorPlus(br));
            }
            else
            {
                int brushId = br.ReadInt32();
                if (_table.ContainsKey(brushId))
                    _brush = _table[brushId] as Brush;
            }

            int factid = br.ReadInt32();
            bool useMatrix = br.ReadInt32() == 1;
            int glyphcnt = br.ReadInt32();

            List<UInt16> glyphs = new List<ushort>();
            for (int i = 0; i < glyphcnt; ++i)
                glyphs.Add(br.ReadUInt16());

            int pointCnt;
            // Option bit 2 (0x04) means a single position is stored; otherwise there is one
            // position per glyph.
            if ((factid & 0x04) != 0)
                pointCnt = 1;
            else
                pointCnt = glyphcnt;

            List<PointF> points = new List<PointF>();
            for (int i = 0; i < pointCnt; ++i)
                points.Add(ReadPointF(br));

            if (useMatrix)
            {
                float em11 = br.ReadSingle();
                float em12 = br.ReadSingle();
                float em21 = br.ReadSingle();
                float em22 = br.ReadSingle();
                float emDx = br.ReadSingle();
                float emDy = br.ReadSingle();
                Matrix matrix = new Matrix(em11, em12, em21, em22, emDx, emDy);
            }

            PointF point = PointF.Empty;
            PointF rop = _renderingOrigin;
            RectangleF rc = RectangleF.Empty;
            StringBuilder sb = new StringBuilder();
            int opts = 0;
            List<List<int>> section = new List<List<int>>();

            // When option bit 0 is clear the characters are glyph indices, signalled downstream
            // with ETO_GLYPH_INDEX.
            if ((factid & 0x01) == 0)
                opts |= ETO_GLYPH_INDEX;

            for (int i = 0; i < glyphs.Count; ++i)
            {
                sb.Append((char)glyphs[i]);
            }

            for (int i = 0; i < pointCnt; ++i)
            {
                if (point.IsEmpty)
                {
                    section.Add(new List<int>());
                    point = points[i];
                }
                float dx = points[i].X;
            }

            // A MetaFont wrapping the current EMF+ font is created only when no GDI font has been
            // selected yet, since the GDI text path skips text while _metaFont is null.
            if (_metaFont == null)
                _metaFont = new MetaFont(this, _font);

            string str = sb.ToString();

            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Tabs become four spaces and non-breaking spaces plain spaces only for
                    // measuring; str was taken before these replacements and is what gets drawn.
                    sb.Replace("\t", "    ");
                    sb.Replace('\u00A0', ' ');
                    g.PageUnit = GraphicsUnit.Point;
                    SizeF sizef = g.MeasureString(sb.ToString(), _font);
                    // The measured size is enlarged by 10 percent. Example: text measuring 50 by
                    // 12 points gets a 55 by 13.2 box at the rendering origin.
                    rc = new RectangleF(rop.X, rop.Y, sizef.Width * 1.1f, sizef.Height * 1.1f);
                }
            }

            // The same rectangle serves as bounds and clip, and no per-character advances are
            // passed.
            EmfExtTextOut(rop, rc, rc, str, opts, null, null);
            _brush = oldBrush;
        }

        /// <summary>
        /// A full 360-degree sweep from angle 0 outlines the whole ellipse without filling.
        /// </summary>
        void EmfPlusDrawEllipse(int flags, BinaryReader br)
        {
            bool emf = (flags & 0x4000) != 0;
            Brush oldBrash = _brush;
            _brush = new SolidBrush(Color.Transparent);
            Pen oldPen = _pen;
            int penId = (flags & 0xff);
            if (_table.ContainsKey(penId))
                _pen = _table[penId] as Pen;
            RectangleF rc = RectangleF.Empty;
            if (emf)
                rc = ReadRectangleS(br);
            else
                rc = ReadRectangleF(br);
            EmfPieArc(rc, 0, 360, false, false);
            _brush = oldBrash;
            _pen = oldPen;
        }

        /// <summary>
        /// Low byte gives the image id; the record then holds an attributes id, the source unit,
        /// the destination rectangle and the source rectangle.
        /// </summary>
        void EmfPlusDrawImage(int flags, BinaryReader br)
        {
            bool emf = (flags & 0x4000) != 0;
            int imgId = (flags & 0xff);
            int attributesId = br.ReadInt32();
            if (_table.ContainsKey(attributesId))
                _ = _table[attributesId];
            // The destination rectangle is always read as floats; bit 14 affects only how the
            // source rectangle is read.
            GraphicsUnit gu = (GraphicsUnit)br.ReadInt32();
            RectangleF dest = ReadRectangleF(br);
            RectangleF src;
            if (emf)
                src = ReadRectangleS(br);
            else
                src = ReadRectangleF(br);

            if (_table.ContainsKey(imgId))
            {
                Image img = _table[imgId] as Image;
                if (img != null)
                {
                    // The source rectangle becomes both the draw and the clip rectangle; when it
                    // is empty its location is kept and the destination size used.
                    RectangleF rc = src;
                    if (rc.IsEmpty)
                        rc = new RectangleF(src.Location, dest.Size);
                    // The current clip is pushed, replaced by the image rectangle for the draw,
                    // then popped back; if the stack is empty the clip is cleared instead.
                    if (_clipStack == null)
                        _clipStack = new Stack<RectangleF>();
                    _clipStack.Push(_clipRect);
                    _clipRect = rc;
                    EmfDrawImage(rc, img, gu);
                    if (_clipStack != null && _clipStack.Count > 0)
                        _clipRect = _clipStack.Pop();
                    else
                        _clipRect = RectangleF.Empty;
                }
            }
        }

        /// <summary>
        /// Reads attributes, unit, source rectangle and a list of points; the first three points
        /// (top-left, top-right, bottom-left) span the rectangle the image is drawn into.
        /// </summary>
        void EmfPlusDrawImagePoints(int flags, BinaryReader br)
        {
            bool emf = (flags & 0x4000) != 0;
            bool emfC = (flags & 0x100) != 0;
            int imgId = (flags & 0xff);
            ImageAttributes ia = null;
            int attributesId = br.ReadInt32();
            if (_table.ContainsKey(attributesId))
                ia = _table[attributesId] as ImageAttributes;
            GraphicsUnit gu = (GraphicsUnit)br.ReadInt32();
            RectangleF src = ReadRectangleF(br);
            int n = br.ReadInt32();
            List<PointF> pts = new List<PointF>();
            for (int i = 0; i < n; ++i)
            {
                if (emfC)
                    pts.Add(PointF.Add(_currPoint, ReadSizeByte(br)));
                else if (emf)
                    pts.Add(ReadPointShort(br));
                else
                    pts.Add(ReadPointF(br));
            }
            // At least three points are needed to span the rectangle; fewer points draw nothing.
            if (_table.ContainsKey(imgId) && pts.Count >= 3)
            {
                Image img = _table[imgId] as Image;
                if (img != null)
                {
                    PointF[] ptfs = pts.ToArray();
                    // Example: (10,10), (110,10), (10,60) give a 100 by 50 rectangle at (10,10);
                    // any skew in the parallelogram is dropped.
                    PointF ptfTpEt = ptfs[0];   // top-left
                    PointF ptfTpR = ptfs[1];    // top-right
                    PointF ptfBtEt = ptfs[2];   // bottom-left
                    RectangleF rc = new RectangleF(ptfTpEt.X, ptfTpEt.Y, ptfTpR.X - ptfTpEt.X, ptfBtEt.Y - ptfTpEt.Y);
                    if (rc.IsEmpty)
                        rc = new RectangleF(ptfTpEt, src.Size);

                    // ApplyAttributes returns a new bitmap rendered through the attributes, so the
                    // flips below then act on that copy.
                    if (ia != null)
                        img = ApplyAttributes(img, ia);

                    // A negative height flips the image vertically and a negative width
                    // horizontally; RotateFlip changes the image object itself, which is the
                    // table's instance when no attributes were applied.
                    if (rc.Height < 0)
                        img.RotateFlip(RotateFlipType.Rotate180FlipX);
                    if (rc.Width < 0)
                        img.RotateFlip(RotateFlipType.Rotate180FlipY);

                    // Same push, draw, pop of the clip as in EmfPlusDrawImage.
                    if (_clipStack == null)
                        _clipStack = new Stack<RectangleF>();
                    _clipStack.Push(_clipRect);
                    _clipRect = rc;
                    EmfDrawImage(rc, img, gu);
                    if (_clipStack != null && _clipStack.Count > 0)
                        _clipRect = _clipStack.Pop();
                    else
                        _clipRect = RectangleF.Empty;
                }
            }
        }

        /// <summary>
        /// Reads a point count and points in relative, compressed or float form and draws them as
        /// one polyline.
        /// </summary>
        void EmfPlusDrawLines(int flags, BinaryReader br)
        {
            bool emf = (flags & 0x4000) != 0;
            // Bit 13 (0x2000) asks for the figure to be closed and becomes EmfPolygon's close
            // flag.
            bool emfO = (flags & 0x2000) != 0;
            bool emfC = (flags & 0x100) != 0;
            Brush oldBrash = _brush;
            _brush = new SolidBrush(Color.Transparent);
            Pen oldPen = _pen;
            int penId = (flags & 0xff);
            if (_table.ContainsKey(penId))
                _pen = _table[penId] as Pen;
            int n = br.ReadInt32();
            List<PointF> pts = new List<PointF>();
            for (int i = 0; i < n; ++i)
            {
                if (emfC)
                    pts.Add(PointF.Add(_currPoint, ReadSizeByte(br)));
                else if (emf)
                    pts.Add(ReadPointShort(br));
                else
                    pts.Add(ReadPointF(br));
            }
            PointF[] ptfs = pts.ToArray();
            EmfPolygon(ptfs, emfO);
            _brush = oldBrash;
            _pen = oldPen;
        }

        /// <summary>
        /// Here the low byte of flags is the path id and the pen id comes from the record body,
        /// unlike the other outline records.
        /// </summary>
        void EmfPlusDrawPath(int flags, BinaryReader br)
        {
            int pathId = (flags & 0xff);
            Brush oldBrash = _brush;
            _brush = new SolidBrush(Color.Transparent);
            Pen oldPen = _pen;
            int penId = br.ReadInt32();
            if (_table.ContainsKey(penId))
                _pen = _table[penId] as Pen;

            if (_table.ContainsKey(pathId))
            {
                GraphicsPath path = _table[pathId] as GraphicsPath;
                if (path != null)
                    EmfPath(path, true);
            }
            _brush = oldBrash;
            _pen = oldPen;
        }

        /// <summary>
        /// Same layout as the arc record; pie is set so the radii are drawn too.
        /// </summary>
        void EmfPlusDrawPie(int flags, BinaryReader br)
        {
            bool emf = (flags & 0x4000) != 0;
            Brush oldBrash = _brush;
            _brush = new SolidBrush(Color.Transparent);
            Pen oldPen = _pen;
            int penId = (flags & 0xff);
            if (_table.ContainsKey(penId))
                _pen = _table[penId] as Pen;
            float startAngle = br.ReadSingle();
            float sweepAngle = br.ReadSingle();
            RectangleF rc = RectangleF.Empty;
            if (emf)
                rc = ReadRectangleS(br);
            else
                rc = ReadRectangleF(br);
            EmfPieArc(rc, startAngle, sweepAngle, true, false);
            _brush = oldBrash;
            _pen = oldPen;
        }

        /// <summary>
        /// Each rectangle in the list is outlined with a separate EmfDrawRectangle call.
        /// </summary>
        void EmfPlusDrawRects(int flags, BinaryReader br)
        {
            bool emf = (flags & 0x4000) != 0;
            Brush oldBrash = _brush;
            _brush = new SolidBrush(Color.Transparent);
            Pen oldPen = _pen;
            int penId = (flags & 0xff);
            if (_table.ContainsKey(penId))
                _pen = _table[penId] as Pen;
            int n = br.ReadInt32();
            List<RectangleF> rcs = new List<RectangleF>();
            for (int i = 0; i < n; ++i)
            {
                if (emf)
                    rcs.Add(ReadRectangleS(br));
                else
                    rcs.Add(ReadRectangleF(br));
            }
            // All rectangles are read first, so the reader has consumed the whole list before any
            // drawing happens.
            for (int i = 0; i < rcs.Count; ++i)
                EmfDrawRectangle(rcs[i]);
            _brush = oldBrash;
            _pen = oldPen;
        }

        /// <summary>
        /// Font id in the low byte, else the current EMF+ font; bit 15 means an inline color
        /// instead of a brush id. A string format id, the character count, the layout rectangle and
        /// the UTF-16 text follow.
        /// </summary>
        void EmfPlusDrawString(int flags, BinaryReader br)
        {
            bool useColor = (flags & 0x8000) != 0;
            Font font = _font;
            float widthCoeff = 1f;
            int fontId = (flags & 0xff);
            if (_table.ContainsKey(fontId))
                font = _table[fontId] as Font;
            // With a world transform that has no vertical offset, the em size is pushed through
            // it. Example: a 10-point font under a vertical scale of 2 becomes 20 points, and
            // widthCoeff 0.5 is passed to EmfDrawString.
            if (_transform != null && _transform.OffsetY == 0)
            {
                PointF[] ptfs = new PointF[] { new PointF(0, font.Size) };
                _transform.TransformPoints(ptfs);
                float fSize = Math.Abs(ptfs[0].Y);
                if (font.Size != fSize)
                {
                    widthCoeff = font.Size / fSize;
                    font = new Font(font.FontFamily, fSize, font.Style);
                }
            }
            // The string's brush is held locally; _brush is only assigned after drawing.
            Brush brush = _brush;
            if (useColor)
            {
                brush = new SolidBrush(ReadColorPlus(br));
            }
            else
            {
                int brushId = br.ReadInt32();
                if (_table.ContainsKey(brushId))
                    brush = _table[brushId] as Brush;
            }
            // A format object taken from the table is modified in place by the flag edits below.
            StringFormat sf = StringFormat.GenericDefault;
            int sfId = br.ReadInt32();
            if (_table.ContainsKey(sfId))
                sf = _table[sfId] as StringFormat;

            int n = br.ReadInt32();
            RectangleF rc = ReadRectangleF(br);
            StringBuilder str = new StringBuilder(n);
            for (int i = 0; i < n; ++i)
                str.Append((char)br.ReadUInt16());

            // FitBlackBox adds NoWrap, and an empty layout rectangle adds NoClip, so text laid out
            // at a point is not clipped to zero size.
            if ((sf.FormatFlags & StringFormatFlags.FitBlackBox) != 0)
                sf.FormatFlags |= StringFormatFlags.NoWrap;

            if (rc.IsEmpty)
                sf.FormatFlags |= StringFormatFlags.NoClip;

            // After the call, _brush is left holding the string's brush.
            EmfDrawString(str.ToString(), font, brush, rc, sf, widthCoeff);
            _brush = brush;
        }

        /// <summary>
        /// Fill records mirror the outline ones: _pen is set to null so only the brush paints, bit
        /// 15 selects an inline ARGB color instead of a brush id, and both fields are restored
        /// afterwards.
        /// </summary>
        void EmfPlusFillClosedCurve(int flags, BinaryReader br)
        {
            bool useColor = (flags & 0x8000) != 0;
            bool emf = (flags & 0x4000) != 0;
            bool emfC = (flags & 0x100) != 0;
            Pen oldPen = _pen;
            _pen = null;
            Brush oldbrush = _brush;

            if (useColor)
            {
                _brush = new SolidBrush(ReadColorPlus(br));
            }
            else
            {
                int brushId = br.ReadInt32();
                if (_table.ContainsKey(brushId))
                    _brush = _table[brushId] as Brush;
            }

            float tension = br.ReadSingle();
            int n = br.ReadInt32();
            List<PointF> pts = new List<PointF>();
            for (int i = 0; i < n; ++i)
            {
                if (emfC)
                    pts.Add(PointF.Add(_currPoint, ReadSizeByte(br)));
                else if (emf)
                    pts.Add(ReadPointShort(br));
                else
                    pts.Add(ReadPointF(br));
            }
            if (pts.Count > 0)
                pts.Add(pts[0]);
            PointF[] ptfs = pts.ToArray();
            // Any non-zero tension sends the closed point list to EmfPolyBezier, with no check on
            // the point count.
            if (tension == 0)
                EmfPolygon(ptfs, true);
            else
                EmfPolyBezier(ptfs);
            _brush = oldbrush;
            _pen = oldPen;
        }

        /// <summary>
        /// Full 360-degree sweep with fill set fills the whole ellipse.
        /// </summary>
        void EmfPlusFillEllipse(int flags, BinaryReader br)
        {
            bool useColor = (flags & 0x8000) != 0;
            bool emf = (flags & 0x4000) != 0;
            Pen oldPen = _pen;
            _pen = null;
            Brush oldbrush = _brush;
            if (useColor)
            {
                _brush = new SolidBrush(ReadColorPlus(br));
            }
            else
            {
                int brushId = br.ReadInt32();
                if (_table.ContainsKey(brushId))
                    _brush = _table[brushId] as Brush;
            }
            RectangleF rc = RectangleF.Empty;
            if (emf)
                rc = ReadRectangleS(br);
            else
                rc = ReadRectangleF(br);
            EmfPieArc(rc, 0, 360, false, true);
            _brush = oldbrush;
            _pen = oldPen;
        }

        /// <summary>
        /// The path id is in the low byte of flags; a path not in the table is not drawn.
        /// </summary>
        void EmfPlusFillPath(int flags, BinaryReader br)
        {
            bool useColor = (flags & 0x8000) != 0;
            int pathId = (flags & 0xff);
            Pen oldPen = _pen;
            _pen = null;
            Brush oldbrush = _brush;
            if (useColor)
            {
                _brush = new SolidBrush(ReadColorPlus(br));
            }
            else
            {
                int brushId = br.ReadInt32();
                if (_table.ContainsKey(brushId))
                    _brush = _table[brushId] as Brush;
            }
            if (_table.ContainsKey(pathId))
            {
                GraphicsPath path = _table[pathId] as GraphicsPath;
                EmfPath(path, true);
            }
            _brush = oldbrush;
            _pen = oldPen;
        }

        /// <summary>
        /// Same layout as the outline pie record, with fill set.
        /// </summary>
        void EmfPlusFillPie(int flags, BinaryReader br)
        {
            bool useColor = (flags & 0x8000) != 0;
            bool emf = (flags & 0x4000) != 0;
            Pen oldPen = _pen;
            _pen = null;
            Brush oldbrush = _brush;
            if (useColor)
            {
                _brush = new SolidBrush(ReadColorPlus(br));
            }
            else
            {
                int brushId = br.ReadInt32();
                if (_table.ContainsKey(brushId))
                    _brush = _table[brushId] as Brush;
            }
            float startAngle = br.ReadSingle();
            float sweepAngle = br.ReadSingle();
            RectangleF rc = RectangleF.Empty;
            if (emf)
                rc = ReadRectangleS(br);
            else
                rc = ReadRectangleF(br);
            EmfPieArc(rc, startAngle, sweepAngle, true, true);
            _brush = oldbrush;
            _pen = oldPen;
        }

        /// <summary>
        /// Reads the points like the outline records and closes them by repeating the first point
        /// before filling.
        /// </summary>
        void EmfPlusFillPolygon(int flags, BinaryReader br)
        {
            bool useColor = (flags & 0x8000) != 0;
            bool emf = (flags & 0x4000) != 0;
            bool emfC = (flags & 0x100) != 0;
            Pen oldPen = _pen;
            _pen = null;
            Brush oldbrush = _brush;
            if (useColor)
            {
                _brush = new SolidBrush(ReadColorPlus(br));
            }
            else
            {
                int brushId = br.ReadInt32();
                if (_table.ContainsKey(brushId))
                    _brush = _table[brushId] as Brush;
            }
            int n = br.ReadInt32();
            List<PointF> pts = new List<PointF>();
            for (int i = 0; i < n; ++i)
            {
                if (emfC)
                    pts.Add(PointF.Add(_currPoint, ReadSizeByte(br)));
                else if (emf)
                    pts.Add(ReadPointShort(br));
                else
                    pts.Add(ReadPointF(br));
            }
            if (pts.Count > 0)
                pts.Add(pts[0]);
            PointF[] ptfs = pts.ToArray();
            EmfPolygon(ptfs, true);
            _brush = oldbrush;
            _pen = oldPen;
        }

        /// <summary>
        /// Each rectangle is filled with a separate EmfFillRectangle call using the chosen brush.
        /// </summary>
        void EmfPlusFillRects(int flags, BinaryReader br)
        {
            bool useColor = (flags & 0x8000) != 0;
            bool emf = (flags & 0x4000) != 0;
            Pen oldPen = _pen;
            _pen = null;
            Brush oldbrush = _brush;
            if (useColor)
            {
                _brush = new SolidBrush(ReadColorPlus(br));
            }
            else
            {
                int brushId = br.ReadInt32();
                if (_table.ContainsKey(brushId))
                    _brush = _table[brushId] as Brush;
            }
            int n = br.ReadInt32();
            List<RectangleF> rcs = new List<RectangleF>();
            for (int i = 0; i < n; ++i)
            {
                if (emf)
                    rcs.Add(ReadRectangleS(br));
                else
                    rcs.Add(ReadRectangleF(br));
            }
            for (int i = 0; i < rcs.Count; ++i)
                EmfFillRectangle(rcs[i]);
            _brush = oldbrush;
            _pen = oldPen;
        }

        /// <summary>
        /// Decodes the brush and region id the same way as the other fill records and enumerates
        /// the region's scan rectangles with an identity matrix.
        /// </summary>
        void EmfPlusFillRegion(int flags, BinaryReader br)
        {
            bool useColor = (flags & 0x8000) != 0;
            int rgnId = (flags & 0xff);
            Pen oldPen = _pen;
            _pen = null;
            Brush oldbrush = _brush;
            if (useColor)
            {
                _brush = new SolidBrush(ReadColorPlus(br));
            }
            else
            {
                int brushId = br.ReadInt32();
                if (_table.ContainsKey(brushId))
                    _brush = _table[brushId] as Brush;
            }
            if (_table.ContainsKey(rgnId))
            {
                Region region = _table[rgnId] as Region;
                Matrix matrix = new Matrix();
                foreach (var rc in region.GetRegionScans(matrix))
                {
                }
            }
            _brush = oldbrush;
            _pen = oldPen;
        }

        /// <summary>
        /// Bits 8 to 14 of flags give the object type and the low byte the id. Example: flags
        /// 0x0205 stores a pen in slot 5. Unknown types only free the slot.
        /// </summary>
        void EmfPlusObject(int flags, BinaryReader br)
        {
            int type = (flags & 0x7f00) >> 8;
            int id = (flags & 0xff);
            // Removing first lets a new object of any type take over an id that later records
            // refer to.
            if (_table.ContainsKey(id))
                _table.Remove(id);
            switch (type)
            {
                case 1:
                    Brush brush = ReadBrushPlus(br);
                    _table.Add(id, brush);
                    break;
                case 2:
                    Pen pen = ReadPenPlus(br);
                    _table.Add(id, pen);
                    break;
                case 3:
                    GraphicsPath gp = ReadPathPlus(br);
                    _table.Add(id, gp);
                    break;
                case 4:
                    Region region = ReadRegionPlus(br);
                    _table.Add(id, region);
                    break;
                case 5:
                    Image img = ReadImagePlus(br);
                    _table.Add(id, img);
                    break;
                case 6:
                    Font font = ReadFontPlus(br);
                    _table.Add(id, font);
                    break;
                case 7:
                    StringFormat sf = ReadStringFormatPlus(br);
                    _table.Add(id, sf);
                    break;
                case 8:
                    ImageAttributes ia = ReadImageAttributePlus(br);
                    _table.Add(id, ia);
                    break;
                case 9:
                    CustomLineCap clc = ReadCustomLineCapPlus(br);
                    _table.Add(id, clc);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the 16-byte class GUID and the length-prefixed payload so the reader moves past
        /// them.
        /// </summary>
        void EmfPlusSerializableObject(int flags, int size, BinaryReader br)
        {
            Guid guidClass = new Guid(br.ReadBytes(16));
            int cbData = br.ReadInt32();
            byte[] data = br.ReadBytes(cbData);
            // we have nothing to do with this data so far
        }

        /// <summary>
        /// One 32-bit ARGB value with alpha in the high byte; 0xFF0000FF is opaque blue.
        /// </summary>
        Color ReadColorPlus(BinaryReader br)
        {
            int val = br.ReadInt32();
            return Color.FromArgb(val);
        }

        /// <summary>
        /// Reads version and type and builds the matching brush for types 0 to 4; any other type,
        /// or a path gradient without its expected flag or boundary points, falls back to a solid
        /// black brush.
        /// </summary>
        Brush ReadBrushPlus(BinaryReader br)
        {
            uint brVersion = br.ReadUInt32();
            int brType = br.ReadInt32();
            switch (brType)
            {
                case 0:     //BrushTypeSolidColor
                    return new SolidBrush(ReadColorPlus(br));
                case 1:     //BrushTypeHatchFill
                    // Arguments are evaluated left to right, so the reads come in record order:
                    // hatch style, then foreground, then background color.
                    return new HatchBrush((HatchStyle)br.ReadUInt32(), ReadColorPlus(br), ReadColorPlus(br));
                case 2:     //BrushTypeTextureFill
                    int brflags = br.ReadInt32();
                    WrapMode wm = (WrapMode)br.ReadInt32();
                    Matrix matrix = null;
                    // Bit 1 of the brush flags means a six-float transform precedes the texture
                    // image.
                    if ((brflags & 2) != 0)
                    {
                        matrix = new Matrix(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                    }
                    // The texture's image is read as an EMF+ image object and copied into a Bitmap
                    // for the brush.
                    TextureBrush tb = new TextureBrush(new Bitmap(ReadImagePlus(br)), wm);
                    if (matrix != null)
                        tb.MultiplyTransform(matrix);
                    return tb;
                case 3:     //BrushTypePathGradient
                    int grflags = br.ReadInt32();
                    // Bit 0 of the gradient flags must be set for the center, surrounding colors
                    // and boundary points to be read; each surrounding color is paired with a
                    // point.
                    if ((grflags & 1) != 0)
                    {
                        WrapMode wm3 = (WrapMode)br.ReadInt32();
                        Color centerColor = ReadColorPlus(br);
                        PointF centerPoint = ReadPointF(br);
                        int surroundingColorsNum = br.ReadInt32();
                        Color[] surroundingColors = new Color[surroundingColorsNum];
                        PointF[] surroundingPoints = new PointF[surroundingColorsNum];
                        for (int i = 0; i < surroundingColorsNum; ++i)
                        {
                            surroundingColors[i] = ReadColorPlus(br);
                            surroundingPoints[i] = ReadPointF(br);
                        }
                        // The boundary is a count-prefixed list of float points read through
                        // ReadPath, so it is converted like other coordinates.
                        PointF[] boundaryPath = ReadPath(br);
                        if (boundaryPath.Length > 0)
                        {
                            PathGradientBrush pgb = new PathGradientBrush(boundaryPath, wm3);
                            if (surroundingColorsNum > 0)
                            {
                                float[] surroundingPositions = new float[surroundingColorsNum];
                                ColorBlend cb = new ColorBlend();
                                cb.Colors = surroundingColors;
                                cb.Positions = surroundingPositions;
                            }
                            pgb.CenterColor = centerColor;
                            pgb.CenterPoint = centerPoint;
                            if ((grflags & 2) != 0)
                            {
                                Matrix gradTransf = new Matrix(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                                pgb.MultiplyTransform(gradTransf);
                            }
                            return pgb;
                        }
                    }
                    break;
                case 4:     //BrushTypeLinearGradient
                    int brflags1 = br.ReadInt32();
                    WrapMode wm2 = (WrapMode)br.ReadInt32();
                    RectangleF rcf = ReadRectangleF(br);
                    Color color1 = ReadColorPlus(br);
                    Color color2 = ReadColorPlus(br);
                    uint reserved = br.ReadUInt32();
                    uint reserved2 = br.ReadUInt32();
                    // The gradient mode is fixed to Horizontal; the two reserved words are read
                    // only to advance the reader.
                    LinearGradientMode lgm = LinearGradientMode.Horizontal;
                    return new LinearGradientBrush(rcf, color1, color2, lgm) { WrapMode = wm2 };
                default:
                    break;
            }
            return new SolidBrush(Color.Black);
        }

        /// <summary>
        /// Reads the pen header, then optional fields, each present only when its bit is set, in
        /// this fixed order: transform (0x1), start cap, end cap, join, miter limit, dash style,
        /// dash cap, dash offset, dash pattern, alignment, compound array, custom start cap, custom
        /// end cap (0x1000). The fields carry no tags, so the read order must stay as it is.
        /// </summary>
        Pen ReadPenPlus(BinaryReader br)
        {
            uint penVersion = br.ReadUInt32();
            uint penFilter = br.ReadUInt32();
            uint penFlags = br.ReadUInt32();
            int penUnits = br.ReadInt32();
            // The width goes through ConvertSize so it is in points, like the coordinates.
            float penWidth = ConvertSize(br.ReadSingle());
            // The pen starts from the current _brush and is recoloured from the brush record at
            // the end.
            Pen pen = new Pen(_brush, penWidth);
            if ((penFlags & 0x00000001) != 0)
            {
                Matrix matrix = new Matrix(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                pen.MultiplyTransform(matrix);
            }
            if ((penFlags & 0x00000002) != 0)
            {
                pen.StartCap = (LineCap)br.ReadInt32();
            }
            if ((penFlags & 0x00000004) != 0)
            {
                pen.EndCap = (LineCap)br.ReadInt32();
            }
            if ((penFlags & 0x00000008) != 0)
            {
                pen.LineJoin = (LineJoin)br.ReadInt32();
            }
            if ((penFlags & 0x00000010) != 0)
            {
                pen.MiterLimit = br.ReadSingle();
            }
            if ((penFlags & 0x00000020) != 0)
            {
                pen.DashStyle = (DashStyle)br.ReadInt32();
            }
            if ((penFlags & 0x00000040) != 0)
            {
                pen.DashCap = (DashCap)br.ReadInt32();
            }
            if ((penFlags & 0x00000080) != 0)
            {
                pen.DashOffset = br.ReadSingle();
            }
            // Dash patterns and compound arrays are each a count followed by that many floats.
            if ((penFlags & 0x00000100) != 0)
            {
                uint dataNum = br.ReadUInt32();
                List<float> dataArray = new List<float>();
                for (ulong i = 0; i < dataNum; i++)
                {
                    dataArray.Add(br.ReadSingle());
                }
                pen.DashPattern = dataArray.ToArray();
            }
            if ((penFlags & 0x00000200) != 0)
            {
                pen.Alignment = (PenAlignment)br.ReadInt32();
            }
            if ((penFlags & 0x00000400) != 0)
            {
                uint dataNum = br.ReadUInt32();
                List<float> dataArray = new List<float>();
                for (ulong i = 0; i < dataNum; i++)
                {
                    dataArray.Add(br.ReadSingle());
                }
                pen.CompoundArray = dataArray.ToArray();
            }
            if ((penFlags & 0x00000800) != 0)
            {
                uint dwoSize = br.ReadUInt32();
                pen.CustomStartCap = ReadCustomLineCapPlus(br);
            }
            if ((penFlags & 0x00001000) != 0)
            {
                uint dwoSize = br.ReadUInt32();
                pen.CustomEndCap = ReadCustomLineCapPlus(br);
            }
            // The pen's brush record comes last. A linear gradient only lends its first color;
            // every other brush is assigned as the pen's brush, a solid one after also setting
            // Color.
            var br1 = ReadBrushPlus(br);
            SolidBrush solidB = br1 as SolidBrush;
            if (solidB != null)
            {
                pen.Color = solidB.Color;
            }
            LinearGradientBrush lgb = br1 as LinearGradientBrush;
            if (lgb != null)
            {
                pen.Color = lgb.LinearColors[0];
            }
            else
            {
                pen.Brush = br1;
            }
            return pen;
        }

        /// <summary>
        /// Reads a point count, flags and then the points; relative (0x0100) is tested before
        /// compressed (0x4000), then floats are used. Without the 0x1000 flag the points form one
        /// closed polyline.
        /// </summary>
        GraphicsPath ReadPathPlus(BinaryReader br)
        {
            uint pathVersion = br.ReadUInt32();
            GraphicsPath gp = new GraphicsPath();

            int pointCount = br.ReadInt32();
            ushort flags = br.ReadUInt16();
            ushort reserved = br.ReadUInt16();

            bool compressed = (flags & 0x4000) != 0;
            bool extFlags = (flags & 0x1000) != 0;
            bool coordType = (flags & 0x0100) != 0;

            PointF[] points = new PointF[pointCount];
            for (int i = 0; i < pointCount; ++i)
            {
                if (coordType)
                    points[i] = PointF.Add(_currPoint, ReadSizeByte(br));
                else if (compressed)
                    points[i] = ReadPointShort(br);
                else
                    points[i] = ReadPointF(br);
            }

            byte[] types = new byte[pointCount];
            // With the 0x1000 flag one type byte per point follows the points. Runs of equal types
            // are collected and flushed as lines or Beziers when the type changes; a close-subpath
            // bit adds CloseFigure.
            if (extFlags)
            {
                for (int i = 0; i < points.Length; ++i)
                {
                    types[i] = br.ReadByte();
                }
                // Example: types 0, 1, 1, 1 keep all four points in one list, since the start
                // point is not flushed when the first line type arrives, and they are added as one
                // polyline at the end.
                byte prevType = 0;
                List<PointF> list = new List<PointF>();
                for (int i = 0; i < points.Length; ++i)
                {
                    if (prevType == types[i])
                    {
                        list.Add(points[i]);
                        continue;
                    }

                    switch (prevType)
                    {
                        case (byte)PathPointType.Line:
                            gp.AddLines(list.ToArray());
                            list.Clear();
                            break;
                        case (byte)PathPointType.Bezier:
                            gp.AddBeziers(list.ToArray());
                            list.Clear();
                            break;
                        case (byte)PathPointType.Line | (byte)PathPointType.CloseSubpath:
                            gp.AddLines(list.ToArray());
                            gp.CloseFigure();
                            list.Clear();
                            break;
                        case (byte)PathPointType.Bezier | (byte)PathPointType.CloseSubpath:
                            gp.AddLines(list.ToArray());
                            gp.CloseFigure();
                            list.Clear();
                            break;
                    }
                    prevType = types[i];
                    list.Add(points[i]);
                }
                if (list.Count > 0)
                {
                    if (prevType == (byte)PathPointType.Bezier)
                        gp.AddBeziers(list.ToArray());
                    else
                        gp.AddLines(list.ToArray());
                    if ((prevType & (byte)PathPointType.CloseSubpath) != 0)
                        gp.CloseFigure();
                }
            }
            else
            {
                // The compact form always closes the figure.
                gp.AddLines(points);
                gp.CloseFigure();
            }
            return gp;
        }

        /// <summary>
        /// The region starts as a new Region, which is infinite. A rectangle or path node is stored
        /// as pending, and a later combine tag applies the pending shape to the region; a combine
        /// tag with nothing pending does nothing. Empty and infinite tags reset the region at once.
        /// </summary>
        Region ReadRegionPlus(BinaryReader br)
        {
            uint regVersion = br.ReadUInt32();
            Region region = new Region();
            GraphicsPath rgPath = null;
            RectangleF rgRect = RectangleF.Empty;
            // The loop reads one more node than the stored count.
            int nodeCount = br.ReadInt32() + 1;
            for (int i = 0; i < nodeCount; ++i)
            {
                switch (br.ReadInt32())
                {
                    case (int)CombineMode.Intersect:
                        if (rgPath != null)
                        {
                            region.Intersect(rgPath);
                            rgPath = null;
                            continue;
                        }
                        if (rgRect != RectangleF.Empty)
                        {
                            region.Intersect(rgRect);
                            rgRect = RectangleF.Empty;
                            continue;
                        }
                        break;
                    case (int)CombineMode.Union:
                        if (rgPath != null)
                        {
                            region.Union(rgPath);
                            rgPath = null;
                            continue;
                        }
                        if (rgRect != RectangleF.Empty)
                        {
                            region.Union(rgRect);
                            rgRect = RectangleF.Empty;
                            continue;
                        }
                        break;
                    case (int)CombineMode.Xor:
                        if (rgPath != null)
                        {
                            region.Xor(rgPath);
                            rgPath = null;
                            continue;
                        }
                        if (rgRect != RectangleF.Empty)
                        {
                            region.Xor(rgRect);
                            rgRect = RectangleF.Empty;
                            continue;
                        }
                        break;
                    case (int)CombineMode.Exclude:
                        if (rgPath != null)
                        {
                            region.Exclude(rgPath);
                            rgPath = null;
                            continue;
                        }
                        if (rgRect != RectangleF.Empty)
                        {
                            region.Exclude(rgRect);
                            rgRect = RectangleF.Empty;
                            continue;
                        }
                        break;
                    case (int)CombineMode.Complement:
                        if (rgPath != null)
                        {
                            region.Complement(rgPath);
                            rgPath = null;
                            continue;
                        }
                        if (rgRect != RectangleF.Empty)
                        {
                            region.Complement(rgRect);
                            rgRect = RectangleF.Empty;
                            continue;
                        }
                        break;
                    // Tags 0x10000000 to 0x10000003 mark rectangle, path, empty and infinite
                    // nodes; a path node is preceded by its data size.
                    case 0x10000000:    //rect
                        rgRect = ReadRectangleF(br);
                        break;
                    case 0x10000001:    //path
                        int dataSize = br.ReadInt32();
                        long lastp = br.BaseStream.Position;
                        rgPath = ReadPathPlus(br);
                        break;
                    case 0x10000002:    //empty
                        region.MakeEmpty();
                        break;
                    case 0x10000003:    //infinite
                        region.MakeInfinite();
                        break;
                }
            }
            return region;
        }

        /// <summary>
        /// Reads em size, unit, style, a reserved word and a family name of length UTF-16
        /// characters (2*length bytes).
        /// </summary>
        Font ReadFontPlus(BinaryReader br)
        {
            uint fontVersion = br.ReadUInt32();     //not used
            float emSize = br.ReadSingle();
            GraphicsUnit graphicsUnit = (GraphicsUnit)br.ReadInt32();
            FontStyle fontStyle = (FontStyle)br.ReadInt32();
            uint rsvr = br.ReadUInt32();
            int length = br.ReadInt32();
            // The size is not converted through ConvertSize; the Font keeps the record's own unit.
            return new Font(System.Text.Encoding.Unicode.GetString(br.ReadBytes(length * 2)), emSize, fontStyle, graphicsUnit);
        }

        /// <summary>
        /// Decodes an image object with the same field layout as ReadImagePlus.
        /// </summary>
        Image ReadImagePlus1(BinaryReader br)
        {
            uint imgVersion = br.ReadUInt32();
            int size = (int)br.BaseStream.Length;
            int imgType = br.ReadInt32(); // 1 - bitmap, 2 - metafile
            Image img = null;
            if (imgType == 1)
            {
                int width = br.ReadInt32();
                int height = br.ReadInt32();
                int stride = br.ReadInt32();
                uint pixelFormat = br.ReadUInt32();
                bool png = (br.ReadInt32() == 1);
                var buff = br.ReadBytes(size - 24);
                if (png)
                {
                    using (MemoryStream imgStrm = new MemoryStream(buff))
                    {
                        img = Image.FromStream(imgStrm);
                    }
                }
                else
                {
                    PixelFormat pFmt = (PixelFormat)(int)pixelFormat;
                    if (FitsBitmapBuffer(buff, width, height, stride, pFmt))
                    {
                        GCHandle gch = GCHandle.Alloc(buff, GCHandleType.Pinned);
                        try
                        {
                            img = new Bitmap(width, height, stride, pFmt, gch.AddrOfPinnedObject());
                        }
                        finally
                        {
                            gch.Free();
                        }
                    }
                }
            }
            else if (imgType == 2)
            {
                int delta = br.ReadInt32();
                int headerSize = br.ReadInt32();
                var buff = br.ReadBytes(headerSize);
                using (MemoryStream imgStrm = new MemoryStream(buff))
                {
                    try
                    {
                        img = Image.FromStream(imgStrm);
                    }
                    catch (Exception)
                    {
                        img = null;
                    }
                }
            }
            return img;
        }

        /// <summary>
        /// Type 1 is a bitmap described by width, height, stride, pixel format and a compression
        /// flag; type 2 is a metafile whose bytes are loaded with Image.FromStream, and a failure
        /// there gives null.
        /// </summary>
        Image ReadImagePlus(BinaryReader br)
        {
            uint imgVersion = br.ReadUInt32();
            int size = (int)br.BaseStream.Length;
            int imgType = br.ReadInt32(); // 1 - bitmap, 2 - metafile
            Image img = null;
            // Width, height and stride are used only for raw pixel data; compressed data carries
            // its own dimensions.
            if (imgType == 1)
            {
                int width = br.ReadInt32();
                int height = br.ReadInt32();
                int stride = br.ReadInt32();
                uint pixelFormat = br.ReadUInt32();
                bool png = (br.ReadInt32() == 1);
                var buff = br.ReadBytes(size - 24);
                if (png)
                {
                    // The stream is not disposed, because an image loaded with Image.FromStream
                    // needs its stream for as long as it is used.
                    MemoryStream imgStrm = new MemoryStream(buff);
                    {
                        img = Image.FromStream(imgStrm);
                    }
                }
                else
                {
                    // Raw pixels are used only when FitsBitmapBuffer confirms the buffer holds
                    // stride times height bytes; otherwise the result is null.
                    PixelFormat pFmt = (PixelFormat)(int)pixelFormat;
                    if (FitsBitmapBuffer(buff, width, height, stride, pFmt))
                    {
                        // The buffer is pinned only while a wrapping Bitmap is copied into a new
                        // Bitmap, so the returned image does not depend on the buffer after Free.
                        GCHandle gch = GCHandle.Alloc(buff, GCHandleType.Pinned);
                        try
                        {
                            using (Bitmap tmp = new Bitmap(width, height, stride, pFmt, gch.AddrOfPinnedObject()))
                                img = new Bitmap(tmp);
                        }
                        finally
                        {
                            gch.Free();
                        }
                    }
                }
            }
            else if (imgType == 2)
            {
                int reserved = br.ReadInt32();
                int headerSize = br.ReadInt32();
                var buff = br.ReadBytes(headerSize);
                MemoryStream imgStrm = new MemoryStream(buff);
                {
                    try
                    {
                        img = Image.FromStream(imgStrm);
                    }
                    catch (Exception)
                    {
                        img = null;
                    }
                }
            }
            return img;
        }

        /// <summary>
        /// Rejects null or non-positive sizes, then checks that one row fits in stride and that
        /// stride times height fits the buffer, using 64-bit arithmetic. Example: width 10 at 24
        /// bits per pixel needs (240+7)/8 = 30 bytes per row, so stride 32 with height 5 needs 160
        /// bytes.
        /// </summary>
        private static bool FitsBitmapBuffer(byte[] buff, int width, int height, int stride, PixelFormat format)
        {
            if (buff == null || width <= 0 || height <= 0 || stride <= 0)
                return false;
            long rowBytes = ((long)width * Image.GetPixelFormatSize(format) + 7) / 8;
            return stride >= rowBytes && (long)stride * height <= buff.Length;
        }

        /// <summary>
        /// Reads the string format fields in record order; both the tab stop count and the
        /// character range count come before either array.
        /// </summary>
        StringFormat ReadStringFormatPlus(BinaryReader br)
        {
            uint sfVersion = br.ReadUInt32();
            StringFormatFlags sff = (StringFormatFlags)br.ReadInt32();
            int lang = br.ReadInt32();
            StringAlignment sa = (StringAlignment)br.ReadInt32();
            StringAlignment lsa = (StringAlignment)br.ReadInt32();
            StringDigitSubstitute dsm = (StringDigitSubstitute)br.ReadInt32();
            int dsl = br.ReadInt32();
            float resTo = br.ReadSingle();
            HotkeyPrefix hp = (HotkeyPrefix)br.ReadInt32();
            float firstTA = br.ReadSingle();
            float leftTM = br.ReadSingle();
            float righTM = br.ReadSingle();
            StringTrimming st = (StringTrimming)br.ReadInt32();
            int tabStCount = br.ReadInt32();
            var tabStops = new float[tabStCount];
            int crCnt = br.ReadInt32();
            var charRanges = new CharacterRange[crCnt];
            for (int i = 0; i < tabStCount; ++i)
                tabStops[i] = br.ReadSingle();
            for (int i = 0; i < crCnt; ++i)
            {
                charRanges[i].First = br.ReadInt32();
                charRanges[i].Length = br.ReadInt32();
            }
            StringFormat sf = new StringFormat(sff, lang)
            {
                Trimming = st,
                Alignment = sa,
                LineAlignment = lsa,
                HotkeyPrefix = hp
            };
            // The float read after the digit substitution language is passed as the first tab
            // offset.
            sf.SetTabStops(resTo, tabStops);
            sf.SetDigitSubstitution(dsl, dsm);
            // Measurable ranges are set only when the record has any.
            if (crCnt > 0)
                sf.SetMeasurableCharacterRanges(charRanges);
            return sf;
        }

        /// <summary>
        /// Only the wrap mode and its clamp color are applied to the attributes; the other fields
        /// are read to advance the reader.
        /// </summary>
        ImageAttributes ReadImageAttributePlus(BinaryReader br)
        {
            uint iaVersion = br.ReadUInt32();
            int rsrvVal = br.ReadInt32();
            WrapMode wm = (WrapMode)br.ReadInt32();
            Color color = ReadColorPlus(br);
            int clampVal = br.ReadInt32();
            int objMask = br.ReadInt32();
            ImageAttributes ia = new ImageAttributes();
            ia.SetWrapMode(wm, color);
            return ia;
        }

        /// <summary>
        /// Type 1 builds an AdjustableArrowCap; any other type builds a CustomLineCap from a base
        /// cap, stroke caps and join, with optional fill and stroke paths. The miter limit and hot
        /// spots are read only to advance the reader.
        /// </summary>
        CustomLineCap ReadCustomLineCapPlus(BinaryReader br)
        {
            uint clVersion = br.ReadUInt32();
            int type = br.ReadInt32();
            if (type == 1)      //adjustable
            {
                float width;
                float height;
                float middleInset;
                bool filled;
                LineCap strokeStartCap;
                LineCap strokeEndCap;
                LineJoin strokeJoin;
                float miterLimit;
                float widthScale;
                PointF fillHotSpot;
                PointF strokeHotSpot;
                width = br.ReadSingle();
                height = br.ReadSingle();
                middleInset = br.ReadSingle();
                filled = br.ReadInt32() == 1;
                strokeStartCap = (LineCap)br.ReadInt32();
                strokeEndCap = (LineCap)br.ReadInt32();
                strokeJoin = (LineJoin)br.ReadInt32();
                miterLimit = br.ReadSingle();
                widthScale = br.ReadSingle();
                fillHotSpot = ReadPointF(br);
                strokeHotSpot = ReadPointF(br);
                AdjustableArrowCap aac = new AdjustableArrowCap(width, height)
                {
                    MiddleInset = middleInset,
                    Filled = filled,
                    WidthScale = widthScale,
                    StrokeJoin = strokeJoin
                };
                aac.SetStrokeCaps(strokeStartCap, strokeEndCap);
                return aac;
            }
            else      //customLineCapData
            {
                int cap;
                LineCap baseCap;
                float baseInset;
                LineCap strokeStartCap;
                LineCap strokeEndCap;
                LineJoin strokeJoin;
                float miterLimit;
                float widthScale;
                PointF fillHotSpot;
                PointF strokeHotSpot;
                GraphicsPath fillPath = null;
                GraphicsPath strokePath = null;
                cap = br.ReadInt32();
                baseCap = (LineCap)br.ReadInt32();
                baseInset = br.ReadSingle();
                strokeStartCap = (LineCap)br.ReadInt32();
                strokeEndCap = (LineCap)br.ReadInt32();
                strokeJoin = (LineJoin)br.ReadInt32();
                miterLimit = br.ReadSingle();
                widthScale = br.ReadSingle();
                fillHotSpot = ReadPointF(br);
                strokeHotSpot = ReadPointF(br);
                // Bit 0 of the cap flags means a size-prefixed fill path follows, bit 1 a stroke
                // path; either can be missing and stay null.
                if ((cap & 0x01) != 0)
                {
                    int cnt = br.ReadInt32();
                    long lastPos = br.BaseStream.Position;
                    fillPath = ReadPathPlus(br);
                }
                if ((cap & 0x02) != 0)
                {
                    int cnt = br.ReadInt32();
                    long lastPos = br.BaseStream.Position;
                    strokePath = ReadPathPlus(br);
                }
                CustomLineCap clc = new CustomLineCap(fillPath, strokePath, baseCap)
                {
                    BaseInset = baseInset,
                    StrokeJoin = strokeJoin,
                    WidthScale = widthScale
                };
                clc.SetStrokeCaps(strokeStartCap, strokeEndCap);
                return clc;
            }
        }

        /// <summary>
        /// Bits 8 to 14 of flags give the smoothing mode and bit 15 the anti-alias flag.
        /// </summary>
        void EmfPlusSetAntiAliasMode(int flags)
        {
            _smoothingMode = (SmoothingMode)((flags & 0x7f00) >> 8);
            _antiAlias = (flags & 0x8000) != 0;
        }

        /// <summary>
        /// These state records carry their value in the high byte of flags; flags 0x0200, for
        /// example, stores mode 2.
        /// </summary>
        void EmfPlusSetCompositingMode(int flags)
        {
            _compositingMode = (CompositingMode)((flags & 0xff00) >> 8);
        }

        void EmfPlusSetCompositingQuality(int flags)
        {
            _compositingQuality = (CompositingQuality)((flags & 0xff00) >> 8);
        }

        void EmfPlusSetInterpolationMode(int flags)
        {
            _interpolationMode = (InterpolationMode)((flags & 0xff00) >> 8);
        }

        void EmfPlusSetPixelOffsetMode(int flags)
        {
            _pixelOffsetMode = (PixelOffsetMode)((flags & 0xff00) >> 8);
        }

        /// <summary>
        /// The origin is read as an integer point and converted like other coordinates.
        /// </summary>
        void EmfPlusSetRenderingOrigin(BinaryReader br)
        {
            _renderingOrigin = ReadPoint(br);
        }

        /// <summary>
        /// Contrast sits in bits 4 to 15; flags 0x3E80 gives 1000.
        /// </summary>
        void EmfPlusSetTextContrast(int flags)
        {
            _textContrast = (int)((flags & 0xfff0) >> 4);
        }

        void EmfPlusSetTextRenderingHint(int flags)
        {
            _textRenderingHint = (TextRenderingHint)((flags & 0xff00) >> 8);
        }

        /// <summary>
        /// A clone of the transform, or null for identity, is pushed; the state id is read but
        /// saves and restores are matched only by stack order.
        /// </summary>
        void EmfPlusSave(int flags, BinaryReader br)
        {
            int transformId = br.ReadInt32();
            _transformStack.Push(_transform != null ? _transform.Clone() : null);
        }

        /// <summary>
        /// Reads the two ids to advance the reader.
        /// </summary>
        void EmfPlusBeginContainer(BinaryReader br)
        {
            int transformId = br.ReadInt32();
            int stackId = br.ReadInt32();
        }

        void EmfPlusBeginContainerNoParams(int flags)
        {
        }

        void EmfPlusEndContainer(int flags)
        {
        }

        /// <summary>
        /// Pops the transform saved by the most recent Save; each Restore expects an earlier Save
        /// on the stack.
        /// </summary>
        void EmfPlusRestore(BinaryReader br)
        {
            int transformId = br.ReadInt32();
            _transform = _transformStack.Pop();
        }

        void EmfPlusSave(BinaryReader br)
        {
            int transformId = br.ReadInt32();
        }

        /// <summary>
        /// Bit 0 selects compressed rectangles and bits 1 to 15 give their count; flags 0x0005, for
        /// example, means two compressed rectangles. They are read only to advance the reader.
        /// </summary>
        void EmfPlusSetTSClip(int flags, BinaryReader br)
        {
            // not used
            bool emf = (flags & 0x0001) != 0;
            int rccNum = (flags & 0xfffe) >> 1;
            List<RectangleF> rcs = new List<RectangleF>();
            for (int i = 0; i < rccNum; ++i)
            {
                if (emf)
                    rcs.Add(ReadRectangleS(br));
                else
                    rcs.Add(ReadRectangleF(br));
            }
        }

        void EmfPlusSetTSGraphics(int flags, BinaryReader br)
        {
            // not used
            br.ReadByte();
            br.ReadByte();
            br.ReadByte();
            br.ReadByte();

            br.ReadUInt16();
            br.ReadUInt16();
            br.ReadUInt16();

            br.ReadByte();
            br.ReadByte();

            Matrix matrix = new Matrix(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
        }

        /// <summary>
        /// Bit 13 (0x2000) appends the matrix, otherwise it is prepended; with no transform yet the
        /// matrix simply becomes the transform.
        /// </summary>
        void EmfPlusMultiplyWorldTransform(int flags, BinaryReader br)
        {
            Matrix matrix = new Matrix(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
            if (_transform == null)
                _transform = matrix;
            else
                _transform.Multiply(matrix, (flags & 0x2000) != 0 ? MatrixOrder.Append : MatrixOrder.Prepend);
        }

        /// <summary>
        /// The matrix is disposed and the field cleared, which ConvertPoint treats as identity.
        /// </summary>
        void EmfPlusResetWorldTransform()
        {
            if (_transform != null)
                _transform.Dispose();
            _transform = null;
        }

        /// <summary>
        /// Rotation is always appended, creating an identity transform first when none exists.
        /// </summary>
        void EmfPlusRotateWorldTransform(int flags, BinaryReader br)
        {
            float angle = br.ReadSingle();
            if (_transform == null)
                _transform = new Matrix();
            _transform.Rotate(angle, MatrixOrder.Append);
        }

        /// <summary>
        /// Scale and translate use Matrix's default prepend order; the flags are not consulted.
        /// </summary>
        void EmfPlusScaleWorldTransform(int flags, BinaryReader br)
        {
            float ex = br.ReadSingle();
            float ey = br.ReadSingle();
            if (_transform == null)
                _transform = new Matrix();
            _transform.Scale(ex, ey);
        }

        /// <summary>
        /// The low byte of flags is the new page unit and a float scale follows.
        /// </summary>
        void EmfPlusSetPageTransform(int flags, BinaryReader br)
        {
            _pageUnit = (GraphicsUnit)(flags & 0xff);
            _pageScale = br.ReadSingle();
        }

        /// <summary>
        /// Replaces the transform outright with the six floats read.
        /// </summary>
        void EmfPlusSetWorldTransform(BinaryReader br)
        {
            _transform = new Matrix(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
        }

        void EmfPlusTranslateWorldTransform(int flags, BinaryReader br)
        {
            float dx = br.ReadSingle();
            float dy = br.ReadSingle();
            if (_transform == null)
                _transform = new Matrix();
            _transform.Translate(dx, dy);
        }

        /// <summary>
        /// Draws the image through the attributes into a new bitmap of the same pixel size; null
        /// attributes or a metafile give back the input. The caller owns the new bitmap and the
        /// source is not disposed.
        /// </summary>
        internal static Image ApplyAttributes(Image img, ImageAttributes ia)
        {
            if (ia == null)
                return img;
            if (img is Metafile)    //Not supported yet
                return img;

            int cx = img.Width;
            int cy = img.Height;
            Bitmap bmp = new Bitmap(cx, cy);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(img, new Rectangle(0, 0, cx, cy), 0, 0, cx, cy, GraphicsUnit.Pixel, ia);
            }
            return bmp;
        }

        internal float GetAngleFromTrasform()
        {
            return GetAngleFromMatrix(_transform);
        }

        /// <summary>
        /// Uses atan2 of elements[1] and elements[3] and shifts negative results into 0 to 360.
        /// Example: a 90-degree rotation has elements[1] = 1 and elements[3] = 0, giving 90;
        /// elements[1] = -1 gives -90, shifted to 270.
        /// </summary>
        internal static float GetAngleFromMatrix(Matrix matrix)
        {
            if (matrix == null || matrix.Elements == null || matrix.Elements.Length != 6)
                return 0f;
            float[] elements = matrix.Elements;
            float angle = (float)(Math.Atan2(elements[1], elements[3]) * 180 / Math.PI);
            while (angle < 0f)
                angle = 360 + angle;
            return angle;
        }

        /// <summary>
        /// Comments shorter than 20 bytes or with any other identifier are ignored; otherwise a
        /// rectangle and a character count follow, and 2*count bytes are decoded as UTF-16 for the
        /// subclass.
        /// </summary>
        void EmfGdiComment(BinaryReader br)
        {
            int commentSize = br.ReadInt32();
            if (commentSize < 20)
                return;
            uint commentId = br.ReadUInt32();
            if (commentId != 0x88880001)
                return;
            RectangleF rc = ReadRectangle(br);
            int textSize = br.ReadInt32();
            byte[] buf = br.ReadBytes(2 * textSize);
            string comment = System.Text.Encoding.Unicode.GetString(buf);
            EmfGdiComment(rc, comment);
        }

        /// <summary>
        /// Reads the position, character count, options, graphics mode and scales, an optional
        /// rectangle and the text, works out clipping, then calls EmfExtTextOut.
        /// </summary>
        void EmfSmallTextOut(BinaryReader br)
        {
            PointF pt = ReadPoint(br);
            int nChars = br.ReadInt32();
            int fuOptions = br.ReadInt32();
            int iGraphicsMode = br.ReadInt32();
            float exScale = br.ReadSingle();
            float eyScale = br.ReadSingle();
            // Without ETO_NO_RECT a rectangle follows; without ETO_SMALL_CHARS the text is UTF-16
            // (two bytes per character), otherwise one byte per character in the system's default
            // code page.
            bool hasRect = (fuOptions & ETO_NO_RECT) != ETO_NO_RECT;
            bool unicode = (fuOptions & ETO_SMALL_CHARS) != ETO_SMALL_CHARS;
            RectangleF rc = RectangleF.Empty;
            if (hasRect)
            {
                rc = ReadRectangle(br);
                // Reading the rectangle clears ETO_CLIPPED, so the clipping logic below always
                // runs for these records.
                fuOptions &= ~(ETO_CLIPPED);
            }

            // An opaque record fills the rectangle with the background brush before any text, even
            // when there are no characters.
            if ((fuOptions & ETO_OPAQUE) != 0)
            {
                Brush oldBrush = _brush;
                _brush = _bkBrush;
                EmfFillRectangle(rc);
                _brush = oldBrush;
            }

            if (nChars == 0)
                return;

            PointF[] clippts = null;
            var rcl = rc;
            bool emptyRect = rcl.IsEmpty;
            // When the record does not clip by itself, a clip is taken from the converter's state.
            // In advanced mode with _clipAllStrings, the text rectangle is intersected with the
            // clip rectangle, or the region outline is used if that leaves nothing. In compatible
            // mode with no options and no rectangle, the clip rectangle or region outline is used;
            // otherwise text at the origin is moved to the current point.
            if ((fuOptions & ETO_CLIPPED) != ETO_CLIPPED)
            {
                if (iGraphicsMode == GM_ADVANCED && _clipAllStrings)
                {
                    if (_clipRect != RectangleF.Empty)
                    {
                        rcl = emptyRect ? _clipRect : RectangleF.Intersect(rcl, _clipRect);
                        fuOptions |= ETO_CLIPPED;
                    }
                    if (rcl.IsEmpty && _clipRegion != null && !_clipRegion.IsEmpty)
                    {
                        clippts = _clipRegion.GetPoints();
                        fuOptions |= ETO_CLIPPED;
                    }
                }
                else if (iGraphicsMode == GM_COMPATIBLE && fuOptions == 0 && emptyRect)
                {
                    if (!_clipRect.IsEmpty)
                    {
                        rcl = _clipRect;
                        fuOptions |= ETO_CLIPPED;
                    }
                    else if (_clipRegion != null && !_clipRegion.IsEmpty)
                    {
                        clippts = _clipRegion.GetPoints();
                        fuOptions |= ETO_CLIPPED;
                        // A region outline with no points falls back to the clip rectangle saved
                        // most recently on _clipStack.
                        if (clippts.Length == 0 && _clipStack != null && _clipStack.Count > 0)
                        {
                            clippts = null;
                            rcl = _clipStack.Peek();
                        }
                    }
                }
                else if (iGraphicsMode == GM_COMPATIBLE && emptyRect && pt.IsEmpty && !_currPoint.IsEmpty)
                {
                    pt = _currPoint;
                }
            }
            // The flag is cleared when neither a rectangle nor an outline was found.
            if (rcl.IsEmpty && clippts == null)
                fuOptions &= ~(ETO_CLIPPED);

            string str = string.Empty;
            // Text reading comes after the clip logic because in these records the characters
            // follow the optional rectangle.
            if (unicode)
            {
                byte[] buf = br.ReadBytes(2 * nChars);
                str = System.Text.Encoding.Unicode.GetString(buf);
            }
            else
            {
                byte[] buf = br.ReadBytes(nChars);
                str = System.Text.Encoding.Default.GetString(buf);
            }
            // Strings that are empty or whitespace only are not drawn, nor is any text while no
            // GDI font is selected.
            if (str.Trim().Length == 0)
                return;

            if (_metaFont == null)
                return;
            EmfExtTextOut(pt, RectangleF.Empty, rcl, str, fuOptions, null, clippts);
        }

        /// <summary>
        /// Reads device bounds, graphics mode, scales, reference point, character count, string
        /// offset, options, rectangle and advance offset. Stream positions are the record's offsets
        /// minus 8, so both offsets are shifted by 8 before seeking.
        /// </summary>
        void EmfExtTextOut(BinaryReader br, bool unicode)
        {
            RectangleF ptlBounds = ReadDeviceRect(br);
            int iGraphicsMode = br.ReadInt32();
            float exScale = br.ReadSingle();
            float eyScale = br.ReadSingle();
            PointF emrtxtPosition = ReadPoint(br);
            int nChars = br.ReadInt32();
            int offString = br.ReadInt32();
            int fuOptions = br.ReadInt32();
            RectangleF rc = ReadRectangle(br);
            int offDx = br.ReadInt32();

            // With TA_UPDATECP set, the text starts at the current point instead of the recorded
            // reference point.
            if ((_textAlign & TA_UPDATECP) == TA_UPDATECP)
                emrtxtPosition = _currPoint;

            int[] dx = null;
            // Advances are read only when the offset lies past the fixed fields and nChars
            // four-byte values fit within the stream; otherwise dx stays null.
            if (offDx > 8 && offDx - 8 + 4 * nChars <= br.BaseStream.Length)
            {
                dx = new int[nChars];
                br.BaseStream.Position = offDx - 8;
                for (int i = 0; i < nChars; ++i)
                    dx[i] = br.ReadInt32();
            }

            // Opaque background fill happens before the zero-length check, so an empty string can
            // still paint its box.
            if ((fuOptions & ETO_OPAQUE) != 0)
            {
                Brush oldBrush = _brush;
                _brush = _bkBrush;
                EmfFillRectangle(rc);
                _brush = oldBrush;
            }

            if (nChars == 0)
                return;

            PointF[] clippts = null;
            var rcl = rc;
            bool emptyRect = rcl.IsEmpty;
            if ((fuOptions & ETO_CLIPPED) != ETO_CLIPPED)
            {
                // With no options, the device bounds become the clip; then any clip rectangle is
                // intersected in, or used directly when the record's rectangle is empty.
                if (iGraphicsMode == GM_ADVANCED && _clipAllStrings)
                {
                    if (fuOptions == 0)
                    {
                        rcl = ptlBounds;
                        fuOptions |= ETO_CLIPPED;
                    }
                    if (_clipRect != RectangleF.Empty)
                    {
                        rcl = emptyRect ? _clipRect : RectangleF.Intersect(rcl, _clipRect);
                        // When the result's corner is within one unit of the bounds' corner, the
                        // rectangle is stretched to start at the smaller corner while its right
                        // and bottom edges stay put. Example: bounds at (10,20) and clip
                        // (10.5,20.4,100,50) give (10,20,100.5,50.4).
                        if (Math.Abs(ptlBounds.X - rcl.X) < 1 && Math.Abs(ptlBounds.Y - rcl.Y) < 1)
                        {
                            float dxLeft = Math.Min(ptlBounds.X, rcl.X);
                            float dyTop = Math.Min(ptlBounds.Y, rcl.Y);
                            rcl = new RectangleF(dxLeft, dyTop, rcl.Width + rcl.X - dxLeft, rcl.Height + rcl.Y - dyTop);
                        }
                        fuOptions |= ETO_CLIPPED;
                    }
                    if (rcl.IsEmpty && _clipRegion != null && !_clipRegion.IsEmpty)
                    {
                        clippts = _clipRegion.GetPoints();
                        fuOptions |= ETO_CLIPPED;
                    }
                }
                else if (iGraphicsMode == GM_COMPATIBLE && (fuOptions == 0 || fuOptions == ETO_IGNORELANGUAGE) && emptyRect)
                {
                    if (!_clipRect.IsEmpty)
                    {
                        if (ptlBounds.IsEmpty)
                        {
                            rcl = _clipRect;
                            fuOptions |= ETO_CLIPPED;
                        }
                        else
                        {
                            if (!_clipRect.IsEmpty)
                            {
                                // such situation is caused by core bug in some cases
                                if (ptlBounds.Width < 0.2 || ptlBounds.Height < 0.2)
                                    return;
                            }

                            // The clip rectangle is used only when its overlap with the bounds
                            // shares the bounds' corner or size within one unit.
                            var isect = RectangleF.Intersect(_clipRect, ptlBounds);
                            if (!isect.IsEmpty && (
                                (Math.Abs(isect.X - ptlBounds.X) < 1 && Math.Abs(isect.Y - ptlBounds.Y) < 1) ||
                                (Math.Abs(isect.Width - ptlBounds.Width) < 1 && Math.Abs(isect.Height - ptlBounds.Height) < 1)))
                            {
                                // A text position within one unit of the clip's corner grows the
                                // clip up and left to include it. Example: position (9.6,20) and
                                // clip (10,20,80,30) give (9.6,20,80.4,30).
                                if (Math.Abs(emrtxtPosition.X - _clipRect.X) < 1 && Math.Abs(emrtxtPosition.Y - _clipRect.Y) < 1)
                                {
                                    float dxLeft = Math.Min(emrtxtPosition.X, _clipRect.X);
                                    float dyTop = Math.Min(emrtxtPosition.Y, _clipRect.Y);
                                    float dxRight = Math.Max(0, _clipRect.X - emrtxtPosition.X);
                                    float dyBottom = Math.Max(0, _clipRect.Y - emrtxtPosition.Y);
                                    rcl = new RectangleF(dxLeft, dyTop, _clipRect.Width + dxRight, _clipRect.Height + dyBottom);
                                }
                                else
                                    rcl = _clipRect;
                                fuOptions |= ETO_CLIPPED;
                            }
                        }
                    }
                    else if (_clipRegion != null && !_clipRegion.IsEmpty)
                    {
                        // Without a clip rectangle, the region outline is the clip.
                        clippts = _clipRegion.GetPoints();
                        fuOptions |= ETO_CLIPPED;
                        // An empty outline falls back to the last saved clip rectangle, then to
                        // the bounds; with neither, or with no saved clip at all, the text is not
                        // drawn.
                        if (clippts.Length == 0)
                        {
                            if (_clipStack != null && _clipStack.Count > 0)
                            {
                                clippts = null;
                                rcl = _clipStack.Peek();
                                if (rcl.IsEmpty)
                                {
                                    if (ptlBounds.IsEmpty)
                                        return;
                                    rcl = ptlBounds;
                                }
                            }
                            else
                                return; //zero width and height
                        }
                    }
                }
            }
            else if (ptlBounds.Contains(rcl))
                rcl = ptlBounds;
            else if (!ptlBounds.IsEmpty && rcl.IsEmpty)
            {
                rcl = RectangleF.Intersect(rcl, ptlBounds);
            }
            // The flag is cleared when neither a rectangle nor an outline was found.
            if (rcl.IsEmpty && clippts == null)
                fuOptions &= ~(ETO_CLIPPED);

            // Seeks to the string using its record offset; characters are two bytes each for
            // Unicode records and one byte otherwise.
            br.BaseStream.Position = offString - 8;
            string str = string.Empty;
            if (unicode)
            {
                byte[] buf = br.ReadBytes(2 * nChars);
                str = System.Text.Encoding.Unicode.GetString(buf);
            }
            else
            {
                byte[] buf = br.ReadBytes(nChars);
                str = System.Text.Encoding.Default.GetString(buf);
            }
            if (str.Trim().Length == 0)
                return;

            if (_metaFont == null)
                return;

            EmfExtTextOut(emrtxtPosition, ptlBounds, rcl, str, fuOptions, dx, clippts);
        }

        /// <summary>
        /// GDI arc records hold the bounding rectangle and two radial points that mark where the
        /// arc starts and ends.
        /// </summary>
        void EmfPieArc(BinaryReader br, bool pie, bool fill)
        {
            RectangleF rect = ReadRectangle(br);
            PointF start = ReadPoint(br);
            PointF end = ReadPoint(br);
            EmfPieArc(rect, start, end, pie, fill);
        }

        /// <summary>
        /// The bounding rectangle is read only to advance the reader. With useCurrent, _currPoint
        /// is put in front of the points and afterwards moves to the last one. Example: three
        /// stored points become four, the current point first.
        /// </summary>
        void EmfPolygon(BinaryReader br, bool shortPoints, bool close, bool useCurrent)
        {
            RectangleF bounding = ReadRectangle(br);
            int nCount = br.ReadInt32();
            if (useCurrent)
                nCount += 1;

            PointF[] points = new PointF[nCount];
            int pos = 0;
            if (useCurrent)
                points[pos++] = _currPoint;
            for (int i = pos; i < nCount; i++)
                points[i] = shortPoints ? ReadPointShort(br) : ReadPoint(br);
            EmfPolygon(points, close);
            if (useCurrent)
                _currPoint = points[nCount - 1];
        }

        /// <summary>
        /// Each polygon's point count comes first, then all points in order; the total count is
        /// read but the per-polygon counts drive the reads.
        /// </summary>
        void EmfPolyPolygon(BinaryReader br, bool shortPoints, bool close)
        {
            RectangleF bounding = ReadRectangle(br);
            int nPolys = br.ReadInt32();
            int nPoints = br.ReadInt32();
            PointF[][] polys = new PointF[nPolys][];
            for (int i = 0; i < nPolys; i++)
                polys[i] = new PointF[br.ReadInt32()];
            for (int j = 0; j < nPolys; j++)
            {
                for (int i = 0; i < polys[j].Length; i++)
                    polys[j][i] = shortPoints ? ReadPointShort(br) : ReadPoint(br);
            }
            EmfPolyPolygon(polys, close);
        }

        /// <summary>
        /// Same current-point handling as EmfPolygon, for Bezier lists.
        /// </summary>
        void EmfPolyBezier(BinaryReader br, bool shortPoints, bool useCurrent)
        {
            RectangleF bounding = ReadRectangle(br);
            int nCount = br.ReadInt32();
            if (useCurrent)
                nCount += 1;

            PointF[] points = new PointF[nCount];
            int pos = 0;
            if (useCurrent)
                points[pos++] = _currPoint;
            for (int i = pos; i < points.Length; i++)
                points[i] = shortPoints ? ReadPointShort(br) : ReadPoint(br);
            EmfPolyBezier(points);
            if (useCurrent)
                _currPoint = points[points.Length - 1];
        }

        /// <summary>
        /// A brush handle with the top bit set is a stock object, otherwise it comes from
        /// _gdiHandles; only solid brushes fill. Each entry is size-prefixed: 8 means two short
        /// corners, 16 two integer corners, and other sizes read nothing more.
        /// </summary>
        void EmfFillRgn(BinaryReader br)
        {
            RectangleF bounding = ReadDeviceRect(br);
            br.ReadInt32();
            int hBrush = br.ReadInt32();
            object obj = ((hBrush & 0x80000000) == 0) ? _gdiHandles[hBrush] : GetStockObject(hBrush);
            br.ReadInt32();
            br.ReadInt32();
            int nCount = br.ReadInt32();
            Brush brush = (Brush)obj;
            if (brush == null || !(brush is SolidBrush))
                return;

            Brush oldBrush = _brush;
            _brush = brush;
            for (int i = 0; i < nCount; i++)
            {
                int recSize = br.ReadInt32();
                RectangleF rc;
                if (recSize == 8)
                {
                    rc = ReadRectShort(br);
                    EmfFillRectangle(rc);
                }
                else if (recSize == 16)
                {
                    rc = ReadRectangle(br);
                    EmfFillRectangle(rc);
                }
            }
            _brush = oldBrush;
        }

        #region Extents
        /// <summary>
        /// Device rectangle in pixels with inclusive right and bottom, so one is added to each
        /// before scaling to points; ConvertPoint is bypassed. Example at 96 dpi with factors 1:
        /// (0,0,95,47) gives 72 by 36 points.
        /// </summary>
        public RectangleF ReadDeviceRect(BinaryReader br)
        {
            float x = br.ReadInt32() * 72f / _dpi.X * XFactor;
            float y = br.ReadInt32() * 72f / _dpi.Y * YFactor;
            float right = (br.ReadInt32() + 1) * 72f / _dpi.X * XFactor;
            float bottom = (br.ReadInt32() + 1) * 72f / _dpi.Y * YFactor;
            return new RectangleF(x, y, right - x, bottom - y);
        }

        /// <summary>
        /// Location and size are converted separately, the size through ReadSizeF.
        /// </summary>
        public RectangleF ReadRectangleF(BinaryReader br)
        {
            PointF start = ReadPointF(br);
            SizeF size = ReadSizeF(br);
            return new RectangleF(start.X, start.Y, size.Width, size.Height);
        }

        public RectangleF ReadRectangleS(BinaryReader br)
        {
            PointF start = ReadPointShort(br);
            SizeF size = ReadSizeShort(br);
            return new RectangleF(start.X, start.Y, size.Width, size.Height);
        }

        public PointF ReadPointF(BinaryReader br)
        {
            PointF pt = PointF.Empty;
            pt.X = br.ReadSingle();
            pt.Y = br.ReadSingle();
            return ConvertPoint(pt);
        }

        /// <summary>
        /// The size is the converted (w,h) minus the converted origin, so translations cancel while
        /// scaling applies; the rounding inside ConvertPoint can shift it by one device unit.
        /// </summary>
        public SizeF ReadSizeF(BinaryReader br)
        {
            PointF pt = ConvertPoint(PointF.Empty);
            PointF pt2 = ReadPointF(br);
            return new SizeF(pt2.X - pt.X, pt2.Y - pt.Y);
        }

        /// <summary>
        /// Two 16-bit corners; a second corner above or left of the first gives a negative width or
        /// height.
        /// </summary>
        public RectangleF ReadRectShort(BinaryReader br)
        {
            PointF pt1 = ReadPointShort(br);
            PointF pt2 = ReadPointShort(br);
            return new RectangleF(pt1.X, pt1.Y, pt2.X - pt1.X, pt2.Y - pt1.Y);
        }

        /// <summary>
        /// Two 32-bit corners; a second corner above or left of the first gives a negative width or
        /// height.
        /// </summary>
        public RectangleF ReadRectangle(BinaryReader br)
        {
            PointF pt1 = ReadPoint(br);
            PointF pt2 = ReadPoint(br);
            return new RectangleF(pt1.X, pt1.Y, pt2.X - pt1.X, pt2.Y - pt1.Y);
        }

        public PointF ReadPoint(BinaryReader br)
        {
            Point pt = Point.Empty;
            pt.X = br.ReadInt32();
            pt.Y = br.ReadInt32();
            return ConvertPoint(pt);
        }

        public PointF ReadPointShort(BinaryReader br)
        {
            Point pt = Point.Empty;
            pt.X = br.ReadInt16();
            pt.Y = br.ReadInt16();
            return ConvertPoint(pt);
        }

        /// <summary>
        /// The signed bytes are converted as a point rather than as a difference from the converted
        /// origin, so any translation in the mapping is included.
        /// </summary>
        public SizeF ReadSizeByte(BinaryReader br)
        {
            Point pt2 = Point.Empty;
            pt2.X = br.ReadSByte();
            pt2.Y = br.ReadSByte();
            var pt = ConvertPoint(pt2);
            return new SizeF(pt.X, pt.Y);
        }

        public SizeF ReadSizeShort(BinaryReader br)
        {
            PointF pt = ConvertPoint(PointF.Empty);
            PointF pt2 = ReadPointShort(br);
            return new SizeF(pt2.X - pt.X, pt2.Y - pt.Y);
        }

        public SizeF ReadSize(BinaryReader br)
        {
            PointF pt = ConvertPoint(PointF.Empty);
            PointF pt2 = ReadPoint(br);
            return new SizeF(pt2.X - pt.X, pt2.Y - pt.Y);
        }

        /// <summary>
        /// Count-prefixed list of float points, each converted through ConvertPoint.
        /// </summary>
        public PointF[] ReadPath(BinaryReader br)
        {
            List<PointF> path = new List<PointF>();
            int pointCount = br.ReadInt32();
            for (int i = 0; i < pointCount; ++i)
            {
                path.Add(ReadPointF(br));
            }
            return path.ToArray();
        }

        /// <summary>
        /// Fields are style, color and hatch; a first field equal to TRANSPARENT gives a
        /// transparent brush, any other a solid brush of the color, and the hatch is not used.
        /// </summary>
        Brush ReadBrush(BinaryReader br)
        {
            int solid = br.ReadInt32();
            int color = br.ReadInt32();
            int hatch = br.ReadInt32();
            return new SolidBrush(solid == TRANSPARENT ? Color.Transparent : ColorTranslator.FromWin32(color));
        }

        /// <summary>
        /// The width is read as a size in logical units and only its converted Width is kept; the
        /// style is reduced to its low nibble first.
        /// </summary>
        Pen ReadPen(BinaryReader br)
        {
            int style = br.ReadInt32();
            var size = ReadSize(br);
            int color = br.ReadInt32();
            return CreatePen(color, size.Width, style & PS_STYLE_MASK, new float[0]);
        }

        /// <summary>
        /// Four leading words are skipped, then style, width, a skipped word, color, another
        /// skipped word and the dash entry count. Each dash length and the width go through
        /// ConvertSize.
        /// </summary>
        protected Pen ReadExtPen(BinaryReader br)
        {
            br.ReadInt32();     // penStyle
            br.ReadInt32();     // width
            br.ReadInt32();     // brushStyle
            br.ReadInt32();     // color
            int penStyle = br.ReadInt32();
            int width = br.ReadInt32();
            br.ReadInt32();     // brushHatch
            int color = br.ReadInt32();
            br.ReadInt32();     // numStyleEntries
            int count = br.ReadInt32();
            var pattern = new float[count];
            for (int i = 0; i < count; ++i)
                pattern[i] = ConvertSize(br.ReadInt32());
            return CreatePen(color, ConvertSize(width), penStyle, pattern);
        }

        /// <summary>
        /// Builds a Pen from a GDI color, width and style word. Example: style 0x00002201 gives a
        /// dashed pen (1), flat caps (0x200) and a miter join (0x2000).
        /// </summary>
        protected static Pen CreatePen(int color, float width, int style, float[] pattern)
        {
            Color clr = (style == PS_NULL) ? Color.Transparent : ColorTranslator.FromWin32(color);
            // Widths of zero or less become 0.1 so the Pen always gets a positive width.
            Pen pen = new Pen(clr, width <= 0 ? 0.1f : width);
            // Styles not listed below, such as PS_SOLID, keep the Pen's default solid dash style.
            int style_mask = style & PS_STYLE_MASK;
            switch (style_mask)
            {
                case PS_DASH:
                    {
                        pen.DashStyle = DashStyle.Dash;
                        break;
                    }

                case PS_DOT:
                    {
                        pen.DashStyle = DashStyle.Dot;
                        break;
                    }

                case PS_DASHDOT:
                    {
                        pen.DashStyle = DashStyle.DashDot;
                        break;
                    }

                case PS_DASHDOTDOT:
                    {
                        pen.DashStyle = DashStyle.DashDotDot;
                        break;
                    }

                case PS_USERSTYLE:
                    {
                        for (int i = 0; i < pattern.Length; ++i)
                        {
                            if (pattern[i] == 0f)
                                pattern[i] = 0.00000001f;   // for GDI+ can't add DashPattern like {4, 4, 0, 4}
                        }
                        pen.DashStyle = DashStyle.Custom;
                        pen.DashPattern = pattern;
                        break;
                    }
            }

            // The cap switch runs on every pen, so a style word without cap bits gets round caps
            // and round dashes.
            style_mask = style & PS_ENDCAP_MASK;
            switch (style_mask)
            {
                case PS_ENDCAP_ROUND:
                    {
                        pen.StartCap = pen.EndCap = LineCap.Round;
                        pen.DashCap = DashCap.Round;
                        break;
                    }

                case PS_ENDCAP_SQUARE:
                    {
                        pen.StartCap = pen.EndCap = LineCap.Square;
                        pen.DashCap = DashCap.Flat;
                        break;
                    }

                case PS_ENDCAP_FLAT:
                    {
                        pen.StartCap = pen.EndCap = LineCap.Flat;
                        pen.DashCap = DashCap.Flat;
                        break;
                    }
            }

            // Likewise a style word without join bits gets round joins.
            style_mask = style & PS_JOIN_MASK;
            switch (style_mask)
            {
                case PS_JOIN_ROUND:
                    {
                        pen.LineJoin = LineJoin.Round;
                        break;
                    }

                case PS_JOIN_BEVEL:
                    {
                        pen.LineJoin = LineJoin.Bevel;
                        break;
                    }

                case PS_JOIN_MITER:
                    {
                        pen.LineJoin = LineJoin.Miter;
                        break;
                    }
            }
            return pen;
        }

        protected MetaFont ReadFont(BinaryReader br)
        {
            return new MetaFont(this, br);
        }

        /// <summary>
        /// Six floats in record order (eM11, eM12, eM21, eM22, eDx, eDy), the layout
        /// SetWorldTransform expects.
        /// </summary>
        protected float[] ReadTransform(BinaryReader br)
        {
            float[] xf = new float[6];
            for (int i = 0; i < xf.Length; ++i)
                xf[i] = br.ReadSingle();
            return xf;
        }
        #endregion

        #region StockObject
        static object _sysObjectsLock = new object();

        /// <summary>
        /// The shared table is built once under the lock. A handle with the top bit set has it
        /// masked off to give the index, so 0x80000004 finds the black brush. Handles without the
        /// top bit return null, and an index missing from the table, such as 9, throws
        /// KeyNotFoundException.
        /// </summary>
        object GetStockObject(int handle)
        {
            lock (_sysObjectsLock)
            {
                if (_sysObjects == null)
                {
                    var fnt1 = new Font(FontFamily.GenericMonospace, 12);
                    var fnt2 = new Font(FontFamily.GenericSansSerif, 12);
                    _sysObjects = new Dictionary<int, object>();
                    _sysObjects.Add(0, Brushes.White);          // WHITE_BRUSH
                    _sysObjects.Add(1, Brushes.LightGray);      // LTGRAY_BRUSH
                    _sysObjects.Add(2, Brushes.Gray);           // GRAY_BRUSH
                    _sysObjects.Add(3, Brushes.DarkGray);       // DKGRAY_BRUSH
                    _sysObjects.Add(4, Brushes.Black);          // BLACK_BRUSH
                    _sysObjects.Add(5, Brushes.Transparent);    // NULL_BRUSH
                    _sysObjects.Add(6, Pens.White);             // WHITE_PEN
                    _sysObjects.Add(7, Pens.Black);             // BLACK_PEN
                    _sysObjects.Add(8, Pens.Transparent);       // NULL_PEN
                    _sysObjects.Add(10, fnt1);                  // OEM_FIXED_FONT
                    _sysObjects.Add(11, fnt1);                  // ANSI_FIXED_FONT
                    _sysObjects.Add(12, fnt2);                  // ANSI_VAR_FONT
                    _sysObjects.Add(13, fnt2);                  // SYSTEM_FONT
                    _sysObjects.Add(14, fnt2);                  // DEVICE_DEFAULT_FONT
                    _sysObjects.Add(15, fnt2);                  // DEFAULT_PALETTE
                    _sysObjects.Add(16, fnt1);                  // SYSTEM_FIXED_FONT
                    _sysObjects.Add(17, fnt2);                  // DEFAULT_GUI_FONT
                    _sysObjects.Add(18, Brushes.White);         // DC_BRUSH
                    _sysObjects.Add(19, Pens.White);            // DC_PEN
                }
            }
            if ((handle & 0x80000000) != 0L)
            {
                handle &= int.MaxValue;
                return _sysObjects[handle];
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Gets Hardware Device Context to be accessed internally.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IntPtr HdcXform
        {
            // Zero outside Render; during rendering it is the reference DC on which mapping and
            // transforms are tracked.
            get { return _hdcXform; }
        }

        /// <summary>
        /// On save, the text alignment and colors are written into the reference DC so SaveDC keeps
        /// them with the mapping state, and the clip rectangle and _xform go onto parallel stacks.
        /// On restore, RestoreDC picks the saved DC state by the record's index, text settings are
        /// read back from the DC, and each stack pops exactly once.
        /// </summary>
        protected virtual void EmfPlusSaveRestoreDC(EmfPlusRecordType recordType, BinaryReader br)
        {
            IntPtr hdc = _hdcXform;
            switch (recordType)
            {
                case EmfPlusRecordType.EmfSaveDC:
                    {
                        // store graphics state
                        SetTextAlign(hdc, _textAlign);
                        SetTextColor(hdc, ColorTranslator.ToWin32(_textBrush.Color));
                        SetBkColor(hdc, ColorTranslator.ToWin32(_bkBrush.Color));
                        SaveDC(hdc);
                        if (_clipStack == null)
                            _clipStack = new Stack<RectangleF>();
                        _clipStack.Push(_clipRect);
                        if (_xformStack == null)
                            _xformStack = new Stack<float[]>();
                        _xformStack.Push(_xform);
                        break;
                    }
                case EmfPlusRecordType.EmfRestoreDC:
                    {
                        // The index is passed through unchanged, so a negative value restores
                        // relative to the current state and a positive one an absolute saved
                        // state.
                        RestoreDC(hdc, br.ReadInt32());

                        // restore graphics state
                        _textAlign = GetTextAlign(hdc);
                        _textBrush = new SolidBrush(ColorTranslator.FromWin32(GetTextColor(hdc)));
                        _bkBrush = new SolidBrush(ColorTranslator.FromWin32(GetBkColor(hdc)));
                        // Empty stacks clear the clip and the manual transform rather than
                        // failing.
                        if (_clipStack != null && _clipStack.Count > 0)
                            _clipRect = _clipStack.Pop();
                        else
                            _clipRect = RectangleF.Empty;
                        if (_xformStack != null && _xformStack.Count > 0)
                            _xform = _xformStack.Pop();
                        else
                            _xform = null;
                        break;
                    }
            }
        }

        /// <summary>
        /// Set replaces the DC's world transform and stores it in _xform; Modify passes the
        /// record's mode to the DC but leaves _xform unchanged.
        /// </summary>
        private void EmfPlusWorldTransform(EmfPlusRecordType recordType, BinaryReader br)
        {
            // get transform matrix
            IntPtr hdc = _hdcXform;
            float[] xform = ReadTransform(br);
            switch (recordType)
            {
                case EmfPlusRecordType.EmfSetWorldTransform:
                    SetWorldTransform(hdc, xform);      // apply transform
                    _xform = xform;
                    break;
                case EmfPlusRecordType.EmfModifyWorldTransform:
                    ModifyWorldTransform(hdc, xform, br.ReadInt32());
                    break;
            }
        }

        /// <summary>
        /// Window and viewport origins, extents and scale factors go straight to the reference DC,
        /// so later LPtoDP calls in ConvertPoint include them.
        /// </summary>
        private void EmfPlusSetWindowViewPort(EmfPlusRecordType recordType, BinaryReader br)
        {
            // get mapping parameters
            IntPtr hdc = _hdcXform;
            switch (recordType)
            {
                case EmfPlusRecordType.EmfScaleViewportExtEx:
                case EmfPlusRecordType.EmfScaleWindowExtEx:
                    {
                        int nXnum = br.ReadInt32();
                        int nXdenom = br.ReadInt32();
                        int nYnum = br.ReadInt32();
                        int nYdenom = br.ReadInt32();
                        if (recordType == EmfPlusRecordType.EmfScaleViewportExtEx)
                            ScaleViewportExtEx(hdc, nXnum, nXdenom, nYnum, nYdenom, IntPtr.Zero);
                        else
                            ScaleWindowExtEx(hdc, nXnum, nXdenom, nYnum, nYdenom, IntPtr.Zero);
                        break;
                    }
                case EmfPlusRecordType.EmfSetViewportExtEx:
                case EmfPlusRecordType.EmfSetWindowExtEx:
                    {
                        int nX = br.ReadInt32();
                        int nY = br.ReadInt32();
                        if (recordType == EmfPlusRecordType.EmfSetViewportExtEx)
                            SetViewportExtEx(hdc, nX, nY, IntPtr.Zero);
                        else
                            SetWindowExtEx(hdc, nX, nY, IntPtr.Zero);
                        break;
                    }
                case EmfPlusRecordType.EmfSetViewportOrgEx:
                case EmfPlusRecordType.EmfSetWindowOrgEx:
                    {
                        int nX = br.ReadInt32();
                        int nY = br.ReadInt32();
                        if (recordType == EmfPlusRecordType.EmfSetViewportOrgEx)
                            SetViewportOrgEx(hdc, nX, nY, IntPtr.Zero);
                        else
                            SetWindowOrgEx(hdc, nX, nY, IntPtr.Zero);
                        break;
                    }
            }
        }

        /// <summary>
        /// The mapping mode goes straight to the reference DC, where LPtoDP picks it up.
        /// </summary>
        private void EmfSetMapMode(BinaryReader br)
        {
            // set mapping mode
            SetMapMode(_hdcXform, br.ReadInt32());
        }

        /// <summary>
        /// Applies the EMF+ world transform, scales from the page unit to pixels, rounds to whole
        /// units, maps through the reference DC with LPtoDP, applies _xform when the DC is not in
        /// advanced mode, then converts pixels to points times XFactor/YFactor. Example: no
        /// transforms, Pixel unit, identity mapping, 96 dpi and factors 1 turn (96,48) into
        /// (72,36). It needs Render's reference DC in _hdcXform.
        /// </summary>
        public PointF ConvertPoint(PointF ptf)
        {
            if (_transform != null)
            {
                PointF[] ptfs = new PointF[] { ptf };
                _transform.TransformPoints(ptfs);
                ptf = ptfs[0];
            }

            ptf.X = ConvertUnits(ptf.X, _dpi.X);
            ptf.Y = ConvertUnits(ptf.Y, _dpi.Y);
            // Rounding here drops sub-unit precision before the DC mapping.
            Point pt = Point.Round(ptf);
            LPtoDP(_hdcXform, ref pt, 1);
            ptf.X = pt.X;
            ptf.Y = pt.Y;
            if (_xform != null && GetGraphicsMode(_hdcXform) != GM_ADVANCED)
            {
                ptf.X = ((ptf.X * _xform[0]) + (ptf.X * _xform[1]) + _xform[4]);
                ptf.Y = ((ptf.X * _xform[2]) + (ptf.Y * _xform[3]) + _xform[5]);
            }
            // 72 over dpi turns pixels into points; at 96 dpi one pixel is 0.75 point.
            ptf.X = ptf.X * 72 / _dpi.X * XFactor;
            ptf.Y = ptf.Y * 72 / _dpi.Y * YFactor;
            return ptf;
        }

        /// <summary>
        /// Sizes are the absolute difference between the converted corner and the converted origin,
        /// so mirrored mappings still give positive sizes.
        /// </summary>
        public SizeF ConvertSize(SizeF szf)
        {
            PointF pt = ConvertPoint(PointF.Empty);
            PointF pt2 = ConvertPoint(new PointF(szf.Width, szf.Height));
            return new SizeF(Math.Abs(pt2.X - pt.X), Math.Abs(pt2.Y - pt.Y));
        }

        /// <summary>
        /// Converts (size,size) and keeps only the vertical distance, so font sizes and pen widths
        /// follow the y scale. Example at 96 dpi with no transforms: 16 becomes 12 points.
        /// </summary>
        public float ConvertSize(float size)
        {
            PointF pt = ConvertPoint(PointF.Empty);
            PointF pt2 = ConvertPoint(new PointF(size, size));
            return (float)Math.Abs(pt2.Y - pt.Y);
        }

        /// <summary>
        /// Scales a value in the page unit to pixels at the given dpi. Example at 96 dpi: 1 inch
        /// gives 96, 10 millimetres about 37.8, 72 points 96. Pixel and unlisted units pass through
        /// unchanged.
        /// </summary>
        private float ConvertUnits(float value, float dpi)
        {
            switch (_pageUnit)
            {
                case GraphicsUnit.Display:
                    return value * dpi / 75f;
                case GraphicsUnit.Document:
                    return value * dpi / 300f;
                case GraphicsUnit.Inch:
                    return value * dpi;
                case GraphicsUnit.Millimeter:
                    return value * dpi / 25.4f;
                case GraphicsUnit.Point:
                    return value * dpi / 72f;
                case GraphicsUnit.World:
                    return value * dpi / 96f;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Implements support for arbitrary clip regions (not only Rectangles), used when calling EmfPlusSetClipPath,
        /// EmfPlusSetClipRect and EmfPlusSetClipRegion.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class ClipRegion
        {
            /// <summary>
            /// Null means no clipping at all; each combining method with a null region replaces it
            /// with the operand, so the first combine behaves like Replace.
            /// </summary>
            Region _region;
            /// <summary>
            /// Creates an empty clip region.
            /// </summary>
            public ClipRegion()
            {
                _region = null;
            }

            /// <summary>
            /// Replaces the existing clipping, if any.
            /// </summary>
            public void Replace(ClipRegion other)
            {
                // The region data is copied, so the two ClipRegion objects never share a Region.
                if (other != null && !other.IsEmpty)
                    _region = new Region(other._region.GetRegionData());
                else
                    _region = null;
            }

            /// <summary>
            /// Replaces the existing clipping, if any.
            /// </summary>
            public void Replace(RectangleF rect)
            {
                // An empty rectangle clears the clip instead of making an empty region.
                if (rect != RectangleF.Empty)
                    _region = new Region(rect);
                else
                    _region = null;
            }

            /// <summary>
            /// Replaces the existing clipping, if any.
            /// </summary>
            public void Replace(PointF[] points)
            {
                // Fewer than three points cannot enclose an area, so the clip is cleared.
                if (points != null && points.Length > 2)
                    _region = GetRegion(points);
                else
                    _region = null;
            }

            /// <summary>
            /// Replaces the existing clipping, if any.
            /// </summary>
            public void Replace(GraphicsPath path)
            {
                if (path != null)
                    _region = new Region(path);
                else
                    _region = null;
            }

            /// <summary>
            /// Replaces the existing clipping, if any.
            /// </summary>
            public void Replace(Region region)
            {
                // A copy is built from the region data, so later edits of the caller's Region do
                // not reach this clip.
                if (region != null)
                    _region = new Region(region.GetRegionData());
                else
                    _region = null;
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the intersect method (same as IntersectClip, but using
            /// other as intersecting region).
            /// </summary>
            public void Intersect(ClipRegion other)
            {
                if (_region != null)
                    _region.Intersect(other._region);
                else
                    Replace(other);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the intersect method (same as IntersectClip, but using
            /// other as intersecting region).
            /// </summary>
            public void Intersect(RectangleF rect)
            {
                if (_region != null)
                    _region.Intersect(rect);
                else
                    Replace(rect);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the intersect method (same as IntersectClip, but using
            /// other as intersecting region).
            /// </summary>
            public void Intersect(PointF[] points)
            {
                if (_region != null)
                    _region.Intersect(GetRegion(points));
                else
                    Replace(points);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the intersect method (same as IntersectClip, but using
            /// other as intersecting region).
            /// </summary>
            public void Intersect(GraphicsPath path)
            {
                if (_region != null)
                    _region.Intersect(path);
                else
                    Replace(path);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the intersect method (same as IntersectClip, but using
            /// other as intersecting region).
            /// </summary>
            public void Intersect(Region region)
            {
                if (_region != null)
                    _region.Intersect(region);
                else
                    Replace(region);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the add method (same as ReplaceClip, but using
            /// other as complementing region).
            /// </summary>
            public void Add(ClipRegion other)
            {
                // Add applies Region.Complement, which leaves only the part of the operand outside
                // the current region.
                if (_region != null)
                    _region.Complement(other._region);
                else
                    Replace(other);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the add method (same as ReplaceClip, but using
            /// other as complementing region).
            /// </summary>
            public void Add(RectangleF rect)
            {
                if (_region != null)
                    _region.Complement(rect);
                else
                    Replace(rect);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the add method (same as ReplaceClip, but using
            /// other as complementing region).
            /// </summary>
            public void Add(PointF[] points)
            {
                if (_region != null)
                    _region.Complement(GetRegion(points));
                else
                    Replace(points);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the add method (same as ReplaceClip, but using
            /// other as complementing region).
            /// </summary>
            public void Add(GraphicsPath path)
            {
                if (_region != null)
                    _region.Complement(path);
                else
                    Replace(path);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the add method (same as ReplaceClip, but using
            /// other as complementing region).
            /// </summary>
            public void Add(Region region)
            {
                if (_region != null)
                    _region.Complement(region);
                else
                    Replace(region);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the exclude method (same as ExcludeClip, but using
            /// other as excluding region).
            /// </summary>
            public void Exclude(ClipRegion other)
            {
                if (_region != null)
                    _region.Exclude(other._region);
                else
                    Replace(other);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the exclude method (same as ExcludeClip, but using
            /// other as excluding region).
            /// </summary>
            public void Exclude(RectangleF rect)
            {
                if (_region != null)
                    _region.Exclude(rect);
                else
                    Replace(rect);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the exclude method (same as ExcludeClip, but using
            /// other as excluding region).
            /// </summary>
            public void Exclude(PointF[] points)
            {
                if (_region != null)
                    _region.Exclude(GetRegion(points));
                else
                    Replace(points);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the exclude method (same as ExcludeClip, but using
            /// other as excluding region).
            /// </summary>
            public void Exclude(GraphicsPath path)
            {
                if (_region != null)
                    _region.Exclude(path);
                else
                    Replace(path);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the exclude method (same as ExcludeClip, but using
            /// other as excluding region).
            /// </summary>
            public void Exclude(Region region)
            {
                if (_region != null)
                    _region.Exclude(region);
                else
                    Replace(region);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the union method.
            /// </summary>
            public void Union(ClipRegion other)
            {
                if (_region != null)
                    _region.Union(other._region);
                else
                    Replace(other);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the union method.
            /// </summary>
            public void Union(RectangleF rect)
            {
                if (_region != null)
                    _region.Union(rect);
                else
                    Replace(rect);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the union method.
            /// </summary>
            public void Union(PointF[] points)
            {
                if (_region != null)
                    _region.Union(GetRegion(points));
                else
                    Replace(points);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the union method.
            /// </summary>
            public void Union(GraphicsPath path)
            {
                if (_region != null)
                    _region.Union(path);
                else
                    Replace(path);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the union method.
            /// </summary>
            public void Union(Region region)
            {
                if (_region != null)
                    _region.Union(region);
                else
                    Replace(region);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the xOr method.
            /// </summary>
            public void Xor(ClipRegion other)
            {
                if (_region != null)
                    _region.Xor(other._region);
                else
                    Replace(other);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the xOr method.
            /// </summary>
            public void Xor(RectangleF rect)
            {
                if (_region != null)
                    _region.Xor(rect);
                else
                    Replace(rect);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the xOr method.
            /// </summary>
            public void Xor(PointF[] points)
            {
                if (_region != null)
                    _region.Xor(GetRegion(points));
                else
                    Replace(points);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the xOr method.
            /// </summary>
            public void Xor(GraphicsPath path)
            {
                if (_region != null)
                    _region.Xor(path);
                else
                    Replace(path);
            }

            /// <summary>
            /// Joins and replaces the existing clipping using the xOr method.
            /// </summary>
            public void Xor(Region region)
            {
                if (_region != null)
                    _region.Xor(region);
                else
                    Replace(region);
            }

            /// <summary>
            /// Applies the specified transformation to the existing clipping.
            /// </summary>
            public void Transform(Matrix matrix)
            {
                // Transforming or translating with no region does nothing.
                if (_region != null)
                    _region.Transform(matrix);
            }

            /// <summary>
            /// Translates the existing clipping using the specified dimensions.
            /// </summary>
            public void Translate(float dx, float dy)
            {
                if (_region != null)
                    _region.Translate(dx, dy);
            }

            /// <summary>
            /// Resets the clipping to an empty state.
            /// </summary>
            public void Reset()
            {
                // Disposes the Region before dropping it, leaving the clip at no clipping.
                if (_region != null)
                {
                    _region.Dispose();
                    _region = null;
                }
            }

            /// <summary>
            /// Gets whether this clipping region is empty.
            /// </summary>
            public bool IsEmpty
            {
                // Empty here means no clip, not a zero-area region; a region that combining shrank
                // to nothing still reports false.
                get { return _region == null; }
            }

            /// <summary>
            /// Gets the clipping rectangle, if the clipping is a rectangle, otherwise returns an empty rectangle.
            /// </summary>
            public RectangleF Rectangle
            {
                // A region that is exactly one scan rectangle returns it; a region of several
                // rectangles or curved shapes returns empty, so _clipRect then reads as no clip.
                get
                {
                    if (_region != null)
                    {
                        Matrix m = new Matrix();
                        RectangleF[] rcs = _region.GetRegionScans(m);
                        if (rcs.Length == 1)
                            return rcs[0];
                    }
                    return RectangleF.Empty;
                }
                set
                {
                    // Assigning RectangleF.Empty clears the clip, as in Replace(RectangleF).
                    _region = (value != RectangleF.Empty) ? new Region(value) : null;
                }
            }

            /// <summary>
            /// Gets the points of the edges of the clipping region.
            /// </summary>
            public PointF[] GetPoints()
            {
                // Builds an approximate outline from the region's scan rectangles; no region gives
                // an empty array.
                if (_region != null)
                {
                    Matrix m = new Matrix();
                    return GetRectPoints(_region.GetRegionScans(m));
                }
                else
                    return new PointF[0];
            }

            /// <summary>
            /// Accepts four points, or five with the last equal to the first; the diagonals 0-2 and
            /// 1-3 must span the same non-empty box. Example: (0,0), (10,0), (10,5), (0,5) give
            /// (0,0,10,5) from both diagonals.
            /// </summary>
            internal static bool IsRectangle(PointF[] pts, out RectangleF rc)
            {
                rc = RectangleF.Empty;
                if (pts.Length < 4 || pts.Length > 5)
                    return false;
                if (pts.Length == 5 && pts[0] != pts[pts.Length - 1])
                    return false;
                // Comparing the two diagonal boxes catches skewed quadrilaterals, whose diagonals
                // span different boxes.
                var rc1 = new RectangleF(
                    Math.Min(pts[0].X, pts[2].X),
                    Math.Min(pts[0].Y, pts[2].Y),
                    Math.Abs(pts[0].X - pts[2].X),
                    Math.Abs(pts[0].Y - pts[2].Y));
                var rc2 = new RectangleF(
                    Math.Min(pts[1].X, pts[3].X),
                    Math.Min(pts[1].Y, pts[3].Y),
                    Math.Abs(pts[1].X - pts[3].X),
                    Math.Abs(pts[1].Y - pts[3].Y));
                if (rc1.IsEmpty || !rc1.Equals(rc2))
                    return false;
                rc = rc1;
                return true;
            }

            /// <summary>
            /// Corners run top-left, top-right, bottom-right, bottom-left.
            /// </summary>
            internal static PointF[] GetRectPoints(RectangleF rc)
            {
                return new PointF[]{
                    new PointF(rc.Left, rc.Top),
                    new PointF(rc.Right, rc.Top),
                    new PointF(rc.Right, rc.Bottom),
                    new PointF(rc.Left, rc.Bottom)
                };
            }

            /// <summary>
            /// Makes an outline from scan rectangles: those starting in the upper half of the
            /// overall span add their top corners, those ending in the lower half add their bottom
            /// corners; then the walk moves to the nearest remaining corner each time. Example: one
            /// rectangle (0,0,10,10) gives (0,0), (10,0), (10,10), (0,10).
            /// </summary>
            internal static PointF[] GetRectPoints(RectangleF[] rcs)
            {
                var lt = new List<PointF>();
                var stk = new List<PointF>();
                var ftop = float.MaxValue;
                var fbottom = float.MinValue;
                for (int i = 0; i < rcs.Length; ++i)
                {
                    var rc = rcs[i];
                    ftop = Math.Min(ftop, rc.Top);
                    fbottom = Math.Max(fbottom, rc.Bottom);
                }
                // The midpoint of the overall vertical span decides which edges a rectangle
                // contributes; a rectangle crossing it contributes both.
                var fy = (ftop + fbottom) / 2;
                for (int i = 0; i < rcs.Length; ++i)
                {
                    var rc = rcs[i];
                    if (rc.Top <= fy)
                    {
                        lt.Add(new PointF(rc.Left, rc.Top));
                        lt.Add(new PointF(rc.Right, rc.Top));
                    }
                    if (rc.Bottom > fy)
                    {
                        lt.Add(new PointF(rc.Left, rc.Bottom));
                        lt.Add(new PointF(rc.Right, rc.Bottom));
                    }
                }
                int nIndex = 0;
                while (lt.Count > 0)
                {
                    PointF pt = lt[nIndex];
                    while (stk.Count > 1)
                    {
                        PointF b = stk[stk.Count - 2];
                        PointF c = stk[stk.Count - 1];
                        // The last kept point is dropped while it lies within one unit of cross
                        // product of the line from the one before it to the new point, which
                        // merges collinear corners.
                        if (Math.Abs((c.X - b.X) * (pt.Y - b.Y) - (pt.X - b.X) * (c.Y - b.Y)) > 1f)
                            break;
                        stk.RemoveAt(stk.Count - 1);
                    }
                    stk.Add(pt);
                    lt.RemoveAt(nIndex);
                    // Ties on distance keep the earliest index, since only a strictly smaller
                    // distance replaces it.
                    double fMin = Double.MaxValue;
                    for (int i = 0; i < lt.Count; ++i)
                    {
                        double fDist = Math.Sqrt(Math.Pow(pt.X - lt[i].X, 2) + Math.Pow(pt.Y - lt[i].Y, 2));
                        if (fDist < fMin)
                        {
                            fMin = fDist;
                            nIndex = i;
                        }
                    }
                }
                return stk.ToArray();
            }

            /// <summary>
            /// Gets the bounding box of an array of points.
            /// </summary>
            public static RectangleF GetBounds(PointF[] pts)
            {
                // Only closed point lists (first equal to last) with more than two points have
                // bounds; anything else returns empty.
                if (pts.Length <= 2)
                    return RectangleF.Empty;
                if (!pts[0].Equals(pts[pts.Length - 1]))
                    return RectangleF.Empty;
                float left = float.MaxValue;
                float top = float.MaxValue;
                float right = float.MinValue;
                float bottom = float.MinValue;
                for (int i = 0; i < pts.Length; ++i)
                {
                    if (left > pts[i].X)
                        left = pts[i].X;
                    if (right < pts[i].X)
                        right = pts[i].X;
                    if (top > pts[i].Y)
                        top = pts[i].Y;
                    if (bottom < pts[i].Y)
                        bottom = pts[i].Y;
                }
                return new RectangleF(left, top, right - left, bottom - top);
            }

            /// <summary>
            /// Tests whether or not a point is inside an array of points.
            /// </summary>
            public static bool IsInside(PointF[] pts, PointF pt)
            {
                // Even-odd test: each edge crossing pt's horizontal line to the left of pt toggles
                // the result, so an odd count means inside.
                bool result = false;
                int j = pts.Length - 1;
                for (int i = 0; i < pts.Length; i++)
                {
                    if ((pts[i].Y < pt.Y && pts[j].Y >= pt.Y) ||
                        (pts[j].Y < pt.Y && pts[i].Y >= pt.Y))
                    {
                        if (pts[i].X + (pt.Y - pts[i].Y) / (pts[j].Y - pts[i].Y) * (pts[j].X - pts[i].X) < pt.X)
                        {
                            result = !result;
                        }
                    }
                    j = i;
                }
                return result;
            }

            /// <summary>
            /// Tests whether or not one array of point is entirely inside another array.
            /// </summary>
            public static bool IsInside(PointF[] pts1, PointF[] pts2)
            {
                // Every point of pts2 must be inside pts1; an empty pts2 returns true.
                for (int i = 0; i < pts2.Length; ++i)
                {
                    if (!IsInside(pts1, pts2[i]))
                        return false;
                }
                return true;
            }

            /// <summary>
            /// The points are joined as lines in a path and the enclosed area becomes the region.
            /// </summary>
            static Region GetRegion(PointF[] points)
            {
                GraphicsPath gp = new GraphicsPath();
                gp.AddLines(points);
                return new Region(gp);
            }
        }

        /// <summary>
        /// Implements a metafont, used for printing String objects. We cannot use Font directly because it has no parametres constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class MetaFont
        {
            Font _font;
            /// <summary>
            /// Escapement in whole degrees, and the ratio of logical width to height, or 1 when
            /// either is zero.
            /// </summary>
            float _angle;
            float _widthCoeff = 1.0f;
            /// <summary>
            /// Face name last resolved for a "System" logical font, shared by all instances under
            /// _systemFaceNameLock so later "System" fonts reuse it.
            /// </summary>
            static string _systemFaceName = null;
            static object _systemFaceNameLock = new object();

            /// <summary>
            /// Wraps an existing Font without conversion; FontAngle stays 0 and WidthCoeff 1.
            /// </summary>
            internal MetaFont(MetafileConverterBase mf, Font font)
            {
                _font = font;
            }

            /// <summary>
            /// Reads the logical font in native field order and lets Font.FromLogFont on the
            /// reference DC resolve its size, which is then converted to points. If that path
            /// throws, the font is built from the absolute lfHeight with a minimum of 0.5 points.
            /// </summary>
            internal MetaFont(MetafileConverterBase mf, BinaryReader br)
            {
                LOGFONT logFont = new LOGFONT();
                logFont.lfHeight = br.ReadInt32();
                logFont.lfWidth = br.ReadInt32();
                logFont.lfEscapement = br.ReadInt32();
                logFont.lfOrientation = br.ReadInt32();
                logFont.lfWeight = br.ReadInt32();
                logFont.lfItalic = br.ReadByte();
                logFont.lfUnderline = br.ReadByte();
                logFont.lfStrikeOut = br.ReadByte();
                logFont.lfCharSet = br.ReadByte();
                logFont.lfOutPrecision = br.ReadByte();
                logFont.lfClipPrecision = br.ReadByte();
                logFont.lfQuality = br.ReadByte();
                logFont.lfPitchAndFamily = br.ReadByte();
                // The face name is 64 bytes of UTF-16, that is 32 characters, cut at the first
                // null below.
                var bytes = br.ReadBytes(64);
                logFont.lfFaceName = System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);

                // creation of font from log
                FontStyle style = 0;
                // Style comes from weight (700 or more is bold) and the italic, underline and
                // strikeout bytes, any non-zero value counting as set.
                if (logFont.lfWeight >= FW_BOLD)
                    style |= FontStyle.Bold;
                if (logFont.lfItalic != 0)
                    style |= FontStyle.Italic;
                if (logFont.lfUnderline != 0)
                    style |= FontStyle.Underline;
                if (logFont.lfStrikeOut != 0)
                    style |= FontStyle.Strikeout;

                // truncate trailing null characters
                int trunc = logFont.lfFaceName.IndexOf('\0');
                // Without the cut, padding characters after the name would become part of the
                // family name.
                if (trunc > -1)
                    logFont.lfFaceName = logFont.lfFaceName.Substring(0, trunc);

                try
                {
                    using (Font undefinedFont = Font.FromLogFont(logFont, mf._hdcXform))
                    {
                        // A "System" face is swapped for the name cached by an earlier "System"
                        // font, when there is one.
                        bool useSystemFont = logFont.lfFaceName == "System";
                        if (useSystemFont)
                        {
                            lock (_systemFaceNameLock)
                            {
                                if (_systemFaceName != null)
                                    logFont.lfFaceName = _systemFaceName;
                            }
                        }

                        // GDI+ has resolved the logical height on the reference DC; that size is
                        // converted to points like any other length.
                        float fontSize = mf.ConvertSize(undefinedFont.Size);
                        // When the resolved font's name differs from the requested one, the size
                        // is taken from lfHeight instead.
                        if (logFont.lfCharSet == 161)   // greek font charset
                        {
                            if (!undefinedFont.Name.Equals(logFont.lfFaceName))
                                fontSize = mf.ConvertSize(Math.Abs(logFont.lfHeight));
                        }

                        // The new font keeps the resolved unit and character set and takes the
                        // style computed from the logical font.
                        _font = new Font(logFont.lfFaceName.TrimEnd('\0', ' '),
                            fontSize, style,
                            undefinedFont.Unit, undefinedFont.GdiCharSet, undefinedFont.GdiVerticalFont);

                        // The resolved name is cached for later "System" fonts.
                        if (useSystemFont && _font != null)
                        {
                            lock (_systemFaceNameLock)
                            {
                                _systemFaceName = _font.Name;
                            }
                        }
                    }
                }
                catch
                {
                }

                // Reached when font creation above threw; sizes of 0.5 or less are clamped to 0.5
                // points.
                if (_font == null)
                {
                    float fontSize = mf.ConvertSize(Math.Abs(logFont.lfHeight));
                    if (fontSize <= 0.5)
                        fontSize = 0.5f;
                    _font = new Font(logFont.lfFaceName, fontSize, style);
                }

                // Converting (0,0) and (0,100) shows whether the mapping flips the y axis; when y
                // decreases, the escapement sign is inverted.
                if (logFont.lfEscapement != 0)
                {
                    var zero = mf.ConvertPoint(PointF.Empty);
                    var one = mf.ConvertPoint(new PointF(0, 100));
                    if (one.Y < zero.Y)
                        logFont.lfEscapement = -logFont.lfEscapement;
                }

                _widthCoeff = 1f;
                // Example: width 6 and height 12 give 0.5.
                if (logFont.lfWidth != 0 && logFont.lfHeight != 0)
                    _widthCoeff = (float)logFont.lfWidth / (float)logFont.lfHeight;
                // Escapement is in tenths of a degree and the division is an integer one, so 455
                // becomes 45, not 45.5.
                _angle = logFont.lfEscapement / 10;
            }

            /// <summary>
            /// Gets the metafont.
            /// </summary>
            public Font Font
            {
                get { return _font; }
            }

            /// <summary>
            /// Gets the rotation angle.
            /// </summary>
            public float FontAngle
            {
                get { return _angle; }
            }

            /// <summary>
            /// Gets the width coefficient.
            /// </summary>
            public float WidthCoeff
            {
                get { return _widthCoeff; }
            }

            /// <summary>
            /// Converts the metafont into a Font, for use in classes that take Font params
            /// (similar to the DrawString method, from the base Graphics class).
            /// </summary>
            public static implicit operator Font(MetaFont mf)
            {
                // Returns the wrapped Font itself, not a copy.
                return mf.Font;
            }
        }

        /// <summary>
        /// Enumerates the possible ways to draw one region over another.
        /// </summary>
        public enum Side : byte
        {
            /// <summary>
            /// Draws this over other.
            /// </summary>
            Out,

            /// <summary>
            /// Cuts this using other.
            /// </summary>
            In,

            /// <summary>
            /// Draws this region inside the bounds of the other (no external parts).
            /// </summary>
            Container,

            /// <summary>
            /// Xor's this region with other.
            /// </summary>
            Xor
        }
    }
#pragma warning restore 1591
}
