using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using C1.Win.CoditionalFormatting;
using C1.Win.FlexGrid;
using C1.Win.FlexGrid.Util;

static class CellImageHelper
{
	private static char[] specialChars = new char[] { '\u200D', '\uE0D0', '\uF154' };

	/// <summary>
	/// Draws an image as a 9-slice of another image.
	/// </summary>
	/// <param name="g">Graphics object to draw with.</param>
	/// <param name="img">Bitmap to paint in 9-slice mode.</param>
	/// <param name="r">Rectangle where to put the 9-slice.</param>
	public static void DrawNineSlice(Graphics g, Image img, Rectangle r)
	{
		// no point in using sprite technique if image is smaller than rectangle
		if ((r.Width < img.Width) && (r.Height < img.Height))
		{
			// Only taken when the rectangle is smaller than the image in both directions; if just
			// one side is smaller the slices are still drawn, with corner size limited by the
			// rectangle.
			g.DrawImage(img, r);
			return;
		}

		// size of corner slices
		Size szCorner = new Size(Math.Min(img.Width / 3, r.Width / 3), Math.Min(img.Height / 3, r.Height / 3));

		// Corners need both dimensions; an image or rectangle under 3 pixels on a side gives a
		// zero corner size and that side's slices are skipped.
		if (szCorner.Height > 0 && szCorner.Width > 0)
		{
			// top left corner of image
			Rectangle rDest = new Rectangle(r.Location, szCorner);
			// Each corner is copied at source size, so corners never scale; only edges and center
			// stretch. Example: a 30x30 image in a 100x40 rectangle gives 10x10 corners, a 80x10
			// top edge drawn from a 10x10 source strip, and an 80x20 center from a 10x10 source.
			Rectangle rSource = new Rectangle(Point.Empty, szCorner);
			g.DrawImage(img, rDest, rSource, GraphicsUnit.Pixel);

			// top right corner of image
			rDest.X = r.Right - szCorner.Width;
			rSource.X = img.Width - szCorner.Width;
			g.DrawImage(img, rDest, rSource, GraphicsUnit.Pixel);

			// bottom left corner of image
			rDest = new Rectangle(new Point(r.X, r.Bottom - szCorner.Height), szCorner);
			rSource = new Rectangle(new Point(0, img.Height - szCorner.Height), szCorner);
			g.DrawImage(img, rDest, rSource, GraphicsUnit.Pixel);

			// bottom right corner of image
			rDest.X = r.Right - szCorner.Width;
			rSource.X = img.Width - szCorner.Width;
			g.DrawImage(img, rDest, rSource, GraphicsUnit.Pixel);
		}

		// Top and bottom edges need only a nonzero corner height; with zero width their span is
		// the full image and rectangle width.
		if (szCorner.Height > 0)
		{
			// top edge of image
			Rectangle rDest = new Rectangle(r.X + szCorner.Width, r.Y, r.Width - 2 * szCorner.Width, szCorner.Height);
			Rectangle rSource = new Rectangle(szCorner.Width, 0, img.Width - 2 * szCorner.Width, szCorner.Height);
			g.DrawImage(img, rDest, rSource, GraphicsUnit.Pixel);

			// bottom edge of image
			rDest.Y = r.Bottom - szCorner.Height;
			rSource.Y = img.Height - szCorner.Height;
			g.DrawImage(img, rDest, rSource, GraphicsUnit.Pixel);
		}

		// Left and right edges need only a nonzero corner width, mirroring the top/bottom rule.
		if (szCorner.Width > 0)
		{
			// left edge of image
			Rectangle rDest = new Rectangle(r.X, r.Y + szCorner.Height, szCorner.Width, r.Height - 2 * szCorner.Height);
			Rectangle rSource = new Rectangle(0, szCorner.Height, szCorner.Width, img.Height - 2 * szCorner.Height);
			g.DrawImage(img, rDest, rSource, GraphicsUnit.Pixel);

			// right edge of image
			rDest.X = r.Right - szCorner.Width;
			rSource.X = img.Width - szCorner.Width;
			g.DrawImage(img, rDest, rSource, GraphicsUnit.Pixel);
		}

		// center of image
		Rectangle rDestCenter = new Rectangle(r.X + szCorner.Width, r.Y + szCorner.Height, r.Width - 2 * szCorner.Width, r.Height - 2 * szCorner.Height);
		Rectangle rSourceCenter = new Rectangle(szCorner.Width, szCorner.Height, img.Width - 2 * szCorner.Width, img.Height - 2 * szCorner.Height);
		// The center is always drawn; with zero-sized corners it is the whole image stretched over
		// the whole rectangle.
		g.DrawImage(img, rDestCenter, rSourceCenter, GraphicsUnit.Pixel);
	}

