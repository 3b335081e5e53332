/*
 * An abstract export graphics base routes text, RTF and brush drawing through a DirectX-backed
 * graphics object, or, when DirectX is unavailable or only measurement is wanted, through a
 * measurement context or a pixel-based export text layout. The constructor fixes which of these
 * three supplies the text layout, and the Factory property follows the same choice. DrawGlyphRun
 * and DrawGlyphs turn DirectWrite glyph data into font name, weight, advances and offset, and pass
 * them to the virtual DrawText. DirectWriteFontSubSet wraps a DirectWrite font face as a font
 * subset. It copies the needed table bytes once at init and caches instances in a static
 * dictionary keyed by the face's metrics and native pointer.
 */
using FormsPointF = System.Drawing.PointF;
using FormsSizeF = System.Drawing.SizeF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.IO;

namespace C1.Win.Document.Util
{

/// <summary>
/// Encapsulates Graphics object to use on exporting with full support of DXGraphics functionality
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class C1DXExportGraphics : C1.Document.Util.C1Graphics, IC1DXTextLayoutOwner
{
    /// <summary>
    /// True only when DirectX is available and the instance is not pure measurement. It decides
    /// whether m_DXGraphics exists and whether GetBrushImage renders through DirectX or GDI+.
    /// </summary>
    private bool _ownsDxGraphics = true;
    internal C1DXExportGraphics(bool pureMeasurement)
    {
        // For example, with DirectX available and pureMeasurement false this is true; either
        // missing DirectX or pure measurement makes it false and takes the early-return branch
        // below.
        _ownsDxGraphics = Utils.IsDXAvailable() && !pureMeasurement;

        _pureMeasurement = pureMeasurement;
        if (!_ownsDxGraphics)
        {
            if (pureMeasurement)
            {
                // No owner in pure measurement mode; Factory throws before it would read _owner.
                _owner = null;
                // always use pixels as otherwise data in loaded DXGraphics may not fit into region that was drawn with receiver of those commands
                this.m_TextLayout = new C1.Document.Util.C1ExportTextLayout(DpiX);
            }
            else
            {
                // Without DirectX, a measurement context supplies both the text layout and,
                // through Factory, the DirectWrite factory.
                _owner = new C1DXTextMeasurementContext();
                this.m_TextLayout = _owner.TextLayout;
            }
            return;
        }
        // DirectX path: _owner stays null, so Factory reads the factory from this object instead.
        m_DXGraphics = new C1DXGraphics();
        this.m_TextLayout = m_DXGraphics.TextLayout;
    }

    /// <summary>
    /// Set once in the constructor. When true, CreateTextLayout returns the 96-DPI export layout
    /// and Factory throws.
    /// </summary>
    private bool _pureMeasurement;

    /// <summary>
    /// Initializes new instance of the C1DXExportGraphics class.
    /// </summary>
    public C1DXExportGraphics() : this(false) {}

    /// <summary>
    /// Non-null only when _ownsDxGraphics was true at construction; Dispose releases it and sets it
    /// back to null.
    /// </summary>
    private protected C1DXGraphics m_DXGraphics;
    
    /// <summary>
    /// Converts value in units of specified resolution to value in units of other resolution.
    /// </summary>
    protected C1.Interop.Rect Convert(C1.Interop.Rect value, double fromDpiX, double fromDpiY, double toDpiX, double toDpiY)
    {
        // Each coordinate is divided by the source DPI and multiplied by the target DPI, e.g. X =
        // 96 at 96 DPI becomes 96 / 96 * 72 = 72 at 72 DPI.
        return new C1.Interop.Rect(
            value.X / fromDpiX * toDpiX,
            value.Y / fromDpiY * toDpiY,
            value.Width / fromDpiX * toDpiX,
            value.Height / fromDpiY * toDpiY);
    }

    /// <summary>
    /// Gets back color of rendered fragment.
    /// </summary>
    protected System.Drawing.Color GetBackColor(C1.Document.RenderFragment rf)
    {
        // The walk starts at the parent, so rf's own style is never examined. Each ancestor's
        // BackColor wins if not transparent, then a non-transparent solid brush colour; reaching
        // the root returns Transparent.
        while (rf.ParentFragment != null)
        {
            rf = rf.ParentFragment;
            var style = rf.RenderObject.Style;
            var bc = style.BackColor;
            if (!C1.Interop.C1Colors.IsTransparent(bc)) return bc;
            var b = style.Brush;
            if (b != null)
            {
                var sb = b as C1.Document.C1SolidBrush;
                // A non-solid brush has no single colour, so the search stops here with
                // Transparent instead of looking further up.
                if (sb == null) return C1.Interop.C1Colors.Transparent;
                if (!C1.Interop.C1Colors.IsTransparent(sb.Color)) return sb.Color;
            }
        }
        return C1.Interop.C1Colors.Transparent;
    }

    private IC1DXTextLayoutOwner _owner;
    
    /// <summary>
    /// Gets image with RTF.
    /// </summary>
    protected C1Image GetRtfImage(
        System.Drawing.Graphics measurementGraphics,
        string rtf,
        int firstCharIndex,
        int length,
        C1.Interop.Rect bounds,
        bool detectUrls,
        out C1.Interop.Size realSize)
    {
        byte[] bytes;
        try
        {
            // EMF is tried first; realSize is set by whichever call completes.
            bytes = C1RichText.GetRtfMetafileBytes(measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, out realSize);
            return bytes == null ? null : new C1Image(bytes, C1ImageFormat.Emf);
        }
        catch (System.Runtime.InteropServices.ExternalException)
        {
            // Metafile could not be created, fall back to a raster image.
            bytes = C1RichText.GetRtfImageBytes(measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, out realSize);
            // Reached only when the metafile call threw ExternalException; the PNG fallback yields
            // null the same way if it returns no bytes.
            return bytes == null ? null : new C1Image(bytes, C1ImageFormat.Png);
        }
    }

    /// <summary>
    /// Brush types are tested in this order and the first match wins. Any other brush must
    /// implement IC1Background, or the cast throws InvalidCastException; a null brush gets past
    /// every test and fails when GetColor is called.
    /// </summary>
    internal GrapeCity.Documents.Drawing.Brush ToDrawingBrush(C1.Document.C1Brush brush)
    {
        var sb = brush as C1.Document.C1SolidBrush;
        if (sb != null) return new GrapeCity.Documents.Drawing.SolidBrush(sb.Color);

        var lb = brush as C1.Document.C1LinearBrush;
        if (lb != null)
        {
            return new GrapeCity.Documents.Drawing.LinearGradientBrush(
                lb.Color1, lb.StartPoint.ToPointF(),
                lb.Color2, lb.EndPoint.ToPointF()
            );
        }
        var gb = brush as C1.Document.C1GradientBrush;
        if (gb != null)
        {
            return new GrapeCity.Documents.Drawing.LinearGradientBrush(
                gb.Color1, gb.Color2
            );
        }
        var rb = brush as C1.Document.C1RadialBrush;
        if (rb != null)
        {
            return new GrapeCity.Documents.Drawing.RadialGradientBrush(
                rb.Color1, rb.Color2, rb.Center.ToPointF()
            );
        }
        // Fallback for unlisted brush types: their single background colour is painted as a solid
        // brush.
        return new GrapeCity.Documents.Drawing.SolidBrush(((C1.Document.Util.IC1Background)brush).GetColor());
    }
    
    /// <summary>
    /// Gets brush image.
    /// </summary>
    [System.CLSCompliant(false)]
    protected GrapeCity.Documents.Drawing.IImage GetBrushImage(C1.Document.C1Brush brush, C1.Interop.Point dpi, C1.Interop.Size size)
    {
        // With DirectX the brush is rendered into an offscreen image at the given DPI. Otherwise a
        // GDI+ bitmap is sized by rounding the size, e.g. 10.4 x 20.6 gives 10 x 21 pixels, and
        // dpi is not used.
        if (_ownsDxGraphics)
        {
            using (var dxg = new C1DXGraphics())
            {
                dxg.BeginGetImage(size, dpi);
                dxg.FillRectangle(brush, new C1.Interop.Rect(C1.Document.Utils.ZeroPoint, size));
                return dxg.EndGetImage(false);
            }
        }
        else
        {
            using (var b = new System.Drawing.Bitmap((int)(size.Width + 0.5), (int)(size.Height + 0.5)))
            {
                using (var gr = System.Drawing.Graphics.FromImage(b))
                {
                    using (var cg = new C1GdiGraphics(gr))
                    {
                        cg.FillRectangle(brush, new C1.Interop.Rect(C1.Document.Utils.ZeroPoint, size));
                    }
                }
                return new C1Image(b);
            }
        }
    }

#region ** static methods
    /// <summary>
    /// Dispose m_DXGraphics.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // The base is disposed first; clearing the field keeps a repeated Dispose from disposing
        // the DirectX graphics twice.
        base.Dispose(disposing);
        if (disposing)
            if (m_DXGraphics != null)
            {
                m_DXGraphics.Dispose();
                m_DXGraphics = null;
            }
    }
    /// <summary>
    /// Accepts only four-character tags, otherwise ArgumentException.
    /// </summary>
    internal static int FourCcToInt(string s)
    {
        if (s.Length != 4) throw new ArgumentException();
        return PackFourCc(s[0], s[1], s[2], s[3]);
    }
    internal static int PackFourCc(char ch0, char ch1, char ch2, char ch3)
    {
        // The first character goes in the lowest byte, e.g. "head" packs to 0x64616568 ('d' 0x64,
        // 'a' 0x61, 'e' 0x65, 'h' 0x68).
        return ch3 << 24 | ch2 << 16 | ch1 << 8 | ch0;
    }

