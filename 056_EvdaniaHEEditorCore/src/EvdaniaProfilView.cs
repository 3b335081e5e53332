/*
 * Fits the whole document into the view, scaled to 95 percent of the tighter axis and centred
 * along the looser one, and lets the view sit at any position.
 */
using System;
using Northwoods.Go;
using System.Drawing;

namespace Evdania.HE_Editor.Core
{
    public class EvdaniaProfilView : GoView
    {
        public override PointF LimitDocPosition(PointF p)
        {
            return p;
        }
        public override void RescaleToFit()
        {
            BeginUpdate();
            Document.Bounds = ComputeDocumentBounds();
            float scalex = this.Size.Width / Document.Bounds.Width;
            float scaley = this.Size.Height / Document.Bounds.Height; 
            // Example: view 400x200, bounds 200x200 gives scalex 2, scaley 1, so DocScale 0.95.
            this.DocScale = Math.Min(scalex, scaley) * 0.95f ;
            float topbordery = 0;
            float topborderx = 0;
            // Only the axis with the larger factor has slack, so only it gets a centring border.
            if (scalex < scaley)
            {
                topbordery = (this.Size.Height - this.Document.Size.Height * DocScale) / 2;
            }
            else
            {
                topborderx = (this.Size.Width - this.Document.Size.Width * DocScale) / 2;
            }
            // The pixel border is divided by DocScale to convert it into document units.
            this.DocPosition = new PointF(this.Document.Bounds.Location.X - topborderx / DocScale, this.Document.Bounds.Y - topbordery / DocScale);
            EndUpdate();
        }
    }
}
