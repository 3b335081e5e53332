/*
 * Draws chart primitives (lines, polylines, polygons, rectangles, ellipses, images and text) onto
 * a C1Graphics surface. It keeps the current fill brush, stroke color, thickness, dash pattern and
 * text format as mutable fields. Callers set that state first through SetFill, SetStroke,
 * SetStrokeThickness, SetStrokePattern and SetFont, and the later shape and text calls read it.
 * All text goes through the single text layout owned by the graphics object, which
 * CreateTextLayout resets before each use. Clips set through SetClipRect pile up in a list and are
 * disposed together, in reverse order, when a null rectangle is passed or the engine is disposed.
 */
using System.Collections.Generic;
using C1.Chart;
using C1.Document;
using C1.Document.Util;
using System.Globalization;
using C1.Interop;
using GrapeCity.Documents.Drawing;
using Point = C1.Interop.Point;
using Matrix = C1.Interop.Matrix;
using Rect = C1.Interop.Rect;
using Size = C1.Interop.Size;

internal class GraphicsRenderEngine : IRenderEngine, ICustomRenderEngine
{
    /// <summary>
    /// Starts with a black solid fill and 12-point Segoe UI black text. strokeThickness starts at
    /// zero, so lines, ellipses, polylines and rectangles draw nothing until SetStrokeThickness
    /// supplies a positive value.
    /// </summary>
    public GraphicsRenderEngine(C1Graphics graphics, bool gdiCompatible)
    {
        this.graphics = graphics;
        this.gdiCompatible = gdiCompatible;
        this.brush = new C1SolidBrush(C1Colors.Black);
        this.textFormat = new C1TextFormat()
        {
            BackColor = C1Colors.Transparent,
            Culture = CultureInfo.CurrentUICulture,
            FontName = "Segoe UI",
            FontSize = 12.0f,
            FontStretch = C1FontStretch.Normal,
            FontStyle = C1FontStyle.Normal,
            FontWeight = C1FontWeight.Normal,
            ForeColor = C1Colors.Black,
            TextDecoration = C1TextDecoration.None
        };
    }

    /// <summary>
    /// Reuses the graphics object's one TextLayout instead of creating a new one. Every setting an
    /// earlier caller may have changed (width limit, wrapping, alignment, angle) is therefore reset
    /// here. A layout returned by an earlier call is overwritten by the next call.
    /// </summary>
    private C1TextLayout CreateTextLayout(string text)
    {
        C1TextLayout tl = this.graphics.TextLayout;


        tl.Clear();
        tl.MaxHeight = null;
        tl.MaxWidth = null;
        tl.GdiCompatible = this.gdiCompatible;
        tl.Highlight = null;
        tl.VerticalLines = false;
        tl.WordWrap = false;
        tl.RightToLeft = false;
        tl.NewParagraph = true;
        tl.JustifyLastLine = false;
        tl.LinesAlign = AlignVertEnum.Top;
        tl.LineSpacing = 1;
        tl.TextAlign = AlignHorzEnum.Near;
        tl.TextAngle = 0;
        tl.TextIndent = 0;
        tl.WritingMode = WritingMode.Horizontal;
        tl.TextFitMode = TextFitMode.None;



        // The text takes the current textFormat, so the font from SetFont and the color from
        // SetFill both apply to it.
        tl.AddText(text, this.textFormat);

        return tl;
    }

    /// <summary>
    /// Disposes from the last clip back to the first, so clips unwind in the reverse of the order
    /// SetClipRect added them. The list is then set to null, which makes a repeated call do
    /// nothing.
    /// </summary>
    private void DisposeClips()
    {
        if(this.clips != null)
        {
            for(int i = this.clips.Count - 1; i >= 0; i--)
            {
                this.clips[i].Dispose();
            }
            this.clips = null;
        }
    }

    public void Dispose()
    {
        this.DisposeClips();
    }
    
    /// <summary>
    /// Draws only when the object is an Image. Any other type, or null, is ignored without error.
    /// </summary>
    public void DrawImage(object img1, double x, double y, double w, double h)
    {
        var img = img1 as Image;
        if (img != null)
        {
            this.graphics.DrawImage(img, new Rect(x, y, w, h));
        }
    }

