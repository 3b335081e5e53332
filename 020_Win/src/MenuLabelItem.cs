/*
 * Shows the text, with an optional image, of a ribbon item in many hosts: menus, quick-access and
 * config toolbars, groups, list rows, the status bar and menu headers. Initialize adds an image
 * element and a LabelElement as children. ApplyStyle2 picks styles, heights and image palettes
 * from where the item sits. UpdateStyle supplies colors per style name, and for text styles it
 * raises the control's UpdatingItemStyle event so handlers can replace the color. During layout,
 * the label is shortened with an ellipsis to fit MaxWidth or TruncateWidth, and the full text then
 * goes into a generated tooltip. LabelElement keeps the full text apart from the text it draws.
 */
using System;
using System.Text;
using System.Linq;
using System.Drawing;
using C1.Framework;
using C1.Win.Ribbon;
using System.Windows.Forms;
using System.Security.Permissions;

using C1.Util.Win;
using C1.Win.Accessibility.Items.BaseInterfaces;

class MenuLabelItem
    : RibbonElementBase2, IMnemonicElement, IUiaScrollItemProvider
{
    /// <summary>
    /// Created in Initialize; every member that reads it needs Initialize to have run.
    /// </summary>
    LabelElement labelElement;

    internal MenuLabelItem(C1.Win.Ribbon.IRibbonItem a)
        : base(a)
    {
    }

    protected override void Initialize()
    {
        base.Initialize();

        labelElement = new LabelElement();

        // The image element is added before the label, so it comes first among the children.
        Children.Add(TextImageRelation2);
        Children.Add(labelElement);
    }

    #region ** IMnemonicElement

    /// <summary>
    /// Inside a list row, the mnemonic activates the row. Otherwise it is handed to the first later
    /// sibling that implements IMnemonicElement, whose result is returned. The result is false when
    /// there is no parent or no such sibling.
    /// </summary>
    bool IMnemonicElement.HandleMnemonic()
    {
        if (Parent != null)
        {
            var xgroup = Parent as ListItemContainer;
            if (xgroup != null)
            {
                xgroup.OnActivate();
                return true;
            }
            else
            {
                var siblings = Parent.Children;
                if (siblings != null)
                {
                    int index = siblings.IndexOf(this) + 1;

                    for (; index < siblings.Count; index++)
                    {
                        var s = siblings[index] as IMnemonicElement;
                        if (s != null)
                        {
                            return s.HandleMnemonic();
                        }
                    }
                }
            }
        }

        return false;
    }

    #endregion

    internal LabelElement Label
    {
        get
        {
            return labelElement;
        }
    }

    /// <summary>
    /// The setter refreshes only when the text really changes, while MinWidth and MaxWidth refresh
    /// on every assignment.
    /// </summary>
    internal string Text
    {
        get
        {
            return labelElement.Text;
        }

        set
        {
            if (labelElement.Text != value)
            {
                labelElement.Text = value;
                RefreshIfVisible();
            }
        }
    }

    internal int MinWidth
    {
        get
        {
            return labelElement.MinWidth;
        }

        set
        {
            labelElement.MinWidth = value;
            RefreshIfVisible();
        }
    }

    internal int MaxWidth
    {
        get
        {
            return labelElement.MaxWidth;
        }

        set
        {
            labelElement.MaxWidth = value;
            RefreshIfVisible();
        }
    }

    protected override bool UpdateStyle(DynamicStyle a, Element b)
    {
        // A single event object carries the enabled state. Each text case puts its default color
        // into it, raises UpdatingItemStyle and then copies back whatever color the handlers left.
        // The image cases set colors directly without raising the event.
        var evt = new UpdatingItemStyleEventArgs(RibbonItem as RibbonItem)
        {
            IsEnabled = IsEnabled,
        };

        var rst = ((XStyleSet)a.Owner).RibbonStyle;
        var cs = ((XStyleSet)a.Owner).RibbonStyle.ColorSet;

        switch (a.Name)
        {
            case "ButtonImage":
            case "ButtonImageFlip":
            case "InnerButtonImage":
            case "InnerButtonImageFlip":
                a.ForeColor = cs[StyleColor.Text];
                return true;
            case "MenuButtonImage":
            case "MenuButtonImageFlip":
                if (IsInBackstage)
                {
                    a.ForeColor = cs[StyleColor.AppMenuItemText];
                }
                else
                {
                    a.ForeColor = cs[StyleColor.DropDownText];
                }
                return true;
            case "QatButtonImage":
            case "QatButtonImageFlip":
                if (IsInTopToolBarOrBelow)
                {
                    a.ForeColor = cs[StyleColor.FormActiveTitleText];
                }
                else
                {
                    a.ForeColor = cs[IsInSpecialPanel
                        ? StyleColor.HostedItemAlternativeText
                        : StyleColor.FormItemText];
                }
                return true;
            case "OuterButtonImage":
            case "OuterButtonImageFlip":
                a.ForeColor = cs[StyleColor.StatusBarText];
                return true;
            case "HeaderPanel":
                {
                    // Backstage and non-backstage items take different panel brushes.
                    a.BackBrushProvider = rst.BrushSet.GetProvider(IsInBackstage
                        ? StyleBrush.AppMenu
                        : StyleBrush.BackstageMenu);

                    // A 1 px top separator is drawn only when this header is not its parent's
                    // first child and the panel color equals the drop-down background. In that
                    // case, a second header in a drop-down is divided from the items above it.
                    if (Parent != null
                        && Parent.Children.IndexOf(this) != 0
                        && cs[StyleColor.DropDownBackground] == a.BackBrushProvider.GetBrushColor())
                    {
                        a.Border = new Thickness(0, 1, 0, 0);
                        a.BorderBrush = cs.GetBrush(StyleColor.DropDownItemSeparator);
                    }
                    return true;
                }
            case "HeaderText":
                evt.ForeColor = cs[IsInBackstage ? StyleColor.AppMenuTitleText : StyleColor.BackstageMenuTitleText];
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(evt);
                a.ForeColor = evt.ForeColor;
                return true;
            case "NormalText":
                if (IsEnabled == false)
                {
                    evt.ForeColor = cs[StyleColor.DisabledText];
                }
                else
                {
                    evt.ForeColor = cs[StyleColor.Text];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(evt);
                a.ForeColor = evt.ForeColor;
                return true;
            case "ConfigText":
                if (IsEnabled == false)
                {
                    evt.ForeColor = cs[StyleColor.ToolBarDisabledText];
                }
                else
                {
                    evt.ForeColor = cs[StyleColor.ToolBarText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(evt);
                a.ForeColor = evt.ForeColor;
                return true;
            case "QatText":
                if (IsInTopToolBarOrBelow)
                {
                    evt.ForeColor = cs[IsEnabled
                        ? StyleColor.HostedItemActiveText
                        : StyleColor.HostedItemDisabledText];
                }
                else if (IsEnabled == false)
                {
                    evt.ForeColor = cs[StyleColor.FormItemDisabledText];
                }
                else
                {
                    evt.ForeColor = cs[StyleColor.FormItemText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(evt);
                a.ForeColor = evt.ForeColor;
                return true;
            case "OuterText":
                if (IsEnabled == false)
                {
                    evt.ForeColor = cs[StyleColor.StatusBarDisabledText];
                }
                else
                {
                    evt.ForeColor = cs[StyleColor.StatusBarText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(evt);
                a.ForeColor = evt.ForeColor;
                return true;
            // The hot color follows the parent row's state, so label text lights up only when the
            // containing row is hit-testable and hot. Parent is read without a null check, so
            // these styles need a parent.
            case "LabelText":
            case "BoldText":
            case "LabelBoldText":
                if (IsEnabled == false)
                {
                    evt.ForeColor = cs[StyleColor.DropDownDisabledText];
                }
                else if (Parent.HitTestable && Parent.IsHot)
                {
                    evt.ForeColor = cs[StyleColor.DropDownHotText];
                }
                else
                {
                    evt.ForeColor = cs[StyleColor.DropDownText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(evt);
                a.ForeColor = evt.ForeColor;
                return true;
        }

        return false;
    }

    /// <summary>
    /// Placements are tested in a fixed order and the first match returns, so an item inside a menu
    /// is never styled as a toolbar or group item. When nothing matches, only AutoWidth is changed.
    /// </summary>
    internal override void ApplyStyle2(XStyleSet dc)
    {
        var rst = dc.RibbonStyle;

        AutoWidth = true;

        // Hidden, uncollapsed items get zero width and no further styling.
        if (IsHiddenInBackstageLayout && !IsCollapsed)
        {
            Width = 0;
            return;
        }

        if (IsInsideMenu)
        {
            UpdateImages(rst, StyleImagePalette.RibbonItem);

            labelElement.Style = dc[XCommonStyles.NormalText];
            // Height comes from a logical style constant converted to device pixels through the
            // owning item's DPI support.
            Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
                rst.ConstSet[StyleConst.SmallItemHeight]);

            Style = dc[XComboEditStyles.ComboEdit];
            labelElement.Height = labelElement.Style.InflateHeight(dc.NormalTextHeight);

            TextImageRelation2.Style = dc[FlipImage
                ? XCommonStyles.RibbonItemFlipImage
                : XCommonStyles.RibbonItemImage];

            OnSizingChanged();

            return;
        }

        if (IsInTopOrBottomToolBar)
        {
            UpdateImages(rst, StyleImagePalette.FormItem);

            Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
                rst.ConstSet[StyleConst.QatItemHeight]);
            Style = dc[XComboEditStyles.ComboEdit];

            labelElement.Style = dc[XQatStyles.QatText];
            labelElement.Height = labelElement.Style.InflateHeight(dc.NormalTextHeight);

            TextImageRelation2.Style = dc[FlipImage
                ? XQatStyles.QatItemFlipImage
                : XQatStyles.QatItemImage];

            OnSizingChanged();

            return;
        }

        // Because the earlier return already handles the not-collapsed case, this branch is
        // reached only for a collapsed item hidden in backstage layout. It uses the shared
        // ItemHeight and medium icons, and it does not call OnSizingChanged.
        if (IsInGroup || IsInToolBar)
        {
            if (!IsInConfigToolBar && IsHiddenInBackstageLayout)
            {
                UpdateImages(rst, StyleImagePalette.RibbonItem);

                labelElement.Style = dc[XCommonStyles.NormalText];
                Height = dc.ItemHeight;
                Style = dc[XComboEditStyles.ComboEdit];

                labelElement.Height = labelElement.Style.InflateHeight(dc.NormalTextHeight);

                TextImageRelation2.Style = dc[FlipImage
                    ? XCommonStyles.RibbonItemFlipImage
                    : XCommonStyles.RibbonItemImage];

                ApplyMediumIconSize();

                return;
            }
        }

        // Config toolbars use the form palette and ConfigText, while other groups and toolbars use
        // the ribbon palette and NormalText.
        if (IsInGroup || IsInToolBar)
        {
            if (IsInConfigToolBar)
            {
                UpdateImages(rst, StyleImagePalette.FormItem);
                labelElement.Style = dc[XCommonStyles.ConfigText];
            }
            else
            {
                UpdateImages(rst, StyleImagePalette.RibbonItem);
                labelElement.Style = dc[XCommonStyles.NormalText];
            }

            Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
                rst.ConstSet[StyleConst.SmallItemHeight]);
            Style = dc[XComboEditStyles.ComboEdit];

            labelElement.Height = labelElement.Style.InflateHeight(dc.NormalTextHeight);

            TextImageRelation2.Style = dc[FlipImage
                ? XCommonStyles.RibbonItemFlipImage
                : XCommonStyles.RibbonItemImage];

            OnSizingChanged();

            return;
        }

        if (IsInListItem)
        {
            // get metrics from ribbonstyle
            UpdateImages(rst, StyleImagePalette.DropDown);

            // A parent row that is not hit-testable (for example, one holding a separator) turns
            // this label into a bold header with its image hidden. Otherwise it is a normal list
            // label with an image.
            if (Parent.HitTestable == false)
            {
                Style = dc[XAppMenuStyles.ListItemHeaderLabel];

                labelElement.Style = dc[XMenuStyles.LabelBoldText];
                labelElement.Height = labelElement.Style.InflateHeight(dc.BoldTextHeight);

                TextImageRelation2.Visible = false;
            }
            else
            {
                Style = dc[XAppMenuStyles.ListItemLabel];

                labelElement.Style = dc[XMenuStyles.LabelText];
                labelElement.Height = labelElement.Style.InflateHeight(dc.NormalTextHeight);

                TextImageRelation2.Style = dc[FlipImage
                    ? XMenuStyles.ListItemFlipImage
                    : XMenuStyles.ListItemImage];

                OnSizingChanged();
            }

            // Set for both header and normal labels, so the label never takes hits itself and
            // clicks go to the containing row.
            HitTestable = false;

            return;
        }


        if (HasStatusBarChild)
        {
            UpdateImages(rst, StyleImagePalette.StatusBar);

            Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
            rst.ConstSet[StyleConst.StatusBarHeight]);
            Style = dc[XStatusBarStyles.TextArea];

            labelElement.Style = dc[XCommonStyles.OuterText];
            labelElement.Height = labelElement.Style.InflateHeight(dc.NormalTextHeight);

            TextImageRelation2.Style = dc[FlipImage
                ? XCommonStyles.OuterItemFlipImage
                : XCommonStyles.OuterItemImage];

            OnSizingChanged();

            return;
        }

        // Header styling for combo boxes, menus, split buttons, the application menu and
        // backstage; images are not updated here.
        if (IsInComboBox || IsInMenuOrSplit || IsInApplicationMenu || IsInBackstage)
        {
            Style = dc[XMenuStyles.HeaderPanel];

            labelElement.Style = dc[XMenuStyles.HeaderText];
            labelElement.Height = labelElement.Style.InflateHeight(dc.HeaderTextHeight);

            return;
        }
    }

    public override Rectangle GetTextRect(XView view)
    {
        return view.GetBounds(labelElement);
    }

    protected override void LayoutChildren(Graphics g)
    {
        // ShortcutKeys is set further down whenever truncation produced the tooltip. Clearing that
        // tooltip first means a label that now fits ends up with no stale tooltip.
        if (ShortcutKeys)
        {
            ToolTip = string.Empty;
            ShortcutKeys = false;
        }

        // force clear string cache before computing size...
        labelElement.Text = labelElement.Text;

        // Truncation runs only when a width limit is set. A tooltip is generated only if
        // characters were actually cut and no tooltip was set already, so an existing tooltip is
        // kept.
        if (labelElement.MaxWidth > 0 || labelElement.TruncateWidth > 0)
        {
            labelElement.TruncateToFit(g);

            if (labelElement.DisplayText.Length != labelElement.Text.Length && ToolTip.Length == 0)
            {
                ToolTip = RibbonTextHelper.CreateTooltip(Text);
                ShortcutKeys = true;
            }
        }

        base.LayoutChildren(g);
    }

    protected override void OnStateChanged(ElementFlags a)
    {
        base.OnStateChanged(a);

        // notify UIA of hot state change
        if (IsHot != ((a & ElementFlags.Hot) == ElementFlags.Hot))
        {
            UpdateHotState();
        }
    }

    /// <summary>
    /// Also drops any truncation width, so the label can measure its full text again, and reports a
    /// change even when the base method found none.
    /// </summary>
    internal override bool RestoreTemporarilyHidden()
    {
        bool changed = base.RestoreTemporarilyHidden();

        if (labelElement.TruncateWidth > 0)
        {
            labelElement.TruncateWidth = 0;
            changed = true;
        }

        return changed;
    }

    protected override string AccName
    {
        get
        {
            return Text;
        }
    }

    void IUiaScrollItemProvider.ScrollIntoView()
    {
        // Needs a ScrollablePanel ancestor.
        GetParent<ScrollablePanel>().ScrollIntoView(this);
    }

    /// <summary>
    /// fullText holds the complete string, while base.Text is what is measured and drawn, which may
    /// be a shortened copy ending in an ellipsis. Assigning Text resets both to the same value.
    /// </summary>
    internal class LabelElement : TextElement
    {
        int minWidth;
        int maxWidth;
        int truncateWidth;
        string fullText = string.Empty;

        internal LabelElement()
        {
        }

        public string Text
        {
            get
            {
                return fullText;
            }

            set
            {
                // Null becomes empty, so fullText is never null for the length comparisons and
                // StringBuilder use in truncation.
                if (value == null)
                {
                    value = string.Empty;
                }

                fullText = value;

                base.Text = value;
            }
        }

        internal string DisplayText
        {
            get
            {
                return base.Text;
            }
        }

        internal int MinWidth
        {
            get
            {
                return minWidth;
            }

            set
            {
                minWidth = value;
                SetDirty();
            }
        }

        internal int MaxWidth
        {
            get
            {
                return maxWidth;
            }

            set
            {
                // The drawn text goes back to the full string so the next truncation starts from
                // the whole text.
                maxWidth = value;

                // force clear string cache before computing size...
                base.Text = fullText;

                SetDirty();
            }
        }

        internal int TruncateWidth
        {
            get
            {
                return truncateWidth;
            }

            // The displayed text is reset only when either the old or new value could have been
            // the binding limit. For example, with maxWidth 100 and minWidth 0, a change from 150
            // to 200 resets nothing, because MaxWidth stays the limit and its truncated text is
            // kept.
            set
            {
                if (truncateWidth != value)
                {
                    var oq = truncateWidth;
                    truncateWidth = value;

                    // force clear string cache before computing size...
                    if (maxWidth == 0
                        || value < maxWidth
                        || value < minWidth
                        || oq < maxWidth
                        || oq < minWidth)
                    {
                        base.Text = fullText;
                        SetDirty();
                    }
                }
            }
        }

        /// <summary>
        /// minWidth is capped by a smaller positive truncateWidth. A min of 80 with a truncate of
        /// 50 gives 50, and a truncate of 0 leaves 80.
        /// </summary>
        internal int GetMinimumWidth()
        {
            int sw = minWidth;
            if (sw > 0 && truncateWidth > 0 && sw > truncateWidth)
            {
                sw = truncateWidth;
            }

            return sw;
        }

        /// <summary>
        /// When AutoWidth is set, the drawn text is measured with width -1, so there is no wrapping
        /// limit. The result is raised to the minimum width before the style insets are added. The
        /// dirty flag is cleared even when AutoSize is off.
        /// </summary>
        public override void Layout(Graphics g)
        {
            if (IsDirty)
            {
                if (AutoSize)
                {
                    var rs = RenderStyle;
                    var rc = ContentBounds;

                    rc.Size = Measure(rs, g, GetValue(), AutoWidth ? -1 : rc.Width);

                    int sw = GetMinimumWidth();
                    if (sw > 0 && rc.Width < sw)
                    {
                        rc.Width = sw;
                    }

                    rc = rs.Inflate(rc);

                    SetSize(rc.Size);
                }

                SetDirty(false);
            }
        }
        
        /// <summary>
        /// The limit is the smaller of the positive maxWidth and truncateWidth, and 1000000 acts as
        /// no limit. On each pass the text is measured; if it is too wide, one character is dropped
        /// and the last kept character becomes an ellipsis. For example, "Open file" becomes "Open
        /// fi…". The loop stops when the text fits or only one character is left.
        /// </summary>
        internal void TruncateToFit(Graphics g)
        {
            bool trim = false;

            string s = fullText;
            var rs = RenderStyle;
            var sb = new StringBuilder(s);
            int len = s.Length;
            bool done = false;
            int max = 1000000;
            if (maxWidth > 0 && maxWidth < max)
            {
                max = maxWidth;
            }

            if (truncateWidth > 0 && truncateWidth < max)
            {
                max = truncateWidth;
            }

            while (len > 1 && !done)
            {
                var rc = Rectangle.Empty;
                rc.Size = Measure(rs, g, s, -1);
                rc = rs.Inflate(rc);

                done = true;

                if (rc.Width > max)
                {
                    trim = true;

                    len--;

                    // make sure not to cut in between & &
                    bool hasAccelerator = true;

                    // An odd run of '&' ending just before the ellipsis costs one more character.
                    // With "R&&D x", keeping "R&&" (an even run) gives "R&&…", while a cut that
                    // would keep "R&" becomes "R…".
                    int at = len - 2;
                    for (; at >= 0 && sb[at] == '&'; at--)
                    {
                        hasAccelerator = !hasAccelerator;
                    }

                    if (!hasAccelerator)
                    {
                        len--;
                    }

                    sb.Length = len;

                    sb[len - 1] = '\u2026';

                    s = sb.ToString();

                    done = false;
                }
            }

            // base.Text is changed only after a trim, so text that fits keeps its full string.
            if (trim)
            {
                base.Text = s;
            }
        }

        /// <summary>
        /// Skipped when MaxWidth is set. Each candidate string is checked against this element's
        /// width first. If it fits there, the check climbs through the parents, adding the widths
        /// of visible siblings and each parent's style insets. It stops at the first
        /// ListItemContainer, so the text may grow into the row's free space but not beyond it.
        /// </summary>
        internal void TruncateToParentWidth(Graphics g)
        {
            if (maxWidth > 0)
            {
                return;
            }

            bool trim = false;

            string s = fullText;
            var rs = RenderStyle;
            var sb = new StringBuilder(s);
            int len = s.Length;
            bool done = false;
            while (len > 1 && !done)
            {
                var rc = Rectangle.Empty;
                rc.Size = Measure(rs, g, s, -1);
                rc = rs.Inflate(rc);

                Element ae = this;

                done = true;

                while (true)
                {
                    if (rc.Width > ae.Width)
                    {
                        trim = true;

                        len--;

                        // make sure not to cut in between & &
                        bool hasAccelerator = true;

                        int at = len - 2;
                        for (; at >= 0 && sb[at] == '&'; at--)
                        {
                            hasAccelerator = !hasAccelerator;
                        }

                        if (!hasAccelerator)
                        {
                            len--;
                        }

                        sb.Length = len;

                        sb[len - 1] = '\u2026';

                        s = sb.ToString();

                        done = false;
                        break;
                    }

                    if (ae is ListItemContainer)
                    {
                        break;
                    }

                    AddSiblingWidths(ae, ref rc);

                    ae = ae.Parent;
                    rc = ae.RenderStyle.Inflate(rc);
                }
            }

            if (trim)
            {
                base.Text = s;
            }
        }

        /// <summary>
        /// Adds each visible sibling's width plus one ChildSpacing.Width, and adds nothing for an
        /// only child. Two visible siblings 40 and 30 wide with spacing 4 add 78.
        /// </summary>
        static void AddSiblingWidths(Element a, ref Rectangle b)
        {
            var p = a.Parent;
            if (p.Children.Count > 1)
            {
                var spacing = p.RenderStyle.ChildSpacing;
                foreach (Element ae in p.Children)
                {
                    if (ae != a && ae.Visible)
                    {
                        b.Width += ae.Bounds.Width + spacing.Width;
                    }
                }
            }
        }
    }
}