	/// <summary>
	/// Calculates the position of the picture or bgImage.
	/// </summary>
	public static Rectangle GetImageRectangle(C1.Win.FlexGrid.Util.Styles.Style style, Rectangle rc, Image img, ImageAlignment align, bool flip, Image glyph = null)
	{
		// These alignments fill the whole cell, so no glyph offset, spacing or image size applies
		// and the full rectangle is returned unchanged.
		if (align == ImageAlignment.Hide || align == ImageAlignment.Stretch || align == ImageAlignment.Tile || align == ImageAlignment.Nine)
			return rc;

		// spacing between items
		int spacing = (int)style.GetAttribute("Spacing");

		// adjust available rect according to flip-ness and glyph width
		if (glyph != null && !flip)
		{
			rc.Offset(glyph.Width + spacing, 0);
			rc.Width -= glyph.Width + spacing;
		}
		else if (glyph != null & flip)
			rc.Width -= glyph.Width + spacing;

		// shrink rect according to image size
		Rectangle rcImg = rc;
		// The image rectangle only shrinks to the image size and never grows, so small images keep
		// their pixel size and large ones are cropped rather than scaled (except Prop).
		Size szImg = img.Size;
		if (szImg.Width < rcImg.Width) rcImg.Width = szImg.Width;
		if (szImg.Height < rcImg.Height) rcImg.Height = szImg.Height;

		// flip image alignment if RTL
		if (flip)
		{
			// Only the left and right families swap; center alignments and Prop are symmetric and
			// stay as they are.
			switch (align)
			{
				case ImageAlignment.LeftTop: align = ImageAlignment.RightTop; break;
				case ImageAlignment.LeftCenter: align = ImageAlignment.RightCenter; break;
				case ImageAlignment.LeftBottom: align = ImageAlignment.RightBottom; break;
				case ImageAlignment.RightTop: align = ImageAlignment.LeftTop; break;
				case ImageAlignment.RightCenter: align = ImageAlignment.LeftCenter; break;
				case ImageAlignment.RightBottom: align = ImageAlignment.LeftBottom; break;
			}
		}

		// position image
		int yOfs = rc.Height - rcImg.Height;
		// Offsets are the free space left after shrinking; halving them centers the image, integer
		// division dropping an odd pixel toward top or left.
		int xOfs = rc.Width - rcImg.Width;
		switch (align)
		{
			case ImageAlignment.LeftCenter:
				rcImg.Offset(0, yOfs / 2);
				break;
			case ImageAlignment.LeftBottom:
				rcImg.Offset(0, yOfs);
				break;
			case ImageAlignment.RightTop:
				rcImg.Offset(xOfs, 0);
				break;
			case ImageAlignment.RightCenter:
				rcImg.Offset(xOfs, yOfs / 2);
				break;
			case ImageAlignment.RightBottom:
				rcImg.Offset(xOfs, yOfs);
				break;
			case ImageAlignment.CenterTop:
				rcImg.Offset(xOfs / 2, 0);
				break;
			case ImageAlignment.CenterCenter:
				rcImg.Offset(xOfs / 2, yOfs / 2);
				break;
			case ImageAlignment.CenterBottom:
				rcImg.Offset(xOfs / 2, yOfs);
				break;
			// Prop scales to fit while keeping aspect ratio by comparing cross products, avoiding
			// floating point. Example: a 100x50 cell and 20x20 image give 100*20 > 50*20, so width
			// becomes 50 and the 50x50 image is centered with a 25-pixel x offset.
			case ImageAlignment.Prop:
				rcImg = rc;

				// fit image within rectangle
				if (rcImg.Width * szImg.Height > rcImg.Height * szImg.Width)
					rcImg.Width = rcImg.Height * szImg.Width / szImg.Height;
				else
					rcImg.Height = rcImg.Width * szImg.Height / szImg.Width;

				// Offsets are recomputed because Prop changed the image size after the earlier
				// offsets were taken.
				yOfs = rc.Height - rcImg.Height;
				xOfs = rc.Width - rcImg.Width;
				rcImg.Offset(xOfs / 2, yOfs / 2);
				break;
			default:
				break;
		}

		// clip to entire rectangle
		rcImg.Intersect(rc);

		return rcImg;
	}

