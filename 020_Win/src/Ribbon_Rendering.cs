/*
 * Provides rendering helpers for the ribbon: window shapes with cut corners, theme choice,
 * DPI-scaled layout sizes, HSL color math and an image clone taken under a lock. CornerMasks
 * builds its corner regions once, in its static constructor, from mask images. CreateFormRegion
 * and CreatePopupRegion then subtract those regions from a rectangle on each call. The static
 * constructor also picks the first theme through TrySetTheme. DpiMetrics repeats TrySetTheme's
 * decision tree to choose one of four sets of sizes, so the two must be changed together.
 */
using C1.Util.Win;
using C1.Win.Ribbon;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

#region CornerMasks

/// <summary>
/// The corner masks are static and shared by every call. Each Create method moves a mask into
/// place, excludes it, then moves it back, so the masks must be at the origin between calls.
/// </summary>
internal static class CornerMasks
{
    private static readonly Region s_boundsMask_Tl;
    private static readonly Region s_boundsMask_Tr;
    private static readonly Region s_boundsMask_Bl;
    private static readonly Region s_boundsMask_Br;

    private static readonly Region s_ctxMask_Tl;
    private static readonly Region s_ctxMask_Tr;
    private static readonly Region s_ctxMask_Bl;
    private static readonly Region s_ctxMask_Br;

    /// <summary>
    /// Right-hand form masks are placed at x = w - 4 and bottom ones at y = h - 4. For w = 100, the
    /// top-right mask is moved to x = 96.
    /// </summary>
    private const int BoundsMaskW = 4;
    private const int BoundsMaskH = 4;

    /// <summary>
    /// Popup masks are placed with these offsets, at w - 2 and h - 2.
    /// </summary>
    private const int CtxMaskW = 2;
    private const int CtxMaskH = 2;

    static CornerMasks()
    {
        // Passing force = true means a theme is always assigned, even though s_theme starts at its
        // default value. This runs once, when the class is first used.
        TrySetTheme(true, false);

        // Cuts four corner pieces from one mask image, in the order top-left, top-right,
        // bottom-left, bottom-right. Each cropped bitmap is disposed once its region is built, and
        // the source image is disposed after the last piece.
        using (Image im = ImageUtil.LoadImage("FormCornerMask.png"))
        {
            using (Bitmap ctl = (Bitmap)im.Crop(0, BoundsMaskW))
                s_boundsMask_Tl = ExRegion(ctl);
            using (Bitmap ctl = (Bitmap)im.Crop(1, BoundsMaskW))
                s_boundsMask_Tr = ExRegion(ctl);
            using (Bitmap ctl = (Bitmap)im.Crop(2, BoundsMaskW))
                s_boundsMask_Bl = ExRegion(ctl);
            using (Bitmap ctl = (Bitmap)im.Crop(3, BoundsMaskW))
                s_boundsMask_Br = ExRegion(ctl);
        }

        // Popup masks use the same four-corner order, taken from a separate image.
        using (Image im = ImageUtil.LoadImage("PopupCornerMask.png"))
        {
            using (Bitmap ctl = (Bitmap)im.Crop(0, 4))
                s_ctxMask_Tl = ExRegion(ctl);
            using (Bitmap ctl = (Bitmap)im.Crop(1, 4))
                s_ctxMask_Tr = ExRegion(ctl);
            using (Bitmap ctl = (Bitmap)im.Crop(2, 4))
                s_ctxMask_Bl = ExRegion(ctl);
            using (Bitmap ctl = (Bitmap)im.Crop(3, 4))
                s_ctxMask_Br = ExRegion(ctl);
        }
    }

