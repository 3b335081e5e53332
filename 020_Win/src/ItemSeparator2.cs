/*
 * Lays out and styles a separator element, choosing style and size from where it is hosted: menu,
 * group, list item, quick access toolbar, toolbar, status bar, application menu, backstage or a
 * split or menu item. SetCollapsed stores a flag and restyles; the style pass then shrinks or
 * hides the separator. Mouse handling passes presses through only when enabled and hot, and
 * right-button presses start and finish a click sequence in every case.
 */
using C1.Framework;
using C1.Win.Ribbon;
using System.Drawing;
using System.Windows.Forms;

internal class ItemSeparator2 : XRibbonElement
{
	/// <summary>
	/// Starts outside hit testing; ApplyStyle2 turns it back on in design mode and in the group,
	/// toolbar and quick access toolbar placements.
	/// </summary>
	internal ItemSeparator2(C1.Win.Ribbon.IRibbonItem ribbon) : base(ribbon)
	{
		// do not participate into HitTest
		HitTestable = false;
	}

	public override bool CanBeAddedToQat
	{
		get
		{
			return true;
		}
	}

	bool collapsed = false;

	internal void SetCollapsed(bool f)
	{
		// Restyles only on an actual change, so repeated calls with the same value cost nothing.
		if (collapsed != f)
		{
			collapsed = f;
			RefreshStyle();
		}
	}

	internal override void ApplyStyle2(XStyleSet styleSet)
	{
		if (IsInDesignMode())
		{
			HitTestable = true;
		}
		RibbonStyle ribbonStyle = styleSet.RibbonStyle;
		Style style;
		Size size = default(Size);
		// The branches are tested in order and the first match wins, so a separator inside a menu
		// never gets the group layout; when none match, the style and size stay as they were.
		if (IsInsideMenu)
		{
			if (ButtonOffsetX)
			{
				// Drops any child elements once ButtonOffsetX is set, then clears the flag so this
				// runs once.
				Children.Clear();
				ButtonOffsetX = false;
			}
			Style = styleSet[XGroupStyles.HiddenItemSeparator];
			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
		}
		else if (IsInGroup)
		{
			RibbonGroup g = RibbonItem.Owner as RibbonGroup;
			// Takes the group's large item height when the owner is a RibbonGroup, else the scaled
			// style constant.
			size.Height = g != null ? g.XRibbonGroup.LargeItemHeight : ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.LargeItemHeight]);
			if (!collapsed && !IsHiddenInBackstageLayout)
			{
				style = styleSet[XGroupStyles.GroupItemSeparator];
				size.Width = style.InflateWidth(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.ItemSeparatorWidth]));
			}
			else
			{
				// A collapsed group separator stays one pixel wide with a hidden style instead of
				// taking no width.
				style = styleSet[XGroupStyles.HiddenItemSeparator];
				size.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
			}

			Style = style;
			Size = size;

			HitTestable = true;
		}
		else if (IsInListItem)
		{
			Style = styleSet[XAppMenuStyles.ListItemSeparator];
			Height = Style.InflateHeight(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1));
		}
		else if (this.IsHostedInQAT || IsInTopOrBottomToolBar)
		{
			style = styleSet[XQatStyles.Separator];
			Style = style;
			// Collapsed gives zero width; otherwise the scaled separator width grown by the
			// style's horizontal padding.
			size.Width = collapsed ? 0 : style.InflateWidth(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.ItemSeparatorWidth]));
			size.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.QatItemHeight]);
			Size = size;
			HitTestable = true;
		}
		else if (IsInToolBar)
		{
			style = styleSet[XCommonStyles.ToolBarSeparator];
			Style = style;
			size.Width = collapsed ? 0 : style.InflateWidth(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.ItemSeparatorWidth]));
			size.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SmallItemHeight]);
			Size = size;
			HitTestable = true;
		}
		else if (HasStatusBarChild)
		{
			style = styleSet[XStatusBarStyles.ItemSeparator];
			Style = style;
			// do not occupy space if collapsed
			size.Width = collapsed ? 0 : style.InflateWidth(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.StatusBarSeparatorWidth]));
			size.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.StatusBarHeight]);
			Size = size;
		}
		else if (IsInApplicationMenu)
		{
			Style = styleSet[XAppMenuStyles.AppMenuItemSeparator];
			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
		}
		else if (IsInBackstage)
		{
			Style = styleSet[XBackStageViewStyles.ItemSeparator];
			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
		}
		else if (IsLargeInGroup)
		{
			Style = styleSet[XMenuStyles.LargeItemSeparator];
			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(3);
		}
		else if (IsInMenuOrSplit)
		{
			if (ButtonOffsetX)
			{
				Children.Clear();
				ButtonOffsetX = false;
			}
			// A neighbor that is visible switches to the panel separator style.
			if (HasVisibleNeighbor)
			{
				style = styleSet[XDropDownStyles.PanelSeparator];
			}
			else
			{
				style = styleSet[XMenuStyles.ItemSeparator];
			}
			Style = style;
			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(3);
		}
	}

	protected override void OnStateChanged(C1.Framework.Element.ElementFlags oldFlags)
	{
		base.OnStateChanged(oldFlags);
		if (IsHot != ((oldFlags & C1.Framework.Element.ElementFlags.Hover) != 0))
		{
			UpdateHotState();
		}
	}

	public override void OnMouseDown(MouseEventArgs e)
	{
		// Base handling only when enabled and hot, but a right-button press starts its press
		// sequence regardless.
		if (IsEnabled && IsHot)
		{
			base.OnMouseDown(e);
		}
		if (e.Button == MouseButtons.Right)
		{
			BeginMousePress(e);
		}
	}

	public override void OnMouseUp(MouseEventArgs e)
	{
		// A disabled separator passes hot state to its original host; an enabled one that is not
		// hot becomes hot and skips base handling for this release.
		if (!IsEnabled)
		{
			C1.Framework.Element owner = RibbonUtil.GetOriginalHost(this);
			if (owner != null)
				owner.IsHot = true;
		}
		else if (!IsHot)
		{
			IsHot = true;
		}
		else
		{
			base.OnMouseUp(e);
		}
		// Right-button release completes the click begun in OnMouseDown.
		if (e.Button == MouseButtons.Right)
		{
			CompleteMouseClick(e);
		}
	}
}
