/*
 * Draws chart shapes, images and text onto a C1Graphics for the chart render-engine interfaces.
 * Callers first set the fill, stroke colour, thickness, dash pattern and font through the Set
 * methods, which store them in fields; later Draw calls read those fields. Each text call resets
 * and refills the layout from the graphics' TextLayout property before it measures or draws. Clips
 * set through SetClipRect build up in a list until a null rect or Dispose releases them. Attach
 * and Detach do nothing.
 */
using System.Collections.Generic;
using GrapeCity.Documents.Drawing;
using C1.Document.Util;
using C1.Document;
using C1.Interop;
using System.Globalization;
using static C1.Document.Util.C1Graphics;
using C1.Util;
using C1.Drawing.Drawing2D;
using C1.Chart;

/// <summary>
/// Chart render engine that draws on a C1Graphics.
/// </summary>
class GraphicsRenderEngine : IRenderEngine, ICustomRenderEngine
{
    private C1Graphics _graphics;
    /// <summary>
    /// Copied into each text layout's GdiCompatible setting, so measuring and drawing use the same
    /// mode.
    /// </summary>
    private bool _textCaculateinGDIMode;
    /// <summary>
    /// A null brush means shapes get no fill. The brush starts as solid black.
    /// </summary>
    private C1Brush _fillBrush;
    private System.Drawing.Color _penColor;
    /// <summary>
    /// Starts at zero, so ellipses, lines, polylines and rectangles draw nothing until
    /// SetStrokeThickness sets a positive value.
    /// </summary>
    private double _strokeThickness;
    /// <summary>
    /// Null means solid strokes. Otherwise it holds the dash pattern passed to every outline call.
    /// </summary>
    private float[] _strokePatterns;
    private C1TextFormat _textFormat;
    /// <summary>
    /// Clips opened by SetClipRect, in the order they were set. They are held here until they are
    /// cleared.
    /// </summary>
    private List<Clip> _clipsRecord;
    public GraphicsRenderEngine(C1Graphics graphics, bool textCaculateinGDIMode)
    {
        _graphics = graphics;
        _textCaculateinGDIMode = textCaculateinGDIMode;
        _fillBrush = new C1SolidBrush(C1.Interop.C1Colors.Black);
        _textFormat = new C1TextFormat
        {
            BackColor = C1.Interop.C1Colors.Transparent,
            Culture = System.Globalization.CultureInfo.CurrentUICulture,
            FontName = "Segoe UI",
            FontSize = 12,
            FontStretch = C1.Document.C1FontStretch.Normal,
            FontStyle = C1.Document.C1FontStyle.Normal,
            FontWeight = C1.Document.C1FontWeight.Normal,
            ForeColor = C1.Interop.C1Colors.Black,
            TextDecoration = C1.Document.C1TextDecoration.None
        };
    }
    /// <summary>
    /// The layout is cleared and reused, so every setting a previous call may have changed is reset
    /// here. Callers then change only what they need, such as MaxWidth and WordWrap.
    /// </summary>
    private C1TextLayout InitializeTextLayoutBase(string text)
    {
        var layout = _graphics.TextLayout;
        layout.Clear();
        layout.MaxHeight = null;
        layout.MaxWidth = null;
        layout.GdiCompatible = _textCaculateinGDIMode;
        layout.Highlight = null;
        layout.VerticalLines = false;
        layout.WordWrap = false;
        layout.RightToLeft = false;
        layout.NewParagraph = true;
        layout.JustifyLastLine = false;
        layout.LinesAlign = AlignVertEnum.Top;
        layout.LineSpacing = 1;
        layout.TextAlign = AlignHorzEnum.Near;
        layout.TextAngle = 0;
        layout.TextIndent = 0;
        layout.WritingMode = WritingMode.Horizontal;
        layout.TextFitMode = TextFitMode.None;
        layout.AddText(text, _textFormat);
        return layout;
    }

    private void ClearClipRecord()
    {
        if (_clipsRecord != null)
        {
            // Releases the clips from last to first, so the most recent clip is disposed first.
            for (int i = _clipsRecord.Count - 1; i >= 0; --i)
            {
                _clipsRecord[i].Dispose();
            }
            // Set to null so the next SetClipRect starts a new list.
            _clipsRecord = null;
        }
    }
    public void Dispose()
    {
        ClearClipRecord();
    }

