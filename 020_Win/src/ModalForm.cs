/*
 * Implements the drop-down view for a gallery, sized to fit its content and placed either over the
 * gallery's owner control or beside a point. ComputeDropDownBounds first lays out the host's
 * scroll surface to measure the content, then picks a screen position clamped to the working area.
 * Attaching and detaching the view refresh the ribbon root's accessibility items, and the nested
 * container lists the gallery's buttons as accessible menu items.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Ribbon;
using C1.Framework;

internal class ModalForm : RibbonDropDownView
{
	/// <summary>
	/// Kept from the constructor so the ribbon root's accessibility item can be reached.
	/// </summary>
	private GalleryBase gallery;

	private UiaItem UiaContainerItem {
		get { return this.gallery.OwnerRibbon.RootView.UiaItem; }
	}

	/// <summary>
	/// Creates a new instance of the <see cref="ModalForm"/> class.
	/// </summary>
	/// <param name="gallery">The owner gallery.</param>
	public ModalForm(GalleryBase gallery)
		: base (gallery)
	{ this.gallery = gallery; }

	internal override C1.Framework.XView CreateView()
	{ return new ModalForm.DropDownItemContainer(); }

	protected override void OnDetached()
	{
		base.OnDetached();
		// Runs after the base call so the refreshed items reflect the view's new state.
		UiaContainerItem?.RefreshInnerItems();
	}

	protected override void OnAttached()
	{
		base.OnAttached();
		UiaContainerItem?.RefreshInnerItems();
	}

	protected override bool ComputeDropDownBounds(ref int x, ref int y, ref int width, ref int height, Rectangle clientRect)
	{
		// calculate the size of the host
		GalleryBase item = (GalleryBase)RibbonOwner;
		ScrollablePanel sp = this.Host.ScrollSurface;

		// Width and Height are set to -1 before Layout, and the values Layout leaves are read back
		// as the content size.
		sp.Width = -1;
		sp.Height = -1;

		using (Graphics g = this.ContentView.CreateGraphics())
			sp.Layout(g);

		width = sp.Width;
		height = sp.Height;
		this.Host.ScrollPanel.Size = new Size(width, height);
		this.Host.CurrentStyle = height;
		this.Host.ContentHeight = height;

		// The outer popup is 4 pixels larger than the content in each dimension.
		width = width + 4;
		height = height + 4;

		// calculate the position
		x = item.HasCustomImage.X;
		y = item.HasCustomImage.Y;
		Control owner = item.ImageCell;
		Rectangle bounds;
		if (owner != null && owner.Visible)
		{
			// the x and y coordinates should be at the center of the owner control
			Rectangle r = owner.RectangleToScreen(owner.ClientRectangle);
			x = r.Width / 2 + r.X;
			y = r.Height / 2 + r.Y;
			bounds = Screen.FromPoint(new Point(x, y)).WorkingArea;
			r.Intersect(bounds);
			// Centers the popup over the visible part of the owner: with r.X=100, r.Width=200 and
			// width=104, x = 48+100 = 148.
			x = (r.Width - width) / 2 + r.X;
			if (x + width > bounds.Right)
				x = bounds.Right - width;
			if (x < bounds.Left)
				x = bounds.Left;
			y = (r.Height - height) / 2 + r.Y;
			if (y + height > bounds.Bottom)
				y = bounds.Bottom - height;
			if (y < bounds.Top)
				y = bounds.Top;
		}
		else
		{
			// the x and y coordinates are the location of the mouse
			bounds = Screen.FromPoint(new Point(x, y)).WorkingArea;
			if (!item.ArrowVisible)
			{
				if (x + width > bounds.Right)
				{
					// Without the arrow the popup opens to the right of the point, flips left if
					// it overflows, and falls back to the right edge if that also fails.
					x = x - width;
					if (x < bounds.Left)
						x = bounds.Right - width;
				}
			}
			else
			{
				// With the arrow it opens to the left; with x=50, width=104 and Left=0, -54 is off
				// screen, so it moves back to 50 if it fits.
				x = x - width;
				if (x < bounds.Left && x + width + width <= bounds.Right)
					x = x + width;
			}
			if (x < bounds.Left)
				x = bounds.Left;
			if (y + height > bounds.Bottom)
			{
				// Flips above the point when the bottom would overflow.
				y = y - height;
				if (y < bounds.Top)
					y = bounds.Bottom - height;
			}
		}

		return true;
	}

	protected override Control GetOwnerControl()
	{ return ((GalleryBase)RibbonOwner).UpdateIconVisibility(); }

	private class DropDownItemContainer : DropDownPopupBase.CalendarView, C1.Win.Accessibility.ISupportUiaContainer
	{
		private ResizableDropDownPane Pane {
			get { return (ResizableDropDownPane)this.Element; }
		}
		private GalleryBase OwnerGallery {
			get { return (GalleryBase)Pane?.OwnerDropDown; }
		}
		public override UiaItem GetUiaItem(bool forChildObject = false, UiaItem ownerItem = null)
		{
			return RibbonRootItem.FindCachedItem(OwnerGallery?.RibbonItem, this);
		}

		// help the talking tool
		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem owner)
		{
			List<UiaItem> result = new List<UiaItem>();
			foreach (XRibbonElement item in Pane.OwnerItem)
			{
				// Only XRibbonButton elements become menu items; other elements are skipped.
				if (item is XRibbonButton button)
					result.Add(new UiaMenuItem(item, owner, null, null, null, button, null, null, null, null, null, null));
			}
			return result;
		}
	}
}
