/*
 * Provides the ribbon's configuration toolbar strip: an element that cannot be dragged itself but
 * accepts drops of any draggable element except a DropExcludedElement, with its height set to the
 * tab area height for the current DPI.
 */
using System.Drawing;
using C1.Framework;
using C1.Win.Ribbon;

internal class ConfigToolbarElement : XRibbonElement
{
    internal ConfigToolbarElement(IRibbonItem owner)
        : base(owner)
    {
    }

    public override bool IsDraggable
    {
        get { return false; }
    }

    public override bool CanAcceptDrop(XRibbonElement element)
    {
        return element.IsDraggable && !(element is DropExcludedElement);
    }

    /// <summary>
    /// In design mode the point is moved into this element's coordinates and children are tested
    /// from last to first, so the topmost XRibbonElement child wins; other children are skipped,
    /// and the strip itself is never returned.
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
                Element el = e.HitTest(pt);
                if (el != null) return el;
            }
        }
        return null;
    }

    internal override void ApplyStyle2(XStyleSet styleSet)
    {
        Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(styleSet.StyleSet.ConstSet[StyleConst.TabAreaHeight]);
        Style = styleSet[XRibbonStyles.ConfigToolBar];
        base.ApplyStyle2(styleSet);
    }

    protected override void OnStateChanged(ElementFlags flags)
    {
        base.OnStateChanged(flags);
        // UpdateHotState runs only when the hot state actually flipped.
        if (IsHot ^ ((flags & ElementFlags.MouseHot) == ElementFlags.MouseHot))
        {
            UpdateHotState();
        }
    }

    protected override string AccName
    {
        get { return "Configuration Toolbar"; }
    }
}
