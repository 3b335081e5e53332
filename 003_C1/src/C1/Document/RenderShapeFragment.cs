using System;
using C1.Document.Util;
using C1.Interop;

namespace C1.Document
{
    /// <summary>
    /// Render object's fragment containing shape.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RenderShapeFragment : RenderFragment
    {
        /// <summary>
        /// Creates an instance of a shape object
        /// </summary>
        public RenderShapeFragment(RenderShape renderObject)
            : base(renderObject)
        {
        }

        /// <summary>
        /// Methods draws the content of render object.
        /// </summary>
        protected override void DrawContent(C1Graphics graphics, ref FragmentDrawParams fdp)
        {
            // A fragment whose render object has no shape draws nothing and skips the clipping
            // setup.
            var shape = RenderObject.Shape;
            if (shape == null)
                return;
            // Drawing is clipped to the intersection of the drawing and content bounds, so a shape
            // larger than its fragment cannot paint outside it.
            using (graphics.SetClip(fdp.DrawingBoundsPx, fdp.ContentBoundsPx))
            {
                ILine line = RenderObject.Style.ShapeLine;
                // An explicit fill brush takes precedence; only when it is null is a solid brush
                // built from the fill color.
                C1Brush fillBrush = RenderObject.Style.ShapeFillBrush ?? new C1SolidBrush(RenderObject.Style.ShapeFillColor);
                // The line width is stored in twips and converted to 96-dpi pixels, so a width of
                // 15 twips becomes 1 pixel.
                RenderObject.Shape.Draw(
                    graphics, fdp.ContentBoundsPx, line.Color, Unit.Convert(line.Width, UnitTypeEnum.Twip, 96.0), line.Style, fillBrush);
            }
        }

        /// <summary>
        /// Create new instance of <see cref="RenderShapeFragment"/>
        /// </summary>
        /// <returns>New fragment with not changed options as this one.</returns>
        public override RenderFragment CreateSame()
        {
            return new RenderShapeFragment(RenderObject);
        }

        /// <summary>
        /// Gets the render object the fragment is dependent on.
        /// </summary>
        public new RenderShape RenderObject { get { return (RenderShape)base.RenderObject; } }
    }
}
