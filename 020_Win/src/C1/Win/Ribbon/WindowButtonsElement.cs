/*
 * Shows up to three window caption buttons inside the ribbon, chosen from a form's ControlBox,
 * MinimizeBox and MaximizeBox flags. The constructor creates the buttons once and wires their
 * Click events to handlers that forward to the ribbon's host form. LoadButtonsFor decides which of
 * them are children, and ApplyStyle2 sizes them and assigns their styles. UpdateStyle then picks a
 * glyph and colour for each button state, and falls back to a per-button path-icon renderer when
 * the glyph set returns no image.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon.Localization;

namespace C1.Win.Ribbon
{
    internal class WindowButtonsElement : XRibbonElement
    {
        /// <summary>
        /// These instances live as long as the element, and LoadButtonsFor adds the same objects to
        /// Children on every call.
        /// </summary>
        private ButtonElement minimizeButton, restoreButton, closeButton;

        /// <summary>
        /// Each button gets its own cq value, click handler and localized tooltip here, so later
        /// calls only change sizes, styles and images.
        /// </summary>
        internal WindowButtonsElement(IRibbonItem item)
          : base(item)
        {
            this.minimizeButton = (ButtonElement)new WindowButtonsElement.WindowButton2(cq.b);
            this.minimizeButton.Click += new EventHandler(this.OnMinimizeClick);
            this.minimizeButton.ToolTipText = Strings.WindowButtons.MinimizeWindow;
            this.restoreButton = (ButtonElement)new WindowButtonsElement.WindowButton2(cq.c);
            this.restoreButton.Click += new EventHandler(this.OnRestoreClick);
            this.restoreButton.ToolTipText = Strings.WindowButtons.RestoreWindow;
            this.closeButton = (ButtonElement)new WindowButtonsElement.WindowButton2(cq.d);
            this.closeButton.Click += new EventHandler(this.OnCloseClick);
            this.closeButton.ToolTipText = Strings.WindowButtons.Close;
        }

        /// <summary>
        /// The cached button images are released before the base class disposes the element.
        /// </summary>
        internal override void Dispose()
        {
            this.ClearImages();
            base.Dispose();
        }

        public override bool IsDraggable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Children is cleared first so repeated calls never duplicate buttons. The order is
        /// minimize, restore, close, and close is added whenever ControlBox is set. For example,
        /// ControlBox true, MinimizeBox false and MaximizeBox true gives restore then close.
        /// </summary>
        internal void LoadButtonsFor(Form form)
        {
            ((ArrayList)this.Children).Clear();
            if (!form.ControlBox)
                return;
            if (form.MinimizeBox)
                ((ArrayList)this.Children).Add((object)this.minimizeButton);
            if (form.MaximizeBox)
                ((ArrayList)this.Children).Add((object)this.restoreButton);
            ((ArrayList)this.Children).Add((object)this.closeButton);
        }

        internal void ClearChildren()
        {
            ((ArrayList)this.Children).Clear();
        }

        /// <summary>
        /// The glyph is chosen by reference identity, so any element other than the three buttons
        /// keeps StyleGlyph.None.
        /// </summary>
        protected override bool UpdateStyle(DynamicStyle style, Element element)
        {
            StyleGlyph glyph = StyleGlyph.None;
            if (object.ReferenceEquals((object)element, (object)this.closeButton))
                glyph = StyleGlyph.CloseButton;
            else if (object.ReferenceEquals((object)element, (object)this.minimizeButton))
                glyph = StyleGlyph.MinimizeButton;
            else if (object.ReferenceEquals((object)element, (object)this.restoreButton))
                glyph = StyleGlyph.RestoreButton;
            RibbonStyle ribbonStyle = ((XStyleSet)style.Owner).p_b;
            StyleColorSet colorSet = ribbonStyle.ColorSet;
            Color color;
            // Pressed is checked before hot, so a button that is both pressed and hot is drawn as
            // pressed. The close button has its own colour and brush in both states.
            if (element.IsPressed)
            {
                if (object.ReferenceEquals((object)element, (object)this.closeButton))
                {
                    color = colorSet[StyleColor.FormPressedCloseButton];
                    style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.FormPressedCloseButton);
                }
                else
                {
                    color = colorSet[StyleColor.FormPressedGlyph];
                    style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.FormPressedButton);
                }
            }
            else if (element.IsHot)
            {
                if (object.ReferenceEquals((object)element, (object)this.closeButton))
                {
                    // IsAllowedInForm switches between the Form and Mdi variants of the hover
                    // colour and brush.
                    color = colorSet[this.IsAllowedInForm ? StyleColor.FormHoverCloseButton : StyleColor.MdiHoverCloseButton];
                    style.BackBrushProvider = ribbonStyle.BrushSet.m_b(this.IsAllowedInForm ? StyleBrush.FormHoverCloseButton : StyleBrush.MdiHoverCloseButton);
                }
                else
                {
                    color = colorSet[this.IsAllowedInForm ? StyleColor.FormHoverGlyph : StyleColor.MdiHoverGlyph];
                    style.BackBrushProvider = ribbonStyle.BrushSet.m_b(this.IsAllowedInForm ? StyleBrush.FormHoverButton : StyleBrush.MdiHoverButton);
                }
            }
            else
            {
                // In the idle state no back brush is assigned, and only the glyph colour changes,
                // depending on root.p_ag.
                RibbonHost root = ((C1Ribbon)this.RibbonItem).RibbonRoot;
                color = colorSet[root.p_ag ? StyleColor.FormActiveItemGlyph : StyleColor.FormItemGlyph];
            }
            // When the glyph set yields no coloured image, the button renders its own icon with
            // the same glyph, colour and direction.
            style.BackImage = ribbonStyle.GlyphSet.GetColored(glyph, color, style.RightToLeft);
            if (style.BackImage == null)
            {
                WindowButtonsElement.WindowButton2 button = element as WindowButtonsElement.WindowButton2;
                if (button != null)
                {
                    button.UpdateIcon(glyph, ribbonStyle, color);
                    Image image = button.GetImage();
                    if (image != null)
                        style.BackImage = image;
                }
            }
            // The method returns true on every path, including when no image could be produced.
            return true;
        }

        private void ClearImages()
        {
            this.minimizeButton.Image = (Image)null;
            this.restoreButton.Image = (Image)null;
            this.closeButton.Image = (Image)null;
        }

        /// <summary>
        /// Images are cleared first so the next UpdateStyle builds them against the new style set.
        /// All three buttons share one size, MdiChildButtonWidth by SmallItemHeight, converted from
        /// logical to device units.
        /// </summary>
        internal override void ApplyStyle2(XStyleSet styleSet)
        {
            this.ClearImages();
            RibbonStyle ribbonStyle = styleSet.p_b;
            this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.TabAreaHeight]);
            this.Style = styleSet[XRibbonStyles.ChildButtonArea];
            Size buttonSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(new Size(ribbonStyle.ConstSet[StyleConst.MdiChildButtonWidth], ribbonStyle.ConstSet[StyleConst.SmallItemHeight]));
            this.minimizeButton.Size = buttonSize;
            this.minimizeButton.Style = styleSet[XFormAreaStyles.WindowButton];
            this.restoreButton.Size = buttonSize;
            this.restoreButton.Style = styleSet[XFormAreaStyles.WindowButton];
            this.closeButton.Size = buttonSize;
            this.closeButton.Style = styleSet[XFormAreaStyles.WindowButton];
        }

        private void OnMinimizeClick(object sender, EventArgs e)
        {
            // When the ribbon has no host form the click does nothing.
            IRibbonHostForm host = ((C1Ribbon)this.RibbonItem.RibbonControl).HostForm;
            if (host == null)
                return;
            host.dixx();
        }

        private void OnRestoreClick(object sender, EventArgs e)
        {
            IRibbonHostForm host = ((C1Ribbon)this.RibbonItem.RibbonControl).HostForm;
            if (host == null)
                return;
            host.oisx();
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            IRibbonHostForm host = ((C1Ribbon)this.RibbonItem.RibbonControl).HostForm;
            if (host == null)
                return;
            host.mnaz();
        }

        /// <summary>
        /// A button that tracks its own left-button capture, so a click fires only when press and
        /// release both happen under that capture.
        /// </summary>
        private class WindowButton2 : ButtonElement
        {
            private cq kind;
            /// <summary>
            /// Set by a left press while hot and enabled, and cleared by a left release or a lost
            /// capture.
            /// </summary>
            private bool isCapturing;
            private C1PathIcon icon;
            private PathIconRenderer renderer;
            private StyleGlyph glyph;

            internal WindowButton2(cq kind)
              : base((Style)null, (object[])null)
            {
                this.kind = kind;
            }

            public override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (!this.isCapturing)
                    return;
                // While capturing, IsHot and IsPressed both follow RibbonUtil.m_l, so moving off
                // and back on toggles the pressed look.
                this.IsHot = this.IsPressed = RibbonUtil.m_l((Element)this);
            }

            public override void OnMouseDown(MouseEventArgs e)
            {
                // Presses on a disabled or non-hot button are ignored entirely. Other mouse
                // buttons still reach the base handler but never start capture.
                if (!this.IsEnabled || !this.IsHot)
                    return;
                if (e.Button == MouseButtons.Left)
                    this.isCapturing = true;
                base.OnMouseDown(e);
            }

            public override void OnMouseUp(MouseEventArgs e)
            {
                // A click needs all five conditions, so a release after capture was lost or after
                // m_l turned false does not fire.
                if (this.IsEnabled && this.IsPressed && (e.Button == MouseButtons.Left && this.isCapturing) && RibbonUtil.m_l((Element)this))
                    this.OnClick();
                if (e.Button != MouseButtons.Left)
                    return;
                this.isCapturing = false;
            }

            public override void OnMouseLostCapture(MouseEventArgs e)
            {
                this.isCapturing = false;
            }

            /// <summary>
            /// The icon and renderer are rebuilt only when the glyph differs from the cached one,
            /// and the previous renderer is disposed. The renderer is created at 96 DPI, and its
            /// colour, device DPI and direction are refreshed on every call.
            /// </summary>
            public void UpdateIcon(StyleGlyph glyph, RibbonStyle style, Color color)
            {
                if (this.glyph != glyph)
                {
                    this.glyph = glyph;
                    this.icon = style.GlyphSet.CreateIcon(glyph);
                    if (this.renderer != null)
                        this.renderer.Dispose();
                    this.renderer = new PathIconRenderer(this.icon, 96);
                }
                this.renderer.Color = color;
                this.renderer.DeviceDpi = this.HostView.DeviceDpi;
                this.renderer.RightToLeft = this.RightToLeft;
            }

            public Image GetImage()
            {
                // Returns null until UpdateIcon has created a renderer.
                if (this.renderer != null)
                    return this.renderer.GetImage();
                return (Image)null;
            }
        }
    }
}
