/*
 * Builds a gallery zoom item as a vertical button that holds an icon above a text label, both
 * hidden until they have content. Initialize creates the children and copies the text from the
 * gallery item. ApplyStyle2 then sets the outer and text styles and loads the icon set through
 * ApplyStyle, which sizes the icon and shows it. Clicks on the inner button and activation both go
 * to the current item of the hosting popup, and context menu requests go to the gallery item.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.Ribbon
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XRibbonGalleryZoomItem : XRibbonElement
	{
		private IconElementWithStates _imageElement;
		private TextElement _textElement;

		private ButtonElement _buttonElement;

		internal ButtonElement ContentElement
		{
			get { return _buttonElement; }
			private set { _buttonElement = value; }
		}

		internal XRibbonGalleryZoomItem(IRibbonItem item) : base(item)
		{
		}

		protected override void Initialize()
		{
			base.Initialize();
			_textElement = new TextElement();
			_imageElement = new IconElementWithStates(RibbonItem);
			_textElement.Visible = false;
			_imageElement.Visible = false;
			ContentElement = new ZoomItemButton();
			ContentElement.Children.Add(_imageElement);
			ContentElement.Children.Add(_textElement);
			Children.Add(ContentElement);
			ContentElement.Orientation = Orientation.Vertical;
			// The item passed to the constructor is expected to be a RibbonGalleryItem, and its
			// Text becomes the label.
			var item = RibbonItem as RibbonGalleryItem;
			Text = item.Text;
		}


		internal override bool IsCustomDrawn()
		{
			return true;
		}

		public override bool SupportsImageProperty()
		{
			return true;
		}

		internal string Text
		{
			get => _textElement.Text;
			set
			{
				_textElement.Text = value;
				// The label's visibility follows its text, so an empty string hides it.
				_textElement.Visible = value.Length > 0;
			}
		}


		protected bool HasImage
		{
			get => !_imageElement.IsDefaultImage;
		}

		/// <summary>
		/// Gives the normal-state icon size in logical units, or Size.Empty when only the default
		/// image is set.
		/// </summary>
		internal Size TextImageRelation2
		{
			get
			{
				if (!(HasImage))
				{
					return Size.Empty;
				}
				else
				{
					return _imageElement.GetMaxSize(IconVisualState.Normal);
				}
			}
		}

		public override Rectangle GetTextRect(XView xView)
		{
			return xView.GetBounds(_textElement);
		}

		internal override void OnActivate()
		{
			(HostControl.Parent as ZoomGalleryItemPopup).CurrentItem.OnActivate();
		}

		protected override bool UpdateStyle(DynamicStyle ds, Element te)
		{
			// Maps dynamic style names to ribbon theme values. It returns false for any other
			// name, so this method leaves those styles alone.
			var s = (XStyleSet)ds.Owner;
			var r = s.RibbonStyle;
			var x = r.ColorSet;
			switch (ds.Name)
			{
				case "ItemOuter":
					ds.BackBrushProvider = r.BrushSet.CreateProvider(StyleBrush.GalleryItem);
					return true;
				case "CenteredText":
					ds.ForeColor = x[StyleColor.GalleryItemText];
					return true;
				default:
					return false;
			}
		}

		protected virtual void UpdateIconElement()
		{
			// The logical maximum size is converted to device units with the item's DPI before the
			// icon is resized.
			var sz = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(_imageElement.GetMaxSize(IconVisualState.Normal));
			this._imageElement.ResizeIcon(sz);
			this._imageElement.Visible = HasImage;
		}

		internal void ApplyStyle(RibbonStyle ribbonStyle, StyleImagePalette imageStyle = StyleImagePalette.RibbonItem)
		{
			// The tint is reset to Transparent first so a tint from an earlier call doesn't
			// remain. Only a palette color with nonzero alpha replaces it, so a null style leaves
			// it Transparent.
			var sc = Color.Transparent;
			_imageElement.Style.ForeColor = sc;
			if (ribbonStyle != null) { sc = ribbonStyle.GetImageColor(imageStyle); }
			if (sc.A != 0) { _imageElement.Style.ForeColor = sc; }

			_imageElement.ShowAsMonochrome = ShowAsMonochrome.FlatLight;

			var img = GetIconSet();
			_imageElement.AllowImageScaling = AllowImageScaling;
			// A null icon set keeps the current icons, but UpdateIconElement still runs so size
			// and visibility match the image.
			if (img != null)
			{
				_imageElement.SetIconSet(IconVisualState.Normal, img);

			}
			UpdateIconElement();
		}

		internal override void ApplyStyle2(XStyleSet xs)
		{
			var rs = xs.RibbonStyle;
			ApplyStyle(rs, StyleImagePalette.GalleryItem);
			this.Style = xs[XGalleryStyles.ItemOuter];
			_textElement.Style = xs[XCommonStyles.CenteredText];
		}

		internal override void OnShowContextMenu(MouseEventArgs e)
		{
			ShowContextMenu(e);
		}

		private void ShowContextMenu(MouseEventArgs e)
		{
			(RibbonItem as RibbonGalleryItem)?.HandleShowContextMenu(e);
		}

		/// <summary>
		/// Routes clicks through the parent's OnActivate, so a click takes the same popup path as
		/// activation.
		/// </summary>
		private class ZoomItemButton : ButtonElement
		{
			protected override void OnClick()
			{
				((XRibbonGalleryZoomItem)this.Parent).OnActivate();
			}
		}
	}
}