    #endregion
    
    public override void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount,
        IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr clusterMap,
        System.Drawing.Color foreColor, C1.Document.Util.IC1TextRangeBase range,
        C1.Document.Util.C1TextLayout textLayout, string text)
    {
        var inr   = range;


        // The range must be a TextRangeFormat, or the cast through object throws
        // InvalidCastException. The non-subsetting subset instance comes from the shared cache.
        var font   = DirectWriteFontSubSet.GetFontSubSet(((TextRangeFormat)(object)inr).GetFontFace(), false);

        bool italic      = (inr.DWFontStyle == C1.Document.C1FontStyle.Italic || inr.DWFontStyle == C1.Document.C1FontStyle.Oblique);
        bool bold        = false;
        // Only Medium, DemiBold, Bold and ExtraBold count as bold; every other weight, including
        // Normal, is drawn as not bold.
        switch (inr.DWFontWeight)
        {
            case C1.Document.C1FontWeight.Medium:
            case C1.Document.C1FontWeight.DemiBold:
            case C1.Document.C1FontWeight.Bold:
            case C1.Document.C1FontWeight.ExtraBold:
                    bold = true;
                    break;
            default:
                    bold = false;
                    break;
        }

        // When the requested style differs from the face, the key is rebuilt with the requested
        // bold and italic. The instance is cached, so this key stays on it for later lookups of
        // the same face.
        if (italic != font.FontItalic || bold != (font.FontBold))
        {
            font.FontKey = new C1.Util.FontKey(font.FontName, bold, italic); 
        }

        float[] glyphAdv = new float[glyphCount];
        // glyphAdvances must point to at least glyphCount floats; exactly that many are copied.
        System.Runtime.InteropServices.Marshal.Copy(glyphAdvances, glyphAdv, 0, glyphCount);


        C1.Interop.Point baselineOrigin = new C1.Interop.Point(baselineOriginX, baselineOriginY);

        // Zero means no decoration flags are passed.
        C1.Document.C1TextDecoration decor = 0;

        var fontName         = font.FontFamilyName;
        var fontSize         = inr.FontEmSize;
        var fontBold         = font.FontBold ? font.FontBold : font.CoreFontBold;
        var fontStyle        = inr.DWFontWeight;
        var fontStretch      = inr.DWFontStretch;
        var fontItalic       = font.FontItalic || font.CoreFontItalic;
        var panose           = font.Panose;
        var isSideways       = inr.IsSideways;
        // Glyph runs drawn here always pass a zero advance offset, unlike DrawGlyphs, which takes
        // it from the run's last glyph.
        const double offset  = 0.0;

        DrawText(baselineOrigin, text, fontName, fontSize, fontStyle, fontStretch, fontItalic, decor, foreColor, glyphAdv, panose, isSideways, inr.BidiLevel, offset);
    }

    /// <summary>
    /// Draws text at the specified baseline point.
    /// </summary>
    /// <param name="pt">Point to draw on</param>
    /// <param name="text">text to draw</param>
    /// <param name="fontName">Font name as String</param>
    /// <param name="fontSize">Font size</param>
    /// <param name="weight">Font weight</param>
    /// <param name="stretch">Font stretch</param>
    /// <param name="italic">is italic</param>
    /// <param name="decor">Text decorations</param>
    /// <param name="color">Text color</param>
    /// <param name="advances">Advance from glyph origin to origin of the next glyph</param>
    /// <param name="panose">Panose </param>
    /// <param name="vertical">if text is in vertical orientation</param>
    /// <param name="bidiLevel">Bidirectional level of the text</param>
    /// <param name="offset">Advance offset of the glyphs</param>
    protected virtual void DrawText(C1.Interop.Point pt, string text, string fontName, float fontSize, C1.Document.C1FontWeight weight, C1.Document.C1FontStretch stretch, bool italic, C1.Document.C1TextDecoration decor, System.Drawing.Color color, float[] advances, byte[] panose, bool vertical, int bidiLevel, double offset)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Draws glyph run created by DirectWrite as text.
    /// </summary>
    /// <param name="pt">point to draw at</param>
    /// <param name="glyphRun">fonts glyphs run created by Directwrite.</param>
    /// <param name="glyphRunDescription">fonts description created by Directwrite.</param>
    /// <param name="color">color to paint with</param>
    /// <param name="measuringMode">Ignored</param>
    /// <param name="fontName">font to be used for drawing</param>
    protected virtual void DrawGlyphs(C1.Interop.Point pt, C1.Util.DX.DirectWrite.GlyphRun glyphRun, C1.Util.DX.DirectWrite.GlyphRunDescription glyphRunDescription, System.Drawing.Color color, C1.Util.DX.DirectWrite.MeasuringMode measuringMode, string fontName)
    {
        C1.Util.FontSubSet font             = DirectWriteFontSubSet.GetFontSubSet(glyphRun.FontFace, false);
        string             text             = glyphRunDescription.Text;
        float[]            advances         = glyphRun.Advances;
        C1.Document.C1TextDecoration decor= 0;
        // An empty or null name falls back to the face's family name.
        fontName                            = string.IsNullOrEmpty(fontName) ? font.FontFamilyName : fontName;
        float              fontSize         = glyphRun.FontSize;
        // Weight is reduced to Bold or Normal only, and stretch is always Normal in this path.
        C1.Document.C1FontWeight fontStyle  = font.FontBold || font.CoreFontBold ? C1.Document.C1FontWeight.Bold : C1.Document.C1FontWeight.Normal;
        C1.Document.C1FontStretch fontStretch=C1.Document.C1FontStretch.Normal;
        bool               italic           = font.FontItalic || font.CoreFontItalic;
        byte[]             panose           = font.Panose;
        C1.Util.DX.Bool    isSideways       = glyphRun.IsSideways;

        // The last glyph's AdvanceOffset is used; with no offsets, or an empty array, the offset
        // is 0.
        double offset = glyphRun.Offsets != null && glyphRun.Offsets.Length != 0 ? glyphRun.Offsets[glyphRun.Offsets.Length - 1].AdvanceOffset : 0;

        DrawText(pt, text, fontName, fontSize, fontStyle, fontStretch, italic, decor, color, advances, panose, (bool)isSideways, glyphRun.BidiLevel, offset);
    }

    /// <summary>
    /// Draws image of HTML or RTF formatted partial string.
    /// </summary>
    /// <param name="measurementGraphics">Measurement graphics object.</param>
    /// <param name="rtf">RTF string to get metafile for.</param>
    /// <param name="firstCharIndex">First character index to start conversion from.</param>
    /// <param name="length">Number of characters to convert from first character.</param>
    /// <param name="bounds">Container bounds.</param>
    /// <param name="detectUrls">true if URLs should be autodetected.</param>
    /// <param name="backColor">Paper color (may be used for correct antialiasing).</param>
    /// <remarks>Under Windows RichEdit Control is used to set attributes and to get image for them.</remarks>
    public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds,
          bool detectUrls, System.Drawing.Color backColor)
    {
        C1Image image;
        C1.Interop.Size realSize;
        
        image = GetRtfImage(
            (System.Drawing.Graphics)measurementGraphics,
            rtf,
            firstCharIndex,
            length,
            bounds,
            detectUrls,
            out realSize);
        // The image is placed at the size the RTF actually rendered to, not the container size.
        bounds.Size = realSize;

        if (image != null)
        {
            // scale bounds by the system resolution factors
            Utils.GetSystemResolutionScaleFactors(out float scaleX, out float scaleY);
            // Only the size is scaled, the position is kept; e.g. factors of 1.25 turn a rendered
            // 100 x 40 into 125 x 50.
            var bndX = new C1.Interop.Rect(bounds.X, bounds.Y, bounds.Width * scaleX, bounds.Height * scaleY);

            this.DrawImage(image, bndX, null, C1.Document.ImageAlign.StretchImage);
        }

    }

    /// <summary>
    /// Create TextLayout with this measurement grapbics
    /// </summary>
    public override C1.Document.Util.C1TextLayout CreateTextLayout()
    {
        // Normal instances lay text out with DirectWrite through this object as owner; pure
        // measurement uses the pixel-based layout.
        if (!_pureMeasurement) return new C1DXTextLayout(this);
        // always use pixels as otherwise data in loaded DXGraphics may not fit into region that was drawn with receiver of those commands
        return new C1.Document.Util.C1ExportTextLayout(DpiX);
    }

    /// <summary>
    /// Gets DPI value of graphics object.
    /// </summary>
    public override double DpiX
    {
        // Fixed at 96 regardless of device, so the pure-measurement layout always works in pixels.
        get { return 96d; }
    }

    /// <summary>
    /// Gets DPI value of graphics object.
    /// </summary>
    public override double DpiY
    {
        get { return 96d; }
    }

    public C1.Util.DX.DirectWrite.Factory Factory
    {
        get
        {
            // Pure measurement instances have neither DirectX graphics nor an owner, so no factory
            // exists.
            if(_pureMeasurement)
                throw new NotImplementedException();
            if (m_DXGraphics != null)
                return m_DXGraphics.DWFactory;
            return _owner.Factory;
        }
    }
    C1.Util.DX.DirectWrite.Factory IC1DXTextLayoutOwner.Factory => Factory;
    /// <summary>
    /// Text layouts owned by this object default to Arial and share the measurement context's
    /// fallback font list.
    /// </summary>
    string IC1DXTextLayoutOwner.DefaultFont => "Arial";
    string[] IC1DXTextLayoutOwner.FallbackFonts => C1DXTextMeasurementContext.FallbackFonts;
}
}