    /// <summary>
    /// A thickness of zero or less skips the fill as well as the outline. The bounding box comes
    /// from the center and radii: center (10,20) with radii 5 and 3 gives a box at (5,17) sized 10
    /// by 6.
    /// </summary>
    public void DrawEllipse(double cx, double cy, double rx, double ry)
    {
        if (this.strokeThickness <= 0)
            return;
        var rect = new Rect(cx - rx, cy - ry, rx * 2, ry * 2);

        if (this.brush != null)
        {
            this.graphics.FillEllipse(this.brush, rect);
        }
        if (this.strokePattern == null)
        {
            this.graphics.DrawEllipse(rect, this.strokeColor, this.strokeThickness);
        }
        else
        {
            this.graphics.DrawEllipse(rect, this.strokeColor, this.strokeThickness, this.strokePattern);
        }
    }

    public void DrawLine(double x1, double y1, double x2, double y2)
    {
        if (this.strokeThickness <= 0)
            return;
        if (this.strokePattern == null)
        {
            this.graphics.DrawLine(x1, y1, x2, y2, this.strokeColor, this.strokeThickness);
        }
        else
        {
            this.graphics.DrawLine(x1, y1, x2, y2, this.strokeColor, this.strokeThickness, this.strokePattern);
        }
    }
    
    /// <summary>
    /// Needs at least two points. The segment count follows xs.Length, so ys must be at least as
    /// long as xs. The figure is hollow and left open, so the last point is not joined back to the
    /// first.
    /// </summary>
    public void DrawLines(double[] xs, double[] ys)
    {
        if (this.strokeThickness <= 0)
            return;
        if (xs.Length <= 1 || ys.Length <= 1)
            return;

        using (IPath path = this.graphics.CreatePath())
        {
            using (IPathSink ps = path.Open())
            {
                ps.BeginFigure(new Point(xs[0], ys[0]), FigureBegin.Hollow);
                for (int i = 1; i < xs.Length; i++)
                {
                    ps.AddLine(new Point(xs[i], ys[i]));
                }
                ps.EndFigure(FigureEnd.Open);
                ps.Close();
            }
            if (this.strokePattern == null)
            {
                this.graphics.DrawPath(path, this.strokeColor, this.strokeThickness);
            }
            else
            {
                this.graphics.DrawPath(path, this.strokeColor, this.strokeThickness, this.strokePattern);
            }

        }
    }

    /// <summary>
    /// Unlike the other shapes, this has no thickness check. A polygon is filled even when the
    /// stroke thickness is zero, and its outline is drawn with whatever thickness is set.
    /// </summary>
    public void DrawPolygon(double[] xs, double[] ys)
    {
        if (xs.Length <= 1 || ys.Length <= 1)
            return;

        using (IPath path = this.graphics.CreatePath())
        {
            using (IPathSink ps = path.Open())
            {
                ps.BeginFigure(new Point(xs[0], ys[0]), FigureBegin.Filled);
                for (int i = 1; i < xs.Length; i++)
                {
                    ps.AddLine(new Point(xs[i], ys[i]));
                }
                ps.EndFigure(FigureEnd.Closed);
                ps.Close();
            }
            // The fill goes first so the outline is drawn on top of it.
            if (this.brush != null)
            {
                this.graphics.FillPath(this.brush, path);
            }
            if (this.strokePattern == null)
            {
                this.graphics.DrawPath(path, this.strokeColor, this.strokeThickness);
            }
            else
            {
                this.graphics.DrawPath(path, this.strokeColor, this.strokeThickness, this.strokePattern);
            }
        }
    }

    /// <summary>
    /// When there is a fill, the outline is drawn only if its color differs from the fill color.
    /// The cast to C1SolidBrush holds because the constructor and SetFill only ever create solid
    /// brushes. The early return stops the outline from being drawn a second time below.
    /// </summary>
    public void DrawRect(double x, double y, double width, double height)
    {
        if (this.strokeThickness <= 0)
            return;
        var rect = new Rect(x, y, width, height);
        if (this.brush != null)
        {
            this.graphics.FillRectangle(this.brush, rect);
            if (!C1Colors.AreColorsEqual(this.strokeColor, ((C1SolidBrush)this.brush).Color))
            {
                if (this.strokePattern == null)
                {
                    this.graphics.DrawRectangle(rect, this.strokeColor, this.strokeThickness);
                }
                else
                {
                    this.graphics.DrawRectangle(rect, this.strokeColor, this.strokeThickness, this.strokePattern);
                }
            }
            return;
        }
        if (this.strokePattern == null)
        {
            this.graphics.DrawRectangle(rect, this.strokeColor, this.strokeThickness);
        }
        else
        {
            this.graphics.DrawRectangle(rect, this.strokeColor, this.strokeThickness, this.strokePattern);
        }
    }