	/// <summary>
	/// Calculates the rectangle where the text and dropdown button will be displayed.
	/// </summary>
	public static Rectangle GetTextRectangle(C1.Win.FlexGrid.Util.Styles.Style style, Rectangle rc, Image img, bool flip, Image glyph = null)
	{
		// completely override area under some circumstances
		if ((DisplayEnum)style.GetAttribute("Display") == DisplayEnum.Overlay)
			return rc;

		// text is overlapping images, do not adjust
		ImageAlignment align = (ImageAlignment)style.GetAttribute("AlignImage");
		// Stretch and Tile draw behind the text, and with no image or glyph there is nothing to
		// make room for, so the text keeps the full cell.
		if ((align == ImageAlignment.Stretch) || (align == ImageAlignment.Tile) || (img == null && glyph == null))
			return rc;

		// text rectangle
		Rectangle rcText = rc;

		// image spacing
		int spacing = (int)style.GetAttribute("Spacing");

		// image W/H including spacing
		int imgWidth = 0;
		// Glyph and image sizes add up, each with its own spacing, since both sit on the same side
		// of the text.
		int imgHeight = 0;
		if (glyph != null)
		{
			imgWidth = glyph.Width + spacing;
			imgHeight = glyph.Height + spacing;
		}
		if (img != null)
		{
			imgWidth += img.Width + spacing;
			imgHeight += img.Height + spacing;
		}

		// indent left/right and shrink available width
		if (IsLeftAligned(align, flip))
		{
			// Left-aligned images push the text right; right-aligned ones only reduce width,
			// leaving X in place.
			rcText.X += imgWidth;
			rcText.Width -= imgWidth;
		}
		else if (IsRightAligned(align, flip))
		{
			rcText.Width -= imgWidth;
		}

		// indent top/bottom and shrink available height
		else if (IsTopAligned(align))
		{
			// Only CenterTop and CenterBottom move text vertically; CenterCenter and Prop leave
			// the text rectangle unchanged because they match none of these tests.
			rcText.Y += imgHeight;
			rcText.Height -= imgHeight;
		}
		else if (IsBottomAligned(align))
		{
			rcText.Height -= imgHeight;
		}

		// clip to entire rectangle
		rcText.Intersect(rc);

		return rcText;
	}

	public static bool IsLeftAligned(ImageAlignment align, bool flip)
	{
		switch (align)
		{
			case ImageAlignment.LeftTop:
			case ImageAlignment.LeftCenter:
			case ImageAlignment.LeftBottom:
				// With flip the left and right families swap, so the answer depends on both the
				// alignment and the RTL flag.
				return !flip;
			case ImageAlignment.RightTop:
			case ImageAlignment.RightCenter:
			case ImageAlignment.RightBottom:
				return flip;
		}

		return false;
	}
	public static bool IsRightAligned(ImageAlignment align, bool flip)
	{
		switch (align)
		{
			case ImageAlignment.LeftTop:
			case ImageAlignment.LeftCenter:
			case ImageAlignment.LeftBottom:
				return flip;
			case ImageAlignment.RightTop:
			case ImageAlignment.RightCenter:
			case ImageAlignment.RightBottom:
				return !flip;
		}
		return false;
	}

	public static bool IsTopAligned(ImageAlignment align)
	{
		return align == ImageAlignment.CenterTop;
	}
	public static bool IsBottomAligned(ImageAlignment align)
	{
		return align == ImageAlignment.CenterBottom;
	}

