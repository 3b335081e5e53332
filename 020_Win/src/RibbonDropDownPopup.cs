/*
 * Shows a ribbon group's items in a drop-down popup opened from a group button or a quick access
 * toolbar group button, and picks a group sizing that fits the screen. TryPositionPopup lays out
 * the popup pane at Collapsed sizing first and may step down through Medium, Small and
 * CollapsedGalleries while it is wider than the screen's working area. It then places the popup
 * under its button, moving it above or inside the screen edges when needed. Settings and content
 * changes refresh the owner's UI Automation item, and the nested view exposes the group's items as
 * UIA children.
 */
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Ribbon;
using C1.Win.SuperTooltip;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal class RibbonDropDownPopup : DropDownPopupBase
{
	public RibbonDropDownPopup(XRibbonDropDownBase element)
		: base(element)
	{
		isPopupWindow = true;
		forcePopup = true;
	}

	/// <summary>
	/// A group button's cached UIA item is keyed by the element itself, and any other element's
	/// item is keyed by its ribbon item. The lookup can yield null, so callers use ?. on it.
	/// </summary>
	private UiaItem containerUiaItem
	{
		get
		{
			return (xelement is XRibbonGroupButton)
				? RibbonRootItem.FindCachedItem(xelement.RibbonItem, xelement)
				: RibbonRootItem.FindCachedItem(xelement.RibbonItem, xelement.RibbonItem);
		}
	}

	#region ** Overrided methods

	protected override bool TryPositionPopup(ref int left, ref int bottom, ref int width, ref int height, Rectangle screenMargin)
	{
		XRibbonGroup group = null;
		XRibbonDropDownBase element = xelement;
		GroupPopupPane contentArea = (GroupPopupPane)element.ImageCell;
		if (element is XRibbonGroupButton)
			group = ((XRibbonGroupButton)element).Group;
		else if (element is XRibbonQatGroupButton)
			group = ((XRibbonQatGroupButton)element).Group;

		IRibbonControl control = group.RibbonItem.RibbonControl;
		ElementList items = group.RibbonItem.GetElements(ItemListType.Items);

		// Get basic screen info
		Rectangle screenRect = System.Windows.Forms.Screen.FromRectangle(screenMargin).WorkingArea;

		bottom = screenMargin.Bottom;
		XStyleSet styles = control.XStyleSet;
		// Height comes from the ContentAreaHeight constant minus the tab pages area margins and is
		// the same for every sizing pass, so only the width changes between passes.
		contentArea.Height = LogicalToDeviceUnits(element.ControlStyle.ConstSet[StyleConst.ContentAreaHeight]) - styles[XRibbonStyles.TabPagesArea].Margins.Height;
		// A zero width means the pane has not been laid out yet, and this forces the Medium pass
		// even if the Collapsed layout fits.
		bool hadZeroWidth = contentArea.Width == 0;
		contentArea.SetDirty(true, false);

		// First will try to show it in the "Collapsed" state
		foreach (XRibbonElement ee in items)
			ee.ComputeSizing(GroupSizing.Collapsed, styles);
		group.SetSizingSilently(GroupSizing.Collapsed);
		// The width is reset before each layout, so the width read back afterwards reflects this
		// pass's sizing.
		contentArea.Width = -1;
		using (Graphics g = xparent.CreateGraphics())
			contentArea.Layout(g);
		width = contentArea.Width;
		height = contentArea.Height;

		// If the window size is greater than the screen space the programm Restore the group visual elements 
		if ((width > screenRect.Width || hadZeroWidth) && !((C1Ribbon)control).RestrictedGroupSizing)
		{
			// Passes after Collapsed run only when RestrictedGroupSizing is off. When it is on,
			// the Collapsed layout is kept even if it is wider than the screen.
			contentArea.SetDirty(true, false);
			foreach (XRibbonElement ee in items)
				ee.ComputeSizing(GroupSizing.Medium, styles);
			group.SetSizingSilently(GroupSizing.Medium);
			contentArea.Width = -1;
			using (Graphics g = xparent.CreateGraphics())
				contentArea.Layout(g);
			width = contentArea.Width;
			height = contentArea.Height;

			// If it still does not fit, activate SmallImage mode
			if (width > screenRect.Width)
			{
				contentArea.SetDirty(true, false);
				foreach (XRibbonElement ee in items)
					ee.ComputeSizing(GroupSizing.Small, styles);
				group.SetSizingSilently(GroupSizing.Small);
				contentArea.Width = -1;
				using (Graphics g = xparent.CreateGraphics())
					contentArea.Layout(g);
				width = contentArea.Width;
				height = contentArea.Height;

				// If it still does not fit, activate Collapsed Galleries
				if (width > screenRect.Width)
				{
					contentArea.SetDirty(true, false);
					foreach (XRibbonElement ee in items)
						ee.ComputeSizing(GroupSizing.CollapsedGalleries, styles);
					group.SetSizingSilently(GroupSizing.CollapsedGalleries);
					contentArea.Width = -1;
					using (Graphics g = xparent.CreateGraphics())
						contentArea.Layout(g);
					width = contentArea.Width;
					height = contentArea.Height;
				}
			}
		}

		// Do not cover the group button itself
		if (element is XRibbonGroupButton)
			bottom -= LogicalToDeviceUnits(2);

		// Bottom acts as the popup's top edge here. With RightToLeft set, screenMargin.Right = 800
		// and width = 300, left is 500. If left is 1800 on a screen whose right edge is 1920, it
		// is clamped to 1620. If the popup would run past the screen bottom, it is placed above
		// screenMargin instead.
		left = element.IsRightToLeft ? screenMargin.Right - width : screenMargin.X;
		if (left + width > screenRect.Right)
			left = screenRect.Right - width;
		if (bottom + height > screenRect.Bottom)
			bottom = screenMargin.Top - height;
		if (left < screenRect.Left)
			left = screenRect.Left;

		// Positioning always succeeds; the popup is clamped rather than rejected.
		return true;
	}

	protected override void OnSettingsChanged()
	{
		base.OnSettingsChanged();
		containerUiaItem?.RefreshInnerItems();
	}

	protected override void OnContentChanged()
	{
		base.OnContentChanged();
		containerUiaItem?.RefreshInnerItems();
	}

	internal override XView CreateView()
	{
		return new PopupAccessibility();
	}

	protected override void AdjustTooltipLocation(PopupEventArgs e)
	{
		// Balloon tooltips keep their position. Other tooltips are aligned to the hovered
		// element's left edge and placed 1 pixel below the popup.
		if (xparent.EffectiveTooltip.IsBalloon)
			return;

		Point pos = xparent.PointToClient(e.Location);
		Element el = xparent.HitTest(pos);
		// Hit testing can land on an inner part, so this walks up to the nearest ribbon element.
		while (el != null && !(el is IRibbonElement))
			el = el.Parent;
		if (el == null)
			return;
		// Fix location based on current element's position
		if (el is XRibbonGroup)  // group label
			pos.X = xparent.GetBounds(((XRibbonGroup)el).LabelElement).X;
		else
		{
			IRibbonItem item = ((IRibbonElement)el).RibbonItem;
			RibbonItem child = item as RibbonItem;
			if (child != null)
				pos.X = xparent.GetBounds(child.XRibbonElement).X;
			else
			{
				// Launcher tooltips are moved 2 pixels left. Any other item leaves the tooltip
				// where it was.
				RibbonGroup g = item as RibbonGroup;
				if (g != null && g.HasLauncherButton)  // Launcher button
					pos.X = xparent.GetBounds(g.XRibbonGroup.Launcher).X - 2;
				else
					return; // Do not fix
			}
		}
		pos.Y = xparent.Bottom;
		pos.Y += 1; // Get a little further from the bottom line
		e.Location = xparent.PointToScreen(pos);
	}
	#endregion

	private class PopupAccessibility : DropDownPopupBase.CalendarView, ISupportUiaContainer
	{
		private RibbonGroup group
		{
			get
			{
				// The owner drop-down is either a group button or a QAT group button, and both
				// resolve to the same owning RibbonGroup.
				var dd = ((GroupPopupPane)Element).OwnerDropDown;
				if (dd is XRibbonGroupButton groupButton)
					return groupButton.Group.OwnerGroup;
				var qatButton = dd as XRibbonQatGroupButton;
				return qatButton.Group.OwnerGroup;
			}
		}

		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem container)
		{
			return RibbonRootItem.CreateUiaItemsFromCollection(container, group.Items, null);
		}

		public override UiaItem GetUiaItem(bool create = false, UiaItem parent = null)
		{
			// The create and parent arguments are ignored; the cached item keyed by the group is
			// returned.
			return RibbonRootItem.FindCachedItem(group, this);
		}
	}
}
