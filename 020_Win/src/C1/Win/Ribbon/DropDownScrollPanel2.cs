/*
 * A horizontal scrollable stack for a dropdown. After each base layout it adjusts the scroll
 * position once for an element registered through SetPendingElement. It also restores hot and
 * pressed state on whichever previous or next button lies under the mouse. Both steps need the
 * owner's p_g and its p_e view; without them nothing is adjusted and any pending element stays
 * registered.
 */
using System.Drawing;
using C1.Framework;

namespace C1.Win.Ribbon
{
    // button for previous items. and next items.
    internal class DropDownScrollPanel2 : ScrollableStackPanel
    {
        private C1.Win.Ribbon.XRibbonDropDownBase owner;
        private Element pendingElement;
        internal DropDownScrollPanel2(C1.Win.Ribbon.XRibbonDropDownBase owner)
        {
            this.owner = owner;
            base.Orientation = System.Windows.Forms.Orientation.Horizontal;
        }
        internal void SetPendingElement(Element element)
        {
            this.pendingElement = element;
        }
        public override void Layout(Graphics graphics)
        {
            XView xView = null;
            if (this.owner.p_g != null)
            {
                xView = this.owner.p_g.p_e;
            }
            // Recorded before base.Layout so that the step below can tell whether the scroll
            // buttons have just appeared.
            bool wasPreviousVisible = base.ButtonPrevious.Visible;
            bool wasButtonHot = base.ButtonPrevious.IsHot || base.ButtonNext.IsHot;
            base.Layout(graphics);
            if (this.pendingElement != null && xView != null)
            {
                // For example, with a width of 300 and a ButtonSize of 20, 260 remains. A 200-wide
                // element fits, so the scroll X position moves 20 lower; a 280-wide element leaves
                // it unchanged.
                if (!wasPreviousVisible && base.ButtonPrevious.Visible && base.ButtonNext.Visible)
                {
                    int width = this.pendingElement.Width;
                    int available = this.Width - base.ButtonSize * 2;
                    if (width <= available)
                    {
                        System.Drawing.Point scrollPosition = base.ScrollablePanel.ScrollPosition;
                        scrollPosition.X -= base.ButtonSize;
                        base.ScrollablePanel.ScrollPosition = scrollPosition;
                    }
                }
                this.pendingElement = null;
            }
            // Runs only if either button was hot before layout. Each visible button containing the
            // current mouse point is set hot and pressed.
            if (wasButtonHot && xView != null)
            {
                System.Drawing.Point point = xView.PointToClient(System.Windows.Forms.Control.MousePosition);
                RestoreButtonState(xView, base.ButtonPrevious, point);
                RestoreButtonState(xView, base.ButtonNext, point);
            }
        }
        private static void RestoreButtonState(XView view, RepeatButtonElement button, System.Drawing.Point point)
        {
            if (button.Visible && view.GetBounds(button).Contains(point))
            {
                button.IsHot = true;
                button.IsPressed = true;
            }
        }
    }
}