    /// <summary>
    /// Builds a region from every pixel whose 32-bit ARGB value is exactly 0. Each horizontal run
    /// of such pixels becomes one rectangle one pixel tall. For a row [0, 0, X, 0] with X nonzero,
    /// it adds (0, y, 2, 1) and (3, y, 1, 1). The inner while moves x past the run, and the for
    /// loop's increment then skips the nonzero pixel that ended it.
    /// </summary>
    private static Region ExRegion(Bitmap bmp)
    {
        int width = bmp.Width;
        int height = bmp.Height;

        BitmapData bd = bmp.LockBits(new Rectangle(0, 0, width, height),
            ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

        IntPtr scan0 = bd.Scan0;
        // Stride is given in bytes; shifting right by 2 turns it into a count of 4-byte pixels per
        // row. pidx advances by this count for each row.
        int stride = bd.Stride >> 2;
        int total = width * height;
        int[] pixels = new int[total];
        System.Runtime.InteropServices.Marshal.Copy(scan0, pixels, 0, total);

        // The pixels are already copied into the array, so the bits can be unlocked before the
        // scan.
        bmp.UnlockBits(bd);

        Region region = new Region();
        // A new Region covers an infinite area, so it must be emptied before the runs are added to
        // it.
        region.MakeEmpty();

        int pidx = 0;
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                if (pixels[pidx + x] == 0)
                {
                    int x0 = x;
                    while (++x < width && pixels[pidx + x] == 0) ;
                    region.Union(new Rectangle(x0, y, x - x0, 1));
                }
            }
            pidx += stride;
        }

        return region;
    }

    /// <summary>
    /// Returns a new w-by-h rectangle with its corners cut out. For popups only the top masks are
    /// excluded, so the bottom corners stay square. Each translated mask is moved back straight
    /// away; without that, the next call would place it at a position offset by this call's
    /// translation.
    /// </summary>
    internal static Region CreateFormRegion(int w, int h, bool isPopup, bool isAppMenu)
    {
        Region region = new Region(new Rectangle(0, 0, w, h));

        region.Exclude(s_boundsMask_Tl);
        int x = w - BoundsMaskW;
        s_boundsMask_Tr.Translate(x, 0);
        region.Exclude(s_boundsMask_Tr);
        s_boundsMask_Tr.Translate(-x, 0);

        if (!isPopup)
        {
            int y = h - BoundsMaskH;
            s_boundsMask_Bl.Translate(0, y);
            region.Exclude(s_boundsMask_Bl);
            s_boundsMask_Bl.Translate(0, -y);

            s_boundsMask_Br.Translate(x, y);
            region.Exclude(s_boundsMask_Br);
            s_boundsMask_Br.Translate(-x, -y);
        }

        // For the application menu, the whole shape, cut corners included, is shifted 9 pixels to
        // the left.
        if (isAppMenu)
            region.Translate(-9, 0);
        return region;
    }

    /// <summary>
    /// Works like CreateFormRegion but uses the popup masks and 2-pixel offsets, and always cuts
    /// all four corners. For w = 50 and h = 30, the right masks go to x = 48 and the bottom ones to
    /// y = 28.
    /// </summary>
    internal static Region CreatePopupRegion(int w, int h)
    {
        Region region = new Region(new Rectangle(0, 0, w, h));

        region.Exclude(s_ctxMask_Tl);
        int x = w - CtxMaskW;
        int y = h - CtxMaskH;
        s_ctxMask_Tr.Translate(x, 0);
        region.Exclude(s_ctxMask_Tr);
        s_ctxMask_Tr.Translate(-x, 0);
        s_ctxMask_Bl.Translate(0, y);
        region.Exclude(s_ctxMask_Bl);
        s_ctxMask_Bl.Translate(0, -y);
        s_ctxMask_Br.Translate(x, y);
        region.Exclude(s_ctxMask_Br);
        s_ctxMask_Br.Translate(-x, -y);

        return region;
    }

    /// <summary>
    /// Written only by TrySetTheme. Each Is...Theme property compares it against one value.
    /// </summary>
    private static VisualTheme s_theme;

    internal static bool IsVisualStyleTheme
    {
        get
        {
            return s_theme == VisualTheme.SK;
        }
    }
    internal static bool IsGlassTheme
    {
        get
        {
            return s_theme == VisualTheme.Glass;
        }
    }
    internal static bool IsClassicTheme
    {
        get
        {
            return s_theme == VisualTheme.White;
        }
    }
    internal static bool IsOfficeTheme
    {
        get
        {
            return s_theme == VisualTheme.AlternativeBlue;
        }
    }

    /// <summary>
    /// Checks the same conditions as TrySetTheme. With visual styles off it returns false if the
    /// theme is White; if RibbonTextHelper.p_b is false it returns false for AlternativeBlue;
    /// otherwise it returns false for SK. In that last case Glass returns true.
    /// </summary>
    internal static bool IsThemeAllowed(bool force)
    {
        if (!VisualStyleInformation.IsEnabledByUser)
        {
            if (s_theme == VisualTheme.White)
                return false;
        }
        else if (!RibbonTextHelper.p_b)
        {
            if (s_theme == VisualTheme.AlternativeBlue)
                return false;
        }
        else if (s_theme == VisualTheme.SK)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Picks White when the user has visual styles off and AlternativeBlue when
    /// RibbonTextHelper.p_b is false. Otherwise it picks SK or Glass. Returns false only when force
    /// is false and the picked theme equals the current one; any true result means s_theme was
    /// assigned.
    /// </summary>
    internal static bool TrySetTheme(bool force, bool ignoreDwm)
    {
        if (!VisualStyleInformation.IsEnabledByUser)
        {
            if (!force && s_theme == VisualTheme.White)
                return false;
            s_theme = VisualTheme.White;
        }
        else if (!RibbonTextHelper.p_b)
        {
            if (!force && s_theme == VisualTheme.AlternativeBlue)
                return false;
            s_theme = VisualTheme.AlternativeBlue;
        }
        else
        {
            // Glass needs three things: ignoreDwm false, DWM composition on, and visual styles on
            // both client and non-client areas. If any one fails, the theme falls back to SK.
            if (ignoreDwm || !Win32.DwmIsCompositionEnabled() ||
                (Application.VisualStyleState & VisualStyleState.ClientAndNonClientAreasEnabled) != VisualStyleState.ClientAndNonClientAreasEnabled)
            {
                if (!force && s_theme == VisualTheme.SK)
                    return false;
                s_theme = VisualTheme.SK;
            }
            else
            {
                if (!force && s_theme == VisualTheme.Glass)
                    return false;
                s_theme = VisualTheme.Glass;
            }
        }
        return true;
    }
}

