/*
 * Shows an enlarged copy of a ribbon gallery item in a drop-down placed over the original item.
 * SetCurrentItem reuses or creates a zoom item for the hovered item, styles it and sizes the
 * hosted view. It then returns the screen point at which to show the popup so the enlarged copy
 * stays centred on the original. The nested view closes or hides the popup when the mouse leaves
 * or nears its edges. Both window procedures answer accessibility queries with a UIA item cached
 * for the popup or the view.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Ribbon;
using C1.Framework;


namespace C1.Win.Ribbon
{
	/// <summary>
	/// Represents a zoom popup selected gallery item
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ZoomGalleryItemPopup : ToolStripDropDown, ISupportUiaContainer
	{
		ZoomGalleryItemView _view;
		/// <summary>
		/// Zoom items keyed by their RibbonItem, so repeated hovers over the same item reuse one
		/// object; cleared on dispose.
		/// </summary>
		List<XRibbonGalleryZoomItem> _sizeableItems = new List<XRibbonGalleryZoomItem>();
		XRibbonGallery _gallery;

		C1Ribbon RibbonControl { get { return _gallery.GalleryItem.Ribbon; } }

		/// <summary>
		/// Creates a zoom popup selected gallery item
		/// </summary>
		/// <param name="owner">XRibbonGallery</param>
		public ZoomGalleryItemPopup(XRibbonGallery owner)
		{
			_gallery = owner;
			_view = new ZoomGalleryItemView(this) { AutoSizeElement = AutoSizeElement.Element, BorderStyle = BorderStyle.FixedSingle };
			this.AutoClose = true;
			this.AutoSize = true;
			this.Margin = new Padding(0);
			this.Padding = new Padding(0);
			DropShadowEnabled = false;
			ToolStripControlHost host = new ToolStripControlHost(_view)
			{
				Margin = Padding.Empty,
				Padding = Padding.Empty,
				AutoSize = false,
				AutoToolTip = false
			};
			this.Items.Add(host);
		}


		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="ToolStripDropDown"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				_sizeableItems.Clear();
			}
		}

		/// <summary>
		/// Gets current <see cref="XRibbonGalleryItem"/>
		/// </summary>
		public XRibbonGalleryItem CurrentItem { get; private set; }


		/// <summary>
		/// Gets inner <see cref="XRibbonGalleryZoomItem"/>
		/// </summary>
		public XRibbonGalleryZoomItem InnerItem { get; private set; }

		/// <summary>
		/// Gets a value that indicates whether the zoomable item is needed to resizing more than available size of the gallery.
		/// </summary>
		public bool IsNeedZooming { get; private set; }

		/// <summary>
		/// Returns the top-left screen point for the popup. Example: a 60x40 zoomed view over a
		/// 40x30 element at screen (100,200) gives offsets 10 and 5, so (90,195). A smaller zoomed
		/// size gives offset 0, aligning with the element's corner.
		/// </summary>
		public Point SetCurrentItem(XRibbonGalleryItem item)
		{
			//process current item
			IsNeedZooming = false;
			// The same item keeps its InnerItem, but style, bounds and size below are still
			// recomputed on every call.
			if (item != CurrentItem)
			{
				CurrentItem = item;
				// Matches on RibbonItem rather than the gallery item, so one zoom item exists per
				// ribbon item.
				var innerItem = _sizeableItems.FirstOrDefault(x => x.RibbonItem == item.RibbonItem);
				if (innerItem != null)
				{
					InnerItem = innerItem;
				}
				else
				{
					InnerItem = new XRibbonGalleryZoomItem(item.RibbonItem);
					_sizeableItems.Add(InnerItem);
				}
			}

			//setup size and real location of the element in the gallery
			var ribbon = item.RibbonItem.RibbonControl;


			InnerItem.ApplyStyle2(ribbon.XStyleSet);
			_view.Element = InnerItem;

			var galleryView = ((Element)CurrentItem).HostControl as XView;
			var elementBounds = galleryView.GetBounds(item);
			_view.ElementRectangle = elementBounds;
			var screenRect = galleryView.RectangleToScreen(elementBounds);
			var zoomedSize = galleryView.LogicalToDeviceUnits(InnerItem.TextImageRelation2);
			// Two logical units are added to each dimension, scaled to device pixels like the
			// content size.
			zoomedSize.Width += galleryView.LogicalToDeviceUnits(2);
			zoomedSize.Height += galleryView.LogicalToDeviceUnits(2);
			var galleryClipSize = _gallery.ItemSize;
			// IsNeedZooming is reset at the top of every call and set only when either zoomed
			// dimension exceeds the gallery's item size.
			if (zoomedSize.Width > galleryClipSize.Width || zoomedSize.Height > galleryClipSize.Height)
				IsNeedZooming = true;
			_view.Size = zoomedSize;

			//zoom window location
			var zoomedWidthDelta = zoomedSize.Width - elementBounds.Width;
			var zoomedXLocation = zoomedWidthDelta > 0 ? zoomedWidthDelta / 2 : 0;
			var zoomedHeightDelta = zoomedSize.Height - elementBounds.Height;
			var zoomedYLocation = zoomedHeightDelta > 0 ? zoomedHeightDelta / 2 : 0;
			return new Point(screenRect.X - zoomedXLocation, screenRect.Y - zoomedYLocation);
		}

		protected override void WndProc(ref Message m)
		{
			// The pane is created before the lookup so the cached item can be found; if nothing is
			// cached, default handling applies.
			if (m.Msg == 0x3D && m.LParam == -25 && !DesignMode)
			{
				CreateUiaPane();
				var ret = RibbonRootItem.FindCachedItem(_gallery.GalleryItem, this);
				if (ret != null)
				{
					m.Result = AutomationInteropProvider.ReturnRawElementProvider(this.Handle, m.WParam, m.LParam,
																				  ret);
					return;
				}
			}
			base.WndProc(ref m);
		}

		void CreateUiaPane()
		{
			// Does nothing without a ribbon UIA provider or when a pane is already cached for this
			// popup, so repeated queries do not build duplicates.
			if (RibbonControl.UiaProvider == null ||
				RibbonRootItem.FindCachedItem(_gallery.GalleryItem, this) != null)
				return;
			UiaPane reference = new UiaPane(InnerItem, this, RibbonRootItem.FindCachedItem(_gallery.GalleryItem, _gallery.GalleryItem),
											this, null, null, null, null, null, this);
			reference.Initialize();
		}

		/// <summary>
		/// The pane's only child is one button wrapping the inner zoom item and its content
		/// element.
		/// </summary>
		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem a)
		{
			return
				new List<UiaItem>
					{
						new UiaButton(InnerItem, InnerItem.ContentElement, a, null, null, _view, _view)
					};
		}

		class ZoomGalleryItemView : XView
		{
			ZoomGalleryItemPopup _popup;
			Rectangle _bounds;

			public ZoomGalleryItemView(ZoomGalleryItemPopup popup)
			{
				_popup = popup;
			}

			public Rectangle ElementRectangle
			{
				get { return _bounds; }
				set { _bounds = value; }
			}
			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);
				// dx is the gap from the view edge to the centred original element, plus one
				// logical unit. Example: width 60 and element width 40 give 30-20+1 = 11 at 100%
				// scale, so x <= 11 or x >= 49 hides the popup.
				var dx = Width / 2 - ElementRectangle.Width / 2 + LogicalToDeviceUnits(1);
				var dy = Height / 2 - ElementRectangle.Height / 2 + LogicalToDeviceUnits(1);
				if (e.X <= dx || e.X >= Width - dx)
				{
					_popup.Hide();
				}
				// Crossing the vertical margin closes the popup, whereas the horizontal check
				// above only hides it.
				if (e.Y <= dy || e.Y >= Height - dy)
				{
					_popup.Close();
				}
			}

			protected override void OnMouseLeave(System.EventArgs e)
			{
				base.OnMouseLeave(e);
				_popup.Close();
			}

			protected override void WndProc(ref Message m)
			{
				// The view itself is the lookup key, and no pane is created here, so this succeeds
				// only after the popup has built one.
				if (m.Msg == 0x3D && m.LParam == -25 && !DesignMode)
				{
					var ret = RibbonRootItem.FindCachedItem(_popup._gallery.GalleryItem, this);
					if (ret != null)
					{
						m.Result = AutomationInteropProvider.ReturnRawElementProvider(this.Handle, m.WParam, m.LParam,
																					  ret);
						return;
					}
				}
				base.WndProc(ref m);
			}
		}
	}
}
