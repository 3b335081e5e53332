using C1.Util.Win;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace C1.Win.Command
{
#if DEMOPRODUCT || TRIALPRODUCT
	internal
#else
	[EditorBrowsable(EditorBrowsableState.Never)]
	public
#endif
	static class ImageStore
	{
		public static readonly Image ArrowUp;
		public static readonly Image ArrowDown;
		public static readonly Image Blank;
		public static readonly Image BlankSmall;
		public static readonly Image NewPage;
		public static readonly Image EditPages;
		public static readonly Image TabArea;
		public static readonly Image AppearanceProp;
		public static readonly Image BehaviorProp;
		public static readonly Image ColorProp;
		public static readonly Image Props;
		public static readonly Image NewToolBar;
		public static readonly Image LinkProp;
		public static readonly Image CommandProp;
		public static readonly Image Delete;
		public static readonly Image Layout;
		public static readonly Image NewLink;
		public static readonly Image LinkCommand;
		public static readonly Image EditLinks;
		public static readonly Image DelLink;
		public static readonly Image MenuAppearance;
		public static readonly Image MenuProps;
		public static readonly Image MenuSideBarProps;
		public static readonly Image NewNavSectionHdr;
		public static readonly Image NewNavHorzRule;
		public static readonly Image NewNavPanel;
		public static readonly Image TransparentGrip;
		public static readonly Image TransparentGripHorz;
		public static readonly Image TransparentMoreSmall;
		public static readonly Image CollapseLeft;
		public static readonly Image CollapseRight;
		public static readonly Image CollapseTop;
		public static readonly Image CollapseBottom;
		public static readonly Image CollapseLeft2010;
		public static readonly Image CollapseRight2010;
		public static readonly Image CollapseTop2010;
		public static readonly Image CollapseBottom2010;
		public static readonly Image Close;

		// Each thread is getting its own rendering bitmaps,
		// ensuring that we escape any exception in multithreading scenario
		[ThreadStatic]
		private static Dictionary<string, Image> ts_rtBmps;

		static Dictionary<string, Image> _ImageDict
		{
			get
			{
				if (ts_rtBmps == null)
					ts_rtBmps = new Dictionary<string, Image>();
				return ts_rtBmps;
			}
		}

		static ImageStore()
		{
			ArrowUp = ColorDefaults.LoadImage("ArrowUp.bmp");
			ArrowDown = ColorDefaults.LoadImage("ArrowDown.bmp");
			Blank = ColorDefaults.LoadImage("Blank.bmp");
			BlankSmall = ColorDefaults.LoadImage("BlankSmall.bmp");

			NewPage = ColorDefaults.LoadImage("NewPage.png");
			EditPages = ColorDefaults.LoadImage("EditPages.png");
			TabArea = ColorDefaults.LoadImage("TabArea.png");

			AppearanceProp = ColorDefaults.LoadImage("AppearanceProp.png");
			BehaviorProp = ColorDefaults.LoadImage("BehaviorProp.png");
			ColorProp = ColorDefaults.LoadImage("ColorProp.png");
			Props = ColorDefaults.LoadImage("Props.png");

			NewToolBar = ColorDefaults.LoadImage("NewToolBar.png");
			LinkProp = ColorDefaults.LoadImage("LinkProp.png");
			CommandProp = ColorDefaults.LoadImage("CommandProp.png");
			Delete = ColorDefaults.LoadImage("Delete.png");
			Layout = ColorDefaults.LoadImage("Layout.png");
			NewLink = ColorDefaults.LoadImage("NewLink.png");
			LinkCommand = ColorDefaults.LoadImage("LinkCommand.png");
			EditLinks = ColorDefaults.LoadImage("EditLinks.png");
			DelLink = ColorDefaults.LoadImage("DelLink.png");

			MenuAppearance = ColorDefaults.LoadImage("MenuAppearance.png");
			MenuProps = ColorDefaults.LoadImage("MenuProps.png");
			MenuSideBarProps = ColorDefaults.LoadImage("MenuSideBarProps.png");

			NewNavSectionHdr = ColorDefaults.LoadImage("NewNavSectionHdr.png");
			NewNavHorzRule = ColorDefaults.LoadImage("NewNavHorzRule.png");
			NewNavPanel = ColorDefaults.LoadImage("NewNavPanel.png");

			TransparentGrip = ColorDefaults.LoadImage("Grip.bmp");
			TransparentGripHorz = ColorDefaults.LoadImage("Grip.bmp");

			TransparentMoreSmall = ColorDefaults.LoadImage("MoreSmall.png");

			CollapseLeft = ColorDefaults.LoadImage("CollapseLeft.bmp");
			CollapseRight = ColorDefaults.LoadImage("CollapseRight.bmp");
			CollapseTop = ColorDefaults.LoadImage("CollapseTop.bmp");
			CollapseBottom = ColorDefaults.LoadImage("CollapseBottom.bmp");

			CollapseLeft2010 = ColorDefaults.LoadImage("CollapseLeft2010.bmp");
			CollapseRight2010 = ColorDefaults.LoadImage("CollapseRight2010.bmp");
			CollapseTop2010 = ColorDefaults.LoadImage("CollapseTop2010.bmp");
			CollapseBottom2010 = ColorDefaults.LoadImage("CollapseBottom2010.bmp");

			Close = ColorDefaults.LoadImage("Close.bmp");
			((Bitmap)TransparentGripHorz).RotateFlip(RotateFlipType.Rotate270FlipNone);
		}

		/// <summary>
		/// Return an image with a certain transparent color. Size defined in outRect matches
		/// the new image size after manipulation.
		/// </summary>
		/// <param name="image">Image to use for creation of a new image.</param>
		/// <param name="transparentColor">Color to use as a transparency.</param>
		/// <param name="outRect">Image size including an offset rectangle for image drawing (CS only)</param>
		/// <returns>Image with new transparancy.</returns>
		private static Image ApplyTransparentColor(Image image, Color transparentColor, ref Rectangle outRect)
		{
			if (outRect == Rectangle.Empty)
				return null;

			//---------------------------------
			// Create an image clone for manipulation.
			Image imageClone = (Image)image.Clone();

			if (imageClone == null)
				return imageClone;

			// Shall we apply a transparency color?
			Color transColor = Color.Empty;
			// A specified transparant color always has a priority.
			if (!transparentColor.IsEmpty)
				transColor = transparentColor;
			// If transparent color is specified use it else 
			// set image border color as a transparent one (default).
			else if (imageClone is Bitmap)
				transColor = ((Bitmap)imageClone).GetPixel(0, image.Height - 1);// left bottom pixel as transparent

			// Apply transparent color to the image if it isn't icon.
			if (imageClone != null && imageClone is Bitmap &&
				!imageClone.RawFormat.Equals(ImageFormat.Icon) &&
				transColor != Color.Empty && transColor != Color.FromArgb(0) && transColor != Color.Transparent)
			{
				((Bitmap)imageClone).MakeTransparent(transColor);
			}

			//---------------------------------
			// Crop image using a rect specified if the latter isn't bigger than an image.
			int width = Math.Min(outRect.Width, imageClone.Width);
			int height = Math.Min(outRect.Height, imageClone.Height);

			// Center cropped image.
			outRect.Offset((outRect.Width - width) / 2, (outRect.Height - height) / 2);
			outRect.Width = width;
			outRect.Height = height;

			return imageClone;
		}


		/// <summary>
		/// Return an image with a certain foreground color. Size defined in outRect matches
		/// the new image size after manipulation.
		/// </summary>
		/// <param name="image">Image to use for creation of a new image.</param>
		/// <param name="transparentColor">Color to use as a transparency.</param>
		/// <param name="foreColor">Color to use as a foreground for the image.</param>
		/// <param name="outRect">Image size including an offset rectangle for image drawing (CS only)</param>
		/// <returns>Image with new foreground.</returns>
		private static Image CreateFromImage(Image image, Color transparentColor, Color foreColor, ref Rectangle outRect)
		{
			if (outRect == Rectangle.Empty)
				return null;

			//-----------------------------------------
			// Apply transparent color to the image
			Image imageClone = ApplyTransparentColor(image, transparentColor, ref outRect);

			if (imageClone == null || foreColor == Color.Empty || foreColor == Color.Transparent || !(imageClone is Bitmap))
				return imageClone;

			//-----------------------------------------
			// If a foreground color is valid - change an image (bitmap) foreground 
			Bitmap bmpImg = (Bitmap)imageClone;

			// Left bottom pixel defines the background of the bitmap.
			Color backColor = bmpImg.GetPixel(0, bmpImg.Height - 1);
			// To do that set a foreground color of the bmp pixels which aren't background.
			for (int i = 0; i < bmpImg.Width; i++)
				for (int j = 0; j < bmpImg.Height; j++)
				{
					if (bmpImg.GetPixel(i, j) != backColor)
						bmpImg.SetPixel(i, j, foreColor);
				}

			return imageClone;
		}

#region Rendering Images
		/// <summary>
		/// Gets the image (with colors changed), and returns a clone. Clones are
		/// thread specific (by a ThreadStaticAttribute), since we might
		/// be running several modify operations simultaneously.
		/// </summary>
		/// <param name="image">Image to use on manipulations.</param>
		/// <param name="transparentColor">Color to use as a transparency.</param>
		/// <param name="foreColor">Color to use as a foreground for the image.</param>
		/// <param name="rect">Rectangle with the image size after its modifications.</param>
		/// <returns></returns>
		public static Image GetImage(Image image, Color transparentColor, Color foreColor, ref Rectangle rect)
		{
			// Analyse what was passed as parameters.
			string temp = $"{image.GetHashCode()}:{transparentColor.ToString()}:{foreColor.ToString()}";

			// Check whether image with such colors already exists.
			Image returnBitmap = null;
			if (!_ImageDict.ContainsKey(temp))
			{
				returnBitmap = CreateFromImage(image, transparentColor, foreColor, ref rect);
				_ImageDict.Add(temp, returnBitmap);
			}
			else
			{
				returnBitmap = _ImageDict[temp];
				if (returnBitmap != null)
				{
					// Crop and center the rect the same way as on creation.
					int width = Math.Min(rect.Width, returnBitmap.Width);
					int height = Math.Min(rect.Height, returnBitmap.Height);
					rect.Offset((rect.Width - width) / 2, (rect.Height - height) / 2);
					rect.Width = width;
					rect.Height = height;
				}
			}

			return returnBitmap;
		}
#endregion

	}
}
