/*
 * Builds one clickable row of a ribbon list. The row's first child, when it is a MenuLabelItem,
 * supplies its caption, and the remaining XRibbonButton children can be collected for item
 * navigation. A click, a mnemonic or AcquireContextMenuHandle all go through OnActivate, which
 * raises Clicked and then forwards to the owning RibbonListItem. ApplyStyle2 turns the whole row
 * non-hit-testable when it holds an ItemSeparator2, before styling its children. That order
 * matters because the child label reads Parent.HitTestable to choose between header and normal
 * styling, and UpdateStyle only paints the hot look on hit-testable rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;
using System.Security.Permissions;

using C1.Util.Win;

class ListItemContainer
    : XRibbonElement, RibbonItemInfo
{
    string m_cachedTitle = string.Empty;

    internal ListItemContainer(IRibbonItem a)
        : base(a)
    {
    }

    #region ** RibbonItemInfo

    string RibbonItemInfo.GetLabel()
    {
        return GetToolTipText();
    }

    /// <summary>
    /// Places the item 9 px in from the leading edge, mirrored in right-to-left, and a third of the
    /// bounds height above the top. For example, bounds (100, 50, 200, 30) and an item 40 wide give
    /// x = 109 left-to-right or 300 - 40 - 9 = 251 right-to-left, and y = 50 - 10 = 40.
    /// </summary>
    Point RibbonItemInfo.PreferredItemLocation(Size itemSize, Rectangle bounds)
    {
        int x = !IsRightToLeft
            ? bounds.X + 9
            : bounds.Right - itemSize.Width - 9;
        int y = bounds.Y - bounds.Height / 3;

        var p = new Point(x, y);

        return p;
    }

    /// <summary>
    /// Activates the row at once and returns null, so no drop-down result is produced.
    /// </summary>
    DropDownResult RibbonItemInfo.AcquireContextMenuHandle()
    {
        OnActivate();

        return null;
    }

    #endregion

    /// <summary>
    /// Shares m_cachedTitle with GetNameText, while GetCaptionText reads the label child instead,
    /// so the two texts can differ.
    /// </summary>
    internal string ContentElement
    {
        get
        {
            return m_cachedTitle;
        }

        set
        {
            m_cachedTitle = value;
        }
    }

    internal override string GetNameText()
    {
        return m_cachedTitle;
    }

    /// <summary>
    /// Returns empty when there are no children or the first child is not a MenuLabelItem.
    /// </summary>
    internal override string GetCaptionText()
    {
        string title = string.Empty;

        if (HasChildren)
        {
            var h = Children[0] as MenuLabelItem;
            if (h != null)
            {
                title = h.Text;
            }
        }

        return title;
    }

    /// <summary>
    /// Appends to the caller's list in child order, skipping non-buttons and any button that is
    /// hidden or not hit-testable.
    /// </summary>
    internal void CollectButtons(List<RibbonItemInfo> a)
    {
        // add all visible and enabled buttons...
        foreach (Element a1 in Children)
        {
            var xb = a1 as XRibbonButton;
            if (xb != null
                && xb.Visible == true
                && xb.GetFlags(ElementFlags.HitTestable) == true)
            {
                a.Add((RibbonItemInfo)xb);
            }
        }
    }

    #region ** View

    internal override void OnActivate()
    {
        RaiseClicked();
        ActivateListItem();
    }

    /// <summary>
    /// Hot is cleared before activating so the row is not drawn highlighted while the click is
    /// handled, then set again only if the mouse is still over the row.
    /// </summary>
    public override void OnClick(EventArgs a)
    {
        IsHot = false;

        OnActivate();

        // restore hot after clicking
        if (RibbonUtil.IsMouseOverElement(this))
        {
            IsHot = true;
        }
    }

    #endregion

    #region ** Style

    #region ** ListItem

    protected override bool UpdateStyle(DynamicStyle a, Element b)
    {
        var rst = ((XStyleSet)a.Owner).RibbonStyle;
        var cs = ((XStyleSet)a.Owner).RibbonStyle.ColorSet;

        // Claims only the "ListItem" style name; returning false for any other name leaves it to
        // other handlers.
        if (a.Name == "ListItem")
        {
            if (HitTestable && IsHot)
            {
                a.BackBrushProvider = rst.BrushSet.GetProvider(StyleBrush.DropDownHotItem);
                a.Border = RibbonItem.LogicalToDeviceThickness(new Thickness(1, 0));
            }
            return true;
        }

        return false;
    }

    internal override void ApplyStyle2(XStyleSet a)
    {
        Style = a[XAppMenuStyles.ListItem];

        if (!HasChildren)
        {
            return;
        }

        // A single separator child is enough to make the row non-hit-testable; later children are
        // not checked.
        foreach (Element a1 in Children)
        {
            if (a1 is ItemSeparator2)
            {
                HitTestable = false;
                break;
            }
        }

        // This pass runs after HitTestable is settled, so MenuLabelItem.ApplyStyle2 sees the final
        // value when it picks its header or label style.
        foreach (Element a3 in Children)
        {
            var xe = a3 as XRibbonElement;
            if (xe != null)
            {
                xe.ApplyStyle2(a);
            }
        }
    }
    #endregion

    #endregion

    #region ** Layout

    protected override void LayoutChildren(Graphics g)
    {
        // Base layout runs first so the element widths used by the truncation are current.
        base.LayoutChildren(g);

        if (HasChildren)
        {
            var lie = Children[0] as MenuLabelItem;
            if (lie != null)
            {
                // layout texts
                lie.Label.TruncateToParentWidth(g);
            }
        }
    }

    #endregion

    #region ** properties

    // base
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
    /// Built from the zero-based position in the parent, so the third child yields "List Item 2".
    /// Without a parent, or when not found, it stays "List Item " with its trailing space.
    /// </summary>
    protected override string AccName
    {
        get
        {
            string a = "List Item ";
            Element xge = Parent;
            if (xge != null)
            {
                int i = xge.Children.IndexOf(this);
                if (i >= 0)
                {
                    a += i.ToString();
                }
            }
            return a;
        }
    }

    #endregion
    #region ** private

    void ActivateListItem()
    {
        // Only an owner that is a RibbonListItem receives the click; for any other owner this does
        // nothing.
        var rb = RibbonItem as RibbonListItem;
        if (rb != null)
        {
            rb.HandleClick();
        }
    }

    #endregion
}