/// <summary>
/// Table bytes are read eagerly in Init(bool) and the font face is then released. Later table
/// requests are served from _tableData; an uncached tag finds the face gone and yields null.
/// </summary>
internal class DirectWriteFontSubSet : C1.Util.FontSubSet
{
    private C1.Util.DX.DirectWrite.FontFace      _dxFontFace;
    private Dictionary<string, byte[]>              _tableData;
    private bool                                    _isSubsetting;
    protected DirectWriteFontSubSet(C1.Util.DX.DirectWrite.FontFace fontFace)
    {
        // Maps a table tag to its bytes; a null value means the table was absent or empty when
        // read.
        _tableData = new Dictionary<string, byte[]>();

        this._dxFontFace = fontFace;
    }

    protected override void Init()
    {
        base.Init();
        // The key uses the face's core bold and italic flags; DrawGlyphRun may replace it with
        // requested styles.
        FontKey = new C1.Util.FontKey(FontFamilyName, CoreFontBold, CoreFontItalic);
    }

    /// <summary>
    /// Shared by all threads under the lock in GetFontSubSet; this class never removes entries.
    /// </summary>
    private static Dictionary<string, C1.Util.FontSubSet> instCache = new Dictionary<string, C1.Util.FontSubSet>();

    public static C1.Util.FontSubSet GetFontSubSet(C1.Util.DX.DirectWrite.FontFace fontFace, bool isSubsetting)
    {
        if (fontFace == null || fontFace.IsDisposed)
            throw new ArgumentNullException("fontFace");

        // The key is ten metrics as four hex digits each plus the native pointer as at least eight
        // hex digits. The same face therefore gets separate entries in subsetting and
        // non-subsetting modes ("NG" suffix), and a new native face object gets its own entry.
        var metrics = fontFace.Metrics;
        var sb = new StringBuilder(50);
        sb.AppendFormat("{0:x4}",   metrics.Ascent);
        sb.AppendFormat("{0:x4}",   metrics.CapHeight);
        sb.AppendFormat("{0:x4}",   metrics.Descent);
        sb.AppendFormat("{0:x4}",   metrics.DesignUnitsPerEm);
        sb.AppendFormat("{0:x4}",   metrics.LineGap);
        sb.AppendFormat("{0:x4}",   metrics.StrikethroughPosition);
        sb.AppendFormat("{0:x4}",   metrics.StrikethroughThickness);
        sb.AppendFormat("{0:x4}",   metrics.UnderlinePosition);
        sb.AppendFormat("{0:x4}",   metrics.UnderlineThickness);
        sb.AppendFormat("{0:x4}",   metrics.XHeight);
        sb.AppendFormat("{0:x8}",   fontFace.NativePointer.ToInt64());

        if (!isSubsetting)
            sb.Append("NG");

        string key = sb.ToString();

        // Holding the lock across lookup, creation and Add keeps two threads from building and
        // adding the same key.
        lock (typeof(C1.Util.FontSubSet))
        {
            if (instCache.ContainsKey(key))
                return instCache[key];

            var inst = new DirectWriteFontSubSet(fontFace);
            // Tables must be read here while the face is still set, because Init(bool) clears it;
            // only subsetting instances are passed to SetFontSubSet.
            inst.Init(isSubsetting);
            if (isSubsetting)
                SetFontSubSet(inst);
            instCache.Add(key, inst);
            return inst;
        }
    }

