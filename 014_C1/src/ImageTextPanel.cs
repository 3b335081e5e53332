/*
 * Lays out an icon glyph and a text element inside one panel, placing them by TextImageRelation
 * and by their alignments. Property setters store the values and mark layout dirty, and Layout
 * reruns LayoutChildren only while the panel is dirty. LayoutChildren first sizes the content
 * area: AutoLayout grows the panel to fit both parts, and ManualLayout fits the text into the
 * space already there. It then splits that area between glyph and text. The panel is neither
 * focusable nor hit-testable.
 */
#nullable disable
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

internal class ImageTextPanel : BasePanel, IFocusAware
{
    /// <summary>
    /// Container for the icon element; it holds at most one child, replaced when Icon changes.
    /// </summary>
    private readonly StackPanel       _glyph;
    private readonly TextElement                _text;
    /// <summary>
    /// Placement of glyph and text relative to each other; LayoutChildren and both layout helpers
    /// branch on it.
    /// </summary>
    private TextImageRelation _relation;
    private C1Icon _icon;
    private ContentAlignment _textAlign;
    private ContentAlignment _glyphAlign;
    /// <summary>
    /// When true, layout may grow the panel's Width and Height to fit the content; set through
    /// SetAutoSize.
    /// </summary>
    private bool _autoSize;

    public ImageTextPanel()
    {
        _glyph = new StackPanel();
        Children.Add(_glyph);
        _text = new TextElement();
        Children.Add(_text);

        // Text does not wrap by default; WordWrap can turn wrapping on later.
        _text.Style = new Style()
        {
            WordWrap = false,
            FontPadding = true
        };
        _glyph.Style = new Style();

        // Focus and hit testing are left to the host, so this panel only draws.
        Focusable = false;
        HitTestable = false;
    }

    #region Public methods

    public StringTrimming TextTrimming
    {
        get { return _text.Style.Trimming; }
        set { _text.Style.Trimming = value; }
    }

    public System.Drawing.Text.HotkeyPrefix MnemonicPrefix 
    { 
        get { return _text.Style.HotkeyPrefix; } 
        set { _text.Style.HotkeyPrefix = value; } 
    }

    public string Text
    {
        get { return _text.Text; }
        set { _text.Text = value; }
    }

    public bool WordWrap
    {
        get { return _text.Style.WordWrap; }
        set { _text.Style.WordWrap = value; }
    }

    public C1Icon Icon
    {
        get { return _icon; }
        set
        {
            // Compares by reference, so assigning the same icon instance again does not rebuild
            // the glyph.
            if (!object.ReferenceEquals(_icon, value))
            {
                _icon = value;
                // The old glyph is removed before the new one is created, so a null icon, or an
                // icon that yields no element, leaves the glyph panel empty.
                _glyph.Children.Clear();
                if (_icon != null)
                {
                    IconElement element = IconElement.CreateElement(_icon);
                    if (element != null)
                        _glyph.Children.Add(element);
                }
            }
        }
    }

    public TextImageRelation ImageRelation
    {
        get { return _relation; }
        set
        {
            if(_relation != value)
            {
                _relation = value;
                SetDirty(true, true);
            }
        }
    }

    public ContentAlignment TextAlignment
    {
        get { return _textAlign; }
        set
        {
            if (_textAlign != value)
            {
                _textAlign = value;
                // The alignment is passed to BackgroundStyleHelper to adjust the text style, and
                // LayoutChildren later reads it back through RenderStyle.
                BackgroundStyleHelper.CorrectStyle(_text.Style, value);
                SetDirty(true, true);
            }
        }
    }

    public ContentAlignment ImageAlign
    {
        get { return _glyphAlign; }
        set
        {
            if (_glyphAlign != value)
            {
                _glyphAlign = value;
                BackgroundStyleHelper.CorrectStyle(_glyph.Style, value);
                SetDirty(true, true);
            }
        }
    }

    public void SetAutoSize(bool value)
    {
        if (_autoSize != value)
        {
            _autoSize = value;
            SetDirty(true, true);
        }
    }

    public override void Layout(Graphics g)
    {
        // Layout is skipped while the panel is clean; any setter above that calls SetDirty makes
        // the next call redo it.
        if (IsDirty)
        {
            LayoutChildren(g);
            SetDirty(false);
        }    
    }

    #endregion

