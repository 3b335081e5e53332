/*
 * Places an application menu submenu over the parent popup's items pane, in screen coordinates.
 * Its height either matches the pane or, with AllowExtendedSubmenuHeight, grows to fit the
 * laid-out content and is clipped to the screen's working area.
 */
using C1.Framework;
using C1.Win.Ribbon;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Places an application menu submenu over the item pane of the menu's popup.
/// </summary>
internal class SubmenuPlacer : RibbonDropDownView
{
    public SubmenuPlacer(XRibbonDropDownBase owner) : base(owner)
    {
    }

    protected override bool ComputeDropDownBounds(ref int x, ref int y, ref int width, ref int height, Rectangle screen)
    {
        this.View.AutoSizeElement = AutoSizeElement.Both;
        DropDownPopupBase parentPopup = this.Owner.PopupScopeNode;
        // Without a parent popup the bounds stay unchanged. True is returned in both cases.
        if (parentPopup != null)
        {
            RibbonApplicationMenu appMenu = ((C1Ribbon)((IRibbonElement)this.Owner).RibbonItem.RibbonControl).ApplicationMenu;
            Element itemsPane = appMenu.AppButtonElement.DropDownPane.ItemsPane;
            Rectangle bounds = parentPopup.View.GetBounds(itemsPane);
            bounds = parentPopup.View.RectangleToScreen(bounds);
            // The content is inset by 1 and shrunk by 2, and the window is 4 larger. For example,
            // a pane 300 wide gives content 298 wide and a window 302 wide.
            bounds.X -= 1;
            bounds.Y -= 1;
            bounds.Width -= 2;
            bounds.Height -= 2;
            ScrollablePanel scrollPanel = this.Host.ScrollPanel;
            // The scroll position is reset and the widths are fixed before any layout, so content
            // is measured at the pane's width.
            scrollPanel.ScrollPosition = Point.Empty;
            this.Host.ScrollablePanel.Width = bounds.Width;
            scrollPanel.Width = bounds.Width;
            x = bounds.X;
            y = bounds.Y;
            width = bounds.Width + 4;
            if (!appMenu.AllowExtendedSubmenuHeight)
            {
                this.Host.ExtraItemElements.Size = bounds.Size;
                height = bounds.Height + 4;
            }
            else
            {
                this.Host.ExtraItemElements.Width = bounds.Width;
                // The panel is laid out before and after UpdateLayout, so scrollPanel.Height
                // reflects the content at the new width.
                scrollPanel.Height = -1;
                using (Graphics g = this.View.CreateGraphics())
                {
                    scrollPanel.Layout(g);
                }
                this.UpdateLayout();
                using (Graphics g = this.View.CreateGraphics())
                {
                    scrollPanel.Layout(g);
                }
                // Content shorter than the pane is stretched to the pane's height. Taller content
                // grows the window instead.
                if (scrollPanel.Height < bounds.Height)
                {
                    this.Host.ExtraItemElements.Height = bounds.Height;
                    height = bounds.Height + 4;
                }
                else
                {
                    this.Host.ExtraItemElements.Height = scrollPanel.Height;
                    height = scrollPanel.Height + 4;
                    Rectangle workingArea = Screen.FromRectangle(screen).WorkingArea;
                    // Clipped to the working area. For example, with y = 100, a height of 900 and
                    // a bottom of 800, height becomes 700 and the items area becomes 696.
                    if (y + height > workingArea.Bottom)
                    {
                        height = workingArea.Bottom - y;
                        this.Host.ExtraItemElements.Height = height - 4;
                    }
                }
            }
        }
        return true;
    }
}