    /// <summary>
    /// Wrap limits the layout to the rectangle's width so lines break inside it. Any mode other
    /// than NoWrap also clips to the rectangle, so text taller than it is cut off. NoWrap passes a
    /// null clip and leaves drawing unclipped.
    /// </summary>
    public void DrawString(string text, _Rect rect, TextWrapping wrapping = TextWrapping.NoWrap)
    {
        C1TextLayout tl = this.CreateTextLayout(text);
        Rect? clpRect = null;

        if (wrapping == TextWrapping.Wrap)
        {
            tl.MaxWidth = rect.Width;
            tl.WordWrap = true;
        }

        if (wrapping != TextWrapping.NoWrap)
        {
            clpRect = new Rect(rect.Left, rect.Top, rect.Width, rect.Height);
        }
        // The clip lasts only for this draw and ends when the returned handle is disposed.
        using (this.graphics.SetClip(clpRect))
        {
            tl.MeasureAndDraw(this.graphics, rect.Left, rect.Top);
        }
    }

    public void DrawString(string text, _Point pos)
    {
        C1TextLayout tl = this.CreateTextLayout(text);
        tl.MeasureAndDraw(this.graphics, pos.X, pos.Y);
    }

    /// <summary>
    /// The layout is measured first because the text is placed with its bottom edge at pos.Y. For
    /// example, a height of 14 at pos (100,50) puts the top at 36.
    /// </summary>
    public void DrawStringRotated(string text, _Point pos, _Point transOrigin, double angle)
    {
        C1TextLayout tl = this.CreateTextLayout(text);
        tl.MeasureAutoSize();
        tl.MeasureLayout();

        Matrix oldTransform = this.graphics.Transform;
        // The angle is negated before the rotation matrix is built around transOrigin.
        Matrix rotateMatrix = C1Graphics.GetRotatedMatrix((float)(-angle), transOrigin.X, transOrigin.Y);
        // Multiplying onto the existing transform keeps any scaling or offset already in effect.
        rotateMatrix = rotateMatrix.Multiply(oldTransform);
        this.graphics.Transform = rotateMatrix;
        tl.Draw(this.graphics, pos.X, pos.Y - tl.Height);
        // The earlier transform is put back so the rotation affects only this text.
        this.graphics.Transform = oldTransform;
    }

    /// <summary>
    /// Measures the text as unwrapped lines at the current font.
    /// </summary>
    public _Size MeasureString(string text)
    {
        C1TextLayout tl = this.CreateTextLayout(text);
        tl.MeasureAutoSize();
        return new _Size(tl.Width, tl.Height);
    }

    /// <summary>
    /// Wraps at sz.Width only. sz.Height is not used, so the returned height can be larger than it.
    /// </summary>
    public _Size MeasureString(string text, _Size sz)
    {
        C1TextLayout tl = this.CreateTextLayout(text);
        tl.MaxWidth = sz.Width;
        tl.WordWrap = true;
        tl.MeasureAutoSize();
        return new _Size(tl.Width, tl.Height);
    }

    /// <summary>
    /// Each non-null rectangle adds a clip on top of the ones before it. Passing null is the only
    /// way, besides Dispose, to remove them, and it removes all of them at once.
    /// </summary>
    public void SetClipRect(_Rect? rect)
    {
        if (rect.HasValue)
        {
            _Rect mrect = rect.Value;
            var clip = this.graphics.SetClip(new Rect(mrect.Left, mrect.Top, mrect.Width, mrect.Height));
            if (this.clips == null)
                this.clips = new List<C1Graphics.Clip>();
            this.clips.Add(clip);
        }
        else
        {
            this.DisposeClips();
        }
    }
    
