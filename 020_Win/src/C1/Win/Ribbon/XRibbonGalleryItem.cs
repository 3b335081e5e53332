/*
 * Builds the element for one ribbon gallery item. The item holds a single inner button element
 * (ItemContent), which holds an icon and a text element and is laid out vertically by default.
 * Mouse input and state changes arrive on the inner content. It copies its pressed and hot flags
 * up to this item and clears hot on sibling items. On click it calls OnActivate here, which raises
 * the click, notifies the gallery item and activates the gallery. Dynamic styles are picked from
 * the enabled, toggled, pressed and hot states. When the gallery is owner-drawn, drawing is handed
 * to the gallery's OnDrawItem.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

using ButtonState = System.Windows.Forms.ButtonState;

namespace C1.Win.Ribbon
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XRibbonGalleryItem : XRibbonElement
	{
		/// <summary>
		/// Set by ItemContent while it copies its hot flag onto this item, so that OnStateChanged
		/// here does not copy the flag back into itemContent in a loop.
		/// </summary>
		internal bool IsHotUpdating = false;
		/// <summary>
		/// Read only by UpdateStyle, and changed through SetToggled, which invalidates only when
		/// the value actually changes.
		/// </summary>
		private bool toggled = false;
		/// <summary>
		/// The icon and text elements are contained here.
		/// </summary>
		private ItemContent itemContent;
		private string itemKey;

		internal XRibbonGalleryItem(IRibbonItem iRibbonItem) : base(iRibbonItem)
		{
		}

		protected override void Initialize()
		{
			base.Initialize();
			// The text and icon start hidden. The Text setter shows the text once it is non-empty,
			// and UpdateIconElement shows the icon once an image is set.
			this.TextElement = new TextElement();
			this.TextElement.Visible = false;
			this.IconElement = new IconElementWithStates(RibbonItem);
			this.IconElement.Visible = false;
			// itemContent is the only child added here, with the icon before the text.
			itemContent = new ItemContent(this.IconElement, this.TextElement);
			this.Children.Add(itemContent);
			this.itemContent.Orientation = Orientation.Vertical;
		}

		internal override bool IsCustomDrawn()
		{
			return true;
		}

		public override bool SupportsImageProperty()
		{
			return true;
		}

		protected RibbonGalleryItem GalleryItem
		{
			get
			{
				return RibbonItem as RibbonGalleryItem;
			}
		}

		protected RibbonGallery Gallery
		{
			get
			{
				RibbonGalleryItem rgi = this.GalleryItem;
				// Null when RibbonItem is not a RibbonGalleryItem or when its owner is not a
				// RibbonGallery.
				return rgi == null ? null : rgi.ItemOwner as RibbonGallery;
			}
		}

		protected bool HasImage
		{
			get
			{
				return !this.IconElement.IsDefaultImage;
			}
		}

		protected IconElementWithStates IconElement
		{
			get;
			private set;
		}

		protected TextElement TextElement
		{
			get;
			private set;
		}

		internal ButtonElement ContentElement
		{
			get
			{
				return this.itemContent;
			}
		}

		internal GalleryItemTextImageRelation TextImageRelation2
		{
			set
			{
				this.itemContent.SetTextImageRelation(value);
			}
		}

		internal string ItemKey
		{
			get
			{
				return this.itemKey;
			}
			set
			{
				this.itemKey = value;
			}
		}

		internal string Text
		{
			get
			{
				return this.TextElement.Text;
			}
			set
			{
				this.TextElement.Text = value;
				// Setting an empty string hides the text element.
				this.TextElement.Visible = value.Length > 0;
			}
		}

		internal override Image GetImage2()
		{
			return this.IconElement == null ? null : this.IconElement.RenderContentToImage();
		}

		protected virtual void UpdateIconElement()
		{
			// Takes a size from the icon element for the Normal state against the gallery's
			// ItemSize, converts it from logical to device units through the item's DPI support,
			// and resizes the icon. The icon is visible only when it has a non-default image.
			Size size = this.IconElement.GetSmallerSize(IconVisualState.Normal, this.Gallery.ItemSize);
			var newSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(size);
			this.IconElement.ResizeIcon(newSize);
			this.IconElement.Visible = this.HasImage;
		}

		public override Rectangle GetTextRect(XView xView)
		{
			return xView.GetBounds(this.TextElement);
		}

		#region OnClick

		internal override void OnActivate()
		{
			this.RaiseClicked();
			this.NotifyItemClick();
			this.Gallery?.XRibbonGallery.OnActivate();
		}

		private void NotifyItemClick()
		{
			this.GalleryItem?.HandleClick();
		}

		private void NotifyShowContextMenu(MouseEventArgs e)
		{
			this.GalleryItem?.HandleShowContextMenu(e);
		}

		#endregion

		internal void SetToggled(bool value)
		{
			if (toggled != value)
			{
				toggled = value;
				this.Invalidate();
			}
		}

		#region UpdateStyle

		protected override bool UpdateStyle(DynamicStyle ds, Element te)
		{
			// Fills the named dynamic style from the current states and returns false for any name
			// this item does not handle. For ItemOuter, a disabled item leaves the style
			// untouched. A toggled item uses the pressed brush, the hot brush plus a one-unit
			// border, or the toggled brush, and an untoggled item uses the pressed, hot or plain
			// brush.
			RibbonStyle style = ((XStyleSet)ds.Owner).RibbonStyle;
			StyleColorSet colorSet = style.ColorSet;
			switch (ds.Name)
			{
				case XGalleryStyles.ItemOuter:
					if (!this.IsEnabled)
					{
						break;
					}
					if (toggled)
					{
						if (this.IsPressed)
						{
							ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItemPressed);
							break;
						}
						else if (this.IsHot)
						{
							ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1);
							ds.BorderBrush = colorSet.GetBrush(StyleColor.HotToggledBorder);
							ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItemHot);
							break;
						}
						else
						{
							ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItemToggled);
							break;
						}
					}
					if (this.IsPressed)
					{
						ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItemPressed);
					}
					else if (this.IsHot)
					{
						ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItemHot);
					}
					else
					{
						ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItem);
					}
					break;

				case XGalleryStyles.ItemInner:
					// For the inner style, pressed and hot take precedence over toggled. A toggled
					// item that is hot therefore gets the hot brush here, while the outer style
					// keeps the border.
					if (this.IsEnabled)
					{
						if (this.IsPressed)
						{
							ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItemPressed);
						}
						else if (this.IsHot)
						{
							ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItemHot);
						}
						else if (toggled)
						{
							ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItemToggled);
						}
						else
						{
							ds.BackBrushProvider = style.BrushSet.CreateProvider(StyleBrush.GalleryItem);
						}
					}
					if (!this.IsEnabled)
					{
						ds.ForeColor = colorSet[StyleColor.DropDownDisabledText];
					}
					else if (this.IsPressed)
					{
						ds.ForeColor = colorSet[StyleColor.GalleryItemPressedText];
					}
					else if (this.IsHot)
					{
						ds.ForeColor = colorSet[StyleColor.GalleryItemHotText];
					}
					else
					{
						ds.ForeColor = colorSet[StyleColor.GalleryItemText];
					}
					break;

				case XCommonStyles.CenteredText:
					if (!this.IsEnabled)
					{
						ds.ForeColor = colorSet[StyleColor.DropDownDisabledText];
					}
					else
					{
						if (this.IsPressed)
						{
							ds.ForeColor = colorSet[StyleColor.GalleryItemPressedText];
						}
						else if (this.IsHot)
						{
							ds.ForeColor = colorSet[StyleColor.GalleryItemHotText];
						}
						else
						{
							ds.ForeColor = colorSet[StyleColor.GalleryItemText];
						}
					}
					break;

				default:
					return false;
			}
			
			return true;
		}

		#endregion

		internal void ApplyIconStyle(RibbonStyle style, StyleImagePalette palette = StyleImagePalette.RibbonItem)
		{
			// The fore color is reset to transparent first. It is replaced only when a style is
			// given and its palette color has non-zero alpha, so a null style leaves it
			// transparent.
			Color imgColor = Color.Transparent;
			this.IconElement.Style.ForeColor = imgColor; 
			if (style != null)
				imgColor = style.GetGradientColor(palette);

			if (imgColor.A != 0)
				this.IconElement.Style.ForeColor = imgColor; 

			this.IconElement.ShowAsMonochrome = ShowAsMonochrome.IfAutomatic;

			// When GetIconSet returns a set, that set becomes the Normal-state icon.
			var mono = GetIconSet();
			if (mono != null)
				this.IconElement.SetIconSet(IconVisualState.Normal, mono);

			this.IconElement.AllowImageScaling = AllowImageScaling;

			// Runs after the icon settings so that size and visibility reflect the new icon.
			UpdateIconElement();
		}

		internal override void ApplyStyle2(XStyleSet xstyle)
		{
			RibbonStyle rstyle = xstyle.RibbonStyle;

			// Icons use the GalleryItem palette here. The three dynamic styles then go to the
			// outer item, the inner content and the text.
			this.ApplyIconStyle(rstyle, StyleImagePalette.GalleryItem);

			this.Style = xstyle[XGalleryStyles.ItemOuter];
			this.itemContent.Style = xstyle[XGalleryStyles.ItemInner];
			this.TextElement.Style = xstyle[XCommonStyles.CenteredText];
			this.UpdateIconElement();
		}

		protected override void OnStateChanged(ElementFlags oldFlags)
		{
			base.OnStateChanged(oldFlags);
			if (!this.IsHotUpdating)
			{
				// True only when the hot flag changed. For example, IsHot is true and the old
				// flags lack Hot gives true ^ false, so the new value is copied down.
				if (this.IsHot ^ (oldFlags & ElementFlags.Hot) == ElementFlags.Hot)
				{
					this.itemContent.IsHot = this.IsHot;
				}
			}
		}

		#region Rendering

		internal override void RaiseHotChanged()
		{
			// The gallery is told which item the pointer is now over.
			base.RaiseHotChanged();
			RibbonGallery gallery = this.Gallery;
			if (gallery != null)
				gallery.XRibbonGallery.HoverItem(this.GalleryItem);
		}

		internal override void OnShowContextMenu(MouseEventArgs e)
		{
			this.NotifyShowContextMenu(e);
		}

		public override void Render(Graphics g, Rectangle r)
		{
			RibbonGallery gallery = this.Gallery;
			// Owner drawing gets a state built from the flags: hot adds HotLight and pressed adds
			// Selected, so a hot, pressed item gives HotLight | Selected. The font and color come
			// from the text element.
			if (gallery.OwnerDraw)
			{
				DrawItemState state = 0;
				if (this.IsHot)
					state |= DrawItemState.HotLight;
				if (this.IsPressed)
					state |= DrawItemState.Selected;

				Font font = this.TextElement.GetFont();
				Color foreold = this.TextElement.GetForeColor(false);
				DrawItemEventArgs args = new DrawItemEventArgs(g, r, font, foreold, this.RibbonItem as RibbonGalleryItem, state);

				gallery.OnDrawItem(args);
			}
			else
				base.Render(g, r);
		}

		#endregion

		protected override string AccName
		{
			get
			{
				// Non-empty text is turned into the accessible name through the tooltip helper.
				// Otherwise the base name is used.
				return Text.Length > 0 ? RibbonTextHelper.CreateTooltip(Text) : base.AccName;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsOffscreen
		{
			get
			{
				// True when the grandparent's content bounds do not fully contain this item's
				// bounds. False when the parent or grandparent is missing, because the null from
				// the ?. chain falls to ?? false.
				return !Parent?.Parent?.ContentBounds.Contains(Bounds) ?? false;
			}
		}


		#region Event processing

		/// <summary>
		/// Inner button that receives the mouse for the gallery item, keeps the icon and text in
		/// order, and passes its state changes to the owning XRibbonGalleryItem.
		/// </summary>
		internal class ItemContent : ButtonElement
		{
			private IconElementWithStates iconElement;
			private TextElement textElement;

			public ItemContent(IconElementWithStates iElem, TextElement tElem)
			{
				this.iconElement = iElem;
				this.textElement = tElem;
				this.Children.Add(iElem);
				this.Children.Add(tElem);
			}

			protected override void OnClick()
			{
				// Hot is cleared before activating and set again only if the mouse is still over
				// the content afterwards.
				this.IsHot = false;
				((XRibbonGalleryItem)this.Parent).OnActivate();
				if (RibbonUtil.IsMouseOver(this))
				{
					this.IsHot = true;
				}
			}

			protected override void OnStateChanged(ElementFlags flagsOld)
			{
				base.OnStateChanged(flagsOld);
				
				XRibbonGalleryItem parent = (XRibbonGalleryItem)this.Parent;
				// Pressed changes are copied to the parent, using the same XOR change test as for
				// hot.
				if (this.IsPressed ^ (flagsOld & ElementFlags.Pressed) == ElementFlags.Pressed)
				{
					parent.IsPressed = this.IsPressed;
				}
				if (this.IsHot ^ (flagsOld & ElementFlags.Hot) == ElementFlags.Hot)
				{
					// The guard stops the parent's OnStateChanged from writing hot back here. When
					// this content becomes hot, the content of every other gallery item under the
					// same parent is made not hot, so one item is hot at a time.
					parent.IsHotUpdating = true;
					parent.IsHot = this.IsHot;
					if (this.IsHot && parent.Visible)
					{
						foreach (Element element in parent.Parent.Children)
						{
							// unhot the other hot items
							if (element is XRibbonGalleryItem && element != parent)
							{
								((XRibbonGalleryItem)element).ContentElement.IsHot = false;
							}
						}
					}
					parent.UpdateHotState();
					parent.IsHotUpdating = false;
				}
			}

			#region Event Processing

			public override void OnMouseDown(MouseEventArgs e)
			{
				var parent = (XRibbonGalleryItem)this.Parent;

				// An enabled content that is not yet hot asks the host view to recheck hover,
				// which can make it hot before the next test. Only then does a left press restore
				// focus and start the base press.
				if (this.IsEnabled && !this.IsHot)
				{
					this.HostView.CheckHover();
				}

				if (this.IsEnabled && this.IsHot)
				{
					if (e.Button == MouseButtons.Left)
					{
						parent.RestoreFocusAfterTextBox();
					}
					base.OnMouseDown(e);
				}
				// A right press always begins a mouse press on the parent, even when disabled.
				// OnMouseUp completes it through CompleteMouseClick.
				if (e.Button == MouseButtons.Right)
				{
					parent.BeginMousePress(e);
				}
			}

			public override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);
				if (e.Button == MouseButtons.Left)
				{
					if (this.IsEnabled)
					{
						// While the left button is held, both hot and pressed follow whether the
						// pointer is over the content.
						this.IsHot = this.IsPressed = RibbonUtil.IsMouseOver(this);
					}
				}

				this.UpdateZoom();
			}

			private void UpdateZoom()
			{
				var parent = (XRibbonGalleryItem)this.Parent;
				var gallery = parent.Gallery;
				// A zoom popup is used only while the gallery is dropped down, zooming is allowed
				// and the item has an image. Each move while hot creates a new popup, stores it in
				// ZoomForm, and shows it at the point from SetCurrentItem only when IsNeedZooming
				// is true.
				if (gallery != null && gallery.DroppedDown && gallery.AllowZooming && parent.HasImage)
				{
					var xgal = gallery.XRibbonGallery;
					if (this.IsHot)
					{
						var zitem = xgal.ZoomForm = new ZoomGalleryItemPopup(xgal);
						var pt = zitem.SetCurrentItem(parent);
						if (zitem.IsNeedZooming)
						{ 
							zitem.Show(pt);
						}
					}
				}
			}

			public override void OnMouseUp(MouseEventArgs a)
			{
				// A disabled content makes its nearest enabled parent hot instead. An enabled
				// content that is not hot only becomes hot, with no base call, so only a hot
				// content reaches the base mouse-up handling.
				if (!this.IsEnabled)
				{
					var parent = RibbonUtil.FindEnabledParent(this);
					if (parent != null)
						parent.IsHot = true;
				}
				else if (!this.IsHot)
				{
					this.IsHot = true;
				}
				else
				{
					base.OnMouseUp(a);
				}
				if (a.Button == MouseButtons.Right)
				{
					((XRibbonElement)this.Parent).CompleteMouseClick(a);
				}
			}

			#endregion

			#region Private/Internal methods

			public void SetTextImageRelation(GalleryItemTextImageRelation relation)
			{
				// ImageAboveText uses vertical layout with the text moved after the icon, and
				// every other relation uses horizontal layout. ImageAfterText moves the icon last,
				// so [icon, text] becomes [text, icon]. ImageBeforeText moves the text last. Any
				// other relation value changes only the orientation.
				if (relation == GalleryItemTextImageRelation.ImageAboveText)
				{
					this.Orientation = Orientation.Vertical;
					if (this.Children[0] == this.textElement)
					{
						this.Children.Remove(this.textElement);
						this.Children.Add(this.textElement);
					}
				}
				else
				{
					this.Orientation = Orientation.Horizontal;
				}

				if (this.Children.Count > 1)
				{
					if (relation == GalleryItemTextImageRelation.ImageAfterText && this.Children[0] == this.iconElement)
					{
						this.Children.Remove(this.iconElement);
						this.Children.Add(this.iconElement);
					}
					if (relation == GalleryItemTextImageRelation.ImageBeforeText && this.Children[0] == this.textElement)
					{
						this.Children.Remove(this.textElement);
						this.Children.Add(this.textElement);
					}
				}
			}

			#endregion
		}
		#endregion

	}
}
