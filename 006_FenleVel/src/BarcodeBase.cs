/*
 * Turns the bar-style string from Encode into GDI+ drawing, rotated when Magnification is
 * non-zero. TryMeasure and TryDraw both call Encode and then MeasureBars, so a null from Encode
 * makes both return false. The width is the sum of the GetCharWidth values and the height is the
 * largest GetCharHeight value. Subclasses supply Encode, the heights and any wide widths. Their
 * CreateLayout must build the settings type that each level's Data cast expects.
 */
using System;
using System.Drawing;
using System.Text;

internal abstract class BarcodeBase : BarcodeEncoderBase
{
    /// <summary>
    /// Measuring and drawing share this format, so both use typographic metrics with wrapping
    /// turned off; it is set once in the static constructor.
    /// </summary>
    protected static readonly StringFormat TextFormat;

    protected abstract string Encode();

    protected abstract float GetCharHeight(char ch);

    static BarcodeBase()
    {
        TextFormat = new StringFormat(StringFormat.GenericTypographic);
        TextFormat.FormatFlags |= StringFormatFlags.NoWrap;
    }

    public BarcodeBase(ImageExporter exporter) : base(exporter)
    {
    }

    /// <summary>
    /// For styles "nsn" with a narrow width of 3 and a height of 125, the result is 9 by 125.
    /// </summary>
    private SizeF MeasureBars(string bars)
    {
        SizeF size = SizeF.Empty;
        string styles = bars;
        for (int i = 0; i < styles.Length; i++)
        {
            char style = styles[i];
            size.Width += GetCharWidth(style);
            size.Height = Math.Max(size.Height, GetCharHeight(style));
        }
        return size;
    }

    /// <summary>
    /// Sin and cos are taken as absolute values because they only feed bounding-box extents, which
    /// must stay positive in every quadrant.
    /// </summary>
    private void GetRotation(out float angle, out float sin, out float cos)
    {
        angle = NormalizeAngle(Magnification);
        float radians = (float)(Math.PI * angle / 180);
        sin = (float)Math.Abs(Math.Sin(radians));
        cos = (float)Math.Abs(Math.Cos(radians));
    }

    /// <summary>
    /// Reduces the angle modulo 360 and returns its complement, so the rotation runs the other way:
    /// 90 gives 270, -90 becomes 270 in the negative branch and returns 90, and 360 returns 360.
    /// </summary>
    private static float NormalizeAngle(float angle)
    {
        float normalized = angle % 360f;
        if (normalized < 0f)
        {
            normalized = angle + 360f;
        }
        return 360f - normalized;
    }