	/// <summary>
	/// Converts the Style's horizontal, vertical, and wordwrap to TextFormatFlags.
	/// </summary>
	public static TextFormatFlags GetTextFormatFlags(C1.Win.FlexGrid.Util.Styles.Style style, IItemStyle itemStyle, string text, bool rtl)
	{
		// NoPrefix keeps '&' as a literal character instead of an underlined mnemonic;
		// PreserveGraphicsClipping keeps the clip set by the caller on the Graphics.
		TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping;
		StringTrimming trimming = (StringTrimming)style.GetAttribute("Trimming");
		switch (trimming)
		{
			case StringTrimming.EllipsisCharacter:
			case StringTrimming.EllipsisWord:
				flags |= TextFormatFlags.WordEllipsis;
				break;
			default:
				if (trimming == StringTrimming.EllipsisPath)
					flags |= TextFormatFlags.PathEllipsis;
				break;
		}
		if ((bool)style.GetAttribute("Wrap"))
			flags |= TextFormatFlags.WordBreak;
		// Numeric text is never marked right-to-left so digits and signs keep their order in RTL
		// cells.
		if (rtl && !Types.IsNumeric(text))
			flags |= TextFormatFlags.RightToLeft;
		// An item style alignment overrides the style's horizontal and vertical attributes only
		// when it is set to a non-default value.
		if (itemStyle == null || itemStyle.TextAlignment == default(ContentAlignment))
		{
			switch ((HorizontalAlignment)style.GetAttribute("AlignHorz"))
			{
				case HorizontalAlignment.Left:
				case HorizontalAlignment.Justify:
					// In RTL the Left and Justify alignments mirror to Right; Justify has no
					// TextFormatFlags equivalent and is drawn as Left.
					flags |= (rtl) ? TextFormatFlags.Right : TextFormatFlags.Left;
					break;
				case HorizontalAlignment.Right:
					flags |= (rtl) ? TextFormatFlags.Left : TextFormatFlags.Right;
					break;
				case HorizontalAlignment.Center:
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case HorizontalAlignment.General:
					// General alignment puts numbers on the right and other text on the
					// reading-start side, so RTL text is also right-aligned.
					flags |= (Types.IsNumeric(text)) ? TextFormatFlags.Right : rtl ? TextFormatFlags.Right : TextFormatFlags.Left;
					break;
			}
			switch ((VerticalAlignment)style.GetAttribute("AlignVert"))
			{
				case VerticalAlignment.Top:
					flags |= TextFormatFlags.Top;
					break;
				case VerticalAlignment.Center:
					flags |= TextFormatFlags.VerticalCenter;
					break;
				case VerticalAlignment.Bottom:
					flags |= TextFormatFlags.Bottom;
					break;
			}
		}
		else
		{
			// Item style alignment is used literally; unlike the style attributes it is not
			// mirrored for RTL.
			switch (itemStyle.TextAlignment)
			{
				case ContentAlignment.TopLeft:
					flags |= TextFormatFlags.Top;
					flags |= TextFormatFlags.Left;
					break;
				case ContentAlignment.TopCenter:
					flags |= TextFormatFlags.Top;
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.TopRight:
					flags |= TextFormatFlags.Top;
					flags |= TextFormatFlags.Right;
					break;
				case ContentAlignment.MiddleLeft:
					flags |= TextFormatFlags.VerticalCenter;
					flags |= TextFormatFlags.Left;
					break;
				case ContentAlignment.MiddleCenter:
					flags |= TextFormatFlags.VerticalCenter;
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.MiddleRight:
					flags |= TextFormatFlags.VerticalCenter;
					flags |= TextFormatFlags.Right;
					break;
				case ContentAlignment.BottomLeft:
					flags |= TextFormatFlags.Bottom;
					flags |= TextFormatFlags.Left;
					break;
				case ContentAlignment.BottomCenter:
					flags |= TextFormatFlags.Bottom;
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.BottomRight:
					flags |= TextFormatFlags.Bottom;
					flags |= TextFormatFlags.Right;
					break;
			}
		}
		return flags;
	}

	/// <summary>
	/// Determines if the string contains one of the special characters (0x200D, 0xE0D0, 0xF154).
	/// </summary>
	public static bool IsSpecialText(string text, CharCode code, bool value)
	{
		// With CharCode.Default the caller's value decides: true returns at once, false still lets
		// the special-character scan return true.
		if (value && code == CharCode.Default)
			return true;
		if (text != null && text.IndexOfAny(specialChars) > -1)
			return true;
		// For any code other than Default the result is true only when the text contains one of
		// the special characters.
		return code == CharCode.Default ? value : false;
	}

	/// <summary>
	/// Draws a background image with all image options.
	/// </summary>
	public static void DrawAlignedImage(C1.Win.FlexGrid.Util.Styles.Style style, Graphics g, Rectangle rc, Image img, ImageAlignment align, bool flip, Image glyph)
	{
		Rectangle rcImg = GetImageRectangle(style, rc, img, align, flip, glyph);
		DrawImageContent(style, g, rcImg, img, align, flip);
	}

	/// <summary>
	/// Draws a background image.
	/// </summary>
	public static void DrawImageContent(C1.Win.FlexGrid.Util.Styles.Style style, Graphics g, Rectangle rc, Image img, ImageAlignment align, bool flip)
	{
		switch (align)
		{
			case ImageAlignment.Stretch:
				g.DrawImage(img, rc);
				break;
			case ImageAlignment.Tile:
				// The image is copied into a Bitmap for the texture brush, and the brush is
				// translated so tiles start at the cell's corner rather than the surface origin.
				using (Bitmap bmp = new Bitmap(img))
				using (TextureBrush brush = new TextureBrush(bmp))
				{
					brush.TranslateTransform(rc.X, rc.Y);
					g.FillRectangle(brush, rc);
				}
				break;
			case ImageAlignment.Nine:
				DrawNineSlice(g, img, rc);
				break;
			case ImageAlignment.Hide:
				break;
			default:
				// compute available rect and draw (aligned)
				Rectangle rcImg = GetImageRectangle(style, rc, img, align, flip, null);
				// Clipping can leave an empty rectangle when the cell is fully taken by the glyph
				// or spacing; nothing is drawn then.
				if (rcImg.Width > 0 && rcImg.Height > 0)
				{
					if (align == ImageAlignment.Prop)
					{
						g.DrawImage(img, rcImg);
					}
					else
					{
						// clip metafiles
						if (img is Metafile)
							if (img.Width > rcImg.Width || img.Height > rcImg.Height)
								img = new Bitmap(img);

						// draw in available rect
						Rectangle rcSrc = new Rectangle(0, 0, rcImg.Width, rcImg.Height);
						// The source rectangle starts at the image origin with the clipped size,
						// so an oversized image is cropped from its top-left corner rather than
						// scaled.
						g.DrawImage(img, rcImg, rcSrc, GraphicsUnit.Pixel);
					}
				}
				break;
		}
	}