#endregion CornerMasks

#region DpiMetrics

/// <summary>
/// Only FrameWidth and HasPaddedBorder are set by the constructor. Every other size stays 0 until
/// UpdateForDpi runs, so UpdateForDpi must be called before these values are used.
/// </summary>
internal class DpiMetrics
{
    private const int SM_CXBORDER = 32;
    private const int SM_CXPADDEDBORDER = 92;

    private readonly ISupportDpi _component;

    /// <summary>
    /// Reads the frame metrics without a DPI argument. UpdateForDpi may replace them with values
    /// for a given dpi.
    /// </summary>
    public DpiMetrics(ISupportDpi component)
    {
        _component = component;
        int cxBorder = Win32.GetSystemMetrics(SM_CXBORDER);
        int cxPaddedBorder = Win32.GetSystemMetrics(SM_CXPADDEDBORDER);
        FrameWidth = cxBorder + cxPaddedBorder;
        // A zero SM_CXPADDEDBORDER result means there is no padded border.
        HasPaddedBorder = cxPaddedBorder > 0;
    }

    public int FrameWidth { get; private set; }

    public bool HasPaddedBorder { get; private set; }

    public int HeaderHeight { get; private set; }

    public int HeaderPadding { get; private set; }

    public int BorderThickness { get; private set; }

    public int BorderPadding { get; private set; }

    public int TabWidth { get; private set; }

    public int TabHeight { get; private set; }

    public int IconSpacing { get; private set; }

    public int IconPadding { get; private set; }

    public int GroupPadding { get; private set; }

    public int ItemPadding { get; private set; }

    public int ItemSpacing { get; private set; }

