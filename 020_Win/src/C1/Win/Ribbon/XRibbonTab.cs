/*
 * Implements a ribbon tab element: a radio-button-like item that shows an optional icon and a text
 * caption and owns the tab's groups. RefreshGroups rebuilds the tab's content from the group list,
 * placing each group directly or, when collapsed, as a group button. When the ribbon root is
 * hidden, those children go inside a drop-down instead, and ApplyStyle then styles the tab,
 * caption, icon and children. Mouse or key-tip input reaches OnClick; OnCheckedChanged then
 * unchecks the ribbon's other tabs, and select, deselect and selected-tab-changed notifications
 * are raised. UpdateStyle picks borders, backgrounds, text colors and fonts from the hot state,
 * the checked state and the contextual group color.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Util.Win;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Globalization;


namespace C1.Win.Ribbon
{
    /// <summary>
    /// Also acts as its own key-tip item and drop-down result, so executing the tab's key tip
    /// returns the tab, and the next key-tip level is made of the selected tab's visible groups and
    /// group buttons.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class XRibbonTab : RadioButtonElement, IRibbonElement, IToolTipElement, RibbonItemInfo, DropDownResult
    {
        /// <summary>
        /// Owning ribbon item, fixed in the constructor; every ribbon lookup, DPI conversion and
        /// event raise goes through it.
        /// </summary>
        public IRibbonItem RibbonItem { get; }

        /// <summary>
        /// Direct cast, so it throws if the owner is not a RibbonTab.
        /// </summary>
        internal RibbonTab RibbonTabItem { get { return (RibbonTab)RibbonItem; } }

        /// <summary>
        /// Key-tip text stored upper-cased by UpperText; when empty, GetKeyTip falls back to text
        /// derived from the caption.
        /// </summary>
        private string _text = string.Empty;

        private RibbonTextElement _textElem;

        /// <summary>
        /// Contextual color stored for this tab; the setter refreshes ribbon state only when the
        /// value actually changes.
        /// </summary>
        private RibbonTabColor _groupColor;

        /// <summary>
        /// Groups in display order; RefreshGroups walks this list to rebuild the content children.
        /// </summary>
        private readonly List<XRibbonGroup> _groups = new List<XRibbonGroup>();

        /// <summary>
        /// Buttons that stand in for collapsed groups during the current layout; filled by
        /// RefreshGroups and emptied by RemoveGroupButtons.
        /// </summary>
        private readonly List<XRibbonGroupButton> _groupButtons = new List<XRibbonGroupButton>();

        /// <summary>
        /// Exists only while the ribbon root is hidden; RefreshGroups creates it and ClearDropDown
        /// disposes it and sets it back to null.
        /// </summary>
        private RibbonTabDropDown _dropDown;

        private readonly TabContentHost _contentHost;

        /// <summary>
        /// Icons for the tab caption; any change to the collection triggers OnIconsChanged until
        /// ClearTabContent unsubscribes.
        /// </summary>
        private readonly IconSet _tabIconSet = new IconSet();

        /// <summary>
        /// True when ToolTipText was filled from the caption because the caption is hidden, so it
        /// can be cleared once the caption shows again; SetToolTip resets it.
        /// </summary>
        private bool _needRestoreToolTip;

        private readonly IconElementWithStates _imageElement;

        private RibbonGroupPanel _groupPanel;

        /// <summary>
        /// Set only by a left press on a hot tab; OnDoubleClick minimizes or restores the ribbon
        /// only when it is set.
        /// </summary>
        private bool _enableDoubleClick;

        /// <summary>
        /// True from a left press on the tab until the left button is released or capture is lost;
        /// while set, mouse moves recompute the hot state.
        /// </summary>
        private bool _isLeftKeyDownWhenTab;

        /// <summary>
        /// Starts true; this class only stores and returns it.
        /// </summary>
        private bool _isMinimizedHold = true;

        /// <summary>
        /// Gates whether a click on the tab opens its drop-down.
        /// </summary>
        private bool _dropDownEnabled = true;

        internal XRibbonTab(IRibbonItem owner)
        {
            // Assigned first because the icon element and group panel below are built from it.
            RibbonItem = owner;
            ToolTipText = string.Empty;

            Focusable = true;

            _contentHost = new TabContentHost(this);
            _imageElement = new IconElementWithStates(RibbonItem);

            _imageElement.AllowImageScaling = true;
            _imageElement.Visible = false;
            // The icon is added before the caption so it comes first among the children, and it
            // stays hidden until ApplyStyleIcon finds a real image.
            _textElem = new RibbonTextElement(null);

            Children.Add(_imageElement);
            Children.Add(_textElem);

            _groupPanel = new RibbonGroupPanel(RibbonItem);

            // Paired with the unsubscribe in ClearTabContent.
            _tabIconSet.CollectionChanged += TabIconSet_CollectionChanged;
        }

        /// <summary>
        /// Tears down the tab's content: stops icon change notifications, empties the content,
        /// disposes any drop-down, detaches group buttons and forgets all groups.
        /// </summary>
        internal void ClearTabContent()
        {
            _tabIconSet.CollectionChanged -= TabIconSet_CollectionChanged;
            ContentElement.Children.Clear();
            ClearDropDown();
            RemoveGroupButtons();
            Groups.Clear();
        }

        /// <summary>
        /// A hidden tab has no key tip; otherwise the explicit upper-case text wins, and the
        /// caption is the fallback.
        /// </summary>
        string RibbonItemInfo.GetKeyTip()
        {
            var result = string.Empty;

            if (IsVisible)
            {
                result = _text;
                if (result.Length == 0)
                    result = RibbonUtil.GetAppropriateText(Text);
            }

            return result;
        }

        Point RibbonItemInfo.GetKeyTipLocation(Size size, Rectangle bounds)
        {
            // Centers the key tip horizontally and puts its top three quarters down the tab; for
            // bounds (10, 0, 80, 40) and size 20x16 this gives x = (80 - 20) / 2 + 10 = 40 and y =
            // 40 * 3 / 4 + 0 = 30.
            return new Point((bounds.Width - size.Width) / 2 + bounds.X, bounds.Height * 3 / 4 + bounds.Y);
        }

        /// <summary>
        /// Selects the tab, and lets queued window messages from the click be processed before
        /// returning the tab as the result whose items form the next key-tip level.
        /// </summary>
        DropDownResult RibbonItemInfo.Execute()
        {
            PerformClick();
            Application.DoEvents();
            return this;
        }

        /// <summary>
        /// Only the checked tab contributes. When the ribbon is minimized and a drop-down exists,
        /// items are taken from the drop-down pane rather than the content element.
        /// </summary>
        void DropDownResult.CollectItems(List<RibbonItemInfo> items)
        {
            if (!Checked)
                return;

            C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
            ElementList children = ContentElement.Children;
            if (ribbon.Minimized && DropDown != null)
                children = (DropDown.InnerPopup as RibbonPaneContainer).OwnerItem.Children;

            // Visible group buttons are added as single items, visible groups add their own
            // elements, and any other child, such as the group panel, is skipped.
            for (int i = 0; i < children.Count; i++)
            {
                Element element = children[i];
                if (element.Visible)
                {
                    if (element is XRibbonGroupButton)
                    {
                        items.Add((RibbonItemInfo)element);
                    }
                    else
                    {
                        XRibbonGroup group = element as XRibbonGroup;
                        if (group != null)
                            group.CollectElements(items);
                    }
                }
            }
        }

        void DropDownResult.CloseDropDown()
        {
            if (DropDown != null)
                DropDown.IsDroppedDown = false;
        }

        /// <summary>
        /// The setter upper-cases with the current culture and turns null into an empty string.
        /// </summary>
        internal string UpperText
        {
            get { return _text; }
            set { _text = value != null ? value.ToUpper(CultureInfo.CurrentCulture) : string.Empty; }
        }

        internal IconElementWithStates TabIcon
        {
            get { return _imageElement; }
        }

        /// <summary>
        /// INTERNAL USE ONLY
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TextElement TextElement
        {
            get { return _textElem; }
        }

        internal List<XRibbonGroup> Groups
        {
            get { return _groups; }
        }

        internal List<XRibbonGroupButton> GroupButtons
        {
            get { return _groupButtons; }
        }

        internal RibbonGroupPanel GroupPanel
        {
            get { return _groupPanel; }
        }

        internal IconSet Icons
        {
            get { return _tabIconSet; }
        }

        /// <summary>
        /// Any add, remove or replace in the icon set leads to a ribbon update.
        /// </summary>
        private void TabIconSet_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnIconsChanged();
        }

        internal DropDownPopupBase GroupPanelStyle
        {
            get { return _groupPanel.Popup; }
        }

        internal bool IsMinimizedHold
        {
            get { return _isMinimizedHold; }
            set { _isMinimizedHold = value; }
        }

        /// <summary>
        /// When the tab is not attached to a ribbon, the new color is only stored.
        /// </summary>
        internal RibbonTabColor Color
        {
            get { return _groupColor; }
            set
            {
                if (_groupColor != value)
                {
                    _groupColor = value;
                    C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
                    if (ribbon != null)
                    {
                        // Passes false to the ribbon's state update.
                        ribbon.UpdateState(false);
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the caption element's text.
        /// </summary>
        internal string Text
        {
            get { return _textElem.Text; }
            set
            {
                // Null is normalized to empty, so the caption text is never null.
                if (value == null)
                    value = string.Empty;

                if (_textElem.Text != value)
                {
                    _textElem.Text = value;
                    IRibbonControl ribbon = RibbonItem.RibbonControl;
                    // A hidden tab or a detached tab only stores the text; the caption is measured
                    // again the next time ApplyStyle runs.
                    if (ribbon != null && IsVisible)
                    {
                        ribbon.Update(false, true);
                        AdjustCaptionElementSize();
                    }
                }
            }
        }

        internal Element ContentElement
        {
            get { return ContentHost.Content; }
        }

        internal TabContentHost ContentHost
        {
            get { return _contentHost; }
        }

        /// <summary>
        /// False when the tab is not attached to a ribbon.
        /// </summary>
        internal bool IsInDesignMode()
        {
            IRibbonControl ribbon = RibbonItem.RibbonControl;
            return ribbon != null && ribbon.DesignMode;
        }

        /// <summary>
        /// Only this class replaces the drop-down, through RefreshGroups and ClearDropDown.
        /// </summary>
        internal RibbonTabDropDown DropDown
        {
            get
            {
                return _dropDown;
            }
            private set
            {
                _dropDown = value;
            }
        }

        /// <summary>
        /// Returns null while the tab has no ribbon.
        /// </summary>
        internal RibbonStyle CurrentStyle
        {
            get
            {
                IRibbonControl ribbon = RibbonItem.RibbonControl;
                if (ribbon == null)
                    return null;

                return ribbon.RibbonStyle;
            }
        }

        internal bool DropDownEnabled
        {
            get { return _dropDownEnabled; }
            set { _dropDownEnabled = value; }
        }

        internal int GetGroupCount()
        {
            return _groupPanel.GetGroupCount();
        }

        /// <summary>
        /// Each button gives up the first child of its HiddenGroup, and then the list is emptied,
        /// so the next refresh starts with no buttons.
        /// </summary>
        internal void RemoveGroupButtons()
        {
            foreach (XRibbonGroupButton button in GroupButtons)
            {
                button.HiddenGroup.Children.RemoveAt(0);
            }
            GroupButtons.Clear();
        }

        /// <summary>
        /// The drop-down pane's children are cleared before the drop-down is disposed, and the
        /// field is reset so the next refresh decides again whether a drop-down is needed.
        /// </summary>
        internal void ClearDropDown()
        {
            if (DropDown != null)
            {
                (DropDown.InnerPopup as RibbonPaneContainer).OwnerItem.Children.Clear();
                DropDown.Dispose();
                DropDown = null;
            }
        }

        /// <summary>
        /// Skipped while the item is initializing; otherwise the root restores its expand
        /// visibility and updates, and then the ribbon updates with both flags true.
        /// </summary>
        internal void UpdateRibbonState()
        {
            if (!RibbonItem.Initializing)
            {
                C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
                ribbon.RibbonRoot.RestoreExpandVisibility();
                ribbon.RibbonRoot.UpdateState();

                ribbon.UpdateState(true, true);
            }
        }

        /// <summary>
        /// The place index applies to the drop-down pane when the drop-down is the first content
        /// child; the index is not range-checked here.
        /// </summary>
        internal Element GetElementAt(int place)
        {
            ElementList children = ContentElement.Children;
            if (children.Count > 0 && children[0] is RibbonTabDropDown)
                children = (DropDown.InnerPopup as RibbonPaneContainer).OwnerItem.Children;

            return children[place];
        }

        /// <summary>
        /// True when at least one group is visible; an empty group list gives false.
        /// </summary>
        internal bool HasVisibleGroups
        {
            get
            {
                return Groups.FirstOrDefault(x => x.Visible) != null;
            }
        }

        /// <summary>
        /// Null when no group is visible.
        /// </summary>
        internal XRibbonGroup LastVisibleGroup
        {
            get { return Groups.LastOrDefault(x => x.Visible); }
        }


        internal bool GroupPanelVisible
        {
            get
            {
                return _groupPanel.Visible;
            }
        }

        /// <summary>
        /// INTERNAL USE ONLY
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RefreshGroups()
        {
            // Rebuilds the content children in group order. SuppressInvalidate stays true from
            // here until the styles are applied.
            _groupPanel.CheckArrowLeft();

            C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
            ribbon.SuppressInvalidate = true;
            // Old children, the old drop-down and old group buttons are all removed before the new
            // layout is built.
            ContentElement.Children.Clear();
            ClearDropDown();
            RemoveGroupButtons();

            ElementList temp = ContentElement.Children;
            RibbonHost host = ribbon.RibbonRoot;

            // With the root hidden, the drop-down becomes the only content child, and all groups,
            // buttons and the panel are added to its pane instead.
            if (host.IsHidden)
            {
                DropDown = new RibbonTabDropDown(RibbonItem);

                temp.Add(DropDown);
                temp = (DropDown.InnerPopup as RibbonPaneContainer).OwnerItem.Children;
            }

            for (int i = 0; i < _groups.Count; i++)
            {
                XRibbonGroup xrg = _groups[i];

                // Groups back at their initial sizing take back any elements that were moved to
                // overflow.
                if (xrg.Sizing == GroupSizing.Initial)
                    xrg.RestoreOverflowElements();

                // Visible sizings place the group itself; a collapsed group is shown through its
                // button, which is created once and kept on the group so later refreshes reuse it.
                if (xrg.Sizing != GroupSizing.Collapsed)
                {
                    temp.Add(xrg);
                }
                else
                {
                    XRibbonGroupButton hidenGroup = xrg.GroupButton;
                    if (hidenGroup == null)
                    {
                        hidenGroup = new XRibbonGroupButton(RibbonItem);
                        xrg.GroupButton = hidenGroup;
                    }

                    hidenGroup.AttachGroup(xrg);

                    _groupButtons.Add(hidenGroup);
                    temp.Add(hidenGroup);
                }
            }
            // The group panel is placed after all groups, and only when the host shows it and the
            // panel is still visible after its list is updated.
            if (host.ShowsGroupPanel)
            {
                _groupPanel.UpdateListGroups(_groups);
                if (_groupPanel.Visible)
                    temp.Add(_groupPanel);
            }
            // Styles the new children, which are in the drop-down pane when the root is hidden.
            ApplyStyle(host.StyleSet, temp);
            ribbon.SuppressInvalidate = false;
        }

        /// <summary>
        /// An explicit tooltip clears the restore flag, so UpdateTextVisibility will not later wipe
        /// it; null becomes an empty string.
        /// </summary>
        internal void SetToolTip(string text)
        {
            _needRestoreToolTip = false;
            if (text == null)
                text = string.Empty;

            ToolTipText = text;
        }

        /// <summary>
        /// The icon color starts transparent and is replaced by the palette color only when that
        /// color has a nonzero alpha, so a missing style leaves it transparent. The icon is drawn
        /// monochrome from the tab's icon set and stays hidden while only the default image is
        /// available.
        /// </summary>
        internal void ApplyStyleIcon(RibbonStyle ribbonStyle, StyleImagePalette imagepalette = StyleImagePalette.RibbonItem)
        {
            System.Drawing.Color color = System.Drawing.Color.Transparent;
            _imageElement.Style.ForeColor = color;

            if (ribbonStyle != null)
            {
                color = ribbonStyle.GetColor(imagepalette);
            }

            if (color.A != 0)
            {
                _imageElement.Style.ForeColor = color;
            }
            _imageElement.ShowAsMonochrome = ShowAsMonochrome.Monochrome;

            _imageElement.SetIconSet(IconVisualState.Normal, _tabIconSet);
            _imageElement.Visible = !_imageElement.IsDefaultImage;
        }

        /// <summary>
        /// Height is raised to at least twice the device size of 4 logical units. The left padding
        /// gets half of it, rounded down, and the right gets the rest; for 13 this gives 6 on the
        /// left, 7 on the right, and 2 at top and bottom.
        /// </summary>
        internal void SetPadding(int height)
        {
            Style style = Style;
            if (style != null)
            {
                if (height < RibbonItem.LogicalToDeviceUnits(4) * 2)
                    height = RibbonItem.LogicalToDeviceUnits(4) * 2;
                Thickness margins = new Thickness(height >> 1, 2, height - (height >> 1), 2);
                style.Padding = margins;

                // The hot and pressed state paddings are copied only when the style has no owner.
                if (style.Owner == null)
                {
                    style.Hot.Padding = margins;
                    style.Pressed.Padding = margins;
                    style.HotPressed.Padding = margins;
                }
            }
        }

        /// <summary>
        /// The caption shows when it is non-empty and either the image margin is not in use or the
        /// icon is only the default image. For example, with compact tabs forced and a real icon,
        /// the caption is hidden.
        /// </summary>
        internal void UpdateTextVisibility(int width, bool UseImageMargin)
        {
            bool showText = _textElem.Text.Length > 0 && (!UseImageMargin || _imageElement.IsDefaultImage);
            _textElem.Visible = showText;
            // A hidden caption is copied to the tooltip if the tooltip is empty or was filled the
            // same way before, outside design mode. Otherwise a tooltip that came from the caption
            // is cleared.
            if (!showText && _textElem.Text.Length > 0
                && (_needRestoreToolTip || ToolTipText.Length == 0) && !IsInDesignMode())
            {
                ToolTipText = _textElem.Text;
                _needRestoreToolTip = true;
            }
            else if (_needRestoreToolTip)
            {
                _needRestoreToolTip = false;
                ToolTipText = string.Empty;
            }

            Style style = Style;
            if (style != null)
            {
                Thickness margins;
                // A visible caption gets padding built from the given width and 2 logical units;
                // an icon-only tab gets a fixed padding built from 6 and 2 logical units.
                if (showText)
                {
                    margins = new Thickness(width, RibbonItem.LogicalToDeviceUnits(2));
                }
                else
                {
                    margins = RibbonItem.LogicalToDeviceThickness(new Thickness(6, 2));
                }
                style.Padding = margins;

                if (style.Owner == null)
                {
                    style.Hot.Padding = margins;
                    style.Pressed.Padding = margins;
                    style.HotPressed.Padding = margins;
                }
            }
        }

        /// <summary>
        /// Handles the dynamic styles named "Tab", "TabText" and "TabImage" and returns true for
        /// them; any other name returns false and is left unchanged.
        /// </summary>
        protected override bool UpdateStyle(DynamicStyle ds, Element te)
        {
            XStyleSet xss = (XStyleSet)ds.Owner;
            RibbonStyle rs = xss.RibbonStyle;
            StyleColorSet scs = rs.ColorSet;

            RibbonTabContainer tabContainer = Parent as RibbonTabContainer;
            StyleColor colorFor;

            switch (ds.Name)
            {
                case "Tab":
                    {

                        // Unchecked or focused tabs get a bottom hot line only while hot. A
                        // checked, unfocused tab gets a bottom line colored by its contextual
                        // group, or the caption border color when it is not in a contextual
                        // container.
                        if (CheckState != CheckState.Checked || Focused)
                        {
                            if (IsHot)
                            {
                                ds.Border = RibbonItem.LogicalToDeviceUnits(0, 0, 0, rs.ConstSet[StyleConst.TabLineHotHeight]);
                                ds.BorderBrush = scs.GetBrush(StyleColor.TabCaptionHotBorder);
                            }
                        }
                        else
                        {
                            ds.Border = RibbonItem.LogicalToDeviceUnits(0, 0, 0, rs.ConstSet[StyleConst.TabLineHeight]);
                            if (tabContainer != null)
                            {
                                switch (tabContainer.TabGroup.GroupColor)
                                {
                                    case RibbonTabColor.Blue:
                                        {
                                            ds.BorderBrush = scs.GetBrush(StyleColor.TabGroupLine_Blue);
                                            break;
                                        }
                                    case RibbonTabColor.Cyan:
                                        {
                                            ds.BorderBrush = scs.GetBrush(StyleColor.TabGroupLine_Cyan);
                                            break;
                                        }
                                    case RibbonTabColor.Green:
                                        {
                                            ds.BorderBrush = scs.GetBrush(StyleColor.TabGroupLine_Green);
                                            break;
                                        }
                                    case RibbonTabColor.Orange:
                                        {
                                            ds.BorderBrush = scs.GetBrush(StyleColor.TabGroupLine_Orange);
                                            break;
                                        }
                                    case RibbonTabColor.Red:
                                        {
                                            ds.BorderBrush = scs.GetBrush(StyleColor.TabGroupLine_Red);
                                            break;
                                        }
                                    case RibbonTabColor.Violet:
                                        {
                                            ds.BorderBrush = scs.GetBrush(StyleColor.TabGroupLine_Violet);
                                            break;
                                        }
                                    case RibbonTabColor.Yellow:
                                        {
                                            ds.BorderBrush = scs.GetBrush(StyleColor.TabGroupLine_Yellow);
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                ds.BorderBrush = scs.GetBrush(StyleColor.TabCaptionBorder);
                            }
                        }
                        // The background is set only when the color set defines a color for the
                        // current hot or normal state.
                        colorFor = IsHot ? StyleColor.TabBackgroundHot : StyleColor.TabBackground;
                        if (scs[colorFor] != System.Drawing.Color.Empty)
                        {
                            ds.BackBrushProvider = scs.CreateProvider(colorFor);
                        }
                        return true;
                    }
                case "TabText":
                    {
                        // A disabled element or a disabled tab item gets the disabled text color,
                        // and its font is left as it is.
                        if (!IsEnabled || !RibbonTabItem.Enabled)
                        {
                            ds.ForeColor = scs[StyleColor.DisabledTabText];
                        }
                        else
                        {
                            if (tabContainer != null)
                            {
                                switch (tabContainer.TabGroup.GroupColor)
                                {
                                    case RibbonTabColor.Blue:
                                        {
                                            ds.ForeColor = scs[IsHot ? StyleColor.TabTextHotBlue : StyleColor.TabTextBlue];
                                            break;
                                        }
                                    case RibbonTabColor.Cyan:
                                        {
                                            ds.ForeColor = scs[IsHot ? StyleColor.TabTextHotCyan : StyleColor.TabTextCyan];
                                            break;
                                        }
                                    case RibbonTabColor.Green:
                                        {
                                            ds.ForeColor = scs[IsHot ? StyleColor.TabTextHotGreen : StyleColor.TabTextGreen];
                                            break;
                                        }
                                    case RibbonTabColor.Orange:
                                        {
                                            ds.ForeColor = scs[IsHot ? StyleColor.TabTextHotOrange : StyleColor.TabTextOrange];
                                            break;
                                        }
                                    case RibbonTabColor.Red:
                                        {
                                            ds.ForeColor = scs[IsHot ? StyleColor.TabTextHotRed : StyleColor.TabTextRed];
                                            break;
                                        }
                                    case RibbonTabColor.Violet:
                                        {
                                            ds.ForeColor = scs[IsHot ? StyleColor.TabTextHotViolet : StyleColor.TabTextViolet];
                                            break;
                                        }
                                    case RibbonTabColor.Yellow:
                                        {
                                            ds.ForeColor = scs[IsHot ? StyleColor.TabTextHotYellow : StyleColor.TabTextYellow];
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                // Outside a contextual group, an unchecked tab that is not hot
                                // uses the plain text color. An unchecked hot tab uses the hot
                                // color when it is defined and otherwise falls back to the
                                // selected colors, which a checked tab always uses.
                                bool useNormalColor = CheckState == CheckState.Checked;
                                if (!useNormalColor)
                                {
                                    if (!IsHot)
                                    {
                                        ds.ForeColor = scs[StyleColor.TabText];
                                    }
                                    else
                                    {
                                        Color hotColor = scs[StyleColor.HotTabText];
                                        if (hotColor != System.Drawing.Color.Empty)
                                        {
                                            ds.ForeColor = hotColor;
                                        }
                                        else
                                        {
                                            useNormalColor = true;
                                        }
                                    }
                                }
                                if (useNormalColor)
                                {
                                    ds.ForeColor = scs[IsHot ? StyleColor.TabSelectedTextHot : StyleColor.TabSelectedText];
                                }
                            }

                            // The font follows the state in priority order: checked, then hot,
                            // then normal.
                            if (CheckState == CheckState.Checked)
                            {
                                te.Style.Font = xss[XRibbonStyles.TabSelectedText].Font;
                            }
                            else if (IsHot)
                            {
                                te.Style.Font = xss[XRibbonStyles.TabHotText].Font;
                            }
                            else
                            {
                                te.Style.Font = xss[XRibbonStyles.TabText].Font;
                            }
                        }
                        return true;
                    }
                case "TabImage":
                    {
                        ds.ForeColor = scs[StyleColor.Text];
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Measures the caption in the normal, hot and selected fonts and keeps a measurement
        /// larger in either dimension, so the caption's size does not change when the state changes
        /// font. For normal 40x15, hot 40x15 and selected 44x15, the selected size is kept,
        /// inflated by the selected style and assigned to the caption.
        /// </summary>
        private void AdjustCaptionElementSize()
        {
            C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
            XStyleSet xss = ribbon.RibbonRoot.StyleSet;
            Style styleText = xss[XRibbonStyles.TabText];
            Size sizeText = TextRenderer.MeasureText(Text, styleText.Font);

            Style styleHotText = xss[XRibbonStyles.TabHotText];
            Size sizeHotTex = TextRenderer.MeasureText(Text, styleHotText.Font);

            Style styleSelText = xss[XRibbonStyles.TabSelectedText];
            Size sizeSelText = TextRenderer.MeasureText(Text, styleSelText.Font);

            // Either a wider or a taller result wins, and the whole size and its style are taken
            // together.
            if ((sizeHotTex.Width > sizeText.Width) || (sizeHotTex.Height > sizeText.Height))
            {
                styleText = styleHotText;
                sizeText = sizeHotTex;
            }
            if ((sizeSelText.Width > sizeText.Width) || (sizeSelText.Height > sizeText.Height))
            {
                styleText = styleSelText;
                sizeText = sizeSelText;
            }

            sizeText = styleText.Inflate(sizeText);

            _textElem.Width = sizeText.Width;
            _textElem.Height = sizeText.Height;

        }

        /// <summary>
        /// Styles the tab and its caption, then the given children only when this tab is checked.
        /// When no list is passed and there is no drop-down, the content children are styled; with
        /// a drop-down and no list, children are not styled.
        /// </summary>
        internal void ApplyStyle(XStyleSet xss, ElementList subElem)
        {
            ApplyStyleIcon(xss.RibbonStyle);

            Height = RibbonItem.LogicalToDeviceUnits(xss.RibbonStyle.ConstSet[StyleConst.TabAreaHeight]);


            // Cloned so that the padding changes made by UpdateTextVisibility and SetPadding stay
            // on this tab's copy.
            Style = xss[XRibbonStyles.Tab].Clone();
            // Caption visibility and padding are decided here only when the tab sits in a
            // ContentRowPanel, using the ribbon's tab width and compact-tab setting.
            if (Parent is ContentRowPanel)
            {
                C1Ribbon cf = (C1Ribbon)RibbonItem.RibbonControl;
                UpdateTextVisibility(cf.TabWidth, cf.ForceCompactTabs);
            }
            _imageElement.Style = xss[XRibbonStyles.TabImage];

            _imageElement.Size = _imageElement.Style.Inflate(
                RibbonItem.LogicalToDeviceUnits(RibbonConst.Ribbon_SmallImageSize));

            _imageElement.ResizeIcon(_imageElement.Size);
            // The height is reset before AdjustCaptionElementSize sets the measured width and
            // height.
            _textElem.Height = -1;
            _textElem.Style = xss[XRibbonStyles.TabText].Clone();

            AdjustCaptionElementSize();

            ContentElement.Style = xss[XRibbonStyles.TabContentArea];

            // The content host is resized only while it is visible.
            if (_contentHost.Visible)
            {
                _contentHost.UpdateAndResize(xss);
            }

            if (Checked)
            {
                if (subElem == null && DropDown == null)
                    subElem = ContentElement.Children;

                if (subElem != null)
                {
                    foreach (Element elem in subElem)
                    {
                        if (elem is XRibbonGroup)
                        {
                            ((XRibbonGroup)elem).ApplyStyles(xss);
                            continue;
                        }

                        if (elem is XRibbonGroupButton)
                        {
                            ((XRibbonGroupButton)elem).ApplyStyle(xss);
                            continue;
                        }

                        if (elem is RibbonGroupPanel)
                        {
                            ((RibbonGroupPanel)elem).ApplyStyle(xss);
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A visible tab asks for the fuller update with both flags true; a hidden one passes only
        /// the first flag. Nothing happens when the tab has no ribbon.
        /// </summary>
        private void OnIconsChanged()
        {
            IRibbonControl ribbon = RibbonItem.RibbonControl;
            if (ribbon != null)
            {
                if (IsVisible)
                {
                    ribbon.Update(true, true);
                }
                else
                {
                    ribbon.Update(true);
                }
            }
        }

        /// <summary>
        /// Lets other ribbon code select the tab through the same path as a click.
        /// </summary>
        internal void ClickTab()
        {
            OnClick();
        }

        protected override void OnClick()
        {
            // Clicking the tab that is already selected only opens its drop-down, if any, so its
            // selection events are not raised again.
            if (this.Checked == true)
            {
                if (DropDown != null && DropDownEnabled)
                    DropDown.IsDroppedDown = true;
                return;
            }

            // The base click is expected to check the tab; during initialization nothing else
            // happens.
            base.OnClick();
            C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;
            if (((IRibbonItem)ribbon).Initializing)
                return;
            // At design time, the clicked tab also becomes the selected component.
            var designContext = ((IRibbonControl)ribbon).ClientDesigner;
            if (designContext != null)
                designContext.SelectComponent((Component)RibbonItem);

            ribbon.CloseAllPopups();
            ribbon.SaveSelectedTabIndex();
            SyncGroupState();

            // Stops when the click did not leave the tab checked.
            if (this.Checked == false)
                return;

            if (DropDown != null && DropDownEnabled)
                DropDown.IsDroppedDown = true;

            ContentElement.SetDirty();
            // KeepTabOpen mirrors the minimized state only while the selected-tab event runs, and
            // the finally block resets it even if a handler throws.
            ribbon.KeepTabOpen = ribbon.Minimized;
            try
            {
                ribbon.RaiseSelectedTabChanged();
            }
            finally
            {
                ribbon.KeepTabOpen = false;
            }
            ribbon.UiaProvider = null;
        }

        /// <summary>
        /// Acts only after a left press on a hot tab and not while the tab item is initializing.
        /// When minimizing is allowed, the drop-down is closed before the root's visibility is
        /// toggled. The base handler always runs.
        /// </summary>
        public override void OnDoubleClick(EventArgs e)
        {
            if (_enableDoubleClick)
            {
                RibbonTab rt = (RibbonTab)RibbonItem;
                if (!rt.IsInitializing)
                {
                    rt.RaiseDoubleClick();
                    if (rt.Ribbon.AllowMinimize)
                    {
                        if (DropDown != null)
                            DropDown.IsDroppedDown = false;
                        rt.Ribbon.RibbonRoot.ChangeVisibility();
                    }
                }
            }
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Unchecking marks the tab not pressed and raises deselect. Checking marks it pressed and
        /// sets Checked on every tab of the ribbon and of its contextual groups, true only for this
        /// tab, so exactly one tab stays checked.
        /// </summary>
        protected override void OnCheckedChanged()
        {
            if (CheckState != CheckState.Checked)
            {
                IsPressed = false;
                SyncGroupState();
                return;
            }

            IsPressed = true;

            C1Ribbon ribbon = (C1Ribbon)RibbonItem.RibbonControl;

            if (ribbon != null)
            {
                foreach (RibbonTab item in ribbon.Tabs)
                {
                    item.XRibbonTab.Checked = item.XRibbonTab == this;
                }
                foreach (object contextualTabGroup in ribbon.ContextualTabGroups)
                {
                    foreach (RibbonTab item2 in ((RibbonContextualTabGroup)contextualTabGroup).Tabs)
                    {
                        item2.XRibbonTab.Checked = item2.XRibbonTab == this;
                    }
                }
            }

            // When keyboard focus is in a TextBox whose Tag is an Element, focus moves to the
            // ribbon control outside design mode.
            IntPtr focusHandle = Win32.GetFocus();
            if (focusHandle != IntPtr.Zero)
            {
                TextBox box = Control.FromHandle(focusHandle) as TextBox;
                if (box != null && (box.Tag is Element))
                {
                    IRibbonControl ribbon1 = RibbonItem.RibbonControl;
                    if (ribbon1 != null && !RibbonTextHelper.IsDesignMode(ribbon1))
                    {
                        ((Control)ribbon1).Focus();
                    }

                }
            }

            UpdateRibbonState();
        }


        /// <summary>
        /// At run time the base hit test applies. In design mode the tab returns itself for any
        /// point inside its bounds deflated by its margins, so its children are not hit separately.
        /// </summary>
        public override Element HitTest(Point pt)
        {
            if (!IsInDesignMode())
                return base.HitTest(pt);

            if (!Visible || !Bounds.Contains(pt))
                return null;

            Rectangle rc = RenderStyle.MarginsRtl.Deflate(Bounds);
            if (!rc.Contains(pt))
                return null;

            return this;
        }

        protected override void OnStateChanged(ElementFlags oldFlags)
        {
            base.OnStateChanged(oldFlags);

            // Since == binds tighter than ^, this is true only when the hot flag changed; becoming
            // not hot from hot gives false ^ true, and SyncHotState raises mouse leave.
            if (IsHot ^ (oldFlags & ElementFlags.Hot) == ElementFlags.Hot)
            {
                SyncHotState();
            }
        }

        /// <summary>
        /// Presses on a tab that is not hot are ignored entirely. A left press selects the tab on
        /// press rather than release and enables a following double click; a right press arms the
        /// context menu.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e)
        {
            _enableDoubleClick = false;
            if (IsHot)
            {
                base.OnMouseDown(e);
                if (e.Button == MouseButtons.Left)
                {
                    _isLeftKeyDownWhenTab = true;
                    _enableDoubleClick = _isLeftKeyDownWhenTab;
                    OnClick();
                    return;
                }

                if (e.Button == MouseButtons.Right)
                {
                    var c1ribbon = RibbonItem.RibbonControl as C1Ribbon;
                    if (c1ribbon != null)
                        c1ribbon.RibbonRoot.ContextMenu.ArmMenu(e);
                }
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // While the left button is held down from a press on this tab, the hot state follows
            // the pointer.
            if (_isLeftKeyDownWhenTab)
                IsHot = RibbonUtil.IsTabIsHot(this);
        }

        /// <summary>
        /// On a tab that is not hot, release makes it hot at run time, while in design mode a left
        /// release selects it. On a hot tab, a right release shows the context menu armed at mouse
        /// down. Any left release ends the held-button state.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            if (!IsHot)
            {
                if (!IsInDesignMode())
                {
                    IsHot = true;
                }
                else if (e.Button == MouseButtons.Left)
                {
                    OnClick();
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                var c1ribbon = (RibbonItem.RibbonControl as C1Ribbon);
                if (c1ribbon != null)
                    c1ribbon.RibbonRoot.ContextMenu.ShowMenu(e);
            }

            if (e.Button == MouseButtons.Left)
            {
                _isLeftKeyDownWhenTab = false;
            }
        }

        /// <summary>
        /// Losing capture ends the held-button state so later mouse moves stop recomputing hot.
        /// </summary>
        public override void OnMouseLostCapture(MouseEventArgs e)
        {
            _isLeftKeyDownWhenTab = false;
        }

        /// <summary>
        /// When exactly one of hot and pressed is set, the border is narrowed to the caption width
        /// plus the icon width when icons exist, and centered. For bounds width 100, caption 50 and
        /// icon 16, deltaX is 34, so x moves by 17 and the width becomes 66.
        /// </summary>
        protected override GraphicsPath GetBorderPath(Style style, Rectangle bounds, Thickness broder)
        {
            if ((this.IsHot && !this.IsPressed) || (!this.IsHot && this.IsPressed))
            {
                int deltaX = bounds.Width - _textElem.Width;
                deltaX -= this._tabIconSet.Any() ? _imageElement.Width : 0;
                if (deltaX > 0)
                {
                    bounds.Location = new Point(bounds.Location.X + deltaX / 2, bounds.Location.Y);
                    bounds.Width -= (deltaX);
                }
            }
            // The outer rectangle and the rectangle deflated by the border thickness are added to
            // one path; with the default alternate fill mode they fill as a frame. The inner
            // rectangle is skipped when it is empty.
            GraphicsPath pathBorder = new GraphicsPath();
            pathBorder.AddRectangle(bounds);


            bounds = broder.Deflate(bounds);
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                pathBorder.AddRectangle(bounds);
            }

            return pathBorder;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string UiaName
        {
            get
            {
                // The item's Name is used when set; otherwise the name is built from the caption
                // text.
                if (string.IsNullOrEmpty(this.RibbonItem.Name))
                    return RibbonTextHelper.CreateTooltip(this.Text);

                return RibbonItem.Name;
            }
        }

        /// <summary>
        /// Raises select on the tab item when checked and deselect otherwise; it does nothing when
        /// the owner is not a RibbonTab.
        /// </summary>
        internal void SyncGroupState()
        {
            var rt = RibbonItem as RibbonTab;
            if (rt != null)
            {
                if (Checked)
                {
                    rt.RaiseSelect();
                }
                else
                {
                    rt.RaiseDeselect();
                }
            }
        }

        /// <summary>
        /// Raises mouse enter on the tab item when hot and mouse leave otherwise; it does nothing
        /// when the owner is not a RibbonTab.
        /// </summary>
        internal void SyncHotState()
        {
            var rt = RibbonItem as RibbonTab;
            if (rt != null)
            {
                if (IsHot)
                {
                    rt.RaiseMouseEnter();
                }
                else
                {
                    rt.RaiseMouseLeave();
                }
            }
        }
    }
}
