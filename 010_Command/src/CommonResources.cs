using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using C1.Util.Win;
using C1.Win.Command;
using C1.Win.Command.Docking.Drawing;

/// <summary>
/// Various functions and resources that aid and ease the drawing process.
/// </summary>
static internal class CommonResources
{
	#region static members

	// Checkered pattern bitmap and its background color
	internal static Bitmap PatternBitmap;
	/// <summary>
	/// Set before the try so that a failure while loading resources still leaves a usable value.
	/// </summary>
	internal static System.Drawing.Color PatternBackColor;

	internal static Bitmap TransparentPatternBitmap;

	static readonly Point ptZero = new Point(0, 0);

	// Size of the pattern bitmaps
	static readonly int iResizeHandleSize = 6;

	internal static Image CloseImage;
	internal static Image CheckImage;
	internal static Image PinOnImage;
	internal static Image PinOffImage;

	internal static StringFormat LeftStringFormat;
	internal static StringFormat RightStringFormat;
	internal static StringFormat NoWrapStringFormat;
	internal static StringFormat NoClipStringFormat;

	static CommonResources()
	{
		PatternBackColor = Color.White;
		// Any failure leaves the remaining resources null. Callers must allow for null images and
		// string formats.
		try
		{
			// Get images
			Assembly thisExe = Assembly.GetAssembly(typeof(C1Command));

			// Magenta pixels in these resource bitmaps become transparent.
			CloseImage = new Bitmap(
				thisExe.GetManifestResourceStream("C1.Win.Command.Resources.Close.bmp"));
			((Bitmap)CloseImage).MakeTransparent(Color.Magenta);

			PinOnImage = new Bitmap(
				thisExe.GetManifestResourceStream("C1.Win.Command.Resources.PinOn.bmp"));
			((Bitmap)PinOnImage).MakeTransparent(Color.Magenta);

			PinOffImage = new Bitmap(
				thisExe.GetManifestResourceStream("C1.Win.Command.Resources.PinOff.bmp"));
			((Bitmap)PinOffImage).MakeTransparent(Color.Magenta);

			// Load a system bitmap
			var hbitmap = Win32.LoadBitmap(IntPtr.Zero, 32738);
			// A zero handle leaves CheckImage null. The GetPixel call below then throws and jumps
			// to the catch, so the string formats and patterns after it are never created.
			if (hbitmap != IntPtr.Zero)
				CheckImage = Image.FromHbitmap(hbitmap);
			Win32.DeleteObject(hbitmap);
			// Make transparency correct
			Color transPixel = ((Bitmap)CheckImage).GetPixel(0, CheckImage.Height - 1);
			((Bitmap)CheckImage).MakeTransparent(transPixel);

			// Standard string formats
			LeftStringFormat = StringFormat.GenericDefault.Clone() as StringFormat;
			LeftStringFormat.Trimming = StringTrimming.EllipsisCharacter;
			LeftStringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			LeftStringFormat.FormatFlags = StringFormatFlags.NoWrap;
			LeftStringFormat.Alignment = StringAlignment.Near;
			LeftStringFormat.LineAlignment = StringAlignment.Center;
			RightStringFormat = LeftStringFormat.Clone() as StringFormat;
			RightStringFormat.Alignment = StringAlignment.Far;

			NoWrapStringFormat = StringFormat.GenericDefault.Clone() as StringFormat;
			NoWrapStringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			NoWrapStringFormat.Trimming = StringTrimming.EllipsisCharacter;
			NoWrapStringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
			NoWrapStringFormat.Alignment = StringAlignment.Near;
			NoWrapStringFormat.LineAlignment = StringAlignment.Center;

			NoClipStringFormat = NoWrapStringFormat.Clone() as StringFormat;
			// Same flags as NoWrapStringFormat, with vertical text added.
			NoClipStringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;

			// Generate checkered pattern bitmap on the background color
			PatternBitmap = new Bitmap(iResizeHandleSize, iResizeHandleSize);
			for (int i = 0; i < iResizeHandleSize; i++)
				for (int j = 0; j < iResizeHandleSize; j++)
					PatternBitmap.SetPixel(i, j, PatternBackColor);
			// Black is set on every other pixel, with the start shifted by one on odd columns,
			// giving a checkerboard.
			for (int i = 0; i < iResizeHandleSize; i++)
				for (int j = i % 2 != 0 ? 1 : 0; j < iResizeHandleSize; j += 2)
					PatternBitmap.SetPixel(i, j, System.Drawing.Color.Black);

			// Generate the same pattern on a transparent background
			TransparentPatternBitmap = new Bitmap(iResizeHandleSize, iResizeHandleSize);
			for (int i = 0; i < iResizeHandleSize; i++)
				for (int j = 0; j < iResizeHandleSize; j++)
					TransparentPatternBitmap.SetPixel(i, j, Color.Transparent);
			for (int i = 0; i < iResizeHandleSize; i++)
				for (int j = i % 2 != 0 ? 1 : 0; j < iResizeHandleSize; j += 2)
					TransparentPatternBitmap.SetPixel(i, j, System.Drawing.Color.Black);
		}
		catch
		{
			// Just don't use them...
		}
	}

