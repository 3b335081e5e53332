/*
 * Draws and drives the colored header of a group of contextual ribbon tabs. It is a stack panel
 * whose one child is a text element holding the caption, paired with a separate tab container for
 * the group's body. Setters for color, font, text and text color push changes to the owning ribbon
 * control through its Update calls, and skip that work when no ribbon is attached. When the style
 * engine asks, UpdateStyle picks the back brush, the top border line and the caption color from
 * the group's tab color, and ApplyStyles sets heights and header visibility. Mouse input on a hot
 * header either selects the group's first visible, clickable tab or forwards right clicks to the
 * ribbon's tab area.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using C1.Framework;

namespace C1.Win.Ribbon
{
    /// <summary>
    /// Represents the group of contextual tabs in the <see cref="C1Ribbon"/> control.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class XRibbonContextualTabGroup : C1.Framework.StackPanel, IRibbonElement, IToolTipElement
    {
        /// <summary>
        /// The owning ribbon item, through which nearly every member reaches the ribbon control;
        /// SelectFirstVisibleTab casts it to RibbonContextualTabGroup.
        /// </summary>
        private IRibbonItem _owner;
        private RibbonTextElement _footerCellElement;
        /// <summary>
        /// Container for the group's tabs, created with this header as its owner but not added to
        /// Children, so it is combined with the header only in GetTabGroupBounds.
        /// </summary>
        private RibbonTabContainer _contextualElement;
        private Font _textFont;
        /// <summary>
        /// The tab color selects both the header brush and the caption color in UpdateStyle; it is
        /// Orange until set.
        /// </summary>
        private RibbonTabColor _color = RibbonTabColor.Orange;
        /// <summary>
        /// Transparent means no explicit caption color, so UpdateStyle falls back to the disabled
        /// or per-color palette entry.
        /// </summary>
        private Color _foreColor = Color.Transparent;
        private string _toolTip = string.Empty;
        /// <summary>
        /// Requested header visibility, kept apart from the element's own Visible flag so
        /// ApplyStyles can hide the header when the ribbon turns contextual headers off and restore
        /// this value when they are turned back on.
        /// </summary>
        private bool _visible = true;

        internal XRibbonContextualTabGroup(IRibbonItem owner)
        {
            HitTestable = true;
            _owner = owner;
            _footerCellElement = new RibbonTextElement(null);
            _contextualElement = new RibbonTabContainer(this);

            // Only the caption element is a child, so this panel's own layout covers the caption
            // alone.
            Children.Add(_footerCellElement);
        }

        internal bool HeaderVisible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextElement TextElement
        {
            get { return _footerCellElement; }
        }

        internal RibbonTabContainer BodyElement
        {
            get { return _contextualElement; }
        }

        internal RibbonTabColor TabColor
        {
            get { return _color; }
            set
            {
                // Only a real change requests a redraw, so assigning the same color again costs
                // nothing.
                if (_color != value)
                {
                    _color = value;
                    Invalidate();
                }
            }
        }

        internal Font TabGroupFont
        {
            get { return _textFont; }
            set
            {
                if (_textFont != value)
                {
                    _textFont = value;
                    // A font change goes through OnFooterTextFontChanged, which asks for a
                    // different ribbon update than the color setters do.
                    OnFooterTextFontChanged();
                }
            }
        }

        internal Color TextColor
        {
            get { return _foreColor; }
            set
            {
                if (_foreColor != value)
                {
                    _foreColor = value;
                    Invalidate();
                }
            }
        }

        public IRibbonItem RibbonItem
        {
            get { return _owner; }
        }

        internal string Text
        {
            get { return _footerCellElement.Text; }
            set
            {
                // Null is turned into an empty string before the comparison, so setting null over
                // empty text does nothing.
                if (value == null) value = string.Empty;
                if (_footerCellElement.Text != value)
                {
                    _footerCellElement.Text = value;
                    // updating the ribbon if text changed
                    IRibbonControl ribbon = _owner.RibbonControl;
                    // No ribbon update is requested for a hidden header, or while the item is not
                    // attached to a ribbon control.
                    if (ribbon != null && Visible)
                    {
                        ribbon.Update(false, true);
                    }
                }
            }
        }

        public string ToolTipText
        {
            get { return _toolTip; }
            set
            {
                if (value == null) value = string.Empty;
                _toolTip = value;
            }
        }
        
        internal bool IsInDesignMode()
        {
            IRibbonControl ribbonControl = _owner.RibbonControl;
            // False while the item has no ribbon control yet.
            return ribbonControl != null && ribbonControl.DesignMode;
        }

        internal RibbonStyle ActiveStyle
        {
            get
            {
                IRibbonControl ribbonControl = _owner.RibbonControl;
                // Null while the owner is not attached to a ribbon control, so callers must check
                // the result before using it.
                if (ribbonControl == null) return null;
                return ribbonControl.RibbonStyle;
            }
        }

        /// <summary>
        /// Spans the header and the tab container horizontally and starts below the colored top
        /// line. Example: header (10,0,100,30), container (5,30,120,90) and a line height of 4 give
        /// left 5, right 125 and Rectangle(5, 4, 120, 30 - 4 + 90 - 1 = 115).
        /// </summary>
        internal Rectangle GetTabGroupBounds(RibbonStyle style)
        {
            Rectangle r1 = GetBounds(null);
            Rectangle r2 = _contextualElement.GetBounds(null);
            // The top line height is a logical style constant, converted to device pixels for the
            // current DPI through the owner.
            int topLineHeight = ((ISupportDpi)_owner).LogicalToDeviceUnits(style.ConstSet[StyleConst.TabGroupTopLineHeight]);
            int left = Math.Min(r1.X, r2.X);
            int right = Math.Max(r1.Right, r2.Right);
            return new Rectangle(left, r1.Y + topLineHeight, right - left, r1.Height - topLineHeight + r2.Height - 1);
        }

        /// <summary>
        /// Update the style for drawing elements of tab group.
        /// </summary>
        /// <param name="ds"><see cref="DynamicStyle"/></param>
        /// <param name="te">Management objects in the current control.</param>
        /// <returns>True, if the style has been processed, otherwise False.</returns>
        protected override bool UpdateStyle(DynamicStyle ds, Element te)
        {
            // XView style set
            RibbonStyle style = ((XStyleSet)ds.Owner).StyleSet;
            // Style color set
            StyleColorSet colorSet = style.ColorSet;

            // Only the two style names below are handled; any other name returns false to report
            // that it was not processed.
            switch (ds.Name)
            {
                case "ContextTabGroup":
                    // The top border width is the TabGroupTopLineHeight constant, the same line
                    // that GetTabGroupBounds leaves out of the brush area.
                    ds.Border = new Thickness(0, style.ConstSet[StyleConst.TabGroupTopLineHeight], 0, 0);
                    {
                        StyleBrush brush = StyleBrush.None;
                        StyleColor color = StyleColor.None;
                        // A tab color without a case here leaves both the brush and the line color
                        // at None.
                        switch (((XRibbonContextualTabGroup)te).TabColor)
                        {
                            case RibbonTabColor.Blue:
                                brush = StyleBrush.TabGroup_Blue;
                                color = StyleColor.TabGroupLine_Blue;
                                break;
                            case RibbonTabColor.Cyan:
                                brush = StyleBrush.TabGroup_Cyan;
                                color = StyleColor.TabGroupLine_Cyan;
                                break;
                            case RibbonTabColor.Green:
                                brush = StyleBrush.TabGroup_Green;
                                color = StyleColor.TabGroupLine_Green;
                                break;
                            case RibbonTabColor.Orange:
                                brush = StyleBrush.TabGroup_Orange;
                                color = StyleColor.TabGroupLine_Orange;
                                break;
                            case RibbonTabColor.Red:
                                brush = StyleBrush.TabGroup_Red;
                                color = StyleColor.TabGroupLine_Red;
                                break;
                            case RibbonTabColor.Violet:
                                brush = StyleBrush.TabGroup_Violet;
                                color = StyleColor.TabGroupLine_Violet;
                                break;
                            case RibbonTabColor.Yellow:
                                brush = StyleBrush.TabGroup_Yellow;
                                color = StyleColor.TabGroupLine_Yellow;
                                break;
                        }
                        // The brush provider receives the combined header-and-tabs bounds from
                        // GetTabGroupBounds rather than this element's own bounds.
                        ds.BackBrushProvider = style.BrushSet.GetBrushProvider(brush, GetTabGroupBounds(style));
                        ds.BorderBrush = colorSet.GetBrush(color);
                    }
                    return true;

                case "TabGroupText":
                    // Priority: an explicit TextColor first, then the disabled text color, then
                    // the palette entry that matches the tab color.
                    if (TextColor != Color.Transparent)
                    {
                        ds.ForeColor = TextColor;
                    }
                    else if (!te.IsEnabled)
                    {
                        ds.ForeColor = colorSet[StyleColor.DisabledText];
                    }
                    else
                    {
                        // Here te is the caption element, so the tab color is read from its parent
                        // header.
                        switch (((XRibbonContextualTabGroup)te.Parent).TabColor)
                        {
                            case RibbonTabColor.Blue:
                                ds.ForeColor = colorSet[StyleColor.TabGroupText_Blue];
                                break;
                            case RibbonTabColor.Cyan:
                                ds.ForeColor = colorSet[StyleColor.TabGroupText_Cyan];
                                break;
                            case RibbonTabColor.Green:
                                ds.ForeColor = colorSet[StyleColor.TabGroupText_Green];
                                break;
                            case RibbonTabColor.Orange:
                                ds.ForeColor = colorSet[StyleColor.TabGroupText_Orange];
                                break;
                            case RibbonTabColor.Red:
                                ds.ForeColor = colorSet[StyleColor.TabGroupText_Red];
                                break;
                            case RibbonTabColor.Violet:
                                ds.ForeColor = colorSet[StyleColor.TabGroupText_Violet];
                                break;
                            case RibbonTabColor.Yellow:
                                ds.ForeColor = colorSet[StyleColor.TabGroupText_Yellow];
                                break;
                        }
                    }
                    return true;
            }
            return false;
        }

        internal void ApplyStyles(XStyleSet styleSet)
        {
            RibbonStyle style = styleSet.StyleSet;
            Style = styleSet[XRibbonStyles.ContextTabGroup];
            // The header height is the form title height constant, converted to device units.
            Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(style.ConstSet[StyleConst.FormTitleHeight]);

            Style textStyle = styleSet[XRibbonStyles.TabGroupText];
            // With a custom font the style is cloned, so the font applies to this caption only and
            // the shared TabGroupText style stays unchanged.
            if (TabGroupFont != null)
            {
                // creating tab cloned style
                textStyle = textStyle.Clone(); 
                textStyle.Font = TabGroupFont;
            }
            _footerCellElement.Style = textStyle;
            _footerCellElement.Height = -1;

            C1Ribbon rtbs = RibbonItem.RibbonControl as C1Ribbon;
            if (rtbs != null)
            {
                // When the ribbon hides contextual headers, this header is hidden; otherwise
                // HeaderVisible decides. If the ribbon control is not a C1Ribbon, Visible keeps
                // its current value.
                if (rtbs.ShowContextualGroupsHeaders)
                {
                    Visible = HeaderVisible;
                }
                else
                {
                    Visible = false;
                }
            }
        }

        private void OnFooterTextFontChanged()
        {
            IRibbonControl ribbon = _owner.RibbonControl;
            if (ribbon != null)
            {
                // A visible header requests Update(true, true); a hidden one only requests
                // Update(false).
                if (Visible)
                    ribbon.Update(true, true);
                else
                    ribbon.Update(false);
            }
        }

        private void Invalidate()
        {
            IRibbonControl ribbon = _owner.RibbonControl;
            // Skipped while the ribbon is initializing, so a series of property assignments during
            // setup does not trigger an update and a dirty mark for each change.
            if (ribbon != null && !ribbon.Initializing)
            {
                ribbon.Update(false);
                SetDirty();
            }
        }

        internal void SelectFirstVisibleTab()
        {
            RibbonContextualTabGroup tabCollection = (RibbonContextualTabGroup)_owner;
            C1Ribbon ribbon = tabCollection.Ribbon;
            if (ribbon != null)
            {
                RibbonHost expArea = ribbon.RibbonRoot;
                // A hidden ribbon root is activated before any tab is selected.
                if (expArea.IsHidden)
                    expArea.OnMouseActivated();

                // Picks the first tab in collection order that is both visible and clickable; if
                // none qualifies, the selection is left unchanged.
                foreach (RibbonTab item in tabCollection.Tabs)
                {
                    if (item.Visible && item.Clickable)
                    {
                        ribbon.SelectedTab = item;
                        break;
                    }
                }
            }
            // Click is raised even when the group has no ribbon or no tab was selected.
            tabCollection.RaiseClick();
        }

        /// <summary>
        /// See <see cref="Element.HitTest"/> for more information.
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public override Element HitTest(Point pt)
        {
            // Outside design mode the base hit test applies. In design mode only the header itself
            // can be returned, never a child, and only for a point inside its bounds after
            // deflating them by the style's right-to-left aware margins; a point within the
            // margins hits nothing.
            if (!this.IsInDesignMode())
            {
                return base.HitTest(pt);
            }
            if (!Visible || !Bounds.Contains(pt))
            {
                return null;
            }
            Rectangle bounds = RenderStyle.MarginsRtl.Deflate(Bounds);
            if (!bounds.Contains(pt))
            {
                return null;
            }
            return this;
        }
        protected override void OnStateChanged(ElementFlags oldFlags)
        {
            base.OnStateChanged(oldFlags);
            // The XOR is true only when the hot state flipped. For example, a header that was hot
            // (MouseHot set) and is no longer hot gives false XOR true, so UpdateTabHotState runs;
            // an unchanged state skips it.
            if (IsHot ^ ((oldFlags & ElementFlags.MouseHot) == ElementFlags.MouseHot))
            {
                UpdateTabHotState();
            }
        }

        /// <summary>
        /// See <see cref="Element.OnMouseDown"/> for more information.
        /// </summary>
        /// <param name="e"></param>
        public override void OnMouseDown(MouseEventArgs e)
        {
            // Presses are ignored until the header is hot; a left press then selects the group's
            // first visible tab, and a right press is passed on to the ribbon's tab area.
            if (IsHot)
            {
                base.OnMouseDown(e);
                if (e.Button == MouseButtons.Left)
                {
                    SelectFirstVisibleTab();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    C1Ribbon rtbs = _owner.RibbonControl as C1Ribbon;
                    if (rtbs != null) rtbs.RibbonRoot.TabArea.OnMouseDown(e);
                }
            }
        }

        /// <summary>
        /// See <see cref="Element.OnMouseUp"/> for more information.
        /// </summary>
        /// <param name="e"></param>
        public override void OnMouseUp(MouseEventArgs e)
        {
            // A release over a header that is not hot marks it hot outside design mode, while in
            // design mode a left release selects the first visible tab; a right release on a hot
            // header goes to the tab area.
            if (!IsHot)
            {
                if (!IsInDesignMode())
                {
                    IsHot = true;
                }
                else if (e.Button == MouseButtons.Left)
                {
                    SelectFirstVisibleTab();
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                C1Ribbon rtbs = _owner.RibbonControl as C1Ribbon;
                if (rtbs != null) rtbs.RibbonRoot.TabArea.OnMouseUp(e);
            }
        }

        internal void UpdateTabHotState()
        {
            // Enter and leave events are raised only when the owner is a RibbonTab; for any other
            // owner nothing happens.
            RibbonTab tab = _owner as RibbonTab;
            if (tab != null)
            {
                if (IsHot)
                {
                    tab.RaiseMouseEnter();
                }
                else
                {
                    tab.RaiseMouseLeave();
                }
            }
        }
    }
}
