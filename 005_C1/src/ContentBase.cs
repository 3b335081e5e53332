/*
 * An abstract element that draws and sizes itself from the one object GetContent returns.
 * PaintContent hands that object and the effective style to DrawBox. Reset, when a measure is
 * pending and the size is fixed, measures the object, pads the result and stores that size before
 * refreshing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.Util;

internal abstract class ContentBase : RenderElement
{
    public abstract object GetContent();

    public ContentBase(TextStyle style)
        : base(style)
    {
    }

    // Measurement and layout
    public override void PaintContent(System.Drawing.RectangleF a)
    {
        DrawBox(EffectiveStyle, this.GetContent(), a);
    }

    public override void Reset()
    {
        if (IsMeasurePending)
        {
            if (HasFixedSize)
            {
                TextStyle dpiProvider = EffectiveStyle;
                RectangleF rcLayout = LocalBounds;//use desired rectangle as a basement
                rcLayout.Size = MeasureValue(dpiProvider, this.GetContent(), IsWidthResizable ? -1 : rcLayout.Width);
                rcLayout = dpiProvider.PadRect(rcLayout);
                SetSizeF(rcLayout.Size);
            }
            Refresh(false);
        }
    }

    public override string ToString()
    {
        return string.Format("{0}: [{1}]", GetType(), GetContent());
    }
}