    public override System.IO.Stream GetFontTableStream(string tag)
    {
        // Cached tags are served first; each call returns a new stream over the cached array.
        if (_tableData.ContainsKey(tag))
        {
            byte[] buffer = _tableData[tag];
            return buffer == null ? null : new MemoryStream(buffer);
        }
        
        // Only subsetting instances may read a table not cached at init.
        if (_isSubsetting)
        {
            // If Dispose() was called while this method is active, return null.
            if (_dxFontFace == null || _dxFontFace.IsDisposed)
                return null;
            if (_dxFontFace.TryGetFontTable(FourCcToInt(tag), out var ptr, out var tableSizeOut))
            {
                if (ptr.Size <= 0)
                    return null;

                return ptr.ToDataStream();
            }
        }
        
        return null;
    }
    /// <summary>
    /// Non-subsetting instances cache only these five tables; duplicate tags in either list would
    /// make Dictionary.Add throw.
    /// </summary>
    static readonly string[] fixedTableList = new string[] { "OS/2", "head", "hhea", "post", "name" };

    private void Init(bool isSubsetting)
    {
            _isSubsetting = isSubsetting;

            // Subsetting caches the font builder's table list instead of the fixed five.
            var tableListToCache = isSubsetting ? C1.Util.FontBuilder.s_tableNamesCMap : fixedTableList;

            foreach (var table in tableListToCache)
            {
                _tableData.Add(table, GetData(table));
            }
            Init();
            // From here on the face is unavailable, so GetData cannot be called again on this
            // instance.
            _dxFontFace = null;
    }

