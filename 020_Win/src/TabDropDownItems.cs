/*
 * Shows a ribbon tab's content as a popup. Its height comes from the style's content-area constant
 * for the current view mode plus the tab pages area margins, and its width from the ribbon,
 * optionally capped by TabPopupWidth. The popup sits under the ribbon's header area and is
 * anchored to its left edge, or its right edge in right-to-left mode. Non-balloon tooltips are
 * moved so they appear just below the popup, lined up with the hovered group, button, item or
 * launcher. The show and hide hooks refresh the UI Automation children, which the tab builds
 * through BuildUiaItems.
 */
using System.Windows.Forms;
using System.Drawing;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.SuperTooltip;
using C1.Win.Accessibility;
using System.Collections.Generic;

internal class TabDropDownItems : DropDownPopupBase
{
    private RibbonTabDropDown _tabDropDown;

    private C1.Win.Accessibility.UiaItem UiaItem => RibbonRootItem.FindCachedItem(_tabDropDown.RibbonItem, _tabDropDown);

    public TabDropDownItems(RibbonTabDropDown ownerDropDown)
        : base(ownerDropDown)
    {
        _tabDropDown = ownerDropDown;
        IsInteractive = true;
        EnterDisabled = true;
    }

    protected override void ComputePlacement(ref int x, ref int y, ref int width, ref int height, Rectangle refRect)
    {
        ContentView.AutoSizeElement = AutoSizeElement.Both;
        C1Ribbon ribbon = (C1Ribbon)RibbonOwner.RibbonItem.RibbonControl;
        width = ribbon.Width;
        if (ribbon.ViewMode == ViewMode.Simplified)
            height = LogicalToDeviceUnits(ribbon.RibbonStyle.ConstSet[StyleConst.SimplifiedContentAreaHeight]);
        else
            height = LogicalToDeviceUnits(ribbon.RibbonStyle.ConstSet[StyleConst.ContentAreaHeight]);
        // For example, a content-area constant of 100 logical units at 150% scaling gives 150, and
        // top and bottom margins of 2 and 3 make it 155.
        height += ribbon.RibbonRoot.Styles[XRibbonStyles.TabPagesArea].Margins.Height;

        Rectangle screen = Screen.FromControl(ribbon).WorkingArea;
        Rectangle rect = ribbon.GetBounds(ribbon.RibbonRoot.HeaderArea);
        rect = ribbon.RectangleToScreen(rect);
        // When the ribbon has a parent, the horizontal extent is taken from the ribbon's own
        // bounds in screen coordinates instead of from the header area.
        if (ribbon.Parent != null)
        {
            Rectangle bounds = ribbon.Parent.RectangleToScreen(ribbon.Bounds);
            rect.X = bounds.X;
            rect.Width = bounds.Width;
        }

        if (!RibbonOwner.IsRightToLeft)
        {
            x = rect.X;
            if (ribbon.TabPopupWidth > 0 && ribbon.TabPopupWidth < width)
                width = ribbon.TabPopupWidth;
        }
        else
        {
            x = rect.Right - width;
            // Keeps the right edge fixed when capping. With rect.Right=1200 and width=1000, x is
            // 200; a TabPopupWidth of 600 moves x to 600 and sets width to 600.
            if (ribbon.TabPopupWidth > 0 && ribbon.TabPopupWidth < width)
            {
                x += width - ribbon.TabPopupWidth;
                width = ribbon.TabPopupWidth;
            }
        }

        y = rect.Bottom;
        // When the bottom would overflow, the popup flips above the tab row, so it does not cover
        // the tabs.
        if (y + height > screen.Bottom)
            y = rect.Bottom - ribbon.RibbonRoot.TabRow.Height - height;
    }
    protected override void OnShownRefresh()
    {
        base.OnShownRefresh();
        UiaItem?.RefreshInnerItems();
    }
    protected override void OnHiddenRefresh()
    {
        base.OnHiddenRefresh();
        UiaItem?.RefreshInnerItems();
    }
    internal override XView CreateView()
    {
        return new TabUiaContainer();
    }
    protected override Color GetPopupBackColor(RibbonStyle style)
    {
        return style.ColorSet[StyleColor.TabBackground];
    }
    /// <summary>
    /// Balloon tooltips keep their location. Otherwise the hit element is walked up to the nearest
    /// ribbon element, and x is taken from its label, its own bounds, its item's bounds, or 2
    /// pixels outside its group's launcher. Any other element keeps the default location.
    /// </summary>
    protected override void OnTooltipPopupShowing(PopupEventArgs e)
    {
        if (ContentView.EffectiveTooltip.IsBalloon)
            return;

        Point pt = ContentView.PointToClient(e.Location);
        Element element = ContentView.HitTest(pt);
        while (element != null && !(element is IRibbonElement))
            element = element.Parent;
        if (element == null)
            return;

        bool rightToLeft = RibbonOwner.IsRightToLeft;
        Rectangle bounds;
        if (element is XRibbonGroup)
        {
            bounds = ContentView.GetBounds(((XRibbonGroup)element).LabelElement);
            pt.X = rightToLeft ? bounds.Right : bounds.X;
        }
        else if (element is XRibbonGroupButton)
        {
            bounds = ContentView.GetBounds(element);
            pt.X = rightToLeft ? bounds.Right - 1 : bounds.X + 1;
        }
        else
        {
            IRibbonItem ribbonItem = ((IRibbonElement)element).RibbonItem;
            RibbonItem item = ribbonItem as RibbonItem;
            if (item != null)
            {
                bounds = ContentView.GetBounds(item.XRibbonElement);
                pt.X = rightToLeft ? bounds.Right : bounds.X;
            }
            else
            {
                RibbonGroup group = ribbonItem as RibbonGroup;
                if (group != null && group.HasLauncherButton)
                {
                    bounds = ContentView.GetBounds(group.XRibbonGroup.Launcher);
                    pt.X = rightToLeft ? bounds.Right + 2 : bounds.X - 2;
                }
                else
                {
                    return;
                }
            }
        }
        // The tooltip is placed one pixel below the bottom of the content view, then converted
        // back to screen coordinates.
        pt.Y = ContentView.Bottom;
        pt.Y += 1;
        e.Location = ContentView.PointToScreen(pt);
    }

    private class TabUiaContainer : CalendarView, ISupportUiaContainer
    {
        private RibbonPaneContainer Pane => (RibbonPaneContainer)Element;
        private RibbonTabDropDown XOwner => (RibbonTabDropDown)Pane?.OwnerDropDown;
        public override C1.Win.Accessibility.UiaItem GetUiaItem(bool create = false, C1.Win.Accessibility.UiaItem parent = null)
        {
            return RibbonRootItem.FindCachedItem(((XRibbonDropDownPane)Pane)?.OwnerItem, this);
        }
        /// <summary>
        /// Returns null when the owner or its ribbon item is missing, because of the
        /// null-conditional chain.
        /// </summary>
        IEnumerable<C1.Win.Accessibility.UiaItem> ISupportUiaContainer.GetInnerItems(C1.Win.Accessibility.UiaItem parent) => ((RibbonTab)XOwner?.RibbonItem)?.BuildUiaItems(parent);
    }
}
