/*
 * Shows the quick access toolbar's overflow pane as an interactive, framed popup. ComputePlacement
 * lays the pane out at its own size, fits the result to the screen's working area and positions it
 * against the reference rectangle. The show and hide refresh hooks rebuild the UI Automation
 * children. Those children come from the nested container view: the pane's items, followed by the
 * ribbon's customize button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;

internal class QuickAccessPanel : DropDownPopupBase
{
    private QatShevronPane _pane;

    /// <summary>
    /// Looked up again on every access and may be null, which is why both refresh hooks call it
    /// with a null check.
    /// </summary>
    private UiaItem UiaItem => RibbonRootItem.FindCachedItem(RibbonOwner.RibbonItem, RibbonOwner);

    public QuickAccessPanel(XRibbonDropDownBase ownerDropDown)
        : base(ownerDropDown)
    {
        _pane = ownerDropDown.ImageCell as QatShevronPane;
        IsInteractive = true;
        EnterDisabled = true;
        HasFrame = true;
    }

    protected override void ComputePlacement(ref int x, ref int y, ref int width, ref int height, Rectangle refRect)
    {
        bool reverse = ((C1Ribbon)RibbonOwner.RibbonItem.RibbonControl).IsRightToLeft;

        // Clears the scroll position, the scroll buttons and every size before Layout. An earlier
        // opening may have narrowed the owner item at the clamp below, and that width must not be
        // measured again.
        _pane.OwnerItem.ScrollPosition = Point.Empty;
        _pane.OwnerItem.ButtonPrevious.Visible = false;
        _pane.OwnerItem.ButtonNext.Visible = false;
        _pane.OwnerItem.Width = -1;
        _pane.CurrentStyle.Width = -1;
        _pane.Width = -1;
        _pane.Height = -1;

        using (Graphics g = ContentView.CreateGraphics())
            _pane.Layout(g);
        width = _pane.Width;
        height = _pane.Height;

        // Adds 4 to each dimension of the measured pane, so a 300x60 pane gives a 304x64 popup.
        width += 4;
        height += 4;

        Rectangle screen = Screen.FromRectangle(refRect).WorkingArea;
        int extraWidth = 0;
        // Clamps to the screen and narrows the owner item by the overflow. For example, a width of
        // 2000 on a 1920 wide work area gives an extraWidth of 80.
        if (width > screen.Width)
        {
            extraWidth = width - screen.Width;
            width = screen.Width;
        }
        if (extraWidth > 0)
        {
            _pane.OwnerItem.Width = _pane.CurrentStyle.Width - extraWidth;
        }
        if (!reverse)
        {
            // align to left border
            x = refRect.X;
            if ((x + width) > screen.Right)
                x = screen.Right - width;
        }
        else
        {
            // show right aligned
            x = refRect.Right - width;
        }
        if (x < screen.Left)
            x = screen.Left;

        // Opens below the reference rectangle and flips above it only when the bottom would
        // overflow; the top edge is not clamped afterwards.
        y = refRect.Bottom;
        if (y + height > screen.Bottom)
            y = refRect.Top - height;
    }
    protected override void OnHiddenRefresh()
    {
        base.OnHiddenRefresh();
        UiaItem?.RefreshInnerItems();
    }
    protected override void OnShownRefresh()
    {
        base.OnShownRefresh();
        UiaItem?.RefreshInnerItems();
    }
    internal override XView CreateView()
    {
        return new QatUiaContainer();
    }
    private class QatUiaContainer : CalendarView, ISupportUiaContainer
    {
        private QatShevronPane Pane => (QatShevronPane)Element;
        private MoreControlsItem XOwner => (MoreControlsItem)Pane?.OwnerDropDown;
        /// <summary>
        /// Wraps the pane's items first and appends the customize button last, exposed as a toggle
        /// button named "Customize Qat".
        /// </summary>
        IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
        {
            List<UiaItem> innerItems = RibbonRootItem.CreateUiaItemsFromArrayList(parent, Pane.Items, null);
            innerItems.Add(new UiaToggleButton(
                (ISupportUia)XOwner.OwnerRibbon.CustomizeButton,
                (IUiaToggleButton)XOwner.OwnerRibbon.CustomizeButton,
                parent,
                "Customize Qat",
                null,
                null,
                XOwner.OwnerRibbon.CustomizeButton,
                (ISupportUiaContainer)XOwner.OwnerRibbon.CustomizeButton));
            return innerItems;
        }
        /// <summary>
        /// Ignores both arguments and only returns the cached item for the owner's ribbon item, so
        /// it never creates one.
        /// </summary>
        public override UiaItem GetUiaItem(bool create = false, UiaItem parent = null)
        {
            return RibbonRootItem.FindCachedItem(XOwner?.RibbonItem, this);
        }
    }
}