    /// <summary>
    /// Returns null when the table is missing, has zero size or gives no stream; otherwise it
    /// copies the whole stream into an array of its length and disposes the stream.
    /// </summary>
    byte[] GetData(string tag)
    {
        nint tableSizeOut;
        C1.Util.DX.DataPointer ptr;
        System.IO.Stream s = null;
        if (_dxFontFace.TryGetFontTable(FourCcToInt(tag), out ptr, out tableSizeOut))
        {
            if (ptr.Size <= 0)
                return null;

            s = ptr.ToDataStream();
            if (s == null)
                return null;
        }
        if (s == null)
            return null;
        using (s)
        {
            using (var reader = new BigEndianBinaryReader(s))
            {
                var data = new byte[s.Length];
                // ReadExactly throws EndOfStreamException if the stream yields fewer bytes than
                // its Length reports.
                s.ReadExactly(data, 0, data.Length);
                return data;
            }
        }
    }

    internal static int FourCcToInt(string s)
    {
        // Table tags must be exactly four characters, so "OS/2" packs but a three-letter tag
        // throws.
        if (s.Length != 4)
            throw new ArgumentException();

        return PackFourCc(s[0], s[1], s[2], s[3]);
    }

    internal static int PackFourCc(char ch0, char ch1, char ch2, char ch3)
    {
        return ch3 << 24 | ch2 << 16 | ch1 << 8 | ch0;
    }
}