    public int SeparatorWidth { get; private set; }

    public int BodyOffset { get; private set; }


    /// <summary>
    /// Re-reads the frame metrics for dpi only when RibbonTextHelper.p_f is true; otherwise the
    /// constructor's values stay. It then fills the other sizes from one of four sets, chosen by
    /// the same tests in the same order as TrySetTheme. If one decision tree changes without the
    /// other, the sizes no longer match the active theme. Each logical size is converted through
    /// the component's LogicalToDeviceUnits.
    /// </summary>
    public void UpdateForDpi(int dpi, bool ignoreDwm)
    {
        if (RibbonTextHelper.p_f)
        {
            int cxBorder = Win32.GetSystemMetricsForDpi(SM_CXBORDER, (uint)dpi);
            int cxPaddedBorder = Win32.GetSystemMetricsForDpi(SM_CXPADDEDBORDER, (uint)dpi);
            FrameWidth = cxBorder + cxPaddedBorder;
            HasPaddedBorder = cxPaddedBorder > 0;
        }

        if (!VisualStyleInformation.IsEnabledByUser)
        {
            HeaderHeight = _component.LogicalToDeviceUnits(24);
            HeaderPadding = _component.LogicalToDeviceUnits(4);
            BorderThickness = _component.LogicalToDeviceUnits(2);
            BorderPadding = _component.LogicalToDeviceUnits(4);

            TabWidth = _component.LogicalToDeviceUnits(18);
            TabHeight = _component.LogicalToDeviceUnits(18);
            IconSpacing = _component.LogicalToDeviceUnits(4);
            IconPadding = _component.LogicalToDeviceUnits(4);
            GroupPadding = _component.LogicalToDeviceUnits(5);
            ItemPadding = _component.LogicalToDeviceUnits(5);
            ItemSpacing = _component.LogicalToDeviceUnits(5);
            SeparatorWidth = _component.LogicalToDeviceUnits(5);
            BodyOffset = _component.LogicalToDeviceUnits(16);
        }
        else if (!RibbonTextHelper.p_b)
        {
            HeaderHeight = _component.LogicalToDeviceUnits(30);
            HeaderPadding = _component.LogicalToDeviceUnits(4);
            BorderThickness = _component.LogicalToDeviceUnits(2);
            BorderPadding = _component.LogicalToDeviceUnits(4);

            TabWidth = _component.LogicalToDeviceUnits(25);
            TabHeight = _component.LogicalToDeviceUnits(25);
            IconSpacing = _component.LogicalToDeviceUnits(4);
            IconPadding = _component.LogicalToDeviceUnits(3);
            GroupPadding = _component.LogicalToDeviceUnits(5);
            ItemPadding = _component.LogicalToDeviceUnits(8);
            ItemSpacing = _component.LogicalToDeviceUnits(5);
            SeparatorWidth = _component.LogicalToDeviceUnits(3);
            BodyOffset = _component.LogicalToDeviceUnits(22);
        }
        else if (ignoreDwm ||
                 !Win32.DwmIsCompositionEnabled() ||
                 (Application.VisualStyleState & VisualStyleState.ClientAndNonClientAreasEnabled) !=
                 VisualStyleState.ClientAndNonClientAreasEnabled)
        {
            HeaderHeight = _component.LogicalToDeviceUnits(27);
            HeaderPadding = _component.LogicalToDeviceUnits(4);
            BorderThickness = _component.LogicalToDeviceUnits(2);
            BorderPadding = _component.LogicalToDeviceUnits(4);

            TabWidth = _component.LogicalToDeviceUnits(35);
            TabHeight = _component.LogicalToDeviceUnits(21);
            IconSpacing = _component.LogicalToDeviceUnits(4);
            IconPadding = _component.LogicalToDeviceUnits(4);
            GroupPadding = _component.LogicalToDeviceUnits(5);
            ItemPadding = _component.LogicalToDeviceUnits(7);
            ItemSpacing = _component.LogicalToDeviceUnits(5);
            SeparatorWidth = _component.LogicalToDeviceUnits(3);
            BodyOffset = _component.LogicalToDeviceUnits(22);
        }
        else
        {
            int h;
            // The base header height is 23, 22 or 20 logical units, checking RibbonTextHelper.p_d
            // first and then p_c.
            if (RibbonTextHelper.p_d)
                h = _component.LogicalToDeviceUnits(23);
            else if (RibbonTextHelper.p_c)
                h = _component.LogicalToDeviceUnits(22);
            else
                h = _component.LogicalToDeviceUnits(20);
            // h is already in device units, and FrameWidth is added to it.
            HeaderHeight = h + FrameWidth;
            // In this set the border follows the frame. If h comes out as 20 and FrameWidth is 8,
            // HeaderHeight is 28, and BorderThickness and BorderPadding are both 8.
            HeaderPadding = 0;
            BorderThickness = FrameWidth;
            BorderPadding = FrameWidth;

            TabWidth = _component.LogicalToDeviceUnits(25);
            TabHeight = _component.LogicalToDeviceUnits(23);
            IconSpacing = _component.LogicalToDeviceUnits(8);
            IconPadding = _component.LogicalToDeviceUnits(4);
            GroupPadding = _component.LogicalToDeviceUnits(5);
            ItemPadding = _component.LogicalToDeviceUnits(8);
            ItemSpacing = _component.LogicalToDeviceUnits(5);
            SeparatorWidth = _component.LogicalToDeviceUnits(3);
            // The body offset also includes the frame: 14 logical units plus FrameWidth.
            BodyOffset = _component.LogicalToDeviceUnits(14) + FrameWidth;
        }
    }
}