	#region graphics extensions

	/// <summary>
	/// Creates a grayscale effect for any kind of brush.
	/// </summary>
	/// <typeparam name="T">Brush type.</typeparam>
	/// <returns>Grayscaled brush.</returns>
	internal static T ToGrayscaleOf<T>(this T brush) where T : Brush
	{
		return (T)brush.ToGrayscaleBrush();
	}

	/// <summary>
	/// Creates a grayscale effect for any kind of brush.
	/// </summary>
	/// <returns>Grayscaled brush.</returns>
	internal static Brush ToGrayscaleBrush(this Brush brush)
	{
		if (brush is HatchBrush ha)
			return new HatchBrush(ha.HatchStyle, ha.ForegroundColor.ToGrayscaleColor(), ha.BackgroundColor.ToGrayscaleColor());
		else if (brush is LinearGradientBrush lgb)
			return new LinearGradientBrush(new PointF(lgb.Rectangle.Left, lgb.Rectangle.Top),
				new PointF(lgb.Rectangle.Right, lgb.Rectangle.Top),
				lgb.LinearColors[0].ToGrayscaleColor(), lgb.LinearColors[1].ToGrayscaleColor());
		else if (brush is SolidBrush sb)
			return new SolidBrush(sb.Color.ToGrayscaleColor());
		// Brush types without a specific conversion are returned as an unchanged clone, so callers
		// always own and must dispose the result.
		return (Brush)brush.Clone();
	}

	/// <summary>
	/// Creates a grayscale effect for a pen.
	/// </summary>
	/// <returns>Grayscaled pen.</returns>
	internal static Pen ToGrayscalePen(this Pen pen)
	{
		var p = (Pen)pen.Clone();
		p.Color = pen.Color.ToGrayscaleColor();
		// The pen's brush is grayscaled too, so a pen drawing with a brush gets gray output as
		// well.
		p.Brush = pen.Brush.ToGrayscaleBrush();
		return p;
	}

	/// <summary>
	/// Creates a grayscale effect for a color.
	/// </summary>
	/// <returns>Gray color.</returns>
	internal static Color ToGrayscaleColor(this Color color)
	{
		// A plain average of the channels; alpha is kept. Example: (255, 0, 0) gives gray 85.
		var grey = (color.R + color.G + color.B) / 3;
		return Color.FromArgb(color.A, grey, grey, grey);
	}

	/// <summary>
	/// Converts an image to a grayscale image.
	/// </summary>
	/// <returns>Grayscaled image.</returns>
	internal static Bitmap ToGrayscaleBitmap(this Image image)
	{
		// create a blank bitmap the same size as original
		Bitmap newBitmap = new Bitmap(image.Width, image.Height);

		// get a graphics object from the new image
		using (var g = Graphics.FromImage(newBitmap))
		{
			// create the grayscale ColorMatrix
			ColorMatrix colorMatrix = new ColorMatrix(
				new float[][]
				{
					new float[] {.3f, .3f, .3f, 0, 0},
					new float[] {.59f, .59f, .59f, 0, 0},
					new float[] {.11f, .11f, .11f, 0, 0},
					new float[] {0, 0, 0, 1, 0},
					new float[] {0, 0, 0, 0, 1}
				});

			// create some image attributes
			using (var attributes = new ImageAttributes())
			{
				// The matrix gives every channel the weighted sum 0.3R + 0.59G + 0.11B and passes
				// alpha through, so transparency is kept.
				attributes.SetColorMatrix(colorMatrix);
				g.DrawImage(image, new Rectangle(0, 0, newBitmap.Width, newBitmap.Height), 0, 0, image.Width,
					image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		return newBitmap;
	}
	#endregion
}
