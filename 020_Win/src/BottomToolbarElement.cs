/*
 * A bottom toolbar element that cannot be dragged itself and accepts drops of draggable elements
 * except DropExcludedElement. Its style and height come from the style set, using the QAT item
 * height, and it updates its hot state whenever the hot flag flips.
 */
#nullable disable
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Collections;

#region BottomToolbarElement
internal class BottomToolbarElement : XRibbonElement
{
    internal BottomToolbarElement(IRibbonItem ribbonItem) : base(ribbonItem)
    {
    }

    public override bool IsDraggable
    {
        get 
        {
            return false; 
        }
    }

    public override bool CanAcceptDrop(XRibbonElement ri)
    {
        return ri.IsDraggable && !(ri is DropExcludedElement);
    }

    /// <summary>
    /// In design mode only XRibbonElement children are tested, from last to first, after converting
    /// pt to this element's coordinates; the first match wins.
    /// </summary>
    public override Element HitTest(Point pt)
    {
        if (!IsInDesignMode())
        {
            return base.HitTest(pt);
        }
        if (!Visible)
        {
            return null;
        }
        pt.Offset(-Bounds.X, -Bounds.Y);
        for (int i = Children.Count - 1; i >= 0; i--)
        {
            Element e = Children[i];
            if (e is XRibbonElement)
            {
                Element result = e.HitTest(pt);
                if (result != null)
                    return result;
            }
        }
        return null;
    }

    internal override void ApplyStyle2(XStyleSet ss)
    {
        Style = ss[XRibbonStyles.BottomToolBar];
        Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ss.RibbonStyle.ConstSet[StyleConst.QatItemHeight]);
        base.ApplyStyle2(ss);
    }

    protected override void OnStateChanged(Element.ElementFlags oldFlags)
    {
        base.OnStateChanged(oldFlags);
        if (IsHot != ((oldFlags & Element.ElementFlags.Hot) != 0))
        {
            UpdateHotState();
        }
    }

    protected override string AccName
    {
        get
        {
            return "Bottom Toolbar";
        }
    }

    /// <summary>
    /// True only when the toolbar is visible and has at least one child.
    /// </summary>
    internal bool ContentElement
    {
        get
        {
            return Visible && Children.Count > 0;
        }
    }
}
#endregion