#endregion DpiMetrics

#region HslColor

/// <summary>
/// Hue, saturation and lightness are each stored as a fraction from 0 to 1. ToColor needs them in
/// that range, because Color.FromArgb throws when a channel falls outside 0 to 255.
/// </summary>
internal struct HslColor
{
    private float _h;
    private float _s;
    private float _l;
    private const float _1_3 = 1.0f / 3.0f;
    private const float _2_3 = 2.0f / 3.0f;
    private const float _1_6 = 1.0f / 6.0f;

    public HslColor(float h, float s, float l)
    {
        _h = h;
        _s = s;
        _l = l;
    }

    /// <summary>
    /// v1 and v2 are the smallest and largest channels. Hue is found in degrees and then divided by
    /// 360. For pure red (255, 0, 0): v1 = 0 and v2 = 255, so hue = 0, lightness = 255 / 510 = 0.5
    /// and saturation = 255 / 255 = 1.
    /// </summary>
    public HslColor(Color color)
    {
        int r = color.R;
        int g = color.G;
        int b = color.B;
        int v1 = r < g ? (r < b ? r : b) : (g < b ? g : b);
        int v2 = r > g ? (r > b ? r : b) : (g > b ? g : b);
        _h = 0;
        // A gray gets hue 240 (2/3 after scaling) and saturation 0. ToColor then sets all three
        // channels to the lightness, so the same gray comes back.
        if (v2 == v1)
            _h = 240;
        else if (v2 == r)
        {
            _h = 60f * (g - b) / (v2 - v1);
            // When blue exceeds green in the red sector the hue comes out negative, so 360 is
            // added to bring it into 0 to 360.
            if (g < b)
                _h += 360;
        }
        else if (v2 == g)
            _h = 60f * (b - r) / (v2 - v1) + 120;
        else if (v2 == b)
            _h = 60f * (r - g) / (v2 - v1) + 240;
        // 510 is 2 × 255, so this is the mean of the smallest and largest channel, as a fraction
        // of 255.
        _l = (v1 + v2) / 510.0f;
        if (v2 == v1)
            _s = 0;
        else if (_l <= 0.5f)
            _s = (float)(v2 - v1) / (v2 + v1);
        else
            _s = (float)(v2 - v1) / (510 - v2 - v1);
        _h /= 360;
    }

