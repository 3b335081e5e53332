using System;
using Northwoods.Go;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// EvdaniaProfilView is a subclass of GoView that does not restrict the
    /// document position and scales the whole document into the view.
    /// </summary>
    public class EvdaniaProfilView : GoView
    {
        /// <summary>
        /// Returns the given point unchanged, so the document position
        /// is not restricted.
        /// </summary>
        /// <param name="p">The point being repositioned.</param>
        /// <returns>The same point.</returns>
        public override PointF LimitDocPosition(PointF p)
        {
            return p;
        }

        /// <summary>
        /// Recomputes the document bounds, then picks the smaller axis scale so that both width and
        /// height fit. The 0.95 factor leaves a margin of about 5 %. A zero-width or zero-height
        /// document gives an infinite scale.
        /// </summary>
        public override void RescaleToFit()
        {
            BeginUpdate();
            Document.Bounds = ComputeDocumentBounds();
            // set the DocScale to make the document bounds fit in this view
            float xscale = Size.Width / Document.Bounds.Width;
            float yscale = Size.Height / Document.Bounds.Height;
            DocScale = Math.Min(xscale, yscale) * (float)0.95;
            // set doc position to show entire document
            float doch = 0;
            float docw = 0;
            // Centres the document along the axis that has spare room. Example: view 200x100,
            // document 100x100 gives xscale 2 and yscale 1, so the height limits the scale and the
            // horizontal offset is (200-95)/2 = 52.5.
            if (xscale < yscale)
            {
                doch = (Size.Height - Document.Size.Height * DocScale) / 2;
            }
            else
            {
                docw = (Size.Width - Document.Size.Width * DocScale) / 2;
            }
            // Subtracting the offset moves the document origin right or down inside the view. This
            // relies on LimitDocPosition not clamping negative positions.
            DocPosition = new PointF(Document.Bounds.Location.X - docw,
                                Document.Bounds.Y - doch);
            EndUpdate();
        }
    }
}