    protected override void LayoutChildren(Graphics g)
    {
        // A 2-pixel gap, DPI-scaled, separates glyph and text; it is 0 when either the text or the
        // icon is missing, since there is nothing to separate.
        int pading = ScaleToDeviceDPI(2);
        if (string.IsNullOrEmpty(Text) || Icon == null)
            pading = 0;
        Rectangle contentRect;
        if (_autoSize)
            contentRect = AutoLayout(g, pading);
        else
            contentRect = ManualLayout(g, pading);

        Rectangle glyphRect = contentRect;
        Rectangle textRect = contentRect;

        // Calucalte height and y
        int glyphHeight = _glyph.Width == 0 ? 0 : _glyph.Height;
        int textHeight = _text.Width == 0 ? 0 : _text.Height;

        // Half of the spare height is added to the text, and the glyph gets the rest. Example:
        // content height 40, glyph 16, text 14 and gap 2 leave (40-32)/2 = 4, so text gets 18 and
        // glyph gets 40-18-2 = 20. If space is short, the text keeps its own height and the glyph
        // gets what is left.
        double subtractHeight = ((contentRect.Height - (glyphHeight + textHeight + pading)) / 2d);
        int useableTextHeight = (int)Math.Max(textHeight + subtractHeight, textHeight);
        int useableGlyphHeight = contentRect.Height - useableTextHeight - pading;

        // Calculate width and x
        double subtractWidth = ((contentRect.Width - (_glyph.Width + _text.Width + pading)) / 2d);

        int useableTextWidth = (int)Math.Max(_text.Width + subtractWidth, _text.Width);
        int useableGlyphWidth = contentRect.Width - useableTextWidth - pading;

        Alignment textalign = _text.RenderStyle.HorizontalAlignment;
        Alignment gAlign = _glyph.RenderStyle.HorizontalAlignment;
        Alignment textVAlign = _text.RenderStyle.VerticalAlignment;
        Alignment gVAlign = _glyph.RenderStyle.VerticalAlignment;
        switch (_relation)
        {
            case TextImageRelation.ImageAboveText:
                #region ImageAboveText
                // When both parts align Far, the text keeps its natural height at the bottom and
                // the glyph fills the space above it, less the gap.
                if (textVAlign == Alignment.Far && gVAlign == Alignment.Far)
                {
                    textRect.Height = _text.Height;
                    glyphRect.Height = contentRect.Height - textRect.Height - pading;
                    textRect.Y = glyphRect.Bottom + pading;
                }
                else if(textVAlign == Alignment.Near && gVAlign == Alignment.Near)
                {
                    glyphRect.Height = _glyph.Height;
                    textRect.Height = contentRect.Height - glyphRect.Height;
                    textRect.Y = glyphRect.Bottom + pading;
                }
                else 
                {
                    // For mixed alignments the heights from the half-split above are used, with
                    // the text below the glyph.
                    glyphRect.Height = useableGlyphHeight;
                    textRect.Height = useableTextHeight;
                    textRect.Y = glyphRect.Bottom + pading;
                }
                #endregion ImageAboveText
                break;
            case TextImageRelation.TextAboveImage:
                #region TextAboveImage
                if (textVAlign == Alignment.Far && gVAlign == Alignment.Far)
                {
                    glyphRect.Height = _glyph.Height;
                    textRect.Height = contentRect.Height - glyphRect.Height - pading;
                    glyphRect.Y = textRect.Bottom + pading;
                }
                else if (textVAlign == Alignment.Near && gVAlign == Alignment.Near)
                {
                    textRect.Height = _text.Height;
                    glyphRect.Height = contentRect.Height - textRect.Height;
                    glyphRect.Y = textRect.Bottom - pading;
                }
                else
                {
                    glyphRect.Height = useableGlyphHeight;
                    textRect.Height = useableTextHeight;
                    glyphRect.Y = textRect.Bottom + pading;
                }
                #endregion TextAboveImage
                break;
            case TextImageRelation.ImageBeforeText:
                #region ImageBeforeText
                // Horizontal layouts mirror the vertical ones: Far/Far keeps the text width at the
                // right, Near/Near keeps the glyph width at the left, and mixed alignments use the
                // split widths.
                if (textalign == Alignment.Far && gAlign == Alignment.Far)
                {
                    textRect.Width = _text.Width;
                    glyphRect.Width = contentRect.Width - textRect.Width - pading;
                    textRect.X = glyphRect.Right + pading;
                }
                else if (textalign == Alignment.Near && gAlign == Alignment.Near)
                {
                    glyphRect.Width = _glyph.Width;
                    textRect.Width = contentRect.Width - glyphRect.Width;
                    textRect.X = glyphRect.Right + pading;
                }
                else
                {
                    glyphRect.Width = useableGlyphWidth;
                    textRect.Width = useableTextWidth;
                    textRect.X = glyphRect.Right + pading;
                }
                #endregion ImageBeforeText
                break;
            case TextImageRelation.TextBeforeImage:
                #region TextBeforeImage
                if (textalign == Alignment.Far && gAlign == Alignment.Far)
                {
                    glyphRect.Width = _glyph.Width;
                    textRect.Width = contentRect.Width - glyphRect.Width - pading;
                    glyphRect.X = textRect.Right + pading;
                }
                else if (textalign == Alignment.Near && gAlign == Alignment.Near)
                {
                    textRect.Width = _text.Width;
                    glyphRect.Width = contentRect.Width - textRect.Width;
                    glyphRect.X = textRect.Right + pading;
                }
                else
                {
                    glyphRect.Width = useableGlyphWidth;
                    textRect.Width = useableTextWidth;
                    glyphRect.X = textRect.Right + pading;
                }
                #endregion TextBeforeImage
                break;
            // In overlay mode both parts receive the whole content rectangle, so the glyph and
            // text are drawn over each other.
            case TextImageRelation.Overlay:
               // Do nothing
                break;
        }

        _glyph.SetBounds(g, glyphRect);
        _text.SetBounds(g, textRect);
    }