    #region IImageRenderEngine
    /// <summary>
    /// Anything that is not an Image, including null, is skipped without drawing.
    /// </summary>
    public void DrawImage(object image, double left, double top, double width, double height)
    {
        if (image is Image && image != null)
        {
            _graphics.DrawImage((Image)image, new Rect(left, top, width, height), null, ImageAlign.Default);
        }
    }


    #endregion


    #region ICustomRenderEngine
    public void DrawEllipse(double centerX, double centerY, double radiusX, double radiusY)
    {
        // This check comes before the fill, so a thickness of zero or less also skips the fill.
        if (_strokeThickness <= 0)
        {
            return;
        }
        // Converts the centre and radii into a bounding box. For example, centre (50,40) with
        // radii 10 and 5 gives the rect (40,35,20,10).
        Rect rect = new Rect(centerX - radiusX, centerY - radiusY, radiusX * 2, radiusY * 2);
        if (_fillBrush != null)
            _graphics.FillEllipse(_fillBrush, rect);
        if (_strokePatterns == null)
        {
            _graphics.DrawEllipse(rect, _penColor, _strokeThickness, DashStyle.Solid);
        }
        else
        {
            _graphics.DrawEllipse(rect, _penColor, _strokeThickness, _strokePatterns);
        }
    }

    public void DrawLine(double x1, double y1, double x2, double y2)
    {
        if (_strokeThickness <= 0)
        {
            return;
        }
        if (_strokePatterns == null)
        {
            _graphics.DrawLine(x1, y1, x2, y2,_penColor , _strokeThickness, DashStyle.Solid);
        }
        else
        {
            _graphics.DrawLine(x1,y1, x2,y2, _penColor ,_strokeThickness, _strokePatterns);
        }
    }
    
    public void DrawLines(double[] xs, double[] ys)
    {
        if (_strokeThickness <= 0)
        {
            return;
        }
        // At least two points are needed. The loop follows xs.Length, so ys must be at least as
        // long as xs.
        if (xs.Length <= 1 || ys.Length <= 1)
        {
            return;
        }
        using (IPath path = _graphics.CreatePath())
        {
            using(IPathSink sink = path.Open())
            {
                // A hollow, open figure gives a polyline with no closing segment and no fill.
                sink.BeginFigure(new Point(xs[0], ys[0]), FigureBegin.Hollow);
                for (int i = 1; i < xs.Length; ++i)
                {
                    sink.AddLine(new Point(xs[i], ys[i]));
                }
                sink.EndFigure(FigureEnd.Open);
                sink.Close();
            }
            if (_strokePatterns == null)
            {
                _graphics.DrawPath(path, _penColor,_strokeThickness, DashStyle.Solid);
            }
            else
            {
                _graphics.DrawPath(path, _penColor, _strokeThickness, _strokePatterns);
            }
        };
    }
    
    /// <summary>
    /// There is no thickness check here, so the outline is drawn with whatever thickness is
    /// current.
    /// </summary>
    public void DrawPolygon(double[] xs, double[] ys)
    {
        if (xs.Length <= 1 || ys.Length <= 1)
        {
            return;
        }
        using (IPath path = _graphics.CreatePath())
        {
            using (IPathSink sink = path.Open())
            {
                sink.BeginFigure(new Point(xs[0], ys[0]), FigureBegin.Filled);
                for (int i = 1; i < xs.Length; ++i)
                {
                    sink.AddLine(new Point(xs[i], ys[i]));
                }
                // A closed figure joins the last point back to the first.
                sink.EndFigure(FigureEnd.Closed);
                sink.Close();
            }
            // The fill goes first so the outline is drawn on top of it.
            if (_fillBrush != null)
            {
                _graphics.FillPath(_fillBrush, path);
            }
            if (_strokePatterns == null)
            {
                _graphics.DrawPath(path, _penColor, _strokeThickness, DashStyle.Solid);
            }
            else
            {
                _graphics.DrawPath(path, _penColor, _strokeThickness, _strokePatterns);
            }
        };
    }
    