    /// <summary>
    /// Colors arrive as ARGB ints. Null and 0 both clear the fill and reset text to black. Any
    /// other non-int object leaves both unchanged. Otherwise text is drawn in the fill color, so
    /// fill and text color always move together.
    /// </summary>
    public void SetFill(object brush)
    {
        if (brush == null)
        {
            this.brush = null;
            this.textFormat.ForeColor = C1Colors.Black;
        }
        else if (brush is int)
        {
            int col = (int)brush;

            if (col == 0)
            {
                this.brush = null;
                this.textFormat.ForeColor = C1Colors.Black;
                return;
            }

            this.textFormat.ForeColor = C1Colors.FromArgb(col);
            this.brush = new C1SolidBrush(this.textFormat.ForeColor);
        }
    }

    /// <summary>
    /// Non-font objects are ignored. Decoration is reset to None before the flags are OR-ed in, so
    /// strikeout or underline from an earlier font does not carry over.
    /// </summary>
    public void SetFont(object font)
    {
        var f = font as global::C1.Util.Font;
        if(f != null)
        {
            this.textFormat.FontName = f.Name;
            this.textFormat.FontSize = f.Size;
            this.textFormat.FontStyle = f.Italic ? C1FontStyle.Italic : C1FontStyle.Normal;
            this.textFormat.FontWeight = f.Bold ? C1FontWeight.Bold : C1FontWeight.Normal;
            this.textFormat.TextDecoration = C1TextDecoration.None;
            if (f.Strikeout)
            {
                this.textFormat.TextDecoration |= C1TextDecoration.Strikeout;
            }
            if (f.Underline)
            {
                this.textFormat.TextDecoration |= C1TextDecoration.Underline;
            }
        }
    }

    /// <summary>
    /// Keeps r, g and b and sets alpha to 255 times opacity, truncated; opacity 0.5 gives alpha
    /// 127. A non-int brush is returned unchanged.
    /// </summary>
    public object SetOpacity(object brush, double opacity)
    {
        if (brush is int)
        {
            byte a, r, g, b;
            C1Colors.FromArgb((int)brush, out a, out r, out g, out b);
            int col = C1Colors.ToArgb((byte)(255 * opacity), r, g, b);
            return col;
        }
        return brush;
    }

    /// <summary>
    /// Null and 0 both make the stroke transparent. Other non-int objects leave the stroke color as
    /// it was.
    /// </summary>
    public void SetStroke(object stroke)
    {
        if (stroke == null)
        {
            this.strokeColor = C1Colors.Transparent;
            return;
        }

        if (stroke is int)
        {
            int col = (int)stroke;

            if (col == 0)
            {
                this.strokeColor = C1Colors.Transparent;
                return;
            }

            this.strokeColor = C1Colors.FromArgb(col);
        }
    }

    /// <summary>
    /// Copies the values into a new float array, so later changes to the caller's array have no
    /// effect. Null means a solid line.
    /// </summary>
    public void SetStrokePattern(double[] pattern)
    {
        if (pattern == null)
        {
            this.strokePattern = null;
            return;
        }

        this.strokePattern = new float[pattern.Length];
        for (int i = 0; i < pattern.Length; i++)
        {
            this.strokePattern[i] = (float)pattern[i];
        }
    }

    /// <summary>
    /// The value is not checked. Zero or a negative value turns off lines, ellipses, polylines and
    /// rectangles, but not polygons.
    /// </summary>
    public void SetStrokeThickness(double thickness)
    {
        this.strokeThickness = thickness;
    }

    /// <summary>
    /// Attach and Detach keep no chart reference; this engine works only through the state set by
    /// the calls above.
    /// </summary>
    public void Attach(IChart chart)
    {
        // DO NOTHING
    }

    public void Detach()
    {
        // DO NOTHING
    }

    C1Graphics graphics;
    bool gdiCompatible;
    /// <summary>
    /// Null means no fill. When set, it is always a C1SolidBrush, which DrawRect relies on.
    /// </summary>
    C1Brush brush;
    System.Drawing.Color strokeColor;
    double strokeThickness;
    /// <summary>
    /// Null means solid strokes; otherwise dash lengths as floats.
    /// </summary>
    float[] strokePattern;
    C1TextFormat textFormat;

    /// <summary>
    /// Stays null until the first non-null SetClipRect call, and goes back to null after
    /// DisposeClips.
    /// </summary>
    List<C1Graphics.Clip> clips;
}
