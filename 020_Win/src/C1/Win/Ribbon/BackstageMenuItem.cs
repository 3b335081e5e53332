/*
 * A focusable backstage menu entry built around a check button, created by CreateButton and kept
 * in ButtonOffsetX. Inside the button, a dock panel holds a tab-border strip and the image panel
 * ButtonOffsetY on the left, a submenu arrow cell on the right, and the label filling the rest.
 * The button's checked state, read and written through ImageCell, marks the entry as selected.
 * Becoming checked raises ItemSelected. Activation either toggles that state or selects the
 * BackstageViewTab behind the item. A ControlPanelHost can carry a WinForms control, which the
 * DropDownItem members report on and focus. Text changes in stacked layout set p_k; the next
 * Layout or Render clears it and hands the text to RibbonTextHelper.m_u.
 */
using System;
using C1.Framework;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Ribbon
{
    // button of backstageelement.
    // element to show the body of backstageview or 
    // element to switch the backstageview body element by clicking,
    internal class BackstageMenuItem : C1.Win.Ribbon.XRibbonElement, IMnemonicElement, RibbonItemInfo, DropDownItem
    {
        /// <summary>
        /// Holds the control exposed as CloseButton; Dispose disposes it and sets the field to
        /// null.
        /// </summary>
        private ControlPanelHost controlHost;
        private RowPanel labelCell;
        private RowPanel arrowCell;
        private DockPanel dockPanel;
        private Element tabBorder;
        private RowPanel tabBorderPanel;
        private IconElementWithStates iconElement;
        private RibbonTextElement textElement;
        /// <summary>
        /// Second line of label text; emptied whenever Text changes or ApplyPendingText restores
        /// one-line text.
        /// </summary>
        private TextElement secondLineText;
        private C1.Win.Ribbon.TextImageRelation textImageRelation;
        private bool isStacked;
        private ButtonElement buttonElement;
        private RowPanel imagePanel;
        /// <summary>
        /// The full caption, kept apart from textElement so that Layout and Render can pass it to
        /// RibbonTextHelper.m_u when p_k is set.
        /// </summary>
        private string text = string.Empty;
        private string nameText = string.Empty;

        internal BackstageMenuItem(C1.Win.Ribbon.IRibbonItem ribbonItem)
            : base(ribbonItem)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            base.Focusable = true;
            this.controlHost = new ControlPanelHost();
            this.ButtonOffsetX = this.CreateButton();
            this.iconElement = new IconElementWithStates(base.RibbonItem);
            this.iconElement.Visible = true;
            this.textElement = new RibbonTextElement(null);
            this.secondLineText = new TextElement();
            this.secondLineText.Visible = false;
            this.tabBorder = new Element();
            base.Children.Add(this.ButtonOffsetX);
            // The dock panel is nested inside the check button. The border panel and ButtonOffsetY
            // then dock left in that order, the arrow cell docks right, and the label cell fills
            // whatever space remains.
            this.dockPanel = new DockPanel();
            this.ButtonOffsetY = new RowPanel();
            this.labelCell = new RowPanel();
            this.arrowCell = new RowPanel();
            this.tabBorderPanel = new RowPanel();
            this.tabBorderPanel.Children.Add(this.tabBorder);
            this.ButtonOffsetX.Children.Add(this.dockPanel);
            this.dockPanel.AddChild(this.tabBorderPanel, DockStyle.Left);
            this.dockPanel.AddChild(this.ButtonOffsetY, DockStyle.Left);
            this.dockPanel.AddChild(this.arrowCell, DockStyle.Right);
            this.dockPanel.AddChild(this.labelCell, DockStyle.Fill);
            this.ButtonOffsetY.Children.Add(this.iconElement);
            this.labelCell.Children.Add(this.textElement);
            // This assigns the base class member: this class's own MainButton property has only a
            // getter.
            base.MainButton = true;
            // Copies the current pressed state onto the image panel; UpdatePressedState repeats
            // this later.
            this.ButtonOffsetY.IsPressed = base.IsPressed;
        }

        internal override void Dispose()
        {
            if (this.controlHost != null)
            {
                this.controlHost.Dispose();
                this.controlHost = null;
            }
            base.Dispose();
        }

        public override bool SupportsImageProperty()
        {
            return true;
        }

        internal override bool IsCustomDrawn()
        {
            return true;
        }

        /// <summary>
        /// A mnemonic clicks the main button and always reports the mnemonic as handled.
        /// </summary>
        bool IMnemonicElement.HandleMnemonic()
        {
            this.ButtonOffsetX.PerformClick();
            return true;
        }

        string RibbonItemInfo.guhr()
        {
            return this.GetToolTipText();
        }

        System.Drawing.Point RibbonItemInfo.m_az(System.Drawing.Size size, Rectangle bounds)
        {
            return this.GetAnchorPoint(size, bounds);
        }

        /// <summary>
        /// Activation through the item info clicks the main button and returns null, so no dropdown
        /// result is produced.
        /// </summary>
        DropDownResult RibbonItemInfo.m_ba()
        {
            this.ButtonOffsetX.PerformClick();
            return null;
        }

        /// <summary>
        /// Stores the name text that GetNameText returns.
        /// </summary>
        internal string ContentElement
        {
            get
            {
                return this.nameText;
            }
            set
            {
                this.nameText = value;
            }
        }

        internal override string GetNameText()
        {
            return this.ContentElement;
        }

        internal override string GetCaptionText()
        {
            return this.Text;
        }

        /// <summary>
        /// The getter reports the checked state. The setter changes Selected only on a
        /// BackstageViewTab, so for any other ribbon item an assignment does nothing here.
        /// </summary>
        bool DropDownItem.p_l
        {
            get
            {
                return this.ImageCell;
            }
            set
            {
                C1.Win.Ribbon.BackstageViewTab backstageViewTab = base.RibbonItem as C1.Win.Ribbon.BackstageViewTab;
                if (backstageViewTab != null)
                {
                    backstageViewTab.Selected = value;
                }
            }
        }

        /// <summary>
        /// True whenever a control is hosted.
        /// </summary>
        bool DropDownItem.p_m
        {
            get
            {
                return this.CloseButton != null;
            }
        }

        /// <summary>
        /// True only when a hosted control exists and contains the focus.
        /// </summary>
        bool DropDownItem.p_n
        {
            get
            {
                return this.CloseButton != null && this.CloseButton.ContainsFocus;
            }
        }

        /// <summary>
        /// Does nothing when no control is hosted.
        /// </summary>
        void DropDownItem.m_k()
        {
            this.CloseButton?.Focus();
        }

        public event EventHandler ItemSelected;

        private void OnItemSelected()
        {
            this.ItemSelected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// True only for a BackstageViewTab that is already disposed. The cast to object makes the
        /// null test a plain reference comparison that no overloaded operator can change.
        /// </summary>
        internal bool TextImageRelation2
        {
            get
            {
                C1.Win.Ribbon.BackstageViewTab backstageViewTab = base.RibbonItem as C1.Win.Ribbon.BackstageViewTab;
                return (object)backstageViewTab != null && backstageViewTab.IsDisposed;
            }
        }
        /// <summary>
        /// Exposes the control host itself as a ControlHostElement.
        /// </summary>
        internal ControlHostElement ItemKey
        {
            get
            {
                return this.controlHost;
            }
        }
        internal Control CloseButton
        {
            set
            {
                this.controlHost.Control = value;
            }
            get
            {
                return this.controlHost.Control;
            }
        }
        /// <summary>
        /// A direct cast, which throws InvalidCastException if ButtonOffsetX holds a button that is
        /// not a CheckButtonElement; CreateButton supplies a RibbonCheckButton.
        /// </summary>
        internal CheckButtonElement MainButton
        {
            get
            {
                return (CheckButtonElement)this.ButtonOffsetX;
            }
        }
        /// <summary>
        /// Assigning the current value does nothing. ItemSelected fires only on a change to
        /// checked, never on unchecking. The getter counts only CheckState.Checked, so an
        /// indeterminate state reads as false.
        /// </summary>
        internal bool ImageCell
        {
            set
            {
                if (this.MainButton.Checked != value)
                {
                    this.MainButton.Checked = value;
                    if (value)
                    {
                        this.OnItemSelected();
                    }
                }
            }
            get
            {
                return this.MainButton.CheckState == CheckState.Checked;
            }
        }
        internal ButtonElement ButtonOffsetX
        {
            get
            {
                return this.buttonElement;
            }
            private set
            {
                this.buttonElement = value;
            }
        }
        internal RowPanel ButtonOffsetY
        {
            get
            {
                return this.imagePanel;
            }
            private set
            {
                this.imagePanel = value;
            }
        }
        /// <summary>
        /// An unchanged value returns early. Otherwise the label gets the whole text, the second
        /// line is emptied, p_k is set if the layout is stacked, and the item refreshes when
        /// visible.
        /// </summary>
        internal string Text
        {
            set
            {
                if (this.text != value)
                {
                    this.text = value;
                    this.textElement.Text = value;
                    this.secondLineText.Text = string.Empty;
                    this.MarkTextChanged();
                    this.RefreshIfVisible();
                }
            }
            get
            {
                return this.text;
            }
        }
        /// <summary>
        /// True when the icon holds a non-default image; UpdateIconVisibility depends on it.
        /// </summary>
        internal bool ShortcutText
        {
            get
            {
                return !this.iconElement.IsDefaultImage;
            }
        }
        internal override C1.Win.Ribbon.TextImageRelation TextImageRelation
        {
            set
            {
                if (this.textImageRelation != value)
                {
                    this.textImageRelation = value;
                }
            }
            get
            {
                return this.textImageRelation;
            }
        }
        /// <summary>
        /// Only a switch from stacked to not stacked has any effect: pending text is applied, the
        /// button turns horizontal and the flag clears. Assigning true leaves the item unchanged.
        /// </summary>
        internal override bool IsStackedLayout
        {
            get
            {
                return this.isStacked;
            }
            set
            {
                if (this.IsStackedLayout != value && !value)
                {
                    this.ApplyPendingText();
                    this.ButtonOffsetX.Orientation = Orientation.Horizontal;
                    this.isStacked = false;
                }
            }
        }
        /// <summary>
        /// Pressing only makes the button hot, without raising events, and leaves IsPressed
        /// untouched. Releasing clears both pressed and hot.
        /// </summary>
        internal void SetPressedState(bool pressed)
        {
            if (pressed)
            {
                XRibbonElement.SetHotWithoutEvents(this.ButtonOffsetX, true);
                return;
            }
            this.ButtonOffsetX.IsPressed = false;
            XRibbonElement.SetHotWithoutEvents(this.ButtonOffsetX, false);
        }
        internal void MarkTextChanged()
        {
            if (this.IsStackedLayout)
            {
                this.p_k = true;
            }
        }
        /// <summary>
        /// If p_k is still set, it is cleared and both text elements keep their current content.
        /// Otherwise the label gets the full text on one line and the second line is emptied.
        /// </summary>
        internal void ApplyPendingText()
        {
            if (this.p_k)
            {
                this.p_k = false;
                return;
            }
            this.textElement.Text = this.text;
            this.secondLineText.Text = string.Empty;
        }
        protected void UpdateHotState2()
        {
            this.ButtonOffsetY.IsHot = base.IsHot;
        }
        internal void RefreshPressed()
        {
            this.UpdatePressedState();
        }
        protected void UpdatePressedState()
        {
            this.ButtonOffsetY.IsPressed = base.IsPressed;
        }
        internal override Image GetImage2()
        {
            return this.iconElement.RenderContentToImage();
        }
        /// <summary>
        /// A custom image, a combo box or the application menu makes the icon visible. Inside a
        /// menu or split without a custom image it is hidden regardless. For example, a default
        /// image in the application menu shows unless IsInMenuOrSplit is also true.
        /// </summary>
        private void UpdateIconVisibility()
        {
            this.iconElement.Visible = (this.ShortcutText || this.IsInComboBox || this.IsInApplicationMenu);
            if (this.IsInMenuOrSplit && !this.ShortcutText)
            {
                this.iconElement.Visible = false;
            }
        }
        internal override void OnSizingChanged()
        {
            int size = base.RibbonItem.LogicalToDeviceUnits(16);
            this.iconElement.ResizeIcon(new System.Drawing.Size(size, size));
            this.UpdateIconVisibility();
        }
        internal virtual void UpdateLargeImageSize()
        {
            int size = base.RibbonItem.LogicalToDeviceUnits(32);
            this.iconElement.ResizeIcon(new System.Drawing.Size(size, size));
            this.UpdateIconVisibility();
        }
        /// <summary>
        /// For MenuItem, hot wins over checked; when neither applies, the brush is left as it was
        /// but true is still returned. MenuToggleImageCell is claimed without any change. TabBorder
        /// tests checked before hot. Unknown names return false.
        /// </summary>
        protected override bool UpdateStyle(global::C1.Framework.DynamicStyle style, global::C1.Framework.Element element)
        {
            RibbonStyle ribbonStyle = ((XStyleSet)style.Owner).p_b;
            StyleColorSet colorSet = ribbonStyle.ColorSet;
            switch (style.Name)
            {
                case "MenuButtonImage":
                // Both image styles use the app-menu text color inside the backstage and the
                // dropdown text color elsewhere.
                case "MenuButtonImageFlip":
                    {
                        if (this.IsInBackstage)
                        {
                            style.ForeColor = colorSet[StyleColor.AppMenuItemText];
                        }
                        else
                        {
                            style.ForeColor = colorSet[StyleColor.DropDownText];
                        }
                        return true;
                    }
                case "MenuItem":
                    {
                        if (base.IsHot)
                        {
                            style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.AppMenuHotItem);
                        }
                        else if (this.ImageCell)
                        {
                            style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.AppMenuPressedItem);
                        }
                        return true;
                    }
                case "MenuToggleImageCell":
                    {
                        return true;
                    }
                case "TabBorder":
                    {
                        if (this.ImageCell)
                        {
                            style.BackBrushProvider = colorSet.CreateProvider(StyleColor.TabCaptionBorder);
                        }
                        else if (base.IsHot)
                        {
                            style.BackBrushProvider = colorSet.CreateProvider(StyleColor.TabCaptionHotBorder);
                        }
                        return true;
                    }
                case "LabelText":
                    {
                        style.ForeColor = colorSet[base.IsEnabled ? StyleColor.DropDownText : StyleColor.DropDownTextDisabled];
                        return true;
                    }
            }
            return false;
        }
        /// <summary>
        /// The icon starts with a transparent fore color, replaced only by a palette color with
        /// non-zero alpha. An icon set is installed for the Normal state, and visibility
        /// re-checked, only when GetIconSet returns one. Scaling follows p_p.
        /// </summary>
        internal virtual void UpdateImages(RibbonStyle ribbonStyle, StyleImagePalette palette = StyleImagePalette.RibbonItem)
        {
            System.Drawing.Color color = System.Drawing.Color.Transparent;
            this.iconElement.Style.ForeColor = color;
            if (ribbonStyle != null)
            {
                color = ribbonStyle.m_b(palette);
            }
            if (color.A != 0)
            {
                this.iconElement.Style.ForeColor = color;
            }
            this.iconElement.ShowAsMonochrome = ShowAsMonochrome.Auto;
            C1.Framework.IconSet iconSet = this.GetIconSet();
            if (iconSet != null)
            {
                this.iconElement.SetIconSet(IconVisualState.Normal, iconSet);
                this.UpdateIconVisibility();
            }
            this.iconElement.AllowImageScaling = this.p_p;
        }
        /// <summary>
        /// Clears the pressed state first, takes images from the DropDown palette, and forces the
        /// icon's Enabled and Focusable flags on. The image cell and the icon are both sized to 32
        /// logical pixels plus their style's inflation, with p_o choosing between the plain and the
        /// flipped image style.
        /// </summary>
        internal override void ApplyStyle2(XStyleSet styleSet)
        {
            RibbonStyle style = styleSet.p_b;
            this.ButtonOffsetX.IsPressed = false;
            base.Style = styleSet[XCommonStyles.SpreadContents];
            this.UpdateImages(style, StyleImagePalette.DropDown);
            this.iconElement.SetFlags(ElementFlags.Enabled, true, false);
            this.iconElement.SetFlags(ElementFlags.Focusable, true, false);
            this.ButtonOffsetX.Style = styleSet[XMenuStyles.MenuItem];
            this.dockPanel.Style = styleSet[XCommonStyles.SpreadContents];
            this.ButtonOffsetY.Style = styleSet[XMenuStyles.MenuToggleImageCell];
            int size = base.RibbonItem.LogicalToDeviceUnits(32);
            this.ButtonOffsetY.Size = this.ButtonOffsetY.Style.Inflate(size, size);
            this.iconElement.Style = styleSet[this.p_o ? XMenuStyles.MenuButtonImage : XMenuStyles.MenuButtonImageFlip];
            this.iconElement.Size = this.iconElement.Style.Inflate(size, size);
            this.labelCell.Style = styleSet[XMenuStyles.MenuLabelCell];
            this.textElement.Style = styleSet[XMenuStyles.LabelText];
            // The label height is styleSet.o grown by the label style.
            this.textElement.Height = this.textElement.Style.InflateHeight(styleSet.o);
            this.arrowCell.Style = styleSet[XMenuStyles.SubmenuArrowCell];
            // The arrow cell is the SubmenuArrow glyph size plus the cell style's inflation.
            this.arrowCell.Size = this.arrowCell.Style.Inflate(style.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));
            // With the BackstageElementBorder flag, the border strip is TabLineHeight wide and as
            // tall as the icon; without it, the whole border panel is hidden.
            if (style.FlagSet[StyleFlag.BackstageElementBorder])
            {
                this.tabBorderPanel.Style = styleSet[XBackStageViewStyles.TabBorderPanel];
                this.tabBorder.Style = styleSet[XBackStageViewStyles.TabBorder];
                this.tabBorder.Width = style.ConstSet[StyleConst.TabLineHeight];
                this.tabBorder.Height = this.iconElement.Size.Height;
            }
            else
            {
                this.tabBorderPanel.Visible = false;
            }
            // Finishes by resizing the icon to 32 logical pixels and updating its visibility.
            this.UpdateLargeImageSize();
        }
        /// <summary>
        /// Whichever of Layout and Render runs first with p_k set passes the text to
        /// RibbonTextHelper.m_u and clears the flag, so this happens once per change and before the
        /// base pass.
        /// </summary>
        public override void Layout(Graphics graphics)
        {
            if (this.p_k)
            {
                this.p_k = false;
                RibbonTextHelper.m_u(graphics, this.text, this.textElement, this.secondLineText);
            }
            base.Layout(graphics);
        }
        public override void Render(Graphics graphics, Rectangle clipRect)
        {
            if (this.p_k)
            {
                this.p_k = false;
                RibbonTextHelper.m_u(graphics, this.text, this.textElement, this.secondLineText);
            }
            base.Render(graphics, clipRect);
        }
        /// <summary>
        /// Returns an empty rectangle while the label is hidden, otherwise the label's bounds in
        /// the given view.
        /// </summary>
        public override Rectangle GetTextRect(XView view)
        {
            if (!this.textElement.Visible)
            {
                return Rectangle.Empty;
            }
            return view.GetBounds(this.textElement);
        }
        /// <summary>
        /// Items that are not a BackstageViewTab toggle their checked state. A tab is only ever
        /// selected here, never deselected, and an already selected tab is left alone.
        /// </summary>
        internal override void OnActivate()
        {
            C1.Win.Ribbon.BackstageViewTab backstageViewTab = base.RibbonItem as C1.Win.Ribbon.BackstageViewTab;
            if (backstageViewTab == null)
            {
                this.ImageCell = !this.ImageCell;
                return;
            }
            if (!backstageViewTab.Selected)
            {
                backstageViewTab.Selected = true;
            }
        }
        /// <summary>
        /// Copies the hot state to the image panel before the base handling runs.
        /// </summary>
        internal override void UpdateHotState()
        {
            this.UpdateHotState2();
            base.UpdateHotState();
        }
        internal void InvalidateVisual()
        {
            base.Invalidate();
        }
        /// <summary>
        /// A direct cast, so it throws InvalidCastException for any other ribbon item type.
        /// </summary>
        internal C1.Win.Ribbon.BackstageViewTab ShortcutKeys
        {
            get
            {
                return (C1.Win.Ribbon.BackstageViewTab)this.RibbonItem;
            }
        }
        private ButtonElement CreateButton()
        {
            return new RibbonCheckButton();
        }
    }
}
