/*
 * Represents a picture shape: an image together with clip fractions, brightness, contrast, a
 * transparent color and a view type, which it converts to and from a ushort-to-int property map.
 * The many public constructors turn byte arrays, streams, strings or GcBitmaps into an Image
 * through SvgRendering.ToImage. They then funnel into the sheet-image-rectangle constructor, which
 * replaces a negative width or height with the image's size in twips. The cell-fit constructor
 * scales and aligns the image inside a cell, and in Clip mode turns any overhang into clip values.
 * ParseProperties consumes the ids it recognises and returns the rest. CreateProperties writes its
 * own ids first and then defers to the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Imaging;
using Image = GrapeCity.Documents.Drawing.Image;
using C1.Util;

namespace C1.Excel
{
	public class XLPictureShape : XLShape
	{
		private XLPictureViewType viewType;

		private string fileName;

		private string macro;

		private Color transparent;

		private float brightness;

		private float contrast;

		internal Image image;

		/// <summary>
		/// The four clip fields are fractions of the image size in the range 0..1, not absolute
		/// units; the public clip properties convert between the two.
		/// </summary>
		internal double leftClip;

		internal double topClip;

		internal double rightClip;

		internal double bottomClip;

		public override bool IsEmpty
		{
			get
			{
				return image == null;
			}
		}

		[CLSCompliant(false)]
		public Image Image => image;

		public XLPictureViewType ViewType
		{
			get
			{
				return viewType;
			}
			set
			{
				viewType = value;
			}
		}

		public float Brightness
		{
			get
			{
				return brightness;
			}
			set
			{
				// Clamped to 0..1. The value 0.5 is neutral: it is the constructor default, and
				// CreateProperties omits it.
				brightness = Math.Max(0f, Math.Min(1f, value));
			}
		}

		public float Contrast
		{
			get
			{
				return contrast;
			}
			set
			{
				contrast = Math.Max(0f, Math.Min(1f, value));
			}
		}

		public float BrightnessInPercents
		{
			get
			{
				// Maps 0..1 onto -100..100. For example, brightness 0.75 gives (0.25)*200 = 50;
				// setting 150 gives 1.25, which the clamp reduces to 1.
				return (brightness - 0.5f) * 200f;
			}
			set
			{
				Brightness = value / 200f + 0.5f;
			}
		}

		public float ContrastInPercents
		{
			get
			{
				return (contrast - 0.5f) * 200f;
			}
			set
			{
				Contrast = value / 200f + 0.5f;
			}
		}

		public Color Transparent
		{
			get
			{
				return transparent;
			}
			set
			{
				transparent = value;
			}
		}

		public double LeftClip
		{
			get
			{
				// Converts the stored fraction to image units: leftClip 0.1 on an ImageSize width
				// of 1500 returns 150.
				return Math.Round((double)leftClip * (double)ImageSize.Width);
			}
			set
			{
				// Divides by the current ImageSize width and caps the result at 1, which is the
				// full width. The image should therefore be set before this property is assigned.
				leftClip = Math.Min(1, value / (double)(float)ImageSize.Width);
			}
		}

		public double RightClip
		{
			get
			{
				return Math.Round((double)rightClip * (double)ImageSize.Width);
			}
			set
			{
				rightClip = Math.Min(1, value / (double)(float)ImageSize.Width);
			}
		}

		public double TopClip
		{
			get
			{
				return Math.Round((double)topClip * (double)ImageSize.Height);
			}
			set
			{
				topClip = Math.Min(1, value / (double)(float)ImageSize.Height);
			}
		}

		public double BottomClip
		{
			get
			{
				return Math.Round((double)bottomClip * (double)ImageSize.Height);
			}
			set
			{
				bottomClip = Math.Min(1, value / (double)(float)ImageSize.Height);
			}
		}

		public SizeF ImageSize
		{
			get
			{
				if (image == null)
				{
					// With no image, the shape's own Rectangle size serves as the reference for
					// the clip conversions.
					return new SizeF((float)Rectangle.Width, (float)Rectangle.Height);
				}
				return GetImageSize(image);
			}
		}

		public string FileName
		{
			get
			{
				if (fileName == null)
				{
					return string.Empty;
				}
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		public string Macro
		{
			get
			{
				if (macro == null)
				{
					return string.Empty;
				}
				return macro;
			}
			set
			{
				macro = value;
			}
		}

		internal override ShapeType ShapeKind => ShapeType.PictureFrame;

		internal override AnchorType AnchorKind => AnchorType.Picture;

		internal override bool SupportsText => false;

		[CLSCompliant(false)]
		public XLPictureShape(Image img, int x, int y)
			: this((XLSheet)null, img, x, y, -1, -1)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(Image img, int x, int y, int width, int height)
			: this((XLSheet)null, img, x, y, width, height)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(Image img, RectangleF rc)
			: this((XLSheet)null, img, rc)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(Image img)
			: this((XLSheet)null, img, 0, 0, -1, -1)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(Image img, Size cellSize, XLAlignHorz align, XLAlignVert valign, ImageScaling scale)
			: this((XLSheet)null, img, 0, 0, -1, -1)
		{
			// The image's natural size in twips; cellSize is treated as being in the same units.
			Size size = GetImageSize(img);
			switch (scale)
			{
			case ImageScaling.Stretch:
				size = cellSize;
				break;
			case ImageScaling.Scale:
			{
				// Scale uses one factor so that both dimensions fit. For example, an image of
				// 2000x1000 in a 1000x1000 cell gives min(0.5, 1) = 0.5, which produces 1000x500.
				// A cell larger than the image enlarges it. Clip keeps the natural size.
				float num = Math.Min((float)cellSize.Width / (float)size.Width, (float)cellSize.Height / (float)size.Height);
				size.Width = (int)Math.Round((double)((float)size.Width * num));
				size.Height = (int)Math.Round((double)((float)size.Height * num));
				break;
			}
			}
			RectangleF rc = new RectangleF(new Point(0, 0), size);
			switch (valign)
			{
			case XLAlignVert.Center:
				// Integer division; the offset is negative when the image is larger than the cell.
				// For example, cell height 1000 and image height 1400 give -200.
				rc.Y += (cellSize.Height - size.Height) / 2;
				break;
			case XLAlignVert.Bottom:
				rc.Y += cellSize.Height - size.Height;
				break;
			}
			switch (align)
			{
			case XLAlignHorz.Center:
				rc.X += (cellSize.Width - size.Width) / 2;
				break;
			case XLAlignHorz.Right:
				rc.X += cellSize.Width - size.Width;
				break;
			}
			// Overhang past each cell edge becomes a clip amount, and the rectangle is trimmed to
			// the cell. Top and left are handled first so that their origins reset to 0 before the
			// right and bottom checks. Continuing the example: TopClip = 200, Height = 1200, Y =
			// 0; then Bottom 1200 > 1000, so BottomClip = 200 and Height = 1000.
			if (scale == ImageScaling.Clip)
			{
				if (rc.Y < 0f)
				{
					TopClip = 0f - rc.Y;
					rc.Height += rc.Y;
					rc.Y = 0f;
				}
				if (rc.X < 0f)
				{
					LeftClip = 0f - rc.X;
					rc.Width += rc.X;
					rc.X = 0f;
				}
				if ((double)rc.Right > (double)cellSize.Width)
				{
					RightClip = rc.Right - (float)cellSize.Width;
					rc.Width = (float)cellSize.Width - rc.X;
				}
				if ((double)rc.Bottom > (double)cellSize.Height)
				{
					BottomClip = rc.Bottom - (float)cellSize.Height;
					rc.Height = (float)cellSize.Height - rc.Y;
				}
			}
			Rectangle = rc;
		}

		[CLSCompliant(false)]
		public XLPictureShape(XLSheet sheet, Image img, int x, int y, int width, int height)
			: this(sheet, img, new RectangleF(x, y, width, height))
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(XLSheet sheet, Image img, RectangleF rc)
			: this(sheet, img)
		{
			// A negative width or height, such as the -1 passed by the shorter overloads, means
			// the image's natural size. With a null image, the negative values are kept as given.
			if (img != null && (rc.Width < 0f || rc.Height < 0f))
			{
				Size size = GetImageSize(img);
				if (rc.Width < 0f)
				{
					rc.Width = size.Width;
				}
				if (rc.Height < 0f)
				{
					rc.Height = size.Height;
				}
			}
			Rectangle = rc;
		}

		[CLSCompliant(false)]
		public XLPictureShape(GcBitmap bitmap, int x, int y)
			: this((XLSheet)null, SvgRendering.ToImage(bitmap), x, y, -1, -1)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(GcBitmap bitmap, int x, int y, int width, int height)
			: this((XLSheet)null, SvgRendering.ToImage(bitmap), x, y, width, height)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(GcBitmap bitmap, RectangleF rc)
			: this((XLSheet)null, SvgRendering.ToImage(bitmap), rc)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(GcBitmap bitmap)
			: this((XLSheet)null, SvgRendering.ToImage(bitmap), 0, 0, -1, -1)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(GcBitmap bitmap, Size cellSize, XLAlignHorz align, XLAlignVert valign, ImageScaling scale)
			: this(SvgRendering.ToImage(bitmap), cellSize, align, valign, scale)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(XLSheet sheet, GcBitmap bitmap, int x, int y, int width, int height)
			: this(sheet, SvgRendering.ToImage(bitmap), x, y, width, height)
		{
		}

		[CLSCompliant(false)]
		public XLPictureShape(XLSheet sheet, GcBitmap bitmap, RectangleF rc)
			: this(sheet, SvgRendering.ToImage(bitmap), rc)
		{
		}

		public XLPictureShape(byte[] data, int x, int y)
			: this((XLSheet)null, SvgRendering.ToImage(data), x, y, -1, -1)
		{
		}

		public XLPictureShape(byte[] data, int x, int y, int width, int height)
			: this((XLSheet)null, SvgRendering.ToImage(data), x, y, width, height)
		{
		}

		public XLPictureShape(byte[] data, RectangleF rc)
			: this((XLSheet)null, SvgRendering.ToImage(data), rc)
		{
		}

		public XLPictureShape(byte[] data)
			: this((XLSheet)null, SvgRendering.ToImage(data), 0, 0, -1, -1)
		{
		}

		public XLPictureShape(byte[] data, Size cellSize, XLAlignHorz align, XLAlignVert valign, ImageScaling scale)
			: this(SvgRendering.ToImage(data), cellSize, align, valign, scale)
		{
		}

		public XLPictureShape(XLSheet sheet, byte[] data, int x, int y, int width, int height)
			: this(sheet, SvgRendering.ToImage(data), x, y, width, height)
		{
		}

		public XLPictureShape(XLSheet sheet, byte[] data, RectangleF rc)
			: this(sheet, SvgRendering.ToImage(data), rc)
		{
		}

		public XLPictureShape(Stream stream, int x, int y)
			: this((XLSheet)null, SvgRendering.ToImage(stream), x, y, -1, -1)
		{
		}

		public XLPictureShape(Stream stream, int x, int y, int width, int height)
			: this((XLSheet)null, SvgRendering.ToImage(stream), x, y, width, height)
		{
		}

		public XLPictureShape(Stream stream, RectangleF rc)
			: this((XLSheet)null, SvgRendering.ToImage(stream), rc)
		{
		}

		public XLPictureShape(Stream stream)
			: this((XLSheet)null, SvgRendering.ToImage(stream), 0, 0, -1, -1)
		{
		}

		public XLPictureShape(Stream stream, Size cellSize, XLAlignHorz align, XLAlignVert valign, ImageScaling scale)
			: this(SvgRendering.ToImage(stream), cellSize, align, valign, scale)
		{
		}

		public XLPictureShape(XLSheet sheet, Stream stream, int x, int y, int width, int height)
			: this(sheet, SvgRendering.ToImage(stream), x, y, width, height)
		{
		}

		public XLPictureShape(XLSheet sheet, Stream stream, RectangleF rc)
			: this(sheet, SvgRendering.ToImage(stream), rc)
		{
		}

		public XLPictureShape(string source, int x, int y)
			: this((XLSheet)null, SvgRendering.ToImage(source), x, y, -1, -1)
		{
		}

		public XLPictureShape(string source, int x, int y, int width, int height)
			: this((XLSheet)null, SvgRendering.ToImage(source), x, y, width, height)
		{
		}

		public XLPictureShape(string source, RectangleF rc)
			: this((XLSheet)null, SvgRendering.ToImage(source), rc)
		{
		}

		public XLPictureShape(string source)
			: this((XLSheet)null, SvgRendering.ToImage(source), 0, 0, -1, -1)
		{
		}

		public XLPictureShape(string source, Size cellSize, XLAlignHorz align, XLAlignVert valign, ImageScaling scale)
			: this(SvgRendering.ToImage(source), cellSize, align, valign, scale)
		{
		}

		public XLPictureShape(XLSheet sheet, string source, int x, int y, int width, int height)
			: this(sheet, SvgRendering.ToImage(source), x, y, width, height)
		{
		}

		public XLPictureShape(XLSheet sheet, string source, RectangleF rc)
			: this(sheet, SvgRendering.ToImage(source), rc)
		{
		}

		internal XLPictureShape(XLSheet sheet)
			: base(sheet)
		{
			// These defaults are exactly the values CreateProperties treats as unset and leaves
			// out.
			transparent = Color.Empty;
			brightness = 0.5f;
			contrast = 0.5f;
		}

		internal XLPictureShape(XLSheet sheet, Image img)
			: this(sheet)
		{
			image = img;
		}

		protected internal override IDictionary ParseProperties(IDictionary properties)
		{
			Dictionary<ushort, int> dictionary = new Dictionary<ushort, int>();
			// The base class parses first; only the entries it returns are examined here.
			properties = base.ParseProperties(properties);
			foreach (ushort item in properties.Keys)
			{
				int num = (int)properties[item];
				// Only the low 14 bits select the case, so ids that differ only in the top two
				// bits land on the same property.
				switch (item & 0x3FFF)
				{
				case 256:
					// Clip values are 16-bit fractions capped at 1; for example, 32768 gives about
					// 0.5.
					topClip = (float)Math.Min(1f, (float)num / 65535f);
					break;
				case 257:
					bottomClip = (float)Math.Min(1f, (float)num / 65535f);
					break;
				case 258:
					leftClip = (float)Math.Min(1f, (float)num / 65535f);
					break;
				case 259:
					rightClip = (float)Math.Min(1f, (float)num / 65535f);
					break;
				case 260:
					// The picture index is 1-based; index 0 (no picture in the list) leaves the image unset.
					if (num > 0 && num <= Workbook.imagesPrimary.Count)
					{
						image = Workbook.imagesPrimary[num - 1];
					}
					break;
				case 263:
					transparent = Color.FromArgb(num);
					break;
				case 264:
					contrast = DecodeContrast(num);
					break;
				case 265:
					// Stored as an offset from 0.5 in units of 1/65536; 16384 gives 0.75. No clamp
					// is applied here.
					brightness = 0.5f + (float)num / 65536f;
					break;
				case 319:
					// Only the low byte matters: 4 selects grayscale, 6 selects black-and-white,
					// and any other value selects Auto.
					switch (num & 0xFF)
					{
					default:
						viewType = XLPictureViewType.Auto;
						break;
					case 4:
						viewType = XLPictureViewType.GrayScale;
						break;
					case 6:
						viewType = XLPictureViewType.BlackAndWhite;
						break;
					}
					break;
				default:
					// Unrecognised ids go back to the caller so they are not lost.
					dictionary.Add(item, num);
					break;
				}
			}
			return dictionary;
		}

		protected internal override void CreateProperties(IDictionary properties)
		{
			// Always written. An image not in the workbook list gets IndexOf -1, which is stored
			// as 0.
			properties.Add((ushort)260, 1 + Workbook.imagesPrimary.IndexOf(image));
			// Clip, transparency, contrast and brightness entries are written only when they
			// differ from their defaults.
			if (topClip > 0.0)
			{
				properties.Add((ushort)256, (int)Math.Round(topClip * 65535.0));
			}
			if (bottomClip > 0.0)
			{
				properties.Add((ushort)257, (int)Math.Round(bottomClip * 65535.0));
			}
			if (leftClip > 0.0)
			{
				properties.Add((ushort)258, (int)Math.Round(leftClip * 65535.0));
			}
			if (rightClip > 0.0)
			{
				properties.Add((ushort)259, (int)Math.Round(rightClip * 65535.0));
			}
			if (transparent != Color.Empty)
			{
				properties.Add((ushort)263, transparent.ToArgb());
			}
			if ((double)contrast != 0.5)
			{
				properties.Add((ushort)264, EncodeContrast(contrast));
			}
			if ((double)brightness != 0.5)
			{
				// The inverse of the parse: 0.75 becomes (0.25)*65536 = 16384.
				properties.Add((ushort)265, (int)Math.Round((brightness - 0.5f) * 65536f, 0));
			}
			if (viewType != 0)
			{
				// A fixed base value whose low byte is set to 4 or 6, the same byte
				// ParseProperties reads back.
				int num = 393216;
				if (viewType == XLPictureViewType.GrayScale)
				{
					num |= 4;
				}
				else if (viewType == XLPictureViewType.BlackAndWhite)
				{
					num |= 6;
				}
				properties.Add((ushort)319, num);
			}
			// This class's entries are added before the base class adds its own.
			base.CreateProperties(properties);
		}

		internal static Size GetImageSize(Image img)
		{
			// Converts pixels to twips as pixels*1440/dpi, using 96 when a resolution is 0. For
			// example, 96 pixels at 96 dpi gives 1440.
			float num = img.HorizontalResolution;
			float num2 = img.VerticalResolution;
			if (num == 0f)
			{
				num = 96f;
			}
			if (num2 == 0f)
			{
				num2 = 96f;
			}
			int width = (int)Math.Round(img.Width * 1440 / num);
			int height = (int)Math.Round(img.Height * 1440 / num2);
			return new Size(width, height);
		}

		internal static Size GetBitmapSize(GcBitmap bitmap)
		{
			// The same conversion as GetImageSize, but using the bitmap's DpiX and DpiY and its
			// pixel dimensions.
			float num = bitmap.DpiX;
			float num2 = bitmap.DpiY;
			if (num == 0f)
			{
				num = 96f;
			}
			if (num2 == 0f)
			{
				num2 = 96f;
			}
			int width = (int)Math.Round((float)bitmap.PixelWidth * 1440f / num);
			int height = (int)Math.Round((float)bitmap.PixelHeight * 1440f / num2);
			return new Size(width, height);
		}

		internal static float DecodeContrast(int value)
		{
			// int.MaxValue is reserved for the maximum contrast of 1.
			if (value == 2147483647)
			{
				return 1f;
			}
			// The value is a 16.16 fixed-point factor. 65536 (1.0) maps to 0.5; above 1 the result
			// is 1 - 1/(2f), so 131072 gives 0.75; below 1 the factor is halved, so 32768 gives
			// 0.25.
			float num = (float)value / 65536f;
			if (num == 1f)
			{
				num = 0.5f;
			}
			else if (num > 1f)
			{
				num = 1f - 1f / (num * 2f);
			}
			else if (num < 1f)
			{
				num /= 2f;
			}
			return num;
		}

		internal static int EncodeContrast(float value)
		{
			// The inverse of DecodeContrast after clamping to 0..1. For example, 0.75 becomes
			// 1/(2-1.5) = 2, stored as 131072, and 0.25 becomes 0.5, stored as 32768.
			double num = Math.Max(0f, Math.Min(value, 1f));
			if (num == 1.0)
			{
				return int.MaxValue;
			}
			if (num == 0.5)
			{
				num = 1.0;
			}
			else if (num > 0.5)
			{
				num = 1.0 / (2.0 - num * 2.0);
			}
			else if (num < 0.5)
			{
				num *= 2.0;
			}
			return (int)Math.Round(num * 65536.0);
		}
	}
}