    public void DrawRect(double x, double y, double width, double height)
    {
        if (_strokeThickness <= 0)
            return;
        var rect = new C1.Interop.Rect(x, y, width, height);
        if (_fillBrush != null)
        {
            _graphics.FillRectangle(_fillBrush, rect);
            // The cast depends on the fill brush being a C1SolidBrush, which is the only kind the
            // constructor and SetFill create. The outline is skipped when the pen colour matches
            // the fill colour.
            if (!C1Colors.AreColorsEqual(_penColor, ((C1SolidBrush)_fillBrush).Color))
            {
                if (_strokePatterns == null)
                {
                    _graphics.DrawRectangle(rect, _penColor, _strokeThickness, DashStyle.Solid);
                }
                else
                {
                    _graphics.DrawRectangle(rect, _penColor, _strokeThickness, _strokePatterns);
                }

            }
        }
        else
        {
            if (_strokePatterns == null)
            {
                _graphics.DrawRectangle(rect, _penColor, _strokeThickness, DashStyle.Solid);
            }
            else
            {
                _graphics.DrawRectangle(rect, _penColor, _strokeThickness, _strokePatterns);
            }
        }
        
    }
    
    public void DrawString(string text, _Rect  rect, TextWrapping wrapping = TextWrapping.NoWrap)
    {
        C1TextLayout textLayout = InitializeTextLayoutBase(text);
        
        Rect? clip = null;
        // Only Wrap limits the width to the rect and turns on wrapping.
        if (wrapping == TextWrapping.Wrap)
        {
            textLayout.MaxWidth = rect.Width;
            textLayout.WordWrap = true;
        }
        // Any mode other than NoWrap also clips the output to the rect.
        if(wrapping != TextWrapping.NoWrap)
        {
            clip = new Rect(rect.Left, rect.Top, rect.Width, rect.Height);
        }
        // The clip returned here is disposed once drawing ends.
        using (_graphics.SetClip(clip))
        {
            textLayout.MeasureAndDraw(_graphics, rect.Left, rect.Top);
        }
    }
    
    /// <summary>
    /// The origin is the top-left of the text, with no width limit and no wrapping.
    /// </summary>
    public void DrawString(string text, _Point origin)
    {
        var textlayout = InitializeTextLayoutBase(text);
        textlayout.MeasureAndDraw(_graphics, origin.X, origin.Y);
    }
    
    public void DrawStringRotated(string text, _Point origin, _Point center, double angle)
    {
        var textlayout = InitializeTextLayoutBase(text);
        // The text is measured first, because its height is needed to place it below.
        textlayout.MeasureAutoSize();
        textlayout.MeasureLayout();
        var oldMatrix = _graphics.Transform;
        // Builds a rotation by the negated angle around the given centre and combines it with the
        // current transform.
        var rotateMatrix = GetRotatedMatrix((float)-angle, center.X, center.Y);
        rotateMatrix = rotateMatrix.Multiply(oldMatrix);
        _graphics.Transform = rotateMatrix;
        // Subtracting the height makes the origin the text's bottom-left corner. For example,
        // origin (100,200) with a height of 16 draws the text from y=184.
        textlayout.Draw(_graphics, origin.X, origin.Y - textlayout.Height);
        // Restores the saved transform so later drawing is not rotated.
        _graphics.Transform = oldMatrix;
    }
    public _Size MeasureString(string text)
    {
        var textlayout = InitializeTextLayoutBase(text);
        textlayout.MeasureAutoSize();
        // Gives the natural single-line size, because wrapping is off after the reset.
        return new _Size(textlayout.Width, textlayout.Height);
    }
    public _Size MeasureString(string text, _Size constraint)
    {
        var textlayout = InitializeTextLayoutBase(text);
        // Only the width limit applies. The constraint's height does not limit the result.
        textlayout.MaxWidth = constraint.Width;
        textlayout.WordWrap = true;
        textlayout.MeasureAutoSize();
        return new _Size(textlayout.Width, textlayout.Height);
    }
    
