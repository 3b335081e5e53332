/*
 * Paints check box parts (frame, background, text, caption, check mark and whole check box) into a
 * GDI+ Graphics through a GdiDc wrapper, with theme subclasses supplying the actual Paint*
 * drawing. Each public Draw* method follows the same path: if the zoom would change the
 * rectangle's pixel size, the part is recorded into an enhanced metafile at unzoomed size and then
 * stretched onto the target; otherwise it is painted directly. A Prepare* hook runs on the target
 * DC before the part appears, and CalculateCheckLayout splits an area into a mark box and a text
 * box. Four theme instances are shared statically and chosen by GetStyle.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using C1.FenleVel;
using C1.FenleVel.GraphicsUtils;
using C1.Util.Win;

/// <summary>
/// Base renderer; subclasses override the abstract Paint* members and may override the empty
/// Prepare* hooks, which run on the real target DC just before the part is drawn or played.
/// </summary>
abstract class CheckBoxRenderer
{
    #region ** fields
    /// <summary>
    /// These three colors are filled once by the static constructor and shared by every theme
    /// instance.
    /// </summary>
    protected static Color DarkShadow3D;
    protected static Color Light3D;
    protected static Color ButtonText;
    /// <summary>
    /// One instance per theme, created at type initialization and handed out by GetStyle and the
    /// static properties, so all callers share the same renderer objects.
    /// </summary>
    private static ClassicTheme classicTheme = new ClassicTheme();
    private static XpTheme xpTheme = new XpTheme();
    private static AcrobatTheme acrobatTheme = new AcrobatTheme();
    private static InfoPathTheme infoPathTheme = new InfoPathTheme();

    /// <summary>
    /// The four FrameInset values match the literals passed by GetBorderInsets (3, 3, 3, 4).
    /// </summary>
    public const int FrameInsetLeft = 3;
    public const int FrameInsetTop = 3;
    public const int FrameInsetRight = 3;
    public const int FrameInsetBottom = 4;
    public const int FocusInset = 3;
    public const int ContentInset = 3;
    public const int TextInset = 3;
    public const int MarkInset = 3;
    /// <summary>
    /// PaintCheckMark and PaintCheckBox pass 13 x 13 as the mark size, matching these two
    /// constants.
    /// </summary>
    public const int CheckMarkSize = 13;
    public const int CheckBoxSize = 13;
    #endregion

    #region ** abstract methods
    public abstract Rectangle ScaleRectangle(Rectangle rc, double zoom);
    protected abstract void PaintFrame(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, bool bAntiAlias);
    protected abstract void PaintBackground(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags);
    protected abstract void PaintText(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, string text, Font font, Rectangle textRect, bool bAntiAlias, bool bScale);
    protected abstract void PaintCaption(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, string text, Font font, ContentAlignment tal);
    protected abstract void PaintBorder(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags);
    protected abstract void PaintLabel(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags, Color clrFore, string text, Font font, ContentAlignment tal);
    protected abstract void PaintOverlay(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags);
    protected abstract void PaintCaptionText(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags, Color clrFore, string text, Font font, ContentAlignment tal);
    #endregion

    /// <summary>
    /// Colors are read from the system only once, when the type first initializes, so later system
    /// color changes are not picked up here.
    /// </summary>
    static CheckBoxRenderer()
    {
        DarkShadow3D = ColorTranslator.FromWin32(Win32.GetSysColor(21));
        Light3D = ColorTranslator.FromWin32(Win32.GetSysColor(22));
        ButtonText = ColorTranslator.FromWin32(Win32.GetSysColor(18));
    }

    #region ** private methods
    /// <summary>
    /// Stretches the recorded metafile into rc on the destination DC; the handle from
    /// GetHenhmetafile is deleted in finally, so it is released even if playback throws.
    /// </summary>
    private void PlayMetafile(IntPtr dst, Metafile mf, Rectangle rc)
    {
        Win32.RECT rect = new Win32.RECT(rc);
        IntPtr mfemf = mf.GetHenhmetafile();
        try
        {
            Win32.PlayEnhMetaFile(dst, mfemf, ref rect);
        }
        finally
        {
            Win32.DeleteEnhMetaFile(mfemf);
        }
    }
    #endregion

    #region ** protected methods
    /// <summary>
    /// Each state bit is tested on its own and ORed in, so flags combine: with j and e set the
    /// result is 8 | 256 = 264, and no matching bits gives 0.
    /// </summary>
    protected static uint ToWin32Flags(ButtonState state)
    { //convert state flags to Win32 flags
        uint result = 0;
        if ((state & ButtonState.j) != 0)
        {
            result |= 8;
        }
        if ((state & ButtonState.h) != 0)
        {
            result |= 1024;
        }
        if ((state & ButtonState.d) != 0)
        {
            result |= 4096;
        }
        if ((state & ButtonState.e) != 0)
        {
            result |= 256;
        }
        if ((state & ButtonState.c) != 0)
        {
            result |= 512;
        }
        return result;
    }

    /// <summary>
    /// Indices form a grid of rows of four, row * 4 + column: top row 0 to 2, middle 4 to 6, bottom
    /// 8 to 10. Any value not listed falls through to 0, the same as TopLeft.
    /// </summary>
    protected static uint ToTextAlignIndex(ContentAlignment align)
    { //convert ContentAlignment to alignment index
        switch (align)
        {
            case ContentAlignment.BottomCenter:
                return 9;
            case ContentAlignment.BottomLeft:
                return 8;
            case ContentAlignment.BottomRight:
                return 10;
            case ContentAlignment.MiddleCenter:
                return 5;
            case ContentAlignment.MiddleLeft:
                return 4;
            case ContentAlignment.MiddleRight:
                return 6;
            case ContentAlignment.TopCenter:
                return 1;
            case ContentAlignment.TopLeft:
                return 0;
            case ContentAlignment.TopRight:
                return 2;
        }
        return 0;
    }

    /// <summary>
    /// Returns false only when both rounded scaled sides equal the originals. At zoom 1.0 it is
    /// always false, and at zoom 1.01 a 20 x 20 rectangle gives Round(20.2) = 20 on both sides, so
    /// drawing stays direct.
    /// </summary>
    protected static bool NeedsScaling(Rectangle rc, double zoom)
    { //determines if scaling would have changed rectangle bounds
        if (Utils.Round(rc.Width * zoom) == rc.Width)
        {
            return Utils.Round(rc.Height * zoom) != rc.Height;
        }
        return true;
    }

    /// <summary>
    /// The Draw* methods call this with 1/zoom to size the metafile canvas. At zoom 2, a 26 x 26 rc
    /// becomes a 13 x 13 rectangle at 0,0.
    /// </summary>
    protected static Rectangle ScaledSize(Rectangle rc, double zoom)
    { //scale rectangle and return it with always 0,0 origin
        return new Rectangle(0, 0, Utils.Round(rc.Width * zoom), Utils.Round(rc.Height * zoom));
    }

    protected static Rectangle ScaledBounds(Rectangle rc, double zoom)
    { //scale rectangle (round Left and Top as well as Width and Height)
        return new Rectangle(Utils.Round(rc.X * zoom), Utils.Round(rc.Y * zoom), Utils.Round(rc.Width * zoom), Utils.Round(rc.Height * zoom));
    }

    protected static Rectangle InsetRectangle(Rectangle rc, double zoom, int l, int t, int r, int b)
    { //deflate Rectangle bounds by scaled insets
        // Width shrinks by the rounded sum of both insets rather than by each rounded inset. At
        // zoom 2 with 3, 3, 3, 4 the rectangle moves by 6,6 and shrinks by 12 x 14. There is no
        // clamp, so a small rc can end up with a negative size.
        return new Rectangle(rc.X + Utils.Round(l * zoom), rc.Y + Utils.Round(t * zoom), rc.Width - Utils.Round((l + r) * zoom), rc.Height - Utils.Round((t + b) * zoom));
    }

    protected static Rectangle InsetUniform(Rectangle rc, double zoom, int margin)
    { //deflate Rectangle bounds by the same scaled inset on all sides
        return InsetRectangle(rc, zoom, margin, margin, margin, margin);
    }

    /// <summary>
    /// Flag e takes precedence and fills with GrayText. Otherwise h fills with ButtonText. With
    /// neither flag set, nothing is drawn.
    /// </summary>
    protected static void FillStateBackground(GdiDc dc, Rectangle rc, ButtonState flags)
    { //draw Check box background
        Color color;
        if ((flags & ButtonState.e) != 0)
        {
            color = SystemColors.GrayText;
        }
        else
        {
            if ((flags & ButtonState.h) == 0)
            {
                return;
            }
            color = ButtonText;
        }
        dc.FillRect(rc, color);
    }
    #endregion

    #region ** Caption methods
    /// <summary>
    /// Places a capWidth x capHeight mark box inside area and returns the remaining space as
    /// tilRect. Both passes switch on tilAlign, and the mark is carved out of the text area only on
    /// the side it touches. Example: area (0,0,100,20), MiddleLeft, 13 x 13 gives capRect
    /// (0,3,13,13), since (20-13)/2 = 3, and tilRect (13,0,87,20).
    /// </summary>
    protected virtual void CalculateCheckLayout(Rectangle area, ContentAlignment capAlign, ContentAlignment tilAlign, int capWidth, int capHeight, out Rectangle capRect, out Rectangle tilRect)
    { //calculate bounds of check mark and text
        int leftPad = 0;
        int topPad = 0;
        int rightPad = 0;
        int bottomPad = 0;
        capRect = new Rectangle(0, 0, capWidth, capHeight);
        switch (tilAlign)
        {
            case ContentAlignment.MiddleLeft:
            case ContentAlignment.TopLeft:
            case ContentAlignment.BottomLeft:
                capRect.X = area.X;
                leftPad = capRect.Width;
                break;
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.TopCenter:
            case ContentAlignment.BottomCenter:
                capRect.X = area.X + (area.Width - capWidth) / 2;
                break;
            case ContentAlignment.MiddleRight:
            case ContentAlignment.TopRight:
            case ContentAlignment.BottomRight:
                capRect.X = area.Right - capWidth;
                rightPad = capWidth;
                break;
        }
        // Only TopCenter and BottomCenter reserve vertical space. Top and bottom left or right
        // corners already give up width in the first switch. An alignment that matches no case
        // leaves capRect at 0,0 and tilRect equal to area.
        switch (tilAlign)
        {
            case ContentAlignment.TopLeft:
            case ContentAlignment.TopCenter:
            case ContentAlignment.TopRight:
                capRect.Y = area.Y;
                if (tilAlign == ContentAlignment.TopCenter)
                {
                    topPad = capHeight;
                }
                break;
            case ContentAlignment.MiddleLeft:
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.MiddleRight:
                capRect.Y = area.Y + (area.Height - capHeight) / 2;
                break;
            case ContentAlignment.BottomLeft:
            case ContentAlignment.BottomCenter:
            case ContentAlignment.BottomRight:
                capRect.Y = area.Bottom - capHeight;
                if (tilAlign == ContentAlignment.BottomCenter)
                {
                    bottomPad = capHeight;
                }
                break;
        }
        tilRect = area;
        tilRect.X += leftPad;
        tilRect.Y += topPad;
        tilRect.Width -= leftPad + rightPad;
        tilRect.Height -= topPad + bottomPad;
    }
    #endregion

    /// <summary>
    /// Example at zoom 1: rc (0,0,100,40) becomes (3,3,94,33).
    /// </summary>
    public Rectangle GetBorderInsets(Rectangle rc, double zoom)
    {
        return InsetRectangle(rc, zoom, 3, 3, 3, 4);
    }

    protected virtual void PrepareFrame(IntPtr dst, GdiDc dc, Rectangle rc, ButtonState flags)
    {
    }

    /// <summary>
    /// In the scaled branch, PaintFrame draws into an r-sized metafile (one pixel larger each way
    /// as margin), PrepareFrame then runs on the target DC, and the metafile is played stretched
    /// into rc. The unscaled branch calls the same hook and paint method directly on the target.
    /// </summary>
    public virtual void DrawFrame(IntPtr hdc, System.Drawing.Graphics g, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, double zoom, bool bAntiAlias)
    {
        if (NeedsScaling(rc, zoom))
        {
            using (GdiDc dc = new GdiDc(g, false))
            {
                Rectangle r = ScaledSize(rc, 1.0/zoom);
                // The canvas is r plus one pixel in each direction. At zoom 2 with rc 26 x 26, r
                // is 13 x 13 and the metafile is 14 x 14 pixels.
                using (Metafile mf = new Metafile(dc.Dc, new Rectangle(0, 0, r.Width + 1, r.Height + 1), MetafileFrameUnit.Pixel, EmfType.EmfOnly))
                {
                    using (System.Drawing.Graphics mg = System.Drawing.Graphics.FromImage(mf))
                    {
                        using (GdiDc mdc = new GdiDc(mg, false))
                        {
                            PaintFrame(hdc, mdc, r, flags, clrBack, clrFore, bAntiAlias);
                        }
                    }
                    // The hook runs after recording and before playback, so anything it draws ends
                    // up under the played metafile.
                    PrepareFrame(hdc, dc, rc, flags);
                    PlayMetafile(dc.Dc, mf, rc);
                }
            }
        }
        else
        {
            using (GdiDc d = new GdiDc(g, false))
            {
                PrepareFrame(hdc, d, rc, flags);
                PaintFrame(hdc, d, rc, flags, clrBack, clrFore, bAntiAlias);
            }
        }
    }

    /// <summary>
    /// Uniform counterpart of GetBorderInsets: 3 scaled pixels are removed from every side.
    /// </summary>
    public Rectangle GetInsets(Rectangle rc, double zoom)
    {
        return InsetRectangle(rc, zoom, 3, 3, 3, 3);
    }

    protected virtual void PrepareBackground(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags)
    {
    }

    /// <summary>
    /// Same record-then-play scheme as DrawFrame, with PaintBackground and PrepareBackground.
    /// </summary>
    public virtual void DrawBackground(IntPtr hdc, System.Drawing.Graphics g, Rectangle rc, ButtonState flags, double zoom)
    {
        if (NeedsScaling(rc, zoom))
        {
            using (GdiDc dc = new GdiDc(g, false))
            {
                Rectangle r = ScaledSize(rc, 1.0/zoom);
                using (Metafile mf = new Metafile(dc.Dc, new Rectangle(0, 0, r.Width + 1, r.Height + 1), MetafileFrameUnit.Pixel, EmfType.EmfOnly))
                {
                    using (System.Drawing.Graphics mg = System.Drawing.Graphics.FromImage(mf))
                    {
                        using (GdiDc mdc = new GdiDc(mg, false))
                        {
                            PaintBackground(hdc, mdc, r, flags);
                        }
                    }
                    PrepareBackground(hdc, dc, rc, flags);
                    PlayMetafile(dc.Dc, mf, rc);
                }
            }
        }
        else
        {
            using (GdiDc d = new GdiDc(g, false))
            {
                PrepareBackground(hdc, d, rc, flags);
                PaintBackground(hdc, d, rc, flags);
            }
        }
    }

    protected virtual void PrepareText(IntPtr hdst, GdiDc dst, Rectangle rc, ButtonState flags)
    {
    }

    /// <summary>
    /// textRect is given in target coordinates, so the scaled branch converts it with
    /// ScaledBounds(1/zoom) into the metafile's unzoomed space. The unscaled branch passes it
    /// unchanged.
    /// </summary>
    public virtual void DrawText(IntPtr hdc, System.Drawing.Graphics g, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, string text, Font font, Rectangle textRect, bool bAntiAlias, double zoom, bool bScale)
    {
        if (NeedsScaling(rc, zoom))
        {
            using (GdiDc dc = new GdiDc(g, false))
            {
                Rectangle r = ScaledSize(rc, 1.0/zoom);
                using (Metafile mf = new Metafile(dc.Dc, new Rectangle(0, 0, r.Width + 1, r.Height + 1), MetafileFrameUnit.Pixel, EmfType.EmfOnly))
                {
                    using (System.Drawing.Graphics mg = System.Drawing.Graphics.FromImage(mf))
                    {
                        using (GdiDc mdc = new GdiDc(mg, false))
                        {
                            PaintText(hdc, mdc, r, flags, clrBack, clrFore, text, font, ScaledBounds(textRect, 1.0/zoom), bAntiAlias, bScale);
                        }
                    }
                    PrepareText(hdc, dc, rc, flags);
                    PlayMetafile(dc.Dc, mf, rc);
                }
            }
        }
        else
        {
            using (GdiDc d = new GdiDc(g, false))
            {
                PrepareText(hdc, d, rc, flags);
                PaintText(hdc, d, rc, flags, clrBack, clrFore, text, font, textRect, bAntiAlias, bScale);
            }
        }
    }

    protected virtual void PrepareCaption(IntPtr hdst, GdiDc dst, Rectangle rc, ButtonState flags)
    {
    }

    /// <summary>
    /// Only the direct branch fills rc with white before PaintCaption. The metafile branch plays
    /// the caption over whatever the target already holds.
    /// </summary>
    public virtual void DrawCaption(IntPtr hdc, System.Drawing.Graphics g, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, string text, Font font, ContentAlignment tal, double zoom)
    {
        if (NeedsScaling(rc, zoom))
        {
            using (GdiDc dc = new GdiDc(g, false))
            {
                Rectangle r = ScaledSize(rc, 1.0/zoom);
                using (Metafile mf = new Metafile(dc.Dc, new Rectangle(0, 0, r.Width + 1, r.Height + 1), MetafileFrameUnit.Pixel, EmfType.EmfOnly))
                {
                    using (System.Drawing.Graphics mg = System.Drawing.Graphics.FromImage(mf))
                    {
                        using (GdiDc mdc = new GdiDc(mg, false))
                        {
                            PaintCaption(hdc, mdc, r, flags, clrBack, clrFore, text, font, tal);
                        }
                    }
                    PrepareCaption(hdc, dc, rc, flags);
                    PlayMetafile(dc.Dc, mf, rc);
                }
            }
        }
        else
        {
            using (GdiDc d = new GdiDc(g, false))
            {
                PrepareCaption(hdc, d, rc, flags);
                d.FillRect(rc, Color.White);
                PaintCaption(hdc, d, rc, flags, clrBack, clrFore, text, font, tal);
            }
        }
    }

    protected virtual void PrepareCheckMark(IntPtr hdst, GdiDc dst, Rectangle rc, ButtonState flags)
    {
    }

    /// <summary>
    /// Record-then-play wrapper around PaintCheckMark, with PrepareCheckMark as the hook on the
    /// target DC.
    /// </summary>
    public virtual void DrawCheckMarkScaled(IntPtr hdc, System.Drawing.Graphics g, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, string text, Font font, Color clrCheck, ContentAlignment halign, ContentAlignment valign, CheckMarkStyleEnum checkStyle, double zoom)
    {
        if (NeedsScaling(rc, zoom))
        {
            using (GdiDc dc = new GdiDc(g, false))
            {
                Rectangle r = ScaledSize(rc, 1.0/zoom);
                using (Metafile mf = new Metafile(dc.Dc, new Rectangle(0, 0, r.Width + 1, r.Height + 1), MetafileFrameUnit.Pixel, EmfType.EmfOnly))
                {
                    using (System.Drawing.Graphics mg = System.Drawing.Graphics.FromImage(mf))
                    {
                        using (GdiDc mdc = new GdiDc(mg, false))
                        {
                            PaintCheckMark(hdc, mdc, r, flags, clrBack, clrFore, text, font, clrCheck, halign, valign, checkStyle);
                        }
                    }
                    PrepareCheckMark(hdc, dc, rc, flags);
                    PlayMetafile(dc.Dc, mf, rc);
                }
            }
        }
        else
        {
            using (GdiDc d = new GdiDc(g, false))
            {
                PrepareCheckMark(hdc, d, rc, flags);
                PaintCheckMark(hdc, d, rc, flags, clrBack, clrFore, text, font, clrCheck, halign, valign, checkStyle);
            }
        }
    }

    /// <summary>
    /// An outer one-pixel outline in ButtonText is drawn through m_f, the rect is shrunk by 1 on
    /// each side, and the inside is filled through m_e. The diagonals are drawn only when e, h or j
    /// is set, with priority in that order. Otherwise the method returns after the fill.
    /// </summary>
    protected void DrawCrossMark(GdiDc dc, Rectangle rc, ButtonState flags)
    { //draw cross check mark according to flags
        Win32.RECT rect = new Win32.RECT(rc);
        dc.m_f(rect, ButtonText);
        rect.Inflate(-1, -1);
        Color backColor;
        if ((flags & ButtonState.e) != 0)
        {
            backColor = SystemColors.ButtonFace;
        }
        else if ((flags & ButtonState.c) != 0)
        {
            backColor = SystemColors.ButtonFace;
        }
        else if ((flags & ButtonState.j) != 0)
        {
            backColor = SystemColors.ButtonFace;
        }
        else
        {
            backColor = SystemColors.Window;
        }
        dc.m_e(rect, backColor);
        Color lineColor;
        if ((flags & ButtonState.e) != 0)
        {
            lineColor = SystemColors.GrayText;
        }
        else if ((flags & ButtonState.h) != 0)
        {
            lineColor = ButtonText;
        }
        else if ((flags & ButtonState.j) != 0)
        {
            lineColor = SystemColors.ButtonShadow;
        }
        else
        {
            return;
        }
        dc.Line(rect.left, rect.top, rect.right, rect.bottom, lineColor);
        dc.Line(rect.left, rect.bottom, rect.right, rect.top, lineColor);
    }

    /// <summary>
    /// Layout is driven by valign, which is passed as CalculateCheckLayout's second alignment. The
    /// background comes from clrBack when it is not empty; otherwise it comes from
    /// VisualStyleHelper.m_h or a clrCheck fill, depending on VisualStyleHelper.p_a. The Cross
    /// style draws the mark locally, and every other style defers to PaintBorder.
    /// </summary>
    protected virtual void PaintCheckMark(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, string text, Font font, Color clrCheck, ContentAlignment halign, ContentAlignment valign, CheckMarkStyleEnum checkStyle)
    {
        CalculateCheckLayout(rc, halign, valign, 13, 13, out Rectangle markRect, out Rectangle textRect);
        if (!Utils.IsColorEmpty(clrBack))
        {
            dc.FillRect(rc, clrBack);
        }
        else
        {
            if (VisualStyleHelper.p_a)
            {
                VisualStyleHelper.m_h(hdc, dc.Dc, rc);
            }
            else
            {
                dc.FillRect(rc, clrCheck);
            }
        }
        if (checkStyle == CheckMarkStyleEnum.Cross)
        {
            DrawCrossMark(dc, markRect, flags);
        }
        else
        {
            PaintBorder(hdc, dc, markRect, flags);
        }
        // The text box is shrunk by one pixel per side before the focus rectangle and label are
        // drawn. The focus rectangle appears only when flag b is set.
        textRect.Inflate(-1, -1);
        if ((flags & ButtonState.b) != 0)
        {
            dc.DrawFocusRect(textRect);
        }
        PaintLabel(hdc, dc, textRect, flags, clrFore, text, font, halign);
    }

    protected virtual void PrepareContent(IntPtr hdst, GdiDc dst, Rectangle rc, ButtonState flags)
    {
    }

    /// <summary>
    /// Record-then-play wrapper around PaintCheckBox, with PrepareContent as the hook on the target
    /// DC.
    /// </summary>
    public virtual void DrawCheckBoxScaled(IntPtr hdc, System.Drawing.Graphics g, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, string text, Font font, Color clrCheck, ContentAlignment halign, ContentAlignment valign, double zoom)
    {
        if (NeedsScaling(rc, zoom))
        {
            using (GdiDc dc = new GdiDc(g, false))
            {
                Rectangle r = ScaledSize(rc, 1.0/zoom);
                using (Metafile mf = new Metafile(dc.Dc, new Rectangle(0, 0, r.Width + 1, r.Height + 1), MetafileFrameUnit.Pixel, EmfType.EmfOnly))
                {
                    using (System.Drawing.Graphics mg = System.Drawing.Graphics.FromImage(mf))
                    {
                        using (GdiDc mdc = new GdiDc(mg, false))
                        {
                            PaintCheckBox(hdc, mdc, r, flags, clrBack, clrFore, text, font, clrCheck, halign, valign);
                        }
                    }
                    PrepareContent(hdc, dc, rc, flags);
                    PlayMetafile(dc.Dc, mf, rc);
                }
            }
        }
        else
        {
            using (GdiDc d = new GdiDc(g, false))
            {
                PrepareContent(hdc, d, rc, flags);
                PaintCheckBox(hdc, d, rc, flags, clrBack, clrFore, text, font, clrCheck, halign, valign);
            }
        }
    }

    /// <summary>
    /// Same layout, background and focus rules as PaintCheckMark, but the mark comes from
    /// PaintOverlay and the text from PaintCaptionText.
    /// </summary>
    protected virtual void PaintCheckBox(IntPtr hdc, GdiDc dc, Rectangle rc, ButtonState flags, Color clrBack, Color clrFore, string text, Font font, Color clrCheck, ContentAlignment halign, ContentAlignment valign)
    {
        CalculateCheckLayout(rc, halign, valign, 13, 13, out Rectangle markRect, out Rectangle textRect);
        if (!Utils.IsColorEmpty(clrBack))
        {
            dc.FillRect(rc, clrBack);
        }
        else
        {
            if (VisualStyleHelper.p_a)
            {
                VisualStyleHelper.m_h(hdc, dc.Dc, rc);
            }
            else
            {
                dc.FillRect(rc, clrCheck);
            }
        }
        PaintOverlay(hdc, dc, markRect, flags);
        textRect.Inflate(-1, -1);
        if ((flags & ButtonState.b) != 0)
        {
            dc.DrawFocusRect(textRect);
        }
        PaintCaptionText(hdc, dc, textRect, flags, clrFore, text, font, halign);
    }

    /// <summary>
    /// Returns a shared instance. A style not listed falls back to the Acrobat theme.
    /// </summary>
    public static CheckBoxRenderer GetStyle(FormsStyleEnum style)
    {
        switch (style)
        {
            case FormsStyleEnum.Acrobat:
                return acrobatTheme;
            case FormsStyleEnum.InfoPath:
                return infoPathTheme;
            case FormsStyleEnum.WinClassic:
                return classicTheme;
            case FormsStyleEnum.WinXp:
                return xpTheme;
        }
        return acrobatTheme;
    }

    #region ** static instances
    /// <summary>
    /// These properties expose the same instances that GetStyle returns, typed as their concrete
    /// theme classes.
    /// </summary>
    public static ClassicTheme ClassicStyle
    {
        get
        {
            return classicTheme;
        }
    }
    public static XpTheme XpStyle
    {
        get
        {
            return xpTheme;
        }
    }
    public static AcrobatTheme AcrobatStyle
    {
        get
        {
            return acrobatTheme;
        }
    }
    public static InfoPathTheme InfoPathStyle
    {
        get
        {
            return infoPathTheme;
        }
    }
    #endregion
}