    /// <summary>
    /// Even positions of a pattern are bars and odd positions are spaces. An 'n' becomes a narrow
    /// bar 'n' or a narrow space 's', and any other letter becomes a wide bar 'w' or a wide space
    /// 'd'; for example "nwnw" yields "ndnd".
    /// </summary>
    protected string ToBarStyles(string pattern)
    {
        StringBuilder result = new StringBuilder(pattern.Length);
        for (int i = 0; i < pattern.Length; i++)
        {
            if (pattern[i] == 'n')
            {
                result.Append(i % 2 == 0 ? 'n' : 's');
            }
            else
            {
                result.Append(i % 2 == 0 ? 'w' : 'd');
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Data casts Layout to this type, so derived classes return subclasses of it to keep that cast
    /// valid.
    /// </summary>
    protected internal override BarcodeLayout CreateLayout()
    {
        return new LineSpacingOptions();
    }

    /// <summary>
    /// Only narrow styles are sized here, all from Data.Spacing; wide styles such as 'w' and 'd'
    /// throw ArgumentException unless an override handles them.
    /// </summary>
    protected virtual float GetCharWidth(char ch)
    {
        switch (ch)
        {
            case 'N':
            case 'n':
            case 's':
                return Data.Spacing;
        }
        throw new ArgumentException();
    }

    protected virtual void DrawChar(Graphics g, Brush brush, char ch, ref float x, float y)
    {
        float width = GetCharWidth(ch);
        float height = GetCharHeight(ch);
        // Only bar styles are painted; spaces just advance x, so the background colour shows
        // through.
        if (ch == 'n' || ch == 'w')
        {
            g.FillRectangle(brush, x, y, width, height);
        }
        x += width;
    }

    /// <summary>
    /// When the text fits, it is centred horizontally and sits at the bottom of the area; otherwise
    /// it starts at x or y and takes the available size. Example: a width of 200 and text 80 wide
    /// plus padding 12 give bounds.X = x + 54.
    /// </summary>
    protected void DrawTextBlock(Graphics g, Brush brush, string text, float x, float y, float width, float height, float padding)
    {
        SizeF textSize = g.MeasureString(text, Font, PointF.Empty, TextFormat);
        textSize.Width += padding;
        RectangleF bounds = RectangleF.Empty;
        if (width < textSize.Width)
        {
            bounds.X = x;
            bounds.Width = width;
        }
        else
        {
            bounds.X = x + (width - textSize.Width) / 2f;
            bounds.Width = textSize.Width;
        }
        if (height < textSize.Height)
        {
            bounds.Y = y;
            bounds.Height = height;
        }
        else
        {
            bounds.Y = y + height - textSize.Height;
            bounds.Height = textSize.Height;
        }
        g.DrawString(text, Font, brush, bounds.X, bounds.Y, TextFormat);
        // Taking the text rectangle, grown by 2 units, out of the clip stops the bars drawn
        // afterwards from covering the text.
        g.ExcludeClip(new Rectangle((int)bounds.X, (int)bounds.Y, (int)bounds.Width + 2, (int)bounds.Height + 2));
    }

    protected virtual void DrawText(Graphics g, Brush brush, float x, float y, SizeF size, string bars)
    {
        // Padding 12 is added to the measured text width, which widens the cleared rectangle to
        // the right of where the text starts.
        DrawTextBlock(g, brush, Text, x, y, size.Width, size.Height, 12f);
    }

    /// <summary>
    /// Returns the axis-aligned box of the rotated bars. At Magnification 90 the angle is 270, sin
    /// is 1 and cos is near 0, so bars of 200 by 125 measure 125 by 200. Empty text encodes to an
    /// empty string and gives true with a zero size.
    /// </summary>
    public override bool TryMeasure(out SizeF size)
    {
        size = SizeF.Empty;
        string bars = Encode();
        if (bars == null)
        {
            return false;
        }
        size = MeasureBars(bars);
        if (Magnification != 0f)
        {
            GetRotation(out float angle, out float sin, out float cos);
            size = new SizeF(size.Width * cos + size.Height * sin, size.Width * sin + size.Height * cos);
        }
        return true;
    }

    public override bool TryDraw(Graphics g, float x, float y)
    {
        string bars = Encode();
        if (bars == null)
        {
            return false;
        }
        SizeF size = MeasureBars(bars);
        GraphicsUnit oldUnit = g.PageUnit;
        // All widths and heights below are in Document units, 1/300 inch; the previous unit is
        // restored in the finally block.
        g.PageUnit = GraphicsUnit.Document;
        System.Drawing.Drawing2D.Matrix oldTransform = null;
        System.Drawing.Drawing2D.Matrix transform = null;
        try
        {
            if (Magnification != 0f)
            {
                oldTransform = g.Transform;
                transform = new System.Drawing.Drawing2D.Matrix();
                GetRotation(out float angle, out float sin, out float cos);
                // Each quadrant picks a translation that moves the rotated rectangle so its
                // bounding box starts at the given x and y. Those offsets live in the transform,
                // which is why x and y are reset to 0.
                if (angle <= 90f)
                {
                    transform.Translate(x + size.Height * sin, y);
                }
                else if (angle <= 180f)
                {
                    transform.Translate(x + size.Width * cos + size.Height * sin, y + size.Height * cos);
                }
                else if (angle <= 270f)
                {
                    transform.Translate(x + size.Width * cos, y + size.Width * sin + size.Height * cos);
                }
                else
                {
                    transform.Translate(x, y + size.Width * sin);
                }
                transform.Rotate(angle);
                g.Transform = transform;
                x = 0f;
                y = 0f;
            }
            // The background covers the unrotated bar area and is filled first, so text and bars
            // are drawn over it.
            using (SolidBrush backBrush = new SolidBrush(SecondaryColor))
            {
                g.FillRectangle(backBrush, x, y, size.Width, size.Height);
            }
            using (SolidBrush foreBrush = new SolidBrush(PrimaryColor))
            {
                // Text goes first so that the clip it excludes applies to every bar drawn next.
                if (ShowText)
                {
                    DrawText(g, foreBrush, x, y, size, bars);
                }
                string styles = bars;
                // DrawChar moves x forward by each style's width, so the styles are laid out left
                // to right from the start.
                for (int i = 0; i < styles.Length; i++)
                {
                    char style = styles[i];
                    DrawChar(g, foreBrush, style, ref x, y);
                }
            }
        }
        finally
        {
            // Restores the unit and transform even if drawing throws, and disposes both matrices.
            g.PageUnit = oldUnit;
            if (oldTransform != null)
            {
                g.Transform = oldTransform;
                oldTransform.Dispose();
            }
            if (transform != null)
            {
                transform.Dispose();
            }
        }
        return true;
    }

    /// <summary>
    /// The cast throws InvalidCastException if Layout was not created as a LineSpacingOptions.
    /// </summary>
    public LineSpacingOptions Data
    {
        get
        {
            return (LineSpacingOptions)Layout;
        }
    }
}