	#endregion

	/// <summary>
	/// Gets the content rectangle area of a rectangle area, given the tab orientation and border style.
	/// </summary>
	public static Rectangle GetTabInnerRectangle(IDockingTab tab, Rectangle r)
	{
		Rectangle rect = r;
		// With a border, all four sides are inset by one. Without a border, only the side the tab
		// content joins loses one pixel.
		if (tab.BorderStyle != BorderStyle.None)
			rect.Inflate(-1, -1);
		else
		{
			switch (tab.Alignment)
			{
				case TabAlignment.Top:
					rect.Y += 1;
					rect.Height -= 1;
					break;
				case TabAlignment.Right:
					rect.Width -= 1;
					break;
				case TabAlignment.Left:
					rect.X += 1;
					rect.Width -= 1;
					break;
				case TabAlignment.Bottom:
					rect.Height -= 1;
					break;
			}
		}
		return rect;
	}

	/// <summary>
	/// Makes a string displayable by the renderer, by removing unnecessary text.
	/// </summary>
	public static String StripMnemonics(String txt, StringFormat strFormat)
	{
		String strDraw = txt;
		if (strDraw == null || strDraw.Length == 0)
			return strDraw;

		// Returns early when the text has no '&', so no builder is created.
		if ((int)strDraw.IndexOf('&') < 0)
			return strDraw;

		// Only HotkeyPrefix.Show needs cleanup. With other settings the text is returned
		// unchanged.
		if (strFormat.HotkeyPrefix == System.Drawing.Text.HotkeyPrefix.Show)
		{
			StringBuilder sb = new StringBuilder(strDraw);

			// Go through in reverse and get rid of single & symbols
			int i = sb.Length - 1;

			var foundAmp = true;
			// The scan runs backwards, so the last single '&' is kept as the mnemonic and earlier
			// ones are removed. Doubled '&&' pairs are skipped as escaped ampersands. For example,
			// "a&b&c" becomes "ab&c".
			while (i >= 0)
			{
				if (sb[i] == '&')
				{
					// skip double &&
					if (i > 0 && sb[i - 1] == '&')
						i -= 2;
					else
					{
						// Keep the last single '&', remove the others
						if (foundAmp)
							foundAmp = false;
						else
							sb.Remove(i, 1);
						i--;
					}
				}
				else
					i--;
			}
			strDraw = sb.ToString();
		}

		return strDraw;
	}