    /// <summary>
    /// Measures glyph and text at their natural sizes and adds up the content size for the
    /// relation. Stacked parts take the wider width and the summed height plus the gap;
    /// side-by-side parts take the summed width plus the gap and the taller height; overlay takes
    /// the larger of each.
    /// </summary>
    private Rectangle AutoLayout(Graphics g, int padding)
    {
        Rectangle contentRect = ContentBounds;
        Style style = RenderStyle;

        _glyph.Layout(g);

        // The text is marked dirty and set to auto width so its Layout call measures it again,
        // rather than keeping an old size.
        _text.SetDirty();
        _text.AutoWidth = true;
        _text.Layout(g);

        int glyphHeight = _glyph.Width == 0 ? 0 : _glyph.Height;
        int textHeight = _text.Width == 0 ? 0 : _text.Height;

        switch (_relation)
        {
            case TextImageRelation.ImageAboveText:
            case TextImageRelation.TextAboveImage:
                #region ImageOrTextAbove
                contentRect.Width = Math.Max(_glyph.Width, _text.Width);
                contentRect.Height = glyphHeight + textHeight + padding;
                #endregion ImageOrTextAbove
                break;
            case TextImageRelation.ImageBeforeText:
            case TextImageRelation.TextBeforeImage:
                #region ImageOrTextBefore
                contentRect.Width = _glyph.Width + _text.Width + padding;
                contentRect.Height = Math.Max(glyphHeight, textHeight);
                #endregion ImageOrTextBefore
                break;
            case TextImageRelation.Overlay:
                #region Overlay
                contentRect.Width = Math.Max(_glyph.Width, _text.Width);
                contentRect.Height = Math.Max(glyphHeight, textHeight);
                #endregion Overlay
                break;
        }
        // Turns the content size into an outer size with the panel's render style; the panel then
        // only grows to it, never shrinks, and the new content bounds are returned.
        contentRect = style.Inflate(new Rectangle(Point.Empty, contentRect.Size));
        if (Width < contentRect.Width)
            Width = contentRect.Width;
        if (Height < contentRect.Height)
            Height = contentRect.Height;

        return ContentBounds;
    }

    /// <summary>
    /// Fits the parts into the current size without resizing the panel, and returns the content
    /// rectangle with the gap taken off along the stacking direction.
    /// </summary>
    private Rectangle ManualLayout(Graphics g, int padding)
    {
        Rectangle contentRect = ContentBounds;

        _glyph.Layout(g);

        _text.SetDirty();
        _text.AutoWidth = true;

        int gWidth;
        Rectangle textRect;
        Style textStyle;
        switch (_relation)
        {
            case TextImageRelation.ImageAboveText:
            case TextImageRelation.TextAboveImage:
                contentRect.Height -= padding;
                // In stacked layouts the text may use the full content width.
                _text.Width = contentRect.Width;
                break;
            case TextImageRelation.ImageBeforeText:
            case TextImageRelation.TextBeforeImage:
                #region ImageOrTextBefore
                contentRect.Width -= padding;
                // Side by side, the text is measured against the width left over after the glyph,
                // and at least 1 when the glyph is wider than the content.
                gWidth = contentRect.Width - _glyph.Width;
                textRect = _text.ContentBounds;
                textStyle = _text.RenderStyle;
                textRect.Size = Measure(textStyle, g, _text.Text, gWidth < 0 ? 1 : gWidth);
                textRect = textStyle.Inflate(textRect);
                // The measured width only narrows the text element and never widens it beyond its
                // current width.
                if (textRect.Width <= _text.Width)
                    _text.Width = textRect.Width;
                #endregion ImageOrTextBefore
                break;
        }
        _text.Layout(g);

        return contentRect;
    }

    protected override void FinalizeUI()
    {
        // After base cleanup the panel unregisters itself, drops the glyph element and disposes
        // its own style.
        base.FinalizeUI();
        ElementRegistry.ClearElement(this);
        _glyph.Children?.Clear();
        Style?.Dispose();
    }
}