    public void SetClipRect(_Rect? rect)
    {
        if (rect != null)
        {
            var targetRect = rect.Value;
            // Each non-null rect adds one more clip on top of any clips still held. A null rect
            // releases them all.
            var clip = _graphics.SetClip(new Rect(targetRect.Left,targetRect.Top,targetRect.Width,targetRect.Height));
            if (_clipsRecord == null)
            {
                _clipsRecord = new List<Clip>();
            }
            _clipsRecord.Add(clip);
        }
        else
        {
            ClearClipRecord();
        }

    }
    
    /// <summary>
    /// Only null or an int ARGB value is handled. Any other type leaves the fill and text colour as
    /// they were.
    /// </summary>
    public void SetFill(object fill)
    {
        if (fill == null)
        {
            _fillBrush = null;
            // Also resets the text colour, because the fill colour doubles as the text foreground.
            _textFormat.ForeColor = C1Colors.Black;
            return;
        }
        if (fill is int)
        {
            int value = (int)fill;
            // Zero is treated like null: no fill and black text.
            if (value == 0)
            {
                _fillBrush = null;
                _textFormat.ForeColor = C1Colors.Black;
            }
            else
            {
                // The value is read as ARGB. For example, 0xFFFF0000 gives an opaque red brush and
                // red text.
                _textFormat.ForeColor = C1Colors.FromArgb(value);
                _fillBrush = new C1SolidBrush(_textFormat.ForeColor);
            }
        }
    }
    
    public void SetFont(object font)
    {
        // Only a C1.Util.Font is used. Other objects and null change nothing.
        var c1font = font as C1.Util.Font;
        if(c1font is object && font is object)
        {
            _textFormat.FontName = c1font.Name;
            _textFormat.FontSize = c1font.Size;
            _textFormat.FontStyle = c1font.Italic ? C1FontStyle.Italic : C1FontStyle.Normal;
            _textFormat.FontWeight = c1font.Bold ? C1FontWeight.Bold : C1FontWeight.Normal;
            // Decorations are reset first and then combined, so a font with both strikeout and
            // underline gets both.
            _textFormat.TextDecoration = C1TextDecoration.None;
            if (c1font.Strikeout)
            {
                _textFormat.TextDecoration |= C1TextDecoration.Strikeout;
            }
            if (c1font.Underline)
            {
                _textFormat.TextDecoration |= C1TextDecoration.Underline;
            }
        }
    }
    
    public object SetOpacity(object o, double opacity)
    {
        if (o is int)
        {
            // Keeps the red, green and blue parts and replaces only the alpha.
            C1.Interop.C1Colors.FromArgb((int)o, out byte _, out byte r, out byte g, out byte b);
            // The result is truncated toward zero. For example, an opacity of 0.5 gives 127, and
            // an opacity of 1 gives 255.
            int value = (int)(255 * opacity);
            return C1.Interop.C1Colors.ToArgb((byte)value, r, g, b);
        }
        // Values that are not ints are returned unchanged.
        return o;
    }
    
    public void SetStroke(object stroke)
    {
        // Null and zero both give a transparent pen. Other ints are read as ARGB, and other types
        // change nothing.
        if (stroke == null)
        {
            _penColor = C1.Interop.C1Colors.Transparent;
            return;
        }
        if(stroke is int)
        {
            int value = (int)stroke;
            if (value == 0)
            {
                _penColor = C1.Interop.C1Colors.Transparent;
            }
            else
            {
                _penColor = C1.Interop.C1Colors.FromArgb(value);
            }
        }
    }
    
    public void SetStrokePattern(double[] pattern)
    {
        if (pattern == null)
        {
            _strokePatterns = null;
            return;
        }
        // The values are copied into a new float array, so later changes to the caller's array
        // have no effect.
        _strokePatterns = new float[pattern.Length];
        for(int i = 0; i < pattern.Length; ++i)
        {
            _strokePatterns[i] = (float)pattern[i];
        }
    }
    
    public void SetStrokeThickness(double thickness)
    {
        // A value of zero or less turns off ellipses, lines, polylines and rectangles completely.
        // Polygons are still filled and outlined.
        _strokeThickness = thickness;
    }
    #endregion

    #region IRenderEngine
    /// <summary>
    /// No state is kept for each chart.
    /// </summary>
    public void Attach(IChart chart)
    {
        //do nothing
    }
    public void Detach()
    {
        //do nothing
    }
    #endregion

}