	/// <summary>
	/// Draws an image at the center of a specific rectangle; when active, 
	/// black is remapped to the active caption text color.
	/// </summary>
	internal static void DrawImageCentered(Graphics g, Image bmp, Rectangle rectDraw, bool bActive)
	{
		if (null == bmp)
			return;

		// Calc origin so the image is centered
		var nX = Math.Max(rectDraw.X + (rectDraw.Width - bmp.Width) / 2, rectDraw.X);
		var nY = Math.Max(rectDraw.Y + (rectDraw.Height - bmp.Height) / 2, rectDraw.Y);

		if (bActive)
		{
			using (var imageAttributes = new ImageAttributes())
			{
				// Black --> Caption text color
				var cmrpTable = new ColorMap[1];
				cmrpTable[0] = new ColorMap();
				cmrpTable[0].OldColor = Color.Black;
				cmrpTable[0].NewColor = SystemColors.ActiveCaptionText;
				imageAttributes.SetRemapTable(cmrpTable);

				// Draw offset bitmap .. just the regular way, except with image attributes
				g.DrawImage(bmp,
					new Rectangle(nX, nY, bmp.Width, bmp.Height),
					0, 0, bmp.Width, bmp.Height,
					GraphicsUnit.Pixel,
					imageAttributes);
			}
		}
		else
			g.DrawImage(bmp,
      nX, nY);
	}

	/// <summary>
	/// Gets three points on the edges of a given rectangle.
	/// </summary>
	internal static Point[] GetArrowPointsRight(Rectangle rect)
	{
		Point[] pts = new Point[3];

		// Upper left
		pts[0].X = rect.Left;
		// Points 1 and 2 lie on the right edge (Right-1, the last pixel column). Point 0 is on the
		// left edge, four pixels below the top.
		pts[0].Y = rect.Top + 4;

		// Upper right
		pts[1].X = rect.Right - 1;
		pts[1].Y = rect.Top;

		// Lower right
		pts[2].X = rect.Right - 1;
		pts[2].Y = rect.Bottom - 1;

		return pts;
	}

	/// <summary>
	/// Gets three points on the edges of a given rectangle.
	/// </summary>
	internal static Point[] GetArrowPointsLeft(Rectangle rect)
	{
		Point[] pts = new Point[3];

		// Upper right
		pts[0].X = rect.Right - 1;
		// Mirror of the right-pointing set: the two points on the left edge run from top to
		// bottom, with the offset point on the right edge.
		pts[0].Y = rect.Top + 4;

		// Upper left
		pts[1].X = rect.Left;
		pts[1].Y = rect.Top;

		// Lower left
		pts[2].X = rect.Left;
		pts[2].Y = rect.Bottom - 1;

		return pts;
	}

	/// <summary>
	/// Gets three points on the edges of a given rectangle.
	/// </summary>
	internal static Point[] GetArrowPointsDown(Rectangle rect)
	{
		Point[] pts = new Point[3];

		// Upper left
		pts[0].X = rect.Left + 4;
		// Points 1 and 2 lie on the bottom pixel row. Point 0 is on the top edge, four pixels in
		// from the left.
		pts[0].Y = rect.Top;

		// Lower left
		pts[1].X = rect.Left;
		pts[1].Y = rect.Bottom - 1;

		// Lower right
		pts[2].X = rect.Right - 1;
		pts[2].Y = rect.Bottom - 1;

		return pts;
	}

	/// <summary>
	/// Gets three points on the edges of a given rectangle.
	/// </summary>
	internal static Point[] GetArrowPointsUp(Rectangle rect)
	{
		Point[] pts = new Point[3];

		// Lower left
		pts[0].X = rect.Left + 4;
		// Points 1 and 2 lie on the top edge. Point 0 is on the bottom pixel row, four pixels in
		// from the left.
		pts[0].Y = rect.Bottom - 1;

		// Upper left
		pts[1].X = rect.Left;
		pts[1].Y = rect.Top;

		// Upper right
		pts[2].X = rect.Right - 1;
		pts[2].Y = rect.Top;

		return pts;
	}
}
