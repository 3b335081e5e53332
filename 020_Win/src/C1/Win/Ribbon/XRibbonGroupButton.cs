/*
 * Presents an XRibbonGroup as one drop-down button that shows an icon, the group caption over two
 * lines and a down arrow, and that holds the group itself in its drop-down container. Initialize
 * builds the element tree. AttachGroup then binds the group and marks layout dirty, so the next
 * Layout or Render splits the caption between the two text elements. ApplyStyle sizes the button
 * and icon from DPI-scaled style constants. UpdateStyle then colours the parts by state, with
 * pressed taking precedence over hot, and hot over normal. Most members read _group, so
 * AttachGroup must run before them.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using C1.Framework;
using C1.Win;
using C1.Win.Command;
using System.ComponentModel.Design;
using System.Windows.Forms;
using C1.Win.Ribbon.Localization;
using C1.Win.Accessibility;
using static C1.Win.Accessibility.BaseWinForms.UiaContainerControl;
using C1.Win.Accessibility.Data;

namespace C1.Win.Ribbon
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class XRibbonGroupButton : XRibbonDropDownBase, Accessibility.Items.IUiaButton, Accessibility.Items.BaseInterfaces.IUiaInvokeProvider, ISupportUiaContainer
    {
        // actual group content
        private ColumnPanel _iconCell;
        private IconElementWithStates _icon;
        private TextElement _text;
        /// <summary>
        /// Second caption line, placed in the bottom row beside the arrow.
        /// </summary>
        private protected TextElement _text2Element;
        private ImageElement _arrow;
        private protected RowPanel _bottomCell;

        // owner group
        private XRibbonGroup _group;

        internal XRibbonGroupButton(IRibbonItem owner)
            : base(owner)
        {
        }

        #region Layout

        #region Initialization

        /// <summary>
        /// Stacks the parts vertically: the icon cell, then the first caption line, then a bottom
        /// row holding the second line and the arrow.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            _icon = new IconElementWithStates(RibbonItem);
            _text = new TextElement();
            _arrow = new ImageElement();
            _text2Element = new TextElement();
            _bottomCell = new RowPanel();

            _iconCell = new ColumnPanel()
            {
                Children = { _icon },
            };
            this.ContentPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.ContentPanel.Children.Add(_iconCell);
            this.ContentPanel.Children.Add(_text);
            this.ContentPanel.Children.Add(_bottomCell);
            this.Children.Add(this.ContentPanel);

            _bottomCell.Children.Add(_text2Element);
            _bottomCell.Children.Add(_arrow);

        }

        #endregion

        /// <summary>
        /// Adds the group to the drop-down container as its content. It puts the whole caption in
        /// the first line and empties the second until the dirty layout is split.
        /// </summary>
        internal void AttachGroup(XRibbonGroup group)
        {
            _group = group;

            this.DropDownContainer.Children.Add(group);

            _text.Text = group.Text;
            _text2Element.Text = string.Empty;
            this.IsLayoutDirty = true; // layout dirty
            UpdateToolTip();
            // Visibility is copied from the group at attach time.
            Visible = group.Visible;
        }

        #endregion

        public override bool IsDraggable
        {
            get { return false; }
        }

        /// <summary>
        /// Returns an empty key tip while not visible; otherwise it uses the group's KeyTipSuffix,
        /// or one built from the group text when that suffix is empty.
        /// </summary>
        internal override string GetDescription()
        {
            string address = string.Empty;
            if (IsVisible)
            {
                address = _group.KeyTipSuffix;
                if (address.Length == 0)
                {
                    address = RibbonUtil.CreateKeyTip(_group.Text);
                }
            }
            return address;
        }

        /// <summary>
        /// Centres the popup horizontally on the button and overlaps its top with the button's
        /// bottom by a third of the popup height plus one pixel. For example, r=(100,50,60,80) and
        /// s=200x90 give left=(60-200)/2+100=30 and top=130-30-1=99.
        /// </summary>
        internal override Point GetDropDownLocation(Size s, Rectangle r)
        {
            int left = (r.Width - s.Width) / 2 + r.X;
            int top = r.Bottom - s.Height / 3 - 1;
            return new Point(left, top);
        }

        internal override string GetKeyName()
        {
            return _group.KeyTipSuffix;
        }

        internal override string GetGroupText()
        {
            return _group.Text;
        }

        #region IRibbonDraggableSource Members

        /// <summary>
        /// Drag collection is delegated to the attached group's elements.
        /// </summary>
        internal override void AddItems(List<RibbonItemInfo> collector)
        {
             _group.CollectElements(collector);
        }

        #endregion

        #region API

        public XRibbonGroup Group
        {
            get { return _group; }
        }

        #endregion

        /// <summary>
        /// The group's LauncherKeyTip is preferred; an empty one falls back to a tooltip generated
        /// from the group text.
        /// </summary>
        internal void UpdateToolTip()
        {
            string hint = _group.LauncherKeyTip;
            if (hint.Length == 0)
            {
                hint = RibbonTextHelper.CreateTooltip(_group.Text);
            }
            this.ToolTip = hint;
        }

        #region XRibbonDropDownBase overrides
        internal override XRibbonDropDownPane CreateDropDownPane()
        {
            return new GroupPopupPane(this);
        }

        internal override DropDownPopupBase CreateDropDownHost()
        {
            return new RibbonDropDownPopup(this);
        }

        public override Element GetDropDownSpot()
        {
            // so the arrow would be on the bottom cell
            return _arrow;
        }
        #endregion

        #region Rendering
        /// <summary>
        /// Clears the group's hot state along with the button's.
        /// </summary>
        internal override void ResetHot()
        {
            base.ResetHot();
            _group.IsHot = false;
        }

        internal override bool IsDropDownEnabled()
        {
            return true;
        }

        /// <summary>
        /// Layout and Render share the same dirty check, so the caption is split by whichever runs
        /// first with a Graphics. The flag is cleared first so the split happens once per change.
        /// </summary>
        public override void Layout(Graphics g)
        {
            if (this.IsLayoutDirty)
            {
                this.IsLayoutDirty = false;
                RibbonTextHelper.SplitText(g, _group.Text, _text, _text2Element);
            }
            base.Layout(g);
        }

        public override void Render(Graphics g, Rectangle r)
        {
            if (this.IsLayoutDirty)
            {
                this.IsLayoutDirty = false;
                RibbonTextHelper.SplitText(g, _group.Text, _text, _text2Element);
            }
            base.Render(g, r);
        }

        /// <summary>
        /// Returns true only for the style names it handles, so unknown names fall through to other
        /// handlers.
        /// </summary>
        protected override bool UpdateStyle(DynamicStyle ds, Element te)
        {
            RibbonStyle rs = ((XStyleSet)ds.Owner).RibbonStyle;
            StyleColorSet cs = rs.ColorSet;
            switch (ds.Name)
            {
                case "GroupButtonInner":
                    // The border is DPI-scaled from one logical unit on one edge, drawn in the
                    // group separator colour.
                    ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(0, 0, 1, 0);
                    ds.BorderBrush = cs.GetBrush(StyleColor.GroupSeparator);
                    // When disabled, the background brush is left untouched.
                    if (IsEnabled)
                    {
                        if (IsDroppedDown)
                            ds.BackBrushProvider = rs.BrushSet.Get(StyleBrush.GroupButtonPressed);
                        else if (this.IsHot)
                            ds.BackBrushProvider = rs.BrushSet.Get(StyleBrush.GroupButtonHot);
                        else
                            ds.BackBrushProvider = rs.BrushSet.Get(StyleBrush.GroupButton);
                    }
                    break;

                case "GroupButtonText":
                case "CenteredText":
                    if (IsEnabled)
                    {
                        if (IsDroppedDown)
                            ds.ForeColor = cs[StyleColor.PressedText];
                        else if (this.IsHot)
                            ds.ForeColor = cs[StyleColor.HotText];
                        else
                            ds.ForeColor = cs[StyleColor.Text];
                    }
                    else
                    {
                        ds.ForeColor = cs[StyleColor.DisabledText];
                    }
                    break;

                case "DropDownArrow":
                    // Pressed overrides every other state, so a dropped-down arrow uses
                    // PressedGlyph even when disabled. A disabled, closed button gets
                    // DisabledGlyph, and an enabled, closed one gets HotGlyph or NormalGlyph.
                    ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, cs[this.IsDroppedDown ? StyleColor.PressedGlyph : this.IsEnabled ? this.IsHot ? StyleColor.HotGlyph : StyleColor.NormalGlyph : StyleColor.DisabledGlyph], false);
                    break;

                default:
                    return false;
            }
            return true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// True when the icon holds something other than its default image.
        /// </summary>
        protected bool HasImage
        {
            get
            {
                return !_icon.IsDefaultImage;
            }
        }
        #endregion
        #region Style
        /// <summary>
        /// The button height is the scaled content-area height minus the vertical padding of both
        /// the tab content area and the tab pages area. For example, 92-4-2 gives 86.
        /// </summary>
        internal override void ApplyStyle(XStyleSet xs)
        {
            RibbonStyle rs = xs.RibbonStyle;

            int height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.ContentAreaHeight]);
            height -= xs[XRibbonStyles.TabContentArea].Padding.Height;
            height -= xs[XRibbonStyles.TabPagesArea].Padding.Height;

            this.Height = height;

            this.Style = xs[XGroupStyles.GroupButtonOuter];

            ContentPanel.Height = -1;
            ContentPanel.Style = xs[XGroupStyles.GroupButtonInner];

            if (!ContentPanel.Style.Corners.IsEmpty)
                HasRoundCorners = true;

            // Glyph size defaults to 16 logical units. A large normal-state image raises it to 32
            // and drops the fixed box and its style, so the icon cell sizes to the image.
            int s = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16); // small glyph size
            _iconCell.Width = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.GroupButtonBoxSize]);
            _iconCell.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.GroupButtonBoxSize]);
            _iconCell.Style = xs[XGroupStyles.GroupImageBox];
            if(_icon.HasLargeImage(IconVisualState.Normal))
            {
                s = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32); // large glyph size
                _iconCell.Width = -1;
                _iconCell.Height = -1;
                _iconCell.Style = null;
            }
            _icon.Style = xs[XGroupStyles.GroupImage];
            // In the quick access toolbar the icon is forced monochrome; elsewhere monochrome is
            // turned off and the icon is tinted.
            if (IsHostedInQAT)
            {
                _icon.ShowAsMonochrome = ShowAsMonochrome.ForceOn;
            }
            else
            {
                // The fore colour is reset to Transparent first, so a palette colour with zero
                // alpha leaves no tint from an earlier style pass.
                Color fgColor = Color.Transparent;
                _icon.Style.ForeColor = fgColor;
                if (rs != null)
                    fgColor = rs.GetImageColor(StyleImagePalette.DropDown);

                if (fgColor.A != 0)
                    _icon.Style.ForeColor = fgColor;

                _icon.ShowAsMonochrome = ShowAsMonochrome.ForceOff;
            }
            // The group icon set feeds only the normal visual state, and the icon is hidden when
            // that still leaves the default image.
            IconSet qatIconSet = _group.GroupIconSet;
            if (qatIconSet != null)
            {
                // set the normal state
                _icon.SetIconSet(IconVisualState.Normal, qatIconSet);

                _icon.Visible = HasImage;
            }
            _icon.AllowImageScaling = ImageScalingAllowed;
            _icon.ResizeIcon(new Size(s, s));

            // Both caption lines are sized from the largest auto-fit glyph height, and the arrow
            // uses that same height, so the bottom row lines up.
            _text.Style = xs[XGroupStyles.GroupButtonText];
            _text.Height = _text.Style.InflateHeight(xs.LargestAutoFitGlyphHeight);

            _text2Element.Style = xs[XCommonStyles.CenteredText];
            _text2Element.Height = _text2Element.Style.InflateHeight(xs.LargestAutoFitGlyphHeight);

            _arrow.Image = null;
            _arrow.Style = xs[XCommonStyles.DropDownArrow];
            // The arrow width is the small down-arrow glyph width inflated by the arrow style.
            _arrow.Width = _arrow.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
            _arrow.Height = xs.LargestAutoFitGlyphHeight;
            _bottomCell.Style = xs[XElementStyles.Text2ArrowCell];
        }
        #endregion

        #region IUiaProvider Members
        /// <summary>
        /// Yields nothing while closed. When dropped down, it yields a single pane that wraps the
        /// popup's host view and its element.
        /// </summary>
        IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
        {
            List<UiaItem> result = new List<UiaItem>();
            if (this.IsDroppedDown)
            {
                var host = (DropDownPopupBase.CalendarView)this.DropDownContainer.HostView;
                result.Add(new Accessibility.Items.UiaPane((ISupportUia)this.OwnerControl, (ISupportUiaContainer)host.Element, parent, (Control)this.OwnerControl, null, null, null, null, host, host));
            }
            return result;
        }

        #endregion

        #region IUiaButton Members

        string Accessibility.Items.IUiaButton.AcceleratorKey
        {
            get { return this.AcceleratorKeyText; }
        }

        #endregion

        #region UiaInvokeProvider

        /// <summary>
        /// A UI Automation invoke acts as a click.
        /// </summary>
        void Accessibility.Items.BaseInterfaces.IUiaInvokeProvider.Invoke()
        {
            this.PerformClick();
        }

        #endregion

        #region Uia Override properties
        /// <summary>
	    /// Gets the name.
	    /// </summary>
	    /// <value>The name.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string UiaName
        {
	        // The owner group's Name is used, or its Text when Name is null or empty.
	        get { return string.IsNullOrEmpty(
                    this.Group.OwnerGroup.Name) ?
                        this.Group.OwnerGroup.Text :
                        this.Group.OwnerGroup.Name;
            }
        }
        #endregion
    }
}