    /// <summary>
    /// The 0 to 1 value is scaled to 0 to 255. Convert.ToInt32 rounds it to the nearest integer,
    /// with ties going to even.
    /// </summary>
    public int HueValue
    {
        get
        {
            return Convert.ToInt32(_h * 255);
        }
    }

    public int SaturationValue
    {
        get
        {
            return Convert.ToInt32(_s * 255);
        }
    }

    public int LightnessValue
    {
        get
        {
            return Convert.ToInt32(_l * 255);
        }
    }

    /// <summary>
    /// A positive percRatio moves lightness toward 1 by that percent of the remaining gap. A
    /// negative one moves it toward 0 by that percent of the current value. With lightness 0.4,
    /// Lighten(50) gives 0.4 + 0.6 × 0.5 = 0.7 and Lighten(-50) gives 0.2. Values from -100 to 100
    /// keep lightness within 0 to 1.
    /// </summary>
    public HslColor Lighten(int percRatio)
    {
        float _l = this._l;
        if (percRatio < 0)
            _l += _l * percRatio * 0.01f;
        else
            _l += (1 - _l) * percRatio * 0.01f;
        return new HslColor(_h, _s, _l);
    }

    /// <summary>
    /// Mirrors Lighten: with lightness 0.4, Darken(50) gives 0.2 and Darken(-50) gives 0.4 + 0.6 ×
    /// 0.5 = 0.7.
    /// </summary>
    public HslColor Darken(int percRatio)
    {
        float _l = this._l;
        if (percRatio < 0)
            _l -= (1 - _l) * percRatio * 0.01f;
        else
            _l -= _l * percRatio * 0.01f;
        return new HslColor(_h, _s, _l);
    }

    /// <summary>
    /// v1 and v2 are the upper and lower channel levels, with v2 = 2l - v1. tc, tr and tb are the
    /// hue shifted by +1/3, 0 and -1/3, wrapped into 0 to 1, and they become the red, green and
    /// blue values. For h 0, s 1, l 0.5: v1 = 1 and v2 = 0. tc = 1/3 falls in the flat v1 step,
    /// giving red 255. tr = 0 is the start of the rising ramp, giving green 0.
    /// </summary>
    public Color ToColor()
    {
        float v1 = _l < 0.5f ? _l * (1.0f + _s) : _l + _s - _l * _s;
        float v2 = _l + _l - v1;
        float tc = _h + _1_3;
        if (tc > 1.0f)
            tc--;
        float tr = _h;
        float tb = _h - _1_3;
        if (tb < 0.0f)
            tb++;
        if (tc < _1_6)
            tc = (v1 - v2) * tc * 6.0f + v2;
        else if (tc < 0.5f)
            tc = v1;
        else if (tc < _2_3)
            tc = (v1 - v2) * (_2_3 - tc) * 6.0f + v2;
        else
            tc = v2;
        if (tr < _1_6)
            tr = (v1 - v2) * tr * 6.0f + v2;
        else if (tr < 0.5f)
            tr = v1;
        else if (tr < _2_3)
            tr = (v1 - v2) * (_2_3 - tr) * 6.0f + v2;
        else
            tr = v2;
        if (tb < _1_6)
            tb = (v1 - v2) * tb * 6.0f + v2;
        else if (tb < 0.5f)
            tb = v1;
        else if (tb < _2_3)
            tb = (v1 - v2) * (_2_3 - tb) * 6.0f + v2;
        else
            tb = v2;
        return Color.FromArgb(Convert.ToInt32(tc * 255), Convert.ToInt32(tr * 255), Convert.ToInt32(tb * 255));
    }
}

#endregion HslColor

#region ImageExtensions

/// <summary>
/// The clone is taken under a lock on RibbonUtil.s_syncRoot, so it cannot overlap other code
/// holding that same lock.
/// </summary>
internal static class ImageExtensions
{
    internal static Image CloneImage(this Image that)
    {
        lock (RibbonUtil.s_syncRoot)
            return that.Clone() as Image;
    }
}

#endregion ImageExtensions
