/*
 * Resizes the gallery drop-down when the user drags its grip, and offers the same resize through
 * the UI Automation transform pattern. A left mouse press records the pointer's screen position
 * and snapshots the sizes of the popup, its host view, the scroll panel and its content; each move
 * computes the pointer's offset from the press and ResizeBy applies that offset to the snapshot,
 * so moves never accumulate. ResizeBy keeps the view at least MinWidth wide and CurrentStyle high,
 * moves the popup's top edge when the grip is on top and its left edge in right-to-left layout.
 * Releasing the button or losing capture ends the drag and calls EndResize.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility;

namespace C1.Win.Ribbon
{
    internal class GalleryResizeGrip : RowPanel, IUiaTransformProvider
    {
        /// <summary>
        /// The size fields below form a snapshot taken by CaptureSizes; ResizeBy always adds its
        /// deltas to these values, so CaptureSizes must run before it.
        /// </summary>
        private GalleryDropDown __popup;
        private Point __mouseDown;
        private int __top;
        private int __left;
        private int __popupHeight;
        private int __popupWidth;
        private int __formHeight;
        private int __formWidth;
        private int __scrollPanelHeight;
        private int __scrollPanelWidth;
        private int __scrollableWidth;
        private int __scrollableHeight;
        /// <summary>
        /// Set only when a press found both the popup and its view, and gates OnMouseMove.
        /// </summary>
        private bool __capture;

        internal GalleryResizeGrip(GalleryDropDown popup)
        {
            __popup = popup;
            HitTestable = true;
        }

        private void CaptureSizes(DropDownPopupBase gp, XView view)
        {
            // Popup values.
            __top = gp.Top;
            __left = gp.Left;
            __popupHeight = gp.Height;
            __popupWidth = gp.Width;

            // Host view values.
            __formHeight = view.Height;
            __formWidth = view.Width;

            // Scrollbar values.
            __scrollPanelHeight = __popup.ScrollPanel.Height;
            __scrollPanelWidth = __popup.ScrollPanel.Width;

            // Scrollable values.
            __scrollableWidth = __popup.ScrollPanel.ContentElement.Width;
            __scrollableHeight = __popup.ScrollPanel.ContentElement.Height;
        }

        public override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                DropDownPopupBase gp = __popup.OwnerDropDown.ContentsPanel;
                XView view = __popup.HostControl as XView;
                if (gp != null && view != null)
                {
                    gp.Region = null;
                    // Screen coordinates are used because the popup's position and the view's size
                    // change during the drag, which would shift coordinates relative to the view.
                    __mouseDown = view.PointToScreen(e.Location);

                    CaptureSizes(gp, view);

                    gp.CapturesMouse = true;
                    __capture = true;
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left)
            {
                DropDownPopupBase dn = __popup.OwnerDropDown.ContentsPanel;
                if (dn != null)
                {
                    dn.CapturesMouse = false;
                    dn.EndResize();
                }
                __capture = false;
            }
        }

        /// <summary>
        /// Treated like a release, but OnMouseUp acts only if the event reports the left button.
        /// </summary>
        public override void OnMouseLostCapture(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (__capture == true)
            {
                DropDownPopupBase gp = __popup.OwnerDropDown.ContentsPanel;
                XView view = __popup.HostControl as XView;

                if (gp != null && view != null)
                {
                    Point point = view.PointToScreen(e.Location);

                    // For a press at (100, 200) and a move to (130, 180), deltaX is 30 and deltaY
                    // is -20.
                    int deltaX = point.X - __mouseDown.X;
                    int deltaY = point.Y - __mouseDown.Y;

                    ResizeBy(deltaX, deltaY);
                }
            }
        }

        private void ResizeBy(int deltaX, int deltaY)
        {
            DropDownPopupBase gp = __popup.OwnerDropDown.ContentsPanel;
            XView view = __popup.HostControl as XView;
            bool rtl = __popup.OwnerDropDown.IsRightToLeft;

            // In right-to-left layout the grip sits on the left, so moving the pointer left must
            // widen the popup.
            if (rtl)
            {
                deltaX = -deltaX;
            }

            // Clamps to MinWidth: with a form width of 300, MinWidth 250 and deltaX -80, 220 is
            // too small, so deltaX becomes -50 and the width ends at 250.
            if ((__formWidth + deltaX) < __popup.MinWidth)
            {
                deltaX = __popup.MinWidth - __formWidth;
            }

            if (__popup.GripOnTop)
            {
                // With the grip on top, dragging up (negative deltaY) grows the height; with form
                // height 200, CurrentStyle 120 and deltaY 100, deltaY becomes 80 and the height
                // ends at 120.
                if ((__formHeight - deltaY) < __popup.CurrentStyle)
                {
                    deltaY = __formHeight - __popup.CurrentStyle;
                }

                // Left to right, only Y, width and height are applied, so the left edge stays;
                // right to left, the left edge also moves by deltaX so the right edge stays put.
                if (!rtl)
                    gp.SetBounds(0, __top + deltaY, __popupWidth + deltaX, __popupHeight - deltaY, BoundsSpecified.Y | BoundsSpecified.Width | BoundsSpecified.Height);
                else
                    gp.SetBounds(__left - deltaX, __top + deltaY, __popupWidth + deltaX, __popupHeight - deltaY);
                view.Size = new Size(__formWidth + deltaX, __formHeight - deltaY);
                __popup.ScrollPanel.Height = __scrollPanelHeight - deltaY;

            }
            else
            {
                if ((__formHeight + deltaY) < __popup.CurrentStyle)
                {
                    deltaY = __popup.CurrentStyle - __formHeight;
                }

                // The bottom grip keeps the top edge; in right-to-left layout the left edge moves
                // so the right edge stays fixed.
                if (rtl)
                {
                    gp.Left = __left - deltaX;
                }

                gp.Size = new Size(__popupWidth + deltaX, __popupHeight + deltaY);
                view.Size = new Size(__formWidth + deltaX, __formHeight + deltaY);
                __popup.ScrollPanel.Height = __scrollPanelHeight + deltaY;
            }

            // Resize ScrollBar, Scrollable and Gallery itself.
            __popup.ScrollPanel.Width = __scrollPanelWidth + deltaX;
            __popup.ScrollPanel.ContentElement.Width = __scrollableWidth + deltaX;

            if (__popup.Gallery.HostsGalleryPanel)
            {
                __popup.ScrollPanel.ContentElement.Height = __scrollableHeight + deltaY;
            }
            __popup.Width = -1;
        }

        /// <summary>
        /// Resize only: Move and Rotate do nothing.
        /// </summary>
        bool IUiaTransformProvider.CanMove
        {
            get { return false; }
        }

        bool IUiaTransformProvider.CanResize
        {
            get { return true; }
        }

        bool IUiaTransformProvider.CanRotate
        {
            get { return false; }
        }

        void IUiaTransformProvider.Move(double x, double y)
        {

        }

        void IUiaTransformProvider.Resize(double width, double height)
        {
            var gp = __popup.OwnerDropDown.ContentsPanel;
            XView view = __popup.HostControl as XView;
            // The current sizes are taken as the base, and signed differences from them are
            // passed on, so the popup can both grow and shrink to the requested size.
            CaptureSizes(gp, view);
            // Deltas are measured against the popup's size, and the sign flips for right-to-left
            // and top-grip mirror the ones ResizeBy undoes; with the grip on top, a height of 300
            // and a request for 350, deltaY becomes -50 and the popup height becomes 300 + 50 =
            // 350, subject to the same minimums.
            int deltaX = (int)width - gp.Width;
            int deltaY = (int)height - gp.Height;
            if (__popup.OwnerDropDown.IsRightToLeft)
                deltaX = -deltaX;
            if (__popup.GripOnTop)
                deltaY = -deltaY;
            ResizeBy(deltaX, deltaY);
        }

        void IUiaTransformProvider.Rotate(double degrees)
        {

        }
    }
}
