/*
 * Models a non-draggable top toolbar on a ribbon that accepts drops of draggable elements and
 * sizes itself from the style set. In design mode, hit testing is limited to its ribbon child
 * elements; otherwise the base logic is used.
 */
using System.Windows.Forms;
using System.Drawing;
using C1.Framework;
using C1.Win.Ribbon;

internal class TopToolbar : XRibbonElement
{
	public override bool IsDraggable => false;

	internal TopToolbar(IRibbonItem item)
		: base(item)
	{
	}

	public override bool CanAcceptDrop(XRibbonElement p)
	{
		// Non-draggable elements are always rejected, as is a DropExcludedElement.
		if (p.IsDraggable)
		{
			return !(p is DropExcludedElement);
		}
		return false;
	}

	public override Element HitTest(Point p)
	{
		if (!IsInDesignMode())
		{
			return base.HitTest(p);
		}
		if (!Visible)
		{
			return null;
		}
		// Moves the point into this element's coordinate space before testing the children, which
		// are checked from last to first.
		p.Offset(-Bounds.X, -Bounds.Y);
		for (int num = Children.Count - 1; num >= 0; num--)
		{
			Element element = Children[num];
			if (element is XRibbonElement)
			{
				Element element2 = element.HitTest(p);
				if (element2 != null)
				{
					return element2;
				}
			}
		}
		return null;
	}

	internal override void ApplyStyle2(XStyleSet styles)
	{
		base.Style = styles[XRibbonStyles.TopToolBar];
		// The height comes from the QatItemHeight constant, converted from logical to device units
		// for the current DPI.
		base.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(styles.p_b.ConstSet[StyleConst.QatItemHeight]);
		base.ApplyStyle2(styles);
	}

	protected override void OnStateChanged(ElementFlags oldState)
	{
		base.OnStateChanged(oldState);
		// UpdateHotState runs only when the Hot flag actually changed.
		if (base.IsHot != ((oldState & ElementFlags.Hot) == ElementFlags.Hot))
		{
			UpdateHotState();
		}
	}

	protected override string AccName => "Top Toolbar";

	internal bool ContentElement
	{
		get
		{
			if (Visible)
			{
				// Counts as having content only when it is visible and has at least one child.
				return base.Children.Count > 0;
			}
			return false;
		}
	}
}
