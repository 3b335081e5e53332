/*
 * Keeps a ribbon dropdown's stacked items scrolled sensibly after each layout. When a layout first
 * reveals both scroll arrows and the element passed to SetTrackedElement fits between them, the
 * scroll position moves up by one button size. If an arrow was hot before layout, arrows under the
 * mouse are marked hot and pressed again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using C1.Framework;

namespace C1.Win.Ribbon
{
    internal class DropDownScrollPanel : C1.Framework.ScrollableStackPanel
    {
        private XRibbonDropDownBase owner;
        private Element trackedElement;

        internal DropDownScrollPanel(XRibbonDropDownBase owner)
        {
            this.owner = owner;
        }

        internal void SetTrackedElement(Element element)
        {
            this.trackedElement = element;
        }

        public override void Layout(Graphics a)
        {
            C1.Framework.XView xView = null;
            if (this.owner.p_g != null)
            {
                xView = this.owner.p_g.p_e;
            }
            // Arrow visibility and hot state are read before base.Layout, which may change them.
            bool prev = this.ButtonPrevious.Visible;
            bool arrowIsHot = this.ButtonPrevious.IsHot || this.ButtonNext.IsHot;
            base.Layout(a);
            if (this.trackedElement != null && xView != null)
            {
                if (!prev && this.ButtonPrevious.Visible && this.ButtonNext.Visible)
                {
                    int height = this.trackedElement.Height;
                    // Room left between the two arrows, e.g. Height 200 with ButtonSize 16 leaves
                    // 168.
                    int num = Height - base.ButtonSize * 2;
                    if (height <= num)
                    {
                        Point scrollPosition = ScrollablePanel.ScrollPosition;
                        scrollPosition.Y -= base.ButtonSize;
                        ScrollablePanel.ScrollPosition = scrollPosition;
                    }
                }
                // The tracked element is used once, but stays set while no view exists.
                trackedElement = null;
            }
            if (!arrowIsHot || xView == null)
            {
                return;
            }
            // The mouse position is converted to view coordinates to compare with element bounds.
            Point point = xView.PointToClient(Control.MousePosition);
            SetHotIfUnderMouse(xView, ButtonPrevious, point);
            SetHotIfUnderMouse(xView, ButtonNext, point);
        }
        /// <summary>
        /// Only a visible element whose bounds contain the point becomes hot and pressed.
        /// </summary>
        private static void SetHotIfUnderMouse(C1.Framework.XView xView, Element e, Point point)
        {
            if (e.Visible && xView.GetBounds(e).Contains(point))
            {
                e.IsHot = true;
                e.IsPressed = true;
            }
        }
    }
}
